/*
 * Wraps one MySQL connection to the schema named at construction, and serves checks for tables and
 * rows and reads of time-stamped values. LOCKER_DBA_MYSQL is an AutoResetEvent that starts
 * signaled and serves as a lock: the higher-level methods wait up to 10 seconds for it and Set it
 * when done. The three Execute helpers take no lock and run under the caller's hold. OpenDatabase
 * must run before any query. FindDateTimeFormat must run before the date-splitting helpers,
 * because it creates their StrIsl instance and returns the format code they take.
 */
using System;
using MySql.Data.MySqlClient;
using System.Threading;
using System.Data.Odbc;
using System.Data;

namespace MAESTROportal
{
    /* 
     * Kullanılan Veri Tabanı : MYSQL
     * MAESTROPORTAL icin gerekli veri tabanı yönetimi.
     */
    public class MYSQLManager
    {
        /// <summary>
        /// Created only in FindDateTimeFormat and used by the helpers that split dates and
        /// timestamps.
        /// </summary>
        private StrIsl strisl1=null;
        /// <summary>
        /// Set by OpenDatabase; every query runs on this one connection.
        /// </summary>
        MySqlConnection conn=null;
        

        private string tb_dbname;
        /// <summary>
        /// WaitOne lets one caller through and resets the event, and Set lets the next one in. It
        /// is not re-entrant: a holder that waited on it again would time out after 10 seconds. For
        /// that reason the Execute helpers, which run while it is held, never wait on it.
        /// </summary>
        public AutoResetEvent LOCKER_DBA_MYSQL = new AutoResetEvent(true);

        public MYSQLManager(string tb_dbname_in)
        {
            tb_dbname =tb_dbname_in;   
        }

        /// <summary>
        /// Escapes a value for a single-quoted SQL literal. Null stays null, and string
        /// concatenation then turns it into an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : MySqlHelper.EscapeString(value);
        }

        public void OpenDatabase(string tb_host,string tb_port,string tb_user,string tb_password,string tb_dbtimeout)
        {
            // If the lock is not obtained within 10 seconds, the method returns without opening a
            // connection.
            if (LOCKER_DBA_MYSQL.WaitOne(10000, false)==true)
            {
                try
                {
                    // Values go into the connection string as given. Connection Timeout is the
                    // connect timeout in seconds.
                    conn = new MySqlConnection("Server=" + tb_host + ";Port= " + tb_port + ";Database=" + tb_dbname + ";Uid=" + tb_user + ";Pwd=" + tb_password + ";Connection Timeout=" + tb_dbtimeout + " ");
                    conn.Open();
                    LOCKER_DBA_MYSQL.Set();

                }
                catch
                {
                    LOCKER_DBA_MYSQL.Set();
                    // The lock is released before rethrowing, so later calls are not blocked; the
                    // cause surfaces only as this generic message.
                    throw new Exception("OLEDB Veri Tabanı Hatası");
                }

            }
        }

        /// <summary>
        /// Runs one statement in its own transaction and commits it. Any exception, including one
        /// from a missing connection, is caught. The transaction is rolled back if it was begun,
        /// rollback errors are ignored, and false is returned instead of throwing.
        /// </summary>
        public bool ExecuteNonQueryRun(string commandtext)
        {
            bool return_value = false;
            MySqlTransaction transaction_obj = null;
            try
            {
                transaction_obj = conn.BeginTransaction(); // MySqlTransaction
                MySqlCommand command_data = new MySqlCommand();
                command_data.Connection = conn;
                command_data.Transaction = transaction_obj;
                command_data.CommandText = commandtext;
                command_data.ExecuteNonQuery();

                transaction_obj.Commit();

                command_data.Dispose();
                return_value = true;
            }
            catch
            {
                try
                {
                    if(transaction_obj !=null)
                        transaction_obj.Rollback();
                }
                catch
                {
                }
                return_value = false;
            }
            return return_value;
        }
        /// <summary>
        /// Works like ExecuteNonQueryRun but stores the first column of the first row in
        /// commandresult. Convert.ToInt32 turns a null result (no rows) into 0 and throws on
        /// DBNull, which leads to false. commandresult is written only when the scalar converts.
        /// </summary>
        public bool ExecuteScalarRun(string commandtext,ref int commandresult)
        {
            bool return_value = false;
            MySqlTransaction transaction_obj = null;
            try
            {
                transaction_obj = conn.BeginTransaction(); // MySqlTransaction
                MySqlCommand command_data = new MySqlCommand();
                command_data.Connection = conn;
                command_data.Transaction = transaction_obj;
                command_data.CommandText = commandtext;

                commandresult = Convert.ToInt32(command_data.ExecuteScalar());

                transaction_obj.Commit();

                command_data.Dispose();
                return_value = true;
            }
            catch
            {
                try
                {
                    if (transaction_obj != null)
                        transaction_obj.Rollback();
                }
                catch
                {
                }
                return_value = false;
            }
            return return_value;
        }
        /// <summary>
        /// The caller must pass an existing DataSet. The adapter adds the result as a new table,
        /// which callers read as Tables[0]. Any failure returns false.
        /// </summary>
        public bool ExecuteDataTableFill(string commandtext, ref DataSet commandresult)
        {
            bool return_value = false;
            MySqlTransaction transaction_obj = null;
            try
            {
                transaction_obj = conn.BeginTransaction(); // MySqlTransaction
                MySqlCommand command_data = new MySqlCommand();
                command_data.Connection = conn;
                command_data.Transaction = transaction_obj;
                command_data.CommandText = commandtext;

                MySqlDataAdapter da = new MySqlDataAdapter(command_data);
                da.Fill(commandresult);

                transaction_obj.Commit();

                command_data.Dispose();
                da.Dispose();

                return_value = true;
            }
            catch
            {
                try
                {
                    if (transaction_obj != null)
                        transaction_obj.Rollback();
                }
                catch
                {
                }
                return_value = false;
            }
            return return_value;
        }

