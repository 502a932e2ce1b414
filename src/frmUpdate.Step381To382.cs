/*
 * Rebuilds the keys and indexes of the tables whose names begin with "tbl" or "ltb", in four
 * ordered phases. First it reads the foreign key schema from the OleDbConnection in
 * EaseHelper.EaseConnectionNet and drops each such constraint. It then rereads the index schema
 * and drops each index, including those behind primary keys. Next it issues a fixed list of CREATE
 * INDEX, CREATE UNIQUE INDEX and ADD PRIMARY KEY statements, and it adds the foreign keys last,
 * because each one needs its referenced columns to already carry a primary key or unique index.
 * Every statement goes through EaseHelper.ExecuteCommand with the second argument 30, and this
 * method checks no result between calls.
 */
#region using
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO.Compression;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Linq;
using EaseShared;

#endregion using
namespace EaseUpdate
{
    /// <summary>
    /// Summary description for frmUpdate.
    /// </summary>
    public partial class frmUpdate : System.Windows.Forms.Form
    {
        /// <summary>
        /// Rebuilds the indexes, primary keys and foreign keys.
        /// Code for updating from 3.8.1 to 3.8.2
        /// </summary>
        public void UpdateDBVersion381To382()
        {

            #region Foreign Keys g_databaseVersion

            // Decides which schema rows belong to the application: a table qualifies when its name
            // starts with "tbl" or "ltb". String.StartsWith(string) is case sensitive and uses the
            // current culture, so "tblDonor" and "ltbCountry" pass while "TblDonor" or "Customers"
            // do not. A null table name would make StartsWith throw NullReferenceException, so the
            // name column of each schema row must be filled. Both the foreign key drop and the
            // index drop filter through this predicate, so tables outside the two prefixes keep
            // their constraints and indexes.
            Predicate<string> IsEaseTable = new Predicate<string>(delegate(string tableName)
            {
                // The if/else returns exactly the value of the condition, and either prefix alone
                // is enough. A name shorter than three characters, such as "tb", fails both tests
                // without an error.
                if (tableName.StartsWith("tbl") || tableName.StartsWith("ltb"))
                    return true;
                else
                    return false;
            });



            #region Dropping old foreign keys...no other alternative

            // The cast is needed because GetOleDbSchemaTable is defined only on OleDbConnection.
            // If EaseConnectionNet yields another connection type, the cast throws
            // InvalidCastException before anything is dropped. GetOleDbSchemaTable also throws
            // InvalidOperationException on a closed connection, so the connection must already be
            // open when this method is called.
            OleDbConnection oledb = (OleDbConnection)EaseHelper.EaseConnectionNet;

            // A four-element array of nulls restricts nothing, so the rowset lists every foreign
            // key in the database. The query keeps rows whose FK_TABLE_NAME, the referencing
            // table, passes IsEaseTable, and of those only the rows with ORDINAL 1. The rowset has
            // one row per key column, so a two-column key on (DonorId, DonorType) appears twice,
            // with ORDINAL 1 and 2, and without the filter a second DROP would be issued for a
            // constraint that is already gone. ToList is there to reach List.ForEach, and each
            // kept row becomes ALTER TABLE name Drop CONSTRAINT [name].
            DataTable dt = oledb.GetOleDbSchemaTable(OleDbSchemaGuid.Foreign_Keys, new string[4]);

         (dt.AsEnumerable().Where(y => IsEaseTable(y.Field<string>("FK_TABLE_NAME"))).Where(y => y.Field<long>("ORDINAL") == 1)).ToList().ForEach(x => EaseHelper.ExecuteCommand
                               (@"ALTER TABLE " + x.Field<string>("FK_TABLE_NAME") + " Drop CONSTRAINT [" + x.Field<string>("FK_NAME") + "]",30));
            #endregion Dropping old foreign keys.

          
            // Foreign keys are dropped before the indexes. A constraint can rely on an index on
            // its columns, and those indexes are easier to drop once the constraints are gone. The
            // schema is read again here so the index list reflects the state after the constraint
            // drops.
            // Again no restrictions are given, so every index on every table is listed, including
            // primary key indexes.
            dt = oledb.GetOleDbSchemaTable(OleDbSchemaGuid.Indexes, new string[4]);

            (dt.AsEnumerable().Where(y => IsEaseTable(y.Field<string>("TABLE_NAME"))).Where(y => y.Field<long>("ORDINAL_POSITION") == 1)).ToList().ForEach(x => EaseHelper.ExecuteCommand
                                  ("DROP INDEX  [" + x.Field<string>("INDEX_NAME") + "] ON " + x.Field<string>("TABLE_NAME"), 30));



            #region insert indexes
             // The index drop above keeps only rows with ORDINAL_POSITION 1 for the same reason:
             // the Indexes rowset has one row per index column, so a three-column index would
             // otherwise produce three DROP INDEX statements. From here on the statements are
             // fixed text. Their names follow one pattern: NDX_NN_ for a plain index, NDX_UN_ for
             // a unique index and NDX_PK_ for a primary key constraint, then the table name and a
             // running three-digit number from 001 to 290, so no two statements use the same name.
             EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblReceiptDetails_001] ON tblReceiptDetails   ([BreakoutID])  ",30);
// A plain index accepts repeated values. Unlike the unique index and primary key statements
// further down, these NDX_NN_ statements therefore do not depend on the column's existing data
// being distinct, only on the table and column existing.
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblCredential_002] ON tblCredential   ([CredentialID])                                                                                                                                ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblDonorInterest_003] ON tblDonorInterest   ([InterestID])                                                                                                                            ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblDonorRecognition_004] ON tblDonorRecognition   ([RecognitionID])                                                                                                                   ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblExpense_005] ON tblExpense   ([ExpenseID])                                                                                                                                         ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblMembership_006] ON tblMembership   ([MembershipID])                                                                                                                                ",30);
// tblPledge.PaymentMethod becomes the referencing column of FK_tblPledge_ltbPaymentMethod_007 at
// the end. This index covers the column that the key checks when a payment method row is deleted
// or its MethodID is changed.
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblPledge_007] ON tblPledge   ([PaymentMethod])                                                                                                                                       ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblQuality_008] ON tblQuality   ([QualityID])                                                                                                                                         ",30);
// RelationIDFrom and RelationIDTo each get their own single-column index. Each one matches the
// column of its own foreign key to ltbRelationship.RelationID, constraints _009 and _010 in the
// last section.
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblRelationship_009] ON tblRelationship   ([RelationIDFrom])                                                                                                                          ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblRelationship_010] ON tblRelationship   ([RelationIDTo])                                                                                                                            ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblVolunteerInterest_011] ON tblVolunteerInterest   ([InterestID])                                                                                                                    ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblVolunteerRecognition_012] ON tblVolunteerRecognition   ([RecognitionID])                                                                                                           ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblCampaignResponse_013] ON tblCampaignResponse   ([CampaignID])                                                                                                                      ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblActivity_014] ON tblActivity   ([CampaignID])                                                                                                                                      ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblVolunteerActivity_015] ON tblVolunteerActivity   ([CampaignActivityID])                                                                                                            ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblReceiptDetails_016] ON tblReceiptDetails   ([ReceiptID])                                                                                                                           ",30);
// First unique index. CREATE UNIQUE INDEX fails if the table already holds two rows with the same
// value, so two ltbAchievments rows with the same AchievmentDesc text stop this statement. The
// duplicate text is not merged or removed here.
EaseHelper.ExecuteCommand(@" CREATE UNIQUE INDEX [NDX_UN_ltbAchievments_017] ON ltbAchievments  ([AchievmentDesc])                                                                                                                       ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblLabel_018] ON tblLabel   ([ActivityCode])                                                                                                                                          ",30);
// ltbActivity gets a unique index on ActivityID here, but its primary key is on Activity later
// (_135). The foreign keys from tblActivity, tblVolunteerHours and tblVolunteerSchedule all
// reference ActivityID, and a foreign key may target that column because this unique index makes
// it a candidate key.
EaseHelper.ExecuteCommand(@" CREATE UNIQUE INDEX [NDX_UN_ltbActivity_019] ON ltbActivity  ([ActivityID])                                                                                                                                 ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblAddress_020] ON tblAddress   ([AddressCode])                                                                                                                                       ",30);
// Unique indexes on lookup descriptions, such as AddressType here, stop two lookup rows from
// carrying the same text. From then on, an insert or update that repeats an existing value is
// rejected.
EaseHelper.ExecuteCommand(@" CREATE UNIQUE INDEX [NDX_UN_ltbAddressType_021] ON ltbAddressType  ([AddressType])                                                                                                                          ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblReceipt_022] ON tblReceipt   ([BatchNumber])                                                                                                                                       ",30);
EaseHelper.ExecuteCommand(@" CREATE UNIQUE INDEX [NDX_UN_ltbBreakout_023] ON ltbBreakout  ([BreakoutCode])                                                                                                                               ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblReceiptDetails_024] ON tblReceiptDetails   ([BreakoutID])                                                                                                                          ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_ltbBreakout_025] ON ltbBreakout   ([BreakoutID])                                                                                                                                      ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblCampaign_026] ON tblCampaign   ([BreakoutID])                                                                                                                                      ",30);
EaseHelper.ExecuteCommand(@" CREATE UNIQUE INDEX [NDX_UN_ltbCampaignCode_027] ON ltbCampaignCode  ([CampaignCode])                                                                                                                       ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblActivity_028] ON tblActivity   ([CampaignID])                                                                                                                                      ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblCampaignResponse_029] ON tblCampaignResponse   ([CampaignID])                                                                                                                      ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblLabel_030] ON tblLabel   ([CampaignID])                                                                                                                                            ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblPledge_031] ON tblPledge   ([CampaignID])                                                                                                                                          ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblReceipt_032] ON tblReceipt   ([CampaignID])                                                                                                                                        ",30);
// First primary key. ADD CONSTRAINT ... PRIMARY KEY requires every listed column to be non-null
// and the combination to be unique across the existing rows. Here the key is the pair (CampaignID,
// Year), so campaign 7 may appear once for each distinct Year, but two rows for campaign 7 with
// the same Year make the statement fail. The CLUSTERED keyword appears on every primary key
// statement in this method.
EaseHelper.ExecuteCommand(@" ALTER TABLE tblCampaignDetails ADD CONSTRAINT NDX_PK_tblCampaignDetails_033 PRIMARY KEY CLUSTERED  ([CampaignID],[Year])                                                                                    ",30);
EaseHelper.ExecuteCommand(@" CREATE UNIQUE INDEX [NDX_UN_ltbCampaignType_034] ON ltbCampaignType  ([CampaignType])                                                                                                                       ",30);
// In a composite unique index, only the full triple must be distinct. Two campaigns with the same
// CampaignYear and CampaignType but different CampaignCode values are accepted, and a second
// campaign that matches all three values makes the statement fail.
EaseHelper.ExecuteCommand(@" CREATE UNIQUE INDEX [NDX_UN_tblCampaign_035] ON tblCampaign  ([CampaignYear],[CampaignType],[CampaignCode])                                                                                                 ",30);
EaseHelper.ExecuteCommand(@" CREATE UNIQUE INDEX [NDX_UN_ltbPledgeNotes_036] ON ltbPledgeNotes  ([PledgeNotes])                                                                                                                          ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblCorporate_037] ON tblCorporate   ([ContactID])                                                                                                                                     ",30);
EaseHelper.ExecuteCommand(@" CREATE UNIQUE INDEX [NDX_UN_ltbCountry_038] ON ltbCountry  ([Country])                                                                                                                                      ",30);
EaseHelper.ExecuteCommand(@" CREATE UNIQUE INDEX [NDX_UN_ltbCredential_039] ON ltbCredential  ([Credential])                                                                                                                             ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_ltbCredential_040] ON ltbCredential   ([CredentialID])                                                                                                                                ",30);
// A composite index serves searches that start at its leading column: it helps a search on
// SchedDate alone or on SchedDate with SchedTime. A search on Reminded alone does not start at its
// first column.
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblSchedule_041] ON tblSchedule   ([SchedDate],[SchedTime],[Reminded])                                                                                                                ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblSystemDefaults_042] ON tblSystemDefaults   ([DefaultAreaCode])                                                                                                                     ",30);
EaseHelper.ExecuteCommand(@" CREATE UNIQUE INDEX [NDX_UN_ltbDemographic_043] ON ltbDemographic  ([DemographicCode])                                                                                                                      ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblCorporate_044] ON tblCorporate   ([DemographicCode])                                                                                                                               ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblLabel_045] ON tblLabel   ([DemographicCode])                                                                                                                                       ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblPrivate_046] ON tblPrivate   ([DemographicCode])                                                                                                                                   ",30);
// The unique index on Description is separate from the primary key on MethodID added at _155. Each
// payment method therefore has both a unique MethodID and a unique Description, and the foreign
// keys from tblPledge and tblReceipt use MethodID.
EaseHelper.ExecuteCommand(@" CREATE UNIQUE INDEX [NDX_UN_ltbPaymentMethod_047] ON ltbPaymentMethod  ([Description])                                                                                                                      ",30);
EaseHelper.ExecuteCommand(@" CREATE UNIQUE INDEX [NDX_UN_ltbDesignation_048] ON ltbDesignation  ([Designation])                                                                                                                          ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblContact_049] ON tblContact   ([DonorId])                                                                                                                                           ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblCampaignResponse_050] ON tblCampaignResponse   ([DonorID])                                                                                                                         ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblLabel_051] ON tblLabel   ([DonorID])                                                                                                                                               ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblPledge_052] ON tblPledge   ([DonorID])                                                                                                                                             ",30);
// This index on (DonorId, DonorType, CampaignType) is non-unique. The primary key added at _181 is
// (DonorId, DonorType, CampaignYear, CampaignType), so this index leaves out the year and allows
// the same three values to repeat across years.
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblDonorCampaign_053] ON tblDonorCampaign   ([DonorId],[DonorType],[CampaignType])                                                                                                    ",30);
EaseHelper.ExecuteCommand(@" CREATE UNIQUE INDEX [NDX_UN_ltbEmailType_054] ON ltbEmailType  ([EmailType])                                                                                                                                ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblActivity_055] ON tblActivity   ([CampaignActivityID])                                                                                                                              ",30);
EaseHelper.ExecuteCommand(@" CREATE UNIQUE INDEX [NDX_UN_ltbExpense_056] ON ltbExpense  ([Expense])                                                                                                                                      ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblLinks_057] ON tblLinks   ([LinkTypeId])                                                                                                                                            ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblTicketNumber_058] ON tblTicketNumber   ([ReceiptID])                                                                                                                               ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblReceipt_059] ON tblReceipt   ([RegBreakoutID])                                                                                                                                     ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblVolunteer_060] ON tblVolunteer   ([VolunteerRegionID])                                                                                                                             ",30);
// FundraisingNumber is made unique in tblCorporate, tblDonor, tblPrivate and tblVolunteer by this
// statement and the ones below it. The foreign keys later reference tblDonor(FundraisingNumber),
// tblPrivate(FundraisingNumber) and tblVolunteer(FundraisingNumber), and none of those columns is
// its table's primary key. These unique indexes are what make them valid reference targets.
EaseHelper.ExecuteCommand(@" CREATE UNIQUE INDEX [NDX_UN_tblCorporate_061] ON tblCorporate  ([FundraisingNumber])                                                                                                                        ",30);
EaseHelper.ExecuteCommand(@" CREATE UNIQUE INDEX [NDX_UN_tblDonor_062] ON tblDonor  ([FundraisingNumber])                                                                                                                                ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblDonorSummary_063] ON tblDonorSummary   ([FundraisingNumber])                                                                                                                       ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblPledge_064] ON tblPledge   ([FundraisingNumber])                                                                                                                                   ",30);
EaseHelper.ExecuteCommand(@" CREATE UNIQUE INDEX [NDX_UN_tblPrivate_065] ON tblPrivate  ([FundraisingNumber])                                                                                                                            ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblReceipt_066] ON tblReceipt   ([FundraisingNumber])                                                                                                                                 ",30);
EaseHelper.ExecuteCommand(@" CREATE UNIQUE INDEX [NDX_UN_tblVolunteer_067] ON tblVolunteer  ([FundraisingNumber])                                                                                                                        ",30);
// This non-unique index on (FundraisingNumber, Year) lets a fundraising number repeat within a
// year as far as the index is concerned. Uniqueness in tblDonorSummary comes from the primary key
// on (DonorId, DonorType, Year) added at _184.
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblDonorSummary_068] ON tblDonorSummary   ([FundraisingNumber],[Year])                                                                                                                ",30);
// Primary keys are interleaved with the index statements. None of them references another table,
// so their position among the CREATE INDEX calls does not matter. What matters is that all of them
// run before the foreign key section.
EaseHelper.ExecuteCommand(@" ALTER TABLE tblRelationship ADD CONSTRAINT NDX_PK_tblRelationship_069 PRIMARY KEY CLUSTERED  ([ID])                                                                                                         ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE tblImportDataFieldMaps ADD CONSTRAINT NDX_PK_tblImportDataFieldMaps_070 PRIMARY KEY CLUSTERED  ([ID])                                                                                           ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE tblTicketNumber ADD CONSTRAINT NDX_PK_tblTicketNumber_071 PRIMARY KEY CLUSTERED  ([ID])                                                                                                         ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE tblReceiptDetails ADD CONSTRAINT NDX_PK_tblReceiptDetails_072 PRIMARY KEY CLUSTERED  ([ID])                                                                                                     ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE tblImportData ADD CONSTRAINT NDX_PK_tblImportData_073 PRIMARY KEY CLUSTERED  ([ID])                                                                                                             ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE tblYearEndReceipts ADD CONSTRAINT NDX_PK_tblYearEndReceipts_074 PRIMARY KEY CLUSTERED  ([ID])                                                                                                   ",30);
// tblLinks is keyed on LinkId, and ltbLinkTypes is keyed on LinkTypeId at _079. The latter is the
// target of FK_tblLinks_ltbLinkTypes_017, whose referencing column was indexed at _057.
EaseHelper.ExecuteCommand(@" ALTER TABLE tblLinks ADD CONSTRAINT NDX_PK_tblLinks_075 PRIMARY KEY CLUSTERED  ([LinkId])                                                                                                                   ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE ltbCodes ADD CONSTRAINT NDX_PK_ltbCodes_076 PRIMARY KEY CLUSTERED  ([ID])                                                                                                                       ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE ltbVolunteerRegion ADD CONSTRAINT NDX_PK_ltbVolunteerRegion_077 PRIMARY KEY CLUSTERED  ([VolunteerRegionID])                                                                                    ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE tblFamily ADD CONSTRAINT NDX_PK_tblFamily_078 PRIMARY KEY CLUSTERED  ([ID])                                                                                                                     ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE ltbLinkTypes ADD CONSTRAINT NDX_PK_ltbLinkTypes_079 PRIMARY KEY CLUSTERED  ([LinkTypeId])                                                                                                       ",30);
EaseHelper.ExecuteCommand(@" CREATE UNIQUE INDEX [NDX_UN_ltbAchievmentsInstitution_080] ON ltbAchievmentsInstitution  ([InstitutionDesc])                                                                                                ",30);
EaseHelper.ExecuteCommand(@" CREATE UNIQUE INDEX [NDX_UN_ltbDonorInterest_081] ON ltbDonorInterest  ([Interest])                                                                                                                         ",30);
EaseHelper.ExecuteCommand(@" CREATE UNIQUE INDEX [NDX_UN_ltbVolunteerInterest_082] ON ltbVolunteerInterest  ([Interest])                                                                                                                 ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_ltbDonorInterest_083] ON ltbDonorInterest   ([InterestID])                                                                                                                            ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_ltbVolunteerInterest_084] ON ltbVolunteerInterest   ([InterestID])                                                                                                                    ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblLabel_085] ON tblLabel   ([LabelID])                                                                                                                                               ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_ltbLanguage_086] ON ltbLanguage   ([LanguageID])                                                                                                                                      ",30);
EaseHelper.ExecuteCommand(@" CREATE UNIQUE INDEX [NDX_UN_ltbLanguage_087] ON ltbLanguage  ([LanguageName])                                                                                                                               ",30);
// ltbLetter.LetterDesc must hold distinct text. The column that tblCampaign and tblReceipt
// actually reference is LetterID, which becomes the primary key at _152 and is indexed on the
// referencing side at _107 and _108.
EaseHelper.ExecuteCommand(@" CREATE UNIQUE INDEX [NDX_UN_ltbLetter_088] ON ltbLetter  ([LetterDesc])                                                                                                                                     ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblAchievments_089] ON tblAchievments   ([InstitutionID])                                                                                                                             ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblAchievments_090] ON tblAchievments   ([MajorID])                                                                                                                                   ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblAchievments_091] ON tblAchievments   ([AchievmentID])                                                                                                                              ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblActivity_092] ON tblActivity   ([ActivityID])                                                                                                                                      ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblVolunteerHours_093] ON tblVolunteerHours   ([ActivityID])                                                                                                                          ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblVolunteerSchedule_094] ON tblVolunteerSchedule   ([ActivityID])                                                                                                                    ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblCampaign_095] ON tblCampaign   ([BreakoutID])                                                                                                                                      ",30);
// tblPledge.PLBreakoutID is the referencing column of FK_tblPledge_ltbBreakout_028, which points
// at ltbBreakout.BreakoutID, a column with a different name.
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblPledge_096] ON tblPledge   ([PLBreakoutID])                                                                                                                                        ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblFamily_097] ON tblFamily   ([EventDateDescId])                                                                                                                                     ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblContact_098] ON tblContact   ([LanguageID])                                                                                                                                        ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblDonor_099] ON tblDonor   ([LanguageID])                                                                                                                                            ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblSystemDefaults_100] ON tblSystemDefaults   ([LanguageID])                                                                                                                          ",30);
// Six separate indexes cover the three LangSpoken and three LangWritten columns of tblVolunteer.
// They match the six foreign keys _033 to _038, each of which points one column at
// ltbLanguage.LanguageID, so every non-null value in these columns must exist in ltbLanguage.
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblVolunteer_101] ON tblVolunteer   ([LangSpoken1])                                                                                                                                   ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblVolunteer_102] ON tblVolunteer   ([LangSpoken2])                                                                                                                                   ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblVolunteer_103] ON tblVolunteer   ([LangSpoken3])                                                                                                                                   ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblVolunteer_104] ON tblVolunteer   ([LangWritten1])                                                                                                                                  ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblVolunteer_105] ON tblVolunteer   ([LangWritten2])                                                                                                                                  ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblVolunteer_106] ON tblVolunteer   ([LangWritten3])                                                                                                                                  ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblCampaign_107] ON tblCampaign   ([LetterID])                                                                                                                                        ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblReceipt_108] ON tblReceipt   ([LetterID])                                                                                                                                          ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblReceipt_109] ON tblReceipt   ([PaymentMethod])                                                                                                                                     ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblFamily_110] ON tblFamily   ([RelationID])                                                                                                                                          ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblNotification_111] ON tblNotification   ([RelationId])                                                                                                                              ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblContact_112] ON tblContact   ([SalutationID])                                                                                                                                      ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblPrivate_113] ON tblPrivate   ([SalutationID])                                                                                                                                      ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblFamily_114] ON tblFamily   ([SchoolGrade])                                                                                                                                         ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblVolunteerSchedule_115] ON tblVolunteerSchedule   ([VolunteerScheduleActivityStatusID])                                                                                             ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblVolunteerHours_116] ON tblVolunteerHours   ([VolunteerTypeID])                                                                                                                     ",30);
// tblContact is indexed on MailingAddressID here and on PrimaryAddressID at _131. No foreign key
// in this method references either column, so these indexes serve lookups only and enforce no
// constraint.
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblContact_117] ON tblContact   ([MailingAddressID])                                                                                                                                  ",30);
EaseHelper.ExecuteCommand(@" CREATE UNIQUE INDEX [NDX_UN_ltbAchievmentsMajor_118] ON ltbAchievmentsMajor  ([MajorDesc])                                                                                                                  ",30);
EaseHelper.ExecuteCommand(@" CREATE UNIQUE INDEX [NDX_UN_ltbMembership_119] ON ltbMembership  ([Membership])                                                                                                                             ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_ltbPaymentMethod_120] ON ltbPaymentMethod   ([MethodID])                                                                                                                              ",30);
// This unique index on (NotifyFNDNumber, CampaignID) allows one notification row per fundraising
// number per campaign. A second row with the same number and campaign makes the statement fail,
// while the same number in another campaign is accepted.
EaseHelper.ExecuteCommand(@" CREATE UNIQUE INDEX [NDX_UN_tblNotification_121] ON tblNotification  ([NotifyFNDNumber],[CampaignID])                                                                                                       ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblSystemDefaults_122] ON tblSystemDefaults   ([OrgPostalCode])                                                                                                                       ",30);
EaseHelper.ExecuteCommand(@" CREATE UNIQUE INDEX [NDX_UN_ltbPhoneType_123] ON ltbPhoneType  ([PhoneType])                                                                                                                                ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE tblLabel ADD CONSTRAINT NDX_PK_tblLabel_124 PRIMARY KEY CLUSTERED  ([LabelID])                                                                                                                  ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblPledge_125] ON tblPledge   ([PledgeBatchNumber])                                                                                                                                   ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblPledgeDecline_126] ON tblPledgeDecline   ([PledgeDetailID])                                                                                                                        ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblPledgeDetails_127] ON tblPledgeDetails   ([PledgeDetailID])                                                                                                                        ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblPledgeDetails_128] ON tblPledgeDetails   ([PledgeID])                                                                                                                              ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblAddress_129] ON tblAddress   ([PostalCode])                                                                                                                                        ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblLabel_130] ON tblLabel   ([PostalCode])                                                                                                                                            ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblContact_131] ON tblContact   ([PrimaryAddressID])                                                                                                                                  ",30);
// From here to _206 the remaining primary keys are created, first for the ltb lookup tables and
// then for the tbl tables. A lookup table with a repeated or null value in its key column makes
// its statement fail. Any foreign key that later references such a table needs this key or an
// earlier unique index.
EaseHelper.ExecuteCommand(@" ALTER TABLE ltbAchievments ADD CONSTRAINT NDX_PK_ltbAchievments_132 PRIMARY KEY CLUSTERED  ([AchievmentID])                                                                                                 ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE ltbAchievmentsInstitution ADD CONSTRAINT NDX_PK_ltbAchievmentsInstitution_133 PRIMARY KEY CLUSTERED  ([InstitutionID])                                                                          ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE ltbAchievmentsMajor ADD CONSTRAINT NDX_PK_ltbAchievmentsMajor_134 PRIMARY KEY CLUSTERED  ([MajorID])                                                                                            ",30);
// The key is on Activity, not ActivityID, so rows are unique by Activity value here. ActivityID
// uniqueness comes from NDX_UN_ltbActivity_019, and that is the column the foreign keys use.
EaseHelper.ExecuteCommand(@" ALTER TABLE ltbActivity ADD CONSTRAINT NDX_PK_ltbActivity_135 PRIMARY KEY CLUSTERED  ([Activity])                                                                                                           ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE ltbAddressType ADD CONSTRAINT NDX_PK_ltbAddressType_136 PRIMARY KEY CLUSTERED  ([AddressType])                                                                                                  ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE ltbBreakout ADD CONSTRAINT NDX_PK_ltbBreakout_137 PRIMARY KEY CLUSTERED  ([BreakoutID])                                                                                                         ",30);
// Several lookup tables, including ltbBuilding, ltbCity, ltbCountry and ltbStreet, use their
// single value column as the key itself. ltbBuilding and ltbStreet also get a unique index on that
// same column later, at _224 and _225.
EaseHelper.ExecuteCommand(@" ALTER TABLE ltbBuilding ADD CONSTRAINT NDX_PK_ltbBuilding_138 PRIMARY KEY CLUSTERED  ([Building])                                                                                                           ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE ltbCampaignCode ADD CONSTRAINT NDX_PK_ltbCampaignCode_139 PRIMARY KEY CLUSTERED  ([CampaignCode])                                                                                               ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE ltbCampaignType ADD CONSTRAINT NDX_PK_ltbCampaignType_140 PRIMARY KEY CLUSTERED  ([CampaignType])                                                                                               ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE ltbCity ADD CONSTRAINT NDX_PK_ltbCity_141 PRIMARY KEY CLUSTERED  ([City])                                                                                                                       ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE ltbCountry ADD CONSTRAINT NDX_PK_ltbCountry_142 PRIMARY KEY CLUSTERED  ([Country])                                                                                                              ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE ltbCredential ADD CONSTRAINT NDX_PK_ltbCredential_143 PRIMARY KEY CLUSTERED  ([CredentialID])                                                                                                   ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE ltbDemographic ADD CONSTRAINT NDX_PK_ltbDemographic_144 PRIMARY KEY CLUSTERED  ([DemographicCode])                                                                                              ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE ltbDesignation ADD CONSTRAINT NDX_PK_ltbDesignation_145 PRIMARY KEY CLUSTERED  ([Designation])                                                                                                  ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE ltbDonorInterest ADD CONSTRAINT NDX_PK_ltbDonorInterest_146 PRIMARY KEY CLUSTERED  ([InterestID])                                                                                               ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE ltbDonorRecognition ADD CONSTRAINT NDX_PK_ltbDonorRecognition_147 PRIMARY KEY CLUSTERED  ([RecognitionID])                                                                                      ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE ltbEmailType ADD CONSTRAINT NDX_PK_ltbEmailType_148 PRIMARY KEY CLUSTERED  ([EmailType])                                                                                                        ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE ltbExpense ADD CONSTRAINT NDX_PK_ltbExpense_149 PRIMARY KEY CLUSTERED  ([ExpenseID])                                                                                                            ",30);
// ltbFamily is keyed on EventDateDescId. tblFamily indexes that column at _097 and references it
// through FK_tblFamily_ltbFamily_029.
EaseHelper.ExecuteCommand(@" ALTER TABLE ltbFamily ADD CONSTRAINT NDX_PK_ltbFamily_150 PRIMARY KEY CLUSTERED  ([EventDateDescId])                                                                                                        ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE ltbLanguage ADD CONSTRAINT NDX_PK_ltbLanguage_151 PRIMARY KEY CLUSTERED  ([LanguageID])                                                                                                         ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE ltbLetter ADD CONSTRAINT NDX_PK_ltbLetter_152 PRIMARY KEY CLUSTERED  ([LetterID])                                                                                                               ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE ltbMailList ADD CONSTRAINT NDX_PK_ltbMailList_153 PRIMARY KEY CLUSTERED  ([MailingListDesc])                                                                                                    ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE ltbMembership ADD CONSTRAINT NDX_PK_ltbMembership_154 PRIMARY KEY CLUSTERED  ([MembershipID])                                                                                                   ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE ltbPaymentMethod ADD CONSTRAINT NDX_PK_ltbPaymentMethod_155 PRIMARY KEY CLUSTERED  ([MethodID])                                                                                                 ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE ltbPhoneType ADD CONSTRAINT NDX_PK_ltbPhoneType_156 PRIMARY KEY CLUSTERED  ([PhoneType])                                                                                                        ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE ltbPledgeDecline ADD CONSTRAINT NDX_PK_ltbPledgeDecline_157 PRIMARY KEY CLUSTERED  ([DeclineCode])                                                                                              ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE ltbPledgeNotes ADD CONSTRAINT NDX_PK_ltbPledgeNotes_158 PRIMARY KEY CLUSTERED  ([PledgeNotes])                                                                                                  ",30);
// ltbProvince is keyed on ProvinceCode. No foreign key in this method references ltbProvince, and
// the same holds for ltbCity, ltbStreet, ltbTitle, ltbMailList and several other lookup tables
// keyed in this block.
EaseHelper.ExecuteCommand(@" ALTER TABLE ltbProvince ADD CONSTRAINT NDX_PK_ltbProvince_159 PRIMARY KEY CLUSTERED  ([ProvinceCode])                                                                                                       ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE ltbQuality ADD CONSTRAINT NDX_PK_ltbQuality_160 PRIMARY KEY CLUSTERED  ([QualityID])                                                                                                            ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE ltbRelationship ADD CONSTRAINT NDX_PK_ltbRelationship_161 PRIMARY KEY CLUSTERED  ([RelationID])                                                                                                 ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE ltbSalutation ADD CONSTRAINT NDX_PK_ltbSalutation_162 PRIMARY KEY CLUSTERED  ([SalutationID])                                                                                                   ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE ltbSchedulePurpose ADD CONSTRAINT NDX_PK_ltbSchedulePurpose_163 PRIMARY KEY CLUSTERED  ([SchedulePurposeID])                                                                                    ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE ltbScheduleRequirement ADD CONSTRAINT NDX_PK_ltbScheduleRequirement_164 PRIMARY KEY CLUSTERED  ([ScheduleRequirementID])                                                                        ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE ltbSchoolGrades ADD CONSTRAINT NDX_PK_ltbSchoolGrades_165 PRIMARY KEY CLUSTERED  ([GradeID])                                                                                                    ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE ltbStreet ADD CONSTRAINT NDX_PK_ltbStreet_166 PRIMARY KEY CLUSTERED  ([Street])                                                                                                                 ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE ltbTitle ADD CONSTRAINT NDX_PK_ltbTitle_167 PRIMARY KEY CLUSTERED  ([Title])                                                                                                                    ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE ltbVolunteerInterest ADD CONSTRAINT NDX_PK_ltbVolunteerInterest_168 PRIMARY KEY CLUSTERED  ([InterestID])                                                                                       ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE ltbVolunteerRecognition ADD CONSTRAINT NDX_PK_ltbVolunteerRecognition_169 PRIMARY KEY CLUSTERED  ([RecognitionID])                                                                              ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE ltbVolunteerScheduleActivityStatus ADD CONSTRAINT NDX_PK_ltbVolunteerScheduleActivityStatus_170 PRIMARY KEY CLUSTERED  ([VolunteerScheduleActivityStatusID])                                    ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE ltbVolunteerType ADD CONSTRAINT NDX_PK_ltbVolunteerType_171 PRIMARY KEY CLUSTERED  ([VolunteerTypeID])                                                                                          ",30);
// tblAchievments is keyed on a single ID column, so the same FundraisingNumber and AchievmentID
// pair may repeat across rows. Those columns carry only the non-unique indexes _273 and _091.
EaseHelper.ExecuteCommand(@" ALTER TABLE tblAchievments ADD CONSTRAINT NDX_PK_tblAchievments_172 PRIMARY KEY CLUSTERED  ([ID])                                                                                                           ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE tblActivity ADD CONSTRAINT NDX_PK_tblActivity_173 PRIMARY KEY CLUSTERED  ([CampaignActivityID])                                                                                                 ",30);
// The composite key (DonorId, DonorType, AddressID) means AddressID only needs to be unique within
// one donor identity. Donor 5 and donor 6 may each have AddressID 1, but donor 5 with the same
// DonorType cannot have AddressID 1 twice.
EaseHelper.ExecuteCommand(@" ALTER TABLE tblAddress ADD CONSTRAINT NDX_PK_tblAddress_174 PRIMARY KEY CLUSTERED  ([DonorId],[DonorType],[AddressID])                                                                                      ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE tblCampaign ADD CONSTRAINT NDX_PK_tblCampaign_175 PRIMARY KEY CLUSTERED  ([CampaignId])                                                                                                         ",30);
// tblCampaignResponse allows one row per campaign per donor identity (CampaignID, DonorID,
// DonorType). A second response row from the same donor to the same campaign is rejected by this
// key.
EaseHelper.ExecuteCommand(@" ALTER TABLE tblCampaignResponse ADD CONSTRAINT NDX_PK_tblCampaignResponse_176 PRIMARY KEY CLUSTERED  ([CampaignID],[DonorID],[DonorType])                                                                   ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE tblContact ADD CONSTRAINT NDX_PK_tblContact_177 PRIMARY KEY CLUSTERED  ([ContactId])                                                                                                            ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE tblCorporate ADD CONSTRAINT NDX_PK_tblCorporate_178 PRIMARY KEY CLUSTERED  ([DonorId])                                                                                                          ",30);
// Date is part of the key here, so a donor may hold the same CredentialID more than once as long
// as each row has a different Date. tblDonorRecognition (_183) and tblVolunteerRecognition (_203)
// follow the same pattern with RecognitionID.
EaseHelper.ExecuteCommand(@" ALTER TABLE tblCredential ADD CONSTRAINT NDX_PK_tblCredential_179 PRIMARY KEY CLUSTERED  ([DonorId],[DonorType],[CredentialID],[Date])                                                                      ",30);
// tblDonor's primary key is the single ID column. The other two identities that foreign keys use,
// FundraisingNumber and (DonorID, DonorType), are made unique by NDX_UN_tblDonor_062 and
// NDX_UN_tblDonor_288.
EaseHelper.ExecuteCommand(@" ALTER TABLE tblDonor ADD CONSTRAINT NDX_PK_tblDonor_180 PRIMARY KEY CLUSTERED  ([ID])                                                                                                                       ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE tblDonorCampaign ADD CONSTRAINT NDX_PK_tblDonorCampaign_181 PRIMARY KEY CLUSTERED  ([DonorId],[DonorType],[CampaignYear],[CampaignType])                                                        ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE tblDonorInterest ADD CONSTRAINT NDX_PK_tblDonorInterest_182 PRIMARY KEY CLUSTERED  ([DonorId],[DonorType],[InterestID])                                                                         ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE tblDonorRecognition ADD CONSTRAINT NDX_PK_tblDonorRecognition_183 PRIMARY KEY CLUSTERED  ([DonorId],[DonorType],[RecognitionID],[Date])                                                         ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE tblDonorSummary ADD CONSTRAINT NDX_PK_tblDonorSummary_184 PRIMARY KEY CLUSTERED  ([DonorId],[DonorType],[Year])                                                                                 ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE tblEmail ADD CONSTRAINT NDX_PK_tblEmail_185 PRIMARY KEY CLUSTERED  ([DonorID],[DonorType],[EmailID])                                                                                            ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE tblExpense ADD CONSTRAINT NDX_PK_tblExpense_186 PRIMARY KEY CLUSTERED  ([CampaignID],[ExpenseID])                                                                                               ",30);
// tblMembership has the widest key in this method, five columns. A donor may repeat a MembershipID
// as long as Date or Title differs, and any existing row with a null in one of the five columns
// makes the statement fail.
EaseHelper.ExecuteCommand(@" ALTER TABLE tblMembership ADD CONSTRAINT NDX_PK_tblMembership_187 PRIMARY KEY CLUSTERED  ([DonorId],[DonorType],[MembershipID],[Date],[Title])                                                              ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE tblNotification ADD CONSTRAINT NDX_PK_tblNotification_188 PRIMARY KEY CLUSTERED  ([NotificationID])                                                                                             ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE tblPhone ADD CONSTRAINT NDX_PK_tblPhone_189 PRIMARY KEY CLUSTERED  ([DonorId],[DonorType],[PhoneID])                                                                                            ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE tblPledge ADD CONSTRAINT NDX_PK_tblPledge_190 PRIMARY KEY CLUSTERED  ([PledgeID])                                                                                                               ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE tblPledgeDecline ADD CONSTRAINT NDX_PK_tblPledgeDecline_191 PRIMARY KEY CLUSTERED  ([DeclineID])                                                                                                ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE tblPledgeDetails ADD CONSTRAINT NDX_PK_tblPledgeDetails_192 PRIMARY KEY CLUSTERED  ([PledgeDetailID])                                                                                           ",30);
// tblPrivate is keyed on DonorID alone. This key is the target of FK_tblFamily_tblPrivate_091 and
// of the self reference FK_tblPrivate_tblPrivate_092.
EaseHelper.ExecuteCommand(@" ALTER TABLE tblPrivate ADD CONSTRAINT NDX_PK_tblPrivate_193 PRIMARY KEY CLUSTERED  ([DonorID])                                                                                                              ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE tblQuality ADD CONSTRAINT NDX_PK_tblQuality_194 PRIMARY KEY CLUSTERED  ([DonorId],[DonorType],[QualityID])                                                                                      ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE tblReceipt ADD CONSTRAINT NDX_PK_tblReceipt_195 PRIMARY KEY CLUSTERED  ([ReceiptID])                                                                                                            ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE tblSchedule ADD CONSTRAINT NDX_PK_tblSchedule_196 PRIMARY KEY CLUSTERED  ([SchedID])                                                                                                            ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE tblSystemDefaults ADD CONSTRAINT NDX_PK_tblSystemDefaults_197 PRIMARY KEY CLUSTERED  ([ID])                                                                                                     ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE tblUsers ADD CONSTRAINT NDX_PK_tblUsers_198 PRIMARY KEY CLUSTERED  ([UserID])                                                                                                                   ",30);
// tblVolunteer's key is (DonorId, DonorType), but every foreign key into tblVolunteer uses
// FundraisingNumber instead, which NDX_UN_tblVolunteer_067 made unique.
EaseHelper.ExecuteCommand(@" ALTER TABLE tblVolunteer ADD CONSTRAINT NDX_PK_tblVolunteer_199 PRIMARY KEY CLUSTERED  ([DonorId],[DonorType])                                                                                              ",30);
// tblVolunteerActivity allows one row per campaign activity per volunteer identity. Its
// CampaignActivityID is also the referencing column of the key to tblActivity's primary key
// (_173).
EaseHelper.ExecuteCommand(@" ALTER TABLE tblVolunteerActivity ADD CONSTRAINT NDX_PK_tblVolunteerActivity_200 PRIMARY KEY CLUSTERED  ([CampaignActivityID],[DonorId],[DonorType])                                                         ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE tblVolunteerHours ADD CONSTRAINT NDX_PK_tblVolunteerHours_201 PRIMARY KEY CLUSTERED  ([VolunteerHoursID])                                                                                       ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE tblVolunteerInterest ADD CONSTRAINT NDX_PK_tblVolunteerInterest_202 PRIMARY KEY CLUSTERED  ([DonorId],[DonorType],[InterestID])                                                                 ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE tblVolunteerRecognition ADD CONSTRAINT NDX_PK_tblVolunteerRecognition_203 PRIMARY KEY CLUSTERED  ([DonorId],[DonorType],[RecognitionID],[Date])                                                 ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE tblVolunteerSchedule ADD CONSTRAINT NDX_PK_tblVolunteerSchedule_204 PRIMARY KEY CLUSTERED  ([VolunteerScheduleID])                                                                              ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE tblVolunteerScheduleNotes ADD CONSTRAINT NDX_PK_tblVolunteerScheduleNotes_205 PRIMARY KEY CLUSTERED  ([VolunteerScheduleNoteID])                                                                ",30);
EaseHelper.ExecuteCommand(@" ALTER TABLE tblVolunteerSummary ADD CONSTRAINT NDX_PK_tblVolunteerSummary_206 PRIMARY KEY CLUSTERED  ([DonorId],[DonorType],[Year])                                                                         ",30);
// The primary key block ends here, and the remaining statements up to _290 are again plain or
// unique indexes. PrimaryPostalCode is indexed in both tblCorporate and tblPrivate, alongside the
// PostalCode indexes on tblAddress and tblLabel (_129, _130).
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblCorporate_207] ON tblCorporate   ([PrimaryPostalCode])                                                                                                                             ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblPrivate_208] ON tblPrivate   ([PrimaryPostalCode])                                                                                                                                 ",30);
EaseHelper.ExecuteCommand(@" CREATE UNIQUE INDEX [NDX_UN_ltbQuality_209] ON ltbQuality  ([Quality])                                                                                                                                      ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_ltbQuality_210] ON ltbQuality   ([QualityID])                                                                                                                                         ",30);
// ReceiptDate is indexed without any foreign key on it. Among the tblReceipt indexes, this one and
// BatchNumber (_022) are the only ones not tied to a constraint added in the last section.
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblReceipt_211] ON tblReceipt   ([ReceiptDate])                                                                                                                                       ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblReceiptDetails_212] ON tblReceiptDetails   ([ReceiptID])                                                                                                                           ",30);
EaseHelper.ExecuteCommand(@" CREATE UNIQUE INDEX [NDX_UN_ltbDonorRecognition_213] ON ltbDonorRecognition  ([Recognition])                                                                                                                ",30);
EaseHelper.ExecuteCommand(@" CREATE UNIQUE INDEX [NDX_UN_ltbVolunteerRecognition_214] ON ltbVolunteerRecognition  ([Recognition])                                                                                                        ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_ltbDonorRecognition_215] ON ltbDonorRecognition   ([RecognitionID])                                                                                                                   ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_ltbVolunteerRecognition_216] ON ltbVolunteerRecognition   ([RecognitionID])                                                                                                           ",30);
EaseHelper.ExecuteCommand(@" CREATE UNIQUE INDEX [NDX_UN_ltbRelationship_217] ON ltbRelationship  ([Relation])                                                                                                                           ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_ltbRelationship_218] ON ltbRelationship   ([RelationID])                                                                                                                              ",30);
EaseHelper.ExecuteCommand(@" CREATE UNIQUE INDEX [NDX_UN_ltbSalutation_219] ON ltbSalutation  ([Salutation])                                                                                                                             ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblContact_220] ON tblContact   ([SalutationID])                                                                                                                                      ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblPrivate_221] ON tblPrivate   ([SalutationID])                                                                                                                                      ",30);
// ltbSchoolGrades has a unique index on SchoolGrade, while its key is GradeID (_165).
// FK_tblFamily_ltbSchoolGrades_046 references SchoolGrade, so this unique index is what allows
// that foreign key to be created.
EaseHelper.ExecuteCommand(@" CREATE UNIQUE INDEX [NDX_UN_ltbSchoolGrades_222] ON ltbSchoolGrades  ([SchoolGrade])                                                                                                                        ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblPrivate_223] ON tblPrivate   ([SignificantID])                                                                                                                                     ",30);
EaseHelper.ExecuteCommand(@" CREATE UNIQUE INDEX [NDX_UN_ltbBuilding_224] ON ltbBuilding  ([Building])                                                                                                                                   ",30);
EaseHelper.ExecuteCommand(@" CREATE UNIQUE INDEX [NDX_UN_ltbStreet_225] ON ltbStreet  ([Street])                                                                                                                                         ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblReceipt_226] ON tblReceipt   ([SummaryFNDNumber])                                                                                                                                  ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblCorporate_227] ON tblCorporate   ([SummaryId])                                                                                                                                     ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblPrivate_228] ON tblPrivate   ([SummaryID])                                                                                                                                         ",30);
// tblAddress gets a plain index on DonorId alone, even though its primary key also starts with
// DonorId. No foreign key in this method is declared on tblAddress.
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblAddress_229] ON tblAddress   ([DonorId])                                                                                                                                           ",30);
// Each table with a foreign key to tblCampaign has a CampaignID index in this list: tblActivity,
// tblCampaignDetails, tblCampaignResponse, tblExpense, tblNotification, tblPledge, tblReceipt,
// tblVolunteerActivity, tblVolunteerHours and tblVolunteerScheduleNotes.
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblCampaignDetails_230] ON tblCampaignDetails   ([CampaignID])                                                                                                                        ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblExpense_231] ON tblExpense   ([CampaignID])                                                                                                                                        ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblNotification_232] ON tblNotification   ([CampaignID])                                                                                                                              ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblPledge_233] ON tblPledge   ([CampaignID])                                                                                                                                          ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblReceipt_234] ON tblReceipt   ([CampaignID])                                                                                                                                        ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblVolunteerActivity_235] ON tblVolunteerActivity   ([CampaignId])                                                                                                                    ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblVolunteerHours_236] ON tblVolunteerHours   ([CampaignID])                                                                                                                          ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblVolunteerScheduleNotes_237] ON tblVolunteerScheduleNotes   ([CampaignID])                                                                                                          ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblCorporate_238] ON tblCorporate   ([ContactID])                                                                                                                                     ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblReceipt_239] ON tblReceipt   ([ContactId])                                                                                                                                         ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblContact_240] ON tblContact   ([DonorId])                                                                                                                                           ",30);
// CampaignYear is indexed alone in tblDonorCampaign. It is the third column of that table's
// primary key, so the key index does not serve searches on the year alone.
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblDonorCampaign_241] ON tblDonorCampaign   ([CampaignYear])                                                                                                                          ",30);
// The pair (DonorID, DonorType) on tblCampaignResponse matches the two columns of
// FK_tblCampaignResponse_tblDonor_062, which cascades deletes from tblDonor by that pair.
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblCampaignResponse_242] ON tblCampaignResponse   ([DonorID],[DonorType])                                                                                                             ",30);
// The FundraisingNumber indexes from here to _286, together with _273, cover the referencing
// column of every FundraisingNumber foreign key added at the end. This holds whether the key
// points at tblDonor, tblPrivate or tblVolunteer.
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblCorporate_243] ON tblCorporate   ([FundraisingNumber])                                                                                                                             ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblCorporate_244] ON tblCorporate   ([SummaryId])                                                                                                                                     ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblDonorCampaign_245] ON tblDonorCampaign   ([FundraisingNumber])                                                                                                                     ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblDonorInterest_246] ON tblDonorInterest   ([FundraisingNumber])                                                                                                                     ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblDonorRecognition_247] ON tblDonorRecognition   ([FundraisingNumber])                                                                                                               ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblDonorSummary_248] ON tblDonorSummary   ([FundraisingNumber])                                                                                                                       ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblMembership_249] ON tblMembership   ([FundraisingNumber])                                                                                                                           ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblNotification_250] ON tblNotification   ([NotifyFNDNumber])                                                                                                                         ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblPledge_251] ON tblPledge   ([FundraisingNumber])                                                                                                                                   ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblPledge_252] ON tblPledge   ([PLVolunteerID])                                                                                                                                       ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblPrivate_253] ON tblPrivate   ([FundraisingNumber])                                                                                                                                 ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblPrivate_254] ON tblPrivate   ([SignificantFNDNumber])                                                                                                                              ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblPrivate_255] ON tblPrivate   ([SummaryID])                                                                                                                                         ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblQuality_256] ON tblQuality   ([FundraisingNumber])                                                                                                                                 ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblReceipt_257] ON tblReceipt   ([FundraisingNumber])                                                                                                                                 ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblReceipt_258] ON tblReceipt   ([SummaryFNDNumber])                                                                                                                                  ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblReceipt_259] ON tblReceipt   ([VolunteerID])                                                                                                                                       ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblRelationship_260] ON tblRelationship   ([RelatedToFNDNumber])                                                                                                                      ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblSchedule_261] ON tblSchedule   ([FundraisingNumber])                                                                                                                               ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblVolunteer_262] ON tblVolunteer   ([FundraisingNumber])                                                                                                                             ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblVolunteerSchedule_263] ON tblVolunteerSchedule   ([VolunteerFNDNumber])                                                                                                            ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblVolunteerScheduleNotes_264] ON tblVolunteerScheduleNotes   ([ClientFNDNumber])                                                                                                     ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblYearEndReceipts_265] ON tblYearEndReceipts   ([FundraisingNumber])                                                                                                                 ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblEmail_266] ON tblEmail   ([DonorID])                                                                                                                                               ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblExpense_267] ON tblExpense   ([ExpenseID])                                                                                                                                         ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblPhone_268] ON tblPhone   ([DonorId])                                                                                                                                               ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblPledgeDecline_269] ON tblPledgeDecline   ([PledgeDetailID])                                                                                                                        ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblReceipt_270] ON tblReceipt   ([PledgeDetailID])                                                                                                                                    ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblPledgeDetails_271] ON tblPledgeDetails   ([PledgeID])                                                                                                                              ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblReceipt_272] ON tblReceipt   ([PledgeID])                                                                                                                                          ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblAchievments_273] ON tblAchievments   ([FundraisingNumber])                                                                                                                         ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblFamily_274] ON tblFamily   ([DonorID])                                                                                                                                             ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblPrivate_275] ON tblPrivate   ([SignificantID])                                                                                                                                     ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblYearEndReceipts_276] ON tblYearEndReceipts   ([OriginalReceiptID])                                                                                                                 ",30);
// tblRelationship carries two donor identities: the related party (RelatedToID, RelatedToType) and
// the owner (DonorID, DonorType). Each pair is indexed to match the composite foreign keys _094
// and _095.
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblRelationship_277] ON tblRelationship   ([RelatedToID],[RelatedToType])                                                                                                             ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblRelationship_278] ON tblRelationship   ([DonorID],[DonorType])                                                                                                                     ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblSchedule_279] ON tblSchedule   ([UserID])                                                                                                                                          ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblVolunteerSchedule_280] ON tblVolunteerSchedule   ([VolunteerScheduleNoteID])                                                                                                       ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblCredential_281] ON tblCredential   ([FundraisingNumber])                                                                                                                           ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblVolunteerActivity_282] ON tblVolunteerActivity   ([FundraisingNumber])                                                                                                             ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblVolunteerHours_283] ON tblVolunteerHours   ([FundraisingNumber])                                                                                                                   ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblVolunteerInterest_284] ON tblVolunteerInterest   ([FundraisingNumber])                                                                                                             ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblVolunteerRecognition_285] ON tblVolunteerRecognition   ([FundraisingNumber])                                                                                                       ",30);
EaseHelper.ExecuteCommand(@" CREATE  INDEX [NDX_NN_tblVolunteerSummary_286] ON tblVolunteerSummary   ([FundraisingNumber])                                                                                                               ",30);
// The last four statements of the index phase are unique indexes. Each one fails if existing rows
// repeat its column values.
EaseHelper.ExecuteCommand(@" CREATE UNIQUE INDEX [NDX_UN_ltbVolunteerType_287] ON ltbVolunteerType  ([TypeDesc])                                                                                                                         ",30);
// This unique index on (DonorID, DonorType) in tblDonor lets the same DonorID appear once per
// DonorType. FK_tblCampaignResponse_tblDonor_062, FK_tblRelationship_tblDonor_094 and
// FK_tblRelationship_tblDonor_095 reference this pair, so it must exist before the foreign key
// section runs.
EaseHelper.ExecuteCommand(@" CREATE UNIQUE INDEX [NDX_UN_tblDonor_288] ON tblDonor  ([DonorID],[DonorType])                                                                                                                              ",30);
// tblVolunteerHours allows one row per FundraisingNumber, ActivityID and EntryDate. A volunteer
// can log the same activity on different entry dates, but two rows for the same activity and date
// already in the table make this statement fail, and after it succeeds such an insert is rejected.
EaseHelper.ExecuteCommand(@" CREATE UNIQUE INDEX [NDX_UN_tblVolunteerHours_289] ON tblVolunteerHours  ([FundraisingNumber],[ActivityID],[EntryDate])                                                                                     ",30);
// This is the last statement of the index phase. The status description must be unique, separately
// from the VolunteerScheduleActivityStatusID key (_170) that tblVolunteerSchedule references.
EaseHelper.ExecuteCommand(@" CREATE UNIQUE INDEX [NDX_UN_ltbVolunteerScheduleActivityStatus_290] ON ltbVolunteerScheduleActivityStatus  ([VolunteerScheduleActivityStatusDesc])                                                          ",30);
           #endregion

            #region Insert Foreign Keys

             // ADD CONSTRAINT ... FOREIGN KEY ... REFERENCES needs the referenced columns to be a
             // primary key or to carry a unique index, and every target used below was given one
             // above. Adding a key also checks the existing data: a non-null referencing value
             // with no matching row in the referenced table makes that statement fail. The FK_
             // names carry their own running numbers, separate from the NDX_ numbering.
             EaseHelper.ExecuteCommand(@"  ALTER TABLE tblAchievments ADD CONSTRAINT FK_tblAchievments_ltbAchievments_023 FOREIGN KEY (AchievmentID) REFERENCES ltbAchievments (AchievmentID)                                                                                        ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblAchievments ADD CONSTRAINT FK_tblAchievments_ltbAchievmentsInstitution_021 FOREIGN KEY (InstitutionID) REFERENCES ltbAchievmentsInstitution (InstitutionID)                                                                 ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblAchievments ADD CONSTRAINT FK_tblAchievments_ltbAchievmentsMajor_022 FOREIGN KEY (MajorID) REFERENCES ltbAchievmentsMajor (MajorID)                                                                                         ",30);
