/*
 * Builds a shared Localization for this extension's strings on demand. It looks for the .ail
 * translation file in a fixed search order and reads the XS_LANGUAGE advanced option, mapping it
 * to a three-letter language code. The object is built again on any access where its Language is
 * null, so a load that found no file or no language is retried on later calls.
 */
using System.Linq;
using System.IO;
using System.Windows.Forms;
using Tekla.Structures;
using Tekla.Structures.Dialog;

namespace SurfaceGenerationBetweenPolybeam
{
    /// <summary>
    /// The object to access translations of strings in controls
    /// </summary>
    public static class LocalizationTools
    {
        /// <summary>
        /// The object to access translations of strings in controls
        /// </summary>
        private static Localization myLocalization;

        /// <summary>
        /// The object to access translations of strings in controls
        /// </summary>
        public static Localization Localization
        {
            get
            {
                // On first access, the object is created and filled only if both a translation
                // file and a language setting are found.
                if (myLocalization == null)
                {
                    myLocalization = new Localization();
                    string file = GetLocalizationFile();
                    string language = string.Empty;
                    TeklaStructuresSettings.GetAdvancedOption("XS_LANGUAGE", ref language);
                    // If either the file or the language is missing, the object is kept without a
                    // loaded file.
                    if (file != string.Empty && language != string.Empty)
                    {
                        myLocalization.LoadFile(file);
                        myLocalization.Language = GetShortLanguage(language);
                    }
                }
                // This also runs straight after the first block, so an object left without a
                // Language is rebuilt in the same call.
                if (myLocalization != null && myLocalization.Language == null)
                {
                    myLocalization = new Localization();
                    string file = GetLocalizationFile();
                    string language = string.Empty;
                    TeklaStructuresSettings.GetAdvancedOption("XS_LANGUAGE", ref language);
                    if (file != string.Empty && language != string.Empty)
                    {
                        myLocalization.LoadFile(file);
                        myLocalization.Language = GetShortLanguage(language);
                    }
                }
                return myLocalization;
            }
        }

        /// <summary>
        /// The name of the localization file used
        /// </summary>
        public static string LocalizationName { get; set; }

        /// <summary>
        /// Returns the full path for the localization file
        /// </summary>
        public static string GetLocalizationFile()
        {
            string returvalue = string.Empty;
            string xsDataDir = string.Empty;

            // Each call resets LocalizationName, overwriting any value assigned through the public
            // setter.
            LocalizationName = "SurfaceGenerationBetweenPolybeam";

            TeklaStructuresSettings.GetAdvancedOption("XSDATADIR", ref xsDataDir);
            // First candidate: the extension folder under the XSDATADIR data directory. The second
            // is the application's startup folder.
            string filename = Path.Combine(xsDataDir, "Environments\\common\\extensions\\SurfaceGenerationBetweenPolybeam\\" + LocalizationName + ".ail");
            if (!File.Exists(filename))
            {
                filename = Path.Combine(Application.StartupPath, LocalizationName + ".ail");
                if (!File.Exists(filename))
                {
                    filename = string.Empty;
                }
                // filename is empty here only when neither of the first two candidates exists,
                // which triggers the fallback below.
                returvalue = filename;
            }
            else
            {
                returvalue = filename;
            }

            //If the strings were not found in the data directory or the startup path, use the ones from install.
            if (filename == string.Empty)
            {
                string xsFirmDir = string.Empty;
                TeklaStructuresSettings.GetAdvancedOption("XS_DIR", ref xsFirmDir);
                // Fallback candidate: the messages folder under XS_DIR, followed by the startup
                // folder again. If none of these exists, the method returns an empty string.
                string xsFirmFileName = Path.Combine(xsFirmDir, "messages\\DotAppsStrings\\" + LocalizationName + ".ail");
                if (!File.Exists(xsFirmFileName))
                {
                    xsFirmFileName = Path.Combine(Application.StartupPath, LocalizationName + ".ail");
                    if (!File.Exists(xsFirmFileName))
                    {
                        xsFirmFileName = string.Empty;
                    }
                }
                returvalue = xsFirmFileName;
            }
            return returvalue;
        }

        /// <summary>
        /// Matching is exact and case-sensitive. For example, "GERMAN" gives "deu", while "German"
        /// or any unlisted language falls to "enu".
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

                default:
                    return "enu";
            }
        }
    }
}
