-- Test data: an Access database at version 3.37, as SQLite holds it for the database stand-in in
-- stubs/. It has every table and column that the steps from 3.37 to 4.16 and the maintenance
-- routines use, a few keys and relationships of that version, and a few rows in the tables the
-- steps change. Load it with: sqlite3 EASE.MDB < ease337.sql

CREATE TABLE ltbLanguage (
    LanguageID INTEGER NOT NULL,
    LanguageName NCHAR VARYING (50),
    CONSTRAINT PrimaryKey PRIMARY KEY (LanguageID));
CREATE TABLE ltbSalutation (
    SalutationID INTEGER NOT NULL,
    Salutation NCHAR VARYING (50),
    System BIT,
    CONSTRAINT PrimaryKey PRIMARY KEY (SalutationID));
CREATE TABLE ltbBreakout (
    BreakoutID INTEGER NOT NULL,
    BreakoutCode NCHAR VARYING (50),
    CONSTRAINT PrimaryKey PRIMARY KEY (BreakoutID));
CREATE TABLE ltbLetter (
    LetterID INTEGER NOT NULL,
    LetterDesc NCHAR VARYING (50),
    CONSTRAINT PrimaryKey PRIMARY KEY (LetterID));
CREATE TABLE ltbPaymentMethod (
    MethodID INTEGER NOT NULL,
    Description NCHAR VARYING (50),
    System BIT,
    CONSTRAINT PrimaryKey PRIMARY KEY (MethodID));
CREATE TABLE tblDonor (
    ID INTEGER NOT NULL,
    DonorID INTEGER,
    DonorType NCHAR VARYING (1),
    FundraisingNumber NCHAR VARYING (7),
    LanguageID INTEGER,
    AddToExport BIT,
    CONSTRAINT PrimaryKey PRIMARY KEY (ID));
CREATE TABLE tblPrivate (
    DonorID INTEGER NOT NULL,
    LinkField NCHAR VARYING (50),
    DemographicCode NCHAR VARYING (50),
    FundraisingNumber NCHAR VARYING (7),
    SalutationID INTEGER,
    PrimaryPostalCode NCHAR VARYING (50),
    SignificantID INTEGER,
    SummaryID NCHAR VARYING (7),
    SignificantFNDNumber NCHAR VARYING (7),
    FirstName NCHAR VARYING (25),
    LastName NCHAR VARYING (25),
    Initial NCHAR VARYING (25),
    Status tinyint,
    ShareData BIT,
    OnceAYear BIT,
    Donor BIT,
    Volunteer BIT,
    Newsletter BIT,
    SuppressMail BIT,
    LabelCount tinyint,
    Notes TEXT,
    CONSTRAINT PrimaryKey PRIMARY KEY (DonorID),
    CONSTRAINT tblDonortblPrivate FOREIGN KEY (FundraisingNumber) REFERENCES tblDonor (FundraisingNumber) ON DELETE CASCADE);
CREATE TABLE tblCorporate (
    DonorId INTEGER NOT NULL,
    LinkField NCHAR VARYING (50),
    CompanyName NCHAR VARYING (50),
    ContactID INTEGER,
    DemographicCode NCHAR VARYING (50),
    FundraisingNumber NCHAR VARYING (7),
    PrimaryPostalCode NCHAR VARYING (50),
    SummaryId NCHAR VARYING (7),
    Status tinyint,
    Volunteer BIT,
    ShareData BIT,
    OnceAYear BIT,
    Newsletter BIT,
    LabelCount tinyint,
    Notes TEXT,
    CONSTRAINT PrimaryKey PRIMARY KEY (DonorId),
    CONSTRAINT tblDonortblCorporate FOREIGN KEY (FundraisingNumber) REFERENCES tblDonor (FundraisingNumber) ON DELETE CASCADE);
