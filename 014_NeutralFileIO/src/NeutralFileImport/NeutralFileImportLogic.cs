// $Id: bbe83860c0a338dd0d7742288c486c9403dc2d8e $
namespace NeutralFileIO.NeutralFileImport
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using NeutralFileIO.CXL;
    using NeutralFileIO.Data;
    using NeutralFileIO.Data.Enums;
    using NeutralFileIO.Delegates;
    using NeutralFileIO.Tools;

    /// <summary>
    /// Helper class to assist in import of a neutral file
    /// </summary>
    internal static class NeutralFileImportLogic
    {
        /// <summary>
        /// The default message header
        /// </summary>
        private static string defaultMessageHeader = "Fastrak Import";
        
        /// <summary>
        /// The filetype of the neutralfile
        /// </summary>
        private static string importFileExtension = ".cxl";
        
        /// <summary>
        /// The filetypes we can open
        /// </summary>
        private static string importFileFilter = "GARVANEX Neutral XML File(*.cxl)|*.cxl|All files (*.*)|*.*";

        /// <summary>
        /// True if the next conversion helper file should replace any existing one
        /// </summary>
        private static bool newConversionHelper = true;

        /// <summary>
        /// this is the delegate used to update the client when comparison progress
        /// is updated
        /// </summary>
        public static event VoidString OnAddInfo;

        /// <summary>
        /// this is the delegate used to update the client when comparison progress
        /// is updated
        /// </summary>
        public static event VoidString OnNewInfo;

        /// <summary>
        /// this is the delegate used to hide or show the gui window if comparison is detected
        /// </summary>
        public static event VoidBool OnShowHideParent;

        /// <summary>
        /// this is the delegate used to update the messagebox dialog when desired
        /// </summary>
        public static event DialogResultMessagesObject OnShowWindowsFormsMessageBox;

        /// <summary>
        /// this is the delegate used to update the client when progress
        /// is updated
        /// </summary>
        public static event VoidintInt OnUpdateProgress;

        /// <summary>
        /// this is the delegate used to update the client when status
        /// is updated
        /// </summary>
        public static event VoidString OnUpdateStatus;

        /// <summary>
        /// Helper method to allow user to browse for import file
        /// </summary>
        /// <param name="owner">The owner for the windows dialog</param>
        /// <param name="importFileLocationText">The import file location text</param>
        /// <returns>String containing the complete path to the import file, (maybe empty)</returns>
        internal static string BrowseForImportFile(IWin32Window owner, string importFileLocationText)
        {
            // Starts as the given text, so a cancelled dialog hands back the caller's value
            // unchanged.
            string importLocationString = importFileLocationText;

            OpenFileDialog importBrowseFileDialog = new OpenFileDialog
            {
                AddExtension = true, 
                CheckFileExists = true, 
                DefaultExt = importFileExtension, 
                Filter = importFileFilter, 
                Title = MessageHandler.Localization.GetText("albl_Select_a_Neutral_File")
            };
            string exportFileDirectory;
            string exportFileName;
            // When the text has no directory, the directory falls back to the open model's folder.
            // The name is left empty if it holds any character invalid in a file name, so the
            // dialog never starts on a bad name.
            GetImportFilePath(importFileLocationText, out exportFileDirectory, out exportFileName);

            if (!string.IsNullOrEmpty(exportFileDirectory))
            {
                importBrowseFileDialog.InitialDirectory = string.Copy(exportFileDirectory);
            }

            if (!string.IsNullOrEmpty(exportFileName))
            {
                importBrowseFileDialog.FileName = string.Copy(exportFileName);
            }

            if (importBrowseFileDialog.ShowDialog(owner) == DialogResult.OK)
            {
                // import settings
                importLocationString = importBrowseFileDialog.FileName;
            }

            return importLocationString;
        }

        /// <summary>
        /// Compares the raw imported material grades
        /// </summary>
        /// <param name="nmem">The number of members</param>
        /// <param name="importModel">The import model</param>
        /// <param name="conversionFile">The conversion file</param>
        /// <param name="importFileLocation">The import file location</param>
        internal static void CompareMaterialGrades(int nmem, RawModel importModel, string conversionFile, string importFileLocation)
        {
            // compare all the member grades first
            int matNumChars = 0;
            int tsNumChars = 0;

            var errLog = new List<ReadFileError>(100);
            
            // order by material grade, profile name
            Dictionary<string, string> gradeData = new Dictionary<string, string>();
            // Each distinct non-empty grade is mapped once. Later members with the same grade only
            // advance the progress bar. A grade that cannot be mapped is listed with the no-match
            // text, so it still appears in the helper file.
            for (int i = 0; i < nmem; i++)
            {
                MemberBase mb = importModel.MemberI(i);

                // user may have earlier specified a different customer file
                if (!string.IsNullOrEmpty(conversionFile))
                {
                    // This runs for every member before MapGrade, so the customer file is in place
                    // for the first lookup.
                    importModel.SetCustomerMaterialConversionFile(conversionFile);
                }

                if (!string.IsNullOrEmpty(mb.MemberGrade) && !gradeData.ContainsKey(mb.MemberGrade))
                {
                    bool gradeFound;
                    string memGrade = importModel.MapGrade(mb.MemberGrade, out gradeFound);

                    if (!gradeFound)
                    {
                        memGrade = MessageHandler.Localization.GetText("albl_s_NO_MATCH_s");
                    }

                    gradeData.Add(mb.MemberGrade, memGrade);
                    matNumChars = Math.Max(matNumChars, mb.MemberGrade.Length);
                    tsNumChars = Math.Max(tsNumChars, memGrade.Length);
                }
              
                // progress bar
                if (OnUpdateProgress != null)
                {
                    // Reported once per member, whether or not its grade is new. The total passed
                    // is twice the member count, so 50 members give 100.
                    OnUpdateProgress(nmem * 2, 1);
                }
            }
            
            // With no grades the helper file is not touched at all.
            if (gradeData.Count > 0)
            {
                ArrayList conversionHelperList;
                // This method does not reset newConversionHelper. Run after CompareProfileNames,
                // its rows are appended to that run's helper file instead of replacing it.
                NeutralFileIOLogic.DisplayConversionData(true, MessageHandler.Localization.GetText("albl_Material_Grades"), gradeData, MessageHandler.Localization, false, errLog, out conversionHelperList);

                // write the helper file
                WriteCnvHelperFile(importFileLocation, conversionHelperList);
            }
        }

        /// <summary>
        /// Compares the raw imported profile names
        /// </summary>
        /// <param name="nmem">The number of members</param>
        /// <param name="importModel">The import model</param>
        /// <param name="conversionFile">The conversion file</param>
        /// <param name="importFileLocation">The import file location</param>
        internal static void CompareProfileNames(int nmem, RawModel importModel, string conversionFile, string importFileLocation)
        {
            // Marks the next helper write as the first of a run, so it replaces a helper file left
            // by an earlier run instead of appending to it.
            newConversionHelper = true;
            var errLog = new List<ReadFileError>(100); 
            int fstNumChars = 0;
            int tsNumChars = 0;

            // user may have earlier specified a different customer file
            if (!string.IsNullOrEmpty(conversionFile))
            {
                // Set before the loop because GetTeklaProfileName looks sizes up through the
                // conversion file linked here.
                importModel.SetCustomerProfileConversionFile(conversionFile);
            }

            // order by fastrak profile, ts profile
            Dictionary<string, string> profileData = new Dictionary<string, string>();
            for (int i = 0; i < nmem; i++)
            {
                MemberBase mb = importModel.MemberI(i);

                // Members with no size add no row but still advance the progress bar, so every
                // member counts as one step.
                if (string.IsNullOrEmpty(mb.MemberSize))
                {
                    // progress bar
                    if (OnUpdateProgress != null)
                    {
                        OnUpdateProgress(nmem * 2, 1);
                    }
                }
                else
                {
                    string materialType;
                    // The lookup may also store AUTODESIGN_FLG on the member, so this comparison
                    // pass changes the members it reads.
                    string profilename = GetTeklaProfileName(importModel, mb, out materialType);

                    // polygon shapes are listed by their name only
                    string profileKey = mb.MemberSize + "(" + materialType + ")";
                    // Polygon section names carry a leading "$", so they are keyed by size alone.
                    // A size "$C1" stays "$C1", while size S with material type M becomes "S(M)".
                    if (profileKey.StartsWith("$"))
                    {
                        profileKey = mb.MemberSize;
                    }

                    // When two members give the same key, the first mapping found is the one
                    // listed.
                    if (!profileData.ContainsKey(profileKey))
                    {
                        profileData.Add(profileKey, profilename);
                    }

                    fstNumChars = Math.Max(fstNumChars, mb.MemberSize.Length);
                    tsNumChars = Math.Max(tsNumChars, profilename.Length);

                    // progress bar
                    if (OnUpdateProgress != null)
                    {
                        OnUpdateProgress(nmem * 2, 1);
                    }
                }
            }

            if (profileData.Count > 0)
            {
                ArrayList conversionHelperList;
                NeutralFileIOLogic.DisplayConversionData(
                    true,
                    MessageHandler.Localization.GetText("albl_Profile_Names"),
                    profileData,
                    MessageHandler.Localization,
                    false,
                    errLog,
                    out conversionHelperList);

                // write the helper file
                WriteCnvHelperFile(importFileLocation, conversionHelperList);
            }
        }

        /// <summary>
        /// Has the user indicated they want to look for a logfile?
        /// </summary>
        /// <param name="filePath">The export file location text</param>
        internal static void DisplayLogFile(string filePath)
        {
            // A false result from DisplayTextfile is reported to the user as the log file not
            // existing.
            if (!NeutralFileIOLogic.DisplayTextfile(filePath))
            {
                ShowMessageBox(MessageHandler.Localization.GetText("albl_Log_File_does_no_exist"), defaultMessageHeader, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Get the conversionhelper file path
        /// </summary>
        /// <param name="importFileLocation">The export file location text</param>
        /// <returns>The conversionhelper file path</returns>
        internal static string GetConversionHelperFilePath(string importFileLocation)
        {
            // write any conversion helper files to the current directory
            // can't import or export if the file or directory is set to read only
            string filePath = string.Empty;

            string importFileDirectory;
            string importFileName;
            GetImportFilePath(importFileLocation, out importFileDirectory, out importFileName);

            // Both parts must be present. Otherwise the empty string is returned and
            // WriteCnvHelperFile writes nothing.
            if (!string.IsNullOrEmpty(importFileName) && !string.IsNullOrEmpty(importFileDirectory))
            {
                // The helper file sits next to the import file with the extension dropped, e.g.
                // C:\Jobs\frame.cxl gives C:\Jobs\frame_cnv.txt.
                filePath = string.Format(@"{0}\{1}_cnv.txt", importFileDirectory, Path.GetFileNameWithoutExtension(importFileName));
            }

            return filePath;
        }

        /// <summary>
        /// Gets the import file path
        /// </summary>
        /// <param name="importFileText">The import file text</param>
        /// <returns>String containing the import file path</returns>
        internal static string GetImportFilePath(string importFileText)
        {   
            // get the directory of the fci file, or the standard directory
            string importFileDirectory;
            string importFileName;
            return GetImportFilePath(importFileText, out importFileDirectory, out importFileName);
        }
        
        /// <summary>
        /// Gets the import file path
        /// </summary>
        /// <param name="exportFileText">The export file text</param>
        /// <param name="exportFileDirectory">The export file directory</param>
        /// <param name="exportFileName">The export file name</param>
        /// <returns>The path of the file</returns>
        internal static string GetImportFilePath(string exportFileText, out string exportFileDirectory, out string exportFileName)
        {
            // get the directory of the fci file, or the standard directory
            exportFileName = string.Empty;            
            string fileDirectory;
            string fileName;
            string fileExtension;
            NeutralFileIOLogic.GetPathInfoFromString(exportFileText, out fileDirectory, out fileName, out fileExtension);

            // A model handle is created on every call, but its path is used only when the text
            // gives no directory.
            var model = new Tekla.Structures.Model.Model();
            if (string.IsNullOrEmpty(fileDirectory))
            {
                fileDirectory = model.GetInfo().ModelPath;
            }

            // A name holding any invalid file-name character is dropped, leaving exportFileName
            // empty, while the directory is still returned.
            if (fileName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0)
            {
                exportFileName = fileName;
            }

            string filePath = NeutralFileIOLogic.GetFilePath(fileDirectory, exportFileName, fileExtension);
            // Assigned after the fallback, so callers see the model path when the text had no
            // directory.
            exportFileDirectory = fileDirectory;
            return filePath;
        }

        /// <summary>
        /// Gets the import model.  Note member names get convertored from SDS2 names to
        /// Tekla names during reading
        /// </summary>
        /// <param name="importFile">The name of the import file</param>
        /// <param name="importType">Indicates status of importation</param>
        /// <param name="extension">The file extension</param>
        /// <param name="conversionFile">The conversion file</param>
        /// <param name="materialConversionFile">a material conversion file, empty string if not provided</param>
        /// <param name="errLog">The error log</param>
        /// <returns>The import model</returns>
        internal static RawModel GetImportModel(string importFile, NeutralFileIOType importType, string extension, string conversionFile, string materialConversionFile, List<ReadFileError> errLog)
        {            
            // assume it is a CXL file
            RawModel importModel;
            // Any type other than Import3Dn is read as a CXL file.
            if (importType == NeutralFileIOType.Import3Dn)
            {
                var importModel3dn = new Import3DpModel();

                // assign error dialog from localization file
                importModel = importModel3dn;
                // Localization and both customer conversion files are set before loading because
                // member names are converted while the file is read.
                importModel.Localization = MessageHandler.Localization;

                // user may have earlier specified a different customer file
                if (!string.IsNullOrEmpty(conversionFile))
                {
                    importModel.SetCustomerProfileConversionFile(conversionFile);
                }

                // user may have earlier specified a different customer file
                if (!string.IsNullOrEmpty(materialConversionFile))
                {
                    importModel.SetCustomerMaterialConversionFile(materialConversionFile);
                }

                importModel3dn.LoadFrom3DnFile(importFile, errLog);
            }
            else
            {
                var importCxlModel = new ImportCXLModel();

                // assign error dialog from localization file
                importModel = importCxlModel;
                importModel.Localization = MessageHandler.Localization;

                // user may have earlier specified a different customer file
                if (!string.IsNullOrEmpty(conversionFile))
                {
                    importModel.SetCustomerProfileConversionFile(conversionFile);
                }

                // user may have earlier specified a different customer file
                if (!string.IsNullOrEmpty(materialConversionFile))
                {
                    importModel.SetCustomerMaterialConversionFile(materialConversionFile);
                }

                importCxlModel.LoadFromCxlFile(importFile, errLog);
            }            

            return importModel;
        }

        /// <summary>
        /// Gets the root of the log file we should use
        /// </summary>
        /// <param name="importFileLocation">The import file location text field</param>
        /// <returns>the log file path</returns>
        internal static string GetLogFilePath(string importFileLocation)
        {
            // write any log files to the current directory
            // can't import or export if the file or directory is set to read only
            string logfilePath = string.Empty;

            string importFileDirectory;
            string importFileName;
            GetImportFilePath(importFileLocation, out importFileDirectory, out importFileName);

            if (!string.IsNullOrEmpty(importFileName) && !string.IsNullOrEmpty(importFileDirectory))
            {
                // Same rule as the helper path: C:\Jobs\frame.cxl gives C:\Jobs\frame_log.txt, and
                // a missing name or directory gives the empty string.
                logfilePath = string.Format(@"{0}\{1}_log.txt", importFileDirectory, Path.GetFileNameWithoutExtension(importFileName));
            }

            return logfilePath;
        }

        /// <summary>
        /// Imports the new model
        /// </summary>
        /// <param name="runType">The run type</param>
        /// <param name="importType">The import type</param>
        /// <param name="teklaModelImport">The import type class which is used to create the model</param>
        /// <param name="conversionFile">the profile conversion file if specified by user</param>
        /// <param name="materialConversionFile">the material conversion file if specified by user</param>
        /// <param name="importFile">the import file</param>
        /// <param name="updateSectionAndGrade">True to update section and grade only base on userpref</param>
        /// <param name="deleteGrids">Should the grids be deleted if they aren't like mine?</param>
        /// <param name="importGrids">Should we import the grids?</param>
        /// <param name="logFilePath">The log file path</param>
        /// <returns>true if an exception occurred during the import</returns>
        internal static bool ImportNewModel( 
            ImportRunType runType,
            NeutralFileIOType importType,
            TeklaModelImport teklaModelImport,
            string conversionFile, 
            string materialConversionFile, 
            string importFile,
            bool updateSectionAndGrade,
            bool deleteGrids,
            bool importGrids,
            string logFilePath)
        {
            var exceptionOccured = false;
            var errLog = new List<ReadFileError>(100);

            // delete any existing log file
            NeutralFileIOLogic.DeleteLogfile(logFilePath);

            // Both comparison run types count as comparison-only. That flag is passed on to model
            // creation and to the analysis results.
            bool comparisonOnly = (runType == ImportRunType.ComparisonAtLocation) || (runType == ImportRunType.ComparisonAtOrigin);

            // true when both passes run at the origin; false when they run at the picked points
            var updateModel = runType == ImportRunType.ImportAtOrigin
                || runType == ImportRunType.ComparisonAtOrigin;

            try
            {
                // status to the user
                 WriteStartMessageStatus(comparisonOnly);

                // need to determine file extension
                 string extension = Path.GetExtension(importFile);
                // Conversion files are applied during loading, so the loaded model already carries
                // converted names.
                RawModel importModel = GetImportModel(importFile, importType, extension, conversionFile, materialConversionFile, errLog);

                // check to see if user wanted section and grade only
                ComparisonTools.UpdateSectionAndGrade = updateSectionAndGrade;

                // get the profile data for the model
                // if comparisonOnly, and export is cancelled, any model data changes will be lost
                if (comparisonOnly)
                {
                    // Clears comparison data from any previous run before this run collects new
                    // differences.
                    ComparisonTools.ResetComparisonData();
                }

                // write to the model
               teklaModelImport.CreateTeklaModelFromImportModel(importModel, updateModel, errLog, deleteGrids, importGrids, comparisonOnly);
                
                // add the import data to the model
                AnalysisResultsHandler.AddAnalysisResults(importModel, errLog, comparisonOnly);
            }
            catch (Exception ee)
            {
                // The handler appends an error entry to errLog, so the finally block always writes
                // a log for a failed import.
                exceptionOccured = true;
                HandleImportNewModelException(ee, errLog);
            }
            finally
            {
                // write the log file
                if (errLog.Count > 0 || exceptionOccured)
                {
                    // error log file reporting
                    StreamWriter sw = null;
                    // A path of two characters or fewer, including the empty string from
                    // GetLogFilePath, gets a message box instead of a log file.
                    if (logFilePath.Length > 2)
                    {
                        sw = File.CreateText(logFilePath);
                    }
                    else
                    {
                        ShowMessageBox(MessageHandler.Localization.GetText("albl_Cannot_open_log_file_for_writing"), defaultMessageHeader, MessageBoxButtons.OK);
                    }
                    
                    // lets write the log file
                    int warn;
                    int err;
                    // Warnings are written before errors, so the log lists them in that order.
                    NeutralFileIOLogic.WriteErrorlog(errLog, ReadFileError.ErrorTypes.Warning, sw, MessageHandler.Localization, out warn, out err);
                    NeutralFileIOLogic.WriteErrorlog(errLog, ReadFileError.ErrorTypes.Error, sw, MessageHandler.Localization, out warn, out err);

                    if (sw != null)
                    {
                        // Closed only when a file was actually opened above.
                        sw.Close();
                    }
                    
                    // inform user of the results
                    WriteImportFinishedStatement(err, warn, false, exceptionOccured);
                }
                else
                {
                    // With no entries and no exception, no log file is written, so the one deleted
                    // above stays absent.
                    WriteImportFinishedStatement(0, 0, false, false);
                }
            }

            // True only when an exception was caught. Errors that are only recorded in errLog
            // still return false.
            return exceptionOccured;
        }

        /// <summary>
        /// Does the user want to replace any item info
        /// </summary>
        /// <param name="parent">The parent form</param>
        /// <param name="updateSectionAndGrade">True if we shoul update section and grade only to userpref</param>
        /// <param name="guidToComparisonData">a dictionary of the different or missing data</param>
        /// <returns>True if we should proceed with import</returns>
        internal static bool ModelComparisionCheck(
            Form parent,
            ref bool updateSectionAndGrade,
            Dictionary<string, MemberComparison> guidToComparisonData)
        {
            bool performExport = false;

            // One form item per entry. The dictionary keys are not passed to the form.
            var comparisonForm = new ComparisonForm();
            foreach (var kvp in guidToComparisonData)
            {
                comparisonForm.AddItem(kvp.Value);
            }

            // exclude data that is all new
            if (!comparisonForm.AllNew())
            {
                // temporarily hide the main comparison screen
                if (OnShowHideParent != null)
                {
                    // The parent stays hidden only while the modal dialog is open. It is shown
                    // again whether the user continues or cancels.
                    OnShowHideParent(false);
                }

                // user may have previously clicked a setting to update section and grade only
                comparisonForm.ComparisonPreferences.UpdateSectionAndGradeOnly = updateSectionAndGrade;
                comparisonForm.ShowDialog(parent);

                // show the progress
                WriteToDisplay("albl_Comparison_complete");

                // reset our window to visible
                if (OnShowHideParent != null)
                {
                    OnShowHideParent(true);
                }

                // Only ContinueExport lets the import go on. Any other way of closing returns
                // false and leaves updateSectionAndGrade as it was.
                if (comparisonForm.ContinueExport)
                {
                    // will also clear existing window
                    WriteToClearDisplay("albl_Starting_Import"); 
                    
                    // the user has selected some items to replace
                    // update our dictionary accordingly
                    foreach (MemberComparison comparedItem in comparisonForm.GetItems())
                    {
                        // Dictionary keys are upper-case UUIDs, so the item's UUID is upper-cased
                        // to match. Items with no matching key are ignored, and no keys are added.
                        if (guidToComparisonData.ContainsKey(comparedItem.Uuid.ToUpper()))
                        {
                            guidToComparisonData[comparedItem.Uuid.ToUpper()] = comparedItem;
                        }
                    }

                    // data from our form has been translated into
                    // a sorted data form - so dimensions and elevations may not be updated
                    updateSectionAndGrade = comparisonForm.ComparisonPreferences.UpdateSectionAndGradeOnly;
                    // The ref flag carries the user's choice back to the caller for the import
                    // that follows.
                    performExport = true;
                }
                else
                { 
                     WriteToDisplay("albl_Import_cancelled"); 
                }
            }
            else
            {
                // update the display
                WriteToClearDisplay("albl_Comparison_complete_All_items_are_New");
                WriteToDisplay("albl_Starting_Import");
                // When every item is new, no dialog is shown and the import always proceeds.
                performExport = true;
            }

            return performExport;
        }

        /// <summary>
        /// Sets the import specific values based off of import type
        /// </summary>
        /// <param name="importType">The import type</param>
        internal static void SetImportTypeSpecificValues(NeutralFileIOType importType)
        {
            // These statics feed the browse dialog and the message box titles, so this must run
            // before BrowseForImportFile. Until then the hard-coded CXL values apply.
            switch (importType)
            {
                case NeutralFileIOType.Import3Dn:
                    importFileExtension = ".3dn";
                    importFileFilter = MessageHandler.Localization.GetText("albl_3Design_Neutral_File") + "(*.3dn)|*.3dn|" + MessageHandler.Localization.GetText("albl_All_files") + " (*.*)|*.*";
                    defaultMessageHeader = MessageHandler.Localization.GetText("albl_3dp_Import");
                    break;
                case NeutralFileIOType.ImportFastrak:
                    importFileExtension = ".cxl";
                    // Only the Fastrak filter also offers .3dn files, and .cxl stays the default
                    // extension.
                    importFileFilter = MessageHandler.Localization.GetText("albl_GARVANEX_Neutral_XML_File") + "(*.cxl)|*.cxl|" + MessageHandler.Localization.GetText("albl_All_Neutral_files") + "(*.cxl;*.3dn)|*.cxl;*.3dn|" + MessageHandler.Localization.GetText("albl_3Design_Neutral_File") + "(*.3dn)|*.3dn|" + MessageHandler.Localization.GetText("albl_All_files") + " (*.*)|*.*";
                    defaultMessageHeader = MessageHandler.Localization.GetText("albl_Fastrak_Import");
                    break;
                case NeutralFileIOType.ImportOrion:
                    importFileExtension = ".cxl";
                    importFileFilter = MessageHandler.Localization.GetText("albl_GARVANEX_Neutral_XML_File") + "(*.cxl)|*.cxl|" + MessageHandler.Localization.GetText("albl_All_files") + " (*.*)|*.*";
                    defaultMessageHeader = MessageHandler.Localization.GetText("albl_Orion_Import");
                    break;
                case NeutralFileIOType.ImportFromTSD:
                    importFileExtension = ".cxl";
                    importFileFilter = MessageHandler.Localization.GetText("albl_TSD_Neutral_XML_File") + "(*.cxl)|*.cxl|" + MessageHandler.Localization.GetText("albl_All_files") + " (*.*)|*.*";
                    defaultMessageHeader = MessageHandler.Localization.GetText("albl_Tekla_Structural_Designer_Import");
                    break;
                default:
                    importFileExtension = ".cxl";
                    importFileFilter = MessageHandler.Localization.GetText("albl_GARVANEX_Neutral_XML_File") + "(*.cxl)|*.cxl|" + MessageHandler.Localization.GetText("albl_All_files") + " (*.*)|*.*";
                    defaultMessageHeader = MessageHandler.Localization.GetText("albl_cxl_Import");
                    break;
            }            
        }
        
        /// <summary>
        /// Show a winforms message box
        /// </summary>
        /// <param name="messageString">The message string</param>
        /// <param name="messageHeader">The message header</param> 
        /// <param name="messageBoxBtn">The message button</param>
        /// <returns>The dialog result</returns>
        internal static DialogResult ShowMessageBox(string messageString, string messageHeader, MessageBoxButtons messageBoxBtn)
        {
            // winforms MessageBox
            DialogResult messageBoxResult = DialogResult.None;
            
            var messagesObject = new MessagesObject { HeaderString = messageHeader, MessageString = messageString, MessageButton = messageBoxBtn };

            // ShowWindowsFormsMessageBox
            if (OnShowWindowsFormsMessageBox != null)
            {
                // With no handler attached no box appears and None is returned, so None can mean
                // that nothing was shown.
                messageBoxResult = OnShowWindowsFormsMessageBox(messagesObject);
            }

            return messageBoxResult;
        }

        /// <summary>
        /// writes a summary of the import to the display
        /// </summary>        
        /// <param name="numErrors">the number of errors</param>
        /// <param name="numWarnings">the number of warnings</param>
        /// <param name="profilenamesOnly">only profile names were performed</param>
        /// <param name="exceptionOccurred">an exception occlurred</param>
        internal static void WriteImportFinishedStatement(int numErrors, int numWarnings, bool profilenamesOnly, bool exceptionOccurred)
        {
            // A profile-names-only run writes no summary at all.
            if (!profilenamesOnly)
            {
                // did an exception occur or were there any errors
                if (!exceptionOccurred)
                {
                    if (numErrors == 0 && numWarnings == 0)
                    {
                        WriteToDisplay(MessageHandler.Localization.GetText("albl_Import_Complete"));
                        WriteToDisplay(MessageHandler.Localization.GetText("albl_No_Errors_Or_Warnings"));
                    }
                    else
                    {
                        WriteToDisplay(MessageHandler.Localization.GetText("albl_Import_Complete"));
                        
                        string warningStr = MessageHandler.Localization.GetText("albl_warning_s");
                        string errorStr = MessageHandler.Localization.GetText("albl_error_s");
                        // Both labels are padded to the longer one so the counts line up. With
                        // "Warnings" and "Errors", the format "{0,-8} {1}" gives "Errors   3".
                        int maxWidth = Math.Max(warningStr.Length, errorStr.Length);
                        WriteToDisplay(string.Format("{0,-" + maxWidth + "} " + "{1}", warningStr, numWarnings));
                        WriteToDisplay(string.Format("{0,-" + maxWidth + "} " + "{1}", errorStr, numErrors));
                    }
                }
                else
                {
                    WriteToDisplay("albl_Import_Failed");
                }
            }
        }

        /// <summary>
        /// Should handle any errors returned from the logic module
        /// </summary>
        /// <param name="ee">The exception</param>
        /// <param name="errLog">Our error log</param>
        private static void HandleImportNewModelException(Exception ee, List<ReadFileError> errLog)
        {
            // The raw exception message goes both to a message box and to the status line.
            ShowMessageBox(ee.Message, defaultMessageHeader, MessageBoxButtons.OK);

            if (OnUpdateStatus != null)
            {
                OnUpdateStatus(ee.Message);
            }

            // just in case...
            if (errLog.Count > 0)
            {
                // Read before the unhandled-exception entry is appended below, so it shows the
                // position of the last read error, if the newest entry is an error.
                int lastItem = errLog.Count - 1;
                ReadFileError rfe = errLog[lastItem];
                if (rfe.ErrorType == ReadFileError.ErrorTypes.Error)
                {
                    WriteToClearDisplay(MessageHandler.Localization.GetText("albl_At_or_near_line") + errLog[lastItem].LineNumber + "\r\n" + errLog[lastItem].LineContent);
                }
            }

            // This entry makes errLog non-empty, so the log lists the exception even if reading
            // produced no entries.
            errLog.Add(new ReadFileError(-10000, MessageHandler.Localization.GetText("albl_Unhandled_Exception"), ee.Message, ReadFileError.ErrorTypes.Error));            
        }
        
        /// <summary>
        /// If the message box should display the status message
        /// </summary>
        /// <param name="comparisonOnly">True if only checking if profiles are different</param>
        private static void WriteStartMessageStatus(bool comparisonOnly)
        {
            if (comparisonOnly)
            {
                // status
                if (OnUpdateStatus != null)
                {
                    OnUpdateStatus("albl_Starting_Comparison");
                }
            }
            else
            {
                // status
                if (OnUpdateStatus != null)
                {
                    OnUpdateStatus("albl_Starting_Import");
                }
            }
        }

        /// <summary>
        /// This determines the profile name of the tekla profile - we just need to find out what member
        /// profile it is being turned into
        /// </summary>
        /// <param name="importModel">The import model</param>
        /// <param name="mb">The membership</param>
        /// <param name="materialType">The material type of the profile</param>
        /// <returns>The profile name</returns>
        private static string GetTeklaProfileName(RawModel importModel, MemberBase mb, out string materialType)
        {
            double memberMass;

            bool autoDesignFlag;
            LinearMember.TwinProfileTypes twinProfileType;
            
            // GetTsSize will use our current conversion file we linked in
            string tsProfile;
            // Only linear members pass their taper string; other members pass an empty one.
            LinearMember lm = mb as LinearMember;
            if (lm != null)
            {
                tsProfile = importModel.GetTsSize(mb.MemberSize, mb.Code3Dp, lm.TaperString, out memberMass, out twinProfileType, out autoDesignFlag, out materialType);
            }
            else
            {
                tsProfile = importModel.GetTsSize(mb.MemberSize, mb.Code3Dp, string.Empty, out memberMass, out twinProfileType, out autoDesignFlag, out materialType);
            }
            
            // Adding this user attribute changes the member as a side effect of looking up its
            // name.
            if (autoDesignFlag)
            {
                mb.UserAttributes.Add("AUTODESIGN_FLG", "TRUE");
            }

            // the user may chose to auto dimension the WESTOK profile.
            if (tsProfile.StartsWith("WESTOK") && tsProfile.Contains("[D2 = "))
            {
                // A WESTOK name that carries a D2 value is shown as to-be-calculated instead of as
                // the literal size.
                tsProfile = MessageHandler.Localization.GetText("albl_Will_Be_Calculated");
            }

            // some overrides for the naming....
            if (string.IsNullOrEmpty(tsProfile))
            {
                // An empty result is listed as no match rather than as a blank row.
                tsProfile = MessageHandler.Localization.GetText("albl_s_NO_MATCH_s");
            }

            return tsProfile;
        }

        /// <summary>
        /// Writes the conversion helper file
        /// </summary>
        /// <param name="importFileLocation">The export file location</param>
        /// <param name="conversionHelperList">We should base these off of the fastrak profiles</param>
        private static void WriteCnvHelperFile(string importFileLocation, ArrayList conversionHelperList)
        {
            // newConversionHelper is cleared at the end even when nothing was written or the path
            // was empty, so the next call appends.
            StreamWriter sw = null;

            // can't import or export if the file or directory is set to read only
            string cnvFilepath = GetConversionHelperFilePath(importFileLocation);

            // user may choose not to export a cnv file
            if (cnvFilepath.Length > 2)
            {
                // The writer opens on the first line only, so an empty list leaves any existing
                // file untouched, even on a run that would otherwise replace it.
                foreach (string s in conversionHelperList)
                {
                    // the first time createtext should delete any existing
                    // conversion data from the same run.  We don't want to delete the
                    // existing user data though
                    if (sw == null)
                    {
                        // The second argument means append. False truncates on the first write of
                        // a run, and true adds to what earlier calls wrote.
                        sw = new StreamWriter(cnvFilepath, !newConversionHelper);
                    }

                    sw.WriteLine(s);
                    // Flushing each line keeps the lines already written on disk if a later write
                    // throws before Close.
                    sw.Flush();
                }

                if (sw != null)
                {
                    sw.Close();
                }
            }

            // later writes append to the file
            newConversionHelper = false;
        }

        /// <summary>
        /// Writes the message to display
        /// </summary>
        /// <param name="message">The message string</param>
        private static void WriteToClearDisplay(string message)
        {
            // control display
            if (OnNewInfo != null)
            {
                OnNewInfo(message);
            }
        }

        /// <summary>
        /// Writes the message to display
        /// </summary>
        /// <param name="message">The message string</param>
        private static void WriteToDisplay(string message)
        {
            // control display
            if (OnAddInfo != null)
            {
                OnAddInfo(message);
            }
        }
    }
}
