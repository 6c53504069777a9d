using System.IO;
using Tekla.Structures.Dialog;

namespace Tekla.Structures.India.Common.Localization
{
    /// <summary>
    /// Helper class for taking advantage of the tekla localization tools
    /// </summary>
    public static class LocalizationTools
    {
        /// <summary>
        /// Cached instance shared by every caller in the process. Null means the next read of
        /// Localization builds and loads it again.
        /// </summary>
        private static Tekla.Structures.Dialog.Localization localization;

        /// <summary>
        /// Short name of the localization file, or a full path without the extension lookup.
        /// </summary>
        private static string localizationFileName;

        /// <summary>
        /// Shortname of the localization language file
        /// </summary>
        public static string LocalizationFileName
        {
            get
            {
                return localizationFileName;
            }
            set
            {
                localizationFileName = value;
                // Dropping the cached instance makes the next Localization read load the new file.
                // Without this, the old file would stay in use.
                localization = null;
            }
        }

        /// <summary>
        /// Current localization used. Reads the language to use from Tekla Structures settings.
        /// LocalizationFileName must be set before calling this property (at least once).
        /// </summary>
        public static Tekla.Structures.Dialog.Localization Localization
        {
            get
            {
                // The instance is built only once and then reused. XS_LANGUAGE is therefore read
                // only on that first load, and a later language change is not picked up until
                // LocalizationFileName is set again.
                if (localization == null)
                {
                    // The new instance is cached even when no file is found below. It then stays
                    // empty until LocalizationFileName is assigned again.
                    localization = new Tekla.Structures.Dialog.Localization();
                    
                    // Gets complete name for the localization file - first checks if the file name contains complete path
                    // e.g. C:\Temp\MyLocalization, meaning that developer may use the localization file from any directory 
                    string localizationFullName = File.Exists(LocalizationFileName) 
                        ? LocalizationFileName 
                        : GetLocalizationFileFullName(LocalizationFileName);
                    
                    // Loads localization file if it is exists
                    if (!string.IsNullOrEmpty(localizationFullName) && File.Exists(localizationFullName))
                    {
                        // The language is read right before the file is loaded, so the file and
                        // the language come from the same first load.
                        string language = string.Empty;
                        TeklaStructuresSettings.GetAdvancedOption("XS_LANGUAGE", ref language);
                        localization.LoadFile(localizationFullName);
                        localization.Language = GetShortLanguage(language);
                    }
                }

                // This is never null once read, but it may hold no loaded file.
                return localization;
            }
        }

        /// <summary>
        /// Gets complete name for the localization file located in path: messages\DotAppsStrings
        /// Mostly used by Tekla classes
        /// </summary>
        /// <param name="localizationFileName">Shortname of the localization language file</param>
        /// <returns>Complete name of the localization file</returns>
        public static string GetLocalizationFileFullName(string localizationFileName)
        {
            // Stays empty if the XS_DIR option gives no value.
            string xsDir = string.Empty;
            TeklaStructuresSettings.GetAdvancedOption("XS_DIR", ref xsDir);
            // The ".ail" extension is appended here, so pass the name without it. For example,
            // "MyStrings" gives XS_DIR\messages\DotAppsStrings\MyStrings.ail. The file may not
            // exist, so callers must check.
            string localizationFullName = Path.Combine(xsDir, "messages\\DotAppsStrings\\" + localizationFileName + ".ail");
            return localizationFullName;
        }

        /// <summary>
        /// Gets complete name for the localization file located in path: XSDATADIR\Environments\common\extensions\"folderName" (first) or 
        /// messages\DotAppsStrings (second). Mostly used by user own classes as it first searches localization file 
        /// from extensions and if file doesn't exist localization file with given name will be loaded from messages\DotAppsStrings folder.
        /// So in case that developer doesn't want to have special localization files for custom components (classes,forms,buttons,etc)
        /// localization files from messages\DotAppsStrings will be used.
        /// </summary>
        /// <param name="localizationFileName">Shortname of the localization language file</param>
        /// <param name="folderName">Name an extensions folder</param>
        /// <returns>Complete name of the localization file</returns>
        public static string GetLocalizationFileFullName(string localizationFileName, string folderName)
        {
            string xDataDir = string.Empty;
            // XSDATADIR is the root for the extensions lookup, while the fallback uses XS_DIR
            // instead.
            TeklaStructuresSettings.GetAdvancedOption("XSDATADIR", ref xDataDir);
            // For example, folder "Bolts" and name "MyStrings" give
            // XSDATADIR\Environments\common\extensions\Bolts\MyStrings.ail.
            string localizationExtFullName = Path.Combine(
                xDataDir, "Environments\\common\\extensions\\", folderName + "\\" + localizationFileName + ".ail");
            
            // Returns default localization file name in case that localization fileName from extensions doesn't exist
            if (!File.Exists(localizationExtFullName))
            {
                // The fallback path is returned even if it does not exist either, so a returned
                // path is no proof of a file.
                localizationExtFullName = GetLocalizationFileFullName(localizationFileName);
            }

            // This is either the extensions path when it exists, or the messages\DotAppsStrings
            // path.
            return localizationExtFullName;
        }

        /// <summary>
        /// Gets Tekla Structures current language.
        /// </summary>
        /// <returns>Language shortname</returns>
        public static string GetLocalizationShortLanguage()
        {
            string language = string.Empty;
            TeklaStructuresSettings.GetAdvancedOption("XS_LANGUAGE", ref language);
            // Same mapping as the one used when the localization file is loaded, so both agree on
            // the short name.
            return GetShortLanguage(language);
        }

        /// <summary>
        /// Gets Tekla languages short name from Tekla Structures settings language name.
        /// </summary>
        /// <param name="language">Language name</param>
        /// <returns>Language short name</returns>
        private static string GetShortLanguage(string language)
        {
            // Matching is exact and case sensitive on the Tekla Structures setting text. For
            // example, "GERMAN" gives "deu", but "German" falls to the default.
            switch (language)
            {
                case "ENGLISH":
                    return "enu";

                case "DUTCH":
                    return "nld";

                case "FRENCH":
                    return "fra";

                case "GERMAN":
                    return "deu";

                case "ITALIAN":
                    return "ita";

                case "SPANISH":
                    return "esp";

                case "JAPANESE":
                    return "jpn";

                case "CHINESE SIMPLIFIED":
                    return "chs";

                case "CHINESE TRADITIONAL":
                    return "cht";

                case "CZECH":
                    return "csy";

                case "PORTUGUESE BRAZILIAN":
                    return "ptb";

                case "HUNGARIAN":
                    return "hun";

                case "POLISH":
                    return "plk";

                case "RUSSIAN":
                    return "rus";

                default:
                    // Unknown, empty or unlisted language names fall back to English, so a missing
                    // setting still yields a usable short name.
                    return "enu";
            }
        }
    }
}
