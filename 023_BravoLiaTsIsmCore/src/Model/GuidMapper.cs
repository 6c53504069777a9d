using System;
using System.Collections.Generic;
using System.Linq;
using BravoLia.TsIsmCore.Model.Bean;
using System.IO;
using BravoLia.TsIsmCore.Util;
using Tekla.Structures.Analysis;

namespace BravoLia.TsIsmCore.Model
{
    /// <summary>
    /// GuidMapper is a class with static members storing and managing the ID corresponding relationship
    /// between Tekla Structures and ISM with the format of Strings.
    /// </summary>
    public class GuidMapper
    {
        #region Mapping data containers
        /// <summary>
        /// Dictionary-'Tekla member id'-'Bentley member id'
        /// </summary>
        private static Dictionary<string, string> teklaToBentleyMemberIds = new Dictionary<string, string>();

        /// <summary>
        /// Dictionary-'Bentley member id'-'Tekla member id'
        /// </summary>
        private static Dictionary<string, string> bentleyToTeklaMemberIds = new Dictionary<string, string>();

        /// <summary>
        /// Dictionary-'Tekla panel id'-'Bentley panel id'
        /// </summary>
        private static Dictionary<string, string> teklaToBentleyPanelIds = new Dictionary<string, string>();

        /// <summary>
        /// Dictionary-'Bentley panel id'-'Tekla panel id'
        /// </summary>
        private static Dictionary<string, string> bentleyToTeklaPanelIds = new Dictionary<string, string>();

        /// <summary>
        /// Dictionary-'Tekla material id'-'Bentley material id'
        /// </summary>
        private static Dictionary<string, string> teklaToBentleyMaterialIds = new Dictionary<string, string>();

        /// <summary>
        /// Dictionary-'Bentley material id'-'Tekla material id'
        /// </summary>
        private static Dictionary<string, string> bentleyToTeklaMaterialIds = new Dictionary<string, string>();

        /// <summary>
        /// Dictionary-'Tekla section id'-'Bentley section id'
        /// </summary>
        private static Dictionary<string, string> teklaToBentleySectionIds = new Dictionary<string, string>();

        /// <summary>
        /// Dictionary-'Bentley section id'-'Tekla section id'
        /// </summary>
        private static Dictionary<string, string> bentleyToTeklaSectionIds = new Dictionary<string, string>();

        /// <summary>
        /// Dictionary-'Bentley section id'-'Bentley section name'
        /// </summary>
        private static Dictionary<string, string> bentleySectionIdToName = new Dictionary<string, string>();

        /// <summary>
        /// Dictionary-'Bentley material id'-'Bentley material type'
        /// </summary>
        private static Dictionary<string, MaterialEnum> bentleyMaterialIdToType = new Dictionary<string, MaterialEnum>();

        /// <summary>
        /// Dictionary-'Bentley node id'-'Tekla node id'
        /// </summary>
        private static Dictionary<string, string> bentleyToTeklaNodeIds = new Dictionary<string, string>();

        /// <summary>
        /// Dictionary-'Tekla node id'-'Bentley node id'
        /// </summary>
        private static Dictionary<string, string> teklaToBentleyNodeIds = new Dictionary<string, string>();

        /// <summary>  
        /// Dictionary-'Bentley loadCase id'-'Tekla loadGroup id' 
        /// </summary>
        private static Dictionary<string, string> bentleyToTeklaLoadCaseIds = new Dictionary<string, string>();

        /// <summary>
        /// Dictionary-'Tekla loadGroup id'-'Bentley loadCaseid'
        /// </summary>
        private static Dictionary<string, string> teklaToBentleyLoadCaseIds = new Dictionary<string, string>();

        /// <summary>
        /// Dictionary-'Bentley load id'-'Tekla load id' 
        /// </summary>
        private static Dictionary<string, string> bentleyToTeklaLoadIds = new Dictionary<string, string>();

        /// <summary>
        /// Dictionary-'Tekla load id'-'Bentley load id'
        /// </summary>
        private static Dictionary<string, string> teklaToBentleyLoadIds = new Dictionary<string, string>();

        /// <summary>
        /// Dictionary-'Tekla story id'-'Bentley story id'
        /// </summary>
        private static Dictionary<string, string> teklaToBentleyStoryIds = new Dictionary<string, string>();

        /// <summary>
        /// Dictionary-'Bentley story id'-'Tekla story id'
        /// </summary>
        private static Dictionary<string, string> bentleyToTeklaStoryIds = new Dictionary<string, string>();

        /// <summary>
        /// Dictionary-'Tekla grid id'-'Bentley grid id'
        /// </summary>
        private static Dictionary<string, string> teklaToBentleyGridIds = new Dictionary<string, string>();

        /// <summary>
        /// Dictionary-'Bentley grid id'-'Tekla grid id'
        /// </summary>
        private static Dictionary<string, string> bentleyToTeklaGridIds = new Dictionary<string, string>();

        /// <summary>
        /// Dictionary-'Tekla rebar id'-'Bentley rebar id'
        /// </summary>
        private static Dictionary<string, List<string>> teklaToBentleyRebarIds = new Dictionary<string, List<string>>();

        /// <summary>
        /// Dictionary-'Bentley rebar id'-'Tekla rebar id'
        /// </summary>
        private static Dictionary<string, List<string>> bentleyToTeklaRebarIds = new Dictionary<string, List<string>>();
        #endregion

        #region Quick accessors for all mapping data, avoiding to expose whole dictionaries

        /// <summary>
        /// Gets the count of the mapping which facilitates quick access to TsId from 
        /// ISM member id.
        /// </summary>
        public static int CountTeklaToBentleyMemberIds
        {
            get
            {
                return GuidMapper.teklaToBentleyMemberIds.Count;
            }
        }

        /// <summary>
        /// Gets the count of the mapping which facilitates quick access to ISM member id
        /// from TsId.
        /// </summary>
        public static int CountBentleyToTeklaMemberIds
        {
            get
            {
                return GuidMapper.bentleyToTeklaMemberIds.Count;
            }
        }

        /// <summary>
        /// Gets the count of the mapping which facilitates quick access to TsId from 
        /// ISM panel id.
        /// </summary>
        public static int CountTeklaToBentleyPanelIds
        {
            get
            {
                return GuidMapper.teklaToBentleyPanelIds.Count;
            }
        }

        /// <summary>
        /// Gets the count of the mapping which facilitates quick access to ISM panel id
        /// from TsId.
        /// </summary>
        public static int CountBentleyToTeklaPanelIds
        {
            get
            {
                return GuidMapper.bentleyToTeklaPanelIds.Count;
            }
        }

        /// <summary>
        /// Gets the count of the mapping which facilitates quick access to ISM material id
        /// from TsId.
        /// </summary>
        public static int CountTeklaToBentleyMaterialIds
        {
            get
            {
                return GuidMapper.teklaToBentleyMaterialIds.Count;
            }
        }

        /// <summary>
        /// Gets the count of the mapping which facilitates quick access to Tekla material id
        /// from ISM GUID.
        /// </summary>
        public static int CountBentleyToTeklaMaterialIds
        {
            get
            {
                return GuidMapper.bentleyToTeklaMaterialIds.Count;
            }
        }

        /// <summary>
        /// Gets the count of the mapping which facilitates quick access to ISM section id
        /// from TsId.
        /// </summary>
        public static int CountTeklaToBentleySectionIds
        {
            get
            {
                return GuidMapper.teklaToBentleySectionIds.Count;
            }
        }

        /// <summary>
        /// Gets the count of the mapping which facilitates quick access to Tekla section id
        /// from ISM GUID.
        /// </summary>
        public static int CountBentleyToTeklaSectionIds
        {
            get
            {
                return GuidMapper.bentleyToTeklaSectionIds.Count;
            }
        }

        /// <summary>
        /// Gets the count of the mapping which facilitates quick access to ISM section name
        /// from ISM GUID.
        /// </summary>
        public static int CountBentleySectionIdToName
        {
            get
            {
                return GuidMapper.bentleySectionIdToName.Count;
            }
        }

        /// <summary>
        /// Gets the count of the mapping which facilitates quick access to ISM material type
        /// from ISM GUID.
        /// </summary>
        public static int CountBentleyMaterialIdToType
        {
            get
            {
                return GuidMapper.bentleyMaterialIdToType.Count;
            }
        }

        /// <summary>
        /// Gets the count of the mapping which facilitates quick access to TsId from 
        /// ISM node id.
        /// </summary>
        public static int CountBentleyToTeklaNodeIds
        {
            get
            {
                return GuidMapper.bentleyToTeklaNodeIds.Count;
            }
        }

        /// <summary>
        /// Gets the count of the mapping which facilitates quick access to ISM node id
        /// from TsId.
        /// </summary>
        public static int CountTeklaToBentleyNodeIds
        {
            get
            {
                return GuidMapper.teklaToBentleyNodeIds.Count;
            }
        }

        /// <summary>
        /// Gets the count of the mapping which facilitates quick access to TsId from 
        /// ISM loadCase id.
        /// </summary>
        public static int CountBentleyToTeklaLoadCaseIds
        {
            get
            {
                return GuidMapper.bentleyToTeklaLoadCaseIds.Count;
            }
        }

        /// <summary>
        /// Gets the count of the mapping which facilitates quick access to ISM loadCase id
        /// from TsId.
        /// </summary>
        public static int CountTeklaToBentleyLoadCaseIds
        {
            get
            {
                return GuidMapper.teklaToBentleyLoadCaseIds.Count;
            }
        }

        /// <summary>
        /// Gets the count of the mapping which facilitates quick access to TsId from 
        /// ISM load id.
        /// </summary>
        public static int CountBentleyToTeklaLoadIds
        {
            get
            {
                return GuidMapper.bentleyToTeklaLoadIds.Count;
            }
        }

        /// <summary>
        /// Gets the count of the mapping which facilitates quick access to ISM load id
        /// from TsId.
        /// </summary>
        public static int CountTeklaToBentleyLoadIds
        {
            get
            {
                return GuidMapper.teklaToBentleyLoadIds.Count;
            }
        }

        /// <summary>
        /// Gets the count of the mapping which facilitates quick access to TsId from 
        /// ISM story id.
        /// </summary>
        public static int CountBentleyToTeklaStoryIds
        {
            get
            {
                return GuidMapper.bentleyToTeklaStoryIds.Count;
            }
        }