CREATE TABLE tblCampaign (
    CampaignId INTEGER NOT NULL,
    MaxTicketNumber INTEGER,
    CampaignType NCHAR VARYING (50),
    BreakoutID INTEGER,
    CampaignYear INTEGER,
    CampaignCode NCHAR VARYING (50),
    LetterID INTEGER,
    OneYearFromReceiptDate BIT,
    IsMembership BIT,
    OneYearFromReceiptDateMonthEnd BIT,
    RenewalDate DATETIME,
    MailCount INTEGER,
    ReminderCount INTEGER,
    DonationCategory tinyint,
    TicketPrice money,
    TicketValue money,
    ReceiptMessage BIT,
    PrintDescription BIT,
    PrintStartDate BIT,
    PrintThankyou BIT,
    Contribution10 INTEGER,
    Contribution25 INTEGER,
    Contribution50 INTEGER,
    Contribution100 INTEGER,
    Contribution250 INTEGER,
    Contribution500 INTEGER,
    Contribution1K INTEGER,
    Contribution5K INTEGER,
    Contribution10K INTEGER,
    Contribution25K INTEGER,
    Contribution50K INTEGER,
    Contribution100K INTEGER,
    Contribution100P INTEGER,
    UseSignatureFile BIT,
    CPCharitable BIT,
    CPYearlyReceipting BIT,
    CPOnGoing BIT,
    TicketNumberUnique BIT,
    CONSTRAINT PrimaryKey PRIMARY KEY (CampaignId));
CREATE TABLE tblPledge (
    PledgeID INTEGER NOT NULL,
    AccountNumber NCHAR VARYING (30),
    DonorName NCHAR VARYING (50),
    PaymentMethod INTEGER,
    CampaignID INTEGER,
    DonorID INTEGER,
    FundraisingNumber NCHAR VARYING (7),
    PLBreakoutID INTEGER,
    PledgeBatchNumber INTEGER,
    PLVolunteerID NCHAR VARYING (7),
    PledgeAmount money,
    PledgeCount tinyint,
    YearlyReceipting BIT,
    OnGoing BIT,
    OngoingCancelled BIT,
    PLCharitable BIT,
    PledgeNotes NCHAR VARYING (100),
    CONSTRAINT PrimaryKey PRIMARY KEY (PledgeID));
CREATE TABLE tblReceipt (
    ReceiptID INTEGER NOT NULL,
    TicketNumber INTEGER,
    BatchNumber INTEGER,
    CampaignID INTEGER,
    FundraisingNumber NCHAR VARYING (7),
    LetterID INTEGER,
    PaymentMethod INTEGER,
    ReceiptDate DATETIME,
    SummaryFNDNumber NCHAR VARYING (7),
    ContactId INTEGER,
    VolunteerID NCHAR VARYING (7),
    PledgeDetailID INTEGER,
    PledgeID INTEGER,
    ReceiptNumber INTEGER,
    DonorId INTEGER,
    Amount money,
    RegistrationAmount money,
    ReceiptRequired tinyint,
    Charitable BIT,
    Printed BIT,
    Void BIT,
    Archived BIT,
    Updated BIT,
    YearlyReceipting BIT,
    InProcess BIT,
    DonorSummaryID INTEGER,
    CONSTRAINT PrimaryKey PRIMARY KEY (ReceiptID),
    CONSTRAINT tblDonortblReceipt FOREIGN KEY (FundraisingNumber) REFERENCES tblDonor (FundraisingNumber) ON DELETE CASCADE);
CREATE TABLE ltbAchievments (
    AchievmentDesc NCHAR VARYING (50),
    AchievmentID INTEGER);
CREATE TABLE ltbAchievmentsInstitution (
    InstitutionDesc NCHAR VARYING (50),
    InstitutionID INTEGER);
CREATE TABLE ltbAchievmentsMajor (
    MajorDesc NCHAR VARYING (50),
    MajorID INTEGER);
CREATE TABLE ltbActivity (
    ActivityID INTEGER,
    Activity NCHAR VARYING (50));
CREATE TABLE ltbAddressType (
    AddressType NCHAR VARYING (50));
CREATE TABLE ltbBuilding (
    Building NCHAR VARYING (50));
CREATE TABLE ltbCampaignCode (
    CampaignCode NCHAR VARYING (50));
CREATE TABLE ltbCampaignType (
    CampaignType NCHAR VARYING (50));
