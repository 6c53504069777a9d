/*
 * Redirects log4net file appenders while the program runs. One method gives the appender with a
 * given name a new file; the other moves the first file appender's file into another folder and
 * keeps its file name. Both search the default repository, change only the first match, reopen it
 * through ActivateOptions, and return whether a match was found.
 */
using System;
using System.IO;

using log4net;
using log4net.Appender;
using log4net.Repository;

namespace BravoLia.TsIsmCore.Util
{
    public static class LogUtils
    {
        /// <summary>
        /// Change the file of the file appender with the given name
        /// </summary>
        public static bool ChangeLogFileName(string appenderName, string newFilename)
        {
            ILoggerRepository repository = LogManager.GetRepository();
            foreach (IAppender appender in repository.GetAppenders())
            {
                // CompareTo is case-sensitive, so the name must match exactly. An appender with
                // that name that is not a FileAppender is passed over.
                if (appender.Name.CompareTo(appenderName) == 0 && appender is FileAppender)
                {
                    FileAppender fileAppender = (FileAppender)appender;
                    fileAppender.File = newFilename;
                    // The new File value takes effect only after ActivateOptions reopens the
                    // appender. Until then it keeps writing to the old file.
                    fileAppender.ActivateOptions();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Move the file of the first file appender to the given folder
        /// </summary>
        public static bool ChangeLogFilePath(string newFilePath)
        {
            ILoggerRepository repository = LogManager.GetRepository();
            foreach (IAppender appender in repository.GetAppenders())
            {
                // Only the first FileAppender in repository order moves; any later ones keep their
                // paths. Example: a file logs/ism.log with newFilePath out becomes out/ism.log.
                if (appender is FileAppender)
                {
                    FileAppender fileAppender = (FileAppender)appender;
                    FileInfo fileInfo = new FileInfo(fileAppender.File);
                    fileAppender.File = Path.Combine(newFilePath, fileInfo.Name);
                    fileAppender.ActivateOptions();
                    return true;
                }
            }
            return false;
        }
    }
}