        /// <summary>
        /// Returns the connection state name, such as Open or Closed. It returns the text false
        /// when there is no connection or the lock is not obtained within 10 seconds.
        /// </summary>
        public string DbManagerState()
        {
            if (LOCKER_DBA_MYSQL.WaitOne(10000, false) == true)
            {
                string return_value ="false";
                if (conn != null)
                    return_value= conn.State.ToString();

                LOCKER_DBA_MYSQL.Set();
                return return_value;
            }
            return "false";

        }
        /// <summary>
        /// Finds which date-time literal layout the server accepts by inserting one fixed timestamp
        /// into the scratch table TEST_DATETIME in six layouts, one after another. It returns the
        /// code of the first insert that succeeds: 1 to 6 as listed in TarihCorrector, 0 if none
        /// succeed, -1 on lock timeout, -7 if the table lookup failed, and -8 if creating the table
        /// failed. Example: if only the yyyy-MM-dd layout is accepted, the first three inserts fail
        /// and 4 is returned.
        /// </summary>
        public int FindDateTimeFormat()
        {
            // Created here, so this method must run before RETURNTABLENAME, RETURNSingleTABLENAME
            // or TarihCorrector with a code other than 1.
            strisl1 = new StrIsl();
            int donus_durumu=-9;
            bool tbvarmi=false;
            // Called before this method takes the lock, because CheckTable takes the same lock
            // itself. A result of -1 or -2 leaves tbvarmi false, and the method ends with -7.
            int tbkontrol =CheckTable("TEST_DATETIME");

            if (tbkontrol == 1)
                tbvarmi = true;

            if( LOCKER_DBA_MYSQL.WaitOne(10000) == true )
                {
                    if (tbkontrol == 0)
                    {
                        // ExecuteNonQueryRun does not wait on the lock, so it runs while this
                        // method holds it.
                        if (ExecuteNonQueryRun("CREATE TABLE TEST_DATETIME (TIMEVAL datetime)"))
                            tbvarmi = true;
                        else
                        {
                            donus_durumu = -8;
                            // tbvarmi is still false here, so the cleanup below drops nothing.
                            goto sonyeregit;
                        }
                    }

                    if (tbvarmi)
                    {
                        // Each layout is tried only after the one before it failed, so at most one
                        // row is inserted and the first success sets the code.
                        if (ExecuteNonQueryRun("INSERT INTO TEST_DATETIME (TIMEVAL) VALUES ('23.01.2010 11:00:00.100')"))
                        {
                            donus_durumu = 1;
                        }
                        else
                        {
                            donus_durumu = 0;
                            if (ExecuteNonQueryRun("INSERT INTO TEST_DATETIME (TIMEVAL) VALUES ('2010.01.23 11:00:00.100')"))
                            {
                                donus_durumu = 2;
                            }
                            else
                            {
                                donus_durumu = 0;
                                if (ExecuteNonQueryRun("INSERT INTO TEST_DATETIME (TIMEVAL) VALUES ('23-01-2010 11:00:00.100')"))
                                {
                                    donus_durumu = 3;
                                }
                                else
                                {
                                    donus_durumu = 0;
                                    if (ExecuteNonQueryRun("INSERT INTO TEST_DATETIME (TIMEVAL) VALUES ('2010-01-23 11:00:00.100')"))
                                    {
                                        donus_durumu = 4;
                                    }
                                    else
                                    {
                                        donus_durumu = 0;
                                        if (ExecuteNonQueryRun("INSERT INTO TEST_DATETIME (TIMEVAL) VALUES ('23/01/2010 11:00:00.100')"))
                                        {
                                            donus_durumu = 5;
                                        }
                                        else
                                        {
                                            donus_durumu = 0;
                                            if (ExecuteNonQueryRun("INSERT INTO TEST_DATETIME (TIMEVAL) VALUES ('2010/01/23 11:00:00.100')"))
                                            {
                                                donus_durumu = 6;
                                            }
                                            else
                                            {
                                                donus_durumu = 0;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        donus_durumu = -7;
                    }

                // The table is dropped whether it was created here or already existed, and then
                // the lock is released.
                sonyeregit:
                    if (tbvarmi)
                    {
                        ExecuteNonQueryRun("DROP TABLE TEST_DATETIME");
                    }
                    LOCKER_DBA_MYSQL.Set();
                    return donus_durumu;
            }

                return -1;
        }

        /// <summary>
        /// Needs conn from OpenDatabase. Returns without closing if the lock is not obtained within
        /// 10 seconds.
        /// </summary>
        public void DbManagerClose()
        {
            if (LOCKER_DBA_MYSQL.WaitOne(10000, false) == true)
            {
                conn.Close();
                LOCKER_DBA_MYSQL.Set();
            }

        }

        /// <summary>
        /// Looks the table up in information_schema.tables within the schema given at construction.
        /// It returns 1 if the table exists, 0 if not, -1 if the query failed and -2 if the lock
        /// was not obtained.
        /// </summary>
        public int CheckTable(string tb_table)
        {
            int donus_degeri = -2;
            if (LOCKER_DBA_MYSQL.WaitOne(10000, false) == true)
            {
                int sayilmisSatirSayisi = -1;
                string sqlQuery ="SELECT COUNT(*) FROM information_schema.tables WHERE table_schema ='" + SqlText(tb_dbname) + "' AND table_name='" + SqlText(tb_table)+"'";
                if (ExecuteScalarRun(sqlQuery, ref sayilmisSatirSayisi))
                {
                   if (sayilmisSatirSayisi == 0)
                   {
                       donus_degeri = 0;       
                   }
                   else
                   {
                       donus_degeri = 1;
                   }
                }
                else
                    donus_degeri = -1;
                LOCKER_DBA_MYSQL.Set();               
            }
            return donus_degeri;
        } 
        /// <summary>
        /// Counts rows whose tb_ucid column equals ucVal; when TYPEA is false, they must also have
        /// tb_degerturuid equal to degerturuVal. The codes run opposite to CheckTable: 1 when no
        /// row matches, 0 when at least one does, -1 on query failure, -2 on lock timeout. Table
        /// and column names go into the SQL as written, and only the compared values are escaped.
        /// </summary>
        public int CheckRow(string ucVal, string degerVal,string degerturuVal, string tb_table, string tb_ucid, string tb_degerid, string tb_degerturuid, bool TYPEA)
        {
            int donus_degeri = -2;
            if (LOCKER_DBA_MYSQL.WaitOne(10000, false) == true)
            {
                int sayilmisSatirSayisi = -1;
                string sqlQuery = "";
                if (TYPEA)
                {
                    sqlQuery = "Select Count(*) From " + tb_table + " where " + tb_ucid + "='" + SqlText(ucVal) + "'";
                }
                else
                {
                    sqlQuery = "Select Count(*) From " + tb_table + " where " + tb_ucid + "='" + SqlText(ucVal) + "' and " + tb_degerturuid + "='" + SqlText(degerturuVal) + "'";
                }

                if (ExecuteScalarRun(sqlQuery, ref sayilmisSatirSayisi))
                {
                   if (sayilmisSatirSayisi == 0)
                   {
                       donus_degeri = 1;       
                   }
                   else
                   {
                       donus_degeri = 0;
                   }
                }
                else
                    donus_degeri = -1;
                LOCKER_DBA_MYSQL.Set();               
            }
            return donus_degeri;
        }
        
        /// <summary>
        /// Builds the name UC{UCVAL}_VR{DATAVAL}_ddMMyyyy from the date of dtcur. For TimeStampType
        /// 1, 2 or 3, the date is instead read from tb_timestamp as day.month.year before the first
        /// space. Day and month are padded to two digits and the year is kept as written. Example:
        /// UCVAL 3, DATAVAL 7 and tb_timestamp 23.01.2010 11:00:00.100 give UC3_VR7_23012010.
        /// </summary>
        private string RETURNTABLENAME(DateTime dtcur,string tb_timestamp,int TimeStampType,string UCVAL,string DATAVAL)
        {
            string yil, ay, gun;
            string YilT, AyT, GunT;
            yil = dtcur.Year.ToString();
            ay = String.Format("{0:00}", dtcur.Month);
            gun = String.Format("{0:00}", dtcur.Day);

            string tablename = "UC" + UCVAL + "_VR" + DATAVAL + "_" + gun + ay + yil;

            switch (TimeStampType)
            {
                case 1: //23.01.2010 11:00:00.100
                case 2:
                case 3:
                    string[] TimeSpliter = strisl1.SplitByString(tb_timestamp, " "); //23.01.2010 11:00:00.100
                    string[] TimeSpliter1;
                    TimeSpliter1 = strisl1.SplitByString(TimeSpliter[0], "."); //23.01.2010 11:00:00.100
                    YilT =TimeSpliter1[2];
                    AyT = String.Format("{0:00}", Convert.ToInt32(TimeSpliter1[1]));
                    GunT =String.Format("{0:00}",Convert.ToInt32(TimeSpliter1[0]));
                    tablename = "UC" + UCVAL + "_VR" + DATAVAL + "_" + GunT + AyT + YilT;
                break;
            }

            return tablename;
        }
        /// <summary>
        /// Same as RETURNTABLENAME but without the _VR part. For example, UCVAL 3, TimeStampType 0
        /// and dtcur on 5 March 2010 give UC3_05032010.
        /// </summary>
        private string RETURNSingleTABLENAME(DateTime dtcur, string tb_timestamp, int TimeStampType, string UCVAL)
        {
            string yil, ay, gun;
            string YilT, AyT, GunT;
            yil = dtcur.Year.ToString();
            ay = String.Format("{0:00}", dtcur.Month);
            gun = String.Format("{0:00}", dtcur.Day);

            string tablename = "UC" + UCVAL + "_" + gun + ay + yil;

            switch (TimeStampType)
            {
                case 1: //23.01.2010 11:00:00.100
                case 2:
                case 3:
                    string[] TimeSpliter = strisl1.SplitByString(tb_timestamp, " "); //23.01.2010 11:00:00.100
                    string[] TimeSpliter1;
                    TimeSpliter1 = strisl1.SplitByString(TimeSpliter[0], "."); //23.01.2010 11:00:00.100
                    YilT = TimeSpliter1[2];
                    AyT = String.Format("{0:00}", Convert.ToInt32(TimeSpliter1[1]));
                    GunT = String.Format("{0:00}", Convert.ToInt32(TimeSpliter1[0]));
                    tablename = "UC" + UCVAL + "_" + GunT + AyT + YilT;
                    break;
            }

            return tablename;
        }
        /// <summary>
        /// Rewrites a timestamp given in layout 1 (day.month.year time) into the layout whose code
        /// FindDateTimeFormat returned. Only the date before the first space is reordered and
        /// re-separated, and the time is copied unchanged. Example with code 4: 23.01.2010
        /// 11:00:00.100 becomes 2010-01-23 11:00:00.100. Code 1 returns before any splitting, while
        /// 0 and unknown codes are split first and then return the input.
        /// </summary>
        private string TarihCorrector(string tarih,int datetimeformat)
        {
            if (datetimeformat == 1)
            {
                return tarih;
            }
            else
            {
                /*
                            0 ==> YOK
                            1 ==> 23.01.2010 11:00:00.100
                            2 ==> 2010.01.23 11:00:00.100
                            3 ==> 23-01-2010 11:00:00.100
                            4 ==> 2010-01-23 11:00:00.100
                            5 ==> 23/01/2010 11:00:00.100
                            6 ==> 2010/01/23 11:00:00.100
                */
                string[] TimeSpliter = strisl1.SplitByString(tarih, " ");
                // Codes 2 to 6 need a space in tarih, since TimeSpliter[1] supplies the time part.
                string[] TimeSpliter1 = strisl1.SplitByString(TimeSpliter[0], ".");
                switch (datetimeformat)
                {
                    case 2:
                        return (TimeSpliter1[2] + "." + TimeSpliter1[1]+ "." + TimeSpliter1[0] +" "+ TimeSpliter[1]);
                    
                    case 3:
                        return (TimeSpliter1[0] + "-" + TimeSpliter1[1]+ "-" + TimeSpliter1[2] +" "+ TimeSpliter[1]);
                    case 4:
                        return (TimeSpliter1[2] + "-" + TimeSpliter1[1]+ "-" + TimeSpliter1[0] +" "+ TimeSpliter[1]);
                    case 5:
                        return (TimeSpliter1[0] + "/" + TimeSpliter1[1]+ "/" + TimeSpliter1[2] +" "+ TimeSpliter[1]);
                    case 6:
                        return (TimeSpliter1[2] + "/" + TimeSpliter1[1]+ "/" + TimeSpliter1[0] +" "+ TimeSpliter[1]);
                    default:
                        return (tarih);
                }
            }
        }
        /// <summary>
        /// Reads column DEGER{datarow} with TARIH from tablename, for TARIH between the two bounds
        /// with both ends included, ordered by time. The bounds are converted to the server's
        /// layout before the lock is taken. A failed read releases the lock and throws, and a lock
        /// timeout returns null.
        /// </summary>
        public DataSet RETURNSingleData(string tarihbottom,string tarihtop,string tablename,int datarow,int datetimeformat,bool EXCMODE)
        {
            tarihbottom = TarihCorrector(tarihbottom, datetimeformat);
            tarihtop = TarihCorrector(tarihtop, datetimeformat);
            if (LOCKER_DBA_MYSQL.WaitOne(10000, false) == true)
            {
                DataSet alinan_data = new DataSet();
                string COMMANDA = "Select DEGER" + datarow.ToString() + ",TARIH From " + tablename + " where TARIH BETWEEN '" + SqlText(tarihbottom) + "' AND '" + SqlText(tarihtop)+"' ORDER BY TARIH";
               
                if(ExecuteDataTableFill(COMMANDA,ref alinan_data)==false)
                {
                    LOCKER_DBA_MYSQL.Set();
                    throw new Exception("MYSQL Hatası - Tablodan Okuma Hatası.");
                }

                LOCKER_DBA_MYSQL.Set();
                // With EXCMODE, the earliest row is dropped: rows at 10:00, 10:01 and 10:02 come
                // back as 10:01 and 10:02. An empty result is left as it is.
                if (EXCMODE && alinan_data.Tables[0].Rows.Count > 0)
                    alinan_data.Tables[0].Rows.RemoveAt(0);

                return alinan_data;
            }
            return null;
        }
        /// <summary>
        /// Same as the single-column overload, but returns DEGER{datarow} and DEGER{datarow2} ahead
        /// of TARIH.
        /// </summary>
        public DataSet RETURNSingleData(string tarihbottom, string tarihtop, string tablename, int datarow,int datarow2, int datetimeformat, bool EXCMODE)
        {
            tarihbottom = TarihCorrector(tarihbottom, datetimeformat);
            tarihtop = TarihCorrector(tarihtop, datetimeformat);
            if (LOCKER_DBA_MYSQL.WaitOne(10000, false) == true)
            {
                DataSet alinan_data = new DataSet();
                string COMMANDA = "Select DEGER" + datarow.ToString() + ",DEGER" + datarow2.ToString()+ ",TARIH From " + tablename + " where TARIH BETWEEN '" + SqlText(tarihbottom) + "' AND '" + SqlText(tarihtop) + "' ORDER BY TARIH";

                if (ExecuteDataTableFill(COMMANDA, ref alinan_data) == false)
                {
                    LOCKER_DBA_MYSQL.Set();
                    throw new Exception("MYSQL Hatası - Tablodan Okuma Hatası.");
                }

                LOCKER_DBA_MYSQL.Set();
                if (EXCMODE && alinan_data.Tables[0].Rows.Count > 0)
                    alinan_data.Tables[0].Rows.RemoveAt(0);

                return alinan_data;
            }
            return null;
        }
        /// <summary>
        /// Reads IdCol and ValCol from every row of tablename, ordered by IdCol. Unlike
        /// RETURNSingleData, a failed query does not throw: the DataSet comes back with no tables.
        /// A lock timeout returns null.
        /// </summary>
        public DataSet RETURNLiveTable(string tablename,string IdCol,string ValCol)
        {
            if (LOCKER_DBA_MYSQL.WaitOne(10000, false) == true)
            {
                DataSet alinan_data = new DataSet();
                string COMMANDA = "Select " + IdCol + "," + ValCol + " From " + tablename + " ORDER BY "+IdCol;
                ExecuteDataTableFill(COMMANDA, ref alinan_data);

                LOCKER_DBA_MYSQL.Set();
                return alinan_data;
            }
            return null;
        }
    }
}
