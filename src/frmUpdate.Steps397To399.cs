/*
 * Replaces NULL values with fixed defaults across many tables, split into two database upgrade
 * steps, one per provider. Both methods read EaseHelper.ConnectedTo and return early unless it
 * names their own provider. Otherwise each hands the same constant batch, sNullDefaultsCmd, to
 * EaseHelper.ExecuteCommand with a second argument of 30. The SQL Server step and the MySQL step
 * exclude each other, so calling them in order sends the batch once for either provider and not at
 * all for any other connection type. Besides that constant, the two share only the connection
 * setting; if it changed between the calls, the batch could run twice or not at all.
 */
using System;
using System.Windows.Forms;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Data.OleDb;
using System.Data.SqlClient;

using EaseShared;
using EaseCommon;
namespace EaseUpdate
{
    public partial class frmUpdate : Form
    {
        #region "UpdateDatabase_Support"
        /// <summary>
        /// Fills NULL columns with the same defaults as UpdateDBVersion398To399, on SQL Server
        /// connections only, so that UpdateDBVersion399To400 can make those columns NOT NULL. Any
        /// other provider returns before anything runs.
        /// </summary>
        public void UpdateDBVersion397To398()
        {
            // The provider is read on each call, so the outcome depends on the connection in place
            // when this step runs. For example, with ConnectedTo set to MySql this returns here,
            // and the batch is sent later by UpdateDBVersion398To399; with SQLServer it falls
            // through to the command. Nothing marks the skip, no flag and no exception, so a
            // caller cannot tell from this method whether any row was changed.
            if (EaseHelper.ConnectedTo != EaseConstants.ConnectionType.SQLServer)
                return;
            // Sends the whole text as one command, with the statements separated by semicolons,
            // which SQL Server accepts inside a single batch. Nearly every default is 0, but two
            // are 1: tblContact.ShareData and tblVolunteer.IsActive. ShareData on tblCorporate,
            // tblPrivate and tblLabel gets 0. So a contact row with a NULL ShareData ends at 1,
            // while a corporate row with a NULL ShareData ends at 0. Changing a default in the
            // constant also changes it for the MySQL step, because both steps read the same text.
            EaseShared.EaseHelper.ExecuteCommand(sNullDefaultsCmd, 30);
        }

        /// <summary>
        /// Runs the NULL-default batch on MySQL connections. On a SQL Server connection it does
        /// nothing, leaving that provider to UpdateDBVersion397To398, and on any other connection
        /// type neither step changes anything. When both steps are called in sequence, each
        /// provider gets the batch from exactly one of them. The method returns nothing and ignores
        /// whatever ExecuteCommand reports, so a caller learns neither how many rows changed nor
        /// whether the batch ran at all.
        /// </summary>
        public void UpdateDBVersion398To399()
        {
            // MySQL update: create defaults for NULL values in next version
            if (EaseHelper.ConnectedTo != EaseConstants.ConnectionType.MySql) // run only for mysql, MsSql was run in version 3.0.9.7
                return;
            // Every statement changes only rows whose column IS NULL, so rows that already hold a
            // value are never overwritten, and running the method a second time is harmless. For
            // example, if tblReceipt has 3 rows with a NULL Printed value, the first run sets
            // those 3 rows to 0 and a later run matches 0 rows. Keep that guard on any statement
            // added here, or a rerun would reset real data.
            // The whole list goes out in a single call, and the same 30 is passed however many
            // statements the list holds. If the list grows, check that argument along with it.
            EaseShared.EaseHelper.ExecuteCommand(sNullDefaultsCmd, 30);

        }

