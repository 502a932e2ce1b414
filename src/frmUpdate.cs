/*
 * A Windows Forms tool that brings a database up to a target schema version or, in utility mode,
 * runs a single repair. On a button click it connects, reads the stored version, and runs one
 * update method per hundredth of a version. Each method is looked up through a name built from its
 * two version numbers and runs inside a transaction, and the new version is written back after
 * each step. Further helpers add foreign keys and drop constraints and indexes found through OLE
 * DB schema queries.
 */
using System;
using System.Linq;
using EaseCommon;
using System.Data.OleDb;
using System.Data;
using System.Windows.Forms;
using EaseShared;

namespace EaseUpdate
{
    public partial class frmUpdate : Form
    {
        /// <summary>
        /// Target version; all comparisons are done in hundredths, so 4.16 becomes 416.
        /// </summary>
        private const double EASE_DBVERSION = 4.16;
        private Button btnUpdate;
        private Label lblInfo;
        private Label label3;
        private TableLayoutPanel tableLayoutPanel1;
        private PictureBox pictureBox1;
        private Label label2;
        /// <summary>
        /// Chooses between the version update path and the receipt prefix repair. The constructor
        /// and the click handler both read it, so it must hold its value before construction.
        /// </summary>
        bool runUtility = false;
        System.ComponentModel.IContainer components = null;
        public frmUpdate()
        {
            InitializeComponent();
            if (runUtility)
            {
                lblInfo.Text = "Please click on update button to run this utility.";
            }
            else
            {
                lblInfo.Text = "Please click on update button to update database to version " + EASE_DBVERSION.ToString("0.00");
            }

        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                if (!runUtility)
                {
                    // The formatted string comparison picks a separate connection routine only
                    // when the target is exactly 4.08.
                    if (EASE_DBVERSION.ToString("0.00") == "4.08")
                        SetConnection408();
                    else
                        EaseHelper.SetConnection();
                    EaseHelper.RefreshSystemDefaultsDataRow();

                    // Rounding before the cast matters because a double product such as 4.16 * 100
                    // can land just below 416, and truncating it would give 415.
                    int newVersion = (int)Math.Round(EASE_DBVERSION * 100, 3);
                    // Decimal arithmetic keeps a stored "4.14" exactly 414. A value that doesn't
                    // parse throws, and the catch block shows the error.
                    int currentVersion = (int)(decimal.Parse(EaseHelper.SystemDefaultsDataRow.DatabaseVersion) * 100);

                    if (currentVersion == newVersion)
                    {
                        MessageBox.Show("No Update Required. Database version is " + EASE_DBVERSION, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Application.Exit();
                        return;
                    }
                    else if (currentVersion > newVersion)
                    {
                        MessageBox.Show("Database version is higher then " + EASE_DBVERSION + ". Update Cancelled", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    // A fresh instance, not this form, is the object the named update methods are
                    // invoked on.
                    var form = new frmUpdate();
                    var dbVersion = string.Empty;
                    // From 414 to 416 this calls UpdateDBVersion414To415 and then
                    // UpdateDBVersion415To416. Because version is decimal, the names contain no
                    // decimal point.
                    for (decimal version = currentVersion; version < newVersion; version++)
                    {
                        // The step from 371 runs without a transaction, and the rollback in the
                        // catch block then has no transaction of its own to undo.
                        if (version != 371)
                            EaseHelper.BeginNetTransaction();

                        InvokeMethod(form, "UpdateDBVersion" + version + "To" + (version + 1));
                        // Turns hundredths back into the stored form: 415 / 100 gives "4.15".
                        dbVersion = ((version + 1) / 100).ToString("0.00");
                        EaseHelper.SystemDefaultsDataRow.DatabaseVersion = dbVersion;
                        // Writing the version after every step keeps the stored version equal to
                        // the last completed step.
                        EaseHelper.ExecuteCommand("Update tblSystemDefaults Set DatabaseVersion= '" + dbVersion + "'");
                        if (version != 371)
                            EaseHelper.CommitNetTransaction();
                    }


                    MessageBox.Show("Successfully updated database to version " + dbVersion, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    EaseHelper.SetConnection();
                    FixPDFReceiptPrefixBug();
                    MessageBox.Show("Successfully completed the process.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                Application.Exit();
            }
            catch (Exception ex)
            {

                // Any failing step lands here, after the steps before it have already been
                // committed and recorded, so a rerun resumes from the last recorded version. The
                // failing step's own transaction is rolled back.
                EaseHelper.RollbackNetTransaction();
                MessageBox.Show(ex.ToString(), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Adds three foreign keys: two with cascading delete and one that links tblPrivate to
        /// itself. A failure throws to the caller.
        /// </summary>
        private void FixTempCanBeAnyIssue()
        {

            EaseHelper.ExecuteCommand(@"  ALTER TABLE tblFamily ADD CONSTRAINT FK_tblFamily_tblPrivate_091 FOREIGN KEY (DonorID) REFERENCES tblPrivate (DonorID) ON DELETE CASCADE                                                                                                   ");
            EaseHelper.ExecuteCommand(@"   ALTER TABLE tblPrivate ADD CONSTRAINT FK_tblPrivate_tblPrivate_092 FOREIGN KEY (SignificantId) REFERENCES tblPrivate (DonorId)                                                                                                             ");
            EaseHelper.ExecuteCommand(@"   ALTER TABLE tblReceiptDetails ADD CONSTRAINT FK_tblReceiptDetails_tblReceipt_016 FOREIGN KEY (ReceiptID) REFERENCES tblReceipt (ReceiptID) ON DELETE CASCADE");

        }
        /// <summary>
        /// Drops four check constraints, then every foreign key and index on tables whose names
        /// start with tbl or ltb.
        /// </summary>
        public void RelationShips_DropAll()
        {
            // The first failing statement skips the rest of these four, and the error is
            // swallowed.
            try {
                EaseHelper.ExecuteCommand("ALTER TABLE tblCorporate DROP CONSTRAINT CompanyName_ZeroLengthFalse");
                EaseHelper.ExecuteCommand("ALTER TABLE tblTicketNumber  DROP CONSTRAINT TicketNumber_ZeroFalse");
                EaseHelper.ExecuteCommand("ALTER TABLE ltbVolunteerRegion   DROP CONSTRAINT RegionType_ZeroLengthFalse");
                EaseHelper.ExecuteCommand("ALTER TABLE ltbLinkTypes    DROP CONSTRAINT  LinkType_ZeroLengthFalse");
            }
            catch (Exception){ }
            Predicate<string> IsEaseTable = (tableName) => tableName.StartsWith("tbl") || tableName.StartsWith("ltb");
            DataTable table = ((OleDbConnection)EaseHelper.EaseConnectionNet).GetOleDbSchemaTable(OleDbSchemaGuid.Foreign_Keys, new object[] { null, null, null, null });
            // Multi-column keys return one row per column. Keeping only ordinal 1 drops each
            // constraint once.
            var foreignKeys = table.AsEnumerable().Where(y => IsEaseTable(y.Field<string>("FK_TABLE_NAME"))).Where(y => y.Field<Int64>("ORDINAL") == 1).ToList();
            foreignKeys.ForEach((y) =>
                EaseHelper.ExecuteCommand("ALTER TABLE " + y.Field<string>("FK_TABLE_NAME") + " Drop CONSTRAINT [" + y.Field<string>("FK_NAME") + "]")
            );

            table = ((OleDbConnection)EaseHelper.EaseConnectionNet).GetOleDbSchemaTable(OleDbSchemaGuid.Indexes, new object[] { null, null, null, null });
            // Indexes are filtered the same way, so each multi-column index gets a single DROP
            // INDEX.
            var indexes = table.AsEnumerable().Where(y => IsEaseTable(y.Field<string>("TABLE_NAME"))).Where(y => y.Field<Int64>("ORDINAL_POSITION") == 1).ToList();
            indexes.ForEach((y) =>
            EaseHelper.ExecuteCommand("DROP INDEX  [" + y.Field<string>("INDEX_NAME") + "] ON " + y.Field<string>("TABLE_NAME"))
            );
        }
    }
}
