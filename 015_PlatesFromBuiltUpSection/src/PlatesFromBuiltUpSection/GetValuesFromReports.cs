/*
 * Reads numeric and text report properties from a Tekla part, with one static method per property
 * name. Each method presets a local to 0.0, 0 or an empty string and passes it by ref to
 * Part.GetReportProperty under a fixed property name. It then returns that local without checking
 * whether the call succeeded. So whenever the call leaves the local unchanged, the caller gets the
 * preset and cannot tell it from a real zero or blank value. The methods share no state and can be
 * called in any order.
 */
using Tekla.Structures.Model;

namespace PlatesFromBuiltUpSection
{
    /// <summary>
    /// Holds no fields and only static members, so callers use it without creating an instance.
    /// </summary>
    public class GetValuesFromReports
    {

        /// <summary>
        /// Reads PROFILE.HEIGHT; the PROFILE. prefix names an attribute of the part's profile
        /// rather than of the part itself.
        /// </summary>
        public static double GetBeamHeight(Part beam)
        {
            double beamHeight = 0.0;
            beam.GetReportProperty("PROFILE.HEIGHT", ref beamHeight);
            return beamHeight;
        }

        /// <summary>
        /// Reads PROFILE.HEIGHT_1; like the other numbered height and flange variants below, it
        /// returns 0.0 when the call does not write the local.
        /// </summary>
        public static double GetBeamHeight1(Part beam)
        {
            double beamHeight1 = 0.0;
            beam.GetReportProperty("PROFILE.HEIGHT_1", ref beamHeight1);
            return beamHeight1;
        }

        public static double GetBeamCantilever(Part beam)
        {
            double beamCantilever = 0.0;
            beam.GetReportProperty("PROFILE.CANTILEVER", ref beamCantilever);
            return beamCantilever;
        }

        /// <summary>
        /// Reads START_Z, the z coordinate of the part's start point; any Part may be passed, not
        /// only a beam.
        /// </summary>
        public static double GetColumnLevelsBottom(Part beam)
        {
            double BotRoomLevel = 0.0;
            beam.GetReportProperty("START_Z", ref BotRoomLevel);
            return BotRoomLevel;
        }

        /// <summary>
        /// Pairs with GetColumnLevelsBottom: for a column modelled from z 0 up to z 3000, bottom
        /// gives 0 and this gives 3000, but a part modelled top to bottom swaps the two.
        /// </summary>
        public static double GetColumnLevelsTop(Part beam)
        {
            double TopRoomLevel = 0.0;
            beam.GetReportProperty("END_Z", ref TopRoomLevel);
            return TopRoomLevel;
        }

        public static double GetBeamHeight2(Part beam)
        {
            double beamHeight2 = 0.0;
            beam.GetReportProperty("PROFILE.HEIGHT_2", ref beamHeight2);
            return beamHeight2;
        }
      
        public static double GetBeamHeight3(Part beam)
        {
            double beamHeight3 = 0.0;
            beam.GetReportProperty("PROFILE.HEIGHT_3", ref beamHeight3);
            return beamHeight3;
        }

        public static double GetBeamHeight4(Part beam)
        {
            double beamHeight4 = 0.0;
            beam.GetReportProperty("PROFILE.HEIGHT_4", ref beamHeight4);
            return beamHeight4;
        }

        public static double GetBeamWidth(Part beam)
        {
            double beamWidth = 0.0;
            beam.GetReportProperty("PROFILE.WIDTH", ref beamWidth);
            return beamWidth;
        }

        public static double GetWebThickness(Part beam)
        {
            double beamWebThickness = 0.0;
            beam.GetReportProperty("PROFILE.WEB_THICKNESS", ref beamWebThickness);
            return beamWebThickness;
        }

        public static double GetFlangeThickness(Part beam)
        {
            double beamFlangeThickness = 0.0;
            beam.GetReportProperty("PROFILE.FLANGE_THICKNESS", ref beamFlangeThickness);
            return beamFlangeThickness;
        }

        /// <summary>
        /// Reads PROFILE.PLATE_THICKNESS, whatever the method name says about flanges.
        /// </summary>
        public static double GetFlangePlateThickness(Part beam)
        {
            double beamFlangePlateThickness = 0.0;
            beam.GetReportProperty("PROFILE.PLATE_THICKNESS", ref beamFlangePlateThickness);
            return beamFlangePlateThickness;
        }

        public static double GetFlangeThickness1(Part beam)
        {
            double flangeThickness1 = 0.0;
            beam.GetReportProperty("PROFILE.FLANGE_THICKNESS_1", ref flangeThickness1);
            return flangeThickness1;
        }

        public static double GetFlangeThickness2(Part beam)
        {
            double flangeThickness2 = 0.0;
            beam.GetReportProperty("PROFILE.FLANGE_THICKNESS_2", ref flangeThickness2);
            return flangeThickness2;
        }

        public static double GetFlangeWidth1(Part beam)
        {
            double flangeWidth1 = 0.0;
            beam.GetReportProperty("PROFILE.FLANGE_WIDTH_1", ref flangeWidth1);
            return flangeWidth1;
        }

        public static double GetFlangeWidth2(Part beam)
        {
            double flangeWidth2 = 0.0;
            beam.GetReportProperty("PROFILE.FLANGE_WIDTH_2", ref flangeWidth2);
            return flangeWidth2;
        }

        /// <summary>
        /// The string local selects the string overload of GetReportProperty, and an empty string
        /// comes back when nothing is written.
        /// </summary>
        public static string GetBeamPrefix(Part beam)
        {
            string beamPrefix = "";
            beam.GetReportProperty("PART_PREFIX", ref beamPrefix);
            return beamPrefix;
        }

        /// <summary>
        /// The int local selects the int overload, so PART_START_NUMBER is read as a whole number
        /// with 0 as the fallback.
        /// </summary>
        public static int GetBeamPrefixNo(Part beam)
        {
            int beamPrefixNo = 0;
            beam.GetReportProperty("PART_START_NUMBER", ref beamPrefixNo);
            return beamPrefixNo;
        }

        public static string GetBeamAssembly(Part beam)
        {
            string beamAssemblyPrefix = "";
            beam.GetReportProperty("ASSEMBLY_PREFIX", ref beamAssemblyPrefix);
            return beamAssemblyPrefix;
        }

        public static int GetBeamAssemblyNo(Part beam)
        {
            int beamAssemblyPrefixNo = 0;
            beam.GetReportProperty("ASSEMBLY_START_NUMBER", ref beamAssemblyPrefixNo);
            return beamAssemblyPrefixNo;
        }

        public static string GetPartMark(Part part)
        {
            string partMark = "";
            part.GetReportProperty("PART_POS", ref partMark);
            return partMark;
        }

        /// <summary>
        /// ASSEMBLY.ASSEMBLY_POS reaches the assembly's position through the part, so the caller
        /// needs no Assembly object.
        /// </summary>
        public static string GetAssemblyMark(Part part)
        {
            string assemblyMark = "";
            part.GetReportProperty("ASSEMBLY.ASSEMBLY_POS", ref assemblyMark);
            return assemblyMark;
        }
    }
}