CREATE TABLE ltbCity (
    City NCHAR VARYING (50));
CREATE TABLE ltbCodes (
    CodeDesc NCHAR VARYING (50),
    TableName NCHAR VARYING (50),
    CodeID INTEGER);
CREATE TABLE ltbCountry (
    Country NCHAR VARYING (50));
CREATE TABLE ltbCredential (
    Credential NCHAR VARYING (50),
    CredentialID INTEGER);
CREATE TABLE ltbDemographic (
    DemographicCode NCHAR VARYING (50));
CREATE TABLE ltbDesignation (
    Designation NCHAR VARYING (50));
CREATE TABLE ltbDonorInterest (
    Interest NCHAR VARYING (50),
    InterestID INTEGER);
CREATE TABLE ltbDonorRecognition (
    RecognitionID INTEGER,
    Recognition NCHAR VARYING (50));
CREATE TABLE ltbEmailType (
    EmailType NCHAR VARYING (50),
    System BIT);
CREATE TABLE ltbExpense (
    Expense NCHAR VARYING (50),
    ExpenseID INTEGER);
CREATE TABLE ltbFamily (
    EventDateDescId INTEGER);
CREATE TABLE ltbMailList (
    MailingListDesc NCHAR VARYING (50));
CREATE TABLE ltbMembership (
    Membership NCHAR VARYING (50),
    MembershipID INTEGER);
CREATE TABLE ltbPhoneType (
    PhoneType NCHAR VARYING (50));
CREATE TABLE ltbPledgeDecline (
    DeclineCode NCHAR VARYING (50),
    System BIT);
CREATE TABLE ltbPledgeNotes (
    PledgeNotes NCHAR VARYING (100));
CREATE TABLE ltbProvince (
    ProvinceCode NCHAR VARYING (50));
CREATE TABLE ltbQuality (
    QualityID INTEGER,
    Quality NCHAR VARYING (50));
CREATE TABLE ltbRelationship (
    RelationID INTEGER,
    Relation NCHAR VARYING (50));
CREATE TABLE ltbSchedulePurpose (
    SchedulePurposeDesc NCHAR VARYING (50),
    SchedulePurposeID INTEGER);
CREATE TABLE ltbScheduleRequirement (
    ScheduleRequirementDesc NCHAR VARYING (50),
    ScheduleRequirementID INTEGER);
CREATE TABLE ltbSchoolGrades (
    GradeID INTEGER,
    SchoolGrade NCHAR VARYING (50));
CREATE TABLE ltbStreet (
    Street NCHAR VARYING (50));
CREATE TABLE ltbTitle (
    Title NCHAR VARYING (50));
CREATE TABLE ltbVolunteerInterest (
    Interest NCHAR VARYING (50),
    InterestID INTEGER);
CREATE TABLE ltbVolunteerRecognition (
    RecognitionID INTEGER,
    Recognition NCHAR VARYING (50));
CREATE TABLE ltbVolunteerScheduleActivityStatus (
    VolunteerScheduleActivityStatusID INTEGER,
    VolunteerScheduleActivityStatusDesc NCHAR VARYING (50),
    System BIT);
CREATE TABLE ltbVolunteerType (
    VolunteerTypeID INTEGER,
    TypeDesc NCHAR VARYING (50));
CREATE TABLE tblAchievments (
    InstitutionID INTEGER,
    MajorID INTEGER,
    AchievmentID INTEGER,
    ID INTEGER,
    FundraisingNumber NCHAR VARYING (7));
CREATE TABLE tblActivity (
    CampaignID INTEGER,
    CampaignActivityID INTEGER,
    ActivityID INTEGER);
CREATE TABLE tblAddress (
    DonorId INTEGER,
    AddressCode NCHAR VARYING (50),
    PostalCode NCHAR VARYING (50),
    DonorType NCHAR VARYING (1),
    AddressID INTEGER,
    Address NCHAR VARYING (50),
    ApartmentNo NCHAR VARYING (50),
    BuildingNo NCHAR VARYING (50),
    BuildingName NCHAR VARYING (50),
    City NCHAR VARYING (50),
    Province NCHAR VARYING (50),
    Country NCHAR VARYING (50));