        /// <summary>
        /// Gets the count of the mapping which facilitates quick access to ISM story id
        /// from TsId.
        /// </summary>
        public static int CountTeklaToBentleyStoryIds
        {
            get
            {
                return GuidMapper.teklaToBentleyStoryIds.Count;
            }
        }

        /// <summary>
        /// Gets the count of the mapping which facilitates quick access to TsId from 
        /// ISM grid id.
        /// </summary>
        public static int CountBentleyToTeklaGridIds
        {
            get
            {
                return GuidMapper.bentleyToTeklaGridIds.Count;
            }
        }

        /// <summary>
        /// Gets the count of the mapping which facilitates quick access to ISM grid id
        /// from TsId.
        /// </summary>
        public static int CountTeklaToBentleyGridIds
        {
            get
            {
                return GuidMapper.teklaToBentleyGridIds.Count;
            }
        }

        /// <summary>
        /// Gets the count of the mapping which facilitates quick access to TsId from 
        /// ISM rebar id.
        /// </summary>
        public static int CountBentleyToTeklaRebarIds
        {
            get
            {
                // Counts distinct ISM rebar ids, not links; one id can list several Tekla keys.
                return GuidMapper.bentleyToTeklaRebarIds.Count;
            }
        }

        /// <summary>
        /// Gets the count of the mapping which facilitates quick access to ISM rebar id
        /// from TsId.
        /// </summary>
        public static int CountTeklaToBentleyRebarIds
        {
            get
            {
                // Counts distinct Tekla rebar keys, not links; one key can list several ISM ids.
                return GuidMapper.teklaToBentleyRebarIds.Count;
            }
        }
        #endregion

        #region Mapping ID accessors by TsId or IsmId
        /// <summary>
        /// Gets the TsId by giving an ISM member id.
        /// </summary>
        /// <param name="ismGuid">ISM member id.</param>
        /// <returns>TsId.</returns>
        public static string GetTeklaMemberGuidByIsmGuid(string ismGuid)
        {
            // A null id throws ArgumentNullException from ContainsKey; only the section name and
            // material type lookups check for null. An unknown id returns null.
            string teklaId = null;

            if (GuidMapper.bentleyToTeklaMemberIds.ContainsKey(ismGuid))
            {
                teklaId = GuidMapper.bentleyToTeklaMemberIds[ismGuid];
            }

            return teklaId;
        }

        /// <summary>
        /// Gets the TsId by giving an ISM panel id.
        /// </summary>
        /// <param name="ismGuid">ISM panel id.</param>
        /// <returns>TsId.</returns>
        public static string GetTeklaPanelGuidByIsmGuid(string ismGuid)
        {
            string teklaId = null;

            if (GuidMapper.bentleyToTeklaPanelIds.ContainsKey(ismGuid))
            {
                teklaId = GuidMapper.bentleyToTeklaPanelIds[ismGuid];
            }

            return teklaId;
        }

        /// <summary>
        /// Gets the TsId by giving an ISM material id.
        /// </summary>
        /// <param name="ismGuid">ISM material id.</param>
        /// <returns>TsId.</returns>
        public static string GetTeklaMaterialGuidByIsmGuid(string ismGuid)
        {
            string teklaId = null;

            if (GuidMapper.bentleyToTeklaMaterialIds.ContainsKey(ismGuid))
            {
                teklaId = GuidMapper.bentleyToTeklaMaterialIds[ismGuid];
            }

            return teklaId;
        }

        /// <summary>
        /// Gets the TsId by giving an ISM section id.
        /// </summary>
        /// <param name="ismGuid">ISM section id.</param>
        /// <returns>TsId.</returns>
        public static string GetTeklaSectionGuidByIsmGuid(string ismGuid)
        {
            string teklaId = null;

            if (GuidMapper.bentleyToTeklaSectionIds.ContainsKey(ismGuid))
            {
                teklaId = GuidMapper.bentleyToTeklaSectionIds[ismGuid];
            }

            return teklaId;
        }

        /// <summary>
        /// Gets TsId by giving an ISM node id.
        /// </summary>
        /// <param name="ismGuid">ISM node id.</param>
        /// <returns>TsId.</returns>
        public static string GetTeklaNodeIdByIsmGuid(string ismGuid)
        {
            if (!GuidMapper.bentleyToTeklaNodeIds.ContainsKey(ismGuid))
            {
                return null;
            }

            string tsId = GuidMapper.bentleyToTeklaNodeIds[ismGuid];

            return tsId;
        }

        /// <summary>
        /// Gets the TsId by giving an ISM loadCase id.
        /// </summary>
        /// <param name="ismGuid">ISM loadCase id.</param>
        /// <returns>TsId.</returns>
        public static string GetTeklaLoadCaseGuidByIsmGuid(string ismGuid)
        {
            if (!GuidMapper.bentleyToTeklaLoadCaseIds.ContainsKey(ismGuid))
            {
                return null;
            }

            string tsId = GuidMapper.bentleyToTeklaLoadCaseIds[ismGuid];

            return tsId;
        }

        /// <summary>
        /// Gets the TsId by giving an ISM load id.
        /// </summary>
        /// <param name="ismGuid">ISM load id.</param>
        /// <returns>TsId.</returns>
        public static string GetTeklaLoadGuidByIsmGuid(string ismGuid)
        {
            if (!GuidMapper.bentleyToTeklaLoadIds.ContainsKey(ismGuid))
            {
                return null;
            }

            string tsId = GuidMapper.bentleyToTeklaLoadIds[ismGuid];

            return tsId;
        }

        /// <summary>
        /// Gets the TsId by giving an ISM story id.
        /// </summary>
        /// <param name="ismGuid">ISM story id.</param>
        /// <returns>TsId.</returns>
        public static string GetTeklaStoryGuidByIsmGuid(string ismGuid)
        {
            if (!GuidMapper.bentleyToTeklaStoryIds.ContainsKey(ismGuid))
            {
                return null;
            }

            string tsId = GuidMapper.bentleyToTeklaStoryIds[ismGuid];

            return tsId;
        }

        /// <summary>
        /// Gets the TsId by giving an ISM grid id.
        /// </summary>
        /// <param name="ismGuid">ISM grid id.</param>
        /// <returns>TsId.</returns>
        public static string GetTeklaGridGuidByIsmGuid(string ismGuid)
        {
            if (!GuidMapper.bentleyToTeklaGridIds.ContainsKey(ismGuid))
            {
                return null;
            }

            string tsId = GuidMapper.bentleyToTeklaGridIds[ismGuid];

            return tsId;
        }

        /// <summary>
        /// Gets the TsId by giving an ISM rebar id.
        /// </summary>
        /// <param name="ismGuid">ISM rebar id.</param>
        /// <returns>TsId.</returns>
        public static List<string> GetTeklaRebarGuidByIsmGuid(string ismGuid)
        {
            // An exact key returns the stored list itself, not a copy, so changes made by the
            // caller change the mapping and the next saved file.
            if (GuidMapper.bentleyToTeklaRebarIds.ContainsKey(ismGuid))
            {
                return GuidMapper.bentleyToTeklaRebarIds[ismGuid];
            }

            // With no exact key, this falls back to the Tekla ids linked to every key of the
            // ISM-keyed table that contains the given text as a substring. The result is a new list
            // and is empty rather than null when nothing matches.
            List<string> tsIdList = GuidMapper.bentleyToTeklaRebarIds.Where(o => o.Key.Contains(ismGuid)).SelectMany(o => o.Value).ToList();

            return tsIdList;
        }

        /// <summary>
        /// Gets the ISM member id by giving a TsId.
        /// </summary>
        /// <param name="teklaGuid">TsId.</param>
        /// <returns>ISM member id.</returns>
        public static string GetIsmMemberGuidByTeklaGuid(string teklaGuid)
        {
            string ismId = null;

            if (GuidMapper.teklaToBentleyMemberIds.ContainsKey(teklaGuid))
            {
                ismId = GuidMapper.teklaToBentleyMemberIds[teklaGuid];
            }

            return ismId;
        }

        /// <summary>
        /// Gets the ISM panel id by giving a TsId.
        /// </summary>
        /// <param name="teklaGuid">TsId.</param>
        /// <returns>ISM panel id.</returns>
        public static string GetIsmPanelGuidByTeklaGuid(string teklaGuid)
        {
            string ismId = null;

            if (GuidMapper.teklaToBentleyPanelIds.ContainsKey(teklaGuid))
            {
                ismId = GuidMapper.teklaToBentleyPanelIds[teklaGuid];
            }

            return ismId;
        }

        /// <summary>
        /// Gets the ISM material id by giving a TsId.
        /// </summary>
        /// <param name="teklaGuid">TsId.</param>
        /// <returns>ISM material id.</returns>
        public static string GetIsmMaterialGuidByTeklaGuid(string teklaGuid)
        {
            string ismId = null;

            if (GuidMapper.teklaToBentleyMaterialIds.ContainsKey(teklaGuid))
            {
                ismId = GuidMapper.teklaToBentleyMaterialIds[teklaGuid];
            }

            return ismId;
        }

        /// <summary>
        /// Gets the ISM section id by giving a TsId.
        /// </summary>
        /// <param name="teklaGuid">TsId.</param>
        /// <returns>ISM section id.</returns>
        public static string GetIsmSectionGuidByTeklaGuid(string teklaGuid)
        {
            string ismId = null;

            if (GuidMapper.teklaToBentleySectionIds.ContainsKey(teklaGuid))
            {
                ismId = GuidMapper.teklaToBentleySectionIds[teklaGuid];
            }

            return ismId;
        }

        /// <summary>
        /// Gets the ISM section name by giving an ISM section id.
        /// </summary>
        /// <param name="ismGuid">ISM section id.</param>
        /// <returns>ISM section name.</returns>
        public static string GetIsmSectionNameByIsmGuid(string ismGuid)
        {
            string ismName = null;

            // Null or unknown ids return null instead of throwing.
            if ((ismGuid != null) && GuidMapper.bentleySectionIdToName.ContainsKey(ismGuid))
            {
                ismName = GuidMapper.bentleySectionIdToName[ismGuid];
            }

            return ismName;
        }

