using Tekla.Structures.Model;

namespace PlateBeamConverter
{
    /// <summary>
    /// Static helpers reading report properties of parts
    /// </summary>
    public static class GetValuesFromReports
    {
        /// <summary>
        /// Get beam height
        /// </summary>
        /// <param name="beam"></param>
        /// <returns>Beam height</returns>
        public static double GetBeamHeight(Part beam)
        {
            // Each getter starts from a default, and that default is returned when the part gives
            // no value for the property, because the bool result of GetReportProperty is ignored.
            // A real 0 and a missing value look the same.
            double beamHeight = 0;
            // The type of the ref variable picks the double, int or string overload. The property
            // name must match exactly, or the default comes back. A null part throws
            // NullReferenceException.
            beam.GetReportProperty("PROFILE.HEIGHT", ref beamHeight);
            return beamHeight;
        }

        /// <summary>
        /// Get beam height1
        /// </summary>
        /// <param name="beam"></param>
        /// <returns></returns>
        public static double GetBeamHeight1(Part beam)
        {
            double beamHeight1 = 0;
            beam.GetReportProperty("PROFILE.HEIGHT_1", ref beamHeight1);
            return beamHeight1;
        }

        /// <summary>
        /// Get beam cantilever(overhang)
        /// </summary>
        /// <param name="beam"></param>
        /// <returns></returns>
        public static double GetBeamCantilever(Part beam)
        {
            double CantileverOrOverhang = 0;
            beam.GetReportProperty("PROFILE.CANTILEVER", ref CantileverOrOverhang);
            return CantileverOrOverhang;
        }

        /// <summary>
        /// Levels of the bottom of column of the beam
        /// </summary>
        /// <param name="beam"></param>
        /// <returns></returns>
        public static double GetColumnLevelsBottom(Part beam)
        {
            double Bottomcolumn = 0;
            // START_Z is the Z of the part's start point, so this is the bottom level only when
            // the column was modelled from bottom to top.
            beam.GetReportProperty("START_Z", ref Bottomcolumn);
            return Bottomcolumn;
        }

        /// <summary>
        /// Levels of Top of colum of the beam
        /// </summary>
        /// <param name="beam"></param>
        /// <returns></returns>
        public static double GetColumnLevelsTop(Part beam)
        {
            double Topcolumn = 0;
            // END_Z is the end point's Z. A column modelled downwards gives a value lower than
            // GetColumnLevelsBottom.
            beam.GetReportProperty("END_Z", ref Topcolumn);
            return Topcolumn;
        }

        /// <summary>
        /// Get Beam Hieght2
        /// </summary>
        /// <param name="beam"></param>
        /// <returns></returns>
        public static double GetBeamHeight2(Part beam)
        {
            double beamHeight2 = 0;
            beam.GetReportProperty("PROFILE.HEIGHT_2", ref beamHeight2);
            return beamHeight2;
        }

        /// <summary>
        /// Get Beam Height3
        /// </summary>
        /// <param name="beam"></param>
        /// <returns></returns>
        public static double GetBeamHeight3(Part beam)
        {
            double beamHeight3 = 0;
            beam.GetReportProperty("PROFILE.HEIGHT_3", ref beamHeight3);
            return beamHeight3;
        }

        /// <summary>
        /// Get Beam Height4
        /// </summary>
        /// <param name="beam"></param>
        /// <returns></returns>
        public static double GetBeamHeight4(Part beam)
        {
            double beamHeight4 = 0;
            beam.GetReportProperty("PROFILE.HEIGHT_4", ref beamHeight4);
            return beamHeight4;
        }

        /// <summary>
        /// Get Beam width
        /// </summary>
        /// <param name="beam"></param>
        /// <returns></returns>
        public static double GetBeamWidth(Part beam)
        {
            double BeamWidth = 0;
            beam.GetReportProperty("PROFILE.WIDTH", ref BeamWidth);
            return BeamWidth;
        }

        /// <summary>
        /// Thickness of the Web
        /// </summary>
        /// <param name="beam"></param>
        /// <returns></returns>
        public static double GetWebThickness(Part beam)
        {
            double webThickness = 0;
            beam.GetReportProperty("PROFILE.WEB_THICKNESS", ref webThickness);
            return webThickness;
        }

        /// <summary>
        /// Thickness of the flange
        /// </summary>
        /// <param name="beam"></param>
        /// <returns></returns>
        public static double GetFlangeThickness(Part beam)
        {
            double flangeThickness = 0;
            beam.GetReportProperty("PROFILE.FLANGE_THICKNESS", ref flangeThickness);
            return flangeThickness;
        }