CREATE TABLE tblCampaignDetails (
    CampaignID INTEGER,
    Year INTEGER,
    DonationTotal money,
    DonationPrivate money,
    DonationCorporate money,
    DonationPrivateInKind money,
    DonationCorporateInKind money,
    DonationRegistration money,
    DonationPledges money);
CREATE TABLE tblCampaignResponse (
    CampaignID INTEGER,
    DonorID INTEGER,
    DonorType NCHAR VARYING (1),
    Response BIT,
    Reminder BIT,
    ReminderResponse BIT,
    CONSTRAINT tblDonortblCampaignResponse FOREIGN KEY (DonorID, DonorType) REFERENCES tblDonor (DonorID, DonorType) ON DELETE CASCADE);
CREATE TABLE tblContact (
    ContactId INTEGER NOT NULL,
    DonorId INTEGER,
    LanguageID INTEGER,
    SalutationID INTEGER,
    MailingAddressID INTEGER,
    PrimaryAddressID INTEGER,
    FirstName NCHAR VARYING (25),
    LastName NCHAR VARYING (25),
    AddToExport BIT,
    Title NCHAR VARYING (50),
    CONSTRAINT PrimaryKey PRIMARY KEY (ContactId));
CREATE TABLE tblCredential (
    CredentialID INTEGER,
    DonorId INTEGER,
    DonorType NCHAR VARYING (1),
    Date DATETIME,
    FundraisingNumber NCHAR VARYING (7));
CREATE TABLE tblDonorCampaign (
    CampaignType NCHAR VARYING (50),
    DonorId INTEGER,
    DonorType NCHAR VARYING (1),
    CampaignYear INTEGER,
    FundraisingNumber NCHAR VARYING (7));
CREATE TABLE tblDonorInterest (
    InterestID INTEGER,
    DonorId INTEGER,
    DonorType NCHAR VARYING (1),
    FundraisingNumber NCHAR VARYING (7));
CREATE TABLE tblDonorRecognition (
    RecognitionID INTEGER,
    DonorId INTEGER,
    DonorType NCHAR VARYING (1),
    Date DATETIME,
    FundraisingNumber NCHAR VARYING (7));
CREATE TABLE tblDonorSummary (
    FundraisingNumber NCHAR VARYING (7),
    Year INTEGER,
    DonorId INTEGER,
    DonorType NCHAR VARYING (1),
    Total money,
    TicketSales money,
    Donations money,
    Marketing money,
    Merchandise money,
    Participation money,
    DonationCount INTEGER,
    DonorSummaryID INTEGER);
CREATE TABLE tblEmail (
    DonorId INTEGER,
    DonorType NCHAR VARYING (1),
    EmailID INTEGER,
    CONSTRAINT tblPrivatetblEmail FOREIGN KEY (DonorId) REFERENCES tblPrivate (DonorID));
CREATE TABLE tblExpense (
    ExpenseID INTEGER,
    CampaignID INTEGER,
    Amount money);
CREATE TABLE tblFamily (
    EventDateDescId INTEGER,
    RelationID INTEGER,
    SchoolGrade NCHAR VARYING (50),
    DonorID INTEGER);
CREATE TABLE tblLabel (
    LinkField NCHAR VARYING (50),
    CompanyName NCHAR VARYING (50),
    LabelID INTEGER,
    AcquiredBy NCHAR VARYING (50),
    NotificationName NCHAR VARYING (50),
    ActivityCode NCHAR VARYING (50),
    CampaignID INTEGER,
    DemographicCode NCHAR VARYING (50),
    DonorID INTEGER,
    PostalCode NCHAR VARYING (50),
    ApartmentNo NCHAR VARYING (50),
    LastName NCHAR VARYING (25),
    FirstName NCHAR VARYING (25),
    Initial NCHAR VARYING (25),
    BuildingNo NCHAR VARYING (50),
    BuildingName NCHAR VARYING (50),
    City NCHAR VARYING (50),
    Province NCHAR VARYING (50),
    ToWhom NCHAR VARYING (50),
    ToWhom2 NCHAR VARYING (50),
    SortField NCHAR VARYING (50),
    OnceAYear BIT,
    ShareData BIT,
    Newsletter BIT,
    ReceiptNumber INTEGER,
    Charitable BIT,
    Void BIT,
    AddToExport BIT,
    SuppressMail BIT,
    DonationCount INTEGER,
    Title NCHAR VARYING (50));
