/*
 * Schema migration steps that bring an Ease database from version 361 to 381. Each
 * UpdateDBVersionXToY method applies the DDL and data changes for one version step, passing SQL
 * text to EaseHelper.ExecuteCommand. The steps must run in ascending order, because later ones use
 * columns, tables and keys that earlier ones create or rename. For example, 372To373 drops the
 * EndingTicketNumber column that 371To372 adds to tblReceipt. Several steps first read the OLE DB
 * schema of EaseHelper.EaseConnectionNet (tables, indexes, foreign keys) so that constraint and
 * linked-table names are found at run time. Only one statement, in 370To371, has its errors
 * caught; errors from the others reach the caller.
 */
using EaseCommon;
using EaseShared;
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;

namespace EaseUpdate
{
    public partial class frmUpdate : Form
    {
        /// <summary>
        /// Makes LinkField a nullable 50-character VARCHAR on four tables. ALTER COLUMN restates
        /// the full definition, so nullability is set here together with the length.
        /// </summary>
        public void UpdateDBVersion361To362()
        {
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblPrivate ALTER COLUMN LinkField VARCHAR (50) NULL
            ");
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblImportData ALTER COLUMN LinkField VARCHAR (50) NULL
            ");
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblCorporate ALTER COLUMN LinkField VARCHAR (50) NULL
            ");
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblLabel ALTER COLUMN LinkField VARCHAR (50) NULL
            ");
        }
        /// <summary>
        /// Adds volunteer type links as nullable integers. The DEFAULT 0 on
        /// tblVolunteerHours.VolunteerCount fills only rows inserted after this step.
        /// </summary>
        public void UpdateDBVersion362To363()
        {
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblVolunteerSchedule ADD COLUMN VolunteerTypeID INTEGER NULL
            ");
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblVolunteerHours ADD COLUMN VolunteerCount INTEGER NULL DEFAULT 0
            ");
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblVolunteer ADD COLUMN VolunteerTypeID INTEGER NULL
            ");
        }

        /// <summary>
        /// Gives four volunteer tables a nullable UserName and tblVolunteerSchedule its own
        /// VolunteerCount, defaulting to 0 as in the previous step.
        /// </summary>
        public void UpdateDBVersion363To364()
        {
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblVolunteerHours ADD COLUMN UserName VARCHAR (255) NULL
            ");
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblVolunteerActivity ADD COLUMN UserName VARCHAR (255) NULL
            ");
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblVolunteerSchedule ADD COLUMN UserName VARCHAR (255) NULL
            ");
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblVolunteerSummary ADD COLUMN UserName VARCHAR (255) NULL
            ");
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblVolunteerSchedule ADD COLUMN VolunteerCount INTEGER NULL DEFAULT 0
            ");
        }

        /// <summary>
        /// Drops UserName from three of the four tables given it in 363To364, and
        /// tblVolunteerSummary keeps its column. DROP COLUMN fails when the column is absent, so
        /// this step depends on 363To364 having run. Authorship is then stored on
        /// tblVolunteerActivity as CreatedBy and Created.
        /// </summary>
        public void UpdateDBVersion364To365()
        {
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblVolunteerHours DROP COLUMN UserName
            ");
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblVolunteerActivity DROP COLUMN UserName
            ");
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblVolunteerSchedule DROP COLUMN UserName
            ");
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblVolunteerActivity ADD COLUMN CreatedBy VARCHAR (30) NULL
            ");
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblVolunteerActivity ADD COLUMN Created DateTime NULL
            ");
        }

