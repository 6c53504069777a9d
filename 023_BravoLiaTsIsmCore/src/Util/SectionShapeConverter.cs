/*
 * Converts SectionShapesEnum values to and from their uppercase names. The two switches mirror
 * each other, so every named shape round-trips. UNKNOWN becomes the empty string, and the empty
 * string maps back to UNKNOWN.
 */
namespace BravoLia.TsIsmCore.Util
{
    public static class SectionShapeConverter
    {
        public static string FromSectionShape( SectionShapesEnum shapeEnum )
        {
            switch ( shapeEnum )
            {
                case SectionShapesEnum.C:
                    return "C";
                case SectionShapesEnum.HOLLOWED_RECT:
                    return "HOLLOWED_RECT";
                case SectionShapesEnum.HOLLOWED_ROUND:
                    return "HOLLOWED_ROUND";
                case SectionShapesEnum.I:
                    return "I";
                case SectionShapesEnum.L:
                    return "L";
                case SectionShapesEnum.SOLID_RECT:
                    return "SOLID_RECT";
                case SectionShapesEnum.SOLID_ROUND:
                    return "SOLID_ROUND";
                case SectionShapesEnum.T:
                    return "T";
                case SectionShapesEnum.U:
                    return "U";
                // UNKNOWN, and any value with no case (such as an integer cast to the enum), give
                // the empty string.
                case SectionShapesEnum.UNKNOWN:
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// A new shape must be added to both switches, or it will convert one way only.
        /// </summary>
        public static SectionShapesEnum ToSectionShapeEnum( string shapeString )
        {
            // Matching is exact and case-sensitive, so "c" or "I " yields UNKNOWN. A null string
            // falls to default as well.
            switch ( shapeString )
            {
                case "C":
                    return SectionShapesEnum.C;
                case "HOLLOWED_RECT":
                    return SectionShapesEnum.HOLLOWED_RECT;
                case "HOLLOWED_ROUND":
                    return SectionShapesEnum.HOLLOWED_ROUND;
                case "I":
                    return SectionShapesEnum.I;
                case "L":
                    return SectionShapesEnum.L;
                case "SOLID_RECT":
                    return SectionShapesEnum.SOLID_RECT;
                case "SOLID_ROUND":
                    return SectionShapesEnum.SOLID_ROUND;
                case "T":
                    return SectionShapesEnum.T;
                case "U":
                    return SectionShapesEnum.U;
                default:
                    return SectionShapesEnum.UNKNOWN;
            }
        }
    }
}