CREATE TABLE tblMembership (
    MembershipID INTEGER,
    DonorId INTEGER,
    DonorType NCHAR VARYING (1),
    Date DATETIME,
    Title NCHAR VARYING (50),
    FundraisingNumber NCHAR VARYING (7));
CREATE TABLE tblNotification (
    RelationId INTEGER,
    NotifyFNDNumber NCHAR VARYING (7),
    CampaignID INTEGER,
    NotificationID INTEGER);
CREATE TABLE tblPhone (
    DonorId INTEGER,
    DonorType NCHAR VARYING (1),
    PhoneID INTEGER);
CREATE TABLE tblPledgeDecline (
    PledgeDetailID INTEGER,
    DeclineID INTEGER);
CREATE TABLE tblPledgeDetails (
    PledgeDetailID INTEGER NOT NULL,
    PledgeID INTEGER,
    PledgeDetailAmount money,
    Processed BIT,
    Paid BIT,
    CONSTRAINT PrimaryKey PRIMARY KEY (PledgeDetailID),
    CONSTRAINT tblPledgetblPledgeDetails FOREIGN KEY (PledgeID) REFERENCES tblPledge (PledgeID) ON DELETE CASCADE);
CREATE TABLE tblQuality (
    QualityID INTEGER,
    DonorId INTEGER,
    DonorType NCHAR VARYING (1),
    FundraisingNumber NCHAR VARYING (7));
CREATE TABLE tblReceiptDetails (
    BreakoutID INTEGER,
    ReceiptID INTEGER,
    Amount money);
CREATE TABLE tblRelationship (
    DonorType NCHAR VARYING (1),
    RelatedToType NCHAR VARYING (1),
    RelatedToID INTEGER,
    DonorID INTEGER,
    RelationIDFrom INTEGER,
    RelationIDTo INTEGER,
    RelatedToFNDNumber NCHAR VARYING (7));
CREATE TABLE tblSchedule (
    WithWhom NCHAR VARYING (50),
    Location NCHAR VARYING (50),
    SchedDate DATETIME,
    SchedTime DATETIME,
    Reminded BIT,
    SchedID INTEGER,
    FundraisingNumber NCHAR VARYING (7),
    UserID INTEGER);
CREATE TABLE tblSystemDefaults (
    ID INTEGER NOT NULL,
    DefaultAreaCode NCHAR VARYING (50),
    DatabaseVersion NCHAR VARYING (50),
    LanguageID INTEGER,
    OrgPostalCode NCHAR VARYING (50),
    Newsletter BIT,
    RequireLogin BIT,
    ScheduleBell BIT,
    TDOriginatorCode NCHAR VARYING (50),
    TDOriginatorName NCHAR VARYING (50),
    TDVISMerchantNumber NCHAR VARYING (50),
    TDMSTMerchantNumber NCHAR VARYING (50),
    TDAMXMerchantNumber NCHAR VARYING (50),
    TDBankNumber NCHAR VARYING (50),
    TDTransitNumber NCHAR VARYING (50),
    TDAccountNumber NCHAR VARYING (50),
    ScotiaCustomerNumber NCHAR VARYING (50),
    ScotiaDataCentre NCHAR VARYING (50),
    ScotiaCustomerLongName NCHAR VARYING (50),
    ScotiaCustomerShortName NCHAR VARYING (50),
    ScotiaCustomerTransitNo NCHAR VARYING (50),
    ScotiaCustomerAccountNo NCHAR VARYING (50),
    ScotiaEFTSundryInfo NCHAR VARYING (50),
    SCOTIAVISAOriginatorID INTEGER,
    SCOTIAVISADataCentreCode NCHAR VARYING (50),
    SCOTIAVISAMerchantNumber NCHAR VARYING (50),
    SCOTIAVISAMerchantName NCHAR VARYING (50),
    SCOTIAVISAMerchantCity NCHAR VARYING (50),
    SCOTIAVISAMerchantProvince NCHAR VARYING (50),
    CIBCReceivingDataCenter NCHAR VARYING (50),
    CIBCTransactionType NCHAR VARYING (50),
    CIBCSenderID INTEGER,
    RBCClientNumber NCHAR VARYING (50),
    RBCClientLongName NCHAR VARYING (50),
    RBCClientShortName NCHAR VARYING (50),
    RBCCurrency NCHAR VARYING (50),
    RBCDestinationCountry NCHAR VARYING (50),
    RBCClientHeader NCHAR VARYING (50),
    CIBCEFTOriginatorCode NCHAR VARYING (50),
    CIBCEFTOriginatorName NCHAR VARYING (50),
    CIBCEFTBankAccount NCHAR VARYING (50),
    CONSTRAINT PrimaryKey PRIMARY KEY (ID));
