/*
 * Wraps one Oracle connection for the portal. OpenDatabase builds a TCP connect descriptor from
 * its arguments and opens it. The query methods build SQL text and run it through three private
 * executors, each of which wraps one statement in its own transaction and turns any failure into a
 * false return. The public methods take LOCKER_DBA_ORACLE with a 10-second wait before touching
 * the connection and Set it when done; the executors take no lock, so their callers must hold it.
 * FindDateTimeFormat is the only place that creates the StrIsl helper, so the table-name builders
 * and date conversion other than format 1 depend on it having run first.
 */
using System;
using System.Text.RegularExpressions;

using Oracle.DataAccess.Client;
using System.Data;
using System.Threading;

namespace MAESTROportal
{
    public class ORACLEManager
    {
        /// <summary>
        /// The single connection shared by all executors. OpenDatabase assigns it before calling
        /// Open, so after a failed open it holds a connection object that is not open.
        /// </summary>
        private OracleConnection conn;

        /// <summary>
        /// Created only in FindDateTimeFormat; TarihCorrector and the table-name builders
        /// dereference it.
        /// </summary>
        private StrIsl strisl1;

        /// <summary>
        /// Starts signaled, so the first WaitOne succeeds; WaitOne then resets it and Set releases
        /// it, which makes it a mutex-like gate. It is not reentrant: a thread that already holds
        /// it and waits again blocks until the timeout.
        /// </summary>
        public AutoResetEvent LOCKER_DBA_ORACLE = new AutoResetEvent(true);


