/*
 * Each test builds a database file with TestDatabase, runs frmUpdate routines on it through Run,
 * and then checks the file with TestDatabase.Scalar. Answer returns the messages raised while its
 * action runs.
 */
using System;
using System.IO;
using EaseShared;
using Mono.Data.Sqlite;
using Xunit;

namespace EaseUpdate.Tests
{
    /// <summary>
    /// The public routines a caller runs by name on the connected database, and the repair mode.
    /// </summary>
    public class MaintenanceTests
    {
        /// <summary>
        /// Sets EaseHelper's shared connection, runs the routine on a new form, and disposes the
        /// form before closing that connection, so the test reads a file that no form still holds
        /// open.
        /// </summary>
        private static void Run(Action<frmUpdate> routine)
        {
            EaseHelper.SetConnection();
            using (frmUpdate form = new frmUpdate())
                routine(form);
            EaseHelper.EaseConnectionNet.Close();
        }

        [Fact]
        public void ExportNotesWritesTheNotesOfDonorsThatHaveThem()
        {
            TestDatabase.Create337();
            string message = Assert.Single(TestDatabase.Answer(() => Run(form => form.ExportNotes())));

            // The export file names end in the current date as yyyyMMdd, so this test expects the
            // export and the check to happen on the same day.
            string privateFile = TestDatabase.ProgramFolder + "Notes Private " + DateTime.Now.ToString("yyyyMMdd") + ".xml";
            string corporateFile = TestDatabase.ProgramFolder + "Notes Corporate " + DateTime.Now.ToString("yyyyMMdd") + ".xml";
            Assert.Contains(privateFile, message);
            Assert.Contains(corporateFile, message);
            string notes = File.ReadAllText(privateFile);
            Assert.Contains("<FundraisingNumber>P000001</FundraisingNumber>", notes);
            Assert.Contains("<Notes>Prefers email</Notes>", notes);
            // Going by the test's name, P000002 has no notes in this data and so must be left out.
            Assert.DoesNotContain("P000002", notes);
            Assert.Contains("<Notes>Annual sponsor</Notes>", File.ReadAllText(corporateFile));
        }

        [Fact]
        public void DeleteDonorsDeletesTheListedDonorsWithWhatBelongsToThem()
        {
            string file = TestDatabase.Create416();
            // FIXDUPS holds the fundraising numbers of the donors that DeleteDonors removes; here
            // that is only P000002.
            TestDatabase.Execute(file, "CREATE TABLE FIXDUPS (FNDNO NCHAR VARYING (7)); INSERT INTO FIXDUPS VALUES ('P000002')");
            Run(form => form.DeleteDonors());

            // The ordered subquery fixes the order of group_concat, so the donors that remain read
            // "C000001,P000001".
            Assert.Equal("C000001,P000001", TestDatabase.Scalar(file, "SELECT group_concat(FundraisingNumber) FROM (SELECT FundraisingNumber FROM tblDonor ORDER BY 1)"));
            Assert.Equal(1L, TestDatabase.Scalar(file, "SELECT count(*) FROM tblPrivate"));
            Assert.Equal(0L, TestDatabase.Scalar(file, "SELECT count(*) FROM tblReceipt WHERE FundraisingNumber = 'P000002'"));
            Assert.Equal(0L, TestDatabase.Scalar(file, "SELECT count(*) FROM tblPledge WHERE FundraisingNumber = 'P000002'"));
            // Receipts of the other donors stay, two in all.
            Assert.Equal(2L, TestDatabase.Scalar(file, "SELECT count(*) FROM tblReceipt"));
        }

        [Fact]
        public void DeleteDuplicateRecordsRemovesOneCopyOfEachDuplicateAPass()
        {
            string file = TestDatabase.Create337();
            // Two identical copies of a P row and two of a C row.
            TestDatabase.Execute(file, "INSERT INTO tblQuality (QualityID, DonorId, DonorType, FundraisingNumber) VALUES (1, 1, 'P', 'P000001'), (1, 1, 'P', 'P000001'), (1, 1, 'C', 'C000001'), (1, 1, 'C', 'C000001')");
            Run(form => form.DeleteDuplicateRecords());

            // The C pair going from 2 rows to 1 shows that one copy is removed in a pass; the P
            // count of 2 also includes rows of type P that Create337 already puts in the table.
            Assert.Equal(2L, TestDatabase.Scalar(file, "SELECT count(*) FROM tblQuality WHERE DonorType = 'P'"));
            Assert.Equal(1L, TestDatabase.Scalar(file, "SELECT count(*) FROM tblQuality WHERE DonorType = 'C'"));
        }

