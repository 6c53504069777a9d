/*
 * Converts a structural part's cross-section in both directions between a Tekla part and a
 * parametric section in an ISM model. TsToIsm reads the part's PROFILE_TYPE report property and
 * picks a per-shape builder. The builder reads the PROFILE.* dimensions it needs, divides each by
 * 1000 and adds a parametric section under the given guid, which TsToIsm then names. IsmToTs goes
 * the other way for fixed parametric sections: it reads the dimensions back, multiplies each by
 * 1000, formats them and joins them into a profile string after a shape prefix taken from
 * EnvironmentHandler. Both directions return null when the shape is not handled or the input
 * cannot be converted.
 */
using Tekla.Structures.Model;
using log4net;
using Bentley.Structural.Ism.Api_5_0;
using BravoLia.TsIsmCore.Settings;
using BravoLia.TsIsmCore.Util;

namespace BravoLia.TsIsmCore.Model.Mapper
{
    /// <summary>
    /// All members are static and the only field is the logger, so nothing is carried between calls
    /// and they can be made in any order.
    /// </summary>
    public class ProfileParametricSectionMapper
    {
        /// <summary>
        /// Shared by every method for debug tracing of the raw and scaled values on both sides of
        /// each conversion.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(typeof(ProfileParametricSectionMapper));

        /// <summary>
        /// Returns the new section, or null when PROFILE_TYPE matches no case or the chosen builder
        /// finds a zero dimension. ismGuid is used twice: as the id passed to AddParametricSection,
        /// and afterwards as the key for the name lookup.
        /// </summary>
        public static IIsmSection TsToIsm(string ismGuid, Part tsObj, IIsmModel ismModel)
        {
            IIsmSection ismSection = null;
            // Starting from an empty string means a value that is never filled in matches no case
            // and lands in the default branch.
            string profileType = string.Empty;
            tsObj.GetReportProperty("PROFILE_TYPE", ref profileType);
            Logger.Debug("Parametric Section...... TS - profileType: " + profileType);
            // Each case hands the same part, model and guid to one builder; the builder alone
            // decides whether a section is added.
            switch (profileType)
            {
                case "B":                //SOLID_RECT
                    ismSection = CreateSolidRectangleSectionFromPart(tsObj, ismModel, ismGuid);
                    break;
                case "RO":                //HOLLOWED_ROUND
                    ismSection = CreateHollowCircleSectionFromPart(tsObj, ismModel, ismGuid);
                    break;
                case "I":                //I (I/CPE/CHP/CPM)
                    ismSection = CreateIShapeSectionFromPart(tsObj, ismModel, ismGuid);
                    break;
                case "L":                //L (C/CAE/L)
                    ismSection = CreateLShapeSectionFromPart(tsObj, ismModel, ismGuid);
                    break;
                // Both the "U" and "C" codes go to the same C-shape builder.
                case "U":                //C
                case "C":                //C
                    ismSection = CreateCShapeSectionFromPart(tsObj, ismModel, ismGuid);
                    break;
                case "M":                //HOLLOWED_RECT
                    ismSection = CreateHollowRectangleSectionFromPart(tsObj, ismModel, ismGuid);
                    break;
                case "RU":               //SOLID_ROUND
                    ismSection = CreateSolidCircleSectionFromPart(tsObj, ismModel, ismGuid);
                    break;
                case "T":                //T (WT/TC/T)
                    ismSection = CreateTShapeSectionFromPart(tsObj, ismModel, ismGuid);
                    break;
                // Unknown codes leave ismSection null, so the naming block below is skipped and
                // null is returned.
                default:
                    Logger.Debug("Parametric Section...... unknown profileType");
                    break;
            }
            // Naming only happens for a section that was actually added; a rejected or unknown
            // shape gets no name lookup.
            if (ismSection != null)
            {
                // The name from GuidMapper takes priority; when that lookup yields null, the
                // part's own profile string is used instead.
                ismSection.Name = GuidMapper.GetIsmSectionNameByIsmGuid(ismGuid);
                if (ismSection.Name == null) {
                	ismSection.Name = tsObj.Profile.ProfileString;
                }
            }
            
            return ismSection;
        }

