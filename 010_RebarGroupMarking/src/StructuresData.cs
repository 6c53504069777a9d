/*
 * Holds the raw values of the plugin dialog, with one public field per dialog attribute, grouped
 * into geometry, three mark tabs, line settings and two rebar symbol sets. The Tekla plugin
 * framework fills each field by matching the string in its StructuresField attribute, so that
 * string, not the field name, ties a field to the dialog. StructuresDataPlugin reads each field
 * once in its constructor. It turns the integer codes into enums or flags and replaces values that
 * the parent plugin reports as default.
 */
using System;
using Tekla.Structures.Plugins;

namespace RebarGroupMarking
{
    /// <summary>
    /// Plain data holder with no logic. The integer fields carry dialog choice codes. The string
    /// fields have no initializer, so they are null unless the framework sets them.
    /// </summary>
    public class StructuresData
    {
        // Geometry Tab Page Properties
        [Tekla.Structures.Plugins.StructuresField("MarkMainType")]
        public Int32 MarkMainType = 0;

        /// <summary>
        /// Codes 1 to 4 select a sub-type in StructuresDataPlugin; 0 and any other number fall back
        /// to DefaultLine.
        /// </summary>
        [Tekla.Structures.Plugins.StructuresField("MarkSubType")]
        public Int32 MarkSubType = 0;

        /// <summary>
        /// 1 means DefinedByNumber and 2 means DefinedByAngle; anything else, including the initial
        /// 0, gives NormalEnding.
        /// </summary>
        [Tekla.Structures.Plugins.StructuresField("MarkEndingType")]
        public Int32 MarkEndingType = 0;

        /// <summary>
        /// The twelve Double geometry values are copied unchanged and are reset to 0 only when the
        /// parent plugin reports them as default. The attribute names differ in case from the field
        /// names, e.g. d1Property feeds PropertyD1.
        /// </summary>
        [Tekla.Structures.Plugins.StructuresField("A1Property")]
        public Double PropertyA1 = 0;

        [Tekla.Structures.Plugins.StructuresField("A2Property")]
        public Double PropertyA2 = 0;

        [Tekla.Structures.Plugins.StructuresField("BProperty")]
        public Double PropertyB = 0;

        [Tekla.Structures.Plugins.StructuresField("d1Property")]
        public Double PropertyD1 = 0;

        [Tekla.Structures.Plugins.StructuresField("d2Property")]
        public Double PropertyD2 = 0;

        [Tekla.Structures.Plugins.StructuresField("hProperty")]
        public Double PropertyH = 0;

        [Tekla.Structures.Plugins.StructuresField("vProperty")]
        public Double PropertyV = 0;

        [Tekla.Structures.Plugins.StructuresField("eProperty")]
        public Double PropertyE = 0;

        [Tekla.Structures.Plugins.StructuresField("b1Property")]
        public Double PropertyB1 = 0;

        [Tekla.Structures.Plugins.StructuresField("b2Property")]
        public Double PropertyB2 = 0;

        [Tekla.Structures.Plugins.StructuresField("aProperty")]
        public Double PropertyA = 0;

        [Tekla.Structures.Plugins.StructuresField("cProperty")]
        public Double PropertyC = 0;

        /// <summary>
        /// 1 maps to Right and 2 to Left; any other value maps to Auto.
        /// </summary>
        [Tekla.Structures.Plugins.StructuresField("markDirection")]
        public Int32 MarkDirection = 0;

        /// <summary>
        /// 1, 2 and 3 map to the left, right and middle positions at P2; any other value, including
        /// the initial 0, means Automatically.
        /// </summary>
        [Tekla.Structures.Plugins.StructuresField("marksPosition")]
        public Int32 MarksPosition = 0;

        // Marks1 Tab Page Properties
        [Tekla.Structures.Plugins.StructuresField("textMark1")]
        public String TextMark1;

        /// <summary>
        /// Bound to textMark1Rebar rather than a name matching the field; the plugin substitutes
        /// "standard" when the value is reported as default.
        /// </summary>
        [Tekla.Structures.Plugins.StructuresField("textMark1Rebar")]
        public String TextExtraMark1;

        /// <summary>
        /// Inverted flag: StructuresDataPlugin enables mark 1 for every value except 1, so the
        /// initial 0 means the mark is created. Marks 2 and 3 follow the same rule.
        /// </summary>
        [Tekla.Structures.Plugins.StructuresField("createMark1")]
        public Int32 CreateMark1 = 0;

        /// <summary>
        /// Bound to rebarPosMark1 and passed on as a plain integer without any enum mapping.
        /// </summary>
        [Tekla.Structures.Plugins.StructuresField("rebarPosMark1")]
        public Int32 CreateExtraMark1 = 0;

        [Tekla.Structures.Plugins.StructuresField("mark1Items")]
        public String Mark1Items1;

        [Tekla.Structures.Plugins.StructuresField("mark1Items2")]
        public String Mark1Items2;

        [Tekla.Structures.Plugins.StructuresField("exMark1Items1")]
        public String ExtraMark1Items1;

        [Tekla.Structures.Plugins.StructuresField("exMark1Items2")]
        public String ExtraMark1Items2;

        // Marks2 Tab Page Properties
        [Tekla.Structures.Plugins.StructuresField("textMark2")]
        public String TextMark2;

        [Tekla.Structures.Plugins.StructuresField("textMark2Rebar")]
        public String TextExtraMark2;

        [Tekla.Structures.Plugins.StructuresField("createMark2")]
        public Int32 CreateMark2 = 0;

        [Tekla.Structures.Plugins.StructuresField("rebarPosMark2")]
        public Int32 CreateExtraMark2 = 0;

