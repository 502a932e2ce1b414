/*
 * Helpers and schema steps for the database update form. SetConnection408 reads EASE.INI through
 * GetIniString. It either hands a SQL Server connection to EaseHelper.SetConnection or opens a Jet
 * .mdb itself, first with the old database password and then with the current one if Jet rejects
 * the old one. Each UpdateDBVersion method runs a fixed list of statements through
 * EaseShared.EaseHelper to move the schema one version forward, so they assume a connection is
 * already set and that earlier steps ran first. FixDBStructureAsSame378To383 shows that chaining.
 * The remaining methods are one-off repairs, a notes export, and a tool that writes the embedded
 * config file matching the installed report engine build.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Reflection;

namespace EaseUpdate
{
    public partial class frmUpdate : System.Windows.Forms.Form
    {
    

        /// <summary>
        /// Database password for current databases. SetConnection408 tries it only after the old
        /// password has been rejected; UpdateDBVersion407To408 gives it to an older database.
        /// </summary>
        private string EasePassword()
        {
            return "DB_PASSWORD_PLACEHOLDER";
        }
        /// <summary>
        /// Returns the older database password, which SetConnection408 always tries first on an
        /// Access database.
        /// </summary>
        private string EasePassword_old()
        {
            return "OLD_DB_PASSWORD_PLACEHOLDER";
        }
        // Sets the connetion for the update
        private void SetConnection408()
        {
            // The INI file is read from the executable's base directory, so the updater has to sit
            // beside EASE.INI.
            string INIPath = AppDomain.CurrentDomain.BaseDirectory + "\\" + "EASE.INI";
            // A non-empty ServerName selects SQL Server. Building and opening that connection is
            // left entirely to EaseHelper.SetConnection, so nothing below is used in that case.
            string DataServer = GetIniString("EASE", "ServerName", INIPath);
            if (DataServer != string.Empty)
            {
                EaseShared.EaseHelper.ConnectedTo = EaseShared.EaseConstants.ConnectionType.SQLServer;
                EaseShared.EaseHelper.SetConnection();
            }
            else
            {
                // Both values come back upper-cased from GetIniString. For example,
                // DATAPATH=C:\Data with no DatabaseName key gives Slasher("C:\DATA") + "EASE.MDB"
                // = "C:\DATA\EASE.MDB".
                string DatabaseName = GetIniString("EASE", "DatabaseName", INIPath);
                string DataPath = GetIniString("EASE", "DATAPATH", INIPath);
                string DataBase = Slasher(DataPath) + (DatabaseName == string.Empty ? "EASE.MDB" : DatabaseName);
                string User = "EASE";
                string Password = "";
                string Security = AppDomain.CurrentDomain.BaseDirectory + "\\" + "EaseSecurity.MDW";
                // Uses the Jet workgroup file EaseSecurity.MDW beside the executable, user EASE
                // with an empty user password, and the old database password. Mode=Share Exclusive
                // asks Jet for exclusive access while the schema is changed.
                EaseShared.EaseHelper.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Persist Security Info=False;;Data Source=" + DataBase + ";User ID=" + User + ";Jet OLEDB:System database=" + Security + ";Password=" + Password + ";Jet OLEDB:Database Password=" + EasePassword_old() + ";Mode=Share Exclusive";
                EaseShared.EaseHelper.ConnectedTo = EaseShared.EaseConstants.ConnectionType.MSAccess;
                //Create a new DataBase Connection
                EaseShared.EaseHelper.EaseConnectionNet = new System.Data.OleDb.OleDbConnection(EaseShared.EaseHelper.ConnectionString);
                //Open the .net data connection
                bool newVersion = false;
                // The first Open decides which password the database carries. The connection
                // object is stored in EaseHelper before opening, so callers see whichever
                // connection finally opens.
                try {
                    EaseShared.EaseHelper.EaseConnectionNet.Open();
                }
                catch (Exception ex)
                {
                    // Only a failure whose message contains "Not a valid password" leads to the
                    // retry. Any other failure is rethrown as "Failure" with the original
                    // exception kept as the inner exception.
                    if (ex.Message.Contains("Not a valid password"))
                        newVersion = true;
                    else
                        throw new Exception("Failure", ex);
                }
                // The retry rebuilds the whole connection string with EasePassword() and replaces
                // the stored connection. A failure here propagates unwrapped.
                if (newVersion)
                {
                    EaseShared.EaseHelper.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Persist Security Info=False;;Data Source=" + DataBase + ";User ID=" + User + ";Jet OLEDB:System database=" + Security + ";Password=" + Password + ";Jet OLEDB:Database Password=" + EasePassword() + ";Mode=Share Exclusive";
                    EaseShared.EaseHelper.EaseConnectionNet = new System.Data.OleDb.OleDbConnection(EaseShared.EaseHelper.ConnectionString);
                    EaseShared.EaseHelper.EaseConnectionNet.Open();
                }
            }
        }

        /// <summary>
        /// Appends a trailing backslash unless the path is blank or already ends with one. For
        /// example, "C:\Data" becomes "C:\Data\", "C:\Data\" is unchanged, and "" stays "" so the
        /// file name is then used on its own. A null argument throws at Trim.
        /// </summary>
        private static string Slasher(string x)
        {
            string functionReturnValue = null;
            if (x.Trim() != "" && x.Substring(x.Length - 1, 1) != @"\")
                functionReturnValue = x + @"\";
            else
                functionReturnValue = x;
            
            return functionReturnValue;
        }

        /// <summary>
        /// Reads the whole file into upper-case lines and returns the value of the first line,
        /// anywhere in the file, whose trimmed text starts with the key. It returns an empty string
        /// when no line matches. A missing file makes the StreamReader constructor throw.
        /// </summary>
        private static string GetIniString(string asSectionName, string asKeyName, string asIniFile)
        {
            System.IO.StreamReader oRead = new System.IO.StreamReader(asIniFile);
            string line = "";
            asKeyName = asKeyName.ToUpper();
            asSectionName = asSectionName.ToUpper();
            System.Collections.ArrayList arrText = new System.Collections.ArrayList();
            string RetVal = string.Empty;

            do {
                line = oRead.ReadLine();
                if (line != null)
                    arrText.Add(line.ToUpper());
            }
            while (line != null);
            oRead.Close();
            foreach (string eachLine in arrText) {
                // Lines shorter than the key are skipped so the Substring below cannot run past
                // the end of the line.
                if (eachLine.Trim().Length < asKeyName.Length) { }
                else if (eachLine.Trim().Substring(0, asKeyName.Length) == asKeyName) {
                    // Strips every occurrence of the key and every "=", then trims. For example, "
                    // ServerName = SQL01" becomes "  SERVERNAME = SQL01", then "   = SQL01", then
                    // "SQL01". Values therefore lose any "=" and letter case.
                    RetVal = eachLine.Replace(asKeyName, "");
                    RetVal = RetVal.Replace("=", "").Trim();
                    return RetVal;
                }
            }

            return RetVal;
        }

        /// <summary>
        /// Turns a UTF-16 code value into a one-character string; for example, Chr(65) returns "A".
        /// Convert.ToChar throws OverflowException for values below 0 or above 65535.
        /// </summary>
        private string Chr(int val)
        {
            return Convert.ToChar(val).ToString();
        }

        /// <summary>
        /// Emulates a column rename in three separate statements: add the new column with the given
        /// type text, copy the values, then drop the old column. The copy must come before the drop
        /// or the data is lost. A failure part-way leaves the earlier statements applied.
        /// </summary>
        private void RenameColumn(string tableName, string OldName, string newName, string additionalAttributes)
        {
            string tempSQL = " ALTER TABLE " + tableName + " ADD " + newName + " " + additionalAttributes;
            EaseShared.EaseHelper.ExecuteCommand(tempSQL);
            tempSQL = " UPDATE " + tableName + " SET " + newName + " = " + OldName;
            EaseShared.EaseHelper.ExecuteCommand(tempSQL);
            tempSQL = " ALTER TABLE " + tableName + " DROP COLUMN " + OldName;
            EaseShared.EaseHelper.ExecuteCommand(tempSQL);
        }

        /// <summary>
        /// Overwrites EASE.exe.config in the executing assembly's folder with the embedded config
        /// for the report engine build found. The 13.0.2000.0 check runs first, so when both builds
        /// are present the CrystalVer35To20 file is written.
        /// </summary>
        private void FixCrystalIssue_CopyCorrectFile()
        {
            bool success = false;

            // Get Current Assembly
            Assembly currentAssembly = Assembly.GetExecutingAssembly();
            // Get file path of generating assembly
            string currentPath = Path.GetDirectoryName(currentAssembly.Location);

            if (IsCrystalVersion20Installed())
            {
                WriteFile(
                    currentAssembly
                    , "EaseUpdate.Files.CrystalVer35To20EASE.exe.config"
                    , new FileInfo(currentPath + "\\EASE.exe.config"));
                // success is set only after WriteFile returns. If the write throws, the exception
                // propagates and no message is shown.
                success = true;
            }
            else if (IsCrystalVersion35Installed())
            {
                WriteFile(
                    currentAssembly
                    , "EaseUpdate.Files.CrystalVer20To35EASE.exe.config"
                    , new FileInfo(currentPath + "\\EASE.exe.config"));
                success = true;
            }
            else
            {
                MessageBox.Show("Crystal Reports Version 2.0 or 3.5 not found.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if (success)
                MessageBox.Show("Successfully copied correct config file.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

        }

        /// <summary>
        /// Copies an embedded resource byte for byte into the output file. FileInfo.Create
        /// truncates any existing file first. A resource name that is not embedded gives a null
        /// stream, so the read throws after the file has already been created.
        /// </summary>
        void WriteFile(Assembly currentAssembly, string resourceName, FileInfo fileInfoOutputFile)
        {
            FileStream streamWriter = fileInfoOutputFile.Create();
            // Get Stream of Embedded File
            Stream stmReader = currentAssembly.GetManifestResourceStream(resourceName);

            // Reads in 14096-byte chunks and writes only the count actually read. The loop ends
            // when Read returns 0 at the end of the resource.
            byte[] byteStreamArray = new byte[14096];
            int intBytesRead;
            while ((intBytesRead = stmReader.Read(byteStreamArray, 0, byteStreamArray.Length)) > 0)
            {
                streamWriter.Write(byteStreamArray, 0, intBytesRead);
            }
            streamWriter.Close();
            stmReader.Close();
        }

        /// <summary>
        /// Reports whether the exact strong name CrystalDecisions.CrystalReports.Engine 13.0.3500.0
        /// can be loaded for reflection only, so none of its code runs. Only FileLoadException and
        /// FileNotFoundException are mapped to false; any other exception propagates.
        /// </summary>
        private bool IsCrystalVersion35Installed()
        {
            bool result = false;

            try
            {
                // try loading Crystal Reports runtime Assembly.
                System.Reflection.Assembly.ReflectionOnlyLoad("CrystalDecisions.CrystalReports.Engine, Version=13.0.3500.0, Culture=neutral, PublicKeyToken=692fbea5521e1304");
                // crystal runtime was installed sucessfully, return true.
                result = true;
            }
            catch (System.IO.FileLoadException)
            {
                // crystal runtime not installed.
            }
            catch (System.IO.FileNotFoundException)
            {
                // crystal runtime not installed.
            }
            return result;
        }

        /// <summary>
        /// Same probe as IsCrystalVersion35Installed, but for the 13.0.2000.0 build of the same
        /// assembly.
        /// </summary>
        private bool IsCrystalVersion20Installed()
        {
            bool result = false;

            try
            {
                // try loading Crystal Reports runtime Assembly.
                System.Reflection.Assembly.ReflectionOnlyLoad("CrystalDecisions.CrystalReports.Engine, Version=13.0.2000.0,Culture=neutral, PublicKeyToken=692fbea5521e1304");
                // crystal runtime was installed sucessfully, return true.
                result = true;
            }
            catch (System.IO.FileLoadException)
            {
                // crystal runtime not installed.
            }
            catch (System.IO.FileNotFoundException)
            {
                // crystal runtime not installed.
            }
            return result;
        }

        
        /// <summary>
        /// Adds PDFSent1 to tblReceipt as a NOT NULL bit. The DEFAULT 0 gives existing rows a value
        /// so the NOT NULL column can be added.
        /// </summary>
        private void TestMethod()
        {
            EaseShared.EaseHelper.ExecuteCommand("\r\n                ALTER TABLE tblReceipt ADD PDFSent1 BIT NOT NULL DEFAULT 0\r\n                    ");
        }
        /// <summary>
        /// Finds a public instance method by name through reflection and calls it with no
        /// arguments. This works for the public UpdateDBVersion steps. A private name such as
        /// SetConnection408 is not found, so method is null and Invoke throws
        /// NullReferenceException.
        /// </summary>
        private void InvokeMethod(object instance, string methodName)
        {
            var method = instance.GetType().GetMethod(methodName);
            method.Invoke(instance, null);
        }

        /// <summary>
        /// Groups tblQuality by DonorID, DonorType and QualityID and keeps only groups with more
        /// than one row. Each group then has one row deleted through a TOP 1 subquery, so a group
        /// of three copies still has two after one run.
        /// </summary>
        public void DeleteDuplicateRecords()
        {
            System.Data.DataTable dt = EaseShared.EaseHelper.GetDataTable(@"select DonorID, DonorType, QualityID, Count(1) From tblQuality Group by  DonorID, DonorType, QualityID having count(1) > 1");
            foreach (System.Data.DataRow row in dt.Rows)
            {
                // DonorType is embedded as a quoted literal with single quotes doubled. The two ID
                // values are inserted unquoted, as numbers.
                EaseShared.EaseHelper.ExecuteCommand("DELETE FROM (Select Top 1 * From tblQuality Where DonorID=" + row["DonorID"] + " AND  DonorType='" + row["DonorType"].ToString().Replace("'", "''") + "' AND QualityID=" + row["QualityID"] + ")");
            }
        }


        /// <summary>
        /// Sets the connection first, then replays steps 378→383 strictly in version order, because
        /// each step can depend on columns added by the one before.
        /// </summary>
        private void FixDBStructureAsSame378To383()
        {
            EaseShared.EaseHelper.SetConnection();
            UpdateDBVersion378To379();
            UpdateDBVersion379To380();
            UpdateDBVersion380To381();
            UpdateDBVersion381To382();
            UpdateDBVersion382To383();
        }


        /// <summary>
        /// Both statements share one try, so if the ALTER throws, the UPDATE is skipped too and the
        /// exception is discarded. The UPDATE gives existing rows an empty message instead of NULL.
        /// </summary>
        public void FixSystemDefaultsTableAddProcessingMessageField()
        {
            try {
                EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblSystemDefaults ADD SingleUserProcessMsg VARCHAR (255) NULL\r\n" + "                ");
                EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "               Update tblSystemDefaults Set SingleUserProcessMsg =''\r\n" + "                ");
            }
            catch (Exception) {
        }
    }

        /// <summary>
        /// The left join keeps only receipts whose DonorSummaryID has no matching tblDonorSummary
        /// row. The method shows the count of those rows and changes nothing.
        /// </summary>
        public void FixDonorSummaryIDRecords()
        {
            System.Data.DataTable Dt = EaseShared.EaseHelper.GetDataTable("\r\n                    SELECT tblReceipt.*\r\n                    FROM tblReceipt LEFT JOIN tblDonorSummary ON tblReceipt.DonorSummaryID = tblDonorSummary.DonorSummaryID\r\n                    WHERE (((tblDonorSummary.DonorSummaryID) Is Null));\r\n\r\n                ");
            MessageBox.Show(Dt.Rows.Count.ToString());
            foreach (System.Data.DataRow item in Dt.Rows) {

            }
        }

        /// <summary>
        /// Each ALTER has its own try, so FiscalYear is still attempted when adding Hours throws.
        /// Every exception is discarded.
        /// </summary>
        public void FixVolunteerScheduleTable()
        {
            try
            {
                EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblVolunteerSchedule ADD Hours float NULL\r\n" + "                ");
             }
            catch (Exception) {
        }
            try
            {
                EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblVolunteerSchedule ADD FiscalYear VARCHAR (4) NULL\r\n" + "                ");
            }
            catch (Exception) {
        }

    }

        /// <summary>
        /// Drops and re-creates the receipt-to-donor foreign key with cascading delete and update
        /// on the composite (DonorID, DonorType) key. If the drop throws, the add never runs.
        /// </summary>
        public void FixDBConstraint() 
        {
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblCampaignResponse DROP CONSTRAINT tblDonortblCampaignResponse\r\n" + "            ");
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblCampaignResponse ADD CONSTRAINT tblDonortblCampaignResponse FOREIGN KEY (DonorID,DonorType) REFERENCES tblDonor (DonorID,DonorType) ON DELETE CASCADE ON UPDATE CASCADE\r\n" + "            ");

        }
        /// <summary>
        /// Redefines ltbMailList.MailingListDesc as a NOT NULL VARCHAR(50) primary key. Existing
        /// duplicate or NULL values would make this statement fail.
        /// </summary>
        public void AddPrimaryKey()
        {
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE ltbMailList ALTER COLUMN MailingListDesc VARCHAR (50) PRIMARY KEY NOT NULL\r\n" + "            ");
        }

        #region "Fix Duplicates"
        /// <summary>
        /// Joins the FIXDUPS table's FNDNO values to donor fundraising numbers and deletes each
        /// matching donor through DataHelper.DeleteDonorNet, using the connection EaseHelper
        /// currently holds.
        /// </summary>
        public void DeleteDonors() { 
        System.Data.DataTable Dt = EaseShared.EaseHelper.GetDataTable("SELECT tblDonor.DonorID, tblDonor.DonorType, tblDonor.FundraisingNumber FROM FIXDUPS INNER JOIN tblDonor ON FIXDUPS.FNDNO = tblDonor.FundraisingNumber");
        foreach (System.Data.DataRow item in Dt.Rows) {
            // The direct cast requires DonorID to arrive as a 32-bit integer; any other stored
            // type throws InvalidCastException.
            int DonorID = (int)item["DonorID"];
            string DonorType = item["DonorType"].ToString();
            string FundraisingNumber = item["FundraisingNumber"].ToString();
            System.Data.IDbConnection EaseConnection = EaseShared.EaseHelper.EaseConnectionNet;
            EaseShared.DataHelper.DeleteDonorNet(ref DonorID, ref DonorType, ref FundraisingNumber, ref EaseConnection);
        }
    }
        #endregion

        #region "Export Notes"
        /// <summary>
        /// Writes two XML files to the base directory, named "Notes Private yyyyMMdd.xml" and
        /// "Notes Corporate yyyyMMdd.xml" with today's date. The {0} placeholder is filled by
        /// string.Format. Running twice on the same day targets the same names.
        /// </summary>
        public void ExportNotes()
        { 
            System.String tempFileName = System.AppDomain.CurrentDomain.BaseDirectory + "Notes {0} " + DateTime.Now.ToString("yyyyMMdd") + ".xml";

            System.String fileNamePri = string.Format(tempFileName, "Private");
            System.String fileNameCorp = string.Format(tempFileName, "Corporate");

            // Notes <> '' also leaves out NULL notes, because a comparison with NULL is never true
            // in SQL.
            System.Data.DataTable dt = EaseShared.EaseHelper.GetDataTable("SELECT FundraisingNumber, Notes FROM tblPrivate Where Notes <>'' ");
            EaseShared.EaseHelper.ExportToExcel(dt, fileNamePri);

            dt = EaseShared.EaseHelper.GetDataTable("SELECT FundraisingNumber, Notes FROM tblCorporate Where Notes <>'' ");
            EaseShared.EaseHelper.ExportToExcel(dt, fileNameCorp);
            MessageBox.Show("Notes exported to " + fileNamePri + " and " + fileNameCorp + Environment.NewLine + Environment.NewLine + " Open xml file with Microsoft Excel to view data");
        }
        #endregion

        /// <summary>
        /// Creates ltbLinkTypes before tblLinks because tblLinks' foreign key references it. The
        /// CHECK constraint rejects empty link type names.
        /// </summary>
        public void UpdateDBVersion337To338()
        {
            EaseShared.EaseHelper.ExecuteCommand("  \r\n" + "                CREATE TABLE ltbLinkTypes (LinkTypeId INTEGER IDENTITY(1,1) PRIMARY KEY NOT NULL, LinkType NCHAR VARYING (255) NOT NULL\r\n" + "                    ,CONSTRAINT LinkType_ZeroLengthFalse CHECK (LinkType <> ''))\r\n" + "                ");
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                CREATE TABLE tblLinks (LinkId INTEGER IDENTITY(1,1) PRIMARY KEY NOT NULL, FundraisingNumber NCHAR VARYING (7) NOT NULL\r\n" + "                ,LinkTypeId INTEGER  NOT NULL ,LinkPath NCHAR VARYING (255) NOT NULL\r\n" + "                ,CONSTRAINT FK_LinkTypeId  FOREIGN KEY (LinkTypeId ) REFERENCES ltbLinkTypes)\r\n" + "            ");
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblSystemDefaults ADD COLUMN KMSFolderPath NCHAR VARYING (255)\r\n" + "            ");
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblSystemDefaults ADD COLUMN DonorFolderPath NCHAR VARYING (255)\r\n" + "            ");
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblReceipt ADD COLUMN EReceipt BIT DEFAULT 0\r\n" + "            ");

            // Creates the import mapping and staging tables that steps 342→343, 358→359 and
            // 360→361 later alter, so this step must have run before them.
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                CREATE TABLE tblImportDataFieldMaps (ID INTEGER IDENTITY(1,1) PRIMARY KEY NOT NULL\r\n" + "                , ExternalDataFieldName NCHAR VARYING (255) NULL\r\n" + "                , EaseFieldName NCHAR VARYING (255) NULL)\r\n" + "            ");
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "            CREATE TABLE tblImportData (\r\n" + "            ID INTEGER IDENTITY(1,1) PRIMARY KEY NOT NULL\r\n" + "            , FundraisingNumber NCHAR VARYING (7) NULL\r\n" + "            , PrivateSalutation NCHAR VARYING (20) NULL\r\n" + "            , PrivateLastName NCHAR VARYING (255) NULL\r\n" + "            , PrivateFirstName NCHAR VARYING (255) NULL\r\n" + "            , CompanyName NCHAR VARYING (50) NULL\r\n" + "            , PrivateMiddleName NCHAR VARYING (25) NULL\r\n" + "            , ContactId INTEGER  NULL\r\n" + "            , CompanyContactSalutation NCHAR VARYING (20) NULL\r\n" + "            , CompanyContactLastName NCHAR VARYING (25) NULL\r\n" + "            , CompanyContactFirstName NCHAR VARYING (25) NULL\r\n" + "            , CompanyContactTitle NCHAR VARYING (40) NULL\r\n" + "            , LinkField NCHAR VARYING (50) NULL\r\n" + "            , AddressID TINYINT NULL\r\n" + "            , AddressType NCHAR VARYING (20) NULL\r\n" + "            , ApartmentOrSuiteNumber NCHAR VARYING (10) NULL\r\n" + "            , BuildingNumber NCHAR VARYING (10) NULL\r\n" + "            , BuildingName NCHAR VARYING (40) NULL\r\n" + "            , StreetName NCHAR VARYING (40) NULL\r\n" + "            , City NCHAR VARYING (30) NULL\r\n" + "            , PostalOrZipCode NCHAR VARYING (11) NULL\r\n" + "            , POBox NCHAR VARYING (50) NULL\r\n" + "            , ProvinceOrState NCHAR VARYING (15) NULL\r\n" + "            , Country NCHAR VARYING (20) NULL\r\n" + "            , OptionalInfo NCHAR VARYING (50) NULL\r\n" + "            , PhoneID TINYINT NULL\r\n" + "            , PhoneType NCHAR VARYING (10) NULL\r\n" + "            , PhoneNumber NCHAR VARYING (20) NULL\r\n" + "            , EmailID TINYINT NULL\r\n" + "            , EmailType NCHAR VARYING (10) NULL\r\n" + "            , EmailAddress NCHAR VARYING (100) NULL\r\n" + "            , UpdateAddress BIT\r\n" + "            , UpdatePhone BIT\r\n" + "            , UpdateEMail BIT\r\n" + "            , UpdateName BIT\r\n" + "            , UpdateContact BIT\r\n" + "            , MatchLevel INTEGER  NULL\r\n" + "            , FoundBy NCHAR VARYING (255) NULL\r\n" + "            , Charitable BIT\r\n" + "            , CampaignDesc NCHAR VARYING (255) NULL\r\n" + "            , CampaignId INTEGER NULL\r\n" + "            , Amount money NULL\r\n" + "            , PaymentMethod INTEGER  NULL\r\n" + "            , ReceiptDate datetime NULL\r\n" + "            , ReceiptNumber INTEGER NULL\r\n" + "            , BreakoutDesc NCHAR VARYING (255) NULL\r\n" + "            , BreakoutID INTEGER   NULL\r\n" + "            , AcquiredByID NCHAR VARYING (7) NULL\r\n" + "            , AcquiredByName NCHAR VARYING (255) NULL\r\n" + "            , TicketNumber INTEGER   NULL\r\n" + "            , MailingList NCHAR VARYING (50) NULL\r\n" + "            , ReceiptMessage NCHAR VARYING (255) NULL\r\n" + "            , IsPledge BIT DEFAULT 0\r\n" + "            , PledgeCount TINYINT NULL\r\n" + "            , PledgeInterval NCHAR VARYING (20) NULL\r\n" + "            , PledgeStartDate datetime NULL\r\n" + "            , NameOnCard NCHAR VARYING (100) NULL\r\n" + "            , ExpiryDate datetime NULL\r\n" + "            , AccountNumber NCHAR VARYING (30) NULL\r\n" + "            , DonorQuality NCHAR VARYING (255) NULL\r\n" + "            , ContactQuality NCHAR VARYING (255) NULL\r\n" + "            , DonorQualityID INTEGER NULL\r\n" + "            , ContactQualityID INTEGER NULL\r\n" + "            , ImportedDonor BIT DEFAULT 0\r\n" + "            , ImportedReceipt BIT DEFAULT 0\r\n" + "            , ImportedQualities BIT DEFAULT 0\r\n" + "            )\r\n" + "            ");
        }
        public void UpdateDBVersion338To339()
        {
            // Both new columns are NOT NULL with DEFAULT 0. The explicit UPDATE then sets 0 on
            // every existing row as well.
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblSystemDefaults ADD COLUMN MaxRecords INT NOT NULL DEFAULT 0\r\n" + "            ");
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblSystemDefaults ADD COLUMN MaxUsers INT NOT NULL DEFAULT 0\r\n" + "            ");
            EaseShared.EaseHelper.ExecuteCommand("Update tblSystemDefaults Set MaxRecords =0,MaxUsers =0");
        }

        public void UpdateDBVersion339To340()
        {
            // Adds four nullable organisation text columns; existing rows keep NULL.
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblSystemDefaults ADD COLUMN OrgLogoPath VARCHAR (255) NULL\r\n" + "            ");
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblSystemDefaults ADD COLUMN OrgWebsite VARCHAR (255) NULL\r\n" + "            ");
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblSystemDefaults ADD COLUMN OrgEMail VARCHAR (255) NULL\r\n" + "            ");
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblSystemDefaults ADD COLUMN OrgCharitableNumber VARCHAR (255) NULL\r\n" + "            ");
        }

        public void UpdateDBVersion340To341()
        {
            // Adds two four-character nullable year columns to tblLabel.
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblLabel ADD COLUMN FirstYearDonated VARCHAR (4) NULL\r\n" + "            ");
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblLabel ADD COLUMN LastYearDonated VARCHAR (4) NULL\r\n" + "            ");
        }

        public void UpdateDBVersion341To342()
        {
            // Adds nullable columns only, so existing rows keep NULL.
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblLabel ADD COLUMN UserName VARCHAR (255) NULL\r\n" + "            ");
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblCampaign ADD COLUMN GoalValue MONEY NULL\r\n" + "            ");
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblReceipt ADD COLUMN RegBreakoutID INT NULL\r\n" + "            ");
            // The foreign key needs RegBreakoutID from the statement before, so the order of these
            // two statements matters.
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblReceipt ADD CONSTRAINT FK_RegBreakoutID  FOREIGN KEY (RegBreakoutID ) REFERENCES ltbBreakout (BreakoutID )\r\n" + "            ");
        }

        public void UpdateDBVersion342To343()
        {
            // Alters tblImportData, which is created in step 337→338.
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblImportData ADD COLUMN RegistrationAmount money NULL\r\n" + "            ");
        }

        public void UpdateDBVersion343To344()
        {
            // Adds the donor-level e-receipt and yearly receipting flags, defaulting to 0, plus a
            // receipt anonymity flag.
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblDonor ADD COLUMN EReceipt BIT DEFAULT 0\r\n" + "            ");
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblDonor ADD COLUMN YearlyReceipting BIT DEFAULT 0\r\n" + "            ");
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblReceipt ADD COLUMN Anonymous BIT DEFAULT 0\r\n" + "            ");
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblSystemDefaults ADD COLUMN EReceiptStartingNo INTEGER NULL\r\n" + "            ");
        }

        public void UpdateDBVersion344To345()
        {
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblYearEndReceipts ADD COLUMN EReceipt BIT DEFAULT 0\r\n" + "            ");
            // EReceiptStartingNo was added as INTEGER in step 343→344, and this changes it to
            // VARCHAR(255), so that step must already have run.
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblSystemDefaults ALTER COLUMN EReceiptStartingNo VARCHAR (255) NULL\r\n" + "            ");
        }

        public void UpdateDBVersion345To346()
        {
            // Adds the e-receipt flag to pledges, defaulting to 0.
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblPledge ADD COLUMN EReceipt BIT DEFAULT 0\r\n" + "            ");
        }

        public void UpdateDBVersion346To347()
        {
            // Adds the email sending and PDF signing settings. EMailSubject and EmailBody are
            // added here and moved to tblCampaign by the next step.
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblSystemDefaults ADD COLUMN EMailSubject VARCHAR (255) NULL\r\n" + "            ");
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblSystemDefaults ADD COLUMN EmailBody TEXT  NULL\r\n" + "            ");
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblSystemDefaults ADD COLUMN EmailSenderName VARCHAR (255) NULL\r\n" + "            ");
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblSystemDefaults ADD COLUMN EmailSenderEmailAddress VARCHAR (255) NULL\r\n" + "            ");
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblSystemDefaults ADD COLUMN EmailReplyToAddress VARCHAR (255) NULL\r\n" + "            ");
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblSystemDefaults ADD COLUMN EmailDeliveryMethod VARCHAR (255) NULL\r\n" + "            ");
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblSystemDefaults ADD COLUMN EmailServerName VARCHAR (255) NULL\r\n" + "            ");
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblSystemDefaults ADD COLUMN EmailServerPort INTEGER DEFAULT 0\r\n" + "            ");
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblSystemDefaults ADD COLUMN EmailServerRequiresAuthentication BIT DEFAULT 0\r\n" + "            ");
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblSystemDefaults ADD COLUMN EmailServerUserName VARCHAR (255) NULL\r\n" + "            ");
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblSystemDefaults ADD COLUMN EmailServerPassword VARCHAR (255) NULL\r\n" + "            ");
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblSystemDefaults ADD COLUMN EmailRequiresSSL BIT DEFAULT 0\r\n" + "            ");
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblSystemDefaults ADD COLUMN PDFSignatureRequired BIT DEFAULT 0\r\n" + "            ");
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblSystemDefaults ADD COLUMN PDFSignatureCertificatePath VARCHAR (255) NULL\r\n" + "            ");
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblSystemDefaults ADD COLUMN PDFEncryptionPassword VARCHAR (255) NULL\r\n" + "            ");
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblSystemDefaults ADD COLUMN EReceiptFolderPath VARCHAR (255) NULL\r\n" + "            ");
            // EmailServerPort is added with DEFAULT 0, so this final UPDATE sets 25, the standard
            // SMTP port, on every existing row.
            EaseShared.EaseHelper.ExecuteCommand("Update tblSystemDefaults Set EmailServerPort =25");
        }

        public void UpdateDBVersion347To348()
        {
            // Drops EMailSubject and EmailBody from tblSystemDefaults and adds them to
            // tblCampaign. Values stored in the dropped columns are not copied over.
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblSystemDefaults DROP COLUMN EMailSubject\r\n" + "            ");
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblSystemDefaults DROP COLUMN EmailBody\r\n" + "            ");
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblCampaign ADD COLUMN EMailSubject VARCHAR (255) NULL\r\n" + "            ");
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblCampaign ADD COLUMN EmailBody TEXT  NULL\r\n" + "            ");
        }

        public void UpdateDBVersion348To349()
        {
            // VALUES is positional, so it relies on ltbEmailTYPE having exactly two columns in
            // this order. Each run inserts another row.
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                INSERT INTO ltbEmailTYPE VALUES ('EReceipt',1)\r\n" + "            ");
        }

        public void UpdateDBVersion349To350()
        {
            // Adds a nullable password column for the PDF signature; existing rows keep NULL.
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblSystemDefaults ADD COLUMN PDFSignaturePassword VARCHAR (255) NULL\r\n" + "            ");
        }

        public void UpdateDBVersion350To351()
        {
            // Adds a receipt flag, defaulting to 0, marking whether an email was sent.
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblReceipt ADD COLUMN EmailSent BIT DEFAULT 0\r\n" + "            ");
        }

        public void UpdateDBVersion351To352()
        {
            // Adds a completion flag to tblSchedule, defaulting to 0.
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblSchedule ADD COLUMN IsCompleted BIT DEFAULT 0\r\n" + "            ");
        }

        public void UpdateDBVersion352To353()
        {
            // Adds a settings flag, defaulting to 0.
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblSystemDefaults ADD COLUMN DonotUseSignatureForPrintedReceipts BIT DEFAULT 0\r\n" + "            ");
        }
        public void UpdateDBVersion353To354()
        {
            // Widens both ltbCodes text columns to VARCHAR(255) and makes them nullable.
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE ltbCodes ALTER COLUMN CodeDesc VARCHAR (255) NULL\r\n" + "            ");
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE ltbCodes ALTER COLUMN TableName VARCHAR (255) NULL\r\n" + "            ");           
        }

        public void UpdateDBVersion354To355()
        {
            // Adds nullable payment processing credentials to the settings table.
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblSystemDefaults ADD COLUMN PaymentProcessingAgentCode VARCHAR (255) NULL\r\n" + "            ");
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblSystemDefaults ADD COLUMN PaymentProcessingAgentPassword VARCHAR (255) NULL\r\n" + "            ");
        }

        public void UpdateDBVersion355To356()
        {
            // Adds a paid flag to receipts, defaulting to 0.
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblReceipt ADD COLUMN Paid BIT DEFAULT 0\r\n" + "            ");
        }

        public void UpdateDBVersion356To357()
        {
            // Adds the e-receipt flag to tblLabel, defaulting to 0.
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblLabel ADD COLUMN EReceipt BIT DEFAULT 0\r\n" + "            ");
        }

        public void UpdateDBVersion357To358()
        {
            // Widens AccountNumber to 255 characters before encrypting, so the encrypted text fits
            // the column. Each value is then replaced in memory with EaseCommon.Encryption.Encrypt
            // of its string form, and UpdateDataTable writes the table back.
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblPledge ALTER COLUMN AccountNumber VARCHAR (255) NULL\r\n" + "            ");
             System.Data.DataTable dt = EaseShared.EaseHelper.GetDataTable("SELECT PledgeID, AccountNumber from tblPledge");
             foreach (System.Data.DataRow row in dt.Rows) { 
                 row["AccountNumber"] = EaseCommon.Encryption.Encrypt (row["AccountNumber"].ToString());
             }
             EaseShared.EaseHelper.UpdateDataTable(ref dt);
        }

        public void UpdateDBVersion358To359()
        {
            // Gives the import staging AccountNumber the same VARCHAR(255) width as tblPledge.
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblImportData ALTER COLUMN AccountNumber VARCHAR (255) NULL\r\n" + "            ");
        }

        public void UpdateDBVersion359To360()
        {
            // Adds nullable credential columns; existing rows keep NULL.
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblSystemDefaults ADD COLUMN ConstantContactUserName VARCHAR (255) NULL\r\n" + "            ");
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblSystemDefaults ADD COLUMN ConstantContactPassword VARCHAR (255) NULL\r\n" + "            ");
        }

        public void UpdateDBVersion360To361()
        {
            // MappingType is added NOT NULL with no default. The closing UPDATE sets 'IMPORT' and
            // IncludeInImport TRUE on every existing mapping row, so the three statements must
            // stay in this order.
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblImportDataFieldMaps ADD COLUMN MappingType VARCHAR (255) NOT NULL \r\n" + "            ");
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                ALTER TABLE tblImportDataFieldMaps ADD COLUMN IncludeInImport  BIT NOT NULL DEFAULT 1\r\n" + "            ");
            EaseShared.EaseHelper.ExecuteCommand(" \r\n" + "                UPDATE tblImportDataFieldMaps SET MappingType='IMPORT' , IncludeInImport =TRUE  ");
        }
    }
}
