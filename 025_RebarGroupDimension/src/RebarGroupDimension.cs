/*
 * Holds the settings that drive rebar group dimensioning in a Tekla Structures drawing, plus small
 * value types that carry custom rebar data, radial frame geometry and count/distance pairs. A
 * settings object gets its values either from Initialize or by copying another instance through
 * the copy constructor. InitializeAttributes then turns the stored property-file names into Tekla
 * text, dimension-set and line attribute objects, so it has to run after those names hold their
 * final values. The public AngleDirectionType property derives a single text direction from
 * whichever label orientation source is active. It does this through two private mapping
 * properties, one for normal labels and one for radial labels.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Tekla.Structures;
using Tekla.Structures.Drawing;
using Tekla.Structures.Geometry3d;

namespace RebarGroupDimension
{
    /// <summary>
    /// Plain bag of auto-properties: no setter checks ranges, so a zero or negative spacing,
    /// tolerance or angle is stored as given and passed on unchanged to any code that reads it.
    /// </summary>
    public class RebarGroupDimensionBaseSetting
{
    /// <summary>
    /// Copies every stored setting one by one, including the already built attribute objects, which
    /// are assigned rather than rebuilt through InitializeAttributes. AngleDirectionType and its
    /// two private helpers store nothing, so they need no copying; they follow automatically from
    /// the copied orientation fields.
    /// </summary>
    public RebarGroupDimensionBaseSetting(RebarGroupDimensionBaseSetting set)
    {
        // A null source leaves the new object exactly like one made with the parameterless
        // constructor: null strings and references, zero numbers, false flags and each enum's zero
        // value; Initialize is not called here.
        if (set != null)
        {
            this.AnnotationType = set.AnnotationType;
            this.AttributesForDimLine = set.AttributesForDimLine;
            this.LineAttributesForDimline = set.LineAttributesForDimline;
            this.AttributesForNote = set.AttributesForNote;
            this.AttributesForPosText = set.AttributesForPosText;
            this.AttributesForNoteName = set.AttributesForNoteName;
            this.AttributesForPosTextName = set.AttributesForPosTextName;
            this.CenterToCenterTextPart = set.CenterToCenterTextPart;
            this.DimLinePorperties = set.DimLinePorperties;
            this.DimLineSpacing = set.DimLineSpacing;
            this.FirstLineSpacingAboveDimline = set.FirstLineSpacingAboveDimline;
            this.FirstLineSpacingBelowDimline = set.FirstLineSpacingBelowDimline;
            this.FreeSpace = set.FreeSpace;
            this.GroupDimensionLineSize = set.GroupDimensionLineSize;
            this.GroupingDeltaTolerance = set.GroupingDeltaTolerance;
            this.GroupingToleranceMeasureType = set.GroupingToleranceMeasureType;
            this.MarkAttributeFile = set.MarkAttributeFile;
            this.NextLineSpacing = set.NextLineSpacing;
            this.NoteTextProperties = set.NoteTextProperties;
            this.PlaceMarksInsteadOfTexts = set.PlaceMarksInsteadOfTexts;
            this.PlaceNoteTextPositionNumberType = set.PlaceNoteTextPositionNumberType;
            this.NumberMarkProperties = set.NumberMarkProperties;
            this.RebarRepresentationInGroup = set.RebarRepresentationInGroup;
            this.RotateText = set.RotateText;
            this.TextOffsetDimline = set.TextOffsetDimline;
            this.TextPartPieces = set.TextPartPieces;
            this.TextPartRounds = set.TextPartRounds;
            this.TextPerpendicularToLine = set.TextPerpendicularToLine;
            this.TextRotationAngle = set.TextRotationAngle;
            this.VLinesToRebarTypeTypes = set.VLinesToRebarTypeTypes;
            this.IsPositionItemInMarkItemsCollection = set.IsPositionItemInMarkItemsCollection;
            this.MarkItemsCollection = set.MarkItemsCollection;
            this.NumberMarkItemsCollection = set.NumberMarkItemsCollection;
            this.ExtraMarkInFrontItemsCollection = set.ExtraMarkInFrontItemsCollection;
            this.ExtraMarkBehindItemsCollection = set.ExtraMarkBehindItemsCollection;
            this.GroupNumber = set.GroupNumber;
            this.ExtremaCountingMethodType = set.ExtremaCountingMethodType;
            this.RebarPositionsTakeInTheDimline = set.RebarPositionsTakeInTheDimline;
            this.LabelOrientationSourceType = set.LabelOrientationSourceType;
            this.NormalLabelOrientationType = set.NormalLabelOrientationType;
            this.RadialLabelOrientationType = set.RadialLabelOrientationType;
            this.PositionNumberFrameType = set.PositionNumberFrameType;
            this.PositionNumberFrameColor = set.PositionNumberFrameColor;
            this.IrregularSpacesAsSeparateGroups = set.IrregularSpacesAsSeparateGroups;
            this.ExtraMarkAtFrontDimensionlineEnabled = set.ExtraMarkAtFrontDimensionlineEnabled;
            this.ExtraMarkBehindDimensionlineEnabled = set.ExtraMarkBehindDimensionlineEnabled;
            this.ExtraMarkDimlineExtensionDistanceAtFront = set.ExtraMarkDimlineExtensionDistanceAtFront;
            this.ExtraMarkDimlineExtensionDistanceBehind = set.ExtraMarkDimlineExtensionDistanceBehind;
            this.ExtraMarkSpaceBetweenItems = set.ExtraMarkSpaceBetweenItems;
            this.ExtraMarkSpaceFromDimline = set.ExtraMarkSpaceFromDimline;
            this.ExtraMarksAtBeginTextProperties = set.ExtraMarksAtBeginTextProperties;
            this.ExtraMarksBehindTextProperties = set.ExtraMarksBehindTextProperties;
            this.ExtraMarkGroupPlacingAtFront = set.ExtraMarkGroupPlacingAtFront;
            this.ExtraMarkGroupPlacingBehind = set.ExtraMarkGroupPlacingBehind;
            this.ExtraMarksAtBeginPositionNumberProperties = set.ExtraMarksAtBeginPositionNumberProperties;
            this.ExtraMarksBehindPositionNumberProperties = set.ExtraMarksBehindPositionNumberProperties;
            this.ExtraMarksAtBeginPositionPlaceType = set.ExtraMarksAtBeginPositionPlaceType;
            this.ExtraMarksBehindPositionPlaceType = set.ExtraMarksBehindPositionPlaceType;
        }
    }

    /// <summary>
    /// Sets nothing, so every property keeps its type default until Initialize or individual
    /// setters fill it in.
    /// </summary>
    public RebarGroupDimensionBaseSetting()
    {
    }

    /// <summary>
    /// Chooses the mapping by label source: Normal uses the normal-label table, Radial uses the
    /// radial table, and any other source value falls back to Horizontal. For example, a Radial
    /// source with CircleVertical yields Vertical, while a Normal source with PerpendBelow yields
    /// PerpendicularToAxis.
    /// </summary>
    public AngleDirectionTypes AngleDirectionType
    {
        get
        {
            // Fallback result for any source that is neither Normal nor Radial.
            AngleDirectionTypes horizontal = AngleDirectionTypes.Horizontal;
            if (this.LabelOrientationSourceType == LabelOrientationSourceType.Normal)
            {
                return this.AngleDirectionTypeInNonRadialOrientatedLabels;
            }
            if (this.LabelOrientationSourceType == LabelOrientationSourceType.Radial)
            {
                horizontal = this.AngleDirectionTypeInRadialOrientatedLabels;
            }
            return horizontal;
        }
    }

    public AnnotationTypes AnnotationType { get; set; }

    public StraightDimensionSet.StraightDimensionSetAttributes AttributesForDimLine { get; set; }

    public Text.TextAttributes AttributesForNote { get; set; }

    public string AttributesForNoteName { get; set; }

    public Text.TextAttributes AttributesForPosText { get; set; }

    public string AttributesForPosTextName { get; set; }

    public string CenterToCenterTextPart { get; set; }

    /// <summary>
    /// Name of the dimension property file that InitializeAttributes loads into
    /// AttributesForDimLine; the value set by Initialize is "standard".
    /// </summary>
    public string DimLinePorperties { get; set; }

    public DimLineSpacingType DimLineSpacing { get; set; }

    public bool ExtraMarkAtFrontDimensionlineEnabled { get; set; }

    public bool ExtraMarkBehindDimensionlineEnabled { get; set; }

    public string ExtraMarkBehindItemsCollection { get; set; }

    public double ExtraMarkDimlineExtensionDistanceAtFront { get; set; }

    public double ExtraMarkDimlineExtensionDistanceBehind { get; set; }

    public ExtraMarksGroupPlacingType ExtraMarkGroupPlacingAtFront { get; set; }

    public ExtraMarksGroupPlacingType ExtraMarkGroupPlacingBehind { get; set; }

    public string ExtraMarkInFrontItemsCollection { get; set; }

    public string ExtraMarksAtBeginPositionNumberProperties { get; set; }

    public PlaceNotePositionNumberType ExtraMarksAtBeginPositionPlaceType { get; set; }

    public string ExtraMarksAtBeginTextProperties { get; set; }

    public string ExtraMarksBehindPositionNumberProperties { get; set; }

    public PlaceNotePositionNumberType ExtraMarksBehindPositionPlaceType { get; set; }

    public string ExtraMarksBehindTextProperties { get; set; }

    public double ExtraMarkSpaceBetweenItems { get; set; }

    public double ExtraMarkSpaceFromDimline { get; set; }

    public ExtremaCountType ExtremaCountingMethodType { get; set; }

    public double FirstLineSpacingAboveDimline { get; set; }

    public double FirstLineSpacingBelowDimline { get; set; }

    public double FreeSpace { get; set; }

    public WhichGroupRangeItemType GroupDimensionLineSize { get; set; }

    /// <summary>
    /// Used together with GroupingToleranceMeasureType, which Initialize sets to GroupWidth; the
    /// default tolerance is 0.0.
    /// </summary>
    public double GroupingDeltaTolerance { get; set; }

    public GroupingToleranceMeasuringType GroupingToleranceMeasureType { get; set; }

    public int GroupNumber { get; set; }

    public bool IrregularSpacesAsSeparateGroups { get; set; }

    public bool IsPositionItemInMarkItemsCollection { get; set; }

    public LabelOrientationSourceType LabelOrientationSourceType { get; set; }

    public Tekla.Structures.Drawing.Line.LineAttributes LineAttributesForDimline { get; set; }

    public string MarkAttributeFile { get; set; }

    public string MarkItemsCollection { get; set; }

    public double NextLineSpacing { get; set; }

    public NormalLabelOrientationType NormalLabelOrientationType { get; set; }

    /// <summary>
    /// Name of the text property file that InitializeAttributes loads into AttributesForNote, and
    /// that it also copies into AttributesForNoteName.
    /// </summary>
    public string NoteTextProperties { get; set; }

    public string NumberMarkItemsCollection { get; set; }

    /// <summary>
    /// Name of the text property file that InitializeAttributes loads into AttributesForPosText,
    /// and that it also copies into AttributesForPosTextName.
    /// </summary>
    public string NumberMarkProperties { get; set; }

    public bool PlaceMarksInsteadOfTexts { get; set; }

    public PlaceNotePositionNumberType PlaceNoteTextPositionNumberType { get; set; }

    public DrawingColors PositionNumberFrameColor { get; set; }

    public PositionNumberFrameType PositionNumberFrameType { get; set; }

    public RadialLabelOrientationType RadialLabelOrientationType { get; set; }

    public bool RebarPositionsTakeInTheDimline { get; set; }

    public WhichGroupRangeItemType RebarRepresentationInGroup { get; set; }

    public bool RotateText { get; set; }

    public double TextOffsetDimline { get; set; }

    /// <summary>
    /// Suffix text for piece counts; Initialize sets it to "pcs", and TextPartRounds gets "r."
    /// beside it.
    /// </summary>
    public string TextPartPieces { get; set; }

    public string TextPartRounds { get; set; }

    public bool TextPerpendicularToLine { get; set; }

    public double TextRotationAngle { get; set; }

    public VLinesToRebarTypeTypes VLinesToRebarTypeTypes { get; set; }

    /// <summary>
    /// Maps the normal-label orientation to a direction: AngledNeg gives AngledAxisNeg, AngledPos
    /// gives AngledAxisPos, ParallelBelow gives ParallelWithAxis and PerpendBelow gives
    /// PerpendicularToAxis. Every other value falls through to Horizontal.
    /// </summary>
    private AngleDirectionTypes AngleDirectionTypeInNonRadialOrientatedLabels
    {
        get
        {
            AngleDirectionTypes horizontal = AngleDirectionTypes.Horizontal;
            if (this.NormalLabelOrientationType == NormalLabelOrientationType.AngledNeg)
            {
                return AngleDirectionTypes.AngledAxisNeg;
            }
            if (this.NormalLabelOrientationType == NormalLabelOrientationType.AngledPos)
            {
                return AngleDirectionTypes.AngledAxisPos;
            }
            if (this.NormalLabelOrientationType == NormalLabelOrientationType.ParallelBelow)
            {
                return AngleDirectionTypes.ParallelWithAxis;
            }
            if (this.NormalLabelOrientationType == NormalLabelOrientationType.PerpendBelow)
            {
                horizontal = AngleDirectionTypes.PerpendicularToAxis;
            }
            return horizontal;
        }
    }

    /// <summary>
    /// Maps the radial-label orientation to a direction, folding each Circle variant into the same
    /// result as its plain counterpart wherever both exist.
    /// </summary>
    private AngleDirectionTypes AngleDirectionTypeInRadialOrientatedLabels
    {
        get
        {
            AngleDirectionTypes horizontal = AngleDirectionTypes.Horizontal;
            // Both negative-angled variants, plain and circle, share AngledAxisNeg; the positive
            // pair below shares AngledAxisPos in the same way.
            if ((this.RadialLabelOrientationType == RadialLabelOrientationType.AngledNeg) || (this.RadialLabelOrientationType == RadialLabelOrientationType.CircleAngledNeg))
            {
                return AngleDirectionTypes.AngledAxisNeg;
            }
            if ((this.RadialLabelOrientationType == RadialLabelOrientationType.AngledPos) || (this.RadialLabelOrientationType == RadialLabelOrientationType.CircleAngledPos))
            {
                return AngleDirectionTypes.AngledAxisPos;
            }
            if (this.RadialLabelOrientationType == RadialLabelOrientationType.CircleHorizontal)
            {
                return AngleDirectionTypes.Horizontal;
            }
            // CircleParallelBefore is the only value in either mapping that produces the negative
            // parallel direction.
            if (this.RadialLabelOrientationType == RadialLabelOrientationType.CircleParallelBefore)
            {
                return AngleDirectionTypes.ParallelWithAxisNeg;
            }
            // The negated test lets CircleParallelBehind, ParallelAbove and ParallelBelow skip
            // this block and reach the final return, so all three yield ParallelWithAxis.
            if (!((this.RadialLabelOrientationType == RadialLabelOrientationType.CircleParallelBehind) || (this.RadialLabelOrientationType == RadialLabelOrientationType.ParallelAbove) || (this.RadialLabelOrientationType == RadialLabelOrientationType.ParallelBelow)))
            {
                // Both perpendicular variants, plain and circle, yield PerpendicularToAxis.
                if ((this.RadialLabelOrientationType == RadialLabelOrientationType.CirclePerpendBelow) || (this.RadialLabelOrientationType == RadialLabelOrientationType.PerpendBelow))
                {
                    return AngleDirectionTypes.PerpendicularToAxis;
                }
                // CircleVertical is the only source of Vertical; any radial value not matched by
                // one of these tests ends as Horizontal.
                if (this.RadialLabelOrientationType == RadialLabelOrientationType.CircleVertical)
                {
                    horizontal = AngleDirectionTypes.Vertical;
                }
                return horizontal;
            }
            return AngleDirectionTypes.ParallelWithAxis;
        }
    }

    /// <summary>
    /// the initial value of globa settings
    /// </summary>
    public void Initialize()
    {
        // Assigns defaults to most stored settings, but leaves the following properties untouched:
        // RebarRepresentationInGroup, RotateText, TextPerpendicularToLine, both label orientation
        // types, both extra-mark item collections, both extra-mark position number properties,
        // both extra-mark place types, and every attribute object and attribute name. These keep
        // whatever values they held before the call. Attribute objects are not rebuilt either, so
        // InitializeAttributes must follow if the file names changed.
        this.TextPartRounds = "r.";
        this.TextPartPieces = "pcs";
        this.AnnotationType = AnnotationTypes.NoDimensionSets;
        this.GroupDimensionLineSize = WhichGroupRangeItemType.FirstGroup;
        this.GroupingToleranceMeasureType = GroupingToleranceMeasuringType.GroupWidth;
        this.PlaceNoteTextPositionNumberType = PlaceNotePositionNumberType.PositionNumberLeft;
        this.CenterToCenterTextPart = string.Empty;
        this.DimLinePorperties = "standard";
        this.NoteTextProperties = "StirrupDim";
        this.NumberMarkProperties = "StirrupDimPos";
        this.FirstLineSpacingAboveDimline = 0.0;
        this.FirstLineSpacingBelowDimline = 0.0;
        this.NextLineSpacing = 0.0;
        this.DimLineSpacing = DimLineSpacingType.SpaceBelow;
        this.FreeSpace = 0.0;
        this.GroupingDeltaTolerance = 0.0;
        this.TextOffsetDimline = 0.0;
        this.PlaceMarksInsteadOfTexts = false;
        this.MarkAttributeFile = string.Empty;
        this.TextRotationAngle = 45.0;
        this.MarkItemsCollection = string.Empty;
        this.NumberMarkItemsCollection = string.Empty;
        this.VLinesToRebarTypeTypes = VLinesToRebarTypeTypes.None;
        this.GroupNumber = 0;
        this.IsPositionItemInMarkItemsCollection = false;
        this.ExtremaCountingMethodType = ExtremaCountType.GroupDirectionExtrema;
        this.RebarPositionsTakeInTheDimline = false;
        // Because the source is set to Radial while RadialLabelOrientationType is left alone,
        // AngleDirectionType on a freshly initialized object depends on that enum's zero value.
        this.LabelOrientationSourceType = LabelOrientationSourceType.Radial;
        this.PositionNumberFrameType = PositionNumberFrameType.Circle;
        this.PositionNumberFrameColor = DrawingColors.Color13_Gray;
        // Defaults to true, while every other flag in this method is set to false.
        this.IrregularSpacesAsSeparateGroups = true;
        this.ExtraMarkAtFrontDimensionlineEnabled = false;
        this.ExtraMarkBehindDimensionlineEnabled = false;
        // The front and behind extension distances start equal at 5.0, and the two spacing values
        // below both start at 1.0.
        this.ExtraMarkDimlineExtensionDistanceAtFront = 5.0;
        this.ExtraMarkDimlineExtensionDistanceBehind = 5.0;
        this.ExtraMarkSpaceBetweenItems = 1.0;
        this.ExtraMarkSpaceFromDimline = 1.0;
        this.ExtraMarksAtBeginTextProperties = string.Empty;
        this.ExtraMarksBehindTextProperties = string.Empty;
        this.ExtraMarkGroupPlacingAtFront = ExtraMarksGroupPlacingType.Centered;
        this.ExtraMarkGroupPlacingBehind = ExtraMarksGroupPlacingType.CenteredWithDistanceFromDimensionLine;
    }

    /// <summary>
    /// will Initialize all attribute values
    /// </summary>
    public void InitializeAttributes()
    {
        // Each name is stored next to the object built from it, so a name and its attributes stay
        // paired. Both depend on NoteTextProperties and NumberMarkProperties already holding their
        // final values.
        this.AttributesForNoteName = this.NoteTextProperties;
        this.AttributesForNote = new Text.TextAttributes(this.NoteTextProperties);

        this.AttributesForPosTextName = this.NumberMarkProperties;
        this.AttributesForPosText = new Text.TextAttributes(this.NumberMarkProperties);

        // The typed null local selects the constructor overload that takes a ModelObject, so the
        // attributes are read only from the named property file, with no model object supplying
        // values.
        ModelObject modelObject = null;
        this.AttributesForDimLine = new StraightDimensionSet.StraightDimensionSetAttributes(modelObject, this.DimLinePorperties);
        // Forces free placing after loading, which overrides any placing the property file may
        // have stored.
        this.AttributesForDimLine.Placing.Placing = DimensionSetBaseAttributes.Placings.Free;
        // get line properties
        this.LineAttributesForDimline = new Tekla.Structures.Drawing.Line.LineAttributes();
        this.LineAttributesForDimline.Line.Color = this.AttributesForDimLine.Color;
    }
}

/// <summary>
/// Carries one custom rebar's label position, frame geometry, drawing reinforcement, outline points
/// and text. Because it is a struct holding a List, copying a value copies the list reference, so
/// both copies share one point list.
/// </summary>
public struct CustomRebarInfo
{
    public Point CustomPosition { get; set; }

    /// <summary>
    /// The Radial properties which defines Circe or Ellipse shape radial place mark
    /// </summary>
    public RadialFrameProperties CustomRebarRadialFrameProperties { get; set; }

    public ReinforcementBase DrawingReinforcement { get; set; }

    public List<Point> RebarGeometry { get; set; }

    public string RebarText { get; set; }
}

/// <summary>
/// Holds the frame geometry for one label kind: a circle size, or the line segments for an ellipse
/// or a rectangle. Copies share the segment lists in the same way as CustomRebarInfo does.
/// </summary>
public struct RadialFrameProperties
{
    /// <summary>
    /// the distance of diameter from Circle place to centre of circle
    /// </summary>
    public double CircleFrameDiameter { get; set; }
    
    /// <summary>
    /// the list of lines representing the horizontal lines in Ellipse
    /// </summary>
    public List<LineSegment> EllipseFrameHorizontalLines { get; set; }

    /// <summary>
    /// the List of lines representing the linear rectangular shape
    /// </summary>
    public List<LineSegment> RectangularFrameLines { get; set; }
}

/// <summary>
/// Pairs an integer count with a distance; it holds no logic, and nothing here checks that the
/// count is positive.
/// </summary>
public struct RebarDistanceItem
{
    public int Count { get; set; }
    public double Distance { get; set; }
}
}
