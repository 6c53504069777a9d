/*
 * Carries the plugin's saved settings. StructuresField binds each public field to the attribute
 * name in its string, and that string, not the field name, is the key a value is stored and read
 * under. Many settings come in four parallel sets suffixed C, G, R and R_nv. Each set has a
 * colour, line type, over and under distance, symbol file index, symbol index and symbol height.
 * Two mirrored extra-mark sets are prefixed em_b and em_f.
 */
using Tekla.Structures.Plugins;

namespace RebarGroupDimension
{
    public class StructureData
    {
        [StructuresField("annotation_type")]
        public int AnnotationType;

        [StructuresField("cb1")]
        public int CB1;

        [StructuresField("cb1_nv")]
        public int CB1nv;

        [StructuresField("cb2")]
        public int CB2;

        [StructuresField("cb3")]
        public int CB3;

        [StructuresField("cb4")]
        public int CB4;

        [StructuresField("cc_text")]
        public string CenterToCenterSeparator;

        /// <summary>
        /// DeltaTolerance has a companion integer DeltaToleranceType, just as LineSpacing has
        /// LineSpacingType.
        /// </summary>
        [StructuresField("delta_tolerance")]
        public double DeltaTolerance;

        [StructuresField("delta_toler_type")]
        public int DeltaToleranceType;

        [StructuresField("dimline_colour_C")]
        public int DimLineColourC;

        [StructuresField("dimline_colour_G")]
        public int DimLineColourG;

        [StructuresField("dimline_colour_R")]
        public int DimLineColourR;

        /// <summary>
        /// Keys of the R_nv set are shortened unevenly (dimline_col_R_nv, over_dist_R_nv,
        /// sym_height_R_nv, symbol_sym_R_nv beside symbol_file_R_nv and under_dist_R_nv), so copy
        /// the exact string when adding or renaming, because the field is matched only by that
        /// string.
        /// </summary>
        [StructuresField("dimline_col_R_nv")]
        public int DimLineColourRNotVisualized;

        [StructuresField("dimline_size_t")]
        public int DimlineGroupSizeType;

        /// <summary>
        /// The key dim_line_props binds the field DimLinePorperties, spelled as shown; code that
        /// reads it must use that spelling.
        /// </summary>
        [StructuresField("dim_line_props")]
        public string DimLinePorperties;

        [StructuresField("reb_line_group_val")]
        public int DrawRebarLineInGroupsType;

        [StructuresField("em_b_active")]
        public int ExtraMarkBehindActive;

        [StructuresField("em_b_Items")]
        public string ExtraMarkBehindItemsCollection;

        [StructuresField("em_b_markType")]
        public int ExtraMarkBehindMarkType;

        [StructuresField("em_b_place_pos")]
        public int ExtraMarkBehindPlacingType;

        [StructuresField("em_b_pos_props")]
        public string ExtraMarkBehindPosNrProperties;

        [StructuresField("em_b_textprops")]
        public string ExtraMarkBehindTextProperties;

        /// <summary>
        /// The four distance parameters A, B, C1 and C2 have no em_b or em_f prefix, so a single
        /// value of each serves both extra-mark sets.
        /// </summary>
        [StructuresField("em_parameterA")]
        public double ExtraMarkDistanceParameterA;

        [StructuresField("em_parameterB")]
        public double ExtraMarkDistanceParameterB;

        [StructuresField("em_parameterC1")]
        public double ExtraMarkDistanceParameterC1;

        [StructuresField("em_parameterC2")]
        public double ExtraMarkDistanceParameterC2;

        [StructuresField("em_f_active")]
        public int ExtraMarkInFrontActive;

        [StructuresField("em_f_Items")]
        public string ExtraMarkInFrontItemsCollection;

        [StructuresField("em_f_markType")]
        public int ExtraMarkInFrontMarkType;

        [StructuresField("em_f_place_pos")]
        public int ExtraMarkInFrontPlacingType;

        [StructuresField("em_f_pos_props")]
        public string ExtraMarkInFrontPosNrProperties;

        [StructuresField("em_f_textprops")]
        public string ExtraMarkInFrontTextProperties;

        /// <summary>
        /// Field names differ from their keys here and below: first_spacing is
        /// FirstSpacingAboveDimline, dim_spacing_val is LineSpacing and next_spacing is
        /// TextSpacing.
        /// </summary>
        [StructuresField("first_spacing")]
        public double FirstSpacingAboveDimline;

        [StructuresField("first_spacing_bel")]
        public double FirstSpacingBelowDimline;

        [StructuresField("group_nr")]
        public string GroupNumber;

        [StructuresField("irr_spaces")]
        public int IrregularSpacesAsSeparateGroups;