        /// <summary>
        /// Returns a profile string, or null when the section is not an IIsmFixedParametricSection,
        /// its kind has no case, or the shape's prefix is not configured.
        /// </summary>
        public static string IsmToTs(IIsmSection ismObj, Tekla.Structures.Model.Model tsModel)
        {
            // Stays null unless one of the string builders below returns a value.
            string profileString = null;
            if (ismObj is IIsmFixedParametricSection)
            {
                IIsmFixedParametricSection ismParametricSection = ismObj as IIsmFixedParametricSection;

                IsmParametricShapeKind? ismParametricShapeKind = ismParametricSection.ParametricShapeKind();
                Logger.Debug("Fixed Parametric Section...... ISM - ismParametricShapeKind: " + ismParametricShapeKind);
                // A null kind is replaced by the enum's default value before matching.
                switch (ismParametricShapeKind.GetValueOrDefault())
                {
                    case IsmParametricShapeKind.Ism_psk_SolidRectangle:
                        profileString = CreateSolidRectangleSectionStringFromIsmSection(ismParametricSection);
                        break;
                    case IsmParametricShapeKind.Ism_psk_HollowCircle:
                        profileString = CreateHollowCircleSectionStringFromIsmSection(ismParametricSection);
                        break;
                    case IsmParametricShapeKind.Ism_psk_IShape:
                        profileString = CreateIShapeSectionStringFromIsmSection(ismParametricSection);
                        break;
                    case IsmParametricShapeKind.Ism_psk_LShape:
                        profileString = CreateLShapeSectionStringFromIsmSection(ismParametricSection);
                        break;
                    case IsmParametricShapeKind.Ism_psk_CShape:
                        profileString = CreateCShapeSectionStringFromIsmSection(ismParametricSection);
                        break;
                    case IsmParametricShapeKind.Ism_psk_HollowRectangle:
                        profileString = CreateHollowRectangleSectionStringFromIsmSection(ismParametricSection);
                        break;
                    case IsmParametricShapeKind.Ism_psk_SolidCircle:
                        profileString = CreateSolidCircleSectionStringFromIsmSection(ismParametricSection);
                        break;
                    case IsmParametricShapeKind.Ism_psk_TShape:
                        profileString = CreateTShapeSectionStringFromIsmSection(ismParametricSection);
                        break;
                    default:
                        Logger.Debug("Parametric Section...... unknown ismParametricShapeKind");
                        break;
                }
            }
            return profileString;
        }

        /// <summary>
        /// Inverse of the divide-by-1000 used in the builders. For example, 0.3 is passed to
        /// ProfileMapper.FormatMeasure as 300, so every part of every profile string goes through
        /// the same formatting.
        /// </summary>
        private static string FromIsmDoubleToTsString(double value)
        {
            return ProfileMapper.FormatMeasure(value * 1000);
        }
        /// <summary>
        /// Adds a solid rectangle section from PROFILE.HEIGHT and PROFILE.WIDTH, with height passed
        /// first and then width.
        /// </summary>
        private static IIsmSection CreateSolidRectangleSectionFromPart(Part tsObj, IIsmModel ismModel, string ismGuid)
        {
            IIsmSection ismSection = null;
            double height = 0;
            tsObj.GetReportProperty("PROFILE.HEIGHT", ref height);
            double width = 0;
            tsObj.GetReportProperty("PROFILE.WIDTH", ref width);
            Logger.Debug("Parametric Section...... TS - height:" + height + " width:" + width);
            // Each value is divided by 1000; 200 and 100 become 0.2 and 0.1.
            double heightConv = height / 1000;
            double widthConv = width / 1000;
            Logger.Debug("Parametric Section...... ISM - heightConv: " + heightConv + " widthConv:" + widthConv);
            // A zero in either scaled value returns null before AddParametricSection, so no
            // section is added for this guid. Only an exact zero is tested.
            if (heightConv == 0 || widthConv == 0) return null;
            // AddParametricSection returns the section as IIsmSection; the cast that follows is
            // what reaches the shape-specific dimension setter.
            ismSection = ismModel.AddParametricSection(ismGuid, IsmParametricShapeKind.Ism_psk_SolidRectangle);
            ((IIsmParametricSection)ismSection).SetSolidRectangleDimensions(heightConv, widthConv);
            return ismSection;
        }

