using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Tekla.Structures;
using Tekla.Structures.Dialog;

namespace CMUTools.Tools
{
  /// <summary>
  /// Provides methods for localizing forms using windows forms ".resx"
  /// files and Tekla Structures ".ail" files. This class can be cut and
  /// paste into another extension easily to provide the same functionality.
  /// </summary>
  public static class TxLocalization
  {
    /// <summary>
    /// Null until first use. It is created once and reused, so each later load adds files to the
    /// same object.
    /// </summary>
    private static Localization _localization;
    private static string _localizationCommonFile;
    private static string _localizationPrivateFile;
    private static string _localizationPropertiesFile;
    /// <summary>
    /// When set, this replaces ApplicationName as the base for the private localization and help
    /// file names. It stays set for all later calls.
    /// </summary>
    private static string _overrideFileName;

    private const string CommonLocalizationFileEndpath = @"messages\DotAppsstrings\DotNetDialogstrings.ail";
    private const string PropertiesLocalizationFile = @"messages\DotAppsstrings\ObjectBrowser.ail";
    private const string PrivateLocalizationFileSubpath = @"messages\DotAppsstrings\";

    #region Public Properties

    /// <summary>
    /// This method returns the value associated with the passed 
    /// advanced option key as a string. If failure, return an empty string. 
    /// </summary>
    /// <param name="udaName">The name of the XS advanced option you wish to get the value of.</param>
    /// <returns></returns>
    private static string GetAdvOption(string udaName)
    {
      // A null or empty key throws instead of returning an empty value.
      if (string.IsNullOrEmpty(udaName)) throw new ArgumentNullException();

      var value = string.Empty;
      TeklaStructuresSettings.GetAdvancedOption(udaName, ref value);

      return value;
    }

    /// <summary>
    /// Returns the "bin" folder of the Tekla Structures install. Useful as the
    /// root install directory for resources.
    /// </summary>
    public static string XsDir
    {
      get { return GetAdvOption(@"XS_DIR"); }
    }

    /// <summary>
    /// Useful for getting access to help files.
    /// </summary>
    public static string XsDataDir
    {
      get { return GetAdvOption(@"XSDATADIR"); }
    }

    /// <summary>
    /// Returns similar values to "ENGLISH", "ENGLISH AMERICAN", "FRENCH", "GERMAN", etc.
    /// </summary>
    public static string XsLanguagestring
    {
      get { return GetAdvOption(@"XS_LANGUAGE"); }
    }

    /// <summary>
    /// The name of the extension as defined in the entry assembly. If for some reason
    /// we cannot find the entry assembly then we will search for the calling assembly.
    /// </summary>
    public static string ApplicationName
    {
      get
      {
        // Assembly.GetEntryAssembly returns null when the process was not started from a managed
        // executable, which is why there is a fallback.
        return Assembly.GetEntryAssembly() == null ? Assembly.GetCallingAssembly().GetName().Name : Assembly.GetEntryAssembly().GetName().Name;
      }
    }

    /// <summary>
    /// This assembly is assumed to have be startup in the user extensions or in the tekla extensions folder.
    /// </summary>
    public static string CallingAssemblyDirectory
    {
      get
      {
        // CodeBase is a file URI. Taking its Path and unescaping it gives a local folder path,
        // e.g. "%20" becomes a space.
        var uriBuilder = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
        return Path.GetDirectoryName(Uri.UnescapeDataString(uriBuilder.Path));
      }
    }

    public static string PrivateLocalizationXmlFileName
    {
      get
      {
        // Example: an override of "CMUTools" gives "CMUTools.xml". With no override, the entry
        // assembly name is used.
        return string.IsNullOrEmpty(_overrideFileName) ? ApplicationName + ".xml" : _overrideFileName + ".xml";
      }
    }

    public static string PrivateLocalizationAilFileName
    {
      get
      {
        return string.IsNullOrEmpty(_overrideFileName) ? ApplicationName + ".ail" : _overrideFileName + ".ail";
      }
    }

    public static string HelpfileFullPath
    {
      get
      {
        var fileName = string.IsNullOrEmpty(_overrideFileName) ? ApplicationName : _overrideFileName;

        // Builds XSDATADIR\help\<short language>\Extensions\<name>. The extension is appended
        // below.
        var help = Path.Combine(Path.Combine(Path.Combine(XsDataDir, @"help"), GetShortLanguage()), @"Extensions") + @"\" + fileName;

        // Extensions are tried in this order, so a .chm wins over a .pdf with the same name.
        if (File.Exists(help + ".chm"))
          return help + ".chm";
        if (File.Exists(help + ".pdf"))
          return help + ".pdf";
        if (File.Exists(help + ".doc"))
          return help + ".doc";
        if (File.Exists(help + ".docx"))
          return help + ".docx";

        // When none exist, the .pdf path is still returned, so callers must not assume the file
        // exists.
        Trace.WriteLine(string.Format("Root help path: {0}, unable to find file with extenion chm, pdf, doc, or docx", help + ".pdf"));
        return help + ".pdf";
      }
    }

