/*
 * Static helpers that lay out and draw dimension labels in Tekla drawing views. They measure and
 * frame text, build note structures from mark data, and produce the value strings those notes
 * show. They also find where lines from a label meet its frame or the part outline. Callers set
 * ShapePolygon and OpeningPolygons, then SetCompleteLinesOfShape caches them as
 * CompleteShapeLines, which the scan and point-on-shape queries read. View must be set before a
 * special mark note string is built. The frame drawing methods store frame geometry in a
 * RadialFrameProperties value, which the frame intersection methods read afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using cs_net_lib;
using DrawingMark = cs_net_lib.Drawings.DrawingMark;
using TDO = Tekla.Structures.Drawing;

namespace RebarGroupDimension
{
    /// <summary>
    /// Every member is static, so the view, shape polygon, opening polygons and cached shape lines
    /// are shared by every caller. SetCompleteLinesOfShape clears and rebuilds the line cache each
    /// time it runs, so any change to the polygons only reaches the scan queries after that call.
    /// </summary>
    public static class Tools
    {
        /// <summary>
        /// 0.75
        /// </summary>
        public const double AverageFontWidthFactor = 0.75;
        /// <summary>
        /// 0.3
        /// </summary>
        public const double FrameExtraGap = 0.3;
        /// <summary>
        /// 1.05
        /// </summary>
        public const double LineSpacingFactor = 1.05;
        /// <summary>
        /// 10
        /// </summary>
        public const double MaxSpaceOfBundle = 10.0;
        /// <summary>
        /// 400
        /// </summary>
        public const double SquareZeroLegLength = 400.0;
        /// <summary>
        /// 0.1
        /// </summary>
        public const double TopBottomSpacingFactor = 0.1;
        /// <summary>
        /// 1.0
        /// </summary>
        public const double ZeroDistance = 1.0;
        /// <summary>
        /// Cache of closed outlines as line segment loops, rebuilt only by SetCompleteLinesOfShape.
        /// When ShapePolygon was set, index 0 holds the outer contour and the following indexes
        /// hold one loop per opening polygon.
        /// </summary>
        private static List<List<LineSegment>> completeShapeLines = new List<List<LineSegment>>();
        /// <summary>
        /// Left null until first read; the OpeningPolygons getter creates an empty list on demand.
        /// </summary>
        private static List<Polygon> openingPolygons;

        /// <summary>
        /// Gets the complete shape lines.
        /// </summary>
        /// <value>
        /// The complete shape lines.
        /// </value>
        public static List<List<LineSegment>> CompleteShapeLines
        {
            // Returns the live cached list, not a copy, so a caller that adds or removes items
            // changes what every later scan query sees.
            get
            {
                return completeShapeLines;
            }
        }

        /// <summary>
        /// Gets or sets the opening polygons.
        /// </summary>
        /// <value>
        /// The opening polygons.
        /// </value>
        public static List<Polygon> OpeningPolygons
        {
            get
            {
                // Lazy creation means the getter never returns null. Assigning null through the
                // setter is allowed, and the next read replaces it with a new empty list.
                if (openingPolygons == null)
                {
                    openingPolygons = new List<Polygon>();
                }
                return openingPolygons;
            }

            // Storing new polygons does not touch CompleteShapeLines; SetCompleteLinesOfShape must
            // run afterwards for the intersection queries to see them.
            set
            {
                openingPolygons = value;
            }
        }

        /// <summary>
        /// Gets or sets the shape polygon.
        /// </summary>
        /// <value>
        /// The shape polygon.
        /// </value>
        public static Polygon ShapePolygon { get; set; }

        /// <summary>
        /// Gets or sets the view.
        /// </summary>
        /// <value>
        /// The view.
        /// </value>
        public static TDO.View View { get; set; }

        /// <summary>
        /// Calculates the text box sizes.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="text">The text.</param>
        /// <param name="boxWidth">Width of the box.</param>
        /// <param name="boxHeight">Height of the box.</param>
        /// <param name="attribute">The attribute.</param>
        public static void CalculateTextBoxSizes(TDO.View view, string text, out double boxWidth, out double boxHeight, TDO.Text.TextAttributes attribute)
        {
            // Both outputs start at zero, which is what the caller gets for null or empty text; in
            // that case no drawing object is created.
            boxHeight = 0.0;
            boxWidth = 0.0;

            if (!string.IsNullOrEmpty(text))
            {
                // This writes to the caller's attribute object itself, so it keeps point placing
                // after the method returns.
                attribute.PreferredPlacing = TDO.PreferredTextPlacingTypes.PointPlacingType();

                // A temporary text is inserted at the origin so the drawing computes its real
                // extent. Width and height come from its object-aligned bounding box, and the text
                // is deleted right away, so the method leaves nothing in the view.
                TDO.Text box = new TDO.Text(view, new Point(), text, attribute);
                box.Insert();

                boxWidth = box.GetObjectAlignedBoundingBox().Width;
                boxHeight = box.GetObjectAlignedBoundingBox().Height;
                box.Delete();

                // Diagonal of the measured box; only the Circle and Diamond frames use it. For a
                // measured box of width 10 and height 4 it is about 10.77, so both outputs become
                // 1.3 × 10.77 ≈ 14.0.
                double diameter = Math.Sqrt(boxHeight * boxHeight + boxWidth * boxWidth);
                // Each branch enlarges the measured box to make room for the frame. The worked
                // examples below all start from width 10 and height 4.
                switch (attribute.Frame.Type)
                {
                    case TDO.FrameTypes.Circle:
                    case TDO.FrameTypes.Diamond:
                        boxHeight = Math.Max(boxHeight, 1.3 * diameter);
                        boxWidth = 1.3 * diameter;
                        break;
                    // Height is updated first and the width formula then reads the new height.
                    // With 10 × 4: height = max(4, 1.3 × 14) = 18.2, then width = 1.3 × (10 +
                    // 18.2) = 36.66.
                    case TDO.FrameTypes.Round:
                        boxHeight = Math.Max(boxHeight, 1.3 * (boxWidth + boxHeight));
                        boxWidth = 1.3 * (boxWidth + boxHeight);
                        break;
                    // For any positive height the Max yields 1.3 × height (4 becomes 5.2); the
                    // width stays as measured.
                    case TDO.FrameTypes.Line:
                        boxHeight = Math.Max(boxHeight, 1.3 * boxHeight);
                        break;
                    // With no frame the measured box is returned unchanged.
                    case TDO.FrameTypes.None:
                        boxHeight = Math.Max(boxHeight, boxHeight);
                        break;
                    // Both sides grow by the same 1.3 factor: 10 × 4 becomes 13 × 5.2.
                    case TDO.FrameTypes.Rectangular:
                        boxHeight = Math.Max(boxHeight, 1.3 * boxHeight);
                        boxWidth = 1.3 * boxWidth;
                        break;
                    // Height is again updated before the width reads it. With 10 × 4: height = 1.3
                    // × (4 + 5) = 11.7, then width = 1.3 × (10 + 2 × 11.7) = 43.42.
                    case TDO.FrameTypes.Hexagon:
                        boxHeight = Math.Max(boxHeight, 1.3 * (boxHeight + boxWidth * 0.5));
                        boxWidth = 1.3 * (boxWidth + boxHeight * 2.0);
                        break;
                    // Triangle and any frame type not listed above share this branch. With 10 × 4:
                    // height = 5.2 and width = 10 + 1.3 × 5.2 = 16.76.
                    case TDO.FrameTypes.Triangle:
                    default:
                        boxHeight = Math.Max(boxHeight, 1.3 * boxHeight);
                        boxWidth = boxWidth + 1.3 * boxHeight;
                        break;
                }
            }
        }

        /// <summary>
        /// Compares the points left to right.
        /// </summary>
        /// <param name="point1">The point1.</param>
        /// <param name="point2">The point2.</param>
        /// <returns>Returns a logical value.</returns>
        public static bool ComparePointsLeftToRight(Point point1, Point point2)
        {
            // Compare applies a tolerance. The result is true when point1 lies clearly to the
            // right of point2, or at the same X and not below it. (5,0) vs (3,9) gives true
            // through the second clause, (3,9) vs (3,2) gives true, and (3,2) vs (3,9) gives
            // false.
            return (Compare.GE(point1.X, point2.X) && Compare.GE(point1.Y, point2.Y)) ||
                (Compare.GT(point1.X, point2.X) && Compare.LT(point1.Y, point2.Y));
        }

        /// <summary>
        /// Constructs the special mark note string.
        /// </summary>
        /// <param name="reinforcement">The reinforcement.</param>
        /// <param name="count">The count.</param>
        /// <param name="numberInBundle">The number in bundle.</param>
        /// <param name="centerToCenterDistance">The center to center distance.</param>
        /// <param name="baseSettings">The base settings.</param>
        /// <returns>Returns a string.</returns>
        public static string ConstructSpecialMarkNoteString(TDO.ReinforcementBase reinforcement, int count, int numberInBundle, double centerToCenterDistance, RebarGroupDimensionBaseSetting baseSettings)
        {
            // The reinforcement and count arguments are not read. The note is built only from the
            // first precision and symbol definitions in MarkItemsCollection and the formatted
            // centre-to-centre distance.
            string noteString = string.Empty;
                                    
            string precisionDefinitionString = string.Empty;
            string symbolDefinitionString = string.Empty;

            // Both strings come back empty when no entry with a matching leading number is found,
            // and the defaults below then apply.
            GetFirstPrecisionAndSymbolStringFromDefinitionString(baseSettings.MarkItemsCollection, ref precisionDefinitionString, ref symbolDefinitionString);
            
            if (precisionDefinitionString.Length == 0)
            {
                precisionDefinitionString = System.Convert.ToString(4);                
                precisionDefinitionString += ".0.0.0";
            }

            // Fallback symbol definition, used when no entry with leading number 17 exists.
            if (symbolDefinitionString.Length == 0)
            {
                symbolDefinitionString = System.Convert.ToString(17);                
                symbolDefinitionString += ".concrete.34";
            }
            
            int format = 0;
            int precision = 0;
            int units = 0;
            // Field 0 is the leading number that
            // GetFirstPrecisionAndSymbolStringFromDefinitionString matched on and is skipped here.
            // Any other field count leaves units, format and precision at 0, as does a field that
            // fails to parse.
            string[] precisionFullDefinition = precisionDefinitionString.Split(new string[] { ".", }, StringSplitOptions.None);
            if (precisionFullDefinition.Length == 4)
            {
                int.TryParse(precisionFullDefinition[1], out units);
                int.TryParse(precisionFullDefinition[2], out format);
                int.TryParse(precisionFullDefinition[3], out precision);
            }

            // The text comes from a temporary dimension drawn in the static View. If View is null
            // the value is an empty string, and the note still gets its "15." item with nothing
            // after the dot.
            string dimensionValue = ConstructDimensionValue(centerToCenterDistance, format, precision, units);

            // For a bundle the note has six ";;;"-separated items: "5", the symbol definition,
            // "15.<value>", "15.[", "5" and "15.]". A count of 1 or less takes the three-item form
            // below.
            if (numberInBundle > 1)
            {
                noteString = System.Convert.ToString(5) + ";;;";
                noteString += symbolDefinitionString + ";;;";
                noteString += System.Convert.ToString(15) + "." + dimensionValue + ";;;";
                noteString += System.Convert.ToString(15) + ".[;;;";
                noteString += System.Convert.ToString(5) + ";;;";
                noteString += System.Convert.ToString(15) + ".]";
            }
            else
            {
                // The same first three items as the bundle form, without the bracketed tail.
                noteString = System.Convert.ToString(5) + ";;;";
                noteString += symbolDefinitionString + ";;;";
                noteString += System.Convert.ToString(15) + "." + dimensionValue;
            }
            return noteString;
        }

        /// <summary>
        /// Converts the polygon to line segments.
        /// </summary>
        /// <param name="polygon">The polygon.</param>
        /// <returns>Returns a list of line segments.</returns>
        public static List<LineSegment> ConvertPolygonToLineSegments(Polygon polygon)
        {
            // A polygon with n points yields n segments forming a closed loop. Four points give
            // 0–1, 1–2, 2–3 and 3–0. A single point gives one segment from the point to itself,
            // and an empty polygon gives an empty list.
            List<LineSegment> lines = new List<LineSegment>();
            for (int i = 0; i < polygon.Points.Count; i++)
            {
                int i1 = i;
                // The modulo wraps the last index back to 0, and that is what closes the loop.
                int i2 = (i + 1) % polygon.Points.Count;
                // The segments hold the polygon's own point objects, not copies. An entry that is
                // not a Point becomes null here.
                Point point1 = polygon.Points[i1] as Point;
                Point point2 = polygon.Points[i2] as Point;
                LineSegment lineSegment = new LineSegment(point1, point2);
                lines.Add(lineSegment);
            }
            
            return lines;
        }

        /// <summary>
        /// Corrects the left to right points.
        /// </summary>
        /// <param name="point1">The point1.</param>
        /// <param name="point2">The point2.</param>
        /// <param name="leftPoint">The left point.</param>
        /// <param name="rightPoint">The right point.</param>
        public static void CorrectLeftToRightPoints(Point point1, Point point2, out Point leftPoint, out Point rightPoint)
        {
            // Both outputs start as new origin points, and that is what the caller receives when
            // both inputs are null.
            leftPoint = new Point();
            rightPoint = new Point();
            // Only the case where both points are null skips the ordering.
            if (point1 != null || point2 != null)
            {
                // Both outputs are fresh copies. When ComparePointsLeftToRight finds point1 not
                // right of point2, point1 becomes left. Coincident points compare as true, so
                // point2's copy becomes left.
                if (!Tools.ComparePointsLeftToRight(point1, point2))
                {
                    leftPoint = new Point(point1);
                    rightPoint = new Point(point2);
                }
                else
                {
                    leftPoint = new Point(point2);
                    rightPoint = new Point(point1);
                }
            }
        }

        /// <summary>
        /// Counts the frame around note and draw.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="noteStructure">The note structure.</param>
        /// <param name="frameProperties">The frame properties.</param>
        /// <param name="baseSetting">The base setting.</param>
        public static void CountFrameAroundNoteStructureAndDraw(TDO.View view, TypingStructureComponent noteStructure, ref RadialFrameProperties frameProperties, RebarGroupDimensionBaseSetting baseSetting)
        {
            // A null view, note or setting draws nothing and leaves frameProperties untouched.
            if (view != null && noteStructure != null && baseSetting != null)
            {                
                // Each frame type fills only its own part of frameProperties: the diameter, the
                // rectangle edges or the ellipse straight lines. Any other frame type draws
                // nothing.
                if (baseSetting.PositionNumberFrameType == PositionNumberFrameType.Circle)
                {
                    CountAndDrawCircleFrame(view, noteStructure, baseSetting.PositionNumberFrameColor, ref frameProperties);                    
                }
                else if (baseSetting.PositionNumberFrameType == PositionNumberFrameType.Ellipse)
                {                    
                    CountAndDrawEllipseFrame(view, noteStructure, baseSetting.PositionNumberFrameColor, ref frameProperties);
                }
                else if (baseSetting.PositionNumberFrameType == PositionNumberFrameType.Rectangular)
                {
                    CountAndDrawRectangularFrame(view, noteStructure, baseSetting.PositionNumberFrameColor, ref frameProperties);
                }

            }
        }

        /// <summary>
        /// Counts the intersection point line segment and circle frame.
        /// </summary>
        /// <param name="lineEndPoint">The line end point.</param>
        /// <param name="frameMiddlePoint">The frame middle point.</param>
        /// <param name="diameter">The diameter.</param>
        /// <param name="baseSetting">The base setting.</param>
        /// <returns>Returns a point.</returns>
        public static Point CountIntersectionPointLineSegmentAndCircleFrame(Point lineEndPoint, Point frameMiddlePoint, double diameter, RebarGroupDimensionBaseSetting baseSetting)
        {
            // A null endpoint or centre returns a new origin point.
            Point point = new Point();

            if (lineEndPoint != null && frameMiddlePoint != null)
            {
                // The result lies on the ray from the frame centre toward the line end, at the
                // stored CircleFrameDiameter distance. Centre (0,0), end (30,40) and diameter 5
                // give (3,4).
                Vector axis = new Vector(lineEndPoint - frameMiddlePoint);
                point = new Point(frameMiddlePoint + (Point)(axis.GetNormal() * diameter));
            }
            return point;
        }

        /// <summary>
        /// Counts the intersection point line segment and ellipse frame.
        /// </summary>
        /// <param name="lineEndPoint">The line end point.</param>
        /// <param name="frameMiddlePoint">The frame middle point.</param>
        /// <param name="horizontalLines">The horizontal lines.</param>
        /// <param name="baseSetting">The base setting.</param>
        /// <returns>Returns a point.</returns>
        public static Point CountIntersectionPointLineSegmentAndEllipseFrame(Point lineEndPoint, Point frameMiddlePoint, List<LineSegment> horizontalLines, RebarGroupDimensionBaseSetting baseSetting)
        {
            // A null input returns this copy of the centre (or the origin when the centre itself
            // is null).
            Point point = new Point(frameMiddlePoint);

            if (lineEndPoint != null && frameMiddlePoint != null && horizontalLines != null)
            {
                point = new Point(frameMiddlePoint);
                // Segment from the frame centre out to the line end; it is tested against the two
                // straight edges first.
                LineSegment axisLineSegment = new LineSegment(frameMiddlePoint, lineEndPoint);
                List<Point> intersectionPoints = new List<Point>();
                bool isIntersected = false;
                // Every edge is tested and a later hit overwrites an earlier one, so the last
                // intersecting edge decides the point. The first entry of the returned list is
                // used.
                foreach (LineSegment line in horizontalLines)
                {
                    cs_net_lib.Intersect.IntersectLineSegmentToLineSegment2D(axisLineSegment, line, ref intersectionPoints, false);
                    if (intersectionPoints.Count > 0)
                    {
                        point = intersectionPoints[0];
                        isIntersected = true;
                    }
                }

                // No straight edge was crossed, so the line must leave through one of the rounded
                // ends.
                if (!isIntersected)
                {
                    // The fallback relies on the layout CountAndDrawEllipseFrame produces: top
                    // line first, bottom line second, with Point1 on the left. Any other count
                    // returns the centre copy.
                    if (horizontalLines.Count == 2)
                    {
                        Point secondPoint1 = null;
                        Point secondPoint2 = null;

                        List<Point> intersectedPointsPart1 = new List<Point>();
                        List<Point> intersectedPointsPart2 = new List<Point>();

                        // Point1 of the top and bottom lines are the left arc's endpoints. Their
                        // midpoint and half distance give the circle the left arc was drawn on.
                        Point point1PointOnFirstLine = horizontalLines[0].Point1;
                        Point point2PointFromOppositeLine = horizontalLines[1].Point1;

                        Vector vectorBetweenPoints1 = new Vector(point1PointOnFirstLine - point2PointFromOppositeLine);
                        Point circleCenterPoint1 = point2PointFromOppositeLine + (Point)(vectorBetweenPoints1.GetNormal() * vectorBetweenPoints1.GetLength() * 0.5);

                        // The circle is intersected with the infinite line through the line end
                        // and the frame centre. Of the up to two hits, the one nearest the line
                        // end is kept.
                        IntersectionCircleLinePoints(lineEndPoint, frameMiddlePoint, circleCenterPoint1, vectorBetweenPoints1.GetLength() * 0.5, ref intersectedPointsPart1);
                        if (intersectedPointsPart1.Count > 0)
                        {
                            secondPoint1 = GetNearestPoint(lineEndPoint, intersectedPointsPart1);
                            if (secondPoint1 != null)
                            {
                                intersectedPointsPart2.Add(secondPoint1);
                            }
                        }

                        // The same construction with the Point2 ends gives the circle of the right
                        // arc.
                        Point point1PointOnFirstLine2 = horizontalLines[0].Point2;
                        Point point2PointFromOppositeLine2 = horizontalLines[1].Point2;

                        Vector vectorBetweenPoints2 = new Vector(point1PointOnFirstLine2 - point2PointFromOppositeLine2);
                        Point circleCenterPoint = point2PointFromOppositeLine2 + (Point)(vectorBetweenPoints2.GetNormal() * vectorBetweenPoints2.GetLength() * 0.5);

                        List<Point> intersectedPointsPart2_2 = new List<Point>();
                        IntersectionCircleLinePoints(lineEndPoint, frameMiddlePoint, circleCenterPoint, vectorBetweenPoints2.GetLength() * 0.5, ref intersectedPointsPart2_2);
                        if (intersectedPointsPart2_2.Count > 0)
                        {
                            secondPoint2 = GetNearestPoint(lineEndPoint, intersectedPointsPart2_2);
                            if (secondPoint2 != null)
                            {
                                intersectedPointsPart2.Add(secondPoint2);
                            }
                        }
                        // Picks the nearer of the left and right candidates. If neither circle was
                        // hit, the list is empty and GetNearestPoint returns lineEndPoint itself.
                        point = GetNearestPoint(lineEndPoint, intersectedPointsPart2);
                   }
                }
            }
            return point;
        }

        /// <summary>
        /// Counts the intersection point line segment and frame.
        /// </summary>
        /// <param name="lineEndPoint">The line end point.</param>
        /// <param name="frameMiddlePoint">The frame middle point.</param>
        /// <param name="frameProperties">The frame properties.</param>
        /// <param name="baseSetting">The base setting.</param>
        /// <returns>Returns a point.</returns>
        public static Point CountIntersectionPointLineSegmentAndFrame(Point lineEndPoint, Point frameMiddlePoint, RadialFrameProperties frameProperties, RebarGroupDimensionBaseSetting baseSetting)
        {
            // The default result is a copy of the frame centre, used whenever no case below
            // applies.
            Point point = new Point(frameMiddlePoint);

            // Marks the eight Circle* orientation types; any other radial orientation keeps the
            // centre.
            bool isCircledFrameType = false;
            isCircledFrameType |= (baseSetting.RadialLabelOrientationType == RadialLabelOrientationType.CircleAngledNeg);
            isCircledFrameType |= (baseSetting.RadialLabelOrientationType == RadialLabelOrientationType.CircleAngledPos);
            isCircledFrameType |= (baseSetting.RadialLabelOrientationType == RadialLabelOrientationType.CircleHorizontal);
            isCircledFrameType |= (baseSetting.RadialLabelOrientationType == RadialLabelOrientationType.CircleParallelBefore);
            isCircledFrameType |= (baseSetting.RadialLabelOrientationType == RadialLabelOrientationType.CircleParallelBehind);
            isCircledFrameType |= (baseSetting.RadialLabelOrientationType == RadialLabelOrientationType.CircleParallelBelow);
            isCircledFrameType |= (baseSetting.RadialLabelOrientationType == RadialLabelOrientationType.CirclePerpendBelow);
            isCircledFrameType |= (baseSetting.RadialLabelOrientationType == RadialLabelOrientationType.CircleVertical);

            // Frame intersections are only computed for radial label orientation. frameProperties
            // must already hold the geometry that CountFrameAroundNoteStructureAndDraw stored for
            // the same frame type.
            if (baseSetting.LabelOrientationSourceType == LabelOrientationSourceType.Radial)
            {
                if (isCircledFrameType)
                {
                    if (baseSetting.PositionNumberFrameType == PositionNumberFrameType.Circle)
                    {
                        point = Tools.CountIntersectionPointLineSegmentAndCircleFrame(lineEndPoint, frameMiddlePoint, frameProperties.CircleFrameDiameter, baseSetting);
                    }
                    else if (baseSetting.PositionNumberFrameType == PositionNumberFrameType.Rectangular)
                    {
                        point = Tools.CountIntersectionPointLineSegmentAndRectangularFrame(lineEndPoint, frameMiddlePoint, frameProperties.RectangularFrameLines, baseSetting);
                    }
                    else if (baseSetting.PositionNumberFrameType == PositionNumberFrameType.Ellipse)
                    {
                        point = Tools.CountIntersectionPointLineSegmentAndEllipseFrame(lineEndPoint, frameMiddlePoint, frameProperties.EllipseFrameHorizontalLines, baseSetting);
                    }
                }
            }
            return point;
        }


        /// <summary>
        /// Counts the intersection point line segment and rectangular frame.
        /// </summary>
        /// <param name="lineEndPoint">The line end point.</param>
        /// <param name="frameMiddlePoint">The frame middle point.</param>
        /// <param name="frameLines">The frame lines.</param>
        /// <param name="baseSetting">The base setting.</param>
        /// <returns>Returns a point.</returns>
        public static Point CountIntersectionPointLineSegmentAndRectangularFrame(Point lineEndPoint, Point frameMiddlePoint,
            List<LineSegment> frameLines, RebarGroupDimensionBaseSetting baseSetting)
        {
            // A null input returns this centre copy, as does a segment that crosses no frame edge.
            Point point = new Point(frameMiddlePoint);

            if (lineEndPoint != null && frameMiddlePoint != null && frameLines != null)
            {                                
                // Runs from the frame centre out to the line end, so it crosses the frame when the
                // end lies outside it.
                LineSegment lineSegment = new LineSegment(frameMiddlePoint, lineEndPoint);
                List<Point> intersectionPoints = new List<Point>();
                // The last edge that reports a hit overwrites earlier ones, and the first point in
                // that edge's list is returned.
                foreach (LineSegment line in frameLines)
                {
                    cs_net_lib.Intersect.IntersectLineSegmentToLineSegment2D(lineSegment, line, ref intersectionPoints, false);
                    if (intersectionPoints.Count > 0)
                    {
                        point = intersectionPoints[0];
                    }
                }                
            }
            return point;
        }

        /// <summary>
        /// Counts the maximal border points.
        /// </summary>
        /// <param name="startPoint">The start point.</param>
        /// <param name="direction">The direction.</param>
        /// <param name="noteStrusture">The note strusture.</param>
        /// <param name="borderPointDistanceOppositeToDirection">The border point distance opposite to direction.</param>
        /// <param name="borderPointDistanceInDirection">The border point distance in direction.</param>
        public static void CountMaximalBorderPointsOfNoteStructureInDirection(
            Point startPoint,
            Vector direction,
            TypingStructureComponent noteStrusture,
            ref double borderPointDistanceOppositeToDirection,
            ref double borderPointDistanceInDirection)
        {
            // Nothing is written unless all inputs are present, the note is a
            // TypingBoxStructureComposite and its box has exactly four corners. Otherwise the ref
            // values keep whatever the caller passed in.
            if (startPoint != null && (Point)direction != null && noteStrusture != null)
            {
                TypingBoxStructureComposite box = noteStrusture as TypingBoxStructureComposite;

                if (box != null)
                {
                    // Corner points are recounted before reading, so the result reflects the
                    // note's current placement.
                    box.CountBoundingBoxPoints();
                    if (box.BoundingPoints.Count == 4)
                    {
                        Point point1 = box.BoundingPoints[0];
                        Point point2 = box.BoundingPoints[1];
                        Point point3 = box.BoundingPoints[2];
                        Point point4 = box.BoundingPoints[3];

                        // Each corner is projected onto the unit direction, and maxPro is the
                        // farthest corner along it. maxPro5 is the start point's projection, which
                        // serves as the reference.
                        double maxPro1 = direction.GetNormal().Dot(new Vector(point1));
                        double maxPro2 = direction.GetNormal().Dot(new Vector(point2));
                        double maxPro3 = direction.GetNormal().Dot(new Vector(point4));
                        double maxPro4 = direction.GetNormal().Dot(new Vector(point3));
                        double maxPro5 = direction.GetNormal().Dot(new Vector(startPoint));
                        double maxPro = double.MinValue;
                        maxPro = Math.Max(maxPro, maxPro1);
                        maxPro = Math.Max(maxPro, maxPro2);
                        maxPro = Math.Max(maxPro, maxPro4);
                        maxPro = Math.Max(maxPro, maxPro3);

                        // Projecting onto the reversed direction and taking the maximum gives the
                        // farthest corner on the opposite side, measured the same way.
                        Vector oppositDirection = (Vector)direction * -1.0;
                        double minPro1 = oppositDirection.GetNormal().Dot(new Vector(point1));
                        double minPro2 = oppositDirection.GetNormal().Dot(new Vector(point2));
                        double minPro3 = oppositDirection.GetNormal().Dot(new Vector(point4));
                        double minPro4 = oppositDirection.GetNormal().Dot(new Vector(point3));
                        double minPro5 = oppositDirection.GetNormal().Dot(new Vector(startPoint));
                        double minPro = double.MinValue;
                        minPro = Math.Max(minPro, minPro1);
                        minPro = Math.Max(minPro, minPro2);
                        minPro = Math.Max(minPro, minPro4);
                        minPro = Math.Max(minPro, minPro3);

                        // Example with direction (1,0), a box spanning x = 2 to 8 and a start at x
                        // = 5: in direction |8 − 5| = 3. Opposite, the projections run from −2 to
                        // −8, so the result is |−2 − (−5)| = 3.
                        borderPointDistanceInDirection = Math.Abs(maxPro - maxPro5);
                        borderPointDistanceOppositeToDirection = Math.Abs(minPro - minPro5);
                    }
                }
            }
        }

        /// <summary>
        /// Counts the vector by direction type.
        /// </summary>
        /// <param name="axis">The axis.</param>
        /// <param name="perpendicularVector">The perpendicular vector.</param>
        /// <param name="angle">The angle.</param>
        /// <param name="angleDirectionTypeOfNote">The angle direction type of note.</param>
        /// <param name="countedVector">The counted vector.</param>
        public static void CountVectorByDirectionType(Vector axis, Vector perpendicularVector, double angle, AngleDirectionTypes angleDirectionTypeOfNote, ref Vector countedVector)
        {
            double finalAngle = angle;
            // countedVector must already be non-null, otherwise nothing is assigned. An angle
            // direction type not handled below also leaves it unchanged.
            if (countedVector != null && axis != null && perpendicularVector != null)
            {
                if (angleDirectionTypeOfNote == AngleDirectionTypes.ParallelWithAxisPos)
                {
                    // This assigns the axis object itself, not a copy, so later changes to
                    // countedVector also change the caller's axis.
                    countedVector = axis;
                }
                else if (angleDirectionTypeOfNote == AngleDirectionTypes.ParallelWithAxisNeg)
                {
                    // Reversed axis in the XY plane; the Z component is dropped.
                    countedVector = new Vector(axis.X * -1.0, axis.Y * -1.0, 0.0);
                }
                else if (angleDirectionTypeOfNote == AngleDirectionTypes.PerpendicularToAxis)
                {
                    countedVector = perpendicularVector;
                }
                else if (angleDirectionTypeOfNote == AngleDirectionTypes.AngledAxisNeg || angleDirectionTypeOfNote == AngleDirectionTypes.AngledAxisPos)
                {
                    // A zero angle needs no rotation. The angled types then reduce to the axis or
                    // the reversed axis.
                    if (Compare.EQ(angle, 0.0))
                    {
                        if (angleDirectionTypeOfNote == AngleDirectionTypes.AngledAxisNeg)
                        {
                            countedVector = new Vector(axis.X * -1.0, axis.Y * -1.0, 0.0);
                        }
                        else
                        {
                            countedVector = axis;
                        }
                    }
                    else
                    {
                        if (angleDirectionTypeOfNote == AngleDirectionTypes.AngledAxisNeg)
                        {
                            // The negative variant measures from the other side: 30 becomes 150
                            // before the rotation.
                            finalAngle = 180.0 - angle;
                        }
                        RotateVector2D(axis, perpendicularVector, finalAngle, ref countedVector);
                    }
                }
                else if (angleDirectionTypeOfNote == AngleDirectionTypes.Horizontal)
                {
                    // Unit X vector that points the same way in X as perpendicularVector. A zero X
                    // counts as positive.
                    int sign = Math.Sign(perpendicularVector.X);
                    if (sign == 0)
                    {
                        sign = 1;
                    }

                    Vector vector = new Vector(1.0 * sign, 0.0, 0.0);
                    countedVector = vector;
                }
                else if (angleDirectionTypeOfNote == AngleDirectionTypes.Vertical)
                {
                    // Unit Y vector that points the same way in Y as perpendicularVector. A zero Y
                    // counts as positive.
                    int sign = Math.Sign(perpendicularVector.Y);
                    if (sign == 0)
                    {
                        sign = 1;
                    }
                    Vector vector = new Vector(0.0, 1.0 * sign, 0.0);
                    countedVector = vector;
                }
            }
        }

        /// <summary>
        /// Counts the vector from axis and setting.
        /// </summary>
        /// <param name="axis">The axis.</param>
        /// <param name="vectorToObject">The vector to object.</param>
        /// <param name="baseSetting">The base setting.</param>
        /// <returns>Returns a vector.</returns>
        public static Vector CountVectorFromAxisAndSetting(Vector axis, Vector vectorToObject, RebarGroupDimensionBaseSetting baseSetting)
        {
            // Starts as a zero vector so it passes the non-null guard in
            // CountVectorByDirectionType.
            Vector countedVector = new Vector();
            // The reversed vector to the object, flattened to XY, serves as the perpendicular
            // reference for the chosen direction.
            Vector oppositeVectorToObject = new Vector(vectorToObject.X * -1.0, vectorToObject.Y * -1.0, 0.0);

            double angle = 0.0;
            // Only the angled types take TextRotationAngle; every other type gets 0.
            GetAngleFromSetting(ref angle, baseSetting);
            CountVectorByDirectionType(axis, oppositeVectorToObject, angle, baseSetting.AngleDirectionType, ref countedVector);
            // Forces the result into the XY plane. For ParallelWithAxisPos the result is the axis
            // object itself, so that object's Z is zeroed as well.
            countedVector.Z = 0.0;
            return countedVector;
        }

        /// <summary>
        /// Creates the mark structure.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="markDatas">The mark datas.</param>
        /// <param name="createFullText">if set to <c>true</c> [create full text].</param>
        /// <param name="createPositionText">if set to <c>true</c> [create position text].</param>
        /// <param name="positionedNumberNotePlacingPosition">The positioned number note placing position.</param>
        /// <param name="baseSetting">The base setting.</param>
        /// <returns>Returns a structure component.</returns>
        public static TypingStructureComponent CreateMarkStructure(
            TDO.View view,
            List<MarkData> markDatas,
            bool createFullText,
            bool createPositionText,
            PlaceNotePositionNumberType positionedNumberNotePlacingPosition,
            RebarGroupDimensionBaseSetting baseSetting)
        {
            // Items are stacked vertically in the order of markDatas, and an empty list yields an
            // empty composite.
            TypingBoxStructureComposite noteStructure = new TypingBoxStructureComposite(TypingStructureComponent.OrientationType.Vertical);
            foreach (MarkData data in markDatas)
            {
                // Each MarkData builds its phrase before the phrase is added; the item added is
                // the TypingPhrase that call produced.
                data.CreateTypingPhrase(view, createFullText, createPositionText, positionedNumberNotePlacingPosition, baseSetting);
                noteStructure.AddItem(data.TypingPhrase);
            }
            // The spacing setting is multiplied by the view scale. A spacing of 2 at scale 20
            // gives 40 between lines.
            noteStructure.SpaceBetweenItems = baseSetting.NextLineSpacing * view.Attributes.Scale;
            noteStructure.View = view;            
            return noteStructure;
        }
                        
        /// <summary>
        /// Draws the bounding box.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="leftTopPoint">The left top point.</param>
        /// <param name="rightTopPoint">The right top point.</param>
        /// <param name="rightBottomPoint">The right bottom point.</param>
        /// <param name="leftBottomPoint">The left bottom point.</param>
        /// <param name="colour">The colour.</param>
        public static void DrawBoundingBox(
            TDO.View view,
            Point leftTopPoint,
            Point rightTopPoint,
            Point rightBottomPoint,
            Point leftBottomPoint,
            TDO.DrawingColors colour)
        {
            if (view != null && leftTopPoint != null && rightTopPoint != null &&
                rightBottomPoint != null && leftBottomPoint != null)
            {
                // The four lines run top-left, top-right, bottom-right, bottom-left and back to
                // top-left, which closes the rectangle.
                List<TDO.Line> lines = new List<TDO.Line>();
                TDO.Line.LineAttributes attributes = new TDO.Line.LineAttributes();
                attributes.Line.Color = colour;
                TDO.Line linett = new TDO.Line(view, leftTopPoint, rightTopPoint, attributes);
                lines.Add(linett);                
                linett = new TDO.Line(view, rightTopPoint, rightBottomPoint, attributes);
                lines.Add(linett);
                linett = new TDO.Line(view, rightBottomPoint, leftBottomPoint, attributes);
                lines.Add(linett);
                linett = new TDO.Line(view, leftBottomPoint, leftTopPoint, attributes);
                lines.Add(linett);

                foreach (TDO.Line line in lines)
                {
                    // Each insert is attempted on its own and a failure is discarded, so one line
                    // that fails does not stop the others.
                    try
                    {
                        line.Insert();
                    }
                    catch (Exception ex)
                    {
                        ex.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Draws the line to rebar.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="point1">The point1.</param>
        /// <param name="point2">The point2.</param>
        /// <param name="lineType">Type of the line.</param>
        /// <param name="color">The color.</param>
        /// <param name="arrowPos">The arrow position.</param>
        public static void DrawLineToRebar(
            TDO.View view,
            Point point1,
            Point point2,
            TDO.LineTypes lineType,
            TDO.DrawingColors color,
            TDO.ArrowheadPositions arrowPos)
        {
            
            // Endpoints that coincide within tolerance draw nothing.
            if (Compare.EQ(point1.X, point2.X) && Compare.EQ(point1.Y, point2.Y) && Compare.EQ(point1.Z, point2.Z))
            {
                return;
            }

            // Line type, colour and arrow position are set on the new line's attributes before it
            // is inserted.
            TDO.Line line = new TDO.Line(view, point1, point2);
            line.Attributes.Line.Type = lineType;
            line.Attributes.Line.Color = color;
            line.Attributes.Arrowhead.ArrowPosition = arrowPos;
            line.Insert();
        }

        /// <summary>
        /// Draws the note phrase.
        /// </summary>
        /// <param name="typingPhrase">The typing phrase.</param>
        public static void DrawNotePhrase(TypingStructureComponent typingPhrase)
        {
            if (typingPhrase != null)
            {
                typingPhrase.Draw();
            }
        }

        /// <summary>
        /// Draws the symbol.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="insPoint">The ins point.</param>
        /// <param name="symbolFile">The symbol file.</param>
        /// <param name="symbolIndex">Index of the symbol.</param>
        /// <param name="height">The height.</param>
        /// <param name="colour">The colour.</param>
        public static void DrawSymbol(TDO.View view, Point insPoint,
            string symbolFile, int symbolIndex, double height,
            TDO.DrawingColors colour)
        {
            // Shorthand for an unrotated symbol.
            Tools.DrawSymbol(view, insPoint, symbolFile, symbolIndex, height, 0.0, colour);
        }

        /// <summary>
        /// Draws the symbol.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="insertionPoint">The insertion point.</param>
        /// <param name="symbolFile">The symbol file.</param>
        /// <param name="symbolIndex">Index of the symbol.</param>
        /// <param name="height">The height.</param>
        /// <param name="angle">The angle.</param>
        /// <param name="colour">The colour.</param>
        public static void DrawSymbol(TDO.View view, Point insertionPoint,
            string symbolFile, int symbolIndex, double height, double angle,
            TDO.DrawingColors colour)
        {
            // A null or empty symbol file name draws nothing.
            if (symbolFile != null && symbolFile.Length > 0)
            {                
                // Works on a copy so the caller's point object is never attached to the drawing
                // object.
                Point sPoint = new Point(insertionPoint);

                TDO.Symbol smbl = new TDO.Symbol(view, sPoint, new TDO.SymbolInfo(symbolFile, symbolIndex));
                smbl.InsertionPoint = new Point(sPoint);
                    // The frame is removed and point placing is used, so the symbol sits exactly
                    // at the insertion point with the given height, colour and angle.
                    smbl.Attributes.Frame.Type = TDO.FrameTypes.None;
                    smbl.Attributes.Height = height;
                    smbl.Attributes.Color = colour;
                    smbl.Attributes.PreferredPlacing = TDO.PreferredSymbolPlacingTypes.PointPlacingType();
                    smbl.Attributes.Angle = angle;
                smbl.Insert(); 
            }
        }

        /// <summary>
        /// Finds the minimum X maximum X by extrema.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <param name="axis">The axis.</param>
        /// <param name="extrema">The extrema.</param>
        /// <param name="minimumX">The minimum X.</param>
        /// <param name="maximumX">The maximum X.</param>
        public static void FindMinMaxXByExtrema(Point point, Vector axis, AABB extrema, out double minimumX, out double maximumX)
        {
            // The AABB's min and max corners, taken relative to point, are projected onto axis,
            // and the Min/Max pair keeps the order right when axis points backwards. Point (0,0),
            // axis (−1,0), min (2,0) and max (6,0) give −2 and −6, so minimum −6 and maximum −2.
            // The values scale with the length of axis.
            double x = axis.Dot(new Vector(extrema.MinPoint - point));
            double y = axis.Dot(new Vector(extrema.MaxPoint - point));
            minimumX = Math.Min(x, y);
            maximumX = Math.Max(x, y);                                                                                             
        }

        /// <summary>
        /// Gets the angle between2 vectors.
        /// </summary>
        /// <param name="vector1">The vector1.</param>
        /// <param name="vector2">The vector2.</param>
        /// <returns>Returns a double.</returns>
        public static double GetAngleBetween2Vectors(Vector vector1, Vector vector2)
        {
            // Unsigned angle between the vectors, converted to degrees, range 0–180.
            double angleA = vector1.GetAngleBetween(vector2) * Constants.RAD_TO_DEG;

            // Only the Y component of the normalised cross product decides whether the angle is
            // mirrored to 360 − angle. For two vectors lying in the XY plane that component is
            // zero, so the unsigned angle is kept.
            Vector crossCheck = vector1.GetNormal().Cross(vector2.GetNormal()).GetNormal();

            if (Compare.GT(crossCheck.Y, 0.0))
            {
                angleA = 360.0 - angleA;
            }
            return angleA;
        }

        /// <summary>
        /// Gets the angle from setting.
        /// </summary>
        /// <param name="angle">The angle.</param>
        /// <param name="baseSetting">The base setting.</param>
        /// <returns>Returns a double.</returns>
        public static double GetAngleFromSetting(ref double angle, RebarGroupDimensionBaseSetting baseSetting)
        {
            // Writes the angle through the ref argument and also returns it. Every non-angled
            // direction type gives 0.
            angle = 0.0;
            if (baseSetting.AngleDirectionType == AngleDirectionTypes.AngledAxisNeg ||
                baseSetting.AngleDirectionType == AngleDirectionTypes.AngledAxisPos)
            {
                angle = baseSetting.TextRotationAngle;
            }
            return angle;
        }        

        /// <summary>
        /// Gets the first line spacing value by up vector.
        /// </summary>
        /// <param name="vectorToObject">The vector to object.</param>
        /// <param name="baseSetting">The base setting.</param>
        /// <returns>Returns a double.</returns>
        public static double GetFirstLineSpacingValueByUpVector(Vector vectorToObject, RebarGroupDimensionBaseSetting baseSetting)
        {
            // Dimension attributes are loaded from the saved attribute set named in
            // DimLinePorperties, only to read the dimension text font height below.
            TDO.ModelObject mdlObj = null;
            TDO.StraightDimensionSet.StraightDimensionSetAttributes dims = new TDO.StraightDimensionSet.StraightDimensionSetAttributes(mdlObj);
            dims.LoadAttributes(baseSetting.DimLinePorperties);

            // This 2.0 is added in both outcomes.
            double additionalCorrection = 2.0;
            //  just only above or just only below
            double firstLineSpacingValue = baseSetting.FirstLineSpacingBelowDimline + additionalCorrection;

            if (vectorToObject != null && baseSetting != null)
            {
                double horizontalAngle = Tools.GetAngleBetween2Vectors(vectorToObject, new Vector(1.0, 0.0, 0.0));
                double verticalAngle = Tools.GetAngleBetween2Vectors(vectorToObject, new Vector(0.0, -1.0, 0.0));

                // True when the vector to the object is within 0–90° of downward (0,−1).
                bool isAboveHorizontalZone = Compare.GE(verticalAngle, 0.0) && Compare.LT(verticalAngle, 90.0);

                // Example: (0,−1) gives a vertical angle of 0, so the result is font height +
                // FirstLineSpacingAboveDimline + 2. (0,1) gives 180 vertical and 90 horizontal, so
                // the below value is kept. A vector along +X also takes the above value.
                if (isAboveHorizontalZone || (!isAboveHorizontalZone && Compare.EQ(horizontalAngle, 0.0)))
                {
                    firstLineSpacingValue = dims.Text.Font.Height + baseSetting.FirstLineSpacingAboveDimline + additionalCorrection;
                }
            } 
            
            return firstLineSpacingValue;
        }

        /// <summary>
        /// Gets the nearest intersection point of openings.
        /// </summary>
        /// <param name="startScanPoint">The start scan point.</param>
        /// <param name="scanVector">The scan vector.</param>
        /// <returns>Returns a point.</returns>
        public static Point GetNearestIntersectionPointOfOpenings(Point startScanPoint, Vector scanVector)
        {
            Point point = null;

            
            // An infinite line through the start along scanVector, so hits on both sides are found
            // and filtered afterwards.
            Line line = new Line(startScanPoint, scanVector);

            double nearestLengthOfScanLine = double.MaxValue;
            double currentLengthScanLine = 0.0;
            // The start point's projection on the scan direction; a hit with a smaller projection
            // lies behind the start and is rejected.
            double projectionToScanLineOriginal = scanVector.GetNormal().Dot(new Vector(startScanPoint));

            List<LineSegment> partPolygonLines = new List<LineSegment>();
            List<List<LineSegment>> openingLists = new List<List<LineSegment>>();
            // Index 0 is treated as the outer contour and does not take part in this search.
            if (Tools.CompleteShapeLines.Count > 0)
            {
                partPolygonLines.AddRange(Tools.CompleteShapeLines[0]);
            }

            // Every loop after index 0 is treated as an opening. This matches
            // SetCompleteLinesOfShape only when ShapePolygon was set; without it, index 0 is the
            // first opening.
            if (Tools.CompleteShapeLines.Count > 1)
            {
                for (int i = 1; i < Tools.CompleteShapeLines.Count; i++)
                {
                    openingLists.Add(Tools.CompleteShapeLines[i]);
                }                
            }

            foreach (List<LineSegment> listOfOpening in openingLists)
            {
                List<Point> intersectedPoints = new List<Point>();
                foreach (LineSegment line1 in listOfOpening)
                {
                    // The intersection points for each edge are collected in a list shared by all
                    // edges of that opening.
                    cs_net_lib.Intersect.IntersectLineToLineSegment2D(line, line1, ref intersectedPoints);
                    // A hit is considered only when the list holds exactly one point.
                    if (intersectedPoints.Count == 1)
                    {
                        double distance = Distance.PointToPoint(intersectedPoints[0], startScanPoint);
                        currentLengthScanLine = scanVector.GetNormal().Dot(new Vector(intersectedPoints[0]));

                        // Keeps the closest hit at or ahead of the start. Start (0,0) with scan
                        // (1,0): a hit at (−5,0) is rejected by the projection test, and a hit at
                        // (7,0) is accepted at distance 7.
                        if (Compare.LT(distance, nearestLengthOfScanLine) && Compare.GE(currentLengthScanLine, projectionToScanLineOriginal))
                        {
                            nearestLengthOfScanLine = distance;
                            point = intersectedPoints[0];
                        }
                    }
                }   
            }
            // Null when no opening edge is hit ahead of the start.
            return point;
        }

        /// <summary>
        /// Gets the nearest intersection point on shape.
        /// </summary>
        /// <param name="startScanPoint">The start scan point.</param>
        /// <param name="scanVector">The scan vector.</param>
        /// <returns>Returns a point.</returns>
        public static Point GetNearestIntersectionPointOnShape(Point startScanPoint, Vector scanVector)
        {
            Point point = null;

            // Same search as for openings, but over every cached loop, the outer contour included.
            Line line = new Line(startScanPoint, scanVector);

            double nearestLengthOfScanLine = double.MaxValue;
            double currentLengthScanLine = 0.0;
            double projectionToScanLineOriginal = scanVector.GetNormal().Dot(new Vector(startScanPoint));

            foreach (List<LineSegment> listOfLines in CompleteShapeLines)
            {
                List<Point> intersectedPoints = new List<Point>();
                foreach (LineSegment line1 in listOfLines)
                {
                    cs_net_lib.Intersect.IntersectLineToLineSegment2D(line, line1, ref intersectedPoints);
                    if (intersectedPoints.Count == 1)
                    {
                        double distance = Distance.PointToPoint(intersectedPoints[0], startScanPoint);
                        currentLengthScanLine = scanVector.GetNormal().Dot(new Vector(intersectedPoints[0]));

                        // Nearest hit by distance, and the hit must not lie behind the start along
                        // scanVector.
                        if (Compare.LT(distance, nearestLengthOfScanLine) && Compare.GE(currentLengthScanLine, projectionToScanLineOriginal))
                        {
                            nearestLengthOfScanLine = distance;
                            point = intersectedPoints[0];
                        }
                    }
                }
            }
            // Null when no edge of any loop is hit ahead of the start. An empty cache, before
            // SetCompleteLinesOfShape runs, also gives null.
            return point;
        }

        /// <summary>
        /// Gets the nearest point.
        /// </summary>
        /// <param name="startScanPoint">The start scan point.</param>
        /// <param name="points">The points.</param>
        /// <returns>Returns a point.</returns>
        public static Point GetNearestPoint(Point startScanPoint, List<Point> points)
        {
            // Returns startScanPoint itself when the list is null or empty, or when startScanPoint
            // is null. Callers use this to detect that nothing was found.
            Point point = startScanPoint;            

            double nearestLengthOfScanLine = double.MaxValue;
            if (startScanPoint != null && points != null)
            {
                foreach (Point point1 in points)
                {
                    double distance = Distance.PointToPoint(point1, startScanPoint);
                    // A strict less-than with tolerance means that among equally near points the
                    // first one in the list is kept.
                    if (Compare.LT(distance, nearestLengthOfScanLine))
                    {
                        nearestLengthOfScanLine = distance;
                        point = point1;
                    }
                }
            }

            return point;
        }

        /// <summary>
        /// Gets the nearest point to point.
        /// </summary>
        /// <param name="startPoint">The start point.</param>
        /// <param name="points">The points.</param>
        /// <param name="nearestPoint">The nearest point.</param>
        public static void GetNearestPointToPoint(Point startPoint, List<Point> points, ref Point nearestPoint)
        {
            // nearestPoint is only overwritten when a point is found, so on a null or empty list
            // it keeps the caller's value.
            if (startPoint != null && points != null)
            {
                double distance2 = double.MaxValue;
                foreach (Point point in points)
                {
                    double distance = Distance.PointToPoint(point, startPoint);
                    if (Compare.LT(distance, distance2))
                    {
                        distance2 = distance;
                        nearestPoint = point;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the note label place moving vector by setting.
        /// </summary>
        /// <param name="normalMoveVector">The normal move vector.</param>
        /// <param name="axis">The axis.</param>
        /// <param name="vectorToObject">The vector to object.</param>
        /// <param name="viewScale">The view scale.</param>
        /// <param name="baseSetting">The base setting.</param>
        public static void GetNoteLabelPlaceMovingVectorBySetting(ref Vector normalMoveVector, Vector axis, Vector vectorToObject, double viewScale, RebarGroupDimensionBaseSetting baseSetting)
        {
            // Nothing is written when any input is null.
            if (baseSetting != null && normalMoveVector != null && axis != null && vectorToObject != null)
            {
                double firstLineSpacingValue = GetFirstLineSpacingValueByUpVector(vectorToObject, baseSetting);
                // Offset along the axis, in drawing units times view scale. Axis (1,0),
                // TextOffsetDimline 3 and scale 10 give (30,0).
                Point axisPoint = new Point() + (Point)(axis.GetNormal() * (baseSetting.TextOffsetDimline * viewScale));
                // Subtracts the first-line spacing along the vector to the object. With
                // vectorToObject (0,−1) and a spacing of 5 at scale 10, (30,0) becomes (30,50).
                axisPoint -= (Point)(vectorToObject.GetNormal() * firstLineSpacingValue * viewScale);
                  
                normalMoveVector = new Vector(axisPoint);
            }
        }

        /// <summary>
        /// Gets the part shape points.
        /// </summary>
        /// <param name="part">The part.</param>
        /// <param name="points">The points.</param>
        public static void GetPartShapePoints(Part part, ref System.Collections.ArrayList points)
        {
            if (part != null)
            {
                // Reads the part's current data from the model before its solid is used.
                part.Select();
                Point middlePoint = null;
                // For a contour plate the midpoint is halfway along the diagonal of its solid's
                // bounding box.
                if (part is ContourPlate)
                {
                    ContourPlate plate = part as ContourPlate;
                    if (plate != null)
                    {
                        Solid solidPlate = plate.GetSolid();
                        Vector diagonal = new Vector(solidPlate.MaximumPoint - solidPlate.MinimumPoint).GetNormal();
                        middlePoint = solidPlate.MinimumPoint + (Point)(diagonal * Distance.PointToPoint(solidPlate.MinimumPoint, solidPlate.MaximumPoint) * 0.5);
                    }
                }
                else
                {
                    // Other parts use the origin of their coordinate system.
                    middlePoint = part.GetCoordinateSystem().Origin;
                }

                if (middlePoint != null)
                {
                    // The middle point and these two offsets define a plane parallel to global XY
                    // through the middle point.
                    Point point1 = middlePoint + (Point)new Vector(100.0, 0.0, 0.0);
                    Point point2 = middlePoint + (Point)new Vector(0.0, 100.0, 0.0);

                    Solid solid = part.GetSolid();
                    // The points list is replaced with whatever IntersectAllFaces returns for the
                    // part's solid and that plane. When no middle point is found, the caller's
                    // list is left as is.
                    points = Intersect.IntersectAllFaces(solid, middlePoint, point1, point2);
                }
            }
        }

        /// <summary>
        /// Gets the perpendicular vector.
        /// </summary>
        /// <param name="vector">The vector.</param>
        /// <returns>Returns a vector.</returns>
        public static Vector GetPerpendicularVector(Vector vector)
        {
            // Rotates clockwise by 90° in XY and drops Z: (1,0) becomes (0,−1) and (0,1) becomes
            // (1,0).
            return new Vector(vector.Y, -vector.X, 0.0);
        }

        /// <summary>
        /// Gets the perpendicular vector with sence to placing on screen.
        /// </summary>
        /// <param name="vector">The vector.</param>
        /// <returns>Returns a vector.</returns>
        public static Vector GetPerpendicularVectorWithSenceToPlacingOnScreen(Vector vector)
        {
            Vector perpendicularVector = null;
            if (vector != null)
            {
                // Normalises the caller's vector in place, so its length is changed for the caller
                // too.
                vector.Normalize();
                perpendicularVector = new Vector(vector.Y, -vector.X, 0.0);
                Vector xVector = new Vector(1.0, 0.0, 0.0);
                Vector yVector = new Vector(0.0, 1.0, 0.0);
                double angleAToX = vector.GetAngleBetween(xVector) * Constants.RAD_TO_DEG;
                double angleAToY = vector.GetAngleBetween(yVector) * Constants.RAD_TO_DEG;
                // The flip makes the perpendicular point up or left on screen. (1,0) is 0° from X
                // and 90° from Y, so it flips to (0,1). (0,−1) is 180° from Y and keeps (−1,0).
                // (−1,0) is 180° from X and keeps (0,1).
                if (Compare.GE(angleAToX, 0.0) && Compare.LE(angleAToX, 90.0) &&
                    Compare.NE(angleAToY, 180.0))
                {
                    perpendicularVector *= -1.0;
                }
            }
            // Null for a null input.
            return perpendicularVector;
        }

        /// <summary>
        /// Gets the rebar geometry points.
        /// </summary>
        /// <param name="modelRebarGeometries">The model rebar geometries.</param>
        /// <returns>Returns a list of points.</returns>
        public static List<List<Point>> GetRebarGeometryPoints(System.Collections.ArrayList modelRebarGeometries)
        {
            List<List<Point>> geometryPoints = new List<List<Point>>();
            for (int i = 0; i < modelRebarGeometries.Count; i++)
            {
                // Each entry must be a RebarGeometry; its shape points are copied into a typed
                // list.
                System.Collections.ArrayList points = ((RebarGeometry)modelRebarGeometries[i]).Shape.Points;
                List<Point> lPoints = new List<Point>();

                for (int j = 0; j < points.Count; j++)
                {
                    Point point = (Point)points[j];
                    lPoints.Add(point);
                }

                // Geometries without points are left out, so result indexes can differ from input
                // indexes.
                if (lPoints.Count > 0)
                {
                    geometryPoints.Add(lPoints);
                }
            }
            return geometryPoints;
        }

        /// <summary>
        /// Gets the rebar position number.
        /// </summary>
        /// <param name="rebar">The rebar.</param>
        /// <param name="positionNumber">The position number.</param>
        public static void GetRebarPositionNumber(Reinforcement rebar, ref string positionNumber)
        {
            if (rebar != null)
            {
                string mark = string.Empty;
                // The REBAR_POS report property is used when it can be read.
                if (rebar.GetReportProperty("REBAR_POS", ref mark))
                {
                    positionNumber = mark;
                }
                else
                {
                    // Fallback: numbering series prefix followed by its start number. A null rebar
                    // leaves positionNumber unchanged.
                    positionNumber = rebar.NumberingSeries.Prefix + rebar.NumberingSeries.StartNumber.ToString();
                }
            }
        }

        /// <summary>
        /// Gets the spacing from rebar geometries.
        /// </summary>
        /// <param name="rebarGeometries">The rebar geometries.</param>
        /// <returns>Returns a list of collections.</returns>
        public static System.Collections.ArrayList GetSpacingFromRebarGeometries(
            List<List<Point>> rebarGeometries)
        {
            System.Collections.ArrayList spacingValuesInOrder = new System.Collections.ArrayList();
            // Fewer than two geometries give an empty list; n geometries give n − 1 values.
            if (rebarGeometries != null && rebarGeometries.Count > 1)
            {
                for (int i = 0; i < rebarGeometries.Count - 1; i++)
                {
                    List<Point> rebar1 = rebarGeometries[i];
                    List<Point> rebar2 = rebarGeometries[i + 1];

                    if (rebar1 != null && rebar2 != null)
                    {
                        // Only the X of each bar's first point is compared. First points at X 0,
                        // 150 and 300 give 150 and 150, stored as boxed doubles in order.
                        double deltaX = Math.Abs(rebar1[0].X - rebar2[0].X);
                        spacingValuesInOrder.Add(deltaX);
                    }
                }
            }
            return spacingValuesInOrder;
        }

        /// <summary>
        /// Intersections the circle line points.
        /// </summary>
        /// <param name="linePoint1">The line point1.</param>
        /// <param name="linePoint2">The line point2.</param>
        /// <param name="circleCenterPoint">The circle center point.</param>
        /// <param name="circleRadius">The circle radius.</param>
        /// <param name="intersectPoints">The intersect points.</param>
        public static void IntersectionCircleLinePoints(Point linePoint1, Point linePoint2, Point circleCenterPoint, double circleRadius, ref List<Point> intersectPoints)
        {
            // Uses only X and Y. The line is infinite through both points, written as P =
            // linePoint1 + t·(linePoint2 − linePoint1).
            Point dist = new Point();
            dist.X = linePoint2.X - linePoint1.X;
            dist.Y = linePoint2.Y - linePoint1.Y;

            // a, bee and c are the coefficients of the quadratic in t that results from putting
            // that line into the circle equation.
            double a = dist.X * dist.X + dist.Y * dist.Y;

            double bee = 2 * (dist.X * (linePoint1.X - circleCenterPoint.X) +
                             dist.Y * (linePoint1.Y - circleCenterPoint.Y));
            double c = circleCenterPoint.X * circleCenterPoint.X + circleCenterPoint.Y * circleCenterPoint.Y;
            c += linePoint1.X * linePoint1.X + linePoint1.Y * linePoint1.Y;
            c -= 2.0 * (circleCenterPoint.X * linePoint1.X + circleCenterPoint.Y * linePoint1.Y);
            c -= (circleRadius * circleRadius);

            double deter = bee * bee - 4.0 * a * c;

            // Coincident line points (a ≈ 0) or a negative discriminant add nothing to the list.
            if (Math.Abs(a) < double.Epsilon || deter < 0)
            {
                return;
            }

            // Example: line (−10,0)→(10,0), centre (0,0), radius 5. Then a = 400, bee = −400, c =
            // 75 and the discriminant is 40000, so t1 = 0.75 → (5,0) and t2 = 0.25 → (−5,0).
            double t1 = (-bee + Math.Sqrt(deter)) / (2 * a);
            double t2 = (-bee - Math.Sqrt(deter)) / (2 * a);

            Point intersection1 = new Point(linePoint1.X + t1 * (linePoint2.X - linePoint1.X),
                                   linePoint1.Y + t1 * (linePoint2.Y - linePoint1.Y));
            // Both roots are appended without clearing the caller's list, and a tangent adds the
            // same point twice.
            intersectPoints.Add(intersection1);

            Point intersection2 = new Point(linePoint1.X + t2 * (linePoint2.X - linePoint1.X),
                                 linePoint1.Y + t2 * (linePoint2.Y - linePoint1.Y));

            intersectPoints.Add(intersection2);
        }

        /// <summary>
        /// Determines whether [is point on complete shape lines] [the specified test point].
        /// </summary>
        /// <param name="testPoint">The test point.</param>
        /// <returns>
        ///   <c>true</c> if [is point on complete shape lines] [the specified test point]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsPointOnCompleteShapeLines(Point testPoint)
        {
            // True if the point lies on any segment of any cached loop, tested in 2D; an empty
            // cache gives false.
            bool isOnList = false;
            foreach (var lineSegments in Tools.CompleteShapeLines)
            {
                foreach(LineSegment lineSegment in lineSegments)
                {
                    if (Geo.IsPointInLineSegment2D(lineSegment.Point1, lineSegment.Point2, testPoint))
                    {
                        isOnList = true;
                    }  
                }
            }
            return isOnList;
        }

        /// <summary>
        /// Overridens the drawing attributies.
        /// </summary>
        /// <param name="numberRebars">The number rebars.</param>
        /// <param name="valueCC">The value cc.</param>
        /// <returns>Returns a list of pairs.</returns>
        public static List<KeyValuePair<DrawingMark.AttributeTypes, string>> OverridenDrawingAttributies(int numberRebars, double valueCC)
        {
            // Overrides the Number and CC mark attributes with these values. The CC double is
            // turned into text with the current culture's format.
            List<KeyValuePair<DrawingMark.AttributeTypes, string>> overridedAttributes = new List<KeyValuePair<DrawingMark.AttributeTypes, string>>()
                    {   
                        new KeyValuePair<DrawingMark.AttributeTypes, string>(DrawingMark.AttributeTypes.Number, numberRebars.ToString()),
                        new KeyValuePair<DrawingMark.AttributeTypes, string>(DrawingMark.AttributeTypes.CC, valueCC.ToString())
                    };
            return overridedAttributes;
        }

        /// <summary>
        /// Prepares the notes in phrase.
        /// </summary>
        /// <param name="typingPhrase">The typing phrase.</param>
        /// <param name="view">The view.</param>
        /// <param name="insertionPoint">The insertion point.</param>
        /// <param name="baseSetting">The base setting.</param>
        public static void PrepareNotesInPhrase(ref TypingBoxStructureComposite typingPhrase, TDO.View view, Point insertionPoint, RebarGroupDimensionBaseSetting baseSetting)
        {
            // Nothing happens for a null phrase or a phrase without a direction.
            if (typingPhrase != null && (Point)typingPhrase.Direction != null)
            {
                typingPhrase.Orientation = TypingStructureComponent.OrientationType.Vertical;
                typingPhrase.SetDirection(typingPhrase.Direction);
                typingPhrase.SetView(view);
                typingPhrase.CountSize();
                // The insertion point is flattened to Z = 0. It is set after CountSize and before
                // PlaceToLeftMiddlePoint, CountInsertionPoints and the bounding box count, in the
                // order shown.
                typingPhrase.InsertionPoint = new Point(insertionPoint.X, insertionPoint.Y, 0.0);
                typingPhrase.PlaceToLeftMiddlePoint();
                typingPhrase.CountInsertionPoints();
                typingPhrase.CountBoundingBoxInWholeStructure();
                typingPhrase.Prepare();
            }
        }

        /// <summary>
        /// Prepares the symbol attributes.
        /// </summary>
        /// <param name="finalAttribute">The final attribute.</param>
        /// <param name="baseAttribute">The base attribute.</param>
        /// <param name="angle">The angle.</param>
        public static void PrepareSymbolAttributes(ref TDO.Symbol.SymbolAttributes finalAttribute, TDO.Text.TextAttributes baseAttribute, double angle)
        {
            // finalAttribute must be non-null on entry, yet its old object is discarded and
            // replaced.
            if (baseAttribute != null && finalAttribute != null)
            {
                finalAttribute = new TDO.Symbol.SymbolAttributes();
                finalAttribute.Color = baseAttribute.Font.Color;
                // The frame object is shared with baseAttribute, not copied.
                finalAttribute.Frame = baseAttribute.Frame;
                finalAttribute.Height = baseAttribute.Font.Height;
                finalAttribute.Angle = angle;
                // Colour, height and frame come from the text attributes so the symbol matches the
                // text it stands next to.
                finalAttribute.PreferredPlacing = TDO.PreferredTextPlacingTypes.PointPlacingType();
            }
        }

        /// <summary>
        /// Prepares the text attributes.
        /// </summary>
        /// <param name="finalAttribute">The final attribute.</param>
        /// <param name="baseAttribute">The base attribute.</param>
        /// <param name="angle">The angle.</param>
        /// <param name="removeFrame">if set to <c>true</c> [remove frame].</param>
        /// <param name="frameColor">The frame color.</param>
        public static void PrepareTextAttributes(ref TDO.Text.TextAttributes finalAttribute, TDO.Text.TextAttributes baseAttribute, double angle, bool removeFrame, TDO.DrawingColors frameColor)
        {
            if (baseAttribute != null && finalAttribute != null)
            {
                // finalAttribute now refers to the caller's baseAttribute object, so every change
                // below is also made to baseAttribute itself.
                finalAttribute = baseAttribute;
                finalAttribute.Angle = angle;
                finalAttribute.PreferredPlacing = TDO.PreferredTextPlacingTypes.PointPlacingType();
                finalAttribute.Frame.Color = frameColor;
                // Fixed placing in the top-left quarter with word wrapping off, so the text stays
                // where it is put and keeps its measured size.
                finalAttribute.PlacingAttributes.IsFixed = true;
                finalAttribute.PlacingAttributes.PlacingQuarter.TopLeft = true;
                finalAttribute.UseWordWrapping = false;
                // removeFrame drops the frame type after the frame colour was set.
                if (removeFrame)
                {
                    finalAttribute.Frame.Type = TDO.FrameTypes.None;
                }
            }
        }

        /// <summary>
        /// Prepares the text attributes.
        /// </summary>
        /// <param name="finalAttribute">The final attribute.</param>
        /// <param name="baseAttribute">The base attribute.</param>
        /// <param name="angle">The angle.</param>
        public static void PrepareTextAttributes(ref TDO.Text.TextAttributes finalAttribute, TDO.Text.TextAttributes baseAttribute, double angle)
        {
            // Keeps the frame and its current colour; only the angle and the placing settings
            // change.
            PrepareTextAttributes(ref finalAttribute, baseAttribute, angle, false, baseAttribute.Frame.Color);            
        }

        /// <summary>
        /// Sets the complete lines of shape.
        /// </summary>
        public static void SetCompleteLinesOfShape()
        {
            // The cache is emptied before refilling, so loops from earlier calls never remain.
            Tools.completeShapeLines.Clear();
            // With a shape polygon the outer contour is index 0. Without one, the openings start
            // at index 0.
            if (Tools.ShapePolygon != null)
            {
                List<LineSegment> shapelines = Tools.ConvertPolygonToLineSegments(Tools.ShapePolygon);
                Tools.completeShapeLines.Add(shapelines);                
            }
            
            // Each opening becomes its own closed loop, in the order of OpeningPolygons.
            if (Tools.OpeningPolygons != null && Tools.OpeningPolygons.Count > 0)
            {
                for (int i = 0; i < Tools.OpeningPolygons.Count; i++)
                {
                    List<LineSegment> openninglines = Tools.ConvertPolygonToLineSegments(Tools.OpeningPolygons[i]);
                    Tools.completeShapeLines.Add(openninglines);
                }
            }
        }

        /// <summary>
        /// Sorts the point list by axis.
        /// </summary>
        /// <param name="pointList">The point list.</param>
        /// <param name="axis">The axis.</param>
        public static void SortPointListByAxis(ref TDO.PointList pointList, Vector axis)
        {
            // The list is copied point by point, then cleared and refilled in sorted order. The
            // caller's PointList object is changed in place.
            List<Point> tempPoints = new List<Point>();
            foreach (Point point in pointList)
            {
                Point tempPoint1 = new Point(point);
                if (tempPoint1 != null)
                {
                    tempPoints.Add(tempPoint1);
                }
            }

            {
                // The ordering along axis is entirely up to PointsComparer.
                IComparer<Point> comparer = new PointsComparer(axis);
                tempPoints.Sort(comparer);

                pointList.Clear();

                foreach (Point point in tempPoints)
                {
                    pointList.Add(point);
                }
            }
        }

        /// <summary>
        /// Constructs the dimension value.
        /// </summary>
        /// <param name="distance">The distance.</param>
        /// <param name="format">The format.</param>
        /// <param name="precision">The precision.</param>
        /// <param name="units">The units.</param>
        /// <returns>Returns a string.</returns>
        private static string ConstructDimensionValue(double distance, int format, int precision, int units)
        {
            // Empty string result when View is not set.
            string dimensionValue = string.Empty;

            bool isNegativeDistance = false; 

            if (View != null)
            {
                TDO.StraightDimension dimension = null;

                // Indexes not listed in the mappers, 0 included, take each switch's default.
                TDO.DimensionSetBaseAttributes.DimensionValueFormats dimensionFormat = GetDimensionFormatType(format);
                TDO.DimensionSetBaseAttributes.DimensionValuePrecisions dimensionPrecision = GetDimensionPrecisionType(precision);
                TDO.DimensionSetBaseAttributes.DimensionValueUnits dimensionUnit = GetDimensionUnitType(units);

                TDO.DimensionSetBaseAttributes.DimensionFormatAttributes format1 = new TDO.DimensionSetBaseAttributes.DimensionFormatAttributes(
                    dimensionPrecision,
                    dimensionFormat,
                    dimensionUnit
                    );

                // The attributes are built without a model object; only the Format set below
                // matters here.
                TDO.ModelObject mObj = null;

                TDO.StraightDimensionSet.StraightDimensionSetAttributes attributes = new TDO.StraightDimensionSet.StraightDimensionSetAttributes(mObj);
                attributes.Format = format1;

                TDO.StraightDimensionSetHandler handler = new TDO.StraightDimensionSetHandler();

                // A dimension from 0 to distance along X measures exactly the given distance.
                TDO.PointList points = new TDO.PointList();
                points.Add(new Point(0.0, 0.0, 0.0));
                points.Add(new Point(distance, 0.0, 0.0));
                                
                // Creates a temporary dimension set in View, offset 0 along +Y, whose value text
                // is then read back.
                TDO.StraightDimensionSet set = handler.CreateDimensionSet(View, points, new Vector(0, 1, 0), 0, attributes);

                if (distance < 0.0)
                {
                    isNegativeDistance = true;
                }
                    
                // The first StraightDimension found in the set supplies the value.
                TDO.DrawingObjectEnumerator enu = set.GetObjects();
                bool finalBool = true;
                while (enu.MoveNext() && finalBool != false)
                {
                    if (enu.Current is TDO.StraightDimension)
                    {
                        dimension = (TDO.StraightDimension)enu.Current;
                        finalBool = false;
                    }
                }

                // The unformatted value loses its first two and last two characters. For a length
                // of 8, characters 2 to 5 are kept.
                dimensionValue = dimension.Value.GetUnformattedString();
                // A value of 4 characters or fewer becomes "0". A negative input distance gets a
                // leading "-" put back on the trimmed text.
                if (dimensionValue.Length > 4)
                {
                    dimensionValue = dimensionValue.Substring(2, dimensionValue.Length - 4);
                    if (isNegativeDistance)
                    {
                        dimensionValue = "-" + dimensionValue;
                    }
                }
                else
                {
                    dimensionValue = "0";
                }

                // Units index 5 falls to the Inch default in GetDimensionUnitType, and the text is
                // then passed through ReturnInches.
                if (units == 5)
                {
                    dimensionValue = ReturnInches(dimensionValue);
                }                

                // The temporary set and its dimension are deleted, so only the string remains.
                set.Delete();
                if (dimension != null)
                {
                    dimension.Delete();                    
                }
            }
            return dimensionValue;
        }

        /// <summary>
        /// Counts the and draw circle frame.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="noteStructure">The note structure.</param>
        /// <param name="color">The color.</param>
        /// <param name="frameProperties">The frame properties.</param>
        private static void CountAndDrawCircleFrame(TDO.View view, TypingStructureComponent noteStructure, TDO.DrawingColors color, ref RadialFrameProperties frameProperties)
        {
            if (noteStructure != null && view != null)
            {
                // Half width and half height of the note.
                double deltaX = noteStructure.Width * 0.5;
                double deltaY = noteStructure.Height * 0.5;

                // Half the diagonal of the note box. A 6 × 8 note gives 3, 4 and 5.
                double diameter = Math.Sqrt(deltaX * deltaX + deltaY * deltaY);
                // A note with zero width or height draws nothing and leaves CircleFrameDiameter
                // unchanged.
                if (Compare.NE(deltaY, 0.0) && Compare.NE(deltaX, 0.0))
                {
                    frameProperties.CircleFrameDiameter = diameter;
                    TDO.Circle.CircleAttributes attributes = new TDO.Circle.CircleAttributes();
                    attributes.Line.Type = TDO.LineTypes.SolidLine;
                    attributes.Line.Color = color;
                    // The circle is centred on the note centre with the computed value, and the
                    // same value was stored for CountIntersectionPointLineSegmentAndCircleFrame.
                    TDO.Circle aCircle = new TDO.Circle(view, noteStructure.GetCenterPoint(), diameter, attributes);
                    aCircle.Insert();
                }
            }
        }

        /// <summary>
        /// Counts the and draw ellipse frame.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="noteStructure">The note structure.</param>
        /// <param name="color">The color.</param>
        /// <param name="frameProperties">The frame properties.</param>
        private static void CountAndDrawEllipseFrame(TDO.View view, TypingStructureComponent noteStructure, TDO.DrawingColors color, ref RadialFrameProperties frameProperties)
        {
            if (noteStructure != null && view != null)
            {
                // For a positive height the Max gives 1.3 × height; the width grows by the same
                // factor.
                double deltaY = Math.Max(noteStructure.Height, 1.3 * noteStructure.Height);
                double deltaX = 1.3 * noteStructure.Width;
                if (Compare.NE(deltaY, 0.0) && Compare.NE(deltaX, 0.0))
                {
                    Vector xVector = new Vector(1.0, 0.0, 0.0);
                    Vector yVector = new Vector(0.0, 1.0, 0.0);
                    Point centerPoint = noteStructure.GetCenterPoint();
                    // Corners of the enlarged box around the note centre.
                    Point leftUpPoint = centerPoint - (Point)(xVector.GetNormal() * deltaX * 0.5) + (Point)(yVector.GetNormal() * deltaY * 0.5);
                    Point rightUpPoint = centerPoint + (Point)(xVector.GetNormal() * deltaX * 0.5) + (Point)(yVector.GetNormal() * deltaY * 0.5);
                    Point rightDownPoint = centerPoint + (Point)(xVector.GetNormal() * deltaX * 0.5) - (Point)(yVector.GetNormal() * deltaY * 0.5);
                    Point leftDownPoint = centerPoint - (Point)(xVector.GetNormal() * deltaX * 0.5) - (Point)(yVector.GetNormal() * deltaY * 0.5);

                    // Each corner moves inward by half the box height, so the straight lines stop
                    // where the end arcs begin. A 20 × 10 note centred at (0,0) gives 26 × 13, and
                    // its top line runs from (−6.5,6.5) to (6.5,6.5).
                    leftUpPoint += (Point)(xVector.GetNormal() * deltaY * 0.5);
                    rightUpPoint -= (Point)(xVector.GetNormal() * deltaY * 0.5);
                    leftDownPoint += (Point)(xVector.GetNormal() * deltaY * 0.5);
                    rightDownPoint -= (Point)(xVector.GetNormal() * deltaY * 0.5);

                    // Top line first, then bottom, both running left to right.
                    // CountIntersectionPointLineSegmentAndEllipseFrame relies on this order and
                    // direction.
                    frameProperties.EllipseFrameHorizontalLines = new List<LineSegment>();
                    LineSegment lineElipse = new LineSegment(leftUpPoint, rightUpPoint);
                    frameProperties.EllipseFrameHorizontalLines.Add(lineElipse);
                    lineElipse = new LineSegment(leftDownPoint, rightDownPoint);
                    frameProperties.EllipseFrameHorizontalLines.Add(lineElipse);
                    
                    
                    TDO.Line.LineAttributes attributes = new TDO.Line.LineAttributes();
                    attributes.Line.Type = TDO.LineTypes.SolidLine;
                    attributes.Line.Color = color;
                    foreach (LineSegment line in frameProperties.EllipseFrameHorizontalLines)
                    {
                        TDO.Line aLine = new TDO.Line(view, line.Point1, line.Point2, attributes);
                        aLine.Insert();
                    }

                    // Arcs are drawn without visible arrowheads.
                    TDO.Arc.ArcAttributes arcAttributes = new TDO.Arc.ArcAttributes();
                    arcAttributes.Line.Type = TDO.LineTypes.SolidLine;
                    arcAttributes.Line.Color = color;
                    arcAttributes.Arrowhead.ArrowPosition = TDO.ArrowheadPositions.None;
                    arcAttributes.Arrowhead.Head = TDO.ArrowheadTypes.InvisibleArrow;
                    // The left arc joins the bottom-left and top-left line ends, and the right arc
                    // joins top-right to bottom-right, both with radius half the box height.
                    TDO.Arc arc = new TDO.Arc(view, leftDownPoint, leftUpPoint, deltaY * 0.5, arcAttributes);
                    arc.Insert();
                    TDO.Arc arc2 = new TDO.Arc(view, rightUpPoint, rightDownPoint, deltaY * 0.5, arcAttributes);
                    arc2.Insert();                    
                }
            }
        }

        /// <summary>
        /// Counts the and draw rectangular frame.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="noteStructure">The note structure.</param>
        /// <param name="color">The color.</param>
        /// <param name="frameProperties">The frame properties.</param>
        private static void CountAndDrawRectangularFrame(TDO.View view, TypingStructureComponent noteStructure, TDO.DrawingColors color, ref RadialFrameProperties frameProperties)
        {
            if (noteStructure != null && view != null)
            {
                // The rectangle is the note box enlarged 1.3 times in both directions around the
                // note centre.
                double deltaY = Math.Max(noteStructure.Height, 1.3 * noteStructure.Height);
                double deltaX = 1.3 * noteStructure.Width;
                if (Compare.NE(deltaY, 0.0) && Compare.NE(deltaX, 0.0))
                {
                    Vector xVector = new Vector(1.0, 0.0, 0.0);
                    Vector yVector = new Vector(0.0, 1.0, 0.0);
                    Point centerPoint = noteStructure.GetCenterPoint();
                    Point leftUpPoint = centerPoint - (Point)(xVector.GetNormal() * deltaX * 0.5) + (Point)(yVector.GetNormal() * deltaY * 0.5);
                    Point rightUpPoint = centerPoint + (Point)(xVector.GetNormal() * deltaX * 0.5) + (Point)(yVector.GetNormal() * deltaY * 0.5);
                    Point rightDownPoint = centerPoint + (Point)(xVector.GetNormal() * deltaX * 0.5) - (Point)(yVector.GetNormal() * deltaY * 0.5);
                    Point leftDownPoint = centerPoint - (Point)(xVector.GetNormal() * deltaX * 0.5) - (Point)(yVector.GetNormal() * deltaY * 0.5);

                    // Edges are stored clockwise from the top-left corner, forming a closed loop
                    // that the rectangular intersection test scans.
                    frameProperties.RectangularFrameLines = new List<LineSegment>();
                    LineSegment lineRectangle = new LineSegment(leftUpPoint, rightUpPoint);
                    frameProperties.RectangularFrameLines.Add(lineRectangle);
                    lineRectangle = new LineSegment(rightUpPoint, rightDownPoint);
                    frameProperties.RectangularFrameLines.Add(lineRectangle);
                    lineRectangle = new LineSegment(rightDownPoint, leftDownPoint);
                    frameProperties.RectangularFrameLines.Add(lineRectangle);
                    lineRectangle = new LineSegment(leftDownPoint, leftUpPoint);
                    frameProperties.RectangularFrameLines.Add(lineRectangle);

                    TDO.Line.LineAttributes attributes = new TDO.Line.LineAttributes();
                    attributes.Line.Type = TDO.LineTypes.SolidLine;
                    attributes.Line.Color = color;
                    foreach (LineSegment line in frameProperties.RectangularFrameLines)
                    {
                        TDO.Line aLine = new TDO.Line(view, line.Point1, line.Point2, attributes);
                        aLine.Insert();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the type of the dimension format.
        /// </summary>
        /// <param name="indexFormat">The index format.</param>
        /// <returns>Returns a type of the dimension format.</returns>
        private static TDO.DimensionSetBaseAttributes.DimensionValueFormats GetDimensionFormatType(int indexFormat)
        {
            // Indexes 1–6 map to the listed formats; any other index, 0 included, gives
            // ArchitecturalFranceFeetInches.
            TDO.DimensionSetBaseAttributes.DimensionValueFormats dimensionFormat = TDO.DimensionSetBaseAttributes.DimensionValueFormats.NoDecimals;

            switch (indexFormat)
            {
                case 1:
                    dimensionFormat = TDO.DimensionSetBaseAttributes.DimensionValueFormats.OneDecimal;
                    break;
                case 2:
                    dimensionFormat = TDO.DimensionSetBaseAttributes.DimensionValueFormats.TwoDecimals;
                    break;
                case 3:
                    dimensionFormat = TDO.DimensionSetBaseAttributes.DimensionValueFormats.ThreeDecimals;
                    break;
                case 4:
                    dimensionFormat = TDO.DimensionSetBaseAttributes.DimensionValueFormats.FractionalInches;
                    break;
                case 5:
                    dimensionFormat = TDO.DimensionSetBaseAttributes.DimensionValueFormats.FeetAndInches;
                    break;
                case 6:
                    dimensionFormat = TDO.DimensionSetBaseAttributes.DimensionValueFormats.FeetAndFractionalInches;
                    break;
                default:
                    dimensionFormat = TDO.DimensionSetBaseAttributes.DimensionValueFormats.ArchitecturalFranceFeetInches;
                    break;
            }
            return dimensionFormat;
        }

        /// <summary>
        /// Gets the type of the dimension precision.
        /// </summary>
        /// <param name="indexPrecision">The index precision.</param>
        /// <returns>Returns a type of the precision.</returns>
        private static TDO.DimensionSetBaseAttributes.DimensionValuePrecisions GetDimensionPrecisionType(int indexPrecision)
        {
            // Indexes 1–8 map to the listed precisions; any other index, 0 included, gives
            // OnePerThousand.
            TDO.DimensionSetBaseAttributes.DimensionValuePrecisions dimensionPrecision = TDO.DimensionSetBaseAttributes.DimensionValuePrecisions.OnePerOne;

            switch (indexPrecision)
            {                
                case 1:
                    dimensionPrecision = TDO.DimensionSetBaseAttributes.DimensionValuePrecisions.OnePerTwo;                    
                    break;
                case 2:
                    dimensionPrecision = TDO.DimensionSetBaseAttributes.DimensionValuePrecisions.OnePerThree;
                    break;
                case 3:
                    dimensionPrecision = TDO.DimensionSetBaseAttributes.DimensionValuePrecisions.OnePerFour;
                    break;
                case 4:
                    dimensionPrecision = TDO.DimensionSetBaseAttributes.DimensionValuePrecisions.OnePerEight;
                    break;
                case 5:
                    dimensionPrecision = TDO.DimensionSetBaseAttributes.DimensionValuePrecisions.OnePerSixteen;
                    break;
                case 6:
                    dimensionPrecision = TDO.DimensionSetBaseAttributes.DimensionValuePrecisions.OnePerThirtyTwo;
                    break;
                case 7:
                    dimensionPrecision = TDO.DimensionSetBaseAttributes.DimensionValuePrecisions.OnePerTen;
                    break;
                case 8:
                    dimensionPrecision = TDO.DimensionSetBaseAttributes.DimensionValuePrecisions.OnePerHundred;
                    break;
                default:
                    dimensionPrecision = TDO.DimensionSetBaseAttributes.DimensionValuePrecisions.OnePerThousand;
                    break;
            }
            return dimensionPrecision;
        }

        /// <summary>
        /// Gets the type of the dimension unit.
        /// </summary>
        /// <param name="indexUnits">The index units.</param>
        /// <returns>Returns a type of the dimension unit.</returns>
        private static TDO.DimensionSetBaseAttributes.DimensionValueUnits GetDimensionUnitType(int indexUnits)
        {
            // Indexes 1–3 give millimetre, centimetre and metre; any other index, 0 and 5
            // included, gives Inch.
            TDO.DimensionSetBaseAttributes.DimensionValueUnits dimensionUnit = TDO.DimensionSetBaseAttributes.DimensionValueUnits.Automatic;
            
            switch (indexUnits)
            {
                case 1:
                    dimensionUnit = TDO.DimensionSetBaseAttributes.DimensionValueUnits.Millimeter;
                    break;
                case 2:
                    dimensionUnit = TDO.DimensionSetBaseAttributes.DimensionValueUnits.Centimeter;
                    break;
                case 3:
                    dimensionUnit = TDO.DimensionSetBaseAttributes.DimensionValueUnits.Meter;
                    break;
                default:
                    dimensionUnit = TDO.DimensionSetBaseAttributes.DimensionValueUnits.Inch;
                    break;
            }
            return dimensionUnit;
        }       

        /// <summary>
        /// Gets the first precision and symbol string from definition string.
        /// </summary>
        /// <param name="definitionString">The definition string.</param>
        /// <param name="precisionDefinitionString">The precision definition string.</param>
        /// <param name="symbolDefinitionString">The symbol definition string.</param>
        private static void GetFirstPrecisionAndSymbolStringFromDefinitionString(string definitionString, ref string precisionDefinitionString, ref string symbolDefinitionString)
        {
            // Both outputs are reset first, so the caller receives empty strings when nothing
            // matches.
            precisionDefinitionString = string.Empty;
            symbolDefinitionString = string.Empty;
            bool creatingFirstPrecisionDone = false;
            bool creatingFirstSymbolDone = false;
            string[] separators = new string[] { ";;;" };
            string[] dotSeparators = new string[] { "." };
            // Entries are separated by ";;;" and empty entries are dropped.
            string[] tempCollection = definitionString.Split(separators, StringSplitOptions.RemoveEmptyEntries);

            foreach (string preDefinition in tempCollection)
            {
                string[] dotArray = preDefinition.Split(dotSeparators, StringSplitOptions.None);
                // Only entries containing at least one dot are considered.
                if (dotArray.Length > 1)
                {
                    string firstFieldValue = dotArray[0];
                    int firstFieldIntValue = 0;
                    // A leading field that does not parse counts as 0 and matches neither search.
                    int.TryParse(firstFieldValue, out firstFieldIntValue);

                    if (!creatingFirstPrecisionDone)
                    {
                        // The first entry whose leading number is 4, 18 or 19 becomes the
                        // precision definition; later matches are ignored.
                        switch (firstFieldIntValue)
                        {
                            case 4:
                            case 18:
                            case 19:                                
                                precisionDefinitionString = preDefinition;
                                creatingFirstPrecisionDone = true;
                                break;
                        }                        
                    }

                    if (!creatingFirstSymbolDone)
                    {   
                        if (firstFieldIntValue == 17)
                        {
                            symbolDefinitionString = preDefinition;
                            creatingFirstSymbolDone = true;
                        }
                    }
                }
            }
        }        

        /// <summary>
        /// Returns the inches.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>Returns a string.</returns>
        private static string ReturnInches(string value)
        {
            // Converts a feet-and-inches value into inches only.
            string inches = string.Empty;
            int feets = 0;
            int inchedValue = 0;
            char inchSYm = '"';
            bool hasInchSymbol = false;

            if (value != string.Empty)
            {
                // Parts after a backslash are kept and are joined back with spaces after the first
                // part is converted.
                string[] array = value.Split('\\');
                string[] a1 = array[0].Split('\'');

                // Only a leading whole-number feet count followed by a foot mark is converted.
                // Feet are multiplied by 12, and the inches after the '-' are added.
                if (int.TryParse(a1[0], out feets) && array[0].Contains('\''))
                {
                    feets *= 12;
                    if (a1.Length > 1 && a1[1].Contains('-'))
                    {
                        inches = a1[1].Substring(a1[1].IndexOf('-') + 1);
                    }

                    if (a1.Length == 1)
                    {
                        inches = a1[0];
                    }

                    // When the text holds the inch mark, the last character is dropped before
                    // parsing, and the mark is added back at the end.
                    if (inches.Contains(inchSYm))
                    {
                        hasInchSymbol = true;
                        int tempLength = inches.Length;
                        inches = inches.Substring(0, tempLength-1);
                    }

                    // A comma part is kept as given and only the whole inches are added. Example:
                    // "1'-6\"" gives 12 + 6 = "18\"", and "1'-6,5\"" gives "18,5\"".
                    string[] splittedInches = inches.Split(',');
                    if (int.TryParse(splittedInches[0], out inchedValue))
                    {
                        feets = feets + inchedValue;
                    }

                    if (splittedInches.Length > 1)
                    {
                        inches = feets.ToString() + "," + splittedInches[1];
                    }
                    else
                    {
                        inches = feets.ToString();
                    }
                }
                // A value without a foot mark, such as "7", is passed through unchanged.
                if (a1.Length == 1 && !array[0].Contains('\''))
                {
                    inches = a1[0];
                }
                array[0] = inches;
                
                inches = String.Join(" ", array);

                if (hasInchSymbol)
                {
                    inches = inches + "\"";
                }
            }
            return inches;
        }

        /// <summary>
        /// Rotates the vector in 2D.
        /// </summary>
        /// <param name="axis">The axis.</param>
        /// <param name="perpendicularVector">The perpendicular vector.</param>
        /// <param name="angle">The angle.</param>
        /// <param name="countedVector">The counted vector.</param>
        private static void RotateVector2D(Vector axis, Vector perpendicularVector, double angle, ref Vector countedVector)
        {
            if (axis != null && perpendicularVector != null)
            {
                // A negative angle flips the axis X used for the temporary plane, while the
                // rotation itself uses the absolute angle.
                int denumerator = 1;
                if (angle < 0.0)
                {
                    denumerator = -1;
                }

                // Degrees are converted to radians for Math.Cos and Math.Sin.
                double tempAngleValue = Math.Abs(angle) * Constants.DEG_TO_RAD;
                Point rotatePoint = new Point();
                // The model connection is only needed to construct the SetPlane helper.
                Tekla.Structures.Model.Model TeklaStructures = new Tekla.Structures.Model.Model();

                Point tempRotatePoint;

                Vector tempAxis = new Vector(axis.X * denumerator, axis.Y, 0.0);

                SetPlane planeOfRotatedVector = new SetPlane(TeklaStructures);
                planeOfRotatedVector.Begin(rotatePoint, tempAxis, perpendicularVector);
                // Rotates a point 100 along X using the axis components as offsets. With axis
                // (1,0) and 90°: x1 = 99 and y1 = 0, so before the SetPlane step the point is
                // (0,100).
                double x = 100.0;
                double y = 0.0;
                double x1 = x - axis.X;
                double y1 = y - axis.Y;
                double cosangle = Math.Cos(tempAngleValue);
                double sinangle = Math.Sin(tempAngleValue);
                y = y1 * cosangle + x1 * sinangle + axis.X;
                x = -y1 * sinangle + x1 * cosangle + axis.Y;
                tempRotatePoint = new Point(x, y, 0.0);

                // Both points are handed to the SetPlane helper before End, so End processes them
                // before they are read below.
                planeOfRotatedVector.AddPoints(new Point[] { rotatePoint, tempRotatePoint });
                planeOfRotatedVector.End();

                if (tempRotatePoint != null && rotatePoint != null)
                {
                    // The result is the vector from rotatePoint to the rotated point as they are
                    // after End.
                    countedVector = new Vector(tempRotatePoint - rotatePoint);
                }
            }
        }
    }
}
