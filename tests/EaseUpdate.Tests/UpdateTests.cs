/*
 * Drives frmUpdate end to end through TestDatabase: each test builds a database at 3.37 or 4.16,
 * clicks Update, and compares the message box texts and the rows left behind. All tests share
 * EASE.INI beside the program and the static connection in EaseHelper, so parallel runs are
 * switched off.
 */
using System;
using System.IO;
using EaseShared;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EaseUpdate.Tests
{
    public class UpdateTests
    {
        [Fact]
        public void FormAsMainMakesItPromptsForTheUpdate()
        {
            // Constructing the form alone, without showing it or clicking, already sets the
            // prompt.
            using (frmUpdate form = new frmUpdate())
                Assert.Equal("Please click on update button to update database to version 4.16", TestDatabase.Field(form, "lblInfo").Text);
        }

        [Fact]
        public void UpdateFrom337RunsEveryStepTo416()
        {
            string file = TestDatabase.Create337();
            // Exactly one box appears, and it is the success message.
            Assert.Equal(new[] { "Successfully updated database to version 4.16" }, TestDatabase.ClickUpdate());

            Assert.Equal("4.16", TestDatabase.Scalar(file, "SELECT DatabaseVersion FROM tblSystemDefaults"));
            // 371To372: the ticket maximum became the ending number and numbering starts at 1.
            Assert.Equal("500 1", TestDatabase.Scalar(file, "SELECT EndingTicketNumber || ' ' || StartingTicketNumber FROM tblCampaign WHERE CampaignId = 1"));
            Assert.Equal(12L, TestDatabase.Scalar(file, "SELECT StartingTicketNumber FROM tblReceipt WHERE ReceiptID = 1"));
            // 357To358: account numbers are stored encrypted.
            string account = (string)TestDatabase.Scalar(file, "SELECT AccountNumber FROM tblPledge WHERE PledgeID = 1");
            Assert.NotEqual("4111111111111111", account);
            // The stored value is Base64 that decodes to 48 bytes, not the 16 digits stored
            // before.
            Assert.Equal(48, Convert.FromBase64String(account).Length);
            // 383To384 and 376To377: a renewal type for the membership, the renamed category.
            Assert.Equal(0L, TestDatabase.Scalar(file, "SELECT MembershipRenewalType FROM tblCampaign WHERE CampaignId = 2"));
            Assert.Equal(1L, TestDatabase.Scalar(file, "SELECT count(*) FROM ltbCodes WHERE CodeDesc = 'Sponsorship'"));
            // 411To412 added tblLabel.ReceiptType, 407To408 set the current database password.
            Assert.Equal(1L, TestDatabase.Scalar(file, "SELECT count(*) FROM pragma_table_info('tblLabel') WHERE name = 'ReceiptType'"));
            Assert.Equal("DB_PASSWORD_PLACEHOLDER", TestDatabase.Scalar(file, "SELECT Password FROM MSysPassword"));
        }

        [Fact]
        public void DatabaseAt416NeedsNoUpdate()
        {
            string file = TestDatabase.Create416();
            byte[] before = File.ReadAllBytes(file);
            // A database already at 4.16 gets only the notice.
            Assert.Equal(new[] { "No Update Required. Database version is 4.16" }, TestDatabase.ClickUpdate());
            // The click leaves the shared connection open, so it is closed before the file is
            // read.
            EaseHelper.EaseConnectionNet.Close();
            // Identical bytes show the click wrote nothing.
            Assert.Equal(before, File.ReadAllBytes(file));
        }

        [Fact]
        public void NewerDatabaseCancelsTheUpdateAndKeepsTheForm()
        {
            string file = TestDatabase.Create416();
            // 4.20 is above the 4.16 target.
            TestDatabase.Execute(file, "UPDATE tblSystemDefaults SET DatabaseVersion = '4.20'");
            bool formOpen;
            Assert.Equal(new[] { "Database version is higher then 4.16. Update Cancelled" }, TestDatabase.ClickUpdate(out formOpen));
            // The form stays open after the cancel.
            Assert.True(formOpen);
            // The version is left as set.
            Assert.Equal("4.20", TestDatabase.Scalar(file, "SELECT DatabaseVersion FROM tblSystemDefaults"));
        }

        [Fact]
        public void FailingStepKeepsTheStepsBeforeItAndARunAfterTheFixResumes()
        {
            // 380To381 makes tblRelationship.RelatedToType NOT NULL, after DonorType.
            string file = TestDatabase.Create337();
            // With NULLs present, the NOT NULL change in 380To381 fails, leaving one error box
            // that names the column.
            TestDatabase.Execute(file, "UPDATE tblRelationship SET RelatedToType = NULL");
            bool formOpen;
            Assert.Contains("RelatedToType", Assert.Single(TestDatabase.ClickUpdate(out formOpen)));
            Assert.True(formOpen);
            // The failed step is rolled back at once: the database can be fixed while the program
            // is still open.
            TestDatabase.Execute(file, "UPDATE tblRelationship SET RelatedToType = 'C'");
            // 3.80 shows every step before 380To381 was kept and recorded.
            Assert.Equal("3.80", TestDatabase.Scalar(file, "SELECT DatabaseVersion FROM tblSystemDefaults"));
            // DonorType is still nullable, so the part of 380To381 that ran before the failure was
            // rolled back.
            Assert.Equal(0L, TestDatabase.Scalar(file, "SELECT \"notnull\" FROM pragma_table_info('tblRelationship') WHERE name = 'DonorType'"));

            // The second click starts at 3.80 and runs on to 4.16.
            Assert.Equal(new[] { "Successfully updated database to version 4.16" }, TestDatabase.ClickUpdate());
            // RelatedToType is NOT NULL once the fixed data lets 380To381 pass.
            Assert.Equal(1L, TestDatabase.Scalar(file, "SELECT \"notnull\" FROM pragma_table_info('tblRelationship') WHERE name = 'RelatedToType'"));
        }

        [Fact]
        public void MissingDatabaseShowsTheErrorAndKeepsTheForm()
        {
            string file = TestDatabase.Create337();
            // Deleting the file leaves EASE.INI naming a database that does not exist.
            File.Delete(file);
            bool formOpen;
            // The one box carries the file error's text.
            Assert.Contains("Could not find file", Assert.Single(TestDatabase.ClickUpdate(out formOpen)));
            Assert.True(formOpen);
        }
    }
}