        /// <summary>
        /// Gets the ISM material type by giving an ISM material id.
        /// </summary>
        /// <param name="ismGuid">ISM material id.</param>
        /// <returns>ISM material type.</returns>
        public static MaterialEnum GetIsmMaterialTypeByIsmGuid(string ismGuid)
        {
            // Null or unknown ids return UNKNOWN, the same value ReadMappingFile stores for
            // unrecognised type text.
            MaterialEnum ismType = MaterialEnum.UNKNOWN;

            if ((ismGuid != null) && GuidMapper.bentleyMaterialIdToType.ContainsKey(ismGuid))
            {
                ismType = GuidMapper.bentleyMaterialIdToType[ismGuid];
            }

            return ismType;
        }

        /// <summary>
        /// Gets the ISM node id by giving a TsId.
        /// </summary>
        /// <param name="teklaGuid">TsId.</param>
        /// <returns>ISM node id.</returns>
        public static string GetIsmNodeGuidByTeklaGuid(string teklaGuid)
        {
            if (!GuidMapper.teklaToBentleyNodeIds.ContainsKey(teklaGuid))
            {
                return null;
            }

            string ismGuid = GuidMapper.teklaToBentleyNodeIds[teklaGuid];

            return ismGuid;
        }

        /// <summary>
        /// Gets the ISM loadCase id by giving a TsId.
        /// </summary>
        /// <param name="teklaGuid">TsId.</param>
        /// <returns>ISM loadCase id.</returns>
        public static string GetIsmLoadCaseGuidByTeklaGuid(string teklaGuid)
        {
            if (!GuidMapper.teklaToBentleyLoadCaseIds.ContainsKey(teklaGuid))
            {
                return null;
            }

            string ismGuid = GuidMapper.teklaToBentleyLoadCaseIds[teklaGuid];

            return ismGuid;
        }

        /// <summary>
        /// Gets the ISM load id by giving a TsId.
        /// </summary>
        /// <param name="teklaGuid">TsId.</param>
        /// <returns>ISM load id.</returns>
        public static string GetIsmLoadGuidByTeklaGuid(string teklaGuid)
        {
            if (!GuidMapper.teklaToBentleyLoadIds.ContainsKey(teklaGuid))
            {
                return null;
            }

            string ismGuid = GuidMapper.teklaToBentleyLoadIds[teklaGuid];

            return ismGuid;
        }

        /// <summary>
        /// Gets the ISM story id by giving a TsId.
        /// </summary>
        /// <param name="teklaGuid">TsId.</param>
        /// <returns>ISM story id.</returns>
        public static string GetIsmStoryGuidByTeklaGuid(string teklaGuid)
        {
            if (!GuidMapper.teklaToBentleyStoryIds.ContainsKey(teklaGuid))
            {
                return null;
            }

            string ismGuid = GuidMapper.teklaToBentleyStoryIds[teklaGuid];

            return ismGuid;
        }

        /// <summary>
        /// Gets the ISM grid id by giving a TsId.
        /// </summary>
        /// <param name="teklaGuid">TsId.</param>
        /// <returns>ISM grid id.</returns>
        public static string GetIsmGridGuidByTeklaGuid(string teklaGuid)
        {
            if (!GuidMapper.teklaToBentleyGridIds.ContainsKey(teklaGuid))
            {
                return null;
            }

            string ismGuid = GuidMapper.teklaToBentleyGridIds[teklaGuid];

            return ismGuid;
        }

        /// <summary>
        /// Gets the ISM Rebar id by giving a TsId.
        /// </summary>
        /// <param name="teklaGuid">TsId.</param>
        /// <returns>ISM Rebar id.</returns>
        public static List<string> GetIsmRebarGuidByTeklaGuid(string teklaGuid)
        {
            // Returns the stored list, not a copy. Only an exact key matches here, unlike the
            // shaped lookups below, which match by substring.
            if (!GuidMapper.teklaToBentleyRebarIds.ContainsKey(teklaGuid))
            {
                return null;
            }

            List<string> ismGuid = GuidMapper.teklaToBentleyRebarIds[teklaGuid];

            return ismGuid;
        }

        /// <summary>
        /// Get the ISM Rebar id by giving a TsId.
        /// </summary>
        /// <param name="teklaGuid">TsId.</param>
        /// <returns>ISM rebar id.</returns>
        public static List<string> GetIsmRectangleRebarGuidByTeklaGuid(string teklaGuid)
        {
            // Matches by substring, so a plain Tekla GUID finds keys that carry a suffix after it.
            // Only the first match in the table's enumeration order is inspected. If that key has
            // the wrong suffix, the result is null even when a later key would fit.
            string first = teklaToBentleyRebarIds.Keys.Where(o => o.Contains(teklaGuid)).FirstOrDefault();
            if (first == null)
            {
                return null;
            }

            // Rectangle keys must end in one of these four suffixes. The circle, custom and grid
            // lookups instead accept their marker anywhere in the key.
            if (first.EndsWith("_B") || first.EndsWith("_L") || first.EndsWith("_R") || first.EndsWith("_T"))
            {
                return teklaToBentleyRebarIds[first];
            }

            return null;
        }

        /// <summary>
        /// Get the ISM Rebar id by giving a TsId.
        /// </summary>
        /// <param name="teklaGuid">TsId.</param>
        /// <returns>ISM rebar id.</returns>
        public static List<string> GetIsmCircleRebarGuidByTeklaGuid(string teklaGuid)
        {
            string first = teklaToBentleyRebarIds.Keys.Where(o => o.Contains(teklaGuid)).FirstOrDefault();
            if (first == null)
            {
                return null;
            }

            // "_C" anywhere in the key counts, for example "abc_C3".
            if (first.Contains("_C"))
            {
                return teklaToBentleyRebarIds[first];
            }

            return null;
        }

        /// <summary>
        /// Get the ISM Rebar id by giving a TsId.
        /// </summary>
        /// <param name="teklaGuid">TsId.</param>
        /// <returns>ISM rebar id.</returns>
        public static List<string> GetIsmCustomRebarGuidByTeklaGuid(string teklaGuid)
        {
            string first = teklaToBentleyRebarIds.Keys.Where(o => o.Contains(teklaGuid)).FirstOrDefault();
            if (first == null)
            {
                return null;
            }

            // As in the circle lookup, the marker may appear anywhere in the first matching key.
            if (first.Contains("_K"))
            {
                return teklaToBentleyRebarIds[first];
            }

            return null;
        }

        /// <summary>
        /// Get the ISM Rebar id by giving a TsId.
        /// </summary>
        /// <param name="teklaGuid">TsId.</param>
        /// <returns>ISM rebar id.</returns>
        public static List<string> GetIsmGridRebarGuidByTeklaGuid(string teklaGuid)
        {
            string first = teklaToBentleyRebarIds.Keys.Where(o => o.Contains(teklaGuid)).FirstOrDefault();
            if (first == null)
            {
                return null;
            }

            // As in the circle lookup, the marker may appear anywhere in the first matching key.
            if (first.Contains("_G"))
            {
                return teklaToBentleyRebarIds[first];
            }

            return null;
        }
        #endregion

        #region Add mapping APIs
        /// <summary>
        /// Adds a new mapping by a pair of entities whose types are TsId and ISM member id 
        /// respectively.
        /// </summary>
        /// <param name="teklaGuid">TsId.</param>
        /// <param name="ismGuid">ISM member id.</param>
        public static void AddMemberMapping(string teklaGuid, string ismGuid)
        {
            // An existing entry under either key is removed first, so Add never throws
            // ArgumentException on a repeated id. The same replace-then-add rule holds for every
            // one-to-one Add method below.
            if (GuidMapper.teklaToBentleyMemberIds.ContainsKey(teklaGuid))
            {
                string oldIsmGuid = GuidMapper.teklaToBentleyMemberIds[teklaGuid];
                if (GuidMapper.bentleyToTeklaMemberIds.ContainsKey(oldIsmGuid) && GuidMapper.bentleyToTeklaMemberIds[oldIsmGuid] == teklaGuid)
                {
                    GuidMapper.bentleyToTeklaMemberIds.Remove(oldIsmGuid);
                }
                GuidMapper.teklaToBentleyMemberIds.Remove(teklaGuid);
            }

            if (GuidMapper.bentleyToTeklaMemberIds.ContainsKey(ismGuid))
            {
                GuidMapper.bentleyToTeklaMemberIds.Remove(ismGuid);
            }

            GuidMapper.teklaToBentleyMemberIds.Add(teklaGuid, ismGuid);
            GuidMapper.bentleyToTeklaMemberIds.Add(ismGuid, teklaGuid);
        }

        /// <summary>
        /// Adds a new mapping by a pair of entities whose types are TsId and ISM panel id 
        /// respectively.
        /// </summary>
        /// <param name="teklaGuid">TsId.</param>
        /// <param name="ismGuid">ISM panel id.</param>
        public static void AddPanelMapping(string teklaGuid, string ismGuid)
        {
            if (GuidMapper.teklaToBentleyPanelIds.ContainsKey(teklaGuid))
            {
                GuidMapper.teklaToBentleyPanelIds.Remove(teklaGuid);
            }

            if (GuidMapper.bentleyToTeklaPanelIds.ContainsKey(ismGuid))
            {
                GuidMapper.bentleyToTeklaPanelIds.Remove(ismGuid);
            }

            GuidMapper.teklaToBentleyPanelIds.Add(teklaGuid, ismGuid);
            GuidMapper.bentleyToTeklaPanelIds.Add(ismGuid, teklaGuid);
        }

        /// <summary>
        /// Adds a new mapping by a pair of entities whose types are TsId and ISM 
        /// material id respectively.
        /// </summary>
        /// <param name="teklaGuid">TsId.</param>
        /// <param name="ismGuid">ISM material id.</param>
        public static void AddMaterialMapping(string teklaGuid, string ismGuid)
        {
            if (GuidMapper.teklaToBentleyMaterialIds.ContainsKey(teklaGuid))
            {
                GuidMapper.teklaToBentleyMaterialIds.Remove(teklaGuid);
            }

            if (GuidMapper.bentleyToTeklaMaterialIds.ContainsKey(ismGuid))
            {
                GuidMapper.bentleyToTeklaMaterialIds.Remove(ismGuid);
            }

            GuidMapper.teklaToBentleyMaterialIds.Add(teklaGuid, ismGuid);
            GuidMapper.bentleyToTeklaMaterialIds.Add(ismGuid, teklaGuid);
        }