// ON DELETE CASCADE means that deleting a tblPrivate row also deletes the tblAchievments rows with
// the same FundraisingNumber. Keys without the clause instead reject the delete of a referenced
// row while referencing rows remain.
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblAchievments ADD CONSTRAINT FK_tblAchievments_tblPrivate_090 FOREIGN KEY (FundraisingNumber) REFERENCES tblPrivate (FundraisingNumber) ON DELETE CASCADE  ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblActivity ADD CONSTRAINT FK_tblActivity_ltbActivity_024 FOREIGN KEY (ActivityID) REFERENCES ltbActivity (ActivityID)                                                                                                         ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblActivity ADD CONSTRAINT FK_tblActivity_tblCampaign_014 FOREIGN KEY (CampaignID) REFERENCES tblCampaign (CampaignId)                                                                                                         ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblCampaign ADD CONSTRAINT FK_tblCampaign_ltbBreakout_027 FOREIGN KEY (BreakoutID) REFERENCES ltbBreakout (BreakoutID)                                                                                                         ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblCampaign ADD CONSTRAINT FK_tblCampaign_ltbLetter_039 FOREIGN KEY (LetterID) REFERENCES ltbLetter (LetterID)                                                                                                                 ",30);
// tblCampaignDetails rows must point at an existing campaign. With no cascade on this key, a
// campaign that still has detail rows cannot be deleted, unlike the tblExpense and tblNotification
// links to tblCampaign (_052, _053), which do cascade.
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblCampaignDetails ADD CONSTRAINT FK_tblCampaignDetails_tblCampaign_051 FOREIGN KEY (CampaignID) REFERENCES tblCampaign (CampaignID)                                                                                           ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblCampaignResponse ADD CONSTRAINT FK_tblCampaignResponse_tblCampaign_013 FOREIGN KEY (CampaignID) REFERENCES tblCampaign (CampaignId)                                                                                         ",30);
// This composite key (DonorId, DonorType) must match a tblDonor row on both columns. It can be
// created because NDX_UN_tblDonor_288 made that pair unique, and with the cascade, deleting the
// donor removes these response rows.
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblCampaignResponse ADD CONSTRAINT FK_tblCampaignResponse_tblDonor_062 FOREIGN KEY (DonorId,DonorType) REFERENCES tblDonor (DonorID,DonorType) ON DELETE CASCADE  ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblContact ADD CONSTRAINT FK_tblContact_ltbLanguage_030 FOREIGN KEY (LanguageID) REFERENCES ltbLanguage (LanguageID)                                                                                                           ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblContact ADD CONSTRAINT FK_tblContact_ltbSalutation_044 FOREIGN KEY (SalutationID) REFERENCES ltbSalutation (SalutationID)   ",30);
// tblContact and tblCorporate reference each other. Here tblContact.DonorID points at
// tblCorporate.DonorID with a cascade, and the next statement points tblCorporate.ContactId back
// at tblContact.ContactId without one.
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblContact ADD CONSTRAINT FK_tblContact_tblCorporate_061 FOREIGN KEY (DonorID) REFERENCES tblCorporate (DonorID) ON DELETE CASCADE                                                                                             ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblCorporate ADD CONSTRAINT FK_tblCorporate_tblContact_059 FOREIGN KEY (ContactId) REFERENCES tblContact (ContactId)                                                                                                           ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblCorporate ADD CONSTRAINT FK_tblCorporate_tblDonor_063 FOREIGN KEY (FundraisingNumber) REFERENCES tblDonor (FundraisingNumber) ON DELETE CASCADE  ",30);
// Like SignificantFNDNumber, SummaryFNDNumber, VolunteerID, PLVolunteerID, ClientFNDNumber,
// VolunteerFNDNumber, RelatedToFNDNumber and NotifyFNDNumber in other statements, SummaryID points
// at tblDonor.FundraisingNumber under a different column name and without a cascade. A donor that
// other rows still name through such a column therefore cannot be deleted.
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblCorporate ADD CONSTRAINT FK_tblCorporate_tblDonor_064 FOREIGN KEY (SummaryID) REFERENCES tblDonor (FundraisingNumber)                                                                                                       ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblCredential ADD CONSTRAINT FK_tblCredential_ltbCredential_002 FOREIGN KEY (CredentialID) REFERENCES ltbCredential (CredentialID)                                                                                             ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblCredential ADD CONSTRAINT FK_tblCredential_tblVolunteer_098 FOREIGN KEY (FundraisingNumber) REFERENCES tblVolunteer (FundraisingNumber) ON DELETE CASCADE  ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblDonor ADD CONSTRAINT FK_tblDonor_ltbLanguage_031 FOREIGN KEY (LanguageID) REFERENCES ltbLanguage (LanguageID)                                                                                                               ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblDonorCampaign ADD CONSTRAINT FK_tblDonorCampaign_tblDonor_065 FOREIGN KEY (FundraisingNumber) REFERENCES tblDonor (FundraisingNumber) ON DELETE CASCADE  ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblDonorInterest ADD CONSTRAINT FK_tblDonorInterest_ltbDonorInterest_003 FOREIGN KEY (InterestID) REFERENCES ltbDonorInterest (InterestID)                                                                                     ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblDonorInterest ADD CONSTRAINT FK_tblDonorInterest_tblDonor_066 FOREIGN KEY (FundraisingNumber) REFERENCES tblDonor (FundraisingNumber) ON DELETE CASCADE  ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblDonorRecognition ADD CONSTRAINT FK_tblDonorRecognition_ltbDonorRecognition_004 FOREIGN KEY (RecognitionID) REFERENCES ltbDonorRecognition (RecognitionID)                                                                   ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblDonorRecognition ADD CONSTRAINT FK_tblDonorRecognition_tblDonor_067 FOREIGN KEY (FundraisingNumber) REFERENCES tblDonor (FundraisingNumber) ON DELETE CASCADE  ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblDonorSummary ADD CONSTRAINT FK_tblDonorSummary_tblDonor_068 FOREIGN KEY (FundraisingNumber) REFERENCES tblDonor (FundraisingNumber) ON DELETE CASCADE  ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblExpense ADD CONSTRAINT FK_tblExpense_ltbExpense_005 FOREIGN KEY (ExpenseID) REFERENCES ltbExpense (ExpenseID)                                                                                                               ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblExpense ADD CONSTRAINT FK_tblExpense_tblCampaign_052 FOREIGN KEY (CampaignID) REFERENCES tblCampaign (CampaignID) ON DELETE CASCADE                                                                                         ",30);
// Lookup references such as EventDateDescId have no cascade. A lookup row in use cannot be
// deleted, and a change to its key value is rejected while referencing rows exist.
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblFamily ADD CONSTRAINT FK_tblFamily_ltbFamily_029 FOREIGN KEY (EventDateDescId) REFERENCES ltbFamily (EventDateDescId)   ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblFamily ADD CONSTRAINT FK_tblFamily_ltbRelationship_042 FOREIGN KEY (RelationID) REFERENCES ltbRelationship (RelationID)                                                                                                     ",30);
// This is the only ON UPDATE CASCADE in the method: changing a SchoolGrade value in
// ltbSchoolGrades rewrites the matching tblFamily.SchoolGrade values instead of being rejected. It
// references the unique SchoolGrade column, not the GradeID key.
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblFamily ADD CONSTRAINT FK_tblFamily_ltbSchoolGrades_046 FOREIGN KEY (SchoolGrade) REFERENCES ltbSchoolGrades (SchoolGrade)  ON UPDATE CASCADE  ",30);
// Worked chain: deleting a tblDonor row removes the tblPrivate row with its FundraisingNumber
// through _073. That removal in turn deletes the tblFamily rows with the matching DonorID through
// this key and the tblAchievments rows through _090.
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblFamily ADD CONSTRAINT FK_tblFamily_tblPrivate_091 FOREIGN KEY (DonorID) REFERENCES tblPrivate (DonorID) ON DELETE CASCADE                                                                                                   ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblLinks ADD CONSTRAINT FK_tblLinks_ltbLinkTypes_017 FOREIGN KEY (LinkTypeId) REFERENCES ltbLinkTypes (LinkTypeId)                                                                                                             ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblMembership ADD CONSTRAINT FK_tblMembership_ltbMembership_006 FOREIGN KEY (MembershipID) REFERENCES ltbMembership (MembershipID)                                                                                             ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblMembership ADD CONSTRAINT FK_tblMembership_tblDonor_069 FOREIGN KEY (FundraisingNumber) REFERENCES tblDonor (FundraisingNumber) ON DELETE CASCADE  ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblNotification ADD CONSTRAINT FK_tblNotification_ltbRelationship_043 FOREIGN KEY (RelationId) REFERENCES ltbRelationship (RelationId)                                                                                         ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblNotification ADD CONSTRAINT FK_tblNotification_tblCampaign_053 FOREIGN KEY (CampaignID) REFERENCES tblCampaign (CampaignID) ON DELETE CASCADE  ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblNotification ADD CONSTRAINT FK_tblNotification_tblDonor_070 FOREIGN KEY (NotifyFNDNumber) REFERENCES tblDonor (FundraisingNumber)   ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblPledge ADD CONSTRAINT FK_tblPledge_ltbBreakout_028 FOREIGN KEY (PLBreakoutID) REFERENCES ltbBreakout (BreakoutID)                                                                                                           ",30);
// tblPledge.PaymentMethod references ltbPaymentMethod.MethodID, a column with another name. The
// columns in FOREIGN KEY (...) and REFERENCES ... (...) pair up by position, not by name.
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblPledge ADD CONSTRAINT FK_tblPledge_ltbPaymentMethod_007 FOREIGN KEY (PaymentMethod) REFERENCES ltbPaymentMethod (MethodID)                                                                                                  ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblPledge ADD CONSTRAINT FK_tblPledge_tblCampaign_054 FOREIGN KEY (CampaignId) REFERENCES tblCampaign (CampaignId)                                                                                                             ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblPledge ADD CONSTRAINT FK_tblPledge_tblDonor_071 FOREIGN KEY (FundraisingNumber) REFERENCES tblDonor (FundraisingNumber) ON DELETE CASCADE  ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblPledge ADD CONSTRAINT FK_tblPledge_tblDonor_072 FOREIGN KEY (PLVolunteerID) REFERENCES tblDonor (FundraisingNumber)                                                                                                         ",30);
// tblPledgeDecline cascades from tblPledgeDetails, which cascades from tblPledge (_088), which in
// turn cascades from tblDonor (_071). One donor delete can therefore reach pledges, their detail
// rows and their decline rows.
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblPledgeDecline ADD CONSTRAINT FK_tblPledgeDecline_tblPledgeDetails_086 FOREIGN KEY (PledgeDetailID) REFERENCES tblPledgeDetails (PledgeDetailID) ON DELETE CASCADE                                                           ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblPledgeDetails ADD CONSTRAINT FK_tblPledgeDetails_tblPledge_088 FOREIGN KEY (PledgeId) REFERENCES tblPledge (PledgeId) ON DELETE CASCADE                                                                                     ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblPrivate ADD CONSTRAINT FK_tblPrivate_ltbSalutation_045 FOREIGN KEY (SalutationID) REFERENCES ltbSalutation (SalutationID)   ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblPrivate ADD CONSTRAINT FK_tblPrivate_tblDonor_073 FOREIGN KEY (FundraisingNumber) REFERENCES tblDonor (FundraisingNumber) ON DELETE CASCADE  ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblPrivate ADD CONSTRAINT FK_tblPrivate_tblDonor_074 FOREIGN KEY (SignificantFNDNumber) REFERENCES tblDonor (FundraisingNumber)                                                                                                ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblPrivate ADD CONSTRAINT FK_tblPrivate_tblDonor_075 FOREIGN KEY (SummaryID) REFERENCES tblDonor (FundraisingNumber)                                                                                                           ",30);
// This is a self reference: tblPrivate.SignificantId points at another tblPrivate row's DonorId.
// With no cascade, a private donor that another row names as SignificantId cannot be deleted while
// that link remains.
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblPrivate ADD CONSTRAINT FK_tblPrivate_tblPrivate_092 FOREIGN KEY (SignificantId) REFERENCES tblPrivate (DonorId)                                                                                                             ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblQuality ADD CONSTRAINT FK_tblQuality_ltbQuality_008 FOREIGN KEY (QualityID) REFERENCES ltbQuality (QualityID)                                                                                                               ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblQuality ADD CONSTRAINT FK_tblQuality_tblDonor_076 FOREIGN KEY (FundraisingNumber) REFERENCES tblDonor (FundraisingNumber) ON DELETE CASCADE  ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblReceipt ADD CONSTRAINT FK_tblReceipt_ltbBreakout_019 FOREIGN KEY (RegBreakoutID) REFERENCES ltbBreakout (BreakoutID)                                                                                                        ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblReceipt ADD CONSTRAINT FK_tblReceipt_ltbLetter_040 FOREIGN KEY (LetterID) REFERENCES ltbLetter (LetterID)                                                                                                                   ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblReceipt ADD CONSTRAINT FK_tblReceipt_ltbPaymentMethod_041 FOREIGN KEY (PaymentMethod) REFERENCES ltbPaymentMethod (MethodId)                                                                                                ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblReceipt ADD CONSTRAINT FK_tblReceipt_tblCampaign_055 FOREIGN KEY (CampaignId) REFERENCES tblCampaign (CampaignId)                                                                                                           ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblReceipt ADD CONSTRAINT FK_tblReceipt_tblContact_060 FOREIGN KEY (ContactID) REFERENCES tblContact (ContactID)                                                                                                               ",30);
// Deleting a donor deletes its receipts through this key. That in turn removes their
// tblReceiptDetails rows (_016) and tblTicketNumber rows (_018) through their own cascading keys.
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblReceipt ADD CONSTRAINT FK_tblReceipt_tblDonor_077 FOREIGN KEY (FundraisingNumber) REFERENCES tblDonor (FundraisingNumber) ON DELETE CASCADE  ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblReceipt ADD CONSTRAINT FK_tblReceipt_tblDonor_078 FOREIGN KEY (SummaryFNDNumber) REFERENCES tblDonor (FundraisingNumber)                                                                                                    ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblReceipt ADD CONSTRAINT FK_tblReceipt_tblDonor_079 FOREIGN KEY (VolunteerID) REFERENCES tblDonor (FundraisingNumber)                                                                                                         ",30);
// tblReceipt links to both tblPledge and tblPledgeDetails without cascades. A pledge or pledge
// detail that a receipt still names cannot be deleted on its own.
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblReceipt ADD CONSTRAINT FK_tblReceipt_tblPledge_089 FOREIGN KEY (PledgeId) REFERENCES tblPledge (PledgeId)                                                                                                                   ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblReceipt ADD CONSTRAINT FK_tblReceipt_tblPledgeDetails_087 FOREIGN KEY (PledgeDetailId) REFERENCES tblPledgeDetails (PledgeDetailId)                                                                                         ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblReceiptDetails ADD CONSTRAINT FK_tblReceiptDetails_ltbBreakout_001 FOREIGN KEY (BreakoutID) REFERENCES ltbBreakout (BreakoutID)                                                                                             ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblReceiptDetails ADD CONSTRAINT FK_tblReceiptDetails_tblReceipt_016 FOREIGN KEY (ReceiptID) REFERENCES tblReceipt (ReceiptID) ON DELETE CASCADE  ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblRelationship ADD CONSTRAINT FK_tblRelationship_ltbRelationship_009 FOREIGN KEY (RelationIDFrom) REFERENCES ltbRelationship (RelationID)                                                                                     ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblRelationship ADD CONSTRAINT FK_tblRelationship_ltbRelationship_010 FOREIGN KEY (RelationIDTo) REFERENCES ltbRelationship (RelationID)                                                                                       ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblRelationship ADD CONSTRAINT FK_tblRelationship_tblDonor_080 FOREIGN KEY (RelatedToFNDNumber) REFERENCES tblDonor (FundraisingNumber)   ",30);
// The related-party pair (RelatedToID, RelatedToType) has no cascade, while the owner pair
// (DonorID, DonorType) in the next statement does. Deleting a donor removes the relationship rows
// it owns but is rejected while another donor's relationship still points at it.
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblRelationship ADD CONSTRAINT FK_tblRelationship_tblDonor_094 FOREIGN KEY (RelatedToID,RelatedToType) REFERENCES tblDonor (DonorID,DonorType)                                                                                 ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblRelationship ADD CONSTRAINT FK_tblRelationship_tblDonor_095 FOREIGN KEY (DonorID,DonorType) REFERENCES tblDonor (DonorID,DonorType) ON DELETE CASCADE                                                                       ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblSchedule ADD CONSTRAINT FK_tblSchedule_tblDonor_081 FOREIGN KEY (FundraisingNumber) REFERENCES tblDonor (FundraisingNumber) ON DELETE CASCADE  ",30);
// tblSchedule has two cascading parents. Deleting either the donor (_081) or the user named in
// UserID removes the schedule rows that reference it.
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblSchedule ADD CONSTRAINT FK_tblSchedule_tblUsers_096 FOREIGN KEY (UserID) REFERENCES tblUsers (UserID) ON DELETE CASCADE                                                                                                     ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblSystemDefaults ADD CONSTRAINT FK_tblSystemDefaults_ltbLanguage_032 FOREIGN KEY (LanguageID) REFERENCES ltbLanguage (LanguageID)                                                                                             ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblTicketNumber ADD CONSTRAINT FK_tblTicketNumber_tblReceipt_018 FOREIGN KEY (ReceiptID) REFERENCES tblReceipt (ReceiptID) ON DELETE CASCADE  ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblVolunteer ADD CONSTRAINT FK_tblVolunteer_ltbLanguage_033 FOREIGN KEY (LangSpoken1) REFERENCES ltbLanguage (LanguageID)                                                                                                      ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblVolunteer ADD CONSTRAINT FK_tblVolunteer_ltbLanguage_034 FOREIGN KEY (LangSpoken2) REFERENCES ltbLanguage (LanguageID)                                                                                                      ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblVolunteer ADD CONSTRAINT FK_tblVolunteer_ltbLanguage_035 FOREIGN KEY (LangSpoken3) REFERENCES ltbLanguage (LanguageID)                                                                                                      ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblVolunteer ADD CONSTRAINT FK_tblVolunteer_ltbLanguage_036 FOREIGN KEY (LangWritten1) REFERENCES ltbLanguage (LanguageID)                                                                                                     ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblVolunteer ADD CONSTRAINT FK_tblVolunteer_ltbLanguage_037 FOREIGN KEY (LangWritten2) REFERENCES ltbLanguage (LanguageID)                                                                                                     ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblVolunteer ADD CONSTRAINT FK_tblVolunteer_ltbLanguage_038 FOREIGN KEY (LangWritten3) REFERENCES ltbLanguage (LanguageID)                                                                                                     ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblVolunteer ADD CONSTRAINT FK_tblVolunteer_ltbVolunteerRegion_020 FOREIGN KEY (VolunteerRegionID) REFERENCES ltbVolunteerRegion (VolunteerRegionID)                                                                           ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblVolunteer ADD CONSTRAINT FK_tblVolunteer_tblDonor_082 FOREIGN KEY (FundraisingNumber) REFERENCES tblDonor (FundraisingNumber) ON DELETE CASCADE  ",30);
// tblVolunteerActivity references tblActivity.CampaignActivityID, the primary key set at _173, and
// separately references tblCampaign through CampaignID. Neither key cascades, while its link to
// tblVolunteer two statements below does.
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblVolunteerActivity ADD CONSTRAINT FK_tblVolunteerActivity_tblActivity_015 FOREIGN KEY (CampaignActivityID) REFERENCES tblActivity (CampaignActivityID)                                                                       ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblVolunteerActivity ADD CONSTRAINT FK_tblVolunteerActivity_tblCampaign_056 FOREIGN KEY (CampaignID) REFERENCES tblCampaign (CampaignID)                                                                                       ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblVolunteerActivity ADD CONSTRAINT FK_tblVolunteerActivity_tblVolunteer_099 FOREIGN KEY (FundraisingNumber) REFERENCES tblVolunteer (FundraisingNumber) ON DELETE CASCADE  ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblVolunteerHours ADD CONSTRAINT FK_tblVolunteerHours_ltbActivity_025 FOREIGN KEY (ActivityID) REFERENCES ltbActivity (ActivityID)   ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblVolunteerHours ADD CONSTRAINT FK_tblVolunteerHours_ltbVolunteerType_048 FOREIGN KEY (VolunteerTypeID) REFERENCES ltbVolunteerType (VolunteerTypeID)   ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblVolunteerHours ADD CONSTRAINT FK_tblVolunteerHours_tblCampaign_057 FOREIGN KEY (CampaignId) REFERENCES tblCampaign (CampaignId)                                                                                             ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblVolunteerHours ADD CONSTRAINT FK_tblVolunteerHours_tblVolunteer_100 FOREIGN KEY (FundraisingNumber) REFERENCES tblVolunteer (FundraisingNumber) ON DELETE CASCADE  ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblVolunteerInterest ADD CONSTRAINT FK_tblVolunteerInterest_ltbVolunteerInterest_011 FOREIGN KEY (InterestID) REFERENCES ltbVolunteerInterest (InterestID)                                                                     ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblVolunteerInterest ADD CONSTRAINT FK_tblVolunteerInterest_tblVolunteer_101 FOREIGN KEY (FundraisingNumber) REFERENCES tblVolunteer (FundraisingNumber) ON DELETE CASCADE  ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblVolunteerRecognition ADD CONSTRAINT FK_tblVolunteerRecognition_ltbVolunteerRecognition_012 FOREIGN KEY (RecognitionID) REFERENCES ltbVolunteerRecognition (RecognitionID)                                                   ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblVolunteerRecognition ADD CONSTRAINT FK_tblVolunteerRecognition_tblVolunteer_102 FOREIGN KEY (FundraisingNumber) REFERENCES tblVolunteer (FundraisingNumber) ON DELETE CASCADE  ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblVolunteerSchedule ADD CONSTRAINT FK_tblVolunteerSchedule_ltbActivity_026 FOREIGN KEY (ActivityID) REFERENCES ltbActivity (ActivityID)                                                                                       ",30);
// This key references the VolunteerScheduleActivityStatusID key created at _170. Like the other
// lookup links, it has no cascade, so a status still in use cannot be deleted.
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblVolunteerSchedule ADD CONSTRAINT FK_tblVolunteerSchedule_ltbVolunteerScheduleActivityStatus_047 FOREIGN KEY (VolunteerScheduleActivityStatusID) REFERENCES ltbVolunteerScheduleActivityStatus (VolunteerScheduleActivityStatusID) ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblVolunteerSchedule ADD CONSTRAINT FK_tblVolunteerSchedule_tblDonor_083 FOREIGN KEY (VolunteerFNDNumber) REFERENCES tblDonor (FundraisingNumber)                                                                              ",30);
// tblVolunteerSchedule.VolunteerScheduleNoteID points at tblVolunteerScheduleNotes, whose own rows
// reference tblCampaign and tblDonor in the next two statements. None of these three keys
// cascades.
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblVolunteerSchedule ADD CONSTRAINT FK_tblVolunteerSchedule_tblVolunteerScheduleNotes_097 FOREIGN KEY (VolunteerScheduleNoteID) REFERENCES tblVolunteerScheduleNotes (VolunteerScheduleNoteID)                                 ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblVolunteerScheduleNotes ADD CONSTRAINT FK_tblVolunteerScheduleNotes_tblCampaign_058 FOREIGN KEY (CampaignID) REFERENCES tblCampaign (CampaignID)                                                                             ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblVolunteerScheduleNotes ADD CONSTRAINT FK_tblVolunteerScheduleNotes_tblDonor_084 FOREIGN KEY (ClientFNDNumber) REFERENCES tblDonor (FundraisingNumber)                                                                       ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblVolunteerSummary ADD CONSTRAINT FK_tblVolunteerSummary_tblVolunteer_103 FOREIGN KEY (FundraisingNumber) REFERENCES tblVolunteer (FundraisingNumber) ON DELETE CASCADE  ",30);
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblYearEndReceipts ADD CONSTRAINT FK_tblYearEndReceipts_tblDonor_085 FOREIGN KEY (FundraisingNumber) REFERENCES tblDonor (FundraisingNumber) ON DELETE CASCADE  ",30);
// This is the last statement. OriginalReceiptID refers back to tblReceipt without a cascade, so a
// receipt that a year-end receipt names cannot be deleted while that reference remains, and that
// includes a delete that arrives through the donor cascade at _077.
EaseHelper.ExecuteCommand(@"  ALTER TABLE tblYearEndReceipts ADD CONSTRAINT FK_tblYearEndReceipts_tblReceipt_093 FOREIGN KEY (OriginalReceiptID) REFERENCES tblReceipt (ReceiptID)                                                                                       ",30);
            
            #endregion





            #endregion Foreign Keys g_databaseVersion

        }

    }
}
