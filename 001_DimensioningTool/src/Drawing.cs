/*
 * Builds an XML document that lists dimension lines for one assembly in a drawing view, driven by
 * the rule elements of a rule document. CreateDimDoc resets the shared static state, creates the
 * "dimensions" root and hands each rule to a builder chosen by its rule type. Builders collect
 * points from the extent, grids, the main part's edges or grouped objects, and work out each
 * line's distance from a per-side running offset. They write one "dimension" element per line,
 * under the root or under a "groupDim" element. Offsets, the step list with its rule counter, the
 * current parent element and the list of written skew lines are static fields shared by every
 * call, so CreateDimDoc must run first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using System.Windows.Forms;
using System.Xml;
using View = Tekla.Structures.Drawing.View;

namespace DimensioningTool
{
	/// <summary>
	/// All state is static and is reset by CreateDimDoc, so two documents built at the same time
	/// would write into the same fields; one document is built at a time.
	/// </summary>
	public static class Drawing
	{
        #region Fields and properties.
        /// <summary>
        /// Running offsets, one per side of the view, seeded from objDistanceList in CreateDimDoc.
        /// Each written line on a side first adds the current rule's step, so later lines,
        /// including those of later rules, land further out.
        /// </summary>
        private static double _dAbove = 0;
		private static double _dLeft = 0;
		private static double _dRight = 0;
		private static double _dBelow = 0;
		
		/// <summary>
		/// _root is the "dimensions" element of the document being built; _parent is where the next
		/// straight line goes, either _root or a fresh "groupDim" child, and is reassigned by each
		/// builder before use.
		/// </summary>
		private static XmlElement _root, _parent;
		private static SortedList _xPos = new SortedList(), _yPos = new SortedList();
		/// <summary>
		/// Shared point buffer for createMainDim, createDistanceToGridDim and createDimensions;
		/// each clears it before collecting points, and createDimension copies the points out
		/// before the next reuse.
		/// </summary>
		private static ArrayList _points = new ArrayList();

		/// <summary>
		/// Index of the rule being processed; it selects the step entry in _dimDistanceList and
		/// moves on by one per rule in CreateDimDoc.
		/// </summary>
		private static int _dimDistanceListCounter = 0;
		/// <summary>
		/// One distance step per rule, in rule order. IncreaseDimensionDistance adds the current
		/// entry to a side offset, and internal lines use the entry directly as their distance.
		/// </summary>
		private static List<double> _dimDistanceList;

		/// <summary>
		/// Set by CreateDimDoc and read by the builders; its scale turns model gaps into paper
		/// distances.
		/// </summary>
		public static View _view;
		/// <summary>
		/// The assembly being dimensioned; its main part supplies the solid for edge shapes and
		/// several rule types.
		/// </summary>
		public static Assembly _assembly;

		/// <summary>
		/// Skew lines already turned into XML, or already rejected in
		/// CreateEdgeShapeDimensionLines, checked by LineUtils.DimensionLineAlreadyExists so no
		/// skew line is written twice. It is reset by CreateEdgeShapeDim, and by
		/// GroupDimensionsLocal only when skew sections exist.
		/// </summary>
		public static List<LineInfo> _allCreatedSkewDimensionLines;
        #endregion


        // METHODS
        

        private static void CreateDimensionLineXmlDefinition(XmlElement parentElement, string dimensionLineProperties, double distance, int modelObjectID, List<Point> points, string displayTags, Vector upDirection)
		{
			// Every line written by this method gets the same type, taken from the current rule's
			// Utils.DimType setting.
			string type = Utils.DimType == Constants.DimensionType.Angular ? "angular" : "straight";

			// Every node is created from the parent's owner document, so the new element can be
			// appended to that parent. It holds style, display tags and the model object id as
			// attributes, plus distance, upDirection and points child elements.
			XmlElement dimElement = parentElement.OwnerDocument.CreateElement("dimension");
			dimElement.SetAttribute("type", type);
		    dimElement.SetAttribute("style", dimensionLineProperties);
			dimElement.SetAttribute("displayTags", displayTags);
		    dimElement.SetAttribute("modelObjectId", modelObjectID.ToString());
		    // The distance is not rounded. Invariant culture keeps "." as the decimal sign on any
		    // locale, so 12.5 is always written as "12.5".
		    dimElement.AppendChild(parentElement.OwnerDocument.CreateElement("distance")).InnerText = distance.ToString(System.Globalization.CultureInfo.InvariantCulture);

		    XmlNode upDirectionElement = dimElement.AppendChild(parentElement.OwnerDocument.CreateElement("upDirection"));
		    // Vector and point components are rounded to three decimals, so 1234.56789 is written
		    // as "1234.568".
		    upDirectionElement.AppendChild(parentElement.OwnerDocument.CreateElement("X")).InnerText = Math.Round(upDirection.X, 3).ToString(System.Globalization.CultureInfo.InvariantCulture);
		    upDirectionElement.AppendChild(parentElement.OwnerDocument.CreateElement("Y")).InnerText = Math.Round(upDirection.Y, 3).ToString(System.Globalization.CultureInfo.InvariantCulture);
		    upDirectionElement.AppendChild(parentElement.OwnerDocument.CreateElement("Z")).InnerText = Math.Round(upDirection.Z, 3).ToString(System.Globalization.CultureInfo.InvariantCulture);

		    XmlNode pointsElement = dimElement.AppendChild(parentElement.OwnerDocument.CreateElement("points"));
		    // Points are written in list order. Callers hand them over sorted by key or in the
		    // order their LineInfo holds them.
		    foreach (Point point in points)
		    {
		        XmlNode pointElement = pointsElement.AppendChild(parentElement.OwnerDocument.CreateElement("point"));
		        pointElement.AppendChild(parentElement.OwnerDocument.CreateElement("X")).InnerText = Math.Round(point.X, 3).ToString(System.Globalization.CultureInfo.InvariantCulture);
		        pointElement.AppendChild(parentElement.OwnerDocument.CreateElement("Y")).InnerText = Math.Round(point.Y, 3).ToString(System.Globalization.CultureInfo.InvariantCulture);
		        pointElement.AppendChild(parentElement.OwnerDocument.CreateElement("Z")).InnerText = Math.Round(point.Z, 3).ToString(System.Globalization.CultureInfo.InvariantCulture);
            }

		    // The element is appended only after it is complete, so elements in the output follow
		    // the order of calls.
		    parentElement.AppendChild(dimElement);
		}
		/// <summary>
		/// Picks the horizontal or vertical style and the X or Y display tags from IsHorizontal.
		/// Non-internal lines sit at BasePositionCorrection plus the passed offset; internal lines
		/// ignore the offset and use the current rule's raw step. For example, with correction 5,
		/// step 10 and offset 30, an internal line gets 15 and any other line gets 35.
		/// </summary>
		private static void CreateDimensionLineXmlDefinition(XmlElement parentElement, double distance, LineInfo lineInfo)
		{
			string dimLineProperties = lineInfo.IsHorizontal ? Utils.dimPropertiesHorizontal : Utils.dimPropertiesVertical;
			string displayTags = lineInfo.IsHorizontal ? Utils.DisplayTags("X") : Utils.DisplayTags("Y");
			// The step is read at _dimDistanceListCounter without a bounds check here, so this
			// runs only while a rule is being processed.
			double dimLineDistance = lineInfo.IsInternal ? lineInfo.BasePositionCorrection + _dimDistanceList[_dimDistanceListCounter] : lineInfo.BasePositionCorrection + distance;

			CreateDimensionLineXmlDefinition(parentElement, dimLineProperties, dimLineDistance, lineInfo.ModelObject.Identifier.ID, lineInfo.Points, displayTags, lineInfo.UpDirection);
		}

		
		
		/// <summary>
		/// Builds the one straight edge line for a placing from all edge points; Local orientation
		/// has no straight line, so only Global and Both reach the point collection. Points valid
		/// for the placing are merged with the extent points. The line is horizontal for Above and
		/// Below, and is then passed through the start-point, close-line and small-segment settings
		/// before its base position is computed.
		/// </summary>
		private static LineInfo PrepareEdgeShapeStraightDimensionLine(List<Point> edgePoints, Constants.DimensionLinePlacing placing, View view)
		{
			if (Utils.DimensionLineOrientation == Constants.DimensionLineOrientation.Local)
				return null;

			SortedList<double, Point> dimensionPoints = LineUtils.GetValidDimensionPointsAccordingToPlacing(edgePoints, placing);
			Utils.GetExtentPoints(dimensionPoints, placing);
			// Fewer than three points after the extent points are added gives no straight line for
			// this placing.
			if (dimensionPoints.Count < 3)
				return null;

			Vector upDirection = LineUtils.GetDimensionLineUpDirection(false, placing);
			LineInfo info = new LineInfo(upDirection, points: dimensionPoints.Values.ToList()) { IsHorizontal = placing == Constants.DimensionLinePlacing.Above || placing == Constants.DimensionLinePlacing.Below };

			// Start-point and close-line settings run before small segments are dropped, and the
			// base position is taken from the final point list, so this order must be kept.
			LineUtils.ApplyStartPointAndCloseLinesSettings(info.Points, info.IsHorizontal);
			LineUtils.RemoveSmallDimensionLines(info.Points, placing);
			info.BasePositionCorrection = LineUtils.GetDimensionLineBasePosition(info.Points, placing, view);

			return info;
		}
        /// <summary>
        /// Collects the skew edge lines for one placing; Global orientation never has skew lines,
        /// so it returns an empty list. Edge lines valid for the placing are wrapped in LineInfo
        /// objects, filtered to skew ones and grouped by parallelism. The LineUtils helpers then
        /// fill the main and internal skew line lists. Both returns only the internal lines, while
        /// Local also builds main skew lines from edge points and corrects them against that
        /// straight line.
        /// </summary>
        private static List<LineInfo> PrepareEdgeShapeSkewDimensionLines(List<LineSegment> edgeLines, List<Point> edgePoints, Constants.DimensionLinePlacing placing, View view)
        {
            List<LineInfo> result = new List<LineInfo>();
            if (Utils.DimensionLineOrientation == Constants.DimensionLineOrientation.Global)
                return result;


            //Remove start and end points, which were already used by main straight dimension line
            SortedList<double, Point> cutList = new SortedList<double, Point>();
            // cutList starts empty, so after this call it holds only the extent points for this
            // placing.
            Utils.GetExtentPoints(cutList, placing);
            SortedList<double, Point> skewDimensionPoints = LineUtils.GetValidDimensionPointsAccordingToPlacing(edgePoints, placing);
            // A point is dropped only when the same key maps to an equal point in both lists; a
            // key that matches with a different point stays.
            foreach (double key in cutList.Keys)
            {
                double transformedCuttedPointX = key;
                if (skewDimensionPoints.ContainsKey(transformedCuttedPointX))
                {
                    if (cutList[transformedCuttedPointX] == skewDimensionPoints[transformedCuttedPointX])
                        skewDimensionPoints.Remove(transformedCuttedPointX);
                }
            }
            // When every valid point was an extent point, there is nothing left for skew
            // dimensioning.
            if (skewDimensionPoints.Count < 1)
                return result;


            List<LineSegment> skewDimensionLines = LineUtils.GetValidLinesAccordingToPlacing(edgeLines, placing);
            List<LineInfo> allValidDimensionLinesAccordingToPlacing = LineUtils.CreateLineInfoObjects(skewDimensionLines, placing);
            List<LineInfo> skewLines = LineUtils.GetSkewLines(allValidDimensionLinesAccordingToPlacing, true);
            List<List<LineInfo>> groupedSkewSectionLines = LineUtils.GroupSkewSectionLinesByParallelism(skewLines);

            List<LineInfo> allInternalSkewDimensionLines = new List<LineInfo>();
            List<LineInfo> allMainSkewDimensionLines = new List<LineInfo>();
            List<List<LineInfo>> groupsOfCreatedDimensionLines = LineUtils.CreateDimensionLinesForMainSkewSections(groupedSkewSectionLines, allValidDimensionLinesAccordingToPlacing, placing, allInternalSkewDimensionLines, allMainSkewDimensionLines);
            LineUtils.CreateDimensionLinesForSecendarySkewSections(groupsOfCreatedDimensionLines, allInternalSkewDimensionLines);

            // Under Both the straight line for this placing comes from
            // PrepareEdgeShapeStraightDimensionLine, so only the internal skew lines are added
            // here.
            if (Utils.DimensionLineOrientation == Constants.DimensionLineOrientation.Both)
                result.AddRange(allInternalSkewDimensionLines);
            else if (Utils.DimensionLineOrientation == Constants.DimensionLineOrientation.Local)
            {
                // In local orientation, theskew dimension lines should not be cut by main straight line - otherwise there would not be enough space between parallel and second skew dimension lines.
                if (skewDimensionPoints.Count >= 1 && skewDimensionLines.Count == 1)
                {
                    skewDimensionPoints = LineUtils.GetValidDimensionPointsAccordingToPlacing(edgePoints, placing);   // In the case of shapes that consist of single line, the main straight line does not cut so many points.
                }
                else
                {
                    skewDimensionPoints = LineUtils.GetValidDimensionPointsAccordingToPlacing(edgePoints, placing);
                    // With more than one skew line, the extent points are merged back in before
                    // the main skew line is built.
                    Utils.GetExtentPoints(skewDimensionPoints, placing);
                }

                // A main skew line is built when main skew sections exist or at least two points
                // remain; otherwise Local returns an empty list.
                if (allMainSkewDimensionLines.Count > 0 || skewDimensionPoints.Count >= 2)
                {
                    Vector upDirection = LineUtils.GetDimensionLineUpDirection(false, placing);
                    LineInfo mainSkewDimensionLine = new LineInfo(upDirection, points: skewDimensionPoints.Values.ToList()) { IsHorizontal = placing == Constants.DimensionLinePlacing.Above || placing == Constants.DimensionLinePlacing.Below };
                    // The collision check may split or replace the main line. Each returned line
                    // then gets the same start-point, small-segment and base-position steps as the
                    // straight line.
                    List<LineInfo> correctedMainSkewDimensionLines = LineUtils.CheckSkewLinesCollisionsWithStraightLine(mainSkewDimensionLine, allMainSkewDimensionLines, placing);
                    for (int i = 0; i < correctedMainSkewDimensionLines.Count; i++)
                    {
                        correctedMainSkewDimensionLines[i].IsHorizontal = mainSkewDimensionLine.IsHorizontal;        // Help function CheckSkewLinesCollisionsWithStraightLine returns lines in a shape, which are sometimes incorrect on their own. We need to fix them so they represent the shape here.
                        LineUtils.ApplyStartPointAndCloseLinesSettings(correctedMainSkewDimensionLines[i].Points, correctedMainSkewDimensionLines[i].IsHorizontal);
                        LineUtils.RemoveSmallDimensionLines(correctedMainSkewDimensionLines[i].Points, placing);
                        double dimBasePosition = LineUtils.GetDimensionLineBasePosition(correctedMainSkewDimensionLines[i].Points, placing, view);
                        correctedMainSkewDimensionLines[i].BasePositionCorrection = dimBasePosition;
                        result.Add(correctedMainSkewDimensionLines[i]);
                    }
                    // Internal lines come after the main skew lines, so their XML follows them.
                    result.AddRange(allInternalSkewDimensionLines);
                }
            }

            return result;
        }
        /// <summary>
        /// Writes the lines prepared for one placing. The side offset grows by one step if anything
        /// may be written, so every skew and straight line of this placing shares that one
        /// distance. Skew lines always go under parent. The straight line goes under groupDimParent
        /// when linking made one, else under parent.
        /// </summary>
        private static void CreateEdgeShapeDimensionLines(LineInfo straightDimensionLine, List<LineInfo> skewDimensionLines, ref double lineDistance, XmlElement parent, XmlElement groupDimParent, ModelObject modelObject)
        {
            // The step is added once per placing, not once per line; a placing with nothing to
            // write leaves the offset unchanged.
            if ((straightDimensionLine != null && straightDimensionLine.Points.Count >= 2) || skewDimensionLines.Count > 0)
                IncreaseDimensionDistance(ref lineDistance);

            // Create skew dimension lines.
            foreach (LineInfo skewLine in skewDimensionLines)
            {
                // The skew line is recorded even when it has fewer than two points and writes no
                // XML, so a later line matching it is skipped as well.
                if (!LineUtils.DimensionLineAlreadyExists(_allCreatedSkewDimensionLines, skewLine, true))
                {
                    if (skewLine.Points != null && skewLine.Points.Count >= 2)
                    {
                        skewLine.ModelObject = modelObject;
                        CreateDimensionLineXmlDefinition(parent, lineDistance, skewLine);
                    }
                    _allCreatedSkewDimensionLines.Add(skewLine);
                }
            }


            // Create straight dimension line.
            if (straightDimensionLine != null && straightDimensionLine.Points.Count >= 2)
            {
                // ModelObject is set just before writing, because the XML takes its modelObjectId
                // from it.
                straightDimensionLine.ModelObject = modelObject;
                if (groupDimParent != null)
                    CreateDimensionLineXmlDefinition(groupDimParent, lineDistance, straightDimensionLine);
                else
                    CreateDimensionLineXmlDefinition(parent, lineDistance, straightDimensionLine);
            }
        }

        /// <summary>
        /// Per-placing work item for local grouping: the objects in one half of the view, the
        /// placing, the candidate lines built from edges valid for that placing, and the map of
        /// which objects sit on which line. _skewSectionObjectsCount is the sort key.
        /// GroupDimensionsLocal and RemoveObjectsWhichWereAlreadyDimensionedToSkewSection replace
        /// _objects as objects are taken by skew lines.
        /// </summary>
        private sealed class ObjectsData
        {
            public Dictionary<ModelObject, AABB> _objects;
            public Constants.DimensionLinePlacing _placing;
            public List<LineInfo> _allLines;
            public Dictionary<LineInfo, List<ModelObject>> _objectsAssignedToLines;
            public int _skewSectionObjectsCount;

            public ObjectsData(Dictionary<ModelObject, AABB> objects, Constants.DimensionLinePlacing placing, List<LineInfo> allLines, Dictionary<LineInfo, List<ModelObject>> objectsAssignedToLines)
            {
                _objects = objects;
                _placing = placing;
                _allLines = allLines;
                _objectsAssignedToLines = objectsAssignedToLines;
                _skewSectionObjectsCount = 0;
            }
        }
        /// <summary>
        /// Local dimensioning of filtered objects. It first checks whether the main part's raw
        /// solid has a skewed edge beyond the skew tolerance; without one it falls back to
        /// GroupDimensions with no solid. Otherwise each group is split into per-placing
        /// ObjectsData and its objects are assigned to edge lines. The entries are sorted by how
        /// many objects lie on skew lines, and each is written with its side's running offset.
        /// </summary>
        private static void GroupDimensionsLocal(XmlNode rule, SortedList<string, Dictionary<ModelObject, AABB>> grouping, XmlDocument dimDoc)
        {
            // First we need to read edge lines of main part, to see whether it is cast unit with skew sections or not.
            Solid solid = ((Part)_assembly.GetMainPart()).GetSolid(Solid.SolidCreationTypeEnum.RAW);
            List<Point> edgePoints = Utils.GetPoints(solid);
            List<LineSegment> edgeLines = LineUtils.GetEdgeLines(edgePoints);

            bool hasSkewSections = false;
            foreach (LineSegment edgeLine in edgeLines)
            {
                // The skew tolerance is converted with Constants.RAD_TO_DEG before the test; one
                // skewed edge is enough, so the loop stops at the first.
                if (LineUtils.IsSkewedLine(edgeLine, Constants.SkewLineAngleTolerance * Constants.RAD_TO_DEG))
                {
                    hasSkewSections = true;
                    break;
                }
            }

            if (!hasSkewSections)
            {
                GroupDimensions(rule, null, grouping, false, dimDoc);
                return;
            }


            // In this moment we know, that dimensioned cast unit has some skew sections. To have all the objects related to all possible main dimensions, which can be done, we need to do some preparation first.
            _allCreatedSkewDimensionLines = new List<LineInfo>();

            // Each group from Utils.CreateGrouping is processed on its own, so each makes its own
            // set of lines.
            foreach (Dictionary<ModelObject, AABB> items in grouping.Values)
            {
                // 1. Objects of a single group (for example all holes) must be separated by their placing (above, below, left, right). This is necessary, because we create dimension line for each group separately, not one by one.
                List<ObjectsData> objectsDataToProcess = new List<ObjectsData>();
                // With both Above and Below chosen, the group is split into upper and lower
                // halves; with only one of them chosen, all items go to that side. A side with no
                // edge lines valid for it gets no entry, so its objects get no line from this
                // group there.
                if (Utils.DimensionLinePlacings.Contains(Constants.DimensionLinePlacing.Above) && Utils.DimensionLinePlacings.Contains(Constants.DimensionLinePlacing.Below))
                {
                    Dictionary<ModelObject, AABB> objectsAbove = Utils.GetBySelectedArea(Constants.CastUnitSelectionArea.UpperHalf, items);
                    if (objectsAbove.Count > 0)
                    {
                        List<LineSegment> edgeLinesAbove = LineUtils.GetValidLinesAccordingToPlacing(edgeLines, Constants.DimensionLinePlacing.Above);        // We need to filter only those lines which can be used for dimensioning above.
                        if (edgeLinesAbove.Count >= 1)
                        {
                            List<LineInfo> dimLinesAbove = LineUtils.CreateLineInfoObjects(edgeLinesAbove, Constants.DimensionLinePlacing.Above);

                            // The assignment map is left null here and filled in step 2 below.
                            ObjectsData aboveData = new ObjectsData(objectsAbove, Constants.DimensionLinePlacing.Above, dimLinesAbove, null);
                            objectsDataToProcess.Add(aboveData);
                        }
                    }

                    Dictionary<ModelObject, AABB> objectsBelow = Utils.GetBySelectedArea(Constants.CastUnitSelectionArea.LowerHalf, items);
                    if (objectsBelow.Count > 0)
                    {
                        List<LineSegment> edgeLinesBelow = LineUtils.GetValidLinesAccordingToPlacing(edgeLines, Constants.DimensionLinePlacing.Below);        // We need to filter only those lines which can be used for dimensioning below.
                        if (edgeLinesBelow.Count >= 1)
                        {
                            List<LineInfo> dimLinesBelow = LineUtils.CreateLineInfoObjects(edgeLinesBelow, Constants.DimensionLinePlacing.Below);

                            ObjectsData belowData = new ObjectsData(objectsBelow, Constants.DimensionLinePlacing.Below, dimLinesBelow, null);
                            objectsDataToProcess.Add(belowData);
                        }
                    }
                }
                else if (Utils.DimensionLinePlacings.Contains(Constants.DimensionLinePlacing.Above) && items.Count > 0)
                {
                    List<LineSegment> edgeLinesAbove = LineUtils.GetValidLinesAccordingToPlacing(edgeLines, Constants.DimensionLinePlacing.Above);        // We need to filter only those lines which can be used for dimensioning above.
                    if (edgeLinesAbove.Count >= 1)
                    {
                        List<LineInfo> dimLinesAbove = LineUtils.CreateLineInfoObjects(edgeLinesAbove, Constants.DimensionLinePlacing.Above);

                        ObjectsData aboveData = new ObjectsData(items, Constants.DimensionLinePlacing.Above, dimLinesAbove, null);
                        objectsDataToProcess.Add(aboveData);
                    }
                }
                else if (Utils.DimensionLinePlacings.Contains(Constants.DimensionLinePlacing.Below) && items.Count > 0)
                {
                    List<LineSegment> edgeLinesBelow = LineUtils.GetValidLinesAccordingToPlacing(edgeLines, Constants.DimensionLinePlacing.Below);        // We need to filter only those lines which can be used for dimensioning below.
                    if (edgeLinesBelow.Count >= 1)
                    {
                        List<LineInfo> dimLinesBelow = LineUtils.CreateLineInfoObjects(edgeLinesBelow, Constants.DimensionLinePlacing.Below);

                        ObjectsData belowData = new ObjectsData(items, Constants.DimensionLinePlacing.Below, dimLinesBelow, null);
                        objectsDataToProcess.Add(belowData);
                    }
                }

                // Left and Right are handled independently of Above and Below, so one object can
                // be in both a horizontal and a vertical entry.
                if (Utils.DimensionLinePlacings.Contains(Constants.DimensionLinePlacing.Left) && Utils.DimensionLinePlacings.Contains(Constants.DimensionLinePlacing.Right))
                {
                    Dictionary<ModelObject, AABB> objectsLeft = Utils.GetBySelectedArea(Constants.CastUnitSelectionArea.LeftHalf, items);
                    if (objectsLeft.Count > 0)
                    {
                        List<LineSegment> edgeLinesLeft = LineUtils.GetValidLinesAccordingToPlacing(edgeLines, Constants.DimensionLinePlacing.Left);        // We need to filter only those lines which can be used for dimensioning to left.
                        if (edgeLinesLeft.Count >= 1)
                        {
                            List<LineInfo> dimLinesLeft = LineUtils.CreateLineInfoObjects(edgeLinesLeft, Constants.DimensionLinePlacing.Left);

                            ObjectsData leftData = new ObjectsData(objectsLeft, Constants.DimensionLinePlacing.Left, dimLinesLeft, null);
                            objectsDataToProcess.Add(leftData);
                        }
                    }

                    Dictionary<ModelObject, AABB> objectsRight = Utils.GetBySelectedArea(Constants.CastUnitSelectionArea.RightHalf, items);
                    if (objectsRight.Count > 0)
                    {
                        List<LineSegment> edgeLinesRight = LineUtils.GetValidLinesAccordingToPlacing(edgeLines, Constants.DimensionLinePlacing.Right);        // We need to filter only those lines which can be used for dimensioning to right.
                        if (edgeLinesRight.Count >= 1)
                        {
                            List<LineInfo> dimLinesRight = LineUtils.CreateLineInfoObjects(edgeLinesRight, Constants.DimensionLinePlacing.Right);

                            ObjectsData rightData = new ObjectsData(objectsRight, Constants.DimensionLinePlacing.Right, dimLinesRight, null);
                            objectsDataToProcess.Add(rightData);
                        }
                    }
                }
                else if (Utils.DimensionLinePlacings.Contains(Constants.DimensionLinePlacing.Left) && items.Count > 0)
                {
                    List<LineSegment> edgeLinesLeft = LineUtils.GetValidLinesAccordingToPlacing(edgeLines, Constants.DimensionLinePlacing.Left);        // We need to filter only those lines which can be used for dimensioning to left.
                    if (edgeLinesLeft.Count >= 1)
                    {
                        List<LineInfo> dimLinesLeft = LineUtils.CreateLineInfoObjects(edgeLinesLeft, Constants.DimensionLinePlacing.Left);

                        ObjectsData leftData = new ObjectsData(items, Constants.DimensionLinePlacing.Left, dimLinesLeft, null);
                        objectsDataToProcess.Add(leftData);
                    }
                }
                else if (Utils.DimensionLinePlacings.Contains(Constants.DimensionLinePlacing.Right) && items.Count > 0)
                {
                    List<LineSegment> edgeLinesRight = LineUtils.GetValidLinesAccordingToPlacing(edgeLines, Constants.DimensionLinePlacing.Right);        // We need to filter only those lines which can be used for dimensioning to right.
                    if (edgeLinesRight.Count >= 1)
                    {
                        List<LineInfo> dimLinesRight = LineUtils.CreateLineInfoObjects(edgeLinesRight, Constants.DimensionLinePlacing.Right);

                        ObjectsData rightData = new ObjectsData(items, Constants.DimensionLinePlacing.Right, dimLinesRight, null);
                        objectsDataToProcess.Add(rightData);
                    }
                }


                // 2. Objects of a single group dont by themselfs create dimension line. So, we need to assign all of them to those lines, which were created based on edge shape lines. We do it by placing the object boundind box on those lines.
                foreach (ObjectsData data in objectsDataToProcess)
                {
                    // Replaces the null map set in the constructor; the skew count adds up the
                    // objects on every skewed line of this entry.
                    data._objectsAssignedToLines = LineUtils.AssignObjectsToLines(data._allLines, data._objects);
                    foreach (LineInfo line in data._objectsAssignedToLines.Keys)
                    {
                        if (line.IsSkewed)
                            data._skewSectionObjectsCount += data._objectsAssignedToLines[line].Count;
                    }
                }


                // 3. We need to order lines by number of associated objects. In each step (for already ordered list) we to clear objects list from all objects, which are already dimensioned on skew areas.
                objectsDataToProcess.Sort((data1, data2) => data1._skewSectionObjectsCount.CompareTo(data2._skewSectionObjectsCount) * (-1));
                // Sorting is descending because the comparison is negated: counts 0, 4 and 2 are
                // processed as 4, 2, 0. List.Sort is not stable, so entries with equal counts can
                // come in any order.
                for (int i = 0; i < objectsDataToProcess.Count; i++)
                {
                    ObjectsData currentObjectsToTest = objectsDataToProcess[i];
                    // Objects that any earlier, higher-count entry assigned to a skew line are
                    // dropped here. For example, a hole on an upper skew edge is dimensioned there
                    // and left out of the Left entry that follows. The earlier entries' maps are
                    // not changed by cleaning, so all their skew assignments count.
                    RemoveObjectsWhichWereAlreadyDimensionedToSkewSection(currentObjectsToTest, objectsDataToProcess, i);

                    // The offset is passed by ref to the static side field, so its growth carries
                    // over to later entries and later rules.
                    if (currentObjectsToTest._placing == Constants.DimensionLinePlacing.Above)
                        CreateDimensionLinesForObjects(currentObjectsToTest, ref _dAbove);
                    else if (currentObjectsToTest._placing == Constants.DimensionLinePlacing.Below)
                        CreateDimensionLinesForObjects(currentObjectsToTest, ref _dBelow);
                    else if (currentObjectsToTest._placing == Constants.DimensionLinePlacing.Left)
                        CreateDimensionLinesForObjects(currentObjectsToTest, ref _dLeft);
                    else if (currentObjectsToTest._placing == Constants.DimensionLinePlacing.Right)
                        CreateDimensionLinesForObjects(currentObjectsToTest, ref _dRight);
                }
            }
        }
        /// <summary>
        /// Writes one entry's lines in two passes. First, each skew line with assigned objects gets
        /// skew-plane dimensions for the objects still in the entry. Then the objects not used on
        /// any skew line get straight lines, one per XY subgroup when that grouping is on. The side
        /// offset ends at the largest value any skew line reached, and straight lines add their
        /// steps from there.
        /// </summary>
        private static void CreateDimensionLinesForObjects(ObjectsData data, ref double lineDistance)
        {
            // Create dimension lines for skew lines with their assigned objects to them.
            List<LineInfo> objectsAssignedToSkewLines = LineUtils.GetSkewLines(data._allLines, false);
            List<ModelObject> usedObjects = new List<ModelObject>();
            double maxLineDistance = lineDistance;
            foreach (LineInfo skewLine in objectsAssignedToSkewLines)
            {
                if (data._objectsAssignedToLines.ContainsKey(skewLine))
                {
                    List<ModelObject> objects = data._objectsAssignedToLines[skewLine];
                    // Only objects still in _objects after cleaning are kept, so objects taken by
                    // an earlier entry's skew line are not dimensioned again.
                    List<ModelObject> neededObjects = new List<ModelObject>();
                    foreach (ModelObject modelObject in objects)
                    {
                        if (data._objects.ContainsKey(modelObject))
                            neededObjects.Add(modelObject);
                    }
                    List<LineInfo> preparedSkewDimensions = PrepareSkewDimensionLinesForObjects(neededObjects, skewLine);        // First thing to do is to prepare skew dimension lines and subintervals of main skew dimension line, which represents the skew section.
                    // Each skew line starts from the same offset instead of stacking on the
                    // previous skew line. For example, from 20 with step 10, a skew line that
                    // writes two non-internal lines reaches 40 and one that writes a single line
                    // reaches 30; 40 is kept.
                    double tmpLineDistance = lineDistance;
                    foreach (LineInfo skewDim in preparedSkewDimensions)
                    {
                        // The duplicate check runs with its flag false here, while
                        // CreateEdgeShapeDimensionLines passes true.
                        if (LineUtils.DimensionLineAlreadyExists(_allCreatedSkewDimensionLines, skewDim, false))
                            continue;

                        CreateDimensionLineForObjects(skewDim, ref tmpLineDistance);
                        _allCreatedSkewDimensionLines.Add(skewDim);
                    }

                    // Offsets are compared after rounding to three decimals, so differences below
                    // 0.0005 do not count.
                    if (Math.Round(tmpLineDistance, 3) > Math.Round(maxLineDistance, 3))
                        maxLineDistance = tmpLineDistance;

                    // Objects count as used even when no line was written for them, for example
                    // when the skew line is shorter than Utils.SkewSection or every prepared line
                    // already existed, so they get no straight line either.
                    usedObjects.AddRange(neededObjects);
                }
            }
            lineDistance = maxLineDistance;

            // A copy is cleaned so data._objects keeps every object of the entry.
            Dictionary<ModelObject, AABB> cleanedObjectsToProcess = new Dictionary<ModelObject, AABB>(data._objects);
            foreach (ModelObject modelObject in usedObjects)
                cleanedObjectsToProcess.Remove(modelObject);


            // Grouping start.
            List<Dictionary<ModelObject, AABB>> objectsToProcess = new List<Dictionary<ModelObject, AABB>>();
            // X groups come before Y groups, so their lines get the smaller offsets.
            if (Utils.xyGrouping)
            {
                List<Dictionary<ModelObject, AABB>> xPositionGroups = new List<Dictionary<ModelObject, AABB>>();
                List<Dictionary<ModelObject, AABB>> yPositionGroups = new List<Dictionary<ModelObject, AABB>>();

                Utils.CreateXYGrouping(cleanedObjectsToProcess, xPositionGroups, yPositionGroups);
                objectsToProcess.AddRange(xPositionGroups);
                objectsToProcess.AddRange(yPositionGroups);
            }
            else
                objectsToProcess.Add(cleanedObjectsToProcess);


            foreach (Dictionary<ModelObject, AABB> subObjectsToProcess in objectsToProcess)
            {
                LineInfo preparedStraightPartDimensions = PrepareDimensionLineForObjects(subObjectsToProcess, data._placing);
                if (preparedStraightPartDimensions != null)
                    CreateDimensionLineForObjects(preparedStraightPartDimensions, ref lineDistance);
            }
        }
        /// <summary>
        /// Builds one straight line for the given objects on a placing, or returns null. Above and
        /// Below take X positions on a horizontal line; Left and Right take Y positions on a
        /// vertical line. Three points are needed, or two when close lines are off for that axis.
        /// The first object in dictionary order becomes the line's model object.
        /// </summary>
        private static LineInfo PrepareDimensionLineForObjects(Dictionary<ModelObject, AABB> objects, Constants.DimensionLinePlacing placing)
        {
            // Empty input gives no line rather than a line of extent points alone.
            if (objects.Count == 0)
                return null;

            SortedList<double, Point> positions = null;
            ModelObject controlPart = null;
            int valuesMin = 3;
            bool dimLineIsHorizontal = true;

            if (placing == Constants.DimensionLinePlacing.Above || placing == Constants.DimensionLinePlacing.Below)
            {
                Utils.GetPartPoints(objects, "X", out positions, out controlPart);

                if (!Utils.closeLinesX)
                    valuesMin = 2;
            }
            else if (placing == Constants.DimensionLinePlacing.Left || placing == Constants.DimensionLinePlacing.Right)
            {
                Utils.GetPartPoints(objects, "Y", out positions, out controlPart);

                if (!Utils.closeLinesY)
                    valuesMin = 2;
                dimLineIsHorizontal = false;
            }

            // Part positions are merged into the extent list, and on a shared key the extent point
            // wins; createDimensions merges the other way round.
            SortedList<double, Point> extent = Utils.DimensionExtent(placing);
            if (positions != null)
            {
                foreach (double key in positions.Keys)
                {
                    double value = key;
                    if (!extent.ContainsKey(value))
                        extent.Add(value, positions[value]);
                }
            }
            // Counting happens after merging. With close lines on, two extent points and one
            // object position give exactly the three points needed.
            if (extent.Count < valuesMin)
                return null;

            Vector upDirection = LineUtils.GetDimensionLineUpDirection(false, placing);
            LineInfo info = new LineInfo(upDirection, points: extent.Values.ToList());
            info.ModelObject = objects.Keys.First();
            info.IsHorizontal = dimLineIsHorizontal;

            // Small segments are removed after the count check, so a line can still fail here with
            // fewer than two points.
            LineUtils.RemoveSmallDimensionLines(info.Points, placing);
            if (info.Points.Count < 2)
                return null;

            return info;
        }



        /// <summary>
        /// Builds dimension lines for objects on one skew edge by switching the model work plane to
        /// one aligned with that edge. In that plane it collects positions along the edge into a
        /// line of at least three points, and across it into an internal line that starts on the
        /// edge. Both are transformed back to the previous plane. Utils.extent, startX, startY and
        /// the work plane are changed for the duration and restored at the end. Every path after
        /// the switch reaches that restore, as the loop only uses continue.
        /// </summary>
        private static List<LineInfo> PrepareSkewDimensionLinesForObjects(List<ModelObject> objectsToProcess, LineInfo baseLine)
        {
            List<LineInfo> result = new List<LineInfo>();
            if (objectsToProcess.Count < 1)
                return result;


            // Both lengths are rounded to three decimals first: with Utils.SkewSection 500, an
            // edge of 499.9996 rounds to 500 and is dimensioned.
            double baseLineLength = Math.Round(baseLine.Line.Length(), 3);
            if (baseLineLength < Math.Round(Utils.SkewSection, 3))
                return result;


            // A horizontal base line is the "normal" case; other directions swap the axis settings
            // below.
            bool normalDimLine = LineUtils.IsLineHorizontal(baseLine.Line);


            // Prepare transformation plane according to the base skew line.
            TransformationPlane oldWorkPlane = Utils.Model.GetWorkPlaneHandler().GetCurrentTransformationPlane();
            TransformationPlane skewSectionWorkPlane = LineUtils.CreateTransformationPlaneAccordingToLine(baseLine.Line);
            Utils.Model.GetWorkPlaneHandler().SetCurrentTransformationPlane(skewSectionWorkPlane);


            // Prepare objects to process groups according to transformation plane.
            Dictionary<ModelObject, AABB> newObjectsToProcess = new Dictionary<ModelObject, AABB>();
            foreach (ModelObject mo in objectsToProcess)
            {
                // Bounding boxes are recomputed after the work plane switch, and the boxes held by
                // the caller are not used here.
                AABB newBoundingBox = Utils.getAABB(mo);
                newObjectsToProcess.Add(mo, newBoundingBox);
            }

            List<Dictionary<ModelObject, AABB>> preparedObjectsToProcess = new List<Dictionary<ModelObject, AABB>>();
            if (Utils.xyGrouping)
            {
                List<Dictionary<ModelObject, AABB>> xPositionGroups = new List<Dictionary<ModelObject, AABB>>();
                List<Dictionary<ModelObject, AABB>> yPositionGroups = new List<Dictionary<ModelObject, AABB>>();

                Utils.CreateXYGrouping(newObjectsToProcess, xPositionGroups, yPositionGroups);
                preparedObjectsToProcess.AddRange(xPositionGroups);
                preparedObjectsToProcess.AddRange(yPositionGroups);
            }
            else
            {
                preparedObjectsToProcess.Add(newObjectsToProcess);
            }


            // Prepare dimension lines based on prepared objects.
            Point transformedStartPoint = Utils.TransformPoint(baseLine.Line.Point1, oldWorkPlane, skewSectionWorkPlane);
            Point transformedEndPoint = Utils.TransformPoint(baseLine.Line.Point2, oldWorkPlane, skewSectionWorkPlane);

            // Copies of the extent corners are kept so Utils.extent can be put back after it is
            // narrowed.
            AABB orinigalExtent = new AABB(new Point(Utils.extent.MinPoint), new Point(Utils.extent.MaxPoint));
            // The extent is narrowed to the edge's span along local X and opened fully in Y, so
            // only the position along the edge limits which points are collected.
            Utils.extent.MinPoint.X = Math.Round(transformedStartPoint.X, 3);
            Utils.extent.MaxPoint.X = Math.Round(transformedEndPoint.X, 3);
            Utils.extent.MinPoint.Y = double.MinValue;
            Utils.extent.MaxPoint.Y = double.MaxValue;

            int originalStartX = Utils.startX;
            int originalStartY = Utils.startY;
            foreach (Dictionary<ModelObject, AABB> d in preparedObjectsToProcess)
            {
                // The start settings are made positive for point collection and restored after
                // each group and again at the end.
                Utils.startX = Math.Abs(Utils.startX);
                Utils.startY = Math.Abs(Utils.startY);
                ModelObject controlPart = null;
                SortedList<double, Point> positionsX = null;
                SortedList<double, Point> positionsY = null;

                if (normalDimLine)
                {
                    Utils.GetPartPoints(d, "X", out positionsX, out controlPart);
                    Utils.GetPartPoints(d, "Y", out positionsY, out controlPart);
                }
                else
                {
                    // For a non-horizontal edge the X and Y rounding settings are swapped, and the
                    // side choices are mapped across: Left to Top, Right to Bottom, Middle and
                    // Both to themselves, and back the other way. Both mappings read the original
                    // values, and every setting is restored right after the two point collections.
                    Constants.RoundHoles originalDimRoundX = Utils.DimRoundX;
                    Constants.RoundHoles originalDimRoundY = Utils.DimRoundY;
                    Constants.DimensionToHor originalDimensionToHor = Utils.DimensionToHor;
                    Constants.DimensionToVer originalDimensionToVer = Utils.DimensionToVer;

                    Utils.DimRoundX = originalDimRoundY;
                    Utils.DimRoundY = originalDimRoundX;

                    if (Utils.DimensionToHor.Equals(Constants.DimensionToHor.Both))
                        Utils.DimensionToVer = Constants.DimensionToVer.Both;
                    else if (Utils.DimensionToHor.Equals(Constants.DimensionToHor.Left))
                        Utils.DimensionToVer = Constants.DimensionToVer.Top;
                    else if (Utils.DimensionToHor.Equals(Constants.DimensionToHor.Middle))
                        Utils.DimensionToVer = Constants.DimensionToVer.Middle;
                    else if (Utils.DimensionToHor.Equals(Constants.DimensionToHor.Right))
                        Utils.DimensionToVer = Constants.DimensionToVer.Bottom;
                    if (originalDimensionToVer == Constants.DimensionToVer.Both)
                        Utils.DimensionToHor = Constants.DimensionToHor.Both;
                    else if (originalDimensionToVer == Constants.DimensionToVer.Top)
                        Utils.DimensionToHor = Constants.DimensionToHor.Left;
                    else if (originalDimensionToVer == Constants.DimensionToVer.Middle)
                        Utils.DimensionToHor = Constants.DimensionToHor.Middle;
                    else if (originalDimensionToVer == Constants.DimensionToVer.Bottom)
                        Utils.DimensionToHor = Constants.DimensionToHor.Right;

                    Utils.GetPartPoints(d, "X", out positionsX, out controlPart);
                    Utils.GetPartPoints(d, "Y", out positionsY, out controlPart);

                    Utils.DimRoundX = originalDimRoundX;
                    Utils.DimRoundY = originalDimRoundY;
                    Utils.DimensionToHor = originalDimensionToHor;
                    Utils.DimensionToVer = originalDimensionToVer;
                }

                // Manual fix the main dimension line points to be exactly at the start and at the end of the skew line.
                positionsX[Math.Round(transformedStartPoint.X, 0)] = transformedStartPoint;
                // Each edge endpoint is stored under its local X rounded to whole units, for
                // example 1234.6 under 1235. It replaces any point already at that key, so the
                // line starts and ends exactly at the edge.
                positionsX[Math.Round(transformedEndPoint.X, 0)] = transformedEndPoint;

                // The start settings are restored before the lines are built, because the
                // start-point handling below reads them.
                Utils.startX = originalStartX;
                Utils.startY = originalStartY;


                // Create dimension lines according to prepared points.
                if (positionsX.Count >= 3)
                {
                    // Three points means at least one object position besides the two edge ends,
                    // when their keys differ; the line gets the edge's up direction.
                    LineInfo preparedSkewPartDimensions = new LineInfo(baseLine.UpDirection, points: positionsX.Values.ToList());
                    preparedSkewPartDimensions.ModelObject = d.Keys.First();
                    preparedSkewPartDimensions.IsHorizontal = normalDimLine;

                    // The start-point, close-line and small-segment steps run in skew-plane
                    // coordinates, with Above as the placing. The line is transformed back to the
                    // previous plane only if at least two points survive.
                    LineUtils.ApplyStartPointAndCloseLinesSettings(preparedSkewPartDimensions, skewSectionWorkPlane, oldWorkPlane);
                    LineUtils.RemoveSmallDimensionLines(preparedSkewPartDimensions.Points, Constants.DimensionLinePlacing.Above);
                    if (preparedSkewPartDimensions.Points.Count >= 2)
                    {
                        LineUtils.TransformLine(preparedSkewPartDimensions, skewSectionWorkPlane, oldWorkPlane);
                        result.Add(preparedSkewPartDimensions);
                    }
                }

                // The cross line's up direction is derived from the skew plane's axes. The local
                // origin, (0,1000,0) and (0,0,1000) are mapped to the previous plane, and the
                // cross product of the Z leg with the Y leg is taken.
                if (positionsY.Count >= 1)
                {
                    Point zeroPoint = Utils.TransformPoint(new Point(0, 0, 0), skewSectionWorkPlane, oldWorkPlane);
                    Point secondRefPoint = Utils.TransformPoint(new Point(0, 1000, 0), skewSectionWorkPlane, oldWorkPlane);
                    Point thirdRefPoint = Utils.TransformPoint(new Point(0, 0, 1000), skewSectionWorkPlane, oldWorkPlane);

                    Vector vectorI = new Vector(secondRefPoint - zeroPoint);
                    Vector vectorJ = new Vector(thirdRefPoint - zeroPoint);
                    Vector originalUpDirection = vectorJ.Cross(vectorI);

                    // A copy of the first Y position with Y set to 0, which lies on the skew edge,
                    // is added unless that key exists, so the cross line measures from the edge to
                    // the objects.
                    Point neededPosition = new Point(positionsY.Values[0]);
                    neededPosition.Y = Math.Round(0.0, 0);
                    if (!positionsY.ContainsKey(neededPosition.Y))
                        positionsY.Add(neededPosition.Y, neededPosition);

                    LineInfo preparedNonSkewPartDimensions = new LineInfo(null, points: positionsY.Values.ToList());
                    preparedNonSkewPartDimensions.ModelObject = d.Keys.First();
                    preparedNonSkewPartDimensions.UpDirection = originalUpDirection;
                    // Internal lines take the rule's raw step as their distance and do not move
                    // the side offset.
                    preparedNonSkewPartDimensions.IsInternal = true;
                    preparedNonSkewPartDimensions.IsHorizontal = !normalDimLine;

                    LineUtils.RemoveSmallDimensionLines(preparedNonSkewPartDimensions.Points, Constants.DimensionLinePlacing.Left);
                    // continue only skips this group, so the restore after the loop still runs.
                    if (preparedNonSkewPartDimensions.Points.Count < 2)
                        continue;


                    LineUtils.TransformLine(preparedNonSkewPartDimensions, skewSectionWorkPlane, oldWorkPlane);
                    result.Add(preparedNonSkewPartDimensions);
                }
            }


            // Restoring Utils.extent and the work plane here keeps later rules and callers working
            // in the previous coordinates.
            Utils.startX = originalStartX;
            Utils.startY = originalStartY;
            Utils.extent = orinigalExtent;
            Utils.Model.GetWorkPlaneHandler().SetCurrentTransformationPlane(oldWorkPlane);
            return result;
        }
		/// <summary>
		/// Writes one prepared line under the root, since lines from local object grouping never go
		/// into a groupDim. Lines with fewer than two points are ignored, and only non-internal
		/// lines add a step to the side offset before writing.
		/// </summary>
		private static void CreateDimensionLineForObjects(LineInfo lineInfo, ref double dimensionDistance)
		{
			_parent = _root;
			if (lineInfo.Points == null || lineInfo.Points.Count < 2)
				return;

			if (!lineInfo.IsInternal)
				IncreaseDimensionDistance(ref dimensionDistance);
			CreateDimensionLineXmlDefinition(_parent, dimensionDistance, lineInfo);
		}



		/// <summary>
		/// Drops from one entry every object that an entry before it in the sorted list assigned to
		/// a skew line. The result is a new dictionary that replaces _objects.
		/// </summary>
		private static void RemoveObjectsWhichWereAlreadyDimensionedToSkewSection(ObjectsData objectsToTest, List<ObjectsData> allObjects, int testIndex)
		{
			Dictionary<ModelObject, AABB> cleanedObjects = new Dictionary<ModelObject, AABB>(objectsToTest._objects);

			for (int i = 0; i < allObjects.Count && i < testIndex; i++)
            {
				ObjectsData objectsForClean = allObjects[i];
				foreach (LineInfo line in objectsForClean._objectsAssignedToLines.Keys)
				{
					if (line.IsSkewed)
					{
						List<ModelObject> modelObjects = objectsForClean._objectsAssignedToLines[line];
						foreach (ModelObject mo in modelObjects)
						{
							if (cleanedObjects.ContainsKey(mo))
                                cleanedObjects.Remove(mo);
						}
					}
				}
            }



			objectsToTest._objects = cleanedObjects;
		}


		/// <summary>
		/// Entry point for one assembly and view. objDistanceList is read as below, left, right and
		/// above starting offsets, so it needs at least four entries. dimDistanceList gives one
		/// step per rule in rule order. Restriction box and dimension extent are set once for the
		/// whole document, while Utils.extent and the connected points are recomputed for each rule
		/// that initializes.
		/// </summary>
		public static XmlDocument CreateDimDoc(XmlDocument ruleDoc, Assembly ass, View view, List<double> dimDistanceList, List<double> objDistanceList)
		{
			_assembly = ass;
			_view = view;
			_dBelow = objDistanceList[0];
			_dLeft = objDistanceList[1];
			_dRight = objDistanceList[2];
			_dAbove = objDistanceList[3];

			// Counter and step list must be reset before any builder runs, because
			// IncreaseDimensionDistance and internal lines index the list with this counter.
			_dimDistanceListCounter = 0;
			_dimDistanceList = dimDistanceList;

			Utils.restrictionBox = view.RestrictionBox;
			// The dimension extent covers all parts and rebars of the cast unit; builders measure
			// each line's distance from its edges.
			Utils.dimensionExtent = Utils.SetExtents(ass, Constants.MeasureFrom.CastUnitAssembly, Constants.CastUnitAssemblyOptions.AllPartsAndRebars, true);

			//Create main XML
			XmlDocument dimDoc = new XmlDocument();
			// The declaration is prepended so it stays before the root element added below.
			XmlDeclaration xmldecl = dimDoc.CreateXmlDeclaration("1.0", "UTF-8", "yes");
			dimDoc.PrependChild(xmldecl);
			_root = dimDoc.CreateElement("dimensions");
			_root.AppendChild(dimDoc.CreateElement("assemblyID")).InnerText = ass.Identifier.ID.ToString();
			dimDoc.AppendChild(_root);

			// The XPath matches rule elements at any depth, taken in document order.
			foreach (XmlNode rule in ruleDoc.SelectNodes("//rule"))
			{
				// A rule that fails to initialize only shows a message naming its "name"
				// attribute; it writes nothing but still uses up its step entry below.
				if (Utils.Initialize(rule))
				{
					Utils.extent = Utils.SetExtents(ass, Utils.MeasureFrom, Utils.CastUnitAssemblyOption, false);
					Utils.CreateConnectedDimPoints(_assembly, Utils.extent);

					if (Utils.RuleType.Equals(Constants.WhatIsDimensioned.OverallDimensions))
						createMainDim(rule, view, ass.GetMainPart().Identifier.ID, dimDoc);
					else if (Utils.RuleType.Equals(Constants.WhatIsDimensioned.EdgeShape))
						CreateEdgeShapeDim(rule, view, dimDoc);
					else if (Utils.RuleType.Equals(Constants.WhatIsDimensioned.SecondaryParts))
						createSecondaryPartsDim(rule, view, dimDoc);
					else if (Utils.RuleType.Equals(Constants.WhatIsDimensioned.Holes))
						createHolesDim(rule, view, dimDoc);
					else if (Utils.RuleType.Equals(Constants.WhatIsDimensioned.Recesses))
						createRecessesDim(rule, view, dimDoc);
					else if (Utils.RuleType.Equals(Constants.WhatIsDimensioned.DistanceToGrid))
						createDistanceToGridDim(rule, view, dimDoc);
					else if (Utils.RuleType.Equals(Constants.WhatIsDimensioned.Filter))
						createFilterDim(rule, view, dimDoc);
				}
				else
					MessageBox.Show("Error: Please update dimension rule:  " + rule.Attributes["name"].Value);

				// One entry of the step list is used per rule, also by a rule that fails, so
				// each rule keeps its own row's step. Once every entry is used, the remaining
				// rules are not processed.
				_dimDistanceListCounter++;
				if (_dimDistanceListCounter == dimDistanceList.Count)
					break;
			}
			return dimDoc;
		}

		/// <summary>
		/// Writes overall dimensions from one extent corner to the other for each placing in the
		/// rule. If both corners fall inside the restriction box they are used as they are.
		/// Otherwise the main part's solid is cut at the restriction box's centre height and the
		/// smallest and largest X and Y of that cut are used. Each side keeps only points inside
		/// the restriction box and needs two of them to make a line.
		/// </summary>
		private static void createMainDim(XmlNode rule, View view, int modelObjectID, XmlDocument dimDoc)
		{
			_parent = _root;
			// With linking on, a new groupDim element takes this rule's lines.
			if (Utils.DimensionLinesLinked)
			{
				_parent = (XmlElement)_root.AppendChild(dimDoc.CreateElement("groupDim"));
				Utils.setLinkingStatus(_parent, rule);
			}

			Point startPoint = new Point(Utils.extent.MinPoint.X, Utils.extent.MinPoint.Y, Utils.extent.MinPoint.Z);
			Point endPoint = new Point(Utils.extent.MaxPoint.X, Utils.extent.MaxPoint.Y, Utils.extent.MaxPoint.Z);
			if (Utils.IsPointInside(startPoint) && Utils.IsPointInside(endPoint))
			{

				startPoint = new Point(Utils.extent.MinPoint.X, Utils.extent.MinPoint.Y, Utils.extent.MinPoint.Z);
				endPoint = new Point(Utils.extent.MaxPoint.X, Utils.extent.MaxPoint.Y, Utils.extent.MaxPoint.Z);
			}
			else
			{
				Part part = (Part)Utils.Model.SelectModelObject(new Identifier(Convert.ToInt32(modelObjectID)));
				Solid solid = part.GetSolid();

				double controlZAxis = Utils.restrictionBox.GetCenterPoint().Z;
				// The three points span a horizontal plane at controlZAxis across the solid's X
				// and Y range.
				ArrayList crossPoints = solid.Intersect(new Point(solid.MinimumPoint.X, solid.MinimumPoint.Y, controlZAxis),
					new Point(solid.MaximumPoint.X, solid.MinimumPoint.Y, controlZAxis),
					new Point(solid.MaximumPoint.X, solid.MaximumPoint.Y, controlZAxis));

				// With no intersection, startPoint and endPoint keep the extent corners.
				if (crossPoints.Count > 0)
				{
					// The first intersection point seeds both corners unrounded; only points that
					// widen the range are rounded to three decimals.
					Point firstPoint = (Point)((ArrayList)crossPoints[0])[0];
					startPoint.X = firstPoint.X;
					endPoint.X = firstPoint.X;
					startPoint.Y = firstPoint.Y;
					endPoint.Y = firstPoint.Y;

					foreach (Point p in (ArrayList)crossPoints[0])
					{
						if (p.X < startPoint.X)
							startPoint.X = Math.Round(p.X, 3);
						if (p.X > endPoint.X)
							endPoint.X = Math.Round(p.X, 3);
						if (p.Y < startPoint.Y)
							startPoint.Y = Math.Round(p.Y, 3);
						if (p.Y > endPoint.Y)
							endPoint.Y = Math.Round(p.Y, 3);

					}


				}
			}

			// Placing names must match "Above", "Below", "Left" or "Right" exactly; other text is
			// ignored.
			foreach (XmlNode node in rule.SelectNodes("./position/placing"))
			{
				_points.Clear();
				if (node.InnerText.Equals("Above"))
				{
					if (Utils.IsPointInside(new Point(startPoint.X, Utils.leftMax, startPoint.Z)))
						_points.Add(new Point(startPoint.X, Utils.leftMax, startPoint.Z));
					if (Utils.IsPointInside(new Point(endPoint.X, Utils.rightMax, endPoint.Z)))
						_points.Add(new Point(endPoint.X, Utils.rightMax, endPoint.Z));

					if (_points.Count > 1)
					{
						IncreaseDimensionDistance(ref _dAbove);
						double pointY = ((Point)_points[0]).Y;
						// The offset, after its step, is added to the model gap from the point to
						// the dimension extent's edge divided by the view scale. For example,
						// _dAbove 20, extent top 3000, point Y 2500 and scale 25 give 20 + 500/25
						// = 40.
						double dimDistance = _dAbove + (Utils.dimensionExtent.MaxPoint.Y - pointY) / view.Attributes.Scale;
						createDimension(_parent, Utils.dimPropertiesHorizontal, "ABOVE", dimDistance, modelObjectID, _points, Utils.DisplayTags("X"));
					}
				}
				else if (node.InnerText.Equals("Below"))
				{
					if (Utils.IsPointInside(new Point(startPoint.X, Utils.leftMin, startPoint.Z)))
						_points.Add(new Point(startPoint.X, Utils.leftMin, startPoint.Z));
					if (Utils.IsPointInside(new Point(endPoint.X, Utils.rightMin, endPoint.Z)))
						_points.Add(new Point(endPoint.X, Utils.rightMin, endPoint.Z));

					if (_points.Count > 1)
					{
						IncreaseDimensionDistance(ref _dBelow);
						double pointY = ((Point)_points[0]).Y;
						// Below measures the gap from the extent's bottom edge up to the point, so
						// the sign is reversed compared with Above.
						double dimDistance = _dBelow + (pointY - Utils.dimensionExtent.MinPoint.Y) / _view.Attributes.Scale;
						createDimension(_parent, Utils.dimPropertiesHorizontal, "BELOW", dimDistance, modelObjectID, _points, Utils.DisplayTags("X"));
					}
				}
				else if (node.InnerText.Equals("Left"))
				{
					// Left and Right lines are vertical, so their points vary in Y and take X from
					// the Utils below and above values.
					if (Utils.IsPointInside(new Point(Utils.belowMin, startPoint.Y, startPoint.Z)))
						_points.Add(new Point(Utils.belowMin, startPoint.Y, startPoint.Z));
					if (Utils.IsPointInside(new Point(Utils.aboveMin, endPoint.Y, endPoint.Z)))
						_points.Add(new Point(Utils.aboveMin, endPoint.Y, endPoint.Z));

					if (_points.Count > 1)
					{
						IncreaseDimensionDistance(ref _dLeft);
						double pointX = ((Point)_points[0]).X;
						double dimDistance = _dLeft + (pointX - Utils.dimensionExtent.MinPoint.X) / _view.Attributes.Scale;
						createDimension(_parent, Utils.dimPropertiesVertical, "LEFT", dimDistance, modelObjectID, _points, Utils.DisplayTags("Y"));
					}
				}
				else if (node.InnerText.Equals("Right"))
				{
					if (Utils.IsPointInside(new Point(Utils.belowMax, startPoint.Y, startPoint.Z)))
						_points.Add(new Point(Utils.belowMax, startPoint.Y, startPoint.Z));
					if (Utils.IsPointInside(new Point(Utils.aboveMax, endPoint.Y, endPoint.Z)))
						_points.Add(new Point(Utils.aboveMax, endPoint.Y, endPoint.Z));

					if (_points.Count > 1)
					{
						IncreaseDimensionDistance(ref _dRight);
						double pointX = ((Point)_points[0]).X;
						double dimDistance = _dRight + (Utils.dimensionExtent.MaxPoint.X - pointX) / _view.Attributes.Scale;
						createDimension(_parent, Utils.dimPropertiesVertical, "RIGHT", dimDistance, modelObjectID, _points, Utils.DisplayTags("Y"));
					}
				}
			}
		}
		/// <summary>
		/// Dimensions the main part's outline. For each placing it builds one straight line from
		/// all edge points and a set of skew lines from edge lines, then writes them with that
		/// side's offset. With linking on and Global or Both orientation, the straight lines go
		/// into one groupDim element, while skew lines always go under the root.
		/// </summary>
		private static void CreateEdgeShapeDim(XmlNode rule, View view, XmlDocument dimDoc)
		{
			// On start, just prepare XML root element. Everything else is created in methods CreateDimensionLineXmlDefinition.
			_parent = _root;
			XmlElement groupDimParent = null;

            if (Utils.DimensionLinesLinked && (Utils.DimensionLineOrientation == Constants.DimensionLineOrientation.Global || Utils.DimensionLineOrientation == Constants.DimensionLineOrientation.Both))
            {
                groupDimParent = dimDoc.CreateElement("groupDim");
				Utils.setLinkingStatus(groupDimParent, rule);
				_root.AppendChild(groupDimParent);
			}
			
            
			// Create line segments from points (because on edges there can be curves).
			Solid solid = ((Part)_assembly.GetMainPart()).GetSolid();
			// Edge points are turned into straight segments, so curved edges become several short
			// lines.
			List<Point> edgePoints = Utils.GetPoints(solid);
			List<LineSegment> edgeLines = LineUtils.GetEdgeLines(edgePoints);


			// Prepare the dimensions
			_allCreatedSkewDimensionLines = new List<LineInfo>();
			// Placings are processed in the order Utils.DimensionLinePlacings lists them, which
			// sets the order of offsets and XML.
			foreach (Constants.DimensionLinePlacing placingObject in Utils.DimensionLinePlacings)
			{
				LineInfo straightDimensionLine = PrepareEdgeShapeStraightDimensionLine(edgePoints, placingObject, view);					// From edge points, we prepare one main straight line.
				List<LineInfo> skewDimensionLines = PrepareEdgeShapeSkewDimensionLines(edgeLines, edgePoints, placingObject, view);		// From edge lines, we prepare skew dimension lines.


				// Create dimension lines.
				if (placingObject == Constants.DimensionLinePlacing.Above)
					CreateEdgeShapeDimensionLines(straightDimensionLine, skewDimensionLines, ref _dAbove, _parent, groupDimParent, _assembly.GetMainPart());
				else if (placingObject == Constants.DimensionLinePlacing.Below)
					CreateEdgeShapeDimensionLines(straightDimensionLine, skewDimensionLines, ref _dBelow, _parent, groupDimParent, _assembly.GetMainPart());
				else if (placingObject == Constants.DimensionLinePlacing.Left)
					CreateEdgeShapeDimensionLines(straightDimensionLine, skewDimensionLines, ref _dLeft, _parent, groupDimParent, _assembly.GetMainPart());
				else if (placingObject == Constants.DimensionLinePlacing.Right)
					CreateEdgeShapeDimensionLines(straightDimensionLine, skewDimensionLines, ref _dRight, _parent, groupDimParent, _assembly.GetMainPart());
			}
		}

		/// <summary>
		/// Adds the current rule's step to an offset; once the counter is past the list, the offset
		/// stays as it is. For example, offset 10 with step 8 becomes 18, and a second line on the
		/// same side becomes 26.
		/// </summary>
		private static void IncreaseDimensionDistance(ref double dimensionDistance)
		{
			if (_dimDistanceListCounter < _dimDistanceList.Count)
				dimensionDistance = dimensionDistance + _dimDistanceList[_dimDistanceListCounter];
		}

		/// <summary>
		/// Dimensions the assembly's secondary parts, grouped by Utils.CreateGrouping, with global
		/// orientation.
		/// </summary>
		private static void createSecondaryPartsDim(XmlNode rule, View view, XmlDocument dimDoc)
		{
			Solid solid = ((Part)_assembly.GetMainPart()).GetSolid();
			Dictionary<ModelObject, AABB> items = Utils.GetSecondaries(Utils.Model, _assembly);
			GroupDimensions(rule, solid, Utils.CreateGrouping(items), false, dimDoc);
		}

		private static void createHolesDim(XmlNode rule, View view, XmlDocument dimDoc)
		{
			Solid solid = ((Part)_assembly.GetMainPart()).GetSolid();
			// A rule with a filter name dimensions what the filter selects; otherwise the
			// assembly's HOLE objects are used.
			if (rule.SelectNodes("./selection/filterName").Count > 0)
			{
				Dictionary<ModelObject, AABB> items = Utils.GetByFilter(Utils.Model, _assembly, rule.SelectSingleNode("./selection/filterName").InnerText);
				if (items.Count > 0)
					GroupDimensions(rule, solid, Utils.CreateGrouping(items), false, dimDoc);
			}
			else
			{
				Dictionary<ModelObject, AABB> items = Utils.GetHolesRecesses(_assembly, "HOLE");
				if (items.Count > 0)
					GroupDimensions(rule, solid, Utils.CreateGrouping(items), true, dimDoc);
			}
		}

		private static void createRecessesDim(XmlNode rule, View view, XmlDocument dimDoc)
		{
			Solid solid = ((Part)_assembly.GetMainPart()).GetSolid();
			// Same as holes, but with RECESS objects when no filter name is given.
			if (rule.SelectNodes("./selection/filterName").Count > 0)
			{
				Dictionary<ModelObject, AABB> items = Utils.GetByFilter(Utils.Model, _assembly, rule.SelectSingleNode("./selection/filterName").InnerText);
				if (items.Count > 0)
					GroupDimensions(rule, solid, Utils.CreateGrouping(items), false, dimDoc);
			}
			else
			{
				Dictionary<ModelObject, AABB> items = Utils.GetHolesRecesses(_assembly, "RECESS");
				if (items.Count > 0)
					GroupDimensions(rule, solid, Utils.CreateGrouping(items), true, dimDoc);
			}
		}

		/// <summary>
		/// Dimensions grid positions against the extent. X grid positions and Y grid positions,
		/// keyed by coordinate, get the extent's ends added when their rounded keys are missing.
		/// The model object id is 0 because the lines belong to no part.
		/// </summary>
		private static void createDistanceToGridDim(XmlNode rule, View view, XmlDocument dimDoc)
		{
			SortedList xGrid = Utils.GetGrids(Utils.Model, view, "X");
			if (!xGrid.ContainsKey(Math.Round(Utils.extent.MinPoint.X, 0)))
				xGrid.Add(Math.Round(Utils.extent.MinPoint.X, 0), new Point(Utils.extent.MinPoint.X, Utils.extent.MaxPoint.Y, Utils.extent.MinPoint.Z));
			if (!xGrid.ContainsKey(Math.Round(Utils.extent.MaxPoint.X, 0)))
				xGrid.Add(Math.Round(Utils.extent.MaxPoint.X, 0), new Point(Utils.extent.MaxPoint.X, Utils.extent.MaxPoint.Y, Utils.extent.MinPoint.Z));

			SortedList yGrid = Utils.GetGrids(Utils.Model, view, "Y");
			if (!yGrid.ContainsKey(Math.Round(Utils.extent.MinPoint.Y, 0)))
				yGrid.Add(Math.Round(Utils.extent.MinPoint.Y, 0), new Point(Utils.extent.MinPoint.X, Utils.extent.MinPoint.Y, Utils.extent.MinPoint.Z));
			if (!yGrid.ContainsKey(Math.Round(Utils.extent.MaxPoint.Y, 0)))
				yGrid.Add(Math.Round(Utils.extent.MaxPoint.Y, 0), new Point(Utils.extent.MinPoint.X, Utils.extent.MaxPoint.Y, Utils.extent.MinPoint.Z));

			_parent = _root;
			if (Utils.DimensionLinesLinked)
			{
				_parent = (XmlElement)_root.AppendChild(dimDoc.CreateElement("groupDim"));
				Utils.setLinkingStatus(_parent, rule);
			}
			foreach (XmlNode node in rule.SelectNodes("./position/placing"))
			{
				_points.Clear();
				if (node.InnerText.Equals("Above"))
				{
					foreach (Point p in xGrid.Values)
						_points.Add(new Point(p.X, Utils.extent.MaxPoint.Y, Utils.extent.MinPoint.Z));
					// More than two points are needed, so the two extent ends alone make no line.
					if (_points.Count > 2)
					{
						IncreaseDimensionDistance(ref _dAbove);
						double pointY = ((Point)_points[0]).Y;
						double dimDistance = _dAbove + (Utils.dimensionExtent.MaxPoint.Y - pointY) / view.Attributes.Scale;
						createDimension(_parent, Utils.dimPropertiesHorizontal, "ABOVE", dimDistance, 0, _points, Utils.DisplayTags("X"));
					}
				}
				else if (node.InnerText.Equals("Below"))
				{
					foreach (Point p in xGrid.Values)
						_points.Add(new Point(p.X, Utils.extent.MinPoint.Y, Utils.extent.MinPoint.Z));
					if (_points.Count > 2)
					{
						IncreaseDimensionDistance(ref _dBelow);
						double pointY = ((Point)_points[0]).Y;
						double dimDistance = _dBelow + (pointY - Utils.dimensionExtent.MinPoint.Y) / _view.Attributes.Scale;
						createDimension(_parent, Utils.dimPropertiesHorizontal, "BELOW", dimDistance, 0, _points, Utils.DisplayTags("X"));
					}
				}
				else if (node.InnerText.Equals("Left"))
				{
					foreach (Point p in yGrid.Values)
						_points.Add(new Point(Utils.extent.MinPoint.X, p.Y, Utils.extent.MinPoint.Z));
					if (_points.Count > 2)
					{
						IncreaseDimensionDistance(ref _dLeft);
						double pointX = ((Point)_points[0]).X;
						double dimDistance = _dLeft + (pointX - Utils.dimensionExtent.MinPoint.X) / _view.Attributes.Scale;
						createDimension(_parent, Utils.dimPropertiesVertical, "LEFT", dimDistance, 0, _points, Utils.DisplayTags("Y"));
					}
				}
				else if (node.InnerText.Equals("Right"))
				{
					foreach (Point p in yGrid.Values)
						_points.Add(new Point(Utils.extent.MaxPoint.X, p.Y, Utils.extent.MinPoint.Z));
					if (_points.Count > 2)
					{
						IncreaseDimensionDistance(ref _dRight);
						double pointX = ((Point)_points[0]).X;
						double dimDistance = _dRight + (Utils.dimensionExtent.MaxPoint.X - pointX) / _view.Attributes.Scale;
						createDimension(_parent, Utils.dimPropertiesVertical, "RIGHT", dimDistance, 0, _points, Utils.DisplayTags("Y"));
					}
				}
			}
		}
		private static void createFilterDim(XmlNode rule, View view, XmlDocument dimDoc)
		{
			// The filter is first tried with ".vf" added to its name, then with the name as given.
			Dictionary<ModelObject, AABB> items = Utils.GetByFilter(Utils.Model, _assembly, rule.SelectSingleNode("./selection/filterName").InnerText + ".vf");
			if (items.Count == 0)
				items = Utils.GetByFilter(Utils.Model, _assembly, rule.SelectSingleNode("./selection/filterName").InnerText);

			if (items.Count > 0)
			{
				Dictionary<ModelObject, AABB> processedItems = new Dictionary<ModelObject, AABB>();

				foreach (KeyValuePair<ModelObject, AABB> item in items)
				{
					// Parts from a custom component are handled by the rule's component setting.
					// ByReferencePoint replaces them with their assembly's main part, added once;
					// AsSecondaryObjects keeps them as they are. Any other setting leaves them
					// out, while parts outside components and non-part objects are always kept.
					if (item.Key is Part)
					{
						CustomPart cp = item.Key.GetFatherComponent() as CustomPart;
						if (cp != null)
						{
							if (Utils.ComponentObjects.Equals(Constants.ComponentObjects.ByReferencePoint))
							{
								ModelObject mo = ((Part)item.Key).GetAssembly().GetMainPart();
								if (!processedItems.ContainsKey(mo))
									processedItems.Add(mo, Utils.getAABB(mo));
							}
							else if (Utils.ComponentObjects.Equals(Constants.ComponentObjects.AsSecondaryObjects))
							{
								processedItems.Add(item.Key, item.Value);
							}
						}
						else
							processedItems.Add(item.Key, item.Value);
					}
					else
						processedItems.Add(item.Key, item.Value);
				}

				SortedList<string, Dictionary<ModelObject, AABB>> grouping = Utils.CreateGrouping(processedItems);

				// Global uses plain grouping, Local uses the skew-aware grouping, and other
				// orientations write no lines for this rule.
				if (Utils.DimensionLineOrientation == Constants.DimensionLineOrientation.Global)
				{
					GroupDimensions(rule, null, grouping, false, dimDoc);
				}
				else if (Utils.DimensionLineOrientation == Constants.DimensionLineOrientation.Local)
				{
					GroupDimensionsLocal(rule, grouping, dimDoc);
				}
			}
		}

		/// <summary>
		/// Writes one straight line for a set of objects on one placing. Part points are collected
		/// along the axis and direction given by the placing, and extent points are merged in for
		/// keys not already taken by a part point. Points that lie too close together are thinned
		/// out, and object-type rules must still have enough points left. The line then gets the
		/// side offset plus one step.
		/// </summary>
		private static void createDimensions(Dictionary<ModelObject, AABB> items, Constants.DimensionLinePlacing dimLinePlacing)
		{
			_points.Clear();
			int pointsCounter = 0;
			SortedList<double, Point> XPos = null;
			ModelObject controllingObject = null;
			if (dimLinePlacing.Equals(Constants.DimensionLinePlacing.Above))
				Utils.GetPartPoints(items, "X", out XPos, out controllingObject);
			else if (dimLinePlacing.Equals(Constants.DimensionLinePlacing.Below))
				Utils.GetPartPoints(items, "-X", out XPos, out controllingObject);
			else if (dimLinePlacing.Equals(Constants.DimensionLinePlacing.Left))
				Utils.GetPartPoints(items, "-Y", out XPos, out controllingObject);
			else if (dimLinePlacing.Equals(Constants.DimensionLinePlacing.Right))
				Utils.GetPartPoints(items, "Y", out XPos, out controllingObject);

			SortedList<double, Point> intersectionPointsExtent = Utils.DimensionExtent(dimLinePlacing);
			foreach (double key in intersectionPointsExtent.Keys)
			{
				double value = key;
				if (!XPos.ContainsKey(value))
				{
					XPos.Add(value, intersectionPointsExtent[value]);
				}
			}


			// Points are copied to _points in ascending key order.
			foreach (Point p in XPos.Values)
			{
				_points.Add(p);
				pointsCounter++;
			}

			// checkMinDist returns the second point of the first close pair, or 0 when none is
			// left. The later point is removed, except at the end of the list, where the point
			// before it goes so the last point is kept. With X 0, 5, 400 and 402 and a limit of
			// 10, 5 goes first and then 400, leaving 0 and 402.
			int index = 1;
			do
			{
				index = checkMinDist(_points, dimLinePlacing.ToString());
				if (index > 0)
				{
					if (index.Equals(_points.Count - 1))
						_points.RemoveAt(index - 1);
					else
						_points.RemoveAt(index);
				}
			} while (index != 0);

			// For filter, hole, recess and secondary-part rules, fewer than three points need a
			// check. The minimum is 3, dropped to 2 when close lines are off for the axis or when
			// the rule's extent reaches past the dimension extent on that axis; other rule types
			// are not checked.
			bool valid = true;
			if (Utils.RuleType.Equals(Constants.WhatIsDimensioned.Filter) || Utils.RuleType.Equals(Constants.WhatIsDimensioned.Holes) || Utils.RuleType.Equals(Constants.WhatIsDimensioned.Recesses) || Utils.RuleType.Equals(Constants.WhatIsDimensioned.CastUnitSecondaryParts))
			{
				if (_points.Count < 3)
				{
					int valuesMin = 3;

					if (dimLinePlacing.Equals(Constants.DimensionLinePlacing.Above) || dimLinePlacing.Equals(Constants.DimensionLinePlacing.Below))
					{
						if (!Utils.closeLinesX)
						{
							valuesMin = 2;
						}
						else if (Utils.extent.MinPoint.X < Utils.dimensionExtent.MinPoint.X || Utils.extent.MaxPoint.X > Utils.dimensionExtent.MaxPoint.X)
						{
							valuesMin = 2;
						}
					}
					if (dimLinePlacing.Equals(Constants.DimensionLinePlacing.Left) || dimLinePlacing.Equals(Constants.DimensionLinePlacing.Right))
					{
						if (!Utils.closeLinesY)
						{
							valuesMin = 2;
						}
						else if (Utils.extent.MinPoint.Y < Utils.dimensionExtent.MinPoint.Y || Utils.extent.MaxPoint.Y > Utils.dimensionExtent.MaxPoint.Y)
						{
							valuesMin = 2;
						}
					}

					if (_points.Count < valuesMin)
						valid = false;
				}
			}


			if (valid)
			{
				// Without a controlling object the line is written with model object id 0.
				int modelObjectID = 0;
				if (controllingObject != null)
					modelObjectID = controllingObject.Identifier.ID;

				if (dimLinePlacing.Equals(Constants.DimensionLinePlacing.Above))
				{
					IncreaseDimensionDistance(ref _dAbove);
					double pointY = ((Point)_points[0]).Y;
					double dimDistance = _dAbove + (Utils.dimensionExtent.MaxPoint.Y - pointY) / _view.Attributes.Scale;
					createDimension(_parent, Utils.dimPropertiesHorizontal, "ABOVE", dimDistance, modelObjectID, _points, Utils.DisplayTags("X"));
				}
				else if (dimLinePlacing.Equals(Constants.DimensionLinePlacing.Below))
				{
					IncreaseDimensionDistance(ref _dBelow);
					double pointY = ((Point)_points[0]).Y;
					double dimDistance = _dBelow + (pointY - Utils.dimensionExtent.MinPoint.Y) / _view.Attributes.Scale;
					createDimension(_parent, Utils.dimPropertiesHorizontal, "BELOW", dimDistance, modelObjectID, _points, Utils.DisplayTags("X"));
				}
				else if (dimLinePlacing.Equals(Constants.DimensionLinePlacing.Left))
				{
					IncreaseDimensionDistance(ref _dLeft);
					double pointX = ((Point)_points[0]).X;
					double dimDistance = _dLeft + (pointX - Utils.dimensionExtent.MinPoint.X) / _view.Attributes.Scale;
					createDimension(_parent, Utils.dimPropertiesVertical, "LEFT", dimDistance, modelObjectID, _points, Utils.DisplayTags("Y"));
				}
				else if (dimLinePlacing.Equals(Constants.DimensionLinePlacing.Right))
				{
					IncreaseDimensionDistance(ref _dRight);
					double pointX = ((Point)_points[0]).X;
					double dimDistance = _dRight + (Utils.dimensionExtent.MaxPoint.X - pointX) / _view.Attributes.Scale;
					createDimension(_parent, Utils.dimPropertiesVertical, "RIGHT", dimDistance, modelObjectID, _points, Utils.DisplayTags("Y"));
				}
			}
		}

		/// <summary>
		/// Writes lines for each group, either split into X and Y position subgroups or as a whole.
		/// When linking is on, every subgroup or group gets its own groupDim, assigned to _parent
		/// before createDimensions reads it.
		/// </summary>
		private static void GroupDimensions(XmlNode rule, Solid solid, SortedList<string, Dictionary<ModelObject, AABB>> grouping, bool negative, XmlDocument dimDoc)
		{
			foreach (Dictionary<ModelObject, AABB> items in grouping.Values)
			{
				if (Utils.xyGrouping)
				{
					List<Dictionary<ModelObject, AABB>> xPositionGroups = new List<Dictionary<ModelObject, AABB>>();
					List<Dictionary<ModelObject, AABB>> yPositionGroups = new List<Dictionary<ModelObject, AABB>>();
					Utils.CreateXYGrouping(items, xPositionGroups, yPositionGroups);

					foreach (Dictionary<ModelObject, AABB> xPosItems in xPositionGroups)
					{
						_parent = _root;
						if (Utils.DimensionLinesLinked)
						{
							_parent = (XmlElement)_root.AppendChild(dimDoc.CreateElement("groupDim"));
							Utils.setLinkingStatus(_parent, rule);
						}
						CreateCombineDim(rule, solid, xPosItems);
					}
					foreach (Dictionary<ModelObject, AABB> yPosItems in yPositionGroups)
					{
						_parent = _root;
						if (Utils.DimensionLinesLinked)
						{
							_parent = (XmlElement)_root.AppendChild(dimDoc.CreateElement("groupDim"));
							Utils.setLinkingStatus(_parent, rule);
						}
						CreateCombineDim(rule, solid, yPosItems);
					}
				}
				else
				{
					_parent = _root;
					if (Utils.DimensionLinesLinked)
					{
						_parent = (XmlElement)_root.AppendChild(dimDoc.CreateElement("groupDim"));
						Utils.setLinkingStatus(_parent, rule);
					}
					CreateCombineDim(rule, solid, items);
				}
			}
		}

		/// <summary>
		/// Turns an ArrayList of points into a typed list, skipping entries that are not Points.
		/// The up direction comes from the alignment string, such as "ABOVE", before the common XML
		/// writer is called.
		/// </summary>
		private static void createDimension(XmlElement parent, string style, string align, double distance, int modelObjectID, ArrayList points, string displayTags)
		{
			List<Point> processedPoints = new List<Point>();
			for (int i = 0; i < points.Count; i++)
			{
				Point p = points[i] as Point;
				if (p != null)
				{
					processedPoints.Add(p);
				}
			}

			Vector upDirection = LineUtils.GetDimensionLineUpDirection(false, align);
			CreateDimensionLineXmlDefinition(parent, style, distance, modelObjectID, processedPoints, displayTags, upDirection);
		}

		/// <summary>
		/// Sends objects to createDimensions by placing. When both opposite sides are chosen, the
		/// objects are split into halves, such as upper objects above and lower objects below; a
		/// single side of a pair gets all objects. With exactly one placing all objects go to it,
		/// and with none nothing is written.
		/// </summary>
		private static void CreateCombineDim(XmlNode rule, Solid solid, Dictionary<ModelObject, AABB> items)
		{
			if (Utils.DimensionLinePlacings.Count > 1)
			{
				Dictionary<ModelObject, AABB> selection;
				if (Utils.DimensionLinePlacings.Contains(Constants.DimensionLinePlacing.Above) && Utils.DimensionLinePlacings.Contains(Constants.DimensionLinePlacing.Below))
				{
					selection = Utils.GetBySelectedArea(Constants.CastUnitSelectionArea.UpperHalf, items);
					if (selection.Count > 0)
						createDimensions(selection, Constants.DimensionLinePlacing.Above);

					selection = Utils.GetBySelectedArea(Constants.CastUnitSelectionArea.LowerHalf, items);
					if (selection.Count > 0)
						createDimensions(selection, Constants.DimensionLinePlacing.Below);
				}
				else if (Utils.DimensionLinePlacings.Contains(Constants.DimensionLinePlacing.Above))
				{
					if (items.Count > 0)
						createDimensions(items, Constants.DimensionLinePlacing.Above);
				}
				else if (Utils.DimensionLinePlacings.Contains(Constants.DimensionLinePlacing.Below))
				{
					if (items.Count > 0)
						createDimensions(items, Constants.DimensionLinePlacing.Below);
				}

				if (Utils.DimensionLinePlacings.Contains(Constants.DimensionLinePlacing.Left) && Utils.DimensionLinePlacings.Contains(Constants.DimensionLinePlacing.Right))
				{
					selection = Utils.GetBySelectedArea(Constants.CastUnitSelectionArea.LeftHalf, items);
					if (selection.Count > 0)
						createDimensions(selection, Constants.DimensionLinePlacing.Left);

					selection = Utils.GetBySelectedArea(Constants.CastUnitSelectionArea.RightHalf, items);
					if (selection.Count > 0)
						createDimensions(selection, Constants.DimensionLinePlacing.Right);
				}
				else if (Utils.DimensionLinePlacings.Contains(Constants.DimensionLinePlacing.Left))
				{
					if (items.Count > 0)
						createDimensions(items, Constants.DimensionLinePlacing.Left);
				}
				else if (Utils.DimensionLinePlacings.Contains(Constants.DimensionLinePlacing.Right))
				{
					if (items.Count > 0)
						createDimensions(items, Constants.DimensionLinePlacing.Right);
				}
			}
			else if (Utils.DimensionLinePlacings.Count == 1)
			{
				if (items.Count > 0)
					createDimensions(items, Utils.DimensionLinePlacings[0]);
			}
		}

		/// <summary>
		/// Scans neighbouring points and returns the index of the second point of the first pair
		/// closer than Utils.dimLimit. It compares X for Above and Below and Y for Left and Right.
		/// The result is never 0 for a close pair, so 0 means none; the placing text must match the
		/// enum names exactly.
		/// </summary>
		private static int checkMinDist(ArrayList points, string placing)
		{
			for (int counter = 0; counter < points.Count - 1; counter++)
			{
				Point p1 = (Point)points[counter];
				Point p2 = (Point)points[counter + 1];

				if (placing.Equals("Above") || placing.Equals("Below"))
				{
					if (Math.Abs(p1.X - p2.X) < Utils.dimLimit)
						return counter + 1;
				}
				if (placing.Equals("Left") || placing.Equals("Right"))
				{
					if (Math.Abs(p1.Y - p2.Y) < Utils.dimLimit)
						return counter + 1;
				}
			}

			return 0;

		}
	}
}