        /// <summary>
        /// Adds a new mapping by a pair of entities whose types are TsId and ISM 
        /// material id whith type external respectively.
        /// </summary>
        /// <param name="teklaGuid">TsId.</param>
        /// <param name="ismGuid">ISM material id.</param>
        /// <param name="ismType">ISM material type.</param>
        public static void AddMaterialMapping(string teklaGuid, string ismGuid, MaterialEnum ismType)
        {
            // Records both the link and the type of the ISM material. An existing type for that id
            // is replaced.
            GuidMapper.AddMaterialMapping(teklaGuid, ismGuid);
            GuidMapper.AddMaterialIdToTypeMapping(ismGuid, ismType);
        }

        /// <summary>
        /// Adds a new mapping by a pair of entities whose types are TsId and ISM 
        /// section id respectively.
        /// </summary>
        /// <param name="teklaGuid">TsId.</param>
        /// <param name="ismGuid">ISM section id.</param>
        public static void AddSectionMapping(string teklaGuid, string ismGuid)
        {
            if (GuidMapper.teklaToBentleySectionIds.ContainsKey(teklaGuid))
            {
                GuidMapper.teklaToBentleySectionIds.Remove(teklaGuid);
            }

            if (GuidMapper.bentleyToTeklaSectionIds.ContainsKey(ismGuid))
            {
                GuidMapper.bentleyToTeklaSectionIds.Remove(ismGuid);
            }

            GuidMapper.teklaToBentleySectionIds.Add(teklaGuid, ismGuid);
            GuidMapper.bentleyToTeklaSectionIds.Add(ismGuid, teklaGuid);
        }

        /// <summary>
        /// Adds a new mapping by a pair of entities whose types are ISM section id and 
        /// ISM section name respectively.
        /// </summary>
        /// <param name="ismGuid">ISM section id.</param>
        /// <param name="ismName">ISM section name.</param>
        public static void AddSectionIdToNameMapping(string ismGuid, string ismName)
        {
            // A null name is ignored and leaves any earlier name for this id in place. A null id
            // throws ArgumentNullException from ContainsKey.
            if (ismName != null)
            {
                if (GuidMapper.bentleySectionIdToName.ContainsKey(ismGuid))
                {
                    GuidMapper.bentleySectionIdToName.Remove(ismGuid);
                }

                GuidMapper.bentleySectionIdToName.Add(ismGuid, ismName);
            }
        }

        /// <summary>
        /// Adds a new mapping by a pair of entities whose types are TsId and ISM 
        /// section id respectively and ISM section id and ISM section name respectively.
        /// </summary>
        /// <param name="teklaGuid">TsId.</param>
        /// <param name="ismGuid">ISM section id.</param>
        /// <param name="ismName">ISM section name.</param>
        public static void AddSectionMapping(string teklaGuid, string ismGuid, string ismName)
        {
            // The link is recorded even when the name is null, since the name step skips null on
            // its own.
            AddSectionMapping(teklaGuid, ismGuid);
            AddSectionIdToNameMapping(ismGuid, ismName);
        }

        /// <summary>
        /// Adds a new mapping by a pair of entities whose types are ISM material id and 
        /// ISM meterial type respectively.
        /// </summary>
        /// <param name="ismGuid">ISM material id.</param>
        /// <param name="ismType">ISM material type.</param>
        public static void AddMaterialIdToTypeMapping(string ismGuid, MaterialEnum ismType)
        {
            // Replaces any existing type for this id, so the last call wins.
            if (GuidMapper.bentleyMaterialIdToType.ContainsKey(ismGuid))
            {
                GuidMapper.bentleyMaterialIdToType.Remove(ismGuid);
            }

            GuidMapper.bentleyMaterialIdToType.Add(ismGuid, ismType);
        }

        /// <summary>
        /// Adds a new mapping by a pair of entities whose types are TsId and ISM node id 
        /// respectively.
        /// </summary>
        /// <param name="teklaId">TsId.</param>
        /// <param name="ismGuid">ISM node id.</param>
        public static void AddNodeMapping(string teklaId, string ismGuid)
        {
            if (GuidMapper.teklaToBentleyNodeIds.ContainsKey(teklaId))
            {
                GuidMapper.teklaToBentleyNodeIds.Remove(teklaId);
            }

            if (GuidMapper.bentleyToTeklaNodeIds.ContainsKey(ismGuid))
            {
                GuidMapper.bentleyToTeklaNodeIds.Remove(ismGuid);
            }

            GuidMapper.teklaToBentleyNodeIds.Add(teklaId, ismGuid);
            GuidMapper.bentleyToTeklaNodeIds.Add(ismGuid, teklaId);
        }

        /// <summary>
        /// Adds a new mapping by a pair of entities whose types are TsId and ISM loadCase 
        /// id respectively.
        /// </summary>
        /// <param name="teklaGuid">TsId.</param>
        /// <param name="ismGuid">ISM loadCase id.</param>
        public static void AddLoadCaseMapping(string teklaGuid, string ismGuid)
        {
            if (GuidMapper.teklaToBentleyLoadCaseIds.ContainsKey(teklaGuid))
            {
                GuidMapper.teklaToBentleyLoadCaseIds.Remove(teklaGuid);
            }

            if (GuidMapper.bentleyToTeklaLoadCaseIds.ContainsKey(ismGuid))
            {
                GuidMapper.bentleyToTeklaLoadCaseIds.Remove(ismGuid);
            }

            GuidMapper.teklaToBentleyLoadCaseIds.Add(teklaGuid, ismGuid);
            GuidMapper.bentleyToTeklaLoadCaseIds.Add(ismGuid, teklaGuid);
        }

        /// <summary>
        /// Adds a new mapping by a pair of entities whose types are TsId and ISM load 
        /// id respectively.
        /// </summary>
        /// <param name="teklaGuid">TsId.</param>
        /// <param name="ismGuid">ISM load id.</param>
        public static void AddLoadMapping(string teklaGuid, string ismGuid)
        {
            if (GuidMapper.teklaToBentleyLoadIds.ContainsKey(teklaGuid))
            {
                GuidMapper.teklaToBentleyLoadIds.Remove(teklaGuid);
            }

            if (GuidMapper.bentleyToTeklaLoadIds.ContainsKey(ismGuid))
            {
                GuidMapper.bentleyToTeklaLoadIds.Remove(ismGuid);
            }

            GuidMapper.teklaToBentleyLoadIds.Add(teklaGuid, ismGuid);
            GuidMapper.bentleyToTeklaLoadIds.Add(ismGuid, teklaGuid);
        }

        /// <summary>
        /// Adds a new mapping by a pair of entities whose types are TsId and ISM story 
        /// id respectively.
        /// </summary>
        /// <param name="teklaGuid">TsId.</param>
        /// <param name="ismGuid">ISM story id.</param>
        public static void AddStoryMapping(string teklaGuid, string ismGuid)
        {
            if (GuidMapper.teklaToBentleyStoryIds.ContainsKey(teklaGuid))
            {
                GuidMapper.teklaToBentleyStoryIds.Remove(teklaGuid);
            }

            if (GuidMapper.bentleyToTeklaStoryIds.ContainsKey(ismGuid))
            {
                GuidMapper.bentleyToTeklaStoryIds.Remove(ismGuid);
            }

            GuidMapper.teklaToBentleyStoryIds.Add(teklaGuid, ismGuid);
            GuidMapper.bentleyToTeklaStoryIds.Add(ismGuid, teklaGuid);
        }

        /// <summary>
        /// Adds a new mapping by a pair of entities whose types are TsId and ISM grid 
        /// id respectively.
        /// </summary>
        /// <param name="teklaGuid">TsId.</param>
        /// <param name="ismGuid">ISM grid id.</param>
        public static void AddGridMapping(string teklaGuid, string ismGuid)
        {
            if (GuidMapper.teklaToBentleyGridIds.ContainsKey(teklaGuid))
            {
                GuidMapper.teklaToBentleyGridIds.Remove(teklaGuid);
            }

            if (GuidMapper.bentleyToTeklaGridIds.ContainsKey(ismGuid))
            {
                GuidMapper.bentleyToTeklaGridIds.Remove(ismGuid);
            }

            GuidMapper.teklaToBentleyGridIds.Add(teklaGuid, ismGuid);
            GuidMapper.bentleyToTeklaGridIds.Add(ismGuid, teklaGuid);
        }

        /// <summary>
        /// Adds a new mapping by a pair of entities whose types are TsId and ISM rebar 
        /// id respectively.
        /// </summary>
        /// <param name="teklaGuid">TsId.</param>
        /// <param name="ismGuid">ISM rebar id.</param>
        public static void AddRebarMapping(string teklaGuid, string ismGuid)
        {
            // Rebar links are many-to-many: one Tekla key can list several ISM ids and one ISM id
            // several Tekla keys. Unlike the other Add methods, nothing is replaced here. A
            // repeated pair is appended again, so the lists can hold the same id twice.
            if (!GuidMapper.teklaToBentleyRebarIds.ContainsKey(teklaGuid))
            {
                GuidMapper.teklaToBentleyRebarIds.Add(teklaGuid, new List<string>());
            }
            GuidMapper.teklaToBentleyRebarIds[teklaGuid].Add(ismGuid);

            if (!GuidMapper.bentleyToTeklaRebarIds.ContainsKey(ismGuid))
            {
                GuidMapper.bentleyToTeklaRebarIds.Add(ismGuid, new List<string>());
            }
            GuidMapper.bentleyToTeklaRebarIds[ismGuid].Add(teklaGuid);

            // Only the reverse list that just grew is reordered. A Tekla key containing "_C" or
            // "_G" reorders the Tekla keys under this ISM id by their number, and "_C" wins if
            // both appear. The sort only takes effect when every key in that list carries the same
            // postfix followed by a number; otherwise the list keeps insertion order.
            if (teklaGuid.Contains("_C"))
            {
                SortListByGuidPostfix(GuidMapper.bentleyToTeklaRebarIds[ismGuid], "_C");
            }
            else if (teklaGuid.Contains("_G"))
            {
                SortListByGuidPostfix(GuidMapper.bentleyToTeklaRebarIds[ismGuid], "_G");
            }

            // An ISM id containing "_T" reorders the ISM ids under this Tekla key by number. For
            // example, "x_T2", "x_T10", "x_T1" become "x_T1", "x_T2", "x_T10".
            if (ismGuid.Contains("_T"))
            {
                SortListByGuidPostfix(GuidMapper.teklaToBentleyRebarIds[teklaGuid], "_T");
            }
        }

