/*
 * Wraps a single SQL Server connection used to read timestamped value tables. An AutoResetEvent
 * created signaled acts as a gate: each public operation waits up to 10 seconds for it, runs its
 * SQL through the Execute helpers, and then sets it again. The helpers never touch the gate
 * themselves. Each helper runs one command in its own transaction and reports failure as false
 * after trying to roll back. OpenDatabase must succeed before any query runs. FindDateTimeFormat
 * finds which literal date layout the server accepts and creates the string helper that
 * TarihCorrector and the table-name builders rely on.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Data;
using System.Data.SqlClient;

namespace MAESTROportal
{
    public class SQLSERVERManager
    {

        /// <summary>
        /// Assigned only by OpenDatabase; the helpers use it directly, so before a successful open
        /// their calls fail inside the try block and return false.
        /// </summary>
        private SqlConnection conn;
        /// <summary>
        /// Created in FindDateTimeFormat; TarihCorrector (for formats other than 1) and both
        /// table-name builders dereference it, so FindDateTimeFormat has to run first.
        /// </summary>
        private StrIsl strisl1;

        /// <summary>
        /// Starts signaled, so the first WaitOne passes and resets it; the next caller blocks until
        /// Set. It is not reentrant: a thread already holding it that waits again blocks until its
        /// own timeout expires.
        /// </summary>
        public AutoResetEvent LOCKER_DBA_SQLSERVER = new AutoResetEvent(true);

        public SQLSERVERManager()
        {
           
        }
        public void OpenDatabase(string tb_host, string tb_dbname, string tb_user, string tb_password, string tb_dbtimeout)
        {
            // If the gate is not obtained within 10 seconds, no connection is made and no
            // exception is raised.
            if (LOCKER_DBA_SQLSERVER.WaitOne(10000, false))
            {
                try
                {
                    conn = new SqlConnection("server=" + tb_host + ";" +
                                     "database=" + tb_dbname + ";" +
                                     "uid=" + tb_user + ";" +
                                     "password=" + tb_password + ";" + "Connection Timeout=" + tb_dbtimeout + " ");

                    conn.Open();
                    // The gate is released only after Open returns, so other callers cannot see a
                    // half-built connection.
                    LOCKER_DBA_SQLSERVER.Set();
                }
                catch
                {
                    // Releasing the gate before rethrowing keeps a failed open from locking out
                    // every later call. The driver's error is replaced by a generic message.
                    LOCKER_DBA_SQLSERVER.Set();
                    throw new Exception("OLEDB Veri Tabanı Hatası");
                }
            }
        }
        public bool ExecuteNonQueryRun(string commandtext)
        {
            bool result = false;
            SqlTransaction transaction = null;
            try
            {
                // Every statement, including DDL, is committed on its own, so a failed statement
                // never undoes an earlier successful one.
                transaction = conn.BeginTransaction();
                SqlCommand commandex = new SqlCommand();
                commandex.Connection = conn;
                commandex.Transaction = transaction;
                commandex.CommandText = commandtext;
                commandex.ExecuteNonQuery();
                transaction.Commit();
                commandex.Dispose();
                result = true;
            }
            catch
            {
                try
                {
                    // Any failure, including BeginTransaction on a null or closed connection, ends
                    // here. A rollback error is swallowed so the caller always gets false rather
                    // than an exception.
                    if (transaction != null)
                    { transaction.Rollback(); }
                }
                catch
                {
       
                }
                result = false;
            }
            return result;
        }
        public bool ExecuteScalarRun(string commandtext, ref int commandresult)
        {
            // The public overload runs unparameterized text; the private overload lets CheckRow
            // and CheckTable bind values.
            return ExecuteScalarRun(commandtext, null, ref commandresult);
        }
        private bool ExecuteScalarRun(string commandtext, SqlParameter[] parameters, ref int commandresult)
        {
            bool result = false;
            SqlTransaction transaction = null;
            try
            {
           
                transaction = conn.BeginTransaction();
                SqlCommand commandex = new SqlCommand();
                commandex.Connection = conn;
                commandex.Transaction = transaction;
                commandex.CommandText = commandtext;
                if (parameters != null)
                { commandex.Parameters.AddRange(parameters); }
                // The scalar is unboxed straight to int, so a null result or a non-int type such
                // as bigint throws and is reported as false. COUNT(*) and the literal 1/0 from
                // CheckTable are ints.
                commandresult = (int)commandex.ExecuteScalar();
                transaction.Commit();
                commandex.Dispose();
                result = true;
            }
            catch
            {
                try
                {
                    if (transaction != null)
                    { transaction.Rollback(); }
                   
                }
                catch
                {
  
    
                }
                result = false;
            }
            return result;
        }
        public bool ExecuteDataTableFill(string commandtext, ref DataSet commandresult)
        {
            // Same as the parameterized overload with no parameters; on success the result set is
            // added as a new table to the DataSet the caller passed in.
            return ExecuteDataTableFill(commandtext, null, ref commandresult);
        }
        private bool ExecuteDataTableFill(string commandtext, SqlParameter[] parameters, ref DataSet commandresult)
        {
            bool result = false;
            SqlTransaction transaction = null;
            try
            {
                transaction = conn.BeginTransaction();
                SqlDataAdapter da;
                SqlCommand commandex = new SqlCommand();
                commandex.Connection = conn;
                commandex.Transaction = transaction;
                commandex.CommandText = commandtext;
                if (parameters != null)
                { commandex.Parameters.AddRange(parameters); }
                da = new SqlDataAdapter(commandex);
                // Fill appends to commandresult rather than replacing it, so a reused DataSet
                // would gain extra tables.
                da.Fill(commandresult);
                transaction.Commit();
                commandex.Dispose();
                da.Dispose();
                result = true;
            }
            catch
            {
                try
                {
                    if (transaction != null)
                    { transaction.Rollback(); }

                }
                catch
                {
  

                }
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Returns the ConnectionState name (for example "Open" or "Closed"), or "false" when there
        /// is no connection yet or the gate timed out.
        /// </summary>
        public string DbManagerState()
        {
            if (LOCKER_DBA_SQLSERVER.WaitOne(10000, false))
            {
                string Res = "false";
                if (conn != null)
                {
                    Res = conn.State.ToString();
                }
                LOCKER_DBA_SQLSERVER.Set();
                return Res;
            }
            return "false";
        }
        /// <summary>
        /// Returns 1–6 for the first date layout the server accepted, 0 if none was accepted, -8 if
        /// the test table could not be created, -7 if CheckTable failed or timed out, and -1 if the
        /// gate timed out.
        /// </summary>
        public int FindDateTimeFormat()
        {
            strisl1 = new StrIsl();
            int Res = -9;
            bool tbvarmi = false;
            bool createFailed = false;
            // CheckTable takes the gate itself, so it must be called before this method waits on
            // the gate; calling it inside would block until the 10-second timeout.
            int TestTable = CheckTable("TEST_DATETIME");

            if (TestTable == 1)
            {
                tbvarmi = true;
            }
            if (LOCKER_DBA_SQLSERVER.WaitOne(10000, false))
            {
                // CheckTable returns 0 only when the query ran and found no table, so the table is
                // created only in that case.
                if (TestTable == 0)
                {
                    if (ExecuteNonQueryRun("CREATE TABLE TEST_DATETIME (TIMEVAL datetime)"))
                    {
                        tbvarmi = true;
                    }
                    else
                    {
                        Res = -8;
                        createFailed = true;
                    }
                }

                if (!createFailed)
                {
                    if (tbvarmi)
                    {
                        // Layouts are tried in order: 1 dd.mm.yyyy, 2 yyyy.mm.dd, 3 dd-mm-yyyy, 4
                        // yyyy-mm-dd, 5 dd/mm/yyyy, 6 yyyy/mm/dd. A rejected insert rolls back and
                        // the next layout is tried, so the first one accepted wins.
                        if (ExecuteNonQueryRun("INSERT INTO TEST_DATETIME (TIMEVAL) VALUES ('23.01.2010 11:00:00.100')"))
                        {
                            Res = 1;
                        }         
                        else
                        {
                            Res = 0;
                            if (ExecuteNonQueryRun("INSERT INTO TEST_DATETIME (TIMEVAL) VALUES ('2010.01.23 11:00:00.100')"))
                            {
                                Res = 2;
                            }
                            else
                            {
                                Res = 0;
                                if (ExecuteNonQueryRun("INSERT INTO TEST_DATETIME (TIMEVAL) VALUES ('23-01-2010 11:00:00.100')"))
                                {
                                    Res = 3;
                                }
                                else
                                {
                                    Res = 0;
                                    if (ExecuteNonQueryRun("INSERT INTO TEST_DATETIME (TIMEVAL) VALUES ('2010-01-23 11:00:00.100')"))
                                    {
                                        Res = 4;
                                    }
                                    else
                                    {
                                        Res = 0;
                                        if (ExecuteNonQueryRun("INSERT INTO TEST_DATETIME (TIMEVAL) VALUES ('23/01/2010 11:00:00.100')"))
                                        {
                                            Res = 5;
                                        }
                                        else
                                        {
                                            Res = 0;
                                            if (ExecuteNonQueryRun("INSERT INTO TEST_DATETIME (TIMEVAL) VALUES ('2010/01/23 11:00:00.100')"))
                                            {
                                                Res = 6;
                                            }
                                            else
                                            {
                                                Res = 0;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        Res = -7;
                    }
                }
                // The table is dropped whenever it existed, even if it was there before this call,
                // so every run starts from no test table.
                if (tbvarmi)
                {
                    ExecuteNonQueryRun("DROP TABLE TEST_DATETIME");
                }
                LOCKER_DBA_SQLSERVER.Set();
                return Res;
            }
            return -1;
        }
        public void DbManagerClose()
        {
            if (LOCKER_DBA_SQLSERVER.WaitOne(10000, false))
            {
                conn.Close();
                LOCKER_DBA_SQLSERVER.Set();
            }
        }
        /// <summary>
        /// Returns 1 when no matching row exists (count 0), 0 when at least one exists, -1 when the
        /// count query failed, and -2 when the gate timed out.
        /// </summary>
        public int CheckRow(string ucVal, string degerVal, string degerturuVal,string tb_table,string tb_ucid,string tb_degerid,string tb_degerturuid,bool TYPEA)
        {
            int CheckValue;
            CheckValue = -2;
            if (LOCKER_DBA_SQLSERVER.WaitOne(10000, false))
            {
                int Count = -1;
                string sql = "";
                SqlParameter[] parameters;
                // With TYPEA only the tb_ucid column is matched; otherwise the tb_degerturuid
                // column must match degerturuVal as well.
                if (TYPEA)
                {
                    // Table and column names cannot be bound as parameters, so they are
                    // bracket-quoted while the compared value is passed as a parameter.
                    sql = "Select Count(*) From " + QuoteName(tb_table) + " where " + QuoteName(tb_ucid) + "=@ucVal";
                    parameters = new SqlParameter[] { new SqlParameter("@ucVal", ucVal) };
                }
                else
                {
                    sql = "Select Count(*) From " + QuoteName(tb_table) + " where " + QuoteName(tb_ucid) + "=@ucVal and " + QuoteName(tb_degerturuid) + "=@degerturuVal";
                    parameters = new SqlParameter[] { new SqlParameter("@ucVal", ucVal), new SqlParameter("@degerturuVal", degerturuVal) };
                }
                if (ExecuteScalarRun(sql, parameters, ref Count))
                {
                    if (Count == 0)
                    {
                        CheckValue = 1;
                    }
                    else
                    {
                        CheckValue = 0;
                    }
                }
                else
                {
                    CheckValue = -1;
                }
                LOCKER_DBA_SQLSERVER.Set();
            }
            return CheckValue;     
        }
        public int CheckTable(string tb_table)
        {
            int CheckValue;
            CheckValue = -2;
            if (LOCKER_DBA_SQLSERVER.WaitOne(10000, false))
            {
                int Count = -1;
                string sql = "IF EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_TYPE='BASE TABLE' AND TABLE_NAME=@tb_table) SELECT 1 AS res ELSE SELECT 0 AS res";
                // A null name becomes an empty string, which matches no table, so the result is 0
                // rather than an error.
                SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@tb_table", tb_table ?? "") };
                if (ExecuteScalarRun(sql, parameters, ref Count))
                {
                    if (Count == 0)
                    {
                        CheckValue = 0;
                    }
                    else
                    {
                        CheckValue = 1;
                    }
                }
                else
                {
                    CheckValue = -1;
                }
                LOCKER_DBA_SQLSERVER.Set();
            }
            return CheckValue;
        }
        /// <summary>
        /// Builds a per-day table name "UC&lt;UCVAL&gt;_VR&lt;DATAVAL&gt;_&lt;ddmmyyyy&gt;" from
        /// dtcur. For TimeStampType 1–3, tb_timestamp is used instead, and its date part is read as
        /// day.month.year before the first space.
        /// </summary>
        private string RETURNTABLENAME(DateTime dtcur, string tb_timestamp, int TimeStampType, string UCVAL, string DATAVAL)
        {
            string Yil, Ay, Gun, TableName;
            Yil = dtcur.Year.ToString();
            Ay = String.Format("{0:00}", dtcur.Month);
            Gun = String.Format("{0:00}", dtcur.Day);
            TableName = "UC" + UCVAL + "_VR" + DATAVAL + "_" + Gun + Ay + Yil;
            string[] Param, TrhSn;

            string YilT, AyT, GunT;
            // All three cases do the same thing. Any other type keeps the dtcur-based name.
            // Example: UCVAL "7", DATAVAL "2", date part "5.3.Y" gives "UC7_VR2_0503Y". Day and
            // month are zero-padded; the year is copied as written.
            switch (TimeStampType)
            {
                case 1:
                    Param = strisl1.SplitByString(tb_timestamp, " ");
                    TrhSn = strisl1.SplitByString(Param[0], "."); 
                    YilT = TrhSn[2];
                    AyT = String.Format("{0:00}", Convert.ToInt32(TrhSn[1]));
                    GunT = String.Format("{0:00}", Convert.ToInt32(TrhSn[0]));
                    TableName = "UC" + UCVAL + "_VR" + DATAVAL + "_" + GunT + AyT + YilT;
                    break;
                case 2:
                    Param = strisl1.SplitByString(tb_timestamp, " ");
                    TrhSn = strisl1.SplitByString(Param[0], "."); 
                    YilT = TrhSn[2];
                    AyT = String.Format("{0:00}", Convert.ToInt32(TrhSn[1]));
                    GunT = String.Format("{0:00}", Convert.ToInt32(TrhSn[0]));
                    TableName = "UC" + UCVAL + "_VR" + DATAVAL + "_" + GunT + AyT + YilT;
                    break;
                case 3:
                    Param = strisl1.SplitByString(tb_timestamp, " ");
                    TrhSn = strisl1.SplitByString(Param[0], "."); 
                    YilT = TrhSn[2];
                    AyT = String.Format("{0:00}", Convert.ToInt32(TrhSn[1]));
                    GunT = String.Format("{0:00}", Convert.ToInt32(TrhSn[0]));
                    TableName = "UC" + UCVAL + "_VR" + DATAVAL + "_" + GunT + AyT + YilT;
                    break;
            }
            return TableName;
        }
        /// <summary>
        /// Same as RETURNTABLENAME but without the DATAVAL segment, giving
        /// "UC&lt;UCVAL&gt;_&lt;ddmmyyyy&gt;".
        /// </summary>
        private string RETURNSingleTABLENAME(DateTime dtcur, string tb_timestamp, int TimeStampType, string UCVAL)
        {
            string Yil, Ay, Gun, TableName;
            Yil = dtcur.Year.ToString();
            Ay = String.Format("{0:00}", dtcur.Month);
            Gun = String.Format("{0:00}", dtcur.Day);
            TableName = "UC" + UCVAL + "_" + Gun + Ay + Yil;
            string[] Param, TrhSn;
            string YilT, AyT, GunT;
            switch (TimeStampType)
            {
                case 1:
                    Param = strisl1.SplitByString(tb_timestamp, " ");
                    TrhSn = strisl1.SplitByString(Param[0], ".");
                    YilT = TrhSn[2];
                    AyT = String.Format("{0:00}", Convert.ToInt32(TrhSn[1]));
                    GunT = String.Format("{0:00}", Convert.ToInt32(TrhSn[0]));
                    TableName = "UC" + UCVAL + "_" + GunT + AyT + YilT;
                    break;
                case 2:
                    Param = strisl1.SplitByString(tb_timestamp, " ");
                    TrhSn = strisl1.SplitByString(Param[0], ".");
                    YilT = TrhSn[2];
                    AyT = String.Format("{0:00}", Convert.ToInt32(TrhSn[1]));
                    GunT = String.Format("{0:00}", Convert.ToInt32(TrhSn[0]));
                    TableName = "UC" + UCVAL + "_" + GunT + AyT + YilT;
                    break;
                case 3:
                    Param = strisl1.SplitByString(tb_timestamp, " ");
                    TrhSn = strisl1.SplitByString(Param[0], ".");
                    YilT = TrhSn[2];
                    AyT = String.Format("{0:00}", Convert.ToInt32(TrhSn[1]));
                    GunT = String.Format("{0:00}", Convert.ToInt32(TrhSn[0]));
                    TableName = "UC" + UCVAL + "_" + GunT + AyT + YilT;
                    break;
            }
            return TableName;
        }
        /// <summary>
        /// Rewrites a "dd.mm.yyyy time" string into the layout numbered by FindDateTimeFormat. For
        /// example, "23.01.2010 11:00:00.100" with format 4 becomes "2010-01-23 11:00:00.100".
        /// Formats 1, 0 and any unknown code return the input unchanged.
        /// </summary>
        private string TarihCorrector(string tarih, int datetimeformat)
        {
            if (datetimeformat == 1)
            {
                return tarih;
            }
            string[] TrhSn = strisl1.SplitByString(tarih, " ");
            string[] SltTrh = strisl1.SplitByString(TrhSn[0], ".");
            switch (datetimeformat) //gg.aa.yyyy,yyyy.aa.gg,gg-aa-yyyy,yyyy-aa-gg
            {
                case 2:
                    return (SltTrh[2] + "." + SltTrh[1] + "." + SltTrh[0] + " " + TrhSn[1]);
                case 3:
                    return (SltTrh[0] + "-" + SltTrh[1] + "-" + SltTrh[2] + " " + TrhSn[1]);
                case 4:
                    return (SltTrh[2] + "-" + SltTrh[1] + "-" + SltTrh[0] + " " + TrhSn[1]);
                case 5:
                    return (SltTrh[0] + "/" + SltTrh[1] + "/" + SltTrh[2] + " " + TrhSn[1]);
                case 6:
                    return (SltTrh[2] + "/" + SltTrh[1] + "/" + SltTrh[0] + " " + TrhSn[1]);
                default:
                    return tarih; 
            }

        }
        /// <summary>
        /// Reads column DEGER&lt;datarow&gt; and TARIH for rows whose TARIH lies between the two
        /// bounds, inclusive, sorted by TARIH. It throws when the read fails and returns null when
        /// the gate times out.
        /// </summary>
        public DataSet RETURNSingleData(string tarihbottom, string tarihtop, string tablename, int datarow, int datetimeformat, bool EXCMODE)
        {
            // The bounds are sent as string parameters, and the server converts them when
            // comparing with TARIH. They are therefore first rearranged into the layout the server
            // accepted during FindDateTimeFormat.
            tarihbottom = TarihCorrector(tarihbottom, datetimeformat);
            tarihtop = TarihCorrector(tarihtop, datetimeformat);
            if (LOCKER_DBA_SQLSERVER.WaitOne(10000, false))
            {
                DataSet ds = new DataSet();
                // datarow is an int, so only a column suffix such as DEGER3 can be formed here.
                string strSql = "Select DEGER" + datarow.ToString() + ",TARIH From " + QuoteName(tablename) + " where TARIH BETWEEN "
                    + "@tarihbottom AND @tarihtop ORDER BY TARIH";
                SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@tarihbottom", tarihbottom ?? ""), new SqlParameter("@tarihtop", tarihtop ?? "") };
                if (!ExecuteDataTableFill(strSql, parameters, ref ds))
                {
                    LOCKER_DBA_SQLSERVER.Set();
                    throw new Exception("SQLSERVER Hatası - Tablodan Okuma Hatası.");
                }
                
                LOCKER_DBA_SQLSERVER.Set();
                // EXCMODE drops the first returned row, the one with the earliest TARIH. This
                // applies only after a successful read and only when at least one row came back.
                if (EXCMODE)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                        ds.Tables[0].Rows.RemoveAt(0);
                }
                return ds;
            }
            return null;
        }
        /// <summary>
        /// Same as the single-column overload but selects DEGER&lt;datarow&gt; and
        /// DEGER&lt;datarow2&gt; before TARIH.
        /// </summary>
        public DataSet RETURNSingleData(string tarihbottom, string tarihtop, string tablename, int datarow,int datarow2, int datetimeformat, bool EXCMODE)
        {
            tarihbottom = TarihCorrector(tarihbottom, datetimeformat);
            tarihtop = TarihCorrector(tarihtop, datetimeformat);
            if (LOCKER_DBA_SQLSERVER.WaitOne(10000, false))
            {
                DataSet ds = new DataSet();
                string strSql = "Select DEGER" + datarow.ToString() + ",DEGER" + datarow2.ToString() + ",TARIH From " + QuoteName(tablename) + " where TARIH BETWEEN "
                    + "@tarihbottom AND @tarihtop ORDER BY TARIH";
                SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@tarihbottom", tarihbottom ?? ""), new SqlParameter("@tarihtop", tarihtop ?? "") };
                if (!ExecuteDataTableFill(strSql, parameters, ref ds))
                {
                    LOCKER_DBA_SQLSERVER.Set();
                    throw new Exception("SQLSERVER Hatası - Tablodan Okuma Hatası.");
                }

                LOCKER_DBA_SQLSERVER.Set();
                if (EXCMODE)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                        ds.Tables[0].Rows.RemoveAt(0);
                }
                return ds;
            }
            return null;
        }
        /// <summary>
        /// Returns every row's id and value columns ordered by the id column, or null when the gate
        /// times out.
        /// </summary>
        public DataSet RETURNLiveTable(string tablename, string IdCol, string ValCol)
        {
            if (LOCKER_DBA_SQLSERVER.WaitOne(10000, false))
            {
                DataSet ds = new DataSet();
                string strSql = "Select " + QuoteName(IdCol) + "," + QuoteName(ValCol) + " From " + QuoteName(tablename) + " ORDER BY " + QuoteName(IdCol);
                // The helper's result is ignored, so a failed read still returns a DataSet,
                // possibly with no table; callers indexing Tables[0] must check Tables.Count.
                ExecuteDataTableFill(strSql, ref ds);
                LOCKER_DBA_SQLSERVER.Set();
                return ds;
            }
            return null;
        }
        /// <summary>
        /// Wraps a name in brackets and doubles any "]" inside it, so "a]b" becomes "[a]]b]" and
        /// the whole string stays one identifier. Null becomes "[]".
        /// </summary>
        private static string QuoteName(string name)
        {
            return "[" + (name ?? "").Replace("]", "]]") + "]";
        }

    }
}
