/*
 * Maintains a shared event log (tblog.log) and a debug log (tbDebug.log) in the folder held by
 * App.tbc.FilePath, and coordinates reads and writes across processes through named mutexes whose
 * names end in App.HashedFilePath. The event log begins with a header line holding a sequence
 * number. LogEvent and LogStopNoSync compare that number with App.config.SEQ, then rewrite each
 * event's first field as the seconds elapsed for its session and append it until the file reaches
 * the configured size threshold. CreateLogFile and DeleteLogFile start or remove the file.
 * GetLogSessionCountAndTime, GetLogSeqNum and CompressFile read it back for reporting, and the
 * LogError overloads record failures from the other methods in tbDebug.log.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using System.Threading;
using System.Text.RegularExpressions;
using Veltefen.Tracker.Config;

namespace Veltefen.Tracker
{
    /// <summary>
    /// Carries one event string and the session it belongs to into LogEvent(object). A null
    /// sessionID makes the logger stamp the line with App.config.SessionID instead.
    /// </summary>
    class CustomEvent
    {
        /// <summary>
        /// Event text that LogEvent splits on " :&gt; ". Field 0 is replaced by elapsed seconds and
        /// field 1 is the event code, so "0 :&gt; 0012" can become "45 :&gt; 0012".
        /// </summary>
        public string evnt;
        public string sessionID; 
        public CustomEvent(string evnt)
        {
            this.evnt = evnt;
            this.sessionID = null;
        }
        public CustomEvent(string evnt,string sessionID)
        {
            this.evnt = evnt;
            this.sessionID = sessionID;
        }
    }

    /// <summary>
    /// Its working members are static and read shared state from App (config, tbc and the session
    /// info objects); the class declares no fields of its own.
    /// </summary>
    class FileHandler
    {
        internal string getFilePath(FileLocation fileLocation, string fileValue)
        {
            string path = "";
            switch (fileLocation)
            {
                case (FileLocation.Default):
                    break;
                case (FileLocation.StringPath):
                    break;
                case (FileLocation.RegistryKey):
                    break;
            }
            return path;
        }

        private void getPathFromRegistry()
        {

        }

        /// <summary>
        /// Logs the Event for the specific SessionID (used by the new thred to log event for the application or a distinct session)
        /// </summary>
        /// <param name="evnt">a CustomEvent holding the event and the SessionID of the session for witch the event has to be logged ( null if it's for the application)</param>

        internal static void LogEvent(object evnt)
        {
            // The object parameter lets this overload serve as a thread start routine. Any
            // argument that is not a CustomEvent throws InvalidCastException here, outside any
            // catch.
            CustomEvent evnt2 = (CustomEvent)evnt;

            LogEvent(evnt2.evnt, evnt2.sessionID);

        }

        /// <summary>
        /// Logs the stop event because it must not sync when current log file is full 
        /// </summary>
        /// <param name="evnt">the Stop Event ID of the event that's gonna be loged</param>
        /// <param name="userSessionID">The SessionID of the session for witch the event has to be logged ( null if it's for the application) </param>
        internal static void LogStopNoSync(String evnt, string userSessionID)
        {
            // Follows the same steps as LogEvent, except that it never creates or rotates the log.
            // A missing file, or a header sequence lower than App.config.SEQ, returns without
            // writing anything, and each mutex wait is bounded to 3000 ms.
            try
            {
                // Nothing is logged when no config is loaded or when privacy mode is anything
                // other than Off.
                if (App.config != null)
                {
                    if (App.config.PrivacyMode == TBPrivacyMode.Off)
                    {
                        string filepath;
                        // An empty FilePath means the bare file name, resolved against the current
                        // directory. Otherwise the name is appended directly to the folder, so
                        // FilePath must already end in a separator.
                        if (App.tbc.FilePath.Equals(String.Empty))
                            filepath = "tblog.log";
                        else
                            filepath = App.tbc.FilePath + "tblog.log";

                        if (File.Exists(filepath) == false)
                        { return; }

                        String temp = string.Empty;
                        // The Global\ prefix puts the named mutex in the machine-wide namespace.
                        // Every process that builds the same name therefore takes turns on this
                        // log file.
                        using (Mutex Lmutex = new Mutex(false, "Global\\VeltefenLogMutex" + App.HashedFilePath))
                        {
                            App.SetAccessControl(Lmutex);
                            try
                            {
                                if (Lmutex.WaitOne(3000))
                                {
                                    using (TextReader reader = new StreamReader(filepath))
                                    {
                                        temp = reader.ReadLine();
                                        // The header line is "<UTC timestamp> :> <SEQ>". The "s"
                                        // timestamp contains ':' but never ":>", so words[1] is
                                        // the sequence number with a leading space, which is
                                        // trimmed below.
                                        string[] words = Regex.Split(temp, ":>");
                                        temp = words[1];
                                        reader.Close();
                                        reader.Dispose();
                                    }
                                }
                            }
                            finally
                            {
                                Lmutex.ReleaseMutex();
                                Lmutex.Close(); 
                            }
                          
                        }

                        Int64 FileSEQ = Convert.ToInt64(temp.Trim());

                        // A higher number in the file means a newer log was already started, so
                        // this process adopts it. A lower number makes a stop event get dropped
                        // rather than start a new file. Example: config 5, file 6 sets SEQ to 6
                        // and logging continues; config 6, file 5 returns.
                        if (App.config.SEQ != FileSEQ)
                        {
                            if (FileSEQ > App.config.SEQ)
                            {
                                App.config.SEQ = FileSEQ;
                            }
                            else
                            {
                                return;
                            }
                        }

                        using (Mutex Lmutex = new Mutex(false, "Global\\VeltefenLogMutex" + App.HashedFilePath))
                        {
                            try
                            {
                                App.SetAccessControl(Lmutex);
                                if (Lmutex.WaitOne(3000))
                                {
                                    System.IO.FileInfo fileinfo = new System.IO.FileInfo(filepath);

                                    // Integer division floors the file size to whole KB. With a
                                    // 100 KB threshold, a 102,399-byte file (99 KB) still takes
                                    // events, while a 102,400-byte file (100 KB) goes to the
                                    // else-branch.
                                    if (App.config.FileSizeThresholdKB > fileinfo.Length / 1024)
                                    {
                                        // The event text is expected as "<seconds> :> <code> ...";
                                        // words[1] is compared with event codes below.
                                        string[] words = Regex.Split(evnt, " :> ");
                                        //ok then complete the calculation and log the event in the log file
                                        if (App.tbc.MultiSessionEnabled)
                                        {
                                            //check if the sessionID exists in the dictionary(the sessionID may be the AppID(again the same idea)
                                            if (userSessionID != null && App.sessionsInfoDic.ContainsKey(userSessionID))
                                                {

                                                    // A session whose currLogSeqNum differs from the
                                                    // current SEQ is getting its first event in this log
                                                    // file. Its clock restarts from its last event time,
                                                    // so elapsed seconds are relative to this file.
                                                    // Example: last event at 10:00:00 and first new
                                                    // event at 10:00:45 gives words[0] = "45".
                                                    if (App.sessionsInfoDic[userSessionID].currLogSeqNum != App.config.SEQ)
                                                    {
                                                        App.sessionsInfoDic[userSessionID].currLogStartTime = App.sessionsInfoDic[userSessionID].lastEventTime;
                                                        App.sessionsInfoDic[userSessionID].currLogSeqNum = App.config.SEQ;
                                                    }
                                                    // Elapsed seconds are truncated to an int, and
                                                    // whatever value evnt carried in its first field is
                                                    // discarded.
                                                    words[0] = ((int)(DateTime.UtcNow - App.sessionsInfoDic[userSessionID].currLogStartTime).TotalSeconds).ToString(); ;

                                                    // Codes 0017 and 0018 leave lastEventTime unchanged
                                                    // at this step. Code 0013 removes the session's
                                                    // entry, so the update after the write skips that
                                                    // session.
                                                    if (words[1] != "0017" && words[1] != "0018")
                                                    {
                                                        App.sessionsInfoDic[userSessionID].lastEventTime = DateTime.UtcNow;
                                                    }
                                                    if (words[1] == "0013")
                                                    {
                                                        App.sessionsInfoDic.Remove(userSessionID);
                                                    }
                                                }
                                                else
                                                {
                                                    // In multi-session mode, a null or unknown session
                                                    // id is written with zero elapsed seconds and no
                                                    // bookkeeping.
                                                    words[0] = "0";
                                                }

                                        }
                                        else
                                        {
                                            // Single-session mode applies the same per-file clock
                                            // to App.appSessionInfo.
                                            if (App.appSessionInfo.currLogSeqNum != App.config.SEQ)
                                            {
                                                App.appSessionInfo.currLogStartTime = App.appSessionInfo.lastEventTime;
                                                App.appSessionInfo.currLogSeqNum = App.config.SEQ;
                                            }
                                            words[0] = ((int)(DateTime.UtcNow - App.appSessionInfo.currLogStartTime).TotalSeconds).ToString();

                                            App.appSessionInfo.lastEventTime = DateTime.UtcNow;

                                        }


                                        // Reassembled with the same separator, so the written line
                                        // is "<UTC timestamp> :> <session id> :> <seconds> :>
                                        // <code>...". This is the four-field layout that
                                        // GetLogSessionCountAndTime parses.
                                        evnt = string.Join(" :> ", words);

                                        using (System.IO.TextWriter writer = new StreamWriter(filepath, true))
                                        {
                                            if (userSessionID == null)
                                                writer.WriteLine(string.Format("{0} :> {1} :> {2}", DateTime.UtcNow.ToString("s"), App.config.SessionID, evnt));
                                            else
                                                writer.WriteLine(string.Format("{0} :> {1} :> {2}", DateTime.UtcNow.ToString("s"), userSessionID, evnt));
                                            writer.Close();
                                        }

                                        // After the write, lastEventTime is refreshed again for
                                        // any session that is still in the dictionary, whatever
                                        // its code.
                                        if (App.tbc.MultiSessionEnabled)
                                        {
                                            //check if the sessionID exists in the dictionary(the sessionID may be the AppID(again the same idea)
                                            if (userSessionID != null)
                                                if (App.sessionsInfoDic.ContainsKey(userSessionID))
                                                {
                                                    App.sessionsInfoDic[userSessionID].lastEventTime = DateTime.UtcNow;
                                                }
                                        }
                                        else
                                        {
                                            App.appSessionInfo.lastEventTime = DateTime.UtcNow;
                                        }
                                    }
                                    else if (!App.config.LogFull)
                                    {
                                        // Once the threshold is reached the event itself is
                                        // discarded. A single 9001 marker line is written, and the
                                        // saved LogFull flag blocks further markers until
                                        // CreateLogFile clears it.
                                        using (System.IO.TextWriter writer = new StreamWriter(filepath, true))
                                        {
                                            if (userSessionID == null)
                                                writer.WriteLine(string.Format("{0} :> {1} :> Reached maximum log size treshold: {2}KB :> {3}",
                                                                        DateTime.UtcNow.ToString("s"), App.config.SessionID, App.config.FileSizeThresholdKB, "9001"));
                                            else
                                                writer.WriteLine(string.Format("{0} :> {1} :> Reached maximum log size treshold: {2}KB :> {3}",
                                                                        DateTime.UtcNow.ToString("s"), userSessionID, App.config.FileSizeThresholdKB, "9001"));
                                            writer.Close();
                                        }
                                        App.config.LogFull = true;
                                        Configuration.SaveConfig(App.config);

                                    }
                                }
                            }
                            finally
                            {
                                Lmutex.ReleaseMutex();
                                Lmutex.Close(); 
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including an empty or malformed header, is recorded through
                // LogError under the label "LogStop" instead of being rethrown.
                LogError("LogStop", ex.Message);
            }
        }


        /// <summary>
        /// Writes the application Error messages into tbDebug.log
        /// </summary>
        /// <param name="errorText">Exception Message</param>
        internal static void LogError(string errorText)
        {
            string filepath;

            if (App.tbc.FilePath.Equals(String.Empty))
                filepath = "tbDebug.log";
            else
                filepath = App.tbc.FilePath + "tbDebug.log";

            TextWriter writer = null;
            try
            {
                // The debug log has its own machine-wide mutex, separate from the event log's.
                // WaitOne has no timeout here, so a holder blocks every other writer until it
                // releases.
                using (Mutex SSmutex = new Mutex(false, "Global\\VeltefenDebugMutex" + App.HashedFilePath))
                {
                    App.SetAccessControl(SSmutex);
                    SSmutex.WaitOne();
                    try
                    {
                    if (!File.Exists(filepath))
                    {
                        using (File.Create(filepath))
                        {
                        }
                    }
                    writer = new StreamWriter(filepath, true);
                    // Errors raised before App.config is loaded are tagged with session "NA".
                    string sessionID = "NA";
                    if (App.config != null)
                    {
                        sessionID = App.config.SessionID;
                    }
                    // Line format is "<local timestamp> :> <session> :> Erro: <text>". It uses
                    // DateTime.Now, unlike the UTC stamps written to tblog.log.
                    writer.WriteLine(string.Format("{0} :> {1} :> Erro: {2} ", DateTime.Now.ToString("s"), sessionID, errorText));
                    }
                    finally
                    {
                        SSmutex.ReleaseMutex();
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Exceptions inside the try are swallowed, so a failure while writing the debug
                // log does not escape from the catch blocks that call this method. Closing the
                // writer here flushes the buffered line.
                if (writer != null)
                    writer.Close();
            }
        }


        /// <summary>
        /// Uses the same locking and file handling as the one-argument overload, but records the
        /// caller's label and the message as "&lt;local timestamp&gt; :&gt; &lt;session&gt; :&gt;
        /// Method: &lt;label&gt; :&gt; Error Message: &lt;text&gt;". The path lookup sits inside
        /// the try here, so a failure resolving the path is swallowed as well.
        /// </summary>
        internal static void LogError(string method, string errMsg)
        {
            TextWriter writer = null;
            try
            {
                string filepath;

                if (App.tbc.FilePath.Equals(String.Empty))
                    filepath = "tbDebug.log";
                else
                    filepath = App.tbc.FilePath + "tbDebug.log";

                using (Mutex SSmutex = new Mutex(false, "Global\\VeltefenDebugMutex" + App.HashedFilePath))
                {
                    App.SetAccessControl(SSmutex);
                    SSmutex.WaitOne();
                    try
                    {
                    if (!File.Exists(filepath))
                    {
                        using (File.Create(filepath))
                        {

                        }
                    }
                    writer = new StreamWriter(filepath, true);
                    string sessionID = "NA";
                    if (App.config != null)
                    {
                        sessionID = App.config.SessionID;
                    }
                    writer.WriteLine(string.Format("{0} :> {1} :> Method: {2} :> Error Message: {3}", System.DateTime.Now.ToString("s"),
                                                                                                        sessionID, method, errMsg));
                    }
                    finally
                    {
                        SSmutex.ReleaseMutex();
                    }

                }
            }
            catch
            {

            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }

        }


        /// <summary>
        /// Removes tblog.log under the event-log mutex. The next LogEvent call finds no file and
        /// starts a new one through CreateLogFile with an incremented sequence number. A failure is
        /// recorded in tbDebug.log under the label "LogEvent".
        /// </summary>
        internal static void DeleteLogFile()
        {
            string filepath;

            if (App.tbc.FilePath.Equals(String.Empty))
                filepath = "tblog.log";
            else
                filepath = App.tbc.FilePath + "tblog.log";

            try
            {
                using (Mutex Dmutex = new Mutex(false, "Global\\VeltefenLogMutex" + App.HashedFilePath))
                {
                    App.SetAccessControl(Dmutex);
                    try
                    {
                        Dmutex.WaitOne();
                        if (File.Exists(filepath))
                            File.Delete(filepath);
                    }
                    finally
                    {
                        Dmutex.ReleaseMutex();
                        Dmutex.Close();
                    }
                }

            }
            catch (Exception e)
            {
                LogError("LogEvent", e.Message);
            }
        }


        /// <summary>
        /// Creates a new log file tblog.log headed by the next sequence number
        /// </summary>
        /// <param name="filePath">Log file path</param>
        internal static void CreateLogFile(string filePath)
        {
            // Does nothing unless privacy mode is Off. App.config is read without a null check, so
            // the config must be loaded before this is called.
            if (App.config.PrivacyMode == TBPrivacyMode.Off)
            {
                using (Mutex Cmutex = new Mutex(false, "Global\\VeltefenLogMutex" + App.HashedFilePath))
                {

                    App.SetAccessControl(Cmutex);
                    Cmutex.WaitOne();
                    try
                    {
                        // The sequence number is incremented and saved before the file is
                        // rewritten, so the stored config already matches the header written
                        // below. Example: SEQ 4 produces a file whose single line reads "<UTC
                        // timestamp> :> 5".
                        App.config.SEQ += 1;
                        Configuration.SaveConfig(App.config);
                        // Writing an empty string truncates any existing log and discards all its
                        // events.
                        File.WriteAllText(filePath, string.Empty);

                        using (System.IO.TextWriter writer = new StreamWriter(filePath, true))
                        {
                            writer.WriteLine(string.Format("{0} :> {1}", DateTime.UtcNow.ToString("s"), App.config.SEQ));
                            writer.Flush();
                            writer.Close();
                            writer.Dispose();

                        }
                        // A fresh file starts below the size threshold, so the one-time 9001
                        // marker is enabled again.
                        App.config.LogFull = false;
                        Configuration.SaveConfig(App.config);
                    }
                    finally
                    {
                        Cmutex.ReleaseMutex();
                        Cmutex.Close(); 
                    }
                }
            }
        }

        internal static void LogEvent(string evnt, string userSessionID)
        {
            try
            {
                if (App.config != null)
                {
                    if (App.config.PrivacyMode == TBPrivacyMode.Off)
                    {
                        string filepath;
                        if (App.tbc.FilePath.Equals(String.Empty))
                            filepath = "tblog.log";
                        else
                            filepath = App.tbc.FilePath + "tblog.log";
                        // An existing file is checked against App.config.SEQ. A missing file, or
                        // one whose header number is lower than the config's, is replaced through
                        // CreateLogFile before the event is appended. Example: config 5, file 3
                        // makes CreateLogFile set SEQ to 6 and truncate; config 5, file 7 sets SEQ
                        // to 7 and keeps the file.
                        if (File.Exists(filepath) == true)//if log exists
                        {
                            String temp = string.Empty;
                            using (Mutex Lmutex = new Mutex(false, "Global\\VeltefenLogMutex" + App.HashedFilePath))
                            {
                                App.SetAccessControl(Lmutex);
                                // Unlike LogStopNoSync, these waits have no timeout.
                                Lmutex.WaitOne();
                                try
                                {
                                    using (TextReader reader = new StreamReader(filepath))
                                    {
                                        temp = reader.ReadLine();
                                        string[] words = Regex.Split(temp, ":>");
                                        temp = words[1];
                                        reader.Close();
                                        reader.Dispose();
                                    }
                                }
                                finally
                                {
                                    Lmutex.ReleaseMutex();
                                    Lmutex.Close();
                                }
                            }

                            Int64 FileSEQ = Convert.ToInt64(temp.Trim());

                            if (App.config.SEQ != FileSEQ)
                            {
                                if (FileSEQ > App.config.SEQ)
                                {
                                    App.config.SEQ = FileSEQ;
                                }
                                else
                                {
                                    // CreateLogFile takes the same named mutex itself. It runs
                                    // here after the header-read lock above has already been
                                    // released.
                                    CreateLogFile(filepath);
                                }
                            }
                        }
                        else
                        {
                            CreateLogFile(filepath);
                        }

                        // The size check, the session bookkeeping and the append all happen under
                        // one acquisition. No other holder of this mutex can write between the
                        // length test and the write.
                        using (Mutex Lmutex = new Mutex(false, "Global\\VeltefenLogMutex" + App.HashedFilePath))
                        {
                            try
                            {
                                App.SetAccessControl(Lmutex);
                                Lmutex.WaitOne();
                                FileInfo fileinfo = new System.IO.FileInfo(filepath);

                                // Same threshold rule as LogStopNoSync: compare in whole KB, then
                                // either write the event with elapsed seconds or write the
                                // one-time 9001 marker.
                                if (App.config.FileSizeThresholdKB > fileinfo.Length / 1024)
                                {
                                    string[] words = Regex.Split(evnt, " :> ");
                                        //ok then complete the calculation and log the event in the log file
                                            
                                            if (App.tbc.MultiSessionEnabled)
                                            {
                                                //check if the sessionID exists in the dictionary(the sessionID may be the AppID(again the same idea)
                                                if (userSessionID != null && App.sessionsInfoDic.ContainsKey(userSessionID))
                                                    {

                                                        // Per-file clock reset for the session: elapsed time
                                                        // in a new log counts from the session's last event
                                                        // before the file changed.
                                                        if (App.sessionsInfoDic[userSessionID].currLogSeqNum != App.config.SEQ)
                                                        {
                                                            App.sessionsInfoDic[userSessionID].currLogStartTime = App.sessionsInfoDic[userSessionID].lastEventTime;
                                                            App.sessionsInfoDic[userSessionID].currLogSeqNum = App.config.SEQ;
                                                        }
                                                        // In multi-session mode, an event string without "
                                                        // :> " has no words[1] and fails at the code checks
                                                        // below. The exception is logged through the catch
                                                        // at the end of the method.
                                                        words[0] = ((int)(DateTime.UtcNow - App.sessionsInfoDic[userSessionID].currLogStartTime).TotalSeconds).ToString(); ;

                                                        if (words[1] != "0017" && words[1] != "0018")
                                                        {
                                                            App.sessionsInfoDic[userSessionID].lastEventTime = DateTime.UtcNow;
                                                        }
                                                        if (words[1] == "0013")
                                                        {
                                                            App.sessionsInfoDic.Remove(userSessionID);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        words[0] = "0";
                                                    }

                                            }
                                            else
                                            {
                                                // Without multi-session support, every event shares
                                                // App.appSessionInfo, and its lastEventTime is
                                                // updated for every code.
                                                if (App.appSessionInfo.currLogSeqNum != App.config.SEQ)
                                                {
                                                    App.appSessionInfo.currLogStartTime = App.appSessionInfo.lastEventTime;
                                                    App.appSessionInfo.currLogSeqNum = App.config.SEQ;
                                                }
                                                words[0] = ((int)(DateTime.UtcNow - App.appSessionInfo.currLogStartTime).TotalSeconds).ToString();
                                                App.appSessionInfo.lastEventTime = DateTime.UtcNow;
                                            }
                                        

                                        evnt = string.Join(" :> ", words);

                                        using (System.IO.TextWriter writer = new StreamWriter(filepath, true))
                                        {
                                            if (userSessionID == null)
                                                writer.WriteLine(string.Format("{0} :> {1} :> {2}", DateTime.UtcNow.ToString("s"), App.config.SessionID, evnt));
                                            else
                                                writer.WriteLine(string.Format("{0} :> {1} :> {2}", DateTime.UtcNow.ToString("s"), userSessionID, evnt));
                                            writer.Close();
                                        }

                                        if (App.tbc.MultiSessionEnabled)
                                        {
                                            //check if the sessionID exists in the dictionary(the sessionID may be the AppID(again the same idea)
                                            if (userSessionID != null)
                                                if (App.sessionsInfoDic.ContainsKey(userSessionID))
                                                {
                                                    App.sessionsInfoDic[userSessionID].lastEventTime = DateTime.UtcNow;
                                                }
                                        }
                                        else
                                        {
                                            App.appSessionInfo.lastEventTime = DateTime.UtcNow;
                                        }
                                }
                                else if (!App.config.LogFull)
                                {
                                    using (System.IO.TextWriter writer = new StreamWriter(filepath, true))
                                    {
                                        if (userSessionID == null)
                                            writer.WriteLine(string.Format("{0} :> {1} :> Reached maximum log size treshold: {2}KB :> {3}",
                                                                    DateTime.UtcNow.ToString("s"), App.config.SessionID, App.config.FileSizeThresholdKB, "9001"));
                                        else
                                            writer.WriteLine(string.Format("{0} :> {1} :> Reached maximum log size treshold: {2}KB :> {3}",
                                                                    DateTime.UtcNow.ToString("s"), userSessionID, App.config.FileSizeThresholdKB, "9001"));
                                        writer.Close();
                                    }
                                    App.config.LogFull = true;
                                    Configuration.SaveConfig(App.config);

                                }
                            }
                            finally
                            {
                                Lmutex.ReleaseMutex();
                                Lmutex.Close(); 
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from any step, including header parsing, end up in tbDebug.log under the
                // label "LogEvent".
                LogError("LogEvent", ex.Message);
            }
        }

        /// <summary>
        /// Scans tblog.log and returns a two-element array: [0] the number of sessions counted, [1]
        /// the total elapsed time in whole minutes, built from the seconds field on each event
        /// line. Any failure, such as a missing file or a non-numeric seconds field, yields {0, 0}.
        /// </summary>
        internal static long[] GetLogSessionCountAndTime()
        {
            try
            {
                string filepath;

                if (App.tbc.FilePath.Equals(String.Empty))
                    filepath = "tblog.log";
                else
                    filepath = App.tbc.FilePath + "tblog.log";

                using (Mutex LFSTmutex = new Mutex(false, "Global\\VeltefenLogMutex" + App.HashedFilePath))
                {
                    try
                    {
                        App.SetAccessControl(LFSTmutex);
                        LFSTmutex.WaitOne();
                        long sessionCounter = 0;
                        long totalTime = 0;
                        // Maps each session id to the latest seconds value seen in its current
                        // run. Values still present after the scan are added to the total.
                        Dictionary<string, long> sessionids = new Dictionary<string, long>();
                        string filecontent = string.Empty;
                        using (StreamReader sr = new StreamReader(filepath))
                        {
                            filecontent = sr.ReadLine();
                            while (filecontent != null)
                            {
                                // Fields are [0] UTC timestamp, [1] session id, [2] elapsed
                                // seconds, [3] event code. The header line splits into only two
                                // parts, so the length test skips it.
                                string[] words = Regex.Split(filecontent, " :> ");

                                //eliminate the application sessions AppID, App_TIMESTAMP (0017)ApplicationStop and (0018)System shut down do not count
                                if (words.Length >= 4 &&
                                    words[3] != "0017" && words[3] != "0018" && words[3] != "0001" && words[3] != "0002" && words[3] != "9001")
                                {

                                    // Codes 0017, 0018, 0001, 0002 and the 9001 marker never
                                    // affect the results. For a known session, 0013 adds its own
                                    // seconds and drops the entry. Code 0012 adds the stored
                                    // seconds, restarts the entry at zero and counts a new
                                    // session. Any other code just replaces the stored seconds.
                                    if (sessionids.ContainsKey(words[1]))
                                    {
                                        if (words[3] == "0013")
                                        {
                                            totalTime += Int64.Parse(words[2]);
                                            sessionids.Remove(words[1]);
                                        }
                                        else if (words[3] == "0012")
                                        {
                                            totalTime += sessionids[words[1]];
                                            sessionids[words[1]] = 0;
                                            sessionCounter++;
                                        }
                                        else
                                        {
                                            sessionids[words[1]] = Int64.Parse(words[2]);
                                        }
                                    }
                                    else
                                    {
                                        // A session first seen with code 0012 is counted. One
                                        // first seen with another code contributes time but does
                                        // not add to the count.
                                        if (words[3] == "0012")
                                        {
                                            sessionCounter++;
                                        }
                                        sessionids[words[1]] = Int64.Parse(words[2]);
                                    }

                                }

                                filecontent = sr.ReadLine();
                            }
                            sr.Close();
                        }
                        // Example: A/0012/0, A/other/30, A/0013/50, B/other/20 gives a count of 1,
                        // and a total of 50 from A's 0013 plus 20 left over for B, which is 70
                        // seconds.
                        foreach (KeyValuePair<String, Int64> kvp in sessionids)
                        {
                            totalTime += kvp.Value;
                        }

                        long[] retVal = new long[2];
                        retVal[0] = sessionCounter;
                        // Integer division truncates, so 70 seconds reports as 1 minute and 59
                        // seconds as 0.
                        retVal[1] = totalTime / 60;

                        return retVal;
                    }
                    finally
                    {
                        LFSTmutex.ReleaseMutex();
                        LFSTmutex.Close(); 
                    }
                }
            }
            catch
            {
                // Any exception returns {0, 0}, which looks the same as an empty log.
                long[] retVal = new long[2];
                return retVal;
            }
        }

        /// <summary>
        /// Returns the sequence number from the header line of tblog.log, or -1 when the file is
        /// missing or empty or its header does not parse.
        /// </summary>
        internal static Int64 GetLogSeqNum()
        {
            try
            {
                using (Mutex SEQmutex = new Mutex(false, "Global\\VeltefenLogMutex" + App.HashedFilePath))
                {
                    App.SetAccessControl(SEQmutex);
                    SEQmutex.WaitOne();
                    try
                    {

                        Int64 FileSEQ = 0;
                        string filepath;

                        if (App.tbc.FilePath.Equals(String.Empty))
                            filepath = "tblog.log";
                        else
                            filepath = App.tbc.FilePath + "tblog.log";

                        string fileContent = string.Empty;
                        using (StreamReader sr = new StreamReader(filepath))
                        {
                            fileContent = sr.ReadLine();
                            sr.Close();
                        }
                        // Same header split as the loggers: words[1] holds the number after the
                        // timestamp.
                        string[] words = Regex.Split(fileContent, ":>");
                        fileContent = words[1];
                        FileSEQ = Convert.ToInt64(fileContent.Trim());

                        return FileSEQ;
                    }
                    finally
                    {
                        SEQmutex.ReleaseMutex();
                        SEQmutex.Close(); 
                    }
                }
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Compresses the log file with GZip
        /// </summary>
        /// <returns>the compressed bytes, or null on failure</returns>
        internal static byte[] CompressFile()
        {
            // Stays null when the read or compression fails before the result array is allocated;
            // callers receive null as the failure signal.
            byte[] compressedBytes = null;

            using (Mutex Zmutex = new Mutex(false, "Global\\VeltefenLogMutex" + App.HashedFilePath))
            {

                try
                {
                    App.SetAccessControl(Zmutex);
                    Zmutex.WaitOne();
                    int index = 0;
                    byte[] theBytes = null;
                    GZipStream zipStream = null;
                    FileStream theFile = null;
                    string filepath;

                    if (App.tbc.FilePath.Equals(String.Empty))
                        filepath = "tblog.log";
                    else
                        filepath = App.tbc.FilePath + "tblog.log";

                    try
                    {
                        using (MemoryStream MemStream = new MemoryStream())
                        {
                            // leaveOpen is true so MemStream stays readable after the GZipStream
                            // closes. Closing the GZipStream writes the final block and footer, so
                            // MemStream.Length is read only after that.
                            using (zipStream = new GZipStream(MemStream, CompressionMode.Compress, true))
                            {
                                // The whole file is read into memory while the event-log mutex is
                                // held. FileShare.Read lets other readers open the file meanwhile.
                                using (theFile = new FileStream(filepath, FileMode.Open, FileAccess.Read, FileShare.Read))
                                {
                                    theBytes = new byte[theFile.Length];
                                    index = theFile.Read(theBytes, 0, theBytes.Length);
                                    theFile.Close();
                                    theFile.Dispose();
                                }
                                zipStream.Write(theBytes, 0, theBytes.Length);
                                zipStream.Flush();
                                zipStream.Close();
                                zipStream.Dispose();
                                // The result is sized to the finished compressed stream and filled
                                // byte by byte from position 0.
                                compressedBytes = new byte[MemStream.Length];
                                MemStream.Position = 0;
                                index = 0;
                                while (index < MemStream.Length)
                                {
                                    compressedBytes[index++] = Convert.ToByte(MemStream.ReadByte());
                                }

                            }
                            MemStream.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        // The error goes to tbDebug.log under the label "GZIP Compression", and
                        // the method still returns whatever compressedBytes holds.
                        LogError("GZIP Compression", ex.Message);
                    }
                    finally
                    {
                        if (zipStream != null)
                        {
                            try
                            {
                                zipStream.Close();
                                zipStream = null;
                            }
                            catch
                            {
                            }
                        }
                        if (theFile != null)
                        {
                            theFile.Close();
                            theFile = null;
                        }
                    }
                }
                finally
                {
                    Zmutex.ReleaseMutex();
                    Zmutex.Close(); 
                }
            }

            return compressedBytes;
        }


        /// <summary>
        /// Deletes tbinfo.xml and tbconfig.xml from the configured folder. Each delete runs under
        /// its own acquisition of the config mutex, which is the same name TBConfig's constructor
        /// takes. All exceptions are swallowed, so a failed delete passes silently.
        /// </summary>
        internal static void DeleteConfigandSysInfo()
        {
            try
            {
                string SysInfoLocation;
                string LogLocation;
                if (App.tbc.FilePath.Equals(String.Empty))
                {
                    SysInfoLocation = "tbinfo.xml";
                    // Despite its name, LogLocation holds the config file path, not the event
                    // log's.
                    LogLocation = "tbconfig.xml";
                }
                else
                {
                    SysInfoLocation = App.tbc.FilePath + "tbinfo.xml";
                    LogLocation = App.tbc.FilePath + "tbconfig.xml";
                }
                //delete sysInfo.xml
                Monitor.Enter(SysInfoLocation);
                // The monitor taken on the SysInfoLocation string is held across both deletions
                // and released in the finally below.
                try
                {
                    using (Mutex DIfmutex = new Mutex(false, "Global\\VeltefenConfigMutex" + App.HashedFilePath))
                    {
                        App.SetAccessControl(DIfmutex);
                        DIfmutex.WaitOne();
                        try
                        {
                            if (File.Exists(SysInfoLocation))
                            {
                                File.Delete(SysInfoLocation);
                            }
                        }
                        finally
                        {
                            DIfmutex.ReleaseMutex();
                        }
                    }
                    using (Mutex DCfmutex = new Mutex(false, "Global\\VeltefenConfigMutex" + App.HashedFilePath))
                    {
                        App.SetAccessControl(DCfmutex);
                        DCfmutex.WaitOne();
                        try
                        {
                            if (File.Exists(LogLocation))
                            {
                                File.Delete(LogLocation);
                            }
                        }
                        finally
                        {
                            DCfmutex.ReleaseMutex();
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(SysInfoLocation);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Hashes the application's base directory with string.GetHashCode and returns the result
        /// as decimal text, giving a short numeric string built from the install folder.
        /// </summary>
        internal static String HashFilePath()
        {

            string clearString = AppDomain.CurrentDomain.BaseDirectory;
            return clearString.GetHashCode().ToString();

        }


    }
}