        // remove mapping apis
        /// <summary>
        /// Removes a pair of mappings by giving a TsId.
        /// </summary>
        /// <param name="teklaGuid">TsId.</param>
        public static void RemoveMemberMappingByTeklaGuid(string teklaGuid)
        {
            // Removes both directions using the ISM id stored for this key. A key that is not
            // present is a no-op.
            if (GuidMapper.teklaToBentleyMemberIds.ContainsKey(teklaGuid))
            {
                string ismGuid = GuidMapper.teklaToBentleyMemberIds[teklaGuid];

                GuidMapper.bentleyToTeklaMemberIds.Remove(ismGuid);
                GuidMapper.teklaToBentleyMemberIds.Remove(teklaGuid);
            }
        }

        /// <summary>
        /// Removes a pair of mappings by giving a TsId.
        /// </summary>
        /// <param name="teklaGuid">TsId.</param>
        public static void RemovePanelMappingByTeklaGuid(string teklaGuid)
        {
            if (GuidMapper.teklaToBentleyPanelIds.ContainsKey(teklaGuid))
            {
                string ismGuid = GuidMapper.teklaToBentleyPanelIds[teklaGuid];

                GuidMapper.bentleyToTeklaPanelIds.Remove(ismGuid);
                GuidMapper.teklaToBentleyPanelIds.Remove(teklaGuid);
            }
        }

        /// <summary>
        /// Removes a pair of mappings by giving an ISM member id.
        /// </summary>
        /// <param name="ismGuid">ISM member id.</param>
        public static void RemoveMemberMappingByIsmGuid(string ismGuid)
        {
            if (GuidMapper.bentleyToTeklaMemberIds.ContainsKey(ismGuid))
            {
                string teklaGuid = GuidMapper.bentleyToTeklaMemberIds[ismGuid];

                GuidMapper.teklaToBentleyMemberIds.Remove(teklaGuid);
                GuidMapper.bentleyToTeklaMemberIds.Remove(ismGuid);
            }
        }

        /// <summary>
        /// Removes a pair of mappings by giving an ISM panel id.
        /// </summary>
        /// <param name="ismGuid">ISM panel id.</param>
        public static void RemovePanelMappingByIsmGuid(string ismGuid)
        {
            if (GuidMapper.bentleyToTeklaPanelIds.ContainsKey(ismGuid))
            {
                string teklaGuid = GuidMapper.bentleyToTeklaPanelIds[ismGuid];

                GuidMapper.teklaToBentleyPanelIds.Remove(teklaGuid);
                GuidMapper.bentleyToTeklaPanelIds.Remove(ismGuid);
            }
        }

        /// <summary>
        /// Removes a pair of mappings by giving a TsId.
        /// </summary>
        /// <param name="teklaGuid">TsId.</param>
        public static void RemoveMaterialMappingByTeklaGuid(string teklaGuid)
        {
            if (GuidMapper.teklaToBentleyMaterialIds.ContainsKey(teklaGuid))
            {
                string ismGuid = GuidMapper.teklaToBentleyMaterialIds[teklaGuid];

                GuidMapper.bentleyToTeklaMaterialIds.Remove(ismGuid);
                GuidMapper.teklaToBentleyMaterialIds.Remove(teklaGuid);
            }
        }

        /// <summary>
        /// Removes a pair of mappings by giving an ISM material id.
        /// </summary>
        /// <param name="ismGuid">ISM material id.</param>
        public static void RemoveMaterialMappingByIsmGuid(string ismGuid)
        {
            if (GuidMapper.bentleyToTeklaMaterialIds.ContainsKey(ismGuid))
            {
                string teklaGuid = GuidMapper.bentleyToTeklaMaterialIds[ismGuid];

                GuidMapper.teklaToBentleyMaterialIds.Remove(teklaGuid);
                GuidMapper.bentleyToTeklaMaterialIds.Remove(ismGuid);
            }
        }

        /// <summary>
        /// Removes a pair of mappings by giving a TsId.
        /// </summary>
        /// <param name="teklaGuid">TsId.</param>
        public static void RemoveSectionMappingByTeklaGuid(string teklaGuid)
        {
            if (GuidMapper.teklaToBentleySectionIds.ContainsKey(teklaGuid))
            {
                string ismGuid = GuidMapper.teklaToBentleySectionIds[teklaGuid];

                GuidMapper.bentleyToTeklaSectionIds.Remove(ismGuid);
                GuidMapper.teklaToBentleySectionIds.Remove(teklaGuid);

                // Also drops the ISM section name, so a name is not left behind for a link removed
                // here.
                if (GuidMapper.bentleySectionIdToName.ContainsKey(ismGuid))
                {
                    GuidMapper.RemoveSectionIdToNameMappingByIsmGuid(ismGuid);
                }
            }
        }

        /// <summary>
        /// Removes a pair of mappings by giving an ISM section id.
        /// </summary>
        /// <param name="ismGuid">ISM section id.</param>
        public static void RemoveSectionMappingByIsmGuid(string ismGuid)
        {
            if (GuidMapper.bentleyToTeklaSectionIds.ContainsKey(ismGuid))
            {
                string teklaGuid = GuidMapper.bentleyToTeklaSectionIds[ismGuid];

                GuidMapper.teklaToBentleySectionIds.Remove(teklaGuid);
                GuidMapper.bentleyToTeklaSectionIds.Remove(ismGuid);
            }

            // Runs even when no link exists, so a name recorded without a link is removed too.
            if (GuidMapper.bentleySectionIdToName.ContainsKey(ismGuid))
            {
                GuidMapper.RemoveSectionIdToNameMappingByIsmGuid(ismGuid);
            }
        }

        /// <summary>
        /// Removes a pair of mappings by giving an ISM section id.
        /// </summary>
        /// <param name="ismGuid">ISM section id.</param>
        public static void RemoveSectionIdToNameMappingByIsmGuid(string ismGuid)
        {
            if (GuidMapper.bentleySectionIdToName.ContainsKey(ismGuid))
            {
                GuidMapper.bentleySectionIdToName.Remove(ismGuid);
            }
        }

        /// <summary>
        /// Removes a pair of mappings by giving an ISM material id.
        /// </summary>
        /// <param name="ismGuid">ISM material id.</param>
        public static void RemoveMaterialIdToTypeMappingByIsmGuid(string ismGuid)
        {
            if (GuidMapper.bentleyMaterialIdToType.ContainsKey(ismGuid))
            {
                GuidMapper.bentleyMaterialIdToType.Remove(ismGuid);
            }
        }

        /// <summary>
        /// Removes a pair of mappings by giving a TsId.
        /// </summary>
        /// <param name="teklaGuid">TsId.</param>
        public static void RemoveNodeMappingByTeklaId(string teklaGuid)
        {
            if (GuidMapper.teklaToBentleyNodeIds.ContainsKey(teklaGuid))
            {
                string ismGuid = GuidMapper.teklaToBentleyNodeIds[teklaGuid];

                GuidMapper.bentleyToTeklaNodeIds.Remove(ismGuid);
                GuidMapper.teklaToBentleyNodeIds.Remove(teklaGuid);
            }
        }

        /// <summary>
        /// Removes a pair of mappings by giving an ISM node id.
        /// </summary>
        /// <param name="ismGuid">ISM node id.</param>
        public static void RemoveNodeMappingByIsmGuid(string ismGuid)
        {
            if (GuidMapper.bentleyToTeklaNodeIds.ContainsKey(ismGuid))
            {
                string teklaGuid = GuidMapper.bentleyToTeklaNodeIds[ismGuid];

                GuidMapper.teklaToBentleyNodeIds.Remove(teklaGuid);
                GuidMapper.bentleyToTeklaNodeIds.Remove(ismGuid);
            }
        }

        /// <summary>
        /// Removes a pair of mappings by giving an ISM loadCase id.
        /// </summary>
        /// <param name="ismGuid">ISM loadCase id.</param>
        public static void RemoveLoadCaseMappingByIsmGuid(string ismGuid)
        {
            if (GuidMapper.bentleyToTeklaLoadCaseIds.ContainsKey(ismGuid))
            {
                string teklaGuid = GuidMapper.bentleyToTeklaLoadCaseIds[ismGuid];

                GuidMapper.teklaToBentleyLoadCaseIds.Remove(teklaGuid);
                GuidMapper.bentleyToTeklaLoadCaseIds.Remove(ismGuid);
            }
        }

        /// <summary>
        /// Removes a pair of mappings by giving a TsId.
        /// </summary>
        /// <param name="teklaGuid">TsId.</param>
        public static void RemoveLoadCaseMappingByTeklaId(string teklaGuid)
        {
            if (GuidMapper.teklaToBentleyLoadCaseIds.ContainsKey(teklaGuid))
            {
                string ismGuid = GuidMapper.teklaToBentleyLoadCaseIds[teklaGuid];

                GuidMapper.bentleyToTeklaLoadCaseIds.Remove(ismGuid);
                GuidMapper.teklaToBentleyLoadCaseIds.Remove(teklaGuid);
            }
        }

        /// <summary>
        /// Removes a pair of mappings by giving an ISM load id.
        /// </summary>
        /// <param name="ismGuid">ISM load id.</param>
        public static void RemoveLoadMappingByIsmGuid(string ismGuid)
        {
            if (GuidMapper.bentleyToTeklaLoadIds.ContainsKey(ismGuid))
            {
                string teklaGuid = GuidMapper.bentleyToTeklaLoadIds[ismGuid];

                GuidMapper.teklaToBentleyLoadIds.Remove(teklaGuid);
                GuidMapper.bentleyToTeklaLoadIds.Remove(ismGuid);
            }
        }

        /// <summary>
        /// Removes a pair of mappings by giving a TsId.
        /// </summary>
        /// <param name="teklaGuid">TsId.</param>
        public static void RemoveLoadMappingByTeklaId(string teklaGuid)
        {
            if (GuidMapper.teklaToBentleyLoadIds.ContainsKey(teklaGuid))
            {
                string ismGuid = GuidMapper.teklaToBentleyLoadIds[teklaGuid];

                GuidMapper.bentleyToTeklaLoadIds.Remove(ismGuid);
                GuidMapper.teklaToBentleyLoadIds.Remove(teklaGuid);
            }
        }

