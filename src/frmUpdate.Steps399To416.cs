/*
 * Moves the database schema from version 3.99 to 4.16. It does this through one public method per
 * version step, and each step sends fixed SQL text through EaseHelper.ExecuteCommand. Several
 * steps touch columns that an earlier step changed: 403To404 makes a column nullable that 399To400
 * made NOT NULL, and 400To401 runs FixNullValues. EaseHelper.ConnectedTo decides what runs. The
 * 3.99 step and the tail of the 4.09 step run only on SQL Server, and the 4.08 step runs only on
 * other connection types. FixNullValues and FixPDFReceiptPrefixBug only touch rows still missing a
 * value, so a second run changes nothing.
 */
using System;
using System.Windows.Forms;
using System.Net.Mail;
using EaseShared;
using System.Data.SqlClient;

namespace EaseUpdate
{
    public partial class frmUpdate : Form
    {
        #region version 3.99  Update
        /// <summary>
        /// Alters column types in two batches. The first makes flag columns BIT NOT NULL. The
        /// second sets tinyint, money and int types, all NOT NULL except tblLabel.ReceiptNumber and
        /// DonationCount, which become int NULL. Both batches pass 500 to ExecuteCommand, where
        /// every other call in this file passes 30.
        /// </summary>
        public void UpdateDBVersion399To400()
        {
            // Any other connection type returns here, so none of the NOT NULL rules below ever
            // reach a non-SQL Server database.
            if (EaseHelper.ConnectedTo != EaseConstants.ConnectionType.SQLServer)
                return;
            // SQL Server refuses ALTER COLUMN ... NOT NULL while any row still holds NULL in that
            // column. This batch therefore needs every listed column already filled: a single
            // tblReceipt row with Void NULL makes that statement fail.
            EaseHelper.ExecuteCommand(@" 
             ALTER TABLE ltbSalutation ALTER COLUMN System BIT NOT NULL 
            ALTER TABLE ltbVolunteerScheduleActivityStatus ALTER COLUMN System BIT NOT NULL 
            ALTER TABLE tblCampaign ALTER COLUMN ReceiptMessage BIT NOT NULL 
            ALTER TABLE tblCampaign ALTER COLUMN PrintDescription BIT NOT NULL 
            ALTER TABLE tblCampaign ALTER COLUMN PrintStartDate BIT NOT NULL 
            ALTER TABLE tblCampaign ALTER COLUMN PrintThankyou BIT NOT NULL 
            ALTER TABLE tblCampaign ALTER COLUMN IsMemberShip BIT NOT NULL 
            ALTER TABLE tblCampaign ALTER COLUMN UseSignatureFile BIT NOT NULL 
            ALTER TABLE tblCampaign ALTER COLUMN CPCharitable BIT NOT NULL 
            ALTER TABLE tblCampaign ALTER COLUMN CPYearlyReceipting BIT NOT NULL 
            ALTER TABLE tblCampaign ALTER COLUMN CPOnGoing BIT NOT NULL 
            ALTER TABLE tblCampaign ALTER COLUMN TicketNumberUnique BIT NOT NULL 
            ALTER TABLE tblCampaignResponse ALTER COLUMN Response BIT NOT NULL 
            ALTER TABLE tblCampaignResponse ALTER COLUMN Reminder BIT NOT NULL 
            ALTER TABLE tblCampaignResponse ALTER COLUMN ReminderResponse BIT NOT NULL 
            ALTER TABLE tblContact ALTER COLUMN AddToExport BIT NOT NULL 
            ALTER TABLE tblContact ALTER COLUMN ShareData BIT NOT NULL 
            ALTER TABLE tblCorporate ALTER COLUMN Volunteer BIT NOT NULL 
            ALTER TABLE tblCorporate ALTER COLUMN ShareData BIT NOT NULL 
            ALTER TABLE tblCorporate ALTER COLUMN OnceAYear BIT NOT NULL 
            ALTER TABLE tblCorporate ALTER COLUMN Newsletter BIT NOT NULL 
            ALTER TABLE tblDonor ALTER COLUMN AddToExport BIT NOT NULL 
            ALTER TABLE tblDonor ALTER COLUMN EReceipt BIT NOT NULL 
            ALTER TABLE tblDonor ALTER COLUMN YearlyReceipting BIT NOT NULL 
            ALTER TABLE tblImportData ALTER COLUMN UpdateAddress BIT NOT NULL 
            ALTER TABLE tblImportData ALTER COLUMN UpdatePhone BIT NOT NULL 
            ALTER TABLE tblImportData ALTER COLUMN UpdateEMail BIT NOT NULL 
            ALTER TABLE tblImportData ALTER COLUMN UpdateName BIT NOT NULL 
            ALTER TABLE tblImportData ALTER COLUMN UpdateContact BIT NOT NULL 
            ALTER TABLE tblImportData ALTER COLUMN Charitable BIT NOT NULL 
            ALTER TABLE tblImportData ALTER COLUMN IsPledge BIT NOT NULL 
            ALTER TABLE tblImportData ALTER COLUMN ImportedDonor BIT NOT NULL 
            ALTER TABLE tblImportData ALTER COLUMN ImportedReceipt BIT NOT NULL 
            ALTER TABLE tblImportData ALTER COLUMN ImportedQualities BIT NOT NULL 
            ALTER TABLE tblReceipt ALTER COLUMN Charitable BIT NOT NULL 
            ALTER TABLE tblReceipt ALTER COLUMN Printed BIT NOT NULL 
            ALTER TABLE tblReceipt ALTER COLUMN Void BIT NOT NULL 
            ALTER TABLE tblReceipt ALTER COLUMN Archived BIT NOT NULL 
            ALTER TABLE tblReceipt ALTER COLUMN Updated BIT NOT NULL 
            ALTER TABLE tblReceipt ALTER COLUMN YearlyReceipting BIT NOT NULL 
            ALTER TABLE tblReceipt ALTER COLUMN InProcess BIT NOT NULL 
            ALTER TABLE tblReceipt ALTER COLUMN EReceipt BIT NOT NULL 
            ALTER TABLE tblReceipt ALTER COLUMN Anonymous BIT NOT NULL 
            ALTER TABLE tblReceipt ALTER COLUMN EmailSent BIT NOT NULL 
            ALTER TABLE tblReceipt ALTER COLUMN Paid BIT NOT NULL 
            ALTER TABLE tblReceipt ALTER COLUMN PDFReceipt BIT NOT NULL 
            ALTER TABLE tblReceipt ALTER COLUMN PDFSent BIT NOT NULL 
            ALTER TABLE tblLabel ALTER COLUMN OnceAYear BIT NOT NULL 
            ALTER TABLE tblLabel ALTER COLUMN ShareData BIT NOT NULL 
            ALTER TABLE tblLabel ALTER COLUMN Newsletter BIT NOT NULL 
            ALTER TABLE tblLabel ALTER COLUMN Charitable BIT NOT NULL 
            ALTER TABLE tblLabel ALTER COLUMN Void BIT NOT NULL 
            ALTER TABLE tblLabel ALTER COLUMN AddToExport BIT NOT NULL 
            ALTER TABLE tblLabel ALTER COLUMN SuppressMail BIT NOT NULL 
            ALTER TABLE tblLabel ALTER COLUMN EReceipt BIT NOT NULL 
            ALTER TABLE tblLabel ALTER COLUMN IsReceiptRequired BIT NOT NULL 
            ALTER TABLE tblLabel ALTER COLUMN Deceased BIT NOT NULL 
            ALTER TABLE tblPledge ALTER COLUMN YearlyReceipting BIT NOT NULL 
            ALTER TABLE tblPledge ALTER COLUMN OnGoing BIT NOT NULL 
            ALTER TABLE tblPledge ALTER COLUMN OngoingCancelled BIT NOT NULL 
            ALTER TABLE tblPledge ALTER COLUMN PLCharitable BIT NOT NULL 
            ALTER TABLE tblPledge ALTER COLUMN EReceipt BIT NOT NULL 
            ALTER TABLE tblPledgeDetails ALTER COLUMN Processed BIT NOT NULL 
            ALTER TABLE tblPledgeDetails ALTER COLUMN Paid BIT NOT NULL 
            ALTER TABLE tblPrivate ALTER COLUMN ShareData BIT NOT NULL 
            ALTER TABLE tblPrivate ALTER COLUMN OnceAYear BIT NOT NULL 
            ALTER TABLE tblPrivate ALTER COLUMN Donor BIT NOT NULL 
            ALTER TABLE tblPrivate ALTER COLUMN Volunteer BIT NOT NULL 
            ALTER TABLE tblPrivate ALTER COLUMN Newsletter BIT NOT NULL 
            ALTER TABLE tblPrivate ALTER COLUMN SuppressMail BIT NOT NULL 
            ALTER TABLE tblPrivate ALTER COLUMN Deceased BIT NOT NULL 
            ALTER TABLE tblSchedule ALTER COLUMN IsCompleted BIT NOT NULL 
            ALTER TABLE tblSystemDefaults ALTER COLUMN Newsletter BIT NOT NULL 
            ALTER TABLE tblSystemDefaults ALTER COLUMN RequireLogin BIT NOT NULL 
            ALTER TABLE tblSystemDefaults ALTER COLUMN ScheduleBell BIT NOT NULL 
            ALTER TABLE tblSystemDefaults ALTER COLUMN EmailServerRequiresAuthentication BIT NOT NULL 
            ALTER TABLE tblSystemDefaults ALTER COLUMN EmailRequiresSSL BIT NOT NULL 
            ALTER TABLE tblSystemDefaults ALTER COLUMN PDFSignatureRequired BIT NOT NULL 
            ALTER TABLE tblSystemDefaults ALTER COLUMN DonotUseSignatureForPrintedReceipts BIT NOT NULL 
            ALTER TABLE tblSystemDefaults ALTER COLUMN DonotUseOrgNameForEReceipts BIT NOT NULL 
            ALTER TABLE tblSystemDefaults ALTER COLUMN PDFReceiptIsDefault BIT NOT NULL 
            ALTER TABLE tblVolunteer ALTER COLUMN IsActive BIT NOT NULL 
            ALTER TABLE tblVolunteerActivity ALTER COLUMN Updated BIT NOT NULL 
            ALTER TABLE tblVolunteerHours ALTER COLUMN Updated BIT NOT NULL 
            ALTER TABLE ltbEmailType ALTER COLUMN System BIT NOT NULL 
            ALTER TABLE tblVolunteerSchedule ALTER COLUMN Posted BIT NOT NULL 
            ALTER TABLE tblYearEndReceipts ALTER COLUMN Charitable BIT NOT NULL 
            ALTER TABLE tblYearEndReceipts ALTER COLUMN EReceipt BIT NOT NULL 
            ALTER TABLE tblYearEndReceipts ALTER COLUMN PDFReceipt BIT NOT NULL 
            ALTER TABLE ltbPaymentMethod ALTER COLUMN System BIT NOT NULL 
            ALTER TABLE ltbPledgeDecline ALTER COLUMN System BIT NOT NULL 
            ", 500);
            // tinyint only holds 0 to 255, so converting Status, LabelCount and the other tinyint
            // columns fails if a stored value lies outside that range, for example a LabelCount of
            // 300.
            EaseHelper.ExecuteCommand(@" 
        	ALTER TABLE tblCampaign ALTER COLUMN DonationCategory tinyint NOT NULL 
            ALTER TABLE tblCorporate ALTER COLUMN Status tinyint NOT NULL 
            ALTER TABLE tblCorporate ALTER COLUMN LabelCount tinyint NOT NULL 
            ALTER TABLE tblReceipt ALTER COLUMN ReceiptRequired tinyint NOT NULL 
            ALTER TABLE tblPledge ALTER COLUMN PledgeCount tinyint NOT NULL 
            ALTER TABLE tblPrivate ALTER COLUMN Status tinyint NOT NULL 
            ALTER TABLE tblPrivate ALTER COLUMN LabelCount tinyint NOT NULL 

	
            ALTER TABLE tblCampaign ALTER COLUMN TicketPrice money NOT NULL 
            ALTER TABLE tblCampaign ALTER COLUMN TicketValue money NOT NULL 
            ALTER TABLE tblCampaignDetails ALTER COLUMN DonationTotal money NOT NULL 
            ALTER TABLE tblCampaignDetails ALTER COLUMN DonationPrivate money NOT NULL 
            ALTER TABLE tblCampaignDetails ALTER COLUMN DonationCorporate money NOT NULL 
            ALTER TABLE tblCampaignDetails ALTER COLUMN DonationPrivateInKind money NOT NULL 
            ALTER TABLE tblCampaignDetails ALTER COLUMN DonationCorporateInKind money NOT NULL 
            ALTER TABLE tblCampaignDetails ALTER COLUMN DonationRegistration money NOT NULL 
            ALTER TABLE tblCampaignDetails ALTER COLUMN DonationPledges money NOT NULL 
            ALTER TABLE tblDonorSummary ALTER COLUMN Total money NOT NULL 
            ALTER TABLE tblDonorSummary ALTER COLUMN TicketSales money NOT NULL 
            ALTER TABLE tblDonorSummary ALTER COLUMN Donations money NOT NULL 
            ALTER TABLE tblDonorSummary ALTER COLUMN Marketing money NOT NULL 
            ALTER TABLE tblDonorSummary ALTER COLUMN Merchandise money NOT NULL 
            ALTER TABLE tblDonorSummary ALTER COLUMN Participation money NOT NULL 
            ALTER TABLE tblExpense ALTER COLUMN Amount money NOT NULL 
            ALTER TABLE tblReceipt ALTER COLUMN Amount money NOT NULL 
            ALTER TABLE tblReceipt ALTER COLUMN RegistrationAmount money NOT NULL 
            ALTER TABLE tblPledge ALTER COLUMN PledgeAmount money NOT NULL 
            ALTER TABLE tblPledgeDetails ALTER COLUMN PledgeDetailAmount money NOT NULL 
            ALTER TABLE tblReceiptDetails ALTER COLUMN Amount money NOT NULL 

	        
            ALTER TABLE tblCampaign ALTER COLUMN MailCount int NOT NULL 
            ALTER TABLE tblCampaign ALTER COLUMN ReminderCount int NOT NULL 
            ALTER TABLE tblCampaign ALTER COLUMN Contribution10 int NOT NULL 
            ALTER TABLE tblCampaign ALTER COLUMN Contribution25 int NOT NULL 
            ALTER TABLE tblCampaign ALTER COLUMN Contribution50 int NOT NULL 
            ALTER TABLE tblCampaign ALTER COLUMN Contribution100 int NOT NULL 
            ALTER TABLE tblCampaign ALTER COLUMN Contribution250 int NOT NULL 
            ALTER TABLE tblCampaign ALTER COLUMN Contribution500 int NOT NULL 
            ALTER TABLE tblCampaign ALTER COLUMN Contribution1K int NOT NULL 
            ALTER TABLE tblCampaign ALTER COLUMN Contribution5K int NOT NULL 
            ALTER TABLE tblCampaign ALTER COLUMN Contribution10K int NOT NULL 
            ALTER TABLE tblCampaign ALTER COLUMN Contribution25K int NOT NULL 
            ALTER TABLE tblCampaign ALTER COLUMN Contribution50K int NOT NULL 
            ALTER TABLE tblCampaign ALTER COLUMN Contribution100K int NOT NULL 
            ALTER TABLE tblCampaign ALTER COLUMN Contribution100P int NOT NULL 
            ALTER TABLE tblDonorSummary ALTER COLUMN DonationCount int NOT NULL 
            ALTER TABLE tblReceipt ALTER COLUMN DonorId int NOT NULL 
            ALTER TABLE tblReceipt ALTER COLUMN ReceiptNumber int NOT NULL 
            ALTER TABLE tblLabel ALTER COLUMN ReceiptNumber int  NULL 
            ALTER TABLE tblLabel ALTER COLUMN DonationCount int  NULL 
            ALTER TABLE tblSystemDefaults ALTER COLUMN EmailServerPort int NOT NULL 
            ALTER TABLE tblVolunteerHours ALTER COLUMN VolunteerCount int NOT NULL 
            ALTER TABLE tblVolunteerSchedule ALTER COLUMN VolunteerCount int NOT NULL 

           ", 500);
        }
        /// <summary>
        /// Turns NULL into 0 in twenty numeric columns, with one UPDATE per column. Each UPDATE
        /// only touches rows where that column is NULL, so running the method again updates
        /// nothing. It has no connection-type check, and UpdateDBVersion400To401 calls it.
        /// </summary>
        public void FixNullValues()
        {
            EaseHelper.ExecuteCommand(@"     UPDATE tblCampaign SET Contribution10= 0 WHERE Contribution10 Is Null ", 30);
            EaseHelper.ExecuteCommand(@"     UPDATE tblCampaign SET Contribution25= 0 WHERE Contribution25 Is Null", 30);
            EaseHelper.ExecuteCommand(@"     UPDATE tblCampaign SET Contribution50= 0 WHERE Contribution50 Is Null", 30);
            EaseHelper.ExecuteCommand(@"     UPDATE tblCampaign SET Contribution100= 0 WHERE Contribution100 Is Null", 30);
            EaseHelper.ExecuteCommand(@"     UPDATE tblCampaign SET Contribution250= 0 WHERE Contribution250 Is Null", 30);
            EaseHelper.ExecuteCommand(@"     UPDATE tblCampaign SET Contribution500= 0 WHERE Contribution500 Is Null", 30);
            EaseHelper.ExecuteCommand(@"     UPDATE tblCampaign SET Contribution1K= 0 WHERE Contribution1K Is Null", 30);
            EaseHelper.ExecuteCommand(@"     UPDATE tblCampaign SET Contribution5K= 0 WHERE Contribution5K Is Null", 30);
            EaseHelper.ExecuteCommand(@"     UPDATE tblCampaign SET Contribution10K= 0 WHERE Contribution10K Is Null", 30);
            EaseHelper.ExecuteCommand(@"     UPDATE tblCampaign SET Contribution25K= 0 WHERE Contribution25K Is Null", 30);
            EaseHelper.ExecuteCommand(@"     UPDATE tblCampaign SET Contribution50K= 0 WHERE Contribution50K is Null", 30);
            EaseHelper.ExecuteCommand(@"     UPDATE tblCampaign SET Contribution100K= 0 WHERE Contribution100K Is Null", 30);
            EaseHelper.ExecuteCommand(@"     UPDATE tblCampaign SET Contribution100P= 0 WHERE Contribution100P Is Null", 30);
            EaseHelper.ExecuteCommand(@"     UPDATE tblReceipt SET ReceiptNumber = 0 WHERE ReceiptNumber  Is Null", 30);
            EaseHelper.ExecuteCommand(@"     UPDATE tblVolunteerHours SET VolunteerCount = 0 WHERE VolunteerCount  Is Null", 30);
            EaseHelper.ExecuteCommand(@"     UPDATE tblVolunteerSchedule SET VolunteerCount = 0 WHERE VolunteerCount  Is Null", 30);
            EaseHelper.ExecuteCommand(@"     UPDATE tblDonorSummary SET DonationCount = 0 WHERE DonationCount  Is Null", 30);
            // tblLabel.ReceiptNumber and DonationCount stay nullable after the 3.99 step, but
            // NULLs in them are still replaced with 0 here.
            EaseHelper.ExecuteCommand(@"     UPDATE tblLabel SET ReceiptNumber = 0 WHERE ReceiptNumber  Is Null", 30);
            EaseHelper.ExecuteCommand(@"     UPDATE tblLabel SET DonationCount = 0 WHERE DonationCount  Is Null", 30);
            // PledgeCount becomes nullable again in UpdateDBVersion403To404, so rows written after
            // that can hold NULL once more; a later call clears them again.
            EaseHelper.ExecuteCommand(@"     update tblPledge set PledgeCount=0 where PledgeCount is null", 30);
        }
        #endregion
        #region   version 4.01 Update
        public void UpdateDBVersion400To401()
        {
            // The empty catch discards any exception from adding CVVCode, such as SQL Server's
            // error when the column already exists. It discards every other exception type as
            // well, and FixNullValues below runs in all cases.
            try
            {
                EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblPledge ADD  CVVCode VARCHAR (50) NULL
            ", 30);
            }
            catch
            {
            }
            // Runs whether or not the ALTER above succeeded.
            FixNullValues();
        }
        #endregion

        #region version 4.02 Update
        /// <summary>
        /// Unlike the 4.01 step, this ALTER has no try/catch around it, so anything ExecuteCommand
        /// throws reaches the caller.
        /// </summary>
        public void UpdateDBVersion401To402()
        {
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblImportData ADD  CVVCode VARCHAR (50) NULL
            ", 30);
        }
        #endregion
        #region version 4.03 Update
        public void UpdateDBVersion402To403()
        {
            // NCHAR VARYING is the standard-SQL spelling of nvarchar. The column becomes Unicode
            // text of up to 255 characters that accepts NULL, and any stored value longer than
            // that makes the ALTER fail.
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblPledge ALTER COLUMN PledgeNotes NCHAR VARYING (255) NULL
            ", 30);
        }
        #endregion
        #region version 4.04 Update
        public void UpdateDBVersion403To404()
        {
            // Makes PledgeCount nullable again, undoing the NOT NULL that UpdateDBVersion399To400
            // set on SQL Server; the tinyint range stays.
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblPledge ALTER COLUMN PledgeCount tinyint NULL 
            ", 30);
        }
        #endregion
        #region version 4.05 Update
        public void UpdateDBVersion404To405()
        {
            // Without WITH VALUES, SQL Server applies DEFAULT 0 only to rows inserted later. Rows
            // already in tblCampaign get NULL in IsRecognized.
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblCampaign ADD IsRecognized BIT DEFAULT 0
            ", 30);
        }
        #endregion
        #region version 4.06 Update
        public void UpdateDBVersion405To406()
        {
            // FixSystemDefaultsTableAddProcessingMessageField runs first. The statements after it
            // turn name and title fields into nullable Unicode of fixed lengths. Any existing
            // value longer than its new limit makes that statement fail, for example a
            // 70-character contact title against the limit of 60.
            FixSystemDefaultsTableAddProcessingMessageField();
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblPrivate ALTER COLUMN FirstName NCHAR VARYING (50) NULL
            ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblPrivate ALTER COLUMN LastName NCHAR VARYING (50) NULL
            ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblContact ALTER COLUMN FirstName NCHAR VARYING (50) NULL
            ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblContact ALTER COLUMN LastName NCHAR VARYING (50) NULL
            ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblContact ALTER COLUMN Title NCHAR VARYING (60) NULL
            ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblLabel ALTER COLUMN FirstName NCHAR VARYING (255) NULL
            ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblLabel ALTER COLUMN LastName NCHAR VARYING (255) NULL
            ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblLabel ALTER COLUMN Title NCHAR VARYING (255) NULL
            ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblImportData ALTER COLUMN CompanyContactTitle NCHAR VARYING (60) NULL
            ", 30);
        }
        #endregion
        #region version 4.07 Update
        public void UpdateDBVersion406To407()
        {
            // tinyint gives Age a range of 0 to 255.
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblLabel ADD Age tinyint NULL 
            ", 30);
        }
        #endregion
        #region version 4.08 Update
        public void UpdateDBVersion407To408()
        {
            if (EaseHelper.ConnectedTo == EaseConstants.ConnectionType.SQLServer)
                return;
            // ALTER DATABASE PASSWORD is not SQL Server syntax, which is why this step skips SQL
            // Server. Both values are placed inside square brackets so that each is read as a
            // single token: the current password, then the old one it replaces.
            EaseHelper.ExecuteCommand(string.Format(@"ALTER DATABASE PASSWORD [{0}] [{1}] ", EasePassword(), EasePassword_old()), 30);
        }
        #endregion
        #region version 4.09 Update
        public void UpdateDBVersion408To409()
        {
            // The three BIT columns in this step use DEFAULT 0 without WITH VALUES, so on SQL
            // Server existing rows hold NULL in them. The block at the end backfills
            // ScheduleOnlinePayments and IsOnlineRecord; IsManuallyCreated is never backfilled
            // here.
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblPledge ADD CustomerToken NCHAR VARYING (255) NULL
            ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblPledge ADD IsOnlineRecord BIT DEFAULT 0
            ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblPledgeDetails ADD IsManuallyCreated BIT DEFAULT 0
            ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblPledgeDetails ADD ConfirmationOfPayment NCHAR VARYING (255) NULL
            ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblSystemDefaults ADD ScheduleOnlinePayments BIT DEFAULT 0
            ", 30);
            // Drops 33 tblSystemDefaults columns, one call each. SQL Server reports an error when
            // dropping a column that does not exist.
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblSystemDefaults DROP COLUMN TDOriginatorCode
            ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblSystemDefaults DROP COLUMN TDOriginatorName
            ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblSystemDefaults DROP COLUMN TDVISMerchantNumber
            ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblSystemDefaults DROP COLUMN TDMSTMerchantNumber
            ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblSystemDefaults DROP COLUMN TDAMXMerchantNumber
            ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblSystemDefaults DROP COLUMN TDBankNumber
            ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblSystemDefaults DROP COLUMN TDTransitNumber
            ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblSystemDefaults DROP COLUMN TDAccountNumber
            ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblSystemDefaults DROP COLUMN ScotiaCustomerNumber
            ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblSystemDefaults DROP COLUMN ScotiaDataCentre
            ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblSystemDefaults DROP COLUMN ScotiaCustomerLongName
            ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblSystemDefaults DROP COLUMN ScotiaCustomerShortName
            ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblSystemDefaults DROP COLUMN ScotiaCustomerTransitNo
            ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblSystemDefaults DROP COLUMN ScotiaCustomerAccountNo
            ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblSystemDefaults DROP COLUMN ScotiaEFTSundryInfo
            ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblSystemDefaults DROP COLUMN SCOTIAVISAOriginatorID
            ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblSystemDefaults DROP COLUMN SCOTIAVISADataCentreCode
            ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblSystemDefaults DROP COLUMN SCOTIAVISAMerchantNumber
            ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblSystemDefaults DROP COLUMN SCOTIAVISAMerchantName
            ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblSystemDefaults DROP COLUMN SCOTIAVISAMerchantCity
            ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblSystemDefaults DROP COLUMN SCOTIAVISAMerchantProvince
            ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblSystemDefaults DROP COLUMN CIBCReceivingDataCenter
            ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblSystemDefaults DROP COLUMN CIBCTransactionType
            ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblSystemDefaults DROP COLUMN CIBCSenderID
            ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblSystemDefaults DROP COLUMN RBCClientNumber
            ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblSystemDefaults DROP COLUMN RBCClientLongName
            ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblSystemDefaults DROP COLUMN RBCClientShortName
            ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblSystemDefaults DROP COLUMN RBCCurrency
            ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblSystemDefaults DROP COLUMN RBCDestinationCountry
            ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblSystemDefaults DROP COLUMN RBCClientHeader
            ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblSystemDefaults DROP COLUMN CIBCEFTOriginatorCode
            ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblSystemDefaults DROP COLUMN CIBCEFTOriginatorName
            ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblSystemDefaults DROP COLUMN CIBCEFTBankAccount
            ", 30);

            // Runs only on SQL Server, the reverse of the guard in UpdateDBVersion407To408. Each
            // UPDATE comes before its ALTER ... NOT NULL, because SQL Server refuses to make a
            // column NOT NULL while any row holds NULL there.
            if (EaseHelper.ConnectedTo == EaseConstants.ConnectionType.SQLServer)
            {
                EaseHelper.ExecuteCommand(@" 
                    UPDATE tblReceipt SET EReceipt = 0 WHERE EReceipt IS NULL
                ", 30);
                // After this, an insert into tblReceipt that leaves EReceipt NULL is rejected.
                EaseHelper.ExecuteCommand(@"
                    ALTER TABLE tblReceipt ALTER COLUMN EReceipt BIT NOT NULL
                ", 30);
                // There is no WHERE clause, so every tblSystemDefaults row gets 0, replacing the
                // NULL that the ADD left in existing rows.
                EaseHelper.ExecuteCommand(@" 
                    UPDATE tblSystemDefaults SET ScheduleOnlinePayments = 0 
                ", 30);
                EaseHelper.ExecuteCommand(@" 
                    UPDATE tblPledge set IsOnlineRecord = 0 WHERE IsOnlineRecord is null
                ", 30);
                EaseHelper.ExecuteCommand(@" 
                     ALTER TABLE tblPledge ALTER COLUMN IsOnlineRecord BIT NOT NULL
                ", 30);
            }

        }
        #endregion
        #region version 4.10 Update
        public void UpdateDBVersion409To410()
        {
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblPledge ADD EFTAccountType NCHAR VARYING (50) NULL
            ", 30);
            // There is no WHERE clause, so every existing pledge gets an empty string instead of
            // the NULL the ADD left. Rows inserted later can still be NULL, since the column
            // allows it.
            EaseHelper.ExecuteCommand(@" 
               Update tblPledge Set EFTAccountType =''
                ", 30);
        }
        #endregion
        #region version 4.11 Update
        public void UpdateDBVersion410To411()
        {
            // Repeats the IsOnlineRecord backfill of the 4.09 step without the SQL Server check,
            // so it also covers other connection types, where that step left existing rows NULL.
            EaseHelper.ExecuteCommand(@" 
                 Update tblPledge set IsOnlineRecord = 0 where IsOnlineRecord is null
                ", 30);
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblSystemDefaults ADD  PDFReceiptNonCharitableStartingNo VARCHAR (255) NULL
            ", 30);
            // Same statement as in UpdateDBVersion405To406; running it again leaves the column as
            // it was.
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblLabel ALTER COLUMN LastName NCHAR VARYING (255) NULL
            ", 30);
            // NCHAR VARYING (1) holds a single Unicode character, enough for the 'P' written
            // below.
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblReceipt ADD  ReceiptNumberPrefix NCHAR VARYING (1) NULL
            ", 30);
            // PDFReceipt<>0 selects rows whose flag is set. Rows with 0 or NULL there keep a NULL
            // prefix, because NULL<>0 is not true.
            EaseHelper.ExecuteCommand(@" 
               Update tblReceipt Set ReceiptNumberPrefix ='P' WHERE PDFReceipt<>0
                ", 30);
            // Every tblSystemDefaults row gets 1. The column is VARCHAR, so the number is stored
            // as the text '1'.
            EaseHelper.ExecuteCommand(@" 
               Update tblSystemDefaults Set PDFReceiptNonCharitableStartingNo =1
                ", 30);
        }
        /// <summary>
        /// The one-off repair that runUtility selects. It gives the 'P' prefix of
        /// UpdateDBVersion410To411 to PDF receipts that still have none, and leaves every other
        /// receipt as it is.
        /// </summary>
        public void FixPDFReceiptPrefixBug()
        {
            // Because of the IS NULL test, rows that already have a prefix keep it, and a second
            // run updates no rows.
            EaseHelper.ExecuteCommand(@" 
               Update tblReceipt Set ReceiptNumberPrefix ='P' WHERE PDFReceipt<>0 AND ReceiptNumberPrefix IS NULL
                ", 30);
        }
        #endregion
        #region version 4.12 Update
        public void UpdateDBVersion411To412()
        {
            EaseHelper.ExecuteCommand(@" 
                ALTER TABLE tblLabel ADD ReceiptType NCHAR VARYING (50) NULL
            ", 30);
        }
        #endregion
        #region version 4.13 Update
        /// <summary>
        /// Calling this step, or any of the three after it, sends nothing to the database.
        /// </summary>
        public void UpdateDBVersion412To413()
        {
            // This version changes no schema.
        }
        #endregion
        #region version 4.14 Update
        public void UpdateDBVersion413To414()
        {
            // This version changes no schema.
        }
        #endregion
        #region version 4.15 Update
        public void UpdateDBVersion414To415()
        {
            // This version changes no schema.
        }
        #endregion
        #region version 4.16 Update
        public void UpdateDBVersion415To416()
        {
            // This version changes no schema.
        }
        #endregion
    }
}
