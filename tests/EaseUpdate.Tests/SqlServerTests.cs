/*
 * Drives a 3.37 database to 3.97 by calling the step methods directly and plants NULLs in it. It
 * then points EASE.INI at the file as server and database and clicks Update, checking that the
 * remaining steps fill and tighten those columns.
 */
using System;
using System.IO;
using EaseShared;
using Mono.Data.Sqlite;
using Xunit;

namespace EaseUpdate.Tests
{
    public class SqlServerTests
    {
        [Fact]
        public void UpdateSqlServerDatabaseFrom397FillsAndTightensTheNullColumns()
        {
            string file = TestDatabase.Create337();
            RunStepsTo(397);
            // These NULLs and the PDF flag must be handled by the steps after 3.97.
            TestDatabase.Execute(file, "UPDATE tblReceipt SET Printed = NULL WHERE ReceiptID = 2; UPDATE tblCampaign SET Contribution25 = NULL; UPDATE tblReceipt SET PDFReceipt = 1 WHERE ReceiptID = 1");
            // The folder of the file stands for the server, the file for the database.
            TestDatabase.WriteIni("DATAPATH=", "DatabaseName=" + Path.GetFileName(file), "ServerName=" + Path.GetDirectoryName(file));

            Assert.Equal(new[] { "Successfully updated database to version 4.16" }, TestDatabase.ClickUpdate());

            Assert.Equal("4.16", TestDatabase.Scalar(file, "SELECT DatabaseVersion FROM tblSystemDefaults"));
            // Receipt 2's NULL Printed has become 0.
            Assert.Equal(1L, TestDatabase.Scalar(file, "SELECT count(*) FROM tblReceipt WHERE ReceiptID = 2 AND Printed = 0"));
            Assert.Equal(0L, TestDatabase.Scalar(file, "SELECT count(*) FROM tblCampaign WHERE Contribution25 <> 0 OR Contribution25 IS NULL"));
            // This fails because Printed is now NOT NULL.
            Assert.Throws<SqliteException>(() => TestDatabase.Execute(file, "UPDATE tblReceipt SET Printed = NULL"));
            // group_concat skips NULLs, so only one receipt still holds a prefix, P.
            Assert.Equal("P", TestDatabase.Scalar(file, "SELECT group_concat(ReceiptNumberPrefix) FROM tblReceipt"));
            // The server path leaves no MSysPassword table behind.
            Assert.Equal(0L, TestDatabase.Scalar(file, "SELECT count(*) FROM sqlite_master WHERE name = 'MSysPassword'"));
        }

        /// <summary>
        /// Runs the steps from the recorded version to the target on the database EASE.INI names,
        /// as the update loop does, and records the target.
        /// </summary>
        private static void RunStepsTo(int target)
        {
            EaseHelper.SetConnection();
            EaseHelper.RefreshSystemDefaultsDataRow();
            // For 3.37 and a target of 397, this invokes UpdateDBVersion337To338 through
            // UpdateDBVersion396To397; the form serves only as the receiver.
            using (frmUpdate form = new frmUpdate())
                for (int version = (int)(decimal.Parse(EaseHelper.SystemDefaultsDataRow.DatabaseVersion) * 100); version < target; version++)
                    typeof(frmUpdate).GetMethod("UpdateDBVersion" + version + "To" + (version + 1)).Invoke(form, null);
            // 397 / 100m formats as "3.97", which is the version the next click starts from.
            EaseHelper.ExecuteCommand("UPDATE tblSystemDefaults SET DatabaseVersion = '" + (target / 100m).ToString("0.00") + "'");
            EaseHelper.EaseConnectionNet.Close();
        }
    }
}
