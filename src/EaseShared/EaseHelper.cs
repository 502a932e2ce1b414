using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.IO;

namespace EaseShared
{
    /// <summary>
    /// The open database connection, the transaction pending on it and the calls that run SQL
    /// there.
    /// </summary>
    public static class EaseHelper
    {
        public static EaseConstants.ConnectionType ConnectedTo;
        public static string ConnectionString;
        public static DbConnection EaseConnectionNet;
        public static SystemDefaultsRow SystemDefaultsDataRow;
        // ExecuteCommand and GetDataTable run inside this transaction while one is pending.
        private static DbTransaction NetTransaction;

        /// <summary>
        /// Database password for current databases, the same value frmUpdate uses.
        /// </summary>
        private static string EasePassword()
        {
            return "DB_PASSWORD_PLACEHOLDER";
        }

        /// <summary>
        /// Connects to the database that EASE.INI beside the program names. A non-blank ServerName
        /// selects SQL Server with DatabaseName as the catalog; otherwise the Access database
        /// DatabaseName (EASE.MDB when blank) in the folder DATAPATH is opened with the current
        /// database password.
        /// </summary>
        public static void SetConnection()
        {
            string iniPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EASE.INI");
            string serverName = GetIniValue(iniPath, "ServerName");
            string databaseName = GetIniValue(iniPath, "DatabaseName");
            if (serverName != string.Empty)
            {
                ConnectedTo = EaseConstants.ConnectionType.SQLServer;
                ConnectionString = "Provider=SQLOLEDB;Data Source=" + serverName + ";Initial Catalog=" + databaseName + ";Integrated Security=SSPI";
            }
            else
            {
                string dataBase = Path.Combine(GetIniValue(iniPath, "DATAPATH"), databaseName == string.Empty ? "EASE.MDB" : databaseName);
                string security = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EaseSecurity.MDW");
                ConnectedTo = EaseConstants.ConnectionType.MSAccess;
                ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Persist Security Info=False;Data Source=" + dataBase + ";User ID=EASE;Jet OLEDB:System database=" + security + ";Password=;Jet OLEDB:Database Password=" + EasePassword() + ";Mode=Share Exclusive";
            }
            // A connection left by an earlier attempt is closed first.
            if (EaseConnectionNet != null)
                EaseConnectionNet.Close();
            NetTransaction = null;
            EaseConnectionNet = new OleDbConnection(ConnectionString);
            EaseConnectionNet.Open();
        }

        /// <summary>
        /// Returns the value of the key in the [EASE] section, in the case it was written, or an
        /// empty string when the key is missing. Key and section names ignore case.
        /// </summary>
        private static string GetIniValue(string iniPath, string key)
        {
            string section = string.Empty;
            foreach (string fileLine in File.ReadAllLines(iniPath))
            {
                string line = fileLine.Trim();
                int equals = line.IndexOf('=');
                if (line.StartsWith("["))
                    section = line.Trim('[', ']').Trim();
                else if (equals > 0 && section.Equals("EASE", StringComparison.OrdinalIgnoreCase)
                    && line.Substring(0, equals).Trim().Equals(key, StringComparison.OrdinalIgnoreCase))
                    return line.Substring(equals + 1).Trim();
            }
            return string.Empty;
        }

        /// <summary>
        /// Reads the row of tblSystemDefaults again into SystemDefaultsDataRow.
        /// </summary>
        public static void RefreshSystemDefaultsDataRow()
        {
            SystemDefaultsDataRow = new SystemDefaultsRow(GetDataTable("SELECT * FROM tblSystemDefaults").Rows[0]);
        }

        public static void ExecuteCommand(string sql)
        {
            ExecuteCommand(sql, 30);
        }

        /// <summary>
        /// Runs the statement on the open connection, inside the pending transaction if there is
        /// one. Errors reach the caller.
        /// </summary>
        public static void ExecuteCommand(string sql, int timeoutSeconds)
        {
            using (DbCommand command = CreateCommand(sql))
            {
                command.CommandTimeout = timeoutSeconds;
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Fills a table from the query. The query stays with the table so that UpdateDataTable
        /// can write changed rows back.
        /// </summary>
        public static DataTable GetDataTable(string sql)
        {
            DataTable table = new DataTable();
            new OleDbDataAdapter((OleDbCommand)CreateCommand(sql)).Fill(table);
            table.ExtendedProperties["SelectCommand"] = sql;
            return table;
        }

        /// <summary>
        /// Writes the changed rows of a table from GetDataTable back to the database. The query
        /// must include the key of the table it reads.
        /// </summary>
        public static void UpdateDataTable(ref DataTable table)
        {
            OleDbDataAdapter adapter = new OleDbDataAdapter((OleDbCommand)CreateCommand((string)table.ExtendedProperties["SelectCommand"]));
            new OleDbCommandBuilder(adapter);
            adapter.Update(table);
        }

        public static void BeginNetTransaction()
        {
            NetTransaction = EaseConnectionNet.BeginTransaction();
        }

        public static void CommitNetTransaction()
        {
            NetTransaction.Commit();
            NetTransaction = null;
        }

        /// <summary>
        /// Rolls back the pending transaction, if there is one.
        /// </summary>
        public static void RollbackNetTransaction()
        {
            if (NetTransaction != null)
                NetTransaction.Rollback();
            NetTransaction = null;
        }

        /// <summary>
        /// Writes the table to the file as plain XML, one element a row, which Excel opens as a
        /// table.
        /// </summary>
        public static void ExportToExcel(DataTable table, string fileName)
        {
            // WriteXml needs a table name; it names the element of each row.
            if (table.TableName == string.Empty)
                table.TableName = "Row";
            table.WriteXml(fileName);
        }

        private static DbCommand CreateCommand(string sql)
        {
            DbCommand command = EaseConnectionNet.CreateCommand();
            command.CommandText = sql;
            command.Transaction = NetTransaction;
            return command;
        }
    }

    /// <summary>
    /// The row of tblSystemDefaults. Setting a value changes the row in memory only.
    /// </summary>
    public class SystemDefaultsRow
    {
        private readonly DataRow row;

        public SystemDefaultsRow(DataRow row)
        {
            this.row = row;
        }

        public string DatabaseVersion
        {
            get { return row["DatabaseVersion"].ToString(); }
            set { row["DatabaseVersion"] = value; }
        }
    }
}
