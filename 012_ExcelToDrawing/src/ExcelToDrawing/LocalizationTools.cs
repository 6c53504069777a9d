/*
 * Provides one cached Tekla localization object, loaded lazily from an .ail file that is looked
 * for in several folders. Its language comes from the XS_LANGUAGE advanced option, mapped to a
 * three-letter code. The Localization getter calls GetLocalizationFile to find the file and
 * GetShortLanguage to turn the option into a code. The loaded object is kept in a static field for
 * later calls.
 */
using System.IO;
using System.Windows.Forms;

namespace ExcelToDrawing
{
    public static class LocalizationTools
    {
        /// <summary>
        /// Null until the Localization getter is first read; after that it always holds an
        /// instance.
        /// </summary>
        private static Tekla.Structures.Dialog.Localization myLocalization;
        public static Tekla.Structures.Dialog.Localization Localization
        {
            get
            {
                // load localization the first time it is used
                if (myLocalization == null)
                {
                    myLocalization = new Tekla.Structures.Dialog.Localization();
                    string path = LocalizationTools.GetLocalizationFile();
                    string currentLanguage = string.Empty;
                    Tekla.Structures.TeklaStructuresSettings.GetAdvancedOption("XS_LANGUAGE", ref currentLanguage);
                    // If no file is found or XS_LANGUAGE is empty, the new object is kept with no
                    // file loaded and no language set.
                    if (path != string.Empty && currentLanguage != string.Empty)
                    {
                        // make sure it is loaded for current language
                        myLocalization.LoadFile(path);
                        myLocalization.Language = GetShortLanguage(currentLanguage);
                    }
                }
                // A cached object whose Language is still null is built again the same way, so a
                // later read can pick up a file or language option that was missing before.
                if (myLocalization != null && myLocalization.Language == null)
                {
                    myLocalization = new Tekla.Structures.Dialog.Localization();
                    string path = LocalizationTools.GetLocalizationFile();
                    string currentLanguage = string.Empty;
                    Tekla.Structures.TeklaStructuresSettings.GetAdvancedOption("XS_LANGUAGE", ref currentLanguage);
                    if (path != string.Empty && currentLanguage != string.Empty)
                    {
                        // make sure it is loaded for current language
                        myLocalization.LoadFile(path);
                        myLocalization.Language = GetShortLanguage(currentLanguage);
                    }
                }

                return myLocalization;
            }
        }

        /// <summary>
        /// Set by GetLocalizationFile and used as the base name of the .ail file, giving
        /// "ExcelToDrawing.ail".
        /// </summary>
        public static string LocalizationName { get; set; }

        /// <summary>
        /// Looks in XSDATADIR\Environments\common\extensions\ExcelToDrawing first, then the
        /// application startup folder. Returns the full path of the first file that exists, or an
        /// empty string if none does.
        /// </summary>
        public static string GetLocalizationFile()
        {
            string fileResult = string.Empty;

            string xslibPath = string.Empty;
            LocalizationName = "ExcelToDrawing";

            Tekla.Structures.TeklaStructuresSettings.GetAdvancedOption("XSDATADIR", ref xslibPath);
            string localizationFile = Path.Combine(xslibPath, "Environments\\common\\extensions\\ExcelToDrawing\\" + LocalizationName + ".ail");
            if (!File.Exists(localizationFile))
            {
                // Second place tried when the file is not under XSDATADIR.
                localizationFile = Path.Combine(Application.StartupPath, LocalizationName + ".ail");
                if (!File.Exists(localizationFile))
                {
                    localizationFile = string.Empty;
                }
                fileResult = localizationFile;
            }
            else
            {
                fileResult = localizationFile;
            }

            //To localize the Plugin as it is an exe
            if (localizationFile == string.Empty)
            {
                // Reached only when neither earlier folder has the file; this pass tries
                // XS_DIR\messages\DotAppsStrings, then the startup folder again.
                string pathXS_DIR = string.Empty;
                Tekla.Structures.TeklaStructuresSettings.GetAdvancedOption("XS_DIR", ref pathXS_DIR);
                string localizationRootFile = Path.Combine(pathXS_DIR, "messages\\DotAppsStrings\\" + LocalizationName + ".ail");

                if (!File.Exists(localizationRootFile))
                {
                    localizationRootFile = Path.Combine(Application.StartupPath, LocalizationName + ".ail");
                    if (!File.Exists(localizationRootFile))
                    {
                        localizationRootFile = string.Empty;
                    }
                }
                // An empty value here means all the folders were checked and no file was found.
                fileResult = localizationRootFile;
            }
            return fileResult;
        }

        /// <summary>
        /// Matching is exact and case-sensitive: "GERMAN" gives "deu", while "German" or any
        /// language not listed falls through to "enu".
        /// </summary>
        private static string GetShortLanguage(string inLanguage)
        {
            switch (inLanguage)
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
            }

            // Default for any value not in the switch, so unknown languages load the English
            // texts.
            return "enu";
        }
    }
}
