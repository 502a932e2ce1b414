// Stand-in for System.Data.OleDb.OleDbCommand, OleDbDataAdapter and OleDbCommandBuilder, part of
// the database stand-in (see OleDbConnection.cs): statements run through SqliteDatabase, queries
// fill tables with the .NET types Jet gives its columns, and changed rows are written back by
// Mono.Data.Sqlite's command builder. Only the members the program calls are here.
using System;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand : DbCommand
    {
        private OleDbConnection connection;
        // Holds the parameters; the statements that use them run through it.
        private readonly SqliteCommand parameters = new SqliteCommand();

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set { connection = (OleDbConnection)value; }
        }

        // Statements join the transaction pending on the connection, as SQLite has one a
        // connection.
        protected override DbTransaction DbTransaction { get; set; }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return parameters.Parameters; }
        }

        protected override DbParameter CreateDbParameter()
        {
            return parameters.CreateParameter();
        }

        public override int ExecuteNonQuery()
        {
            return connection.Engine.Execute(CommandText, parameters);
        }

        internal SqliteCommand ToSqlite()
        {
            parameters.Connection = connection.Sqlite;
            parameters.CommandText = CommandText;
            return parameters;
        }

        public override void Cancel()
        {
        }

        public override void Prepare()
        {
        }

        public override object ExecuteScalar()
        {
            throw new NotSupportedException();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            throw new NotSupportedException();
        }
    }

    public sealed class OleDbDataAdapter
    {
        private readonly OleDbCommand selectCommand;
        internal bool HasCommandBuilder;

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            this.selectCommand = selectCommand;
        }

        /// <summary>
        /// Adds the rows the query returns. INTEGER, LONG and COUNTER columns come back as Int32,
        /// the type of Jet's Long Integer; other columns take the type their declared type names.
        /// </summary>
        public int Fill(DataTable dataTable)
        {
            int count = 0;
            using (SqliteDataReader reader = selectCommand.ToSqlite().ExecuteReader())
            {
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    string type = (reader.GetDataTypeName(i) ?? "").ToUpper();
                    bool longInteger = type == "INTEGER" || type == "LONG" || type == "COUNTER";
                    dataTable.Columns.Add(reader.GetName(i), longInteger ? typeof(int) : reader.GetFieldType(i));
                }
                while (reader.Read())
                {
                    DataRow row = dataTable.NewRow();
                    for (int i = 0; i < reader.FieldCount; i++)
                        row[i] = reader.IsDBNull(i) ? DBNull.Value : Convert.ChangeType(reader.GetValue(i), dataTable.Columns[i].DataType);
                    dataTable.Rows.Add(row);
                    count++;
                }
            }
            dataTable.AcceptChanges();
            return count;
        }

        /// <summary>
        /// Writes the added, changed and deleted rows back to the table the query reads, which
        /// needs an OleDbCommandBuilder on this adapter and the table's key in the query.
        /// </summary>
        public int Update(DataTable dataTable)
        {
            if (!HasCommandBuilder)
                throw new InvalidOperationException("Update requires a valid UpdateCommand when passed DataRow collection with modified rows.");
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(selectCommand.ToSqlite()))
            using (new SqliteCommandBuilder(adapter))
                return adapter.Update(dataTable);
        }
    }

    public sealed class OleDbCommandBuilder
    {
        public OleDbCommandBuilder(OleDbDataAdapter adapter)
        {
            adapter.HasCommandBuilder = true;
        }
    }
}