    private static Localization Localization
    {
      get
      {
        // The first read loads all language files. Later reads reuse the loaded object.
        if (_localization != null) return _localization; //lazy load

        LoadLanguageFiles();
        return _localization;
      }
    }

    #region Path determination

    private static void LoadLanguageFiles()
    {
      // An existing object is kept, so a repeat call loads the files again into it rather than
      // starting fresh.
      if (_localization == null)
      {
        _localization = new Localization();
      }

      // These checks only skip empty paths. The private path is empty when no file was found.
      if (!string.IsNullOrEmpty(LocalizationCommonFile))
      {
        _localization.LoadFile(LocalizationCommonFile);
      }

      if (!string.IsNullOrEmpty(LocalizationPropertiesFile))
      {
        _localization.LoadFile(LocalizationPropertiesFile);
      }

      // The private file is loaded after the common and properties files.
      if (!string.IsNullOrEmpty(LocalizationPrivateFile))
      {
        _localization.LoadFile(LocalizationPrivateFile);
      }

      // Uses the same short code as the forms and the help path.
      _localization.Language = GetShortLanguage();
    }

    /// <summary>
    /// Lazyloads the common localization file path.
    /// This is the path to the default Tekla standard localization ".ail" file.
    /// </summary>
    private static string LocalizationCommonFile
    {
      get
      {
        // The path is cached once non-empty, so a later change of XS_DIR is not picked up.
        if (!string.IsNullOrEmpty(_localizationCommonFile)) return _localizationCommonFile;

        _localizationCommonFile = Path.Combine(XsDir, CommonLocalizationFileEndpath);
        return _localizationCommonFile;
      }
    }

    /// <summary>
    /// Lazyloads the path to the private localization file.
    /// This is the path to the extensions' ".xml" or ".ail" localization file that is not provide by Tekla.
    /// </summary>
    private static string LocalizationPrivateFile
    {
      get
      {
        // The search runs on every read, so a new override name takes effect without a reset.
        SetPrivateLocalizationFileName();
        return _localizationPrivateFile;
      }
    }

    /// <summary>
    /// var find file sequence:
    /// 1) find any override file name in the default localization subpath
    /// 2) find any override file name in the calling assembly folder
    /// 3) if 1 and 2 both fail, revert to the entry assembly name look around in
    /// the default path "messages\DotAppsstrings\"
    /// 4) if 3 fails, look at the folder where the entry assembly was loaded from
    /// </summary>
    private static void SetPrivateLocalizationFileName()
    {
      var xsDir = XsDir; //we will need this, so only get once

      // Within each folder the .xml file is preferred over the .ail file. The XS_DIR folder is
      // searched before this assembly's folder.
      _localizationPrivateFile = Path.Combine(xsDir, PrivateLocalizationFileSubpath, PrivateLocalizationXmlFileName);
      if (File.Exists(_localizationPrivateFile)) return;
      _localizationPrivateFile = Path.Combine(xsDir, PrivateLocalizationFileSubpath, PrivateLocalizationAilFileName);
      if (File.Exists(_localizationPrivateFile)) return;
      _localizationPrivateFile = Path.Combine(CallingAssemblyDirectory, PrivateLocalizationXmlFileName);
      if (File.Exists(_localizationPrivateFile)) return;
      _localizationPrivateFile = Path.Combine(CallingAssemblyDirectory, PrivateLocalizationAilFileName);
      if (File.Exists(_localizationPrivateFile)) return;

      // The trace shows the last path tried. The field is then emptied so the loaders skip the
      // private file.
      Trace.WriteLine(string.Format("No language localization file found for extension: {0}, at {1}", ApplicationName, _localizationPrivateFile));
      _localizationPrivateFile = string.Empty;
    }

    /// <summary>
    /// Useful for ison-input and ison-output localization.
    /// </summary>
    private static string LocalizationPropertiesFile
    {
      get
      {
        // Cached the same way as the common file path.
        if (!string.IsNullOrEmpty(_localizationPropertiesFile)) return _localizationPropertiesFile;

        _localizationPropertiesFile = Path.Combine(XsDir, PropertiesLocalizationFile);
        return _localizationPropertiesFile;
      }
    }

    #endregion

    #endregion

    #region Constructors

    /// <summary>
    /// Static constructor. Here we are connecting to the TeklaStructures environment. This does not require lisence and is
    /// similar to persistent advanced options. Further, it allows the internal tekla localization tools to pick-up 
    /// environment settings.
    /// </summary>
    static TxLocalization()
    {
      // Runs once, before the first use of any member of this class.
      TeklaStructures.Connect();
    }

    /// <summary>
    /// Call this method at the start of the extensions "Run" method to reset the localized strings. 
    /// </summary>
    /// <param name="baseApplicationName"></param>
    public static void Initialize(string baseApplicationName)
    {
      // This must be set before loading so that the private file search uses the new name.
      _overrideFileName = baseApplicationName;

      _localizationPrivateFile = string.Empty; //reset this since we already have used/cached it before

      LoadLanguageFiles();
    }

    #endregion

    #region Methods

