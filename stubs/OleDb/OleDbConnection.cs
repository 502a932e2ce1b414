// Stand-in for System.Data.OleDb.OleDbConnection and OleDbTransaction, with the schema rowsets the
// program reads (OleDbSchemaGuid, OleDbMetaDataCollectionNames). Neither the Jet engine nor SQL
// Server runs outside Windows, and Mono's own OleDb throws on every call, so these types take the
// place of System.Data's on other systems and hand the work on to SQLite (Mono.Data.Sqlite):
// - Provider=Microsoft.Jet.OLEDB.4.0: Data Source is the database, a SQLite file. The database
//   password ("Jet OLEDB:Database Password") is checked against the one ALTER DATABASE PASSWORD
//   set; a database without one takes any.
// - Provider=SQLOLEDB: Data Source names the folder on this machine that stands for the server,
//   Initial Catalog the SQLite file in it.
// Only the members the program calls are here.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : DbConnection
    {
        private SqliteConnection sqlite;
        internal SqliteDatabase Engine;

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString { get; set; }

        public override string Database
        {
            get { return Setting("Initial Catalog"); }
        }

        public override string DataSource
        {
            get { return Setting("Data Source"); }
        }

        public override string ServerVersion
        {
            get { return "SQLite " + sqlite.ServerVersion; }
        }

        public override ConnectionState State
        {
            get { return sqlite == null ? ConnectionState.Closed : ConnectionState.Open; }
        }

        internal SqliteConnection Sqlite
        {
            get { return sqlite; }
        }

        private string Setting(string key)
        {
            foreach (string pair in ConnectionString.Split(';'))
            {
                int equals = pair.IndexOf('=');
                if (equals > 0 && string.Equals(pair.Substring(0, equals).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    return pair.Substring(equals + 1).Trim();
            }
            return string.Empty;
        }

        public override void Open()
        {
            string provider = Setting("Provider");
            bool sqlServer = provider.StartsWith("SQLOLEDB", StringComparison.OrdinalIgnoreCase);
            if (!sqlServer && !provider.StartsWith("Microsoft.Jet.OLEDB", StringComparison.OrdinalIgnoreCase))
                throw new InvalidOperationException("The '" + provider + "' provider is not registered on the local machine.");
            string file = (sqlServer ? Path.Combine(DataSource, Database) : DataSource).Replace('\\', Path.DirectorySeparatorChar);
            if (!File.Exists(file))
                throw new InvalidOperationException(sqlServer ? "Cannot open database \"" + Database + "\" requested by the login. The login failed." : "Could not find file '" + file + "'.");
            SqliteConnection connection = new SqliteConnection("Data Source=" + file);
            connection.Open();
            SqliteDatabase database = new SqliteDatabase(connection, sqlServer);
            string password = database.Password();
            if (!sqlServer && password != null && password != Setting("Jet OLEDB:Database Password"))
            {
                connection.Close();
                throw new InvalidOperationException("Not a valid password.");
            }
            using (SqliteCommand command = new SqliteCommand("PRAGMA foreign_keys = ON", connection))
                command.ExecuteNonQuery();
            sqlite = connection;
            Engine = database;
        }

        /// <summary>
        /// Closing rolls back a transaction still pending.
        /// </summary>
        public override void Close()
        {
            if (sqlite != null)
                sqlite.Close();
            sqlite = null;
            Engine = null;
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new OleDbTransaction(this, sqlite.BeginTransaction());
        }

        protected override DbCommand CreateDbCommand()
        {
            return new OleDbCommand { Connection = this };
        }

        /// <summary>
        /// The Foreign_Keys and Indexes rowsets of every table. The restrictions are not applied:
        /// the program passes none.
        /// </summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            if (schema == OleDbSchemaGuid.Foreign_Keys)
                return ForeignKeys();
            if (schema == OleDbSchemaGuid.Indexes)
                return Indexes();
            throw new NotSupportedException();
        }

        public override DataTable GetSchema(string collectionName)
        {
            return GetSchema(collectionName, null);
        }

        /// <summary>
        /// The Tables and Indexes collections of every table. The restrictions are not applied: the
        /// program passes none.
        /// </summary>
        public override DataTable GetSchema(string collectionName, string[] restrictionValues)
        {
            if (collectionName == OleDbMetaDataCollectionNames.Indexes)
                return Indexes();
            if (collectionName != OleDbMetaDataCollectionNames.Tables)
                throw new NotSupportedException();
            DataTable tables = Rowset("TABLE_NAME", "TABLE_TYPE");
            foreach (string name in Engine.TableNames())
                tables.Rows.Add(name, name.StartsWith("MSys", StringComparison.OrdinalIgnoreCase) ? "SYSTEM TABLE" : "TABLE");
            return tables;
        }

        /// <summary>
        /// A row per column of each foreign key, with the column names as their tables spell them.
        /// </summary>
        private DataTable ForeignKeys()
        {
            DataTable rowset = Rowset("FK_NAME", "FK_TABLE_NAME", "FK_COLUMN_NAME", "PK_TABLE_NAME", "PK_COLUMN_NAME", "ORDINAL");
            foreach (SqliteTable table in Tables())
                foreach (SqliteForeignKey key in table.ForeignKeys)
                {
                    SqliteTable referenced = Engine.LoadTable(key.ReferencedTable);
                    List<string> referencedColumns = key.ReferencedColumns.Count > 0 ? key.ReferencedColumns : referenced.PrimaryKey;
                    for (int i = 0; i < key.Columns.Count; i++)
                        rowset.Rows.Add(key.Name, table.Name, table.Column(key.Columns[i]).Name, referenced.Name, referenced.Column(referencedColumns[i]).Name, (long)(i + 1));
                }
            return rowset;
        }

        /// <summary>
        /// A row per column of each index. A primary key and each foreign key show as an index
        /// under the name of their constraint, as in Jet.
        /// </summary>
        private DataTable Indexes()
        {
            DataTable rowset = Rowset("TABLE_NAME", "INDEX_NAME", "COLUMN_NAME", "ORDINAL_POSITION");
            foreach (SqliteTable table in Tables())
            {
                Action<string, IEnumerable<string>> add = (name, columns) =>
                {
                    long ordinal = 0;
                    foreach (string column in columns)
                        rowset.Rows.Add(table.Name, name, table.Column(column).Name, ++ordinal);
                };
                if (table.PrimaryKey.Count > 0)
                    add(table.PrimaryKeyName, table.PrimaryKey);
                foreach (SqliteForeignKey key in table.ForeignKeys)
                    add(key.Name, key.Columns);
                foreach (string index in Engine.Strings("SELECT name FROM sqlite_master WHERE type = 'index' AND sql IS NOT NULL AND tbl_name = ?", table.Name))
                    add(index, Engine.Strings("SELECT name FROM pragma_index_info(?) ORDER BY seqno", index));
            }
            return rowset;
        }

        private IEnumerable<SqliteTable> Tables()
        {
            return Engine.TableNames().Where(n => !n.StartsWith("MSys", StringComparison.OrdinalIgnoreCase)).Select(n => Engine.LoadTable(n)).ToList();
        }

        private static DataTable Rowset(params string[] columns)
        {
            DataTable rowset = new DataTable();
            foreach (string column in columns)
                rowset.Columns.Add(column, column.StartsWith("ORDINAL") ? typeof(long) : typeof(string));
            return rowset;
        }
    }

    public sealed class OleDbTransaction : DbTransaction
    {
        private readonly OleDbConnection connection;
        private readonly SqliteTransaction transaction;

        internal OleDbTransaction(OleDbConnection connection, SqliteTransaction transaction)
        {
            this.connection = connection;
            this.transaction = transaction;
        }

        protected override DbConnection DbConnection
        {
            get { return connection; }
        }

        public override IsolationLevel IsolationLevel
        {
            get { return transaction.IsolationLevel; }
        }

        public override void Commit()
        {
            transaction.Commit();
        }

        public override void Rollback()
        {
            transaction.Rollback();
        }
    }

    public static class OleDbSchemaGuid
    {
        public static readonly Guid Foreign_Keys = Guid.NewGuid();
        public static readonly Guid Indexes = Guid.NewGuid();
    }

    public static class OleDbMetaDataCollectionNames
    {
        public static readonly string Indexes = "Indexes";
        public static readonly string Tables = "Tables";
    }
}
