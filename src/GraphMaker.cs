/*
 * Builds trend charts of archived values and saves each one as a 600×320 JPEG file. A GraphMaker
 * is created with a time-window label. A call to INITTRENDGRAPH (one series) or
 * INITDOUBLETRENDGRAPH (two series) styles the shared pane, works out the window's start and end,
 * and derives per-day table names from both ends. It then loads rows through GetTRENDDataSet, adds
 * them to the pane's curves and writes the image. GetTRENDDataSet opens and closes the archive
 * connection through ar1Connect and CloseAR1 for each table it reads, based on the backend
 * selected in anapanel1.cb_db2. That connection state lives in the manager fields and the AR1DBON
 * flag.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using ZedGraph;

namespace MAESTROportal
{
    /// <summary>
    /// Each instance holds one ZedGraph pane and one window label, so a single instance reuses the
    /// same pane for every chart it renders.
    /// </summary>
    class GraphMaker
    {
        /// <summary>
        /// The pane of zed_TREND, taken once in the constructor. Every draw and export in the class
        /// goes through it.
        /// </summary>
        GraphPane myPane_TREND;
        /// <summary>
        /// Holds the rows for the first series. The INIT methods reassign it with whatever
        /// GetTRENDDataSet returns.
        /// </summary>
        System.Data.DataSet ds;
        /// <summary>
        /// Source of the connection settings, the selected backend (cb_db2) and the status panel
        /// pn_ar1 that ar1Connect and CloseAR1 recolour.
        /// </summary>
        Anapanel anapanel1;

        /// <summary>
        /// Archive managers, one per backend. ar1Connect creates each one lazily the first time its
        /// backend is selected, and later calls reuse it.
        /// </summary>
        public MYSQLManager MYSQLManagerARC;
        public ORACLEManager ORACLEManagerARC;
        public SQLSERVERManager SQLSERVERManagerARC;
        public FIREBIRDManager FIREBIRDManagerARC;
        public OLEDBManager OLEDBManagerARC;

        /// <summary>
        /// These placeholder items are replaced by the objects returned from AddCurve in the INIT
        /// methods.
        /// </summary>
        LineItem myCurve_TREND = new LineItem("");
        LineItem myCurve_TREND1 = new LineItem("");
        LineItem myCurve_TREND2 = new LineItem("");

        /// <summary>
        /// Point lists backing the curves. New lists are assigned on every INIT call, so points
        /// from an earlier chart are not carried over.
        /// </summary>
        PointPairList pplist_TREND = new PointPairList();
        PointPairList pplist_TREND1 = new PointPairList();
        PointPairList pplist_TREND2 = new PointPairList();

        /// <summary>
        /// A control that is only used to host the pane and its Refresh/Invalidate calls. The image
        /// itself is produced from the pane.
        /// </summary>
        ZedGraphControl zed_TREND = new ZedGraphControl();

        private bool UPDATEREADY;

        //ARCHIVE DATA VARIABLES 
        private bool AR1DBON;

        /// <summary>
        /// Passed to every RETURNSingleData call. ar1Connect overwrites it on each connect: with
        /// the manager's FindDateTimeFormat result, or with 1 for "OLEDB CSV".
        /// </summary>
        public int datetimeformatARC = 1;
        /// <summary>
        /// Window label compared against fixed strings in the INIT methods and the pane setup. Any
        /// unmatched value gets the 10-minute window and a MajorStep of 1.
        /// </summary>
        private string selaralik;


        /// <summary>
        /// The window label is fixed for the lifetime of the instance. To chart a different window,
        /// create a new GraphMaker.
        /// </summary>
        public GraphMaker(string selaralik)
        {
            this.selaralik = selaralik;
            // AnapanelInstance.AnapanelInstanceGet supplies the shared panel, so every GraphMaker
            // reads the same UI settings.
            anapanel1 = AnapanelInstance.AnapanelInstanceGet;
            this.ds = new System.Data.DataSet();
            myPane_TREND = zed_TREND.GraphPane;
        }

        /// <summary>
        /// normalvericol is the value column passed to the query, and ucnumber selects the table
        /// prefix. The chart is written to imagefilename, and any existing file is overwritten.
        /// </summary>
        public void INITTRENDGRAPH(int normalvericol, string normaltitle, int ucnumber, string imagefilename)
        {
            //FILLING GRAPH
            this.PaneTrendInit(myPane_TREND);

            string newtablename = "";
            string oldtablename = "";

            DateTime dt_new = DateTime.Now;
            DateTime dt_old;

            dt_old = dt_new;

            // dt_old is moved back from the current time by the selected window. The longest
            // choice is one day, which is what lets GetTRENDDataSet assume the older table is at
            // most the previous day's.
            if (selaralik == "son 10 dakika")
            {
                dt_old = dt_new.AddMinutes(-10);//SON 10 dakika 
            }
            else if (selaralik == "son 30 dakika")
            {
                dt_old = dt_new.AddMinutes(-30);//SON 30 dakika 
            }
            else if (selaralik == "son 1 saat")
            {
                dt_old = dt_new.AddHours(-1);//SON 1 saat 

            }
            else if (selaralik == "son 3 saat")
            {
                dt_old = dt_new.AddHours(-3);//SON 3 saat 
            }
            else if (selaralik == "son 6 saat")
            {
                dt_old = dt_new.AddHours(-6);//SON 6 saat 
            }
            else if (selaralik == "son 12 saat")
            {
                dt_old = dt_new.AddHours(-12);//SON 12 saat 
            }
            else if (selaralik == "son 1 gün")
            {
                dt_old = dt_new.AddDays(-1);//SON 1 gün                 
            }
            else //SELARALIK DEGIL ONCEKI DAKIKA
            {
                // Any label not matched above falls back to the same 10-minute window as "son 10
                // dakika".
                dt_old = dt_new.AddMinutes(-10);//SON 10 dakika
            }

            string newyear, newmonth, newday, newdateextension;
            string oldyear, oldmonth, oldday, olddateextension;
            newyear = dt_new.Year.ToString();
            newmonth = string.Format("{0:00}", dt_new.Month);
            newday = string.Format("{0:00}", dt_new.Day);
            // Day, month and year are concatenated with zero padding, so day 7 and month 4 give
            // "0704" followed by the four-digit year.
            newdateextension = newday + newmonth + newyear;
            // For ucnumber 3 and day 7, month 4, the name becomes "UC3_0704" plus the year. One
            // table exists per unit per day.
            newtablename = "UC" + ucnumber.ToString() + "_" + newdateextension;

            oldyear = dt_old.Year.ToString();
            oldmonth = string.Format("{0:00}", dt_old.Month);
            oldday = string.Format("{0:00}", dt_old.Day);
            olddateextension = oldday + oldmonth + oldyear;
            // When the window crosses midnight, this name differs from newtablename. For example,
            // at 00:05 with "son 1 saat", dt_old is 23:05 of the previous day, so both tables are
            // read.
            oldtablename = "UC" + ucnumber.ToString() + "_" + olddateextension;

            // The bounds are handed to the query as strings in the current culture's default
            // DateTime format.
            string DtNewstr = dt_new.ToString();
            string DtOldstr = dt_old.ToString();


            // XDate converts the DateTimes into the double axis values used by the Date-type X
            // axis.
            XDate xDtNew = new XDate(dt_new);
            XDate xDtOld = new XDate(dt_old);


            myPane_TREND.Legend.IsVisible = false;
            // These bounds replace the whole-day range set in PaneTrendInit, so the axis spans
            // exactly the selected window.
            myPane_TREND.XAxis.Scale.Min = xDtOld;
            myPane_TREND.XAxis.Scale.Max = xDtNew;


            pplist_TREND = new PointPairList();
            pplist_TREND.Clear();

            myPane_TREND.CurveList.Clear();
            // Only the main Y axis is shown for a single series. The extra axis added by
            // PaneTrendInit stays hidden.
            myPane_TREND.YAxisList[1].IsVisible = false;
            // The curve is registered under normaltitle. DRAWGRAPH_PANE3 later finds it by that
            // same label, so both calls must receive the same string.
            myCurve_TREND = myPane_TREND.AddCurve(normaltitle, pplist_TREND, Color.LimeGreen, SymbolType.Diamond);
            myCurve_TREND.Line.Width = 1;


            //normal veri serisi eklenir
            ds.Clear();
            // Reads the selected column from the current day's table, and also from the older
            // day's table when the window crosses midnight. The rows come back combined in one
            // DataSet.
            ds = GetTRENDDataSet(dt_new, DtOldstr, DtNewstr, newtablename, oldtablename, normalvericol);
            myPane_TREND.YAxis.Title.Text = normaltitle;
            // Errors while drawing are swallowed. For example, when no table came back, Tables[0]
            // throws, and the chart is still saved with an empty curve.
            try
            {
                DRAWGRAPH_PANE3(ds, normaltitle);
            }
            catch { }



            // AxisChange must run before GetImage, so the auto-scaled Y axis reflects the points
            // just added.
            REFRESHGRAPH();
            // FileMode.Create creates the file or truncates an existing one. The image is 600×320
            // pixels at 96 dpi.
            System.IO.FileStream imagefile = new System.IO.FileStream(imagefilename, System.IO.FileMode.Create);
            myPane_TREND.GetImage(600, 320, 96.0f).Save(imagefile, System.Drawing.Imaging.ImageFormat.Jpeg);
            imagefile.Close();
        }
        /// <summary>
        /// Draws two series on one chart with separate vertical scales. The second series can come
        /// from another unit's tables (ikinciucnumber) and column (ikincivericol). The legend is
        /// shown so the two colours can be told apart.
        /// </summary>
        public void INITDOUBLETRENDGRAPH(int normalvericol, string normaltitle, int ucnumber, int ikincivericol, string ikincititle, int ikinciucnumber, string imagefilename)
        {
            //FILLING GRAPH
            this.PaneTrendInitDouble(myPane_TREND);

            string newtablename = "";
            string oldtablename = "";

            DateTime dt_new = DateTime.Now;
            DateTime dt_old;

            dt_old = dt_new;

            if (selaralik == "son 10 dakika")
            {
                dt_old = dt_new.AddMinutes(-10);//SON 10 dakika 
            }
            else if (selaralik == "son 30 dakika")
            {
                dt_old = dt_new.AddMinutes(-30);//SON 30 dakika 
            }
            else if (selaralik == "son 1 saat")
            {
                dt_old = dt_new.AddHours(-1);//SON 1 saat 

            }
            else if (selaralik == "son 3 saat")
            {
                dt_old = dt_new.AddHours(-3);//SON 3 saat 
            }
            else if (selaralik == "son 6 saat")
            {
                dt_old = dt_new.AddHours(-6);//SON 6 saat 
            }
            else if (selaralik == "son 12 saat")
            {
                dt_old = dt_new.AddHours(-12);//SON 12 saat 
            }
            else if (selaralik == "son 1 gün")
            {
                dt_old = dt_new.AddDays(-1);//SON 1 gün                 
            }
            else //SELARALIK DEGIL ONCEKI DAKIKA
            {
                dt_old = dt_new.AddMinutes(-10);//SON 10 dakika
            }

            string newyear, newmonth, newday, newdateextension;
            string oldyear, oldmonth, oldday, olddateextension;
            newyear = dt_new.Year.ToString();
            newmonth = string.Format("{0:00}", dt_new.Month);
            newday = string.Format("{0:00}", dt_new.Day);
            newdateextension = newday + newmonth + newyear;
            newtablename = "UC" + ucnumber.ToString() + "_" + newdateextension;

            oldyear = dt_old.Year.ToString();
            oldmonth = string.Format("{0:00}", dt_old.Month);
            oldday = string.Format("{0:00}", dt_old.Day);
            olddateextension = oldday + oldmonth + oldyear;
            oldtablename = "UC" + ucnumber.ToString() + "_" + olddateextension;

            string DtNewstr = dt_new.ToString();
            string DtOldstr = dt_old.ToString();


            XDate xDtNew = new XDate(dt_new);
            XDate xDtOld = new XDate(dt_old);

            // The window computation matches INITTRENDGRAPH. newdateextension and olddateextension
            // are reused below to build the second unit's table names.
            myPane_TREND.XAxis.Scale.Min = xDtOld;
            myPane_TREND.XAxis.Scale.Max = xDtNew;

            // The legend is turned on here because two curves share the pane. The single-series
            // chart hides it.
            myPane_TREND.Legend.IsVisible = true;

            pplist_TREND1 = new PointPairList();
            pplist_TREND1.Clear();

            pplist_TREND2 = new PointPairList();
            pplist_TREND2.Clear();

            myPane_TREND.CurveList.Clear();
            // The curves are cleared before adding new ones, so a repeated call on the same
            // instance does not stack curves from earlier charts.
            myPane_TREND.YAxisList[1].IsVisible = false;
            myCurve_TREND1 = myPane_TREND.AddCurve(normaltitle, pplist_TREND1, Color.LimeGreen, SymbolType.Diamond);
            myCurve_TREND2 = myPane_TREND.AddCurve(ikincititle, pplist_TREND2, Color.Red, SymbolType.Diamond);
            myCurve_TREND1.Line.Width = 1;
            myCurve_TREND2.Line.Width = 1;
            // The first curve is scaled against the main Y axis.
            myCurve_TREND1.YAxisIndex = 0;
            // The second curve uses YAxisList[1], the extra axis added by PaneTrendInitDouble.
            // This gives it a scale independent of the first series.
            myCurve_TREND2.YAxisIndex = 1;


            //normal veri serisi eklenir
            ds.Clear();
            DataSet ikincids = null;
            // When the two units differ, two separate table sets are queried, one per unit. When
            // they match, one query returns both columns, so every row carries one timestamp and
            // two values.
            if (ikinciucnumber != ucnumber)
            {
                //ikinci veri baska bir ucun tablolarindan okunur
                ds = GetTRENDDataSet(dt_new, DtOldstr, DtNewstr, newtablename, oldtablename, normalvericol);
                ikincids = GetTRENDDataSet(dt_new, DtOldstr, DtNewstr, "UC" + ikinciucnumber.ToString() + "_" + newdateextension, "UC" + ikinciucnumber.ToString() + "_" + olddateextension, ikincivericol);
            }
            else
                ds = GetTRENDDataSet(dt_new, DtOldstr, DtNewstr, newtablename, oldtablename, normalvericol, ikincivericol);
            myPane_TREND.YAxis.Title.Text = normaltitle;
            myPane_TREND.Y2Axis.Title.Text = ikincititle;
            try
            {
                // ikincids is non-null only in the different-unit case. Each DataSet then fills
                // its own curve by title. Otherwise one DataSet feeds both curves row by row.
                if (ikincids != null)
                {
                    DRAWGRAPH_PANE3(ds, normaltitle);
                    DRAWGRAPH_PANE3(ikincids, ikincititle);
                }
                else
                    DRAWGRAPH_PANE3SUP(ds, normaltitle, ikincititle);
            }
            catch { }



            REFRESHGRAPH();
            System.IO.FileStream imagefile = new System.IO.FileStream(imagefilename, System.IO.FileMode.Create);
            myPane_TREND.GetImage(600, 320, 96.0f).Save(imagefile, System.Drawing.Imaging.ImageFormat.Jpeg);
            imagefile.Close();

        }
        /// <summary>
        /// Appends one point per row to the curve labelled DataName. The row's last column is read
        /// as the timestamp and its first column as the value. Rows are added in DataSet order.
        /// </summary>
        private void DRAWGRAPH_PANE3(DataSet ds, string DataName)
        {
            int NumRows = ds.Tables[0].Rows.Count;
            int NumCols = ds.Tables[0].Columns.Count;

            IPointListEdit pp1 = null;
            for (int linenum = 0; linenum < NumRows; linenum++)
            {
                // The timestamp cell is stringified and parsed back with Convert.ToDateTime, so
                // its text must parse in the current culture.
                XDate xDate = new XDate(Convert.ToDateTime(ds.Tables[0].Rows[linenum][NumCols - 1].ToString()));
                double xdou = (double)xDate;

                // The lookup goes by curve label, and the as-cast yields null when the Points
                // object does not implement IPointListEdit. Add would then throw, and the caller's
                // catch would absorb it.
                pp1 = myPane_TREND.CurveList[DataName].Points as IPointListEdit;
                double my_double1 = Convert.ToDouble(ds.Tables[0].Rows[linenum][0]);
                pp1.Add(xdou, my_double1);
            }
        }
        /// <summary>
        /// Same as DRAWGRAPH_PANE3, but each row feeds two curves. Column 0 goes to DataName and
        /// column 1 to DataName2, and both share the last column as their timestamp.
        /// </summary>
        private void DRAWGRAPH_PANE3SUP(DataSet ds, string DataName, string DataName2)
        {
            int NumRows = ds.Tables[0].Rows.Count;
            int NumCols = ds.Tables[0].Columns.Count;

            IPointListEdit pp1 = null;
            IPointListEdit pp2 = null;

            for (int linenum = 0; linenum < NumRows; linenum++)
            {
                XDate xDate = new XDate(Convert.ToDateTime(ds.Tables[0].Rows[linenum][NumCols - 1].ToString()));
                double xdou = (double)xDate;

                pp1 = myPane_TREND.CurveList[DataName].Points as IPointListEdit;
                pp2 = myPane_TREND.CurveList[DataName2].Points as IPointListEdit;

                double my_double1 = Convert.ToDouble(ds.Tables[0].Rows[linenum][0]);
                double my_double2 = Convert.ToDouble(ds.Tables[0].Rows[linenum][1]);

                pp1.Add(xdou, my_double1);
                pp2.Add(xdou, my_double2);

            }
        }
        /// <summary>
        /// Styles a pane for one series: grid, fonts, a Date-type X axis spanning today, an extra
        /// hidden Y axis at index 1, a visible main Y axis, and hidden Y2/X2 axes.
        /// </summary>
        private void PaneTrendInit(GraphPane inpane)
        {
            //BACKGROUND AUTO FILLS FOR ONE DAY UNTIL IT CALCULATES SELARALIK

            DateTime start;
            DateTime stop;

            DateTime dt = DateTime.Now;

            string datestr;
            string hms1 = " 00:00:00";
            string hms2 = " 23:59:59";

            // The short date string is parsed back with a time appended, giving today's midnight
            // and 23:59:59 in the current culture.
            datestr = dt.ToShortDateString();
            start = Convert.ToDateTime(datestr + hms1);
            stop = Convert.ToDateTime(DateTime.Now.ToShortDateString() + hms2);

            XDate x1 = new XDate(start);
            XDate x2 = new XDate(stop);

            inpane.XAxis.Scale.FontSpec.Size = 10;
            inpane.YAxis.Scale.FontSpec.Size = 10;
            inpane.XAxis.Scale.FontSpec.Angle = 90;
            // MajorStep is chosen per window label. "son 1 saat" and "son 3 saat" both use 5, and
            // any unmatched label uses 1.
            if (selaralik == "son 10 dakika")
            {
                inpane.XAxis.Scale.MajorStep = 1;
                inpane.X2Axis.Scale.MajorStep = 1;
            }
            else if (selaralik == "son 30 dakika")
            {
                inpane.XAxis.Scale.MajorStep = 2;
                inpane.X2Axis.Scale.MajorStep = 2;
            }
            else if (selaralik == "son 1 saat")
            {
                inpane.XAxis.Scale.MajorStep = 5;
                inpane.X2Axis.Scale.MajorStep = 5;
            }
            else if (selaralik == "son 3 saat")
            {
                inpane.XAxis.Scale.MajorStep = 5;
                inpane.X2Axis.Scale.MajorStep = 5;
            }
            else if (selaralik == "son 6 saat")
            {
                inpane.XAxis.Scale.MajorStep = 1;
                inpane.X2Axis.Scale.MajorStep = 1;
            }
            else if (selaralik == "son 12 saat")
            {
                inpane.XAxis.Scale.MajorStep = 1;
                inpane.X2Axis.Scale.MajorStep = 1;
            }
            else if (selaralik == "son 1 gün")
            {
                inpane.XAxis.Scale.MajorStep = 2;
                inpane.X2Axis.Scale.MajorStep = 2;
            }
            else //SELARALIK DEGIL ONCEKI DAKIKA
            {
                inpane.XAxis.Scale.MajorStep = 1;
                inpane.X2Axis.Scale.MajorStep = 1;
            }
            inpane.XAxis.MajorGrid.IsVisible = true;
            inpane.XAxis.MajorGrid.Color = Color.Gainsboro;
            inpane.XAxis.MinorGrid.IsVisible = true;
            inpane.XAxis.MinorGrid.Color = Color.Gainsboro;
            inpane.YAxis.MajorGrid.IsVisible = true;
            inpane.YAxis.MajorGrid.Color = Color.Gainsboro;
            inpane.YAxis.MinorGrid.IsVisible = true;
            inpane.YAxis.MinorGrid.Color = Color.Gainsboro;
            inpane.XAxis.MinorGrid.DashOff = 0;
            inpane.XAxis.MajorGrid.DashOff = 0;
            inpane.YAxis.MinorGrid.DashOff = 0;
            inpane.YAxis.MajorGrid.DashOff = 0;

            inpane.Title.FontSpec.Size = 24;
            inpane.Title.Text = "";
            inpane.XAxis.Title.Text = "ZAMAN";
            inpane.YAxis.Title.Text = "";


            // The Date axis type lets the XDate values from the INIT methods be shown as times.
            inpane.XAxis.Type = AxisType.Date;
            inpane.XAxis.Scale.MinorStepAuto = true;
            inpane.XAxis.MajorGrid.DashOff = 0f;
            inpane.XAxis.MinorGrid.DashOff = 0f;
            inpane.XAxis.MajorTic.IsOpposite = false;
            inpane.XAxis.MinorTic.IsOpposite = false;

            inpane.XAxis.Scale.AlignH = AlignH.Center;
            // These whole-day bounds are provisional. INITTRENDGRAPH and INITDOUBLETRENDGRAPH
            // overwrite Min and Max with the selected window right after this method returns.
            inpane.XAxis.Scale.Min = x1;
            inpane.XAxis.Scale.Max = x2;

            // This extra axis becomes YAxisList[1]. The INIT methods hide it again, and the double
            // chart binds its second curve to it.
            inpane.AddYAxis("");
            inpane.YAxisList[1].IsVisible = false;

            inpane.YAxisList[1].Type = AxisType.Linear;
            inpane.YAxisList[1].Scale.MinorStepAuto = true;
            inpane.YAxisList[1].MajorGrid.DashOff = 0f;
            inpane.YAxisList[1].MinorGrid.DashOff = 0f;
            inpane.YAxisList[1].MajorTic.IsOpposite = false;
            inpane.YAxisList[1].MinorTic.IsOpposite = false;
            inpane.YAxisList[1].Scale.AlignH = AlignH.Center;
            inpane.YAxisList[1].IsVisible = false;
            inpane.YAxisList[1].Scale.FontSpec.Size = 10;
            inpane.YAxisList[1].AxisGap = 10;

            inpane.YAxis.Type = AxisType.Linear;
            inpane.YAxis.Scale.MaxAuto = true;
            inpane.YAxis.Scale.MinAuto = true;
            inpane.YAxis.MajorGrid.DashOff = 0f;
            inpane.YAxis.MinorGrid.DashOff = 0f;
            inpane.YAxis.MajorTic.IsOpposite = false;
            inpane.YAxis.MinorTic.IsOpposite = false;
            // "f2" shows Y tick labels with two decimals.
            inpane.YAxis.Scale.Format = "f2";


            inpane.Y2Axis.IsVisible = false;
            inpane.X2Axis.IsVisible = false;
        }
        /// <summary>
        /// Matches PaneTrendInit except at the end. There Y2Axis is made visible with auto scaling
        /// and two-decimal labels, so a second title can be shown on the right.
        /// </summary>
        private void PaneTrendInitDouble(GraphPane inpane)
        {
            //BACKGROUND AUTO FILLS FOR ONE DAY UNTIL IT CALCULATES SELARALIK

            DateTime start;
            DateTime stop;

            DateTime dt = DateTime.Now;

            string datestr;
            string hms1 = " 00:00:00";
            string hms2 = " 23:59:59";

            datestr = dt.ToShortDateString();
            start = Convert.ToDateTime(datestr + hms1);
            stop = Convert.ToDateTime(DateTime.Now.ToShortDateString() + hms2);

            XDate x1 = new XDate(start);
            XDate x2 = new XDate(stop);

            inpane.XAxis.Scale.FontSpec.Size = 10;
            inpane.YAxis.Scale.FontSpec.Size = 10;
            inpane.XAxis.Scale.FontSpec.Angle = 90;
            if (selaralik == "son 10 dakika")
            {
                inpane.XAxis.Scale.MajorStep = 1;
                inpane.X2Axis.Scale.MajorStep = 1;
            }
            else if (selaralik == "son 30 dakika")
            {
                inpane.XAxis.Scale.MajorStep = 2;
                inpane.X2Axis.Scale.MajorStep = 2;
            }
            else if (selaralik == "son 1 saat")
            {
                inpane.XAxis.Scale.MajorStep = 5;
                inpane.X2Axis.Scale.MajorStep = 5;
            }
            else if (selaralik == "son 3 saat")
            {
                inpane.XAxis.Scale.MajorStep = 5;
                inpane.X2Axis.Scale.MajorStep = 5;
            }
            else if (selaralik == "son 6 saat")
            {
                inpane.XAxis.Scale.MajorStep = 1;
                inpane.X2Axis.Scale.MajorStep = 1;
            }
            else if (selaralik == "son 12 saat")
            {
                inpane.XAxis.Scale.MajorStep = 1;
                inpane.X2Axis.Scale.MajorStep = 1;
            }
            else if (selaralik == "son 1 gün")
            {
                inpane.XAxis.Scale.MajorStep = 2;
                inpane.X2Axis.Scale.MajorStep = 2;
            }
            else //SELARALIK DEGIL ONCEKI DAKIKA
            {
                inpane.XAxis.Scale.MajorStep = 1;
                inpane.X2Axis.Scale.MajorStep = 1;
            }
            inpane.XAxis.MajorGrid.IsVisible = true;
            inpane.XAxis.MajorGrid.Color = Color.Gainsboro;
            inpane.XAxis.MinorGrid.IsVisible = true;
            inpane.XAxis.MinorGrid.Color = Color.Gainsboro;
            inpane.YAxis.MajorGrid.IsVisible = true;
            inpane.YAxis.MajorGrid.Color = Color.Gainsboro;
            inpane.YAxis.MinorGrid.IsVisible = true;
            inpane.YAxis.MinorGrid.Color = Color.Gainsboro;
            inpane.XAxis.MinorGrid.DashOff = 0;
            inpane.XAxis.MajorGrid.DashOff = 0;
            inpane.YAxis.MinorGrid.DashOff = 0;
            inpane.YAxis.MajorGrid.DashOff = 0;

            inpane.Title.FontSpec.Size = 24;
            inpane.Title.Text = "";
            inpane.XAxis.Title.Text = "ZAMAN";
            inpane.YAxis.Title.Text = "";


            inpane.XAxis.Type = AxisType.Date;
            inpane.XAxis.Scale.MinorStepAuto = true;
            inpane.XAxis.MajorGrid.DashOff = 0f;
            inpane.XAxis.MinorGrid.DashOff = 0f;
            inpane.XAxis.MajorTic.IsOpposite = false;
            inpane.XAxis.MinorTic.IsOpposite = false;

            inpane.XAxis.Scale.AlignH = AlignH.Center;
            inpane.XAxis.Scale.Min = x1;
            inpane.XAxis.Scale.Max = x2;

            inpane.AddYAxis("");
            inpane.YAxisList[1].IsVisible = false;

            inpane.YAxisList[1].Type = AxisType.Linear;
            inpane.YAxisList[1].Scale.MinorStepAuto = true;
            inpane.YAxisList[1].MajorGrid.DashOff = 0f;
            inpane.YAxisList[1].MinorGrid.DashOff = 0f;
            inpane.YAxisList[1].MajorTic.IsOpposite = false;
            inpane.YAxisList[1].MinorTic.IsOpposite = false;
            inpane.YAxisList[1].Scale.AlignH = AlignH.Center;
            inpane.YAxisList[1].IsVisible = false;
            inpane.YAxisList[1].Scale.FontSpec.Size = 10;
            inpane.YAxisList[1].AxisGap = 10;

            inpane.YAxis.Type = AxisType.Linear;
            inpane.YAxis.Scale.MaxAuto = true;
            inpane.YAxis.Scale.MinAuto = true;
            inpane.YAxis.MajorGrid.DashOff = 0f;
            inpane.YAxis.MinorGrid.DashOff = 0f;
            inpane.YAxis.MajorTic.IsOpposite = false;
            inpane.YAxis.MinorTic.IsOpposite = false;
            inpane.YAxis.Scale.Format = "f2";

            // The Y2 axis carries the second series' title, which is set in INITDOUBLETRENDGRAPH.
            inpane.Y2Axis.IsVisible = true;
            inpane.Y2Axis.Type = AxisType.Linear;
            inpane.Y2Axis.Scale.MinAuto = true;
            inpane.Y2Axis.Scale.MaxAuto = true;
            inpane.Y2Axis.MajorGrid.DashOff = 0f;
            inpane.Y2Axis.MinorGrid.DashOff = 0f;
            // Ticks on the opposite side keep the Y2 tick marks facing the plot from the right
            // edge.
            inpane.Y2Axis.MajorTic.IsOpposite = true;
            inpane.Y2Axis.MinorTic.IsOpposite = true;
            inpane.Y2Axis.Scale.Format = "f2";
            inpane.X2Axis.IsVisible = false;


        }

        /// <summary>
        /// Reads one value column between dtbottom and dttop. It first reads the current day's
        /// table (dbtablename1) and then, only when the name differs, the older day's table
        /// (dbtablename0). The two results are merged into one DataSet.
        /// </summary>
        private DataSet GetTRENDDataSet(DateTime dt, string dtbottom, string dttop, string dbtablename1, string dbtablename0, int datacol)
        {
            DataSet ds1 = new DataSet();
            DataSet ds2 = new DataSet();

            // Each table gets its own connect/close cycle. For file-based backends, ar1Connect
            // opens the file belonging to the date passed in.
            ar1Connect(dt);
            if (AR1DBON == true)
            {
               if (anapanel1.cb_db2.SelectedItem.ToString() == "MYSQL")
                {                      
                        ds1 = MYSQLManagerARC.RETURNSingleData(dtbottom, dttop, dbtablename1, datacol, datetimeformatARC, false);
                }
               else if (anapanel1.cb_db2.SelectedItem.ToString() == "ORACLE")
                {                        
                        ds1 = ORACLEManagerARC.RETURNSingleData(dtbottom, dttop, dbtablename1, datacol, datetimeformatARC, false);                    
                }
               else if (anapanel1.cb_db2.SelectedItem.ToString() == "SQLSERVER")
                {                        
                        ds1 = SQLSERVERManagerARC.RETURNSingleData(dtbottom, dttop, dbtablename1, datacol, datetimeformatARC, false);                    
                }
               else if (anapanel1.cb_db2.SelectedItem.ToString() == "FIREBIRD")
                {
                    
                        ds1 = FIREBIRDManagerARC.RETURNSingleData(dtbottom, dttop, dbtablename1, datacol, datetimeformatARC, false);                    
                }
               else if (anapanel1.cb_db2.SelectedItem.ToString() == "OLEDB CSV")
               {                 
                       ds1 = OLEDBManagerARC.RETURNSingleData(dtbottom, dttop, dbtablename1, datacol, datetimeformatARC, false);                     
               }
            }
            // CloseAR1 resets AR1DBON to false and the panel to LightGray. The second ar1Connect's
            // check therefore reflects only its own connection attempt.
            CloseAR1();

            // The older table is assumed to be the previous day's. That holds because dt_old is
            // never more than one day before dt.
            ar1Connect(dt.AddDays(-1));
            // When both names match, the window lies within one day. ds2 then stays an empty
            // DataSet and all rows come from ds1.
            if (AR1DBON == true && dbtablename1 != dbtablename0)
            {
                if (anapanel1.cb_db2.SelectedItem.ToString() == "MYSQL")
                {             
                        ds2 = MYSQLManagerARC.RETURNSingleData(dtbottom, dttop, dbtablename0, datacol, datetimeformatARC, true);                   
                }
                else if (anapanel1.cb_db2.SelectedItem.ToString() == "ORACLE")
                {                          
                        ds2 = ORACLEManagerARC.RETURNSingleData(dtbottom, dttop, dbtablename0, datacol, datetimeformatARC, true);
                }
                else if (anapanel1.cb_db2.SelectedItem.ToString() == "SQLSERVER")
                {                       
                        ds2 = SQLSERVERManagerARC.RETURNSingleData(dtbottom, dttop, dbtablename0, datacol, datetimeformatARC, true);
                }
                else if (anapanel1.cb_db2.SelectedItem.ToString() == "FIREBIRD")
                {                 
                        ds2 = FIREBIRDManagerARC.RETURNSingleData(dtbottom, dttop, dbtablename0, datacol, datetimeformatARC, true);                   
                }
                else if (anapanel1.cb_db2.SelectedItem.ToString() == "OLEDB CSV")
                {                
                        ds2 = OLEDBManagerARC.RETURNSingleData(dtbottom, dttop, dbtablename0, datacol, datetimeformatARC, true);                   
                }
            }
            CloseAR1();

            // The current-day rows are merged into the older-day DataSet. When ds2 is still empty,
            // the merge simply brings in ds1's tables. Callers read Tables[0] of the result.
            ds2.Merge(ds1);

            return ds2;
        }
        /// <summary>
        /// Two-column variant used when both series come from the same unit. It follows the same
        /// connect, read, close and merge sequence, passing datacol and datacol2 to each
        /// RETURNSingleData call.
        /// </summary>
        private DataSet GetTRENDDataSet(DateTime dt, string dtbottom, string dttop, string dbtablename1, string dbtablename0, int datacol, int datacol2)
        {
            DataSet ds1 = new DataSet();
            DataSet ds2 = new DataSet();

            ar1Connect(dt);
            if (AR1DBON == true)
            {
                if (anapanel1.cb_db2.SelectedItem.ToString() == "MYSQL")
                {
                    
                        ds1 = MYSQLManagerARC.RETURNSingleData(dtbottom, dttop, dbtablename1, datacol,datacol2, datetimeformatARC, false);
                   
                }
                else if (anapanel1.cb_db2.SelectedItem.ToString() == "ORACLE")
                {
                    
                        ds1 = ORACLEManagerARC.RETURNSingleData(dtbottom, dttop, dbtablename1, datacol, datacol2, datetimeformatARC, false);
                   
                }
                else if (anapanel1.cb_db2.SelectedItem.ToString() == "SQLSERVER")
                {
                   
                        ds1 = SQLSERVERManagerARC.RETURNSingleData(dtbottom, dttop, dbtablename1, datacol, datacol2, datetimeformatARC, false);
                   
                }
                else if (anapanel1.cb_db2.SelectedItem.ToString() == "FIREBIRD")
                {
               
                        ds1 = FIREBIRDManagerARC.RETURNSingleData(dtbottom, dttop, dbtablename1, datacol, datacol2, datetimeformatARC, false);
                    
                }
                else if (anapanel1.cb_db2.SelectedItem.ToString() == "OLEDB CSV")
                {
                    
                        ds1 = OLEDBManagerARC.RETURNSingleData(dtbottom, dttop, dbtablename1, datacol, datacol2, datetimeformatARC, false);
                  
                }

            }
            CloseAR1();
            ar1Connect(dt.AddDays(-1));
            // The same rule applies as in the single-column version: the previous day's table is
            // read only when the window crosses midnight.
            if (AR1DBON == true && dbtablename1 != dbtablename0)
            {
                
                     if (anapanel1.cb_db2.SelectedItem.ToString() == "MYSQL")
                    {
                       
                             ds2 = MYSQLManagerARC.RETURNSingleData(dtbottom, dttop, dbtablename0, datacol, datacol2, datetimeformatARC, true);
                     
                    }
                    else if (anapanel1.cb_db2.SelectedItem.ToString() == "ORACLE")
                    {
                       
                            ds2 = ORACLEManagerARC.RETURNSingleData(dtbottom, dttop, dbtablename0, datacol, datacol2, datetimeformatARC, true);
                      
                    }
                    else if (anapanel1.cb_db2.SelectedItem.ToString() == "SQLSERVER")
                    {
                    
                            ds2 = SQLSERVERManagerARC.RETURNSingleData(dtbottom, dttop, dbtablename0, datacol, datacol2, datetimeformatARC, true);
                    
                    }
                    else if (anapanel1.cb_db2.SelectedItem.ToString() == "FIREBIRD")
                    {                     
                            ds2 = FIREBIRDManagerARC.RETURNSingleData(dtbottom, dttop, dbtablename0, datacol, datacol2, datetimeformatARC, true);
                       
                    }
                    else if (anapanel1.cb_db2.SelectedItem.ToString() == "OLEDB CSV")
                    {
				    
                    	ds2 = OLEDBManagerARC.RETURNSingleData(dtbottom, dttop, dbtablename0, datacol, datacol2, datetimeformatARC, true);
			   
                    }

            }
            CloseAR1();
            ds2.Merge(ds1);

            return ds2;
        }

        /// <summary>
        /// Opens the manager matching the cb_db2 selection, using the panel's connection fields.
        /// pn_ar1 turns LawnGreen when the state reports "Open". AR1DBON becomes true only when the
        /// panel ends up green. Any exception turns the panel Red and clears the flag. dtcur only
        /// matters for the "FIREBIRD" and "OLEDB CSV" branches, where it selects the per-day file.
        /// </summary>
        public void ar1Connect(DateTime dtcur)
        {
            try
            {
                if (anapanel1.cb_db2.SelectedItem.ToString() == "MYSQL")
                {
                    // The manager is created once and kept. Later calls only reopen it when its
                    // state is not "Open".
                    if (MYSQLManagerARC == null)
                    {
                        MYSQLManagerARC = new MYSQLManager(anapanel1.tb_dbName2.Text);
                    }
                    // The state is compared as a string. A manager reporting anything other than
                    // "Open" is opened again with the current panel values.
                    if (MYSQLManagerARC.DbManagerState() != "Open")
                    {
                        MYSQLManagerARC.OpenDatabase(anapanel1.tb_host2.Text, anapanel1.tb_port2.Text,                        
                        anapanel1.tb_user2.Text, anapanel1.tb_password2.Text, anapanel1.tb_timeout2.Text);
                    }
                    // A failed open that doesn't throw leaves the panel colour unchanged. After
                    // CloseAR1 that colour is LightGray, so AR1DBON stays false.
                    if (MYSQLManagerARC.DbManagerState() == "Open")
                    {
                        anapanel1.pn_ar1.BackColor = Color.LawnGreen;
                    }
                    // The manager's FindDateTimeFormat result is stored for the RETURNSingleData
                    // calls that follow.
                    datetimeformatARC = MYSQLManagerARC.FindDateTimeFormat();
                }
                else if (anapanel1.cb_db2.SelectedItem.ToString() == "ORACLE")
                 {
                     if (ORACLEManagerARC == null)
                     {
                         ORACLEManagerARC = new ORACLEManager();
                     }
                     if (ORACLEManagerARC.DbManagerState() != "Open")
                     {
                         ORACLEManagerARC.OpenDatabase(anapanel1.tb_host2.Text, anapanel1.tb_port2.Text,                         
                         anapanel1.tb_sid2.Text, anapanel1.tb_user2.Text, anapanel1.tb_password2.Text);
                     }
                     if (ORACLEManagerARC.DbManagerState() == "Open")
                     {
                         anapanel1.pn_ar1.BackColor = Color.LawnGreen;
                     }
                     datetimeformatARC = ORACLEManagerARC.FindDateTimeFormat();
                 }

                else if (anapanel1.cb_db2.SelectedItem.ToString() == "SQLSERVER")
                {
                    if (SQLSERVERManagerARC == null)
                    {
                        SQLSERVERManagerARC = new SQLSERVERManager();
                    }
                    if (SQLSERVERManagerARC.DbManagerState() != "Open")
                    {
                        SQLSERVERManagerARC.OpenDatabase(anapanel1.tb_host2.Text, anapanel1.tb_dbName2.Text,
                        anapanel1.tb_user2.Text, anapanel1.tb_password2.Text, anapanel1.tb_timeout2.Text);
                    }
                    if (SQLSERVERManagerARC.DbManagerState() == "Open")
                    {
                        anapanel1.pn_ar1.BackColor = Color.LawnGreen;
                    }
                    datetimeformatARC = SQLSERVERManagerARC.FindDateTimeFormat();
                }
                else if (anapanel1.cb_db2.SelectedItem.ToString() == "FIREBIRD")
                {
                    if (FIREBIRDManagerARC == null)
                    {
                        FIREBIRDManagerARC = new FIREBIRDManager();
                    }
                    if (FIREBIRDManagerARC.DbManagerState() != "Open")
                    {
                        // The database file path depends on dtcur. The previous-day connect in
                        // GetTRENDDataSet therefore opens the previous day's file.
                        FIREBIRDManagerARC.OpenDatabase(anapanel1.tb_host2.Text, anapanel1.tb_port2.Text,
                        ReturnFBFileName(dtcur), anapanel1.tb_user2.Text, anapanel1.tb_password2.Text, anapanel1.tb_timeout2.Text);
                    }
                    if (FIREBIRDManagerARC.DbManagerState() == "Open")
                    {
                        anapanel1.pn_ar1.BackColor = Color.LawnGreen;
                    }
                    datetimeformatARC = FIREBIRDManagerARC.FindDateTimeFormat();
                }
                else if (anapanel1.cb_db2.SelectedItem.ToString() == "OLEDB CSV")
                {
                    if (OLEDBManagerARC == null)
                    {
                        OLEDBManagerARC = new OLEDBManager();
                    }
                    if (OLEDBManagerARC.DbManagerState() != "Open")
                    {
                        // The third argument is the folder path built from dtcur by
                        // ReturnOLEFileName.
                        OLEDBManagerARC.OpenDatabase(anapanel1.tb_host2.Text, anapanel1.tb_port2.Text,ReturnOLEFileName(dtcur), anapanel1.tb_user2.Text, anapanel1.tb_password2.Text, anapanel1.tb_timeout2.Text);
                    }
                    if (OLEDBManagerARC.DbManagerState() == "Open")
                    {
                        anapanel1.pn_ar1.BackColor = Color.LawnGreen;
                    }
                    // The "OLEDB CSV" branch does not ask the manager and always uses format 1.
                    datetimeformatARC = 1;
                }

                // The colour test doubles as the success check. A panel left green from an earlier
                // state would also set the flag, which is why GetTRENDDataSet calls CloseAR1
                // before each reconnect.
                if (anapanel1.pn_ar1.BackColor == Color.LawnGreen)
                {
                    AR1DBON = true;
                }
            }
            catch
            {
                // Any exception from creating, opening or querying the format lands here and marks
                // the archive as unavailable. The read blocks in GetTRENDDataSet are then skipped.
                anapanel1.pn_ar1.BackColor = Color.Red;
                AR1DBON = false;
            }
        }
        /// <summary>
        /// Builds tb_LOGBASE\OLEDB\yyyy\MM\dd\ followed by tb_dbName2. For day 7 and month 4 that
        /// is …\OLEDB\&lt;year&gt;\04\07\&lt;name&gt;.
        /// </summary>
        private string ReturnOLEFileName(DateTime dt)
        {
            string newyear, newmonth, newday, newdateextension;
            newyear = dt.Year.ToString();
            newmonth = string.Format("{0:00}", dt.Month);
            newday = string.Format("{0:00}", dt.Day);
            newdateextension = newday + newmonth + newyear;

            // Backslashes are joined by hand, so tb_LOGBASE is expected without a trailing
            // separator to avoid a doubled one.
            return anapanel1.tb_LOGBASE.Text + "\\OLEDB\\" + newyear + "\\" + newmonth + "\\" + newday + "\\" + anapanel1.tb_dbName2.Text;

        }
        /// <summary>
        /// Builds the per-day archive file path from the date.
        /// </summary>
        private string ReturnFBFileName(DateTime dt)
        {
            string newyear, newmonth, newday, newdateextension;
            newyear = dt.Year.ToString();
            newmonth = string.Format("{0:00}", dt.Month);
            newday = string.Format("{0:00}", dt.Day);
            newdateextension = newday + newmonth + newyear;

            // For day 7 and month 4 the result is
            // tb_LOGBASE\FDB\<year>\04\07\<name>_0704<year>.FDB: a folder per year, month and day,
            // with the date repeated in the file name.
            return anapanel1.tb_LOGBASE.Text + "\\FDB\\" + newyear + "\\" + newmonth + "\\" + newday + "\\" + anapanel1.tb_dbName2.Text + "_" + newdateextension + ".FDB";

        }
        /// <summary>
        /// Closes the first manager found open, checked in the order shown, so at most one manager
        /// is closed per call. Then it resets the status panel and AR1DBON whether or not anything
        /// was open.
        /// </summary>
        private void CloseAR1()
        {           
             // A null check comes before DbManagerState so that backends never selected, and so
             // never created, are skipped.
             if (MYSQLManagerARC != null && MYSQLManagerARC.DbManagerState() == "Open")
            {
                MYSQLManagerARC.DbManagerClose();
            }
            else if (ORACLEManagerARC != null && ORACLEManagerARC.DbManagerState() == "Open")
            {
                ORACLEManagerARC.DbManagerClose();
            }
            else if (SQLSERVERManagerARC != null && SQLSERVERManagerARC.DbManagerState() == "Open")
            {
                SQLSERVERManagerARC.DbManagerClose();
            }
            else if (FIREBIRDManagerARC != null && FIREBIRDManagerARC.DbManagerState() == "Open")
            {
                FIREBIRDManagerARC.DbManagerClose();
            }
            else if (OLEDBManagerARC != null && OLEDBManagerARC.DbManagerState() == "Open")
            {
                OLEDBManagerARC.DbManagerClose();
            }
            // Resetting the colour here is what lets the next ar1Connect use the green colour as
            // proof of its own success.
            anapanel1.pn_ar1.BackColor = Color.LightGray;
            AR1DBON = false;
        }

        /// <summary>
        /// Recomputes the axis scales from the current points and repaints the hosting control. The
        /// INIT methods call it just before exporting the image.
        /// </summary>
        private void REFRESHGRAPH()
        {
            // AxisChange applies the auto Min/Max on the Y axes to the newly added points. Without
            // it, the saved image would use stale scales.
            myPane_TREND.AxisChange();
            zed_TREND.Refresh();
            zed_TREND.Invalidate();
        }

    }
}