    /// <summary>
    /// This method returns what Tekla wants to call the current language. For most
    /// languages the value is similar to "FRENCH", "GERMAN", "ENGLISH", "SPANISH", etc. There
    /// are some 'variant' of the standard language settings encountered however, "ENGLISH AMERICAN"
    /// as one common example.
    /// </summary>
    /// <returns></returns>
    public static string GetLongLanguage()
    {
      return XsLanguagestring;
    }

    /// <summary>
    /// This method transforms the longer language string such as "ENGLISH AMERICAN" into something
    /// we can really use, like "enu" which is the language identifier used in the translation .resx files
    /// and the localization file functions.
    /// </summary>
    /// <returns></returns>
    public static string GetShortLanguage()
    {
      if (string.IsNullOrEmpty(GetLongLanguage()))
      {
        // A missing XS_LANGUAGE falls back to English.
        return "enu"; //assume english
      }

      // Only exact upper-case names match. For example, "ENGLISH AMERICAN" reaches the default and
      // yields "enu".
      switch (GetLongLanguage())
      {
        case @"ENGLISH":
          return "enu";
        case @"DUTCH":
          return "nld";
        case @"FRENCH":
          return "fra";
        case @"GERMAN":
          return "deu";
        case @"ITALIAN":
          return "ita";
        case @"SPANISH":
          return "esp";
        case @"JAPANESE":
          return "jpn";
        case @"CHINESE SIMPLIFIED":
          return "chs";
        case @"CHINESE TRADITIONAL":
          return "cht";
        case @"CZECH":
          return "csy";
        case @"PORTUGUESE BRAZILIAN":
          return "ptb";
        case @"HUNGARIAN":
          return "hun";
        case @"POLISH":
          return "plk";
        case @"RUSSIAN":
          return "rus";
        default:
          return "enu"; //assume english if we fail to identify the language
      }
    }

    /// <summary>
    /// This method localizes a form, and is especially useful for C++ / DMS extensions because
    /// you may call it during the first open of the form. Note that this call:
    /// references the current calling assembly name in the embedded namespace of the messages folder
    /// loads the common localization file
    /// loads the private (extension only) localization file
    /// </summary>
    /// <param name="form"></param>
    public static void LocalizeForm(ApplicationFormBase form)
    {
      Dialogs.SetSettings(string.Empty); //this setting is critically necessary for proper warning dialogs rendering

      // The language is set on the form's own localization object before its files are loaded.
      form.Localization.Language = GetShortLanguage();

      // Files load in the same order as in LoadLanguageFiles, ending with the private file.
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
    /// This method localizes a form, and is especially useful for C++ / DMS extensions because
    /// you may call it during the first open of the form. Note that this call:
    /// references the current calling assembly name in the embedded namespace of the messages folder
    /// loads the common localization file
    /// loads the private (extension only) localization file
    /// </summary>
    /// <param name="form"></param>
    /// <param name="localizationFileName"></param>
    public static void LocalizeForm(ApplicationFormBase form, string localizationFileName)
    {
      // The override persists after this call and changes the private and help file names for all
      // later lookups.
      _overrideFileName = localizationFileName;

      Dialogs.SetSettings(string.Empty); //this setting is critically necessary for proper warning dialogs rendering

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
    /// Same steps as the ApplicationFormBase overload, applied to plugin dialogs.
    /// </summary>
    public static void LocalizeForm(PluginFormBase form)
    {
      Dialogs.SetSettings(string.Empty); //this setting is critically necessary for proper warning dialogs rendering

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
      // The override persists after this call, as in the overload above.
      _overrideFileName = localizationFileName;

      Dialogs.SetSettings(string.Empty); //this setting is critically necessary for proper warning dialogs rendering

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
    /// Changes only the calling thread. Example: under a culture with comma decimals, 193.675 would
    /// print as "193,675"; after this call it prints "193.675".
    /// </summary>
    public static void InitializeTeklaNumericFormatting()
    {
      //Use this to get around certain regional defaults
      var teklaNumberFormatInfo = new System.Globalization.NumberFormatInfo
      {
        NumberDecimalSeparator = @".",
        NumberGroupSeparator = @",",
        CurrencyDecimalSeparator = @".",
        CurrencyGroupSeparator = @",",
        PercentDecimalSeparator = @".",
        PercentGroupSeparator = @","
      };

      // The culture is cloned because CurrentCulture may be read-only; the clone is writable and
      // then replaces it.
      var teklaNumberCulture = System.Threading.Thread.CurrentThread.CurrentCulture.Clone() as System.Globalization.CultureInfo;
      if (teklaNumberCulture == null) return;
      teklaNumberCulture.NumberFormat = teklaNumberFormatInfo;
      System.Threading.Thread.CurrentThread.CurrentCulture = teklaNumberCulture;
    }

    /// <summary>
    /// Retrieve a localized version of the passed value.
    /// If something went wrong with localization, returns the original value.
    /// </summary>
    /// <param name="tempValue"></param>
    /// <returns></returns>
    public static string GetTranslated(string tempValue)
    {
      try
      {
        // Any failure, including loading the files on first use, returns the key unchanged, e.g.
        // "albl_Pick_points" is shown as is.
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