        [Tekla.Structures.Plugins.StructuresField("mark2Items")]
        public String Mark2Items1;

        [Tekla.Structures.Plugins.StructuresField("mark2Items2")]
        public String Mark2Items2;

        [Tekla.Structures.Plugins.StructuresField("exMark2Items1")]
        public String ExtraMark2Items1;

        [Tekla.Structures.Plugins.StructuresField("exMark2Items2")]
        public String ExtraMark2Items2;

        // Marks3 Tab Page Properties
        [Tekla.Structures.Plugins.StructuresField("textMark3")]
        public String TextMark3;

        [Tekla.Structures.Plugins.StructuresField("textMark3Rebar")]
        public String TextExtraMark3;

        [Tekla.Structures.Plugins.StructuresField("createMark3")]
        public Int32 CreateMark3 = 0;

        [Tekla.Structures.Plugins.StructuresField("rebarPosMark3")]
        public Int32 CreateExtraMark3 = 0;

        [Tekla.Structures.Plugins.StructuresField("mark3Items")]
        public String Mark3Items1;

        [Tekla.Structures.Plugins.StructuresField("mark3Items2")]
        public String Mark3Items2;

        [Tekla.Structures.Plugins.StructuresField("exMark3Items1")]
        public String ExtraMark3Items1;

        [Tekla.Structures.Plugins.StructuresField("exMark3Items2")]
        public String ExtraMark3Items2;

        /// <summary>
        /// Mark3Dist and RowDistance have no initializer; when they are reported as default, the
        /// plugin uses 0 and 1.5 respectively.
        /// </summary>
        [Tekla.Structures.Plugins.StructuresField("mark3Dist")]
        public Double Mark3Dist;

        [Tekla.Structures.Plugins.StructuresField("rowDistance")]
        public Double RowDistance;

        /// <summary>
        /// lineType and lineColor become the distribution line settings, while lineType2 and
        /// lineColor2 become the leader line settings.
        /// </summary>
        [Tekla.Structures.Plugins.StructuresField("lineType")]
        public Int32 LineType = 0;

        [Tekla.Structures.Plugins.StructuresField("lineColor")]
        public Int32 LineColor = 0;

        [Tekla.Structures.Plugins.StructuresField("lineType2")]
        public Int32 LineType2 = 0;

        [Tekla.Structures.Plugins.StructuresField("lineColor2")]
        public Int32 LineColor2 = 0;

        /// <summary>
        /// Codes 1 to 4 select the four P1/P2 line variants; any other value keeps the main line
        /// only.
        /// </summary>
        [Tekla.Structures.Plugins.StructuresField("MarkPointsType")]
        public Int32 MarkPointsType = 0;

        [Tekla.Structures.Plugins.StructuresField("aPropertyLS")]
        public Double PropertyALS = 0;

        // Rebars Tab Page Properties
        [Tekla.Structures.Plugins.StructuresField("symbolFile")]
        public String SymbolFile;

        [Tekla.Structures.Plugins.StructuresField("pointSymbol")]
        public Int32 PointSymbol = 0;

        [Tekla.Structures.Plugins.StructuresField("symbolColor")]
        public Int32 SymbolColor = 0;

        [Tekla.Structures.Plugins.StructuresField("symbolHeight")]
        public Double SymbolHeight;

        [Tekla.Structures.Plugins.StructuresField("lineLengthBig")]
        public Double LineLengthBig;

        [Tekla.Structures.Plugins.StructuresField("lineLengthSmall")]
        public Double LineLengthSmall;

        /// <summary>
        /// Codes 1 to 8 map to a SmallLineOption for visualised rebars, and any other value gives
        /// NoLineNoSymbol. imageListBox62 is mapped the same way for the not-visualised set.
        /// </summary>
        [Tekla.Structures.Plugins.StructuresField("imageListBox61")]
        public Int32 ImageListBox61 = 0;

        [Tekla.Structures.Plugins.StructuresField("smallLineColor")]
        public Int32 SmallLineColor = 0;

        [Tekla.Structures.Plugins.StructuresField("smallLineType")]
        public Int32 SmallLineType = 0;

        /// <summary>
        /// The fields ending in 2 form the symbol set for not-visualised rebars and mirror the
        /// fields above for visualised ones.
        /// </summary>
        [Tekla.Structures.Plugins.StructuresField("symbolFile2")]
        public String SymbolFile2;

        [Tekla.Structures.Plugins.StructuresField("pointSymbol2")]
        public Int32 PointSymbol2 = 0;

        [Tekla.Structures.Plugins.StructuresField("symbolColor2")]
        public Int32 SymbolColor2 = 0;

        [Tekla.Structures.Plugins.StructuresField("symbolHeight2")]
        public Double SymbolHeight2;

        [Tekla.Structures.Plugins.StructuresField("lineLengthBig2")]
        public Double LineLengthBig2;

        [Tekla.Structures.Plugins.StructuresField("lineLengthSmall2")]
        public Double LineLengthSmall2;

        [Tekla.Structures.Plugins.StructuresField("imageListBox62")]
        public Int32 ImageListBox62 = 0;

        [Tekla.Structures.Plugins.StructuresField("smallLineColor2")]
        public Int32 SmallLineColor2 = 0;

        [Tekla.Structures.Plugins.StructuresField("smallLineType2")]
        public Int32 SmallLineType2 = 0;

        /// <summary>
        /// Passed through as an integer; it is reset to 0 only in the not-visualised rebar check.
        /// </summary>
        [Tekla.Structures.Plugins.StructuresField("firstAndLast")]
        public Int32 FirstAndLast = 0;        
    }
}