        /// <summary>
        /// Takes PROFILE.DIAMETER as the outer size and PROFILE.PLATE_THICKNESS as the wall
        /// thickness. Both must be nonzero after scaling.
        /// </summary>
        private static IIsmSection CreateHollowCircleSectionFromPart(Part tsObj, IIsmModel ismModel, string ismGuid)
        {
            IIsmSection ismSection = null;
            double diameter = 0;
            tsObj.GetReportProperty("PROFILE.DIAMETER", ref diameter);
            double plateThickness = 0;
            tsObj.GetReportProperty("PROFILE.PLATE_THICKNESS", ref plateThickness);
            Logger.Debug("Parametric Section...... TS - diameter:" + diameter + " plateThickness:" + plateThickness);
            double diameterConv = diameter / 1000;
            double plateThicknessConv = plateThickness / 1000;
            Logger.Debug("Parametric Section...... ISM - outer: " + diameterConv + " thickness:" + plateThicknessConv);
            // A zero diameter or zero wall thickness stops here, and nothing is added to the
            // model.
            if (diameterConv == 0 || plateThicknessConv == 0) return null;
            ismSection = ismModel.AddParametricSection(ismGuid, IsmParametricShapeKind.Ism_psk_HollowCircle);
            ((IIsmParametricSection)ismSection).SetHollowCircleDimensions(diameterConv, plateThicknessConv);
            return ismSection;
        }

        /// <summary>
        /// HEIGHT becomes depth and WIDTH becomes flange width. The setter takes depth, flange
        /// thickness, flange width and web thickness in that order, which is not the order the
        /// properties are read in.
        /// </summary>
        private static IIsmSection CreateIShapeSectionFromPart(Part tsObj, IIsmModel ismModel, string ismGuid)
        {
            IIsmSection ismSection = null;
            double width = 0;
            tsObj.GetReportProperty("PROFILE.WIDTH", ref width);
            double height = 0;
            tsObj.GetReportProperty("PROFILE.HEIGHT", ref height);
            double webThickness = 0;
            tsObj.GetReportProperty("PROFILE.WEB_THICKNESS", ref webThickness);
            double flangeThickness = 0;
            tsObj.GetReportProperty("PROFILE.FLANGE_THICKNESS", ref flangeThickness);
            Logger.Debug("Parametric Section...... TS - height: " + height + " flangeThickness:" + flangeThickness + " width:" + width + " webThickness:" + webThickness);
            double depthConv = height / 1000;
            double flangeThicknessConv = flangeThickness / 1000;
            double flangeWidthConv = width / 1000;
            double webThicknessConv = webThickness / 1000;
            Logger.Debug("Parametric Section...... ISM - depth: " + depthConv + " flangeThicknessConv:" + flangeThicknessConv + " flangeWidth:" + flangeWidthConv + " webThicknessConv:" + webThicknessConv);
            // All four scaled values must be nonzero, or no I-shape section is added.
            if (depthConv == 0 || flangeThicknessConv == 0 || flangeWidthConv == 0 || webThicknessConv == 0) return null;
            ismSection = ismModel.AddParametricSection(ismGuid, IsmParametricShapeKind.Ism_psk_IShape);
            ((IIsmParametricSection)ismSection).SetIShapeDimensions(depthConv, flangeThicknessConv, flangeWidthConv, webThicknessConv);
            return ismSection;
        }

