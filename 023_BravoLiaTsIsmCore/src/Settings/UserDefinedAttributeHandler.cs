/*
 * Reads lists of user-defined attribute names and types from XML settings files, then copies each
 * listed attribute of a Tekla model object onto an ISM object as a custom property. Initialize
 * must run first: it finds the data folder through a machine registry key and replaces each of the
 * seven static lists with what its file yields. The AssignUDA methods choose a list by material
 * and part type and read the object's user properties into a hashtable. GetPairs then turns each
 * definition into a name/value string, falling back to report properties where needed.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections;
using System.Xml;

using log4net;
using Microsoft.Win32;

using Bentley.Structural.Ism.Api_5_0;
using Tekla.Structures.Model;

namespace BravoLia.TsIsmCore.Settings
{
	/// <summary>
	/// List all the UDA defined in the plugin settings files.
	/// 
	/// UDA are groupped by type of concrete parts (beam members, slabs, etc ...)
	/// </summary>
	public class UserDefinedAttributeHandler
	{
		/// <summary>
		/// The logger is obtained for the EnvironmentHandler type, so these messages appear under
		/// that logger's name rather than this class's.
		/// </summary>
		private static readonly ILog Logger =
			LogManager.GetLogger(typeof(EnvironmentHandler));

        /// <summary>
        /// Bare file names, joined to the registry DataFolder in LoadUdaSettingsFiles, one for each
        /// list below.
        /// </summary>
        private static readonly string UdaConcreteBeam = "UdaConcreteBeam.xml";
        private static readonly string UdaConcreteSlab = "UdaConcreteSlab.xml";
        private static readonly string UdaConcretePanel = "UdaConcretePanel.xml";
        private static readonly string UdaConcreteFooting = "UdaConcreteFooting.xml";
        private static readonly string UdaSteelBeam = "UdaSteelBeam.xml";
        private static readonly string UdaSteelPlate = "UdaSteelPlate.xml";
        private static readonly string UdaRebar = "UdaRebar.xml";

        /// <summary>
        /// Each list starts empty and is replaced as a whole by Initialize. If the registry key is
        /// missing they stay empty, and every Assign call then sets no custom properties.
        /// </summary>
        private static IList<UserDefinedAttributeDefinition> concreteBeamUdaList = new List<UserDefinedAttributeDefinition>();
        private static IList<UserDefinedAttributeDefinition> concreteSlabUdaList = new List<UserDefinedAttributeDefinition>(); 
        private static IList<UserDefinedAttributeDefinition> concretePanelUdaList = new List<UserDefinedAttributeDefinition>();
        private static IList<UserDefinedAttributeDefinition> concreteFootingUdaList = new List<UserDefinedAttributeDefinition>();
        private static IList<UserDefinedAttributeDefinition> steelBeamUdaList = new List<UserDefinedAttributeDefinition>();
        private static IList<UserDefinedAttributeDefinition> steelPlateUdaList = new List<UserDefinedAttributeDefinition>();
        private static IList<UserDefinedAttributeDefinition> rebarUdaList = new List<UserDefinedAttributeDefinition>();

        /// <summary>
        /// Each getter returns the shared static list itself, so a caller that changes it changes
        /// what every later assignment uses.
        /// </summary>
        public static IList<UserDefinedAttributeDefinition> ConcreteBeamUdaList
        {
            get { return UserDefinedAttributeHandler.concreteBeamUdaList; }
        }

        public static IList<UserDefinedAttributeDefinition> ConcreteSlabUdaList
        {
            get { return UserDefinedAttributeHandler.concreteSlabUdaList; }
        }

        public static IList<UserDefinedAttributeDefinition> ConcretePanelUdaList
        {
            get { return UserDefinedAttributeHandler.concretePanelUdaList; }
        }

        public static IList<UserDefinedAttributeDefinition> ConcreteFootingUdaList
        {
            get { return UserDefinedAttributeHandler.concreteFootingUdaList; }
        }

        public static IList<UserDefinedAttributeDefinition> SteelBeamUdaList
        {
            get { return UserDefinedAttributeHandler.steelBeamUdaList; }
        }

        public static IList<UserDefinedAttributeDefinition> SteelPlateUdaList
        {
            get { return UserDefinedAttributeHandler.steelPlateUdaList; }
        }

        public static IList<UserDefinedAttributeDefinition> RebarUdaList
        {
            get { return UserDefinedAttributeHandler.rebarUdaList; }
        }

        /// <summary>
        /// Load all UDA settings from files
        /// </summary>
        public static void Initialize()
        {
            LoadUdaSettingsFiles();
        }

        /// <summary>
        /// Assign UDA to Curve Member
        /// </summary>
        /// <param name="ismObj">ISM Curve Member</param>
        /// <param name="material">ISM Material</param>
        /// <param name="tsObj">Tekla Structures object</param>
        public static void AssignUDAToBeam(IIsmCurveMember ismObj, IIsmMaterial material, ModelObject tsObj)
        {
            // Either cast may give null. A concrete object that is neither a Beam nor a PolyBeam
            // gets no list, while a non-concrete one still gets the steel beam list.
            Beam beam = tsObj as Beam;
            PolyBeam pbeam = tsObj as PolyBeam;
            // The material decides between the concrete and steel lists, so without it the member
            // is skipped and a conversion warning is recorded.
            if (material == null)
            {
                string message = "cannot assign UDA to curve member " + ismObj.Id +
                                    "; the material is not not defined therefore it is " +
                                    "not possible to retrieve the specific UDA list";
                Logger.Debug(message);
                BravoLia.TsIsmCore.Util.ConversionMessageCenter.AddWarningMessage(message);
                return;
            }
            // Any material type other than Concrete is handled as steel.
            bool isConcrete = (material.IsmType == IsmObjectType.Concrete);

            IList<UserDefinedAttributeDefinition> udaList = null;
            if (isConcrete)
            {
                if (beam != null)
                {
                    // A concrete Beam of any type not tested here leaves udaList null and is
                    // skipped below.
                    if (beam.Type == Beam.BeamTypeEnum.PAD_FOOTING || 
                        beam.Type == Beam.BeamTypeEnum.STRIP_FOOTING)
                        udaList = ConcreteFootingUdaList;
                    else if (beam.Type == Beam.BeamTypeEnum.BEAM || 
                            beam.Type == Beam.BeamTypeEnum.COLUMN)
                        udaList = ConcreteBeamUdaList;
                    else if (beam.Type == Beam.BeamTypeEnum.PANEL)
                        udaList = ConcretePanelUdaList;
                }
                else if (pbeam != null)
                {
                    // A concrete PolyBeam that is neither a strip footing nor a panel falls back
                    // to the concrete beam list.
                    if (pbeam.Type == PolyBeam.PolyBeamTypeEnum.STRIP_FOOTING)
                        udaList = ConcreteFootingUdaList;
                    else if (pbeam.Type == PolyBeam.PolyBeamTypeEnum.PANEL)
                        udaList = ConcretePanelUdaList;
                    else
                        udaList = ConcreteBeamUdaList;
                }
            }
            else
            {
                // Steel members use one list whatever their Beam or PolyBeam type.
                udaList = SteelBeamUdaList;
            }

            // Only the concrete branch can leave udaList null.
            if (udaList == null)
            {
                Logger.Debug("no UDA to process for part " + tsObj.Identifier.GUID);
                return;
            }
            
            // ht gathers the object's user properties by name. GetPairs looks each definition up
            // there first and asks report properties only for names it does not find.
            Hashtable ht = new Hashtable();
            tsObj.GetAllUserProperties(ref ht);
            var udaPairs = GetPairs(udaList, ht, tsObj);

            // udaPairs has exactly one entry per definition, so the logged count equals the list
            // size.
            Logger.Debug("assigning " + udaPairs.Count + " custom properties to " + ismObj.Id);
            foreach (KeyValuePair<String, String> pair in udaPairs)
            {
                // Example: a definition named USERDEFINED.COMMENT is stored as COMMENT. Replace
                // removes every occurrence of that text, not only the leading one.
                string tmpKey = pair.Key.StartsWith("USERDEFINED.")?pair.Key.Replace("USERDEFINED.",string.Empty):pair.Key;
                ismObj.SetCustomProperty(tmpKey, pair.Value);
            }
        }

        /// <summary>
        /// Assign UDA to Surface Member
        /// </summary>
        /// <param name="originalTsObject">Tekla Structures object</param>
        /// <param name="ismObj">ISM Surface Member</param>
        public static void AssignUDAToPanel(Model.Bean.MemberBean originalTsObject, IIsmSurfaceMember ismObj)
        {
            IList<UserDefinedAttributeDefinition> udaList = ConcretePanelUdaList;
            Hashtable ht = new Hashtable();
            originalTsObject.ModelPart.GetAllUserProperties(ref ht);
            var udaPairs = GetPairs(udaList, ht, originalTsObject.ModelPart);

            Logger.Debug("assigning " + udaPairs.Count + " custom properties to " + ismObj.Id);
            foreach (KeyValuePair<String, String> pair in udaPairs)
            {
                string tmpKey = pair.Key.StartsWith("USERDEFINED.") ? pair.Key.Replace("USERDEFINED.", string.Empty) : pair.Key;
                ismObj.SetCustomProperty(tmpKey, pair.Value);
            }
        }

        /// <summary>
        /// Assign UDA to Surface Member
        /// </summary>
        /// <param name="ismObj">ISM Surface Member</param>
        /// <param name="tsObj">Tekla Structures object</param>
        public static void AssignUDAToSurface(IIsmSurfaceMember ismObj, ContourPlate tsObj)
        {
            // Only slab-type contour plates use the concrete slab list; every other contour plate
            // type uses the steel plate list.
            IList<UserDefinedAttributeDefinition> udaList = null;
            if (tsObj.Type == ContourPlate.ContourPlateTypeEnum.SLAB)
                udaList = ConcreteSlabUdaList;
            else
                udaList = SteelPlateUdaList;

            if (udaList == null)
            {
                Logger.Debug("no UDA to process for part " + tsObj.Identifier.GUID);
                return;
            }

            Hashtable ht = new Hashtable();
            tsObj.GetAllUserProperties(ref ht);
            var udaPairs = GetPairs(udaList, ht, tsObj);

            Logger.Debug("assigning " + udaPairs.Count + " custom properties to " + ismObj.Id);
            foreach (KeyValuePair<String, String> pair in udaPairs)
            {
                string tmpKey = pair.Key.StartsWith("USERDEFINED.") ? pair.Key.Replace("USERDEFINED.", string.Empty) : pair.Key;
                ismObj.SetCustomProperty(tmpKey, pair.Value);
            }
        }

        /// <summary>
        /// Assign UDA to Rebar Member
        /// </summary>
        /// <param name="ismObj">ISM Rebar definition</param>
        /// <param name="tsObj">Tekla Structures object</param>
        public static void AssignUDAtoRebar(IIsmRebar ismObj, Reinforcement tsObj)
        {
            // All reinforcement kinds share the single rebar list.
            IList<UserDefinedAttributeDefinition> udaList = RebarUdaList;

            if (udaList == null)
            {
                Logger.Debug("no UDA to process for rebar " + tsObj.Identifier.GUID);
                return;
            }

            Hashtable ht = new Hashtable();
            tsObj.GetAllUserProperties(ref ht);
            var udaPairs = GetPairs(udaList, ht, tsObj);

            Logger.Debug("assigning " + udaPairs.Count + " custom properties to " + ismObj.Id);
            foreach (KeyValuePair<String, String> pair in udaPairs)
            {
                string tmpKey = pair.Key.StartsWith("USERDEFINED.") ? pair.Key.Replace("USERDEFINED.", string.Empty) : pair.Key;
                ismObj.SetCustomProperty(tmpKey, pair.Value);
            }
        }

        /// <summary>
        /// Load all UDA settings files
        /// </summary>
        private static void LoadUdaSettingsFiles()
        {
            // The settings folder comes from a machine-wide key. When the key is absent an error
            // is logged and all lists keep their current contents.
            RegistryKey machineKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Tekla\\Structures\\Plugins\\AnalysisDotNet\\TS2016_ISM_LINK_PLUGIN");
            if (machineKey == null)
            {
                Logger.Error("Windows Registry Key SOFTWARE\\Tekla\\Structures\\Plugins\\AnalysisDotNet\\TS2016_ISM_LINK_PLUGIN not found");
                return;
            }
            // The key must hold a string DataFolder value. Otherwise folder is null and
            // Path.Combine throws ArgumentNullException out of Initialize. The key is closed at
            // once because only this value is read.
            string folder = machineKey.GetValue("DataFolder") as string;
            machineKey.Close();

            // Each file is loaded on its own. A missing or unreadable file empties only its own
            // category.
            string filename = Path.Combine(folder, UdaConcreteBeam);
            IList<UserDefinedAttributeDefinition> concBeamlist = LoadSettingsFile(filename);
            concreteBeamUdaList = concBeamlist;

            filename = Path.Combine(folder, UdaConcreteSlab);
            IList<UserDefinedAttributeDefinition> concSlablist = LoadSettingsFile(filename);
            concreteSlabUdaList = concSlablist;

            filename = Path.Combine(folder, UdaConcretePanel);
            IList<UserDefinedAttributeDefinition> concPanellist = LoadSettingsFile(filename);
            concretePanelUdaList = concPanellist;

            filename = Path.Combine(folder, UdaConcreteFooting);
            IList<UserDefinedAttributeDefinition> concFootlist = LoadSettingsFile(filename);
            concreteFootingUdaList = concFootlist;

            filename = Path.Combine(folder, UdaSteelBeam);
            IList<UserDefinedAttributeDefinition> stBeamlist = LoadSettingsFile(filename);
            steelBeamUdaList = stBeamlist;

            filename = Path.Combine(folder, UdaSteelPlate);
            IList<UserDefinedAttributeDefinition> stPlatelist = LoadSettingsFile(filename);
            steelPlateUdaList = stPlatelist;

            filename = Path.Combine(folder, UdaRebar);
            IList<UserDefinedAttributeDefinition> rebarlist = LoadSettingsFile(filename);
            rebarUdaList = rebarlist;
        }

        /// <summary>
        /// Always returns a list, never null. A missing file gives an empty list with nothing
        /// logged.
        /// </summary>
        private static IList<UserDefinedAttributeDefinition> LoadSettingsFile(String filename)
        {
            IList<UserDefinedAttributeDefinition> udaList = new List<UserDefinedAttributeDefinition>();

            FileInfo fileInfo = new FileInfo(filename);
            if (fileInfo.Exists)
            {
                using (StreamReader sr = new StreamReader(filename))
                {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, external DTDs and entities named in the file are not
                    // fetched while loading.
                    doc.XmlResolver = null;

                    // Any exception is logged and the list is returned with whatever entries were
                    // added before it. When Load itself fails, the list stays empty.
                    try { 
                        doc.Load(sr);
                        // Matches uda elements at any depth, in document order.
                        XmlNodeList nodeList = doc.GetElementsByTagName("uda");
                        if (nodeList != null)
                        {
                            foreach (XmlNode node in nodeList)
                            {
                                XmlElement element = node as XmlElement;
                                if (element != null)
                                {
                                    // InnerText joins the text of any child nodes and is not
                                    // trimmed. A whitespace-only name passes this check and is
                                    // kept as it is.
                                    string udaName = element.InnerText;
                                    if (string.IsNullOrEmpty(udaName))
                                    {
                                        Logger.Debug("no name for UDA");
                                        continue;
                                    }
                                    // GetAttribute returns an empty string when the attribute is
                                    // absent, so the switch is never given null. Matching ignores
                                    // case: type="Double" gives DOUBLE, while a missing type or
                                    // any unknown word such as "float" gives STRING.
                                    string type = element.GetAttribute("type");
                                    UserDefinedAttributeType umType = UserDefinedAttributeType.STRING;
                                    switch (type.ToLower())
                                    {
                                        case "int":
                                            umType = UserDefinedAttributeType.INT;
                                            break;
                                        case "double":
                                            umType = UserDefinedAttributeType.DOUBLE;
                                            break;
                                        case "date":
                                            umType = UserDefinedAttributeType.DATE;
                                            break;
                                        case "option":
                                            umType = UserDefinedAttributeType.OPTION;
                                            break;
                                        default:
                                            umType = UserDefinedAttributeType.STRING;
                                            break;
                                    }
                                    Logger.Debug("UDA " + udaName + " of type " + umType);

                                    // Names must be unique within a file. GetPairs adds each one
                                    // to a dictionary, and a repeated name throws
                                    // ArgumentException there.
                                    UserDefinedAttributeDefinition uda = new UserDefinedAttributeDefinition(udaName, umType);
                                    udaList.Add(uda);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Error("Error while acquiring UDA settings from file " + filename, ex);
                    }
                }
            }
            return udaList;
        }

        /// <summary>
        /// In TS UDA of date type are not stored as datetime but as int
        /// </summary>
        private static DateTime? ParseDate(int timestamp)
        {
            // The int is read as seconds since 1970-01-01. For example, 86400 gives 1970-01-02,
            // and a negative value gives a date before 1970. The result is never null despite the
            // nullable type.
            DateTime dt1970 = new DateTime(1970, 1, 1);
            DateTime? dtDateTime;

            dtDateTime = dt1970;
            dtDateTime = dtDateTime.Value.AddSeconds(timestamp);
            return dtDateTime;
        }

        /// <summary>
        /// Retrieve the attribute of a part
        /// </summary>
        private static Dictionary<string, string> GetPairs(IList<UserDefinedAttributeDefinition> udaList, Hashtable ht, ModelObject tsObj)
        {
            // Builds one entry per definition, keyed by the definition name as written in the
            // settings file. A value that cannot be found becomes an empty string, so no
            // definition is left out.
            Dictionary<string, string> pairs = new Dictionary<string,string>();
            foreach (UserDefinedAttributeDefinition attrib in udaList)
            {
                // OPTION values are read only as string report properties and never from ht. The
                // call's result is ignored, and o keeps its empty start value if nothing is
                // written to it.
                if (attrib.Type == UserDefinedAttributeType.OPTION)
                {
                    string o = string.Empty;
                    tsObj.GetReportProperty(attrib.Name, ref o);
                    pairs.Add(attrib.Name, o);
                }
                else if (attrib.Type == UserDefinedAttributeType.DATE)
                {
                    DateTime? d = null;
                    // The name is looked up as written, then with USERDEFINED. removed. For
                    // example, a definition USERDEFINED.START also matches an ht key START. The
                    // stored value is unboxed as int, so a value of any other type throws
                    // InvalidCastException.
                    if (ht.ContainsKey(attrib.Name))
                    {
                        d = ParseDate((int)ht[attrib.Name]);
                    }
                    else if (ht.ContainsKey(attrib.Name.Replace("USERDEFINED.", string.Empty)))
                    {
                        d = ParseDate((int)ht[attrib.Name.Replace("USERDEFINED.", string.Empty)]);
                    }
                    if (d != null)
                    {
                        // ToShortDateString formats with the current culture, so the text differs
                        // between machines with different regional settings.
                        pairs.Add(attrib.Name, d.Value.ToShortDateString());
                    }
                    else
                    {
                        // retrocompatibility
                        int value = 0;
                        // When ht holds neither name, the date is read as an int report property.
                        // If that read fails too, the value is an empty string.
                        if (tsObj.GetReportProperty(attrib.Name, ref value))
                        {
                            DateTime? date = ParseDate(value);
                            pairs.Add(attrib.Name, date.Value.ToShortDateString());

                        }
                        else
                        {
                            pairs.Add(attrib.Name, string.Empty);
                        }
                    }
                }
                else
                {
                    if (ht.ContainsKey(attrib.Name))
                    {
                        // Found values are turned into text with ToString, which formats doubles
                        // with the current culture.
                        pairs.Add(attrib.Name, ht[attrib.Name].ToString());
                    }
                    else if (ht.ContainsKey(attrib.Name.Replace("USERDEFINED.", string.Empty)))
                    {
                        pairs.Add(attrib.Name, ht[attrib.Name.Replace("USERDEFINED.", string.Empty)].ToString());
                    }
                    else
                    {
                        // Only INT, DOUBLE and STRING reach this point, since OPTION and DATE were
                        // handled above. Each is read as a report property of its own type, and a
                        // failed read leaves strVal empty.
                        string strVal = string.Empty;
                        if (attrib.Type == UserDefinedAttributeType.INT)
                        {
                            int value = 0;
                            if (tsObj.GetReportProperty(attrib.Name, ref value))
                            {
                                strVal = value.ToString();
                            }
                        }
                        else if (attrib.Type == UserDefinedAttributeType.DOUBLE)
                        {
                            Double value = 0;
                            if (tsObj.GetReportProperty(attrib.Name, ref value))
                            {
                                strVal = value.ToString();
                            }
                        }
                        else if (attrib.Type == UserDefinedAttributeType.STRING)
                        {
                            string value = string.Empty;
                            if (tsObj.GetReportProperty(attrib.Name, ref value))
                            {
                                strVal = value.ToString();
                            }
                        }
                        pairs.Add(attrib.Name, strVal);
                    }
                }
            }
            return pairs;
        }
	}
}
