/*
 * Static helpers for the neutral-file tool: file dialogs and path splitting, conversion-result
 * reporting, error-log output and localization lookup. All display text goes through
 * WriteToDisplay, which raises the static OnAddInfo event, and WriteMessageToLogAndDisplay also
 * writes to an optional TextWriter. DisplayConversionData builds a table with GetConversionResults
 * and then either prints it or appends it to an error list as warnings with line number -10000.
 * WriteErrorlog later recognises that number as an entry with no source line. The event is the
 * only shared state, and with no subscriber the display output is dropped.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Dynamic;
using System.Windows.Forms;
using System.Globalization;
using System.IO;
using NeutralFileIO.Data;
using Tekla.Structures.Dialog;
using Tekla.Structures.Dialog.UIControls;
using Application = System.Windows.Forms.Application;



namespace NeutralFileIO
{
    internal static class NeutralFileIOLogic
    {
        /// <summary>
        /// Receives every display line; with no subscriber, WriteToDisplay discards the text.
        /// </summary>
        public static event VoidString OnAddInfo;

        /// <summary>
        /// Seeds the dialog from the current text and returns the chosen path on OK; on cancel the
        /// original text comes back unchanged.
        /// </summary>
        public static string BrowseForConversionFile(IWin32Window owner, Localization localization, string conversionFileText, string fileLocationText)
        {
            string directory, fileName;
            string result = conversionFileText;
            NeutralFileIOLogic.GetDirectoryAndFilenameFromString(conversionFileText, out directory, out fileName);
            OpenFileDialog openDialog = new OpenFileDialog()
                                            {
                                                AddExtension = true,
                                                CheckFileExists = true,
                                                Filter = "Conversion file(*.cnv)|*.cnv|All files (*.*)|*.*",
                                                DefaultExt = "cnv",
                                            };
            // The split directory is returned even when it does not exist, so existence is checked
            // here before it is used as the start folder.
            if (!string.IsNullOrEmpty(directory) && Directory.Exists(directory))
            {
                    openDialog.InitialDirectory = string.Copy(directory);
            }

            if (!string.IsNullOrEmpty(fileName))
            {
                openDialog.FileName = string.Copy(fileName);
            }

            openDialog.Title = localization.GetText("albl_Select_Customer_Conversion_File");
            if (openDialog.ShowDialog(owner) == DialogResult.OK)
                {
                    result = openDialog.FileName;
                }

            return result;
        }


        /// <summary>
        /// Includes every pair when displayAll is true, otherwise only pairs whose value contains
        /// the localized no-match marker. The header row is added just before the first included
        /// pair, so an empty selection yields no header. Each unmatched key is also queued as
        /// "key=" in ConversionHelperList; for example, an unmatched "HEA200" gives "HEA200=".
        /// </summary>
        public static ConversionResults GetConversionResults(bool displayAll, Localization localization, string title, Dictionary<string, string> uniqueNamePairs, bool exporting)
        {
            ConversionResults results = new ConversionResults() { Title =  title};            
            foreach (KeyValuePair<string, string> pair in uniqueNamePairs)
            {
                if (displayAll || pair.Value.Contains(localization.GetText("albl_s_NO_MATCH_s")))
                {
                    if (!results.Header)
                    {
                        results.AddStrings(exporting ? localization.GetText("albl_Export_Name") : localization.GetText("albl_Import_Name"),
                            localization.GetText("albl_Tekla_Structures_Name"));
                        results.Header = true;
                    }

                    results.AddStrings(pair.Key, pair.Value);
                    if (pair.Value.Contains(localization.GetText("albl_s_NO_MATCH_s")))
                    {
                        results.ConversionHelperList.Add(pair.Key + "=");
                    }
                }                
            }


            return results;

        }

        /// <summary>
        /// MeasureText with ModifyString rewrites the string in place, shortened with a path
        /// ellipsis to fit the size. Copying first keeps that change away from the caller's string.
        /// </summary>
        public static string GetEllipsisPath(System.Drawing.Font font, System.Drawing.Size size, string path)
        {
            string result = string.Copy(path).Trim();
            TextRenderer.MeasureText(result, font, size, TextFormatFlags.ModifyString | TextFormatFlags.PathEllipsis);
            return result;
        }

        /// <summary>
        /// Passes profilenamesOnly as displayAll. When it is true, all pairs are printed with the
        /// title, header and separator. Otherwise only the unmatched pairs are appended to errLog
        /// as warnings. Returns true when the table has any line, and always hands back the helper
        /// list.
        /// </summary>
        public static bool DisplayConversionData(bool profilenamesOnly, string title, Dictionary<string, string> uniqueNamePairs, Localization localization, bool exporting, List<ReadFileError> errLog, out System.Collections.ArrayList cnvHelpList)
        {
            ConversionResults results = GetConversionResults(profilenamesOnly, localization, title, uniqueNamePairs, exporting);
            if (results.GetListLength() > 0)
            {
                // Index of the first line to output; it moves past the header row at index 0 when
                // a header exists.
                int i = 0;
                if (profilenamesOnly)
                {
                    if (!string.IsNullOrEmpty(results.Title))
                    {
                        WriteToDisplay(results.GetTitleLine('*'));
                    }

                    if (results.Header)
                    {
                        WriteToDisplay(results.GetLine(i++));
                        WriteToDisplay(results.GetSeparatorString('*'));
                    }

                    for (int j = i; j < results.GetListLength(); j++)
                    {
                        WriteToDisplay(results.GetLine(j));
                    }

                    WriteToDisplay(string.Empty);
                }
                else
                {
                    if (results.Header)
                    {
                        // The header is skipped on the log path because each pair becomes its own
                        // warning entry.
                        i++;
                    }
                    // This leading entry holds the failure text as its message and has empty
                    // content, so WriteErrorlog counts it as a single warning and prints only its
                    // message. The per-pair entries that follow have an empty message, so they are
                    // printed but not counted.
                    errLog.Add(new ReadFileError(-10000, localization.GetText("albl_Conversion_Failed"), string.Empty, ReadFileError.ErrorTypes.Warning));
                    for (int j = i; j < results.GetListLength(); j++)
                    {
                        errLog.Add(new ReadFileError(-10000, string.Empty, results.GetLine(j), ReadFileError.ErrorTypes.Warning));
                    }
                }
            }

            cnvHelpList = results.ConversionHelperList;
            return results.GetListLength() > 0;
        }

        public static void WriteErrorlog(List<ReadFileError> errLog, ReadFileError.ErrorTypes errorTypes, TextWriter writer, Localization localization, out int numWarnings, out int numErrors)
        {
            numWarnings = 0;
            numErrors = 0;
            bool writeHeader = true;
            bool bErrors = false;
            foreach (ReadFileError readFileError in errLog)
            {
                if (!string.IsNullOrEmpty(readFileError.ErrMessage))
                {
                    if (readFileError.ErrorType == ReadFileError.ErrorTypes.Warning)
                    {
                        numWarnings++;
                    }
                    else
                    {
                        numErrors ++;
                    }
                }
                // The counting above runs before this filter so that the totals cover the whole
                // log.
                if ((errorTypes != ReadFileError.ErrorTypes.All) && readFileError.ErrorType != errorTypes)
                {
                    continue;
                }
                WriteErrorWarningsHeader(writer, localization, ref writeHeader, readFileError);

                bErrors |= WriteReadFileError(writer, localization, readFileError);
                // bErrors records whether any text was written, which decides the trailing blank
                // line.
                bErrors |=WriteErrorAndWarningsCounts(writer, localization, readFileError);
            }

            if (bErrors)
            {
                WriteMessageToLogAndDisplay(" ", writer);
            }
        }

        /// <summary>
        /// writeHeader is passed by ref so the header appears once per WriteErrorlog call; without
        /// localization, English fallbacks are used.
        /// </summary>
        private static void WriteErrorWarningsHeader(TextWriter writer, Localization localization, ref bool writeHeader, ReadFileError readFileError)
        {
            if (writeHeader)
            {
                string warnings = "WARNINGS";
                string errors = "ERRORS";
                if (localization != null)
                {
                    warnings = localization.GetText("albl_WARNINGS");
                    errors = localization.GetText("albl_ERRORS");
                }
                WriteMessageToLogAndDisplay(readFileError.ErrorType == ReadFileError.ErrorTypes.Warning ? $"*** {warnings} ***" : $"*** {errors} ***", writer);
                writeHeader = false;
            }
        }

        private static bool WriteReadFileError(TextWriter writer, Localization localization, ReadFileError readFileError)
        {
            bool retVal = false;
            if (readFileError.LineNumber == -10000)
            {
                if (!string.IsNullOrEmpty(readFileError.LineContent))
                {
                    WriteMessageToLogAndDisplay(readFileError.LineContent + "\n", writer);
                    retVal = true;
                }
            }
            else
            {
                string line = "Line";
                if (localization != null)
                {
                    line = localization.GetText("albl_Line");
                }
                WriteMessageToLogAndDisplay($"{line} {readFileError.LineNumber}: {readFileError.LineContent}\n", writer);
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// Writes the entry's message indented by three spaces with a Warning or Error prefix, and
        /// returns true only when the message is non-empty.
        /// </summary>
        private static bool WriteErrorAndWarningsCounts(TextWriter writer, Localization localization, ReadFileError readFileError)
        {
            bool retVal = false;
            string warning ="Warning:";
            string errors = "Error:";
            if (localization != null)
            {
                warning = localization.GetText("albl_Warning_p");
                errors = localization.GetText("albl_Error_p");
            }
            
            if (!string.IsNullOrEmpty(readFileError.ErrMessage))
            {
                WriteMessageToLogAndDisplay(readFileError.ErrorType == ReadFileError.ErrorTypes.Warning ? $"   {warning} {readFileError.ErrMessage}" : $"   {errors} {readFileError.ErrMessage}", writer);
                retVal = true;
            }
            return retVal;
        }

        private static void WriteToDisplay(string message)
        {
            // Copying the event to a local before the null check keeps an unsubscribe between
            // check and call from causing a null invocation.
            VoidString onAddInfo = OnAddInfo;
            if (onAddInfo != null)
            {
                onAddInfo(message);
            }
        }

        /// <summary>
        /// The display gets an extra "\n" while the writer uses WriteLine; a null writer sends
        /// output to the display only.
        /// </summary>
        private static void WriteMessageToLogAndDisplay(string message, TextWriter writer)
        {
            WriteToDisplay(message + "\n");
            if (writer != null)
            {
                writer.WriteLine(message);
            }
        }


        /// <summary>
        /// Defaults to language "enu" and no file. When connected, it builds
        /// XS_DIR\messages\DotAppsStrings\&lt;assembly&gt;.ail, reads the language setting and
        /// returns true; that is the only case that returns true. In either case, an .ail file
        /// beside the executable then replaces the file path, while the language and return value
        /// stay as they were.
        /// </summary>
        public static bool GetLocalizationSettings(string assemblyName, bool connectedToTekla, out string localizationLanguage, out string localizationFile)
        {
            bool retVal = false;
            localizationFile = null;
            localizationLanguage = "enu";                
            if (connectedToTekla)
            {
                var xsDirectory = string.Empty;
                Tekla.Structures.TeklaStructuresSettings.GetAdvancedOption("XS_DIR", ref xsDirectory);
                var ailPath = Path.Combine(xsDirectory, @"messages\DotAppsStrings\");
                Dialogs.SetSettings(string.Empty); // just to make sure that the displayed strings are the ones from the ail-file
                localizationFile = Path.Combine(ailPath, assemblyName + ".ail");
                localizationLanguage = (string)Tekla.Structures.Datatype.Settings.GetValue("language");
                retVal = true;
            }

            string _localPath = Path.Combine(Application.StartupPath, assemblyName + ".ail");
            if (!string.IsNullOrEmpty(_localPath) && File.Exists(_localPath))
            {
                localizationFile = string.Copy(_localPath);
            }
            return retVal;

        }

        /// <summary>
        /// Opens an existing file in notepad.exe without waiting for the editor, and returns false
        /// for an empty or missing path.
        /// </summary>
        public static bool DisplayTextfile(string filePath)
        {
                
            bool retVal = false;
            if (!string.IsNullOrEmpty(filePath) && File.Exists(filePath))
            {
                Process startTextEditor;
                startTextEditor = new Process
                {
                    StartInfo =
                    {
                        FileName = "notepad.exe",
                        Arguments = filePath
                    }
                };
                startTextEditor.Start();
                retVal = true;
            }

            return retVal;
        }

        /// <summary>
        /// True only for a non-empty path with no invalid path characters that names an existing
        /// file. The character check runs first, so File.Exists is never reached with such strings.
        /// </summary>
        public static bool ValidFilePath(String filePath)
        {
            bool retVal = !string.IsNullOrEmpty(filePath);
            if (retVal)
            {
                int i = filePath.IndexOfAny(Path.GetInvalidPathChars());
                retVal = i < 0;

            }

            if (retVal)
            {
                retVal = File.Exists(filePath);
            }
            return retVal;
        }

        /// <summary>
        /// Outputs are filled even when the result is false. For a bare root such as "C:\",
        /// GetDirectoryName gives null, so the root is used and a trailing separator is ensured.
        /// Returns true only when the directory part does not exist and the file name is non-empty
        /// with no invalid characters. For example, "report.cnv" yields name "report.cnv", an empty
        /// directory and false.
        /// </summary>
        public static bool GetDirectoryAndFilenameFromString(string text, out string fileDirectory, out string fileName)
        {
            bool retVal = false;
            fileName = string.Empty;
            fileDirectory = string.Empty;

            if (!string.IsNullOrEmpty(text))
            {
                string directory = Path.GetDirectoryName(text);
                string pathRoot = Path.GetPathRoot(text);
                if (string.IsNullOrEmpty(directory) && !string.IsNullOrEmpty(pathRoot))
                {
                    if (!pathRoot.EndsWith(Path.DirectorySeparatorChar.ToString(CultureInfo.InvariantCulture)))
                    {
                        directory = pathRoot + Path.DirectorySeparatorChar;
                    }
                    else
                    {
                        directory = string.Copy(pathRoot);
                    }
                }

                fileName = Path.GetFileName(text);
                if (!string.IsNullOrEmpty(directory))
                    {
                        fileDirectory = directory;
                        if (!Directory.Exists(directory))
                        {
                            if (!string.IsNullOrEmpty(fileName) && fileName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0)
                            {
                                retVal = true;
                            }
                        }
                    }
                }
            return retVal;
        }

        /// <summary>
        /// Works like GetDirectoryAndFilenameFromString and also returns the extension, but sets
        /// fileDirectory and returns true only when the directory exists and the file name is
        /// non-empty and valid.
        /// </summary>
        public static bool GetPathInfoFromString(string text, out string fileDirectory, out string fileName, out string extension)
        {
            bool retVal = false;
            fileName = string.Empty;
            fileDirectory = string.Empty;
            extension = string.Empty;
            if (!string.IsNullOrEmpty(text))
            {
                string directory = Path.GetDirectoryName(text);
                string pathRoot = Path.GetPathRoot(text);
                if (string.IsNullOrEmpty(directory) && !string.IsNullOrEmpty(pathRoot))
                {
                        directory = pathRoot + Path.DirectorySeparatorChar;
                }

                fileName = Path.GetFileName(text);
                extension = Path.GetExtension(text);
                if (!string.IsNullOrEmpty(directory) && Directory.Exists(directory))
                {
                    fileDirectory = directory;
                    if (!string.IsNullOrEmpty(fileName) && fileName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0)
                    {
                        retVal = true;
                    }
                }
            }
            return retVal;
        }
        /// <summary>
        /// Appends defaultFileExtension only when the name has no extension, so the extension must
        /// include its dot. For example, ("C:\data", "part", ".cnv") gives "C:\data\part.cnv". An
        /// empty directory or name gives an empty string.
        /// </summary>
        public static string GetFilePath(string fileDirectory, string fileName, string defaultFileExtension)
        {
            string path = string.Empty;
            if (!string.IsNullOrEmpty(fileDirectory) && !string.IsNullOrEmpty(fileName))
            {
                if (Path.HasExtension(fileName))
                {
                    path = fileDirectory + Path.DirectorySeparatorChar + fileName;
                }
                else
                {
                    path = fileDirectory + Path.DirectorySeparatorChar + fileName + defaultFileExtension;
                }
            }
            return path;
        }

        /// <summary>
        /// Any exception from the check or the delete is swallowed, so a failed delete goes
        /// unreported.
        /// </summary>
        public static void DeleteLogfile(string logFilePath)
        {
            try
            {
                if (File.Exists(logFilePath))
                {                    
                    File.Delete(logFilePath);
                }
            }
            catch (Exception)
            {
            }
        }


    }
}