        [Fact]
        public void FixDonorSummaryIDRecordsShowsTheReceiptsWithoutSummary()
        {
            TestDatabase.Create337();
            Assert.Equal(new[] { "2" }, TestDatabase.Answer(() => Run(form => form.FixDonorSummaryIDRecords())));
        }

        [Fact]
        public void SchemaFixesApplyToA337Database()
        {
            string file = TestDatabase.Create337();
            Run(form =>
            {
                form.FixVolunteerScheduleTable();
                form.FixDBConstraint();
                form.AddPrimaryKey();
                form.FixSystemDefaultsTableAddProcessingMessageField();
            });

            // Each assertion checks one routine: the two schedule columns exist,
            // tblCampaignResponse gained ON UPDATE CASCADE, MailingListDesc is the key, and the
            // new message field holds an empty string.
            Assert.Equal(2L, TestDatabase.Scalar(file, "SELECT count(*) FROM pragma_table_info('tblVolunteerSchedule') WHERE name IN ('Hours', 'FiscalYear')"));
            Assert.Contains("ON UPDATE CASCADE", (string)TestDatabase.Scalar(file, "SELECT sql FROM sqlite_master WHERE name = 'tblCampaignResponse'"));
            Assert.Equal(1L, TestDatabase.Scalar(file, "SELECT pk FROM pragma_table_info('ltbMailList') WHERE name = 'MailingListDesc'"));
            Assert.Equal("", TestDatabase.Scalar(file, "SELECT SingleUserProcessMsg FROM tblSystemDefaults"));
        }

        [Fact]
        public void FixNullValuesFillsTheCountsWithZero()
        {
            string file = TestDatabase.Create416();
            TestDatabase.Execute(file, "UPDATE tblCampaign SET Contribution10 = NULL; UPDATE tblReceipt SET ReceiptNumber = NULL WHERE ReceiptID = 3");
            Run(form => form.FixNullValues());

            Assert.Equal(2L, TestDatabase.Scalar(file, "SELECT count(*) FROM tblCampaign WHERE Contribution10 = 0"));
            Assert.Equal(0L, TestDatabase.Scalar(file, "SELECT ReceiptNumber FROM tblReceipt WHERE ReceiptID = 3"));
        }

        [Fact]
        public void RelationShipsDropAllThenCreateAllMakesEveryKeyIndexAndCheckAgain()
        {
            string file = TestDatabase.Create416();
            // The numbers of indexes, primary keys, foreign keys and checks of the tables.
            string shape = "SELECT (SELECT count(*) FROM sqlite_master WHERE type = 'index' AND sql IS NOT NULL) || ' ' || "
                + "sum(length(sql) - length(replace(sql, 'PRIMARY KEY', 'PRIMARY'))) || ' ' || sum(length(sql) - length(replace(sql, 'FOREIGN KEY', 'FOREIGN'))) || ' ' || "
                + "sum(length(sql) - length(replace(sql, 'CHECK', 'CHEC'))) FROM sqlite_master WHERE type = 'table'";
            // Each count comes from length differences, so it is scaled: replacing 'PRIMARY KEY'
            // with 'PRIMARY' removes 4 characters per clause (two foreign keys give 8), and
            // 'CHECK' to 'CHEC' removes 1. Only before and after are compared, so the scale does
            // not matter. Indexes are counted only where sql is not null, which leaves out the
            // indexes SQLite creates by itself.
            string before = (string)TestDatabase.Scalar(file, shape);
            Run(form => form.RelationShips_DropAll());

            Assert.Equal("0 0 0 0", TestDatabase.Scalar(file, shape));
            Run(form => form.RelationShips_CreateAll());

            Assert.Equal(before, TestDatabase.Scalar(file, shape));
        }

        [Fact]
        public void RepairModeGivesThePrefixToPdfReceiptsWithoutOne()
        {
            string file = TestDatabase.Create416();
            TestDatabase.Execute(file, "UPDATE tblReceipt SET PDFReceipt = 1, ReceiptNumberPrefix = NULL WHERE ReceiptID = 1; UPDATE tblReceipt SET PDFReceipt = 1, ReceiptNumberPrefix = 'E' WHERE ReceiptID = 2");
            bool formOpen;
            // The true argument runs the update in repair mode; formOpen is not checked.
            Assert.Equal(new[] { "Successfully completed the process." }, TestDatabase.ClickUpdate(out formOpen, true));

            // ifnull shows a missing prefix as '-': receipt 1 gains 'P', receipt 2 keeps its 'E',
            // and receipt 3 stays without a prefix.
            Assert.Equal("1 P,2 E,3 -", TestDatabase.Scalar(file, "SELECT group_concat(ReceiptID || ' ' || ifnull(ReceiptNumberPrefix, '-')) FROM tblReceipt"));
        }
    }
}
