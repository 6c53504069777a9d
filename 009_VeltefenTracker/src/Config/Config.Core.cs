/*
 * Defines the tracker configuration that XmlSerializer writes and reads, with ConfigurationObj as
 * the root element. Most members are backing-field properties whose defaults come from field
 * initializers, so a new object and one loaded from XML that lacks a field both start from those
 * defaults. Timestamps sit beside matching thresholds. The key, message and sync threshold setters
 * raise values below a floor, and that also applies to values read from XML, because
 * deserialization assigns through the setters. Members marked XmlIgnore exist only in memory and
 * must be set again after each load.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Net;
using System.Reflection;

namespace Veltefen.Tracker.Config
{
    /// <summary>
    /// XmlSerializer uses the compiler-supplied public parameterless constructor and persists only
    /// public read/write properties and public fields not marked XmlIgnore; the Serializable
    /// attribute plays no part in XML serialization.
    /// </summary>
    [global::System.Serializable()]
    [System.Xml.Serialization.XmlRootAttribute()]
    public class ConfigurationObj
    {
        #region CallHome hardcoded
        /// <summary>
        /// A live WebProxy object is kept out of XML; only the Proxy settings below persist.
        /// </summary>
        [XmlIgnore]
        public System.Net.WebProxy wProxy = null;

        /// <summary>
        /// Compile-time default for CallHomeUrl; a loaded configuration can replace it.
        /// </summary>
        const string callHomeUrl_ = "http://callhome.example/kt.req";
        #endregion

        #region Config

        private TBProxy proxy;
        public TBProxy Proxy
        {
            get
            {
                return proxy;
            }
            set
            {
                this.proxy = value;
            }
        }
        /// <summary>
        /// Starts as the constant; a value present in the XML overwrites it during deserialization.
        /// </summary>
        private string callHomeUrl = callHomeUrl_ + "";
        public string CallHomeUrl
        {
            get
            {
                return this.callHomeUrl;
            }
            set
            {
                this.callHomeUrl = value;
            }
        }

        /// <summary>
        /// Has no initializer, so it starts as the enum's zero value.
        /// </summary>
        private TBPrivacyMode privacyMode;
        public TBPrivacyMode PrivacyMode
        {
            set
            {
                this.privacyMode = value;
            }
            get
            {
                return this.privacyMode;
            }
        }

        /// <summary>
        /// Default 24, and its setter sets no lower bound, unlike the three clamped thresholds
        /// further down.
        /// </summary>
        private int systemInfoCheckTimeThreshold = 24;

        private int fileSizeThresholdKB = 1024;
        public int FileSizeThresholdKB
        {
            get
            {
                return this.fileSizeThresholdKB;
            }
            set
            {
                this.fileSizeThresholdKB = value;
            }
        }

        private bool logFull = false;
        public bool LogFull
        {
            set
            {
                this.logFull = value;
            }
            get
            {
                return this.logFull;
            }
        }

        public int SystemInfoCheckTimeThreshold
        {
            set
            {
                this.systemInfoCheckTimeThreshold = value;
            }
            get
            {
                return this.systemInfoCheckTimeThreshold;
            }
        }

        /// <summary>
        /// Unset timestamps, like this one and the other Last fields, hold default(DateTime) until
        /// assigned.
        /// </summary>
        private DateTime lastSystemInfoCheck;
        public DateTime LastSystemInfoCheck
        {
            get
            {
                return this.lastSystemInfoCheck;
            }
            set
            {
                this.lastSystemInfoCheck = value;
            }
        }

        /// <summary>
        /// MTime and SEQ are long counters starting at zero; this class changes them only through
        /// their setters.
        /// </summary>
        private long mTime = 0;
        public long MTime
        {
            set
            {
                this.mTime = value;
            }
            get
            {
                return this.mTime;
            }
        }

        private int productInfoSectionChange = 0;
        private int licenseInfoSectionChange = 0;
        public int ProductInfoSectionChange
        {
            set
            {
                this.productInfoSectionChange = value;
            }
            get
            {
                return this.productInfoSectionChange;
            }
        }

        public int LicenseInfoSectionChange
        {
            set
            {
                this.licenseInfoSectionChange = value;
            }
            get
            {
                return this.licenseInfoSectionChange;
            }
        }

        public int FTFlag
        {
            set
            {
                this.ftFlag = value;
            }
            get
            {
                return this.ftFlag;
            }
        }

        /// <summary>
        /// Defaults to 1, while the other int flags here default to 0.
        /// </summary>
        private int ftFlag = 1;

        private long seq = 0;
        public long SEQ
        {
            set
            {
                this.seq = value;
            }
            get
            {
                return this.seq;
            }
        }

        private DateTime lastVerCheck;
        public DateTime LastVerCheck
        {
            set
            {
                this.lastVerCheck = value;
            }
            get
            {
                return this.lastVerCheck;
            }
        }

        private int verCheckTimeThreshold = 30;
        public int VerCheckTimeThreshold
        {
            set
            {
                this.verCheckTimeThreshold = value;
            }
            get
            {
                return this.verCheckTimeThreshold;
            }
        }

        private DateTime lastKeyCheck;
        public DateTime LastKeyCheck
        {
            set
            {
                this.lastKeyCheck = value;
            }
            get
            {
                return this.lastKeyCheck;
            }
        }

        /// <summary>
        /// The setter raises anything below 5 to 5: setting 2 stores 5, and setting 7 stores 7. The
        /// initializer equals the floor, so this value cannot go below 5.
        /// </summary>
        private int keyCheckTimeThreshold = 5;
        public int KeyCheckTimeThreshold
        {
            set
            {
                if (value < 5)
                    this.keyCheckTimeThreshold = 5;
                else
                    this.keyCheckTimeThreshold = value;
            }
            get
            {
                return this.keyCheckTimeThreshold;
            }
        }

        private DateTime lastMessageCheck;
        public DateTime LastMessageCheck
        {
            set
            {
                this.lastMessageCheck = value;
            }
            get
            {
                return this.lastMessageCheck;
            }
        }

        /// <summary>
        /// Floor of 1: zero or a negative value becomes 1.
        /// </summary>
        private int messageCheckTimeThreshold = 1;
        public int MessageCheckTimeThreshold
        {
            set
            {
                if (value < 1)
                    this.messageCheckTimeThreshold = 1;
                else
                    this.messageCheckTimeThreshold = value;
            }
            get
            {
                return this.messageCheckTimeThreshold;
            }
        }

        private DateTime lastSync;
        public DateTime LastSync
        {
            set
            {
                this.lastSync = value;
            }
            get
            {
                return this.lastSync;
            }
        }

        /// <summary>
        /// Floor of 30: an assigned or loaded 10 becomes 30, and 45 stays 45.
        /// </summary>
        private int syncTimeThreshold = 30;
        public int SyncTimeThreshold
        {
            set
            {
                if (value < 30)
                    this.syncTimeThreshold = 30;
                else
                    this.syncTimeThreshold = value;
            }
            get
            {
                return this.syncTimeThreshold;
            }
        }

        /// <summary>
        /// These strings start empty rather than null, so their getters return a usable string on a
        /// new object. The PRK fields further down have no initializer and stay null until set.
        /// </summary>
        private string productID = String.Empty;
        private string clientID = String.Empty;
        private string buildKey = String.Empty;
        private string productLanguage = String.Empty;
        private string prodVer = String.Empty;
        private string prodBuildNum = string.Empty;
        private string prodEdition = string.Empty;
        private string sPUK = "";
        
        public string ProdEdition
        {
            set
            {
                this.prodEdition = value;
            }
            get
            {
                return prodEdition;
            }
        }
        /// <summary>
        /// Auto-properties for the key type and four key flags; all persist in XML and default to
        /// the enum's zero value and false.
        /// </summary>
        public KeyType TypeOfKey { get;set; }
        public bool KeyExpired { get;set; }
        public bool KeyActiviated { get;set; }
        public bool KeyBlacklisted { get;set; }
        public bool KeyWhitelisted { get;set; }

        public string SPUK
        {
            set
            {
                this.sPUK = value;
            }
            get
            {
                return this.sPUK;
            }
        }

        string cleanPUK = "";

        public string CleanPUK
        {
            set
            {
                this.cleanPUK = value;
            }
            get
            {
                return this.cleanPUK;
            }
        }

        private string puk = "";

        public string PUK
        {
            set
            {
                this.puk = value;
            }
            get
            {
                return this.puk;
            }
        }

        private string fingerPrint = "";
        public string FingerPrint
        {
            set
            {
                this.fingerPrint = value;
            }
            get
            {
                return this.fingerPrint;
            }
        }

        /// <summary>
        /// BuildKey is excluded from XML, so it lasts only for the life of the object and reverts
        /// to its initializer after each load.
        /// </summary>
        [XmlIgnore()]
        public string BuildKey
        {
            set
            {
                this.buildKey = value;
            }
            get
            {
                return this.buildKey;
            }
        }

        public string ProdBuildNum
        {
            set
            {
                this.prodBuildNum = value;
            }
            get
            {
                return this.prodBuildNum;
            }
        }

        public string ProdVer
        {
            set
            {
                prodVer = value;
            }
            get
            {
                return this.prodVer;
            }
        }

        /// <summary>
        /// Kept as an int rather than a bool, defaulting to 0.
        /// </summary>
        private int debugEnabled = 0;
        public int DebugEnabled
        {
            set
            {
                this.debugEnabled = value;
            }
            get
            {
                return this.debugEnabled;
            }
        }

        public string ProductLanguage
        {
            set
            {
                this.productLanguage = value;
            }
            get
            {
                return this.productLanguage;
            }
        }

        public string ClientID
        {
            set
            {
                this.clientID = value;
            }
            get
            {
                return this.clientID;
            }
        }

        /// <summary>
        /// A public field kept out of XML; each object starts with "NA" until code assigns a
        /// session.
        /// </summary>
        [XmlIgnore()]
        public string SessionID = "NA";

        /// <summary>
        /// SDKBuiltFor persists in XML and supplies the last part of SDKVersion.
        /// </summary>
        public string SDKBuiltFor { get; set; }
        
        /// <summary>
        /// The empty setter makes this a read/write property, so XmlSerializer writes it, while any
        /// value read back is discarded and the getter recomputes it each time. With assembly
        /// version 2.3.41 and SDKBuiltFor null or empty, it returns "2.3.41.net"; the revision
        /// number is never included.
        /// </summary>
        public string SDKVersion
        {
            set
            {
            }
            get
            {
                string builtFor = this.SDKBuiltFor;
                if (String.IsNullOrEmpty(builtFor)) builtFor = "net";
                return Assembly.GetExecutingAssembly().GetName().Version.Major + "." + Assembly.GetExecutingAssembly().GetName().Version.Minor + "." + Assembly.GetExecutingAssembly().GetName().Version.Build + "." + builtFor;
            }
        }

        /// <summary>
        /// This and the six PRK strings after it are persisted in XML exactly as given; this class
        /// neither parses nor checks them.
        /// </summary>
        private string prkExponent;
        public string PRKExponent
        {
            set
            {
                this.prkExponent = value;
            }
            get
            {
                return this.prkExponent;
            }
        }

        private string prkModulus;
        public string PRKModulus
        {
            set
            {
                this.prkModulus = value;
            }
            get
            {
                return this.prkModulus;
            }
        }

        private string prkp;
        public string PRKp
        {
            set
            {
                this.prkp = value;
            }
            get
            {
                return this.prkp;
            }
        }

        private string prkq;
        public string PRKq
        {
            set
            {
                this.prkq = value;
            }
            get
            {
                return this.prkq;
            }
        }

        private string prkdP;
        public string PRKdP
        {
            set
            {
                this.prkdP = value;
            }
            get
            {
                return this.prkdP;
            }
        }

        private string prkdQ;
        public string PRKdQ
        {
            set
            {
                this.prkdQ = value;
            }
            get
            {
                return this.prkdQ;
            }
        }

        private string prkqInv;
        public string PRKqInv
        {
            set
            {
                this.prkqInv = value;
            }
            get
            {
                return this.prkqInv;
            }
        }

        /// <summary>
        /// Both lists start empty, so callers can add items without a null check; assigning null
        /// through a setter replaces a list with null.
        /// </summary>
        private List<Feature> featureList = new List<Feature>();

        public List<Feature> FeatureList
        {
            set
            {
                this.featureList = value;
            }
            get
            {
                return this.featureList;
            }
        }

        private List<string> featureWhiteList = new List<string>();

        public List<string> FeatureWhitelist
        {
            set
            {
                this.featureWhiteList = value;
            }
            get
            {
                return this.featureWhiteList;
            }
        }
        #endregion
    }
}
