using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Security;
using Veltefen.Cryptography;
using Veltefen.Tracker.SystemInfo;
using Veltefen.Tracker.Transmit;

namespace Veltefen.Tracker.Config
{
    /// <summary>
    /// The engine behind App: keeps tbconfig.xml, registers the client with the call-home server
    /// and spaces the server calls by the config's thresholds (sync, version and message checks in
    /// minutes, key checks in seconds, system information in hours).
    /// </summary>
    static class Configuration
    {
        static string ConfigPath
        {
            get { return App.tbc.FilePath.Equals(String.Empty) ? "tbconfig.xml" : App.tbc.FilePath + "tbconfig.xml"; }
        }

        /// <summary>
        /// Loads tbconfig.xml, or creates a config, a key pair and a registration when there is none,
        /// then opens the application's session. Holds the start mutex throughout, so the App calls
        /// that wait on it see the finished config.
        /// </summary>
        internal static void LoadConfig(object tbcObject)
        {
            TBConfig tbc = (TBConfig)tbcObject;
            using (Mutex mutex = new Mutex(false, "Global\\VeltefenStartMutex" + App.HashedFilePath))
            {
                App.SetAccessControl(mutex);
                mutex.WaitOne();
                try
                {
                    App.productID = tbc.ProductID;
                    App.NewRegSucceeded = true;
                    ConfigurationObj loaded = null;
                    if (File.Exists(ConfigPath))
                        loaded = (ConfigurationObj)Common.DeserializeObject(typeof(ConfigurationObj), ConfigPath);

                    if (loaded == null || String.IsNullOrEmpty(loaded.ClientID))
                    {
                        App.config = CreateConfig(tbc);
                        ApplyProxy();
                        SysInfoObj sysInfo = SysInfo.GetSystemInformationForNewReg();
                        CreateKeyPair();
                        SaveConfig(App.config);
                        CallHome.RegisterNew(sysInfo);
                        // A refused registration has cleared the config and set the start status.
                        if (App.config == null)
                            return;
                    }
                    else
                    {
                        App.config = loaded;
                        App.config.SessionID = "App_" + DateTimeUtilities.CurrentUnixMs();
                        ApplyProxy();
                        UpdateConfig(tbc);
                    }

                    App.appSessionInfo = new SessionInfo(DateTime.UtcNow, App.config.SEQ);
                    App.sessionsInfoDic = new Dictionary<string, SessionInfo>();
                    App.isConfigLoaded = true;
                    App.startStatus = StartStatusEnum.OK;
                    FileHandler.LogEvent("App Start :> 0001", null);
                    if (!tbc.MultiSessionEnabled)
                        FileHandler.LogEvent("Session Start :> 0012", null);
                }
                catch (Exception ex)
                {
                    App.startStatus = StartStatusEnum.GenericError;
                    FileHandler.LogError("LoadConfig", ex.Message);
                }
                finally
                {
                    mutex.ReleaseMutex();
                }
            }
            ThreadPool.QueueUserWorkItem(new WaitCallback(CheckCallHomeThresholdExceeded));
        }

        /// <summary>
        /// A new config from the program's settings; the server address is TBConfig's url when one
        /// is given.
        /// </summary>
        internal static ConfigurationObj CreateConfig(TBConfig tbc)
        {
            ConfigurationObj cfg = new ConfigurationObj();
            if (!String.IsNullOrEmpty(tbc.URL))
                cfg.CallHomeUrl = tbc.URL;
            cfg.SessionID = "App_" + DateTimeUtilities.CurrentUnixMs();
            cfg.FingerPrint = Common.HashSHA256(Environment.MachineName + Environment.UserName + AppDomain.CurrentDomain.BaseDirectory);
            ConfigurationObj current = App.config;
            App.config = cfg;
            UpdateConfig(tbc);
            App.config = current;
            cfg.ProductInfoSectionChange = 1;
            return cfg;
        }