        // The defaults for NULL values, sent as one batch by UpdateDBVersion397To398 on SQL Server
        // and by UpdateDBVersion398To399 on MySQL. MySQL needs the semicolon after each statement.
        private const string sNullDefaultsCmd = @" 
                    UPDATE ltbSalutation  SET System=0 WHERE System IS NULL;
	                UPDATE ltbVolunteerScheduleActivityStatus  SET System=0 WHERE System IS NULL;
	                UPDATE tblCampaign  SET MailCount=0 WHERE MailCount IS NULL;
	                UPDATE tblCampaign  SET ReminderCount=0 WHERE ReminderCount IS NULL;
	                UPDATE tblCampaign  SET DonationCategory=0 WHERE DonationCategory IS NULL;
	                UPDATE tblCampaign  SET TicketPrice=0 WHERE TicketPrice IS NULL;
	                UPDATE tblCampaign  SET TicketValue=0 WHERE TicketValue IS NULL;
	                UPDATE tblCampaign  SET ReceiptMessage=0 WHERE ReceiptMessage IS NULL;
	                UPDATE tblCampaign  SET PrintDescription=0 WHERE PrintDescription IS NULL;
	                UPDATE tblCampaign  SET PrintStartDate=0 WHERE PrintStartDate IS NULL;
	                UPDATE tblCampaign  SET PrintThankyou=0 WHERE PrintThankyou IS NULL;
	                UPDATE tblCampaign  SET Contribution10=0 WHERE Contribution10 IS NULL;
	                UPDATE tblCampaign  SET Contribution25=0 WHERE Contribution25 IS NULL;
	                UPDATE tblCampaign  SET Contribution50=0 WHERE Contribution50 IS NULL;
	                UPDATE tblCampaign  SET Contribution100=0 WHERE Contribution100 IS NULL;
	                UPDATE tblCampaign  SET Contribution250=0 WHERE Contribution250 IS NULL;
	                UPDATE tblCampaign  SET Contribution500=0 WHERE Contribution500 IS NULL;
	                UPDATE tblCampaign  SET Contribution1K=0 WHERE Contribution1K IS NULL;
	                UPDATE tblCampaign  SET Contribution5K=0 WHERE Contribution5K IS NULL;
	                UPDATE tblCampaign  SET Contribution10K=0 WHERE Contribution10K IS NULL;
	                UPDATE tblCampaign  SET Contribution25K=0 WHERE Contribution25K IS NULL;
	                UPDATE tblCampaign  SET Contribution50K=0 WHERE Contribution50K IS NULL;
	                UPDATE tblCampaign  SET Contribution100K=0 WHERE Contribution100K IS NULL;
	                UPDATE tblCampaign  SET Contribution100P=0 WHERE Contribution100P IS NULL;
	                UPDATE tblCampaign  SET IsMemberShip=0 WHERE IsMemberShip IS NULL;
	                UPDATE tblCampaign  SET UseSignatureFile=0 WHERE UseSignatureFile IS NULL;
	                UPDATE tblCampaign  SET CPCharitable=0 WHERE CPCharitable IS NULL;
	                UPDATE tblCampaign  SET CPYearlyReceipting=0 WHERE CPYearlyReceipting IS NULL;
	                UPDATE tblCampaign  SET CPOnGoing=0 WHERE CPOnGoing IS NULL;
	                UPDATE tblCampaign  SET TicketNumberUnique=0 WHERE TicketNumberUnique IS NULL;
	                UPDATE tblCampaignDetails  SET DonationTotal=0 WHERE DonationTotal IS NULL;
	                UPDATE tblCampaignDetails  SET DonationPrivate=0 WHERE DonationPrivate IS NULL;
	                UPDATE tblCampaignDetails  SET DonationCorporate=0 WHERE DonationCorporate IS NULL;
	                UPDATE tblCampaignDetails  SET DonationPrivateInKind=0 WHERE DonationPrivateInKind IS NULL;
	                UPDATE tblCampaignDetails  SET DonationCorporateInKind=0 WHERE DonationCorporateInKind IS NULL;
	                UPDATE tblCampaignDetails  SET DonationRegistration=0 WHERE DonationRegistration IS NULL;
	                UPDATE tblCampaignDetails  SET DonationPledges=0 WHERE DonationPledges IS NULL;
	                UPDATE tblCampaignResponse  SET Response=0 WHERE Response IS NULL;
	                UPDATE tblCampaignResponse  SET Reminder=0 WHERE Reminder IS NULL;
	                UPDATE tblCampaignResponse  SET ReminderResponse=0 WHERE ReminderResponse IS NULL;
	                UPDATE tblContact  SET DonorId=0 WHERE DonorId IS NULL;
	                UPDATE tblContact  SET PrimaryAddressID=0 WHERE PrimaryAddressID IS NULL;
	                UPDATE tblContact  SET MailingAddressID=0 WHERE MailingAddressID IS NULL;
	                UPDATE tblContact  SET AddToExport=0 WHERE AddToExport IS NULL;
	                UPDATE tblContact  SET ShareData=1 WHERE ShareData IS NULL;
	                UPDATE tblCorporate  SET Status=0 WHERE Status IS NULL;
	                UPDATE tblCorporate  SET Volunteer=0 WHERE Volunteer IS NULL;
	                UPDATE tblCorporate  SET ShareData=0 WHERE ShareData IS NULL;
	                UPDATE tblCorporate  SET OnceAYear=0 WHERE OnceAYear IS NULL;
	                UPDATE tblCorporate  SET Newsletter=0 WHERE Newsletter IS NULL;
	                UPDATE tblCorporate  SET LabelCount=0 WHERE LabelCount IS NULL;
	                UPDATE tblDonor  SET AddToExport=0 WHERE AddToExport IS NULL;
	                UPDATE tblDonor  SET EReceipt=0 WHERE EReceipt IS NULL;
	                UPDATE tblDonor  SET YearlyReceipting=0 WHERE YearlyReceipting IS NULL;
	                UPDATE tblDonorSummary  SET Total=0 WHERE Total IS NULL;
	                UPDATE tblDonorSummary  SET TicketSales=0 WHERE TicketSales IS NULL;
	                UPDATE tblDonorSummary  SET Donations=0 WHERE Donations IS NULL;
	                UPDATE tblDonorSummary  SET Marketing=0 WHERE Marketing IS NULL;
	                UPDATE tblDonorSummary  SET Merchandise=0 WHERE Merchandise IS NULL;
	                UPDATE tblDonorSummary  SET Participation=0 WHERE Participation IS NULL;
	                UPDATE tblDonorSummary  SET DonationCount=0 WHERE DonationCount IS NULL;
	                UPDATE tblExpense  SET Amount=0 WHERE Amount IS NULL;
	                UPDATE tblImportData  SET UpdateAddress=0 WHERE UpdateAddress IS NULL;
	                UPDATE tblImportData  SET UpdatePhone=0 WHERE UpdatePhone IS NULL;
	                UPDATE tblImportData  SET UpdateEMail=0 WHERE UpdateEMail IS NULL;
	                UPDATE tblImportData  SET UpdateName=0 WHERE UpdateName IS NULL;
	                UPDATE tblImportData  SET UpdateContact=0 WHERE UpdateContact IS NULL;
	                UPDATE tblImportData  SET Charitable=0 WHERE Charitable IS NULL;
	                UPDATE tblImportData  SET IsPledge=0 WHERE IsPledge IS NULL;
	                UPDATE tblImportData  SET ImportedDonor=0 WHERE ImportedDonor IS NULL;
	                UPDATE tblImportData  SET ImportedReceipt=0 WHERE ImportedReceipt IS NULL;
	                UPDATE tblImportData  SET ImportedQualities=0 WHERE ImportedQualities IS NULL;
	                UPDATE tblReceipt  SET CampaignID=0 WHERE CampaignID IS NULL;
	                UPDATE tblReceipt  SET DonorId=0 WHERE DonorId IS NULL;
	                UPDATE tblReceipt  SET ReceiptNumber=0 WHERE ReceiptNumber IS NULL;
	                UPDATE tblReceipt  SET Amount=0 WHERE Amount IS NULL;
	                UPDATE tblReceipt  SET RegistrationAmount=0 WHERE RegistrationAmount IS NULL;
	                UPDATE tblReceipt  SET ReceiptRequired=0 WHERE ReceiptRequired IS NULL;
	                UPDATE tblReceipt  SET Charitable=0 WHERE Charitable IS NULL;
	                UPDATE tblReceipt  SET Printed=0 WHERE Printed IS NULL;
	                UPDATE tblReceipt  SET Void=0 WHERE Void IS NULL;
	                UPDATE tblReceipt  SET Archived=0 WHERE Archived IS NULL;
	                UPDATE tblReceipt  SET Updated=0 WHERE Updated IS NULL;
	                UPDATE tblReceipt  SET YearlyReceipting=0 WHERE YearlyReceipting IS NULL;
	                UPDATE tblReceipt  SET BatchNumber=0 WHERE BatchNumber IS NULL;
	                UPDATE tblReceipt  SET InProcess=0 WHERE InProcess IS NULL;
	                UPDATE tblReceipt  SET EReceipt=0 WHERE EReceipt IS NULL;
	                UPDATE tblReceipt  SET Anonymous=0 WHERE Anonymous IS NULL;
	                UPDATE tblReceipt  SET EmailSent=0 WHERE EmailSent IS NULL;
	                UPDATE tblReceipt  SET Paid=0 WHERE Paid IS NULL;
	                UPDATE tblReceipt  SET PDFReceipt=0 WHERE PDFReceipt IS NULL;
	                UPDATE tblReceipt  SET PDFSent=0 WHERE PDFSent IS NULL;
	                UPDATE tblLabel  SET DonorID=0 WHERE DonorID IS NULL;
	                UPDATE tblLabel  SET OnceAYear=0 WHERE OnceAYear IS NULL;
	                UPDATE tblLabel  SET ShareData=0 WHERE ShareData IS NULL;
	                UPDATE tblLabel  SET Newsletter=0 WHERE Newsletter IS NULL;
	                UPDATE tblLabel  SET ReceiptNumber=0 WHERE ReceiptNumber IS NULL;
	                UPDATE tblLabel  SET CampaignID=0 WHERE CampaignID IS NULL;
	                UPDATE tblLabel  SET Charitable=0 WHERE Charitable IS NULL;
	                UPDATE tblLabel  SET Void=0 WHERE Void IS NULL;
	                UPDATE tblLabel  SET AddToExport=0 WHERE AddToExport IS NULL;
	                UPDATE tblLabel  SET SuppressMail=0 WHERE SuppressMail IS NULL;
	                UPDATE tblLabel  SET DonationCount=0 WHERE DonationCount IS NULL;
	                UPDATE tblLabel  SET EReceipt=0 WHERE EReceipt IS NULL;
	                UPDATE tblLabel  SET IsReceiptRequired=0 WHERE IsReceiptRequired IS NULL;
	                UPDATE tblLabel  SET Deceased=0 WHERE Deceased IS NULL;
	                UPDATE tblPledge  SET DonorID=0 WHERE DonorID IS NULL;
	                UPDATE tblPledge  SET PledgeAmount=0 WHERE PledgeAmount IS NULL;
	                UPDATE tblPledge  SET PledgeCount=0 WHERE PledgeCount IS NULL;
	                UPDATE tblPledge  SET PaymentMethod=0 WHERE PaymentMethod IS NULL;
	                UPDATE tblPledge  SET YearlyReceipting=0 WHERE YearlyReceipting IS NULL;
	                UPDATE tblPledge  SET OnGoing=0 WHERE OnGoing IS NULL;
	                UPDATE tblPledge  SET OngoingCancelled=0 WHERE OngoingCancelled IS NULL;
	                UPDATE tblPledge  SET PLCharitable=0 WHERE PLCharitable IS NULL;
	                UPDATE tblPledge  SET EReceipt=0 WHERE EReceipt IS NULL;
	                UPDATE tblPledgeDetails  SET PledgeID=0 WHERE PledgeID IS NULL;
	                UPDATE tblPledgeDetails  SET PledgeDetailAmount=0 WHERE PledgeDetailAmount IS NULL;
	                UPDATE tblPledgeDetails  SET Processed=0 WHERE Processed IS NULL;
	                UPDATE tblPledgeDetails  SET Paid=0 WHERE Paid IS NULL;
	                UPDATE tblPrivate  SET Status=0 WHERE Status IS NULL;
	                UPDATE tblPrivate  SET ShareData=0 WHERE ShareData IS NULL;
	                UPDATE tblPrivate  SET OnceAYear=0 WHERE OnceAYear IS NULL;
	                UPDATE tblPrivate  SET Donor=0 WHERE Donor IS NULL;
	                UPDATE tblPrivate  SET Volunteer=0 WHERE Volunteer IS NULL;
	                UPDATE tblPrivate  SET Newsletter=0 WHERE Newsletter IS NULL;
	                UPDATE tblPrivate  SET SuppressMail=0 WHERE SuppressMail IS NULL;
	                UPDATE tblPrivate  SET LabelCount=0 WHERE LabelCount IS NULL;
	                UPDATE tblPrivate  SET Deceased=0 WHERE Deceased IS NULL;
	                UPDATE tblReceiptDetails  SET ReceiptID=0 WHERE ReceiptID IS NULL;
	                UPDATE tblReceiptDetails  SET BreakoutID=0 WHERE BreakoutID IS NULL;
	                UPDATE tblReceiptDetails  SET Amount=0 WHERE Amount IS NULL;
	                UPDATE tblRelationship  SET RelationIDFrom=0 WHERE RelationIDFrom IS NULL;
	                UPDATE tblRelationship  SET RelationIDTo=0 WHERE RelationIDTo IS NULL;
	                UPDATE tblSchedule  SET Reminded=0 WHERE Reminded IS NULL;
	                UPDATE tblSchedule  SET IsCompleted=0 WHERE IsCompleted IS NULL;
	                UPDATE tblSystemDefaults  SET Newsletter=0 WHERE Newsletter IS NULL;
	                UPDATE tblSystemDefaults  SET RequireLogin=0 WHERE RequireLogin IS NULL;
	                UPDATE tblSystemDefaults  SET ScheduleBell=0 WHERE ScheduleBell IS NULL;
	                UPDATE tblSystemDefaults  SET EmailServerPort=0 WHERE EmailServerPort IS NULL;
	                UPDATE tblSystemDefaults  SET EmailServerRequiresAuthentication=0 WHERE EmailServerRequiresAuthentication IS NULL;
	                UPDATE tblSystemDefaults  SET EmailRequiresSSL=0 WHERE EmailRequiresSSL IS NULL;
	                UPDATE tblSystemDefaults  SET PDFSignatureRequired=0 WHERE PDFSignatureRequired IS NULL;
	                UPDATE tblSystemDefaults  SET DonotUseSignatureForPrintedReceipts=0 WHERE DonotUseSignatureForPrintedReceipts IS NULL;
	                UPDATE tblSystemDefaults  SET DonotUseOrgNameForEReceipts=0 WHERE DonotUseOrgNameForEReceipts IS NULL;
	                UPDATE tblSystemDefaults  SET PDFReceiptIsDefault=0 WHERE PDFReceiptIsDefault IS NULL;
	                UPDATE tblVolunteer  SET IsActive=1 WHERE IsActive IS NULL;
	                UPDATE tblVolunteerActivity  SET Updated=0 WHERE Updated IS NULL;
	                UPDATE tblVolunteerHours  SET Updated=0 WHERE Updated IS NULL;
	                UPDATE tblVolunteerHours  SET VolunteerCount=0 WHERE VolunteerCount IS NULL;
	                UPDATE ltbEmailType  SET System=0 WHERE System IS NULL;
	                UPDATE tblVolunteerSchedule  SET Posted=0 WHERE Posted IS NULL;
	                UPDATE tblVolunteerSchedule  SET VolunteerCount=0 WHERE VolunteerCount IS NULL;
	                UPDATE tblVolunteerSummary  SET Hours=0 WHERE Hours IS NULL;
	                UPDATE tblYearEndReceipts  SET Charitable=0 WHERE Charitable IS NULL;
	                UPDATE tblYearEndReceipts  SET EReceipt=0 WHERE EReceipt IS NULL;
	                UPDATE tblYearEndReceipts  SET PDFReceipt=0 WHERE PDFReceipt IS NULL;
	                UPDATE ltbPaymentMethod  SET System=0 WHERE System IS NULL;
	                UPDATE ltbPledgeDecline  SET System=0 WHERE System IS NULL;
                    ";
        #endregion "UpdateDatabase_Support"
    }
}
