using System;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Model;
using Bentley.Structural.Ism.Api_5_0;
using Tekla.Structures.Catalogs;
using Tekla.Structures.Dialog;
using BravoLia.TsIsmCore.Util;
using BravoLia.TsIsmCore.Util.Tracker;
using BravoLia.TsIsmCore.Model.Bean;
using log4net;
using System.Globalization;
using Tekla.Structures.Datatype;
using BravoLia.TsIsmCore.Settings;

namespace BravoLia.TsIsmCore.Model.Mapper
{
    public class ProfileMapper
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(ProfileMapper));
        private static readonly string TaperedBeamPrefixTS = "B_WLD_K";

        /// <summary>
        /// Search the ism object. otherwise, calcultate the object to return
        /// </summary>
        /// <param name="tsObj">Tekla Part or ContourPlate</param>
        /// <param name="ismModel">ISM Model</param>
        /// <returns>the founded or calculated IIsmSection</returns>
        public static IIsmSection TsToIsm(Part tsObj, IIsmModel ismModel)
        {
            string tsProfile = tsObj.Profile.ProfileString;

            // The profile string itself is the mapping key, so every part with the same profile
            // string resolves to one ISM section.
            string key = tsProfile;
            string ismGuid = GuidMapper.GetIsmSectionGuidByTeklaGuid(key);

            // A cached id is returned as-is when the section is in the model. Otherwise a table
            // section found in the shadow model is added again by its organization, revision,
            // manufacturer and name, and then mapped. A cached id matching neither falls through,
            // and it is later passed to the varying, parametric or custom section creation.
            if (ismGuid != null)
            {
                IIsmSection section = ismModel.FindObject(ismGuid) as IIsmSection;
                if (section != null)
                {
                    return section;
                }

                IIsmSection sectionShadow =
                    ismModel.ShadowModel.FindObject(ismGuid) as IIsmSection;
                if (sectionShadow != null && sectionShadow is IIsmTableSection)
                {
                    section = ismModel.AddTableSection(
                            (sectionShadow as IIsmTableSection).StandardsOrganization,
                            (sectionShadow as IIsmTableSection).Revision,
                            (sectionShadow as IIsmTableSection).Manufacturer,
                            (sectionShadow as IIsmTableSection).SectionName);

                    GuidMapper.AddSectionMapping(key, section.Id);
                    return section;
                }
            }

            IIsmSection ismObj = null;
            TableSectionBean tsSectionName = TsToIsmProfileNameConversion(tsProfile);
            string ismOrganizationName = FindOrganizationNameForProfileString(ismModel, tsProfile);

            // The conversion-file entry is only used when ISM supports that organization and name.
            // After it come the profile name under the environment's standards organization, and
            // then the first organization that supports the name.
            if (tsSectionName != null && ismModel.IsTableSectionSupported(tsSectionName.IsmStandardsOrganization, tsSectionName.IsmSectionName))
            {
                ismObj = ismModel.AddTableSection(tsSectionName.IsmStandardsOrganization, tsSectionName.IsmSectionName);
                string inf = "TS section " + tsProfile + " -> ISM section " + tsSectionName.IsmStandardsOrganization + "/" + tsSectionName.IsmSectionName;
                ConversionMessageCenter.AddSectionMappingMessage(inf);
            }
            else if (ismModel.IsTableSectionSupported(EnvironmentHandler.CurrentEnvironment.ProfileStandardOrganization, tsProfile))
            {
                ismObj = ismModel.AddTableSection(EnvironmentHandler.CurrentEnvironment.ProfileStandardOrganization, tsProfile);
                string inf = "TS section " + tsProfile + " -> ISM section " + EnvironmentHandler.CurrentEnvironment.ProfileStandardOrganization + "/" + tsProfile;
                ConversionMessageCenter.AddSectionMappingMessage(inf);
            }
            else if (ismOrganizationName != null)
            {
                ismObj = ismModel.AddTableSection(ismOrganizationName, tsProfile);
                string inf = "TS section " + tsProfile + " -> ISM section " + ismOrganizationName + "/" + tsProfile;
                ConversionMessageCenter.AddSectionMappingMessage(inf);
            }
            else if (tsProfile.StartsWith(TaperedBeamPrefixTS))
            {
                string tsStartToMap = tsProfile + "_S";
                string tsEndToMap = tsProfile + "_E";

                string idStart = GuidMapper.GetIsmSectionGuidByTeklaGuid(tsStartToMap);
                string idEnd = GuidMapper.GetIsmSectionGuidByTeklaGuid(tsEndToMap);

                bool isNewIdStart = idStart == null;
                bool isNewIdEnd = idEnd == null;

                double h1;
                double h2;
                double width;
                double flangeThickness;
                double webThickness;

                GetTaperedBeamDimensions(tsProfile, out h1, out h2, out width, out flangeThickness, out webThickness);

                ismObj = ismModel.AddVaryingSection(ismGuid);

                IIsmFixedParametricSection sectionStart = ismModel.AddParametricSection(idStart, IsmParametricShapeKind.ISectionShape);
                IIsmFixedParametricSection sectionEnd = ismModel.AddParametricSection(idEnd, IsmParametricShapeKind.ISectionShape);

                (sectionStart as IIsmParametricSection).SetIShapeDimensions(h1, flangeThickness, width, webThickness);
                (sectionEnd as IIsmParametricSection).SetIShapeDimensions(h2, flangeThickness, width, webThickness);

                IIsmVaryingSectionSegment seg 
                    = (ismObj as IIsmVaryingSection).AddSegment();
                seg.StartSection = sectionStart;
                seg.EndSection = sectionEnd;

                ismObj.CopyAllShadowProperties();
                seg.StartSection.CopyAllShadowProperties();
                seg.EndSection.CopyAllShadowProperties();

                if (isNewIdStart)
                {
                    GuidMapper.AddSectionMapping(tsStartToMap, sectionStart.Id);
                }
                if (isNewIdEnd)
                {
                    GuidMapper.AddSectionMapping(tsEndToMap, sectionEnd.Id);
                }
            }
            else
            {
                // This is the last resort. If the parametric mapper returns null, a custom section
                // named after the profile is created, and a PROFILE MAP error and an unmapped
                // message are recorded.
                Logger.Debug("The TS Profile name '" + tsProfile + "' is not mapped in conversion file OR " 
                    + "the ismTableSectionBean (" + tsSectionName + ") is not in TableSectionSupported by ISM. "
                    + "Try to treat as ParametricSection");
                
                ismObj = ProfileParametricSectionMapper.TsToIsm(ismGuid, tsObj, ismModel);
                if (ismObj == null)
                {
                    Logger.Debug("========== WARNING ========= Cannot map TS Profile name '" + tsProfile + "'.");
                    ismObj = ismModel.AddCustomSection(ismGuid);
                    ismObj.Name = tsProfile;

                    ConversionMessageCenter.AddErrorMessage(
                        new ConversionMessageInfo(key,
                            ConversionMessageObjectType.PROFILE,
                            ConversionMessageUseCase.MAP,
                            tsProfile));

                    string inf = "TS section " + tsProfile + " not mapped";
                    ConversionMessageCenter.AddSectionMappingMessage(inf);
                }
            }

            // Every section reached after the cache and shadow checks is mapped under the profile
            // string; the tapered start and end sections were mapped separately above.
            if (ismObj != null)
            {
                GuidMapper.AddSectionMapping(key, ismObj.Id);
            }
            
            return ismObj;
        }

        /// <summary>
        /// Search the object (found by ISM GUID) into the Map of TS-ISM guides
        /// </summary>
        /// <param name="ismObj">the ISM object</param>
        /// <param name="tsModel">TS model</param>
        /// <returns>the Tekla Profile string</returns>
        public static string IsmToTs(IIsmSection ismObj, global::Tekla.Structures.Model.Model tsModel)
        {
            // An ISM id that is already mapped returns its stored Tekla profile string with no
            // further lookup.
            if(ismObj == null) return null;

            string uid = ismObj.Id;

            string tsProfile = GuidMapper.GetTeklaSectionGuidByIsmGuid(uid);

            if (tsProfile != null)
            {
                return tsProfile;
            }

            string ismName = null;
            string ismStdOrg = null;

            // The catalog item is only used through Select, to test whether a name exists in the
            // Tekla profile catalog.
            LibraryProfileItem lpi = new LibraryProfileItem();

            bool isTaperedBeam = false;
            IIsmSection ismSection = ismObj;

            // A varying section is only kept whole when IsTaperedBeam accepts it. Otherwise it is
            // replaced by the start section of its first segment in order, or by null when there
            // are no segments, and a varying-section warning is recorded.
            if (ismSection is IIsmVaryingSection)
            {
                IIsmVaryingSection panel = (ismObj as IIsmVaryingSection);
                if (panel != null)
                {
                    double h1 = 0.0;
                    double h2 = 0.0;
                    double width = 0.0;
                    double flangeThickness = 0.0;
                    double webThickness = 0.0;

                    isTaperedBeam = IsTaperedBeam(panel, out h1, out h2, out width, out flangeThickness, out webThickness);


                    if (isTaperedBeam)
                    {
                        // Builds the string in the order start height, end height, width, web
                        // thickness, flange thickness; for example 500, 300, 200, 10, 15 gives
                        // 'B_WLD_K500*300*200*10*15', which is the order GetTaperedBeamDimensions
                        // reads back.
                        ismName = TaperedBeamPrefixTS
                                  + FormatMeasure(h1) + "*"
                                  + FormatMeasure(h2) + "*"
                                  + FormatMeasure(width) + "*"
                                  + FormatMeasure(webThickness) + "*"
                                  + FormatMeasure(flangeThickness);

                        // The first segment's end sections are mapped under the profile name plus
                        // '_S' and '_E', which are the same keys TsToIsm looks up for tapered
                        // profiles.
                        string idStart = panel.Segments[0].StartSection.Id;
                        string nameStart = panel.Segments[0].StartSection.Name;

                        string idEnd = panel.Segments[0].EndSection.Id;
                        string nameEnd = panel.Segments[0].EndSection.Name;

                        string tsTapStartId = ismName + "_S";
                        string tsTapEndId = ismName + "_E";

                        GuidMapper.AddSectionMapping(tsTapStartId, idStart, nameStart);
                        GuidMapper.AddSectionMapping(tsTapEndId, idEnd, nameEnd);

                        string inf = "ISM section " + panel.Name + " -> TS " + ismName;
                        ConversionMessageCenter.AddSectionMappingMessage(inf);
                    }
                }

                if (!isTaperedBeam)
                {
                    ismSection =
                       (panel != null && panel.SegmentsInOrder.Count > 0) ?
                            panel.SegmentsInOrder[0].StartSection : null;

                    ConversionMessageCenter.AddWarningMessage
                        (ismObj.Id + " " + TrackInfo.VaryingSectionReplaced);
                }
            }



            // For a table section, the conversion file is searched in reverse first, and then the
            // Tekla catalog is checked for the plain section name.
            if (ismSection is IIsmTableSection)
            {
                IIsmTableSection tSect = ismSection as IIsmTableSection;

                TableSectionBean tb = new TableSectionBean(tSect.StandardsOrganization, tSect.SectionName);

                ismName = IsmToTsProfileNameConversion(tb);
                if (ismName != null)
                {
                    string inf = "ISM section " + tSect.SectionName + " -> TS " + ismName;
                    ConversionMessageCenter.AddSectionMappingMessage(inf);
                }
                else if (lpi.Select(tSect.SectionName))
                {
                    ismName = tSect.SectionName;

                    string inf = "ISM section " + tSect.SectionName + " -> TS " + ismName;
                    ConversionMessageCenter.AddSectionMappingMessage(inf);
                }
            }

            // Reached for a non-table section, or for a table section that neither lookup
            // resolved. The section name is tried in the catalog, then the parametric mapper, and
            // finally the name is forced to the section name, or to its id when the name is blank,
            // with a PROFILE MAP error.
            if (ismName == null)
            {
                Logger.Debug("========= The ISM Section with guid '" + uid + "' is NOT a IIsmTableSection. Try to treat as IIsmParametricSection");
                if (ismSection != null && lpi.Select(ismSection.Name))
                {
                    ismName = ismSection.Name;
                }
                else
                {
                    ismName = ProfileParametricSectionMapper.IsmToTs(ismSection, tsModel);
                }
                
                if (ismName == null && ismSection != null)
                {
                    ismName = (ismSection.Name != null && ismSection.Name.Trim() != string.Empty) ? ismSection.Name : ismSection.Id;

                    Logger.Debug("========= WARNING. The ISM Section with guid '" + uid + "' is forced to: " + ismName);

                    ConversionMessageCenter.AddErrorMessage(new ConversionMessageInfo(uid, ConversionMessageObjectType.PROFILE, ConversionMessageUseCase.MAP));
                }

                string tsName = ismName;
                // Only in imperial environments is tsName converted to current units, and tsName
                // only goes into the mapping message; ismName is what gets mapped and returned.
                if (EnvironmentHandler.IsImperial)
                {
                    ProfileConversion.ConvertToCurrentUnits(ismName, ref tsName);
                }

                // On this path the ISM section name is stored with the mapping, while on the table
                // and tapered paths ismStdOrg stays null.
                ismStdOrg = ismSection != null ? ismSection.Name : string.Empty;
                
                string inf = "ISM section '" + ismStdOrg + "' -> TS section '" + tsName + "'";
                ConversionMessageCenter.AddSectionMappingMessage(inf);
            }

            if (ismName != string.Empty)
            {
                GuidMapper.AddSectionMapping(ismName, uid, ismStdOrg);
            }

            return ismName;
        }

        /// <summary>
        /// </summary>
        /// <param name="section">ISM varying section</param>
        public static bool IsTaperedBeam(IIsmVaryingSection section, out double h1, out double h2,
                                             out double width, out double flangeThickness, out double webThickness)
        {
            h1 = 0.0;
            h2 = 0.0;
            width = 0.0;
            flangeThickness = 0.0;
            webThickness = 0.0;
            if (section != null && 
                section.SegmentsInOrder != null && 
                section.SegmentsInOrder.Count == 1)
            {
                
                IIsmFixedParametricSection panelStart =
                    (section.SegmentsInOrder[0].StartSection) as IIsmFixedParametricSection;
                IIsmFixedParametricSection panelEnd =
                    (section.SegmentsInOrder[0].EndSection) as IIsmFixedParametricSection;

                if (panelStart != null && panelEnd != null &&
                    panelStart.ParametricShapeKind()!= null &&
                    panelStart.ParametricShapeKind() ==
                        IsmParametricShapeKind.ISectionShape &&
                    panelEnd.ParametricShapeKind() != null &&
                    panelEnd.ParametricShapeKind() ==
                        IsmParametricShapeKind.ISectionShape)
                {
                    double h1meter; double fWidth; double fThickness; double wThickness;
                    panelStart.GetIShapeDimensions(
                        out h1meter, out fWidth,
                        out fThickness, out wThickness);

                    double h2meter; double fWidth2; double fThickness2; double wThickness2;
                    panelEnd.GetIShapeDimensions(
                        out h2meter, out fWidth2,
                        out fThickness2, out wThickness2);

                    if (fWidth == fWidth2 &&
                        fThickness == fThickness2 &&
                        wThickness == wThickness2)
                    {
                        h1 = h1meter * 1000;
                        h2 = h2meter * 1000;

                        width = fThickness * 1000;
                        flangeThickness = fWidth * 1000;
                        webThickness = wThickness * 1000;
                        return true;
                    }
                }
            }
            return false;
        }

        public static void GetTaperedBeamDimensions(string tsProfile, out double h1, out double h2,
                                                    out double width, out double flangeThickness, out double webThickness)
        {
            // Reads the first five numbers of the profile string as millimetres and returns them
            // in metres, with a missing number read as 0. The tapered prefix has no digits, so
            // parameter 1 is the first number after it.
            h1 = GetParamOfProfile(tsProfile, 1);
            h2 = GetParamOfProfile(tsProfile, 2);

            width = GetParamOfProfile(tsProfile, 3);
            webThickness = GetParamOfProfile(tsProfile, 4);
            flangeThickness = GetParamOfProfile(tsProfile, 5);

            h1 = h1 / 1000;
            h2 = h2 / 1000;
            width = width / 1000;
            flangeThickness = flangeThickness / 1000;
            webThickness = webThickness / 1000;
        }

        /// <summary>
        /// Calculate the panel thickness
        /// </summary>
        /// <param name="originalTSObject"></param>
        /// <returns> Square Root of (Square(point1.x - point2.x) + Square(point1.y - point2.y) + Square(point1.z - point2.z)) or
        ///           min of the 2 first parameters of profile
        /// </returns>
        public static double GetPanelThickness(MemberBean originalTSObject)
        {
            // Anything that is not a Beam gives 0. A column's thickness is its length from start
            // point to end point. Any other beam type takes the smaller of the first two numbers
            // in its profile, so 'PL200*3000' gives 200.
            if (originalTSObject == null || !(originalTSObject.ModelPart is Beam))
            {
                return 0.0;
            }


            Beam beam = originalTSObject.ModelPart as Beam;
            if (beam.Type == Beam.BeamTypeEnum.COLUMN)
            {
                return Tekla.Structures.Geometry3d.Distance.PointToPoint(beam.StartPoint, beam.EndPoint);
            }
            else
            {
                //WALL ~ get first and second params
                double p1 = GetFirstParamOfProfile((beam as Part).Profile.ProfileString);
                double p2 = GetSecondParamOfProfile((beam as Part).Profile.ProfileString);

                return Math.Min(p1, p2);
            }
        }



        public static double GetFirstParamOfProfile(string profileName)
        {
            if (profileName == null)
            {
                return 0.0;
            }

            // Takes the first run of digits and dots; for example 'HEA300' gives 300 and
            // 'PL12.5*400' gives 12.5. A name with no digit or dot gives 0. Parsing uses the
            // invariant culture, so a dot is the decimal separator.
            char[] charArr = profileName.ToCharArray();
            int indexFirstNumber = -1;
            for (int i = 0; i < charArr.Length; i++)
            {
                var s = charArr[i];
                if (Char.IsNumber(s) || s == '.')
                {
                    indexFirstNumber = i;
                    break;
                }
            }

            string firstParam = string.Empty;
            if (indexFirstNumber != -1)
            {
                for (int i = indexFirstNumber; i < charArr.Length; i++)
                {
                    var s = charArr[i];
                    if (!Char.IsNumber(s) && s != '.')
                    {
                        break;
                    }
                    firstParam += s;
                }
                Logger.Debug("First parameter of profile: " + firstParam);
                return Double.Parse(firstParam, System.Globalization.CultureInfo.InvariantCulture);
            }
            return 0.0;
        }

        public static double GetSecondParamOfProfile(string profileName)
        {
            if (profileName == null)
            {
                return 0.0;
            }

            // Finds the start of the first number, moves to the first character after it, then
            // takes the next run of digits and dots, so 'PL20*300' gives 300. If the first number
            // runs to the end of the string, indexFirstChar stays at its start and the same number
            // is found again, so 'PL20' gives 20.
            char[] charArr = profileName.ToCharArray();
            int indexSecondNumber = -1;
            int indexFirstChar = -1;
            for (int i = 0; i < charArr.Length; i++)
            {
                var s = charArr[i];
                if (Char.IsNumber(s) || s == '.')
                {
                    indexFirstChar = i;
                    break;
                }
            }
            if (indexFirstChar == -1)
            {
                return 0.0;
            }

            for (int i = indexFirstChar; i < charArr.Length; i++)
            {
                var s = charArr[i];
                if (!Char.IsNumber(s) && s != '.')
                {
                    indexFirstChar = i;
                    break;
                }
            }

            for (int i = indexFirstChar; i < charArr.Length; i++)
            {
                var s = charArr[i];
                if (Char.IsNumber(s) || s == '.')
                {
                    indexSecondNumber = i;
                    break;
                }
            }

            string secondParam = string.Empty;
            if (indexSecondNumber != -1)
            {
                for (int i = indexSecondNumber; i < charArr.Length; i++)
                {
                    var s = charArr[i];
                    if (!Char.IsNumber(s) && s != '.')
                    {
                        break;
                    }
                    secondParam += s;
                }
                Logger.Debug("Second parameter of profile: " + secondParam);
                return Double.Parse(secondParam, System.Globalization.CultureInfo.InvariantCulture);
            }
            return 0.0;
        }

        public static double GetParamOfProfile(string profileName, int position)
        {
            // Splits the name into runs of digits and dots, where any other character closes a
            // run, and returns the run at the 1-based position. For example,
            // 'B_WLD_K500*300*200*10*15' at position 4 gives 10, and a position past the last run
            // gives 0.
            List<string> parameters = new List<string>();
            bool valueRead = false;
            int k = 0;
            for (int i = 0; i < profileName.Length; i++)
            {
                if (Char.IsDigit(profileName[i]) || profileName[i] == '.')
                {
                    if (!valueRead)
                    {
                        parameters.Add(string.Empty);
                    }
                    valueRead = true;
                    parameters[k] += profileName[i];
                }
                else
                {
                    if (valueRead)
                    {
                        k++;
                    }

                    valueRead = false;
                }
            }

            if (position > parameters.Count)
            {
                return 0.0;
            }
            return Double.Parse(parameters[position - 1], System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Convert the value in meter to a Tekla Structures Profile value in millimeter
        /// </summary>
        /// <param name="thickness"></param>
        /// <returns>Profile with 'PL' + (thickness * 1000)d</returns>
        public static Profile IsmThicknessToTsProfile(double? thickness, double thicknessDeltaToAdd = 0.0)
        {
            // A thickness in metres becomes a millimetre plate profile with at most two decimals,
            // and the delta is added in millimetres after scaling. For example, 0.0125 gives
            // 'PL12.5', and 0.2 with delta 5 gives 'PL205'. The comma replace keeps a dot in
            // cultures that format decimals with a comma, and no thickness returns null.
            if (!thickness.HasValue)
            {
                return null;
            }

            double value = thickness.Value * 1000;
            value += thicknessDeltaToAdd;

            string profileStr = "PL" + value.ToString("0.##").Replace(',', '.');

            return new Profile { ProfileString = profileStr };
        }

        public static Profile TsThicknessToTsProfile(double uniformThickness, double thicknessDeltaToAdd = 0.0)
        {
            // Uses the same plate format as IsmThicknessToTsProfile, but the thickness is already
            // in millimetres, so no scaling is applied.
            uniformThickness += thicknessDeltaToAdd;
            string profileStr = "PL" + uniformThickness.ToString("0.##").Replace(',', '.');
            return new Profile { ProfileString = profileStr };
        }

        public static string FormatMeasure(double value)
        {
            Distance currentDistance = new Distance(value);

            string strValue = string.Empty;

            // Writes the value with at most two decimals and a dot separator; for example 300
            // gives '300' and 12.5 gives '12.5'.
            strValue = (value).ToString("0.##").Replace(',', '.');
            return strValue;
        }

        private static TableSectionBean TsToIsmProfileNameConversion(string tsSectionName)
        {
            return ProfileNameConversion(tsSectionName, true) as TableSectionBean;
        }

        private static string IsmToTsProfileNameConversion(TableSectionBean ismSectionTableString)
        {
            return ProfileNameConversion(ismSectionTableString, false) as string;
        }

        private static List<string> entryFromProfileFile = null;

        private static object ProfileNameConversion(object materialKey, bool fromTsToIsm)
        {
            // The conversion entries are loaded on the first call, and the same list is reused by
            // every later call in both directions.
            if (entryFromProfileFile == null)
            {
                entryFromProfileFile = EnvironmentHandler.GetProfileEntries();
            }

            object value = null;

            // Each entry is read as 'Tekla name | organization : section name', with each part
            // trimmed. The loop does not stop at a match, so when several entries match the last
            // one wins, and no match returns null.
            foreach (string entry in entryFromProfileFile)
            {
                var pos = entry.IndexOf("|");
                string tsMaterialNameKey = entry.Substring(0, pos).Trim();
                string profileValues = entry.Substring(pos + 1).Trim();

                string[] profileParts = profileValues.Split(new char[]{':'});
                string standardOrganizationValue = profileParts[0].Trim();
                string sectionNameValue = profileParts[1].Trim();

                if (fromTsToIsm)
                {
                    if (tsMaterialNameKey == (materialKey as string))
                    {
                        value = new TableSectionBean(standardOrganizationValue, sectionNameValue);
                    }
                }
                else
                {
                    if ((materialKey as TableSectionBean).IsEqualsTo(standardOrganizationValue, sectionNameValue))
                    {
                        value = tsMaterialNameKey;
                    }
                }
            }

            return value;
        }

        private static string FindOrganizationNameForProfileString(global::Bentley.Structural.Ism.Api_5_0.IIsmModel ismModel, string sectionName)
        {
            // Returns the first organization, in the order ISM lists them, that supports the
            // section name, or null when none does.
            IList<string> lstISMProfileStdOrgs = ismModel.AvailableTableSectionStandardsOrganizations();

            foreach (string profileStdOrg in lstISMProfileStdOrgs)
            {
                if (ismModel.IsTableSectionSupported(profileStdOrg, sectionName))
                {
                    return profileStdOrg;
                }
            }

            return null;
        }

    }
}
