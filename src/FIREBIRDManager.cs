/*
 * Wraps one shared Firebird connection: OpenDatabase builds and opens it, and the query methods
 * then run SQL text against it. ExecuteNonQueryRun, ExecuteScalarRun and ExecuteDataTableFill each
 * wrap a single command in its own committed transaction and report success as a bool instead of
 * throwing. Every other public method serializes access through an AutoResetEvent used as a
 * non-reentrant lock, taken with a ten-second timeout and released with Set; the three Execute
 * helpers never touch it and rely on their caller holding it. FindDateTimeFormat probes which
 * timestamp text layout the server accepts, and the code it returns is the datetimeformat that
 * TarihCorrector and RETURNSingleData use to rewrite day.month.year bounds before querying TARIH
 * ranges.
 */
using System;

using FirebirdSql.Data.FirebirdClient;
using System.Data.Common;

namespace MAESTROportal
{
    public class FIREBIRDManager
    {
        /// <summary>
        /// Text-splitting helper used by TarihCorrector and the table-name builders; it is only
        /// created in OpenDatabase and FindDateTimeFormat, so one of them must run before any
        /// splitting.
        /// </summary>
        private StrIsl strisl1;
        /// <summary>
        /// Starts signaled, so the first WaitOne succeeds; WaitOne takes it and Set gives it back.
        /// It is not reentrant: a method holding it that calls another method waiting on it blocks
        /// for the full 10000 ms and gets that method's timeout value, which is why
        /// FindDateTimeFormat calls CheckTable before taking it.
        /// </summary>
        public System.Threading.AutoResetEvent LOCKER_DBA_FIREBIRD = new System.Threading.AutoResetEvent(true);
        /// <summary>
        /// The single connection shared by every query; null until OpenDatabase assigns it.
        /// </summary>
        FirebirdSql.Data.FirebirdClient.FbConnection conn;