        /// <summary>
        /// Copies the program's settings into the config. Changed product facts or key flags mark
        /// their section for the next sync; a changed privacy mode acts as App.SetPrivacyMode does.
        /// </summary>
        internal static void UpdateConfig(TBConfig tbc)
        {
            ConfigurationObj cfg = App.config;
            if (cfg == null || tbc == null)
                return;

            if (cfg.ProdVer != tbc.ProductVersion || cfg.ProdBuildNum != tbc.ProductBuildNumber
                || cfg.ProdEdition != tbc.ProductEdition || cfg.ProductLanguage != tbc.ProductLanguage)
                cfg.ProductInfoSectionChange = 1;
            cfg.ProdVer = tbc.ProductVersion;
            cfg.ProdBuildNum = tbc.ProductBuildNumber;
            cfg.ProdEdition = tbc.ProductEdition;
            cfg.ProductLanguage = tbc.ProductLanguage;
            cfg.SDKBuiltFor = tbc.SDKBuiltFor;
            cfg.BuildKey = tbc.BuildKey;

            if ((tbc.KeyType.HasValue && cfg.TypeOfKey != tbc.KeyType.Value)
                || (tbc.KeyExpired.HasValue && cfg.KeyExpired != tbc.KeyExpired.Value)
                || (tbc.KeyActiviated.HasValue && cfg.KeyActiviated != tbc.KeyActiviated.Value)
                || (tbc.KeyBlacklisted.HasValue && cfg.KeyBlacklisted != tbc.KeyBlacklisted.Value)
                || (tbc.KeyWhitelisted.HasValue && cfg.KeyWhitelisted != tbc.KeyWhitelisted.Value))
                cfg.LicenseInfoSectionChange = 1;
            cfg.TypeOfKey = tbc.KeyType ?? cfg.TypeOfKey;
            cfg.KeyExpired = tbc.KeyExpired ?? cfg.KeyExpired;
            cfg.KeyActiviated = tbc.KeyActiviated ?? cfg.KeyActiviated;
            cfg.KeyBlacklisted = tbc.KeyBlacklisted ?? cfg.KeyBlacklisted;
            cfg.KeyWhitelisted = tbc.KeyWhitelisted ?? cfg.KeyWhitelisted;

            if (cfg.PrivacyMode != tbc.PrivacyMode)
            {
                cfg.PrivacyMode = tbc.PrivacyMode;
                if (tbc.PrivacyMode != TBPrivacyMode.Off)
                    FileHandler.DeleteLogFile();
                SysInfo.UpdateSysInfoOnPrivacyModeChange(tbc.PrivacyMode != TBPrivacyMode.High);
            }
            SaveConfig(cfg);
        }

        /// <summary>
        /// Points the requests at the proxy of App.SetProxy, or at the one saved in the config.
        /// </summary>
        internal static void ApplyProxy()
        {
            ConfigurationObj cfg = App.config;
            if (cfg == null)
                return;
            if (cfg.Proxy == null || !String.IsNullOrEmpty(App.appProxy.Address))
                cfg.Proxy = App.appProxy;
            cfg.wProxy = null;
            if (!String.IsNullOrEmpty(cfg.Proxy.Address))
            {
                cfg.wProxy = new WebProxy(cfg.Proxy.Address);
                if (!String.IsNullOrEmpty(cfg.Proxy.Username))
                    cfg.wProxy.Credentials = new NetworkCredential(cfg.Proxy.Username, cfg.Proxy.Password);
            }
        }

        /// <summary>
        /// Writes the config to tbconfig.xml under the config mutex.
        /// </summary>
        internal static void SaveConfig(ConfigurationObj cfg)
        {
            if (cfg == null)
                return;
            lock (App.FTListLocker)
            {
                using (Mutex mutex = new Mutex(false, "Global\\VeltefenConfigMutex" + App.HashedFilePath))
                {
                    App.SetAccessControl(mutex);
                    mutex.WaitOne();
                    try
                    {
                        Common.SerializeObject(cfg, typeof(ConfigurationObj), ConfigPath);
                    }
                    finally
                    {
                        mutex.ReleaseMutex();
                    }
                }
            }
        }

        /// <summary>
        /// A new 1024-bit RSA key pair for the client: the private parts sign requests, and the
        /// public modulus (CleanPUK) goes to the server at registration.
        /// </summary>
        internal static void CreateKeyPair()
        {
            RsaKeyPairGenerator generator = new RsaKeyPairGenerator();
            generator.Init(new Org.BouncyCastle.Crypto.Parameters.RsaKeyGenerationParameters(Org.BouncyCastle.Math.BigInteger.ValueOf(65537), new SecureRandom(), 1024, 25));
            Org.BouncyCastle.Crypto.Parameters.RsaPrivateCrtKeyParameters key = (Org.BouncyCastle.Crypto.Parameters.RsaPrivateCrtKeyParameters)generator.GenerateKeyPair().Private;
            ConfigurationObj cfg = App.config;
            cfg.PRKModulus = Convert.ToBase64String(key.Modulus.ToByteArrayUnsigned());
            cfg.PRKExponent = Convert.ToBase64String(key.Exponent.ToByteArrayUnsigned());
            cfg.PRKp = Convert.ToBase64String(key.P.ToByteArrayUnsigned());
            cfg.PRKq = Convert.ToBase64String(key.Q.ToByteArrayUnsigned());
            cfg.PRKdP = Convert.ToBase64String(key.DP.ToByteArrayUnsigned());
            cfg.PRKdQ = Convert.ToBase64String(key.DQ.ToByteArrayUnsigned());
            cfg.PRKqInv = Convert.ToBase64String(key.QInv.ToByteArrayUnsigned());
            cfg.CleanPUK = cfg.PRKModulus;
            cfg.PUK = "<RSAKeyValue><Modulus>" + cfg.CleanPUK + "</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
        }

        internal static void UpdateLastCallHome()
        {
            if (App.config == null)
                return;
            App.config.LastSync = DateTime.Now;
            SaveConfig(App.config);
        }

