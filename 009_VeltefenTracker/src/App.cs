using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Net.Mail;
using System.IO;
using System.Configuration;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Threading;
using Ionic.Zlib;
using Veltefen.Cryptography;
using Veltefen.Tracker.Config;
using Veltefen.Tracker.Transmit;
using Veltefen.Tracker;
using Veltefen.Tracker.SystemInfo;
using Microsoft.Win32;
using System.Net.NetworkInformation;
using System.Security.AccessControl;
using System.Security.Principal;

namespace Veltefen.Tracker
{    
    /// <summary>
    /// Static entry point for tracking. Almost every public method passes the same gates in the
    /// same order. It waits for the start mutex, then requires NewRegSucceeded, a non-null config,
    /// and the current Unix milliseconds past config.MTime. If any gate fails, the call does
    /// nothing or returns a neutral value.
    /// </summary>
    public static class App
    {        
        /// <summary>
        /// Holds the TBConfig from the first Start, with BuildKey set from the linker timestamp.
        /// </summary>
        internal static TBConfig tbc = null;
        /// <summary>
        /// Every public method treats null as Start not having been called.
        /// </summary>
        internal static ConfigurationObj config = null;
        static Timer timer;
        static bool autoSyncRunning = false;
        static DateTime dtSyncTimestamp;
        internal static TBProxy appProxy = new TBProxy();
        /// <summary>
        /// Starts true. While false, TimerTick retries loading the configuration with growing gaps.
        /// </summary>
        internal static bool NewRegSucceeded = true;
        /// <summary>
        /// Together with waitCount, this spaces out the retries in TimerTick.
        /// </summary>
        static int retryCount = 0;
        static int waitCount = 0;
        internal static SessionInfo appSessionInfo;
        internal static Dictionary<string, SessionInfo> sessionsInfoDic;
        internal static string productID = string.Empty;
        internal static bool isConfigLoaded = false;
        internal static StartStatusEnum startStatus = StartStatusEnum.StartNotCalled;        
        /// <summary>
        /// Set on suspend and cleared on resume. Null means no suspend is pending.
        /// </summary>
        internal static DateTime? suspendedTime = null;        
        /// <summary>
        /// Guards config.FeatureList against concurrent EventTrack work items.
        /// </summary>
        internal static object FTListLocker = new object();
        /// <summary>
        /// Computed once on the first Start and used as the suffix for every named mutex.
        /// </summary>
        internal static string HashedFilePath = string.Empty;

