/*
 * Runs a model export from the user interface: it resolves the output path, runs the export,
 * writes a log and reports the results. StartModelExport runs TeklaModelExport and passes its
 * unique stock and material names to the conversion display. Its finally block then writes the
 * collected warnings and errors to a log next to the export file and prints a summary. All
 * user-facing output goes through three static events, so nothing appears unless a caller
 * subscribes to OnAddInfo, OnUpdateStatus and OnShowWindowsFormsMessageBox. The path helpers fall
 * back to the open model's folder and name when the given text lacks them.
 */
namespace NeutralFileIO.NeutralFileExport
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;
    using Data;
    using Tekla.Structures.Dialog;
    using Tekla.Structures.Model;

    /// <summary>
    /// Defines the <see cref="NeutralFileExportLogic" />
    /// </summary>
    internal static class NeutralFileExportLogic
    {
        /// <summary>
        /// This extension is both the save dialog's default and the one added when paths are built
        /// or a default name is made, so changing it changes both.
        /// </summary>
        private static string exportFileExtension = ".cxl";

        private static string defaultMessageHeader = "Export";

        private static string exportFileFilter = "Neutral XML File(*.cxl)|*.cxl|All files (*.*)|*.*";

        public static event VoidString OnUpdateStatus;

        public static event Delegates.DialogResultMessagesObject OnShowWindowsFormsMessageBox;

        public static event VoidString OnAddInfo;

        /// <summary>
        /// Gets or sets the ExportFileExtension
        /// </summary>
        public static string ExportFileExtension
        {
            get { return exportFileExtension; }
            set { exportFileExtension = value; }
        }

        /// <summary>
        /// Gets or sets the ExportFileFilter
        /// </summary>
        public static string ExportFileFilter
        {
            get { return exportFileFilter; }
            set { exportFileFilter = value; }
        }

        /// <summary>
        /// Gets or sets the DefaultMessageHeader
        /// </summary>
        public static string DefaultMessageHeader
        {
            get
            {
                return defaultMessageHeader;
            }

            set
            {
                defaultMessageHeader = value;
            }
        }

        /// <summary>
        /// Gets the BrowseForExportFile
        /// </summary>
        /// <param name="owner">The owner<see cref="IWin32Window"/></param>
        /// <param name="exportFileLocationText">The exportfilelocation <see cref="string"/></param>
        /// <returns>The filepath<see cref="string"/></returns>
        public static string BrowseForExportFile(IWin32Window owner, string exportFileLocationText)
        {
            // Starts as the passed text, so a cancelled dialog returns the caller's input
            // unchanged.
            string exportFileLocation = exportFileLocationText;
            SaveFileDialog saveFileDialog = new SaveFileDialog
            {
                AddExtension = true,
                Filter = ExportFileFilter,
                DefaultExt = ExportFileExtension,
                Title = DefaultMessageHeader,
            };

            // The dialog is prefilled from the resolved directory and name, which may come from
            // the open model when the text does not supply them.
            GetExportFilePath(exportFileLocationText, out string exportLocation, out string exportName);
            if (!string.IsNullOrEmpty(exportLocation))
            {
                saveFileDialog.InitialDirectory = string.Copy(exportLocation);
            }

            if (!string.IsNullOrEmpty(exportName))
            {
                saveFileDialog.FileName = string.Copy(exportName);
            }

            if (saveFileDialog.ShowDialog(owner) == DialogResult.OK)
            {
                exportFileLocation = saveFileDialog.FileName;
            }

            return exportFileLocation;
        }

        /// <summary>
        /// Returns true only when the export threw an exception. The three counts are set only
        /// after both conversion displays finish, so a throw anywhere in the try block leaves all
        /// three at zero.
        /// </summary>
        public static bool StartModelExport(Localization localization, ExportSettings exportSettings, out int exportedMembers, out int exportedSlabs, out int exportedShearWalls, string logFilePath)
        {
            NeutralFileIOLogic.DeleteLogfile(logFilePath);

            // Filled by the conversion displays and by the catch block, then read in the finally
            // block to decide whether a log is written.
            var errorList = new List<ReadFileError>(100);
            bool exceptionOccurred = false;

            exportedMembers = 0;
            exportedSlabs = 0;
            exportedShearWalls = 0;

            int numErrors;
            int numWarnings;
            StreamWriter errorWriter = null;

            try
            {
                var teklaModelExport = new TeklaModelExport();
                teklaModelExport.Export(exportSettings);
                NeutralFileIOLogic.DisplayConversionData(exportSettings.ProfilesOnly, localization.GetText("albl_Profile_Names"), teklaModelExport.UniqueStock, localization, true, errorList, out ArrayList addedProfileNames);
                NeutralFileIOLogic.DisplayConversionData(exportSettings.ProfilesOnly, localization.GetText("albl_Material_Grades"), teklaModelExport.UniqueMaterial, localization, true, errorList, out ArrayList addedMaterialGrades);

                exportedMembers = teklaModelExport.FastrakMembers.Count;
                exportedSlabs = teklaModelExport.FastrakSlabs.Count;
                exportedShearWalls = teklaModelExport.FastrakWalls.Count;
            }
            catch (Exception ex)
            {
                ShowMessageBox(ex.Message, localization.GetText("albl_NeutralFile_Export_Error"), MessageBoxButtons.OK);

                if (OnUpdateStatus != null)
                {
                    OnUpdateStatus(ex.Message);
                }

                // If the last entry recorded before the exception is an Error, its line number and
                // content are shown so the user can locate where processing stopped.
                if (errorList.Count > 0)
                {
                    var indexLastInsert = errorList.Count - 1;
                    if (errorList[indexLastInsert].ErrorType == ReadFileError.ErrorTypes.Error)
                    {
                        WriteToDisplay(string.Format("{0}{1}\r\n{2}", localization.GetText("albl_At_or_near_line"), errorList[indexLastInsert].LineNumber, errorList[indexLastInsert].LineContent));
                    }
                }

                // This entry is added after the last-entry check above, so that check sees only
                // earlier entries. It also makes sure the log holds at least one Error whenever an
                // exception occurred.
                errorList.Add(new ReadFileError(-10000, localization.GetText("albl_Unhandled_Exception"), ex.Message, ReadFileError.ErrorTypes.Error));
                exceptionOccurred = true;
            }
            finally
            {
                // A log is written only when something was recorded. With an empty list and no
                // exception, the summary reports zero errors and zero warnings.
                if (errorList.Count > 0 || exceptionOccurred)
                {
                    // Paths of two characters or fewer, including the empty string returned by
                    // GetLogFilePath, are rejected. In that case errorWriter stays null and is
                    // passed to WriteErrorlog as it is.
                    if (logFilePath.Length > 2)
                    {
                        errorWriter = new StreamWriter(logFilePath);
                    }
                    else
                    {
                        ShowMessageBox(localization.GetText("albl_Cannot_open_log_file_for_writing"), DefaultMessageHeader, MessageBoxButtons.OK);
                    }

                    // Warnings are written before errors; each pass counts the whole list.
                    NeutralFileIOLogic.WriteErrorlog(errorList, ReadFileError.ErrorTypes.Warning, errorWriter, localization, out numWarnings, out numErrors);
                    // Both calls overwrite numWarnings and numErrors, so only the counts from this
                    // second call reach the summary.
                    NeutralFileIOLogic.WriteErrorlog(errorList, ReadFileError.ErrorTypes.Error, errorWriter, localization, out numWarnings, out numErrors);

                    if (errorWriter != null)
                    {
                        errorWriter.Close();
                    }

                    WriteExportFinishedStatement(numErrors, numWarnings, exportSettings.ProfilesOnly, localization, exceptionOccurred);
                }
                else
                {
                    WriteExportFinishedStatement(0, 0, exportSettings.ProfilesOnly, localization, false);
                }
            }

            return exceptionOccurred;
        }

        /// <summary>
        /// A profiles-only run always prints only the completion line, whatever the counts or
        /// exception flag. Otherwise an exception prints the failure line, and a clean run prints
        /// either the no-errors line or two aligned count lines.
        /// </summary>
        public static void WriteExportFinishedStatement(int numErrors, int numWarnings, bool profileNamesOnly, Localization localization, bool exceptionOccurred)
        {
            if (!profileNamesOnly)
            {
                if (!exceptionOccurred)
                {
                    if (numErrors == 0 && numWarnings == 0)
                    {
                        WriteToDisplay(localization.GetText("albl_Export_Complete"));
                        WriteToDisplay(localization.GetText("albl_No_Errors_Or_Warnings"));
                    }
                    else
                    {
                        WriteToDisplay(localization.GetText("albl_Export_Complete"));
                        var warnings = localization.GetText("albl_warning_s");
                        var errors = localization.GetText("albl_error_s");
                        // Both labels are padded to the longer length so the counts line up. For
                        // example, labels of 8 and 6 characters both get the format {0,-8} {1},
                        // which left-aligns each label in 8 columns.
                        var maxLength = Math.Max(warnings.Length, errors.Length);
                        WriteToDisplay(string.Format("{0,-" + maxLength + "} {1}", warnings, numWarnings));
                        WriteToDisplay(string.Format("{0,-" + maxLength + "} {1}", errors, numErrors));
                    }
                }
                else
                {
                    WriteToDisplay(localization.GetText("albl_Export_Failed"));
                }
            }
            else
            {
                WriteToDisplay(localization.GetText("albl_Export_Complete"));
            }
        }

        /// <summary>
        /// This overload discards the directory and name parts and returns only the combined path.
        /// </summary>
        public static string GetExportFilePath(string exportFileText)
        {
            return GetExportFilePath(exportFileText, out _, out _);
        }

        /// <summary>
        /// Builds directory\name_log.txt from the resolved export path, so C:\Out\beam.cxl gives
        /// C:\Out\beam_log.txt. It returns an empty string when either part is empty, which
        /// includes a name rejected for invalid characters.
        /// </summary>
        public static string GetLogFilePath(string exportFileLocation)
        {
            var logFile = string.Empty;

            GetExportFilePath(exportFileLocation, out string exportLocation, out string exportFile);
            if (!string.IsNullOrEmpty(exportFile) && !string.IsNullOrEmpty(exportLocation))
            {
                logFile = exportLocation + @"\" + Path.GetFileNameWithoutExtension(exportFile) + "_log.txt";
            }

            return logFile;
        }

        public static string GetExportFilePath(string exportFileText, out string exportFileDirectory, out string exportFileName)
        {
            // The name stays empty when the supplied name contains characters that are invalid in
            // file names, so GetFilePath then receives an empty name.
            exportFileName = string.Empty;

            NeutralFileIOLogic.GetDirectoryAndFilenameFromString(exportFileText, out string exportLocation, out string exportFile);
            Model aModel = new Model();
            // A missing or nonexistent directory falls back to the folder of the model currently
            // open in Tekla Structures.
            if (string.IsNullOrEmpty(exportLocation) || !Directory.Exists(exportLocation))
            {
                exportLocation = aModel.GetInfo().ModelPath;
            }

            if (string.IsNullOrEmpty(exportFile))
            {
                // With no name given, the model name without its extension plus
                // ExportFileExtension is used, so a model named Tower gives Tower.cxl.
                var file = Path.GetFileNameWithoutExtension(aModel.GetInfo().ModelName);
                exportFileName = file + ExportFileExtension;
            }
            else
            {
                var badChars = Path.GetInvalidFileNameChars();
                if (exportFile.IndexOfAny(badChars) < 0)
                {
                    exportFileName = exportFile;
                }
            }

            exportFileDirectory = exportLocation;

            return NeutralFileIOLogic.GetFilePath(exportLocation, exportFileName, ExportFileExtension);
        }

        internal static void DisplayLogfile(string filePath, Localization localization)
        {
            // A false result from DisplayTextfile is reported as a missing log file through the
            // message box event.
            if (!NeutralFileIOLogic.DisplayTextfile(filePath))
            {
                ShowMessageBox(localization.GetText("albl_Log_File_does_no_exist"), DefaultMessageHeader, MessageBoxButtons.OK);
            }
        }

        internal static string GetDefaultExportFileName()
        {
            var exportFilePath = string.Empty;

            Model aModel = new Model();
            // Returns an empty string when the model has no name. Unlike GetExportFilePath, it
            // does not add the export extension to the name.
            if (aModel.GetInfo().ModelName != null)
            {
                var file = Path.GetFileNameWithoutExtension(aModel.GetInfo().ModelName);
                exportFilePath = file;
            }

            return exportFilePath;
        }

        private static void WriteToDisplay(string message)
        {
            // When no handler is attached, the message is dropped without any output.
            if (OnAddInfo != null)
            {
                OnAddInfo(message);
            }
        }

        private static void ShowMessageBox(string messageString, string messageHeader, MessageBoxButtons messageBoxBtn)
        {
            MessagesObject localMessage = new MessagesObject
            {
                HeaderString = messageHeader,
                MessageString = messageString,
                MessageButton = messageBoxBtn,
            };

            // Only raises the event, so no box appears unless a subscriber shows one; the call
            // does not wait for or return a user choice.
            if (OnShowWindowsFormsMessageBox != null)
            {
                OnShowWindowsFormsMessageBox(localMessage);
            }
        }
    }
}
