/*
 * Finds the Tekla Structures language and localization files, builds one shared Localization
 * object from them, and applies the same files to dialog forms. Paths come from the XS_DIR and
 * XSDATADIR advanced options. The private file name comes from the entry assembly name, or from an
 * override set by Initialize or by the two-argument LocalizeForm overloads. The common and
 * properties paths are cached after their first read, while the private path is resolved again on
 * every read. GetShortLanguage turns the XS_LANGUAGE option into the three-letter code used both
 * to load text and to find help files.
 */
namespace BraceDimensions.Tools
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;

    using Tekla.Structures.Dialog;
    using Tekla.Structures.Dialog.UIControls;

    using TeklaStructures = Tekla.Structures.TeklaStructures;
    using TeklaStructuresSettings = Tekla.Structures.TeklaStructuresSettings;

    /// <summary>
    /// Some standardized C# methods to assist with the localization of an entire C# application.
    /// </summary>
    public static class TxLocalization
    {
        #region fields

        /// <summary>
        /// Built on the first read of Localization and never rebuilt, so override names set or
        /// files added afterwards do not change it.
        /// </summary>
        private static Localization _localization;

        // Full file paths for each type of localization file
        private static string _localizationCommonFile;
        private static string _localizationPrivateFile;
        private static string _localizationPropertiesFile;

        /// <summary>
        /// When null or empty, every file name falls back to ApplicationName. Once set, it stays in
        /// force for later form localization and help lookups until changed again.
        /// </summary>
        private static string _overrideFileName;

        // Standard endpaths the point to the applicable file type
        private const string CommonLocalizationFileEndpath = @"messages\DotAppsStrings\DotNetDialogStrings.ail";
        private const string PropertiesLocalizationFile = @"messages\DotAppsStrings\ObjectBrowser.ail";
        private const string PrivateLocalizationFileSubpath = @"messages\DotAppsStrings\";

        #endregion

        #region properties

        public static string ApplicationName
        {
            get
            {
                // GetEntryAssembly returns null when the process was started by unmanaged code, as
                // with a host application. In that case the calling assembly's name is used
                // instead.
                return Assembly.GetEntryAssembly() == null
                    ? Assembly.GetCallingAssembly().GetName().Name
                    : Assembly.GetEntryAssembly().GetName().Name;
            }
        }

        public static string XsDir
        {
            get
            {
                string dir = string.Empty;

                TeklaStructuresSettings.GetAdvancedOption("XS_DIR", ref dir);
                return dir;
            }
        }

        public static string XsDataDir
        {
            get
            {
                string xsDataDir = string.Empty;

                TeklaStructuresSettings.GetAdvancedOption("XSDATADIR", ref xsDataDir);
                return xsDataDir;
            }
        }

        public static string PrivateLocalizationXmlFileName
        {
            get
            {
                string localizationFile;

                // For example, an override of MyPlugin gives MyPlugin.xml; without one, the result
                // is the assembly name plus .xml.
                if (string.IsNullOrEmpty(_overrideFileName))
                {
                    localizationFile = ApplicationName + ".xml";
                }
                else
                {
                    localizationFile = _overrideFileName + ".xml";
                }

                return localizationFile;
            }
        }

        public static string PrivateLocalizationAilFileName
        {
            get
            {
                string localizationFile;
                // Same choice of base name as the xml variant, used as the fallback private file.
                if (string.IsNullOrEmpty(_overrideFileName))
                {
                    localizationFile = ApplicationName + ".ail";
                }
                else
                {
                    localizationFile = _overrideFileName + ".ail";
                }

                return localizationFile;
            }
        }

        public static string HelpfileFullPath
        {
            get
            {
                // The override takes precedence over the assembly name here too, so help lookups
                // follow the same name as the private localization file.
                string filenameBase = string.IsNullOrEmpty(_overrideFileName) ? ApplicationName : _overrideFileName;

                // look for chm help files in local app
                // By default, the HTML help file (.chm) should be named the same as the .dll file and be in the
                // XSDataDir\help\XX\Extensions folder. Where XX is the 3 character language code for the running
                // instance of Tekla Structures.
                string helpDir = Path.Combine(Path.Combine(XsDataDir, "help", GetShortLanguage()), "Extensions");

                // With XS_LANGUAGE set to GERMAN, this is XsDataDir\help\deu\Extensions\name. The
                // extensions .chm, .pdf, .doc and .docx are tried in that order, and the first
                // file that exists is returned.
                string helpfilepath = Path.Combine(helpDir, filenameBase);

                if (File.Exists(helpfilepath + ".chm"))
                {
                    return helpfilepath + ".chm";
                }

                if (File.Exists(helpfilepath + ".pdf"))
                {
                    return helpfilepath + ".pdf";
                }

                if (File.Exists(helpfilepath + ".doc"))
                {
                    return helpfilepath + ".doc";
                }

                if (File.Exists(helpfilepath + ".docx"))
                {
                    return helpfilepath + ".docx";
                }
                
                // When none of the four exists, the .pdf path is still returned, so callers get a
                // path whose file may be absent.
                Trace.WriteLine($"Root help path: {helpfilepath}.pdf, unable to find file with extenion chm, pdf, doc, or docx");

                return helpfilepath + ".pdf";
            }
        }

        public static Localization Localization
        {
            get
            {
                if (_localization == null)
                {
                    _localization = new Localization();
                    // Loads the common, then the properties, then the private text. The private
                    // path is empty when neither its xml nor its ail file exists, and it is then
                    // skipped.
                    if (!string.IsNullOrEmpty(LocalizationCommonFile))
                    {
                        _localization.LoadFile(LocalizationCommonFile);
                    }

                    if (!string.IsNullOrEmpty(LocalizationPropertiesFile))
                    {
                        _localization.LoadFile(LocalizationPropertiesFile);
                    }

                    if (!string.IsNullOrEmpty(LocalizationPrivateFile))
                    {
                        _localization.LoadFile(LocalizationPrivateFile);
                    }

                    // The language is assigned after all files are loaded, using the same mapping
                    // as form localization.
                    _localization.Language = GetShortLanguage();
                }

                return _localization;
            }
        }

        private static string LocalizationCommonFile
        {
            get
            {
                // Once computed, this path is returned for the rest of the process, so a later
                // change to XS_DIR is not picked up.
                if (!string.IsNullOrEmpty(_localizationCommonFile))
                {
                    return _localizationCommonFile;
                }

                _localizationCommonFile = Path.Combine(XsDir, CommonLocalizationFileEndpath);
                return _localizationCommonFile;
            }
        }

        private static string LocalizationPrivateFile
        {
            get
            {
                // Resolve the private localization file each time it is requested
                SetPrivateLocalizationFileName();
                return _localizationPrivateFile;
            }
        }

        /// <summary>
        /// Prefers XsDir\messages\DotAppsStrings\name.xml and falls back to name.ail in the same
        /// folder. If neither exists, the field is left empty, which every caller treats as having
        /// no private file.
        /// </summary>
        private static void SetPrivateLocalizationFileName()
        {
            string localizationDir = XsDir;

            // first look for xml file starting in XS_DIR by default
            _localizationPrivateFile = Path.Combine(localizationDir, PrivateLocalizationFileSubpath, PrivateLocalizationXmlFileName);

            if (File.Exists(_localizationPrivateFile))
            {
                return;
            }

            _localizationPrivateFile = Path.Combine(localizationDir, PrivateLocalizationFileSubpath, PrivateLocalizationAilFileName);
            if (File.Exists(_localizationPrivateFile))
            {
                return;
            }

            // The path in this message is the .ail one, the last candidate tried.
            Trace.WriteLine($"No language localization file found for extension: {ApplicationName}, at {_localizationPrivateFile}");
            _localizationPrivateFile = string.Empty;
        }

        private static string LocalizationPropertiesFile
        {
            get
            {
                if (!string.IsNullOrEmpty(_localizationPropertiesFile))
                {
                    return _localizationPropertiesFile;
                }

                // Cached the same way as the common file path.
                _localizationPropertiesFile = Path.Combine(XsDir, PropertiesLocalizationFile);
                return _localizationPropertiesFile;
            }
        }

        #endregion

        #region ctors

        /// <summary>
        /// Runs once, before the first use of any static member, so every advanced option read and
        /// path lookup here happens after connecting.
        /// </summary>
        static TxLocalization()
        {
            TeklaStructures.Connect();
        }

        #endregion

        #region public methods

        /// <summary>
        /// If a specific localization file name needs to be set before the translationa happen (before localization objects are instantiated)
        /// </summary>
        /// <param name="baseApplicationName">File name without the extension for the localization file, such as MyPlugin</param>
        public static void Initialize(string baseApplicationName)
        {
            // Must be called before Localization is first read, because that object is cached.
            // Clearing the private path only resets it; its next read resolves it again under the
            // new name.
            _overrideFileName = baseApplicationName;
            _localizationPrivateFile = string.Empty;
        }

        public static string GetLongLanguage()
        {
            string language = string.Empty;

            TeklaStructuresSettings.GetAdvancedOption("XS_LANGUAGE", ref language);
            return language;
        }

        public static string GetShortLanguage()
        {
            // An empty option maps to English, and so does any value not listed below. For
            // example, CHINESE SIMPLIFIED gives chs. Matching is exact and case-sensitive on the
            // option text.
            if (string.IsNullOrEmpty(GetLongLanguage()))
            {
                return "enu";
            }

            switch (GetLongLanguage())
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

        public static void LocalizeForm(ApplicationFormBase form)
        {
            Dialogs.SetSettings(string.Empty);
            // The language is set first. Then each of the three files is loaded only if its path
            // is non-empty and the file exists, and Localize applies the loaded text to the form.
            form.Localization.Language = GetShortLanguage();
            if (!string.IsNullOrEmpty(LocalizationCommonFile) && File.Exists(LocalizationCommonFile))
            {
                form.Localization.LoadFile(LocalizationCommonFile);
            }

            if (!string.IsNullOrEmpty(LocalizationPropertiesFile) && File.Exists(LocalizationPropertiesFile))
            {
                form.Localization.LoadFile(LocalizationPropertiesFile);
            }

            if (!string.IsNullOrEmpty(LocalizationPrivateFile) && File.Exists(LocalizationPrivateFile))
            {
                form.Localization.LoadFile(LocalizationPrivateFile);
            }

            form.Localization.Localize(form);
        }

        public static void LocalizeForm(ApplicationFormBase form, string localizationFileName)
        {
            // Sets the override for the whole class, not just this call. Later LocalizeForm calls,
            // help lookups and a not-yet-built Localization all use this name too.
            _overrideFileName = localizationFileName;
            Dialogs.SetSettings(string.Empty);
            form.Localization.Language = GetShortLanguage();
            if (!string.IsNullOrEmpty(LocalizationCommonFile) && File.Exists(LocalizationCommonFile))
            {
                form.Localization.LoadFile(LocalizationCommonFile);
            }

            if (!string.IsNullOrEmpty(LocalizationPropertiesFile) && File.Exists(LocalizationPropertiesFile))
            {
                form.Localization.LoadFile(LocalizationPropertiesFile);
            }

            if (!string.IsNullOrEmpty(LocalizationPrivateFile) && File.Exists(LocalizationPrivateFile))
            {
                form.Localization.LoadFile(LocalizationPrivateFile);
            }

            form.Localization.Localize(form);
        }

        /// <summary>
        /// Same steps as the ApplicationFormBase overload, applied to a plugin dialog.
        /// </summary>
        public static void LocalizeForm(PluginFormBase form)
        {
            Dialogs.SetSettings(string.Empty);
            form.Localization.Language = GetShortLanguage();
            if (!string.IsNullOrEmpty(LocalizationCommonFile) && File.Exists(LocalizationCommonFile))
            {
                form.Localization.LoadFile(LocalizationCommonFile);
            }

            if (!string.IsNullOrEmpty(LocalizationPropertiesFile) && File.Exists(LocalizationPropertiesFile))
            {
                form.Localization.LoadFile(LocalizationPropertiesFile);
            }

            if (!string.IsNullOrEmpty(LocalizationPrivateFile) && File.Exists(LocalizationPrivateFile))
            {
                form.Localization.LoadFile(LocalizationPrivateFile);
            }

            form.Localization.Localize(form);
        }

        public static void LocalizeForm(PluginFormBase form, string localizationFileName)
        {
            // Persists the override class-wide, just as the ApplicationFormBase overload with a
            // file name does.
            _overrideFileName = localizationFileName;
            Dialogs.SetSettings(string.Empty);
            form.Localization.Language = GetShortLanguage();
            if (!string.IsNullOrEmpty(LocalizationCommonFile) && File.Exists(LocalizationCommonFile))
            {
                form.Localization.LoadFile(LocalizationCommonFile);
            }

            if (!string.IsNullOrEmpty(LocalizationPropertiesFile) && File.Exists(LocalizationPropertiesFile))
            {
                form.Localization.LoadFile(LocalizationPropertiesFile);
            }

            if (!string.IsNullOrEmpty(LocalizationPrivateFile) && File.Exists(LocalizationPrivateFile))
            {
                form.Localization.LoadFile(LocalizationPrivateFile);
            }

            form.Localization.Localize(form);
        }

        /// <summary>
        ///  Currently translated data numbers are not formatted using english/standard formatting with a period.
        /// The only way around this is to set the current running instance of the culture to something standard.
        /// http://social.msdn.microsoft.com/Forums/vstudio/en-US/0ec88556-6c74-43f1-8525-16607a624879/localization-issue-in-wpf-4-for-some-languages-numbers-are-displayed-with-invalid-format?forum=wpf
        /// http://support.microsoft.com/kb/824685
        /// </summary>
        // ReSharper disable once InconsistentNaming
        public static void InitializeTeklaNumericFormatting()
        {
            // Only the separators change: a period for decimals and a comma for grouping, for
            // numbers, currency and percentages. Other culture settings, such as dates, stay as
            // cloned.
            var newCultureInfo = new NumberFormatInfo {
                NumberDecimalSeparator = ".",
                NumberGroupSeparator = ",",
                CurrencyDecimalSeparator = ".",
                CurrencyGroupSeparator = ",",
                PercentDecimalSeparator = ".",
                PercentGroupSeparator = ","
            };

            // Works on a clone because the current culture can be read-only. Only the calling
            // thread is affected; afterwards 2.5 formats as 2.5 even if the original culture used
            // a comma.
            var tempCultureInfo = Thread.CurrentThread.CurrentCulture.Clone() as CultureInfo;
            if (tempCultureInfo == null)
            {
                return;
            }

            tempCultureInfo.NumberFormat = newCultureInfo;
            Thread.CurrentThread.CurrentCulture = tempCultureInfo;
        }

        /// <summary>
        /// Clean method for returning translated strings
        /// </summary>
        /// <param name="tempValue">String to translate</param>
        /// <returns></returns>
        public static string GetTranslated(string tempValue)
        {
            try
            {
                // Any exception returns the input unchanged, including one thrown while the shared
                // Localization is first built. Missing or broken files therefore yield
                // untranslated text instead of a failure.
                return Localization.GetText(tempValue);
            }
            catch (Exception)
            {
                return tempValue;
            }
        }

        #endregion
    }
}
