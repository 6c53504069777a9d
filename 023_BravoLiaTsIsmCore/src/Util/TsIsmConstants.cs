/*
 * Shared constants read across the application. They cover the ISM application and analysis plugin
 * names, the form title, and the temporary analysis model name. They also hold the attribute names
 * of the radial grid plugin, the standard organisation and mapping file extension, the registry
 * key paths and value names for data, settings, filters, logging and localisation, and a default
 * document name.
 */
namespace BravoLia.TsIsmCore.Util
{
    public class TsIsmConstants
    {
        public const string VERSION = "2.0";
        



        public const string AnalysisPluginName = "TS2016_ISM_LINK_PLUGIN";
        public const string FormTitle = "Bentley ISM CONNECT Edition";
        /// <summary>
        /// Passed to IsmEntryPoint.BackgroundStartup when the program starts.
        /// </summary>
        public const string APPLICATIONNAME = "ISM_PLUGIN";

        public const string DUMMYANALYSISMODELNAME = "ISM temporary model";

        public const string RadialGridPluginName = "RadialGrid";

        /// <summary>
        /// Radial grid attribute names come in per-axis sets for X, Y and Z: spans, labels, and
        /// extensions to the right, left, below and above.
        /// </summary>
        public const string RadialGridPluginSpansX = "SpansX";
        public const string RadialGridPluginSpansY = "SpansY";
        public const string RadialGridPluginSpansZ = "SpansZ";

        public const string RadialGridPluginLabelsX = "LabelsX";
        public const string RadialGridPluginLabelsY = "LabelsY";
        public const string RadialGridPluginLabelsZ = "LabelsZ";

        public const string RadialGridPluginExtXRight = "ExtXRight";
        public const string RadialGridPluginExtYRight = "ExtYRight";
        public const string RadialGridPluginExtZRight = "ExtZRight";

        public const string RadialGridPluginExtXLeft = "ExtXLeft";
        public const string RadialGridPluginExtYLeft = "ExtYLeft";
        public const string RadialGridPluginExtZLeft = "ExtZLeft";

        public const string RadialGridPluginExtXBelow = "ExtXBelow";
        public const string RadialGridPluginExtYBelow = "ExtYBelow";
        public const string RadialGridPluginExtZBelow = "ExtZBelow";

        public const string RadialGridPluginExtXAbove = "ExtXAbove";
        public const string RadialGridPluginExtYAbove = "ExtYAbove";
        public const string RadialGridPluginExtZAbove = "ExtZAbove";

        public const int RadialGridPluginNumber = -100000;

        public const string STANDARDORGANIZATION = "CEN";


        public const string MAPPINGFILEEXTENSION = ".map";

        /// <summary>
        /// The Wow6432Node path is the registry view that 32-bit programs see on 64-bit Windows.
        /// Debug reads only RegistryKey.
        /// </summary>
        public const string RegistryKey64 = "SOFTWARE\\Wow6432Node\\Tekla\\Structures\\Plugins\\AnalysisDotNet\\TS2016_ISM_LINK_PLUGIN";
        public const string RegistryKey = "SOFTWARE\\Tekla\\Structures\\Plugins\\AnalysisDotNet\\TS2016_ISM_LINK_PLUGIN";
        public const string RegistryKeyDataFolder = "DataFolder";
        public const string RegistryKeyEnvironmentSettingsFile = "EnvironmentSettingsFile";
        public const string RegistryKeyFiltersPath = "FiltersPath";
        /// <summary>
        /// Debug reads the value with this name to find the log4net configuration file.
        /// </summary>
        public const string LoggerConfigFile = "LoggerConfigFile";
        public const string LoggerFilePath = "LoggerFilePath";
        public const string LocalizationFile = "LocalizationFile";
        public const string DefaultProjectWiseDocumentName = "untitled";
    }
}