        /// <summary>
        /// Builds an L shape from height, width and one thickness. The setter receives depth, then
        /// flange width, then thickness.
        /// </summary>
        private static IIsmSection CreateLShapeSectionFromPart(Part tsObj, IIsmModel ismModel, string ismGuid)
        {
            IIsmSection ismSection = null;
            double width = 0;
            tsObj.GetReportProperty("PROFILE.WIDTH", ref width);
            double height = 0;
            tsObj.GetReportProperty("PROFILE.HEIGHT", ref height);
            double flangeThickness1 = 0;
            tsObj.GetReportProperty("PROFILE.FLANGE_THICKNESS_1", ref flangeThickness1);
            double plateThickness = 0;
            tsObj.GetReportProperty("PROFILE.PLATE_THICKNESS", ref plateThickness);
            // FLANGE_THICKNESS_1 is used when it is positive; otherwise PLATE_THICKNESS is used.
            // For example, 0 and 8 give 8. If both are zero, the check below returns null.
            double flangeThickness = flangeThickness1 > 0 ? flangeThickness1 : plateThickness;
            double depthConv = height / 1000;
            double flangeThicknessConv = flangeThickness / 1000;
            double flangeWidthConv = width / 1000;
            Logger.Debug("Parametric Section...... ISM - depth: " + depthConv + " flangeThicknessConv:" + flangeThicknessConv + " flangeWidth:" + flangeWidthConv);
            // This is the only builder that skips the raw-value log line; the scaled values are
            // still logged above.
            if (depthConv == 0 || flangeWidthConv == 0 || flangeThicknessConv == 0) return null;
            ismSection = ismModel.AddParametricSection(ismGuid, IsmParametricShapeKind.Ism_psk_LShape);
            ((IIsmParametricSection)ismSection).SetLShapeDimensions(depthConv, flangeWidthConv, flangeThicknessConv);
            return ismSection;
        }

        /// <summary>
        /// The web thickness here is read from PROFILE.PLATE_THICKNESS, not from a web-specific
        /// property, while flange thickness comes from PROFILE.FLANGE_THICKNESS.
        /// </summary>
        private static IIsmSection CreateCShapeSectionFromPart(Part tsObj, IIsmModel ismModel, string ismGuid)
        {
            IIsmSection ismSection = null;
            double width = 0;
            tsObj.GetReportProperty("PROFILE.WIDTH", ref width);
            double height = 0;
            tsObj.GetReportProperty("PROFILE.HEIGHT", ref height);
            double webThickness = 0;
            tsObj.GetReportProperty("PROFILE.PLATE_THICKNESS", ref webThickness);
            double flangeThickness = 0;
            tsObj.GetReportProperty("PROFILE.FLANGE_THICKNESS", ref flangeThickness);
            Logger.Debug("Parametric Section...... TS - height: " + height + " flangeThickness:" + flangeThickness + " width:" + width + " webThickness:" + webThickness);
            // Each thickness stands in for the other when it is zero: plate 6 and flange 0 give 6
            // and 6. If both are zero they stay zero, and the method returns null below.
            if (webThickness == 0) webThickness = flangeThickness;
            if (flangeThickness == 0) flangeThickness = webThickness;
            double depthConv = height / 1000;
            double flangeThicknessConv = flangeThickness / 1000;
            double flangeWidthConv = width / 1000;
            double webThicknessConv = webThickness / 1000;
            Logger.Debug("Parametric Section...... ISM - depth: " + depthConv + " flangeThicknessConv:" + flangeThicknessConv + " flangeWidth:" + flangeWidthConv + " webThicknessConv:" + webThicknessConv);
            // All four scaled values must be nonzero. After the fill-in above, a zero thickness
            // here means both thicknesses were zero.
            if (depthConv == 0 || flangeWidthConv == 0 || flangeThicknessConv == 0 || webThicknessConv == 0) return null;
            ismSection = ismModel.AddParametricSection(ismGuid, IsmParametricShapeKind.Ism_psk_CShape);
            ((IIsmParametricSection)ismSection).SetCShapeDimensions(depthConv, flangeThicknessConv, flangeWidthConv, webThicknessConv);
            return ismSection;
        }

