using Tekla.Structures;
using Tekla.Structures.Dialog;
using static Tekla.Structures.TeklaStructures;
using System;
using System.IO;
using System.Windows.Forms;

namespace PlateBeamConverter
{
    public static class LocalizationTools
    {
        private static Localization myLocalization;

        /// <summary>
        /// Returns the current localization.
        /// </summary>
        public static Localization Localization
        {
            get
            {
                // Get localization if not yet set
                if (myLocalization == null)
                {
                    // Cached in the static field once a language is set.
                    myLocalization = new Localization();
                    string _localizationFile = GetLocalizationFile();

                    string languageCode = String.Empty;
                    TeklaStructuresSettings.GetAdvancedOption("XS_LANGUAGE", ref languageCode);

                    // An empty path means GetLocalizationFile found no file. Both values are
                    // needed before anything is loaded.
                    if (_localizationFile != String.Empty && languageCode != String.Empty)
                    {
                        try
                        {
                            myLocalization.LoadFile(_localizationFile);
                            myLocalization.Language = GetShortLanguage(languageCode);
                        }
                        catch (Exception)
                        {
                            // Intentional
                        }
                    }
                }

                // Check localization
                if (myLocalization != null && myLocalization.Language == null)
                {
                    // Language not set, load localization from ail again
                    myLocalization = new Localization();
                    // Reached when the first attempt left Language unset, because the file or
                    // XS_LANGUAGE was missing or loading threw. Unlike the first attempt,
                    // exceptions from LoadFile here reach the caller.
                    string _localizationFile = GetLocalizationFile();

                    string languageCode = String.Empty;
                    TeklaStructuresSettings.GetAdvancedOption("XS_LANGUAGE", ref languageCode);

                    if (_localizationFile != String.Empty && languageCode != String.Empty)
                    {
                        myLocalization.LoadFile(_localizationFile);
                        myLocalization.Language = GetShortLanguage(languageCode);
                    }
                }
                // While no language is set, every access builds a new Localization and reads the
                // settings again.
                return myLocalization;
            }
        }

        // Provide localization name
        public static string LocalizationName { get; set; }

        /// <summary>
        /// Prepare the form internal localization.
        /// </summary>
        /// <param name="form">Form to be converted with inner texts.</param>
        public static void LocalizeForm( Attributes form )
        {
            // Need to be named like executable but with ".ail" file extension
            string _fileName = Path.GetFileNameWithoutExtension( Application.ExecutablePath ) + ".ail";

            TeklaStructures.Environment.LoadLocalizationFile( _fileName );

            // Check if localization is available from TeklaStructures dll, else load local resources
            if ( form.Text == TeklaStructures.Environment.Localization.GetText( form.Text ) )
            {
                // Localisation not available, try to get local ail
                string path = Application.StartupPath + Path.DirectorySeparatorChar + _fileName;
                // Reached only when the form title translates to itself, which is taken to mean
                // the host had no translations for this form.
                if ( File.Exists( path ) )
                {
                    // Load the local ail in the TeklaStructures localization
                    try
                    {
                        TeklaStructures.Environment.Localization.LoadAilFile( path );
                    }
                    catch ( Exception ex )
                    {
                        // A failed load is only written to the console. The form is still
                        // localized with whatever texts are available.
                        System.Console.WriteLine( ex );
                    }
                }
            }

            // Localize the given form
            TeklaStructures.Environment.Localization.Localize( form );
        }

        /// <summary>
        /// Find the ail file in the Tekla messages folder, or next to the application if it is not available there.
        /// </summary>
        /// <returns>Return path of the ail file or empty string</returns>
        public static string GetLocalizationFile()
        {
            // Overwrites any LocalizationName set by callers on every call.
            LocalizationName = "PlateBeamConverter";

            // Get Tekla directory
            string directoryName = String.Empty;
            TeklaStructuresSettings.GetAdvancedOption("XS_DIR", ref directoryName);

            // If XS_DIR is unset, the combined path is relative and resolves against the current
            // directory.
            string _ailPath = Path.Combine(directoryName, "messages\\DotAppsStrings\\" + LocalizationName + ".ail");

            if (!File.Exists(_ailPath))
            {
                // Falls back to the file beside the executable when the host's messages folder has
                // none.
                _ailPath = Path.Combine(Application.StartupPath, (LocalizationName + ".ail"));

                if (!File.Exists(_ailPath))
                {
                    _ailPath = String.Empty;
                }

            }

            return _ailPath;
        }

        /// <summary>
        /// Get short language code
        /// </summary>
        /// <param name="inLanguage">Long language string</param>
        /// <returns>Short language string</returns>
        private static string GetShortLanguage(string inLanguage)
        {
            // Matches exact XS_LANGUAGE values, for example "GERMAN" gives "deu".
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
                    // Unlisted or differently cased names fall back to "enu", so a successful load
                    // always sets a language.
                    return "enu";
            }
        }
    }
}
