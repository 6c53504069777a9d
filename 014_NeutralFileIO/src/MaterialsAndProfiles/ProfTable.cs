/*
 * Builds two lookup tables that map profile names of a 3D design format, each with a code, to
 * Tekla Structures profile names and back. The tables are filled either from a user file of
 * "name[#code]=TeklaName" lines or from built-in string tables, chosen by the region found in the
 * XS_MACRO_DIRECTORY advanced option. Every entry goes through AddEntry, which keeps the first
 * entry for a key, so the order in which tables are loaded decides which conversion wins. Lookups
 * in either direction fall back to code "00000" or the Unknown material when the exact key is
 * absent, and the forward lookup also splits a twin suffix on the Tekla name into gap and twin
 * type. Static helpers classify profile strings by prefix or through the Tekla catalog, and turn
 * parametric Tekla profiles into UserProfile objects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using NeutralFileIO.Data;
using NeutralFileIO.Data.Enums;
using static NeutralFileIO.Data.LinearMember;
using System.Linq;
using Tekla.Structures;
using Tekla.Structures.Catalogs;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;

namespace NeutralFileIO.MaterialsAndProfiles
{
    /// <summary>
    /// This class holds conversion data from 3DDesign profiles to TS.
    /// </summary>
    public partial class ProfTable
    {
        /// <summary>
        /// Forward table for 3D design to Tekla lookups. Its key is the 3D design name with the
        /// code appended and no separator, e.g. name "P1" and code "12345" give "P112345".
        /// GetConversionData reads it, and AddEntry only inserts keys that are not yet present.
        /// </summary>
        private readonly SortedList<string, ProfData> profilesFrom3DPlusToTeklaTable;
        /// <summary>
        /// Reverse table keyed by the Tekla profile name, "#", and the material enum name, e.g.
        /// "TS1#Steel". The same ProfData instance is stored here and in the forward table, so a
        /// change made to a looked-up entry shows in both tables.
        /// </summary>
        private readonly SortedList<string, ProfData> profilesFromTeklaTo3DPlusTable;
        /// <summary>
        /// Each of these static arrays holds lines of the form "name=TeklaName" or
        /// "name#code=TeklaName", which GetStdProfileConversion parses. Which arrays are loaded,
        /// and in what order, depends on the region picked in GetStandardConversions.
        /// </summary>
        private static readonly string[] AustralianProfileConversionStrings;
        private static readonly string[] CanadianProfileConversionStrings;
        private static readonly string[] ChineseProfileConversionStrings;
        private static readonly string[] IndianTwinProfileConversionStrings;
        private static readonly string[] JapaneseProfileConversionStrings;
        private static readonly string[] SouthAfricanProfileConversionStrings;
        private static readonly string[] IndianProfileConversionStrings;
        private static readonly string[] ColdRolledProfileConversionStrings;
        private static readonly string[] ConcreteProfileConversionStrings;
        private static readonly string[] EuropeanProfileConversionStrings;
        private static readonly string[] UKProfileConversionStrings;
        private static readonly string[] UKTimberProfileConversionStrings;
        private static readonly string[] USImperialProfileConversionStrings;
        private static readonly string[] USMetricProfileConversionStrings;

        /// <summary>
        /// Initializes a new instance from a conversion file or from the standard conversion tables.
        /// </summary>
        public ProfTable(string filePath)
        {
            // Both tables are created before any branch, so an instance built with a null or empty
            // path is usable but empty, and every lookup then returns its not-found result.
            profilesFrom3DPlusToTeklaTable = new SortedList<string, ProfData>();
            profilesFromTeklaTo3DPlusTable = new SortedList<string, ProfData>();
            if (!string.IsNullOrEmpty(filePath))
            {
                // The two reserved path values select the built-in tables instead of a file, and
                // "use_system_TSD" also skips the concrete table. Any other value is opened as a
                // file, and a missing or unreadable file throws from the StreamReader constructor.
                if (filePath == "use_system")
                {
                    GetStandardConversions(false);
                }
                else if (filePath == "use_system_TSD")
                {
                    GetStandardConversions(true);
                }
                else
                {
                    profilesFrom3DPlusToTeklaTable = new SortedList<string, ProfData>();

                    using (var sr = new StreamReader(filePath))
                    {
                    // s starts empty, so the loop body runs once before the first ReadLine.
                    // Splitting the empty string yields no parts and adds nothing, and the loop
                    // ends when ReadLine returns null at end of file.
                    string s = string.Empty;
                    while (s != null)
                    {
                        // A line must split into exactly two non-empty parts on '='. "P1#12=TS1"
                        // is kept, and "P1==TS1" also gives two parts because empty entries are
                        // dropped. "A=B=C", a blank line or a line without '=' is skipped
                        // silently. Neither side is trimmed, so spaces around '=' become part of
                        // the names.
                        var data = s.Split(new[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                        if (data.Length == 2)
                        {
                            string code = string.Empty;
                            string name3Dp = string.Empty;
                            // The left side may carry a "#code" suffix, and Get3DpNameAndCode
                            // supplies "00000" when it has none. File entries are stored with
                            // Unknown material, so a reverse lookup for another material reaches
                            // them only through the Unknown fallback in Get3DesignProfileName.
                            // When two lines give the same key, the earlier line wins.
                            if (Get3DpNameAndCode(data[0], ref code, ref name3Dp))
                            {
                                AddEntry(name3Dp, code, MaterialTypeEnum.Unknown, data[1]);
                            }
                        }

                        s = sr.ReadLine();
                    }
                    }
                }
            }
        }

        /// <summary>
        /// Determines whether the specified member size is a channel or angle by checking first two letters.
        /// 
        /// It is not possible to determine from the profile size alone if the profile is a channel or angle, so the first letter of the profile is used to determine this.         
        /// </summary>
        /// <param name="memberSize">Size of the member.</param>
        /// <returns>
        ///   <c>true</c> if the specified member size is a channel; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsChannelOrAngle(string memberSize)
        {
            // Ordinal, case-sensitive prefix test against the combined channel and angle prefixes.
            // Most prefixes end in a space, so "L 100x100x10" matches but "L100x100x10" does not.
            // "UKPFC" has no trailing space and matches any text that starts with it. memberSize
            // must not be null.
            string[] channelLibraryStrings =
                {
                    "RSC ", "RSC(P) ", "UKPFC", "EA ", "UEA ", "L ", "C ", "MC "
                };

            return channelLibraryStrings.Any(s => memberSize.StartsWith(s, StringComparison.Ordinal));
        }

        /// <summary>
        /// Determines whether the specified member size is an angle.
        /// 
        /// It is not possible to determine from the profile size alone if the profile is a channel or angle, so the first letter of the profile is used to determine this.
        /// </summary>
        /// <param name="memberSize">Size of the member.</param>
        /// <returns>
        ///   <c>true</c> if the specified member size is an angle; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsAngle(string memberSize)
        {
            // Angle-only subset of the prefixes in IsChannelOrAngle. The comparison is ordinal and
            // case-sensitive, so "ea 50" does not count as an angle.
            string[] anglesLibraryString = { "EA ", "UEA ", "L " };

            return anglesLibraryString.Any(s => memberSize.StartsWith(s, StringComparison.Ordinal));
        }

        /// <summary>
        /// Determines whether [is channel].
        /// </summary>
        /// <param name="memberSize">The member size.</param>
        /// <returns><c>true</c> if channel; <c>false</c> otherwise.</returns>
        public static bool IsChannel(string memberSize)
        {
            // Channel-only subset of the IsChannelOrAngle prefixes; together with IsAngle it
            // covers the same eight prefixes.
            string[] channelLibraryStrings = { "RSC ", "RSC(P) ", "UKPFC", "C ", "MC " };

            return channelLibraryStrings.Any(s => memberSize.StartsWith(s, StringComparison.Ordinal));
        }

        /// <summary>
        /// Determines whether the specified Tekla profile name is cold rolled.
        /// </summary>
        /// <param name="memberSize">The Tekla profile name.</param>
        /// <returns>
        /// <c>true</c> if the specified Tekla profile name is cold rolled; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsColdRolled(string memberSize)
        {
            // Ordinal prefix test on the Tekla name. Unlike the channel tests, these prefixes
            // carry no trailing space, so any name beginning with "MET-" or "WARDS" matches.
            string[] coldRolledString = { "MET-", "ALB-", "ULT-", "WARDS" };

            return coldRolledString.Any(s => memberSize.StartsWith(s, StringComparison.Ordinal));
        }

        /// <summary>
        /// Determines whether is Tekla channel from the profile.
        /// </summary>
        /// <param name="profile">The profile.</param>
        /// <returns>
        /// <c>true</c> if the profile is a Tekla channel; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsTeklaChannel(string profile)
        {
            bool isChannel = false;
            // If the catalog lookup below throws, the type stays at the enum's default value and
            // is compared as it is.
            LibraryProfileItem.ProfileItemTypeEnum profileItemType = new LibraryProfileItem.ProfileItemTypeEnum();
            try
            {
                // A new catalog item is created and selected on every call, and nothing is cached
                // between calls. Any exception from the catalog is swallowed.
                var profileItem = new LibraryProfileItem { ProfileName = profile };
                profileItem.Select();
                profileItemType = profileItem.ProfileItemType;
            }
            catch (Exception)
            {
                // Do nothing
            }

            // PROFILE_C and PROFILE_CU both count as channels; any other catalog type gives false.
            if (profileItemType == LibraryProfileItem.ProfileItemTypeEnum.PROFILE_C ||
                profileItemType == LibraryProfileItem.ProfileItemTypeEnum.PROFILE_CU)
            {
                isChannel = true;
            }

            return isChannel;
        }

        /// <summary>
        /// Determines whether [is Tekla angle] from the specified profile.
        /// </summary>
        /// <param name="profile">The profile.</param>
        /// <returns>
        ///   <c>true</c> if the profile is a Tekla angle; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsTeklaAngle(string profile)
        {
            bool isAngle = false;
            // Keeps the enum's default value if the catalog lookup throws, as in IsTeklaChannel.
            LibraryProfileItem.ProfileItemTypeEnum profileItemType = new LibraryProfileItem.ProfileItemTypeEnum();
            try
            {
                // Same uncached catalog lookup as IsTeklaChannel, with exceptions swallowed.
                var profileItem = new LibraryProfileItem { ProfileName = profile };
                profileItem.Select();
                profileItemType = profileItem.ProfileItemType;
            }
            catch (Exception)
            {
                // Do nothing
            }

            // Only PROFILE_L counts as an angle.
            if (profileItemType == LibraryProfileItem.ProfileItemTypeEnum.PROFILE_L)
            {
                isAngle = true;
            }

            return isAngle;
        }

        /// <summary>
        /// Tries to convert profile.
        /// </summary>
        /// <param name="partId">The part id.</param>
        /// <param name="teklaProfile">The tekla profile.</param>
        /// <param name="fileType">Type of the exchange.</param>
        /// <param name="importProfile">The import profile.</param>
        /// <param name="userProf1">The user profile.</param>
        /// <returns><c>true</c> if conversion succeeded; <c>false</c> otherwise.</returns>
        public static bool TryConvertToUserProfile(int partId, string teklaProfile, NeutralFileIO.Data.Enums.NeutralFileIOType fileType, string importProfile, out UserProfile userProf1)
        {
            userProf1 = null;
            double depth = 0;
            double breadth = 0;
            bool successInConversion = TryConvertToFabricatedIShape(teklaProfile, importProfile, ref userProf1);
            // Example: "300*200" splits into depth 300 and breadth 200. This gives a "rect"
            // profile with D=300, B=200 and section name "300x200". "f0" rounds, so a depth of
            // 300.6 would show as "301" in the name.
            if (!successInConversion && IsRectProfile(teklaProfile, ref depth, ref breadth))
            {
                userProf1 = new UserProfile(teklaProfile, "rect");
                userProf1.AddNewParam("D", depth);
                userProf1.AddNewParam("B", breadth);
                userProf1.SectionName = string.Format("{0}x{1}", depth.ToString("f0"), breadth.ToString("f0"));
                successInConversion = true;
            }

            if (!successInConversion && (fileType == NeutralFileIO.Data.Enums.NeutralFileIOType.ExportToOrionCxl || fileType == NeutralFileIO.Data.Enums.NeutralFileIOType.NotSet))
            {
                // Circular sections are only converted for Orion exports.
                if (IsCircularProfile(teklaProfile, ref depth))
                {
                    // Example: "D200" parses to diameter 200 and gives a "circ" profile with D=200
                    // and section name "200". "D200.5" fails, because IsCircularProfile parses an
                    // integer.
                    userProf1 = new UserProfile(teklaProfile, "circ");
                    userProf1.AddNewParam("D", depth);
                    userProf1.SectionName = depth.ToString("f0");
                    successInConversion = true;
                }
            }

            return successInConversion;
        }

        /// <summary>
        /// Adds an entry.
        /// </summary>
        /// <param name="newData">The new data.</param>
        public void AddEntry(ProfData newData)
        {
            // Computes both table keys from the passed object and stores that same instance in
            // both tables, each only if its key is new. The first entry for a key wins, and later
            // duplicates are dropped without error. An entry can still land in one table but not
            // the other. For example, two entries with the same Tekla name and material but
            // different 3D names both enter the forward table, while only the first enters the
            // reverse table.
            string profNamePlusCode = newData.Name3Design + newData.Code3Design;
            string profNamePlusMaterial = newData.TeklaStructuresProfileName + "#" + newData.MaterialType;

            if (!profilesFrom3DPlusToTeklaTable.ContainsKey(profNamePlusCode))
            {
                profilesFrom3DPlusToTeklaTable.Add(profNamePlusCode, newData);
            }

            if (!profilesFromTeklaTo3DPlusTable.ContainsKey(profNamePlusMaterial))
            {
                profilesFromTeklaTo3DPlusTable.Add(profNamePlusMaterial, newData);
            }
        }

        /// <summary>
        /// Adds the entry.
        /// </summary>
        /// <param name="name3Design">The name3 design.</param>
        /// <param name="code">The code.</param>
        /// <param name="materialType">Type of the material.</param>
        /// <param name="teklaName">The tekla profile name.</param>
        public void AddEntry(string name3Design, string code, MaterialTypeEnum materialType, string teklaName)
        {
            // Builds a fresh ProfData from the parts and files it like the other overload. For
            // example, ("P1", "12345", Steel, "TS1") gives the forward key "P112345" and the
            // reverse key "TS1#Steel".
            string profNamePlusCode = name3Design + code;
            string profNamePlusMaterial = teklaName + "#" + materialType;
            var data = new ProfData()
            {
                Name3Design = name3Design,
                Code3Design = code,
                MaterialType = materialType,
                TeklaStructuresProfileName = teklaName
            };

            if (!profilesFrom3DPlusToTeklaTable.ContainsKey(profNamePlusCode))
            {
                profilesFrom3DPlusToTeklaTable.Add(profNamePlusCode, data);
            }

            if (!profilesFromTeklaTo3DPlusTable.ContainsKey(profNamePlusMaterial))
            {
                profilesFromTeklaTo3DPlusTable.Add(profNamePlusMaterial, data);
            }
        }

        /// <summary>
        /// Gets the 3D design profile name.
        /// </summary>
        /// <param name="teklaProfileName">Name of the tekla profile.</param>
        /// <param name="materialType">Type of the material.</param>
        /// <param name="gap">The gap.</param>
        /// <param name="twinProfileType">Type of the twin profile.</param>
        /// <param name="name3Design">The name of the design.</param>
        /// <param name="code3Design">The code of the design.</param>
        /// <returns>
        /// True name is returned.
        /// </returns>
        public bool Get3DesignProfileName(string teklaProfileName, string materialType, double gap, TwinProfileTypes twinProfileType, out string name3Design, out string code3Design)
        {
            ProfData data;

            bool hasResult = false;
            // Defaults when nothing is found: the Tekla name itself, code "00000" and a false
            // return. teklaProfileName must not be null, because string.Copy is called on it.
            name3Design = string.Copy(teklaProfileName);
            code3Design = "00000";

            // materialType is matched as text against the enum name used when entries were added,
            // e.g. "Steel". If no entry exists for that material, the Unknown key, which
            // file-loaded entries use, is tried next.
            string profNamePlusMaterial = teklaProfileName + "#" + materialType;
            profilesFromTeklaTo3DPlusTable.TryGetValue(profNamePlusMaterial, out data);
            if (data == null)
            {
                // Try again using unknown material string
                profNamePlusMaterial = teklaProfileName + "#" + MaterialTypeEnum.Unknown;
                profilesFromTeklaTo3DPlusTable.TryGetValue(profNamePlusMaterial, out data);
            }

            if (data != null)
            {
                name3Design = data.Name3Design;
                // An entry whose 3D name is null still overwrites name3Design with null. In that
                // case the method returns false and keeps code "00000".
                if (name3Design != null)
                {
                    hasResult = true;
                    code3Design = data.Code3Design;
                }
            }

            return hasResult;
        }

        /// <summary>
        /// Gets the conversion data from the proper table.
        /// </summary>
        /// <param name="name3Design">The name3 design.</param>
        /// <param name="code3Design">The code3 design.</param>
        /// <returns>Returns the Conversion object.</returns>
        /// <remarks>Returns null if not found.</remarks>
        public ProfData GetConversionData(string name3Design, string code3Design)
        {
            ProfData data;
          
                // TrimStart strips leading whitespace from the combined key only, so trailing
                // spaces in the name or code stay part of it. Example: ("P1", "12") looks up
                // "P112".
                string name3D3PCode = name3Design + code3Design;
                profilesFrom3DPlusToTeklaTable.TryGetValue(name3D3PCode.TrimStart(), out data);

                // If not found, try again with the default code
                if (data == null)
                {
                    name3D3PCode = name3Design + "00000";
                    profilesFrom3DPlusToTeklaTable.TryGetValue(name3D3PCode.TrimStart(), out data);

                }

            return data;
        }

        /// <summary>
        /// Gets the tekla structures profile name.
        /// </summary>
        /// <param name="name3Design">The name3 design.</param>
        /// <param name="code3Design">The code3 design.</param>
        /// <param name="conversionData">The conversion data.</param>
        /// <returns>
        /// Returns the profile name, or null if not found.
        /// </returns>
        public string GetTsProfileName(string name3Design, string code3Design, out ProfData conversionData)
        {
            string tsProfileName = null;
            conversionData = GetConversionData(name3Design, code3Design);

            if (conversionData != null)
            {
                // conversionData is the instance held in the tables, so the twin parsing below
                // edits the stored entry.
                tsProfileName = conversionData.TeklaStructuresProfileName;
                if (tsProfileName != null)
                {
                    // This is so that Twin member can get this data from this call

                    GetTsTwinMemberProfileName(conversionData, tsProfileName);
                }
                else
                {
                    // A matched entry with no Tekla name gets gap -1 and NotTwin, and the method
                    // returns null.
                    conversionData.Gap = -1;
                    conversionData.TwinProfileType = TwinProfileTypes.NotTwin;
                }
            }

            return tsProfileName;
        }

        /// <summary>
        /// Gets the tekla structures profile name.
        /// </summary>
        /// <param name="name3Design">The name 3 design.</param>
        /// <param name="code3Design">The code 3 design.</param>
        /// <param name="gap">The gap.</param>
        /// <param name="twinProfileType">Type of the twin profile.</param>
        /// <param name="materialType">The material type.</param>
        /// <returns>Returns the Tekla Structures profile name.</returns>
        public string GetTsProfileName(string name3Design, string code3Design, out double gap, out TwinProfileTypes twinProfileType, out string materialType)
        {
            // Defaults returned when no entry matches: gap 0, NotTwin, "Unknown" material and a
            // null name.
            gap = 0;
            twinProfileType = TwinProfileTypes.NotTwin;
            ProfData data;

            // Goes through the other overload, so twin data is parsed into the entry before gap
            // and twin type are read from it. Example: a stored name "TS1:10(LL)" yields gap 10
            // and LongLegs.
            string tsName = GetTsProfileName(name3Design, code3Design, out data);
            materialType = MaterialTypeEnum.Unknown.ToString();
            if (data != null)
            {
                gap = data.Gap;
                twinProfileType = data.TwinProfileType;
                materialType = data.MaterialType.ToString();
            }

            return tsName;
        }

        /// <summary>
        /// Converts the fastrak westok.
        /// </summary>
        /// <param name="teklaProfile">The tekla profile.</param>
        /// <param name="importProfile">The import profile.</param>
        /// <param name="userprof1">The user prof1.</param>
        /// <returns>any success</returns>
        private static bool ConvertFastrakWestok(string teklaProfile, string importProfile, out UserProfile userprof1)
        {
            // The text after the case-insensitive "westok" prefix must be exactly eight numbers
            // separated by '-' or '*'. Any parse failure returns false with userprof1 still null.
            bool success = false;
            char[] delimiter = { '-', '*' };
            userprof1 = null;
            if (teklaProfile.StartsWith("westok", true, null))
            {
                // Empty entries are kept, so a doubled separator such as "--" gives an empty piece
                // that fails to parse. Numbers are parsed with the current culture.
                string[] data = teklaProfile.Substring(6).Split(delimiter);
                int nPnt = data.Length;

                // Expect a data.Length of 8 to be valid. 
                if (nPnt == 8)
                {
                    double[] parameters = new double[8];
                    for (int i = 0; i < 8; i++)
                    {
                        double convValue;
                        if (double.TryParse(data[i], out convValue))
                        {
                            parameters[i] = convValue;
                        }
                        else
                        {
                            return false;
                        }
                    }

                    userprof1 = new UserProfile(teklaProfile, "westok");
                    // dTee1 is the first value minus the fifth, while dTee2 is the fifth value
                    // itself. Example: "WESTOK600-200-10-15-250-180-8-12" gives dTee1=600-250=350,
                    // B1=200, t1=10, T1=15, dTee2=250, B2=180, t2=8 and T2=12.
                    userprof1.AddNewParam("dTee1", parameters[0] - parameters[4]);
                    userprof1.AddNewParam("B1", parameters[1]);
                    userprof1.AddNewParam("t1", parameters[2]);
                    userprof1.AddNewParam("T1", parameters[3]);
                    userprof1.AddNewParam("dTee2", parameters[4]);
                    userprof1.AddNewParam("B2", parameters[5]);
                    userprof1.AddNewParam("t2", parameters[6]);
                    userprof1.AddNewParam("T2", parameters[7]);

                    // Unlike the other conversions, the section name comes from importProfile with
                    // all leading '$' characters removed, e.g. "$$AB" becomes "AB". importProfile
                    // must not be null here.
                    userprof1.SectionName = importProfile.TrimStart('$');
                    success = true;
                }
            }

            return success;
        }

        /// <summary>
        /// Converts the hi profile to plate girder.
        /// </summary>
        /// <param name="teklaProfileName">Name of the tekla profile.</param>
        /// <param name="plateGirderType">Type of the plate girder.</param>
        /// <param name="prefixLength">Length of the prefix.</param>
        /// <param name="userprof1">The user prof1.</param>
        /// <returns>
        /// Return success in conversion
        /// </returns>
        private static bool ConvertHiProfileToPlateGirder(string teklaProfileName, string plateGirderType, int prefixLength, out UserProfile userprof1)
        {
            bool success = false;
            char[] delimiter = { '-', '*' };
            userprof1 = null;
            // prefixLength skips the prefix the caller matched: 2 for "HI", 4 for "FABA", 3 for
            // "WPB". The rest must be exactly six numbers separated by '-' or '*'. Empty pieces
            // are kept and fail to parse.
            string[] data = teklaProfileName.Substring(prefixLength).Split(delimiter);
            int nPnt = data.Length;

            // Expect a data.Length of 6 to be a valid. 
            if (nPnt == 6)
            {
                double[] parameters = new double[6];
                for (int i = 0; i < 6; i++)
                {
                    double convValue;
                    if (double.TryParse(data[i], out convValue))
                    {
                        parameters[i] = convValue;
                    }
                    else
                    {
                        return false;
                    }
                }

                userprof1 = new UserProfile(teklaProfileName, plateGirderType);
                // Parameters are taken in position order. Example: "HI500-10-20-200-15-250" gives
                // D=500, t=10, T1=20, B1=200, T2=15 and B2=250. The section name is the whole
                // Tekla name, prefix included.
                userprof1.AddNewParam("D", parameters[0]);
                userprof1.AddNewParam("t", parameters[1]);
                userprof1.AddNewParam("T1", parameters[2]);
                userprof1.AddNewParam("B1", parameters[3]);
                userprof1.AddNewParam("T2", parameters[4]);
                userprof1.AddNewParam("B2", parameters[5]);
                userprof1.SectionName = teklaProfileName;
                success = true;
            }

            return success;
        }

        private static EnvironmentType GetEnvironmentTypeFromMacroDirectory(string tempMacroDirectory)
        {
            EnvironmentType environmentType;
            if (tempMacroDirectory.Contains(@"\uk\"))
            {
                environmentType = EnvironmentType.UK;
            }
            else if (tempMacroDirectory.Contains(@"\india\"))
            {
                environmentType = EnvironmentType.India;
            }
            else if (tempMacroDirectory.Contains(@"\usimp\") || tempMacroDirectory.Contains(@"\usmet\"))
            {
                environmentType = EnvironmentType.US;
            }
            else if (tempMacroDirectory.Contains(@"\southafrica\"))
            {
                environmentType = EnvironmentType.SouthAfrica;
            }
            else if (tempMacroDirectory.Contains(@"\australasia\"))
            {
                environmentType = EnvironmentType.Australasia;
            }
            else if (tempMacroDirectory.Contains(@"\japan\"))
            {
                environmentType = EnvironmentType.Japan;
            }
            else if (tempMacroDirectory.Contains(@"\china\"))
            {
                environmentType = EnvironmentType.China;
            }
            else
            {
                environmentType = EnvironmentType.Other;
            }

            return environmentType;
        }

        /// <summary>
        /// Gets the tekla structures twin member profile name.
        /// </summary>
        /// <param name="conversionData">The conversion data.</param>
        /// <param name="tsname">The Tekla Structures name.</param>
        private static void GetTsTwinMemberProfileName(ProfData conversionData, string tsname)
        {
            // Expects "name:gap" or "name:gap(type)". With no ':' or more than one, the entry is
            // left untouched. Example: "TS1:10(TT)" gives base name "TS1", gap 10 and ToeToToe,
            // while "TS1:10" gives gap 10 and EqualAngles.
            string[] data = tsname.Split(':');
            if (data.Length == 2)
            {
                string[] split = data[1].Split('(');

                // Gap only
                if (split.Length == 1)
                {
                    double gapValue;
                    // A gap that does not parse leaves the previous Gap unchanged, but the twin
                    // type is still set.
                    if (double.TryParse(split[0], out gapValue))
                    {
                        conversionData.Gap = gapValue;
                    }

                    conversionData.TwinProfileType = TwinProfileTypes.EqualAngles;
                }

                // Both TWIN type and Gap
                else if (split.Length == 2)
                {
                    double gapValue;
                    if (double.TryParse(split[0], out gapValue))
                    {
                        conversionData.Gap = gapValue;
                    }

                    // The tags are checked in the order SL, LL, TT on the text after '(', which
                    // still holds the closing bracket. If none is found, the twin type keeps its
                    // previous value. If the text holds several tags, the first in this order
                    // wins.
                    if (split[1].Contains("SL"))
                    {
                        conversionData.TwinProfileType = TwinProfileTypes.ShortLegs;
                    }
                    else if (split[1].Contains("LL"))
                    {
                        conversionData.TwinProfileType = TwinProfileTypes.LongLegs;
                    }
                    else if (split[1].Contains("TT"))
                    {
                        conversionData.TwinProfileType = TwinProfileTypes.ToeToToe;
                    }
                }

                // Only the base name before ':' is written back, into the entry shared by both
                // tables.
                conversionData.TeklaStructuresProfileName = data[0];
            }
        }

        /// <summary>
        /// Determines whether is circular profile.
        /// </summary>
        /// <param name="teklaProfile">The tekla profile.</param>
        /// <param name="diameter">The diameter.</param>
        /// <returns>True if teklaProfile is a circular profile. Diameter is also set.</returns>
        private static bool IsCircularProfile(string teklaProfile, ref double diameter)
        {
            bool isCirc = false;

            // Requires an uppercase "D" followed by an integer and nothing else. "D200" gives 200,
            // while "d200", "D200.5" and "D" return false and leave diameter unchanged.
            if (!string.IsNullOrEmpty(teklaProfile) && teklaProfile.StartsWith("D"))
            {
                int result;
                if (int.TryParse(teklaProfile.Substring(1), out result))
                {
                    isCirc = true;
                    diameter = result;
                }
            }

            return isCirc;
        }

        /// <summary>
        /// Determines whether teklaProfile is a rectangular profile. 
        /// If True depth and breath paramaters is set.
        /// </summary>
        /// <param name="teklaProfile">The tekla profile.</param>
        /// <param name="depth">The section depth.</param>
        /// <param name="breadth">The section breadth.</param>
        /// <returns>True if teklaProfile os of type D*B else False.</returns>
        private static bool IsRectProfile(string teklaProfile, ref double depth, ref double breadth)
        {
            bool isRect = false;

            if (!string.IsNullOrEmpty(teklaProfile))
            {
                // Splits on '*', 'x' or 'X' with empty pieces dropped, so exactly two numbers are
                // needed. "300x200", "300*200" and "300**200" pass, while "300x200x10" and
                // "RHS300x200" fail. depth and breadth are written only on success.
                char[] delimiter = { '*', 'x', 'X' };
                string[] profileData = teklaProfile.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);
                if (profileData.Length == 2)
                {
                    double docResult;
                    double dicResult;
                    if (double.TryParse(profileData[0], out docResult) && double.TryParse(profileData[1], out dicResult))
                    {
                        depth = docResult;
                        breadth = dicResult;
                        isRect = true;
                    }
                }
            }

            return isRect;
        }

        /// <summary>
        /// Tries to convert profile to an UserProfile.
        /// </summary>
        /// <param name="teklaProfile">The tekla profile.</param>
        /// <param name="importProfile">The import profile.</param>
        /// <param name="userProf1">The user profile.</param>
        /// <returns>True if teklaProfile could be converted to an user profile.</returns>
        private static bool TryConvertToFabricatedIShape(string teklaProfile, string importProfile, ref UserProfile userProf1)
        {
            bool successInConversion = false;
            // The three prefix tests are separate ifs, but the prefixes cannot overlap, so at most
            // one of them runs. A failed conversion leaves userProf1 null. These StartsWith calls
            // are case-sensitive. The westok test ignores case and runs only if no plate girder
            // conversion succeeded.
            if (teklaProfile.StartsWith("HI"))
            {
                successInConversion = ConvertHiProfileToPlateGirder(teklaProfile, "PG", 2, out userProf1);
            }

            if (teklaProfile.StartsWith("FABA"))
            {
                successInConversion = ConvertHiProfileToPlateGirder(teklaProfile, "PG_FAB", 4, out userProf1);
            }

            if (teklaProfile.StartsWith("WPB"))
            {
                successInConversion = ConvertHiProfileToPlateGirder(teklaProfile, "PG_WSTK", 3, out userProf1);
            }

            if (!successInConversion && teklaProfile.StartsWith("westok", true, null))
            {
                successInConversion = ConvertFastrakWestok(teklaProfile, importProfile, out userProf1);
            }

            return successInConversion;
        }

        /// <summary>
        /// Gets the 3 DP name and code.
        /// </summary>
        /// <param name="data3Dp">The data3 DP.</param>
        /// <param name="code">The code.</param>
        /// <param name="name3Dp">The name3 DP.</param>
        /// <returns> any success </returns>
        private bool Get3DpNameAndCode(string data3Dp, ref string code,ref string name3Dp)
        {
            bool success = false;
            // Splits on '#' with empty pieces dropped. "P1" gives name "P1" and code "00000", and
            // "P1#123" gives name "P1" and code "123". A single leading or trailing '#' leaves one
            // piece, and then the whole input, '#' included, becomes the name with code "00000".
            // An empty string, or three or more pieces such as "A#B#C", returns false and the line
            // is skipped.
            string[] codePcs = data3Dp.Split(new[] { '#' }, StringSplitOptions.RemoveEmptyEntries);
            if (codePcs.Length == 1)
            {
                code = "00000";
                name3Dp = data3Dp;
                success = true;
            }
            else if (codePcs.Length == 2)
            {
                code = codePcs[1];
                name3Dp = codePcs[0];
                success = true;
            }
            return success;
        }      

        
        private EnvironmentType GetCurrentEnvironmentGroup()
        {
            // UK is the fallback when the XS_MACRO_DIRECTORY advanced option is empty, so an unset
            // option loads the UK order rather than the European one.
            EnvironmentType environmentGroupType = EnvironmentType.UK;
            string tempMacroDirectory = string.Empty;
            TeklaStructuresSettings.GetAdvancedOption("XS_MACRO_DIRECTORY", ref tempMacroDirectory);
            if (tempMacroDirectory != null && !string.IsNullOrEmpty(tempMacroDirectory))
            {
                // Lowercased here so GetEnvironmentTypeFromMacroDirectory can compare against
                // lowercase folder names.
                tempMacroDirectory = tempMacroDirectory.ToLower();
                environmentGroupType = GetEnvironmentTypeFromMacroDirectory(tempMacroDirectory);
            }

            return environmentGroupType;
        }

        /// <summary>
        /// Gets the default tekla structures profile table.
        /// </summary>
        /// <param name="ignoreConcreteProfiles">if set to <c>true</c> [ignore concrete profiles].</param>
        private void GetStandardConversions(bool ignoreConcreteProfiles)
        {
            // Each regional method loads its own standard first and the others after it. Because
            // AddEntry keeps the first entry per key, a profile name defined by several standards
            // converts according to the region's own table.
            var environmentGroupType = GetCurrentEnvironmentGroup();
            switch (environmentGroupType)
            {
                case EnvironmentType.US:
                    GetStandardProfileConversionsUS();
                    break;
                case EnvironmentType.UK:
                    GetStandardProfileConversionsUK();
                    break;
                case EnvironmentType.China:
                    GetStandardProfileConversionsChina();
                    break;
                case EnvironmentType.Japan:
                    GetStandardProfileConversionsJapan();
                    break;
                case EnvironmentType.Australasia:
                    GetStandardProfileConversionsAustralasia();
                    break;
                case EnvironmentType.India:
                    GetStandardProfileConversionsIndia();
                    break;
                case EnvironmentType.Canada:
                    GetStandardProfileConversionsCanada();
                    break;
                case EnvironmentType.SouthAfrica:
                    GetStandardProfileConversionsSouthAfrican();
                    break;
                default:
                    GetStandardProfileConversionsEuro();
                    break;
            }

            // Same regardless of environment
            GetStdProfileConversion(UKTimberProfileConversionStrings, MaterialTypeEnum.Timber);
            // The "use_system_TSD" path value sets this flag, which leaves concrete profiles out
            // of both tables.
            if (!ignoreConcreteProfiles)
            {
                GetStdProfileConversion(ConcreteProfileConversionStrings, MaterialTypeEnum.Concrete);
            }
            GetStdProfileConversion(ColdRolledProfileConversionStrings, MaterialTypeEnum.Steel);
        }

        private void GetStandardProfileConversionsAustralasia()
        {
            // Australasian order: the Australian table first, then European, UK, both US tables,
            // Canadian, Chinese, Japanese, both Indian tables and South African.
            GetStdProfileConversion(AustralianProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(EuropeanProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(UKProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(USMetricProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(USImperialProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(CanadianProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(ChineseProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(JapaneseProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(IndianProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(IndianTwinProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(SouthAfricanProfileConversionStrings, MaterialTypeEnum.Steel);
        }

        private void GetStandardProfileConversionsCanada()
        {
            // Canadian order: the Canadian table first, then US metric and imperial, UK and
            // European, and the remaining regions after them.
            GetStdProfileConversion(CanadianProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(USMetricProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(USImperialProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(UKProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(EuropeanProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(JapaneseProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(ChineseProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(AustralianProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(IndianProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(IndianTwinProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(SouthAfricanProfileConversionStrings, MaterialTypeEnum.Steel);
        }

        private void GetStandardProfileConversionsChina()
        {
            // Chinese order: the Chinese table first, then Japanese and Australian, ahead of the
            // European, UK and American tables.
            GetStdProfileConversion(ChineseProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(JapaneseProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(AustralianProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(EuropeanProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(UKProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(USMetricProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(USImperialProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(CanadianProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(IndianProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(IndianTwinProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(SouthAfricanProfileConversionStrings, MaterialTypeEnum.Steel);
        }

        private void GetStandardProfileConversionsEuro()
        {
            // European order, also used for Other and any region without its own case in the
            // switch. It loads all eleven regional steel tables, European first.
            GetStdProfileConversion(EuropeanProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(UKProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(USMetricProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(USImperialProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(CanadianProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(AustralianProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(ChineseProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(JapaneseProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(IndianProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(IndianTwinProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(SouthAfricanProfileConversionStrings, MaterialTypeEnum.Steel);
        }

        private void GetStandardProfileConversionsIndia()
        {
            // Indian order: the Indian single and twin tables first, then UK and European, ahead
            // of the rest.
            GetStdProfileConversion(IndianProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(IndianTwinProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(UKProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(EuropeanProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(USMetricProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(USImperialProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(CanadianProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(JapaneseProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(ChineseProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(AustralianProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(SouthAfricanProfileConversionStrings, MaterialTypeEnum.Steel);
        }

        private void GetStandardProfileConversionsJapan()
        {
            // Japanese order: the Japanese table first, then Chinese, then the UK and European
            // tables before the others.
            GetStdProfileConversion(JapaneseProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(ChineseProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(UKProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(EuropeanProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(USMetricProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(USImperialProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(CanadianProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(AustralianProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(IndianProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(IndianTwinProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(SouthAfricanProfileConversionStrings, MaterialTypeEnum.Steel);
        }

        private void GetStandardProfileConversionsSouthAfrican()
        {
            // South African order: the South African table first, then UK and European, ahead of
            // the rest.
            GetStdProfileConversion(SouthAfricanProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(UKProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(EuropeanProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(USMetricProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(USImperialProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(CanadianProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(AustralianProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(ChineseProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(JapaneseProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(IndianProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(IndianTwinProfileConversionStrings, MaterialTypeEnum.Steel);
        }

        private void GetStandardProfileConversionsUK()
        {
            // UK order: the UK table first, then European and South African ahead of the US
            // tables.
            GetStdProfileConversion(UKProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(EuropeanProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(SouthAfricanProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(USMetricProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(USImperialProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(CanadianProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(AustralianProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(ChineseProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(JapaneseProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(IndianProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(IndianTwinProfileConversionStrings, MaterialTypeEnum.Steel);
        }

        private void GetStandardProfileConversionsUS()
        {
            // US order: US metric before imperial, then Canadian. This order loads ten tables and
            // includes no South African table.
            GetStdProfileConversion(USMetricProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(USImperialProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(CanadianProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(UKProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(EuropeanProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(AustralianProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(ChineseProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(JapaneseProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(IndianProfileConversionStrings, MaterialTypeEnum.Steel);
            GetStdProfileConversion(IndianTwinProfileConversionStrings, MaterialTypeEnum.Steel);
        }

        /// <summary>
        /// Gets the std profile conversion.
        /// </summary>
        /// <param name="profileConversionStrings">The profile conversion strings.</param>
        /// <param name="materialType">Type of the material.</param>
        private void GetStdProfileConversion(IEnumerable<string> profileConversionStrings, MaterialTypeEnum materialType)
        {
            // Uses the same line format and parsing as the file branch of the constructor, except
            // that the material type comes from the caller instead of Unknown. Lines that do not
            // split into two parts, or whose left side fails Get3DpNameAndCode, are skipped
            // without notice.
            string[] codePcs;
            string code;
            string tsName;
            string name3Dp;
            foreach (var data in profileConversionStrings)
            {
                codePcs = data.Split(new[] {'='}, StringSplitOptions.RemoveEmptyEntries);
                if (codePcs.Length == 2)
                {
                    code = string.Empty;
                    name3Dp = string.Empty;
                    tsName = codePcs[1];
                    if (Get3DpNameAndCode(codePcs[0], ref code, ref name3Dp))
                    {
                        AddEntry(name3Dp, code, materialType, tsName);
                    }
                }
            }
        }
    }
}
