/*
 * Collects messages in two static lists during a run and writes them to a text file in the model
 * folder. Run clears the lists, generation code adds to MessageList, and CreateErrorReport writes
 * them out at the end.
 */
namespace SurfaceGenerationBetweenPolybeam
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    public class Utility
    {
        public static List<string> MessageList = new List<string>();
        public static List<string> ValueList = new List<string>();
        public static string ReportName = string.Empty;
        const string ApplicationName = "Triangles generation for polybeam";
        /// <summary>
        /// Writes nothing and returns false when both lists are empty. Otherwise it writes the
        /// ValueList entries, a blank line, then an "Errors:" header followed by the MessageList
        /// entries, and returns true. Any exception is swallowed and gives false.
        /// </summary>
        public static bool CreateErrorReport()
        {
            bool result = false;
            if (MessageList != null && MessageList.Count > 0 || ValueList != null && ValueList.Count > 0)
            {
                try
                {
                    // The file name is fixed, so each report overwrites the previous one in the
                    // same model folder. ReportName is set before the file is opened, so it holds
                    // the path even when writing fails.
                    string reportFileName = TrianglesGenerationTools.Model.GetInfo().ModelPath + "\\" + ApplicationName + "_Error_Report.xsr";
                    ReportName = reportFileName;
                    StreamWriter reportFile = new StreamWriter(reportFileName);
                    reportFile.WriteLine(ApplicationName + ":");
                    reportFile.WriteLine();
                    if (ValueList != null && ValueList.Count > 0)
                    {
                        foreach (string message in ValueList)
                        {
                            reportFile.WriteLine(message);
                        }
                        reportFile.WriteLine(string.Empty);
                    }
                    if (MessageList != null && MessageList.Count > 0)
                    {
                        reportFile.WriteLine("Errors:");
                        foreach (string message in MessageList)
                        {
                            reportFile.WriteLine(message);
                        }
                    }
                    reportFile.Flush();
                    reportFile.Close();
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