        /// <summary>
        /// Syncs once the sync threshold has passed or the log is full, under the sync mutex, and
        /// sends fresh system information once its threshold has passed (never in High privacy).
        /// Nothing while the server has muted the client.
        /// </summary>
        internal static void CheckCallHomeThresholdExceeded(object state)
        {
            try
            {
                if (App.config == null || !App.NewRegSucceeded || App.config.MTime >= DateTimeUtilities.CurrentUnixMs())
                    return;
                using (Mutex mutex = new Mutex(false, "Global\\VeltefenSyncMutex" + App.HashedFilePath))
                {
                    App.SetAccessControl(mutex);
                    mutex.WaitOne();
                    try
                    {
                        ConfigurationObj cfg = App.config;
                        if (cfg == null)
                            return;
                        bool sysInfoDue = cfg.PrivacyMode != TBPrivacyMode.High
                            && (DateTime.Now - cfg.LastSystemInfoCheck).TotalHours >= cfg.SystemInfoCheckTimeThreshold;
                        if (sysInfoDue || cfg.LogFull || (DateTime.Now - cfg.LastSync).TotalMinutes >= cfg.SyncTimeThreshold)
                        {
                            SysInfoObj obj = sysInfoDue ? SysInfo.GetSystemInformationForNewReg() : null;
                            if (CallHome.Sync(obj, false))
                                UpdateLastCallHome();
                        }
                    }
                    finally
                    {
                        mutex.ReleaseMutex();
                    }
                }
            }
            catch (Exception ex)
            {
                FileHandler.LogError("CheckCallHomeThresholdExceeded", ex.Message);
            }
        }

        /// <summary>
        /// After a FLUSHALL re-registration, sends the system information just collected.
        /// </summary>
        internal static void CollectSysInfoAndSyncAfterFlush(object state)
        {
            try
            {
                if (CallHome.Sync(SysInfo.GetSystemInformationForNewReg(), false))
                    UpdateLastCallHome();
            }
            catch (Exception ex)
            {
                FileHandler.LogError("CollectSysInfoAndSyncAfterFlush", ex.Message);
            }
        }

        /// <summary>
        /// Asks the server for messages unless the last answered check is within
        /// MessageCheckTimeThreshold minutes; then 0.
        /// </summary>
        internal static int CheckMessageCheckExceeded(out string message, out MessageType messageType, MessageType acceptOnlyType)
        {
            message = "";
            messageType = MessageType.AllMessageType;
            ConfigurationObj cfg = App.config;
            if ((DateTime.Now - cfg.LastMessageCheck).TotalMinutes < cfg.MessageCheckTimeThreshold)
                return 0;
            bool success;
            int count = CallHome.MessageCheck(out message, out messageType, acceptOnlyType, out success);
            if (success)
            {
                cfg.LastMessageCheck = DateTime.Now;
                SaveConfig(cfg);
            }
            return count;
        }

        /// <summary>
        /// Asks the server for a newer version unless the last answered check is within
        /// VerCheckTimeThreshold minutes; then FunctionNotAvailable.
        /// </summary>
        internal static VersionCheckReturn CheckVersionCheckExceeded(out string internalNewVersion, out string userFriendlyNewVersion, out string downloadURL, out string changelogURL)
        {
            internalNewVersion = "";
            userFriendlyNewVersion = "";
            downloadURL = "";
            changelogURL = "";
            ConfigurationObj cfg = App.config;
            if ((DateTime.Now - cfg.LastVerCheck).TotalMinutes < cfg.VerCheckTimeThreshold)
                return VersionCheckReturn.FunctionNotAvailable;
            VersionCheckReturn status = CallHome.VersionCheck(out internalNewVersion, out userFriendlyNewVersion, out downloadURL, out changelogURL);
            if (status == VersionCheckReturn.NewerVersionAvailable || status == VersionCheckReturn.Already)
            {
                cfg.LastVerCheck = DateTime.Now;
                SaveConfig(cfg);
            }
            return status;
        }

        /// <summary>
        /// Sends the key for a check (or as a changed key) unless the last answered key call is
        /// within KeyCheckTimeThreshold seconds; then FunctionNotAvailable. An answer whose
        /// signature fails is a ResponseError.
        /// </summary>
        internal static TBLicenseInfo CheckKeyCheckExceeded(string key, bool keyChanged)
        {
            ConfigurationObj cfg = App.config;
            if ((DateTime.Now - cfg.LastKeyCheck).TotalSeconds < cfg.KeyCheckTimeThreshold)
            {
                TBLicenseInfo limited = new TBLicenseInfo();
                limited.Status = LicenseReturn.FunctionNotAvailable;
                return limited;
            }
            TBLicenseInfo info = keyChanged ? CallHome.KeyChange(key) : CallHome.KeyCheck(key);
            if (info.CallStatus == -1)
                info.Status = LicenseReturn.ResponseError;
            if (info.CallStatus == 1)
            {
                cfg.LastKeyCheck = DateTime.Now;
                SaveConfig(cfg);
            }
            return info;
        }
    }
}
