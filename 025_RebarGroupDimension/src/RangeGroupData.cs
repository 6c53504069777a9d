/*
 * Holds the geometry and mark data of one range of rebars along a dimension axis, and derives from
 * it the positions used for dimension points and label placement. A range is either evenly spaced,
 * with positions i * Space for i below Count, or, when RegularGroupEntityFlag is set, built from
 * the running sums of RebarSpacingForRegularEntity. Initialize, reached through the full
 * constructor, sets the lists and cached values that the position methods read; the one-argument
 * constructor leaves them null. Label position, concrete part and shape points are computed when
 * first needed and kept in private fields, while the model reinforcement is looked up again on
 * every read.
 */
namespace RebarGroupDimension
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Tekla.Structures.Model;
    using Tekla.Structures.Geometry3d;
    using Tekla.Structures.Drawing;
    using RebarGroupDimension.Entities;
    using Part = Tekla.Structures.Model.Part;

    /// <summary>Informații/proprietăți comune pentru orice range group. </summary>
    public class RangeGroupData
    {
        /// <summary>BaseRebarGroupEntity </summary>
        public RebarGroupEntity BaseRebarGroupEntity { get; set; }
        /// <summary>Tekla.Structures.Model.Part ConcretePart </summary>
        private Part concretePart;
        /// <summary>System.Collections.ArrayList ConcreteShapePoints </summary>
        private ArrayList concreteShapePoints;
        /// <summary>double LabelPosition </summary>
        private double labelPosition;
        /// <summary>System.String MarkString </summary>
        private string markString;
        /// <summary>DrawLinesToRebasTypesTypes visualizedRebarType </summary>
        private DrawLinesToRebasTypesTypes visualizedRebarType;
        /// <summary>RangeGroupData </summary>
        /// <param name="father">RebarGroupEntity </param>
        public RangeGroupData(RebarGroupEntity father)
        {
            // Only the parent entity is set here: Count stays 0, so IsCorrectInstance returns
            // false, and VisibleRebars and RebarSpacingForRegularEntity stay null until Initialize
            // runs.
            BaseRebarGroupEntity = father;
        }

        public RangeGroupData(Point startPoint, MarkContentPropertyParameters markContentProperty, AABB fatherPartExtrema, ArrayList rebarGeom, DrawLinesToRebasTypesTypes visualized, bool regularSpacing = false)
        {
            // A new MarkContentPropertyParameters is built from the six fields of the argument and
            // passed on to Initialize. regularSpacing becomes RegularGroupEntityFlag, which
            // selects the position calculation the group uses.
            MarkContentPropertyParameters mkcp = new MarkContentPropertyParameters(markContentProperty.Count, markContentProperty.Space,
                markContentProperty.MarkParseString, markContentProperty.NumberMarkParseString, markContentProperty.PositionNumber, markContentProperty.Size);
            Initialize(startPoint, mkcp, fatherPartExtrema, rebarGeom, visualized, regularSpacing);
        }

        /// <summary>ConcretePart</summary>
        /// <returns>Tekla.Structures.Model.Part</returns>
        public Part ConcretePart
        {
            get
            {
                // The part is kept after the first lookup that succeeds, so later changes to
                // PartIdentifier are not seen. A lookup that yields no Part leaves the field null,
                // and the next read tries again.
                if (concretePart != null)
                {
                    return concretePart;
                }
                return GetConcretePart();
            }
        }

        /// <summary>Points that define the shape of the Concrete Part</summary>
        /// <returns>System.Collections.ArrayList</returns>
        public ArrayList ConcreteShapePoints
        {
            get
            {
                // An empty list counts as not computed, so a part with no shape points is queried
                // again on every read. Tools.GetPartShapePoints fills the private field through
                // ref.
                if (concreteShapePoints == null || concreteShapePoints.Count == 0)
                {
                    CountConcreteShapePoints();
                }
                return concreteShapePoints;
            }
        }

        /// <summary>The number of rebars in the group</summary>
        /// <returns>int</returns>
        public int Count { get; set; }

        /// <summary>Rebar with CustomVisibleRebarPoint from current range group is visible</summary>
        /// <returns>bool</returns>
        public bool CustomVisibleRebarFlag { get; set; }

        /// <summary>Point with location of visible rebar of current range group if CustomVisibleRebarFlag is true</summary>
        /// <returns>Tekla.Structures.Geometry3d.Point</returns>
        public Point CustomVisibleRebarPoint { get; set; }

        /// <summary>Reinforcement modified for drawing</summary>
        /// <returns>Tekla.Structures.Drawing.ReinforcementBase</returns>
        public ReinforcementBase DrawingReinforcement { get; set; }

        /// <summary>Father part extrema</summary>
        /// <returns>Tekla.Structures.Geometry3d.AABB</returns>
        public AABB Extrema { get; set; }

        /// <summary>The identifier of the father part</summary>
        /// <returns>Tekla.Structures.Identifier</returns>
        public Tekla.Structures.Identifier FatherPartIdentifier { private get; set; }

        /// <summary>Show, if rebar group has been processed already</summary>
        /// <returns>bool</returns>
        public bool IsProcessed { get; set; }

        /// <summary>Mark string contain mark rule with concrete object properties</summary>
        /// <returns>System.String</returns>
        public string MarkString
        {
            get
            {
                return markString;
            }
        }

        /// <summary>The reinforcement of model object</summary>
        /// <returns>Tekla.Structures.Model.Reinforcement</returns>
        public Reinforcement ModelReinforcement
        {
            get
            {
                // Nothing is cached here: each read creates a Model and selects the object by
                // ReinforcementIdentifier. Null is returned when the identifier is null or the
                // selected object is not a Reinforcement.
                Reinforcement returnReinfo = null;
                if (ReinforcementIdentifier != null)
                {
                    Model currentModel = new Model();
                    returnReinfo = currentModel.SelectModelObject(ReinforcementIdentifier) as Reinforcement;
                }
                return returnReinfo;
            }
        }

        ///<summary>Value from 0; If 0 than keep default label placement, if 1 - stretch to 1dim, 2 - 2dims ect. </summary>
        /// <returns> System.Int32 </returns>
        public int MultipleNumer { get; set; }

        /// <summary>Identifier - modelObject</summary>
        /// <returns>Tekla.Structures.Identifier</returns>
        public Tekla.Structures.Identifier PartIdentifier { get; set; }

        /// <summary>Geometry of rebar shapes for current rebar position</summary>
        /// <returns>System.Collections.ArrayList[RebarGeometry]</returns>
        public ArrayList RebarGeometrie { get; set; }

        /// <summary>Position number for rebars</summary>
        /// <returns>System.String</returns>
        public string RebarPos { get; set; }

        /// <summary>Rebar Spacing For Regular Entity</summary>
        /// <returns>System.Collections.Generic.List</returns>
        public List<double> RebarSpacingForRegularEntity { get; set; }

        /// <summary>The Range Group Entity is Regular</summary>
        /// <returns>bool</returns>
        public bool RegularGroupEntityFlag { get; set; }

        /// <summary>The identifier of the reinforcement</summary>
        /// <returns>Tekla.Structures.Identifier</returns>
        public Tekla.Structures.Identifier ReinforcementIdentifier { get; set; }

        /// <summary>Confirmation that the reinforcement belongs to the Concrete Part</summary>
        /// <returns>RangeReinforcementRebarType</returns>
        public RangeReinforcementRebarType ReinforcementType { get; set; }

        /// <summary>Size of rebar</summary>
        /// <returns>System.String</returns>
        public string Size { get; set; }

        /// <summary>Spacing between rebars</summary>
        /// <returns>double</returns>
        public double Space { get; set; }

        /// <summary>Point Start for drawing rebar</summary>
        /// <returns>Tekla.Structures.Geometry3d.Point</returns>
        public Point StartPoint { get; set; }

        /// <summary>Indexes of the visible rebars of the group</summary>
        /// <returns>System.Collections.Generic.List</returns>
        public List<int> VisibleRebars { get; set; }

        /// <summary>Type of radial lines that visualize counted group</summary>
        /// <returns>DrawLinesToRebasTypesTypes</returns>
        public DrawLinesToRebasTypesTypes VisualizedRebarType
        {
            get
            {
                return visualizedRebarType;
            }
        }

        #region public special class functions

        /// <summary>Return true if Copied range group data contained this range group data</summary>
        /// <param name="singleRebarData">RangeGroupData</param>
        /// <returns>bool</returns>
        public bool Equals(RangeGroupData singleRebarData)
        {
            // This is an overload taking RangeGroupData, not an override of object.Equals.
            // StartPoint, Count, Space, Size, the number of rebar geometries and
            // ReinforcementIdentifier must all match, and Space is compared exactly. An exception
            // during the checks, for example from a null StartPoint, Size or RebarGeometrie, is
            // caught and the result stays false.
            bool equalInstances = false;
            try
            {
                if (StartPoint.Equals(singleRebarData.StartPoint))
                {
                    if (Count.Equals(singleRebarData.Count))
                    {
                        if (Space.Equals(singleRebarData.Space) && Size.Equals(singleRebarData.Size))
                        {
                            if (RebarGeometrie.Count.Equals(singleRebarData.RebarGeometrie.Count) && ReinforcementIdentifier.Equals(singleRebarData.ReinforcementIdentifier))
                            {
                                equalInstances = true;
                            }
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                e.ToString();
            }
            return equalInstances;
        }

        #endregion public special class functions

        #region public class functions

        /// <summary>Return distance from CS origin to CustomVisibleRebarPoint </summary>
        /// <param name="axis">Tekla.Structures.Geometry3d.Vector</param>
        /// <param name="absolute">bool</param>
        /// <returns>double</returns>
        public double GetCustomRebarPositionByAxis(Vector axis, bool absolute)
        {
            // A null axis gives 0. The axis is normalized, so the result is a length along it in
            // model units.
            double position = 0;
            if (axis != null)
            {
                Vector unitAxis = new Vector(axis);
                unitAxis.Normalize();

                if (absolute)
                {
                    position = unitAxis.Dot(new Vector(CustomVisibleRebarPoint));
                }
                else
                {
                    // Relative mode measures from the first rebar. With StartPoint projecting to
                    // 1000 and the custom point to 1450 along the axis, the result is 450.
                    double startPointPosition = unitAxis.Dot(new Vector(StartPoint));
                    double pointPosition = unitAxis.Dot(new Vector(CustomVisibleRebarPoint));
                    position = pointPosition - startPointPosition;
                }
            }
            return position;
        }

        /// <summary>Return position of LAbel Placement </summary>
        /// <param name="axis">Tekla.Structures.Geometry3d.Vector</param>
        /// <param name="baseSetting">RebarGroupDimensionBaseSetting</param>
        /// <returns>double</returns>
        public double GetLabelPosition(Vector axis, RebarGroupDimensionBaseSetting baseSetting)
        {
            // The result is stored in labelPosition, which Initialize sets to 0. The branches
            // below run only when cs_net_lib.Compare.ZR accepts the stored value; otherwise the
            // stored value is returned unchanged.
            if (cs_net_lib.Compare.ZR(labelPosition))
            {
                double position = 0;

                // With all radial lines the label goes to the middle of the range, so Count 5 and
                // Space 150 give 300. The exception is when a custom visible rebar is set and the
                // annotation type is none of the listed dimension-line types; then the label goes
                // to that rebar.
                if (visualizedRebarType == DrawLinesToRebasTypesTypes.AllRadialLines)
                {
                    if (!CustomVisibleRebarFlag || baseSetting.AnnotationType == AnnotationTypes.DimlinesAllRadialLines ||
                        baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenLeftRadialLines ||
                        baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenRightRadialLines ||
                        baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenRadialLines ||
                        baseSetting.AnnotationType == AnnotationTypes.DimlinesOnlyRadialLines)
                    {
                        labelPosition = TotalWidth() * 0.5;
                    }
                    else
                    {
                        labelPosition = GetCustomRebarPositionByAxis(axis, false);
                    }
                }
                else if (visualizedRebarType == DrawLinesToRebasTypesTypes.OneLineToGroupVisualizedOnly ||
                         visualizedRebarType == DrawLinesToRebasTypesTypes.OneLineToGroup)
                {
                    if (CustomVisibleRebarFlag)
                    {
                        labelPosition = GetCustomRebarPositionByAxis(axis, false);
                    }
                    else
                    {
                        // Positions here are relative to the first rebar. For Count 5, Space 150
                        // and visible indexes 0 and 3, the positions are 0 and 450; the middle is
                        // 300, so 450 is chosen.
                        List<double> reinforcementPositon = GetRebarPositionsByAxis(axis, RebarVisibilityTypes.Visible, false);
                        if (reinforcementPositon.Count == 0)
                        {
                            // With no visible rebar, OneLineToGroupVisualizedOnly falls back to
                            // the range middle, while OneLineToGroup takes the rebar nearest the
                            // middle among all rebars.
                            if (visualizedRebarType == DrawLinesToRebasTypesTypes.OneLineToGroupVisualizedOnly)
                            {
                                position = TotalWidth() * 0.5;
                            }
                            else if (visualizedRebarType == DrawLinesToRebasTypesTypes.OneLineToGroup)
                            {
                                List<double> reinforcementAllPositions = GetRebarPositionsByAxis(axis, RebarVisibilityTypes.All, false);
                                position = GetNearestRebarPositionToRangeMiddle(reinforcementAllPositions);
                            }
                        }
                        else
                        {
                            position = GetNearestRebarPositionToRangeMiddle(reinforcementPositon);
                        }
                        labelPosition = position;
                    }
                }
            }
            // Visualization types other than the three handled above leave labelPosition as it
            // was.
            return labelPosition;
        }

        /// <summary>Return MarkData By Range Group Counted Data </summary>
        /// <param name="view">Tekla.Structures.Drawing.View</param>
        /// <param name="baseSetting">RebarGroupDimensionBaseSetting</param>
        /// <returns>MarkData</returns>
        public MarkData GetMarkData(Tekla.Structures.Drawing.View view, RebarGroupDimensionBaseSetting baseSetting)
        {
            // The label text is markString, which Initialize takes from MarkParseString, and the
            // note and number-mark settings come from baseSetting. The mark is built around
            // DrawingReinforcement as it is currently set.
            LabelAttributesEntity lae = new LabelAttributesEntity(true, markString, baseSetting.NoteTextProperties, true, baseSetting.NumberMarkItemsCollection, baseSetting.NumberMarkProperties);
            MarkData markData = new MarkData(DrawingReinforcement, lae, null, 0.1);
            return markData;
        }

        /// <summary>Return Relative Rebar Reference Points to axis from startPoint </summary>
        /// <param name="axis">Vector</param>
        /// <param name="referencePoint">Point</param>
        /// <param name="baseSetting">RebarGroupDimensionBaseSetting</param>
        /// <returns>Tekla.Structures.Drawing.PointList</returns>
        public PointList GetRebarPositions(Vector axis, Point referencePoint, RebarGroupDimensionBaseSetting baseSetting)
        {
            PointList returnList = new PointList();
            // referenceOffset is referencePoint's coordinate along the axis and is subtracted
            // again below. Each returned point therefore takes its off-axis components from
            // referencePoint and its along-axis coordinate from the rebar. Example: reference at
            // 50, StartPoint at 1000, Space 200 and index 2 give 1400 along the axis.
            double referenceOffset = axis.GetNormal().Dot(new Vector(referencePoint));
            // Start point of visualized rebar
            Point startRebarPoint = new Point(referencePoint + (axis.GetNormal() * axis.GetNormal().Dot(new Vector(StartPoint))));
            Point visualizationPoint = new Point();

            // This branch uses uniform spacing. Without RebarPositionsTakeInTheDimline, only index
            // 0 and index Count - 1 get new points, and the indexes between re-add the last
            // computed point, so the list still holds Count entries. Count 0 gives an empty list.
            if (baseSetting.IrregularSpacesAsSeparateGroups)
            {
                for (int i = 0; i < Count; i++)
                {
                    if (baseSetting.RebarPositionsTakeInTheDimline || i == 0 || i == Count - 1)
                    {
                        visualizationPoint = new Point(startRebarPoint + (axis.GetNormal() * ((i * Space) - referenceOffset)));
                    }
                    returnList.Add(visualizationPoint);
                }
            }
            else
            { // Regular rebar group
                // This branch uses the running sums: the first point is the start rebar, followed
                // by one point per entry of RebarSpacingForRegularEntity, for a total of spacings
                // + 1 points.
                Point previousRebarPoint = new Point(startRebarPoint);
                double pos = 0;
                visualizationPoint = new Point(startRebarPoint - (axis.GetNormal() * referenceOffset));
                returnList.Add(visualizationPoint);
                for (int i = 0; i < RebarSpacingForRegularEntity.Count; i++)
                {
                    double previousRangeSpace = RebarSpacingForRegularEntity[i];
                    // With RebarPositionsTakeInTheDimline, each point is the previous rebar plus
                    // the next spacing. Otherwise intermediate entries repeat the first point and
                    // only the last entry gets the full sum; spacings 100 and 150 give start,
                    // start, start + 250.
                    if (baseSetting.RebarPositionsTakeInTheDimline)
                    {
                        visualizationPoint = new Point(previousRebarPoint + (axis.GetNormal() * (previousRangeSpace - referenceOffset)));
                    }
                    else
                    {
                        pos += previousRangeSpace;
                        if (i == RebarSpacingForRegularEntity.Count - 1)
                        {
                            visualizationPoint = new Point(startRebarPoint + (axis.GetNormal() * (pos - referenceOffset)));
                        }
                    }
                    returnList.Add(visualizationPoint);
                    previousRebarPoint += axis.GetNormal() * previousRangeSpace;
                }
            }
            return returnList;
        }

        /// <summary>Return List of rebar positions by axis depending to RebarVisibilityTypes visibility in CS </summary>
        /// <param name="axis">Tekla.Structures.Geometry3d.Vector</param>
        /// <param name="visibility">RebarVisibilityTypes</param>
        /// <param name="absolute"> bool</param>
        /// <returns>System.Collections.Generic.List</returns>
        public List<double> GetRebarPositionsByAxis(Vector axis, RebarVisibilityTypes visibility, bool absolute)
        {
            List<double> returnList = new List<double>();
            if (axis != null)
            {
                // When the flag is clear, the uniform Count and Space layout is used. When it is
                // set, the running-sum calculation ignores axis and absolute and returns offsets
                // from the first rebar. A null axis gives an empty list in both cases.
                if (!RegularGroupEntityFlag)
                {
                    returnList = GetRebarIrregularPositionsByAxis(axis, visibility, absolute);
                }
                else
                {
                    if (RegularGroupEntityFlag)
                    {
                        returnList = GetRebarRegularPositionsByAxis(visibility);
                    }
                }
            }
            return returnList;
        }
        /// <summary>Return List of rebar positions By radial lines Visulization depending to visualizedRebarType in CS </summary>
        /// <param name="axis">Tekla.Structures.Geometry3d.Vector</param>
        /// <param name="absolute"> bool</param>
        /// <param name="baseSetting">RebarGroupDimensionBaseSetting</param>
        /// <returns>System.Collections.Generic.List </returns>
        public List<double> GetRebarPositionsOfVisualizedRebarsByAxis(Vector axis, bool absolute, RebarGroupDimensionBaseSetting baseSetting)
        {
            List<double> returnList = new List<double>();
            double position = 0;
            bool addPosition = false;
            // A custom visible rebar overrides the visualization type and yields a single
            // position, honouring absolute; this happens even when axis is null.
            if (CustomVisibleRebarFlag)
            {
                returnList.Add(GetCustomRebarPositionByAxis(axis, absolute));
            }
            else
            {
                if (axis != null)
                {
                    // With all radial lines, every rebar position is returned in the requested
                    // mode.
                    if (visualizedRebarType == DrawLinesToRebasTypesTypes.AllRadialLines)
                    {
                        returnList = GetRebarPositionsByAxis(axis, RebarVisibilityTypes.All, absolute);
                    }
                    else if (visualizedRebarType == DrawLinesToRebasTypesTypes.OneLineToGroup ||
                             visualizedRebarType == DrawLinesToRebasTypesTypes.OneLineToGroupVisualizedOnly)
                    {
                        // The one-line modes look up relative positions whatever absolute says,
                        // and reduce the result to the single position nearest the range middle.
                        // For OneLineToGroupVisualizedOnly with no visible rebar, the list stays
                        // empty.
                        List<double> reinforcementVisiblePositon = GetRebarPositionsByAxis(axis, RebarVisibilityTypes.Visible, false);
                        if (reinforcementVisiblePositon.Count == 0)
                        {
                            if (visualizedRebarType == DrawLinesToRebasTypesTypes.OneLineToGroup)
                            {
                                List<double> reinforcementPositon = GetRebarPositionsByAxis(axis, RebarVisibilityTypes.All, false);
                                position = GetNearestRebarPositionToRangeMiddle(reinforcementPositon);
                                addPosition = true;
                            }
                        }
                        else
                        {
                            position = GetNearestRebarPositionToRangeMiddle(reinforcementVisiblePositon);
                            addPosition = true;
                        }
                        if (addPosition)
                        {
                            returnList.Clear();
                            returnList.Add(position);
                        }
                    }
                }
            }
            return returnList;
        }

        /// <summary>Retun Vector from startPoint to Nearest rebar position</summary>
        /// <param name="startPoint">Tekla.Structures.Geometry3d.Point</param>
        /// <param name="scanVector"> Tekla.Structures.Geometry3d.Vector</param>
        /// <param name="nearestRebarPoints">System.Collections.ArrayList</param>
        /// <returns>Tekla.Structures.Geometry3d.Vector</returns>
        public Vector GetVectorToNearestRebar(Point startPoint, Vector scanVector, ref ArrayList nearestRebarPoints)
        {
            // Every shape point of every rebar geometry is tested. Its projection onto scanVector
            // from startPoint is checked with Compare.GE against 0, and its distance with
            // Compare.LT against the best found so far. When no point qualifies, the method
            // returns null and leaves nearestRebarPoints untouched; otherwise nearestRebarPoints
            // becomes the whole point list of the winning geometry. Null entries are skipped, but
            // a null RebarGeometrie throws in the foreach.
            Vector returnVector = null;
            double minDistance = double.MaxValue;
            foreach (RebarGeometry rebarGeom in RebarGeometrie)
            {
                if (rebarGeom != null)
                {
                    for (int i = 0; i < rebarGeom.Shape.Points.Count; i++)
                    {
                        Point node = (Point)rebarGeom.Shape.Points[i];
                        double projectionLength = scanVector.GetNormal().Dot(new Vector(node - startPoint));
                        if (cs_net_lib.Compare.GE(projectionLength, 0))
                        {
                            double length = Distance.PointToPoint(startPoint, node);
                            if (cs_net_lib.Compare.LT(length, minDistance))
                            {
                                minDistance = length;
                                returnVector = new Vector(node - startPoint);
                                nearestRebarPoints = rebarGeom.Shape.Points;
                            }
                        }
                    }
                }
            }
            return returnVector;
        }

        /// <summary>Initializ all data required for RegularRangeGroupEntity</summary>
        /// <param name="startPoint">Tekla.Structures.Geometry3d.Point</param>
        /// <param name="markContentProperty">MarkContentPropertyParameters</param>
        /// <param name="fatherExtrema">Tekla.Structures.Geometry3d.AABB</param>
        /// <param name="rebarGeom">System.Collections.ArrayList</param>
        /// <param name="visualized">DrawLinesToRebasTypesTypes</param>
        /// <param name="regularGroupEntityFlag">bool</param>
        /// <returns>void</returns>
        public void Initialize(Point startPoint, MarkContentPropertyParameters markContentProperty, AABB fatherExtrema, ArrayList rebarGeom, DrawLinesToRebasTypesTypes visualized, bool regularGroupEntityFlag)
        {
            // Resets all per-group state: visibility, custom rebar, stored label position, stored
            // shape points, regular spacings and the processed flag. The stored concrete part is
            // kept. The visibility and position methods dereference VisibleRebars and
            // RebarSpacingForRegularEntity, so this must run before them.
            StartPoint = startPoint;
            Count = markContentProperty.Count;
            Space = markContentProperty.Space;
            RebarPos = markContentProperty.PositionNumber;
            Size = markContentProperty.Size;
            Extrema = fatherExtrema;
            RebarGeometrie = rebarGeom;
            IsProcessed = false;
            visualizedRebarType = visualized;
            VisibleRebars = new List<int>();
            labelPosition = 0;
            CustomVisibleRebarFlag = false;
            CustomVisibleRebarPoint = new Point();
            concreteShapePoints = null;
            markString = markContentProperty.MarkParseString;
            MultipleNumer = 0;
            RebarSpacingForRegularEntity = new List<double>();
            RegularGroupEntityFlag = regularGroupEntityFlag;
        }

        /// <summary>Return true if range group data has count greater then 0 </summary>
        /// <returns> bool</returns>
        public bool IsCorrectInstance()
        {
            bool returnValue = false;
            // Only Count decides the result; Space and geometry are not checked.
            if (Count > 0)
            {
                returnValue = true;
            }
            return returnValue;
        }

        /// <summary>Return true, if rebar placement is conincide with dimensionLine</summary>
        /// <param name="dimensiolinePoint">Tekla.Structures.Geometry3d.Point</param>
        /// <param name="vectorUp"> Tekla.Structures.Geometry3d.Vector</param>
        /// <param name="rebarPoints">System.Collections.ArrayList</param>
        /// <returns>bool</returns>
        public bool IsRebarConincidingWithDimensionline(Point dimensiolinePoint, Vector vectorUp, ArrayList rebarPoints)
        {
            bool returnValue = false;
            // Any null argument gives false.
            if (dimensiolinePoint != null && vectorUp != null && rebarPoints != null)
            {
                double minValue = double.MaxValue;
                double maxValue = double.MinValue;
                // The dimension-line point and every rebar point are projected onto vectorUp, and
                // the lowest and highest rebar projections are tracked. The dimension-line
                // projection is then compared with these through Compare.GT and Compare.LT. With
                // an empty rebarPoints list, the extremes stay at double.MaxValue and
                // double.MinValue.
                double dimPointCSposition = vectorUp.GetNormal().Dot(new Vector(dimensiolinePoint));
                foreach (Point rebarPoint in rebarPoints)
                {
                    double rebarPointCSposition = vectorUp.GetNormal().Dot(new Vector(rebarPoint));
                    if (cs_net_lib.Compare.GT(rebarPointCSposition, maxValue))
                    {
                        maxValue = rebarPointCSposition;
                    }

                    if (cs_net_lib.Compare.LT(rebarPointCSposition, minValue))
                    {
                        minValue = rebarPointCSposition;
                    }
                }
                if (cs_net_lib.Compare.GT(maxValue, dimPointCSposition) &&
                    cs_net_lib.Compare.LT(minValue, dimPointCSposition))
                {
                    returnValue = true;
                }
            }
            return returnValue;
        }

        /// <summary>Return true, if current range Group is visually similar with singleRebarData</summary>
        /// <param name="singleRebarData">RangeGroupData</param>
        /// <returns>bool</returns>
        public bool IsSimilarGrouping(RangeGroupData singleRebarData)
        {
            // The Space tolerance is 0.26: spacings 200 and 200.25 count as similar, 200 and 200.3
            // do not. Size and RebarPos must match exactly, and a null Size or RebarPos on this
            // instance throws.
            return (Math.Abs(Space - singleRebarData.Space) < 0.26 && Size.Equals(singleRebarData.Size) && RebarPos.Equals(singleRebarData.RebarPos));
        }

        /// <summary>Set CustomVisibleRebarPoint and CustomVisibleRebarFlag </summary>
        /// <param name="axis">Tekla.Structures.Geometry3d.Vector</param>
        /// <param name="point"> Tekla.Structures.Geometry3d.Point</param>
        public void SetCustomVisibleRebarPosition(Vector axis, Point point)
        {
            // Nothing changes when either argument is null. Once set, CustomVisibleRebarFlag takes
            // precedence in GetLabelPosition and GetRebarPositionsOfVisualizedRebarsByAxis, and
            // Initialize clears it again.
            if (axis != null && point != null)
            {
                CustomVisibleRebarPoint = point;
                CustomVisibleRebarFlag = true;
            }
        }

        /// <summary>Set VisibleRebars for groups with irregular rebar spacing</summary>
        /// <param name="positions">System.Collections.Generic.List</param>
        public void SetVisibleRebarPositions(List<int> positions)
        {
            // The contents of the existing list are replaced, not the list itself, so
            // VisibleRebars must already exist. Duplicate indexes are kept. Index 0 means the
            // first rebar in both the uniform and the running-sum calculations.
            VisibleRebars.Clear();
            for (int i = 0; i < positions.Count; i++)
            {
                VisibleRebars.Add(positions[i]);
            }
        }

        /// <summary>The Total Width of range group </summary>
        /// <returns> double</returns>
        public double TotalWidth()
        {
            // Gives the distance from the first to the last rebar of the uniform layout: Count 5
            // and Space 150 give 600. RebarSpacingForRegularEntity is ignored, and Count 0 gives
            // -Space.
            return (Count - 1) * Space;
        }

        #endregion public class functions

        #region private class functions

        /// <summary>private void CountConcreteShapePoints() </summary>
        private void CountConcreteShapePoints()
        {
            // Reads ConcretePart, so PartIdentifier must resolve to a part for points to be found.
            Tools.GetPartShapePoints(ConcretePart, ref concreteShapePoints);
        }

        /// <summary>Return Tekla.Structures.Model.Part</summary>
        /// <returns>Tekla.Structures.Model.Part</returns>
        private Part GetConcretePart()
        {
            if (concretePart != null)
            {
                return concretePart;
            }
            // A new Model is created for each lookup, and the result is kept in concretePart by
            // the assignment below.
            var currentModel = new Model();
            concretePart = currentModel.SelectModelObject(PartIdentifier) as Part;
            return concretePart;
        }

        /// <summary>Retun the nearest rebar position to middle of range group </summary>
        /// <param name="reinforcementPositon">System.Collections.Generic.List</param>
        /// <returns>double</returns>
        private double GetNearestRebarPositionToRangeMiddle(List<double> reinforcementPositon)
        {
            // The middle is measured from the first rebar, so the input must hold relative
            // positions, and a null or empty list gives the middle itself. Ties keep the earlier
            // entry because the comparison is strict: for Count 3, Space 100 and positions 0 and
            // 200, the middle is 100 and 0 is returned.
            double middlePosition = TotalWidth() * 0.5;
            double returnPosition = middlePosition;
            if (reinforcementPositon == null || reinforcementPositon.Count == 0)
            {
                return returnPosition;
            }
            double minDifference = double.MaxValue;
            returnPosition = reinforcementPositon[0];
            foreach (var t in reinforcementPositon)
            {
                double rebarPosition = t;
                if (Math.Abs(rebarPosition - middlePosition) < minDifference)
                {
                    minDifference = Math.Abs(rebarPosition - middlePosition);
                    returnPosition = rebarPosition;
                }
            }

            return returnPosition;
        }

        /// <summary>Retun list of rebar position for not regular group depending to RebarVisibilityTypes visibility </summary>
        /// <param name="axis">Tekla.Structures.Geometry3d.Vector</param>
        /// <param name="visibility">RebarVisibilityTypes</param>
        /// <param name="absolute">bool</param>
        /// <returns>System.Collections.Generic.List</returns>
        private List<double> GetRebarIrregularPositionsByAxis(Vector axis, RebarVisibilityTypes visibility, bool absolute)
        {
            List<double> returnList = new List<double>();
            Vector unitAxis = axis.GetNormal();

            for (int i = 0; i < Count; i++)
            {
                // An index is taken when it is listed in VisibleRebars for Visible, when it is
                // missing from VisibleRebars for NotVisible, and always for All.
                bool visibleCondition = visibility == RebarVisibilityTypes.Visible && VisibleRebars.Contains(i);
                visibleCondition |= (visibility == RebarVisibilityTypes.NotVisible && !VisibleRebars.Contains(i));
                visibleCondition |= visibility == RebarVisibilityTypes.All;
                if (visibleCondition)
                {
                    double position = 0;
                    // Absolute positions add the projection of StartPoint. With StartPoint at 1000
                    // along the axis and Space 200, index 2 gives 1400, while relative mode gives
                    // 400.
                    if (absolute)
                    {
                        Point pointPosition = StartPoint + (unitAxis * i * Space);
                        position = unitAxis.Dot(new Vector(pointPosition));
                    }
                    else
                    {
                        position = i * Space;
                    }

                    returnList.Add(position);
                }
            }

            return returnList;
        }

        /// <summary>
        ///  Retun list of rebar position for regular group depending to RebarVisibilityTypes visibility
        /// </summary>
        /// <param name="visibility">RebarVisibilityTypes</param>
        /// <returns>System.Collections.Generic.List</returns>
        private List<double> GetRebarRegularPositionsByAxis(RebarVisibilityTypes visibility)
        {
            List<double> returnList = new List<double>();
            // Index 0 is the first rebar, at position 0, and each spacing moves on to the next
            // index. Spacings 100, 150 and 200 give positions 0, 100, 250 and 450 for indexes 0 to
            // 3. Count and Space are not used here.
            int visibleIndex = 0;
            double position = 0;
            if ((visibility == RebarVisibilityTypes.Visible && VisibleRebars.Contains(visibleIndex)) ||
                (visibility == RebarVisibilityTypes.NotVisible && !VisibleRebars.Contains(visibleIndex)) ||
                (visibility == RebarVisibilityTypes.All))
            {
                returnList.Add(position);
            }

            foreach (var t in RebarSpacingForRegularEntity)
            {
                double rangeVisiblePosition = t;
                visibleIndex++;
                position += rangeVisiblePosition;
                if ((visibility == RebarVisibilityTypes.Visible && VisibleRebars.Contains(visibleIndex)) ||
                    (visibility == RebarVisibilityTypes.NotVisible && !VisibleRebars.Contains(visibleIndex)) ||
                    (visibility == RebarVisibilityTypes.All))
                {
                    returnList.Add(position);
                }
            }

            return returnList;
        }

        #endregion private class functions
    }
}