        /// <summary>
        /// Removes a pair of mappings by giving a TsId.
        /// </summary>
        /// <param name="teklaGuid">TsId.</param>
        public static void RemoveStoryMappingByTeklaId(string teklaGuid)
        {
            if (GuidMapper.teklaToBentleyStoryIds.ContainsKey(teklaGuid))
            {
                string ismGuid = GuidMapper.teklaToBentleyStoryIds[teklaGuid];

                GuidMapper.bentleyToTeklaStoryIds.Remove(ismGuid);
                GuidMapper.teklaToBentleyStoryIds.Remove(teklaGuid);
            }
        }

        /// <summary>
        /// Removes a pair of mappings by giving an ISM story id.
        /// </summary>
        /// <param name="ismGuid">ISM story id.</param>
        public static void RemoveStoryMappingByIsmGuid(string ismGuid)
        {
            if (GuidMapper.bentleyToTeklaStoryIds.ContainsKey(ismGuid))
            {
                string teklaGuid = GuidMapper.bentleyToTeklaStoryIds[ismGuid];

                GuidMapper.teklaToBentleyStoryIds.Remove(teklaGuid);
                GuidMapper.bentleyToTeklaStoryIds.Remove(ismGuid);
            }
        }

        /// <summary>
        /// Removes a pair of mappings by giving a TsId.
        /// </summary>
        /// <param name="teklaGuid">TsId.</param>
        public static void RemoveGridMappingByTeklaId(string teklaGuid)
        {
            if (GuidMapper.teklaToBentleyGridIds.ContainsKey(teklaGuid))
            {
                string ismGuid = GuidMapper.teklaToBentleyGridIds[teklaGuid];

                GuidMapper.bentleyToTeklaGridIds.Remove(ismGuid);
                GuidMapper.teklaToBentleyGridIds.Remove(teklaGuid);
            }
        }

        /// <summary>
        /// Removes a pair of mappings by giving an ISM grid id.
        /// </summary>
        /// <param name="ismGuid">ISM grid id.</param>
        public static void RemoveGridMappingByIsmGuid(string ismGuid)
        {
            if (GuidMapper.bentleyToTeklaGridIds.ContainsKey(ismGuid))
            {
                string teklaGuid = GuidMapper.bentleyToTeklaGridIds[ismGuid];

                GuidMapper.teklaToBentleyGridIds.Remove(teklaGuid);
                GuidMapper.bentleyToTeklaGridIds.Remove(ismGuid);
            }
        }

        /// <summary>
        /// Removes a pair of mappings by giving a TsId.
        /// </summary>
        /// <param name="teklaGuid">TsId.</param>
        public static void RemoveRebarMappingByTeklaId(string teklaGuid)
        {
            // Drops the whole reverse entry of each linked ISM id, including the links that entry
            // held to other Tekla keys. RemoveRebarTeklaEntry removes only this key from those
            // entries instead.
            if (GuidMapper.teklaToBentleyRebarIds.ContainsKey(teklaGuid))
            {
                List<string> ismGuidList = GuidMapper.teklaToBentleyRebarIds[teklaGuid];

                foreach (string ismGuid in ismGuidList)
                {
                    GuidMapper.bentleyToTeklaRebarIds.Remove(ismGuid);
                }

                GuidMapper.teklaToBentleyRebarIds.Remove(teklaGuid);
            }
        }

        /// <summary>
        /// Removes a pair of mappings by giving a TsId.
        /// </summary>
        /// <param name="teklaGuid">TsId.</param>
        public static void RemoveRebarTeklaEntry(string teklaGuid)
        {
            // Removes only this Tekla key from each linked ISM id's list. Those ISM entries stay
            // in the table even when their list becomes empty, so they still count in
            // CountBentleyToTeklaRebarIds.
            if (GuidMapper.teklaToBentleyRebarIds.ContainsKey(teklaGuid))
            {
                List<string> ismGuidList = GuidMapper.teklaToBentleyRebarIds[teklaGuid];

                foreach (string ismGuid in ismGuidList)
                {
                    // Every linked ISM id must still have a reverse entry. A missing one makes the
                    // indexer throw KeyNotFoundException after earlier lists were already edited,
                    // and the Tekla entry is then not removed.
                    GuidMapper.bentleyToTeklaRebarIds[ismGuid].Remove(teklaGuid);
                }

                GuidMapper.teklaToBentleyRebarIds.Remove(teklaGuid);
            }
        }

        /// <summary>
        /// Removes a pair of mappings by giving an ISM rebar id.
        /// </summary>
        /// <param name="ismGuid">ISM rebar id.</param>
        public static void RemoveRebarMappingByIsmGuid(string ismGuid)
        {
            // Mirror of RemoveRebarMappingByTeklaId: each linked Tekla key loses its whole entry,
            // including its links to other ISM ids.
            if (GuidMapper.bentleyToTeklaRebarIds.ContainsKey(ismGuid))
            {
                List<string> teklaGuidList = GuidMapper.bentleyToTeklaRebarIds[ismGuid];

                foreach (string teklaGuid in teklaGuidList)
                {
                    GuidMapper.teklaToBentleyRebarIds.Remove(teklaGuid);
                }

                GuidMapper.bentleyToTeklaRebarIds.Remove(ismGuid);
            }
        }

        /// <summary>
        /// Aligns current mapping with models changed in Tekla Structures.
        /// </summary>
        /// <param name="snapshot">AnalysisModelSnapshot.</param>
        /// <param name="tsModel">Tekla Structures model.</param>
        public static void AlignMappingWithModelSnapshot(AnalysisModelSnapshot snapshot, Tekla.Structures.Model.Model tsModel)
        {
            // Drops links whose Tekla side no longer exists in the model. This method only removes
            // entries and never adds any. Material, section, node and load tables are not touched
            // here.
            List<MemberBean> memberBeanList = snapshot.GetModelMemberBeanList(false);
            List<SurfaceBean> surfaceBeanList = snapshot.GetModelSurfaceBean(false);
            // Contour openings are collected below with the member GUIDs, so they keep member
            // links, not panel links.
            List<Tekla.Structures.Model.BooleanPart> modelContourOpenings = snapshot.GetModelContourOpenings();

            // Collects the GUIDs that keep member links: non-panel beams, poly beams, contour
            // openings, contour plates and their modifiers. modelPanelGuids holds only PANEL and
            // PAD_FOOTING beams and is used as a prefix list for panel keys.
            List<string> modelMemberAndPanelGuids = new List<string>();
            List<string> modelPanelGuids = new List<string>();
            foreach (MemberBean memberBean in memberBeanList)
            {
                Tekla.Structures.Model.Beam tsBeam = memberBean.ModelPart as Tekla.Structures.Model.Beam;
                Tekla.Structures.Model.PolyBeam tsPolyBeam = memberBean.ModelPart as Tekla.Structures.Model.PolyBeam;

                // A part whose GUID lookup returns null is left out of both lists, so its links
                // are dropped below.
                string teklaMemberGuid = tsModel.GetGUIDByIdentifier(memberBean.ModelPart.Identifier);
                if (teklaMemberGuid != null)
                {
                    if (tsBeam != null)
                    {
                        // PANEL and PAD_FOOTING beams (sent as surfaces by PanelMapper) are used only
                        // as panel prefixes. Any other beam type keeps member links.
                        if (tsBeam.Type == Tekla.Structures.Model.Beam.BeamTypeEnum.PANEL ||
                            tsBeam.Type == Tekla.Structures.Model.Beam.BeamTypeEnum.PAD_FOOTING)
                        {
                            modelPanelGuids.Add(teklaMemberGuid);
                        }
                        else
                        {
                            modelMemberAndPanelGuids.Add(teklaMemberGuid);
                        }
                    }
                    else if (tsPolyBeam != null)
                    {
                        modelMemberAndPanelGuids.Add(teklaMemberGuid);
                    }
                }
            }

            foreach (Tekla.Structures.Model.BooleanPart modelContourOpening in modelContourOpenings)
            {
                string teklaContourOpeningGuid = tsModel.GetGUIDByIdentifier(modelContourOpening.Identifier);
                if (teklaContourOpeningGuid != null)
                {
                    modelMemberAndPanelGuids.Add(teklaContourOpeningGuid);
                }
            }

            foreach (SurfaceBean surfaceBean in surfaceBeanList)
            {
                Tekla.Structures.Model.ContourPlate modelContourPlate = surfaceBean.ContourPlate;
                // Each surface bean must carry a contour plate; a null one throws
                // NullReferenceException at Identifier.
                string teklaContourPlateGuid = tsModel.GetGUIDByIdentifier(modelContourPlate.Identifier);

                if (teklaContourPlateGuid != null)
                {
                    modelMemberAndPanelGuids.Add(teklaContourPlateGuid);
                }

                foreach (Tekla.Structures.Model.ContourPlate modelModifier in surfaceBean.ModifierList)
                {
                    string teklaContourPlateModifierGuid = tsModel.GetGUIDByIdentifier(modelModifier.Identifier);

                    if (teklaContourPlateModifierGuid != null)
                    {
                        modelMemberAndPanelGuids.Add(teklaContourPlateModifierGuid);
                    }
                }
            }

            // Keys are copied first because removing from a Dictionary while enumerating it throws
            // InvalidOperationException. Every table below is pruned the same way.
            List<string> teklaMemberIdToRemove = new List<string>(teklaToBentleyMemberIds.Keys);
            foreach (string teklaMemberId in teklaMemberIdToRemove)
            {
                // List.Contains scans linearly, so this check costs stored member links times
                // collected model GUIDs.
                if (!modelMemberAndPanelGuids.Contains(teklaMemberId))
                {
                    RemoveMemberMappingByTeklaGuid(teklaMemberId);
                }

            }

            List<string> teklaPanelIdToRemove = new List<string>(teklaToBentleyPanelIds.Keys);
            foreach (string teklaPanelId in teklaPanelIdToRemove)
            {
                bool contains = false;
                foreach (string modelPanelGuid in modelPanelGuids)
                {
                    // Panel keys may extend the Tekla GUID with extra text, so a key is kept when
                    // it starts with any PANEL or PAD_FOOTING beam GUID. For example, key "G1"
                    // followed by a suffix survives while beam "G1" exists.
                    if (teklaPanelId.StartsWith(modelPanelGuid))
                    {
                        contains = true;
                        break;
                    }
                }

                if (!contains)
                {
                    RemovePanelMappingByTeklaGuid(teklaPanelId);
                }
            }

            List<string> modelRebarGuids = new List<string>();
            // Reinforcement GUIDs from the model are compared with rebar keys after the suffix cut
            // below.
            List<Tekla.Structures.Model.Reinforcement> modelRebars = snapshot.GetReinforcements();
            foreach (Tekla.Structures.Model.Reinforcement modelReinforcement in modelRebars)
            {
                string reinforcementGuid = tsModel.GetGUIDByIdentifier(modelReinforcement.Identifier);
                if (reinforcementGuid != null)
                {
                    modelRebarGuids.Add(reinforcementGuid);
                }
            }

            List<string> teklaBentleyRebarKeys = new List<string>(teklaToBentleyRebarIds.Keys);
            foreach (string teklaRebarId in teklaBentleyRebarKeys)
            {
                // Everything from the last underscore on is cut before comparing with model
                // reinforcement GUIDs, so "G_T3" is compared as "G". A key with no underscore is
                // compared whole.
                string teklaUniqueRebarId = teklaRebarId;
                if (teklaUniqueRebarId.Contains("_"))
                {
                    teklaUniqueRebarId = teklaUniqueRebarId.Substring(0, teklaUniqueRebarId.LastIndexOf("_"));
                }

                if (!modelRebarGuids.Contains(teklaUniqueRebarId))
                {
                    // Removal uses the full key and also drops the whole reverse entry of each
                    // linked ISM id.
                    RemoveRebarMappingByTeklaId(teklaRebarId);
                }
            }

            List<string> modelGridGuids = new List<string>();
            List<Tekla.Structures.Model.Grid> modelCartesianGrids = snapshot.GetModelCartesianGrids();
            List<Tekla.Structures.Model.Component> radialGrids = snapshot.GetModelRadialGrids();
            foreach (Tekla.Structures.Model.Grid modelGrid in modelCartesianGrids)
            {
                string tsId = tsModel.GetGUIDByIdentifier(modelGrid.Identifier);
                if (tsId != null)
                {
                    modelGridGuids.Add(tsId);
                }
            }

            foreach (Tekla.Structures.Model.Component modelGrid in radialGrids)
            {
                string tsId = tsModel.GetGUIDByIdentifier(modelGrid.Identifier);
                if (tsId != null)
                {
                    modelGridGuids.Add(tsId);
                }
            }

            // Story links are keyed by phase number as decimal text, not by a GUID; phase 2 is
            // stored as "2".
            List<string> modelConvertedPhaseNums = new List<string>();
            List<Tekla.Structures.Model.Phase> phases = snapshot.GetPhases();
            foreach (Tekla.Structures.Model.Phase phase in phases)
            {
                modelConvertedPhaseNums.Add(phase.PhaseNumber.ToString());
            }

            List<string> teklaBentleyGridKeys = new List<string>(teklaToBentleyGridIds.Keys);
            foreach (string teklaGridId in teklaBentleyGridKeys)
            {
                // A grid link survives while its key is the GUID of a Cartesian grid or of a
                // radial grid component in the snapshot.
                if (!modelGridGuids.Contains(teklaGridId))
                {
                    RemoveGridMappingByTeklaId(teklaGridId);
                }
            }

            List<string> teklaBentleyStoryKeys = new List<string>(teklaToBentleyStoryIds.Keys);
            foreach (string teklaStoryId in teklaBentleyStoryKeys)
            {
                // A story link stays as long as a phase with that number exists in the snapshot.
                if (!modelConvertedPhaseNums.Contains(teklaStoryId))
                {
                    RemoveStoryMappingByTeklaId(teklaStoryId);
                }
            }
        }