        /// <summary>
        /// One PROFILE.PLATE_THICKNESS value is used as the single wall thickness and passed after
        /// depth and width.
        /// </summary>
        private static IIsmSection CreateHollowRectangleSectionFromPart(Part tsObj, IIsmModel ismModel, string ismGuid)
        {
            IIsmSection ismSection = null;
            double width = 0;
            tsObj.GetReportProperty("PROFILE.WIDTH", ref width);
            double height = 0;
            tsObj.GetReportProperty("PROFILE.HEIGHT", ref height);
            double plateThickness = 0;
            tsObj.GetReportProperty("PROFILE.PLATE_THICKNESS", ref plateThickness);
            Logger.Debug("Parametric Section...... TS - height: " + height + " width:" + width + " plateThickness:" + plateThickness);
            double depthConv = height / 1000;
            double flangeWidthConv = width / 1000;
            double webThicknessConv = plateThickness / 1000;
            Logger.Debug("Parametric Section...... ISM - depth: " + depthConv + " flangeWidth:" + flangeWidthConv + " webThicknessConv:" + webThicknessConv);
            // A zero height, width or wall thickness returns null, and no section is added.
            if (depthConv == 0 || flangeWidthConv == 0 || webThicknessConv == 0) return null;
            ismSection = ismModel.AddParametricSection(ismGuid, IsmParametricShapeKind.Ism_psk_HollowRectangle);
            ((IIsmParametricSection)ismSection).SetHollowRectangleDimensions(depthConv, flangeWidthConv, webThicknessConv);
            return ismSection;
        }

        /// <summary>
        /// Needs only PROFILE.DIAMETER; a zero diameter returns null.
        /// </summary>
        private static IIsmSection CreateSolidCircleSectionFromPart(Part tsObj, IIsmModel ismModel, string ismGuid)
        {
            IIsmSection ismSection = null;
            double diameter = 0;
            tsObj.GetReportProperty("PROFILE.DIAMETER", ref diameter);
            Logger.Debug("Parametric Section...... TS - diameter:" + diameter);
            double diameterConv = diameter / 1000;
            Logger.Debug("Parametric Section...... ISM - outer: " + diameterConv);
            if (diameterConv == 0) return null;
            ismSection = ismModel.AddParametricSection(ismGuid, IsmParametricShapeKind.Ism_psk_SolidCircle);
            ((IIsmParametricSection)ismSection).SetSolidCircleDimensions(diameterConv);
            return ismSection;
        }

        /// <summary>
        /// Reads the same four properties as the I-shape builder. It passes them to
        /// SetTShapeDimensions in the same order: depth, flange thickness, flange width, web
        /// thickness.
        /// </summary>
        private static IIsmSection CreateTShapeSectionFromPart(Part tsObj, IIsmModel ismModel, string ismGuid)
        {
            IIsmSection ismSection = null;
            double width = 0;
            tsObj.GetReportProperty("PROFILE.WIDTH", ref width);
            double height = 0;
            tsObj.GetReportProperty("PROFILE.HEIGHT", ref height);
            double webThickness = 0;
            tsObj.GetReportProperty("PROFILE.WEB_THICKNESS", ref webThickness);
            double flangeThickness = 0;
            tsObj.GetReportProperty("PROFILE.FLANGE_THICKNESS", ref flangeThickness);
            Logger.Debug("Parametric Section...... TS - height: " + height + " flangeThickness:" + flangeThickness + " width:" + width + " webThickness:" + webThickness);
            double depthConv = height / 1000;
            double flangeThicknessConv = flangeThickness / 1000;
            double flangeWidthConv = width / 1000;
            double webThicknessConv = webThickness / 1000;
            Logger.Debug("Parametric Section...... ISM - depth: " + depthConv + " flangeThicknessConv:" + flangeThicknessConv + " flangeWidth:" + flangeWidthConv + " webThicknessConv:" + webThicknessConv);
            // As in the I-shape builder, all four scaled values must be nonzero.
            if (depthConv == 0 || flangeWidthConv == 0 || flangeThicknessConv == 0 || webThicknessConv == 0) return null;
            ismSection = ismModel.AddParametricSection(ismGuid, IsmParametricShapeKind.Ism_psk_TShape);
            ((IIsmParametricSection)ismSection).SetTShapeDimensions(depthConv, flangeThicknessConv, flangeWidthConv, webThicknessConv);
            return ismSection;
        }