CREATE TABLE tblUsers (
    UserID INTEGER NOT NULL,
    CONSTRAINT PrimaryKey PRIMARY KEY (UserID));
CREATE TABLE tblVolunteer (
    FundraisingNumber NCHAR VARYING (7),
    LangSpoken1 INTEGER,
    LangSpoken2 INTEGER,
    LangSpoken3 INTEGER,
    LangWritten1 INTEGER,
    LangWritten2 INTEGER,
    LangWritten3 INTEGER,
    DonorId INTEGER,
    DonorType NCHAR VARYING (1));
CREATE TABLE tblVolunteerActivity (
    CampaignActivityID INTEGER,
    DonorId INTEGER,
    DonorType NCHAR VARYING (1),
    CampaignId INTEGER,
    FundraisingNumber NCHAR VARYING (7),
    Updated BIT);
CREATE TABLE tblVolunteerHours (
    ActivityID INTEGER,
    VolunteerTypeID INTEGER,
    VolunteerHoursID INTEGER,
    CampaignID INTEGER,
    FundraisingNumber NCHAR VARYING (7),
    EntryDate DATETIME,
    Updated BIT);
CREATE TABLE tblVolunteerInterest (
    InterestID INTEGER,
    DonorId INTEGER,
    DonorType NCHAR VARYING (1),
    FundraisingNumber NCHAR VARYING (7));
CREATE TABLE tblVolunteerRecognition (
    RecognitionID INTEGER,
    DonorId INTEGER,
    DonorType NCHAR VARYING (1),
    Date DATETIME,
    FundraisingNumber NCHAR VARYING (7));
CREATE TABLE tblVolunteerSchedule (
    ActivityID INTEGER,
    VolunteerScheduleActivityStatusID INTEGER,
    VolunteerScheduleID INTEGER,
    VolunteerFNDNumber NCHAR VARYING (7),
    VolunteerScheduleNoteID INTEGER,
    Posted BIT);
CREATE TABLE tblVolunteerScheduleNotes (
    VolunteerScheduleNoteID INTEGER,
    CampaignID INTEGER,
    ClientFNDNumber NCHAR VARYING (7));
CREATE TABLE tblVolunteerSummary (
    DonorId INTEGER,
    DonorType NCHAR VARYING (1),
    Year INTEGER,
    FundraisingNumber NCHAR VARYING (7),
    Hours float);
CREATE TABLE tblYearEndReceipts (
    FundraisingNumber NCHAR VARYING (7),
    OriginalReceiptID INTEGER,
    Charitable BIT,
    CampaignID INTEGER,
    CONSTRAINT tblCampaigntblYearEndReceipts FOREIGN KEY (CampaignID) REFERENCES tblCampaign (CampaignId));
CREATE UNIQUE INDEX tblDonorFundraisingNumber ON tblDonor (FundraisingNumber);
CREATE UNIQUE INDEX tblDonorDonorIDDonorType ON tblDonor (DonorID, DonorType);
CREATE INDEX tblReceiptCampaignID ON tblReceipt (CampaignID);