        /// <summary>
        /// Aligns current mapping with analysis result Tekla Structures.
        /// </summary>
        /// <param name="snapshot">AnalysisModelSnapshot.</param>
        /// <param name="tsModel">Tekla Structures model.</param>
        public static void AlignMappingWithAnalysisModelSnapshot(AnalysisModelSnapshot snapshot, Tekla.Structures.Model.Model tsModel)
        {
            // Runs the model-level pruning first, then prunes node and load case links against
            // analysis data.
            GuidMapper.AlignMappingWithModelSnapshot(snapshot, tsModel);

            List<AnalysisNode> analysisNodeList = snapshot.GetAnalysisNodes();
            List<Tekla.Structures.Model.LoadGroup> modelLoadGroupList = snapshot.GetModelLoadGroups();
            snapshot.GetAnalysisDecomposedAreaLoads();
            snapshot.GetAnalysisDecomposedMemberLoads();
            snapshot.GetAnalysisDecomposedNodeLoads();

            List<string> modelAnalysisNodeGuids = new List<string>();
            List<string> modelAnalysisLoadCaseGuids = new List<string>();

            // sorting node ids
            foreach (AnalysisNode analysisNode in analysisNodeList)
            {
                // Node keys are GUIDs looked up from analysis node identifiers. Nodes whose lookup
                // returns null lose their links.
                string teklaGuid = tsModel.GetGUIDByIdentifier(analysisNode.ID);
                if (teklaGuid != null)
                {
                    modelAnalysisNodeGuids.Add(teklaGuid);
                }
            }

            foreach (Tekla.Structures.Model.LoadGroup modelLoadGroup in modelLoadGroupList)
            {
                // Load case keys are the load group identifier's integer ID as text, not a GUID.
                string tsGuid = modelLoadGroup.Identifier.ID.ToString();
                modelAnalysisLoadCaseGuids.Add(tsGuid);
            }

            List<string> teklaBentleyNodeIdKeys = new List<string>(teklaToBentleyNodeIds.Keys);
            foreach (string teklaNodeId in teklaBentleyNodeIdKeys)
            {
                if (!modelAnalysisNodeGuids.Contains(teklaNodeId))
                {
                    RemoveNodeMappingByTeklaId(teklaNodeId);
                }
            }

            List<string> teklaBentleyLoadCaseKeys = new List<string>(teklaToBentleyLoadCaseIds.Keys);
            foreach (string teklaLoadCaseId in teklaBentleyLoadCaseKeys)
            {
                if (!modelAnalysisLoadCaseGuids.Contains(teklaLoadCaseId))
                {
                    RemoveLoadCaseMappingByTeklaId(teklaLoadCaseId);
                }
            }
        }