        public void UpdateDBVersion365To366()
        {
            FixVolunteerScheduleTable();

            // Creates the region lookup table. The CHECK constraint rejects empty descriptions, so
            // every region needs non-empty RegionDesc text.
            EaseHelper.ExecuteCommand(@"  
                CREATE TABLE ltbVolunteerRegion (VolunteerRegionID INTEGER IDENTITY(1,1) PRIMARY KEY NOT NULL, RegionDesc NCHAR VARYING (50) NOT NULL
                    ,CONSTRAINT RegionType_ZeroLengthFalse CHECK (RegionDesc <> ''))
                ");
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblVolunteer ADD VolunteerRegionID INTEGER NULL
                ");
            // Runs after both the lookup table and the VolunteerRegionID column exist, since a
            // foreign key needs both ends in place. Volunteers with a null region are still
            // allowed.
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblVolunteer ADD CONSTRAINT FK_VolunteerRegionID  FOREIGN KEY (VolunteerRegionID ) REFERENCES ltbVolunteerRegion (VolunteerRegionID )
            ");
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblVolunteer ADD IsActive BIT DEFAULT 1
            ");
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblLabel ADD ReceiptID INTEGER NULL
            ");
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblSchedule ALTER COLUMN WithWhom NCHAR VARYING (50) NULL
            ");

            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblSchedule ALTER COLUMN Location NCHAR VARYING (50) NULL
            ");

            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE ltbScheduleRequirement ALTER COLUMN ScheduleRequirementDesc NCHAR VARYING (50) NOT NULL
            ");

            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE ltbSchedulePurpose ALTER COLUMN SchedulePurposeDesc NCHAR VARYING (50) NOT NULL
            ");

            // CompanyName becomes required on tblCorporate but stays nullable on tblImportData
            // below; both use the same 60-character length.
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblCorporate ALTER COLUMN CompanyName NCHAR VARYING (60) NOT NULL
            ");

            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblImportData ALTER COLUMN CompanyName NCHAR VARYING (60) NULL
            ");

            // The DEFAULT 1 added above covers only later inserts, so this UPDATE marks every
            // existing volunteer active explicitly.
            EaseHelper.ExecuteCommand(@" 
                UPDATE tblVolunteer SET IsActive =1
                ");

        }

        public void UpdateDBVersion366To367()
        {
            // Brings tblLabel.CompanyName to the same 60-character nullable length as
            // tblImportData.CompanyName from the previous step.
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblLabel ALTER COLUMN CompanyName NCHAR VARYING (60) NULL
            ");

        }

        public void UpdateDBVersion367To368()
        {
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblLabel ADD VolunteerRegionDesc NCHAR VARYING (50) NULL
            ");

            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblLabel ADD VolunteerStatus NCHAR VARYING (50) NULL
            ");


        }

        /// <summary>
        /// Adds surrogate IDENTITY primary keys to tables that had none. tblLabel instead gets a
        /// clustered key on its existing LabelID. Each ADD of a primary key fails if the table
        /// already has one.
        /// </summary>
        public void UpdateDBVersion368To369()
        {
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblYearEndReceipts ADD ID INTEGER IDENTITY(1,1) PRIMARY KEY NOT NULL
                ");
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblFamily ADD ID INTEGER IDENTITY(1,1) PRIMARY KEY NOT NULL
                ");
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE ltbCodes ADD ID INTEGER IDENTITY(1,1) PRIMARY KEY NOT NULL
                ");
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblLabel ADD CONSTRAINT	PK_tblLabel PRIMARY KEY CLUSTERED (LabelID)
            ");
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblReceiptDetails ADD ID INTEGER IDENTITY(1,1) PRIMARY KEY NOT NULL
                ");
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblRelationship ADD ID INTEGER IDENTITY(1,1) PRIMARY KEY NOT NULL
                ");
        }

        public void UpdateDBVersion369To370()
        {
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblSystemDefaults ADD OnlineDonationSite NCHAR VARYING (255) NULL
            ");
        }

        public void UpdateDBVersion370To371()
        {
            // New rows default to Deceased false and ShareData true. Existing rows are not updated
            // here, unlike IsActive in 365To366.
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblPrivate ADD Deceased BIT DEFAULT 0
            ");

            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblContact ADD ShareData BIT DEFAULT 1
            ");
            // Tries to make ReceiptID the primary key of tblReceipt and discards any exception,
            // for example when a key already exists. Either way the step goes on to create
            // tblTicketNumber.
            try
            {
                EaseHelper.ExecuteCommand(@" 
                    ALTER TABLE tblReceipt ALTER COLUMN ReceiptID INT PRIMARY KEY NOT NULL
                ");

            }
            catch {
           
            }
            // The foreign key names only tblReceipt, so it references that table's primary key. A
            // ticket number of 0 is rejected, and deleting or renumbering a receipt cascades to
            // its ticket rows.
            EaseHelper.ExecuteCommand(@"  
                CREATE TABLE tblTicketNumber (ID INTEGER IDENTITY(1,1) PRIMARY KEY NOT NULL
                    ,ReceiptID INTEGER NOT NULL
                    ,TicketNumber INTEGER NOT NULL
                    ,CONSTRAINT TicketNumber_ZeroFalse CHECK (TicketNumber <> 0)
                    ,CONSTRAINT FK_ReceiptID  FOREIGN KEY (ReceiptID ) REFERENCES tblReceipt ON DELETE CASCADE ON UPDATE CASCADE)
                
                ");
        }

        /// <summary>
        /// Order matters here: MaxTicketNumber must be renamed to EndingTicketNumber before the
        /// UPDATE below can refer to the new name.
        /// </summary>
        public void UpdateDBVersion371To372()
        {
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblReceipt ADD EndingTicketNumber INTEGER NULL
            ");

            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblCampaign ADD StartingTicketNumber INTEGER NULL
            ");

            // RenameColumn takes the table, the old column name, the new name and the column type
            // to use for the renamed column.
            RenameColumn("tblCampaign", "MaxTicketNumber","EndingTicketNumber", "  INTEGER NULL ");
            // Campaigns with a nonzero ending number get a starting number of 1. For example,
            // EndingTicketNumber 500 gives the range 1 to 500. Campaigns with a null or 0 ending
            // number keep a null StartingTicketNumber.
            EaseHelper.ExecuteCommand(@" 
                UPDATE tblCampaign SET StartingTicketNumber=1 WHERE EndingTicketNumber IS NOT NULL AND EndingTicketNumber <>0
            ");

            // tblReceipt.TicketNumber becomes StartingTicketNumber, next to the EndingTicketNumber
            // column added at the top of this step.
            RenameColumn("tblReceipt", "TicketNumber", "StartingTicketNumber", "  INTEGER NULL ");
        }

        public void UpdateDBVersion372To373()
        {
            // Removes the EndingTicketNumber column the previous step added, so tblReceipt keeps
            // only StartingTicketNumber.
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblReceipt Drop EndingTicketNumber 
            ");

        }

        public void UpdateDBVersion373To374()
        {
            // Reads every table the connection reports. Each one whose TABLE_TYPE is LINK,
            // compared case-insensitively, is dropped by name, which removes the link definition.
            DataTable tables = EaseHelper.EaseConnectionNet.
                              GetSchema(OleDbMetaDataCollectionNames.Tables);
            foreach (DataRow dr in tables.Rows)
            {
                if (dr["TABLE_TYPE"].ToString().ToUpper().Equals("LINK"))
                {
                    EaseHelper.ExecuteCommand(@" 
                         DROP TABLE " + dr["TABLE_NAME"]);

                }
            }
            var relationshipName=FindRelationshipName("tblYearEndReceipts", "CampaignID");
            // An empty result means no matching relationship was found and nothing is dropped. The
            // name is bracketed so names containing spaces still parse.
            if (relationshipName.Length > 0)
                EaseHelper.ExecuteCommand(@" 
                    ALTER TABLE tblYearEndReceipts DROP CONSTRAINT  [" + relationshipName + "]");

        }

        /// <summary>
        /// Returns the name of the index on the given table column whose name differs from the
        /// column name; this is taken to be the relationship's name. The four null restrictions
        /// fetch all indexes, and the filtering is done by DataTable.Select. No match returns an
        /// empty string, and more than one match throws, so the caller never picks one of several
        /// arbitrarily.
        /// </summary>
        private string FindRelationshipName(string tableName, string columnNameInTable)
        {
            var restrictions = new string[] { null, null, null, null };
            DataTable indexesTable = EaseHelper.EaseConnectionNet.GetSchema(OleDbMetaDataCollectionNames.Indexes, restrictions);
            DataRow[] selectedRows = indexesTable.Select("TABLE_NAME ='" + tableName + "' AND COLUMN_NAME='" + columnNameInTable + "' AND INDEX_NAME <>  '" + columnNameInTable + "'");

            if (selectedRows.Length > 1)
            {
                throw new Exception("Multiple Columns found");
            }

            if (selectedRows.Length == 0)
            {
                return string.Empty;
            }
            return selectedRows[0]["INDEX_NAME"].ToString();

        }

        /// <summary>
        /// Adds a thank-you text of up to 160 characters. No nullability is stated in the column
        /// definition.
        /// </summary>
        public void UpdateDBVersion374To375()
        {
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblSystemDefaults ADD ThankYouMessage NCHAR VARYING (160)
            ");
        }
        public void UpdateDBVersion375To376()
        {
            // The first and last volunteer years are stored as four-character text, not numbers.
            // IsReceiptRequired defaults to false for new rows.
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblLabel ADD  FirstYearVolunteered VARCHAR (4) NULL
            ");
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblLabel ADD  LastYearVolunteered VARCHAR (4) NULL
            ");
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblLabel ADD  IsReceiptRequired BIT DEFAULT 0
            ");
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblLabel ADD  DonationCategory  VARCHAR (50) NULL
            ");
        }

        public void UpdateDBVersion376To377()
        {
            // Renames code descriptions by matching their exact current text. Running again finds
            // no rows to change, and rows with other text are left alone.
            EaseHelper.ExecuteCommand(@" 
                UPDATE ltbCodes SET CodeDesc ='Sponsorship' WHERE CodeDesc ='Marketing Donations'
                ");
            EaseHelper.ExecuteCommand(@" 
                UPDATE ltbCodes SET CodeDesc ='Volunteers Hours Only' WHERE CodeDesc ='Participation'
                ");
        }
        public void UpdateDBVersion377To378()
        {
            // Only widens or relaxes lengths and nullability; no data values are changed.
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblPledge ALTER COLUMN DonorName NCHAR VARYING (60) NULL
            ");
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblLabel ALTER COLUMN AcquiredBy NCHAR VARYING (100) NULL
            ");
        }

        public void UpdateDBVersion378To379()
        {
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblLabel ALTER COLUMN NotificationName NCHAR VARYING (255) NULL
            ");
        }

        public void UpdateDBVersion379To380()
        {

            // Loads all foreign keys, since the four null restrictions return every one, and keeps
            // the rows whose FK and PK table and column names equal the arguments under
            // case-sensitive string equality. The first match's FK_NAME is dropped. When no key
            // matches, nothing happens, so calls for relationships that don't exist simply do
            // nothing.
            Action<string, string, string, string> dropForeignKey = (fk_TABLE_NAME, fk_COLUMN_NAME, pk_TABLE_NAME, pk_COLUMN_NAME) =>
            {
                DataTable tableSchema = ((OleDbConnection)EaseHelper.EaseConnectionNet).GetOleDbSchemaTable(
               OleDbSchemaGuid.Foreign_Keys,
               new object[4]);
                var referential_Constraint = tableSchema.AsEnumerable().Where(x =>
                x.Field<string>("FK_TABLE_NAME") == fk_TABLE_NAME &&
                x.Field<string>("FK_COLUMN_NAME") == fk_COLUMN_NAME &&
                x.Field<string>("PK_TABLE_NAME") == pk_TABLE_NAME &&
                x.Field<string>("PK_COLUMN_NAME") == pk_COLUMN_NAME).ToList();

                if (referential_Constraint.Count > 0)
                {
                    var constraintName = referential_Constraint.Select(x => x.Field<string>("FK_NAME")).First();
                    EaseHelper.ExecuteCommand(@"ALTER TABLE " + fk_TABLE_NAME + " Drop CONSTRAINT [" + constraintName + "]");

                }
            };

            // Each donor child table (address, phone, email) loses its DonorId links to all three
            // donor tables. tblPrivate's key is spelled DonorID here because the comparison is
            // exact.
            dropForeignKey("tblAddress", "DonorId", "tblContact", "DonorId");
            dropForeignKey("tblAddress", "DonorId", "tblCorporate", "DonorId");
            dropForeignKey("tblAddress", "DonorId", "tblPrivate", "DonorID");

            dropForeignKey("tblPhone", "DonorId", "tblContact", "DonorId");
            dropForeignKey("tblPhone", "DonorId", "tblPrivate", "DonorID");
            dropForeignKey("tblPhone", "DonorId", "tblCorporate", "DonorId");

            dropForeignKey("tblEmail", "DonorId", "tblContact", "DonorId");
            dropForeignKey("tblEmail", "DonorId", "tblCorporate", "DonorId");
            dropForeignKey("tblEmail", "DonorId", "tblPrivate", "DonorID");


            // Removes the link from tblDonorCampaign to tblCampaign on CampaignType, found by the
            // same exact-name lookup.
            dropForeignKey("tblDonorCampaign", "CampaignType", "tblCampaign", "CampaignType");

        }

        public void UpdateDBVersion380To381()
        {

            // Same lookup-and-drop helper as in 379To380: a no-op when no foreign key matches all
            // four names exactly.
            Action<string, string, string, string> dropForeignKey = (fk_TABLE_NAME, fk_COLUMN_NAME, pk_TABLE_NAME, pk_COLUMN_NAME) =>
            {
                DataTable tableSchema = ((OleDbConnection)EaseHelper.EaseConnectionNet).GetOleDbSchemaTable(
               OleDbSchemaGuid.Foreign_Keys,
               new object[4]);
                var referential_Constraint = tableSchema.AsEnumerable().Where(x =>
                x.Field<string>("FK_TABLE_NAME") == fk_TABLE_NAME &&
                x.Field<string>("FK_COLUMN_NAME") == fk_COLUMN_NAME &&
                x.Field<string>("PK_TABLE_NAME") == pk_TABLE_NAME &&
                x.Field<string>("PK_COLUMN_NAME") == pk_COLUMN_NAME).ToList();

                if (referential_Constraint.Count > 0)
                {
                    var constraintName = referential_Constraint.Select(x => x.Field<string>("FK_NAME")).First();
                    EaseHelper.ExecuteCommand(@"ALTER TABLE " + fk_TABLE_NAME + " Drop CONSTRAINT [" + constraintName + "]");

                }
            };

            // The old single-column links on the type columns must be gone before those columns
            // are redefined below and reused in the composite keys.
            dropForeignKey("tblRelationship", "RelatedToType", "tblDonor", "DonorType");
            dropForeignKey("tblRelationship", "DonorType", "tblDonor", "DonorType");
          
            // Both type columns become required one-character text before they are used as the
            // second part of the composite keys to tblDonor.
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblRelationship ALTER COLUMN DonorType NCHAR VARYING (1) NOT NULL
            ");
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblRelationship ALTER COLUMN RelatedToType NCHAR VARYING (1) NOT NULL
            ");

            // An error adding either composite key reaches the caller, so the step fails instead
            // of leaving the relationships dropped. Only the DonorID link cascades deletes from
            // tblDonor; the RelatedToID link does not.
            EaseHelper.ExecuteCommand(@" 
                        ALTER TABLE tblRelationship ADD CONSTRAINT tblRelationship_tblDonor1 FOREIGN KEY (RelatedToID,RelatedToType) REFERENCES tblDonor (DonorID,DonorType) 
                ");

            EaseHelper.ExecuteCommand(@" 
                        ALTER TABLE tblRelationship ADD CONSTRAINT tblRelationship_tblDonor2 FOREIGN KEY (DonorID,DonorType) REFERENCES tblDonor (DonorID,DonorType) ON DELETE CASCADE  	
                ");

        }
       
    }
}