INSERT INTO ltbLanguage (LanguageID, LanguageName) VALUES (1, 'English');
INSERT INTO ltbSalutation (SalutationID, Salutation, System) VALUES (1, 'Ms.', 1);
INSERT INTO ltbBreakout (BreakoutID, BreakoutCode) VALUES (1, 'GEN');
INSERT INTO ltbLetter (LetterID, LetterDesc) VALUES (1, 'Thank you letter');
INSERT INTO ltbPaymentMethod (MethodID, Description, System) VALUES (1, 'Credit Card', 1);
INSERT INTO ltbRelationship (RelationID, Relation) VALUES (1, 'Employee'), (2, 'Employer');
INSERT INTO ltbQuality (QualityID, Quality) VALUES (1, 'Major Donor');
INSERT INTO ltbEmailType (EmailType, System) VALUES ('Home', 1);
INSERT INTO ltbMailList (MailingListDesc) VALUES ('Newsletter'), ('Gala Invitations');
INSERT INTO ltbScheduleRequirement (ScheduleRequirementID, ScheduleRequirementDesc) VALUES (1, 'Phone call');
INSERT INTO ltbSchedulePurpose (SchedulePurposeID, SchedulePurposeDesc) VALUES (1, 'Follow up');
INSERT INTO ltbCodes (CodeID, CodeDesc, TableName) VALUES (1, 'Marketing Donations', 'DonationCategory'), (2, 'Participation', 'DonationCategory'), (3, 'Donations', 'DonationCategory');
INSERT INTO tblUsers (UserID) VALUES (1);

INSERT INTO tblSystemDefaults (ID, DatabaseVersion, DefaultAreaCode, LanguageID, OrgPostalCode, Newsletter, RequireLogin, ScheduleBell, TDOriginatorCode, RBCClientNumber)
    VALUES (1, '3.37', '613', 1, 'K1A 0B1', 1, 0, 0, '0001', '0002');

-- Two private donors and a company with one contact.
INSERT INTO tblDonor (ID, DonorID, DonorType, FundraisingNumber, LanguageID, AddToExport) VALUES
    (1, 1, 'P', 'P000001', 1, 0), (2, 1, 'C', 'C000001', 1, 0), (3, 2, 'P', 'P000002', 1, 0);
INSERT INTO tblPrivate (DonorID, FundraisingNumber, SalutationID, FirstName, LastName, PrimaryPostalCode, LinkField, Status, ShareData, Donor, Volunteer, Notes) VALUES
    (1, 'P000001', 1, 'Anna', 'Lee', 'K2P 1L4', 'A1', 1, 1, 1, 1, 'Prefers email'),
    (2, 'P000002', 1, 'Ben', 'Ross', NULL, NULL, 1, 1, 1, 0, NULL);
INSERT INTO tblContact (ContactId, DonorId, LanguageID, SalutationID, FirstName, LastName, AddToExport, Title) VALUES (1, 1, 1, 1, 'Carl', 'Diaz', 0, 'Treasurer');
INSERT INTO tblCorporate (DonorId, FundraisingNumber, CompanyName, ContactID, PrimaryPostalCode, Status, Volunteer, ShareData, Notes) VALUES
    (1, 'C000001', 'Acme Ltd', 1, NULL, 1, 0, 1, 'Annual sponsor');
INSERT INTO tblAddress (DonorId, DonorType, AddressID, Address, City, Province, Country, PostalCode) VALUES (1, 'P', 1, '12 Elm Street', 'Ottawa', 'ON', 'Canada', 'K2P 1L4');
INSERT INTO tblPhone (DonorId, DonorType, PhoneID) VALUES (1, 'P', 1);
INSERT INTO tblEmail (DonorId, DonorType, EmailID) VALUES (1, 'P', 1);
INSERT INTO tblQuality (QualityID, DonorId, DonorType, FundraisingNumber) VALUES (1, 1, 'P', 'P000001');
INSERT INTO tblRelationship (DonorID, DonorType, RelatedToID, RelatedToType, RelationIDFrom, RelationIDTo, RelatedToFNDNumber) VALUES (1, 'P', 1, 'C', 1, 2, 'C000001');
INSERT INTO tblVolunteer (DonorId, DonorType, FundraisingNumber, LangSpoken1) VALUES (1, 'P', 'P000001', 1);
INSERT INTO tblVolunteerHours (VolunteerHoursID, FundraisingNumber, CampaignID, EntryDate, Updated) VALUES (1, 'P000001', 1, '2015-05-02', 0);
INSERT INTO tblSchedule (SchedID, FundraisingNumber, UserID, SchedDate, WithWhom, Location, Reminded) VALUES (1, 'P000001', 1, '2015-06-01', 'Anna Lee', 'Office', 0);