        [StructuresField("dim_spacing_val")]
        public double LineSpacing;

        [StructuresField("dim_spacing_type")]
        public int LineSpacingType;

        [StructuresField("line_type_C")]
        public int LineTypeC;

        [StructuresField("line_type_G")]
        public int LineTypeG;

        [StructuresField("line_type_R")]
        public int LineTypeR;

        [StructuresField("line_type_R_nv")]
        public int LineTypeRNotVisulized;

        [StructuresField("markItems")]
        public string MarkItemsCollection;

        /// <summary>
        /// Key numbering is shifted against field numbering: markItems1 feeds MarkItemsCollection0
        /// and markItems2 feeds MarkItemsCollection1, while mark2Items feeds
        /// NumberMarkItemsCollection.
        /// </summary>
        [StructuresField("markItems1")]
        public string MarkItemsCollection0;

        [StructuresField("markItems2")]
        public string MarkItemsCollection1;

        /// <summary>
        /// The keys dirrection_normal and dirrection_rad keep that spelling; correcting it in the
        /// string would stop them matching values stored under the existing key.
        /// </summary>
        [StructuresField("dirrection_normal")]
        public int NormalDirectionType;

        /// <summary>
        /// The angle is kept as text, so any numeric use has to parse it first.
        /// </summary>
        [StructuresField("note_angle")]
        public string NoteAngleString;

        [StructuresField("note_props")]
        public string NoteTextProperties;

        [StructuresField("mark2Items")]
        public string NumberMarkItemsCollection;

        [StructuresField("over_distance_C")]
        public double OverLineDistanceC;

        [StructuresField("over_distance_G")]
        public double OverLineDistanceG;

        [StructuresField("over_distance_R")]
        public double OverLineDistanceR;

        [StructuresField("over_dist_R_nv")]
        public double OverLineDistanceRNotVisualized;

        [StructuresField("extrema_type")]
        public int PartExtremaType;

        [StructuresField("place_pos_nr")]
        public int PlacingPositionNumberType;

        [StructuresField("pos_frame_col")]
        public int PositionNumberFrameColor;

        [StructuresField("pos_frame_type")]
        public int PositionNumberFrameType;

        [StructuresField("pos_props")]
        public string PosTextProperties;

        [StructuresField("dirrection_rad")]
        public int RadialDirectionType;

        [StructuresField("dim_rebar_pos")]
        public int RebarPositionsTakeInDimline;

        [StructuresField("symbol_colour_C")]
        public int SymbolColourC;

        [StructuresField("symbol_colour_G")]
        public int SymbolColourG;

        [StructuresField("symbol_colour_R")]
        public int SymbolColourR;

        [StructuresField("symbol_col_R_nv")]
        public int SymbolColourRNotVisualized;

        /// <summary>
        /// The symbol file is stored here as an integer index, unlike the string SymbolFile held by
        /// RebarLineAttributes.
        /// </summary>
        [StructuresField("symbol_file_C")]
        public int SymbolFileIndexC;

        [StructuresField("symbol_file_G")]
        public int SymbolFileIndexG;

        [StructuresField("symbol_file_R")]
        public int SymbolFileIndexR;

        [StructuresField("symbol_file_R_nv")]
        public int SymbolFileIndexRNotVisualized;

        [StructuresField("symbol_height_C")]
        public double SymbolHeightC;

        [StructuresField("symbol_height_G")]
        public double SymbolHeightG;

        [StructuresField("symbol_height_R")]
        public double SymbolHeightR;

        [StructuresField("sym_height_R_nv")]
        public double SymbolHeightRNotVisualized;

        [StructuresField("symbol_symbol_C")]
        public int SymbolSymbolIndexC;

        [StructuresField("symbol_symbol_G")]
        public int SymbolSymbolIndexG;

        [StructuresField("symbol_symbol_R")]
        public int SymbolSymbolIndexR;

        [StructuresField("symbol_sym_R_nv")]
        public int SymbolSymbolIndexRNotVisualized;

        [StructuresField("text_offset_dimline")]
        public double TextOffsetDimline;

        [StructuresField("next_spacing")]
        public double TextSpacing;

        [StructuresField("under_distance_C")]
        public double UnderLineDistanceC;

        [StructuresField("under_distance_G")]
        public double UnderLineDistanceG;

        [StructuresField("under_distance_R")]
        public double UnderLineDistanceR;

        [StructuresField("under_dist_R_nv")]
        public double UnderLineDistanceRNotVisualized;

        [StructuresField("vLine_type")]
        public int VLinesToRebarsType;

        /// <summary>
        /// Fields have no initializers, so any attribute that is not filled in stays at the C#
        /// default: 0 for numbers and null for strings.
        /// </summary>
        public StructureData()
        {
        }
    }
}