        /// <summary>
        /// Produces prefix + height + "*" + width. Height 0.2 and width 0.1 reach the formatter as
        /// 200 and 100.
        /// </summary>
        private static string CreateSolidRectangleSectionStringFromIsmSection(IIsmFixedParametricSection ismParametricSection)
        {
            string prefix = EnvironmentHandler.GetPrefixForShape(SectionShapesEnum.SOLID_RECT);
            // When no prefix is configured for the shape, null is returned before any dimension is
            // read, so IsmToTs returns null too.
            if (prefix == null) return null;
            string profileName = null;
            double height = 0;
            double width = 0;
            ismParametricSection.GetSolidRectangleDimensions(out height, out width);
            Logger.Debug("Parametric Section...... ISM - height: " + height + " width:" + width);
            string heightConv = FromIsmDoubleToTsString(height);
            string widthConv = FromIsmDoubleToTsString(width);
            Logger.Debug("Parametric Section...... TS - heightConv: " + heightConv + " widthConv:" + widthConv);
            profileName = prefix + heightConv + "*" + widthConv;
            Logger.Debug("Parametric Section...... TS - profileName:" + profileName);
            return profileName;
        }

        /// <summary>
        /// Produces prefix + outer diameter + "*" + wall thickness, both scaled by 1000.
        /// </summary>
        private static string CreateHollowCircleSectionStringFromIsmSection(IIsmFixedParametricSection ismParametricSection)
        {
            string prefix = EnvironmentHandler.GetPrefixForShape(SectionShapesEnum.HOLLOWED_ROUND);
            if (prefix == null) return null;
            string profileName = null;
            double outer = 0;
            double thickness = 0;
            ismParametricSection.GetHollowCircleDimensions(out outer, out thickness);
            Logger.Debug("Parametric Section...... ISM - outer: " + outer + " thickness:" + thickness);
            string diameterConv = FromIsmDoubleToTsString(outer);
            string thicknessConv = FromIsmDoubleToTsString(thickness);
            Logger.Debug("Parametric Section...... TS - diameter: " + diameterConv + " thickness:" + thickness);
            profileName = prefix + diameterConv + "*" + thicknessConv;
            Logger.Debug("Parametric Section...... TS - profileName:" + profileName);
            return profileName;
        }

