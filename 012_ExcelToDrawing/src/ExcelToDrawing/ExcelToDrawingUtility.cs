/*
 * Gathers messages in two shared static lists and writes them to a text report in the current
 * model folder. Value entries are written first and error entries follow under an "Errors:"
 * heading. Each line gets the time it was written, and a localized help hint closes the file. The
 * method returns true only if the whole file was written.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ExcelToDrawing
{
    public class ExcelToDrawingUtility
    {
        /// <summary>
        /// Shared with the rest of the program: callers add entries before calling
        /// CreateErrorReport, and nothing here clears them, so entries pile up across calls.
        /// </summary>
        public static List<string> MessageList = new List<string>();
        public static List<string> ValueList = new List<string>();
        /// <summary>
        /// Holds the full report path once it is built, before the file is opened, and stays empty
        /// until the first report attempt.
        /// </summary>
        public static string ReportName = string.Empty;

        private const string ApplicationName = "Excel to drawing   ";

        public static bool CreateErrorReport()
        {
            bool result = false;
            // If both lists are null or empty, no file is written and false is returned.
            if ((MessageList != null && MessageList.Count > 0) || (ValueList != null && ValueList.Count > 0))
            {
                try
                {
                    // ApplicationName keeps its trailing spaces, so the file name is "Excel to
                    // drawing   _Error_Report.txt" inside the model folder.
                    ReportName = ExcelToDrawingTools.UserModel.GetInfo().ModelPath + "\\" + ApplicationName + "_Error_Report.txt";
                    StreamWriter streamwriter = new StreamWriter(ReportName);

                    streamwriter.WriteLine(ApplicationName + ":");
                    streamwriter.WriteLine();

                    if (ValueList != null && ValueList.Count > 0)
                    {
                        foreach (string s in ValueList)
                        {
                            // The timestamp is taken when each line is written, not when the
                            // message was recorded.
                            string time = DateTime.Now.ToString();

                            string s1 = "[" + time + "] ";
                            streamwriter.WriteLine(s1 + s);
                        }
                        streamwriter.WriteLine(string.Empty);
                    }

                    if (MessageList != null && MessageList.Count > 0)
                    {
                        streamwriter.WriteLine("Errors:");
                        foreach (string s in MessageList)
                        {
                            string time = DateTime.Now.ToString();

                            string s1 = "[" + time + "] ";
                            streamwriter.WriteLine(s1 + s);
                        }
                    }

                    streamwriter.WriteLine(string.Empty);
                    streamwriter.WriteLine(LocalizationTools.Localization.GetText("albl_Please_see_help_for_more_informations"));
                    streamwriter.Flush();
                    streamwriter.Close();
                    // Reached only if every write and the close succeed; any exception above
                    // leaves result false.
                    result = true;
                }
                catch (Exception)
                {

                }
            }
            return result;
        }
    }
}
