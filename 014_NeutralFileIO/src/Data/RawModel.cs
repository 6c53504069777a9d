/*
 * Holds everything read from an imported structural file (points, grid lines, datum levels,
 * members, macros, user-defined sections, web openings and analysis results) and converts its
 * section sizes and grades into Tekla Structures names. Callers fill the collections through the
 * Add methods, then look items up by index, id or name. Profile conversion tries sources in order:
 * an auto-design placeholder, an optional customer table, then either the user-defined table
 * (sizes starting with '$') or the system table, and finally parsing of the size text itself.
 * Grades go through the customer table and then the system material table, and any misses are
 * collected in MissingGrades. FileImportType must be set, and the profile tables built through
 * SetProfileConversionStrings and ResetUserDefinedProfTable, before any profile conversion runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NeutralFileIO.MaterialsAndProfiles;
using NeutralFileIO.NeutralFileImport;
using NeutralFileIO.Tools;
using Tekla.Structures.Dialog;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Object = Tekla.Structures.Model.Object;

namespace NeutralFileIO.Data
{
    /// <summary>
    /// The collections behind the read-only properties are created once in the constructor and
    /// never replaced. The collections exposed through public setters can be swapped out by
    /// callers.
    /// </summary>
    public class RawModel
    {
        /// <summary>
        /// Stored in upper case by AddDeletedMemberUuid, so any lookup must upper-case its id too.
        /// </summary>
        private readonly List<string> deletedMemberUuIds;
        /// <summary>
        /// Keyed by the point id from the file; AddPoint throws on a repeated id and GetPoint
        /// throws on an unknown one.
        /// </summary>
        private readonly Dictionary<int, Point> allCoordinates;
        private readonly List<GridLine> allGridLines;
        /// <summary>
        /// Keyed by macro name; the first macro added under a name is kept.
        /// </summary>
        private readonly Dictionary<string, Macro> allMacros;
        private readonly List<MemberBase> allMembers;
        private readonly List<UserProfile> allUserDefinedSections;
        /// <summary>
        /// Keys are beam ids in upper case, which makes lookups ignore case.
        /// </summary>
        private readonly Dictionary<string, BeamWebOpeningData> beamWebOpeningsData;
        private readonly DatumLevel datumLevels;
        /// <summary>
        /// Localized messages naming '$' sections that the user-defined table could not convert,
        /// each stored once; cleared by ResetUserDefinedProfTable.
        /// </summary>
        private readonly ArrayList unconvertedUserDefinedProfile = new ArrayList();

        private Localization localization = new Localization();
        /// <summary>
        /// Starts with import type Unknown and empty collections. The conversion tables stay null
        /// until the Set methods or ResetUserDefinedProfTable create them.
        /// </summary>
        public RawModel()
        {
            MissingGrades = new List<string>();
            FileImportType = ImportType.Unknown;
            allCoordinates = new Dictionary<int, Point>();
            // Capacities of 50 and 100 are only starting sizes; the lists grow past them.
            allGridLines = new List<GridLine>(50);
            NumberOfDeleteItems = 0;
            deletedMemberUuIds = new List<string>();
            datumLevels = new DatumLevel();
            allMembers = new List<MemberBase>(100);
            allUserDefinedSections = new List<UserProfile>(50);
            allMacros = new Dictionary<string, Macro>();
            LoadCombinationCaseNumbers = new ArrayList();
            beamWebOpeningsData = new Dictionary<string, BeamWebOpeningData>();
            PolygonShapes = new Dictionary<string, PolygonShape>();
            BeamEndForceBeams = new Dictionary<string, AnalysisResultsHandler.BeamEndForceBeam>();
            BraceForces = new Dictionary<string, AnalysisResultsHandler.BraceForceBrace>();
            BaseForceBases = new Dictionary<string, AnalysisResultsHandler.BaseForceBase>();
            UserdefinedProfData = new Dictionary<string, UserProfile>();
        }

        /// <summary>
        /// Only derived classes can set this. AutoDesignProfile and both Set...ConversionStrings
        /// methods read it, so it has to be set before they run.
        /// </summary>
        public ImportType FileImportType { get; protected set; }

        /// <summary>
        /// Grades that neither material table mapped, each listed once by MapGrade.
        /// </summary>
        public List<string> MissingGrades { get; set; }

        public Dictionary<string, AnalysisResultsHandler.BaseForceBase> BaseForceBases { get; set; }

        public Dictionary<string, AnalysisResultsHandler.BeamEndForceBeam> BeamEndForceBeams { get; set; }

        public Dictionary<string, AnalysisResultsHandler.BraceForceBrace> BraceForces { get; set; }

        public DatumLevel DatumLevels
        {
            get { return datumLevels; }
        }

        public List<string> DeletedMemberUuIds
        {
            get { return deletedMemberUuIds; }
        }

        public ArrayList LoadCombinationCaseNumbers { get; set; }

        public Localization Localization
        {
            get { return localization; }
            set { localization = value; }
        }

        public string ModelClient { get; set; }

        public string ModelContractNo { get; set; }

        public string ModelCountry { get; set; }

        public string ModelDescription { get; set; }

        public string ModelDesigner { get; set; }

        public string ModelLocation { get; set; }

        public string ModelName { get; set; }

        public string ModelUnit { get; set; }

        /// <summary>
        /// A plain counter; AddDeletedMemberUuid does not change it.
        /// </summary>
        public int NumberOfDeleteItems { get; set; }

        public int NumberOfGridLines
        {
            get { return allGridLines.Count; }
        }

        public int NumberOfMembers
        {
            get { return allMembers.Count; }
        }

        public Dictionary<string, PolygonShape> PolygonShapes { get; set; }

        public Dictionary<string, UserProfile> UserdefinedProfData { get; set; }

        /// <summary>
        /// System material table built by SetMaterialConversionStrings; MapGrade skips it while it
        /// is null.
        /// </summary>
        protected Materials MatConversionTable { get; set; }

        /// <summary>
        /// Optional table from SetCustomerMaterialConversionFile, consulted before
        /// MatConversionTable.
        /// </summary>
        protected Materials CustomerMatTable { get; set; }

        protected List<ReadFileError> ErrorLog { get; set; }

        /// <summary>
        /// System profile table from SetProfileConversionStrings. GetTsSize and GetConversionData
        /// use it without a null check, so it must exist before a non-'$' size without a customer
        /// match reaches them.
        /// </summary>
        protected ProfTable ProfConversionTable { get; set; }
        /// <summary>
        /// Built by ResetUserDefinedProfTable. Sizes starting with '$' are looked up here, and the
        /// lookup fails with a null reference if the table has not been built.
        /// </summary>
        protected ProfTable UserDefinedProfTable { get; set; }
        /// <summary>
        /// Optional; when set, it is tried before every other profile source.
        /// </summary>
        protected ProfTable CustomerProfTable { get; set; }

        /// <summary>
        /// Builds a composite format string at run time so that both columns are left-aligned and
        /// padded to the given widths, separated by two spaces. With widths 6 and 4 and values
        /// "UB1" and "X", the format is "{0,-6}  {1,-4}" and the result is "UB1     X   ". Longer
        /// values are not cut.
        /// </summary>
        public static string GetConversionMessage(string importVal, string teklaValue, int maxLength1, int maxLength2)
        {
            return string.Format("{0," + $"-{maxLength1}" + "}  {1," + $"-{maxLength2}" + "}", importVal, teklaValue);
        }

        /// <summary>
        /// Chooses the id used to match a Tekla object with a member in the file. The external ids
        /// are tried only when the SAVED_GUID user property equals the object's own GUID, ignoring
        /// case, and then in the order TSD_GUID, FBD_GUID, ORION_GUID, 3DS_GUID. Otherwise, or when
        /// none of them is set, the object's GUID is used with a leading "ID" removed, so "IDABC"
        /// becomes "ABC".
        /// </summary>
        public static string GetMemberGuid(ModelObject modelObject)
        {
            string memberGuid;
            string teklaGuid, savedGuid, fastrakGuid, orionGuid, teklaStructuralDesignerGuid, guidFrom3DPlus;
            GetGuidUserProperties(modelObject, out teklaGuid, out savedGuid, out fastrakGuid, out orionGuid,
                out teklaStructuralDesignerGuid, out guidFrom3DPlus);
            if (!string.IsNullOrWhiteSpace(savedGuid) &&
                string.Compare(teklaGuid, savedGuid, StringComparison.OrdinalIgnoreCase) == 0)
            {
                if (!string.IsNullOrEmpty(teklaStructuralDesignerGuid))
                {
                    memberGuid = teklaStructuralDesignerGuid;
                }
                else if (!string.IsNullOrEmpty(fastrakGuid))
                {
                    memberGuid = fastrakGuid;
                }
                else if (!string.IsNullOrEmpty(orionGuid))
                {
                    memberGuid = orionGuid;
                }
                else if (!string.IsNullOrEmpty(guidFrom3DPlus))
                {
                    memberGuid = guidFrom3DPlus;
                }
                else if (teklaGuid.StartsWith("ID"))
                {
                    memberGuid = teklaGuid.Substring(2);
                }
                else
                {
                    memberGuid = teklaGuid;
                }
            }
            else
            {
                if (teklaGuid.StartsWith("ID"))
                {
                    memberGuid = teklaGuid.Substring(2);
                }
                else
                {
                    memberGuid = teklaGuid;
                }
            }

            return memberGuid;
        }

        /// <summary>
        /// Replaces the system material table with one of two named tables, chosen by whether
        /// FileImportType is TSD, so FileImportType must be set first.
        /// </summary>
        public void SetMaterialConversionStrings()
        {
            MatConversionTable = FileImportType == ImportType.TSD
                ? new Materials("use_system")
                : new Materials("use_system_TSD");
        }

        /// <summary>
        /// Picks the system profile table by the same TSD test as the material table; it must run
        /// before any non-'$' size is converted.
        /// </summary>
        public void SetProfileConversionStrings()
        {
            ProfConversionTable = FileImportType == ImportType.TSD
                ? new ProfTable("use_system")
                : new ProfTable("use_system_TSD");
        }

        /// <summary>
        /// Stores the id in upper case and ignores it if already present, so ids differing only in
        /// case count once. A null id throws.
        /// </summary>
        public void AddDeletedMemberUuid(string newUuid)
        {
            if (!deletedMemberUuIds.Contains(newUuid.ToUpper()))
            {
                deletedMemberUuIds.Add(newUuid.ToUpper());
            }
        }

        /// <summary>
        /// No duplicate check is made; GetGridLineByName returns the first grid line with a given
        /// name.
        /// </summary>
        public void AddGridLine(GridLine g)
        {
            allGridLines.Add(g);
        }

        public void AddLevel(string levelName, double levelZ)
        {
            datumLevels.AddLevel(levelName, levelZ);
        }

        /// <summary>
        /// Returns false and leaves the stored macro unchanged when the name is already used; names
        /// are matched case-sensitively.
        /// </summary>
        public bool AddMacro(string macroName, Macro macro)
        {
            bool retVal = false;
            if (!allMacros.ContainsKey(macroName))
            {
                retVal = true;
                allMacros.Add(macroName, macro);
            }

            return retVal;
        }

        /// <summary>
        /// No duplicate check on MemberId; SearchMember returns the first match.
        /// </summary>
        public void AddMember(MemberBase m)
        {
            allMembers.Add(m);
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException if the id is already present.
        /// </summary>
        public void AddPoint(Point p, int id)
        {
            allCoordinates.Add(id, p);
        }

        public void AdduserDefinedSection(UserProfile userProfile)
        {
            allUserDefinedSections.Add(userProfile);
        }

        /// <summary>
        /// Returns full conversion data for a size and code. Sources are tried in this order: the
        /// auto-design placeholder, the customer table, then the user-defined table for '$' sizes
        /// or the system table for all others, and finally the text parsers in
        /// GetTsProfileNameArups. The starting record carries Name3Design and Code3Design, so an
        /// unmatched size still returns them with an empty profile name.
        /// </summary>
        public ProfTable.ProfData GetConversionData(
            string size3Design, string code3Design, string taperString)
        {
            bool foundConversion = false;
            ProfTable.ProfData outConversionData;
            ProfTable.ProfData conversionData = new ProfTable.ProfData
            {
                Name3Design = size3Design,
                Code3Design = code3Design,
                TeklaStructuresProfileName = string.Empty
            };

            // Auto-design sizes get a fixed placeholder profile with the flag set, and every table
            // is skipped.
            if (AutoDesignProfile(size3Design))
            {
                conversionData.TeklaStructuresProfileName = "HI100-5-5*60";
                conversionData.AutoDesign = true;
                foundConversion = true;
            }
            else if (CustomerProfTable != null)
            {
                conversionData.TeklaStructuresProfileName =
                    CustomerProfTable.GetTsProfileName(size3Design, code3Design, out outConversionData);
                // Only a non-empty name counts as found; the customer table's record then replaces
                // the starting one.
                if (!string.IsNullOrEmpty(conversionData.TeklaStructuresProfileName))
                {
                    foundConversion = true;
                    conversionData = outConversionData;
                }
            }

            if (!foundConversion)
            {
                // Indexing the first character throws on an empty size.
                if (size3Design[0] == '$')
                {
                    conversionData = GetUserProfileConversionData(size3Design, code3Design, taperString,
                        conversionData);
                }
                else
                {
                    conversionData.TeklaStructuresProfileName =
                        ProfConversionTable.GetTsProfileName(size3Design, code3Design, out outConversionData);
                    // The system table's record is taken whenever one is returned, even with an
                    // empty name; the text fallback below still runs in that case.
                    if (outConversionData != null)
                    {
                        conversionData = outConversionData;
                    }
                }

                // Text parsing is the last resort for both '$' and system sizes.
                if (string.IsNullOrEmpty(conversionData.TeklaStructuresProfileName))
                {
                    conversionData.TeklaStructuresProfileName = GetTsProfileNameArups(size3Design);
                }
            }

            return conversionData;
        }

        /// <summary>
        /// Linear, case-sensitive search returning the first match or null.
        /// </summary>
        public GridLine GetGridLineByName(string name)
        {
            for (int i = 0; i < allGridLines.Count; i++)
            {
                if (allGridLines[i].Name == name)
                {
                    return allGridLines[i];
                }
            }

            return null;
        }

        public Macro GetMacroByName(string name)
        {
            if (allMacros.ContainsKey(name))
            {
                return allMacros[name];
            }

            return null;
        }

        /// <summary>
        /// Counts matches by a full scan of the member list.
        /// </summary>
        public int GetNumberOfMembers(MemberBase.MemberTypes mt)
        {
            int retVal = 0;

            foreach (MemberBase m in allMembers)
            {
                if (m.MemberType == mt)
                {
                    retVal++;
                }
            }

            return retVal;
        }

        public int GetNumberOfUserDefinedSections()
        {
            return allUserDefinedSections.Count;
        }

        /// <summary>
        /// Parses sizes longer than five characters that start with RHS, SHS or CHS in any case;
        /// the text after the three-letter prefix is split on 'x' or 'X'. Three numbers give a
        /// rectangular or square section, two numbers give a circular one only for CHS, and
        /// anything else gives an empty string. With '.' as the culture's decimal point, "CHS100x5"
        /// becomes "CHS100.0*5.0".
        /// </summary>
        public string GetOtherTsProfileName(string size3Design)
        {
            string profileName = string.Empty;
            bool rhsProf, shsProf, chsProf;
            if (size3Design.Length > 5 && IsHollowProfile(size3Design, out rhsProf, out shsProf, out chsProf))
            {
                char[] dimensionSeparator = {'x', 'X'};

                string[] values = size3Design.Trim().Substring(3)
                    .Split(dimensionSeparator, StringSplitOptions.RemoveEmptyEntries);
                if (values.Length == 3)
                {
                    profileName = GetRectangularHollowSectionTeklaProfile(size3Design, values, shsProf);
                }
                else if (values.Length == 2)
                {
                    if (chsProf)
                    {
                        profileName = GetCircularHollowSectionTeklaProfile(values);
                    }
                }
            }

            return profileName;
        }

        /// <summary>
        /// Throws ArgumentException naming the id when the point was never added.
        /// </summary>
        public Point GetPoint(int id)
        {
            if (allCoordinates.ContainsKey(id))
            {
                return allCoordinates[id];
            }

            throw new ArgumentException($"Undefined Point(ID={id})");
        }

        /// <summary>
        /// Converts sizes starting with "HI" (case-sensitive) by splitting the rest on '_'. Four
        /// parts map in order, so "HI300_10_15_200" becomes "HI300-10-15*200". Six parts swap each
        /// of the last two pairs, so "HI300_10_200_15_180_12" becomes "HI300-10-15*200-12*180". Any
        /// other part count, or a size of three characters or fewer, gives an empty string. The
        /// parts are not checked to be numbers.
        /// </summary>
        public string GetTeklHIProfileName(string size3Design)
        {
            string profileName = string.Empty;
            if (size3Design.Length > 3 && string.CompareOrdinal(size3Design.Substring(0, 2), "HI") == 0)
            {
                char[] dimensionSeparator = {'_'};
                string[] hiProfileDimensions = size3Design.Substring(2)
                    .Split(dimensionSeparator, StringSplitOptions.RemoveEmptyEntries);
                if (hiProfileDimensions.Length == 4)
                {
                    profileName = $"HI{hiProfileDimensions[0]}-{hiProfileDimensions[1]}-{hiProfileDimensions[2]}*{hiProfileDimensions[3]}";
                }
                else if (hiProfileDimensions.Length == 6)
                {
                    profileName = $"HI{hiProfileDimensions[0]}-{hiProfileDimensions[1]}-{hiProfileDimensions[3]}*{hiProfileDimensions[2]}-{hiProfileDimensions[5]}*{hiProfileDimensions[4]}";
                }
            }

            return profileName;
        }

        /// <summary>
        /// Accepts only "PLT" (case-sensitive) followed by two whole numbers split by a lowercase
        /// 'x', so "PLT200x10" becomes "PLT200*10". An upper-case 'X' leaves a single part, so the
        /// result is empty. The integer parse only validates; the original digit text is copied.
        /// </summary>
        public string GetTsPLTProfileName(string size3Design)
        {
            string profileName = string.Empty;
            if (size3Design.Length > 5 && string.CompareOrdinal(size3Design.Substring(0, 3), "PLT") == 0)
            {
                char[] dimensionSeparator = {'x'};

                string[] values = size3Design.Substring(3)
                    .Split(dimensionSeparator, StringSplitOptions.RemoveEmptyEntries);
                int i1, i2;
                if (values.Length == 2 && int.TryParse(values[0], out i1) && int.TryParse(values[1], out i2))
                {
                    profileName = "PLT" + values[0] + "*" + values[1];
                }
            }

            return profileName;
        }

        /// <summary>
        /// Derives a profile name from the size text alone, trying the HI, PLT, P-prefixed
        /// rectangular and hollow-section parsers in turn and keeping the first non-empty result.
        /// The result is empty when none of them applies.
        /// </summary>
        public string GetTsProfileNameArups(string size3Design)
        {
            // Try to parse HI profile
            string profileName = GetTeklHIProfileName(size3Design);
            if (string.IsNullOrEmpty(profileName))
            {
                // Try to parse PLT profile
                profileName = GetTsPLTProfileName(size3Design);
            }

            if (string.IsNullOrEmpty(profileName))
            {
                profileName = GetTeklaRHSProfileName(size3Design);
            }

            if (string.IsNullOrEmpty(profileName))
            {
                profileName = GetOtherTsProfileName(size3Design);
            }

            return profileName;
        }

        /// <summary>
        /// Turns "P" in either case, followed by three whole numbers split by 'x' or 'X', into a
        /// rectangular hollow section, so "P200x100x8" becomes "RHS200*100*8". The integer parse
        /// only validates and the original text is used; any decimal makes the result empty.
        /// </summary>
        public string GetTeklaRHSProfileName(string size3Design)
        {
            string profileName = string.Empty;
            if (size3Design.Length > 5 && string.Compare(size3Design.Substring(0, 1), "P", StringComparison.OrdinalIgnoreCase) == 0)
            {
                char[] dimensionSeparator = {'x', 'X'};

                string[] values = size3Design.Substring(1)
                    .Split(dimensionSeparator, StringSplitOptions.RemoveEmptyEntries);
                if (values.Length == 3 && int.TryParse(values[0], out int i1) && int.TryParse(values[1], out int i2) &&
                    int.TryParse(values[2], out int i3))
                {
                    profileName = string.Format("RHS{0}*{1}*{2}", values[0], values[1], values[2]);
                }
            }
            return profileName;
        }

        /// <summary>
        /// Follows the same search order as GetConversionData but returns only the profile name,
        /// with gap, twin type and material type as out values. Before any table answers, these are
        /// -1.0, NotTwin and Unknown, and autoDesign is false. A later lookup overwrites what an
        /// earlier one wrote, and the text fallback leaves the outs as the last table set them.
        /// </summary>
        public string GetTsSize(string size3Design, string code3Design,
            string taperString, out double gap, out LinearMember.TwinProfileTypes twinProfileType,
            out bool autoDesign, out string materialType)
        {
            materialType = MaterialTypeEnum.Unknown.ToString();
            twinProfileType = LinearMember.TwinProfileTypes.NotTwin;
            gap = -1.0;
            autoDesign = false;
            string tsSize = string.Empty;
            bool foundConversion = false;
            if (AutoDesignProfile(size3Design))
            {
                tsSize = "HI100-5-5*60";
                autoDesign = true;
                foundConversion = true;
            }
            else if (CustomerProfTable != null)
            {
                tsSize = CustomerProfTable.GetTsProfileName(size3Design, code3Design, out gap,
                    out twinProfileType, out materialType);
                if (!string.IsNullOrEmpty(tsSize))
                {
                    foundConversion = true;
                }
            }

            if (!foundConversion)
            {
                // The user-defined lookup reports no material type, so materialType keeps its
                // earlier value on this path.
                if (size3Design[0] == '$')
                {
                    tsSize = GetTeklaProfileFromUserProfile(size3Design, code3Design, taperString, out gap, out twinProfileType);
                }
                else
                {
                    tsSize = ProfConversionTable.GetTsProfileName(size3Design, code3Design, out gap,
                        out twinProfileType, out materialType);
                }

                if (string.IsNullOrEmpty(tsSize))
                {
                    tsSize = GetTsProfileNameArups(size3Design);
                }
            }

            return tsSize;
        }

        /// <summary>
        /// Exact, case-sensitive match on SectionName; GetFabsecProfile strips the '$' before
        /// calling.
        /// </summary>
        public UserProfile GetUserDefinedSectionBySize(string profile)
        {
            for (int i = 0; i < allUserDefinedSections.Count; i++)
            {
                if (allUserDefinedSections[i].SectionName == profile)
                {
                    return allUserDefinedSections[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Indexes straight into the list, so an out-of-range index throws; the same holds for
        /// GridLineI and MemberI.
        /// </summary>
        public UserProfile GetUserDefinedSectionI(int i)
        {
            return allUserDefinedSections[i];
        }

        public GridLine GridLineI(int i)
        {
            return allGridLines[i];
        }

        /// <summary>
        /// Discards the found flag; misses are still recorded in MissingGrades.
        /// </summary>
        public string MapGrade(string grade3Dp)
        {
            bool found;
            return MapGrade(grade3Dp, out found);
        }

        /// <summary>
        /// Looks the grade up in the customer table, then the system table, stopping at the first
        /// hit. The starting copy of the input comes back only when neither table exists; otherwise
        /// the value is whatever the last consulted table wrote. A grade that no table maps is
        /// added once to MissingGrades. A null grade throws in string.Copy.
        /// </summary>
        public string MapGrade(string grade3Dp, out bool found)
        {
            found = false;
            string tsGrade = string.Copy(grade3Dp);

            if (CustomerMatTable != null && CustomerMatTable.GetTsMaterialName(grade3Dp, out tsGrade))
            {
                found = true;
            }

            if (!found && MatConversionTable != null && MatConversionTable.GetTsMaterialName(grade3Dp, out tsGrade))
            {
                found = true;
            }

            if (!found && !MissingGrades.Contains(grade3Dp))
            {
                MissingGrades.Add(grade3Dp);
            }

            return tsGrade;
        }

        public MemberBase MemberI(int i)
        {
            return allMembers[i];
        }

        /// <summary>
        /// Linear search by MemberId returning the first match or null.
        /// </summary>
        public MemberBase SearchMember(int mid)
        {
            for (int i = 0; i < allMembers.Count; i++)
            {
                if (allMembers[i].MemberId == mid)
                {
                    return allMembers[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Replaces any earlier customer material table, which then takes priority over the system
        /// table in MapGrade.
        /// </summary>
        public void SetCustomerMaterialConversionFile(string fpath)
        {
            CustomerMatTable = new Materials(fpath);
        }

        /// <summary>
        /// Replaces any earlier customer profile table, which then takes priority over every other
        /// profile source.
        /// </summary>
        public void SetCustomerProfileConversionFile(string fpath)
        {
            CustomerProfTable = new ProfTable(fpath);
        }

        /// <summary>
        /// Returns false and keeps the first data when the beam id, ignoring case, is already
        /// present.
        /// </summary>
        internal bool AddBeamWebOpeningsData(string beamId, BeamWebOpeningData data)
        {
            bool retVal = false;

            if (!beamWebOpeningsData.ContainsKey(beamId.ToUpper()))
            {
                retVal = true;
                beamWebOpeningsData.Add(beamId.ToUpper(), data);
            }

            return retVal;
        }

        /// <summary>
        /// Upper-cases the id to match the keys stored by AddBeamWebOpeningsData, and returns null
        /// when it is absent.
        /// </summary>
        internal BeamWebOpeningData GetWebOpeningsDataByBeamId(string beamId)
        {
            if (beamWebOpeningsData.ContainsKey(beamId.ToUpper()))
            {
                return beamWebOpeningsData[beamId.ToUpper()];
            }

            return null;
        }

        /// <summary>
        /// Rebuilds the user-defined profile table and the profile-to-section map from the current
        /// list of sections. It has to run after every section is added and before any '$' size is
        /// converted. Each section is entered under "$" plus its name, with a fixed code and
        /// unknown material, even when its conversion is blank. UserdefinedProfData is keyed by the
        /// converted name; blank names are skipped, and the first section is kept when two convert
        /// to the same name.
        /// </summary>
        protected void ResetUserDefinedProfTable()
        {
            UserDefinedProfTable = new ProfTable(string.Empty);
            UserdefinedProfData = new Dictionary<string, UserProfile>();
            unconvertedUserDefinedProfile.Clear();
            int numberOfSections = GetNumberOfUserDefinedSections();
            for (int i = 0; i < numberOfSections; i++)
            {
                UserProfile userProfile = GetUserDefinedSectionI(i);
                string teklaProfile = userProfile.ConvertToTeklaProfile();
                UserDefinedProfTable.AddEntry("$" + userProfile.SectionName, "00000", MaterialTypeEnum.Unknown, teklaProfile);
                if (!string.IsNullOrWhiteSpace(teklaProfile) && !UserdefinedProfData.ContainsKey(teklaProfile))
                {
                    UserdefinedProfData.Add(teklaProfile, userProfile);
                }
            }
        }

        /// <summary>
        /// Returns empty unless both values parse as numbers. "#.0" keeps one decimal and drops a
        /// leading zero, so 0.5 becomes ".5".
        /// </summary>
        private static string GetCircularHollowSectionTeklaProfile(string[] values)
        {
            if (values.Length != 2) return string.Empty;
            string retVal = string.Empty;
            double diameter, thickness = 0.0;
            bool succeeded = double.TryParse(values[0], out diameter) && double.TryParse(values[1], out thickness);
            if (succeeded)
            {
                retVal = $"CHS{diameter.ToString("#.0")}*{thickness.ToString("#.0")}";
            }
            return retVal;
        }

        /// <summary>
        /// For SHS input, a depth and width within 0.1 of each other give a square section and
        /// otherwise an RHS name; RHS and CHS input keep their prefix as typed. "##" rounds depth
        /// and width to whole numbers, so 150.6 becomes "151", while "#.0" keeps one decimal for
        /// thickness. For example, "SHS100x100x6" becomes "SHS100*6.0".
        /// </summary>
        private static string GetRectangularHollowSectionTeklaProfile(string size3Design, string[] values, bool shsProf)
        {
            string retVal = string.Empty;
            if (values.Length != 3) return string.Empty;

            double depth, width = 0.0, thickness = 0.0;
            bool succeeded =
                double.TryParse(values[0], out depth) &&
                double.TryParse(values[1], out width) &&
                double.TryParse(values[2], out thickness);
            if (succeeded)
            {
                if (shsProf)
                {
                    if (Math.Abs(depth - width) < 0.1)
                    {
                        retVal = $"SHS{depth.ToString("##")}*{thickness.ToString("#.0")}";
                    }
                    else
                    {
                        retVal = $"RHS{depth.ToString("##")}*{width.ToString("##")}*{thickness.ToString("#.0")}";
                    }

                }
                else
                {
                    retVal = $"{size3Design.Trim().Substring(0, 3)}{depth.ToString("##")}*{width.ToString("##")}*{thickness.ToString("#.0")}";
                }
            }

            return retVal;
        }

        /// <summary>
        /// Compares the first three characters of the trimmed size, ignoring case; at most one flag
        /// can be true.
        /// </summary>
        private static bool IsHollowProfile(string size3Design, out bool rhsProf, out bool shsProf, out bool chsProf)
        {
            rhsProf = false;
            shsProf = false;
            chsProf = false;
            if (string.Compare(size3Design.Trim().Substring(0, 3), "RHS", StringComparison.OrdinalIgnoreCase) == 0)
            {
                rhsProf = true;
            }

            if (string.Compare(size3Design.Trim().Substring(0, 3), "CHS", StringComparison.OrdinalIgnoreCase) == 0)
            {
                chsProf = true;
            }

            if (string.Compare(size3Design.Trim().Substring(0, 3), "SHS", StringComparison.OrdinalIgnoreCase) == 0)
            {
                shsProf = true;
            }

            return rhsProf || shsProf || chsProf;
        }

        /// <summary>
        /// Reads the GUID report property and, when it is blank, selects the object and takes the
        /// GUID from its identifier instead. It then scans the string user properties for the five
        /// id keys, matched case-sensitively. Each out value stays empty when its key is absent.
        /// </summary>
        private static void GetGuidUserProperties(ModelObject modelObject, out string teklaGuid,
            out string savedGuid, out string fastrakGuid, out string orionGuid,
            out string teklaStructuralDesignerGuid, out string guidFrom3DPlus)
        {
            ArrayList firsntGuidKeysList = new ArrayList { "SAVED_GUID", "FBD_GUID", "ORION_GUID", "TSD_GUID" };
            Hashtable stringUserProperties = new Hashtable();
            Hashtable numericUserProperties = new Hashtable();

            teklaGuid = string.Empty;
            modelObject.GetReportProperty("GUID", ref teklaGuid);
            if (string.IsNullOrWhiteSpace(teklaGuid))
            {
                modelObject.Select();
                teklaGuid = ((Object)modelObject).Identifier.GUID.ToString();
            }
            modelObject.GetStringUserProperties(ref stringUserProperties);
            IDictionaryEnumerator enumerator = stringUserProperties.GetEnumerator();

            savedGuid = string.Empty;
            fastrakGuid = string.Empty;
            teklaStructuralDesignerGuid = string.Empty;
            orionGuid = string.Empty;
            guidFrom3DPlus = string.Empty;
            while (enumerator.MoveNext())
            {
                if ((string) enumerator.Key == @"SAVED_GUID")
                {
                    savedGuid = (string) enumerator.Value;
                }

                if ((string) enumerator.Key == @"FBD_GUID")
                {
                    fastrakGuid = (string) enumerator.Value;
                }
                if ((string) enumerator.Key == @"TSD_GUID")
                {
                    teklaStructuralDesignerGuid = (string) enumerator.Value;
                }
                if ((string) enumerator.Key == @"ORION_GUID")
                {
                    orionGuid = (string) enumerator.Value;
                }

                if ((string) enumerator.Key == @"3DS_GUID")
                {
                    guidFrom3DPlus = (string) enumerator.Value;
                }
            }
        }

        /// <summary>
        /// Looks a '$' size up in the user-defined table. A miss records a localized message once
        /// in unconvertedUserDefinedProfile and returns empty. An HI result for a $FABSEC or
        /// $FIREBEAM size, in any case, is rewritten by GetFabsecProfile.
        /// </summary>
        private string GetTeklaProfileFromUserProfile(
            string size3Design, string code3Design, string taperString,
            out double gap, out LinearMember.TwinProfileTypes twinProfileType)
        {
            string tsSize;
            string materialType;
            tsSize = UserDefinedProfTable.GetTsProfileName(size3Design, code3Design, out gap,
                out twinProfileType, out materialType);
            if (string.IsNullOrEmpty(tsSize))
            {
                string msg = $"{localization.GetText("albl_User_defined_section")} {size3Design}";
                if (!unconvertedUserDefinedProfile.Contains(msg))
                {
                    unconvertedUserDefinedProfile.Add(msg);
                }
            }
            else if (tsSize.StartsWith("HI", StringComparison.CurrentCultureIgnoreCase) &&
                     (size3Design.StartsWith("$FABSEC", StringComparison.CurrentCultureIgnoreCase) ||
                      size3Design.StartsWith("$FIREBEAM", StringComparison.CurrentCultureIgnoreCase)))
            {
                tsSize = GetFabsecProfile(tsSize, size3Design, taperString);
            }

            return tsSize;
        }

        private void GetFabsecInfoFromString(
            out int fabsecType, out double valueD1, out double valueD2, out double valueL1, out double valueL2)
        {
            fabsecType = 0;
            valueD1 = 0.0;
            valueD2 = 0.0;
            valueL1 = 0.0;
            valueL2 = 0.0;
        }

        /// <summary>
        /// Builds a FABA name from the section's D, t, T1, B1, T2 and B2 parameters, finding the
        /// section by the size without its leading '$'. If no section has that name, the name
        /// passed in is returned unchanged.
        /// </summary>
        private string GetFabsecProfile(string size, string size3Design, string taperString)
        {
            string tsSize = size;
            var up = GetUserDefinedSectionBySize(size3Design.Substring(1));
            if (up != null)
            {
                tsSize = $"FABA{up.GetParValue("D")}-{up.GetParValue("t")}-{up.GetParValue("T1")}*{up.GetParValue("B1")}-{up.GetParValue("T2")}*{up.GetParValue("B2")}";
            }

            return tsSize;
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so this is true for "$FBD_AUTODESIGN" on Fastrak
        /// imports or for "$AUTODESIGN" on TSD imports, both ignoring case. Other import types
        /// never auto-design.
        /// </summary>
        private bool AutoDesignProfile(string size3Design)
        {
            return string.Compare("$FBD_AUTODESIGN", size3Design, StringComparison.OrdinalIgnoreCase) == 0 &&
                   FileImportType == ImportType.Fastrak ||
                   string.Compare("$AUTODESIGN", size3Design, StringComparison.OrdinalIgnoreCase) == 0 &&
                   FileImportType == ImportType.TSD;
        }

        /// <summary>
        /// User-defined step of GetConversionData. A miss records the section message and returns
        /// the passed-in record with an empty name. A FABSEC or FIREBEAM HI match rewrites only the
        /// name and keeps the passed-in record; any other match replaces it with the table's
        /// record.
        /// </summary>
        private ProfTable.ProfData GetUserProfileConversionData(string size3Design, string code3Design,
            string taperString, ProfTable.ProfData conversionData)
        {
            ProfTable.ProfData outConversionData;

            conversionData.TeklaStructuresProfileName =
                UserDefinedProfTable.GetTsProfileName(size3Design, code3Design, out outConversionData);
            if (string.IsNullOrEmpty(conversionData.TeklaStructuresProfileName))
            {
                string msg = $"{localization.GetText("albl_User_defined_section")} {size3Design}";
                if (!unconvertedUserDefinedProfile.Contains(msg))
                {
                    unconvertedUserDefinedProfile.Add(msg);
                }
            }
            else
            {
                if (conversionData.TeklaStructuresProfileName.StartsWith("HI", StringComparison.CurrentCultureIgnoreCase) &&
                    (size3Design.StartsWith("$FABSEC", StringComparison.CurrentCultureIgnoreCase) || size3Design.StartsWith("$FIREBEAM", StringComparison.CurrentCultureIgnoreCase)))
                {
                    conversionData.TeklaStructuresProfileName =
                        GetFabsecProfile(conversionData.TeklaStructuresProfileName, size3Design, taperString);
                }
                else
                {
                    conversionData = outConversionData;
                }
            }
            return conversionData;
        }

        /// <summary>
        /// Kind of file being imported; it decides which auto-design size applies and which system
        /// conversion tables are chosen.
        /// </summary>
        public enum ImportType
        {
            Unknown,
            Orion,
            Fastrak,
            TSD,
            NeutralFile3Dp
        }
    }

    /// <summary>
    /// Immutable record of one problem found while reading a file: the line number and text it came
    /// from, a message and its severity.
    /// </summary>
    public struct ReadFileError
    {
        private readonly string errMessage;
        private readonly ErrorTypes errType;
        private readonly string lineContent;
        private readonly int lineNumber;

        public ReadFileError(int lineNumber, string lineContent, string errMessage, ErrorTypes errType)
        {
            this.lineNumber = lineNumber;
            this.lineContent = lineContent;
            this.errMessage = errMessage;
            this.errType = errType;
        }

        public int LineNumber
        {
            get { return lineNumber; }
        }

        public string LineContent
        {
            get { return lineContent; }
        }

        public string ErrMessage
        {
            get { return errMessage; }
        }

        public ErrorTypes ErrorType
        {
            get { return errType; }
        }

        /// <summary>
        /// All has the value 0, so a default ReadFileError reports type All.
        /// </summary>
        public enum ErrorTypes
        {
            All = 0,
            Warning = 1,
            Error = 2
        }
    }
}
