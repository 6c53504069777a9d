using System.IO;
using System.Threading;

namespace Veltefen.Tracker
{
    /// <summary>
    /// Class for setting configuration params for the Veltefen SDK
    /// </summary>
    public class TBConfig : ITBConfig
    {
        /// <summary>
        /// Always ends in a backslash when set through this class, because file names are joined to
        /// it by plain concatenation, e.g. FilePath + "tblog.log".
        /// </summary>
        internal string FilePath { get; set; }
        internal string URL { get; set; }
        internal string ProductID { get; set; }
        internal string ProductEdition { get; set; }
        internal string SDKBuiltFor { get; set; }
        internal string ProductVersion { get; set; }
        internal string ProductLanguage { get; set; }
        internal string ProductBuildNumber { get; set; }
        /// <summary>
        /// Nullable, so a flag whose setter was never called stays null and can be told apart from
        /// an explicit false.
        /// </summary>
        internal KeyType? KeyType { get; set; }
        internal TBPrivacyMode PrivacyMode { get; set; }
        internal bool? KeyExpired { get; set; }
        internal bool? KeyActiviated { get; set; }
        internal bool? KeyBlacklisted { get; set; }
        internal bool? KeyWhitelisted { get; set; }
        internal string BuildKey { get; set; }
        internal bool MultiSessionEnabled { get; set; }

        /// <summary>
        /// Sets the folder where the SDK keeps its files
        /// </summary>
        /// <param name="filePath">folder path</param>
        /// <returns>the same TBConfig instance where this method was called from</returns>
        public ITBConfig SetFilePath(string filePath)
        {
            // Expects a folder without a trailing separator: "logs" becomes "logs\". A separator
            // already present ends up doubled.
            FilePath = filePath + "\\";
            return this;
        }



        /// <summary>
        /// Sets the product edition
        /// </summary>
        /// <param name="productEdition">product edition name</param>
        /// <returns>the same TBConfig instance where this method was called from</returns>
        public ITBConfig SetProductEdition(string productEdition)
        {
            ProductEdition = productEdition;
            return this;
        }



        /// <summary>
        /// Sets the product version
        /// </summary>
        /// <param name="productVersion">product version</param>
        /// <returns>the same TBConfig instance where this method was called from</returns>
        public ITBConfig SetProductVersion(string productVersion)
        {
            ProductVersion = productVersion;
            return this;
        }



        /// <summary>
        /// Sets the product language
        /// </summary>
        /// <param name="productLanguage">product language</param>
        /// <returns>the same TBConfig instance where this method was called from</returns>
        public ITBConfig SetProductLanguage(string productLanguage)
        {
            ProductLanguage = productLanguage;
            return this;
        }



        /// <summary>
        /// Sets the product build number
        /// </summary>
        /// <param name="productBuildNumber">product build number</param>
        /// <returns>the same TBConfig instance where this method was called from</returns>
        public ITBConfig SetProductBuildNumber(string productBuildNumber)
        {
            ProductBuildNumber = productBuildNumber;
            return this;
        }



        /// <summary>
        /// Sets the key type
        /// </summary>
        /// <param name="keyType">key type</param>
        /// <returns>the same TBConfig instance where this method was called from</returns>
        public ITBConfig SetKeyType(KeyType keyType)
        {
            KeyType = keyType;
            return this;
        }



        /// <summary>
        /// Sets the privacy mode
        /// </summary>
        /// <param name="privacyMode">privacy mode</param>
        /// <returns>the same TBConfig instance where this method was called from</returns>
        public ITBConfig SetPrivacyMode(TBPrivacyMode privacyMode)
        {
            // Only Off lets FileHandler create, reset or append to the event log. Any other mode
            // makes those calls return without touching it.
            PrivacyMode = privacyMode;
            return this;
        }



        /// <summary>
        /// indicated wheter the key is expired or not
        /// </summary>
        /// <param name="keyExpired">key expire status</param>
        /// <returns>the same TBConfig instance where this method was called from</returns>
        public ITBConfig SetKeyExpired(bool keyExpired)
        {
            KeyExpired = keyExpired;
            return this;
        }



        /// <summary>
        /// indicated wheter the key is activated or not
        /// </summary>
        /// <param name="keyActivated">key activated status</param>
        /// <returns>the same TBConfig instance where this method was called from</returns>
        public ITBConfig SetKeyActivated(bool keyActivated)
        {
            KeyActiviated = keyActivated;
            return this;
        }



        /// <summary>
        /// indicated wheter the key is blacklisted or not
        /// </summary>
        /// <param name="keyBlacklisted">key isblacklisted</param>
        /// <returns>the same TBConfig instance where this method was called from</returns>
        public ITBConfig SetKeyBlacklisted(bool keyBlacklisted)
        {
            KeyBlacklisted = keyBlacklisted;
            return this;
        }



        /// <summary>
        /// indicated wheter the key is whitelisted or not
        /// </summary>
        /// <param name="keyWhitelisted">key iswhitelisted</param>
        /// <returns>the same TBConfig instance where this method was called from</returns>
        public ITBConfig SetKeyWhitelisted(bool keyWhitelisted)
        {
            KeyWhitelisted = keyWhitelisted;
            return this;
        }

        /// <summary>
        /// Defaults are the working folder, "NA" for edition, language and a missing build number,
        /// and privacy Off. Runs under the same named config mutex FileHandler uses when deleting
        /// tbinfo.xml and tbconfig.xml.
        /// </summary>
        public TBConfig(string url, string productID, string productVersion, string productBuildNumber, bool multiSessionEnabled)
        {
            // The "Global\" prefix makes the mutex visible to every session on the machine. The
            // suffix keeps different HashedFilePath values apart.
            using (Mutex Tmutex = new Mutex(false, "Global\\VeltefenConfigMutex" + App.HashedFilePath))
            {
                App.SetAccessControl(Tmutex);
                // Blocks with no timeout until the mutex is free.
                Tmutex.WaitOne();
                // This is the process's current working directory, which can differ from the
                // executable's folder. SetFilePath replaces it.
                FilePath = System.IO.Directory.GetCurrentDirectory() + "\\";

                URL = url;
                ProductID = productID;

                ProductBuildNumber = productBuildNumber;
                ProductEdition = string.Empty;
                ProductVersion = productVersion;
                ProductEdition = "NA";
                ProductLanguage = "NA";
                MultiSessionEnabled = multiSessionEnabled;

                // A null or empty build number falls back to "NA", like the other unset text
                // fields.
                if (string.IsNullOrEmpty(productBuildNumber))
                {
                    ProductBuildNumber = "NA";
                }

                PrivacyMode = TBPrivacyMode.Off;
                Tmutex.ReleaseMutex();
            }
        }
    }
}
