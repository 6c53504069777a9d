/*
 * Geometry helpers that turn outline points and edges of a drawing view into chains of dimension
 * points. Edges come from a closed point list, are filtered by the side the dimensions go on, and
 * are wrapped in LineInfo objects with a skew flag and an up direction. Skew edges are grouped by
 * parallelism and dimensioned in a local plane whose X axis runs along the group, while straight
 * point chains are cut where skew lines already cover them. The methods share static settings on
 * Utils (extents, minimum gap, skew section length, start side, closing flags) and the model's
 * current transformation plane. The skew-section and assignment methods switch that plane to a
 * per-line local plane and set it back to the plane that was current on entry. Many methods change
 * the lists and LineInfo objects they are given in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;

namespace DimensioningTool
{
    public static class LineUtils
    {
        /// <summary>
        /// Returns false for a null line. Otherwise a line counts as skewed only when its direction
        /// is more than the tolerance, given in degrees, away from both the global X axis and the
        /// global Y axis.
        /// </summary>
        public static bool IsSkewedLine(LineSegment line, double tolerance)
        {
            bool isSkewed = false;
            if (line != null)
            {
                // Only the direction matters here, so the vector's length does not affect the two
                // angles.
                Vector directionLineVector = new Vector(line.Point2 - line.Point1);
                Vector xVector = new Vector(1, 0, 0);
                Vector yVector = new Vector(0, 1, 0);
                double gammaX = xVector.GetAngleBetween(directionLineVector);
                double gammaY = yVector.GetAngleBetween(directionLineVector);
                // An angle near π is folded to its distance from π, so a line's direction does
                // not matter.
                gammaX = Math.Min(gammaX, Math.PI - gammaX);
                gammaY = Math.Min(gammaY, Math.PI - gammaY);
                // The tolerance is turned from degrees to radians. Example with tolerance 1 (about
                // 0.01745 rad): a 45° line has both angles near 0.785, so it is skewed; a line
                // from (0,0) to (-100,0.5) has gammaX near 0.005 after folding, so it is not
                // skewed.
                if (gammaX > tolerance * ((2 * Math.PI) / 360)
                    && gammaY > tolerance * ((2 * Math.PI) / 360))
                {
                    isSkewed = true;
                }
            }
            return isSkewed;
        }

        /// <summary>
        /// Compares the X and Y spans rounded to 3 decimals. Equal spans, as on an exact 45° line
        /// or a zero-length line, count as horizontal.
        /// </summary>
        public static bool IsLineHorizontal(LineSegment line)
        {
            double abs_x = Math.Round(Math.Abs(line.Point2.X - line.Point1.X), 3);
            double abs_y = Math.Round(Math.Abs(line.Point2.Y - line.Point1.Y), 3);
            return abs_x >= abs_y;
        }

        /// <summary>
        /// Cuts a straight dimension chain wherever a skew line covers it, so that stretch is not
        /// dimensioned twice. The skew lines are sorted longest first, in place in the caller's
        /// list, and each one is applied to every piece left by the earlier ones. The result always
        /// holds pieces of straightLine and never the skew lines.
        /// </summary>
        public static List<LineInfo> CheckSkewLinesCollisionsWithStraightLine(LineInfo straightLine, List<LineInfo> skewLines, Constants.DimensionLinePlacing placing)
        {
            List<LineInfo> straightLines = new List<LineInfo>();
            straightLines.Add(straightLine);
            SortLinesByLengthAccordingToPlacing(skewLines, placing);
            for (int i = 0; i < skewLines.Count; i++)
            {
                double lineMin, lineMax;
                // The skew line's extent is read along X for Above/Below and along Y for
                // Left/Right, from its Points when set and from its Line otherwise.
                GetLineMinMaxInDirectionAccordingToPlacing(skewLines[i], placing, out lineMin, out lineMax);

                // Collects the pieces from this pass. straightLines is emptied by the loop below
                // and refilled afterwards, so each skew line sees the output of the one before it.
                List<LineInfo> currentStraightLines = new List<LineInfo>();
                while (straightLines.Count > 0)
                {
                    // The points nearest in value to the skew line's ends are looked up with a
                    // 0.01 tolerance. A negative index is treated as no match.
                    int index_lineMin = Utils.FindIndexOfPointWithValueAccordingToPlacing(straightLines[0].Points, lineMin, placing, 0.01);
                    int index_lineMax = Utils.FindIndexOfPointWithValueAccordingToPlacing(straightLines[0].Points, lineMax, placing, 0.01);
                    // A piece is cut only when both ends match and lie in order. Example: points
                    // at X 0, 100, 200, 300, 400 and a skew line spanning 100..300 give indexes 1
                    // and 3, leaving [0,100] and [300,400], and the point at 200 is dropped.
                    if (index_lineMin >= 0 && index_lineMin < index_lineMax)
                    {
                        List<Point> resultingPoints;
                        LineInfo newLineInfo;
                        // The part before the cut is kept only if it has at least 2 points. The
                        // matched point at index_lineMin stays in it as its end.
                        if (index_lineMin + 1 >= 2)
                        {
                            resultingPoints = straightLines[0].Points.GetRange(0, index_lineMin + 1);
                            // The new pieces carry the original up direction but no Line segment,
                            // only Points.
                            newLineInfo = new LineInfo(straightLines[0].UpDirection, null, resultingPoints);
                            currentStraightLines.Add(newLineInfo);
                        }
                        // The part after the cut starts at the matched point at index_lineMax and
                        // is kept only with at least 2 points.
                        if (straightLines[0].Points.Count - index_lineMax >= 2)
                        {
                            resultingPoints = straightLines[0].Points.GetRange(index_lineMax, straightLines[0].Points.Count - index_lineMax);
                            newLineInfo = new LineInfo(straightLines[0].UpDirection, null, resultingPoints);
                            currentStraightLines.Add(newLineInfo);
                        }

                        straightLines.RemoveAt(0);
                    }
                    else
                    {
                        // A piece with no valid cut is carried over unchanged, so the relative
                        // order of pieces is kept.
                        currentStraightLines.Add(straightLines[0]);
                        straightLines.RemoveAt(0);
                    }
                }

                straightLines.AddRange(currentStraightLines);

                currentStraightLines.Clear();
            }

            return straightLines;
        }

        /// <summary>
        /// Linear search for a line already created; the comparison rule, including the
        /// up-direction check, is left to LineInfo.AreLinesIdentical.
        /// </summary>
        public static bool DimensionLineAlreadyExists(List<LineInfo> allCreatedLines, LineInfo testedLine, bool checkUpDirection)
        {
            bool exists = false;
            foreach (LineInfo createdLine in allCreatedLines)
            {
                if (LineInfo.AreLinesIdentical(testedLine, createdLine, checkUpDirection))
                {
                    exists = true;
                    break;
                }
            }

            return exists;
        }

        /// <summary>
        /// Removes all "not needed" dimension lines according to the tolerance of the minimum distance
        /// </summary>
        public static void RemoveSmallDimensionLines(List<Point> points, Constants.DimensionLinePlacing placing)
        {
            // The loop removes one point per pass and stops once CheckMinimumDistance returns 0,
            // meaning no neighbouring pair is closer than Utils.dimLimit along the axis.
            int smallValueIndex = 1;
            do
            {
                smallValueIndex = CheckMinimumDistance(points, placing);
                if (smallValueIndex > 0)
                {
                    // When the too-close pair is the last one, the point before the end is removed
                    // so the chain keeps its end point. Otherwise the later point of the pair
                    // goes. Example: X values 0, 3, 100 with a 3 gap below the limit remove 3,
                    // giving 0, 100.
                    if (smallValueIndex == points.Count - 1)
                    {
                        points.RemoveAt(smallValueIndex - 1);
                    }
                    else
                    {
                        points.RemoveAt(smallValueIndex);
                    }
                }
            }
            while (smallValueIndex != 0);
        }

        /// <summary>
        /// Returns the index of the second point of the first neighbouring pair whose gap along the
        /// placing axis (X for Above/Below, Y for Left/Right) is below Utils.dimLimit. It returns 0
        /// when there is none, so a found pair always yields a value of at least 1. Any other
        /// placing always returns 0.
        /// </summary>
        public static int CheckMinimumDistance(List<Point> points, Constants.DimensionLinePlacing placing)
        {
            for (int i = 0; i < points.Count - 1; i++)
            {
                Point pt1 = points[i];
                Point pt2 = points[i + 1];
                if (placing == Constants.DimensionLinePlacing.Above || placing == Constants.DimensionLinePlacing.Below)
                {
                    if (Math.Abs(pt1.X - pt2.X) < Utils.dimLimit) return i + 1;
                }
                else if (placing == Constants.DimensionLinePlacing.Left || placing == Constants.DimensionLinePlacing.Right)
                {
                    if (Math.Abs(pt1.Y - pt2.Y) < Utils.dimLimit) return i + 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Transforms all lines from coordinates of one transformation plane to coordinates of another transformation plane
        /// </summary>
        public static void TransformLines(List<LineInfo> lines, TransformationPlane fromTransformationPlane, TransformationPlane toTransformationPlane)
        {
            // Each line is changed in place, so every caller that holds these LineInfo objects
            // sees the new coordinates.
            for (int i = 0; i < lines.Count; i++)
            {
                TransformLine(lines[i], fromTransformationPlane, toTransformationPlane);
            }
        }

        /// <summary>
        /// Transforms the given line from coordinates of one transformation plane to coordinates of another transformation plane
        /// </summary>
        public static void TransformLine(LineInfo lineInfo, TransformationPlane fromTransformationPlane, TransformationPlane toTransformationPlane)
        {
            // Both the Line segment and the Points list are moved when present, because a LineInfo
            // may carry either or both.
            if (lineInfo.Line != null)
            {
                lineInfo.Line.Point1 = Utils.TransformPoint(lineInfo.Line.Point1, fromTransformationPlane, toTransformationPlane);
                lineInfo.Line.Point2 = Utils.TransformPoint(lineInfo.Line.Point2, fromTransformationPlane, toTransformationPlane);
            }
            if (lineInfo.Points != null)
            {
                for (int i = 0; i < lineInfo.Points.Count; i++)
                {
                    // Each list entry is replaced with the transformed point returned by
                    // Utils.TransformPoint.
                    lineInfo.Points[i] = Utils.TransformPoint(lineInfo.Points[i], fromTransformationPlane, toTransformationPlane);
                }
            }
        }

        /// <summary>
        /// Checks whether the given lines are part of main skew section. Any line cannot overlap the dimension lines in same group
        /// </summary>
        public static bool AreLinesPartOfMainSkewSection(List<LineInfo> lines)
        {
            // Only X extents are compared, so the lines are expected to be in the group's local
            // plane, where X runs along the skew direction. An empty list gives true.
            List<LineInfo> checkedLines = new List<LineInfo>();
            bool result = true;
            for (int i = 0; i < lines.Count; i++)
            {
                LineInfo line = lines[i];
                double line_min = Math.Min(line.Line.Point1.X, line.Line.Point2.X);
                double line_max = Math.Max(line.Line.Point1.X, line.Line.Point2.X);
                bool addLine = false;
                for (int j = 0; j < checkedLines.Count; j++)
                {
                    LineInfo line2 = checkedLines[j];
                    double line2_min = Math.Min(line2.Line.Point1.X, line2.Line.Point2.X);
                    double line2_max = Math.Max(line2.Line.Point1.X, line2.Line.Point2.X);
                    // res1 tests whether the earlier line lies within this one, and res2 tests the
                    // reverse. Either containment counts as an overlap and makes the group fail as
                    // a main skew section.
                    bool res1 = Utils.IsValueInside(line2_min, line_min, line_max) && Utils.IsValueInside(line2_max, line_min, line_max);
                    bool res2 = Utils.IsValueInside(line_min, line2_min, line2_max) && Utils.IsValueInside(line_max, line2_min, line2_max);
                    if (res1 || res2)
                    {
                        addLine = true;
                        break;
                    }
                }
                if (addLine)
                {
                    result = false;
                    break;
                }
                else
                {
                    checkedLines.Add(line);
                }
            }

            return result;
        }

        /// <summary>
        /// A line joins a group only if its X range and a member's X range each lie inside the
        /// other, so the extents must match as far as Utils.IsValueInside allows. Partial overlaps
        /// do not count.
        /// </summary>
        public static bool BelongsLineIntoGroup(List<LineInfo> lines, LineInfo line)
        {
            bool result = false;
            double line_min = Math.Min(line.Line.Point1.X, line.Line.Point2.X);
            double line_max = Math.Max(line.Line.Point1.X, line.Line.Point2.X);
            for (int i = 0; i < lines.Count; i++)
            {
                LineInfo line2 = lines[i];
                double line2_min = Math.Min(line2.Line.Point1.X, line2.Line.Point2.X);
                double line2_max = Math.Max(line2.Line.Point1.X, line2.Line.Point2.X);
                bool res1 = Utils.IsValueInside(line2_min, line_min, line_max) && Utils.IsValueInside(line2_max, line_min, line_max);
                bool res2 = Utils.IsValueInside(line_min, line2_min, line2_max) && Utils.IsValueInside(line_max, line2_min, line2_max);
                if (res1 && res2)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Projects the centre of Utils.extent onto the infinite line through the segment. The
        /// vector runs from that centre out to the line, so it points away from the object and its
        /// length equals the centre's distance to the line. A centre lying on the line gives a zero
        /// vector.
        /// </summary>
        public static Vector CalculateSkewLineUpDirectionVector(LineSegment skewLine)
        {
            Line line = new Line(skewLine.Point1, skewLine.Point2);
            Point centerPoint = Utils.extent.GetCenterPoint();
            Point projectedPoint = Projection.PointToLine(centerPoint, line);
            Vector skewLineUpDirectionVector = new Vector(projectedPoint - centerPoint);
            return skewLineUpDirectionVector;
        }

        /// <summary>
        /// Finds up direction for dimension line group
        /// </summary>
        /// <param name="isSkewed">Whether line group is skewed or not</param>
        /// <param name="placing">Up direction according to placing enum</param>
        /// <param name="line">A skewed line belonging to a dimension line group</param>
        public static Vector GetDimensionLineUpDirection(bool isSkewed, Constants.DimensionLinePlacing placing, LineSegment line = null)
        {
            // +Y is the fallback for any placing not handled below and for a skewed group with no
            // line to measure.
            Vector upDirection = new Vector(0, 1, 0);
            if (!isSkewed)
            {
                if (placing == Constants.DimensionLinePlacing.Above)
                {
                    upDirection = new Vector(0, 1, 0); //y dir
                }
                else if (placing == Constants.DimensionLinePlacing.Below)
                {
                    upDirection = new Vector(0, -1, 0); //-y dir
                }
                else if (placing == Constants.DimensionLinePlacing.Left)
                {
                    upDirection = new Vector(-1, 0, 0); //-x dir
                }
                else if (placing == Constants.DimensionLinePlacing.Right)
                {
                    upDirection = new Vector(1, 0, 0); //x dir
                }
            }
            else
            {
                // For skewed lines the placing is ignored and the direction comes from the
                // outline's centre.
                if (line != null)
                {
                    upDirection = CalculateSkewLineUpDirectionVector(line);
                }
            }
            return upDirection;
        }

        /// <summary>
        /// Maps the exact upper-case strings to the enum overload. Any other string, including
        /// different casing, returns +Y without looking at isSkewed or line.
        /// </summary>
        public static Vector GetDimensionLineUpDirection(bool isSkewed, string placing, LineSegment line = null)
        {
            Vector upDirection = new Vector(0, 1, 0);
            if (placing == "ABOVE")
            {
                upDirection = GetDimensionLineUpDirection(isSkewed, Constants.DimensionLinePlacing.Above, line);
            }
            else if (placing == "BELOW")
            {
                upDirection = GetDimensionLineUpDirection(isSkewed, Constants.DimensionLinePlacing.Below, line);
            }
            else if (placing == "LEFT")
            {
                upDirection = GetDimensionLineUpDirection(isSkewed, Constants.DimensionLinePlacing.Left, line);
            }
            else if (placing == "RIGHT")
            {
                upDirection = GetDimensionLineUpDirection(isSkewed, Constants.DimensionLinePlacing.Right, line);
            }
            return upDirection;
        }

        /// <summary>
        /// Reads the extent along X for Above/Below and along Y for Left/Right. Points takes
        /// precedence over Line. With neither set, with an empty Points list or with another
        /// placing, min stays double.MaxValue and max stays double.MinValue, so min is greater than
        /// max.
        /// </summary>
        public static void GetLineMinMaxInDirectionAccordingToPlacing(LineInfo line, Constants.DimensionLinePlacing placing, out double min, out double max)
        {
            min = double.MaxValue;
            max = double.MinValue;
            if (placing == Constants.DimensionLinePlacing.Above || placing == Constants.DimensionLinePlacing.Below)
            {
                if (line.Points != null)
                {
                    foreach (Point pt in line.Points)
                    {
                        min = Math.Min(pt.X, min);
                        max = Math.Max(pt.X, max);
                    }
                }
                else if (line.Line != null)
                {
                    min = Math.Min(line.Line.Point1.X, line.Line.Point2.X);
                    max = Math.Max(line.Line.Point1.X, line.Line.Point2.X);
                }
            }
            else if (placing == Constants.DimensionLinePlacing.Left || placing == Constants.DimensionLinePlacing.Right)
            {
                if (line.Points != null)
                {
                    foreach (Point pt in line.Points)
                    {
                        min = Math.Min(pt.Y, min);
                        max = Math.Max(pt.Y, max);
                    }
                }
                else if (line.Line != null)
                {
                    min = Math.Min(line.Line.Point1.Y, line.Line.Point2.Y);
                    max = Math.Max(line.Line.Point1.Y, line.Line.Point2.Y);
                }
            }
        }

        /// <summary>
        /// Builds the edges of a closed polygon, including the closing edge from the last point
        /// back to the first. Two points give two opposite segments, and fewer than two give an
        /// empty list.
        /// </summary>
        public static List<LineSegment> GetEdgeLines(List<Point> points)
        {
            List<LineSegment> lines = new List<LineSegment>();
            if (points.Count > 1)
            {
                for (int i = 0; i < points.Count - 1; i++)
                {
                    Point pt1 = new Point(points[i]);
                    Point pt2 = new Point(points[i + 1]);
                    LineSegment line = new LineSegment(pt1, pt2);
                    lines.Add(line);
                }
                // The closing edge is added after the loop so the edges follow the point order,
                // with the wrap-around edge last.
                lines.Add(new LineSegment(points[points.Count - 1], points[0]));
            }

            return lines;
        }

        public static bool IsLineValidAccordingToPlacing(LineSegment line, Constants.DimensionLinePlacing placing)
        {
            // A line is kept when one endpoint and a point 60% of the way towards the other
            // endpoint both pass the placing check. Because 60% is past the midpoint, an edge
            // mostly hidden on the wrong side is rejected.
            Point point1 = line.Point1;
            Point point2 = line.Point2;
            double distance = Distance.PointToPoint(point1, point2);
            Vector normTo2 = new Vector(point2 - point1);
            // Example: for (0,0)-(100,0), norm2 ends up at (60,0), measured from point1, and norm1
            // at (40,0), measured from point2.
            normTo2.Normalize(distance * 0.6);
            Vector normTo1 = new Vector(point1 - point2);
            normTo1.Normalize(distance * 0.6);
            Point norm2 = new Point(point1);
            norm2.Translate(normTo2.X, normTo2.Y, normTo2.Z);
            // The test points are rounded to 3 decimals so tiny float errors do not flip the
            // position check.
            norm2.X = Math.Round(norm2.X, 3);
            norm2.Y = Math.Round(norm2.Y, 3);
            norm2.Z = Math.Round(norm2.Z, 3);
            Point norm1 = new Point(point2);
            norm1.Translate(normTo1.X, normTo1.Y, normTo1.Z);
            norm1.X = Math.Round(norm1.X, 3);
            norm1.Y = Math.Round(norm1.Y, 3);
            norm1.Z = Math.Round(norm1.Z, 3);

            // The first test uses point1 with its 60% point, and the second uses point2 with its
            // 60% point, so either end may anchor the line.
            if (Utils.CheckPointPositionAccordingToPlacing(norm2, placing) && Utils.CheckPointPositionAccordingToPlacing(point1, placing))
            {
                return true;
            }
            else if (Utils.CheckPointPositionAccordingToPlacing(norm1, placing) && Utils.CheckPointPositionAccordingToPlacing(point2, placing))
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Keeps the input order and returns the same LineSegment instances, not copies.
        /// </summary>
        public static List<LineSegment> GetValidLinesAccordingToPlacing(List<LineSegment> inputLines, Constants.DimensionLinePlacing placing)
        {
            List<LineSegment> result = new List<LineSegment>();
            for (int i = 0; i < inputLines.Count; i++)
            {
                if (IsLineValidAccordingToPlacing(inputLines[i], placing))
                {
                    result.Add(inputLines[i]);
                }
            }
            return result;
        }

        /// <summary>
        /// Keys the points by X for Above/Below and by Y for Left/Right, sorted ascending. Points
        /// sharing a key keep the outermost value towards the placing: the highest Y for Above, the
        /// lowest Y for Below, the lowest X for Left and the highest X for Right. Keys match only
        /// when exactly equal, as no rounding is done.
        /// </summary>
        public static SortedList<double, Point> GetValidDimensionPointsAccordingToPlacing(List<Point> inputPoints, Constants.DimensionLinePlacing placing)
        {
            SortedList<double, Point> result = new SortedList<double, Point>();
            foreach (Point pt in inputPoints)
            {
                if (Utils.CheckPointPositionAccordingToPlacing(pt, placing))
                {
                    if (placing == Constants.DimensionLinePlacing.Above)
                    {
                        // Example for Above: (10,5) then (10,8) leave one entry at key 10 with Y =
                        // 8.
                        if (result.ContainsKey(pt.X))
                        {
                            result[pt.X].Y = Math.Max(pt.Y, result[pt.X].Y);
                        }
                        else
                        {
                            // A copy is stored, so the later Y/X updates change the copy and not
                            // the caller's point.
                            result.Add(pt.X, new Point(pt));
                        }
                    }
                    else if (placing == Constants.DimensionLinePlacing.Below)
                    {
                        if (result.ContainsKey(pt.X))
                        {
                            result[pt.X].Y = Math.Min(pt.Y, result[pt.X].Y);
                        }
                        else
                        {
                            result.Add(pt.X, new Point(pt));
                        }
                    }
                    else if (placing == Constants.DimensionLinePlacing.Left)
                    {
                        if (result.ContainsKey(pt.Y))
                        {
                            result[pt.Y].X = Math.Min(pt.X, result[pt.Y].X);
                        }
                        else
                        {
                            result.Add(pt.Y, new Point(pt));
                        }
                    }
                    else if (placing == Constants.DimensionLinePlacing.Right)
                    {
                        if (result.ContainsKey(pt.Y))
                        {
                            result[pt.Y].X = Math.Max(pt.X, result[pt.Y].X);
                        }
                        else
                        {
                            result.Add(pt.Y, new Point(pt));
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Collects both endpoints of every Line and orders them by X. Keys are rounded to 2
        /// decimals, so endpoints closer than that merge into one point holding the higher Y. The
        /// stored point keeps the unrounded X of the first endpoint seen for that key. Only Line is
        /// read, so each LineInfo must have it set.
        /// </summary>
        public static List<Point> GetDimensionLinePointsInDirectionX(List<LineInfo> lines)
        {
            SortedList<double, Point> resultLines = new SortedList<double, Point>();
            for (int i = 0; i < lines.Count; i++)
            {
                double pt1 = Math.Round(lines[i].Line.Point1.X, 2);
                double pt2 = Math.Round(lines[i].Line.Point2.X, 2);
                if (resultLines.ContainsKey(pt1))
                {
                    // Example: lines (0,0)-(100,5) and (100,20)-(200,20) give points at X 0, 100
                    // and 200, with Y 20 kept at X 100.
                    resultLines[pt1].Y = Math.Max(resultLines[pt1].Y, lines[i].Line.Point1.Y);
                }
                else
                {
                    resultLines.Add(pt1, new Point(lines[i].Line.Point1));
                }

                if (resultLines.ContainsKey(pt2))
                {
                    resultLines[pt2].Y = Math.Max(resultLines[pt2].Y, lines[i].Line.Point2.Y);
                }
                else
                {
                    resultLines.Add(pt2, new Point(lines[i].Line.Point2));
                }
            }
            List<Point> list = new List<Point>();
            list.AddRange(resultLines.Values);
            return list;
        }

        /// <summary>
        /// Collects the endpoints by Y, rounded to 2 decimals, like the X variant. It then moves
        /// each point towards the X of the lowest point, so the chain follows the side nearest that
        /// first point. An empty list throws when Keys[0] is read.
        /// </summary>
        public static List<Point> GetDimensionLinePointsInDirectionY(List<LineInfo> lines)
        {
            SortedList<double, Point> resultLines = new SortedList<double, Point>();
            for (int i = 0; i < lines.Count; i++)
            {
                double pt1 = Math.Round(lines[i].Line.Point1.Y, 2);
                double pt2 = Math.Round(lines[i].Line.Point2.Y, 2);
                if (resultLines.ContainsKey(pt1))
                {
                    resultLines[pt1].X = Math.Max(resultLines[pt1].X, lines[i].Line.Point1.X);
                }
                else
                {
                    resultLines.Add(pt1, new Point(lines[i].Line.Point1));
                }

                if (resultLines.ContainsKey(pt2))
                {
                    resultLines[pt2].X = Math.Max(resultLines[pt2].X, lines[i].Line.Point2.X);
                }
                else
                {
                    resultLines.Add(pt2, new Point(lines[i].Line.Point2));
                }
            }

            // firstKey is the lowest Y. Its point's X, after the first pass, is the reference that
            // the other points are pulled towards.
            double firstKey = resultLines.Keys[0];
            double firstX = resultLines[firstKey].X;
            for (int i = 0; i < lines.Count; i++)
            {
                double pt1 = Math.Round(lines[i].Line.Point1.Y, 2);
                double pt2 = Math.Round(lines[i].Line.Point2.Y, 2);

                if (pt1 != firstKey && resultLines.ContainsKey(pt1))
                {
                    double tempDist1 = resultLines[pt1].X - firstX;
                    double tempDist2 = lines[i].Line.Point1.X - firstX;
                    // An endpoint replaces the stored X only if it lies no more than 0.1 to the
                    // left of firstX and closer to firstX than the current value. Example: firstX
                    // 0 and endpoints at X 80 and 30 on one key: the first pass keeps 80, then 30
                    // replaces it, while an endpoint at -5 would be ignored.
                    if (tempDist2 > -0.1 && tempDist2 < tempDist1)
                    {
                        resultLines[pt1].X = lines[i].Line.Point1.X;
                    }
                }

                // The same rule applies to the second endpoint. The lowest key itself is left as
                // set in the first pass.
                if (pt2 != firstKey && resultLines.ContainsKey(pt2))
                {
                    double tempDist1 = resultLines[pt2].X - firstX;
                    double tempDist2 = lines[i].Line.Point2.X - firstX;
                    if (tempDist2 > -0.1 && tempDist2 < tempDist1)
                    {
                        resultLines[pt2].X = lines[i].Line.Point2.X;
                    }
                }
            }

            List<Point> list = new List<Point>();
            list.AddRange(resultLines.Values);
            return list;
        }

        /// <summary>
        /// Sorts the dimension lines according to their length in given placing
        /// </summary>
        public static void SortLinesByLengthAccordingToPlacing(List<LineInfo> lines, Constants.DimensionLinePlacing placing)
        {
            // Sorts longest first, using the span between the first and last point (X for
            // Above/Below, Y for Left/Right). Every line needs a non-empty Points list. Any other
            // placing makes all lengths 0, and List.Sort does not keep the order of equal items.
            lines.Sort(delegate(LineInfo line1, LineInfo line2)
            {
                double length1 = 0;
                double length2 = 0;
                if (placing == Constants.DimensionLinePlacing.Above || placing == Constants.DimensionLinePlacing.Below)
                {
                    length1 = Math.Abs(line1.Points[line1.Points.Count - 1].X - line1.Points[0].X);
                    length2 = Math.Abs(line2.Points[line2.Points.Count - 1].X - line2.Points[0].X);
                }
                else if (placing == Constants.DimensionLinePlacing.Left || placing == Constants.DimensionLinePlacing.Right)
                {
                    length1 = Math.Abs(line1.Points[line1.Points.Count - 1].Y - line1.Points[0].Y);
                    length2 = Math.Abs(line2.Points[line2.Points.Count - 1].Y - line2.Points[0].Y);
                }

                return length1.CompareTo(length2) * -1;
            });
        }

        /// <summary>
        /// Returns how far the first input point lies inside Utils.dimensionExtent on the placing
        /// side, divided by the view scale. Only inputPoints[0] is used, so an empty list throws.
        /// Example for Above: MaxPoint.Y 1000, point Y 800 and scale 20 give 10. Any other placing
        /// returns 0.
        /// </summary>
        public static double GetDimensionLineBasePosition(List<Point> inputPoints, Constants.DimensionLinePlacing placing, Tekla.Structures.Drawing.View view)
        {
            double basicDistance = 0;
            if (placing == Constants.DimensionLinePlacing.Above)
            {
                basicDistance = (Utils.dimensionExtent.MaxPoint.Y - inputPoints[0].Y) / view.Attributes.Scale;
            }
            else if (placing == Constants.DimensionLinePlacing.Below)
            {
                basicDistance = (inputPoints[0].Y - Utils.dimensionExtent.MinPoint.Y) / view.Attributes.Scale;
            }
            else if (placing == Constants.DimensionLinePlacing.Left)
            {
                basicDistance = (inputPoints[0].X - Utils.dimensionExtent.MinPoint.X) / view.Attributes.Scale;
            }
            else if (placing == Constants.DimensionLinePlacing.Right)
            {
                basicDistance = (Utils.dimensionExtent.MaxPoint.X - inputPoints[0].X) / view.Attributes.Scale;
            }
            return basicDistance;
        }

        public static List<LineInfo> CreateLineInfoObjects(List<LineSegment> lineSegments, Constants.DimensionLinePlacing placing)
        {
            List<LineInfo> lines = new List<LineInfo>(lineSegments.Count);
            foreach (LineSegment line in lineSegments)
            {
                // The tolerance handed to IsSkewedLine is the product of the two constants.
                // IsSkewedLine treats it as degrees.
                bool isSkewed = IsSkewedLine(line, Constants.SkewLineAngleTolerance * Constants.RAD_TO_DEG);
                Vector upDirection = GetDimensionLineUpDirection(isSkewed, placing, line);
                // New points are built for the stored segment, so later in-place transforms of the
                // LineInfo do not move the caller's segment endpoints.
                LineSegment tempLine = new LineSegment(new Point(line.Point1), new Point(line.Point2));
                // The LineInfo is created with no Points list; its Line holds the geometry until
                // points are derived from it.
                LineInfo lineInfo = new LineInfo(upDirection, tempLine, null) { IsSkewed = isSkewed };
                lines.Add(lineInfo);
            }
            return lines;
        }

        /// <summary>
        /// Filters by IsSkewed. With createNewInstances the LineInfo copy constructor is used, so
        /// the caller's objects are not put in the result; otherwise the same instances are
        /// returned.
        /// </summary>
        public static List<LineInfo> GetSkewLines(List<LineInfo> lines, bool createNewInstances)
        {
            List<LineInfo> skewLines = new List<LineInfo>();
            foreach (LineInfo line in lines)
            {
                if (line.IsSkewed)
                {
                    if (createNewInstances)
                    {
                        skewLines.Add(new LineInfo(line));
                    }
                    else
                    {
                        skewLines.Add(line);
                    }
                }
            }
            return skewLines;
        }

        /// <summary>
        /// Each skew line is compared only with the first member of each existing group, using
        /// Tekla's Parallel.LineSegmentToLineSegment with a 0.26 tolerance. The line joins the
        /// first group that matches. Groups keep input order.
        /// </summary>
        public static List<List<LineInfo>> GroupSkewSectionLinesByParallelism(List<LineInfo> skewLines)
        {
            List<List<LineInfo>> groupedLines = new List<List<LineInfo>>();
            for (int j = 0; j < skewLines.Count; j++)
            {
                bool createNewGroup = false;
                foreach (List<LineInfo> group in groupedLines)
                {
                    List<LineInfo> tempGroup = group;
                    if (tempGroup.Count > 0)
                    {
                        if (Parallel.LineSegmentToLineSegment(skewLines[j].Line, tempGroup[0].Line, 0.26))
                        {
                            // createNewGroup becomes true when the line has joined an existing
                            // group; a new group is made only when it stays false.
                            createNewGroup = true;
                            tempGroup.Add(skewLines[j]);
                            break;
                        }
                    }
                }
                if (!createNewGroup)
                {
                    List<LineInfo> tempGroup = new List<LineInfo>();
                    tempGroup.Add(skewLines[j]);
                    groupedLines.Add(tempGroup);
                }
            }

            return groupedLines;
        }

        /// <summary>
        /// Groups lines by matching X extents through BelongsLineIntoGroup, so it gives sensible
        /// results only in a plane whose X axis runs along the lines. Each line goes to the first
        /// group with a matching member.
        /// </summary>
        public static List<List<LineInfo>> GroupParallelLines(List<LineInfo> lines)
        {
            List<List<LineInfo>> result = new List<List<LineInfo>>();
            for (int i = 0; i < lines.Count; i++)
            {
                LineInfo line = lines[i];
                bool addLine = false;
                for (int j = 0; j < result.Count; j++)
                {
                    if (BelongsLineIntoGroup(result[j], line))
                    {
                        addLine = true;
                        result[j].Add(line);
                        break;
                    }
                }
                if (!addLine)
                {
                    List<LineInfo> newGroup = new List<LineInfo>();
                    newGroup.Add(line);
                    result.Add(newGroup);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns a list of lines that are part of whole skewed section. If a section has fewer than 2 lines then skewSectionLines is returned
        /// </summary>
        public static List<LineInfo> GetAllSkewSectionLines(List<LineInfo> skewSectionLines, List<LineInfo> allLines)
        {
            // With fewer than 2 lines the same list instance is returned, not a copy. Otherwise
            // the lines must already be in the section's local plane, since X order and endpoint
            // equality are read there.
            if (skewSectionLines.Count < 2)
            {
                return skewSectionLines;
            }
            // The copy leaves the caller's allLines untouched while the section's own lines are
            // taken out of the candidates.
            List<LineInfo> allLinesCopy = new List<LineInfo>(allLines.Count);
            allLinesCopy.AddRange(allLines);
            RemoveLinesFromList(allLinesCopy, skewSectionLines);
            List<LineInfo> resultLines = new List<LineInfo>(skewSectionLines.Count);
            resultLines.AddRange(skewSectionLines);
            // line_min ends as the line with the smallest Point1.X and line_max as the line with
            // the largest Point2.X. Both scans start from the list's first and last entries.
            LineInfo line_min = resultLines[0];
            LineInfo line_max = resultLines[resultLines.Count - 1];
            foreach (LineInfo line in resultLines)
            {
                if (line.Line.Point1.X < line_min.Line.Point1.X)
                {
                    line_min = line;
                }
                if (line.Line.Point2.X > line_max.Line.Point2.X)
                {
                    line_max = line;
                }
            }
            // The two end lines are taken out so the matching below runs against the interior
            // lines, and they are put back at both ends afterwards.
            RemoveLinesFromList(resultLines, new List<LineInfo>() { line_min, line_max });

            bool res;
            // A candidate joins when one of its endpoints equals an endpoint of any line now in
            // resultLines. Lines added earlier in this loop count, so a chain of connected lines
            // can be picked up in one pass.
            foreach (LineInfo line in allLinesCopy)
            {
                res = false;
                foreach (LineInfo res_line in resultLines)
                {
                    if (line.Line.Point1 == res_line.Line.Point1 || line.Line.Point2 == res_line.Line.Point1)
                    {
                        res = true;
                        break;
                    }
                    else if (line.Line.Point1 == res_line.Line.Point2 || line.Line.Point2 == res_line.Line.Point2)
                    {
                        res = true;
                        break;
                    }
                }
                // At the ends only the inner endpoint counts: Point2 of line_min and Point1 of
                // line_max, so lines leaving from the outer ends are not added.
                if (line_min.Line.Point2 == line.Line.Point1 || line_min.Line.Point2 == line.Line.Point2)
                {
                    res = true;
                }
                else if (line_max.Line.Point1 == line.Line.Point1 || line_max.Line.Point1 == line.Line.Point2)
                {
                    res = true;
                }
                if (res)
                {
                    resultLines.Add(line);
                }
            }

            // The result runs from the leftmost end line, through the interior and joined lines,
            // to the rightmost end line.
            resultLines.Insert(0, line_min);
            resultLines.Add(line_max);
            
            return resultLines;
        }

        /// <summary>
        /// Returns the first index that LineInfo.AreLinesIdentical matches, or -1.
        /// </summary>
        public static int FindLineIndex(List<LineInfo> allLines, LineInfo lineToFind)
        {
            int foundIndex = -1;
            for (int i = 0; i < allLines.Count; i++)
            {
                if (LineInfo.AreLinesIdentical(lineToFind, allLines[i]))
                {
                    foundIndex = i;
                    break;
                }
            }
            return foundIndex;
        }

        /// <summary>
        /// Removes at most one matching entry for each item in linesToRemove, the first one found.
        /// </summary>
        public static void RemoveLinesFromList(List<LineInfo> sourceLines, List<LineInfo> linesToRemove)
        {
            int index;
            foreach (LineInfo line in linesToRemove)
            {
                for (index = 0; index < sourceLines.Count; index++)
                {
                    if (LineInfo.AreLinesIdentical(line, sourceLines[index]))
                    {
                        sourceLines.RemoveAt(index);
                        break;
                    }
                }
            }
        }

        /// <returns>Section groups which are not main skew sections</returns>
        public static List<List<LineInfo>> CreateDimensionLinesForMainSkewSections(List<List<LineInfo>> groupedSkewSections, List<LineInfo> allLines, Constants.DimensionLinePlacing placing, List<LineInfo> skewSections, List<LineInfo> cutSections)
        {
            // The plane current on entry is the base that every group is moved back to, and that
            // all output lines are given in.
            TransformationPlane baseTransformationPlane = Utils.Model.GetWorkPlaneHandler().GetCurrentTransformationPlane();
            List<List<LineInfo>> otherGroupedSkewSections = new List<List<LineInfo>>();

            for (int i = 0; i < groupedSkewSections.Count; i++)
            {
                List<LineInfo> lineGroup = groupedSkewSections[i];
                bool isLineHorizontal = IsLineHorizontal(lineGroup[0].Line);
                // The local plane has its origin at the group's first line start and its X axis
                // along that line, so the group's extents can be read as plain X and Y values.
                TransformationPlane newTransformationPlane = CreateTransformationPlaneAccordingToLine(lineGroup[0].Line);
                Utils.Model.GetWorkPlaneHandler().SetCurrentTransformationPlane(newTransformationPlane);
                // The group lines are changed in place and moved back to base at the end of the
                // loop body, on both branches.
                TransformLines(lineGroup, baseTransformationPlane, newTransformationPlane);

                if (AreLinesPartOfMainSkewSection(lineGroup)) //create main skew section dimensions
                {
                    // allLines is moved into the local plane only for a main section, because
                    // GetAllSkewSectionLines compares endpoints between the two lists. It is moved
                    // back after the dimensions are built.
                    TransformLines(allLines, baseTransformationPlane, newTransformationPlane);
                    List<LineInfo> allDimensionLinesInSkewSection = GetAllSkewSectionLines(lineGroup, allLines);
                    // Lines absorbed into this section leave allLines. The filtering loop after
                    // this one relies on that to drop them from the other groups.
                    RemoveLinesFromList(allLines, allDimensionLinesInSkewSection);

                    // The Y list gives the chain across the skew direction and the X list gives
                    // the chain along it. Both are read from the same set of section lines.
                    List<Point> startEndPointSorted_Y = GetDimensionLinePointsInDirectionY(allDimensionLinesInSkewSection);
                    List<Point> startEndPointSorted_X = GetDimensionLinePointsInDirectionX(allDimensionLinesInSkewSection);
                    if (startEndPointSorted_X.Count >= 2)
                    {
                        double skewSectionLength = Math.Abs(startEndPointSorted_X[0].X - startEndPointSorted_X[startEndPointSorted_X.Count - 1].X);
                        // Sections shorter than Utils.SkewSection are skipped. Both values are
                        // rounded to 3 decimals before comparing.
                        if (Math.Round(skewSectionLength, 3) >= Math.Round(Utils.SkewSection, 3))
                        {
                            // temp works on a copy of the X points, so the start-side and closing
                            // settings and the small-gap removal do not change the list later used
                            // for cutSections.
                            LineInfo temp = new LineInfo(lineGroup[0].UpDirection, null, Utils.CopyPointList(startEndPointSorted_X)) { IsHorizontal = isLineHorizontal };
                            ApplyStartPointAndCloseLinesSettings(temp, newTransformationPlane, baseTransformationPlane);
                            // Above is used because the chain runs along the local X axis, so gaps
                            // are measured in X.
                            RemoveSmallDimensionLines(temp.Points, Constants.DimensionLinePlacing.Above);
                            // The line goes back to base coordinates before it is stored, as every
                            // entry in skewSections is in base coordinates.
                            TransformLine(temp, newTransformationPlane, baseTransformationPlane);
                            if (temp.Points.Count >= 2)
                            {
                                skewSections.Add(temp);
                                // cutSections gets the full X chain, without the start, closing or
                                // gap changes, moved to base coordinates.
                                LineInfo temp2 = new LineInfo(lineGroup[0].UpDirection, null, startEndPointSorted_X);
                                TransformLine(temp2, newTransformationPlane, baseTransformationPlane);
                                cutSections.Add(temp2);
                                // The cross chain gets the opposite orientation flag, and its up
                                // direction is filled in below. Left makes the gap check run along
                                // local Y.
                                LineInfo temp3 = new LineInfo(null, null, startEndPointSorted_Y) { IsHorizontal = !isLineHorizontal };
                                RemoveSmallDimensionLines(temp3.Points, Constants.DimensionLinePlacing.Left);
                                if (temp3.Points.Count >= 2)
                                {
                                    Point pt1 = new Point(startEndPointSorted_Y[0]);
                                    Point pt2 = new Point(startEndPointSorted_Y[startEndPointSorted_Y.Count - 1]);
                                    // Setting both points to the same X gives a vector along the
                                    // local Y axis, which is then moved into base coordinates.
                                    pt2.X = pt1.X;
                                    pt1 = Utils.TransformPoint(pt1, newTransformationPlane, baseTransformationPlane);
                                    pt2 = Utils.TransformPoint(pt2, newTransformationPlane, baseTransformationPlane);
                                    // The vector from the transformed points is turned 90° in the
                                    // XY plane by (x,y) to (-y,x). Example: (0,1) becomes (-1,0).
                                    temp3.UpDirection = new Vector(pt2 - pt1);
                                    double tempDoubleValue = temp3.UpDirection.X;
                                    temp3.UpDirection.X = -temp3.UpDirection.Y;
                                    temp3.UpDirection.Y = tempDoubleValue;
                                    TransformLine(temp3, newTransformationPlane, baseTransformationPlane);
                                    skewSections.Add(temp3);
                                }
                            }
                        }
                    }

                    TransformLines(allLines, newTransformationPlane, baseTransformationPlane);
                }
                else
                {
                    otherGroupedSkewSections.Add(lineGroup);
                }
                TransformLines(lineGroup, newTransformationPlane, baseTransformationPlane);
                Utils.Model.GetWorkPlaneHandler().SetCurrentTransformationPlane(baseTransformationPlane);
            }

            // Keeps, in each group not used as a main section, only the lines that are still in
            // allLines. Groups left empty are then removed.
            for (int i = 0; i < otherGroupedSkewSections.Count; i++)
            {
                List<LineInfo> lineInfos = new List<LineInfo>();
                for (int j = 0; j < otherGroupedSkewSections[i].Count; j++)
                {
                    int index = FindLineIndex(allLines, otherGroupedSkewSections[i][j]);
                    if (index >= 0)
                    {
                        lineInfos.Add(otherGroupedSkewSections[i][j]);
                    }
                }
                if (lineInfos.Count > 0)
                {
                    otherGroupedSkewSections[i] = lineInfos;
                }
                else
                {
                    otherGroupedSkewSections[i].Clear();
                }
            }
            otherGroupedSkewSections.RemoveAll(sectionLines => sectionLines.Count < 1);
            return otherGroupedSkewSections;
        }

        /// <summary>
        /// Builds one dimension chain per set of lines with matching X extents within each group,
        /// in the group's local plane. Results are added to skewSections in base coordinates. The
        /// start-side and closing settings are not applied here.
        /// </summary>
        public static void CreateDimensionLinesForSecendarySkewSections(List<List<LineInfo>> groupedSkewSections, List<LineInfo> skewSections)
        {
            TransformationPlane baseTransformationPlane = Utils.Model.GetWorkPlaneHandler().GetCurrentTransformationPlane();
            for (int i = 0; i < groupedSkewSections.Count; i++)
            {
                List<LineInfo> lineGroup = groupedSkewSections[i];
                bool isLineHorizontal = IsLineHorizontal(lineGroup[0].Line);
                TransformationPlane newTransformationPlane = CreateTransformationPlaneAccordingToLine(lineGroup[0].Line);
                Utils.Model.GetWorkPlaneHandler().SetCurrentTransformationPlane(newTransformationPlane);
                TransformLines(lineGroup, baseTransformationPlane, newTransformationPlane);
                // Within one parallel group, lines with the same extent along the skew direction
                // share a single chain.
                List<List<LineInfo>> parallelGroups = GroupParallelLines(lineGroup);
                for (int j = 0; j < parallelGroups.Count; j++)
                {
                    List<Point> startEndPointSorted_X = GetDimensionLinePointsInDirectionX(parallelGroups[j]);
                    if (startEndPointSorted_X.Count >= 2)
                    {
                        double skewSectionLength = Math.Abs(startEndPointSorted_X[0].X - startEndPointSorted_X[startEndPointSorted_X.Count - 1].X);
                        if (Math.Round(skewSectionLength, 3) >= Math.Round(Utils.SkewSection, 3))
                        {
                            // temp keeps the point list from GetDimensionLinePointsInDirectionX as
                            // it is, so the gap removal below edits that list directly.
                            LineInfo temp = new LineInfo(lineGroup[0].UpDirection, null, startEndPointSorted_X) { IsHorizontal = isLineHorizontal };
                            RemoveSmallDimensionLines(temp.Points, Constants.DimensionLinePlacing.Above);
                            if (temp.Points.Count >= 2)
                            {
                                // Only chains with at least 2 points left are moved back and kept.
                                TransformLine(temp, newTransformationPlane, baseTransformationPlane);
                                skewSections.Add(temp);
                            }
                        }
                    }
                }
                // The group is returned to base coordinates and the base plane restored, so the
                // next group starts from the same state.
                TransformLines(lineGroup, newTransformationPlane, baseTransformationPlane);
                Utils.Model.GetWorkPlaneHandler().SetCurrentTransformationPlane(baseTransformationPlane);
            }
        }

        /// <summary>
        /// The start-side and closing rules work on global coordinates, so the line is moved to
        /// base, adjusted, and moved back to the local plane. The caller still gets it in local
        /// coordinates.
        /// </summary>
        public static void ApplyStartPointAndCloseLinesSettings(LineInfo lineInfo, TransformationPlane localTransformationPlane, TransformationPlane baseTransformationPlane)
        {
            TransformLine(lineInfo, localTransformationPlane, baseTransformationPlane);
            ApplyStartPointAndCloseLinesSettings(lineInfo.Points, lineInfo.IsHorizontal);
            TransformLine(lineInfo, baseTransformationPlane, localTransformationPlane);
        }

        /// <param name="linePoints">Points in global coordinate system</param>
        public static void ApplyStartPointAndCloseLinesSettings(List<Point> linePoints, bool isHorizontal)
        {
            // A chain with fewer than 2 points has no direction to order and is left as is.
            if (linePoints.Count < 2)
            {
                return;
            }
            if (isHorizontal)
            {
                // The ends are compared after rounding to 3 decimals, so ends that are equal at
                // that precision never cause a reversal.
                double x1 = Math.Round(linePoints[0].X, 3);
                double x2 = Math.Round(linePoints[linePoints.Count - 1].X, 3);
                // startX 1 makes the chain run left to right, -1 right to left, and any other
                // value leaves the order. Example: X [300,200,0] with startX 1 becomes
                // [0,200,300].
                if (Utils.startX == 1) //start from left
                {
                    if (x1 > x2)
                    {
                        linePoints.Reverse();
                    }
                }
                else if (Utils.startX == -1) //start from right
                {
                    if (x2 > x1)
                    {
                        linePoints.Reverse();
                    }
                }
                // When closing is off, the last point after ordering is dropped, but only if that
                // leaves at least 2. In the example, [0,200,300] becomes [0,200].
                if (!Utils.closeLinesX && linePoints.Count > 2)
                {
                    linePoints.RemoveAt(linePoints.Count - 1);
                }
            }
            else
            {
                double y1 = Math.Round(linePoints[0].Y, 3);
                double y2 = Math.Round(linePoints[linePoints.Count - 1].Y, 3);
                // startY 1 orders the chain bottom to top, -1 top to bottom, and other values
                // leave it.
                if (Utils.startY == 1) //start from bottom
                {
                    if (y1 > y2)
                    {
                        linePoints.Reverse();
                    }
                }
                else if (Utils.startY == -1) //start from top
                {
                    if (y2 > y1)
                    {
                        linePoints.Reverse();
                    }
                }
                // The same closing rule applies on the Y chain, using closeLinesY.
                if (!Utils.closeLinesY && linePoints.Count > 2)
                {
                    linePoints.RemoveAt(linePoints.Count - 1);
                }
            }
        }

        /// <summary>
        /// Gives each model object to the nearest line whose span covers the object's bounding-box
        /// centre. The distance is measured across the line in that line's local plane. Objects
        /// outside every span do not appear in the result.
        /// </summary>
        public static Dictionary<LineInfo, System.Collections.Generic.List<Tekla.Structures.Model.ModelObject>> AssignObjectsToLines(List<LineInfo> lines, Dictionary<ModelObject, Tekla.Structures.Geometry3d.AABB> objectsToAssign)
        {
            TransformationPlane baseTransformationPlane = Utils.Model.GetWorkPlaneHandler().GetCurrentTransformationPlane();
            Dictionary<LineInfo, System.Collections.Generic.List<Tekla.Structures.Model.ModelObject>> result = new Dictionary<LineInfo, List<ModelObject>>();
            foreach (ModelObject mObject in objectsToAssign.Keys)
            {
                double dist = double.MaxValue;
                int index = -1;
                for (int i = 0; i < lines.Count; i++)
                {
                    // In the local plane the line starts at the origin with X along it, so the
                    // centre's X decides coverage and its absolute Y is the distance to the line.
                    TransformationPlane newTransformationPlane = CreateTransformationPlaneAccordingToLine(lines[i].Line);
                    Point linePt1 = Utils.TransformPoint(lines[i].Line.Point1, baseTransformationPlane, newTransformationPlane);
                    Point linePt2 = Utils.TransformPoint(lines[i].Line.Point2, baseTransformationPlane, newTransformationPlane);
                    Utils.Model.GetWorkPlaneHandler().SetCurrentTransformationPlane(newTransformationPlane);
                    // The bounding box is read while the line's local plane is current, and the
                    // plane is restored after each line.
                    Tekla.Structures.Geometry3d.AABB temp = Utils.getAABB(mObject);
                    Point point = temp.GetCenterPoint();
                    if (Utils.IsValueInside(point.X, linePt1.X, linePt2.X))
                    {
                        double tempDist = Math.Round(Math.Abs(point.Y), 3);
                        // A strictly smaller distance is needed to switch lines, so on a tie the
                        // earlier line in the list keeps the object.
                        if (tempDist < dist)
                        {
                            dist = tempDist;
                            index = i;
                        }
                    }
                    Utils.Model.GetWorkPlaneHandler().SetCurrentTransformationPlane(baseTransformationPlane);
                }
                if (index >= 0)
                {
                    if (result.ContainsKey(lines[index]))
                    {
                        result[lines[index]].Add(mObject);
                    }
                    else
                    {
                        System.Collections.Generic.List<ModelObject> list = new System.Collections.Generic.List<ModelObject>();
                        list.Add(mObject);
                        result.Add(lines[index], list);
                    }
                }
            }
            
            return result;
        }

        /// <summary>
        /// The plane's origin is the segment's start, its X axis runs along the segment and its Y
        /// axis is global up crossed with X. In the XY plane this turns X by 90° counterclockwise.
        /// Example: a segment along (1,0,0) gives Y = (0,1000,0).
        /// </summary>
        public static TransformationPlane CreateTransformationPlaneAccordingToLine(LineSegment directionX)
        {
            Vector xAxis = new Vector(directionX.Point2 - directionX.Point1);
            Vector zAxis = new Vector(0, 0, 1000);
            Vector yAxis = zAxis.Cross(xAxis);
            CoordinateSystem cSystem = new CoordinateSystem(directionX.Point1, xAxis, yAxis);
            TransformationPlane newTransformationPlane = new TransformationPlane(cSystem);
            return newTransformationPlane;
        }

        /// <summary>
        /// Treats the list as a closed polygon, with indexes wrapping around, and removes in place
        /// every vertex lying less than 1 unit from the segment between its neighbours. Example:
        /// (0,0),(50,0.5),(100,0) loses the middle point.
        /// </summary>
        public static void RemoveRedundantPointsFromPolygon(List<Point> areaPolygon)
        {
            for (int i = 0; i < areaPolygon.Count; i++)
            {
                int prevPointIndex = (i - 1 + areaPolygon.Count) % areaPolygon.Count;
                int nextPointIndex = (i + 1) % areaPolygon.Count;
                LineSegment tempLine = new LineSegment(areaPolygon[prevPointIndex], areaPolygon[nextPointIndex]);
                double tempDistance = Math.Round(Distance.PointToLineSegment(areaPolygon[i], tempLine), 3);
                if (tempDistance < 1)
                {
                    areaPolygon.RemoveAt(i);
                    // Stepping back re-tests the vertex that moved into this index against its new
                    // neighbour, so runs of near-collinear points are removed one by one.
                    i--;
                }
            }
        }
    }
}