        /// <summary>
        /// Alignes model member id to ism member id in the ism file. 
        /// </summary>
        /// <param name="mappingFileName"> File name, e.g. TowerTower.map. </param>
        public static void ReadMappingFile(string mappingFileName)
        {
            // Clears every table first, so a missing file leaves an empty mapping rather than the
            // previous one, and nothing from an earlier read mixes in.
            GuidMapper.ResetMapping();

            bool isMember = false;
            bool isPanel = false;
            bool isMaterial = false;
            bool isSection = false;
            bool isNode = false;
            bool isIsmSectionName = false;
            bool isIsmMaterialType = false;
            bool isLoadCase = false;
            bool isLoad = false;
            bool isStory = false;
            bool isGrid = false;
            bool isRebar = false;

            // A missing file is not treated as an error; the method returns with all tables empty.
            if (File.Exists(mappingFileName))
            {
                StreamReader sr = null;

                try
                {
                    sr = new StreamReader(mappingFileName);

                    string currentLine = string.Empty;

                    while ((currentLine = sr.ReadLine()) != null)
                    {
                        // Tab is the only separator, and empty fields are dropped. Consecutive
                        // tabs therefore count as one, and a blank line yields no segments and is
                        // skipped. Spaces inside a field are kept.
                        string[] segments = currentLine.Split(new char[] { '\t' }, StringSplitOptions.RemoveEmptyEntries);

                        // Two or more fields form a pair for the current section, and fields past
                        // the second are ignored. Pairs before any header, or after an unknown
                        // header, are skipped.
                        if (segments.Length >= 2)
                        {
                            // Trimming means ids that begin or end with whitespace do not come
                            // back unchanged after a save and read.
                            string teklaId = segments[0].Trim();
                            string ismId = segments[1].Trim();

                            if (isMember)
                            {
                                GuidMapper.AddMemberMapping(teklaId, ismId);
                            }
                            else if (isPanel)
                            {
                                GuidMapper.AddPanelMapping(teklaId, ismId);
                            }
                            else if (isMaterial)
                            {
                                // Material types arrive in the separate [ismMaterialType] section,
                                // so only the link is added here.
                                GuidMapper.AddMaterialMapping(teklaId, ismId);
                            }
                            else if (isNode)
                            {
                                GuidMapper.AddNodeMapping(teklaId, ismId);
                            }
                            else if (isSection)
                            {
                                GuidMapper.AddSectionMapping(teklaId, ismId);
                            }
                            else if (isIsmSectionName)
                            {
                                // In this section the first field is the ISM section id and the
                                // second its name.
                                GuidMapper.AddSectionIdToNameMapping(teklaId, ismId);
                            }
                            else if (isIsmMaterialType)
                            {
                                // Only the exact texts STEEL and CONCRETE are recognised. Any
                                // other text is stored as UNKNOWN.
                                MaterialEnum materialType = MaterialEnum.UNKNOWN;

                                if (ismId == MaterialEnum.STEEL.ToString())
                                {
                                    materialType = MaterialEnum.STEEL;
                                }
                                else if (ismId == MaterialEnum.CONCRETE.ToString())
                                {
                                    materialType = MaterialEnum.CONCRETE;
                                }

                                GuidMapper.AddMaterialIdToTypeMapping(teklaId, materialType);
                            }
                            else if (isLoadCase)
                            {
                                GuidMapper.AddLoadCaseMapping(teklaId, ismId);
                            }
                            else if (isLoad)
                            {
                                GuidMapper.AddLoadMapping(teklaId, ismId);
                            }
                            else if (isStory)
                            {
                                GuidMapper.AddStoryMapping(teklaId, ismId);
                            }
                            else if (isGrid)
                            {
                                GuidMapper.AddGridMapping(teklaId, ismId);
                            }
                            else if (isRebar)
                            {
                                // Each rebar line adds one link, so a Tekla key with several ISM
                                // ids appears on several lines. The sorting in AddRebarMapping
                                // runs again on every line.
                                GuidMapper.AddRebarMapping(teklaId, ismId);
                            }
                        }
                        else if (segments.Length == 1)
                        {
                            // A single field is a section header. It is matched exactly, including
                            // case and any leading or trailing spaces, because this field is not
                            // trimmed.
                            string currentSignal = segments[0];

                            // Every flag is cleared before matching, so an unknown header switches
                            // all sections off until the next known one.
                            isMember = false;
                            isPanel = false;
                            isMaterial = false;
                            isSection = false;
                            isNode = false;
                            isIsmSectionName = false;
                            isIsmMaterialType = false;
                            isLoadCase = false;
                            isLoad = false;
                            isStory = false;
                            isGrid = false;
                            isRebar = false;

                            switch (currentSignal)
                            {
                                case "[member]":
                                    isMember = true;
                                    break;
                                case "[panel]":
                                    isPanel = true;
                                    break;
                                case "[material]":
                                    isMaterial = true;
                                    break;
                                case "[section]":
                                    isSection = true;
                                    break;
                                case "[node]":
                                    isNode = true;
                                    break;
                                case "[ismSectionName]":
                                    isIsmSectionName = true;
                                    break;
                                case "[ismMaterialType]":
                                    isIsmMaterialType = true;
                                    break;
                                case "[loadCase]":
                                    isLoadCase = true;
                                    break;
                                case "[load]":
                                    isLoad = true;
                                    break;
                                case "[story]":
                                    isStory = true;
                                    break;
                                case "[grid]":
                                    isGrid = true;
                                    break;
                                case "[rebar]":
                                    isRebar = true;
                                    break;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Errors are only printed. The tables keep whatever was read before the
                    // failing line, and the caller is not told.
                    Console.WriteLine(e.Message);
                }
                finally
                {
                    if (sr != null)
                    {
                        sr.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Saves the Mapping instance into file. 
        /// </summary>
        /// <param name="mappingFileName"> File name, e.g. TowerTower.map. </param>
        public static void SaveMappingFile(string mappingFileName)
        {
            // Writes only the Tekla-to-ISM direction of each pair table; ReadMappingFile rebuilds
            // the reverse tables through the Add methods. The reader does not depend on section
            // order, and every header is written even when its section is empty.
            StreamWriter sw = null;

            try
            {
                // Creates or overwrites the file using UTF-8. A failure part-way leaves a
                // shortened file, because the old content is already gone.
                sw = new StreamWriter(mappingFileName);

                sw.WriteLine("[member]");
                foreach (KeyValuePair<string, string> memberMapping in GuidMapper.teklaToBentleyMemberIds)
                {
                    string teklaId = memberMapping.Key;
                    string bentleyId = memberMapping.Value;

                    // Ids must not contain tabs or line breaks, since the reader splits fields on
                    // tabs and records on lines.
                    sw.WriteLine(teklaId + "\t" + bentleyId);
                }

                sw.WriteLine("[panel]");
                foreach (KeyValuePair<string, string> panelMapping in GuidMapper.teklaToBentleyPanelIds)
                {
                    string teklaId = panelMapping.Key;
                    string bentleyId = panelMapping.Value;

                    sw.WriteLine(teklaId + "\t" + bentleyId);
                }

                sw.WriteLine("[material]");
                foreach (KeyValuePair<string, string> materialMapping in GuidMapper.teklaToBentleyMaterialIds)
                {
                    string teklaId = materialMapping.Key;
                    string bentleyId = materialMapping.Value;

                    sw.WriteLine(teklaId + "\t" + bentleyId);
                }

                // One line per link, so a Tekla key with three ISM ids is written three times.
                sw.WriteLine("[rebar]");
                foreach (KeyValuePair<string, List<string>> rebarMapping in GuidMapper.teklaToBentleyRebarIds)
                {
                    string teklaId = rebarMapping.Key;
                    List<string> bentleyIdList = rebarMapping.Value;

                    foreach (string bentleyId in bentleyIdList)
                    {
                        sw.WriteLine(teklaId + "\t" + bentleyId);
                    }
                }

                // Keyed by ISM material id, with the type written as its enum name. The reader
                // maps only STEEL and CONCRETE back.
                sw.WriteLine("[ismMaterialType]");
                foreach (KeyValuePair<string, MaterialEnum> bentleyMaterialTypeMapping in GuidMapper.bentleyMaterialIdToType)
                {
                    string bentleyGuid = bentleyMaterialTypeMapping.Key;
                    string bentleyMaterialType = bentleyMaterialTypeMapping.Value.ToString();

                    sw.WriteLine(bentleyGuid + "\t" + bentleyMaterialType);
                }

                sw.WriteLine("[node]");
                foreach (KeyValuePair<string, string> nodeMapping in GuidMapper.teklaToBentleyNodeIds)
                {
                    string teklaId = nodeMapping.Key;
                    string bentleyId = nodeMapping.Value;

                    sw.WriteLine(teklaId + "\t" + bentleyId);
                }

                sw.WriteLine("[section]");
                foreach (KeyValuePair<string, string> sectionMapping in GuidMapper.teklaToBentleySectionIds)
                {
                    string teklaId = sectionMapping.Key;
                    string bentleyId = sectionMapping.Value;

                    sw.WriteLine(teklaId + "\t" + bentleyId);
                }

                // Rows hold the ISM section id first and its name second. A name containing a tab
                // is cut at it on reading.
                sw.WriteLine("[ismSectionName]");
                foreach (KeyValuePair<string, string> bentleySectionName in GuidMapper.bentleySectionIdToName)
                {
                    string teklaId = bentleySectionName.Key;
                    string bentleyId = bentleySectionName.Value;

                    sw.WriteLine(teklaId + "\t" + bentleyId);
                }

                sw.WriteLine("[loadCase]");
                foreach (KeyValuePair<string, string> loadCaseMapping in GuidMapper.teklaToBentleyLoadCaseIds)
                {
                    string teklaId = loadCaseMapping.Key;
                    string bentleyId = loadCaseMapping.Value;

                    sw.WriteLine(teklaId + "\t" + bentleyId);
                }

                sw.WriteLine("[load]");
                foreach (KeyValuePair<string, string> loadMapping in GuidMapper.teklaToBentleyLoadIds)
                {
                    string teklaId = loadMapping.Key;
                    string bentleyId = loadMapping.Value;

                    sw.WriteLine(teklaId + "\t" + bentleyId);
                }

                sw.WriteLine("[story]");
                foreach (KeyValuePair<string, string> storyMapping in GuidMapper.teklaToBentleyStoryIds)
                {
                    string teklaId = storyMapping.Key;
                    string bentleyId = storyMapping.Value;

                    sw.WriteLine(teklaId + "\t" + bentleyId);
                }

                sw.WriteLine("[grid]");
                foreach (KeyValuePair<string, string> gridMapping in GuidMapper.teklaToBentleyGridIds)
                {
                    string teklaId = gridMapping.Key;
                    string bentleyId = gridMapping.Value;

                    sw.WriteLine(teklaId + "\t" + bentleyId);
                }
            }
            catch (Exception e)
            {
                // Errors are only printed; callers are not told that the file may be incomplete.
                Console.WriteLine(e.Message);
            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                }
            }

        }

        /// <summary>
        /// Gets a list of IsmIds of surface parts in a Tekla panel.
        /// </summary>
        /// <param name="tsGuid">The guid string of a Tekla panel.</param>
        /// <returns></returns>
        public static List<string> GetIsmSurfaceGuidsForPanel(string tsGuid)
        {
            // Panel keys can extend the Tekla GUID, so one Tekla panel can map to several ISM
            // surfaces. Every key starting with tsGuid contributes its ISM id. A null tsGuid
            // throws ArgumentNullException.
            List<string> subIsmIds = new List<string>();

            foreach (KeyValuePair<string, string> panelEntry in teklaToBentleyPanelIds)
            {
                string tsId = panelEntry.Key;
                string ismId = panelEntry.Value;

                if (tsId.StartsWith(tsGuid))
                {
                    subIsmIds.Add(ismId);
                }
            }

            return subIsmIds;
        }

        #endregion

        /// <summary>
        /// Clears every table of the static mapping, which all callers in the process share without
        /// locking. A table added to the class must also be cleared here, or ReadMappingFile would
        /// merge file rows into stale entries.
        /// </summary>
        public static void ResetMapping()
        {
            teklaToBentleyMemberIds.Clear();
            bentleyToTeklaMemberIds.Clear();
            teklaToBentleyPanelIds.Clear();
            bentleyToTeklaPanelIds.Clear();
            teklaToBentleyMaterialIds.Clear();
            bentleyToTeklaMaterialIds.Clear();
            teklaToBentleyNodeIds.Clear();
            bentleyToTeklaNodeIds.Clear();
            teklaToBentleySectionIds.Clear();
            bentleyToTeklaSectionIds.Clear();
            bentleySectionIdToName.Clear();
            bentleyMaterialIdToType.Clear();
            bentleyToTeklaLoadCaseIds.Clear();
            teklaToBentleyLoadCaseIds.Clear();
            bentleyToTeklaLoadIds.Clear();
            teklaToBentleyLoadIds.Clear();
            bentleyToTeklaStoryIds.Clear();
            teklaToBentleyStoryIds.Clear();
            bentleyToTeklaGridIds.Clear();
            teklaToBentleyGridIds.Clear();
            bentleyToTeklaStoryIds.Clear();
            teklaToBentleyStoryIds.Clear();
            bentleyToTeklaGridIds.Clear();
            teklaToBentleyGridIds.Clear();
            bentleyToTeklaRebarIds.Clear();
            teklaToBentleyRebarIds.Clear();
        }

        /// <summary>
        /// Sorts the given list in place, so the new order shows through every reference to that
        /// list, including the one stored in the rebar tables. OrderBy is stable, so entries with
        /// equal numbers keep their insertion order.
        /// </summary>
        private static void SortListByGuidPostfix(List<string> guids, string postfix)
        {
            // An entry without the postfix makes Substring(-1) throw, and one without digits after
            // it makes Convert.ToInt32 throw. The catch then leaves the list exactly as it was.
            // ToList runs the whole sort before Clear, so the list is never left half emptied.
            try
            {
                // Orders by the whole number after the first occurrence of the postfix, so "g_T10"
                // sorts after "g_T9", where plain text order would put it first. Example:
                // "abc_T12" gives the tail "_T12", then "12" once the postfix is stripped, then
                // 12. Replace strips every copy of the postfix from that tail, not only the
                // leading one.
                List<string> sorted = guids.OrderBy(o => Convert.ToInt32(o.Substring(o.IndexOf(postfix)).Replace(postfix, String.Empty))).ToList();
                guids.Clear();
                guids.AddRange(sorted);
            }
            catch
            {
            }
        }
    }
}