        public FIREBIRDManager()
        {
        }
        /// <summary>
        /// Builds a connection string from the six text settings and opens it while holding the
        /// lock. If the lock is not obtained within 10 seconds the method returns without opening
        /// anything and without an error. Any failure inside, including a null tb_host, releases
        /// the lock and surfaces as a new Exception with a fixed message.
        /// </summary>
        public void OpenDatabase(string tb_host, string tb_port, string tb_dbname, string tb_user, string tb_password, string tb_dbtimeout)
        {
            strisl1 = new StrIsl();
            if (LOCKER_DBA_FIREBIRD.WaitOne(10000))
            {
                try
                {
                    // Case-insensitive, so LOCALHOST also takes the server= branch. For other
                    // hosts the host is folded into the database path, e.g. host db1 and dbname
                    // /data/a.fdb give database=db1:/data/a.fdb, with the port still passed
                    // separately.
                    if (tb_host.ToLower() != "localhost")
                    {
                        conn = new FirebirdSql.Data.FirebirdClient.FbConnection("database=" + tb_host + ":" + tb_dbname + ";user=" +
                           tb_user + ";password=" + tb_password + ";port=" + tb_port + ";connection timeout=" +
                           tb_dbtimeout + " ");
                    }
                    else
                    {
                        conn = new FirebirdSql.Data.FirebirdClient.FbConnection("server=" + tb_host + ";database=" + tb_dbname + ";user=" +
                       tb_user + ";password=" + tb_password + ";port=" + tb_port + ";connection timeout=" +
                       tb_dbtimeout + " ");
                    }
                    conn.Open();
                    // Released on the success path here and in the catch below; both Set calls are
                    // needed or the lock would stay taken.
                    LOCKER_DBA_FIREBIRD.Set();
                }
                catch
                {
                    LOCKER_DBA_FIREBIRD.Set();
                    throw new Exception("FIREBIRD Veri Tabanı Hatası");
                }
            }
        }
        /// <summary>
        /// Runs one statement inside its own transaction and commits it. Any exception, including
        /// one from a null conn, is swallowed: the transaction is rolled back if it was started and
        /// false is returned. Does not take the lock, so callers needing serialization must already
        /// hold it.
        /// </summary>
        public bool ExecuteNonQueryRun(string commandtext)
        {
            bool result = false;
            FirebirdSql.Data.FirebirdClient.FbTransaction myTransaction = null;
            try
            {
                myTransaction = conn.BeginTransaction();
                FirebirdSql.Data.FirebirdClient.FbCommand myCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
                myCommand.Connection = conn;
                myCommand.Transaction = myTransaction;
                myCommand.CommandText = commandtext;
                myCommand.ExecuteNonQuery();
                myTransaction.Commit();
                myCommand.Dispose();
                result = true;
            }
            catch
            {
                // Rollback errors are ignored as well, so the method returns a bool rather than
                // throwing.
                try
                {
                    if (myTransaction != null)
                        myTransaction.Rollback();
                }
                catch
                {
                }
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Same transaction pattern as ExecuteNonQueryRun, returning the first column of the first
        /// row through commandresult. Convert.ToInt32 turns a null scalar into 0 but throws for
        /// values it cannot convert, which is reported as false. commandresult is only meaningful
        /// when true is returned.
        /// </summary>
        public bool ExecuteScalarRun(string commandtext, ref int commandresult)
        {
            bool result = false;
            FirebirdSql.Data.FirebirdClient.FbTransaction myTransaction = null;
            try
            {
                myTransaction = conn.BeginTransaction();
                FirebirdSql.Data.FirebirdClient.FbCommand myCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
                myCommand.Connection = conn;
                myCommand.Transaction = myTransaction;
                myCommand.CommandText = commandtext;
                commandresult = Convert.ToInt32(myCommand.ExecuteScalar());
                myTransaction.Commit();
                myCommand.Dispose();
                result = true;
            }
            catch
            {
                try
                {
                    if (myTransaction != null)
                        myTransaction.Rollback();
                }
                catch
                {
                }
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Fills the caller's DataSet through an FbDataAdapter inside a committed transaction; the
        /// DataSet object is not replaced, the adapter adds its result table to it. Returns false
        /// after a rollback attempt on any error, leaving the DataSet possibly without tables.
        /// </summary>
        public bool ExecuteDataTableFill(string commandtext, ref System.Data.DataSet commandresult)
        {
            bool result = false;
            FirebirdSql.Data.FirebirdClient.FbTransaction myTransaction = null;
            try
            {
                myTransaction = conn.BeginTransaction();

                FirebirdSql.Data.FirebirdClient.FbDataAdapter myAdapter;
                FirebirdSql.Data.FirebirdClient.FbCommand myCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
                myCommand.Connection = conn;
                myCommand.Transaction = myTransaction;
                myCommand.CommandText = commandtext;
                myAdapter = new FirebirdSql.Data.FirebirdClient.FbDataAdapter(myCommand);
                myAdapter.Fill(commandresult);

                myTransaction.Commit();
                myCommand.Dispose();
                myAdapter.Dispose();
                result = true;
            }
            catch
            {
                try
                {
                    if (myTransaction != null)
                        myTransaction.Rollback();
                }
                catch
                {
                }
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Detects the accepted timestamp layout by creating a scratch table and inserting the same
        /// moment, 23 January 2010 11:00:00.100, written six ways, stopping at the first insert
        /// that succeeds; the codes listed below follow those attempts in order.
        /// </summary>
        public int FindDateTimeFormat()
        {//Sonuçlar 
            // 1  = normal  ( 30.06.2010 01:09:00.000 )
            // 2  =  Type 2 ( 2010.06.30 01:09:00.000 )
            // 3  =  Type 3 ( 30-06-2010 01:09:00.000 )
            // 4  =  Type 4 ( 2010-06-30 01:09:00.000 )
            // 5  =  Type 5 ( 30/06/2010 01:09:00.000 )
            // 6  =  Type 6 ( 2010/06/30 01:09:00.000 )
            // -1 =  LOCKER Hatası 
            // -7 =  Tablo yok ve yokken create olamadı
            // -8 =  Tablo yarat olmadı
            // 0  =  Tüm Formatlar İçin -> INVALID ARGUMENT Ya set edilemedi veyada bilinmeyen hata...
            strisl1 = new StrIsl();
            int result = -9;
            bool tbvarmi = false;
            bool createfailed = false;
            // Called before the lock is taken because CheckTable waits on the same event. A result
            // other than 0 or 1 (-1 query failure, -2 lock timeout) leaves tbvarmi and
            // createfailed both false, which ends in -7.
            int check = CheckTable("TEST_DATETIME");
            if (check == 1)
            {
                tbvarmi = true;
            }
            if (LOCKER_DBA_FIREBIRD.WaitOne(10000))
            {
                if (check == 0)
                {
                    // The CREATE commits in its own transaction, so the table exists before the
                    // inserts below.
                    if (ExecuteNonQueryRun("CREATE TABLE TEST_DATETIME (TIMEVAL TIMESTAMP)"))
                    {
                        tbvarmi = true;
                    }
                    else
                    {
                        result = -8;
                        createfailed = true;
                    }
                }
                if (!createfailed)
                {
                    if (tbvarmi == true)
                    {

                        // Each attempt is a separate committed insert; a failed one is rolled back
                        // inside ExecuteNonQueryRun and the next layout is tried. E.g. a server
                        // rejecting the dotted forms and the dd-MM-yyyy form but accepting
                        // 2010-01-23 yields 4.
                        if (ExecuteNonQueryRun("INSERT INTO TEST_DATETIME (TIMEVAL) VALUES ('23.01.2010 11:00:00.100')"))
                        {
                            result = 1;
                        }
                        else
                        {
                            result = 0;
                            if (ExecuteNonQueryRun("INSERT INTO TEST_DATETIME (TIMEVAL) VALUES ('2010.01.23 11:00:00.100')"))
                            {
                                result = 2;
                            }
                            else
                            {
                                result = 0;
                                if (ExecuteNonQueryRun("INSERT INTO TEST_DATETIME (TIMEVAL) VALUES ('23-01-2010 11:00:00.100')"))
                                {
                                    result = 3;
                                }
                                else
                                {
                                    result = 0;
                                    if (ExecuteNonQueryRun("INSERT INTO TEST_DATETIME (TIMEVAL) VALUES ('2010-01-23 11:00:00.100')"))
                                    {
                                        result = 4;
                                    }
                                    else
                                    {
                                        result = 0;
                                        if (ExecuteNonQueryRun("INSERT INTO TEST_DATETIME (TIMEVAL) VALUES ('23/01/2010 11:00:00.100')"))
                                        {
                                            result = 5;
                                        }
                                        else
                                        {
                                            result = 0;
                                            if (ExecuteNonQueryRun("INSERT INTO TEST_DATETIME (TIMEVAL) VALUES ('2010/01/23 11:00:00.100')"))
                                            {
                                                result = 6;
                                            }
                                            else
                                            {
                                                result = 0;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        result = -7;
                    }
                }
                // Drops the table whenever it was found or created, including a TEST_DATETIME that
                // existed before this call; the drop result is ignored.
                if (tbvarmi == true)
                {
                    ExecuteNonQueryRun("DROP TABLE TEST_DATETIME");
                }
                LOCKER_DBA_FIREBIRD.Set();
                return result;
            }
            // Reached only when the lock wait times out; the table check above has still run.
            return -1;
        }
        /// <summary>
        /// Returns the connection's ConnectionState name, e.g. Open or Closed, or the text false
        /// when no connection was assigned or the lock was not obtained within 10 seconds.
        /// </summary>
        public string DbManagerState()
        {
            if (LOCKER_DBA_FIREBIRD.WaitOne(10000))
            {
                string result = "false";
                if (conn != null)
                {
                    result = conn.State.ToString();
                }
                LOCKER_DBA_FIREBIRD.Set();
                return result;
            }
            return "false";
        }
        /// <summary>
        /// Closes the shared connection under the lock; needs OpenDatabase to have assigned conn,
        /// and does nothing if the lock wait times out.
        /// </summary>
        public void DbManagerClose()
        {
            if (LOCKER_DBA_FIREBIRD.WaitOne(10000))
            {
                conn.Close();
                LOCKER_DBA_FIREBIRD.Set();
            }
        }
        /// <summary>
        /// Counts rows of tb_table whose tb_ucid column equals ucVal and, when TYPEA is false,
        /// whose tb_degerturuid also equals degerturuVal. Returns 1 when no row matches, 0 when at
        /// least one does, -1 if the count query failed and -2 if the lock was not obtained.
        /// </summary>
        public int CheckRow(string ucVal, string degerVal, string degerturuVal, string tb_table, string tb_ucid, string tb_degerid, string tb_degerturuid, bool TYPEA)
        {
            int result = -2;
            if (LOCKER_DBA_FIREBIRD.WaitOne(10000))
            {
                int numrows = -1;
                string CMNDTXT = "";
                if (TYPEA == true)
                {
                    // Values are spliced in as written, unlike CheckTable's quoted literal, so
                    // text values must arrive already quoted; with tb_table T, tb_ucid C and ucVal
                    // 5 the query is Select Count(*) From T where C=5.
                    CMNDTXT = "Select Count(*) From " + tb_table + " where " + tb_ucid + "=" + ucVal;
                }
                else
                {
                    CMNDTXT = "Select Count(*) From " + tb_table + " where " + tb_ucid + "=" + ucVal + " and " + tb_degerturuid + "=" + degerturuVal;
                }
                if (ExecuteScalarRun(CMNDTXT, ref numrows))
                {
                    if (numrows == 0)
                    {
                        result = 1;
                    }
                    else
                    {
                        result = 0;
                    }
                }
                else
                {
                    result = -1;
                }
                LOCKER_DBA_FIREBIRD.Set();
            }
            return result;
        }
        /// <summary>
        /// Looks tb_table up in Firebird's RDB$RELATIONS catalog, which lists tables and views.
        /// Returns 1 if found, 0 if not, -1 if the query failed and -2 on lock timeout. Unquoted
        /// identifiers are stored there in upper case, so pass TEST_DATETIME rather than
        /// test_datetime.
        /// </summary>
        public int CheckTable(string tb_table)
        {
            int result = -2;
            if (LOCKER_DBA_FIREBIRD.WaitOne(10000))
            {
                int numrows = -1;
                string CMNDTXT = "SELECT Count(*) FROM RDB$RELATIONS WHERE RDB$RELATION_NAME = '" + EscapeLiteral(tb_table) + "'";
                if (ExecuteScalarRun(CMNDTXT, ref numrows))
                {
                    if (numrows == 0)
                    {
                        result = 0;
                    }
                    else
                    {
                        result = 1;
                    }
                }
                else
                {
                    result = -1;
                }
                LOCKER_DBA_FIREBIRD.Set();
            }
            return result;
        }
        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, e.g. A'B becomes
        /// A''B. Null passes through as null, which string concatenation renders as empty text.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            if (value == null)
            {
                return null;
            }
            return value.Replace("'", "''");
        }
        /// <summary>
        /// Builds a day-stamped table name UC&lt;UCVAL&gt;_VR&lt;DATAVAL&gt;_ddMMyyyy. By default
        /// the date comes from dtcur, e.g. 5 March 2010 with UCVAL 7 and DATAVAL 2 gives
        /// UC7_VR2_05032010. For TimeStampType 1, 2 and 3 the date is read from tb_timestamp
        /// instead, all three the same way.
        /// </summary>
        private string RETURNTABLENAME(DateTime dtcur, string tb_timestamp, int TimeStampType, string UCVAL, string DATAVAL)
        {
            string yil, ay, gun;
            string[] tarih;
            string tablename;
            string YilT;
            string AyT;
            string GunT;
            yil = dtcur.Year.ToString();
            ay = String.Format("{0:00}", dtcur.Month);
            gun = String.Format("{0:00}", dtcur.Day);
            tablename = "UC" + UCVAL + "_VR" + DATAVAL + "_" + gun + ay + yil;
            switch (TimeStampType)
            {
                case 1:
                    // Element 0 of the split on space is split on dots and its elements 0, 1, 2
                    // are read as day, month, year; day and month are zero-padded but the year is
                    // copied as written, so parts 5, 3, 2010 give 05032010. Fewer than three parts
                    // or a non-numeric day or month throw.
                    tarih = strisl1.SplitByString(tb_timestamp, " ");
                    tarih = strisl1.SplitByString(tarih[0], ".");
                    YilT = tarih[2];
                    AyT = String.Format("{0:00}", Convert.ToInt32(tarih[1]));
                    GunT = String.Format("{0:00}", Convert.ToInt32(tarih[0]));
                    tablename = "UC" + UCVAL + "_VR" + DATAVAL + "_" + GunT + AyT + YilT;
                    break;
                case 2:
                    tarih = strisl1.SplitByString(tb_timestamp, " ");
                    tarih = strisl1.SplitByString(tarih[0], ".");
                    YilT = tarih[2];
                    AyT = String.Format("{0:00}", Convert.ToInt32(tarih[1]));
                    GunT = String.Format("{0:00}", Convert.ToInt32(tarih[0]));
                    tablename = "UC" + UCVAL + "_VR" + DATAVAL + "_" + GunT + AyT + YilT;
                    break;
                case 3:
                    tarih = strisl1.SplitByString(tb_timestamp, " ");
                    tarih = strisl1.SplitByString(tarih[0], ".");
                    YilT = tarih[2];
                    AyT = String.Format("{0:00}", Convert.ToInt32(tarih[1]));
                    GunT = String.Format("{0:00}", Convert.ToInt32(tarih[0]));
                    tablename = "UC" + UCVAL + "_VR" + DATAVAL + "_" + GunT + AyT + YilT;
                    break;
            }
            return tablename;
        }
        /// <summary>
        /// Same as RETURNTABLENAME without the _VR part, giving names such as UC7_05032010.
        /// </summary>
        private string RETURNSingleTABLENAME(DateTime dtcur, string tb_timestamp, int TimeStampType, string UCVAL)
        {
            string yil, ay, gun;
            string[] tarih;
            string tablename;
            string YilT;
            string AyT;
            string GunT;
            yil = dtcur.Year.ToString();
            ay = String.Format("{0:00}", dtcur.Month);
            gun = String.Format("{0:00}", dtcur.Day);
            tablename = "UC" + UCVAL + "_" + gun + ay + yil;
            switch (TimeStampType)
            {
                case 1:
                    tarih = strisl1.SplitByString(tb_timestamp, " ");
                    tarih = strisl1.SplitByString(tarih[0], ".");
                    YilT = tarih[2];
                    AyT = String.Format("{0:00}", Convert.ToInt32(tarih[1]));
                    GunT = String.Format("{0:00}", Convert.ToInt32(tarih[0]));
                    tablename = "UC" + UCVAL + "_" + GunT + AyT + YilT;
                    break;
                case 2:
                    tarih = strisl1.SplitByString(tb_timestamp, " ");
                    tarih = strisl1.SplitByString(tarih[0], ".");
                    YilT = tarih[2];
                    AyT = String.Format("{0:00}", Convert.ToInt32(tarih[1]));
                    GunT = String.Format("{0:00}", Convert.ToInt32(tarih[0]));
                    tablename = "UC" + UCVAL + "_" + GunT + AyT + YilT;
                    break;
                case 3:
                    tarih = strisl1.SplitByString(tb_timestamp, " ");
                    tarih = strisl1.SplitByString(tarih[0], ".");
                    YilT = tarih[2];
                    AyT = String.Format("{0:00}", Convert.ToInt32(tarih[1]));
                    GunT = String.Format("{0:00}", Convert.ToInt32(tarih[0]));
                    tablename = "UC" + UCVAL + "_" + GunT + AyT + YilT;
                    break;
            }
            return tablename;
        }
        /// <summary>
        /// Rewrites a day.month.year timestamp into the layout numbered by FindDateTimeFormat.
        /// Format 1 and any unknown code, such as 0 or a negative value, return the text unchanged;
        /// the others reorder the three date parts and change the separator, e.g. 23.01.2010
        /// 11:00:00.100 with format 4 becomes 2010-01-23 11:00:00.100.
        /// </summary>
        private string TarihCorrector(string tarih, int datetimeformat)
        {
            if (datetimeformat == 1)
            {
                return tarih;
            }
            else
            {
                string[] TAR = strisl1.SplitByString(tarih, " "); //Saati çıkar
                string[] ARR = strisl1.SplitByString(TAR[0], ".");
                // Only element 1 after the date is kept as the time; a date with no time part
                // still gets a trailing space, e.g. 23.01.2010 with format 4 becomes 2010-01-23
                // followed by one space.
                string saat = TAR.Length > 1 ? TAR[1] : "";

                switch (datetimeformat)
                {
                    case 2:
                        return ARR[2] + "." + ARR[1] + "." + ARR[0] + " " + saat;
                    case 3:
                        return ARR[0] + "-" + ARR[1] + "-" + ARR[2] + " " + saat;
                    case 4:
                        return ARR[2] + "-" + ARR[1] + "-" + ARR[0] + " " + saat;
                    case 5:
                        return ARR[0] + "/" + ARR[1] + "/" + ARR[2] + " " + saat;
                    case 6:
                        return ARR[2] + "/" + ARR[1] + "/" + ARR[0] + " " + saat;
                    default:
                        return tarih;
                }
            }
        }
        /// <summary>
        /// Reads DEGER&lt;datarow&gt; and TARIH from tablename for the inclusive TARIH range,
        /// ordered by TARIH, after converting both bounds with TarihCorrector. Returns null if the
        /// lock is not obtained in 10 seconds, and throws if the query fails, releasing the lock
        /// first.
        /// </summary>
        public System.Data.DataSet RETURNSingleData(string tarihbottom, string tarihtop, string tablename, int datarow,
                                     int datetimeformat, bool EXCMODE)
        {
            tarihbottom = TarihCorrector(tarihbottom, datetimeformat);
            tarihtop = TarihCorrector(tarihtop, datetimeformat);
            if (LOCKER_DBA_FIREBIRD.WaitOne(10000))
            {
                System.Data.DataSet commandresult = new System.Data.DataSet();
                string CMND;

                CMND = "Select DEGER" + datarow.ToString() + ",TARIH From " + tablename + " where TARIH BETWEEN '" + EscapeLiteral(tarihbottom) + "' AND '" + EscapeLiteral(tarihtop) + "' ORDER BY TARIH";
                if (!ExecuteDataTableFill(CMND, ref commandresult))
                {
                    LOCKER_DBA_FIREBIRD.Set();
                    throw new Exception("FIREBIRD Hatası - Tablodan Okuma Hatası.");
                }
                LOCKER_DBA_FIREBIRD.Set();
                // Tables[0] is the table the adapter added to the fresh DataSet. With EXCMODE the
                // first row, the one with the earliest TARIH, is removed; since BETWEEN includes
                // both bounds, that is the row at tarihbottom when such a row exists. This runs
                // after Set because it touches only the local DataSet.
                if (EXCMODE && (commandresult.Tables[0].Rows.Count > 0))
                {
                    commandresult.Tables[0].Rows.RemoveAt(0);
                }
                return commandresult;
            }
            return null;
        }
        /// <summary>
        /// Two-column variant returning DEGER&lt;datarow&gt;, DEGER&lt;datarow2&gt; and TARIH, with
        /// the same bounds conversion, locking, error and EXCMODE rules as the overload above.
        /// </summary>
        public System.Data.DataSet RETURNSingleData(string tarihbottom, string tarihtop, string tablename, int datarow, int datarow2,
                                   int datetimeformat, bool EXCMODE)
        {
            tarihbottom = TarihCorrector(tarihbottom, datetimeformat);
            tarihtop = TarihCorrector(tarihtop, datetimeformat);
            if (LOCKER_DBA_FIREBIRD.WaitOne(10000))
            {
                System.Data.DataSet commandresult = new System.Data.DataSet();
                string CMND;

                CMND = "Select DEGER" + datarow.ToString() + ",DEGER" + datarow2.ToString() + ",TARIH From " + tablename + " where TARIH BETWEEN '" + EscapeLiteral(tarihbottom) + "' AND '" + EscapeLiteral(tarihtop) + "' ORDER BY TARIH";
                if (!ExecuteDataTableFill(CMND, ref commandresult))
                {
                    LOCKER_DBA_FIREBIRD.Set();
                    throw new Exception("FIREBIRD Hatası - Tablodan Okuma Hatası.");
                }
                LOCKER_DBA_FIREBIRD.Set();
                if (EXCMODE && (commandresult.Tables[0].Rows.Count > 0))
                {
                    commandresult.Tables[0].Rows.RemoveAt(0);
                }
                return commandresult;
            }
            return null;
        }
        /// <summary>
        /// Reads two columns of tablename ordered by IdCol, with no filter; names are spliced in
        /// unquoted. The fill result is not checked, so after a failed query the returned DataSet
        /// can have no tables and callers should check Tables.Count before reading Tables[0].
        /// Returns null on lock timeout.
        /// </summary>
        public System.Data.DataSet RETURNLiveTable(string tablename, string IdCol, string ValCol)
        {
            if (LOCKER_DBA_FIREBIRD.WaitOne(10000))
            {
                System.Data.DataSet commandresult = new System.Data.DataSet();
                string CMND;
                CMND = "Select " + IdCol + "," + ValCol + " From " + tablename + " ORDER BY " + IdCol;
                ExecuteDataTableFill(CMND, ref commandresult);

                LOCKER_DBA_FIREBIRD.Set();
                return commandresult;
            }
            return null;
        }

    }
}
