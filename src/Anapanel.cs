/*
 * Runs a Windows Forms control panel that publishes panel data through an embedded HTTP server,
 * keeps its settings and panel list in XML, and keeps an event log and a block list in text files.
 * Main first kills any other running copy, then the Load handler fills the grid colour table,
 * reads adapter settings through WMI, applies MAESTROportal.xml, restores the log files, searches
 * fixed drives for two status reports and may start publishing at once. STARTACTIONS and the two
 * stop methods move the form between a running state, with the web server and timers active and
 * the settings locked, and an editing state with the controls enabled. Panel names are held both
 * in dgv_PanelListesi and in cb_Panel, and the code keeps both in the same sorted order so that
 * one index means the same panel in each.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Timers;
using System.ComponentModel;
using System.Net.Sockets;
using System.Net;
using System.Data;
using System.Diagnostics;
using System.Management;
using System.Windows.Forms;
using HttpServer;
using FirebirdSql.Data.FirebirdClient;
using System.Xml;
using System.Threading;
using MAESTROportal;
using System.IO.Ports;



namespace MAESTROportal
{
    public partial class Anapanel : Form
    {
        public string DETECTEDPANELNAME = "";
        public string FCMASTERREPORTPATH = "";
        public string LOGGERREPORTPATH = "";
        /// <summary>
        /// VendorInfo holds the lower-cased vendor key taken from the XML or from vendor.info, or
        /// "default" when neither exists; CHECKVENDOR picks the branding from it.
        /// </summary>
        string VendorInfo = ""; string SELECTEDPANELNAME = "";
        string ETKINPANELADI = "";
        string CurrentDir = "";
        /// <summary>
        /// Filled in the Load handler with 32 pastel colours, one for each index from 0 to 31.
        /// </summary>
        public Color[] DGColorTable = new Color[32];
        int imgcount = 1;
        /// <summary>
        /// Sized 500 by 64 by 16; GelenVeriSayisi below has one counter for each of the 500
        /// first-index slots.
        /// </summary>
        string[, ,] VeriDeposu = new string[500, 64, 16];
        int[] GelenVeriSayisi = new int[500];
        /// <summary>
        /// Set to the selected panel's name after the XML is read or the panels are auto-loaded.
        /// </summary>
        string ACTIVEPANELNAME = "";
        string genpass1 = "<GENERAL_PASSWORD>";
        /// <summary>
        /// Set in the Load handler to CurrentDir plus \PANELDATA\; AUTOLOADPANELS lists the *.xml
        /// files found there.
        /// </summary>
        string PanelDir = "";
        public Anapanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// CatchException sends UI-thread exceptions to the ThreadException path instead of ending
        /// the process, and other copies are killed before the form is created.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException, true);
            SetBackgroundForRunning();
            Application.Run(new Anapanel());
        }

        /// <summary>
        /// Keeps a single instance by killing every process with this name except the current one,
        /// so the newly started copy replaces the old one. The lookup is by process name, so it
        /// only finds copies running under exactly that name.
        /// </summary>
        public static void SetBackgroundForRunning()
        {
            Process currentProcess = Process.GetCurrentProcess();
            //ayni işlemin var olup olmadigini bul
            Process[] processes = Process.GetProcessesByName("MAESTROportal");//calisan bu adlı process sayısını bul!.
            //eğer varsa eskiyi sonlandır
            if (processes.Length > 1)
            {
                for (int i = 0; i < processes.Length; i++)
                {
                    // Process Ids tell this process apart from the others, so it never kills
                    // itself.
                    if (currentProcess.Id != processes[i].Id)
                    {
                        processes[i].Kill();//işlemi sonlandır
                    }
                }
            }
        }

        public string[] ReturnDrives()
        {
            //var olan tüm diskleri almak için kullanılır
            return System.Environment.GetLogicalDrives();
        }

        /// <summary>
        /// New messages go to index 0, so the newest is on top. Once the list passes 500 items it
        /// is cleared completely, not trimmed, so the history drops to the single new entry.
        /// </summary>
        private void LBMESSAGE(string MessageText)
        {
            if (lb_CommLog.Items.Count > 500) lb_CommLog.Items.Clear();
            lb_CommLog.Items.Insert(0, DateTime.Now.ToString() + ": " + MessageText);

        }

        /// <summary>
        /// Tray context-menu handler that shows the form again and hides the tray icon.
        /// </summary>
        protected void Goster_Click(object sender, EventArgs e)
        {
            Visible = true;
            this.notifyIcon1.Visible = false;
            this.Refresh();
        }

        private void Anapanel_Load(object sender, EventArgs e)
        {
            // The relative files used below (MAESTROportal.xml, MAESTROportal.log, BlockList.log)
            // also resolve against this working directory.
            CurrentDir = System.Environment.CurrentDirectory;
            // Registers this form as AnapanelInstance.AnapanelInstanceSet before the rest of the
            // handler runs.
            AnapanelInstance.AnapanelInstanceSet = this;
            LBMESSAGE("Program Başladı..");
            DGColorTable[0] = Color.PapayaWhip;
            DGColorTable[1] = Color.LightCyan;
            DGColorTable[2] = Color.Beige;
            DGColorTable[3] = Color.Honeydew;
            DGColorTable[4] = Color.MistyRose;
            DGColorTable[5] = Color.Lavender;
            DGColorTable[6] = Color.GhostWhite;
            DGColorTable[7] = Color.SeaShell;
            DGColorTable[8] = Color.Bisque;
            DGColorTable[9] = Color.Cornsilk;
            DGColorTable[10] = Color.Ivory;
            DGColorTable[11] = Color.PaleGreen;
            DGColorTable[12] = Color.PaleTurquoise;
            DGColorTable[13] = Color.LavenderBlush;
            DGColorTable[14] = Color.Snow;
            DGColorTable[15] = Color.PeachPuff;
            DGColorTable[16] = Color.PaleGoldenrod;
            DGColorTable[17] = Color.MintCream;
            DGColorTable[18] = Color.LightBlue;
            DGColorTable[19] = Color.Thistle;
            DGColorTable[20] = Color.AntiqueWhite;
            DGColorTable[21] = Color.LightPink;
            DGColorTable[22] = Color.SandyBrown;
            DGColorTable[23] = Color.Gold;
            DGColorTable[24] = Color.GreenYellow;
            DGColorTable[25] = Color.Plum;
            DGColorTable[26] = Color.LightGoldenrodYellow;
            DGColorTable[27] = Color.SkyBlue;
            DGColorTable[28] = Color.Wheat;
            DGColorTable[29] = Color.SpringGreen;
            DGColorTable[30] = Color.NavajoWhite;
            DGColorTable[31] = Color.PowderBlue;
            notifyIcon1.Visible = false;
            // Adds a "Göster" item at position 0 of the tray menu, wired to Goster_Click.
            contextMenu1.MenuItems.Add(0, new System.Windows.Forms.MenuItem("Göster", new System.EventHandler(Goster_Click)));
            notifyIcon1.ContextMenu = contextMenu1;
            dslive = new DataSet();

            // DoubleBuffered is a protected member of DataGridView, so reflection with NonPublic,
            // Instance and SetProperty is the only way to set it from here.
            typeof(DataGridView).InvokeMember("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.SetProperty | System.Reflection.BindingFlags.Instance, null, dgv_VeriView, new object[] { true });//reflection özelliğini kullanarak bu gridinin doublebuffer özelliğini aktif etmeye çalışıyoruz
            typeof(DataGridView).InvokeMember("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.SetProperty | System.Reflection.BindingFlags.Instance, null, dgv_PanelListesi, new object[] { true });//reflection özelliğini kullanarak bu gridinin doublebuffer özelliğini aktif etmeye çalışıyoruz
            typeof(DataGridView).InvokeMember("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.SetProperty | System.Reflection.BindingFlags.Instance, null, dgv_LOG, new object[] { true });//reflection özelliğini kullanarak bu gridinin doublebuffer özelliğini aktif etmeye çalışıyoruz
            typeof(DataGridView).InvokeMember("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.SetProperty | System.Reflection.BindingFlags.Instance, null, dgv_BlockList, new object[] { true });//reflection özelliğini kullanarak bu gridinin doublebuffer özelliğini aktif etmeye çalışıyoruz
            dgv_VeriView.RowHeadersVisible = false;
            dgv_PanelListesi.RowHeadersVisible = false;
            dgv_LOG.RowHeadersVisible = false;
            dgv_BlockList.RowHeadersVisible = false;
            // Mono'da InvokeRequired, tutamaci (handle) henuz olusmamis kontrol icin false doner: web sunucusunun
            // kendi is parcacigindan Invoke ile yazdigi Log sekmesi tablolarinin tutamaclari burada olusturulur.
            IntPtr tutamac = dgv_LOG.Handle;
            tutamac = dgv_BlockList.Handle;
            // Only timer3 starts here; timer1 and timer2 get their intervals set but start in
            // STARTACTIONS.
            timer2.Interval = 150;
            timer3.Interval = 700;
            timer3.Start();
            PanelDir = CurrentDir + "\\PANELDATA\\";
            DirectoryInfo di = new DirectoryInfo(PanelDir);
            di.CreateDirectory();
            // With no IP-enabled adapter the returned table has zero rows, so SelectedIndex = 0 or
            // the [0, 1] lookup throws, and the catch fills in loopback defaults. A WMI failure
            // ends up in the same catch.
            try
            {
                int ipcount;
                this.currentipsettings = RETURNIPSETTINGS(out ipcount);
                for (int i = 0; i < ipcount; i++) tb_IP.Items.Add(currentipsettings[i, 0]);
                tb_IP.SelectedIndex = 0;
                tb_AgMaskesi.Text = this.currentipsettings[0, 1];
                tb_VarsayilanAgGecidi.Text = this.currentipsettings[0, 2];
            }
            catch
            {
                tb_IP.Text = "127.0.0.1";
                tb_AgMaskesi.Text = "255.255.255.0";
                tb_VarsayilanAgGecidi.Text = "0.0.0.0";
            }

            // Runs after the IP list is filled because it may select the saved IP, and before the
            // auto-start check because it sets cb_AutoStart.
            READ_GENERAL_XML();
            LOADLOG();

            String dosyayolu;

            // Both paths are relative and are appended to each drive root, so "C:\" gives
            // "C:\Program Files\...".
            dosyayolu = "Program Files\\ZallaVio\\MAESTROfcmaster\\fcmasterstatusreport.txt";
            String dosyayolu2;
            dosyayolu2 = "Program Files\\ZallaVio\\MAESTROlogger\\loggerstatusreport.txt";
            try
            {
                DriveInfo[] driveInfos = DriveInfo.GetDrives();
                foreach (DriveInfo dInfo in driveInfos)
                {
                    try
                    {
                        // Only ready fixed drives other than A: and B: are searched. The first
                        // drive in GetDrives order that has a file wins, and the EXISTS flags stop
                        // later drives from replacing that path.
                        if ((dInfo.IsReady == true) && (dInfo.DriveType == DriveType.Fixed) && (dInfo.DriveType != DriveType.CDRom) && ((dInfo.Name.ToLower() != "a:\\") && (dInfo.Name.ToLower() != "b:\\")))
                        {
                            String sistempath = dInfo.Name + dosyayolu;
                            if ((System.IO.File.Exists(sistempath) == true)&&(!FCMASTERREPORTEXISTS))
                            {
                                FCMASTERREPORTEXISTS = true;
                                FCMASTERREPORTPATH = sistempath;
                            }
                            sistempath = dInfo.Name + dosyayolu2;
                            if ((System.IO.File.Exists(sistempath) == true) && (!LOGGERREPORTEXISTS))
                            {
                                LOGGERREPORTEXISTS = true;
                                LOGGERREPORTPATH = sistempath;

                            }
                        }
                    }
                    catch { }
                }
            }
            catch { }



            // Starting here uses the settings just read from XML; AUTOMINIMIZE is set only on this
            // automatic path.
            if (cb_AutoStart.Checked == true)
            {
                STARTACTIONS();
                this.AUTOMINIMIZE = true;
            }

        }



        /// <summary>
        /// Queries WMI Win32_NetworkAdapterConfiguration and returns one row per IP-enabled adapter
        /// with columns 0 address, 1 subnet, 2 gateway, 3 primary DNS, 4 secondary DNS. Each value
        /// is the first element of the WMI array, or "" when the array is null. For example, two
        /// enabled adapters give a 2 by 5 table and ipcount 2.
        /// </summary>
        public string[,] RETURNIPSETTINGS(out int ipcount)
        {
            ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection moc = mc.GetInstances();

            string[,] netInfo = new string[10, 5];
            String[,] mytable;
            int i = 0;
            foreach (ManagementObject mo in moc)
            {
                if ((bool)mo["ipEnabled"])
                {

                    String[] addresses = (String[])mo["IPAddress"];

                    String[] subnets = (String[])mo["IPSubnet"];

                    String[] gateways = (String[])mo["DefaultIPGateway"];

                    String[] dnsserver = (String[])mo["DNSServerSearchOrder"];


                    // IPAddress can hold several addresses; only the first element is kept.
                    if (addresses != null)
                        netInfo[i, 0] = addresses[0];
                    else
                        netInfo[i, 0] = "";

                    if (subnets != null)
                        netInfo[i, 1] = subnets[0];
                    else
                        netInfo[i, 1] = "";

                    if (gateways != null)
                        netInfo[i, 2] = gateways[0];
                    else
                        netInfo[i, 2] = "";

                    if (dnsserver != null)
                    {
                        if (dnsserver[0] != null)
                            netInfo[i, 3] = dnsserver[0];
                        else
                            netInfo[i, 3] = "";
                        // Column 4 is assigned only when at least two DNS servers are listed; with
                        // exactly one it stays null rather than "".
                        if (dnsserver.Length > 1)
                            if (dnsserver[1] != null)
                                netInfo[i, 4] = dnsserver[1];
                            else
                                netInfo[i, 4] = "";
                    }
                    else
                    {
                        netInfo[i, 3] = "";
                        netInfo[i, 4] = "";
                    }
                    i = i + 1;
                    // Collection stops after 5 adapters, even though netInfo has room for 10 rows.
                    if (i >= 5) break;
                }
            }

            // Copies the filled rows into a table of exactly i rows, so callers can rely on
            // GetLength(0) == ipcount.
            mytable = new string[i, 5];
            for (int j = 0; j < i; j++)
                for (int k = 0; k < 5; k++)
                    mytable[j, k] = netInfo[j, k];
            ipcount = i;
            return mytable;
        }

        private void bt_Baslat_Click(object sender, EventArgs e)
        {
            STARTACTIONS();
        }

        /// <summary>
        /// Trims, archives and saves the log grid, then saves the block list. tb_MaxLogNumber must
        /// hold an integer, or Convert.ToInt32 throws before anything is written.
        /// </summary>
        private void SAVELOG()
        {
            int maxlogrow = Convert.ToInt32(tb_MaxLogNumber.Text);
            DateTime timestamp = DateTime.Now;
            // With a limit of 1000 and 1003 rows, rows 1002, 1001 and 1000 are appended to
            // MAESTROportal_<year>.arc in that order and removed, which leaves 1000 rows.
            if (dgv_LOG.RowCount > maxlogrow)
            {
                StreamWriter arcff = new StreamWriter("MAESTROportal_" + timestamp.Year.ToString() + ".arc", true, System.Text.Encoding.Unicode);
                // Walking from the last row down means RemoveAt never shifts a row that has not
                // been visited yet.
                for (int i = dgv_LOG.RowCount - 1; i >= maxlogrow; i--)
                {
                    // The four cells are joined with ";", the same layout LOADLOG splits on when
                    // it reads them back.
                    string logStr = dgv_LOG.Rows[i].Cells[0].Value.ToString() + ";" + dgv_LOG.Rows[i].Cells[1].Value.ToString() + ";" + dgv_LOG.Rows[i].Cells[2].Value.ToString() + ";" + dgv_LOG.Rows[i].Cells[3].Value.ToString();
                    arcff.WriteLine(logStr);
                    dgv_LOG.Rows.RemoveAt(i);
                }
                arcff.Close();
            }

            // append is false, so the log file is rewritten from the grid each time; Unicode here
            // is UTF-16 with a byte-order mark.
            StreamWriter logff = new StreamWriter("MAESTROportal.log", false, System.Text.Encoding.Unicode);
            for (int i = 0; i < dgv_LOG.RowCount; i++)
            {
                string logStr = dgv_LOG.Rows[i].Cells[0].Value.ToString() + ";" + dgv_LOG.Rows[i].Cells[1].Value.ToString() + ";" + dgv_LOG.Rows[i].Cells[2].Value.ToString() + ";" + dgv_LOG.Rows[i].Cells[3].Value.ToString();
                logff.WriteLine(logStr);
            }
            logff.Close();

            StreamWriter Blockff = new StreamWriter("BlockList.log", false, System.Text.Encoding.Unicode);
            for (int i = 0; i < dgv_BlockList.RowCount; i++)
            {
                Blockff.WriteLine(dgv_BlockList.Rows[i].Cells[0].Value.ToString());
            }
            Blockff.Close();


        }

        /// <summary>
        /// Restores both grids from the files SAVELOG writes. A missing file leaves that grid as it
        /// is, while an existing one replaces the grid's rows.
        /// </summary>
        private void LOADLOG()
        {
            if (File.Exists("MAESTROportal.log"))
            {
                StreamReader logfile = File.OpenText("MAESTROportal.log");
                dgv_LOG.Rows.Clear();
                string logstr;
                logstr = null;
                while ((logstr = logfile.ReadLine()) != null)
                {
                    // Each line must have at least four ";"-separated fields, or building the row
                    // array throws; fields after the fourth are dropped.
                    string[] rowstring = logstr.Split((";").ToCharArray());
                    string[] rowwstring = { rowstring[0], rowstring[1], rowstring[2], rowstring[3] };
                    dgv_LOG.Rows.Add(rowwstring);

                }
                logfile.Close();
            }

            if (File.Exists("BlockList.log"))
            {
                StreamReader Blockfile = File.OpenText("BlockList.log");
                dgv_BlockList.Rows.Clear();
                string blockstr;
                blockstr = null;
                while ((blockstr = Blockfile.ReadLine()) != null)
                {
                    // Each block-list line becomes a one-cell row as it stands.
                    string[] rowwstring = { blockstr };
                    dgv_BlockList.Rows.Add(rowwstring);
                }
                Blockfile.Close();
            }



        }

        /// <summary>
        /// Starts publishing: creates a new HttpWebServer, connects the database and only then
        /// starts the timers. tb_YenilemeAraligi is in seconds, so "10" gives a timer1 interval of
        /// 10000 ms, and non-numeric text throws before any timer starts.
        /// </summary>
        private void STARTACTIONS()
        {
            this.HWS = new HttpWebServer();
            db1Connect();
            this.timer1.Interval = Convert.ToInt32(tb_YenilemeAraligi.Text) * 1000;
            this.timer1.Start();
            this.timer2.Start();

            bt_Durdur.Enabled = true;
            bt_Baslat.Enabled = false;
            bt_Sakla.Enabled = false;

            // Locks the settings while publishing; the stop paths unlock them again.
            ENABLECONTROLS(false);

            tb_Message.Text = "Yayın Başladı...";
            tb_Message.Refresh();


        }


        /// <summary>
        /// Passing true gives the editing state and false the running state; the same groups and
        /// buttons are switched in both cases.
        /// </summary>
        public void ENABLECONTROLS(bool CONTROLSTATUS)
        {
            gb_NetworkAyarlari.Enabled = CONTROLSTATUS;
            gb_WEBSunucuAyarlari.Enabled = CONTROLSTATUS;
            gb_VeriAyarlari.Enabled = CONTROLSTATUS;
            cb_AutoStart.Enabled = CONTROLSTATUS;
            cb_SureklilikModu.Enabled = CONTROLSTATUS;
            gb_CanliVeri.Enabled = CONTROLSTATUS;
            gb_Trend.Enabled = CONTROLSTATUS;
            gb_Arsiv.Enabled = CONTROLSTATUS;
            bt_PanelEkle.Enabled = CONTROLSTATUS;
            bt_PanelSil.Enabled = CONTROLSTATUS;
            bt_PanelOto.Enabled = CONTROLSTATUS;
            bt_Aktar.Enabled = CONTROLSTATUS;
            dgv_PanelListesi.Enabled = CONTROLSTATUS;
            tb_MaxLogNumber.Enabled = CONTROLSTATUS;
            cb_Panel.Enabled = CONTROLSTATUS;
        }

        /// <summary>
        /// The timers are stopped before the database and web server are closed, so no tick can run
        /// against closed resources.
        /// </summary>
        private void bt_Durdur_Click(object sender, EventArgs e)
        {
            this.timer1.Stop();
            this.timer2.Stop();
            CloseDB1();
            this.HWS.Close();

            bt_Durdur.Enabled = false;
            bt_Baslat.Enabled = true;
            bt_Sakla.Enabled = true;
            CLEANIMAGEFILES();
            ENABLECONTROLS(true);
        }

        /// <summary>
        /// Resets the timers and UI the same way as the stop button, but leaves the database and
        /// web server as they are, and sets INITDURDUR.
        /// </summary>
        public void DURDURPROCESS()
        {
            this.timer1.Stop();
            this.timer2.Stop();

            bt_Durdur.Enabled = false;
            bt_Baslat.Enabled = true;
            bt_Sakla.Enabled = true;
            CLEANIMAGEFILES();
            ENABLECONTROLS(true);
            INITDURDUR = true;

        }

        /// <summary>
        /// Appends a row named "yeniPANEL" and selects it before the combo box and grid colours are
        /// rebuilt.
        /// </summary>
        private void bt_PanelEkle_Click(object sender, EventArgs e)
        {
            string[] rowstring = { "yeniPANEL" };
            this.dgv_PanelListesi.Rows.Add(rowstring);
            this.dgv_PanelListesi.Refresh();
            this.dgv_PanelListesi.Rows[dgv_PanelListesi.RowCount - 1].Cells[0].Selected = true;
            CBITEMSRESET();
            DGVCOLORSRESET();
        }

        /// <summary>
        /// Applies MAESTROportal.xml to the controls; with no file every control keeps its designer
        /// value. Tags read inside try blocks fall back to defaults, while SelectedPanel,
        /// AutoStart, BroadcastYontem and BroadcastPort are read without one, so if any of them is
        /// missing the method throws.
        /// </summary>
        public void READ_GENERAL_XML()
        {
            if (File.Exists("MAESTROportal.xml"))
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load("MAESTROportal.xml");
                _SelectedPanel = xmlDoc.GetElementsByTagName("SelectedPanel");
                try
                {
                    _PanelName = xmlDoc.GetElementsByTagName("PanelName");
                }
                catch
                {
                }
                try
                {
                    _SelectedIP = xmlDoc.GetElementsByTagName("SelectedIP");
                    // A missing tag makes _SelectedIP[0] null, so InnerText throws and the catch
                    // selects the first IP instead.
                    tb_IP.SelectedItem = _SelectedIP[0].InnerText;
                }
                catch
                {
                    tb_IP.SelectedIndex = 0;
                }
                _AutoStart = xmlDoc.GetElementsByTagName("AutoStart");
                // Convert.ToBoolean accepts only "true" or "false" in any case; other text throws
                // out of this method.
                cb_AutoStart.Checked = Convert.ToBoolean(_AutoStart[0].InnerText);
                // encdec1 is created before WEBPASSWORDOKU receives the loaded document.
                encdec1 = new EncDec();
                WEBPASSWORDOKU(xmlDoc);
                _BroadcastYontem = xmlDoc.GetElementsByTagName("BroadcastYontem");
                // Both branches select "httpserver", so the tag's value does not change the
                // choice; it only has to be present.
                if (_BroadcastYontem[0].InnerText.ToLower() == "httpserver")
                {
                    cb_HTTPYontem.SelectedItem = "httpserver";
                }
                else
                {
                    cb_HTTPYontem.SelectedItem = "httpserver";
                }
                try
                {
                    _MaxLogNumber = xmlDoc.GetElementsByTagName("MaxLogNumber");
                    // Parsing and re-formatting rejects non-numeric text, which then falls back to
                    // 1000.
                    tb_MaxLogNumber.Text = (Convert.ToInt32(_MaxLogNumber[0].InnerText)).ToString();
                }
                catch
                {
                    tb_MaxLogNumber.Text = "1000";
                }
                try
                {
                    _ZamanAraligi = xmlDoc.GetElementsByTagName("ZamanAraligi");
                    // Lower-cased so the text matches the combo box items.
                    cb_ZamanAraligi.SelectedItem = _ZamanAraligi[0].InnerText.ToLower();
                }
                catch
                {
                    cb_ZamanAraligi.SelectedItem = "son 10 dakika";
                }
                try
                {
                    _SureklilikModu = xmlDoc.GetElementsByTagName("SureklilikModu");
                    cb_SureklilikModu.Checked = Convert.ToBoolean(_SureklilikModu[0].InnerText);
                }
                catch
                {
                    cb_SureklilikModu.Checked = false;
                }
                _BroadcastPort = xmlDoc.GetElementsByTagName("BroadcastPort");
                tb_HTTPPort.Text = _BroadcastPort[0].InnerText;
                try
                {
                    _VeriYenilemeAraligi = xmlDoc.GetElementsByTagName("YenilemeZamani");
                    tb_YenilemeAraligi.Text = _VeriYenilemeAraligi[0].InnerText;
                }
                catch
                {
                    tb_YenilemeAraligi.Text = "10";
                }

                // Preset to "none" so the control has a value even before the try below runs.
                cb_DijiNums.SelectedItem = "none";

                try
                {
                    _DijiNums = xmlDoc.GetElementsByTagName("DijiNums");
                    cb_DijiNums.SelectedItem = _DijiNums[0].InnerText.ToLower();
                }
                catch
                {
                    cb_DijiNums.SelectedItem = "none";
                }

                // The vendor key comes from the XML tag first, then from the first line of
                // vendor.info. With neither, "default" is used and the icon and web button are
                // switched off without calling CHECKVENDOR.
                try
                {
                    _VendorInfo = xmlDoc.GetElementsByTagName("VendorInfo");
                    VendorInfo = _VendorInfo[0].InnerText.ToString().ToLower();
                    CHECKVENDOR(VendorInfo);

                }
                catch
                {
                    String currentPath;
                    currentPath = System.Environment.CurrentDirectory.ToString();
                    if (File.Exists(currentPath + "\\vendor.info") == true)
                    {
                        StreamReader VendorInfofile = new StreamReader(currentPath + "\\vendor.info");
                        VendorInfo = VendorInfofile.ReadLine();
                        VendorInfofile.Close();
                        System.Threading.Thread.Sleep(500);
                        CHECKVENDOR(VendorInfo);
                    }
                    else
                    {
                        VendorInfo = "default";
                        pb_VendorIcon.Visible = false; ;
                        tb_VendorEMAIL.Text = "info@owner.example";
                        bt_GotoHTTP.Enabled = false;
                    }
                }

                // SelectedPanel is 1-based in the file, so "3" gives index 2; non-numeric text
                // makes Convert.ToInt16 throw.
                int EditSelectedPanel = Convert.ToInt16(_SelectedPanel[0].InnerText) - 1;
                this.dgv_PanelListesi.Rows.Clear();
                // Empty names are skipped, so indices count only the panels that were actually
                // added.
                for (int i = 0; i < _PanelName.Count; i++)
                {
                    if (_PanelName[i].InnerText != null && _PanelName[i].InnerText != "")
                    {
                        string[] rowstring = { _PanelName[i].InnerText };
                        dgv_PanelListesi.Rows.Add(rowstring);
                        this.cb_Panel.Items.Add(_PanelName[i].InnerText);
                    }
                }

                this.dgv_PanelListesi.Sort(this.dgv_PanelListesi.Columns["PanelAdi"], ListSortDirection.Ascending);
                // SelectedPanel dosyadaki siradir: cb_Panel siralanan listeye gore yeniden dolar, ayni adli panel secilir
                string secilipanel = ((EditSelectedPanel >= 0) && (EditSelectedPanel < cb_Panel.Items.Count)) ? cb_Panel.Items[EditSelectedPanel].ToString() : "";
                CBITEMSRESET();
                if (cb_Panel.Items.Contains(secilipanel)) EditSelectedPanel = cb_Panel.Items.IndexOf(secilipanel);

                // Clamps the index: past the end it becomes the last row, and below 0 it becomes 0
                // when any row exists. With no rows at all it ends as -1.
                if (EditSelectedPanel > (dgv_PanelListesi.RowCount - 1)) EditSelectedPanel = dgv_PanelListesi.RowCount - 1;
                if ((EditSelectedPanel < 0) && (dgv_PanelListesi.RowCount > 0)) EditSelectedPanel = 0;

                // Both ids are reset to -1 before LOADNEWPANEL gets the index; the title below
                // indexes the grid with SELECTEDPANEL, so that must be a valid row by then.
                SELECTEDPANEL = -1;
                ACTIVEID = -1;
                LOADNEWPANEL(EditSelectedPanel);
                try
                {
                    // An invalid index falls back to row 0 for both the grid cell and cb_Panel.
                    this.dgv_PanelListesi.Rows[EditSelectedPanel].Cells[0].Selected = true;
                }
                catch
                {
                    dgv_PanelListesi.Rows[0].Cells[0].Selected = true;
                }
                try
                {
                    cb_Panel.SelectedIndex = EditSelectedPanel;
                }
                catch
                {
                    cb_Panel.SelectedIndex = 0;
                }

                DGVCOLORSRESET();
                this.Text = dgv_PanelListesi.Rows[SELECTEDPANEL].Cells["PanelAdi"].Value.ToString() + " MAESTRO portal";
                ACTIVEPANELNAME = dgv_PanelListesi.Rows[SELECTEDPANEL].Cells["PanelAdi"].Value.ToString();
            }
        }

        /// <summary>
        /// Sets the support text and logo for a vendor key. "belsalix" gets its own logo at 21,226
        /// sized 203 by 35; "default" and any other key get the same logo at 466,148 sized 150 by
        /// 84. The icon is hidden while it changes and then shown again.
        /// </summary>
        private void CHECKVENDOR(string VendorInfo)
        {
            if (VendorInfo == "belsalix")
            {
                pb_VendorIcon.Visible = false;
                tb_VendorEMAIL.Text = "destek@reseller.example";
                tb_VendorHTTP.Text = "www.reseller.example";
                pb_VendorIcon.BackgroundImage = MAESTROportal.Properties.Resources.elektra;
                pb_VendorIcon.Location = new Point(21, 226);
                pb_VendorIcon.Height = 35;
                pb_VendorIcon.Width = 203;
                pb_VendorIcon.Visible = true;
                bt_GotoHTTP.Enabled = true;
            }
            else if (VendorInfo == "default")
            {
                pb_VendorIcon.Visible = false;
                tb_VendorEMAIL.Text = "destek@vendor.example";
                tb_VendorHTTP.Text = "www.vendor.example";
                pb_VendorIcon.BackgroundImage = MAESTROportal.Properties.Resources.panoramalogo;
                pb_VendorIcon.Location = new Point(466, 148);
                pb_VendorIcon.Height = 84;
                pb_VendorIcon.Width = 150;
                pb_VendorIcon.Visible = true;
                bt_GotoHTTP.Enabled = true;
            }
            else
            {
                pb_VendorIcon.Visible = false;
                tb_VendorEMAIL.Text = "destek@vendor.example";
                tb_VendorHTTP.Text = "www.vendor.example";
                pb_VendorIcon.BackgroundImage = MAESTROportal.Properties.Resources.panoramalogo;
                pb_VendorIcon.Location = new Point(466, 148);
                pb_VendorIcon.Height = 84;
                pb_VendorIcon.Width = 150;
                pb_VendorIcon.Visible = true;
                bt_GotoHTTP.Enabled = true;
            }
        }

        /// <summary>
        /// Deletes the row held in SELECTEDDELPANEL after two confirmations. It refuses when that
        /// row is 0 and is the only row.
        /// </summary>
        private void bt_PanelSil_Click(object sender, EventArgs e)
        {
            int selectrow = SELECTEDDELPANEL;
            if ((selectrow == 0) && (dgv_PanelListesi.Rows.Count == 1))
            {
                MessageBox.Show("En Az 1 Panel Satırı Bulunmalı. Silme İşlemi Gerçekleştirilemez!...", "MAESTROdatapanel", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                DialogResult result = MessageBox.Show("Seçili Satırdaki Panel Bilgisi Silinecektir. Bu İşlemde Geri Dönüş Yoktur. Silinen Veriler Kaybolacaktır!... Silme İşlemine Devam Etmek İstiyormusunuz?...", "MAESTROdatapanel", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (result == DialogResult.Yes)
                {
                    DialogResult result2 = MessageBox.Show("Lütfen Silme İşlemini Yeniden Onaylayınız...", "MAESTROdatapanel", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                    if (result2 == DialogResult.Yes)
                    {

                        dgv_PanelListesi.Rows[selectrow].Cells[0].Selected = false;
                        dgv_PanelListesi.Rows.RemoveAt(selectrow);
                        CBITEMSRESET();
                        // After deleting row 3, row 2 is selected; deleting row 0 keeps 0. For
                        // index 0 only cb_Panel is set, since the guarded block covers indices
                        // above 0.
                        selectrow = selectrow - 1;
                        if (selectrow < 0) selectrow = 0;
                        if ((selectrow > 0) && (selectrow < cb_Panel.Items.Count))
                        {
                            dgv_PanelListesi.Rows[selectrow].Cells[0].Selected = true;
                            cb_Panel.SelectedIndex = selectrow;
                        }
                        cb_Panel.SelectedIndex = selectrow;
                        cb_Panel.Refresh();
                    }
                }
            }
            // The resets run whether or not anything was deleted.
            CBITEMSRESET();
            DGVCOLORSRESET();
        }

        /// <summary>
        /// Asks for two confirmations before AUTOLOADPANELS replaces the current panel list.
        /// </summary>
        private void bt_PanelOto_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("Mevcut Panel İsimleri Otomatik Olarak Yüklenecek. Mevcut Panel İsimleri Veriler Kaybolacaktır!.. Bu İşlemde Geri Dönüş Yoktur. Devam Etmek İstiyormusunuz?...", "MAESTROdatapanel", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
            if (result == DialogResult.Yes)
            {
                DialogResult result2 = MessageBox.Show("Lütfen Otomatik Yükleme İşlemini Yeniden Onaylayınız...", "MAESTROdatapanel", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (result2 == DialogResult.Yes)
                {
                    AUTOLOADPANELS();
                }
            }
        }

        /// <summary>
        /// Rebuilds the grid and cb_Panel from the *.xml file names in PanelDir, with the extension
        /// removed, so "Hat1.xml" becomes "Hat1". With no files, both lists stay empty and
        /// AKTARCURRENTSET is called instead.
        /// </summary>
        private void AUTOLOADPANELS()
        {
            this.dgv_PanelListesi.Rows.Clear();
            this.cb_Panel.Items.Clear();
            DirectoryInfo dirinfo = new DirectoryInfo(PanelDir);
            FileInfo[] filesinfo = dirinfo.GetFiles("*.xml");
            Array.Sort(filesinfo, (x, y) => String.Compare(x.Name, y.Name)); // cb_Panel sirasi, siralanan panel listesininkiyle ayni olmali
            if (filesinfo.Length > 0)
            {
                foreach (FileInfo fin in filesinfo)
                {
                    string panelname = fin.Name;
                    panelname = panelname.Replace(".xml", "");
                    panelname = panelname.Replace(".XML", "");
                    string[] rowstring = { panelname };
                    this.dgv_PanelListesi.Rows.Add(rowstring);
                    this.cb_Panel.Items.Add(panelname);
                    // This block runs for every file, each time pointing the grid selection,
                    // cb_Panel and the title back at row 0.
                    if (dgv_PanelListesi.RowCount > 0)
                    {
                        SELECTEDPANEL = 0;
                        this.dgv_PanelListesi.Rows[SELECTEDPANEL].Cells[0].Selected = true;
                        cb_Panel.SelectedIndex = SELECTEDPANEL;
                        DGVCOLORSRESET();
                        this.Text = dgv_PanelListesi.Rows[SELECTEDPANEL].Cells["PanelAdi"].Value.ToString() + " MAESTRO datapanel";
                        ACTIVEPANELNAME = dgv_PanelListesi.Rows[SELECTEDPANEL].Cells["PanelAdi"].Value.ToString();
                    }
                }
                this.dgv_PanelListesi.Sort(this.dgv_PanelListesi.Columns["PanelAdi"], ListSortDirection.Ascending);

                // The ids are reset before LOADNEWPANEL gets cb_Panel's index, which is 0 after
                // the loop.
                SELECTEDPANEL = -1;
                ACTIVEID = -1;

                if (dgv_PanelListesi.Rows.Count > 0) this.dgv_PanelListesi.Rows[0].Cells[0].Selected = true;
                LOADNEWPANEL(cb_Panel.SelectedIndex);
            }
            else { AKTARCURRENTSET(); return; }
        }







    }
}
