// Stand-in, part of the database stand-in for System.Data.OleDb (see OleDbConnection.cs): runs the
// statements the program sends to Jet or SQL Server on a SQLite file. What SQLite lacks (ALTER
// COLUMN, ADD and DROP CONSTRAINT, adding a key column, dropping a key's index) rebuilds the table
// with its rows, its other keys and indexes, and the rows of the tables that reference it.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal class SqliteDatabase
    {
        private readonly SqliteConnection connection;
        private readonly bool sqlServer;

        public SqliteDatabase(SqliteConnection connection, bool sqlServer)
        {
            this.connection = connection;
            this.sqlServer = sqlServer;
        }

        /// <summary>
        /// Runs the command text: one Jet statement, or for SQL Server a batch of statements that
        /// follow each other, with or without a semicolon between them. Each statement runs inside
        /// a savepoint, so a failing one leaves no trace and a pending transaction goes on. The
        /// parameters belong to the one statement that uses them.
        /// </summary>
        public int Execute(string commandText, SqliteCommand parameters)
        {
            int count = 0;
            foreach (string statement in sqlServer ? SplitBatch(commandText) : new List<string> { commandText })
            {
                Run("SAVEPOINT jet_statement");
                try
                {
                    count += ExecuteStatement(statement, parameters);
                    Run("RELEASE jet_statement");
                }
                catch
                {
                    Run("ROLLBACK TO jet_statement");
                    Run("RELEASE jet_statement");
                    throw;
                }
            }
            return count;
        }

        /// <summary>
        /// Splits a T-SQL batch before each ALTER TABLE, CREATE, UPDATE, INSERT, DELETE or DROP
        /// TABLE/INDEX that stands outside parentheses and does not follow ON (as in ON DELETE
        /// CASCADE).
        /// </summary>
        private static List<string> SplitBatch(string batch)
        {
            SqlReader reader = new SqlReader(batch);
            List<string> statements = new List<string>();
            int depth = 0, start = -1;
            for (int i = 0; i < reader.Tokens.Count; i++)
            {
                Token token = reader.Tokens[i];
                Token next = i + 1 < reader.Tokens.Count ? reader.Tokens[i + 1] : token;
                bool begins = depth == 0 && !(i > 0 && reader.Tokens[i - 1].Is("ON")) && (token.Is("CREATE") || token.Is("UPDATE") || token.Is("INSERT") || token.Is("DELETE")
                    || (token.Is("ALTER") && next.Is("TABLE")) || (token.Is("DROP") && (next.Is("TABLE") || next.Is("INDEX"))));
                if (begins && start >= 0)
                {
                    statements.Add(batch.Substring(start, token.Start - start));
                    start = token.Start;
                }
                if (start < 0)
                    start = token.Start;
                depth += token.Text == "(" ? 1 : token.Text == ")" ? -1 : 0;
            }
            if (start >= 0)
                statements.Add(batch.Substring(start));
            return statements;
        }

        private int ExecuteStatement(string sql, SqliteCommand parameters)
        {
            SqlReader reader = new SqlReader(sql);
            if (reader.Accept("ALTER", "TABLE"))
                AlterTable(reader);
            else if (reader.Accept("ALTER", "DATABASE", "PASSWORD"))
                ChangePassword(reader);
            else if (reader.PeekIs("CREATE", "TABLE"))
            {
                SqliteTable table = SqliteTable.Parse(reader);
                if (TableSql(table.Name) != null)
                    throw new Exception("Table '" + table.Name + "' already exists.");
                Run(table.ToSql());
            }
            else if (reader.Accept("DROP", "INDEX"))
                DropIndex(reader);
            else
            {
                parameters.Connection = connection;
                parameters.CommandText = reader.PeekIs("DELETE", "FROM", "(", "SELECT", "TOP") ? DeleteTop(reader) : sql;
                return parameters.ExecuteNonQuery();
            }
            return 0;
        }

        /// <summary>
        /// "DELETE FROM (SELECT TOP n * FROM t WHERE ...)" deletes the first n rows of t that the
        /// query finds, as Jet does.
        /// </summary>
        private static string DeleteTop(SqlReader reader)
        {
            reader.Expect("DELETE", "FROM", "(", "SELECT", "TOP");
            string count = reader.Next().Text;
            reader.Expect("*", "FROM");
            string table = reader.ReadName();
            Token close = reader.Tokens.Last();
            if (close.Text != ")")
                throw reader.SyntaxError();
            string rest = reader.Sql.Substring(reader.Peek().Start, close.Start - reader.Peek().Start);
            return "DELETE FROM [" + table + "] WHERE rowid IN (SELECT rowid FROM [" + table + "] " + rest + " LIMIT " + count + ")";
        }

        private void AlterTable(SqlReader reader)
        {
            SqliteTable table = LoadTable(reader.ReadName());
            Dictionary<string, string> copy = table.Columns.ToDictionary(c => c.Name, c => "[" + c.Name + "]");
            if (reader.PeekIs("ADD", "CONSTRAINT"))
            {
                reader.Accept("ADD");
                table.ReadConstraint(reader);
                // Jet makes the columns of a primary key required.
                foreach (string name in table.PrimaryKey)
                    ColumnOf(table, name).NotNull = true;
            }
            else if (reader.Accept("ADD"))
            {
                reader.Accept("COLUMN");
                SqliteColumn column = table.ReadColumn(reader);
                if (table.Column(column.Name) != null)
                    throw new Exception("Field '" + column.Name + "' already exists in table '" + table.Name + "'.");
                table.Columns.Add(column);
                // Rows already there hold NULL in the new column, unless it is NOT NULL with a
                // default or a key that numbers them.
                bool numbered = table.PrimaryKey.Count == 1 && table.PrimaryKey[0] == column.Name && column.Type.ToUpper() == "INTEGER";
                if (!numbered && !(column.NotNull && column.Default != null))
                    copy[column.Name] = "NULL";
            }
            else if (reader.Accept("ALTER"))
            {
                reader.Accept("COLUMN");
                SqliteColumn column = table.ReadColumn(reader);
                SqliteColumn old = ColumnOf(table, column.Name);
                column.Name = old.Name;
                column.Default = column.Default ?? old.Default;
                table.Columns[table.Columns.IndexOf(old)] = column;
            }
            else if (reader.Accept("DROP", "CONSTRAINT"))
            {
                string name = reader.ReadName();
                if (!table.RemoveConstraint(name))
                    throw new Exception("Constraint '" + name + "' does not exist.");
            }
            else if (reader.Accept("DROP"))
            {
                reader.Accept("COLUMN");
                SqliteColumn column = ColumnOf(table, reader.ReadName());
                if (table.PrimaryKey.Concat(table.ForeignKeys.SelectMany(k => k.Columns)).Any(n => string.Equals(n, column.Name, StringComparison.OrdinalIgnoreCase)))
                    throw new Exception("Cannot delete a field that is part of an index or is needed by the system.");
                table.Columns.Remove(column);
                copy.Remove(column.Name);
            }
            else
                throw reader.SyntaxError();
            reader.ExpectEnd();
            Rebuild(table, copy);
        }

        private static SqliteColumn ColumnOf(SqliteTable table, string name)
        {
            SqliteColumn column = table.Column(name);
            if (column == null)
                throw new Exception("Field '" + name + "' does not exist in table '" + table.Name + "'.");
            return column;
        }

        /// <summary>
        /// "DROP INDEX name ON table": a key's index takes the primary key with it.
        /// </summary>
        private void DropIndex(SqlReader reader)
        {
            string name = reader.ReadName();
            reader.Expect("ON");
            SqliteTable table = LoadTable(reader.ReadName());
            reader.ExpectEnd();
            if (table.PrimaryKey.Count > 0 && string.Equals(table.PrimaryKeyName, name, StringComparison.OrdinalIgnoreCase))
            {
                table.RemoveConstraint(name);
                Rebuild(table, table.Columns.ToDictionary(c => c.Name, c => "[" + c.Name + "]"));
            }
            else
                Run("DROP INDEX [" + name + "]");
        }

        /// <summary>
        /// Replaces the table by one built from the new definition, copying each column named in
        /// copy from the SQL expression given for it. Rows that break a NOT NULL, key, check or
        /// foreign key of the new definition make the statement fail. The tables that reference it
        /// keep their rows: renaming the table points their references at the old copy, and they
        /// are pointed back at the new table before the old copy goes.
        /// </summary>
        private void Rebuild(SqliteTable table, Dictionary<string, string> copy)
        {
            string old = table.Name + "__old";
            List<string> indexes = Strings("SELECT sql FROM sqlite_master WHERE type = 'index' AND sql IS NOT NULL AND tbl_name = ?", table.Name);
            Run("PRAGMA defer_foreign_keys = ON");
            try
            {
                Run("ALTER TABLE [" + table.Name + "] RENAME TO [" + old + "]");
                Run(table.ToSql());
                Run("INSERT INTO [" + table.Name + "] (" + SqliteTable.NameList(copy.Keys) + ") SELECT " + string.Join(", ", copy.Values) + " FROM [" + old + "]");
                long version = (long)Scalar("PRAGMA schema_version");
                Run("PRAGMA writable_schema = ON");
                Run("UPDATE sqlite_master SET sql = replace(sql, ?, ?) WHERE type = 'table' AND name <> ?", "\"" + old + "\"", "[" + table.Name + "]", old);
                Run("PRAGMA writable_schema = OFF");
                Run("PRAGMA schema_version = " + (version + 1));
                Run("DROP TABLE [" + old + "]");
                foreach (string index in indexes)
                    Run(index);
                List<string> referencing = Strings("SELECT name FROM sqlite_master WHERE type = 'table' AND sql LIKE ?", "%REFERENCES [" + table.Name + "]%");
                foreach (string checkedTable in referencing.Concat(new[] { table.Name }))
                    if (Strings("PRAGMA foreign_key_check([" + checkedTable + "])").Count > 0)
                        throw new Exception("Data in the table '" + checkedTable + "' violates referential integrity rules.");
            }
            finally
            {
                Run("PRAGMA writable_schema = OFF");
                Run("PRAGMA defer_foreign_keys = OFF");
            }
        }

        /// <summary>
        /// "ALTER DATABASE PASSWORD [new] [old]": sets the new password when the old one is the
        /// database's password or the database has none.
        /// </summary>
        private void ChangePassword(SqlReader reader)
        {
            string newPassword = reader.ReadName();
            string oldPassword = reader.ReadName();
            reader.ExpectEnd();
            string current = Password();
            if (current != null && oldPassword != current)
                throw new Exception("Not a valid password.");
            Run("CREATE TABLE IF NOT EXISTS MSysPassword (Password TEXT)");
            Run("DELETE FROM MSysPassword");
            Run("INSERT INTO MSysPassword (Password) VALUES (?)", newPassword);
        }

        /// <summary>
        /// The database password, or null when the database has none.
        /// </summary>
        public string Password()
        {
            if (TableSql("MSysPassword") == null)
                return null;
            return Scalar("SELECT Password FROM MSysPassword") as string;
        }

        public string TableSql(string name)
        {
            return Scalar("SELECT sql FROM sqlite_master WHERE type = 'table' AND name = ? COLLATE NOCASE", name) as string;
        }

        public SqliteTable LoadTable(string name)
        {
            string sql = TableSql(name);
            if (sql == null)
                throw new Exception("The database engine cannot find the input table or query '" + name + "'.");
            return SqliteTable.Parse(new SqlReader(sql));
        }

        public List<string> TableNames()
        {
            return Strings("SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite%' ORDER BY name");
        }

        public List<string> Strings(string sql, params object[] values)
        {
            List<string> result = new List<string>();
            using (SqliteCommand command = Command(sql, values))
            using (SqliteDataReader reader = command.ExecuteReader())
                while (reader.Read())
                    result.Add(reader.IsDBNull(0) ? null : reader.GetValue(0).ToString());
            return result;
        }

        private object Scalar(string sql, params object[] values)
        {
            using (SqliteCommand command = Command(sql, values))
                return command.ExecuteScalar();
        }

        private void Run(string sql, params object[] values)
        {
            using (SqliteCommand command = Command(sql, values))
                command.ExecuteNonQuery();
        }

        private SqliteCommand Command(string sql, object[] values)
        {
            SqliteCommand command = new SqliteCommand(sql, connection);
            foreach (object value in values)
                command.Parameters.Add(new SqliteParameter { Value = value });
            return command;
        }
    }
}
