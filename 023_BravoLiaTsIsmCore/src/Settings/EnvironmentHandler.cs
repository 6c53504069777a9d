/*
 * Loads named mapping environments from files in a data folder that the Windows registry names,
 * and keeps one as the process-wide current environment. The rest of the code reads materials,
 * profiles and section prefixes from that current environment. InitEnvironment reads Tekla
 * advanced options, then the user's saved default name, then the environment catalog XML. Each
 * catalog entry becomes an Environment whose material list, profile list and shape prefixes are
 * filled from further files it names. All state is static and shared, so InitEnvironment must run
 * before the getters, and the saved default must be read before the catalog so each entry can be
 * matched against it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.XPath;

using log4net;
using log4net.Repository.Hierarchy;

using Microsoft.Win32;

using Tekla.Structures;

using TSM = Tekla.Structures.Model;

using BravoLia.TsIsmCore.Util;

namespace BravoLia.TsIsmCore.Settings
{
    /// <summary>
    /// Static-only holder of the environment catalog and the current selection; every method reads
    /// or writes the same static fields.
    /// </summary>
    public class EnvironmentHandler
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(EnvironmentHandler));

        /// <summary>
        /// File name inside the registry DataFolder that SaveUserSettings writes and
        /// AcquireUserSettings reads back.
        /// </summary>
        const string DefaultEnvironmentFile = "defaultEnvironment.xml";
        /// <summary>
        /// True when XS_IMPERIAL is "1" or "true" in any letter case.
        /// </summary>
        static bool isImperial;
        /// <summary>
        /// Filled from XS_AD_ENVIRONMENT; in this class it is used only as the name of the dummy
        /// environment.
        /// </summary>
        static string currentEnvironmentString; // cataloged environment
        /// <summary>
        /// Name read from the user's defaultEnvironment.xml; set to null when that file has no
        /// readable entry, and left unchanged when the file is absent.
        /// </summary>
        static string defaultUserEnvironmentString;
        /// <summary>
        /// Null until InitEnvironment or SetEnvironment assigns it; the Get...Entries methods
        /// dereference it directly.
        /// </summary>
        static Environment currentEnvironment; // actual environment

        /// <summary>
        /// Environment named by the user's saved default, else the catalog entry marked
        /// default="true"; may stay null.
        /// </summary>
        static Environment defaultEnvironment;
        static Environment userDefaultEnvironment;

        /// <summary>
        /// Catalog keyed by each entry's name attribute; it is never cleared, so a second
        /// InitEnvironment adds to or replaces entries rather than starting over.
        /// </summary>
        static Dictionary<String, Environment> environmentsByName = new Dictionary<string, Environment>();
        public static bool IsImperial { get => isImperial; set => isImperial = value; }
        public static string CurrentEnvironmentString { get => currentEnvironmentString; set => currentEnvironmentString = value; }
        /// <summary>
        /// Read-only here; assignment goes through the SetEnvironment overloads.
        /// </summary>
        public static Environment CurrentEnvironment { get => currentEnvironment;}

        public static void InitEnvironment()
        {
            // The starting value "-1" is neither "1" nor "TRUE", so isImperial stays false unless
            // the option yields one of those.
            string imperialOption = "-1";
            TeklaStructuresSettings.GetAdvancedOption("XS_AD_ENVIRONMENT", ref currentEnvironmentString);
            Logger.Debug("environment from Tekla Structures settings: " + currentEnvironmentString);
            TeklaStructuresSettings.GetAdvancedOption("XS_IMPERIAL", ref imperialOption);
            Logger.Debug("imperial setting: " + imperialOption);
            // CompareTo on the upper-cased text makes the check case-insensitive: "1", "true" and
            // "True" give true, while "0" and "-1" give false.
            isImperial = imperialOption == "1" || imperialOption.ToUpper().CompareTo("TRUE") == 0;
            Logger.Debug("Current environment is " + currentEnvironmentString);

            // load the environment set in Windows registry
            RegistryKey RK = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Tekla\Structures\Plugins\AnalysisDotNet\TS2016_ISM_LINK_PLUGIN");
            // A missing key returns before any file is read, leaving currentEnvironment as it was,
            // which may be null.
            if (RK == null)
            {
                Logger.Error(@"Windows Registry Key SOFTWARE\Tekla\Structures\Plugins\AnalysisDotNet\TS2016_ISM_LINK_PLUGIN not found");
                return;
            }

            string environmentSettingsFile = RK.GetValue("EnvironmentSettingsFile") as string;
            RK.Close();

            // File.Exists returns false for a null path, so a missing EnvironmentSettingsFile
            // value also ends here with the dummy environment.
            if (!File.Exists(environmentSettingsFile))
            {
                Logger.Error("No environment settings file found");
                currentEnvironment = CreateDummyEnvironment();
                return;
            }

            // Must precede AcquireEnvironmentSettings, because that pass compares each catalog
            // name with defaultUserEnvironmentString.
            AcquireUserSettings(); // to check if there is a default environment defined.

            AcquireEnvironmentSettings(environmentSettingsFile);

            //check default environment and current environment
            if (currentEnvironment == null)
            {
                currentEnvironment = defaultEnvironment;
            }

            if (currentEnvironment == null && environmentsByName.Count > 0)
            {
                // Takes whichever entry the dictionary enumerates first and stops; this is reached
                // only when the catalog has entries but none matched the user default or was
                // marked default="true".
                foreach (Environment e in environmentsByName.Values)
                {
                    currentEnvironment = e;
                    break;
                }
            }

            if (currentEnvironment == null)
            {
                // After this point currentEnvironment is non-null on every path that reached the
                // catalog.
                currentEnvironment = CreateDummyEnvironment();
            }

        }

        /// <summary>
        /// Returns a new list on each call, but the Environment objects are shared, so changes made
        /// to them affect the current environment too.
        /// </summary>
        public static List<Environment> GetAvailableEnvironments()
        {
            return new List<Environment>(environmentsByName.Values);
        }

        public static Environment GetDefaultEnvironment()
        {
            return defaultEnvironment;
        }

        // Set by environment name - Used in Plugin
        public static void SetEnvironment(string currentEnvironmentNameToSet)
        {
            // An unknown name falls back to defaultEnvironment, which is itself null when no
            // catalog entry qualified.
            if (environmentsByName.ContainsKey(currentEnvironmentNameToSet))
            {
                currentEnvironment = environmentsByName[currentEnvironmentNameToSet];
                return;
            }
            // else
            currentEnvironment = defaultEnvironment;
        }

        public static void SetEnvironment(Environment currentEnvironmentToSet)
        {
            currentEnvironment = currentEnvironmentToSet;
        }

        /// <summary>
        /// Only writes the name to the user settings file; defaultEnvironment and
        /// currentEnvironment keep their values until InitEnvironment runs again and reads the
        /// file.
        /// </summary>
        public static void SetAsDefaultEnvironment(String environmentName)
        {
            SaveUserSettings(environmentName);
            
        }

        /// <summary>
        /// Returns the current environment's live list, not a copy, so callers that edit it edit
        /// the environment; currentEnvironment must already be set.
        /// </summary>
        public static List<string> GetMaterialEntries() // ISM material names -> environment
        {
            return currentEnvironment.Materials;
        }

        public static List<string> GetRebarMaterialEntries() // ISM material names -> environment
        {
            return currentEnvironment.RebarMaterials;
        }

        public static List<string> GetProfileEntries() // ISM profile names -> environment
        {
            return currentEnvironment.Profiles;
        }

        /// <summary>
        /// Yields null when the current environment has no section element for the shape.
        /// </summary>
        public static string GetPrefixForShape(SectionShapesEnum shapeEnum)
        {
            return  currentEnvironment.GetPrefixForShape(shapeEnum);
        }

        /// <summary>
        /// Parses the catalog file; if loading fails, the error is logged and the method returns
        /// before defaultEnvironment is reset, so that field keeps its earlier value.
        /// </summary>
        private static void AcquireEnvironmentSettings(string filePath)
        {
            XmlDocument doc = new XmlDocument();
            // A null resolver keeps the loader from fetching external DTDs or entities named in
            // the file.
            doc.XmlResolver = null;

            try
            {
                doc.Load(filePath);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return;
            }

            XmlNodeList nodeList = doc.GetElementsByTagName("environment");
            defaultEnvironment = null; // first in the file, or the one with attribute default = true
            // Ends up holding the last element whose default attribute is "true" in any case;
            // stays null when no element is marked.
            Environment firstEnvironmentInFile = null;

            foreach (XmlNode environmentNode in nodeList)
            {
                XmlElement environmentElement = environmentNode as XmlElement;
                if (environmentElement != null)
                {
                    // get name (id) of environment
                    string name = environmentElement.GetAttribute("name");
                    string label = environmentElement.GetAttribute("label");
                    string sectionFile = environmentElement.GetAttribute("section_file");
                    string materialFile = environmentElement.GetAttribute("material_file");
                    // GetAttribute returns an empty string for a missing attribute, so the ToLower
                    // check below is simply false rather than failing.
                    string isEnvironmentDefault = environmentElement.GetAttribute("default");

                    Environment environments = new Environment(name);
                    environments.Label = label;
                    // Both helpers resolve the file names against DataFolder; a missing file
                    // leaves the matching list empty.
                    AcquireMaterialMappingForEnvironment(environments, materialFile);
                    AcquireSectionSettingsForEnvironment(environments, sectionFile);

                    // For duplicate names, the later definition replaces the earlier one: two
                    // entries named "US" leave only the second in the catalog.
                    if (!environmentsByName.ContainsKey(name))
                    {
                        environmentsByName.Add(name, environments);
                    }
                    else
                    {
                        Logger.Warn("ridefinition of " + name + " environmnet");
                        environmentsByName[name] = environments;
                    }

                    // is the default environment user defined? if so
                    if (!string.IsNullOrEmpty(defaultUserEnvironmentString) && defaultUserEnvironmentString == name)
                        defaultEnvironment = environments;

                    if (isEnvironmentDefault.ToLower() == "true")
                    {
                        firstEnvironmentInFile = environments;
                    }
                  
                }
            }

            if (defaultEnvironment == null)
                defaultEnvironment = firstEnvironmentInFile;

        }

        /// <summary>
        /// Reads the saved default name. When the file is absent, defaultUserEnvironmentString is
        /// left unchanged.
        /// </summary>
        private static void AcquireUserSettings()
        {
            // whre is the Tekla settings folder
            RegistryKey RK = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Tekla\Structures\Plugins\AnalysisDotNet\TS2016_ISM_LINK_PLUGIN");
            if (RK == null)
            {
                Logger.Error(@"Windows Registry Key SOFTWARE\Tekla\Structures\Plugins\AnalysisDotNet\TS2016_ISM_LINK_PLUGIN not found");
                return;
            }

            string userSettingsFolder = RK.GetValue("DataFolder") as string; // User settings folder
            RK.Close();

            string defaultEnvironmentFile = Path.Combine(userSettingsFolder, DefaultEnvironmentFile);
            if (File.Exists(defaultEnvironmentFile))
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;

                try
                {
                    doc.Load(defaultEnvironmentFile);
                  
                    // Only the first default_environment element counts. If there is none, the
                    // indexer yields null and reading InnerText throws, which the catch turns into
                    // a null name.
                    XmlNode DefaultEnvironmentEntry = doc.GetElementsByTagName("default_environment")[0];
                    defaultUserEnvironmentString = DefaultEnvironmentEntry.InnerText;

                }
                catch
                {
                    Logger.Debug("no default environmnet set");
                    defaultUserEnvironmentString = null;
                }
            }
        }


        /// <summary>
        /// Writes an XML declaration plus a single default_environment root whose text is the name,
        /// the same shape AcquireUserSettings reads back.
        /// </summary>
        private static void SaveUserSettings(String defaultEnvironmentName)
        {
            XmlDocument doc = new XmlDocument();
            // add declaration UTF-8
            XmlNode docNode = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
            doc.AppendChild(docNode);
            // create new root
            //root is: default_environment
            XmlElement root = doc.CreateElement("default_environment");
            root.InnerText = defaultEnvironmentName;
            doc.AppendChild(root);

            RegistryKey RK = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Tekla\Structures\Plugins\AnalysisDotNet\TS2016_ISM_LINK_PLUGIN");
            if (RK == null)
            {
                Logger.Error(@"Windows Registry Key SOFTWARE\Tekla\Structures\Plugins\AnalysisDotNet\TS2016_ISM_LINK_PLUGIN not found");
                return;
            }

            string userSettingsFolder = RK.GetValue("DataFolder") as string; // User settings folder
            RK.Close();

            string defaultEnvironmentFile = Path.Combine(userSettingsFolder, DefaultEnvironmentFile);
            try
            {
                // File.CreateText overwrites any existing file. Failures are only logged, so the
                // caller is not told whether the save worked.
                using (StreamWriter sw = File.CreateText(defaultEnvironmentFile))
                {
                    XmlWriter xtw = XmlWriter.Create(sw, new XmlWriterSettings { Encoding = System.Text.Encoding.UTF8 });

                    doc.WriteContentTo(xtw);

                    // Closing the XmlWriter flushes its buffered output into the StreamWriter
                    // before the using block disposes it.
                    xtw.Close();
                }
            }
            catch
            {
                Logger.Error("cannot save user defined environment");
            }
        }

        /// <summary>
        /// The dummy has only the XS_AD_ENVIRONMENT name, empty lists and no prefixes; its label is
        /// null, so its ToString returns null.
        /// </summary>
        private static Environment CreateDummyEnvironment()
        {
            Environment environment = new Environment(currentEnvironmentString);

            return environment;
        }

        /// <summary>
        /// Keeps, in file order and unchanged, every line that is not blank and does not begin with
        /// "!". If the registry key or file is missing, the method returns before assigning
        /// anything, leaving the constructor's empty Materials list.
        /// </summary>
        private static void AcquireMaterialMappingForEnvironment(Environment environment, string materialFile)
        {
            List<string> materialMappingTable = new List<string>();

            // where is the material file
            RegistryKey RK = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Tekla\Structures\Plugins\AnalysisDotNet\TS2016_ISM_LINK_PLUGIN");
            if (RK == null)
            {
                Logger.Error(@"Windows Registry Key SOFTWARE\Tekla\Structures\Plugins\AnalysisDotNet\TS2016_ISM_LINK_PLUGIN not found");
                return;
            }

            string dataFolder = RK.GetValue("DataFolder") as string; // User settings folder
            RK.Close();

            string fileName = Path.Combine(dataFolder, materialFile);

            if (!File.Exists(fileName))
            {
                Logger.Error("Material Mapping " + fileName + " file not found");
                return;
            }

            string result = string.Empty;
            StreamReader sr = null;
            try
            {
                sr = new StreamReader(fileName);

                String line = string.Empty;
                // The loop ends when ReadLine returns null at end of file.
                while ((line = sr.ReadLine()) != null && result == string.Empty)
                {
                    // The "!" test runs on the raw line: "! header" and "   " are skipped and
                    // "S235" is kept, but an indented "  !note" is also kept.
                    if (!line.StartsWith("!") && line.Trim().Length != 0)
                    {
                        materialMappingTable.Add(line);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error reading and parsing file " + fileName, ex);
            }
            finally
            {
                if (sr != null) sr.Close();
            }

            // Runs after the finally block, so if reading fails partway, the lines read before the
            // error still become the material list.
            environment.Materials = materialMappingTable;
        }

        /// <summary>
        /// Reads the per-environment section settings XML: the profile standard organization, the
        /// mapping and user profile table files, and the prefix for each section shape.
        /// </summary>
        private static void AcquireSectionSettingsForEnvironment(Environment environment, string sectionSettingsFile)
        {
            // where is the  settings file
            RegistryKey RK = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Tekla\Structures\Plugins\AnalysisDotNet\TS2016_ISM_LINK_PLUGIN");
            if (RK == null)
            {
                Logger.Error(@"Windows Registry Key SOFTWARE\Tekla\Structures\Plugins\AnalysisDotNet\TS2016_ISM_LINK_PLUGIN not found");
                return;
            }

            string dataFolder = RK.GetValue("DataFolder") as string; // User settings folder
            RK.Close();

            string sectionSettingsFilePath = Path.Combine(dataFolder, sectionSettingsFile);

            if (!File.Exists(sectionSettingsFilePath))
            {
                Logger.Error("Profile Settings " + sectionSettingsFilePath+ " file not found");
                return;
            }

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;

            try
            {
                doc.Load(sectionSettingsFilePath);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return;
            }

            XmlNodeList standard_nodeList = doc.GetElementsByTagName("standard");
            XmlNodeList mapping_table_nodeList = doc.GetElementsByTagName("mapping_table");
            XmlNodeList user_table_nodeList = doc.GetElementsByTagName("user_table");
            XmlNodeList section_nodeList = doc.GetElementsByTagName("section");
            
            // Only the first standard, mapping_table and user_table element is used; later ones
            // are ignored.
            if (standard_nodeList.Count > 0)
            {
                XmlElement standard_Element = standard_nodeList[0] as XmlElement;
                if (standard_Element != null)
                {
                    string organization = standard_Element.InnerText.Trim();
                    Logger.Debug("standard organization: " + organization);
                    environment.ProfileStandardOrganization = organization;
                }
            }

            if (mapping_table_nodeList.Count > 0)
            {
                XmlElement mapping_table_Element = mapping_table_nodeList[0] as XmlElement;
                if (mapping_table_Element != null)
                {
                    string sectionFile = mapping_table_Element.GetAttribute("file");

                    Logger.Debug("Acquiring section file " + sectionFile);

                    // The mapping table and the user table both append to the same Profiles list,
                    // and the mapping table entries come first.
                    AcquireSectionMappingForEnvironment(environment, sectionFile);
                }
            }

            if (user_table_nodeList.Count > 0)
            {
                XmlElement user_table_Element = user_table_nodeList[0] as XmlElement;
                if (user_table_Element != null)
                {
                    string userSectionFile = user_table_Element.GetAttribute("file");

                    Logger.Debug("Acquiring user section file " + userSectionFile);

                    AcquireSectionMappingForEnvironment(environment, userSectionFile);
                }
            }

            foreach (XmlNode sectionNode in section_nodeList)
            {
                XmlElement sectionElement = sectionNode as XmlElement;
                if (sectionElement != null)
                {
                    string shape = sectionElement.GetAttribute("shape");
                    string prefix = sectionElement.GetAttribute("prefix");

                    // A section element without a shape attribute passes an empty string to the
                    // converter.
                    SectionShapesEnum shapeEnum = SectionShapeConverter.ToSectionShapeEnum(shape);
                    // For a repeated shape, the last prefix in the file wins and a warning is
                    // logged.
                    if (!environment.ParametricPrefixes.ContainsKey(shapeEnum))
                    {
                        environment.ParametricPrefixes.Add(shapeEnum, prefix);
                    }
                    else
                    {
                        Logger.Warn("duplicate entry for shape " + SectionShapeConverter.FromSectionShape(shapeEnum) + " in environment " + environment.Name);
                        environment.ParametricPrefixes[shapeEnum] = prefix;
                    }

                }
            }

        }

        /// <summary>
        /// Appends to the environment's existing Profiles list instead of replacing it. A mapping
        /// table with 3 kept lines followed by a user table with 2 gives 5 entries, mapping lines
        /// first. The line filter is the same as for materials.
        /// </summary>
        private static void AcquireSectionMappingForEnvironment(Environment environment, string sectionFile)
        {
            List<string> profileMappingTable = environment.Profiles;


            // where is the section file
            RegistryKey RK = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Tekla\Structures\Plugins\AnalysisDotNet\TS2016_ISM_LINK_PLUGIN");
            if (RK == null)
            {
                Logger.Error(@"Windows Registry Key SOFTWARE\Tekla\Structures\Plugins\AnalysisDotNet\TS2016_ISM_LINK_PLUGIN not found");
                return;
            }

            string dataFolder = RK.GetValue("DataFolder") as string; // User settings folder
            RK.Close();

            string fileName = Path.Combine(dataFolder, sectionFile);

            if (!File.Exists(fileName))
            {
                Logger.Error("Profile Mapping " + fileName + " file not found");
                return;
            }

            string result = "";
       
            StreamReader sr = null;
            try
            {
                sr = new StreamReader(fileName);

                String line = string.Empty;
                while ((line = sr.ReadLine()) != null && result == string.Empty)
                {
                    if (!line.StartsWith("!") && line.Trim().Length != 0)
                    {
                        profileMappingTable.Add(line);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error reading and parsing file " + fileName, ex);

            }
            finally
            {
                if (sr != null) sr.Close();
            }

            // Assigns back the same list object it appended to, so the Profiles reference does not
            // change.
            environment.Profiles = profileMappingTable;

        }



    }
    /// <summary>
    /// A named bundle of mapping data. The constructor makes every collection empty and non-null,
    /// so a new or dummy environment returns empty lists instead of null.
    /// </summary>
    public class Environment
    {
        private String name;
        private String label;
        private String profileStandardOrganization;
        private List<string> profiles;
        private List<string> materials;
        private List<string> rebarMaterials;
        private Dictionary<SectionShapesEnum, string> parametricPrefixes;

        public Environment(String name)
        {
            this.name = name;
            this.profileStandardOrganization = string.Empty;
            this.profiles = new List<string>();
            materials = new List<string>();
            rebarMaterials = new List<string>();
            parametricPrefixes = new Dictionary<SectionShapesEnum, string>();
        }

        public string ProfileStandardOrganization { get => profileStandardOrganization; set => profileStandardOrganization = value; }
        public string Name { get => name; set => name = value; }
        public string Label { get => label; set => label = value; }
        public List<string> Profiles { get => profiles; set => profiles = value; }
        public List<string> Materials { get => materials; set => materials = value; }
        public List<string> RebarMaterials { get => rebarMaterials; set => rebarMaterials = value; }
        public Dictionary<SectionShapesEnum, string> ParametricPrefixes { get => parametricPrefixes; set => parametricPrefixes = value; }

        /// <summary>
        /// Returns null for a shape with no configured prefix, so callers must handle null.
        /// </summary>
        public string GetPrefixForShape(SectionShapesEnum shape)
        {
            if (parametricPrefixes.ContainsKey(shape))
            {
                return parametricPrefixes[shape];
            }

            // else
            return null;
        }

        /// <summary>
        /// The label is what appears wherever an environment is turned into text; it is null for
        /// the dummy environment.
        /// </summary>
        public override string ToString()
        {
            return label;
        }

    }

}
