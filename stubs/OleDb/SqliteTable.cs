// Stand-in, part of the database stand-in for System.Data.OleDb (see OleDbConnection.cs): the
// table definitions of Jet and SQL Server DDL, read from a statement or from SQLite's schema, and
// written back as the CREATE TABLE statement SQLite keeps.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace System.Data.OleDb
{
    /// <summary>
    /// Each statement is split into tokens in the SqlReader constructor, before any parsing; Parse
    /// and the other read methods then move one shared Position through those tokens with Accept,
    /// Expect and Next, and throw a syntax error on anything out of place. Parse fills an
    /// SqliteTable with its columns and named constraints; each constraint name is checked against
    /// the names the table already holds. RemoveConstraint drops a constraint by name, matched
    /// without regard to case. ToSql writes the table back with every name in brackets.
    /// </summary>
    internal enum TokenKind { Word, Name, String, Number, Symbol }

    internal class Token
    {
        public TokenKind Kind;
        // For a Name the identifier without its brackets or quotes; otherwise the text as written.
        public string Text;
        public int Start;

        public bool Is(string word)
        {
            return Kind == TokenKind.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
        }

        public string Sql
        {
            get { return Kind == TokenKind.Name ? "[" + Text + "]" : Text; }
        }
    }

    /// <summary>
    /// Reads the tokens of one statement: words, [bracketed], "quoted" or `quoted` names, 'strings',
    /// numbers and symbols.
    /// </summary>
    internal class SqlReader
    {
        public readonly string Sql;
        public readonly List<Token> Tokens = new List<Token>();
        public int Position;

        public SqlReader(string sql)
        {
            Sql = sql;
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                if (char.IsWhiteSpace(c) || c == ';')
                {
                    i++;
                    continue;
                }
                Token token = new Token { Start = i };
                if (c == '[' || c == '"' || c == '`')
                {
                    int close = sql.IndexOf(c == '[' ? ']' : c, i + 1);
                    if (close < 0)
                        throw new Exception("Syntax error in identifier: " + sql.Substring(i));
                    token.Kind = TokenKind.Name;
                    token.Text = sql.Substring(i + 1, close - i - 1);
                    i = close + 1;
                }
                else if (c == '\'')
                {
                    int j = i + 1;
                    while (j < sql.Length && (sql[j] != '\'' || (j + 1 < sql.Length && sql[j + 1] == '\'')))
                        j += sql[j] == '\'' ? 2 : 1;
                    if (j >= sql.Length)
                        throw new Exception("Syntax error in string in query expression: " + sql.Substring(i));
                    token.Kind = TokenKind.String;
                    i = j + 1;
                }
                else if (char.IsDigit(c))
                {
                    while (i < sql.Length && (char.IsDigit(sql[i]) || sql[i] == '.'))
                        i++;
                    token.Kind = TokenKind.Number;
                }
                else if (char.IsLetter(c) || c == '_')
                {
                    while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '#' || sql[i] == '$'))
                        i++;
                    token.Kind = TokenKind.Word;
                }
                else
                {
                    i += (i + 1 < sql.Length && "<>!".IndexOf(c) >= 0 && "=>".IndexOf(sql[i + 1]) >= 0) ? 2 : 1;
                    token.Kind = TokenKind.Symbol;
                }
                if (token.Text == null)
                    token.Text = sql.Substring(token.Start, i - token.Start);
                Tokens.Add(token);
            }
        }

        public bool AtEnd
        {
            get { return Position >= Tokens.Count; }
        }

        public Token Peek(int ahead = 0)
        {
            return Position + ahead < Tokens.Count ? Tokens[Position + ahead] : new Token { Kind = TokenKind.Symbol, Text = "", Start = Sql.Length };
        }

        public bool PeekIs(params string[] words)
        {
            for (int i = 0; i < words.Length; i++)
                if (!(Peek(i).Is(words[i]) || (Peek(i).Kind == TokenKind.Symbol && Peek(i).Text == words[i])))
                    return false;
            return true;
        }

        /// <summary>
        /// Moves past the words or symbols if they come next; returns whether they did.
        /// </summary>
        public bool Accept(params string[] words)
        {
            if (!PeekIs(words))
                return false;
            Position += words.Length;
            return true;
        }

        public void Expect(params string[] words)
        {
            if (!Accept(words))
                throw SyntaxError();
        }

        public Token Next()
        {
            if (AtEnd)
                throw SyntaxError();
            return Tokens[Position++];
        }

        public string ReadName()
        {
            Token token = Next();
            if (token.Kind != TokenKind.Word && token.Kind != TokenKind.Name)
                throw SyntaxError();
            return token.Text;
        }

        /// <summary>
        /// Reads "(a, b, ...)", a list of names.
        /// </summary>
        public List<string> ReadNameList()
        {
            List<string> names = new List<string>();
            Expect("(");
            do
                names.Add(ReadName());
            while (Accept(","));
            Expect(")");
            return names;
        }

        /// <summary>
        /// Reads a parenthesized expression and returns it, parentheses included, as SQL text.
        /// </summary>
        public string ReadParenthesized()
        {
            if (Peek().Text != "(")
                throw SyntaxError();
            int depth = 0;
            List<Token> tokens = new List<Token>();
            do
            {
                Token token = Next();
                if (token.Text == "(" && token.Kind == TokenKind.Symbol)
                    depth++;
                else if (token.Text == ")" && token.Kind == TokenKind.Symbol)
                    depth--;
                tokens.Add(token);
            }
            while (depth > 0);
            return Join(tokens);
        }

        public static string Join(IEnumerable<Token> tokens)
        {
            StringBuilder text = new StringBuilder();
            string previous = "(";
            foreach (Token token in tokens)
            {
                if (previous != "(" && token.Text != ")" && token.Text != ",")
                    text.Append(' ');
                text.Append(token.Sql);
                previous = token.Text;
            }
            return text.ToString();
        }

        public void ExpectEnd()
        {
            if (!AtEnd)
                throw SyntaxError();
        }

        public Exception SyntaxError()
        {
            return new Exception("Syntax error in statement near '" + Peek().Text + "': " + Sql.Trim());
        }
    }

    internal class SqliteColumn
    {
        public string Name;
        public string Type;
        public bool NotNull;
        // SQL text of the default value, or null.
        public string Default;
    }

    internal class SqliteForeignKey
    {
        public string Name;
        public List<string> Columns;
        public string ReferencedTable;
        // Empty when the statement named no columns: the key of the referenced table.
        public List<string> ReferencedColumns;
        public bool CascadeDelete;
        public bool CascadeUpdate;
    }

    internal class SqliteCheck
    {
        public string Name;
        public string Expression;
    }

    /// <summary>
    /// A table with its columns, primary key, foreign keys and checks, each constraint under the
    /// name the statement gave it.
    /// </summary>
    internal class SqliteTable
    {
        public string Name;
        public List<SqliteColumn> Columns = new List<SqliteColumn>();
        public string PrimaryKeyName;
        public List<string> PrimaryKey = new List<string>();
        public List<SqliteForeignKey> ForeignKeys = new List<SqliteForeignKey>();
        public List<SqliteCheck> Checks = new List<SqliteCheck>();

        public SqliteColumn Column(string name)
        {
            return Columns.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Reads "CREATE TABLE name (definitions)", as Jet takes it and as SQLite keeps it.
        /// </summary>
        public static SqliteTable Parse(SqlReader reader)
        {
            reader.Expect("CREATE", "TABLE");
            SqliteTable table = new SqliteTable { Name = reader.ReadName() };
            reader.Expect("(");
            do
            {
                if (reader.PeekIs("CONSTRAINT"))
                    table.ReadConstraint(reader);
                else
                    table.Columns.Add(table.ReadColumn(reader));
            }
            while (reader.Accept(","));
            reader.Expect(")");
            reader.ExpectEnd();
            return table;
        }

        /// <summary>
        /// Reads a column definition. A PRIMARY KEY in it is added to the table; IDENTITY adds
        /// nothing, since an INTEGER primary key numbers its rows by itself.
        /// </summary>
        public SqliteColumn ReadColumn(SqlReader reader)
        {
            SqliteColumn column = new SqliteColumn { Name = reader.ReadName() };
            List<Token> type = new List<Token>();
            while (!reader.AtEnd && reader.Peek().Text != "," && reader.Peek().Text != ")" && !IsColumnConstraint(reader.Peek()))
            {
                if (reader.Peek().Text == "(")
                    type.AddRange(new SqlReader(reader.ReadParenthesized()).Tokens);
                else
                    type.Add(reader.Next());
            }
            if (type.Count == 0)
                throw reader.SyntaxError();
            column.Type = SqlReader.Join(type);
            while (!reader.AtEnd && reader.Peek().Text != "," && reader.Peek().Text != ")")
            {
                if (reader.Accept("NOT", "NULL"))
                    column.NotNull = true;
                else if (reader.Accept("NULL"))
                    column.NotNull = false;
                else if (reader.Accept("PRIMARY", "KEY"))
                    SetPrimaryKey("PrimaryKey", new List<string> { column.Name });
                else if (reader.Accept("IDENTITY"))
                    reader.ReadParenthesized();
                else if (reader.Accept("DEFAULT"))
                    column.Default = reader.Next().Sql;
                else
                    throw reader.SyntaxError();
            }
            return column;
        }

        private static bool IsColumnConstraint(Token token)
        {
            foreach (string word in new[] { "NOT", "NULL", "PRIMARY", "IDENTITY", "DEFAULT" })
                if (token.Is(word))
                    return true;
            return false;
        }

        /// <summary>
        /// Reads "CONSTRAINT name PRIMARY KEY [CLUSTERED] (columns)", "... FOREIGN KEY (columns)
        /// REFERENCES table [(columns)] [ON DELETE|UPDATE CASCADE]" or "... CHECK (expression)".
        /// </summary>
        public void ReadConstraint(SqlReader reader)
        {
            reader.Expect("CONSTRAINT");
            string name = reader.ReadName();
            if (ConstraintNames().Any(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase)))
                throw new Exception("Constraint '" + name + "' already exists.");
            if (reader.Accept("PRIMARY", "KEY"))
            {
                if (!reader.Accept("CLUSTERED"))
                    reader.Accept("NONCLUSTERED");
                SetPrimaryKey(name, reader.ReadNameList());
            }
            else if (reader.Accept("FOREIGN", "KEY"))
            {
                ForeignKeys.Add(ReadReferences(reader, name, reader.ReadNameList()));
            }
            else if (reader.Accept("CHECK"))
                Checks.Add(new SqliteCheck { Name = name, Expression = reader.ReadParenthesized() });
            else
                throw reader.SyntaxError();
        }

        private void SetPrimaryKey(string name, List<string> columns)
        {
            if (PrimaryKey.Count > 0)
                throw new Exception("Primary key already exists.");
            PrimaryKeyName = name;
            PrimaryKey = columns;
        }

        private static SqliteForeignKey ReadReferences(SqlReader reader, string name, List<string> columns)
        {
            reader.Expect("REFERENCES");
            SqliteForeignKey key = new SqliteForeignKey { Name = name, Columns = columns, ReferencedTable = reader.ReadName() };
            key.ReferencedColumns = reader.PeekIs("(") ? reader.ReadNameList() : new List<string>();
            while (reader.Accept("ON"))
            {
                bool delete = reader.Accept("DELETE");
                if (!delete)
                    reader.Expect("UPDATE");
                reader.Expect("CASCADE");
                if (delete)
                    key.CascadeDelete = true;
                else
                    key.CascadeUpdate = true;
            }
            return key;
        }

        public IEnumerable<string> ConstraintNames()
        {
            if (PrimaryKey.Count > 0)
                yield return PrimaryKeyName;
            foreach (SqliteForeignKey key in ForeignKeys)
                yield return key.Name;
            foreach (SqliteCheck check in Checks)
                yield return check.Name;
        }

        /// <summary>
        /// Removes the named primary key, foreign key or check; returns false when the table has
        /// none of that name.
        /// </summary>
        public bool RemoveConstraint(string name)
        {
            Func<string, bool> named = n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase);
            if (PrimaryKey.Count > 0 && named(PrimaryKeyName))
            {
                PrimaryKey = new List<string>();
                PrimaryKeyName = null;
                return true;
            }
            return ForeignKeys.RemoveAll(k => named(k.Name)) + Checks.RemoveAll(c => named(c.Name)) > 0;
        }

        /// <summary>
        /// The CREATE TABLE statement for SQLite. A single INTEGER key column becomes SQLite's row
        /// id, which numbers new rows as Jet's IDENTITY does.
        /// </summary>
        public string ToSql()
        {
            List<string> parts = new List<string>();
            foreach (SqliteColumn column in Columns)
                parts.Add("[" + column.Name + "] " + column.Type + (column.NotNull ? " NOT NULL" : "") + (column.Default != null ? " DEFAULT " + column.Default : ""));
            if (PrimaryKey.Count > 0)
                parts.Add("CONSTRAINT [" + PrimaryKeyName + "] PRIMARY KEY (" + NameList(PrimaryKey) + ")");
            foreach (SqliteForeignKey key in ForeignKeys)
                parts.Add("CONSTRAINT [" + key.Name + "] FOREIGN KEY (" + NameList(key.Columns) + ") REFERENCES [" + key.ReferencedTable + "]"
                    + (key.ReferencedColumns.Count > 0 ? " (" + NameList(key.ReferencedColumns) + ")" : "")
                    + (key.CascadeDelete ? " ON DELETE CASCADE" : "") + (key.CascadeUpdate ? " ON UPDATE CASCADE" : ""));
            foreach (SqliteCheck check in Checks)
                parts.Add("CONSTRAINT [" + check.Name + "] CHECK " + check.Expression);
            return "CREATE TABLE [" + Name + "] (" + string.Join(", ", parts) + ")";
        }

        public static string NameList(IEnumerable<string> names)
        {
            return string.Join(", ", names.Select(n => "[" + n + "]"));
        }
    }
}
