/*
 * Reads and writes semicolon-delimited CSV files in one folder through a single OLE DB connection
 * that uses the Jet text driver, with each file acting as a table. The AutoResetEvent acts as a
 * lock: most public methods wait up to ten seconds for it, run a query through one of the Execute
 * methods and then set it again. On timeout they return a marker value (-2, null or "false") or do
 * nothing. The Execute methods do not take the lock themselves; each runs its command in its own
 * transaction and reports failure as false instead of throwing. OpenDatabase must run first,
 * because it creates the string helper that the table-name and date methods use and stores the
 * folder path that CheckRow, CheckTable and CreateTable put in front of file names.
 */
using System;
using System.Threading;
using System.Data.OleDb;
using System.Data;
using System.IO;

namespace MAESTROportal
{
    public class OLEDBManager
    {
        /// <summary>
        /// Created only in OpenDatabase, so RETURNTABLENAME, RETURNSingleTABLENAME and
        /// TarihCorrector throw a NullReferenceException if they run before it.
        /// </summary>
        private StrIsl strisl1;
        /// <summary>
        /// Starts signaled, so the first WaitOne passes at once and resets it; the next waiter
        /// blocks until Set is called. It is public, so outside callers can also hold it around
        /// direct calls to the Execute methods, which never wait on it.
        /// </summary>
        public AutoResetEvent LOCKER_DBA_OLEDB = new AutoResetEvent(true);

        private OleDbConnection conn;
        /// <summary>
        /// Holds the folder path passed as tb_dbname; it stays empty until a connection opens and
        /// is cleared again by DbManagerClose.
        /// </summary>
        private string DBNAME = "";

        public OLEDBManager()
        {

        }

        /// <summary>
        /// Only tb_dbname is used, as the Data Source folder; HDR=Yes reads the first line of each
        /// file as column names, and FMT=Delimited(;) splits fields on semicolons. If the lock is
        /// not free within ten seconds, the method returns with no connection and raises no error.
        /// On failure it releases the lock and throws a generic exception in place of the driver's
        /// error.
        /// </summary>
        public void OpenDatabase(string tb_host, string tb_port, string tb_dbname, string tb_user, string tb_password, string tb_dbtimeout)
        {
            strisl1 = new StrIsl();
            if (LOCKER_DBA_OLEDB.WaitOne(10000, false))
            {
                try
                {
                    string oleDbCS1 = @"Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=\"" + tb_dbname + "\";" + "Extended Properties='text;HDR=Yes;FMT=Delimited(;)';";

                    conn = new OleDbConnection(oleDbCS1);
                    conn.Open();
                    DBNAME = tb_dbname;
                    LOCKER_DBA_OLEDB.Set();
                }
                catch
                {
                    LOCKER_DBA_OLEDB.Set();
                    throw new Exception("OLEDB Veri Tabanı Hatası");
                }
            }
        }


        /// <summary>
        /// Returns true only if the command executes and commits. Any exception, including a null
        /// or closed connection at BeginTransaction, is caught, a rollback is attempted, errors
        /// from the rollback are ignored, and the method returns false.
        /// </summary>
        public bool ExecuteNonQueryRun(string commandtext)
        {
            bool result = false;
            OleDbTransaction transaction = null;
            try
            {
                transaction = conn.BeginTransaction();

                OleDbCommand command = new OleDbCommand();
                command.Connection = conn;
                command.Transaction = transaction;
                command.CommandText = commandtext;

                command.ExecuteNonQuery();

                transaction.Commit();
                command.Dispose();
                result = true;

            }
            catch
            {
                try
                {
                    if (transaction != null)
                    {
                        transaction.Rollback();
                    }

                }
                catch { }
                result = false;
            }

            return result;
        }

