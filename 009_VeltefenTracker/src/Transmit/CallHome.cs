using System.Net;

namespace Veltefen.Tracker.Transmit
{
    using System;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using Veltefen;
    using Veltefen.Tracker.Config;
    using Veltefen.Tracker.SystemInfo;
    using System.Text.RegularExpressions;
    /// <summary>
    /// Class that handles callhomes
    /// </summary>
    class CallHome
    {
        #region internal variables -- waitCount

        /// <summary>
        /// Number of retries made while waiting for the configuration to be loaded.
        /// </summary>
        private static int waitCount = 0;

        #endregion internal variables


        #region public static methods

        /// <summary>
        /// Primary callhome to the backend server.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="isClosing">specifies whether TB is closing. If it is, then no instructions are read and accepted.</param>
        /// <returns></returns>
        public static bool Sync(SysInfoObj obj, bool isClosing)
        {
            try
            {
                Cookie sessionCookie = null;
                string resp = DoCallHome(App.config.CallHomeUrl, "sync", FormExtraData(obj, isClosing, true), out sessionCookie);
                bool trustChain = (DateTime.Now - App.config.LastSync).Days >= 30;

                //verify mac
                bool verified = VerifyMac(resp);
                if (resp == null)
                    return false;
                if (resp.Equals("CONNERROR")) //connection error
                    return false;

                else if (verified || trustChain)
                {
                    if (resp.StartsWith("FLUSHALL")) //overwrite all settings, continue with log file
                    {
                        if (!isClosing)
                        {
                            FileHandler.DeleteLogFile();
                            FileHandler.DeleteConfigandSysInfo();
                            App.config = Configuration.CreateConfig(App.tbc);
                            SysInfoObj newObj = SysInfo.GetSystemInformationForNewReg();

                            //create keys before saving config
                            Configuration.CreateKeyPair();
                            Configuration.SaveConfig(App.config);

                            //re-register with server
                            RegisterNew(newObj);

                            //start a new sync thread to send up the sysinfo that we just collected
                            if (App.config != null)
                                System.Threading.ThreadPool.QueueUserWorkItem(Configuration.CollectSysInfoAndSyncAfterFlush);
                        }
                        else
                            return false;
                    }
                    else
                    {
                        App.config.LicenseInfoSectionChange = 0;
                        App.config.ProductInfoSectionChange = 0;
                        //Mode = standard
                        if (App.config.PrivacyMode == TBPrivacyMode.Off)
                        {
                            bool secondPartStop = false;
                            string httpString = ParseSyncResponse(resp, out secondPartStop, verified);
                            if (!secondPartStop)
                            {
                                if (verified && sessionCookie != null)
                                {
                                    // The log mutex is held from the upload until the log is emptied,
                                    // so no event is written in between and lost.
                                    using (System.Threading.Mutex Umutex = new System.Threading.Mutex(false, "Global\\VeltefenLogMutex" + App.HashedFilePath))
                                    {
                                        App.SetAccessControl(Umutex);
                                        Umutex.WaitOne();
                                        try
                                        {
                                            string secondResp = DoSecondRequest(httpString, sessionCookie);
                                            string logfilepath;
                                            if (App.tbc.FilePath.Equals(String.Empty))
                                                logfilepath = "tblog.log";
                                            else
                                                logfilepath = App.tbc.FilePath + "tblog.log";
                                            if (secondResp.Trim().ToLower().Equals("accepted"))
                                                FileHandler.CreateLogFile(logfilepath);
                                        }
                                        finally
                                        {
                                            Umutex.ReleaseMutex();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            catch (Exception e)
            {
                FileHandler.LogError("Sync", e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Initial callhome to get clientid, and generate and transmit the public key.
        /// </summary>
        /// <param name="obj"></param>
        public static void RegisterNew(SysInfoObj obj)
        {
            try
            {
                string resp = DoCallHome(App.config.CallHomeUrl, "newreg", FormExtraData(obj, false, false));
                if (resp.Equals("CONNERROR") || resp.Equals("ServerError") || resp.Equals("AuthFail") || resp.Equals("ResponseError"))
                {
                    App.NewRegSucceeded = false;
                    App.config = null;
                    App.isConfigLoaded = false;
                    FileHandler.DeleteConfigandSysInfo();
                    if (resp.Equals("CONNERROR"))
                    {
                        App.startStatus = StartStatusEnum.ConnectionError;
                    }
                    else if (resp.Equals("ServerError"))
                    {
                        App.startStatus = StartStatusEnum.ServerError;
                    }
                    else if (resp.Equals("AuthFail"))
                    {
                        App.startStatus = StartStatusEnum.AuthenticationFailure;
                    }
                    else
                    {
                        App.startStatus = StartStatusEnum.ResponseError;
                    }
                    return;
                }

                App.config.LicenseInfoSectionChange = 0;
                App.config.ProductInfoSectionChange = 0;
                SaveConfigResponse(resp);
            }
            catch (Exception e)
            {
                FileHandler.LogError("RegisterNew", e.Message);
            }

        }

        /// <summary>
        /// Handle sending new license key to backend and parsing response.
        /// </summary>
        /// <param name="key"></param>
        /// <returns>TBLicenseInfo object with details on license key just entered.</returns>
        public static TBLicenseInfo KeyChange(string key)
        {
            string resp = DoCallHome(App.config.CallHomeUrl, "keychange", CallHome.EncryptKeyForReqData(key));
            TBLicenseInfo licenseObj = new TBLicenseInfo();
            if (resp.Equals("CONNERROR"))
            {

                licenseObj.CallStatus = -2;
                licenseObj.Status = LicenseReturn.ConnectionError;
                return licenseObj;
            }

            else if (resp.Equals("AuthFail"))
            {
                licenseObj.CallStatus = -3;
                licenseObj.Status = LicenseReturn.AuthenticationFailure;
                return licenseObj;
            }

            else if (resp.Equals("ServerError"))
            {
                licenseObj.CallStatus = -4;
                licenseObj.Status = LicenseReturn.ServerError;
                return licenseObj;
            }

            else if (resp.Equals("ResponseError"))
            {
                licenseObj.CallStatus = -5;
                licenseObj.Status = LicenseReturn.ResponseError;
                return licenseObj;
            }

            else
            {
                bool verified = VerifyMac(resp);
                if (verified)
                {

                    try
                    {
                        licenseObj = ParseKeyResponse(resp);
                        licenseObj.Status = LicenseReturn.OK;
                        licenseObj.CallStatus = 1;
                        return licenseObj;

                    }
                    catch (Exception e)
                    {
                        FileHandler.LogError("KeyChange", e.Message);
                        licenseObj.CallStatus = -1;
                        return licenseObj;
                    }

                }
                else
                {
                    licenseObj.CallStatus = -1;
                    return licenseObj;
                }

            }

        }

        /// <summary>
        /// Used by trial users to type in and check keys.
        /// </summary>
        /// <param name="key"></param>
        /// <returns>TBLicenseInfo object with details on license key just entered.</returns>
        public static TBLicenseInfo KeyCheck(string key)
        {
            TBLicenseInfo licenseObj = new TBLicenseInfo();
            string resp = DoCallHome(App.config.CallHomeUrl, "keycheck", CallHome.EncryptKeyForReqData(key));
            if (resp.Equals("CONNERROR"))
            {
                licenseObj.CallStatus = -2;
                licenseObj.Status = LicenseReturn.ConnectionError;
                return licenseObj;
            }
            else if (resp.Equals("AuthFail"))
            {
                licenseObj.CallStatus = -3;
                licenseObj.Status = LicenseReturn.AuthenticationFailure;
                return licenseObj;
            }
            else if (resp.Equals("ServerError"))
            {
                licenseObj.CallStatus = -4;
                licenseObj.Status = LicenseReturn.ServerError;
                return licenseObj;
            }
            else if (resp.Equals("ResponseError"))
            {
                licenseObj.CallStatus = -5;
                licenseObj.Status = LicenseReturn.ResponseError;
                return licenseObj;
            }

            else
            {
                bool verified = VerifyMac(resp);
                if (verified)
                {
                    try
                    {
                        licenseObj = CallHome.ParseKeyResponse(resp);
                        licenseObj.CallStatus = 1;
                        licenseObj.Status = LicenseReturn.OK;
                        return licenseObj;
                    }
                    catch (Exception e)
                    {
                        FileHandler.LogError("KeyCheck", e.Message);
                        licenseObj.CallStatus = -1;
                        return licenseObj;
                    }
                }
                else
                {
                    licenseObj.CallStatus = -1;
                    return licenseObj;
                }
            }
        }

        /// <summary>
        /// Send a request to check if a new skin version is available
        /// </summary>
        /// <param name="internalNewVersion">returned: name of new skin version</param>
        /// <param name="userFriendlyNewVersion">returned: pretty name of new skin version (e.g. 7.0a)</param>
        /// <param name="downloadURL">returned: url of download</param>
        /// <param name="changelogURL">returned: url where the changelog can be viewed</param>
        /// <returns>VersionCheckReturn value that indicates whether new skin is available or not.</returns>
        public static VersionCheckReturn VersionCheck(out String internalNewVersion, out String userFriendlyNewVersion, out String downloadURL, out String changelogURL)
        {
            internalNewVersion = "";
            userFriendlyNewVersion = "";
            downloadURL = "";
            changelogURL = "";

            try
            {

                string resp = DoCallHome(App.config.CallHomeUrl, "vercheck", CallHome.FormExtraDataVerCheck());
                if (resp.Equals("CONNERROR"))
                {
                    return VersionCheckReturn.ConnectionError;
                }

                else if (resp.Equals("AuthFail"))
                {
                    return VersionCheckReturn.AuthenticationFailure;
                }

                else if (resp.Equals("ServerError"))
                {
                    return VersionCheckReturn.ServerError;
                }

                else if (resp.Equals("ResponseError"))
                {
                    return VersionCheckReturn.ResponseError;
                }
                else
                {
                    bool verified = VerifyMac(resp);
                    if (verified)
                    {
                        string[] returnedVals = System.Text.RegularExpressions.Regex.Split(resp, "\n");

                        VersionCheckReturn Status = (VersionCheckReturn)Convert.ToInt16(returnedVals[0]);
                        if (Status.Equals(VersionCheckReturn.NewerVersionAvailable))
                        {
                            internalNewVersion = returnedVals[1];
                            userFriendlyNewVersion = returnedVals[2];
                            downloadURL = returnedVals[3];
                            changelogURL = returnedVals[4];

                        }
                        return Status;
                    }

                }
            }
            catch (Exception e)
            {
                FileHandler.LogError("App.Stop", e.Message);
            }
            return VersionCheckReturn.FunctionNotAvailable;
        }

        /// <summary>
        /// Get messages from the backend.
        /// </summary>
        /// <param name="message">returned message from server</param>
        /// <param name="returnedType">type of message returned. could be skindisable or surveypopup.</param>
        /// <param name="acceptOnlyType"></param>
        /// <returns>int to indicate status of call. Value of 0 implies to display announcement</returns>
        /// <param name="success">bool to indicate that no error occurred in the call itself.</param>
        public static int MessageCheck(out String message, out MessageType returnedType, MessageType acceptOnlyType, out bool success)
        {
            success = true;
            message = "";
            returnedType = MessageType.AllMessageType;
            try
            {

                string resp = DoCallHome(App.config.CallHomeUrl, "msgcheck", Convert.ToInt16(acceptOnlyType).ToString());
                if (resp.Equals("CONNERROR"))
                {
                    success = false;
                    return -2;
                }

                else if (resp.Equals("AuthFail"))
                {
                    success = false;
                    return -3;
                }

                else if (resp.Equals("ServerError"))
                {
                    success = false;
                    return -4;
                }

                else if (resp.Equals("ResponseError"))
                {
                    success = false;
                    return -5;
                }
                else
                {
                    bool verified = VerifyMac(resp);
                    if (verified)
                    {
                        int firstIndex = resp.IndexOf("\n");
                        int lastIndex = resp.LastIndexOf("\n");

                        string[] retString = new String[2];
                        retString[0] = resp.Substring(0, firstIndex);
                        retString[1] = resp.Substring(firstIndex + 1, lastIndex - firstIndex - 1);



                        int isAvailable = Convert.ToInt32(retString[0]);
                        if (isAvailable > 0)
                        {
                            message = retString[1];

                            String[] typeMessage = new String[2];
                            int semicolonIndex = message.IndexOf(':');
                            if (semicolonIndex > 0)
                            {
                                typeMessage[0] = message.Substring(0, semicolonIndex);
                                typeMessage[1] = message.Substring(semicolonIndex + 1);
                            }
                            returnedType = (MessageType)Convert.ToInt16(typeMessage[0]);
                            message = typeMessage[1];

                        }
                        return isAvailable;
                    }
                    else
                    {
                        success = false;
                    }
                }

            }
            catch (Exception e)
            {
                success = false;
                FileHandler.LogError("App.Stop", e.Message);
            }
            return 0;
        }

        /// <summary>
        /// Send the command for the server to remove all information recorded by TB.
        /// We will not be waiting for a response.
        /// </summary>
        public static void Uninstall()
        {
            DoCallHome(App.config.CallHomeUrl, "uninst", "");
        }

        #endregion public static methods


        #region private static methods

        /// <summary>
        /// Verify server's signature of response.
        /// </summary>
        /// <param name="response"></param>
        /// <returns>true if verified, false if not</returns>
        static bool VerifyMac(string response)
        {
            bool success = false;
            try
            {
                string dataString = response.Substring(0, response.LastIndexOf("\n"));
                string macString = response.Substring(response.LastIndexOf("\n") + 1);

                success = Veltefen.Cryptography.Common.VerifySignature(macString, dataString, App.config.SPUK);
            }
            catch
            {
                success = false;
            }

            return success;
        }

        /// Parse the response and return the required values from it.
        /// This function is for sync response only
        /// <param name="response">sync response from backend</param>
        /// <param name="stopSecondReq">it is boolean that indicates whether TB should use
        /// the part of the backend's response that asks for another POST request,
        /// this happens in quite a lot of cases, so we need to parse that current
        /// response to see whether we need to send that particular request or not.</param>
        /// <param name="verifiedMac">determines whether or not callhome contains valid mac
        /// (if not, then don't accept anything from callhome)</param>
        /// <returns>the first line of the response, used as the url of the second request</returns>
        static string ParseSyncResponse(string response, out bool stopSecondReq, bool verifiedMac)
        {
            bool syncedChain = false; //true if the first line of the response is "null"
            stopSecondReq = !verifiedMac;
            string conclusion = response.Substring(0, response.IndexOf("\n"));
            if (!conclusion.Equals("null"))
                response.Remove(0, response.IndexOf("\n"));
            else
                syncedChain = true;

            bool deleteLog = false;
            if (verifiedMac)
            {
                if (conclusion.StartsWith("PURGELOG") || conclusion.StartsWith("NOLOG"))
                {
                    deleteLog = true;
                    stopSecondReq = true;
                }
            }



            if (conclusion.StartsWith("FLUSHALL")) //Copy of register new
            {
                stopSecondReq = true;

                FileHandler.DeleteLogFile();
                FileHandler.DeleteConfigandSysInfo();
                App.config = Configuration.CreateConfig(App.tbc);
                SysInfoObj newObj = SysInfo.GetSystemInformationForNewReg();

                //create keys before saving config
                Configuration.CreateKeyPair();
                Configuration.SaveConfig(App.config);

                //re-register with server
                RegisterNew(newObj);

                //start a new sync thread to send up the sysinfo that we just collected
                if (App.config != null)
                    System.Threading.ThreadPool.QueueUserWorkItem(Configuration.CollectSysInfoAndSyncAfterFlush);
            }

            if (verifiedMac)
            {
                string[] responseParts = System.Text.RegularExpressions.Regex.Split(response, "\n\n");
                foreach (string part in responseParts)
                {
                    if (part.StartsWith("****CONFIG"))
                        ParseConfigResponse(part, out stopSecondReq, deleteLog);
                    else if (part.StartsWith("****REACHOUT"))
                        ParseReachOutResponse(part);
                }
                if (syncedChain)
                    stopSecondReq = true;
            }

            return conclusion;
        }


        /// <summary>
        /// Common method to parse config section of the response.
        /// </summary>
        /// <param name="configResponse"></param>
        /// <param name="stopSecondReq"></param>
        /// <param name="deleteLog"></param>
        /// <returns></returns>
        static void ParseConfigResponse(string configResponse, out bool stopSecondReq, bool deleteLog)
        {
            stopSecondReq = false;
            if (configResponse.Length > 0)
            {

                string[] configLines = System.Text.RegularExpressions.Regex.Split(configResponse, "\n");
                foreach (string line in configLines)
                {
                    string[] retString = new String[2];
                    int seprIndex = line.IndexOf(':');
                    if (seprIndex > 0)
                    {
                        retString[0] = line.Substring(0, seprIndex);
                        retString[1] = line.Substring(seprIndex + 1);

                        switch (retString[0].ToLower())
                        {
                            case "clientid":
                                App.config.ClientID = retString[1];
                                break;

                            case "serverkey":
                                App.config.SPUK = retString[1];
                                break;

                            case "synctimethreshold":
                                App.config.SyncTimeThreshold = Convert.ToInt32(retString[1]);
                                break;

                            case "versiontimethreshold":
                                App.config.VerCheckTimeThreshold = Convert.ToInt32(retString[1]);
                                break;

                            case "messagetimethreshold":
                                App.config.MessageCheckTimeThreshold = Convert.ToInt32(retString[1]);
                                break;

                            case "systemtimethreshold":
                                App.config.SystemInfoCheckTimeThreshold = Convert.ToInt32(retString[1]);
                                break;

                            case "keytimethreshold":
                                App.config.KeyCheckTimeThreshold = Convert.ToInt32(retString[1]);
                                break;

                            case "debugenabled":
                                App.config.DebugEnabled = Convert.ToInt32(retString[1]);
                                break;

                            case "ftflag":
                                App.config.FTFlag = Convert.ToInt16(retString[1]);
                                break;

                            case "filesizethreshold":
                                App.config.FileSizeThresholdKB = Convert.ToInt32(retString[1]);
                                break;

                            case "ftlist":
                                SaveFeatureList(retString[1]);
                                break;

                            case "ftwhitelist":
                                App.config.FeatureWhitelist.Clear();
                                String[] flist = retString[1].Split(';');
                                foreach (String feat in flist)
                                {
                                    App.config.FeatureWhitelist.Add(feat);
                                }
                                break;

                            case "logseq":
                                App.config.SEQ = Convert.ToInt32(retString[1]);
                                stopSecondReq = true;
                                if (deleteLog)
                                {
                                    String lfpath = "";
                                    if (App.tbc.FilePath.Equals(String.Empty))
                                        lfpath = "tblog.log";
                                    else
                                        lfpath = App.tbc.FilePath + "tblog.log";
                                    FileHandler.CreateLogFile(lfpath);
                                }
                                break;

                            case "callhomeurl":
                                App.config.CallHomeUrl = retString[1];
                                break;

                            case "mute":
                                long minutes = 0;
                                if (long.TryParse(retString[1], out minutes))
                                    App.config.MTime = Veltefen.Cryptography.DateTimeUtilities.CurrentUnixMs() + (minutes * 60 * 1000);
                                break;

                        }
                    }
                }
                Configuration.SaveConfig(App.config);
            }
        }

        /// <summary>
        /// Save the stream of responses to first phone call at register new time.
        /// obtain the clientid and store in private memory.
        /// </summary>
        /// <param name="resp">response from backend</param>
        static void SaveConfigResponse(string resp)
        {
            if (resp.Length > 0)
            {
                string mac = resp.Substring(resp.LastIndexOf("\n") + 1);
                mac = Veltefen.Cryptography.Common.DecodeBase64(mac);

                string[] lines = System.Text.RegularExpressions.Regex.Split(resp.Substring(0, resp.LastIndexOf("\n")), "\n");
                if (lines.Length > 0)
                {

                    foreach (string line in lines)
                    {
                        string[] retString = new String[2];
                        int seprIndex = line.IndexOf(':');
                        if (seprIndex > 0)
                        {
                            retString[0] = line.Substring(0, seprIndex);
                            retString[1] = line.Substring(seprIndex + 1);

                            switch (retString[0].ToLower())
                            {
                                case "clientid":
                                    App.config.ClientID = retString[1];
                                    break;

                                case "serverkey":
                                    App.config.SPUK = retString[1];
                                    break;

                                case "synctimethreshold":
                                    App.config.SyncTimeThreshold = Convert.ToInt32(retString[1]);
                                    break;

                                case "versiontimethreshold":
                                    App.config.VerCheckTimeThreshold = Convert.ToInt32(retString[1]);
                                    break;

                                case "messagetimethreshold":
                                    App.config.MessageCheckTimeThreshold = Convert.ToInt32(retString[1]);
                                    break;

                                case "systemtimethreshold":
                                    App.config.SystemInfoCheckTimeThreshold = Convert.ToInt32(retString[1]);
                                    break;

                                case "keytimethreshold":
                                    App.config.KeyCheckTimeThreshold = Convert.ToInt32(retString[1]);
                                    break;

                                case "debugenabled":
                                    App.config.DebugEnabled = Convert.ToInt32(retString[1]);
                                    break;

                                case "ftflag":
                                    App.config.FTFlag = Convert.ToInt16(retString[1]);
                                    break;

                                case "filesizethreshold":
                                    App.config.FileSizeThresholdKB = Convert.ToInt32(retString[1]);
                                    break;

                                case "ftlist":
                                    SaveFeatureList(retString[1]);
                                    break;

                                case "ftwhitelist":
                                    App.config.FeatureWhitelist.Clear();
                                    String[] flist = retString[1].Split(';');
                                    foreach (String feat in flist)
                                    {
                                        App.config.FeatureWhitelist.Add(feat);
                                    }
                                    break;

                                case "logseq":
                                    App.config.SEQ = Convert.ToInt32(retString[1]);
                                    break;

                                case "callhomeurl":
                                    App.config.CallHomeUrl = retString[1];
                                    break;

                                case "mute":
                                    long minutes = 0;
                                    if (long.TryParse(retString[1], out minutes))
                                        App.config.MTime = Veltefen.Cryptography.DateTimeUtilities.CurrentUnixMs() + (minutes * 60 * 1000);
                                    break;
                                    
                            }
                        }
                    }

                    Configuration.SaveConfig(App.config);

                }

            }
        }

        static String FormatResponse(string resp)
        {
            string mac = resp.Substring(resp.LastIndexOf("\n") + 1);
            mac = Veltefen.Cryptography.Common.DecodeBase64(mac);
            string[] lines = System.Text.RegularExpressions.Regex.Split(resp.Substring(0, resp.LastIndexOf("\n")), "\n");
            return "";
        }

        /// <summary>
        /// Handle reachout responses from backend.
        /// may show a reachout window on screen if required.
        /// </summary>
        /// <param name="configResponse"></param>
        static void ParseReachOutResponse(string configResponse)
        {
            string[] configLines = System.Text.RegularExpressions.Regex.Split(configResponse, "\n");
            string[] features = configLines[1].Split('|');

            if (features[0].Equals("2") && !ReachOut.WindowOpened)
            {
                var newWindowThread = new System.Threading.Thread(ReachOut.LoadReachOutWindow);
                newWindowThread.SetApartmentState(System.Threading.ApartmentState.STA);
                newWindowThread.Start(features);
            }
        }

        /// <summary>
        /// Save the received feature list into local config.
        /// </summary>
        /// <param name="features"></param>
        static void SaveFeatureList(string features)
        {
            lock (App.FTListLocker)
            {
                String[] featuresAvailab = features.Split(';');
                foreach (String feature in featuresAvailab)
                {
                    bool found = false;
                    foreach (Feature f in App.config.FeatureList)
                    {
                        if (f.FeatureName == feature)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                        App.config.FeatureList.Add(new Feature(feature, true));
                }
            }
        }

        /// <summary>
        /// Forms the reqdata string for version check requests.
        /// </summary>
        /// <returns>formatted string</returns>
        static String FormExtraDataVerCheck()
        {
            StringBuilder body = new StringBuilder();
            body.Append(String.Format("PRODVERSION:{0}\n", App.config.ProdVer));
            body.Append(String.Format("PRODBUILDNUM:{0}\n", App.config.ProdBuildNum));
            body.Append(String.Format("PRODEDITION:{0}\n", App.config.ProdEdition));
            body.Append(String.Format("PRODUCTLANGUAGE:{0}\n", App.config.ProductLanguage));
            return body.ToString();
        }

        /// <summary>
        /// Forms the reqdata string for callhomes.
        /// </summary>
        /// <param name="obj">SysInfoObj that contains system info string</param>
        /// <param name="isClosing">``</param>
        /// <param name="isSyncReq">``</param>
        /// <returns>string properly formatted for use as reqdata</returns>
        static String FormExtraData(SysInfoObj obj, bool isClosing, bool isSyncReq)
        {
            StringBuilder body = new StringBuilder();
            StringBuilder metadataIdentifiers = new StringBuilder();

            metadataIdentifiers.Append("*CONFIG#0");
            body.Append("****CONFIG\n");


            long logSeqNum = FileHandler.GetLogSeqNum();
            if (logSeqNum == -1)
                logSeqNum = App.config.SEQ;

            long[] logSessionCountTime = FileHandler.GetLogSessionCountAndTime();
            body.Append(String.Format("LOGSEQ:{0}\n", logSeqNum));
            body.Append(String.Format("PRIVACYMODE:{0}\n", Convert.ToInt16(App.config.PrivacyMode)));
            if (App.config.ProductInfoSectionChange > 0)
            {
                metadataIdentifiers.AppendFormat("*PRODINFO#{0}", body.ToString().Length);
                body.Append("****PRODINFO\n");
                body.Append(String.Format("PRODVERSION:{0}\n", App.config.ProdVer));
                body.Append(String.Format("PRODBUILDNUM:{0}\n", App.config.ProdBuildNum));
                body.Append(String.Format("PRODEDITION:{0}\n", App.config.ProdEdition));
                body.Append(String.Format("PRODUCTLANGUAGE:{0}\n", App.config.ProductLanguage));
                body.Append(String.Format("BUILDKEY:{0}\n", App.config.BuildKey));
            }
            if (isSyncReq)
            {
                metadataIdentifiers.AppendFormat("*LOGINFO#{0}", body.ToString().Length);
                body.Append("****LOGINFO\n");
                body.Append(String.Format("SESSIONS:{0}\n", logSessionCountTime[0]));
                body.Append(String.Format("RUNTIME:{0}\n", logSessionCountTime[1]));
            }

            if (App.config.LicenseInfoSectionChange > 0)
            {
                metadataIdentifiers.AppendFormat("*LICENSING#{0}", body.ToString().Length);
                body.Append("****LICENSING\n");
                body.Append(String.Format("KEYTYPE:{0}\n", Convert.ToInt16(App.config.TypeOfKey)));
                body.Append(String.Format("KEYEXPIRED:{0}\n", Convert.ToInt16(App.config.KeyExpired)));
                body.Append(String.Format("KEYACTIVATED:{0}\n", Convert.ToInt16(App.config.KeyActiviated)));
                body.Append(String.Format("KEYBLACKLISTED:{0}\n", Convert.ToInt16(App.config.KeyBlacklisted)));
                body.Append(String.Format("KEYWHITELISTED:{0}\n", Convert.ToInt16(App.config.KeyWhitelisted)));
            }
            if (obj != null)
            {
                metadataIdentifiers.AppendFormat("*SYSINFO#{0}", body.ToString().Length);
                body.Append("****SYSINFO\n");
                body.Append(String.Format("LIDPRESENT:{0}\n", obj.LidPresent));
                body.Append(String.Format("CPU:{0}\n", Common.FormatListToString(obj.CPU)));
                body.Append(String.Format("CPUARCHITECTURE:{0}\n", Convert.ToUInt16(obj.CPUArchitecture)));
                body.Append(String.Format("CURRENTCULTURE:{0}\n", obj.CurrentCulture));
                body.Append(String.Format("CURRENTUICULTURE:{0}\n", obj.CurrentUICulture));
                body.Append(String.Format("GPU:{0}\n", Common.FormatListToString(obj.GPU)));
                body.Append(String.Format("HASBATTERY:{0}\n", obj.HasBattery));
                body.Append(String.Format("MACADDRESS:{0}\n", Common.FormatListToString(obj.MACAddress)));
                body.Append(String.Format("OS:{0}\n", obj.OS));
                body.Append(String.Format("OSWORDLENGTH :{0}\n", obj.OsWordLength));
                body.Append(String.Format("PARTOFDOMAIN:{0}\n", obj.PartOfDomain));
                body.Append(String.Format("PROCESSORCOUNT:{0}\n", obj.ProcessorCount));
                body.Append(String.Format("CORECOUNT:{0}\n", obj.CoreCount));
                body.Append(String.Format("RAM:{0}\n", obj.RAM));
                body.Append(String.Format("SCREENCOUNT:{0}\n", obj.ScreenCount));
                body.Append(String.Format("SCREENRESOLUTION:{0}\n", obj.ScreenRes));
                body.Append(String.Format("CLRVERSION:{0}\n", Common.FormatListToString(obj.CLRVersion)));
                body.Append(String.Format("UTCOFFSET:{0}\n", obj.UTCOffset));
            }

            //send reachout window ID. If a reachout window is opened, or if it's TB closing, send 0.
            int showWindow = 0;
            if (ReachOut.WindowOpened || isClosing)
                showWindow = 0;
            else
                showWindow = 1;
            metadataIdentifiers.AppendFormat("*INSTRUCTIONS#{0}", body.ToString().Length);
            body.Append("****INSTRUCTIONS\n");
            body.Append(String.Format("SendReachOut:{0}", showWindow.ToString()));
            lock (App.FTListLocker)
            {
                var onlist = "";
                for (int i = 0; i < App.config.FeatureList.Count; i++)
                {
                    if (!App.config.FeatureList[i].Sent)
                    {
                        onlist += App.config.FeatureList[i].FeatureName + ";";
                        App.config.FeatureList[i].Sent = true;
                    }
                }
                if (onlist != String.Empty)
                {
                    onlist = onlist.Remove(onlist.Length - 1);
                    body.Append(String.Format("\nFTlist:{0}", onlist));
                }
            }

            Configuration.SaveConfig(App.config);
            string bodyStrings = String.Format("{0}\n{1}", metadataIdentifiers.ToString(), body.ToString());
            return bodyStrings;
        }

        /// <summary>
        /// Parse the reponse of the server after sending a new key.
        /// </summary>
        /// <param name="response">Server response</param>
        /// <returns>variable containing information about license key.</returns>
        private static TBLicenseInfo ParseKeyResponse(string response)
        {
            TBLicenseInfo licenseObj = new TBLicenseInfo();
            string[] responses = System.Text.RegularExpressions.Regex.Split(response, "\n");
            licenseObj.LicenseWhiteListed = Convert.ToInt32(responses[0]);
            licenseObj.LicenseExpired = Convert.ToInt32(responses[1]);
            licenseObj.LicenseBlacklisted = Convert.ToInt32(responses[2]);
            licenseObj.LicenseActivated = Convert.ToInt32(responses[3]);
            return licenseObj;
        }

        /// <summary>
        /// Currently not used. Minor legacy function for TB's response
        /// to connection tests.
        /// </summary>
        /// <param name="response"></param>
        /// <returns>message</returns>
        private static string ParseCheckResponse(string response)
        {
            string[] responses = System.Text.RegularExpressions.Regex.Split(response, "\n");
            return responses[0];
        }

        /// <summary>
        /// Used to encrypt license keys, otherwise we would need a
        /// public key bigger than 245 bytes
        /// </summary>
        /// <param name="key"></param>
        /// <returns>encrypted license key if successful; otherwise the original key.</returns>
        public static string EncryptKeyForReqData(string key)
        {
            key = Veltefen.Cryptography.Common.EncryptString(key, App.config.SPUK);
            return key;
        }
        #endregion private static methods

        #region private static Web RPC

        /// <summary>
        /// Form parameters for first POST request to server.
        /// </summary>
        /// <param name="rType"></param>
        /// <param name="extraData"></param>
        /// <returns></returns>
        static string DoCallHome(string uri, string rType, string extraData)
        {
            return CallHome.HttpPost(uri + "/req1", CallHome.BuildParams(rType, extraData));

        }
        /// <summary>
        /// Form parameters for first POST request to server.
        /// For sync requests, we use this function so that the phonehome response,
        /// which also contains the command to receive the log file,
        /// also comes with a session cookie, so that later when we send the POST request
        /// to give TB the file, the server remembers which file it is associated with.
        /// </summary>
        /// <param name="rType"></param>
        /// <param name="extraData"></param>
        /// <returns></returns>
        static string DoCallHome(string uri, string rType, string extraData, out Cookie cookie)
        {
            return CallHome.HttpPost(uri + "/req1", CallHome.BuildParams(rType, extraData), out cookie);
        }

        /// <summary>
        /// Build the body of the second POST request to the server and send it,
        /// since this post is not actually using the form-urlencoded header,
        /// but needs to contain binary file data.
        /// </summary>
        /// <param name="url"></param>
        /// <param name="cookie"></param>
        /// <returns>the server's response to the upload.</returns>
        static string DoSecondRequest(string url, Cookie cookie)
        {
            Stream FormDataStream = new MemoryStream();
            byte[] result = FileHandler.CompressFile();
            string extraString;

            string boundaryString = "----------ThIs_Is_tHe_bouNdaRY_$";

            string header = "--" + boundaryString + "\r\n" +
            "Content-Disposition: form-data; name=\"" + "auth" + "\"" +
            "\r\n\r\n" + Common.CreateSignature(result) + "\r\n";
            FormDataStream.Write(Encoding.UTF8.GetBytes(header), 0, header.Length);

            header = "--" + boundaryString + "\r\n" +
            "Content-Disposition: form-data; name=\"" + "logdata" + "\"; filename=\"" +
             "tblog.txt" + "\"\r\nContent-Type: " + "application/octet-stream" + "\r\n\r\n";
            FormDataStream.Write(Encoding.UTF8.GetBytes(header), 0, header.Length);

            FormDataStream.Write(result, 0, result.Length);
            extraString = "\r\n--" + boundaryString + "--\r\n";
            FormDataStream.Write(Encoding.UTF8.GetBytes(extraString), 0, extraString.Length);

            FormDataStream.Position = 0;
            byte[] dataBytes = new byte[FormDataStream.Length];
            FormDataStream.Read(dataBytes, 0, dataBytes.Length);
            FormDataStream.Close();

            return CallHome.HttpPostMultiPart(url, dataBytes, cookie);
        }
        /// <summary>
        /// Get encoded, id parameters for request.
        /// Also contains checksum of request.
        /// </summary>
        static string BuildParams(string rType, string extraData)
        {
            StringBuilder param = new StringBuilder();
            try
            {

                TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0);
                double timestamp = Math.Round(ts.TotalSeconds, 3);

                param.Append(String.Format("rtype={0}&", rType));
                param.Append(String.Format("productid={0}&", Uri.EscapeDataString(App.productID)));

                if (!rType.Equals("newreg") && !rType.Equals("testconn"))
                {
                    param.Append(String.Format("clientid={0}&",
                        Uri.EscapeDataString(App.config.ClientID)));
                }

                if (rType.Equals("newreg"))
                {
                    param.Append(String.Format("pubkey={0}&", Uri.EscapeDataString(App.config.CleanPUK)));

                }
                param.Append(String.Format("timestamp={0}&", Uri.EscapeDataString(timestamp.ToString())));

                if (App.config.FingerPrint != null)
                    param.Append(String.Format("fingerprint={0}&",
                        Uri.EscapeDataString(App.config.FingerPrint)));
                else
                    param.Append(String.Format("fingerprint={0}&", ""));

                param.Append(String.Format("sdkversion={0}&", Uri.EscapeDataString(App.config.SDKVersion)));

                param.Append(String.Format("reqdata={0}", Uri.EscapeDataString(extraData)));

                if (!rType.Equals("newreg") && !rType.Equals("testconn") && !App.config.ClientID.Equals(String.Empty))
                {
                    byte[] hashedString;
                    param.Append(String.Format("&mcode={0}&",
                        Uri.EscapeDataString(GenerateMCode(out hashedString, rType, timestamp.ToString(), extraData))));
                    param.Append(String.Format("pencode={0}",
                        Uri.EscapeDataString(GeneratePenCode(hashedString))));
                }
            }
            catch (Exception e)
            {
                FileHandler.LogError("BuildParams", e.Message);
            }
            return param.ToString();
        }

        /// <summary>
        /// Uses a httppost with url-encoded form to send a request.
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="parameters">the above method produces a properly encoded parameter strings</param>
        /// <returns></returns>
        public static string HttpPost(string uri, string parameters)
        {

            if (App.config != null)
            {
                CookieContainer requestContainer = new CookieContainer();
                HttpWebRequest getPHResp = (HttpWebRequest)WebRequest.Create(uri);
                getPHResp.CookieContainer = requestContainer;
                if (App.config.Proxy != null)
                {
                    if (!String.IsNullOrEmpty(App.config.Proxy.Address))
                    {
                        getPHResp.Proxy = App.config.wProxy;
                    }
                    else
                    {
                        getPHResp.Proxy = WebRequest.DefaultWebProxy;
                        getPHResp.Proxy.Credentials = CredentialCache.DefaultCredentials;
                        if (!String.IsNullOrEmpty(App.appProxy.Username) && !String.IsNullOrEmpty(App.appProxy.Password))
                            getPHResp.Proxy.Credentials = new NetworkCredential(App.appProxy.Username, App.appProxy.Password);
                    }
                }
                else
                {
                    getPHResp.Proxy = WebRequest.DefaultWebProxy;
                    getPHResp.Proxy.Credentials = CredentialCache.DefaultCredentials;
                    if (!String.IsNullOrEmpty(App.appProxy.Username) && !String.IsNullOrEmpty(App.appProxy.Password))
                        getPHResp.Proxy.Credentials = new NetworkCredential(App.appProxy.Username, App.appProxy.Password);
                }

                getPHResp.Timeout = 6000; //6 seconds will ensure no delay on program start-up
                getPHResp.ContentType = "application/x-www-form-urlencoded";
                getPHResp.Method = "POST";
                byte[] buffer = Encoding.ASCII.GetBytes(parameters);

                Stream PostData = null;
                try
                {
                    getPHResp.ContentLength = buffer.Length;
                    PostData = getPHResp.GetRequestStream();
                    PostData.Write(buffer, 0, buffer.Length);
                }
                catch (WebException e)
                {
                    FileHandler.LogError("HTTPPost Request", e.Message);
                    if (e.Status == WebExceptionStatus.ProtocolError)
                    {
                        HttpWebResponse httpResponse = e.Response as HttpWebResponse;
                        if (httpResponse != null)
                        {
                            if (httpResponse.StatusCode == System.Net.HttpStatusCode.ProxyAuthenticationRequired)
                            {
                                return "AuthFail";
                            }
                            else if (httpResponse.StatusCode == System.Net.HttpStatusCode.InternalServerError)
                            {
                                return "ServerError";
                            }
                            else
                            {
                                return "ResponseError";
                            }
                        }
                        else
                            return "CONNERROR";
                    }
                    else
                        return "CONNERROR";
                }
                catch (Exception e1)
                {
                    FileHandler.LogError("HTTPPost Request", e1.Message);
                    return "CONNERROR";
                }
                finally
                {
                    if (PostData != null)
                        PostData.Close();
                }
                try
                {
                    HttpWebResponse getResponse = (HttpWebResponse)getPHResp.GetResponse();
                    if (getResponse == null)
                        return null;

                    Stream getReceiveStream = getResponse.GetResponseStream();
                    StreamReader readerResponse = new StreamReader(getReceiveStream);
                    string answer = readerResponse.ReadToEnd().Trim();
                    getResponse.Close();
                    return answer;
                }
                catch (IOException e)
                {
                    FileHandler.LogError("HTTPPost Response", e.Message);
                }
                catch (WebException e)
                {
                    FileHandler.LogError("HTTPPost Request", e.Message);
                    if (e.Status == WebExceptionStatus.ProtocolError)
                    {
                        HttpWebResponse httpResponse = e.Response as HttpWebResponse;
                        if (httpResponse != null)
                        {
                            if (httpResponse.StatusCode == System.Net.HttpStatusCode.ProxyAuthenticationRequired)
                            {
                                return "AuthFail";
                            }
                            else if (httpResponse.StatusCode == System.Net.HttpStatusCode.InternalServerError)
                            {
                                return "ServerError";
                            }
                            else
                            {
                                return "ResponseError";
                            }
                        }
                        else
                            return "CONNERROR";
                    }
                    else
                        return "CONNERROR";
                }
                catch (Exception e)
                {
                    FileHandler.LogError("HTTPPost Request", e.Message);
                    return "";
                }
            }
            else
            {
                if (waitCount < 10)
                {
                    System.Threading.Thread.Sleep(100);
                    waitCount++;
                    return CallHome.HttpPost(uri, parameters);
                }
                else
                {
                    waitCount = 0;
                }

            }
            return null;
        }

        /// <summary>
        /// Call for a request that intentionally has a cookie.
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="parameters"></param>
        /// <param name="cookie"></param>
        /// <returns></returns>
        public static string HttpPost(string uri, string parameters, out Cookie cookie)
        {
            cookie = new Cookie();
            if (App.config != null)
            {
                CookieContainer requestContainer = new CookieContainer();
                HttpWebRequest getPHResp = (HttpWebRequest)WebRequest.Create(uri);
                getPHResp.CookieContainer = requestContainer;
                if (App.config.Proxy != null)
                {
                    if (!String.IsNullOrEmpty(App.config.Proxy.Address))
                    {
                        getPHResp.Proxy = App.config.wProxy;
                    }
                    else
                    {
                        getPHResp.Proxy = WebRequest.DefaultWebProxy;
                        getPHResp.Proxy.Credentials = CredentialCache.DefaultCredentials;
                        if (!String.IsNullOrEmpty(App.appProxy.Username) && !String.IsNullOrEmpty(App.appProxy.Password))
                            getPHResp.Proxy.Credentials = new NetworkCredential(App.appProxy.Username, App.appProxy.Password);
                    }
                }
                else
                {
                    getPHResp.Proxy = WebRequest.DefaultWebProxy;
                    getPHResp.Proxy.Credentials = CredentialCache.DefaultCredentials;
                    if (!String.IsNullOrEmpty(App.appProxy.Username) && !String.IsNullOrEmpty(App.appProxy.Password))
                        getPHResp.Proxy.Credentials = new NetworkCredential(App.appProxy.Username, App.appProxy.Password);
                }

                getPHResp.Timeout = 6000;
                getPHResp.ContentType = "application/x-www-form-urlencoded";
                getPHResp.Method = "POST";
                getPHResp.KeepAlive = false;
                getPHResp.ProtocolVersion = HttpVersion.Version10;
                byte[] buffer = Encoding.ASCII.GetBytes(parameters);
                Stream PostData = null;
                try
                {
                    getPHResp.ContentLength = buffer.Length;
                    PostData = getPHResp.GetRequestStream();
                    PostData.Write(buffer, 0, buffer.Length);
                }
                catch (WebException e)
                {
                    FileHandler.LogError("HTTPPost Request", e.Message);
                }
                finally
                {
                    if (PostData != null)
                        PostData.Close();
                }
                try
                {
                    var getResponse = (HttpWebResponse)getPHResp.GetResponse();
                    if (getResponse == null)
                        return null;
                    if (getResponse.Cookies.Count > 0)
                        cookie = getResponse.Cookies[0];

                    var getReceiveStream = getResponse.GetResponseStream();
                    var readerResponse = new StreamReader(getReceiveStream);
                    string answer = readerResponse.ReadToEnd().Trim();
                    getResponse.Close();
                    return answer;
                }
                catch (IOException e)
                {
                    FileHandler.LogError("HTTPPost Response", e.Message);
                }
                catch (WebException e)
                {
                    FileHandler.LogError("HTTPPost Response", e.Message);
                }
            }
            else
            {
                if (waitCount < 10)
                {
                    System.Threading.Thread.Sleep(100);
                    waitCount++;
                    return CallHome.HttpPost(uri, parameters, out cookie);
                }
                else
                {
                    waitCount = 0;
                }
            }
            return null;
        }

        /// <summary>
        /// Use multipartformdata encoded request to send the upload request to server.
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="dataToSend"></param>
        /// <param name="cookie"></param>
        /// <returns></returns>
        public static string HttpPostMultiPart(string uri, byte[] dataToSend, Cookie cookie)
        {
            if (App.config != null)
            {
                CookieContainer requestContainer = new CookieContainer();
                requestContainer.Add(cookie);

                HttpWebRequest getPHResp = (HttpWebRequest)WebRequest.Create(uri);
                getPHResp.KeepAlive = false;
                if (App.config.Proxy != null)
                {
                    if (!String.IsNullOrEmpty(App.config.Proxy.Address))
                    {
                        getPHResp.Proxy = App.config.wProxy;
                    }
                    else
                    {
                        getPHResp.Proxy = WebRequest.DefaultWebProxy;
                        getPHResp.Proxy.Credentials = CredentialCache.DefaultCredentials;
                        if (!String.IsNullOrEmpty(App.appProxy.Username) && !String.IsNullOrEmpty(App.appProxy.Password))
                            getPHResp.Proxy.Credentials = new NetworkCredential(App.appProxy.Username, App.appProxy.Password);
                    }
                }
                else
                {
                    getPHResp.Proxy = WebRequest.DefaultWebProxy;
                    getPHResp.Proxy.Credentials = CredentialCache.DefaultCredentials;
                    if (!String.IsNullOrEmpty(App.appProxy.Username) && !String.IsNullOrEmpty(App.appProxy.Password))
                        getPHResp.Proxy.Credentials = new NetworkCredential(App.appProxy.Username, App.appProxy.Password);
                }

                getPHResp.Timeout = 6000;
                getPHResp.ProtocolVersion = HttpVersion.Version11;
                getPHResp.CookieContainer = new CookieContainer();
                getPHResp.CookieContainer.Add(new Uri(uri), cookie);

                string boundaryString = "----------ThIs_Is_tHe_bouNdaRY_$";
                string contentType = "multipart/form-data; boundary=" +
                    boundaryString;
                getPHResp.ContentType = contentType;
                getPHResp.Method = "POST";

                Stream uploadstream = null;

                try
                {
                    getPHResp.ContentLength = dataToSend.Length;
                    uploadstream = getPHResp.GetRequestStream();
                    uploadstream.Write(dataToSend, 0, dataToSend.Length);
                }
                catch (WebException e)
                {
                    FileHandler.LogError("HTTPPost Request", e.Message);
                }
                finally
                {
                    if (uploadstream != null)
                        uploadstream.Close();
                }

                try
                {
                    var getResponse = (HttpWebResponse)getPHResp.GetResponse();
                    if (getResponse == null)
                        return null;



                    Stream getReceiveStream = getResponse.GetResponseStream();
                    var readerResponse = new StreamReader(getReceiveStream);

                    string answer = readerResponse.ReadToEnd().Trim();
                    getResponse.Close();
                    return answer;
                }
                catch (IOException e)
                {
                    FileHandler.LogError("HTTPPost Response", e.Message);
                }
                catch (WebException e)
                {
                    FileHandler.LogError("HTTPPost Response", e.Message);
                }
            }
            else
            {
                if (waitCount < 10)
                {
                    System.Threading.Thread.Sleep(100);
                    waitCount++;
                    return CallHome.HttpPostMultiPart(uri, dataToSend, cookie);
                }
                else
                {
                    waitCount = 0;
                }
            }
            return null;
        }
        #endregion private static Web RPC


        #region public static Cryptography + test connection

        /// <summary>
        /// Generate mcode for HTTP function
        /// </summary>
        /// <param name="hashedString"></param>
        /// <param name="rType"></param>
        /// <param name="timestamp"></param>
        /// <param name="reqData"></param>
        /// <returns></returns>
        private static string GenerateMCode(out byte[] hashedString, string rType,
            string timestamp, string reqData)
        {
            StringBuilder mCodeRaw = new StringBuilder();
            mCodeRaw.Append(rType);
            mCodeRaw.Append(App.productID);
            mCodeRaw.Append(App.config.ClientID);
            if (rType.Equals("newreg"))
                mCodeRaw.Append(App.config.CleanPUK);
            mCodeRaw.Append(timestamp);
            mCodeRaw.Append(App.config.FingerPrint);
            mCodeRaw.Append(App.config.SDKVersion);
            mCodeRaw.Append(reqData);
            hashedString = Veltefen.Cryptography.Common.HashSHA256ToByteArray(mCodeRaw.ToString());
            return Veltefen.Cryptography.Common.CreateSignature(mCodeRaw.ToString());
        }

        /// <summary>
        /// Generates pen code.
        /// The hashed signature should not be sent in the clear.
        /// Therefore, we encrypt this data 
        /// </summary>
        /// <param name="hash">Hashed HA corresponding to rest of this data</param>
        /// <returns>HA encrypted with server public key.</returns>
        private static string GeneratePenCode(byte[] hash)
        {
            return Veltefen.Cryptography.Common.EncryptString(App.config.BuildKey, hash, App.config.SPUK);
        }

        /// <summary>
        /// For testing connection. (Option in GUI)
        /// Check network accessibility by sending server a basic HTTP request.
        /// No data is actually sent to server.
        /// </summary>
        /// <param name="uri"></param>
        /// <returns></returns>
        public static ConnectionReturn HttpPostForTestConn(string uri)
        {
            try
            {
                HttpWebRequest getPHResp = (HttpWebRequest)WebRequest.Create(uri);
                getPHResp.Proxy = WebRequest.DefaultWebProxy;
                getPHResp.Proxy.Credentials = CredentialCache.DefaultCredentials;
                if (App.appProxy != null)
                    if (!String.IsNullOrEmpty(App.appProxy.Username) && !String.IsNullOrEmpty(App.appProxy.Password))
                        getPHResp.Proxy.Credentials = new NetworkCredential(App.appProxy.Username, App.appProxy.Password);
                if (App.config != null)
                {
                    if (App.config.Proxy != null)
                    {
                        if (!String.IsNullOrEmpty(App.config.Proxy.Address))
                        {
                            getPHResp.Proxy = App.config.wProxy;
                        }
                        else
                        {
                            getPHResp.Proxy = WebRequest.DefaultWebProxy;
                            getPHResp.Proxy.Credentials = CredentialCache.DefaultCredentials;
                            if (!String.IsNullOrEmpty(App.appProxy.Username) && !String.IsNullOrEmpty(App.appProxy.Password))
                                getPHResp.Proxy.Credentials = new NetworkCredential(App.appProxy.Username, App.appProxy.Password);
                        }
                    }
                    else
                    {
                        getPHResp.Proxy = WebRequest.DefaultWebProxy;
                        getPHResp.Proxy.Credentials = CredentialCache.DefaultCredentials;
                        if (!String.IsNullOrEmpty(App.appProxy.Username) && !String.IsNullOrEmpty(App.appProxy.Password))
                            getPHResp.Proxy.Credentials = new NetworkCredential(App.appProxy.Username, App.appProxy.Password);
                    }
                }

                getPHResp.Timeout = 6000;
                HttpWebResponse getResponse = (HttpWebResponse)getPHResp.GetResponse();
                getResponse.Close();
            }
            catch (WebException e)
            {
                if (e.Status == WebExceptionStatus.ProtocolError)
                {
                    HttpWebResponse httpResponse = e.Response as HttpWebResponse;
                    if (httpResponse != null)
                    {
                        if (httpResponse.StatusCode == System.Net.HttpStatusCode.ProxyAuthenticationRequired)
                        {
                            return ConnectionReturn.AuthenticationFailure;
                        }
                        else if (httpResponse.StatusCode == System.Net.HttpStatusCode.InternalServerError)
                        {
                            return ConnectionReturn.ServerError;
                        }
                    }
                    else
                        return ConnectionReturn.ConnectionError;
                }
                else
                    return ConnectionReturn.ConnectionError;
            }
            catch (Exception)
            {
                return ConnectionReturn.ConnectionError;
            }
            return ConnectionReturn.ConnectionOK;
        }

        #endregion public static Cryptography + test connection

        #region obsolete functions

        /// <summary>
        /// Marks the request stream as chunked through reflection.
        /// </summary>
        /// <param name="requestStream"></param>
        /// <param name="timeout"></param>
        private static void SetRequestStreamWriteTimeout(Stream requestStream, int timeout)
        {
            try
            {
                Type type = requestStream.GetType();
                System.Reflection.FieldInfo field = type.GetField("m_Chunked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                field.SetValue(requestStream, true);
            }
            catch (Exception) { }
        }
        #endregion obsolete functions
    }
}
