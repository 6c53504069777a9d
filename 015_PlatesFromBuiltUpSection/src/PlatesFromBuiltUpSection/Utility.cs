/*
 * Keeps a static, process-wide list of diagnostic messages that plugin methods append to, and
 * writes that list to a text report in the open model's folder.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace PlatesFromBuiltUpSection
{
    public class Utility
    {
        private const string ApplicationName = "PlatesFromBuiltUpSection";
        private static List<string> messageList = new List<string>();
        private static string reportName = string.Empty;

        public static string ReportName
        {
            get { return reportName; }
            set { reportName = value; }
        }

        public static List<string> MessageList
        {
            get { return messageList; }
            set
            {
                messageList = value;
            }
        }

        /// <summary>
        /// Writes only when the list is non-null and non-empty; returns true when the file was
        /// written, and false otherwise, including when any step throws, since the catch discards
        /// the error.
        /// </summary>
        public static bool CreateErrorReport()
        {
            bool reportCreated = false;
            if (MessageList != null && MessageList.Count > 0)
            {
                try
                {
                    // The path depends on PlatesFromBuiltUpSectionTools.Model, set by the plugin
                    // constructor; an existing report is overwritten.
                    ReportName = PlatesFromBuiltUpSectionTools.Model.GetInfo().ModelPath + "\\" + ApplicationName + "_ErrorReport.txt";
                    StreamWriter w = new StreamWriter(ReportName);

                    w.WriteLine(ApplicationName + ":");
                    w.WriteLine();
                    foreach (var item in MessageList)
                    {
                        w.WriteLine(item);
                    }
                    w.Flush();
                    w.Close();
                    reportCreated = true;
                }
                catch (Exception)
                {
                    // if creating report fails, do nothing.
                }

            }
            return reportCreated;
        }
    }
}
