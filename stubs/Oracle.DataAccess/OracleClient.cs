// Stand-in for Oracle's ODP.NET client (Oracle.DataAccess.Client), written for MAESTROportal.
// It hands ORACLEManager's calls on to MariaDB through MySql.Data, because neither ODP.NET
// nor an Oracle server can be had here. Only the members ORACLEManager calls exist.
// SQL runs on MariaDB as written; nothing is translated.

using System;
using System.Data;
using System.Text.RegularExpressions;
using MySql.Data.MySqlClient;

namespace Oracle.DataAccess.Client
{
    public sealed class OracleConnection
    {
        // The form ORACLEManager.OpenDatabase builds:
        // SERVER=(DESCRIPTION=(ADDRESS=(PROTOCOL=TCP)(HOST=h)(PORT=p))(CONNECT_DATA=(SID=s)));uid=u;pwd=w;
        private static readonly Regex Form = new Regex(
            @"^\s*SERVER\s*=\s*\(DESCRIPTION\s*=\s*\(ADDRESS\s*=\s*\(PROTOCOL\s*=\s*TCP\s*\)"
            + @"\s*\(HOST\s*=\s*(?<host>[^()\s]+)\s*\)\s*\(PORT\s*=\s*(?<port>\d+)\s*\)\s*\)"
            + @"\s*\(CONNECT_DATA\s*=\s*\(SID\s*=\s*(?<sid>[^()\s]+)\s*\)\s*\)\s*\)\s*;"
            + @"\s*uid\s*=(?<uid>[^;]*);\s*pwd\s*=(?<pwd>[^;]*);?\s*$",
            RegexOptions.IgnoreCase);

        private readonly string connectionString;

        internal readonly MySqlConnection Inner = new MySqlConnection();

        public OracleConnection(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public ConnectionState State
        {
            get { return Inner.State; }
        }

        public void Open()
        {
            // Only this one SERVER=(DESCRIPTION=...) form is accepted, and any other connection
            // string throws ArgumentException, while ODP.NET also takes forms such as Data Source
            // naming a TNS alias.
            Match m = Form.Match(connectionString ?? "");
            if (!m.Success)
            {
                throw new ArgumentException("Connection string is not of the form SERVER=(DESCRIPTION=...);uid=...;pwd=...;");
            }

            MySqlConnectionStringBuilder b = new MySqlConnectionStringBuilder();
            b.Server = m.Groups["host"].Value;
            b.Port = uint.Parse(m.Groups["port"].Value);
            // The SID names the MariaDB database to use, where Oracle would use it to pick the
            // database instance.
            b.Database = m.Groups["sid"].Value;
            b.UserID = m.Groups["uid"].Value;
            b.Password = m.Groups["pwd"].Value;

            Inner.ConnectionString = b.ConnectionString;
            Inner.Open();
        }

        public void Close()
        {
            Inner.Close();
        }

        public OracleTransaction BeginTransaction()
        {
            return new OracleTransaction(Inner.BeginTransaction());
        }
    }

    public sealed class OracleTransaction
    {
        internal readonly MySqlTransaction Inner;

        internal OracleTransaction(MySqlTransaction inner)
        {
            Inner = inner;
        }

        public void Commit()
        {
            Inner.Commit();
        }

        public void Rollback()
        {
            Inner.Rollback();
        }
    }

    public sealed class OracleCommand : IDisposable
    {
        private readonly MySqlCommand inner = new MySqlCommand();

        public OracleConnection Connection { get; set; }

        public OracleTransaction Transaction { get; set; }

        public string CommandText { get; set; }

        // Brings the MySqlCommand up to date with this command's properties.
        internal MySqlCommand Prepared()
        {
            inner.Connection = Connection == null ? null : Connection.Inner;
            inner.Transaction = Transaction == null ? null : Transaction.Inner;
            inner.CommandText = CommandText;
            return inner;
        }

        public int ExecuteNonQuery()
        {
            return Prepared().ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            return Prepared().ExecuteScalar();
        }

        public void Dispose()
        {
            inner.Dispose();
        }
    }

    public sealed class OracleDataAdapter : IDisposable
    {
        private readonly OracleCommand command;

        private readonly MySqlDataAdapter inner = new MySqlDataAdapter();

        public OracleDataAdapter(OracleCommand selectCommand)
        {
            command = selectCommand;
        }

        public int Fill(DataSet dataSet)
        {
            inner.SelectCommand = command.Prepared();
            return inner.Fill(dataSet);
        }

        public void Dispose()
        {
            inner.Dispose();
        }
    }
}