-- A gala with numbered tickets and a membership renewed one year from the receipt date.
INSERT INTO tblCampaign (CampaignId, CampaignYear, CampaignType, CampaignCode, BreakoutID, LetterID, MaxTicketNumber, IsMembership, OneYearFromReceiptDate, OneYearFromReceiptDateMonthEnd,
    MailCount, ReminderCount, DonationCategory, TicketPrice, TicketValue, Contribution10, Contribution25) VALUES
    (1, 2015, 'Event', 'GALA', 1, 1, 500, 0, 0, 0, 10, 2, 1, 150, 50, 0, 0),
    (2, 2015, 'Membership', 'MEMB', 1, 1, NULL, 1, 1, 0, 0, 0, 2, 0, 0, NULL, 0);
INSERT INTO tblCampaignDetails (CampaignID, Year, DonationTotal, DonationPrivate) VALUES (1, 2015, 250, NULL);
INSERT INTO tblCampaignResponse (CampaignID, DonorID, DonorType, Response, Reminder, ReminderResponse) VALUES (1, 1, 'P', 1, 0, 0);
INSERT INTO tblDonorSummary (DonorSummaryID, FundraisingNumber, DonorId, DonorType, Year, Total, Donations, DonationCount) VALUES (1, 'P000001', 1, 'P', 2015, 250, 250, 2);

-- A pledge for each private donor; the second receipt has no number and no summary row.
INSERT INTO tblPledge (PledgeID, FundraisingNumber, DonorID, CampaignID, DonorName, AccountNumber, PaymentMethod, PLBreakoutID, PledgeAmount, PledgeCount, OnGoing, PLCharitable) VALUES
    (1, 'P000001', 1, 1, 'Anna Lee', '4111111111111111', 1, 1, 120, 12, 1, 1),
    (2, 'P000002', 2, 1, 'Ben Ross', '5500005555555559', 1, 1, 60, 6, 0, 1);
INSERT INTO tblPledgeDetails (PledgeDetailID, PledgeID, PledgeDetailAmount, Processed, Paid) VALUES (1, 1, 10, 1, 1);
INSERT INTO tblReceipt (ReceiptID, FundraisingNumber, DonorId, CampaignID, ReceiptNumber, TicketNumber, Amount, PaymentMethod, LetterID, ReceiptDate, PledgeID, PledgeDetailID,
    ReceiptRequired, Charitable, Printed, Void, DonorSummaryID) VALUES
    (1, 'P000001', 1, 1, 1001, 12, 150, 1, 1, '2015-05-02', 1, 1, 1, 1, 1, 0, 1),
    (2, 'P000002', 2, 1, NULL, NULL, 100, 1, 1, '2015-05-03', NULL, NULL, 1, 1, 0, 0, 2),
    (3, 'C000001', 1, 2, 1002, NULL, 500, 1, 1, '2015-06-10', NULL, NULL, 1, 0, 1, 0, NULL);
UPDATE tblReceipt SET ContactId = 1 WHERE ReceiptID = 3;
INSERT INTO tblReceiptDetails (ReceiptID, BreakoutID, Amount) VALUES (1, 1, 150);
INSERT INTO tblYearEndReceipts (FundraisingNumber, OriginalReceiptID, CampaignID, Charitable) VALUES ('P000001', 1, 1, 1);
INSERT INTO tblLabel (LabelID, DonorID, CampaignID, FirstName, LastName, City, ReceiptNumber, Charitable, Void) VALUES (1, 1, 1, 'Anna', 'Lee', 'Ottawa', 1001, 1, 0);
