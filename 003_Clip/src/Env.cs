/*
 * Prepares the localized text that this program's dialogs use. GetEnvInformation reads three
 * advanced options into static fields and turns the language option into a three-letter code
 * through GetLanguage. It hands that code to a new shared Localization object, then loads the
 * dialog string file under XS_DIR, followed by every .ail file in the application's startup
 * folder. A file that fails to load is written to the trace output and skipped, so the remaining
 * files still load.
 */
using System;
using Tekla.Structures;
using Tekla.Structures.Dialog;
using System.IO;
using System.Diagnostics;
using Tekla.Structures.Model;




namespace Clip
{
    public class Env
    {
        /// <summary>
        /// Shared by the rest of the program, and each call of GetEnvInformation replaces it with a
        /// new instance.
        /// </summary>
        public static Localization Localization;
        static string XS_LANGUAGE = "";
        static string _Language = "";

        /// <summary>
        /// Filled by GetEnvInformation and used as the root of the dialog string file path.
        /// </summary>
        public static string XS_DIR = "";
        public static string XSBIN = "";

        public static bool GetEnvInformation()
        {
            // Never changed below, so the method returns true even when some or all string files
            // fail to load.
            bool result = true;

            TeklaStructuresSettings.GetAdvancedOption("XS_DIR", ref XS_DIR);
            TeklaStructuresSettings.GetAdvancedOption("XSBIN", ref XSBIN);
            TeklaStructuresSettings.GetAdvancedOption("XS_LANGUAGE", ref XS_LANGUAGE);

            Localization = new Localization();
            // Must follow the XS_LANGUAGE lookup above, because GetLanguage switches on that
            // field.
            GetLanguage(ref _Language);
            Localization.Language = _Language;

            try
            {
                Localization.LoadFile(XS_DIR + "\\messages\\DotAppsStrings\\DotNetDialogStrings.ail");
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }

            string appDir = System.Windows.Forms.Application.StartupPath;
            DirectoryInfo d = new DirectoryInfo(appDir);
            // Only the top level of the startup folder is searched, so files in subfolders are not
            // loaded.
            FileInfo[] ail_list = d.GetFiles("*.ail");

            foreach (FileInfo fi in ail_list)
            {
                string filename = fi.FullName;

                try
                {
                    Localization.LoadAilFile(filename);
                }
                catch (Exception e)
                {
                    Trace.WriteLine(e.ToString());
                }
            }

            return result;
        }

        static void GetLanguage(ref string _Language)
        {
            // Matches exact upper-case language names, so GERMAN gives deu, while any other value,
            // including a different letter case such as German, falls to the default enu.
            switch (XS_LANGUAGE)
            {
                case "ENGLISH":
                    _Language = "enu";
                    break;
                case "DUTCH":
                    _Language = "nld";
                    break;
                case "FRENCH":
                    _Language = "fra";
                    break;
                case "GERMAN":
                    _Language = "deu";
                    break;
                case "ITALIAN":
                    _Language = "ita";
                    break;
                case "SPANISH":
                    _Language = "esp";
                    break;
                case "JAPANESE":
                    _Language = "jpn";
                    break;
                case "CHINESE SIMPLIFIED":
                    _Language = "chs";
                    break;
                case "CHINESE TRADITIONAL":
                    _Language = "cht";
                    break;
                case "CZECH":
                    _Language = "csy";
                    break;
                case "PORTUGUESE BRAZILIAN":
                    _Language = "ptb";
                    break;
                case "HUNGARIAN":
                    _Language = "hun";
                    break;
                case "POLISH":
                    _Language = "plk";
                    break;
                case "RUSSIAN":
                    _Language = "rus";
                    break;
                default:
                    _Language = "enu";
                    break;
            }
        }

    }
}