        /// <summary>
        /// Thickness of the Flange Plate
        /// </summary>
        /// <param name="beam"></param>
        /// <returns></returns>
        public static double GetFlangePlateThickness(Part beam)
        {
            double flangeplate = 0;
            // Reads PLATE_THICKNESS, a different property from FLANGE_THICKNESS.
            beam.GetReportProperty("PROFILE.PLATE_THICKNESS", ref flangeplate);
            return flangeplate;
        }

        /// <summary>
        /// Thickness of the flange1
        /// </summary>
        /// <param name="beam"></param>
        /// <returns></returns>
        public static double GetFlangeThickness1(Part beam)
        {
            double flangeThickness1 = 0;
            beam.GetReportProperty("PROFILE.FLANGE_THICKNESS_1", ref flangeThickness1);
            return flangeThickness1;
        }

        /// <summary>
        /// Thickness of the flange2
        /// </summary>
        /// <param name="beam"></param>
        /// <returns></returns>
        public static double GetFlangeThickness2(Part beam)
        {
            double FlangeThickness2 = 0;
            beam.GetReportProperty("PROFILE.FLANGE_THICKNESS_2", ref FlangeThickness2);
            return FlangeThickness2;
        }

        /// <summary>
        ///  Width of the flange1
        /// </summary>
        /// <param name="beam"></param>
        /// <returns></returns>
        public static double GetFlangeWidth1(Part beam)
        {
            double FlangeWidth1 = 0;
            beam.GetReportProperty("PROFILE.FLANGE_WIDTH_1", ref FlangeWidth1);
            return FlangeWidth1;
        }

        /// <summary>
        /// Width of the flange2
        /// </summary>
        /// <param name="beam"></param>
        /// <returns></returns>
        public static double GetFlangeWidth2(Part beam)
        {
            double FlangeWidth2 = 0;
            beam.GetReportProperty("PROFILE.FLANGE_WIDTH_2", ref FlangeWidth2);
            return FlangeWidth2;
        }

        /// <summary>
        /// Reporting out the beam prefix
        /// </summary>
        /// <param name="beam"></param>
        /// <returns></returns>
        public static string GetBeamPrefix(Part beam)
        {
            // String getters start from string.Empty, which is what comes back when the property
            // cannot be read.
            string beamprefix = string.Empty;
            beam.GetReportProperty("PART_PREFIX", ref beamprefix);
            return beamprefix;
        }

        /// <summary>
        /// Reporting out the beam prefix number
        /// </summary>
        /// <param name="beam"></param>
        /// <returns></returns>
        public static int GetBeamPrefixNo(Part beam)
        {
            int beamPrefixNo = 0;
            // Requested through the int overload, so the result is a whole number, and 0 when
            // unavailable.
            beam.GetReportProperty("PART_START_NUMBER", ref beamPrefixNo);
            return beamPrefixNo;
        }

        /// <summary>
        /// Reporting out the beam assembly prefix
        /// </summary>
        /// <param name="beam"></param>
        /// <returns></returns>
        public static string GetBeamAssambly(Part beam)
        {
            string beamassembly = string.Empty;
            // Gives only the assembly prefix; GetAssemblyMark reads the full assembly mark.
            beam.GetReportProperty("ASSEMBLY_PREFIX", ref beamassembly);
            return beamassembly;
        }

        /// <summary>
        ///  Reporting out the beam assembly prefix number
        /// </summary>
        /// <param name="beam"></param>
        /// <returns></returns>
        public static int GetBeamAssamblyNo(Part beam)
        {
            int beamAssamblyNo = 0;
            beam.GetReportProperty("ASSEMBLY_START_NUMBER", ref beamAssamblyNo);
            return beamAssamblyNo;
        }

        /// <summary>
        /// Get Part Mark
        /// </summary>
        /// <param name="part"></param>
        /// <returns>Part Mark</returns>
        public static string GetPartMark(Part part)
        {
            string partMark = string.Empty;
            // PART_POS is read from the part itself. GetAssemblyMark goes through the ASSEMBLY.
            // prefix to read the mark of the assembly that contains the part.
            part.GetReportProperty("PART_POS", ref partMark);
            return partMark;
        }

        /// <summary>
        /// Get Assembly Mark
        /// </summary>
        /// <param name="part"></param>
        /// <returns>Assembly Mark</returns>
        public static string GetAssemblyMark(Part part)
        {
            string partMark = string.Empty;
            part.GetReportProperty("ASSEMBLY.ASSEMBLY_POS", ref partMark);
            return partMark;
        }

    }
}