        /// <summary>
        /// WorldSid is the Everyone group, so any account may open and wait on these mutexes.
        /// </summary>
        internal static MutexAccessRule allowEveryoneRule = new MutexAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), MutexRights.FullControl, AccessControlType.Allow);
        static MutexSecurity securitySettings;
        /// <summary>
        /// Built on first use and then reused for every mutex.
        /// </summary>
        internal static MutexSecurity SecuritySettings
        {
            get
            {
                if (securitySettings == null)
                {
                    securitySettings = new MutexSecurity();
                    securitySettings.AddAccessRule(allowEveryoneRule);
                }
                return securitySettings;
            }
        }

        /// <summary>
        /// Gives the mutex SecuritySettings. A runtime that keeps no access control lists on
        /// mutexes (Mono) throws PlatformNotSupportedException; the mutex then works without one.
        /// </summary>
        internal static void SetAccessControl(Mutex mutex)
        {
            try
            {
                mutex.SetAccessControl(SecuritySettings);
            }
            catch (PlatformNotSupportedException)
            {
            }
        }

        /// <summary>
        /// Indicates whether the configuration has been loaded.
        /// </summary>
        public static bool IsConfigLoaded
        {
            get
            {
                return isConfigLoaded;
            }

        }

        /// <summary>
        /// If Start() has not been called, it will return StartStatusEnum.StartNotCalled, If the Start() has been called, it will return StartStatusEnum.Loading until the initialization is complete and then return StartStatusEnum.OK. 
        /// If for reasons such as no proper permission to access FilePath (for debug log) we will return StartStatusEnum.PathInaccessible.
        /// </summary>
        public static StartStatusEnum StartStatus
        {
            get
            {
                return startStatus;
            }
        }

        static DateTime RetrieveLinkerTimestamp()
        {
            DateTime dt = new DateTime();
            try
            {
                // This method is only called from Start, so the calling assembly is this library
                // and the timestamp is that of its own file.
                string filePath = System.Reflection.Assembly.GetCallingAssembly().Location;
                const int c_PeHeaderOffset = 60;
                const int c_LinkerTimestampOffset = 8;
                // Only the first 2048 bytes are read, so the PE header must start within them. If
                // the signature offset plus 12 runs past the buffer, ToInt32 throws, the outer
                // catch logs it, and the default DateTime is returned.
                byte[] b = new byte[2048];
                System.IO.Stream s = null;

                try
                {
                    s = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                    s.Read(b, 0, 2048);
                }
                catch (Exception ex)
                {
                    FileHandler.LogError("RetrieveLinkerTimestamp Get File Stream", ex.Message);
                }
                finally
                {
                    if (s != null)
                    {
                        s.Close();
                    }
                }
               

                // Offset 60 of a PE file holds the offset of the PE signature. The linker
                // timestamp sits 8 bytes past it, after the 4-byte signature and the 2-byte
                // machine and section-count fields. If the read above failed, the buffer is all
                // zeros, so this reads 0 and the result is the 1970 epoch plus the local offset.
                int i = System.BitConverter.ToInt32(b, c_PeHeaderOffset);
                int secondsSince1970 = System.BitConverter.ToInt32(b, i + c_LinkerTimestampOffset);
                dt = new DateTime(1970, 1, 1, 0, 0, 0);
                dt = dt.AddSeconds(secondsSince1970);
                dt = dt.AddHours(TimeZone.CurrentTimeZone.GetUtcOffset(dt).Hours);
            }
            catch (Exception ex)
            {
                FileHandler.LogError("RetrieveLinkerTimestamp", ex.Message);
            }
            return dt;
        }

        static void StartTimer()
        {
            AutoResetEvent autoEvent = new AutoResetEvent(false);

            lock (autoEvent)
            {
                // The timestamp is only refreshed here when it is more than 24 hours old.
                // TimerTick overwrites it on every tick anyway.
                if ((DateTime.Now - dtSyncTimestamp).TotalHours > 24)
                {
                    dtSyncTimestamp = DateTime.Now;
                }

                // First tick after 2000 ms, then every 900000 ms, which is 15 minutes. The
                // AutoResetEvent is passed only as timer state; TimerTick never signals it.
                timer = new Timer(TimerTick, autoEvent, 2000, 900000);
            }
        }

        static void suspendHandler(object sender, PowerModeChangedEventArgs e)
        {
            if (e.Mode == PowerModes.Suspend)
            {
                // Recorded in UTC to match the UtcNow used on resume.
                suspendedTime = DateTime.UtcNow;
                if(tbc.MultiSessionEnabled)
                {
                    foreach(KeyValuePair<string, SessionInfo> kvp in sessionsInfoDic)
                    {
                        ThreadPool.QueueUserWorkItem(new WaitCallback(FileHandler.LogEvent), new CustomEvent("Session Suspend :> 0018", kvp.Key));
                    }
                }
                else
                {
                    ThreadPool.QueueUserWorkItem(new WaitCallback(FileHandler.LogEvent), new CustomEvent("Session Suspend :> 0016"));
                }                
            }
            else if (e.Mode == PowerModes.Resume)
            {
                // The start time is only adjusted when a suspend was seen first. suspendedTime is
                // cleared afterwards, so a second resume cannot add the gap again.
                if(suspendedTime != null)
                {                    
                    if (tbc.MultiSessionEnabled)
                    {
                        foreach (KeyValuePair<string, SessionInfo> kvp in sessionsInfoDic)
                        {
                            // Shifting the start time forward by the time spent suspended keeps
                            // the sleep out of the session's measured length. Both times are UTC,
                            // so a clock change during sleep has no effect.
                            kvp.Value.currLogStartTime += DateTime.UtcNow - suspendedTime.Value;
                            ThreadPool.QueueUserWorkItem(new WaitCallback(FileHandler.LogEvent), new CustomEvent("Session Resume :> 0017", kvp.Key));
                        }
                    }
                    else
                    {
                        appSessionInfo.currLogStartTime += DateTime.UtcNow - suspendedTime.Value;
                        ThreadPool.QueueUserWorkItem(new WaitCallback(FileHandler.LogEvent), new CustomEvent("Session Resume :> 0015"));
                    }
                }
              
                suspendedTime = null;
            }
        }

        /// <summary>
        /// Starts the Action Timer and thus, enabling the sync to occur automatically.
        /// </summary>
        public static void StartAutoSync()
        {
            object locker = new Object();

            lock (locker)
            {
                if (!autoSyncRunning)
                {                    
                    autoSyncRunning = true;
                }
            }
        }

        public static void StopAutoSync()
        {
            object locker = new Object();

            lock (locker)
            {
                if (autoSyncRunning)
                {                    
                    autoSyncRunning = false;
                }
            }
        }

        static void TimerTick(Object stateInfo)
        {
            try
            {
                dtSyncTimestamp = DateTime.Now;

                if (autoSyncRunning)
                {
                    Sync();
                }

                if (NewRegSucceeded == false) // If new reg failed, we will try again.
                {
                    // The product is zero whenever a retry is due. The counters give growing gaps
                    // between reloads. On the first failing tick, retryCount goes 0→1 and a reload
                    // runs. One tick waits, then retryCount goes to 2 and two ticks wait, then
                    // three, and so on. Each tick is 15 minutes apart.
                    int val = retryCount * waitCount;

                    if (val == 0)
                    {
                        // retryCount is private to this class and nothing here resets it, so the
                        // gap keeps growing for the life of the process.
                        ++retryCount;                        
                        waitCount = retryCount;

                        if (tbc != null)
                        {
                            Veltefen.Tracker.Config.Configuration.LoadConfig(tbc);
                        }
                    }
                    else
                    {
                        --waitCount;
                    }
                }
            }
            catch (Exception ex)
            {
                FileHandler.LogError("TimerTick", ex.Message);
            }
        }

        /// <summary>
        /// Starts the veltefen usage tracking functionality. Use to start tracking in the very beginning of your application's execution.
        /// </summary>
        /// <param name="configObj">
        /// TBConfig object which contains configuration parameters for veltefen initialization. This parameter needs to be defined only once throughout the application and can be reused everywhere App.Start() function is called.
        /// </param>
        public static void Start(ITBConfig configObj)
        {     
            startStatus = StartStatusEnum.Loading;

            try
            {
                if (String.IsNullOrEmpty(HashedFilePath))
                {
                     HashedFilePath = FileHandler.HashFilePath();
                }
                string debugFilepath = string.Empty;

                // The "Global\\" prefix makes the mutex visible across Windows sessions. The
                // hashed path suffix means only processes working on the same file path share the
                // lock. Before the first Start, HashedFilePath is empty, so calls made earlier use
                // names without the suffix.
                using (Mutex ConfigMutex = new Mutex(false, "Global\\VeltefenConfigMutex" + HashedFilePath))
                {
                    // Everyone gets full control so that processes running under other accounts
                    // can open and wait on the same named mutex.
                    App.SetAccessControl(ConfigMutex);
                    ConfigMutex.WaitOne();

                    try
                    {
                    if (((TBConfig)configObj).FilePath.Equals(string.Empty))
                    {                        
                        debugFilepath = "tbDebug.log";
                    }
                    else
                    {
                        // FilePath is joined to the file name with no separator, so it must
                        // already end in a backslash. An empty FilePath puts the log in the
                        // current directory.
                        debugFilepath = ((TBConfig)configObj).FilePath + "tbDebug.log";                        
                    }

                    using (Mutex DebugMutex = new Mutex(false, "Global\\VeltefenDebugMutex" + App.HashedFilePath))
                    {
                        App.SetAccessControl(DebugMutex);
                        DebugMutex.WaitOne();

                        try
                        {
                            // Opening the debug log for append creates it if it is missing and
                            // proves the folder is writable. The writer is disposed at once, so no
                            // handle is kept.
                            File.AppendText(debugFilepath).Dispose();
                        }
                        catch (IOException)
                        {
                            startStatus = StartStatusEnum.PathInaccessible;
                            // Both mutexes are released before the early return. Disposing a Mutex
                            // does not release ownership, so the next waiter in another process
                            // would otherwise get an AbandonedMutexException.
                            DebugMutex.ReleaseMutex();
                            ConfigMutex.ReleaseMutex();
                            return;
                        }
                        catch (UnauthorizedAccessException)
                        {
                            startStatus = StartStatusEnum.PathInaccessible;
                            DebugMutex.ReleaseMutex();
                            ConfigMutex.ReleaseMutex();
                            return;
                        }
                        catch (Exception)
                        {
                            DebugMutex.ReleaseMutex();
                            throw;
                        }
                        //Test to see if dir is inaccessible for debug file and then return PathInaccessible
                        DebugMutex.ReleaseMutex();
                    }

                    // First Start only. The configuration loads on the thread pool and startStatus
                    // is left at Loading on this path. Later Start calls, with config already set,
                    // report OK at once and do not register the power handler again.
                    if (config == null)
                    {
                        DateTime linkerDateTime = RetrieveLinkerTimestamp();
                        // The "s" format gives 19 characters, so five '0' characters are appended
                        // to reach the 24-character BuildKey.
                        string buildKey = linkerDateTime.ToString("s");

                        for (;buildKey.Length < 24;)
                        {
                            buildKey += "0";
                        }

                        tbc = (TBConfig)configObj;
                        tbc.BuildKey = buildKey;
                       
                        // LoadConfig runs asynchronously, so Start returns before config is set.
                        // Callers that depend on it wait on the start mutex further down in each
                        // method.
                        ThreadPool.QueueUserWorkItem(new WaitCallback(Veltefen.Tracker.Config.Configuration.LoadConfig), tbc);
                        // By registering for the event.
                        SystemEvents.PowerModeChanged += new PowerModeChangedEventHandler(suspendHandler);
                    }
                    else
                    {
                        startStatus = StartStatusEnum.OK;
                    }
                    }
                    catch
                    {
                        ConfigMutex.ReleaseMutex();
                        throw;
                    }
                    ConfigMutex.ReleaseMutex();
                    StartTimer();
                }

            }
            catch (Exception ex)
            {
                startStatus = StartStatusEnum.GenericError;  
                FileHandler.LogError("App.Start", ex.Message);
            }
        }

        /// <summary>
        /// Lets Veltefen know that you application is about to shutdown and Veltefen can finish recording anything else before closing.
        /// </summary>
        /// <param name="doSync">Use doSync to tell Veltefen either ignore all remaining tracking information after stop, which is faster usually during shutdowns or do a final sync at stop and wait till it's complete. Latter would add some milliseconds to your program depending on the network connection.</param>
        /// 
        public static void Stop(bool doSync = true)
        {
            try
            {
                lock (timer)
                {
                    if (autoSyncRunning)
                    {
                        // The timer is only stopped when auto-sync was running. Otherwise it keeps
                        // its 15-minute schedule.
                        timer.Change(Timeout.Infinite, Timeout.Infinite);
                        timer = null;


                        StopAutoSync();
                    }
                }

                // A fixed half-second pause before the final logging and sync.
                Thread.Sleep(500);

                if (doSync)
                {
                    // WaitOne followed at once by ReleaseMutex is a barrier. It blocks until
                    // whichever process holds the mutex lets go, without keeping it.
                    using (Mutex mutex = new Mutex(false, "Global\\VeltefenConfigMutex" + HashedFilePath))
                    {
                        App.SetAccessControl(mutex);
                        mutex.WaitOne();
                        mutex.ReleaseMutex();
                    }

                    using (Mutex mutex = new Mutex(false, "Global\\VeltefenStartMutex" + HashedFilePath))
                    {
                        App.SetAccessControl(mutex);
                        mutex.WaitOne();
                        mutex.ReleaseMutex();
                    }

                    if (NewRegSucceeded == true)
                    {
                        if (config != null)
                        {
                            // The session and app stop events are only queued once the current
                            // Unix milliseconds pass config.MTime. Otherwise Stop logs nothing.
                            if (config.MTime < DateTimeUtilities.CurrentUnixMs())
                            {
                                // If multiSession NOT enabled then call sessionstop here otherwise for multiSession call sessionStop from Session class as you do eventtrack for each session manually
                                if (tbc.MultiSessionEnabled == false)
                                {
                                    ThreadPool.QueueUserWorkItem(new WaitCallback(FileHandler.LogEvent), new CustomEvent("Session Stop :> 0013"));                                  
                                }

                                ThreadPool.QueueUserWorkItem(new WaitCallback(FileHandler.LogEvent), new CustomEvent("App Stop :> 0002"));

                                using (Mutex mutex = new Mutex(false, "Global\\VeltefenConfigMutex" + HashedFilePath))
                                {
                                    App.SetAccessControl(mutex);
                                    mutex.WaitOne();
                                    mutex.ReleaseMutex();
                                }

                                // The final sync runs on the calling thread, so Stop with doSync
                                // true blocks until CallHome.Sync returns.
                                CallStopSync();     

                                ReachOut.CloseWindow();
                            }
                        }                        
                        else
                        {
                            FileHandler.LogError("App.Start was not called resulting in Veltefen failing to initialize. Make sure App.start is called before any other function.");
                        }
                    }
                }
                else
                {
                    if (NewRegSucceeded == true)
                    {
                        using (Mutex mutex = new Mutex(false, "Global\\VeltefenConfigMutex" + HashedFilePath))
                        {
                            App.SetAccessControl(mutex);
                            // With doSync false, each wait is capped at 500 ms so shutdown cannot
                            // hang. Release is only called when the wait succeeded, because
                            // releasing a mutex that is not owned throws.
                            if (mutex.WaitOne(500) == true)
                            {
                                mutex.ReleaseMutex();
                            }
                        }

                        using (Mutex mutex = new Mutex(false, "Global\\VeltefenStartMutex" + HashedFilePath))
                        {
                            App.SetAccessControl(mutex);
                            if (mutex.WaitOne(500) == true)
                            {
                                mutex.ReleaseMutex();
                            }
                        }

                        FileHandler.LogStopNoSync("App Stop :> 0002", null);
                    }
                    else
                    {
                        FileHandler.LogError("App.Start was not called resulting in Veltefen failing to initialize. Make sure App.start is called before any other function.");
                    }
                }
            }
            catch (Exception ex)
            {
                FileHandler.LogError("App.Stop", ex.Message);
            }
        }

        static void CallStopSync()
        {
            // The sync mutex is used as a barrier here, so a sync already running in another
            // process finishes first.
            using (Mutex mutex = new Mutex(false, "Global\\VeltefenSyncMutex" + HashedFilePath))
            {
                App.SetAccessControl(mutex);
                mutex.WaitOne();
                mutex.ReleaseMutex();
            }

            // UpdateLastCallHome is only recorded when the sync reports success, so a failed final
            // sync leaves the previous call-home time in place.
            if (CallHome.Sync(null, true))
            {
                Veltefen.Tracker.Config.Configuration.UpdateLastCallHome();
            }
        }
        /// <summary>
        /// Use this function when you want to tell the Veltefen that the TBConfig that you had provided at start has been changed. Right now this includes only apiKey but in future many other options will be added.
        /// </summary>
        /// <param name="configObj">An object of TBConfig which contains the new changed configurations.</param>
        public static void ConfigChange(ITBConfig configObj)
        {
            try
            {
                using (Mutex mutex = new Mutex(false, "Global\\VeltefenStartMutex" + HashedFilePath))
                {
                    App.SetAccessControl(mutex);
                    mutex.WaitOne();
                    mutex.ReleaseMutex();
                }

                if (NewRegSucceeded == true)
                {
                    if (config != null)
                    {
                        if (config.MTime < DateTimeUtilities.CurrentUnixMs())
                        {
                            // The update and the threshold check are queued while holding the
                            // config-change mutex, so concurrent config changes from several
                            // processes are applied one at a time.
                            using (Mutex mutex = new Mutex(false, "Global\\VeltefenConfigChangeMutex" + HashedFilePath))
                            {
                                App.SetAccessControl(mutex);
                                mutex.WaitOne();
                                Configuration.UpdateConfig(configObj as TBConfig);
                                ThreadPool.QueueUserWorkItem(new WaitCallback(Configuration.CheckCallHomeThresholdExceeded));
                                mutex.ReleaseMutex();
                            }
                        }                        
                    }
                    else
                    {
                        FileHandler.LogError("App.Start was not called resulting in Veltefen failing to initialize. Make sure App.start is called before any other function.");
                    }
                }
            }
            catch (Exception ex)
            {
                FileHandler.LogError("App.Stop", ex.Message);
            }
        }

        /// <summary>
        /// Sets the privacyMode to value passed. This Replaces what have been specified in the TBConfig parameter for privacyMode at the time of Start().
        /// </summary>
        /// <param name="privacyMode">
        /// A new value for privacyMode
        /// </param>
        public static void SetPrivacyMode(TBPrivacyMode privacyMode)
        {
            try
            {
                using (Mutex mutex = new Mutex(false, "Global\\VeltefenStartMutex" + HashedFilePath))
                {
                    App.SetAccessControl(mutex);
                    mutex.WaitOne();
                    mutex.ReleaseMutex();
                }
                if (NewRegSucceeded == true)
                {
                    if (config != null)
                    {
                        if (config.MTime < DateTimeUtilities.CurrentUnixMs())
                        {
                            config.PrivacyMode = privacyMode;

                            // Off and Low both report true to SysInfo and High reports false. Low
                            // and High also delete the local log file first.
                            if (config.PrivacyMode == TBPrivacyMode.Off)
                            {                                    
                                SysInfo.UpdateSysInfoOnPrivacyModeChange(true);
                            }
                            else if (config.PrivacyMode == TBPrivacyMode.Low)
                            {
                                FileHandler.DeleteLogFile();
                                SysInfo.UpdateSysInfoOnPrivacyModeChange(true);
                            }
                            else if (config.PrivacyMode == TBPrivacyMode.High)
                            {
                                FileHandler.DeleteLogFile();
                                SysInfo.UpdateSysInfoOnPrivacyModeChange(false);
                            }
                            // Config file won't be saved here. In case program stops right away, we don't want to be fast as that would mean our thread on that machine will take longer to finish if it was a slow networkc connection.
                        }                        
                    }
                    else
                    {
                        FileHandler.LogError("App.Start was not called resulting in Veltefen failing to initialize. Make sure App.start is called before any other function.");
                    }
                }
            }
            catch (Exception ex)
            {
                FileHandler.LogError("App.Stop", ex.Message);
            }
        }

        /// <summary>
        /// Gets the value for privacyMode set at the time of Start. Please note that if you use SetPrivacyMode to change the value of privacyMode, it will return that changed value for future calls.
        /// </summary>
        /// <returns></returns>
        public static TBPrivacyMode GetPrivacyMode()
        {
            try
            {
                using (Mutex mutex = new Mutex(false, "Global\\VeltefenStartMutex" + HashedFilePath))
                {
                    App.SetAccessControl(mutex);
                    mutex.WaitOne();
                    mutex.ReleaseMutex();
                }
                if (NewRegSucceeded == true)
                {
                    if (config != null)
                    {
                        // Off is also returned when registration failed, config is missing or an
                        // exception occurs, so callers cannot tell those cases from a real Off
                        // setting.
                        return config.PrivacyMode;
                    }
                    else
                    {
                        FileHandler.LogError("App.Start was not called resulting in Veltefen failing to initialize. Make sure App.start is called before any other function.");
                        return TBPrivacyMode.Off;
                    }
                }
                else
                {
                    return TBPrivacyMode.Off;
                }
            }
            catch (Exception ex)
            {               
                FileHandler.LogError("App.Stop", ex.Message);
                return TBPrivacyMode.Off;
            }
        }

        /// <summary>
        /// Checks to see if Veltefen has a message from central server. based on type passed and current settings in the configuration settings, it will display the messages with that type. It will return a number which indicate the count of new messages available to display. Count will be 0 when new messages is not available.
        /// </summary>
        /// <param name="message">
        /// Out parameter which will return back the first message to be shown.
        /// </param>
        /// <param name="messageType">
        /// Out parameter which will return back the type of the first message to be shown.
        /// </param>
        /// <returns></returns>
        public static int MessageCheck(out string message, out MessageType messageType)
        {
            try
            {
                using (Mutex mutex = new Mutex(false, "Global\\VeltefenConfigMutex" + HashedFilePath))
                {
                    App.SetAccessControl(mutex);
                    // WaitOne without a timeout only returns true or throws, so this half-second
                    // pause always runs while the config mutex is held. Other processes waiting on
                    // it are delayed by that long.
                    if (mutex.WaitOne() == true)
                    {
                        Thread.Sleep(500);
                    }
                    mutex.ReleaseMutex();
                }
                using (Mutex mutex = new Mutex(false, "Global\\VeltefenStartMutex" + HashedFilePath))
                {
                    App.SetAccessControl(mutex);
                    mutex.WaitOne();
                    mutex.ReleaseMutex();
                }

                if (NewRegSucceeded == true)
                {
                    if (config != null)
                    {
                        if (config.MTime < DateTimeUtilities.CurrentUnixMs())
                        {
                            // Out parameters must be assigned on every path, which is why each
                            // branch below sets message and messageType before returning.
                            int returning = 0;
                            message = "";
                            messageType = MessageType.AllMessageType;
                            try
                            {
                                // If this throws, returning stays 0 and the call-home check below
                                // is still queued.
                                returning = Configuration.CheckMessageCheckExceeded(out message, out messageType, MessageType.AllMessageType);
                            }
                            catch
                            {
                            }

                            ThreadPool.QueueUserWorkItem(new WaitCallback(Configuration.CheckCallHomeThresholdExceeded));

                            return returning;
                        }
                        else
                        {
                            messageType = MessageType.AllMessageType;
                            message = String.Empty;
                            return 0;
                        }
                    }
                    else
                    {
                        FileHandler.LogError("App.Start was not called resulting in Veltefen failing to initialize. Make sure App.start is called before any other function.");

                        messageType = MessageType.AllMessageType;
                        message = String.Empty;

                        return 0;
                    }
                }
                else
                {
                    messageType = MessageType.AllMessageType;
                    message = String.Empty;

                    return 0;
                }
            }
            catch (Exception ex)
            {
                FileHandler.LogError("App.MessageCheck", ex.Message);

                messageType = MessageType.AllMessageType;
                message = String.Empty;

                return 0;
            }
        }

        /// <summary>
        /// Checks to see if Veltefen has a message from central server. If a message type is passed as parameter, it will show only those messages (If the settings in the configuration enabled/allowed displaying those message type). A count of new message will be returned. A 0 result indicate that there is no new message to display.
        /// </summary>
        /// <param name="message">
        /// Out parameter which will return back the first message to be shown.
        /// </param>
        /// <param name="messageTypeExpected">
        /// Type of message expected. We may have various different message type and you may want to display them at different locations in your program.
        /// </param>
        /// <returns></returns>
        public static int MessageCheck(out string message, MessageType messageTypeExpected)
        {
            try
            {
                using (Mutex mutex = new Mutex(false, "Global\\VeltefenStartMutex" + HashedFilePath))
                {
                    App.SetAccessControl(mutex);
                    mutex.WaitOne();
                    mutex.ReleaseMutex();
                }

                if (NewRegSucceeded == true)
                {
                    if (config != null)
                    {
                        if (config.MTime < DateTimeUtilities.CurrentUnixMs())
                        {
                            int returning = 0;
                            message = "";
                            try
                            {
                                // The filter argument is copied when the call is made, so the
                                // callee filters on the caller's type. The out write only changes
                                // this local parameter and the caller never sees it.
                                returning = Configuration.CheckMessageCheckExceeded(out message, out messageTypeExpected, messageTypeExpected);
                            }
                            catch
                            {
                            }

                            ThreadPool.QueueUserWorkItem(new WaitCallback(Configuration.CheckCallHomeThresholdExceeded));

                            return returning;
                        }
                        else
                        {
                            message = String.Empty;

                            return 0;
                        }
                    }
                    else
                    {
                        FileHandler.LogError("App.Start was not called resulting in Veltefen failing to initialize. Make sure App.start is called before any other function.");

                        message = String.Empty;
                        return 0;
                    }
                }
                else
                {
                    message = String.Empty;
                    return 0;
                }
            }
            catch (Exception ex)
            {
                FileHandler.LogError("App.Stop", ex.Message);

                message = String.Empty;

                return 0;
            }
        }
        /// <summary>
        /// Checks to see if there is a new version available for the application. This function is available to the application that had a function specified in TBConfig at the time of Start (Which returns the current version of the application). This function summons the CentralServer to let the application know that there is a new version available and display it to the user (or silently install it). If the ConnectionError is returned, you should ignore it since it means there was a connection problem.
        /// </summary>
        /// <param name="internalNewVersion">
        /// Out parameter which will return the update version. CalHomeThreashold will be updated with this value.
        /// </param>
        /// <param name="downloadURL">
        /// Out parameter which will return the download url for the update.
        /// </param>
        /// <param name="changelogURL">
        /// Out parameter which will return the url for the changelog page describing what's new in the version
        /// </param>
        /// <returns>
        /// Return VersionCheckReturn.OK is a new version is available otherwise VersionCheckReturn.Already.
        /// </returns>
        public static VersionCheckReturn VersionCheck(out string internalNewVersion, out string userFriendlyNewVersion, out string downloadURL, out string changelogURL)
        {
            // Pre-set so that every return path, including the exception path, leaves the out
            // strings empty rather than unassigned.
            internalNewVersion = "";
            userFriendlyNewVersion = "";
            downloadURL = "";
            changelogURL = "";

            try
            {
                using (Mutex mutex = new Mutex(false, "Global\\VeltefenConfigMutex" + HashedFilePath))
                {
                    App.SetAccessControl(mutex);
                    if (mutex.WaitOne() == true)
                    {
                        Thread.Sleep(500);
                    }
                    mutex.ReleaseMutex();
                }
                using (Mutex mutex = new Mutex(false, "Global\\VeltefenStartMutex" + HashedFilePath))
                {
                    App.SetAccessControl(mutex);
                    mutex.WaitOne();
                    mutex.ReleaseMutex();
                }

                if (NewRegSucceeded == true)
                {
                    if (config != null)
                    {
                        if (config.MTime < DateTimeUtilities.CurrentUnixMs())
                        {
                            VersionCheckReturn returning = Configuration.CheckVersionCheckExceeded(out internalNewVersion, out userFriendlyNewVersion, out downloadURL, out changelogURL);

                            ThreadPool.QueueUserWorkItem(new WaitCallback(Configuration.CheckCallHomeThresholdExceeded));

                            return returning;
                        }
                        else
                        {
                            // The MTime gate and a missing config both report
                            // FunctionNotAvailable. A failed registration or an exception reports
                            // ConnectionError.
                            return VersionCheckReturn.FunctionNotAvailable;
                        }
                    }
                    else
                    {
                        FileHandler.LogError("App.Start was not called resulting in Veltefen failing to initialize. Make sure App.start is called before any other function.");
                        return VersionCheckReturn.FunctionNotAvailable;
                    }
                }
                else
                {
                    return VersionCheckReturn.ConnectionError;
                }
            }
            catch (Exception ex)
            {
                FileHandler.LogError("App.Stop", ex.Message);
                
                return VersionCheckReturn.ConnectionError;
            }
        }

        /// <summary>
        /// Calling this function from the application, will let you know the status of the key provided for the licence. This function is available only for the application for which a function was specified in TBConfig object. 
        /// Licence Key needs to be changed for each build and obfusticated afterwards. Once done you can call this function from the application through which you can see if the key provided is valid for that build or is it blacklisted or is expired or not activated or whitelisted.
        /// </summary>
        /// <param name="licKey">The key that is used as license key for the application.</param>
        /// <returns></returns>
        public static TBLicenseInfo KeyCheck(string licKey)
        {
            TBLicenseInfo licInfo = new TBLicenseInfo();

            try
            {
                using (Mutex mutex = new Mutex(false, "Global\\VeltefenConfigMutex" + HashedFilePath))
                {
                    App.SetAccessControl(mutex);
                    if (mutex.WaitOne() == true)
                    {
                        Thread.Sleep(500);
                    }
                    mutex.ReleaseMutex();
                }

                using (Mutex mutex = new Mutex(false, "Global\\VeltefenStartMutex" + HashedFilePath))
                {
                    App.SetAccessControl(mutex);
                    mutex.WaitOne();
                    mutex.ReleaseMutex();
                }

                if (NewRegSucceeded == true)
                {
                    if (config != null)
                    {
                        if (config.MTime < DateTimeUtilities.CurrentUnixMs())
                        {
                            // The false flag is the only difference from KeyChanged.
                            licInfo = Configuration.CheckKeyCheckExceeded(licKey, false);

                            ThreadPool.QueueUserWorkItem(new WaitCallback(Configuration.CheckCallHomeThresholdExceeded));

                            return licInfo;
                        }
                        else
                        {
                            licInfo = new TBLicenseInfo();
                            licInfo.Status = LicenseReturn.FunctionNotAvailable;
                            return licInfo;
                        }
                    }
                    else
                    {
                        // Unlike VersionCheck, a missing config here reports ConnectionError
                        // rather than FunctionNotAvailable.
                        FileHandler.LogError("App.Start was not called resulting in Veltefen failing to initialize. Make sure App.start is called before any other function.");                        
                        
                        licInfo = new TBLicenseInfo();
                        licInfo.Status = LicenseReturn.ConnectionError;
                        return licInfo;
                    }
                }
                else
                {
                    licInfo = new TBLicenseInfo();
                    licInfo.Status = LicenseReturn.ConnectionError;
                    return licInfo;
                }
            }
            catch (Exception ex)
            {
                FileHandler.LogError("App.Stop", ex.Message);

                licInfo = new TBLicenseInfo();
                licInfo.Status = LicenseReturn.ConnectionError;
                return licInfo;
            }
        }

        /// <summary>
        /// This function will check the status of the key provided for the licence. This function will not overwrite the current key (used in the previous Start) with the provided key. This function should be used when a key is provided by the user from the UI at the later stages of the program execution. 
        /// Call this function with the new key and if the license status returns Active, You should call the Stop function with all the appropriate parameters and exit the application. Sync will take care of applying the new key.
        /// </summary>
        /// <param name="newKey">
        /// The new key provided for the license.
        /// </param>
        /// <returns></returns>
        public static TBLicenseInfo KeyChanged(string newKey)
        {
            TBLicenseInfo licInfo = new TBLicenseInfo();

            try
            {
                using (Mutex mutex = new Mutex(false, "Global\\VeltefenConfigMutex" + HashedFilePath))
                {
                    App.SetAccessControl(mutex);
                    if (mutex.WaitOne() == true)
                    {
                        Thread.Sleep(500);
                    }
                    mutex.ReleaseMutex();
                }

                using (Mutex mutex = new Mutex(false, "Global\\VeltefenStartMutex" + HashedFilePath))
                {
                    App.SetAccessControl(mutex);
                    mutex.WaitOne();
                    mutex.ReleaseMutex();
                }

                if (NewRegSucceeded == true)
                {
                    if (config != null)
                    {
                        if (config.MTime < DateTimeUtilities.CurrentUnixMs())
                        {
                            // Differs from KeyCheck only in the true flag passed here.
                            licInfo = Configuration.CheckKeyCheckExceeded(newKey, true);

                            ThreadPool.QueueUserWorkItem(new WaitCallback(Configuration.CheckCallHomeThresholdExceeded));

                            return licInfo;
                        }
                        else
                        {
                            licInfo = new TBLicenseInfo();
                            licInfo.Status = LicenseReturn.FunctionNotAvailable;
                            return licInfo;
                        }
                    }
                    else
                    {
                        FileHandler.LogError("App.Start was not called resulting in Veltefen failing to initialize. Make sure App.start is called before any other function.");
                        licInfo = new TBLicenseInfo();
                        licInfo.Status = LicenseReturn.ConnectionError;
                        return licInfo;
                    }
                }
                else
                {
                    licInfo = new TBLicenseInfo();
                    licInfo.Status = LicenseReturn.ConnectionError;
                    return licInfo;
                }
            }
            catch (Exception ex)
            {
                FileHandler.LogError("App.Start", ex.Message);

                licInfo = new TBLicenseInfo();
                licInfo.Status = LicenseReturn.ConnectionError;
                return licInfo;
            }
        }

        /// <summary>
        /// Call this function to let Veltefen thread run and if call home threshold is reached, Veltefen will sync all the tracking data gathered to the central server. Call home thresholds are internally handled by Veltefen and you don't need to worry about them at all.
        /// </summary>
        public static void Sync()
        {
            try
            {
                using (Mutex mutex = new Mutex(false, "Global\\VeltefenConfigMutex" + HashedFilePath))
                {
                    App.SetAccessControl(mutex);
                    if (mutex.WaitOne() == true)
                    {
                        Thread.Sleep(500);
                    }
                    mutex.ReleaseMutex();
                }

                using (Mutex mutex = new Mutex(false, "Global\\VeltefenStartMutex" + HashedFilePath))
                {
                    App.SetAccessControl(mutex);
                    mutex.WaitOne();
                    mutex.ReleaseMutex();
                }

                if (NewRegSucceeded == true)
                {
                    if (config != null)
                    {
                        if (config.MTime < DateTimeUtilities.CurrentUnixMs())
                        {
                            // Sync itself returns at once. The threshold check and any upload run
                            // on the thread pool.
                            ThreadPool.QueueUserWorkItem(new WaitCallback(Configuration.CheckCallHomeThresholdExceeded));
                        }
                    }
                    else
                    {
                        FileHandler.LogError("App.Start was not called resulting in Veltefen failing to initialize. Make sure App.start is called before any other function.");
                    }
                }
            }
            catch (Exception ex)
            {
                FileHandler.LogError("App.Start", ex.Message);
            }
        }
        /// <summary>
        /// This function is useful when your application support License Keys. KeyStatusChange will let veltefen know about the key status changes that you can retrieve by calling KeyCheck function or KeyChange function (to see if new key is available). All parameters here need to be set based on the information retrieved by KeyCheck or KeyChange function. InCase you need further information, you should call either of those two functions in your program.
        /// </summary>     
        /// <param name="keyType"></param>
        /// <param name="keyExpired"></param>
        /// <param name="keyActivated"></param>
        /// <param name="keyBlacklisted"></param>
        /// <param name="keyWhitelisted"></param>
        public static void KeyStatusChange(KeyType keyType, bool keyExpired, bool keyActivated, bool keyBlacklisted, bool keyWhitelisted)
        {
            try
            {
               
                using (Mutex mutex = new Mutex(false, "Global\\VeltefenStartMutex" + HashedFilePath))
                {
                    App.SetAccessControl(mutex);
                    mutex.WaitOne();
                    mutex.ReleaseMutex();
                }

                if (NewRegSucceeded == true)
                {
                    if (config != null)
                    {
                        if (config.MTime < DateTimeUtilities.CurrentUnixMs())
                        {
                            // The config is only saved and the event only logged when at least one
                            // value actually differs. Repeating the same call produces no event.
                            bool somethingChanged = false;

                            if (config.KeyExpired != keyExpired)
                            {
                                somethingChanged = true;
                                config.KeyExpired = keyExpired;
                            }

                            if (config.KeyActiviated != keyActivated)
                            {
                                somethingChanged = true;
                                config.KeyActiviated = keyActivated;
                            }

                            if (config.KeyBlacklisted != keyBlacklisted)
                            {
                                somethingChanged = true;
                                config.KeyBlacklisted = keyBlacklisted;
                            }

                            if (config.KeyWhitelisted != keyWhitelisted)
                            {
                                somethingChanged = true;
                                config.KeyWhitelisted = keyWhitelisted;
                            }

                            if (config.TypeOfKey != keyType)
                            {
                                somethingChanged = true;
                                config.TypeOfKey = keyType;
                            }

                            if (somethingChanged == true)
                            {
                                // The marker is set before saving so that the written config
                                // carries it.
                                config.LicenseInfoSectionChange = 1;
                                Configuration.SaveConfig(config);

                                // Booleans become 0 or 1 and the key type becomes its numeric
                                // value. The field order is type, whitelisted, expired,
                                // blacklisted, activated, which is not the parameter order. Keep
                                // this order when editing.
                                FileHandler.LogEvent(new CustomEvent(String.Format("User LicChange :> 0100 :> {0},{1},{2},{3},{4}", Convert.ToInt16(config.TypeOfKey), Convert.ToInt16(config.KeyWhitelisted), Convert.ToInt16(config.KeyExpired), Convert.ToInt16(config.KeyBlacklisted), Convert.ToInt16(config.KeyActiviated))));
                            }

                            // Queued even when nothing changed.
                            ThreadPool.QueueUserWorkItem(new WaitCallback(Configuration.CheckCallHomeThresholdExceeded));
                        }
                    }
                    else
                    {
                        FileHandler.LogError("App.Start was not called resulting in Veltefen failing to initialize. Make sure App.start is called before any other function.");
                    }                    
                }
            }
            catch (Exception ex)
            {
                FileHandler.LogError("App.Start", ex.Message);
            }
        }

        /// <summary>
        /// ExceptionTrack function lets the application track when there are some handled exceptions.
        /// </summary>
        /// <param name="className">Name of the class in which exception occurred.</param>
        /// <param name="methodName">Name of the method in which exception occurred.</param>
        /// <param name="ex">Class of System.Exception retrieved from catch.</param>
        public static void ExceptionTrack(string className, string methodName, Exception ex)
        {
            try
            {

                using (Mutex mutex = new Mutex(false, "Global\\VeltefenStartMutex" + HashedFilePath))
                {
                    App.SetAccessControl(mutex);
                    mutex.WaitOne();
                    mutex.ReleaseMutex();
                }

                if (NewRegSucceeded == true)
                {
                    if (config != null)
                    {
                        if (config.MTime < DateTimeUtilities.CurrentUnixMs())
                        {
                            // Names are cut to their first 50 characters.
                            if (className.Length > 50)
                            {
                                className = className.Substring(0, 50);
                                className = className.Replace("\n", "  ");
                                className = className.Replace("\\", "\\\\");
                                className = className.Replace(">", "\\>");
                            }

                            if (methodName.Length > 50)
                            {
                                methodName = methodName.Substring(0, 50);
                                methodName = methodName.Replace("\n", "  ");
                                methodName = methodName.Replace("\\", "\\\\");
                                methodName = methodName.Replace(">", "\\>");
                            }

                            // " :> " separates fields in the event text. Newlines become two
                            // spaces, and backslashes are doubled before '>' is escaped, so the
                            // backslash added before '>' is not doubled again. For example, a>b\c
                            // becomes a\>b\\c.
                            string exceptionMesage = ex.Message.Replace("\n", "  ");
                            exceptionMesage = exceptionMesage.Replace("\\", "\\\\");
                            exceptionMesage = exceptionMesage.Replace(">", "\\>");

                            // A null ex throws on ex.Message and is caught and logged below, so no
                            // event is queued.
                            ThreadPool.QueueUserWorkItem(new WaitCallback(FileHandler.LogEvent), new CustomEvent(String.Format("App ExceptionTrack :> 0008 :> {0} :> {1} :> {2}", className, methodName, exceptionMesage)));
                        }
                    }
                    else
                    {
                        FileHandler.LogError("App.Start was not called resulting in Veltefen failing to initialize. Make sure App.start is called before any other function.");
                    }
                }
            }
            catch (Exception exc)
            {
                FileHandler.LogError("App.Start", exc.Message);
            }
        }
      

        /// <summary>
        /// This will set username and password for authenticated proxies. It has to be called before veltefen start and will return status based on the connection from Central Server. In case of an authentication failure, FileHanlder class contains the entire calling and response and saves it in tbDebug.log file (If enabled at the time of call in start).
        /// </summary>
        /// <param name="username">Username to be used to authenticate with the proxy server</param>
        /// <param name="password">Password to be used to authenticate with the proxy server</param>
        public static void SetDefaultProxyCredentials(string username, string password)
        {
            // Only the credentials change; the proxy address is left as it was.
            appProxy.Username = username;
            appProxy.Password = password;
        }

       
        /// <summary>
        /// Use this function only when the user uninstalls the application's program and you will need to give it a few moments to correctly communicate to the central server.
        /// </summary>
        internal static void Uninstall()
        {
            try
            {
                if (NewRegSucceeded == true)
                {
                    if (config != null)
                    {
                        // Queued before CallHome.Uninstall runs on this thread, so the event may
                        // not yet be written when the uninstall call starts.
                        ThreadPool.QueueUserWorkItem(new WaitCallback(FileHandler.LogEvent), new CustomEvent("App Uninstall :> 0011"));
                        CallHome.Uninstall();
                    }
                    else
                    {
                        FileHandler.LogError("App.Start was not called resulting in Veltefen failing to initialize. Make sure App.start is called before any other function.");
                    }
                }
            }
            catch (Exception ex)
            {
                FileHandler.LogError("App.Start", ex.Message);
            }
        }
        /// <summary>
        /// SetProxy lets you save the proxy settings that you want to use for all futture calls. This function will override the proxy settings in the config and will save them in TBProxy.tbcfg file so that they are retrieved again if the program was later shutdown and restarted. In case of wrong authentication, this function will return AuthenticationFailed. In the case of connection error, you should ignore it since it means there was a connection problem. If you later send a proper proxy authentication, again in a later call to SetProxy, that will get used by Veltefen automatically.
        /// </summary>
        /// <param name="address">Address of the proxy server and port should be separated via a colon sign.</param>
        /// <param name="username">Username to be used to authenticate with the proxy server. Do not pass an empty string if no authentication is required and if for a redirection issue, you need to reset the username to empty, just send a space in this argument.</param>
        /// <param name="password">Password to be used to authenticate with the proxy server. Do not pass an empty string if no authentication is required and if for a redirection issue, you need to reset the password to empty, just send a space in this argument.</param>
        /// <returns></returns>
        public static void SetProxy(string address, string username, string password)
        {
            try
            {
                // This method only assigns the three fields on the shared proxy object and returns
                // nothing.
                appProxy.Address = address;
                appProxy.Username = username;
                appProxy.Password = password;
                Configuration.ApplyProxy();
            }
            catch (Exception ex)
            {
                FileHandler.LogError("App.Start", ex.Message);
            }
        }

        /// <summary>
        /// Check to see if post-to-cloud connection is alive and working.
        /// </summary>
        /// 
        public static ConnectionReturn ConnectionCheck(string url)
        {
            try
            {
                // "/test" is appended as is, so the url should not end in a slash, or the request
                // gets a double slash. Any exception is reported as ConnectionError.
                return CallHome.HttpPostForTestConn(url + "/test");
            }
            catch
            {
                return ConnectionReturn.ConnectionError;
            }
        }

        /// <summary>
        /// Use this function to mark the start of a new session when you have set MultiSession to true in the constructor.
        /// </summary>
        public static void SessionStart(string sessionID)
        {
            if(tbc != null && tbc.MultiSessionEnabled == false)
            {
                FileHandler.LogError("App.SessionStart was called but MultiSessionEnabled was set to false. This function is only available for applications supporting multiple sessions.");
                return;
            }

            try
            {
                using (Mutex mutex = new Mutex(false, "Global\\VeltefenStartMutex" + HashedFilePath))
                {
                    App.SetAccessControl(mutex);
                    mutex.WaitOne();
                    mutex.ReleaseMutex();
                }

                if (NewRegSucceeded == true)
                {
                    if (config != null)
                    {                        
                        // Assigning through the indexer replaces any earlier entry with the same
                        // ID, so restarting a session resets its start time and sequence without
                        // an error.
                        sessionsInfoDic[sessionID] = new SessionInfo(DateTime.UtcNow, config.SEQ);

                        ThreadPool.QueueUserWorkItem(new WaitCallback(FileHandler.LogEvent), new CustomEvent(String.Format("Session Start :> 0012 :> {0} ", sessionID)));
                    }
                    else
                    {
                        FileHandler.LogError("App.Start was not called resulting in Veltefen failing to initialize. Make sure App.start is called before any other function.");
                    }
                }
            }
            catch (Exception ex)
            {
                FileHandler.LogError("App.EventTrack", ex.Message);
            }
        }
     
        /// <summary>
        /// Function should be called when you want to finish the current session that you shared at SessionStart through the sessionID
        /// </summary>
        public static void SessionStop(string sessionID)
        {
            if (tbc != null && tbc.MultiSessionEnabled == false)
            {
                FileHandler.LogError("App.SessionStop was called but MultiSessionEnabled was set to false. This function is only available for applications supporting multiple sessions.");
                return;
            }

            try
            {              
                using (Mutex mutex = new Mutex(false, "Global\\VeltefenStartMutex" + HashedFilePath))
                {
                    App.SetAccessControl(mutex);
                    mutex.WaitOne();
                    mutex.ReleaseMutex();
                }

                if (NewRegSucceeded == true)
                {
                    if (config != null)
                    {
                        // The session ID is carried on the event so it is attributed to that
                        // session.
                        ThreadPool.QueueUserWorkItem(new WaitCallback(FileHandler.LogEvent), new CustomEvent("Session Stop :> 0013", sessionID));
                    }
                    else
                    {
                        FileHandler.LogError("App.Start was not called resulting in Veltefen failing to initialize. Make sure App.start is called before any other function.");
                    }
                }
            }
            catch (Exception ex)
            {
                FileHandler.LogError("App.EventTrack", ex.Message);
            }
        }        

        /// <summary>
        /// EventTrack will let the application track events. It is generally used to track features of the application and see what features are being used more often.
        /// </summary>
        /// <param name="customText">
        /// Argument can be passed with any custom string to be tracked with the event.
        /// </param>
        public static void EventTrack(string group, string customText, double? customValue)
        {
            EventTrackInfo eti = new EventTrackInfo();
            eti.CustomText = customText;
            eti.CustomValue = customValue;
            eti.Group = group;

            // Returns at once. All checks, the mutex wait and the logging run on the thread pool,
            // so errors only reach the debug log.
            ThreadPool.QueueUserWorkItem(new WaitCallback(EventTrack), eti);
        }

        static void EventTrack(object parameters)
        {
            try
            {
                EventTrackInfo eti = (EventTrackInfo)parameters;
                String group = eti.Group;
                String customText = eti.CustomText;
                double? customValue = eti.CustomValue;

                // Without a session ID, this overload refuses to run when multi-session is on.
                // EventTrackWithSession applies the opposite rule.
                if (tbc.MultiSessionEnabled == true)
                {
                    FileHandler.LogError("App.EventTrack", "sessionID needs to be passed since multiSessionEnabled has been set to true.");
                    return;
                }

                try
                {
                    using (Mutex mutex = new Mutex(false, "Global\\VeltefenStartMutex" + HashedFilePath))
                    {
                        App.SetAccessControl(mutex);
                        mutex.WaitOne();
                        mutex.ReleaseMutex();
                    }
                    if (NewRegSucceeded == true)
                    {
                        if (config != null)
                        {
                            if (config.MTime < DateTimeUtilities.CurrentUnixMs())
                            {
                                // When FTFlag is not 1, no feature is recorded or logged, but the
                                // call-home check is still queued.
                                if (config.FTFlag == 1)
                                {
                                    // '|' is replaced in both parts first, so the only '|' left is
                                    // the group separator added below.
                                    customText = customText.Replace('|', '_');
                                    group = group.Replace('|', '_');

                                    if (!String.IsNullOrEmpty(group))
                                    {
                                        customText = group + "|" + customText;

                                        // 41 allows the '|' separator on top of the 40-character
                                        // limit used without a group. For example, group "Menu"
                                        // plus a 40-character text is 45 characters and is cut to
                                        // 41.
                                        if (customText.Length > 41)
                                        {
                                            customText = customText.Substring(0, 41);
                                        }
                                    }
                                    else
                                    {
                                        if (customText.Length > 40)
                                        {
                                            customText = customText.Substring(0, 40);
                                        }
                                    }

                                    // Escaping happens after truncation, so each backslash or '>'
                                    // adds one character and the stored text can exceed 41.
                                    customText = customText.Replace(';', '_');
                                    customText = customText.Replace("\n", "  ");
                                    customText = customText.Replace("\\", "\\\\");
                                    customText = customText.Replace(">", "\\>");
                                    
                                    bool found = false;
                                    // FeatureList is shared by every queued EventTrack work item.
                                    // The lookup and the add must happen under the same lock, or
                                    // two threads could both miss a name and add it twice.
                                    lock (FTListLocker)
                                    {
                                        foreach (Feature feature in config.FeatureList)
                                        {
                                            // Matching ignores case and surrounding spaces, so
                                            // "Save" and " save " count as the same feature.
                                            if (feature.FeatureName.ToLower().Trim().Equals(customText.ToLower().Trim()))
                                            {
                                                found = true;
                                                break;
                                            }
                                        }

                                        // New features are added as not whitelisted. The config is
                                        // only saved when the list actually grows.
                                        if (!found)
                                        {
                                            config.FeatureList.Add(new Feature(customText, false));
                                            Configuration.SaveConfig(config);
                                        }
                                    }

                                        // An event is only logged for names in the whitelist.
                                        // Other names are only recorded in the feature list.
                                        if (config.FeatureWhitelist.Contains(customText))
                                        {
                                            if (customValue == null)
                                            {
                                                ThreadPool.QueueUserWorkItem(new WaitCallback(FileHandler.LogEvent), new CustomEvent(String.Format("App Event Track :> 0010 :> {0} ", customText)));
                                            }
                                            else
                                            {
                                                ThreadPool.QueueUserWorkItem(new WaitCallback(FileHandler.LogEvent), new CustomEvent(String.Format("App Event Track :> 0014 :> {0} :> {1} ", customText, customValue)));
                                            }

                                        }
                                    
                                }

                                // Queued whether or not an event was logged.
                                ThreadPool.QueueUserWorkItem(new WaitCallback(Configuration.CheckCallHomeThresholdExceeded));
                            }
                        }
                        else
                        {
                            FileHandler.LogError("App.Start was not called resulting in Veltefen failing to initialize. Make sure App.start is called before any other function.");
                        }
                    }
                }
                catch (Exception ex)
                {
                    FileHandler.LogError("App.EventTrack", ex.Message);
                }
            }
            catch (Exception)
            {
                // Only failures outside the inner try reach here, such as a wrong parameter type
                // or a null tbc.
                FileHandler.LogError("App.EventTrack", "Error Parsing Eti Object");
            }
        }

        public static void EventTrack(string customText, double? customValue, string sessionID)
        {
            EventTrack(String.Empty, customText, customValue, sessionID);
        }

        public static void EventTrack(string customText, double? customValue)
        {
            // An empty group means no prefix, so the 40-character limit applies.
            EventTrack(String.Empty, customText, customValue);
        }

        static void EventTrackWithSession(object parameters)
        {
            try
            {
                EventTrackInfo eti = (EventTrackInfo)parameters;
                String group = eti.Group;
                String customText = eti.CustomText;
                double? customValue = eti.CustomValue;
                String sessionID = eti.SessionID;

                if (tbc.MultiSessionEnabled == false)
                {
                    FileHandler.LogError("App.EventTrack", "sessionID can only be passed if multiSessionEnabled has been set to true.");
                    return;
                }

                try
                {
                    using (Mutex mutex = new Mutex(false, "Global\\VeltefenStartMutex" + HashedFilePath))
                    {
                        App.SetAccessControl(mutex);
                        mutex.WaitOne();
                        mutex.ReleaseMutex();
                    }

                    if (NewRegSucceeded == true)
                    {
                        if (config != null)
                        {
                            if (config.MTime < DateTimeUtilities.CurrentUnixMs())
                            {
                                if (config.FTFlag == 1)
                                {
                                    // Same shaping rules as the overload without a session. Keep
                                    // both in step when editing.
                                    customText = customText.Replace('|', '_');
                                    group = group.Replace('|', '_');

                                    if (!String.IsNullOrEmpty(group))
                                    {
                                        customText = group + "|" + customText;

                                        if (customText.Length > 41)
                                        {
                                            customText = customText.Substring(0, 41);
                                        }
                                    }
                                    else
                                    {
                                        if (customText.Length > 40)
                                        {
                                            customText = customText.Substring(0, 40);
                                        }
                                    }

                                    customText = customText.Replace(';', '_');
                                    customText = customText.Replace("\n", "  ");
                                    customText = customText.Replace("\\", "\\\\");
                                    customText = customText.Replace(">", "\\>");

                                    lock (FTListLocker)
                                    {
                                        bool found = false;
                                        foreach (Feature feature in config.FeatureList)
                                        {
                                            if (feature.FeatureName.ToLower().Trim().Equals(customText.ToLower().Trim()))
                                            {
                                                found = true;
                                                break;
                                            }
                                        }

                                        if (!found)
                                        {
                                            config.FeatureList.Add(new Feature(customText, false));
                                            Configuration.SaveConfig(config);
                                        }
                                    }

                                    if (config.FeatureWhitelist.Contains(customText))
                                    {
                                        if (customValue == null)
                                        {
                                            ThreadPool.QueueUserWorkItem(new WaitCallback(FileHandler.LogEvent), new CustomEvent(String.Format("App Event Track :> 0010 :> {0}   ", customText), sessionID));
                                        }
                                        else
                                        {
                                            ThreadPool.QueueUserWorkItem(new WaitCallback(FileHandler.LogEvent), new CustomEvent(String.Format("App Event Track :> 0014 :> {0} :> {1} ", customText, customValue), sessionID));
                                        }
 
                                    }
                                }

                                ThreadPool.QueueUserWorkItem(new WaitCallback(Configuration.CheckCallHomeThresholdExceeded));
                            }
                        }
                        else
                        {
                            FileHandler.LogError("App.Start was not called resulting in Veltefen failing to initialize. Make sure App.start is called before any other function.");
                        }
                    }
                }
                catch (Exception ex)
                {
                    FileHandler.LogError("App.EventTrack", ex.Message);
                }
            }
            catch (Exception)
            {
                FileHandler.LogError("App.EventTrack", "Error Parsing Eti Object");
            }
        }

        public static void EventTrack(string group, string customText, double? customValue, string sessionID)
        {
            EventTrackInfo eti = new EventTrackInfo();
            eti.CustomText = customText;
            eti.CustomValue = customValue;
            eti.Group = group;
            eti.SessionID = sessionID;
            // The work item runs EventTrackWithSession, which rejects the call unless
            // multi-session is enabled.
            ThreadPool.QueueUserWorkItem(new WaitCallback(EventTrackWithSession), eti);            
        }    
    }
}
