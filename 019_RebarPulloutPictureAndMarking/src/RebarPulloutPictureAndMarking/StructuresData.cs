/*
 * Carries the raw plugin attribute values for a rebar pull-out picture, two marks and segment
 * dimensions. Each public field is bound by StructuresField to the attribute name in its string.
 * Nothing here checks the values. StructuresDataPlugin reads them once in its constructor, turns
 * the int codes into colors, line types, directions and flags, and replaces default or
 * out-of-range entries.
 */
using Tekla.Structures.Plugins;

namespace RebarPulloutPictureAndMarking
{
    /// <summary>
    /// A plain container that the Tekla plugin framework fills by attribute name, so changing a
    /// StructuresField string detaches the field from its stored value.
    /// </summary>
    public class StructuresData
    {
        #region Fields
        /// <summary>
        /// Each of the three direction codes becomes DirectionTypes.Bottom when it is 1, and Top
        /// for any other value, 0 included.
        /// </summary>
        [StructuresField("directionBottom")]
        public int DirectionBottom;
        [StructuresField("directionMiddle")]
        public int DirectionMiddle;
        [StructuresField("directionTop")]
        public int DirectionTop;
        /// <summary>
        /// Codes 1 to 7 select a drawing color in StructuresDataPlugin, and every other value, 0
        /// included, gives black.
        /// </summary>
        [StructuresField("LineColor")]
        public int LineColor;
        /// <summary>
        /// Codes 1 to 7 select a line type, and any other value falls back to a solid line.
        /// </summary>
        [StructuresField("LineType")]
        public int LineType;
        [StructuresField("LocationType")]
        public int LocationType;
        [StructuresField("Representation")]
        public int Representation;
        /// <summary>
        /// Read inverted: 1 makes UseSameLineAsPattern false, and every other value makes it true.
        /// </summary>
        [StructuresField("SameLineAsPat")]
        public int SameLineAsPat;
        [StructuresField("ShapeType")]
        public int ShapeType;
        [StructuresField("thicknessBottom")]
        public double ThicknessBottom;
        [StructuresField("thicknessTop")]
        public double ThicknessTop;
        [StructuresField("a1Mark1")]
        public double A1Mark1;
        [StructuresField("a2Mark1")]
        public double A2Mark1;
        [StructuresField("aMainTypeMark1")]
        public int AMainTypeMark1;
        [StructuresField("bMainTypeMark1")]
        public int BMainTypeMark1;
        [StructuresField("bMark1")]
        public double BMark1;
        /// <summary>
        /// As with createMark2 and SegCreate, the value 1 turns this part off and any other value
        /// turns it on.
        /// </summary>
        [StructuresField("createMark1")]
        public int CreateMark1;
        [StructuresField("mark1Items")]
        public string Mark1Items;
        [StructuresField("offsetMark1Type")]
        public int OffsetMark1Type;
        [StructuresField("PositionMark1")]
        public int PositionMark1;
        [StructuresField("rebarPosMark1")]
        public int RebarPosMark1;
        [StructuresField("textMark1")]
        public string TextMark1;
        [StructuresField("textMark1Rebar")]
        public string TextMark1Rebar;
        [StructuresField("a1Mark2")]
        public double A1Mark2;
        [StructuresField("a2Mark2")]        
        public double A2Mark2;
        [StructuresField("aMainTypeMark2")]
        public int AMainTypeMark2;
        [StructuresField("bMainTypeMark2")]
        public int BMainTypeMark2;
        [StructuresField("bMark2")]
        public double BMark2;
        [StructuresField("createMark2")]
        public int CreateMark2;
        [StructuresField("mark2Items")]
        public string Mark2Items;
        [StructuresField("offsetMark2Type")]
        public int OffsetMark2Type;
        [StructuresField("PositionMark2")]
        public int PositionMark2;
        [StructuresField("rebarPosMark2")]
        public int RebarPosMark2;
        [StructuresField("textMark2")]
        public string TextMark2;
        [StructuresField("textMark2Rebar")]
        public string TextMark2Rebar;
        [StructuresField("SegCreate")]
        public int SegCreate;
        [StructuresField("SegCreateType")]
        public int SegCreateType;
        [StructuresField("SegFormat")]
        public int SegFormat;
        [StructuresField("SegLengthsType")]
        public int SegLengthsType;
        [StructuresField("SegLocation")]
        public int SegLocation;
        [StructuresField("SegOffset1")]
        public double SegOffset1;
        [StructuresField("SegOffset2")]
        public double SegOffset2;
        [StructuresField("SegOffsetType")]
        public int SegOffsetType;
        [StructuresField("SegPrecision")]
        public int SegPrecision;
        [StructuresField("SegTextProp")]
        public string SegTextProp;
        [StructuresField("SegUnits")]
        public int SegUnits;
        #endregion
    }
}