        public ORACLEManager() { }
        /// <summary>
        /// If the gate is not obtained within 10 seconds, this returns quietly and no connection is
        /// opened. On any open failure it releases the gate and throws a generic exception, and the
        /// driver's own error is discarded.
        /// </summary>
        public void OpenDatabase(string tb_host, string tb_port, string tb_sid, string tb_user, string tb_password)
        {
            if (LOCKER_DBA_ORACLE.WaitOne(10000, false))
            {
                try
                {
                    conn = new OracleConnection("SERVER=(DESCRIPTION=(ADDRESS=(PROTOCOL=TCP)(HOST=" + tb_host + ")(PORT=" + tb_port + "))(CONNECT_DATA=(SID=" + tb_sid + ")));uid=" + tb_user + ";pwd=" + tb_password + ";");


                    conn.Open();

                    LOCKER_DBA_ORACLE.Set();

                }

                catch
                {
                    LOCKER_DBA_ORACLE.Set();
                    // The gate is released before throwing so later callers are not locked out.
                    throw new Exception("OLEDB Veri Tabanı Hatası");
                }
            }

        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal. For example,
        /// O'Neil becomes O''Neil; null is returned unchanged.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Accepts one or more dot-separated parts, each either a non-empty double-quoted name or a
        /// letter followed by letters, digits, _, $ or #, with whitespace allowed around parts. For
        /// example, SCHEMA.TABLE1 passes, while T1;X and 1TABLE fail.
        /// </summary>
        private static bool IsSqlName(string name)
        {
            return name != null && Regex.IsMatch(name, @"^\s*(""[^""]+""|[\p{L}][\p{L}\p{Nd}_$#]*)(\s*\.\s*(""[^""]+""|[\p{L}][\p{L}\p{Nd}_$#]*))*\s*\z");
        }

        /// <summary>
        /// Runs one statement in its own transaction and commits it. Any exception triggers a
        /// rollback attempt, and the method returns false instead of throwing. If conn is null or
        /// closed, BeginTransaction fails, the transaction stays null and no rollback is tried.
        /// </summary>
        public bool ExecuteNonQueryRun(string commandtext)
        {
            bool Success = false;
            OracleTransaction transaction = null;
            try
            {
                transaction = conn.BeginTransaction();

                OracleCommand cmd = new OracleCommand();
                cmd.Connection = conn;
                cmd.Transaction = transaction;

                cmd.CommandText = commandtext;
                cmd.ExecuteNonQuery();

                transaction.Commit();

                cmd.Dispose();

                Success = true;
            }
            catch
            {
                // Rollback errors are swallowed so the method still reports false rather than
                // throwing.
                try
                {

                    if (transaction != null)
                    {
                        transaction.Rollback();
                    }

                }
                catch { };
                Success = false;
            }

            return Success;
        }

        /// <summary>
        /// Same transaction pattern as ExecuteNonQueryRun, but it stores the first column of the
        /// first row as an int. commandresult is written only when the conversion succeeds; a null
        /// scalar converts to 0.
        /// </summary>
        public bool ExecuteScalarRun(string commandtext, ref int commandresult)
        {
            bool Success = false;
            OracleTransaction transaction = null;
            try
            {
                transaction = conn.BeginTransaction();

                OracleCommand cmd = new OracleCommand();
                cmd.Connection = conn;
                cmd.Transaction = transaction;

                cmd.CommandText = commandtext;
                commandresult = Convert.ToInt32(cmd.ExecuteScalar());

                transaction.Commit();

                cmd.Dispose();

                Success = true;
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
                catch { };
                Success = false;
            }

            return Success;
        }

        /// <summary>
        /// Fills the caller's DataSet inside a transaction. The adapter adds its result as a new
        /// table, which callers read as Tables[0]. It returns false on any failure, in which case
        /// the DataSet may hold nothing usable.
        /// </summary>
        public bool ExecuteDataTableFill(string commandtext, ref DataSet commandresult)
        {
            bool Success = false;
            OracleTransaction transaction = null;
            try
            {
                transaction = conn.BeginTransaction();

                OracleDataAdapter da;
                OracleCommand cmd = new OracleCommand();
                cmd.Connection = conn;
                cmd.Transaction = transaction;

                cmd.CommandText = commandtext;

                da = new OracleDataAdapter(cmd);

                da.Fill(commandresult);

                transaction.Commit();

                cmd.Dispose();

                da.Dispose();

                Success = true;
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
                catch { };
                Success = false;
            }
            return Success;
        }





        /// <summary>
        /// Finds which date literal layout the session accepts for a TIMESTAMP by inserting the
        /// same moment in six layouts into a scratch table. It returns 1 to 6 for the first
        /// accepted layout, 0 if none is accepted, -8 if the table could not be created, -7 if the
        /// table check failed, and -1 if the gate timed out. The codes match TarihCorrector's
        /// cases.
        /// </summary>
        public int FindDateTimeFormat()
        {
            strisl1 = new StrIsl();
            /////////1: 23.01.2010 11:00:00.100
            /////////2: 2010.01.23 11:00:00.100
            /////////3: 23-01-2010 11:00:00.100
            /////////4: 2010-01-23 11:00:00.100
            /////////5: 23/01/2010 11:00:00.100
            /////////6: 2010/01/23 11:00:00.100

            int val = -9;
            bool tbvarmi = false;
            // CheckTable takes and releases the gate itself, so it must run before this method
            // takes the gate; calling it afterwards would block until the 10-second timeout.
            int TestTable = CheckTable("TEST_DATETIME");

            if (TestTable == 1)
            {
                tbvarmi = true;
            }

            if (LOCKER_DBA_ORACLE.WaitOne(10000, false))
            {

                // Creation is attempted only when the table is known to be absent. A check failure
                // (-1) or timeout (-2) skips creation and ends up at -7.
                if (TestTable == 0)
                {
                    if (ExecuteNonQueryRun("CREATE TABLE TEST_DATETIME (TIMEVAL TIMESTAMP)"))
                    {
                        tbvarmi = true;
                    }
                    else
                    {
                        val = -8;
                    }
                }

                if (tbvarmi)
                {

                    // Tries the layouts in order and stops at the first successful insert. Each
                    // failure resets val to 0, so if all six are rejected the result is 0.
                    if (ExecuteNonQueryRun("INSERT INTO TEST_DATETIME (TIMEVAL) VALUES ('23.01.2010 11:00:00.100')")) val = 1;

                    else { val = 0;
                    
                        if (ExecuteNonQueryRun("INSERT INTO TEST_DATETIME (TIMEVAL) VALUES ('2010.01.23 11:00:00.100')")) val = 2;
                    
                        else { val = 0;
                        
                            if (ExecuteNonQueryRun("INSERT INTO TEST_DATETIME (TIMEVAL) VALUES ('23-01-2010 11:00:00.100')")) val = 3;
                    
                            else { val = 0;
                            
                                if (ExecuteNonQueryRun("INSERT INTO TEST_DATETIME (TIMEVAL) VALUES ('2010-01-23 11:00:00.100')")) val = 4;
                    
                                else { val = 0;

                                    if (ExecuteNonQueryRun("INSERT INTO TEST_DATETIME (TIMEVAL) VALUES ('23/01/2010 11:00:00.100')")) val = 5;
                    
                                    else { val = 0;

                                        if (ExecuteNonQueryRun("INSERT INTO TEST_DATETIME (TIMEVAL) VALUES ('2010/01/23 11:00:00.100')")) val = 6;
                    
                                        else { val = 0; }

                                    }
                                }
                            }
                        }
                    }

                }
                else if (val != -8)
                {
                    // Reached when the table neither existed nor creation was attempted, meaning
                    // CheckTable returned -1 or -2. A -8 from a failed creation is kept.
                    val = -7;
                }



                if (tbvarmi)
                {
                    // Drops the table whenever tbvarmi is true, including when it existed before
                    // the call; the drop result is ignored.
                    ExecuteNonQueryRun("DROP TABLE TEST_DATETIME");

                }

                LOCKER_DBA_ORACLE.Set();

                return val;
            }
            return -1;
        }

        /// <summary>
        /// Counts rows matching ucVal in column tb_ucid, and also degerturuVal in tb_degerturuid
        /// when TYPEA is false. It returns 1 when no row matches, 0 when at least one does, -1 for
        /// a rejected name or failed query, and -2 if the gate timed out.
        /// </summary>
        public int CheckRow(string ucVal, string degerVal, string degerturuVal, string tb_table, string tb_ucid, string tb_degerid, string tb_degerturuid, bool TYPEA)
        {
            int val = -2;
            if (LOCKER_DBA_ORACLE.WaitOne(10000, false))
            {
                int result = -1;
                string cmdstr = "";

                if (TYPEA)
                {
                    cmdstr = "Select Count(*) From " + tb_table + " where " + tb_ucid + "='" + SqlText(ucVal) + "'";
                }
                else
                {
                    cmdstr = "Select Count(*) From " + tb_table + " where " + tb_ucid + "='" + SqlText(ucVal) + "' and " + tb_degerturuid + "='" + SqlText(degerturuVal) + "'";
                }

                // The identifiers are validated after the string is built, but the &&
                // short-circuit means the query runs only if they pass. tb_degerturuid is checked
                // only when it appears in the query, that is, when TYPEA is false.
                bool names = IsSqlName(tb_table) && IsSqlName(tb_ucid) && (TYPEA || IsSqlName(tb_degerturuid));

                if (names && ExecuteScalarRun(cmdstr, ref result))
                {
                    if (result == 0)
                    {
                        val = 1;
                    }
                    else
                    {
                        val = 0;
                    }
                }
                else
                {
                    val = -1;
                }
                LOCKER_DBA_ORACLE.Set();

            }
            return val;
        }

        /// <summary>
        /// Returns 1 if a table with this name is visible in ALL_TABLES, 0 if not, -1 if the query
        /// fails, and -2 if the gate times out.
        /// </summary>
        public int CheckTable(string tb_table)
        {
            int val = -2;
            if (LOCKER_DBA_ORACLE.WaitOne(10000, false))
            {
                int result = -1;
                string cmdstr = "";

                // Exact string match against ALL_TABLES, where Oracle stores unquoted names in
                // upper case; test_datetime would therefore count 0 even when TEST_DATETIME
                // exists.
                cmdstr = @"select count(*) from all_tables where table_name = '" + SqlText(tb_table) + "'";

                if (ExecuteScalarRun(cmdstr, ref result))
                {
                    if (result == 0)
                    {
                        val = 0;
                    }
                    else
                    {
                        val = 1;
                    }
                }
                else
                {
                    val = -1;
                }
                LOCKER_DBA_ORACLE.Set();
            }
            return val;
        }


        /// <summary>
        /// Returns the connection state's name, such as Open or Closed. It returns the text false
        /// when no connection object exists or the gate times out.
        /// </summary>
        public string DbManagerState()
        {
            if (LOCKER_DBA_ORACLE.WaitOne(10000, false))
            {
                string Text = "false";
                if (conn != null)
                {
                    Text = conn.State.ToString();
                }
                LOCKER_DBA_ORACLE.Set();
                return Text;
            }
            return "false";
        }

        /// <summary>
        /// Closes the shared connection while holding the gate. If the gate is not obtained within
        /// 10 seconds, nothing happens.
        /// </summary>
        public void DbManagerClose()
        {
            if (LOCKER_DBA_ORACLE.WaitOne(10000, false))
            {
                conn.Close();
                LOCKER_DBA_ORACLE.Set();
            }
        }

        /// <summary>
        /// Builds UC&lt;UCVAL&gt;_VR&lt;DATAVAL&gt;_DDMMYYYY. The date comes from dtcur, or from
        /// the timestamp text for types 1 to 3. For example, UCVAL 5, DATAVAL 2 and the timestamp
        /// 23.01.2010 11:00:00 with type 1 give UC5_VR2_23012010.
        /// </summary>
        private string RETURNTABLENAME(DateTime dtcur, string tb_timestamp, int TimeStampType, string UCVAL, string DATAVAL)
        {
            string TablonunAdi;

            string yil;
            string ay;
            string gun;

            yil = dtcur.Year.ToString();
            ay = string.Format("{0:00}", dtcur.Month);
            gun = string.Format("{0:00}", dtcur.Day);

            TablonunAdi = "UC" + UCVAL + "_VR" + DATAVAL + "_" + gun + ay + yil;

            switch (TimeStampType)
            {
                case 1:
                case 2:
                case 3:
                    // Types 1 to 3 expect a day.month.year date before the first space. The year
                    // is used as text, while the day and month are parsed and zero-padded, so
                    // 3.1.2010 yields 03012010.
                    string[] tR1 = strisl1.SplitByString(tb_timestamp, " ");
                    string[] tR1_1 = strisl1.SplitByString(tR1[0], ".");

                    string tR1YYYY = tR1_1[2];
                    string tR1MM = string.Format("{0:00}", Convert.ToInt32(tR1_1[1]));
                    string tR1DD = string.Format("{0:00}", Convert.ToInt32(tR1_1[0]));

                    TablonunAdi = "UC" + UCVAL + "_VR" + DATAVAL + "_" + tR1DD + tR1MM + tR1YYYY; break;
                default:
                    break;
            }

            return TablonunAdi;
        }

        /// <summary>
        /// Same as RETURNTABLENAME without the _VR part. For example, UCVAL 5 on 23 January 2010
        /// gives UC5_23012010.
        /// </summary>
        private string RETURNSingleTABLENAME(DateTime dtcur, string tb_timestamp, int TimeStampType, string UCVAL)
        {
            string TablonunAdi;

            string yil;
            string ay;
            string gun;

            yil = dtcur.Year.ToString();
            ay = string.Format("{0:00}", dtcur.Month);
            gun = string.Format("{0:00}", dtcur.Day);

            TablonunAdi = "UC" + UCVAL + "_" + gun + ay + yil;

            switch (TimeStampType)
            {
                case 1:
                case 2:
                case 3:
                    string[] tR1 = strisl1.SplitByString(tb_timestamp, " ");
                    string[] tR1_1 = strisl1.SplitByString(tR1[0], ".");

                    string tR1YYYY = tR1_1[2];
                    string tR1MM = string.Format("{0:00}", Convert.ToInt32(tR1_1[1]));
                    string tR1DD = string.Format("{0:00}", Convert.ToInt32(tR1_1[0]));

                    TablonunAdi = "UC" + UCVAL + "_" + tR1DD + tR1MM + tR1YYYY; break;
                default:
                    break;
            }

            return TablonunAdi;
        }





        /// <summary>
        /// Rewrites a date written as DD.MM.YYYY time into the layout chosen by
        /// FindDateTimeFormat's code. For example, 23.01.2010 11:00:00.100 with code 4 becomes
        /// 2010-01-23 11:00:00.100. Code 1 and unknown codes return the input unchanged.
        /// </summary>
        private string TarihCorrector(string tarih, int datetimeformat)
        {
            if (datetimeformat == 1)
            {
                return tarih;
            }

            string[] tarih_parca1 = strisl1.SplitByString(tarih, " ");
            string[] tarih_parca2 = strisl1.SplitByString(tarih_parca1[0], ".");
            // With no time part, saat is empty, so the rebuilt string ends in a trailing space.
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
        /// Converts both bounds to the session's layout, then reads column DEGER&lt;datarow&gt; and
        /// TARIH from tablename for rows whose TARIH is between the bounds, sorted by TARIH. An
        /// invalid table name or failed read releases the gate and throws; a gate timeout returns
        /// null.
        /// </summary>
        public DataSet RETURNSingleData(string tarihbottom, string tarihtop, string tablename, int datarow, int datetimeformat, bool EXCMODE)
        {
            tarihbottom = TarihCorrector(tarihbottom, datetimeformat);
            tarihtop = TarihCorrector(tarihtop, datetimeformat);
            if (LOCKER_DBA_ORACLE.WaitOne(10000, false))
            {
                DataSet returnDataSet = new DataSet();


                // datarow is an int, so the column name is always DEGER followed by digits; for
                // example, 3 selects DEGER3.
                string cmdstr = "Select DEGER" + datarow.ToString() + ",TARIH From " + tablename + " where TARIH BETWEEN '" + SqlText(tarihbottom) + "' AND '" + SqlText(tarihtop) + "' ORDER BY TARIH";

                // The name check comes first, so an invalid table name throws without running any
                // SQL.
                if (!IsSqlName(tablename) || !ExecuteDataTableFill(cmdstr, ref returnDataSet))
                {
                    LOCKER_DBA_ORACLE.Set();
                    throw new Exception("ORACLE Hatası - Tablodan Okuma Hatası.");
                }

                LOCKER_DBA_ORACLE.Set();

                // EXCMODE drops the first row, which is the earliest TARIH because of the ORDER
                // BY. For example, 5 matching rows come back as 4.
                if (EXCMODE)
                {
                    if (returnDataSet.Tables[0].Rows.Count > 0)
                    {
                        returnDataSet.Tables[0].Rows.RemoveAt(0);
                    }
                }
                return returnDataSet;
            }


            return null;
        }

        /// <summary>
        /// Two-column form of RETURNSingleData. It selects DEGER&lt;datarow&gt;,
        /// DEGER&lt;datarow2&gt; and TARIH with the same bounds, errors and EXCMODE handling.
        /// </summary>
        public DataSet RETURNSingleData(string tarihbottom, string tarihtop, string tablename, int datarow, int datarow2, int datetimeformat, bool EXCMODE)
        {
            tarihbottom = TarihCorrector(tarihbottom, datetimeformat);
            tarihtop = TarihCorrector(tarihtop, datetimeformat);
            if (LOCKER_DBA_ORACLE.WaitOne(10000, false))
            {
                DataSet returnDataSet = new DataSet();



                string cmdstr = "Select DEGER" + datarow.ToString() + ",DEGER" + datarow2.ToString() + ",TARIH From " + tablename + " where TARIH BETWEEN '" + SqlText(tarihbottom) + "' AND '" + SqlText(tarihtop) + "' ORDER BY TARIH";

                if (!IsSqlName(tablename) || !ExecuteDataTableFill(cmdstr, ref returnDataSet))
                {
                    LOCKER_DBA_ORACLE.Set();
                    throw new Exception("ORACLE Hatası - Tablodan Okuma Hatası.");
                }

                LOCKER_DBA_ORACLE.Set();

                if (EXCMODE)
                {
                    if (returnDataSet.Tables[0].Rows.Count > 0)
                    {
                        returnDataSet.Tables[0].Rows.RemoveAt(0);
                    }
                }
                return returnDataSet;
            }
            return null;
        }



        /// <summary>
        /// Reads IdCol and ValCol from tablename, ordered by IdCol. If any name is rejected, the
        /// query is skipped and an empty DataSet with no tables is returned; a failed fill is not
        /// reported either. It returns null only when the gate times out.
        /// </summary>
        public DataSet RETURNLiveTable(string tablename, string IdCol, string ValCol)
        {

            if (LOCKER_DBA_ORACLE.WaitOne(10000, false))
            {

                DataSet returnDataSet = new DataSet();

                string cmdstr = "Select " + IdCol + "," + ValCol + " From " + tablename + " ORDER BY " + IdCol;

                if (IsSqlName(tablename) && IsSqlName(IdCol) && IsSqlName(ValCol))
                {
                    ExecuteDataTableFill(cmdstr, ref returnDataSet);
                }

                LOCKER_DBA_ORACLE.Set();
                return returnDataSet;
            }
            return null;
           
        }





    }
}
