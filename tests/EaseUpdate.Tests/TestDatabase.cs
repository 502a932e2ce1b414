using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using EaseShared;
using Mono.Data.Sqlite;

namespace EaseUpdate.Tests
{
    /// <summary>
    /// Test helper: makes databases from the test data, points EASE.INI beside the program at them
    /// and clicks the form's button as a person would, answering its message boxes.
    /// </summary>
    internal static class TestDatabase
    {
        public static readonly string ProgramFolder = AppDomain.CurrentDomain.BaseDirectory;
        private static string database416;

        /// <summary>
        /// A database made from ease337.sql in a new folder, named by EASE.INI. Returns the file.
        /// </summary>
        public static string Create337()
        {
            string file = NewDatabase();
            Execute(file, File.ReadAllText(Path.Combine(ProgramFolder, "ease337.sql")));
            return file;
        }

        /// <summary>
        /// A copy of a database that the program updated from ease337.sql to 4.16, in a new folder
        /// named by EASE.INI. Returns the file.
        /// </summary>
        public static string Create416()
        {
            if (database416 == null)
            {
                string updated = Create337();
                ClickUpdate();
                EaseHelper.EaseConnectionNet.Close();
                database416 = updated;
            }
            string file = NewDatabase();
            File.Copy(database416, file, true);
            return file;
        }

        private static string NewDatabase()
        {
            string folder = Path.Combine(Path.GetTempPath(), "EaseUpdateTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "EASE.MDB");
            File.WriteAllBytes(file, new byte[0]);
            WriteIni("DATAPATH=" + folder, "DatabaseName=EASE.MDB", "ServerName=");
            return file;
        }

        public static void WriteIni(params string[] lines)
        {
            File.WriteAllLines(Path.Combine(ProgramFolder, "EASE.INI"), new[] { "[EASE]" }.Concat(lines));
        }

        public static object Scalar(string file, string sql)
        {
            using (SqliteConnection connection = Open(file))
            using (SqliteCommand command = new SqliteCommand(sql, connection))
                return command.ExecuteScalar();
        }

        public static void Execute(string file, string sql)
        {
            using (SqliteConnection connection = Open(file))
            using (SqliteCommand command = new SqliteCommand(sql, connection))
                command.ExecuteNonQuery();
        }

        private static SqliteConnection Open(string file)
        {
            SqliteConnection connection = new SqliteConnection("Data Source=" + file);
            connection.Open();
            return connection;
        }

        /// <summary>
        /// Makes the form as Main does, shows it, clicks Update and returns the texts of the message
        /// boxes it showed; formOpen tells whether the form was still open afterwards. runUtility
        /// sets the form's flag for the one-off repair before the click.
        /// </summary>
        public static List<string> ClickUpdate(out bool formOpen, bool runUtility = false)
        {
            bool open = false;
            List<string> texts = Answer(() =>
            {
                using (frmUpdate form = new frmUpdate())
                {
                    typeof(frmUpdate).GetField("runUtility", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, runUtility);
                    form.Show();
                    Field(form, "btnUpdate").PerformClick();
                    open = form.Visible;
                }
            });
            formOpen = open;
            return texts;
        }

        public static List<string> ClickUpdate()
        {
            bool formOpen;
            return ClickUpdate(out formOpen);
        }

        /// <summary>
        /// Runs the action and returns the texts of the message boxes it showed, each closed as it
        /// appears. The action runs on a thread of its own, since Application.Exit ends every
        /// message loop that the thread starts afterwards.
        /// </summary>
        public static List<string> Answer(Action action)
        {
            List<string> texts = new List<string>();
            Exception failure = null;
            Thread thread = new Thread(() =>
            {
                Timer timer = new Timer { Interval = 50 };
                timer.Tick += (sender, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.Close();
                    }
                };
                timer.Start();
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    failure = e;
                }
                timer.Stop();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null)
                throw new Exception("The action failed", failure);
            return texts;
        }

        public static dynamic Field(frmUpdate form, string name)
        {
            return typeof(frmUpdate).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }
    }
}
