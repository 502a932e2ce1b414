/*
 * Database upgrade steps, each a public method that moves the schema and data from one numbered
 * version to the next by passing literal SQL statements, one at a time, to
 * EaseHelper.ExecuteCommand. Steps either add columns, widen or retype columns with ALTER COLUMN,
 * fill in NULLs, or seed lookup rows in ltbCodes. No step reads the current version or checks
 * whether a column already exists. Only the first step catches exceptions. In every other step, an
 * exception from one statement stops that method, so the statements after it do not run. Within a
 * step the order matters wherever later statements use columns that earlier ones add or remove.
 */
using System;
using System.Windows.Forms;
using EaseShared;

namespace EaseUpdate
{
    public partial class frmUpdate : Form
    {      
        #region "Updates"

        /// <summary>
        /// Adds two nullable calendar credential columns to tblSystemDefaults.
        /// </summary>
        public void UpdateDBVersion382To383()
        {
            // Both statements share one try block and the catch discards every exception. If the
            // first ALTER fails, for example because CalendarUserName already exists, the second
            // is skipped and CalendarPassword is not added. A failure here never reaches the
            // caller.
            try
            {
                //These columns need to exist on databases that are older than version 383.
                EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblSystemDefaults ADD CalendarUserName NCHAR VARYING (255) NULL\r\n            ");
                // Runs only if adding CalendarUserName succeeded.
                EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblSystemDefaults ADD CalendarPassword NCHAR VARYING (255) NULL\r\n            ");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Turns the campaign renewal flags into one coded column. It seeds codes 0 to 4 for
        /// MembershipRenewalType in ltbCodes, adds tblCampaign.MembershipRenewalType, fills it from
        /// the old flag columns, and then drops the two flag columns. The UPDATEs must run after
        /// the ADD and before the DROPs, because they read the old columns.
        /// </summary>
        public void UpdateDBVersion383To384()
        {
            //Added New Types to MembershipRenewalType

            EaseHelper.ExecuteCommand(" \r\n                INSERT INTO ltbCodes (CodeID,CodeDesc,TableName)  VALUES (0,'One Year From Receipt Date','MembershipRenewalType')\r\n            ");
            // Codes 1 and 3 are seeded for selection, but none of the UPDATEs below assigns them.
            EaseHelper.ExecuteCommand(" \r\n                INSERT INTO ltbCodes (CodeID,CodeDesc,TableName)  VALUES (1,'Two Years From Receipt Date','MembershipRenewalType')\r\n            ");
            EaseHelper.ExecuteCommand(" \r\n                INSERT INTO ltbCodes (CodeID,CodeDesc,TableName)  VALUES (2,'Month End One Year From Receipt Date','MembershipRenewalType')\r\n            ");
            EaseHelper.ExecuteCommand(" \r\n                INSERT INTO ltbCodes (CodeID,CodeDesc,TableName)  VALUES (3,'Month End Two Years From Receipt Date','MembershipRenewalType')\r\n            ");
            // The INSERTs have no existence check. Running this step again sends the same five
            // rows again.
            EaseHelper.ExecuteCommand(" \r\n                INSERT INTO ltbCodes (CodeID,CodeDesc,TableName)  VALUES (4,'Renewal Date','MembershipRenewalType')\r\n            ");
           
            //Add New Column called MembershipRenewalType
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblCampaign ADD MembershipRenewalType INTEGER NULL\r\n            ");

            //Replace Data in MembershipRenewalType from OneYearFromReceiptDate
            EaseHelper.ExecuteCommand(" \r\n                UPDATE tblCampaign SET MembershipRenewalType = 0 WHERE OneYearFromReceiptDate <>0 AND IsMembership <>0\r\n            "); 

            //Replace Data in MembershipRenewalType from OneYearFromReceiptDateMonthEnd
            EaseHelper.ExecuteCommand(" \r\n                UPDATE  tblCampaign SET MembershipRenewalType = 2 WHERE OneYearFromReceiptDateMonthEnd <>0 AND IsMembership <>0\r\n            ");

            //Replace Data in MembershipRenewalType from RenewalDate
            EaseHelper.ExecuteCommand(" \r\n                UPDATE  tblCampaign SET MembershipRenewalType = 4 WHERE RenewalDate IS NOT NULL AND IsMembership <>0\r\n            ");

            //Remove OneYearFromReceiptDate, OneYearFromReceiptDateMonthEnd from tblCampaign
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblCampaign Drop OneYearFromReceiptDate \r\n            ");
            // The UPDATEs run in the order 0, 2, 4, so a membership row that matches more than one
            // condition keeps the last match. Example: IsMembership = 1, OneYearFromReceiptDate =
            // -1 and a non-null RenewalDate gives 0, then 4, and ends as 4. Non-membership rows,
            // and membership rows matching none of the conditions, stay NULL. RenewalDate is not
            // dropped.
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblCampaign Drop OneYearFromReceiptDateMonthEnd \r\n            ");
        }

        /// <summary>
        /// Creates tblLog with an auto-incrementing ID starting at 1. The other four columns are
        /// NOT NULL, so every insert must supply LogType, LogNotes, LastModified and
        /// LastModifiedBy.
        /// </summary>
        public void UpdateDBVersion384To385()
        {
            //Create New Table
            EaseHelper.ExecuteCommand(" \r\n                CREATE TABLE tblLog (ID INTEGER IDENTITY(1,1) PRIMARY KEY NOT NULL\r\n                ,LogType NCHAR VARYING (255) NOT NULL\r\n                ,LogNotes NCHAR VARYING (255) NOT NULL\r\n                ,LastModified DATETIME NOT NULL\r\n                ,LastModifiedBy NCHAR VARYING (255) NOT NULL)\r\n            ");
            
        }

        /// <summary>
        /// Replaces NULL PrimaryPostalCode values with empty strings in tblPrivate and
        /// tblCorporate. Rows that already hold a value are left untouched.
        /// </summary>
        public void UpdateDBVersion385To386()
        {
             //Fix PrimaryPostalCode in tblPrivate
            EaseHelper.ExecuteCommand(" \r\n                UPDATE tblPrivate SET PrimaryPostalCode ='' WHERE PrimaryPostalCode is null\r\n            ");

             //Fix PrimaryPostalCode in tblCorporate
             EaseHelper.ExecuteCommand(" \r\n                UPDATE tblCorporate SET PrimaryPostalCode ='' WHERE PrimaryPostalCode is null\r\n             ");
        }

        /// <summary>
        /// Adds a receipt option flag to tblSystemDefaults and two ten-character email type columns
        /// to tblLabel.
        /// </summary>
        public void UpdateDBVersion386To387()
        {
            //Add Columns
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblSystemDefaults ADD DonotUseOrgNameForEReceipts BIT DEFAULT 0\r\n            ");
            
            // EmailType1 and EmailType2 are limited to 10 characters, unlike most text columns
            // here, which allow 255.
            EaseHelper.ExecuteCommand(" \r\n                 ALTER TABLE tblLabel ADD EmailType1 NCHAR VARYING (10) NULL\r\n            ");
            EaseHelper.ExecuteCommand(" \r\n                 ALTER TABLE tblLabel ADD EmailType2 NCHAR VARYING (10) NULL\r\n            ");
        }
        
        /// <summary>
        /// Resizes name and address columns in tblAddress, tblPrivate, tblContact, tblCorporate,
        /// tblLabel and tblPledge to fixed maximum lengths, and makes tblCorporate.CompanyName
        /// required and non-empty. ALTER COLUMN restates the nullability each time, so each
        /// statement spells out NULL or NOT NULL. A column holding longer data, or NULLs where NOT
        /// NULL is requested, can make a statement fail, which ends the step there.
        /// </summary>
        public void UpdateDBVersion387To388()
        {
            //Potential Fix for field being too short
             //tblAddress
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblAddress ALTER COLUMN Address NCHAR VARYING (75) NULL\r\n            ");
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblAddress ALTER COLUMN ApartmentNo NCHAR VARYING (20) NULL\r\n            ");
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblAddress ALTER COLUMN BuildingNo NCHAR VARYING (20) NULL\r\n            ");
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblAddress ALTER COLUMN BuildingName NCHAR VARYING (75) NULL\r\n            ");
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblAddress ALTER COLUMN City NCHAR VARYING (50) NULL\r\n            ");
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblAddress ALTER COLUMN Province NCHAR VARYING (50)  NULL\r\n            ");
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblAddress ALTER COLUMN Country NCHAR VARYING (30)  NULL\r\n            ");

            //tblPrivate
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblPrivate ALTER COLUMN FirstName NCHAR VARYING (30)  NULL\r\n            ");
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblPrivate ALTER COLUMN LastName NCHAR VARYING (30)  NULL\r\n            ");
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblPrivate ALTER COLUMN Initial NCHAR VARYING (30)  NULL\r\n            ");

            //tblContact
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblContact ALTER COLUMN FirstName NCHAR VARYING (30) NULL\r\n            ");
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblContact ALTER COLUMN LastName NCHAR VARYING (30) NULL\r\n             ");

            //tblCorporate
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblCorporate ALTER COLUMN CompanyName NCHAR VARYING (75) NOT NULL\r\n            ");
            // Must follow the NOT NULL change above. Together they require every company row to
            // have a non-empty CompanyName. The check also applies to rows that already exist.
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblCorporate ADD CONSTRAINT CompanyName_ZeroLengthFalse CHECK (CompanyName <> '')\r\n            ");

            //tblLabel
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblLabel ALTER COLUMN ApartmentNo NCHAR VARYING (20) NULL\r\n            ");
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblLabel ALTER COLUMN LastName NCHAR VARYING (30) NULL\r\n            ");
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblLabel ALTER COLUMN FirstName NCHAR VARYING (30) NULL\r\n            ");
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblLabel ALTER COLUMN Initial NCHAR VARYING (30)  NULL\r\n            ");
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblLabel ALTER COLUMN BuildingNo NCHAR VARYING (20) NULL\r\n            ");
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblLabel ALTER COLUMN BuildingName NCHAR VARYING (75) NULL\r\n            ");
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblLabel ALTER COLUMN City NCHAR VARYING (50) NULL\r\n            ");
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblLabel ALTER COLUMN Province NCHAR VARYING (50)  NULL\r\n            ");
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblLabel ALTER COLUMN CompanyName NCHAR VARYING (75) NULL\r\n            ");
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblLabel ALTER COLUMN ToWhom NCHAR VARYING (255) NULL\r\n            ");
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblLabel ALTER COLUMN ToWhom2 NCHAR VARYING (255) NULL\r\n            ");
            
            //tblPledge
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblPledge ALTER COLUMN DonorName NCHAR VARYING (255) NULL\r\n            ");
        }

        /// <summary>
        /// Applies to tblImportData the same lengths that the previous step gave the matching
        /// address, name and company columns, so imported values fit their target columns.
        /// </summary>
        public void UpdateDBVersion388To389()
        {
            //tblImportData
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblImportData ALTER COLUMN StreetName NCHAR VARYING (75) NULL\r\n            ");
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblImportData ALTER COLUMN ApartmentOrSuiteNumber NCHAR VARYING (20) NULL\r\n            ");
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblImportData ALTER COLUMN BuildingNumber NCHAR VARYING (20) NULL\r\n            ");
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblImportData ALTER COLUMN BuildingName NCHAR VARYING (75) NULL\r\n            ");
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblImportData ALTER COLUMN City NCHAR VARYING (50) NULL\r\n            ");
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblImportData ALTER COLUMN ProvinceOrState NCHAR VARYING (50)  NULL\r\n            ");
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblImportData ALTER COLUMN Country NCHAR VARYING (30)  NULL\r\n            ");
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblImportData ALTER COLUMN PrivateSalutation NCHAR VARYING (30)  NULL\r\n            ");
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblImportData ALTER COLUMN CompanyContactFirstName NCHAR VARYING (30) NULL\r\n            ");
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblImportData ALTER COLUMN CompanyContactLastName NCHAR VARYING (30) NULL\r\n            ");
            // CompanyName becomes NOT NULL here too, matching tblCorporate. The step fails if any
            // import row holds a NULL company name.
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblImportData ALTER COLUMN CompanyName NCHAR VARYING (75) NOT NULL\r\n            ");

        }

        /// <summary>
        /// Widens tblLabel.SortField to 255 characters and adds a Deceased flag to tblLabel with a
        /// default of 0.
        /// </summary>
        public void UpdateDBVersion389To390()
        {
            //tblLabel
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblLabel ALTER COLUMN SortField NCHAR VARYING (255) NULL\r\n            ");

            //tblLabel
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblLabel ADD Deceased BIT DEFAULT 0\r\n            ");
            
        }

        /// <summary>
        /// Replaces NULL receipt numbers with 0. It then adds three name/site column pairs for
        /// social networking links to tblSystemDefaults and initialises all six.
        /// </summary>
        public void UpdateDBVersion390To391()
        {
            //tblReceipt
            EaseHelper.ExecuteCommand(" \r\n                Update tblReceipt Set ReceiptNumber =0 where ReceiptNumber is null\r\n            ");     
        
            //tblSystemDefaults
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblSystemDefaults ADD  OrgSocialNetworkingSiteName1 NCHAR VARYING (255) null\r\n            ");
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblSystemDefaults ADD  OrgSocialNetworkingSite1 NCHAR VARYING (255) null\r\n            ");
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblSystemDefaults ADD  OrgSocialNetworkingSiteName2 NCHAR VARYING (255) null\r\n            ");
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblSystemDefaults ADD  OrgSocialNetworkingSite2 NCHAR VARYING (255) null\r\n            ");
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblSystemDefaults ADD  OrgSocialNetworkingSiteName3 NCHAR VARYING (255) null\r\n            ");
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblSystemDefaults ADD  OrgSocialNetworkingSite3 NCHAR VARYING (255) null\r\n            ");
            // Has no WHERE clause, so every row of tblSystemDefaults gets empty strings in all six
            // new columns. The ADDs above must run first, or this statement refers to missing
            // columns.
            EaseHelper.ExecuteCommand(" \r\n                Update tblSystemDefaults Set \r\n                    OrgSocialNetworkingSiteName1 ='', OrgSocialNetworkingSiteName2 ='', OrgSocialNetworkingSiteName3 =''\r\n                    ,OrgSocialNetworkingSite1 ='', OrgSocialNetworkingSite2 ='', OrgSocialNetworkingSite3 =''\r\n            ");     

            
        }

        /// <summary>
        /// Adds TeamRef to tblReceipt as NCHAR VARYING and to tblImportData as VARCHAR, both
        /// nullable and 255 characters long.
        /// </summary>
        public void UpdateDBVersion391To392()
        {
            //tblReceipt
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblReceipt ADD TeamRef NCHAR VARYING (255) NULL\r\n            ");

            //tblImportData
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblImportData ADD  TeamRef VARCHAR (255) NULL\r\n            ");            
        }

        /// <summary>
        /// Adds TeamRef to tblLabel as nullable VARCHAR(255), matching the tblImportData column
        /// added in the previous step.
        /// </summary>
        public void UpdateDBVersion392To393()
        {
            //tblLabel
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblLabel ADD  TeamRef VARCHAR (255) NULL\r\n            ");            
        }

        /// <summary>
        /// Adds EmployerName to receipts and import data. It adds a PDF receipt starting number and
        /// a folder path to tblSystemDefaults, both stored as text, and a PDFReceipt flag with a
        /// default of 0 to both tblYearEndReceipts and tblReceipt.
        /// </summary>
        public void UpdateDBVersion393To394()
        {
            //tblReceipt
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblReceipt ADD EmployerName VARCHAR (255) NULL\r\n            ");

            //tblImportData
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblImportData ADD EmployerName VARCHAR (255) NULL\r\n            ");

            //tblSystemDefaults
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblSystemDefaults ADD  PDFReceiptStartingNo VARCHAR (255) NULL\r\n            ");

            //Folder Path
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblSystemDefaults ADD  PDFReceiptFolderPath VARCHAR (255) NULL\r\n            ");

            //PDFReceipt in tblYearEndReceipts
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblYearEndReceipts ADD  PDFReceipt BIT DEFAULT 0\r\n            ");
            //PDFReceipt in tblReceipt
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblReceipt ADD  PDFReceipt BIT DEFAULT 0\r\n            ");
        }

        /// <summary>
        /// Adds a PDFSent flag to tblReceipt. Because the column is NOT NULL with DEFAULT 0,
        /// existing rows must receive 0 for the ADD to succeed. The other flags in this file are
        /// nullable.
        /// </summary>
        public void UpdateDBVersion394To395()
        {
            //tblReceipt
            EaseHelper.ExecuteCommand("\r\n                ALTER TABLE tblReceipt ADD PDFSent BIT DEFAULT 0 NOT NULL\r\n            ");
        }
        /// <summary>
        /// Adds the PDFReceiptIsDefault option to tblSystemDefaults and sets it to 0.
        /// </summary>
        public void UpdateDBVersion395To396()
        {
            EaseHelper.ExecuteCommand(" \r\n                ALTER TABLE tblSystemDefaults ADD PDFReceiptIsDefault BIT DEFAULT 0 \r\n            ");
            // Sets the new flag to 0 on every existing settings row explicitly instead of relying
            // on the column default. It must run after the ADD on the line above.
            EaseHelper.ExecuteCommand(" \r\n                UPDATE  tblSystemDefaults SET PDFReceiptIsDefault = 0\r\n            ");
        }
        /// <summary>
        /// Adds EmployerName to tblLabel as nullable VARCHAR(255), the same type used for it in
        /// tblReceipt and tblImportData.
        /// </summary>
        public void UpdateDBVersion396To397()
        {
            EaseHelper.ExecuteCommand(" \r\n               ALTER TABLE tblLabel ADD EmployerName VARCHAR (255) NULL\r\n            ");

        }
        #endregion
    }
}