        /// <summary>
        /// Produces prefix + depth + "-" + web thickness + "-" + flange thickness + "*" + flange
        /// width. Here heightConv holds the formatted flange thickness and widthConv the web
        /// thickness. Depth 0.3, web 0.01, flange 0.02 and width 0.15 reach the formatter as 300,
        /// 10, 20 and 150.
        /// </summary>
        private static string CreateIShapeSectionStringFromIsmSection(IIsmFixedParametricSection ismParametricSection)
        {
            string prefix = EnvironmentHandler.GetPrefixForShape(SectionShapesEnum.I);
            if (prefix == null) return null;
            string profileName = null;
            double depth = 0;
            double flangeThickness = 0;
            double flangeWidth = 0;
            double webThickness = 0;
            // The out values arrive in the order depth, flange thickness, flange width, web
            // thickness, matching the setter used when the section was built.
            ismParametricSection.GetIShapeDimensions(out depth, out flangeThickness, out flangeWidth, out webThickness);
            Logger.Debug("Parametric Section...... ISM - depth: " + depth + " flangeThickness:" + flangeThickness + " flangeWidth:" + flangeWidth + " webThickness:" + webThickness);
            string heightConv = FromIsmDoubleToTsString(flangeThickness);
            string widthConv = FromIsmDoubleToTsString(webThickness);
            string depthConv = FromIsmDoubleToTsString(depth);
            string flangeWidthConv = FromIsmDoubleToTsString(flangeWidth);
            Logger.Debug("Parametric Section...... TS - height: " + depthConv + " flangeThickness:" + heightConv + " width:" + flangeWidthConv + " webThickness:" + widthConv);
            profileName = prefix + depthConv + "-" + widthConv + "-" + heightConv + "*" + flangeWidthConv;
            Logger.Debug("Parametric Section...... TS - profileName:" + profileName);
            return profileName;
        }

        /// <summary>
        /// Produces prefix + depth + "*" + flange width + "*" + thickness, the same order in which
        /// the L builder passes them to SetLShapeDimensions.
        /// </summary>
        private static string CreateLShapeSectionStringFromIsmSection(IIsmFixedParametricSection ismParametricSection)
        {
            string prefix = EnvironmentHandler.GetPrefixForShape(SectionShapesEnum.L);
            if (prefix == null) return null;
            string profileName = null;
            double depth = 0;
            double flangeWidth = 0;
            double flangeThickness = 0;
            ismParametricSection.GetLShapeDimensions(out depth, out flangeWidth, out flangeThickness);
            Logger.Debug("Parametric Section...... ISM - depth: " + depth + " width: " + flangeWidth + " thickness:" + flangeThickness);
            string depthConv = FromIsmDoubleToTsString(depth);
            string widthConv = FromIsmDoubleToTsString(flangeWidth);
            string thicknessConv = FromIsmDoubleToTsString(flangeThickness);
            Logger.Debug("Parametric Section...... TS - depth: " + depthConv + " width: " + widthConv + " thickness:" + thicknessConv);
            profileName = prefix + depthConv + "*" + widthConv + "*" + thicknessConv;
            Logger.Debug("Parametric Section...... TS - profileName:" + profileName);
            return profileName;
        }

        /// <summary>
        /// Produces prefix + depth + "*" + flange width + "*" + flange thickness + "*" + web
        /// thickness. Unlike most string builders, it does not log the final name.
        /// </summary>
        private static string CreateCShapeSectionStringFromIsmSection(IIsmFixedParametricSection ismParametricSection)
        {
            string prefix = EnvironmentHandler.GetPrefixForShape(SectionShapesEnum.C);
            if (prefix == null) return null;
            string profileName = null;
            double depth = 0;
            double flangeWidth = 0;
            double flangeThickness = 0;
            double webThickness = 0;
            // The getter fills flange thickness before flange width, so the out order differs from
            // the order the string joins them in.
            ismParametricSection.GetCShapeDimensions(out depth, out flangeThickness, out flangeWidth, out webThickness);
            Logger.Debug("Parametric Section...... ISM - depth: " + depth + " flangeWidth: " + flangeWidth + " flangeThickness:" + flangeThickness + " webThickness:" + webThickness);
            string depthConv = FromIsmDoubleToTsString(depth);
            string flangeWidthConv = FromIsmDoubleToTsString(flangeWidth);
            string flangeThicknessConv = FromIsmDoubleToTsString(flangeThickness);
            string webThicknessConv = FromIsmDoubleToTsString(webThickness);
            Logger.Debug("Parametric Section...... TS - depth: " + depthConv + " width: " + flangeWidthConv + " flangethickness:" + flangeThicknessConv + " webThickness:" + webThicknessConv);
            profileName = prefix + depthConv + "*" + flangeWidthConv + "*" + flangeThicknessConv + "*" + webThicknessConv;
            return profileName;
        }

