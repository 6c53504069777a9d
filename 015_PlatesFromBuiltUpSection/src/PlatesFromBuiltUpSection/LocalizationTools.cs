/*
 * Builds one shared Tekla Localization object for the extension and keeps it in a static field.
 * GetLocalizationFile probes several folders for PlatesFromBuiltUpSection.ail, and the XS_LANGUAGE
 * advanced option is mapped to a three-letter code with GetShortLanguage. The Localization
 * property then loads that file and sets that code. GetLocalizationFile also assigns
 * LocalizationName as a side effect, so LocalizationName reads null until the first file lookup.
 */
using System;
using System.IO;
using Tekla.Structures.Dialog;
using Tekla.Structures;

namespace PlatesFromBuiltUpSection
{
    public static class LocalizationTools
    {
        private static Localization myLocalization;

        public static Localization Localization
        {
            get
            {
                // The first access creates the object. Any exception from loading or setting the
                // language is swallowed, so the caller still gets a Localization even if it is
                // unconfigured.
                if (myLocalization == null)
                {
                    myLocalization = new Localization();

                    string stringFileName = GetLocalizationFile();
                    string language = string.Empty;
                    TeklaStructuresSettings.GetAdvancedOption("XS_LANGUAGE", ref language);

                    if ((stringFileName != string.Empty) && (language != string.Empty))
                    {
                        try
                        {
                            myLocalization.LoadFile(stringFileName);
                            myLocalization.Language = GetShortLanguage(language);
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                }

                // This is a retry for when the language was never set, for example because no file
                // was found, XS_LANGUAGE was empty, or the first load threw. It runs on every
                // access while Language stays null. Here there is no try block, so a load failure
                // reaches the caller.
                if (myLocalization != null && myLocalization.Language == null)
                {
                    myLocalization = new Localization();

                    string stringFileName = GetLocalizationFile();
                    string language = string.Empty;
                    TeklaStructuresSettings.GetAdvancedOption("XS_LANGUAGE", ref language);

                    if ((stringFileName != string.Empty) && (language != string.Empty))
                    {
                        myLocalization.LoadFile(stringFileName);
                        myLocalization.Language = GetShortLanguage(language);
                    }
                }

                return myLocalization;
            }
        }
        
        public static string LocalizationName { 
            get; 
            set; 
        }

        /// <summary>
        /// Probes in this order: XSDATADIR\Environments\common\extensions\PlatesFromBuiltUpSection,
        /// then the application startup folder, then XS_DIR\messages\DotAppsStrings, then the
        /// startup folder again. Returns an empty string when no candidate exists.
        /// </summary>
        public static string GetLocalizationFile()
        {
            string fileName = string.Empty;
            string env = string.Empty;
            LocalizationName = "PlatesFromBuiltUpSection";

            TeklaStructuresSettings.GetAdvancedOption("XSDATADIR", ref env);
            string stringFileName = Path.Combine(env, @"Environments\common\extensions\PlatesFromBuiltUpSection\" + LocalizationName + ".ail");
            if (!File.Exists(stringFileName))
            {
                stringFileName = Path.Combine(System.Windows.Forms.Application.StartupPath, LocalizationName + ".ail");
                if (!File.Exists(stringFileName))
                {
                    stringFileName = string.Empty;
                }
                fileName = stringFileName;
            }
            else
            {
                fileName = stringFileName;
            }

            // This second search only runs when the first two probes both failed. Example: if the
            // file exists only under XS_DIR, the first branch leaves stringFileName empty and this
            // branch returns the DotAppsStrings path.
            if (stringFileName == string.Empty)
            {
                string dir_programs = string.Empty;
                TeklaStructuresSettings.GetAdvancedOption("XS_DIR", ref dir_programs);
                string dir_new_programs = Path.Combine(dir_programs, @"messages\DotAppsStrings\" + LocalizationName + ".ail");
                if (!File.Exists(dir_new_programs))
                {
                    dir_new_programs = Path.Combine(System.Windows.Forms.Application.StartupPath, LocalizationName + ".ail");
                    if (!File.Exists(dir_new_programs))
                    {
                        dir_new_programs = string.Empty;
                    }
                }
                fileName = dir_new_programs;
            }
            return fileName;
        }

        /// <summary>
        /// Matching is exact and case-sensitive. For example, "GERMAN" gives "deu", but "German" or
        /// any unlisted language falls to the default and gives "enu".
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
