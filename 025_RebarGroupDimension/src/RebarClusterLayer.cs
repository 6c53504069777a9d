/*
 * Builds and draws the annotation geometry for one cluster of rebar layers in a drawing view:
 * dimension lines along a processing axis, lines and symbols out to the concrete borders and to
 * custom rebars, and extra mark groups beyond the two ends of the dimension chain. The Complete
 * methods turn group borders, range positions and main part extrema into point lists and segments
 * held in instance fields, and Draw, DrawDimlinesToExtraMarks and CompleteCustomLabels send them
 * to the view through Tools and StraightDimensionSetHandler. A position on a layer is a scalar:
 * the dot product of a point with the normalized axis, mapped back as referencePoint plus axis
 * times an offset. Some calls depend on earlier ones: MainPartExtrema feeds the border methods,
 * CompleteCustomLabels stores the radial frames that the custom lines read, and the extra marks
 * flow from FillInvolvedReinforcementsInTheLayer through CompleteExtraMarks and PlaceExtraMarks to
 * drawing.
 */
namespace RebarGroupDimension
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using cs_net_lib;
    using Tekla.Structures.Drawing;
    using Tekla.Structures.Geometry3d;
    using Tekla.Structures.Model;
    using tsd = Tekla.Structures.Drawing;

    /// <summary>
    /// Class defines one cluster of layers with views and cluster extrema
    /// </summary>
    public class RebarClusterLayer
    {
        /// <summary>
        /// Mark data for the extra mark group placed beyond the first dimension point.
        /// CompleteExtraMarks fills it from involvedReinforcements, and PlaceExtraMarks turns it
        /// into extraMarkStructureCompositeAtFront.
        /// </summary>
        private readonly List<MarkData> extraMarkAtFrontDimensionline;
        /// <summary>
        /// Mark data for the extra mark group placed beyond the last dimension point; it mirrors
        /// the front list but uses the behind settings.
        /// </summary>
        private readonly List<MarkData> extraMarkBehindDimensionline;
        /// <summary>
        /// Reinforcements found in the ranges of GroupingRebarDataList, one link per model
        /// Identifier. Both extra mark lists are built from it, so it must be filled before
        /// CompleteExtraMarks runs.
        /// </summary>
        private readonly List<ReinforcementLinkObject> involvedReinforcements;
        /// <summary>
        /// Segments running from the layer line toward custom rebars, built by
        /// CompleteLinesOnCustomRebars and drawn with the visualized rebar line settings. Nothing
        /// in this class clears it, so every call appends.
        /// </summary>
        private readonly List<LineSegment> linesToCustomRebarList;
        /// <summary>
        /// Points on the layer line at the outer ends of the dimension chain, where the concrete
        /// symbols go. CompleteSymbolsToLayerBorders fills it.
        /// </summary>
        private readonly List<Point> symbolBorderList;
        /// <summary>
        /// For each custom rebar, the projection of its first geometry point onto the layer line,
        /// where a custom rebar symbol is drawn.
        /// </summary>
        private readonly List<Point> symbolCustomRebarList;
        /// <summary>
        /// Built by PlaceExtraMarks and null until then. DrawExtraMarks skips it while null, but
        /// DrawDimlineToExtraMark reads its Width directly.
        /// </summary>
        private TypingBoxStructureComposite extraMarkStructureCompositeAtFront;
        private TypingBoxStructureComposite extraMarkStructureCompositeBehind;
        /// <summary>
        /// Set by CompleteLinesToLayerBorders. DrawLinesToConcrete draws nothing while it is false.
        /// </summary>
        private bool linesToConcreteListPrepareFlag;
        /// <summary>
        /// The entity owning the range nearest the insertion point, written by
        /// GetNearestRangesToInsertionPoint.
        /// </summary>
        private RebarGroupEntity nearestRebarGroupEntity;
        /// <summary>
        /// The entity picked by group number, set either by GetRebarGroupEntityByGroupNumber or by
        /// the write-only property. CompleteDimensionsToOneRange builds nothing while it is null.
        /// </summary>
        private RebarGroupEntity rebarGroupEntityByGroupNumber;
        /// <summary>
        /// Set only when CompleteSymbolsToLayerBorders found first and last dimension lines with at
        /// least two points each. DrawSymbols is gated on it.
        /// </summary>
        private bool symbolBorderListPrepareFlag;

        /// <summary>
        /// Initializes a new instance of the <see cref="RebarClusterLayer" /> class
        /// </summary>
        public RebarClusterLayer(AnnotationTypes annotationType)
        {
            // Every list starts empty and the composites and entity references start null.
            // MainPartExtrema is left unset here, and CompleteLinesToLayerBorders dereferences it
            // without a check, so it must be assigned before that method runs.
            this.GroupingRebarDataList = new List<RebarGroupEntity>();
            // The branching in this class reads baseSetting.AnnotationType passed to each method,
            // not this property.
            this.AnnotationType = annotationType;
            this.LinesToConcreteList = new List<LineSegment>();
            this.symbolBorderList = new List<Point>();
            this.linesToConcreteListPrepareFlag = false;
            this.symbolBorderListPrepareFlag = false;
            this.symbolCustomRebarList = new List<Point>();
            this.linesToCustomRebarList = new List<LineSegment>();
            this.DimensionLineDatas = new List<DimensionLineData>();
            this.nearestRebarGroupEntity = null;
            this.rebarGroupEntityByGroupNumber = null;
            this.involvedReinforcements = new List<ReinforcementLinkObject>();
            this.extraMarkAtFrontDimensionline = new List<MarkData>();
            this.extraMarkBehindDimensionline = new List<MarkData>();
            this.extraMarkStructureCompositeAtFront = null;
            this.extraMarkStructureCompositeBehind = null;
        }

        /// <summary>
        /// Gets or sets type of annotation
        /// </summary>
        public AnnotationTypes AnnotationType { get; set; }

        /// <summary>
        /// Gets or sets list of coordinates cluster groups on all layers
        /// </summary>
        public List<DimensionLineData> DimensionLineDatas { get; set; }

        /// <summary>
        /// Gets coordinate of start point first dimline
        /// </summary>
        public Point FirtsDimensionLinePoint
        {   
            // The first entry of DimensionLineDatas wins when the list has any. Otherwise the
            // getter falls back to the line stored on the entity that sorts first under
            // RebarGroupEntityComparer; DimlinesOnly is the case that stores lines on entities.
            // When neither path yields a point, the result is a new Point() at the origin.
            get
            {
                Point firstPoint = new Point();
                if (this.DimensionLineDatas != null && this.DimensionLineDatas.Count > 0)
                {
                    // This assumes the first entry has at least one point. The entry order is
                    // whatever the list holds at this moment; CompleteDimensionLinesWithinRanges
                    // and CompleteSymbolsToLayerBorders leave the list sorted by
                    // DimensionLineDataComparer.
                    firstPoint = this.DimensionLineDatas[0].PointList[0];
                }
                else if (this.GroupingRebarDataList != null)
                {
                    RebarGroupEntityComparer comparer = new RebarGroupEntityComparer();
                    // The sort runs on a copy, so GroupingRebarDataList keeps its own order.
                    List<RebarGroupEntity> sortedEntities = new List<RebarGroupEntity>(this.GroupingRebarDataList);
                    sortedEntities.Sort(comparer);
                    // Only the first sorted entity is examined. If it has no dimension line or no
                    // points, the getter returns the origin even when later entities have lines.
                    if (sortedEntities.Count > 0 && sortedEntities[0].DimensionLineData != null)
                    {
                        DimensionLineData dimLineData = sortedEntities[0].DimensionLineData;
                        if (dimLineData.PointList != null && dimLineData.PointList.Count > 0)
                        {
                            firstPoint = new Point(dimLineData.PointList[0]);
                        }
                    }
                }

                return firstPoint;
            }
        }

        /// <summary>
        /// Gets or sets list of RebarGroupEntities
        /// </summary>
        public List<RebarGroupEntity> GroupingRebarDataList { get; set; }

        /// <summary>
        /// Gets coordinate of end point last dimension line 
        /// </summary>
        public Point LastDimensionLinePoint
        {
            // This mirrors FirtsDimensionLinePoint: it takes the last point of the last entry in
            // DimensionLineDatas, or else the last point of the line on the entity that sorts
            // last. If neither path yields a point, it returns the origin.
            get
            {
                Point lastPoint = new Point();
                if (this.DimensionLineDatas != null && this.DimensionLineDatas.Count > 0)
                {
                    DimensionLineData finalDimLineData = this.DimensionLineDatas[this.DimensionLineDatas.Count - 1];
                    // This assumes the last entry has at least one point.
                    lastPoint = finalDimLineData.PointList[finalDimLineData.PointList.Count - 1];
                }
                else if (this.GroupingRebarDataList != null)
                {
                    RebarGroupEntityComparer comparer = new RebarGroupEntityComparer();
                    List<RebarGroupEntity> sortedEntities = new List<RebarGroupEntity>(this.GroupingRebarDataList);
                    sortedEntities.Sort(comparer);
                    // After sorting ascending, reversing the copy puts the entity the comparer
                    // orders last at index 0. The same index-0 check as in the first-point getter
                    // can then be reused.
                    sortedEntities.Reverse();
                    if (sortedEntities.Count > 0 && sortedEntities[0].DimensionLineData != null)
                    {
                        DimensionLineData dimLineData = sortedEntities[0].DimensionLineData;
                        if (dimLineData.PointList != null && dimLineData.PointList.Count > 0)
                        {
                            // For a line with points A, B and C, the count is 3, so index 2 gives
                            // C.
                            int dimenteLineDataPointCount = dimLineData.PointList.Count;
                            lastPoint = new Point(dimLineData.PointList[dimenteLineDataPointCount - 1]);
                        }
                    }
                }

                return lastPoint;
            }
        }

        /// <summary>
        /// Gets or sets list of line segments (cluster layer rebar's extrema) which generates rebar's labels
        /// </summary>
        public List<LineSegment> LinesToConcreteList { get; set; }

        /// <summary>
        /// Gets or sets main part extrema for axis to concrete lines
        /// </summary>
        public AABB MainPartExtrema { get; set; }

        /// <summary>
        /// Gets nearest range to insertion point
        /// </summary>
        public RebarGroupEntity NearestRebarGroupEntity
        {
            // This stays null until GetNearestRangesToInsertionPoint has found at least one range.
            get
            {
                return this.nearestRebarGroupEntity;
            }
        }

        /// <summary>
        /// Sets rebarGroupEntityByGroupNumber
        /// </summary>
        public RebarGroupEntity RebarGroupEntityByGroupNumber
        {
            // Write-only. It lets a caller choose the entity for CompleteDimensionsToOneRange
            // without going through the group number lookup.
            set
            {
                this.rebarGroupEntityByGroupNumber = value;
            }
        }

        /// <summary>
        /// Complete list of points (cluster layer rebar's extrema) of labels connecting lines to custom rebars
        /// </summary>
        /// <param name="view">Rebar processing view</param>
        /// <param name="customRebarsInfoList">List with information about custom rebars</param>
        /// <param name="orientationPlacingEntity">Parameters for orientation of plugin activities for each layer</param>
        /// <param name="firstLayerFlag">Flag true if first layer is filled</param>
        /// <param name="lineSetting">Settings for line marking</param>
        /// <param name="baseSetting">Common paramenters of plugin</param>
        public void CompleteCustomLabels(View view, List<CustomRebarInfo> customRebarsInfoList, Entities.PluginOrientationPlacingEntity orientationPlacingEntity, bool firstLayerFlag, DimLineMarkingSetting lineSetting, RebarGroupDimensionBaseSetting baseSetting)
        {
            // Nothing happens unless the orientation entity reports a correct instance. Each
            // custom rebar is judged by its first geometry point only. If that point's axis
            // coordinate falls between BorderMin and BorderMax of any group entity, as judged by
            // Compare.LE and Compare.LT, the rebar already lies inside a dimensioned range and
            // gets no label.
            if (orientationPlacingEntity.IsCorrectInstance() == true)
            {
                // An index loop is used because the radial branch writes curCri back at index cri.
                // CompleteLinesOnCustomRebars later reads the stored
                // CustomRebarRadialFrameProperties from this list, so this method has to run
                // before the custom lines are built.
                for (int cri = 0; cri < customRebarsInfoList.Count; cri++)
                {
                    CustomRebarInfo curCri = customRebarsInfoList[cri];
                    List<Point> rebarGeometry = curCri.RebarGeometry;
                    if (rebarGeometry.Count > 0)
                    {
                        Point curPoint = rebarGeometry[0];
                        bool isCurPointCorrect = false;
                        foreach (RebarGroupEntity rge in this.GroupingRebarDataList)
                        {
                            // The coordinate is measured from the origin, just like BorderMin and
                            // BorderMax. For example, axis (2,0,0) normalizes to (1,0,0), so point
                            // (350,80,0) gives 350, which lies inside an entity with borders 300
                            // and 400.
                            double curPointCoord = orientationPlacingEntity.Axis.GetNormal().Dot(new Vector(curPoint));
                            if (Compare.LE(rge.BorderMin, curPointCoord) && Compare.LT(curPointCoord, rge.BorderMax))
                            {
                                isCurPointCorrect = true;
                            }
                        }

                        if (isCurPointCorrect == false)
                        {
                            // tempPoint is the reference point moved along the axis by the
                            // difference in axis coordinates, which is the foot of the rebar point
                            // on the layer line. With reference (0,100,0), axis x and point
                            // (350,80,0), the shift is 350 and tempPoint is (350,100,0).
                            double curPointLayerCoord = orientationPlacingEntity.Axis.GetNormal().Dot(new Vector(curPoint));
                            double refPointCoord = orientationPlacingEntity.Axis.GetNormal().Dot(new Vector(orientationPlacingEntity.ReferencePoint));
                            Point tempPoint = orientationPlacingEntity.ReferencePoint + (orientationPlacingEntity.Axis.GetNormal() * (curPointLayerCoord - refPointCoord));
                            Vector vectorUp = new Vector(orientationPlacingEntity.VectorUp);
                            List<MarkData> curMarkDataList = new List<MarkData>();

                            // Any of the eight Circle variants counts as radial. Radial labels are
                            // made only when LabelOrientationSourceType is also Radial; every
                            // other combination takes the else branch.
                            bool isOrientationRadial = baseSetting.RadialLabelOrientationType == RadialLabelOrientationType.CircleAngledNeg;
                            isOrientationRadial |= baseSetting.RadialLabelOrientationType == RadialLabelOrientationType.CircleAngledPos;
                            isOrientationRadial |= baseSetting.RadialLabelOrientationType == RadialLabelOrientationType.CircleHorizontal;
                            isOrientationRadial |= baseSetting.RadialLabelOrientationType == RadialLabelOrientationType.CircleParallelBefore;
                            isOrientationRadial |= baseSetting.RadialLabelOrientationType == RadialLabelOrientationType.CircleParallelBehind;
                            isOrientationRadial |= baseSetting.RadialLabelOrientationType == RadialLabelOrientationType.CircleParallelBelow;
                            isOrientationRadial |= baseSetting.RadialLabelOrientationType == RadialLabelOrientationType.CirclePerpendBelow;
                            isOrientationRadial |= baseSetting.RadialLabelOrientationType == RadialLabelOrientationType.CircleVertical;
                            if (baseSetting.LabelOrientationSourceType == LabelOrientationSourceType.Radial && isOrientationRadial == true)
                            {
                                // Radial labels hold only the number mark items: the text flag is
                                // false and the number flag is true.
                                Entities.LabelAttributesEntity numbers = new Entities.LabelAttributesEntity(false, string.Empty, string.Empty, true, baseSetting.NumberMarkItemsCollection, baseSetting.NumberMarkProperties);
                                CustomRebarInfo cri1 = customRebarsInfoList[cri];
                                MarkData curMarkData = new MarkData(cri1.DrawingReinforcement, numbers, null, 0.1);
                                curMarkDataList.Add(curMarkData);
                                // The code relies on CreateMarkStructure returning a
                                // TypingBoxStructureComposite, because the result is used without
                                // a null check.
                                TypingBoxStructureComposite curMarkStructureComposite = Tools.CreateMarkStructure(view, curMarkDataList, false, true, baseSetting.PlaceNoteTextPositionNumberType, baseSetting) as TypingBoxStructureComposite;
                                // The radial label is laid out along global X (1,0,0), laid out
                                // around tempPoint, and then its centre is moved to its insertion
                                // point.
                                curMarkStructureComposite.SetDirection(new Vector(1, 0, 0));
                                Tools.PrepareNotesInPhrase(ref curMarkStructureComposite, view, tempPoint, baseSetting);
                                curMarkStructureComposite.MoveCenterPointToInsertionPoint();
                                // The shift is opposite vectorUp, with the length of vectorUp
                                // times the view scale. With a unit vectorUp and scale 20, the
                                // label drops 20 units.
                                Vector moveVector = vectorUp * -1 * view.Attributes.Scale;
                                curMarkStructureComposite.MoveInsertionPoint(moveVector);

                                RadialFrameProperties radFrameProp = new RadialFrameProperties();

                                // radFrameProp is passed by ref so the call can fill it. It is
                                // then stored on the rebar info for the line-to-frame
                                // intersections computed later.
                                Tools.CountFrameAroundNoteStructureAndDraw(view, curMarkStructureComposite, ref radFrameProp, baseSetting);

                                curCri.CustomRebarRadialFrameProperties = radFrameProp;
                                customRebarsInfoList[cri] = curCri;
                            }
                            else
                            {
                                MarkData markData = null;
                                // For non-radial labels, position type Not produces a
                                // position-text label only when the position item is in the mark
                                // items collection. Any other position type produces a number
                                // label.
                                if (baseSetting.PlaceNoteTextPositionNumberType == PlaceNotePositionNumberType.Not)
                                {
                                    if (baseSetting.IsPositionItemInMarkItemsCollection == true)
                                    {
                                        // The item collection string is the integer value of
                                        // MarkItemType.Position written as text.
                                        string posText = Convert.ToString((int)MarkItemType.Position);
                                        Entities.LabelAttributesEntity pos = new Entities.LabelAttributesEntity(true, posText, baseSetting.NoteTextProperties, false, string.Empty, string.Empty);
                                        CustomRebarInfo cri2 = customRebarsInfoList[cri];
                                        markData = new MarkData(cri2.DrawingReinforcement, pos, null, 0.1);
                                    }
                                }
                                else
                                {
                                    Entities.LabelAttributesEntity numbers = new Entities.LabelAttributesEntity(false, string.Empty, string.Empty, true, baseSetting.NumberMarkItemsCollection, baseSetting.NumberMarkProperties);
                                    markData = new MarkData(customRebarsInfoList[cri].DrawingReinforcement, numbers, null, 0.1);
                                }

                                // markData stays null when the position type is Not and the
                                // position item is not in the collection. In that case this rebar
                                // gets no label.
                                if (markData != null)
                                {
                                    curMarkDataList.Add(markData);

                                    // The text direction comes from the axis, up vector and
                                    // settings. The centring vector is filled by ref and added to
                                    // tempPoint before layout.
                                    Vector textPosPlacingVector = Tools.CountVectorFromAxisAndSetting(orientationPlacingEntity.Axis, vectorUp, baseSetting);
                                    Vector positionCenteringVector = new Vector();
                                    Tools.GetNoteLabelPlaceMovingVectorBySetting(ref positionCenteringVector, orientationPlacingEntity.Axis, vectorUp, view.Attributes.Scale, baseSetting);

                                    TypingBoxStructureComposite curMarkStructureComposite = Tools.CreateMarkStructure(view, curMarkDataList, true, true, baseSetting.PlaceNoteTextPositionNumberType, baseSetting) as TypingBoxStructureComposite;
                                    curMarkStructureComposite.SetDirection(textPosPlacingVector);
                                    tempPoint = tempPoint + positionCenteringVector;
                                    Tools.PrepareNotesInPhrase(ref curMarkStructureComposite, view, tempPoint, baseSetting);
                                    // Non-radial labels are drawn here at once, unlike extra
                                    // marks, which wait for DrawExtraMarks.
                                    Tools.DrawNotePhrase(curMarkStructureComposite);
                                }
                            }
                        } // if (isCurPointCorrect == false) ends
                    }
                } // for ends
            }
        }

        /// <summary>
        /// Complete list of points (cluster layer rebar's extrema) of non-ortogonal custom rebar
        /// </summary>
        /// <param name="customRebarsInfoList">List with information about custom rebars</param>
        /// <param name="referencePoint">Central reference point of single layer</param>
        /// <param name="axis">Axis of processing</param>
        /// <param name="vectorUp">Preferred up vector for labels processing</param>
        /// <param name="settings">Object with parameters for this method</param>
        /// <param name="baseSetting">Object with other settings (used only for check annotation type when filling symbol to custom rebar)</param>
        public void CompleteCustomLines(List<CustomRebarInfo> customRebarsInfoList, Point referencePoint, Vector axis, Vector vectorUp, DimLineMarkingSetting settings, RebarGroupDimensionBaseSetting baseSetting)
        {
            // Only the six L and LS distance types produce lines. Together with
            // CompleteCustomSymbols, which accepts the LS types and OnlySymbol, an L type gives a
            // line only, an LS type gives a line and a symbol, and OnlySymbol gives a symbol only.
            if (settings.RebarLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromConcreteL ||
                settings.RebarLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromConcreteLS ||
                settings.RebarLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromDimlineL ||
                settings.RebarLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromDimlineLS ||
                settings.RebarLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromRebarL ||
                settings.RebarLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromRebarLS)
            {
                this.CompleteLinesOnCustomRebars(customRebarsInfoList, referencePoint, axis, vectorUp, settings, baseSetting);
            }
        }

        /// <summary>
        /// Complete list of points (cluster layer rebar's extrema) of non-ortogonal custom rebar where is symbol
        /// </summary>
        /// <param name="customRebarsInfoList">List with information about custom rebars</param>
        /// <param name="referencePoint">Central reference point of single layer</param>
        /// <param name="axis">Axis of processing</param>
        /// <param name="settings">Object with parameters for this method</param>
        public void CompleteCustomSymbols(List<CustomRebarInfo> customRebarsInfoList, Point referencePoint, Vector axis, DimLineMarkingSetting settings)
        {
            // The LS types and OnlySymbol produce symbols; the plain L types do not.
            if (settings.RebarLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromConcreteLS ||
                 settings.RebarLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromDimlineLS ||
                 settings.RebarLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromRebarLS ||
                 settings.RebarLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.OnlySymbol)
            {
                this.CompleteSymbolsOnCustomRebars(customRebarsInfoList, referencePoint, axis);
            }
        }

        /// <summary>
        /// Complete list of points (start and end) of dimension lines
        /// </summary>
        /// <param name="referencePoint">Central reference point of single layer</param>
        /// <param name="axis">Axis of processing</param>
        /// <param name="directionUp">Preferred direction up for radial line type</param>
        /// <param name="baseSetting">Plugin base setting parameters</param>
        public void CompleteDimensionLines(Point referencePoint, Vector axis, Vector directionUp, RebarGroupDimensionBaseSetting baseSetting)
        {
            // The five radial annotation types dimension the range borders against the main part.
            // Among them, Type3Border and Type3Full dimension the single entity picked by group
            // number, and the others dimension every gap between entities. All other types
            // dimension the rebars inside each range. Nothing here clears DimensionLineDatas, so
            // each call appends.
            if (baseSetting.AnnotationType == AnnotationTypes.DimlinesAllRadialLines ||
                baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenLeftRadialLines ||
                baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenRightRadialLines ||
                baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenRadialLines ||
                baseSetting.AnnotationType == AnnotationTypes.DimlinesOnlyRadialLines)
            {
                if (baseSetting.VLinesToRebarTypeTypes == VLinesToRebarTypeTypes.Type3Border ||
                    baseSetting.VLinesToRebarTypeTypes == VLinesToRebarTypeTypes.Type3Full)
                {
                    this.CompleteDimensionsToOneRange(referencePoint, axis, directionUp, baseSetting);
                }
                else
                {
                    this.CompleteDimensionLinesBetweenRanges(referencePoint, axis, directionUp, baseSetting);
                }
            }
            else
            {
                this.CompleteDimensionLinesWithinRanges(referencePoint, axis, directionUp, baseSetting);
            }
        }

        /// <summary>
        /// Complete list of labels for selected rebars
        /// </summary>
        /// <param name="baseSetting">Common paramenters of plugin</param>
        public void CompleteExtraMarks(RebarGroupDimensionBaseSetting baseSetting)
        {
            // Each side is rebuilt only when it is enabled and has either item text or a position
            // number placement. The list is cleared only in that case, so a side that is switched
            // off keeps whatever it held before. With an empty involvedReinforcements, the side
            // ends up empty.
            if (baseSetting.ExtraMarkAtFrontDimensionlineEnabled)
            {
                if (!string.IsNullOrEmpty(baseSetting.ExtraMarkInFrontItemsCollection) || baseSetting.ExtraMarksAtBeginPositionPlaceType != PlaceNotePositionNumberType.Not)
                {
                    this.extraMarkAtFrontDimensionline.Clear();
                    // numberPlaceIsNeeded and extraTextMarkIsNeeded decide which parts each label
                    // carries. For example, an empty item collection with a non-Not placement
                    // gives number-only labels.
                    bool numberPlaceIsNeeded = baseSetting.ExtraMarksAtBeginPositionPlaceType != PlaceNotePositionNumberType.Not;
                    bool extraTextMarkIsNeeded = !string.IsNullOrEmpty(baseSetting.ExtraMarkInFrontItemsCollection);
                    string posText = Convert.ToString((int)MarkItemType.Position);

                    foreach (ReinforcementLinkObject rlo in this.involvedReinforcements)
                    {
                        MarkData markData = null;

                        // A new attributes object is created for each reinforcement, with the same
                        // values for all of them on this side.
                        Entities.LabelAttributesEntity numbers = new Entities.LabelAttributesEntity(extraTextMarkIsNeeded, baseSetting.ExtraMarkInFrontItemsCollection, baseSetting.ExtraMarksAtBeginTextProperties, numberPlaceIsNeeded, posText, baseSetting.ExtraMarksAtBeginPositionNumberProperties);

                        // A link whose type is none of the three listed ones produces no mark.
                        if (rlo.ReinforcementType == ReinforcementType.RebarGroup)
                        {
                            markData = new MarkData(rlo.DrawingReinforcementGroup, numbers, rlo.ModelRebarGroup, 0);
                        }
                        else if (rlo.ReinforcementType == ReinforcementType.RebarSet)
                        {
                            // For a rebar set, the first model single rebar stands for the whole
                            // set. AddUniqueModelReinforcementToInvolvedReinforcentCollection adds
                            // exactly one rebar when it creates a set link, so index 0 exists for
                            // links made there.
                            markData = new MarkData(rlo.DrawingReinforcementSetGroup, numbers, rlo.ModelSingleRebarsFromRebarSet[0], 0);
                        }
                        else if (rlo.ReinforcementType == ReinforcementType.SingleRebar)
                        {
                            markData = new MarkData(rlo.DrawingReinforcementSingle, numbers, rlo.ModelSingleRebar, 0);
                        }

                        if (markData != null)
                        {
                            this.extraMarkAtFrontDimensionline.Add(markData);
                        }
                    }
                }
            }

            // The behind side repeats the front logic with the behind item collection, placement
            // type and text and number properties.
            if (baseSetting.ExtraMarkBehindDimensionlineEnabled)
            {
                if (!string.IsNullOrEmpty(baseSetting.ExtraMarkBehindItemsCollection) || baseSetting.ExtraMarksBehindPositionPlaceType != PlaceNotePositionNumberType.Not)
                {
                    this.extraMarkBehindDimensionline.Clear();
                    bool numberPlaceIsNeeded = baseSetting.ExtraMarksBehindPositionPlaceType != PlaceNotePositionNumberType.Not;
                    bool extraTextMarkIsNeeded = !string.IsNullOrEmpty(baseSetting.ExtraMarkBehindItemsCollection);
                    string posText = Convert.ToString((int)MarkItemType.Position);

                    foreach (ReinforcementLinkObject rlo in this.involvedReinforcements)
                    {
                        MarkData markData = null;

                        Entities.LabelAttributesEntity numbers = new Entities.LabelAttributesEntity(extraTextMarkIsNeeded, baseSetting.ExtraMarkBehindItemsCollection, baseSetting.ExtraMarksBehindTextProperties, numberPlaceIsNeeded, posText, baseSetting.ExtraMarksBehindPositionNumberProperties);

                        if (rlo.ReinforcementType == ReinforcementType.RebarGroup)
                        {
                            markData = new MarkData(rlo.DrawingReinforcementGroup, numbers, rlo.ModelRebarGroup, 0);
                        }
                        else if (rlo.ReinforcementType == ReinforcementType.RebarSet)
                        {
                            markData = new MarkData(rlo.DrawingReinforcementSetGroup, numbers, rlo.ModelSingleRebarsFromRebarSet[0], 0);
                        }
                        else if (rlo.ReinforcementType == ReinforcementType.SingleRebar)
                        {
                            markData = new MarkData(rlo.DrawingReinforcementSingle, numbers, rlo.ModelSingleRebar, 0);
                        }

                        if (markData != null)
                        {
                            this.extraMarkBehindDimensionline.Add(markData);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Complete list of points (cluster layer rebar's extrema) of labels of concrete parts
        /// </summary>
        /// <param name="referencePoint">Central reference point of single layer</param>
        /// <param name="axis">Axis of processing</param>
        /// <param name="vectorUp">Preferred up vector for labels processing</param>
        /// <param name="baseSetting">Parameters for setting of frames annotations and labels parameters</param>
        /// <param name="settings">Line distance settings for horizontal lines</param>
        public void CompleteLines(Point referencePoint, Vector axis, Vector vectorUp, RebarGroupDimensionBaseSetting baseSetting, DimLineMarkingSetting settings)
        {
            // The concrete border lines are built only for the L and LS line types.
            // CompleteSymbols covers LS and OnlySymbol in the same way for the border symbols.
            if (settings.ConcreteLineSettingLineDistanceToType == ConcreteLineDistanceToTypeTypes.FromConcreteL || 
                settings.ConcreteLineSettingLineDistanceToType == ConcreteLineDistanceToTypeTypes.FromConcreteLS ||
                settings.ConcreteLineSettingLineDistanceToType == ConcreteLineDistanceToTypeTypes.FromLineL ||
                settings.ConcreteLineSettingLineDistanceToType == ConcreteLineDistanceToTypeTypes.FromLineLS)
            {
                this.CompleteLinesToLayerBorders(referencePoint, axis, vectorUp, baseSetting, settings);
            }
        }

        /// <summary>
        /// Complete list of points (cluster layer rebar's extrema) of non-ortogonal custom rebars
        /// </summary>
        /// <param name="customRebarsInfoList">List with information about custom rebars</param>
        /// <param name="referencePoint">Central reference point of single layer</param>
        /// <param name="axis">Axis of processing</param>
        /// <param name="vectorUp">Preferred up vector for labels processing</param>
        /// <param name="settings">Object with parameters for this method</param>
        /// <param name="baseSetting">Object with other settings (used only for check annotation type when filling symbol to custom rebar)</param>
        public void CompleteLinesOnCustomRebars(List<CustomRebarInfo> customRebarsInfoList, Point referencePoint, Vector axis, Vector vectorUp, DimLineMarkingSetting settings, RebarGroupDimensionBaseSetting baseSetting)
        {
            // The same radial test as in CompleteCustomLabels. When it holds, the end of each line
            // near the layer is cut back to the edge of the label frame stored there.
            bool isOrientationRadial = baseSetting.RadialLabelOrientationType == RadialLabelOrientationType.CircleAngledNeg;
            isOrientationRadial |= baseSetting.RadialLabelOrientationType == RadialLabelOrientationType.CircleAngledPos;
            isOrientationRadial |= baseSetting.RadialLabelOrientationType == RadialLabelOrientationType.CircleHorizontal;
            isOrientationRadial |= baseSetting.RadialLabelOrientationType == RadialLabelOrientationType.CircleParallelBefore;
            isOrientationRadial |= baseSetting.RadialLabelOrientationType == RadialLabelOrientationType.CircleParallelBehind;
            isOrientationRadial |= baseSetting.RadialLabelOrientationType == RadialLabelOrientationType.CircleParallelBelow;
            isOrientationRadial |= baseSetting.RadialLabelOrientationType == RadialLabelOrientationType.CirclePerpendBelow;
            isOrientationRadial |= baseSetting.RadialLabelOrientationType == RadialLabelOrientationType.CircleVertical;

            // Both conditions are needed: a radial orientation type alone does not trigger the
            // frame clipping unless the orientation source is Radial.
            bool isLabelOrientationSourceTypeRadial = baseSetting.LabelOrientationSourceType == LabelOrientationSourceType.Radial && isOrientationRadial;

            foreach (CustomRebarInfo cri in customRebarsInfoList)
            {
                // Rebars without geometry are skipped. Only the first geometry point is used to
                // place the line.
                if (cri.RebarGeometry.Count > 0)
                {
                    Point curPoint = cri.RebarGeometry[0];
                    // The coordinate is taken relative to referencePoint, which gives the same
                    // foot point as tempPoint in CompleteCustomLabels. With reference (0,100,0),
                    // axis x and point (350,80,0), curCoord is 350 and refPoint is (350,100,0).
                    double curCoord = axis.GetNormal().Dot(new Vector(curPoint - referencePoint));
                    Point refPoint = new Point(referencePoint + (Point)(axis.GetNormal() * curCoord));
                    Vector upVector = new Vector(vectorUp);
                    // Zeroing Z flattens the up direction into the XY plane; GetNormal then
                    // rescales it, so the distances below are exact lengths.
                    upVector.Z = 0;

                    if (settings.RebarLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromDimlineL ||
                       settings.RebarLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromDimlineLS)
                    {
                        // In the dimline mode the line has a fixed length around the foot point.
                        // With up (0,1,0), a below distance of 5 and an above distance of 30, foot
                        // (350,100,0) gives a line from (350,95,0) to (350,130,0).
                        Point firstKovPoint = new Point(refPoint);
                        firstKovPoint -= (Point)(upVector.GetNormal() * settings.VisualizedRebarLineSettingItem.DistanceBelowDimlineValue);
                        Point secondKovPoint = new Point(refPoint);
                        secondKovPoint += (Point)(upVector.GetNormal() * settings.VisualizedRebarLineSettingItem.DistanceAboveDimlineValue);

                        if (isLabelOrientationSourceTypeRadial == true)
                        {
                            // In radial mode the lower end becomes the intersection of the segment
                            // from secondKovPoint to refPoint with the stored frame. The line
                            // therefore starts at the frame rather than below the layer line.
                            firstKovPoint = Tools.CountIntersectionPointLineSegmentAndFrame(secondKovPoint, refPoint, cri.CustomRebarRadialFrameProperties, baseSetting);
                        }

                        this.linesToCustomRebarList.Add(new LineSegment(firstKovPoint, secondKovPoint));
                    }
                    else if (settings.RebarLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromRebarL ||
                       settings.RebarLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromRebarLS)
                    {
                        // In the rebar mode the line points at the geometry point nearest the
                        // foot, and no segment is added when none is found. With foot (350,100,0),
                        // nearest point (350,180,0), below 5 and above 10, the line runs from
                        // (350,95,0) to (350,170,0).
                        Point cOnPoint = Tools.GetNearestPoint(refPoint, cri.RebarGeometry);
                        if (cOnPoint != null)
                        {
                            upVector = new Vector(cOnPoint - refPoint);
                            Point startKovPoint = new Point(refPoint);
                            startKovPoint -= (Point)(upVector.GetNormal() * settings.VisualizedRebarLineSettingItem.DistanceBelowDimlineValue);
                            Vector vectorKov2 = upVector;
                            vectorKov2.Z = 0;
                            // The end point uses the Z-flattened vector, so any height difference
                            // between the foot and the rebar point is dropped.
                            Point endKovPoint = refPoint + (Point)vectorKov2 - (Point)(vectorKov2.GetNormal() * settings.VisualizedRebarLineSettingItem.DistanceAboveDimlineValue);
                            this.linesToCustomRebarList.Add(new LineSegment(startKovPoint, endKovPoint));
                        }
                    }
                    else if (settings.RebarLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromConcreteL ||
                       settings.RebarLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromConcreteLS)
                    {
                        // In the concrete mode the line runs up to the nearest shape intersection
                        // along the flattened up vector, and no segment is added when there is
                        // none. With foot (350,100,0), a hit at (350,400,0) and an above distance
                        // of 10, height is 300 and the end is (350,390,0).
                        Point cOnPoint = Tools.GetNearestIntersectionPointOnShape(refPoint, upVector);
                        if (cOnPoint != null)
                        {
                            double height = upVector.GetNormal().Dot(new Vector(cOnPoint - refPoint));
                            Point startKovPoint = new Point(refPoint);
                            startKovPoint -= (Point)(upVector.GetNormal() * settings.VisualizedRebarLineSettingItem.DistanceBelowDimlineValue);
                            Point endKovPoint = refPoint + (Point)(upVector.GetNormal() * height) - (Point)(upVector.GetNormal() * settings.VisualizedRebarLineSettingItem.DistanceAboveDimlineValue);

                            if (isLabelOrientationSourceTypeRadial == true)
                            {
                                // As in the dimline mode, radial labels move the start to the
                                // frame intersection of the segment from endKovPoint to refPoint.
                                startKovPoint = Tools.CountIntersectionPointLineSegmentAndFrame(endKovPoint, refPoint, cri.CustomRebarRadialFrameProperties, baseSetting);
                            }

                            this.linesToCustomRebarList.Add(new LineSegment(startKovPoint, endKovPoint));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Complete list of points (cluster layer rebar's extrema) of labels of concrete parts
        /// </summary>
        /// <param name="referencePoint">Central reference point of single layer</param>
        /// <param name="axis">Axis of processing</param>
        /// <param name="vectorUp">Preferred up vector for labels processing</param>
        /// <param name="baseSetting">Parameters for setting of frames annotations and labels parameters</param>
        /// <param name="settings">Line distance settings for horizontal lines</param>
        public void CompleteLinesToLayerBorders(Point referencePoint, Vector axis, Vector vectorUp, RebarGroupDimensionBaseSetting baseSetting, DimLineMarkingSetting settings)
        {
            // The left border is handled for BetweenLeft, All and their two radial forms, and the
            // right border for BetweenRight, All and their radial forms. Every other annotation
            // type adds no segments but still sets the prepare flag at the end.
            bool wouldDrawLeft = baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenLeft;
            wouldDrawLeft |= baseSetting.AnnotationType == AnnotationTypes.DimlinesAll;
            wouldDrawLeft |= baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenLeftRadialLines;
            wouldDrawLeft |= baseSetting.AnnotationType == AnnotationTypes.DimlinesAllRadialLines;

            bool wouldDrawRight = baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenRight;
            wouldDrawRight |= baseSetting.AnnotationType == AnnotationTypes.DimlinesAll;
            wouldDrawRight |= baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenRightRadialLines;
            wouldDrawRight |= baseSetting.AnnotationType == AnnotationTypes.DimlinesAllRadialLines;

            LineSegment curKovLineSegment;
            // MainPartExtrema must be set. Its min and max corners are projected onto the axis
            // relative to referencePoint. With min (0,0,0), max (1200,300,0), reference
            // (600,150,0) and axis x, lowerPoint is -600 and upperPoint is 600.
            Point minPoint = new Point(this.MainPartExtrema.MinPoint);
            Point maxPoint = new Point(this.MainPartExtrema.MaxPoint);
            double lowerPoint = axis.GetNormal().Dot(new Vector(minPoint - referencePoint));
            Vector upVector = new Vector(vectorUp);
            upVector.Z = 0;
            double upperPoint = axis.GetNormal().Dot(new Vector(maxPoint - referencePoint));

            List<double> suitableParts = new List<double>();
            if (wouldDrawLeft)
            {
                suitableParts.Add(lowerPoint);
            }

            if (wouldDrawRight)
            {
                suitableParts.Add(upperPoint);
            }

            for (int sp = 0; sp < suitableParts.Count; sp++)
            {
                curKovLineSegment = new LineSegment();
                // tempCenter is the border position on the layer line. Continuing the example, the
                // left border gives (0,150,0).
                Point tempCenter = new Point(referencePoint + (Point)(axis.GetNormal() * suitableParts[sp]));
                // The line modes give a fixed-length segment: the below distance under tempCenter
                // and the above distance over it, along the flattened up vector.
                if (settings.ConcreteLineSettingLineDistanceToType == ConcreteLineDistanceToTypeTypes.FromLineL ||
                    settings.ConcreteLineSettingLineDistanceToType == ConcreteLineDistanceToTypeTypes.FromLineLS)
                {
                    Point firstKovPoint = new Point(tempCenter);
                    firstKovPoint -= (Point)(upVector.GetNormal() * settings.ConcreteLineSettingItem.DistanceBelowDimlineValue);
                    Point secondKovPoint = new Point(tempCenter);
                    secondKovPoint += (Point)(upVector.GetNormal() * settings.ConcreteLineSettingItem.DistanceAboveDimlineValue);
                    curKovLineSegment = new LineSegment(firstKovPoint, secondKovPoint);
                }
                else if (settings.ConcreteLineSettingLineDistanceToType == ConcreteLineDistanceToTypeTypes.FromConcreteL ||
                    settings.ConcreteLineSettingLineDistanceToType == ConcreteLineDistanceToTypeTypes.FromConcreteLS)
                {
                    // isOnShape is taken before the search, because it later decides whether the
                    // hit point is used at all.
                    bool isOnShape = Tools.IsPointOnCompleteShapeLines(tempCenter);
                    Point cOnPoint = null;
                    // With opening-aware extrema counting, three searches run in turn until one
                    // returns a point: openings, the shape upward, and then the shape downward
                    // with the reversed vector. Other counting methods search the shape upward
                    // only.
                    if (baseSetting.ExtremaCountingMethodType == ExtremaCountType.GroupDirectionPartIntersectOpenings)
                    {
                        //method more fexible with openings
                        cOnPoint = Tools.GetNearestIntersectionPointOfOpenings(tempCenter, upVector);
                        if (cOnPoint == null)
                        {
                            //push up if openings are in path
                            cOnPoint = Tools.GetNearestIntersectionPointOnShape(tempCenter, upVector);
                        }

                        if (cOnPoint == null)
                        {
                            cOnPoint = Tools.GetNearestIntersectionPointOnShape(tempCenter, upVector * -1);
                        }
                    }
                    else
                    {
                        cOnPoint = Tools.GetNearestIntersectionPointOnShape(tempCenter, upVector);
                    }

                    if (cOnPoint != null)
                    {
                        // height is signed along the upward normal, so a hit found by the downward
                        // search gives a negative value. For example, tempCenter (0,150,0), a hit
                        // at (0,0,0), up (0,1,0) and an above distance of 10 give height -150 and
                        // an end at (0,-10,0).
                        double height = upVector.GetNormal().Dot(new Vector(cOnPoint - tempCenter));
                        Point firstKovPoint = new Point(tempCenter);
                        firstKovPoint -= (Point)(upVector.GetNormal() * settings.ConcreteLineSettingItem.DistanceBelowDimlineValue);
                        Point secondKovPoint = tempCenter;
                        // When tempCenter already lies on the shape lines, the hit is ignored and
                        // the segment is symmetric, with both ends at the below distance from
                        // tempCenter.
                        if (isOnShape)
                        {
                            secondKovPoint += (Point)(upVector.GetNormal() * settings.ConcreteLineSettingItem.DistanceBelowDimlineValue);
                        }
                        else
                        {
                            secondKovPoint = tempCenter + (Point)(upVector.GetNormal() * height) - (Point)(upVector.GetNormal() * settings.ConcreteLineSettingItem.DistanceAboveDimlineValue);
                        }

                        curKovLineSegment = new LineSegment(firstKovPoint, secondKovPoint);
                    }
                }

                // The segment is added in every case, including the default LineSegment left when
                // the concrete search found no intersection.
                this.LinesToConcreteList.Add(curKovLineSegment);
            }

            // The flag is set whenever this method runs, even when no border applied and the list
            // stayed empty.
            this.linesToConcreteListPrepareFlag = true;
        }

        /// <summary>
        /// Complete list of symbol points (cluster layer rebar's extrema) of labels of concrete parts
        /// </summary>
        /// <param name="referencePoint">Central reference point of single layer</param>
        /// <param name="axis">Axis of processing</param>
        /// <param name="baseSetting">Parameters for setting of frames annotations and labels parameters</param>
        /// <param name="settings">Line distance settings for horizontal lines</param>
        public void CompleteSymbols(Point referencePoint, Vector axis, RebarGroupDimensionBaseSetting baseSetting, DimLineMarkingSetting settings)
        {
            if (settings.ConcreteLineSettingLineDistanceToType == ConcreteLineDistanceToTypeTypes.FromConcreteLS ||
                settings.ConcreteLineSettingLineDistanceToType == ConcreteLineDistanceToTypeTypes.FromLineLS ||
                settings.ConcreteLineSettingLineDistanceToType == ConcreteLineDistanceToTypeTypes.OnlySymbol)
            {
                this.CompleteSymbolsToLayerBorders(referencePoint, axis, baseSetting, settings);
            }
        }

        /// <summary>
        /// Complete list of symbol points (cluster layer rebar's extrema) of non-ortogonal custom rebars
        /// </summary>
        /// <param name="customRebarsInfoList">List with information about custom rebars</param>
        /// <param name="referencePoint">Central reference point of single layer</param>
        /// <param name="axis">Axis of processing</param>
        public void CompleteSymbolsOnCustomRebars(List<CustomRebarInfo> customRebarsInfoList, Point referencePoint, Vector axis)
        {
            // Each symbol sits at the foot of the rebar's first geometry point on the layer line;
            // rebars without geometry are skipped. With reference (0,100,0), axis x and point
            // (350,80,0), the symbol goes at (350,100,0). The list is appended to and never
            // cleared here.
            foreach (CustomRebarInfo cri in customRebarsInfoList)
            {
                if (cri.RebarGeometry.Count > 0)
                {
                    double curCoord = axis.GetNormal().Dot(new Vector(cri.RebarGeometry[0]));
                    double refCoord = axis.GetNormal().Dot(new Vector(referencePoint));
                    Point symbolPoint = referencePoint + (Point)(axis.GetNormal() * (curCoord - refCoord));
                    this.symbolCustomRebarList.Add(symbolPoint);
                }
            }
        }

        /// <summary>
        /// Complete list of points (cluster layer rebar's extrema) of labels of concrete parts
        /// </summary>
        /// <param name="referencePoint">Central reference point of single layer</param>
        /// <param name="axis">Axis of processing</param>
        /// <param name="baseSetting">Parameters for setting of frames annotations and labels parameters</param>
        /// <param name="setting">Settings of marking annotation lines</param>
        public void CompleteSymbolsToLayerBorders(Point referencePoint, Vector axis, RebarGroupDimensionBaseSetting baseSetting, DimLineMarkingSetting setting)
        {
            // The left and right tests match those in CompleteLinesToLayerBorders, so symbols and
            // concrete lines appear on the same sides.
            bool wouldDrawLeft = baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenLeft;
            wouldDrawLeft |= baseSetting.AnnotationType == AnnotationTypes.DimlinesAll;
            wouldDrawLeft |= baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenLeftRadialLines;
            wouldDrawLeft |= baseSetting.AnnotationType == AnnotationTypes.DimlinesAllRadialLines;

            bool wouldDrawRight = baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenRight;
            wouldDrawRight |= baseSetting.AnnotationType == AnnotationTypes.DimlinesAll;
            wouldDrawRight |= baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenRightRadialLines;
            wouldDrawRight |= baseSetting.AnnotationType == AnnotationTypes.DimlinesAllRadialLines;

            DimensionLineDataComparer dimLineDataComparer = new DimensionLineDataComparer(axis);
            // The list is sorted in place along the axis before its ends are read. This also fixes
            // the order that FirtsDimensionLinePoint and LastDimensionLinePoint see later, for
            // example in PlaceExtraMarks.
            this.DimensionLineDatas.Sort(dimLineDataComparer);

            if (this.DimensionLineDatas != null && this.DimensionLineDatas.Count >= 1)
            {
                DimensionLineData firstDimensionLine = this.DimensionLineDatas[0];
                DimensionLineData lastDimensionLine = this.DimensionLineDatas[this.DimensionLineDatas.Count - 1];
                if (firstDimensionLine != null && firstDimensionLine.PointList.Count >= 2 && 
                    lastDimensionLine != null && lastDimensionLine.PointList.Count >= 2)
                {
                    // Both chain ends are projected onto the layer line through referencePoint, so
                    // their offset across the axis is dropped. With reference (0,100,0), axis x
                    // and a first point at (120,95,0), lowerPoint is 120 and the symbol goes at
                    // (120,100,0).
                    double lowerPoint = axis.GetNormal().Dot(new Vector(firstDimensionLine.PointList[0] - referencePoint));
                    double upperPoint = axis.GetNormal().Dot(new Vector(lastDimensionLine.PointList[lastDimensionLine.PointList.Count - 1] - referencePoint));
                    Point firstPoint = new Point( referencePoint + (Point)(axis.GetNormal() * lowerPoint));
                    Point secondPoint = new Point(referencePoint + (Point)(axis.GetNormal() * upperPoint));

                    if (wouldDrawLeft)
                    {
                        this.symbolBorderList.Add(firstPoint);
                    }

                    if (wouldDrawRight)
                    {
                        this.symbolBorderList.Add(secondPoint);
                    }

                    // The flag is not set when DimensionLineDatas is empty, as with DimlinesOnly,
                    // where lines live on the entities. In that case DrawSymbols draws nothing.
                    this.symbolBorderListPrepareFlag = true;
                }
            }
        }

        /// <summary>
        /// Draw annotation lines and labels in one cluster of layers
        /// </summary>
        /// <param name="view">Rebar processing view</param>
        /// <param name="baseSetting">Common paramenters of plugin</param>
        /// <param name="dimlineMarkingSetting">Parameters for marking annotation lines</param>
        public void Draw(View view, RebarGroupDimensionBaseSetting baseSetting, DimLineMarkingSetting dimlineMarkingSetting)
        {
            // Each step draws only what the Complete methods prepared; the empty lists and unset
            // flags make the matching steps draw nothing. The connector lines to the extra marks
            // are not drawn here but by DrawDimlinesToExtraMarks.
            this.DrawDimensionLines(view, baseSetting);
            this.DrawSymbols(view, dimlineMarkingSetting);
            this.DrawLinesToConcrete(view, dimlineMarkingSetting);
            this.DrawLinesToCustomRebars(view, dimlineMarkingSetting);
            this.DrawCustomSymbols(view, dimlineMarkingSetting);
            this.DrawExtraMarks();
        }

        /// <summary>
        /// Draw lines between dimlines and extra mark group in one cluster of layers
        /// </summary>
        /// <param name="view">Rebar processing view</param>
        /// <param name="baseSetting">Common paramenters of plugin</param>
        public void DrawDimlinesToExtraMarks(View view, RebarGroupDimensionBaseSetting baseSetting)
        {
            // A connector is drawn for each side that has mark data. DrawDimlineToExtraMark reads
            // the Width of that side's composite, so PlaceExtraMarks must have built it first.
            if (this.extraMarkAtFrontDimensionline != null && this.extraMarkAtFrontDimensionline.Count > 0)
            {
                this.DrawDimlineToExtraMark(true, view, baseSetting);
            }

            if (this.extraMarkBehindDimensionline != null && this.extraMarkBehindDimensionline.Count > 0)
            {
                this.DrawDimlineToExtraMark(false, view, baseSetting);
            }
        }

        /// <summary>
        /// Draw extra marks in one cluster of layers
        /// </summary>
        public void DrawExtraMarks()
        {
            // The composites are drawn only if PlaceExtraMarks created them. A side with no mark
            // data, or no up vector, stays null and is skipped.
            if (this.extraMarkStructureCompositeAtFront != null)
            {
                this.extraMarkStructureCompositeAtFront.Draw();
            }

            if (this.extraMarkStructureCompositeBehind != null)
            {
                this.extraMarkStructureCompositeBehind.Draw();
            }
        }

        /// <summary>
        /// Fill involved reinforcements in the layer
        /// </summary>
        public void FillInvolvedReinforcementsInTheLayer()
        {
            // The collection is rebuilt from scratch. Every range of every entity is offered in
            // list order, and the first link for each model Identifier is kept.
            this.involvedReinforcements.Clear();
            foreach (RebarGroupEntity rge in this.GroupingRebarDataList)
            {
                foreach (RangeGroupData rgd in rge.RangeDatas)
                {
                    this.AddUniqueModelReinforcementToInvolvedReinforcentCollection(rgd.ModelReinforcement, rgd.DrawingReinforcement);
                }
            }
        }

        /// <summary>
        /// Counts orthogonal coordinates extrema points of model part
        /// </summary>
        /// <param name="minPoint">Lower extrema rebar point in reibohody model</param>
        /// <param name="maxPoint">Upper extrema rebar points in reibohody model</param>
        /// <param name="refPoint">Central reference point for layers</param>
        /// <param name="axis">Directional axis of layer</param>
        public void GetMainPartExtremaPoints(ref Point minPoint, ref Point maxPoint, Point refPoint, Vector axis)
        {
            // The ref points are replaced only when both inputs are non-null and MainPartExtrema
            // is set; otherwise the caller keeps its own values, often new Point() at the origin.
            // With offsets -600 and 600, reference (600,150,0) and axis x, the results are
            // (0,150,0) and (1200,150,0).
            if (minPoint != null && maxPoint != null && this.MainPartExtrema != null)
            {
                double loCoord = 0;
                double upCoord = 0;
                Tools.FindMinMaxXByExtrema(refPoint, axis, this.MainPartExtrema, out loCoord, out upCoord);
                minPoint = new Point(refPoint + (Point)(axis.GetNormal() * loCoord));
                maxPoint = new Point(refPoint + (Point)(axis.GetNormal() * upCoord));
            }
        }

        /// <summary>
        /// Counts nearest range to insertion point
        /// </summary>
        /// <param name="view">Rebar processing view</param>
        /// <param name="nearestEntity">Selected nearest entity</param>
        /// <param name="nearestRangeGroupData">Selected nearest range</param>
        /// <param name="nearestDistance">Distance to the insertion point</param>
        /// <param name="insertionPoint">Insertion point</param>
        /// <param name="axis">Axis of processing</param>
        public void GetNearestRangesToInsertionPoint(View view, ref RebarGroupEntity nearestEntity, ref RangeGroupData nearestRangeGroupData, ref double nearestDistance, Point insertionPoint, Vector axis)
        {
            // Every range of every entity is tested, and the range whose midpoint along the axis
            // is closest to the insertion point wins. On a tie the earlier range is kept.
            // nearestDistance is reset to double.MaxValue first, so its value on entry is ignored.
            // If there are no ranges, it stays at that value and the other ref arguments are left
            // unchanged.
            if (insertionPoint != null)
            {
                nearestDistance = double.MaxValue;
                double midCoord;
                Point midPoint;
                double vectorXPointsDifference;
                double highestXCoord;
                foreach (RebarGroupEntity rgd in this.GroupingRebarDataList)
                {
                    foreach (RangeGroupData rgd2 in rgd.RangeDatas)
                    {
                        // The midpoint coordinate is the range start's offset from the insertion
                        // point plus half of TotalWidth. A start at (100,0,0), width 60, insertion
                        // (0,0,0) and axis x give midCoord 130.
                        midCoord = axis.GetNormal().Dot(new Vector(rgd2.StartPoint - insertionPoint));
                        midCoord += rgd2.TotalWidth() * 0.5;
                        midPoint = new Point(insertionPoint + (Point)(axis.GetNormal() * midCoord));
                        // Since midPoint lies at the insertion point plus axis times midCoord,
                        // this difference works out to minus midCoord; in the example it is -130.
                        vectorXPointsDifference = axis.GetNormal().Dot(new Vector(insertionPoint)) - axis.GetNormal().Dot(new Vector(midPoint));

                        highestXCoord = Math.Abs(vectorXPointsDifference);
                        if (highestXCoord < Math.Abs(nearestDistance))
                        {
                            // The stored distance keeps its sign, so a caller can tell which side
                            // the range lies on. The comparison above uses absolute values.
                            nearestDistance = vectorXPointsDifference;
                            nearestEntity = rgd;
                            nearestRangeGroupData = rgd2;
                            this.nearestRebarGroupEntity = nearestEntity;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets RebarGroupEntity by group number (set to single)
        /// </summary>
        /// <param name="rebarGroupEntity">Required RebarGroupEntity</param>
        /// <param name="groupNumber">Number of group bounded to associativity ID</param>
        public void GetRebarGroupEntityByGroupNumber(ref RebarGroupEntity rebarGroupEntity, int groupNumber)
        {
            // Group numbers count from 1 and are turned into a list index clamped to the valid
            // range. groupNumber 0 gives index 0, and 7 with three entities gives index 2. The
            // list must not be empty, because index 0 is read even then.
            int mainGroupNumber = groupNumber;
            mainGroupNumber--;
            if (mainGroupNumber < 0)
            {
                mainGroupNumber = 0;
            }
            else if (mainGroupNumber > this.GroupingRebarDataList.Count - 1)
            {
                mainGroupNumber = this.GroupingRebarDataList.Count - 1;
            }

            rebarGroupEntity = this.GroupingRebarDataList[mainGroupNumber];
            // Storing the result here is what lets a later CompleteDimensionLines call take the
            // one-range path for Type3 settings.
            this.rebarGroupEntityByGroupNumber = rebarGroupEntity;
        }

        /// <summary>
        /// Places extra marks group - note structure composite
        /// </summary>
        /// <param name="view">Rebar processing view</param>
        /// <param name="baseSetting">Common paramenters of plugin</param>
        public void PlaceExtraMarks(View view, RebarGroupDimensionBaseSetting baseSetting)
        {
            // Nothing is placed unless at least one side has mark data. Both sides share the same
            // chain end points and up vector.
            if ((this.extraMarkAtFrontDimensionline != null && this.extraMarkAtFrontDimensionline.Count > 0) ||
                (this.extraMarkBehindDimensionline != null && this.extraMarkBehindDimensionline.Count > 0))
            {
                Point firstPoint = this.FirtsDimensionLinePoint;
                Point lastPoint = this.LastDimensionLinePoint;
                // GetUpVectorOfDimline reorders the two points from left to right through ref, so
                // direction below always runs from the left end to the right end.
                Vector upVector = this.GetUpVectorOfDimline(ref firstPoint, ref lastPoint);
                if (upVector != null)
                {
                    Vector direction = new Vector(lastPoint - firstPoint);
                    if (this.extraMarkAtFrontDimensionline != null && this.extraMarkAtFrontDimensionline.Count > 0)
                    {
                        this.extraMarkStructureCompositeAtFront =
                            Tools.CreateMarkStructure(view, this.extraMarkAtFrontDimensionline, true, true, baseSetting.ExtraMarksAtBeginPositionPlaceType, baseSetting) as TypingBoxStructureComposite;
                        // The item spacing setting is multiplied by the view scale to turn it into
                        // model units.
                        this.extraMarkStructureCompositeAtFront.SpaceBetweenItems = baseSetting.ExtraMarkSpaceBetweenItems * view.Attributes.Scale;
                        this.extraMarkStructureCompositeAtFront.SetDirection(direction);
                        // The phrase is laid out at the origin first so that its Width and Height
                        // are known. CountInsertionPointOfExtraMark needs those sizes and reads
                        // them from this field, so the composite must be assigned before that
                        // call.
                        Tools.PrepareNotesInPhrase(ref this.extraMarkStructureCompositeAtFront, view, new Point(), baseSetting);
                        Point insertionPoint = this.CountInsertionPointOfExtraMark(ref this.extraMarkStructureCompositeAtFront, view, true, firstPoint, lastPoint, upVector, baseSetting);
                        // Only after the insertion point is known is the composite's centre moved
                        // there.
                        this.extraMarkStructureCompositeAtFront.MoveCenterPointToPoint(insertionPoint);
                    }

                    if (this.extraMarkBehindDimensionline != null && this.extraMarkBehindDimensionline.Count > 0)
                    {
                        this.extraMarkStructureCompositeBehind =
                            Tools.CreateMarkStructure(view, this.extraMarkBehindDimensionline, true, true, baseSetting.ExtraMarksBehindPositionPlaceType, baseSetting) as TypingBoxStructureComposite;
                        this.extraMarkStructureCompositeBehind.SpaceBetweenItems = baseSetting.ExtraMarkSpaceBetweenItems * view.Attributes.Scale;
                        this.extraMarkStructureCompositeBehind.SetDirection(direction);
                        Tools.PrepareNotesInPhrase(ref this.extraMarkStructureCompositeBehind, view, new Point(), baseSetting);
                        Point insertionPoint = this.CountInsertionPointOfExtraMark(ref this.extraMarkStructureCompositeBehind, view, false, firstPoint, lastPoint, upVector, baseSetting);
                        this.extraMarkStructureCompositeBehind.MoveCenterPointToPoint(insertionPoint);
                    }
                }
            }
        }

        /// <summary>
        /// Adds extreme dimension line to point list
        /// </summary>
        /// <param name="pointList">List of points where extreme rebars (line) position will be added</param>
        /// <param name="refPoint">Reference point used for coordinates</param>
        /// <param name="axis">Axis line (from bottom to top)</param>
        /// <param name="addMinimal">If minimal (bottom) extreme will be added to point list</param>
        /// <param name="addMaximal">If maximal (upper) extreme will be added to point list</param>
        private void AddExtremaPointsToPointList(ref PointList pointList, Point refPoint, Vector axis, bool addMinimal, bool addMaximal)
        {
            // The main part's lower and upper extrema are added along the axis, each only if no
            // existing point lies within 1 unit of it in X. The test compares X only, as
            // refPoint.X plus the offset. With refPoint X 600 and a lower offset of -600, the
            // candidate X is 0, so an existing point at X 0.4 blocks it.
            if (pointList != null && this.MainPartExtrema != null)
            {
                double loCoord = 0;
                double upCoord = 0;
                Tools.FindMinMaxXByExtrema(refPoint, axis, this.MainPartExtrema, out loCoord, out upCoord);
                bool isCorrect;

                if (addMinimal)
                {
                    isCorrect = true;
                    foreach (Point dlPoint in pointList)
                    {
                        if (Math.Abs(dlPoint.X - (refPoint.X + loCoord)) < 1)
                        {
                            isCorrect = false;
                        }
                    }

                    if (isCorrect)
                    {
                        pointList.Add(refPoint + (Point)(axis.GetNormal() * loCoord));
                    }
                }

                if (addMaximal)
                {
                    isCorrect = true;
                    foreach (Point dlPoint in pointList)
                    {
                        if (Math.Abs(dlPoint.X - (refPoint.X + upCoord)) < 1)
                        {
                            isCorrect = false;
                        }
                    }

                    if (isCorrect)
                    {
                        pointList.Add(refPoint + (Point)(axis.GetNormal() * upCoord));
                    }
                }
            }
        }

        /// <summary>
        /// Add unique reinforcement to the collection
        /// </summary>
        /// <param name="modelReinforcement">Model reinforcement</param>
        /// <param name="drawingReinforcement">Drawing reinforcement</param>
        private void AddUniqueModelReinforcementToInvolvedReinforcentCollection(Reinforcement modelReinforcement, ReinforcementBase drawingReinforcement)
        {
            // Null model or drawing reinforcements are ignored. A link counts as present when its
            // stored model object of the matching type has the same Identifier.
            if (modelReinforcement != null && drawingReinforcement != null)
            {
                bool isReinforcementAlredyInCollection = false;
                foreach (ReinforcementLinkObject rlo in this.involvedReinforcements)
                {
                    isReinforcementAlredyInCollection |= rlo.ReinforcementType == ReinforcementType.SingleRebar && rlo.ModelSingleRebar.Identifier.Equals(modelReinforcement.Identifier);
                    isReinforcementAlredyInCollection |= rlo.ReinforcementType == ReinforcementType.RebarGroup && rlo.ModelRebarGroup.Identifier.Equals(modelReinforcement.Identifier);
                    // Set links are compared through their first stored rebar, which is the one
                    // added below when the link is created.
                    isReinforcementAlredyInCollection |= rlo.ReinforcementType == ReinforcementType.RebarSet && rlo.ModelSingleRebarsFromRebarSet[0].Identifier.Equals(modelReinforcement.Identifier);
                }

                if (!isReinforcementAlredyInCollection)
                {
                    ReinforcementLinkObject rlo = new ReinforcementLinkObject();
                    // The link type comes from the exact runtime type of the drawing
                    // reinforcement; GetType equality does not match subclasses.
                    if (drawingReinforcement.GetType() == typeof(Tekla.Structures.Drawing.ReinforcementSingle))
                    {
                        rlo.ReinforcementType = ReinforcementType.SingleRebar;
                        rlo.ModelSingleRebar = modelReinforcement as SingleRebar;
                        rlo.DrawingReinforcementSingle = drawingReinforcement as ReinforcementSingle;
                    }
                    else if (drawingReinforcement.GetType() == typeof(Tekla.Structures.Drawing.ReinforcementGroup))
                    {
                        rlo.ReinforcementType = ReinforcementType.RebarGroup;
                        rlo.ModelRebarGroup = modelReinforcement as RebarGroup;
                        rlo.DrawingReinforcementGroup = drawingReinforcement as ReinforcementGroup;
                    }
                    else if (drawingReinforcement.GetType() == typeof(Tekla.Structures.Drawing.ReinforcementSetGroup))
                    {
                        rlo.ReinforcementType = ReinforcementType.RebarSet;
                        rlo.ModelSingleRebarsFromRebarSet.Add(modelReinforcement as SingleRebar);
                        rlo.DrawingReinforcementSetGroup = drawingReinforcement as ReinforcementSetGroup;
                    }

                    if (rlo != null)
                    {
                        this.involvedReinforcements.Add(rlo);
                    }
                }
            }
        }

        /// <summary>
        /// Complete list of start and end  points of dimension lines between ranges
        /// </summary>
        /// <param name="referencePoint">Central reference point of single layer</param>
        /// <param name="axis">Axis of processing</param>
        /// <param name="directionUp">Preferred direction up for radial line type</param>
        /// <param name="baseSetting">Plugin base setting parameters</param>
        private void CompleteDimensionLinesBetweenRanges(Point referencePoint, Vector axis, Vector directionUp, RebarGroupDimensionBaseSetting baseSetting)
        {
            // Nothing is produced for DimlinesOnlyRadialLines. Each dimension line here has
            // distance 0 and the base dimension attributes.
            DimensionLineData tDLD = null;
            PointList pl = new PointList();
            double distance = 0.0;

            if (baseSetting.AnnotationType != AnnotationTypes.DimlinesOnlyRadialLines)
            {
                Point firstTrue = null;
                Point lastTrue = null;
                // maxY and minY act as a running minimum and a running maximum of the border
                // offsets. They start at the opposite extremes so that the first comparison always
                // replaces them.
                double maxY = double.MaxValue;
                double minY = double.MinValue;
                // A single entity produces no gap lines; its own borders become the chain ends.
                if (this.GroupingRebarDataList.Count == 1)
                {
                    double minValue = this.GroupingRebarDataList[0].BorderMin;
                    double maxValue = this.GroupingRebarDataList[0].BorderMax;
                    double refPointX = axis.GetNormal().Dot(new Vector(referencePoint));
                    double minPointX = minValue - refPointX;
                    double maxPointX = maxValue - refPointX;
                    firstTrue = new Point(referencePoint) + (Point)(axis.GetNormal() * minPointX);
                    lastTrue = new Point(referencePoint) + (Point)(axis.GetNormal() * maxPointX);
                }
                else if (this.GroupingRebarDataList.Count > 1)
                {
                    RebarGroupEntityComparer rebarGroupEntityComparer = new RebarGroupEntityComparer();
                    // The shared GroupingRebarDataList is sorted in place, so later readers see it
                    // in comparer order.
                    this.GroupingRebarDataList.Sort(rebarGroupEntityComparer);
                    for (int i = 0; i < this.GroupingRebarDataList.Count - 1; i++)
                    {
                        RebarGroupEntity firstInterval = this.GroupingRebarDataList[i];
                        RebarGroupEntity secondInterval = this.GroupingRebarDataList[i + 1];

                        if (firstInterval != null && secondInterval != null)
                        {
                            double firstIntervalFirstValue = firstInterval.BorderMin;
                            double firstIntervalSecondValue = firstInterval.BorderMax;
                            double firstIntervalRefPointX = axis.GetNormal().Dot(new Vector(referencePoint));
                            double firstIntervalMinPointX = firstIntervalFirstValue - firstIntervalRefPointX;
                            double firstIntervalMaxPointX = firstIntervalSecondValue - firstIntervalRefPointX;
                            Point firstIntervalFirstPoint = new Point(referencePoint) + (Point)(axis.GetNormal() * firstIntervalMinPointX);
                            Point firstIntervalSecondPoint = new Point(referencePoint) + (Point)(axis.GetNormal() * firstIntervalMaxPointX);

                            double secondIntervalFirstValue = secondInterval.BorderMin;
                            double secondIntervalSecondValue = secondInterval.BorderMax;
                            double secondIntervalRefPointX = axis.GetNormal().Dot(new Vector(referencePoint));
                            double secondIntervalMinPointX = secondIntervalFirstValue - secondIntervalRefPointX;
                            double secondIntervalMaxPointX = secondIntervalSecondValue - secondIntervalRefPointX;
                            Point secondIntervalFirstPoint = new Point(referencePoint) + (Point)(axis.GetNormal() * secondIntervalMinPointX);
                            Point secondIntervalSecondPoint = new Point(referencePoint) + (Point)(axis.GetNormal() * secondIntervalMaxPointX);

                            // Each adjacent pair gets one line spanning the gap, from the first
                            // entity's BorderMax point to the second's BorderMin point. With
                            // entities [100,200] and [350,500] and a reference at axis coordinate
                            // 0, the gap line runs from 200 to 350.
                            pl = new PointList();
                            pl.Add(firstIntervalSecondPoint);
                            pl.Add(secondIntervalFirstPoint);

                            tDLD = new DimensionLineData(pl, distance, referencePoint, directionUp, baseSetting.AttributesForDimLine);
                            this.DimensionLineDatas.Add(tDLD);

                            // These four tests track the outermost borders over all pairs. In the
                            // example, firstTrue ends at 100 and lastTrue at 500.
                            if (firstIntervalMinPointX < maxY)
                            {
                                maxY = firstIntervalMinPointX;
                                firstTrue = firstIntervalFirstPoint;
                            }

                            if (firstIntervalMaxPointX > minY)
                            {
                                minY = firstIntervalMaxPointX;
                                lastTrue = firstIntervalSecondPoint;
                            }

                            if (secondIntervalMinPointX < maxY)
                            {
                                maxY = secondIntervalMinPointX;
                                firstTrue = secondIntervalFirstPoint;
                            }

                            if (secondIntervalMaxPointX > minY)
                            {
                                minY = secondIntervalMaxPointX;
                                lastTrue = secondIntervalSecondPoint;
                            }
                        }
                    }
                }

                Point firstPoint = new Point();
                Point secondPoint = new Point();

                // The left radial form joins the outermost lower border to the main part minimum,
                // sorted along the axis. With a main part from 0 to 800 along the axis, that line
                // runs from 0 to 100. If MainPartExtrema is unset, the origin Point is used
                // instead.
                if (baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenLeftRadialLines || baseSetting.AnnotationType == AnnotationTypes.DimlinesAllRadialLines)
                {
                    pl = new PointList();
                    this.GetMainPartExtremaPoints(ref firstPoint, ref secondPoint, referencePoint, axis);
                    pl.Add(firstTrue);
                    pl.Add(firstPoint);
                    Tools.SortPointListByAxis(ref pl, axis);

                    DimensionLineData tDLD2 = new DimensionLineData(pl, distance, referencePoint, directionUp, baseSetting.AttributesForDimLine);
                    this.DimensionLineDatas.Add(tDLD2);
                }

                // The right radial form joins the outermost upper border to the main part maximum;
                // in the example it runs from 500 to 800.
                if (baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenRightRadialLines || baseSetting.AnnotationType == AnnotationTypes.DimlinesAllRadialLines)
                {
                    pl = new PointList();
                    this.GetMainPartExtremaPoints(ref firstPoint, ref secondPoint, referencePoint, axis);

                    pl.Add(lastTrue);
                    pl.Add(secondPoint);
                    Tools.SortPointListByAxis(ref pl, axis);

                    DimensionLineData tDLD2 = new DimensionLineData(pl, distance, referencePoint, directionUp, baseSetting.AttributesForDimLine);
                    this.DimensionLineDatas.Add(tDLD2);
                }
            }
        }

        /// <summary>
        /// Complete list of start and end  points of dimension lines inside every ranges
        /// </summary>
        /// <param name="referencePoint">Central reference point of single layer</param>
        /// <param name="axis">Axis of processing</param>
        /// <param name="directionUp">Preferred direction up for radial line type</param>
        /// <param name="baseSetting">Plugin base setting parameters</param>
        private void CompleteDimensionLinesWithinRanges(Point referencePoint, Vector axis, Vector directionUp, RebarGroupDimensionBaseSetting baseSetting)
        {
            // One line is made per entity. It holds the rebar positions of the entity's first
            // range only when GroupDimensionLineSize is FirstGroup; otherwise its point list is
            // empty.
            PointList pl = new PointList();
            double distance = 0.0;
            foreach (RebarGroupEntity rge in this.GroupingRebarDataList)
            {
                pl = new PointList();
                if (baseSetting.GroupDimensionLineSize == WhichGroupRangeItemType.FirstGroup && rge.RangeDatas.Count > 0)
                {
                    RangeGroupData rgd = rge.RangeDatas[0];
                    pl = rgd.GetRebarPositions(axis, referencePoint, baseSetting);
                }

                DimensionLineData tDLD = new DimensionLineData(pl, distance, referencePoint, directionUp, baseSetting.AttributesForDimLine);

                // For DimlinesOnly the line is stored on the entity instead of in
                // DimensionLineDatas, which is why the first and last point getters have a
                // fallback path.
                if (baseSetting.AnnotationType == AnnotationTypes.DimlinesOnly)
                {
                    rge.DimensionLineData = tDLD;
                }
                else
                {
                    this.DimensionLineDatas.Add(tDLD);
                }
            }

            Point modelExteremaMinPoint = new Point();
            Point modelExteremaMaxPoint = new Point();

            this.GetMainPartExtremaPoints(ref modelExteremaMinPoint, ref modelExteremaMaxPoint, referencePoint, axis);

            List<DimensionLineData> tempDimensionDatasForBorders = new List<DimensionLineData>();

            // Gap lines are collected in a separate list and appended after the loop, so the loop
            // only walks the per-group lines. Each pair joins the last point of group i to the
            // first point of group i+1 in GroupingRebarDataList order, before the final sort.
            // A group with an empty point list gets no gap line.
            for (int i = 0; i < this.DimensionLineDatas.Count - 1; i++)
            {
                DimensionLineData firstGroupData = this.DimensionLineDatas[i];
                bool isConditionMet = false;
                isConditionMet |= baseSetting.AnnotationType == AnnotationTypes.DimlinesAll;
                isConditionMet |= baseSetting.AnnotationType == AnnotationTypes.DimlinesBetween;
                isConditionMet |= baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenLeft;
                isConditionMet |= baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenRight;
                if (isConditionMet)
                {
                    DimensionLineData secondGroupData = this.DimensionLineDatas[i + 1];
                    if (secondGroupData != null && firstGroupData.PointList.Count > 0 && secondGroupData.PointList.Count > 0)
                    {
                        pl = new PointList();
                        pl.Add(firstGroupData.PointList[firstGroupData.PointList.Count - 1]);
                        pl.Add(secondGroupData.PointList[0]);

                        DimensionLineData tDLD2 = new DimensionLineData(pl, distance, referencePoint, directionUp, baseSetting.AttributesForDimLine);
                        tempDimensionDatasForBorders.Add(tDLD2);
                    }
                }
            }

            // The border lines use the first and last entries as they stand before the final sort.
            // For BetweenLeft or All, the main part minimum is joined to the first point of the
            // first line. For BetweenRight or All, the last point of the last line is joined to
            // the main part maximum.
            if (this.DimensionLineDatas.Count > 0)
            {
                if (baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenLeft || 
                    baseSetting.AnnotationType == AnnotationTypes.DimlinesAll)
                {
                    DimensionLineData firstGroupData = this.DimensionLineDatas[0];
                    if (firstGroupData.PointList.Count > 0)
                    {
                        pl = new PointList();
                        pl.Add(modelExteremaMinPoint);
                        pl.Add(firstGroupData.PointList[0]);

                        DimensionLineData tDLD2 = new DimensionLineData(pl, distance, referencePoint, directionUp, baseSetting.AttributesForDimLine);
                        tempDimensionDatasForBorders.Add(tDLD2);
                    }
                }

                if (baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenRight || 
                    baseSetting.AnnotationType == AnnotationTypes.DimlinesAll)
                {
                    DimensionLineData lastGroupData = this.DimensionLineDatas[this.DimensionLineDatas.Count - 1];
                    if (lastGroupData.PointList.Count > 0)
                    {
                        pl = new PointList();
                        pl.Add(lastGroupData.PointList[lastGroupData.PointList.Count - 1]);
                        pl.Add(modelExteremaMaxPoint);

                        DimensionLineData tDLD2 = new DimensionLineData(pl, distance, referencePoint, directionUp, baseSetting.AttributesForDimLine);
                        tempDimensionDatasForBorders.Add(tDLD2);
                    }
                }
            }

            foreach (DimensionLineData rdhp in tempDimensionDatasForBorders)
            {
                this.DimensionLineDatas.Add(rdhp);
            }

            DimensionLineDataComparer dimLineDataComparer = new DimensionLineDataComparer(axis);
            // The final sort by DimensionLineDataComparer on the axis mixes the gap, border and
            // range lines into one ordered chain for the point getters and the symbols.
            this.DimensionLineDatas.Sort(dimLineDataComparer);
        }

        /// <summary>
        /// Complete list of start and end  points of dimension line to one range
        /// </summary>
        /// <param name="referencePoint">Central reference point of single layer</param>
        /// <param name="axis">Axis of processing</param>
        /// <param name="directionUp">Preferred direction up for radial line type</param>
        /// <param name="baseSetting">Plugin base setting parameters</param>
        private void CompleteDimensionsToOneRange(Point referencePoint, Vector axis, Vector directionUp, RebarGroupDimensionBaseSetting baseSetting)
        {
            // Only the left, right and all radial types produce lines here; BetweenRadialLines and
            // OnlyRadialLines produce none. No selected entity means no lines.
            if (baseSetting.AnnotationType != AnnotationTypes.DimlinesBetweenRadialLines && baseSetting.AnnotationType != AnnotationTypes.DimlinesOnlyRadialLines)
            {
                if(this.rebarGroupEntityByGroupNumber != null)
                {
                    double distance = 0.0;
                    double firstValue = this.rebarGroupEntityByGroupNumber.BorderMin;
                    double secondValue = this.rebarGroupEntityByGroupNumber.BorderMax;
                    double refPointX = axis.GetNormal().Dot(new Vector(referencePoint));
                    // The entity's borders are turned into points on the layer line. With borders
                    // 300 and 500, a reference at axis coordinate 0 and main part extrema at 0 and
                    // 800, the lines become 0 to 300 and 500 to 800 after sorting along the axis.
                    double firstPointX = firstValue - refPointX;
                    double secondPointX = secondValue - refPointX;
                    Point firstPoint = new Point(referencePoint) + (Point)(axis.GetNormal() * firstPointX);
                    Point secondPoint = new Point(referencePoint) + (Point)(axis.GetNormal() * secondPointX);

                    Point modelExteremaMinPoint = new Point();
                    Point modelExteremaMaxPoint = new Point();
                    this.GetMainPartExtremaPoints(ref modelExteremaMinPoint, ref modelExteremaMaxPoint, referencePoint, axis);

                    if (baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenLeftRadialLines || baseSetting.AnnotationType == AnnotationTypes.DimlinesAllRadialLines)
                    {
                        PointList firstTempPointList = new PointList();
                        firstTempPointList.Add(firstPoint);
                        firstTempPointList.Add(modelExteremaMinPoint);
                        Tools.SortPointListByAxis(ref firstTempPointList, axis);
                        DimensionLineData firstDimlineData = new DimensionLineData(firstTempPointList, distance, referencePoint, directionUp, baseSetting.AttributesForDimLine);
                        this.DimensionLineDatas.Add(firstDimlineData);
                    }

                    if (baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenRightRadialLines || baseSetting.AnnotationType == AnnotationTypes.DimlinesAllRadialLines)
                    {
                        PointList secondTempPointList = new PointList();
                        secondTempPointList.Add(secondPoint);
                        secondTempPointList.Add(modelExteremaMaxPoint);
                        Tools.SortPointListByAxis(ref secondTempPointList, axis);
                        DimensionLineData secondDimlineData = new DimensionLineData(secondTempPointList, distance, referencePoint, directionUp, baseSetting.AttributesForDimLine);
                        this.DimensionLineDatas.Add(secondDimlineData);
                    }
                }
            }
        }

        /// <summary>
        /// Insertion point counting for extra rebar mark (one from begin or end)
        /// </summary>
        /// <param name="typingPhrase">Extra marks TypingPhrase object with all inside composites which will be inserted to drawing</param>
        /// <param name="view">Drawing view where new marks will be inserted</param>
        /// <param name="isAtBegin">Is count for begining marks of rebar dimension</param>
        /// <param name="pointAtBegin">Point for the insertion</param>
        /// <param name="pointAtEnd">Point of the dimensionline end where rebars cluster will be marked with extra mark</param>
        /// <param name="vectorUp">Preferred up vector for labels processing</param>
        /// <param name="baseSetting">Parameters for setting of frames annotations and labels parameters</param>
        /// <returns>Point for correct insertion or new point () if current condition does not let it go</returns>
        private Point CountInsertionPointOfExtraMark(
            ref TypingBoxStructureComposite typingPhrase, View view, bool isAtBegin, Point pointAtBegin, Point pointAtEnd, Vector vectorUp, RebarGroupDimensionBaseSetting baseSetting)
        {
            // If typingPhrase is null the result is the origin. The note size is read from the
            // field composite for the chosen side.
            Point resultPoint = new Point();
            if (typingPhrase != null)
            {
                // The starting point is the chosen end of the chain, and curDirection points
                // outward, away from the other end.
                Point refPoint = isAtBegin ? pointAtBegin : pointAtEnd;
                Vector curDirection = isAtBegin ? new Vector(pointAtBegin - pointAtEnd) : new Vector(pointAtEnd - pointAtBegin);
                ExtraMarksGroupPlacingType eGpt = isAtBegin ? baseSetting.ExtraMarkGroupPlacingAtFront : baseSetting.ExtraMarkGroupPlacingBehind;

                // The extension and space settings are multiplied by the view scale. The extra
                // textLineLength is 2 times the scale.
                double extendLength = isAtBegin ? baseSetting.ExtraMarkDimlineExtensionDistanceAtFront * view.Attributes.Scale : baseSetting.ExtraMarkDimlineExtensionDistanceBehind * view.Attributes.Scale;
                double markerSpaceFromDL = baseSetting.ExtraMarkSpaceFromDimline * view.Attributes.Scale;               
                double noteWidth = isAtBegin ? this.extraMarkStructureCompositeAtFront.Width : this.extraMarkStructureCompositeBehind.Width;
                double noteHeight = isAtBegin ? this.extraMarkStructureCompositeAtFront.Height : this.extraMarkStructureCompositeBehind.Height;
                double dimensionLineLengtToCenterText = extendLength;
                double textLineLength = 2;
                textLineLength *= view.Attributes.Scale;

                // The three WithDistance variants also push the group away from the chain end by
                // the space setting.
                switch (eGpt)
                {
                    case ExtraMarksGroupPlacingType.AboveWithDistanceFromDimensionLine:
                    case ExtraMarksGroupPlacingType.BelowWithDistanceFromDimesnionLine:
                    case ExtraMarksGroupPlacingType.CenteredWithDistanceFromDimensionLine:
                        dimensionLineLengtToCenterText += markerSpaceFromDL;
                        break;
                }

                // The centre sits beyond the end by the extension, any extra space, and half the
                // note width. With an extension of 3, scale 20 and width 400, it lies 260 units
                // out.
                resultPoint = refPoint + (Point)(curDirection.GetNormal() * (dimensionLineLengtToCenterText + (noteWidth * 0.5)));
                // The vertical offsets per type are as follows. Above shifts up by half the height
                // plus textLineLength, and Below shifts down by the same amount. With height 100
                // and scale 20, that is 50 plus 40, so 90 units.
                if (eGpt == ExtraMarksGroupPlacingType.AboveDimensionLine)
                {
                    resultPoint += (Point)(vectorUp.GetNormal() * ((noteHeight * 0.5) + textLineLength));
                }
                else if (eGpt == ExtraMarksGroupPlacingType.BelowDimensionLine)
                {
                    resultPoint -= (Point)(vectorUp.GetNormal() * ((noteHeight * 0.5) + textLineLength));
                }
                else
                {
                    // The remaining types align the group using its child bounding boxes.
                    // CenteredWithDistanceFromDimensionLine falls through with no vertical shift.
                    List<AABB> aabbs = typingPhrase.ChildBoundingBoxes;
                    if (eGpt == ExtraMarksGroupPlacingType.AboveWithDistanceFromDimensionLine)
                    {
                        // AboveWithDistance uses the last child box: the group moves up by half
                        // the note height minus half that box's height.
                        AABB firstItem = aabbs[aabbs.Count - 1];
                        double firstItemMaxY = Math.Abs((firstItem.MaxPoint.Y - firstItem.MinPoint.Y) * 0.5);
                        resultPoint += (Point)(vectorUp.GetNormal() * ((noteHeight * 0.5) - firstItemMaxY));
                    }
                    else if (eGpt == ExtraMarksGroupPlacingType.BelowWithDistanceFromDimesnionLine)
                    {
                        // BelowWithDistance uses the first child box in the same way, moving the
                        // group down.
                        AABB lastItem = aabbs[0];
                        double lastItemMinY = Math.Abs((lastItem.MaxPoint.Y - lastItem.MinPoint.Y) * 0.5);
                        resultPoint -= (Point)(vectorUp.GetNormal() * ((noteHeight * 0.5) - lastItemMinY));
                    }
                    else if (eGpt == ExtraMarksGroupPlacingType.Centered)
                    {
                        // A Centered group with one child is raised like Above.
                        if (aabbs.Count == 1)
                        {
                            resultPoint += (Point)(vectorUp.GetNormal() * ((noteHeight * 0.5) + textLineLength));
                        }
                        else
                        {
                            int middleItemIndex = 0;
                            // With an odd number of children above one, the offset uses the child
                            // just after the middle one. For five children the middle index is 2
                            // and the box at index 3 is used. An even count gets no vertical
                            // shift.
                            if (Math.Abs(aabbs.Count % 2) == 1)
                            {
                                middleItemIndex = (aabbs.Count - 1) / 2;
                                int shortLineItemIndex = middleItemIndex + 1;
                                AABB shortLineItem = aabbs[shortLineItemIndex];
                                double shortLineItemMaxY = shortLineItem.MaxPoint.Y;
                                resultPoint += (Point)(vectorUp.GetNormal() * ((noteHeight * 0.5) - Math.Abs(shortLineItemMaxY)));
                            }
                        }
                    }
                }
            }

            return resultPoint;
        }

        /// <summary>
        /// Draws the symbol for some point on line to rebar
        /// </summary>
        /// <param name="view">Rebar processing view</param>
        /// <param name="setting">Object with settings for this method</param>
        private void DrawCustomSymbols(View view, DimLineMarkingSetting setting)
        {
            // Each stored point gets one symbol, drawn with the visualized rebar line settings for
            // source, number, height and colour.
            foreach (Point point in this.symbolCustomRebarList)
            {
                Tools.DrawSymbol(view, point, setting.VisualizedRebarLineSettingItem.SymbolSourceName, setting.VisualizedRebarLineSettingItem.SymbolNumber, setting.VisualizedRebarLineSettingItem.SymbolHeight, setting.VisualizedRebarLineSettingItem.SymbolColour);
            }
        }

        /// <summary>
        /// Draw dimension lines depenting on the cluster settings in the view
        /// </summary>
        /// <param name="view">View for drawing</param>
        /// <param name="setting">User set variables</param>
        private void DrawDimensionLines(View view, RebarGroupDimensionBaseSetting setting)
        {
            // DimlinesOnly draws the lines stored on the entities and skips entities without one.
            // The listed between, all and radial types draw DimensionLineDatas. Any other
            // annotation type draws no dimensions.
            if (setting.AnnotationType == AnnotationTypes.DimlinesOnly)
            {
                foreach (RebarGroupEntity rge in this.GroupingRebarDataList)
                {
                    if (rge.DimensionLineData != null)
                    {
                        // Each dimension set is created separately, and an exception from one set
                        // is caught and discarded so that the remaining sets are still drawn.
                        try
                        {
                            StraightDimensionSetHandler dimHandler = new StraightDimensionSetHandler();
                            dimHandler.CreateDimensionSet(view, rge.DimensionLineData.PointList, rge.DimensionLineData.UpVector, rge.DimensionLineData.Distance, rge.DimensionLineData.AttributesForDimLine);
                        }
                        catch (Exception dimDrawingEx)
                        {
                            dimDrawingEx.ToString();
                        }
                    }
                }
            }
            else
            {
                bool condMet = false;
                condMet |= setting.AnnotationType == AnnotationTypes.DimlinesBetween;
                condMet |= setting.AnnotationType == AnnotationTypes.DimlinesBetweenLeft;
                condMet |= setting.AnnotationType == AnnotationTypes.DimlinesBetweenRight;
                condMet |= setting.AnnotationType == AnnotationTypes.DimlinesAll;
                condMet |= setting.AnnotationType == AnnotationTypes.DimlinesAllRadialLines;
                condMet |= setting.AnnotationType == AnnotationTypes.DimlinesBetweenLeftRadialLines;
                condMet |= setting.AnnotationType == AnnotationTypes.DimlinesBetweenRightRadialLines;
                condMet |= setting.AnnotationType == AnnotationTypes.DimlinesBetweenRightRadialLines;
                condMet |= setting.AnnotationType == AnnotationTypes.DimlinesBetweenRadialLines;
                condMet |= setting.AnnotationType == AnnotationTypes.DimlinesOnlyRadialLines;

                if (condMet)
                {
                    foreach (DimensionLineData rge in this.DimensionLineDatas)
                    {
                        if (rge != null)
                        {
                            try
                            {
                                StraightDimensionSetHandler dimHandler = new StraightDimensionSetHandler();
                                dimHandler.CreateDimensionSet(view, rge.PointList, rge.UpVector, rge.Distance, rge.AttributesForDimLine);
                            }
                            catch (Exception dimDrawingEx)
                            {
                                dimDrawingEx.ToString();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draw line from the first or last dimension line to the extra mark group
        /// </summary>
        /// <param name="isAtBegin">Is left side</param>
        /// <param name="view">Rebar processing view</param>
        /// <param name="baseSetting">Common paramenters of plugin</param>
        private void DrawDimlineToExtraMark(bool isAtBegin, View view, RebarGroupDimensionBaseSetting baseSetting)
        {
            // The chain end and the outward direction come from the point getters, which are
            // evaluated again on each access.
            Point firstPoint = isAtBegin ? this.FirtsDimensionLinePoint : this.LastDimensionLinePoint;
            Vector direction = isAtBegin ? new Vector(this.FirtsDimensionLinePoint - this.LastDimensionLinePoint) : new Vector(this.LastDimensionLinePoint - this.FirtsDimensionLinePoint);

            if (direction != null)
            {
                ExtraMarksGroupPlacingType eGpt = isAtBegin ? baseSetting.ExtraMarkGroupPlacingAtFront : baseSetting.ExtraMarkGroupPlacingBehind;
                double extendDimlineLength = isAtBegin ? baseSetting.ExtraMarkDimlineExtensionDistanceAtFront * view.Attributes.Scale : baseSetting.ExtraMarkDimlineExtensionDistanceBehind * view.Attributes.Scale;
                double spaceFromDimlineLength = baseSetting.ExtraMarkSpaceFromDimline * view.Attributes.Scale;
                double textLineWidth = isAtBegin ? this.extraMarkStructureCompositeAtFront.Width : this.extraMarkStructureCompositeBehind.Width;
                LineSegment dimlineToExtraMark = null;
                tsd.Line drawedDimlineToExtraMark = null;
                switch (eGpt)
                {
                    case ExtraMarksGroupPlacingType.AboveWithDistanceFromDimensionLine:
                    case ExtraMarksGroupPlacingType.BelowWithDistanceFromDimesnionLine:
                    case ExtraMarksGroupPlacingType.CenteredWithDistanceFromDimensionLine:
                        // For the WithDistance variants the connector covers the extension plus
                        // the space from the dimension line. With values 60 and 20 after scaling,
                        // it is 80 units long and ends at the chain end.
                        dimlineToExtraMark = new LineSegment(firstPoint + (Point)(direction.GetNormal() * (extendDimlineLength + spaceFromDimlineLength)), firstPoint);
                        break;
                    default:
                        // For every other placement the connector covers the extension plus the
                        // composite width, so with 60 and 400 it is 460 units long.
                        dimlineToExtraMark = new LineSegment(firstPoint + (Point)(direction.GetNormal() * (extendDimlineLength + textLineWidth)), firstPoint);
                        break;
                }

                if (dimlineToExtraMark != null)
                {
                    // The line uses the dimension line attributes from the base settings and is
                    // inserted into the view immediately.
                    drawedDimlineToExtraMark = new tsd.Line(view, dimlineToExtraMark.Point1, dimlineToExtraMark.Point2, baseSetting.LineAttributesForDimline);
                    drawedDimlineToExtraMark.Insert();
                }
            }
        }

        /// <summary>
        /// Draws one rebars cluster concrete parts
        /// </summary>
        /// <param name="view">Rebar processing view</param>
        /// <param name="setting">Object with settings for this method</param>
        private void DrawLinesToConcrete(View view, DimLineMarkingSetting setting)
        {
            // Drawing depends on the prepare flag, not on the list contents. The concrete line
            // type and colour are used, with no arrowheads.
            if (this.linesToConcreteListPrepareFlag == true)
            {
                foreach (LineSegment ls in this.LinesToConcreteList)
                {
                    Tools.DrawLineToRebar(view, ls.Point1, ls.Point2, setting.ConcreteLineSettingItem.LineType, setting.ConcreteLineSettingItem.LineColor, ArrowheadPositions.None);
                }
            }
        }

        /// <summary>
        /// Draws lines to non-ortogonal custom rebars
        /// </summary>
        /// <param name="view">Rebar processing view</param>
        /// <param name="setting">Object with settings for this method</param>
        private void DrawLinesToCustomRebars(View view, DimLineMarkingSetting setting)
        {
            // Every segment is drawn with the visualized rebar line type and colour and no
            // arrowheads.
            foreach (LineSegment ls in this.linesToCustomRebarList)
            {
                Tools.DrawLineToRebar(view, ls.Point1, ls.Point2, setting.VisualizedRebarLineSettingItem.LineType, setting.VisualizedRebarLineSettingItem.LineColor, ArrowheadPositions.None);
            }
        }

        /// <summary>
        /// Draws one rebars cluster symbols
        /// </summary>
        /// <param name="view">Rebar processing view</param>
        /// <param name="setting">Object with settings for this method</param>
        private void DrawSymbols(View view, DimLineMarkingSetting setting)
        {
            // Border symbols use the concrete line settings and are drawn only after
            // CompleteSymbolsToLayerBorders has set the flag.
            if (this.symbolBorderListPrepareFlag == true)
            {
                foreach (Point point in this.symbolBorderList)
                {
                    Tools.DrawSymbol(view, point, setting.ConcreteLineSettingItem.SymbolSourceName, setting.ConcreteLineSettingItem.SymbolNumber, setting.ConcreteLineSettingItem.SymbolHeight, setting.ConcreteLineSettingItem.SymbolColour);
                }
            }
        }

        /// <summary>
        /// Gets perpendicular line of dimension line and sets correct start and end for counting
        /// </summary>
        /// <param name="startLinePoint">Start point of line</param>
        /// <param name="endLinePoint">End point of line</param>
        /// <returns>New perpendicular vector of line</returns>
        private Vector GetUpVectorOfDimline(ref Point startLinePoint, ref Point endLinePoint)
        {
            // The result is null when either point is null. Otherwise Tools orders the points from
            // left to right, the perpendicular is taken from that ordered direction, and the
            // ordered points are written back through ref for the caller to use.
            Vector resultVector = null;
            if (startLinePoint != null && endLinePoint != null)
            {
                Point leftPoint;
                Point rightPoint;
                Tools.CorrectLeftToRightPoints(startLinePoint, endLinePoint, out leftPoint, out rightPoint);

                Vector direction = new Vector(rightPoint - leftPoint);
                resultVector = Tools.GetPerpendicularVectorWithSenceToPlacingOnScreen(direction);
                startLinePoint = leftPoint;
                endLinePoint = rightPoint;
            }

            return resultVector;
        }
    }
}