        /// <summary>
        /// Joins the parts with dashes in the order depth, web thickness, flange thickness, flange
        /// width. This matches neither the getter's order nor the I-shape string, which puts "*"
        /// before the width.
        /// </summary>
        private static string CreateTShapeSectionStringFromIsmSection(IIsmFixedParametricSection ismParametricSection)
        {
            string prefix = EnvironmentHandler.GetPrefixForShape(SectionShapesEnum.T);
            if (prefix == null) return null;
            string profileName = null;
            double depth = 0;
            double flangeWidth = 0;
            double flangeThickness = 0;
            double webThickness = 0;
            // Out values come back as depth, flange thickness, flange width, web thickness, the
            // order used by SetTShapeDimensions.
            ismParametricSection.GetTShapeDimensions(out depth, out flangeThickness, out flangeWidth, out webThickness);
            Logger.Debug("Parametric Section...... ISM - depth: " + depth + " flangeWidth: " + flangeWidth + " flangeThickness:" + flangeThickness + " webThickness:" + webThickness);
            string depthConv = FromIsmDoubleToTsString(depth);
            string flangeWidthConv = FromIsmDoubleToTsString(flangeWidth);
            string flangeThicknessConv = FromIsmDoubleToTsString(flangeThickness);
            string webThicknessConv = FromIsmDoubleToTsString(webThickness);
            Logger.Debug("Parametric Section...... TS - depth: " + depthConv + " width: " + flangeWidthConv + " flangethickness:" + flangeThicknessConv + " webThickness:" + webThicknessConv);
            profileName = prefix + depthConv + "-" + webThicknessConv + "-" + flangeThicknessConv + "-" + flangeWidthConv;
            return profileName;
        }

        /// <summary>
        /// Produces prefix + height + "*" + width + "*" + thickness, with a single wall thickness
        /// for all sides.
        /// </summary>
        private static string CreateHollowRectangleSectionStringFromIsmSection(IIsmFixedParametricSection ismParametricSection)
        {
            string prefix = EnvironmentHandler.GetPrefixForShape(SectionShapesEnum.HOLLOWED_RECT);
            if (prefix == null) return null;
            string profileName = null;
            double height = 0;
            double width = 0;
            double thickness = 0;
            ismParametricSection.GetHollowRectangleDimensions(out height, out width, out thickness);
            Logger.Debug("Parametric Section...... ISM - height: " + height + " width:" + width + " thickness:" + thickness);
            string heightConv = FromIsmDoubleToTsString(height);
            string widthConv = FromIsmDoubleToTsString(width);
            string thicknessConv = FromIsmDoubleToTsString(thickness);
            Logger.Debug("Parametric Section...... TS - heightConv: " + heightConv + " widthConv:" + widthConv + " thicknessConv: " + thickness);
            profileName = prefix + heightConv + "*" + widthConv + "*" + thicknessConv;
            Logger.Debug("Parametric Section...... TS - profileName:" + profileName);
            return profileName;
        }

        /// <summary>
        /// Produces only the prefix followed by the formatted diameter, with no separator. An outer
        /// diameter of 0.25 reaches the formatter as 250.
        /// </summary>
        private static string CreateSolidCircleSectionStringFromIsmSection(IIsmFixedParametricSection ismParametricSection)
        {
            string prefix = EnvironmentHandler.GetPrefixForShape(SectionShapesEnum.SOLID_ROUND);
            if (prefix == null) return null;
            string profileName = null;
            double outer = 0;
            ismParametricSection.GetSolidCircleDimensions(out outer);
            Logger.Debug("Parametric Section...... ISM - outer: " + outer);
            string diameterConv = FromIsmDoubleToTsString(outer);
            Logger.Debug("Parametric Section...... TS - diameter: " + diameterConv);
            profileName = prefix + diameterConv;
            Logger.Debug("Parametric Section...... TS - profileName:" + profileName);
            return profileName;
        }
    }
}