        /// <summary>
        /// The result is unboxed straight to int, so a null or non-int scalar throws inside the try
        /// block; the method then returns false and commandresult keeps the value the caller passed
        /// in.
        /// </summary>
        public bool ExecuteScalarRun(string commandtext, ref int commandresult)
        {
            bool result = false;
            OleDbTransaction transaction = null;
            try
            {
                transaction = conn.BeginTransaction();

                OleDbCommand command = new OleDbCommand();
                command.Connection = conn;
                command.Transaction = transaction;
                command.CommandText = commandtext;

                commandresult = (int)command.ExecuteScalar();

                transaction.Commit();
                command.Dispose();
                result = true;

            }
            catch
            {
                try
                {
                    if (transaction != null)
                    {
                        transaction.Rollback();
                    }

                }
                catch { }
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Fill adds the rows to the DataSet the caller passes in, so it must not be null; if it
        /// is, the exception is caught and the method returns false.
        /// </summary>
        public bool ExecuteDataTableFill(string commandtext, ref DataSet commandresult)
        {
            bool result = false;
            OleDbTransaction transaction = null;
            try
            {
                transaction = conn.BeginTransaction();
                OleDbDataAdapter da;
                OleDbCommand command = new OleDbCommand();
                command.Connection = conn;
                command.Transaction = transaction;
                command.CommandText = commandtext;

                da = new OleDbDataAdapter(command);
                da.Fill(commandresult);

                transaction.Commit();
                command.Dispose();
                da.Dispose();
                result = true;
            }
            catch
            {
                try
                {
                    if (transaction != null)
                    {
                        transaction.Rollback();
                    }

                }
                catch { }
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Returns the ConnectionState name, such as "Open" or "Closed", or the text "false" when
        /// no connection was ever created or the lock wait times out.
        /// </summary>
        public string DbManagerState()
        {
            if (LOCKER_DBA_OLEDB.WaitOne(10000, false))
            {
                string states = "false";
                if (conn != null)
                {
                    states = conn.State.ToString();
                }
                LOCKER_DBA_OLEDB.Set();
                return states;
            }
            return "false";
        }

        /// <summary>
        /// If the lock is not free within ten seconds, the connection is left open and the method
        /// returns without notice.
        /// </summary>
        public void DbManagerClose()
        {
            if (LOCKER_DBA_OLEDB.WaitOne(10000, false))
            {
                conn.Close();
                DBNAME = "";
                LOCKER_DBA_OLEDB.Set();
            }
        }


        /// <summary>
        /// Returns 1 when no row matches, 0 when at least one does, -1 when a key is not an integer
        /// or the query fails, and -2 when the lock times out. TYPEA filters only on the tb_ucid
        /// column; otherwise the query also filters on the tb_degerturuid column.
        /// </summary>
        public int CheckRow(string ucVal, string degerVal, string degerturuVal, string tb_table, string tb_ucid, string tb_degerid, string tb_degerturuid, bool TYPEA)
        {
            int returnVal = -2;
            if (LOCKER_DBA_OLEDB.WaitOne(10000, false))
            {
                int numrows = -1;
                string query = "";
                if (TYPEA)
                {
                    query = "Select Count(*) From " + DBNAME + "\\" + tb_table + ".CSV where " + tb_ucid + "=" + ucVal;
                }
                else
                {
                    query = "Select Count(*) From " + DBNAME + "\\" + tb_table + ".CSV where " + tb_ucid + "=" + ucVal + " and " + tb_degerturuid + "=" + degerturuVal;
                }

                // The key values are placed into the SQL without quotes, so they are checked as
                // integers first, and && skips the query when a check fails. Example: ucVal "12"
                // with TYPEA gives "... where UCID=12"; a count of 0 returns 1.
                if (IsInteger(ucVal) && (TYPEA || IsInteger(degerturuVal)) && ExecuteScalarRun(query, ref numrows))
                {
                    if (numrows == 0)
                    {
                        returnVal = 1;
                    }
                    else
                    {
                        returnVal = 0;
                    }
                }
                else
                {
                    returnVal = -1;
                }

                LOCKER_DBA_OLEDB.Set();
            }
            return returnVal;
        }

        /// <summary>
        /// Accepts whatever long.TryParse accepts under the current culture, for example "-5" or "
        /// 12 "; null returns false.
        /// </summary>
        private static bool IsInteger(string value)
        {
            long number;
            return long.TryParse(value, out number);
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' literal, for example
        /// O'Neil becomes O''Neil; null stays null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Does not take the lock and only checks whether the file exists: 1 if it does, 0 if it
        /// does not.
        /// </summary>
        public int CheckTable(string tb_table)
        {
            int returnVal = -2;
            try
            {
                if (File.Exists(DBNAME + "\\" + tb_table + ".CSV"))
                {
                    returnVal = 1;
                }
                else
                {
                    returnVal = 0;
                }
            }
            catch
            {
                returnVal = -1;
            }
            return returnVal;
        }

        /// <summary>
        /// The TYPEA layout is key INTEGER, TARIH CHAR(23), value FLOAT; the other layout adds an
        /// INTEGER type column before the value. Returns 1 when creation succeeds, 0 when it fails,
        /// and -2 when the lock times out.
        /// </summary>
        public int CreateTable(string tb_table, string tb_ucid, string tb_degerid, string tb_degerturuid, bool TYPEA)
        {
            int returnVal = -2;
            if (LOCKER_DBA_OLEDB.WaitOne(10000, false))
            {
                string query = "";
                if (TYPEA)
                {
                    query = "create table " + DBNAME + "\\" + tb_table + ".CSV (" + tb_ucid + " INTEGER, TARIH CHAR(23), " + tb_degerid + " FLOAT)";
                }
                else
                {
                    query = "create table " + DBNAME + "\\" + tb_table + ".CSV (" + tb_ucid + " INTEGER, TARIH CHAR(23), " + tb_degerturuid + " INTEGER, " + tb_degerid + " FLOAT)";
                }

                if (ExecuteNonQueryRun(query))
                {
                    returnVal = 1;
                }
                else
                {
                    returnVal = 0;
                }

                LOCKER_DBA_OLEDB.Set();
            }
            return returnVal;
        }

        /// <summary>
        /// Builds "UC{UCVAL}_VR{DATAVAL}_{ddMMyyyy}" from dtcur. For TimeStampType 1 to 3, the date
        /// comes from tb_timestamp, read as day.month.year before the first space. Example, if
        /// SplitByString splits on the given separator: "3.7.2021 10:00" with UCVAL "5" and DATAVAL
        /// "2" gives "UC5_VR2_03072021". Day and month are zero-padded but the year is not, and a
        /// malformed timestamp throws.
        /// </summary>
        private string RETURNTABLENAME(DateTime dtcur, string tb_timestamp, int TimeStampType, string UCVAL, string DATAVAL)
        {
            string year;
            string month;
            string day;
            string[] tarih_parca1;
            string[] tarih_parca2;

            string parca1;
            string parca2;
            string parca3;

            year = (dtcur.Year).ToString();
            month = String.Format("{0:00}", dtcur.Month);
            day = String.Format("{0:00}", dtcur.Day);

            string tablename = "UC" + UCVAL + "_VR" + DATAVAL + "_" + day + month + year;
            switch (TimeStampType)
            {
                case 1:
                case 2:
                case 3:
                    tarih_parca1 = strisl1.SplitByString(tb_timestamp, " ");
                    tarih_parca2 = strisl1.SplitByString(tarih_parca1[0], ".");

                    parca1 = tarih_parca2[2];
                    parca2 = String.Format("{0:00}", Convert.ToInt32(tarih_parca2[1]));
                    parca3 = String.Format("{0:00}", Convert.ToInt32(tarih_parca2[0]));
                    tablename = "UC" + UCVAL + "_VR" + DATAVAL + "_" + parca3 + parca2 + parca1;
                    break;
            }

            return tablename;
        }

        /// <summary>
        /// Same date handling as RETURNTABLENAME, but the name has no _VR part. For example,
        /// "UC5_03072021".
        /// </summary>
        private string RETURNSingleTABLENAME(DateTime dtcur, string tb_timestamp, int TimeStampType, string UCVAL)
        {
            string year;
            string month;
            string day;
            string[] tarih_parca1;
            string[] tarih_parca2;

            string parca1;
            string parca2;
            string parca3;

            year = (dtcur.Year).ToString();
            month = String.Format("{0:00}", dtcur.Month);
            day = String.Format("{0:00}", dtcur.Day);

            string tablename = "UC" + UCVAL + "_" + day + month + year;
            switch (TimeStampType)
            {
                case 1:
                case 2:
                case 3:
                    tarih_parca1 = strisl1.SplitByString(tb_timestamp, " ");
                    tarih_parca2 = strisl1.SplitByString(tarih_parca1[0], ".");

                    parca1 = tarih_parca2[2];
                    parca2 = String.Format("{0:00}", Convert.ToInt32(tarih_parca2[1]));
                    parca3 = String.Format("{0:00}", Convert.ToInt32(tarih_parca2[0]));
                    tablename = "UC" + UCVAL + "_" + parca3 + parca2 + parca1;
                    break;
            }

            return tablename;
        }

        /// <summary>
        /// Format 1 and unknown formats return the input unchanged. Formats 2 to 6 take the three
        /// date pieces around the dots and join them either in the same order or reversed, with
        /// ".", "-" or "/". Example, format 4: "03.07.2021 10:00" becomes "2021-07-03 10:00".
        /// </summary>
        private string TarihCorrector(string tarih, int datetimeformat)
        {
            if (datetimeformat == 1)
            {
                return tarih;
            }

            string[] tarih_parca1 = strisl1.SplitByString(tarih, " ");
            string[] tarih_parca2 = strisl1.SplitByString(tarih_parca1[0], ".");
            // With no time part, saat is empty, so the rebuilt value ends with a single trailing
            // space.
            string saat = tarih_parca1.Length > 1 ? tarih_parca1[1] : "";

            switch (datetimeformat)
            {
                case 2:
                    return tarih_parca2[2] + "." + tarih_parca2[1] + "." + tarih_parca2[0] + " " + saat;
                case 3:
                    return tarih_parca2[0] + "-" + tarih_parca2[1] + "-" + tarih_parca2[2] + " " + saat;
                case 4:
                    return tarih_parca2[2] + "-" + tarih_parca2[1] + "-" + tarih_parca2[0] + " " + saat;
                case 5:
                    return tarih_parca2[0] + "/" + tarih_parca2[1] + "/" + tarih_parca2[2] + " " + saat;
                case 6:
                    return tarih_parca2[2] + "/" + tarih_parca2[1] + "/" + tarih_parca2[0] + " " + saat;
                default:
                    return tarih;
            }
        }

        /// <summary>
        /// The bounds are rewritten before the lock is taken. The quoted BETWEEN compares them
        /// against TARIH using that column's type, which CreateTable makes CHAR, so the comparison
        /// is textual. tablename and datarow are placed into the SQL without any escaping.
        /// </summary>
        public DataSet RETURNSingleData(string tarihbottom, string tarihtop, string tablename, int datarow, int datetimeformat, bool EXCMODE)
        {
            tarihbottom = TarihCorrector(tarihbottom, datetimeformat);
            tarihtop = TarihCorrector(tarihtop, datetimeformat);
            if (LOCKER_DBA_OLEDB.WaitOne(10000, false))
            {
                DataSet commandresult = new DataSet();
                string query = "Select DEGER" + datarow.ToString() + ",TARIH From " + tablename + " where TARIH BETWEEN '" + SqlText(tarihbottom) + "' AND '" + SqlText(tarihtop) + "' ORDER BY TARIH";

                // The lock is released before the throw; otherwise later callers would wait ten
                // seconds and then fail.
                if (!ExecuteDataTableFill(query, ref commandresult))
                {
                    LOCKER_DBA_OLEDB.Set();
                    throw new Exception("OLEDB Hatası - Tablodan Okuma Hatası.");
                }
                LOCKER_DBA_OLEDB.Set();
                // With EXCMODE, the first row is removed after sorting, which is the one with the
                // lowest TARIH. A successful Fill of a SELECT leaves Tables[0] present, even when
                // it holds no rows.
                if (EXCMODE && commandresult.Tables[0].Rows.Count > 0)
                {
                    commandresult.Tables[0].Rows.RemoveAt(0);
                }
                return commandresult;
            }
            return null;
        }

        /// <summary>
        /// Same as the single-column overload, but it selects two DEGER columns before TARIH.
        /// </summary>
        public DataSet RETURNSingleData(string tarihbottom, string tarihtop, string tablename, int datarow, int datarow2, int datetimeformat, bool EXCMODE)
        {
            tarihbottom = TarihCorrector(tarihbottom, datetimeformat);
            tarihtop = TarihCorrector(tarihtop, datetimeformat);
            if (LOCKER_DBA_OLEDB.WaitOne(10000, false))
            {
                DataSet commandresult = new DataSet();
                string query = "Select DEGER" + datarow.ToString() + ",DEGER" + datarow2.ToString() + ",TARIH From " + tablename + " where TARIH BETWEEN '" + SqlText(tarihbottom) + "' AND '" + SqlText(tarihtop) + "' ORDER BY TARIH";

                if (!ExecuteDataTableFill(query, ref commandresult))
                {
                    LOCKER_DBA_OLEDB.Set();
                    throw new Exception("OLEDB Hatası - Tablodan Okuma Hatası.");
                }
                LOCKER_DBA_OLEDB.Set();
                if (EXCMODE && commandresult.Tables[0].Rows.Count > 0)
                {
                    commandresult.Tables[0].Rows.RemoveAt(0);
                }
                return commandresult;
            }
            return null;
        }
        /// <summary>
        /// Unlike RETURNSingleData, it ignores a failed Fill, so the DataSet returned may have no
        /// tables; it returns null only when the lock wait times out.
        /// </summary>
        public DataSet RETURNLiveTable(string tablename, string IdCol, string ValCol)
        {
            if (LOCKER_DBA_OLEDB.WaitOne(10000, false))
            {
                DataSet commandresult = new DataSet();

                string query = "Select " + IdCol + "," + ValCol + " From " + tablename + " ORDER BY " + IdCol;

                ExecuteDataTableFill(query, ref commandresult);

                LOCKER_DBA_OLEDB.Set();
                return commandresult;
            }
            return null;
        }
    }
}
