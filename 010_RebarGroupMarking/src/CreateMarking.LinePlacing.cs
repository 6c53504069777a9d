/*
 * Builds and adjusts the drawing lines of a mark in a view: line1 along the picked points, line2
 * as the leader, and extra segments (line3, line4, line5, lineB) whose layout is chosen by
 * Data.MarkMainType, Data.MarkSubType and the Data properties. SetLine1AndLine2 creates line1 and
 * line2 first, because SetLinesDistances, the SetLinesOption* methods and the ending-line methods
 * read and move their start points in place. Shared state includes the fields line1, line2, lineB,
 * view, maxIntersect, minIntersect, textPoint and LineList, and Data, whose property values
 * several methods clamp or overwrite so later steps see the corrected values.
 * SetFixedPlacingForSymbols separately writes a symbol attribute file in the model attributes
 * directory.
 */
using System;
using System.IO;
using System.Collections.Generic;
using cs_net_lib;
using Tekla.Structures;
using Tekla.Structures.Drawing;
using Tekla.Structures.Geometry3d;
using Line = Tekla.Structures.Drawing.Line;

namespace RebarGroupMarking
{
    public partial class CreateMarking
    {
        /// <summary>
        /// Moves line2 sideways by PropertyC*orientation, then builds the stepped ending. The
        /// returned line3 runs from line1's start to line2's original start, line5 joins that start
        /// to a bend point, and line4 joins the bend point to the new line2 start. Example with
        /// parallelLinesX, orientation 1, C=10, B1=5, B2=15, vectorLine1=(1,0,0), line2 start
        /// (100,50) and point2.X=40: the start drops to Y=40, result=60, and the bend point is
        /// (100,40)-(40,0,0)=(60,40) raised back to (60,50).
        /// </summary>
        private Line SetEndingLineForParallelLines(Point point2, Vector vectorLine1, Vector vectorLine2, double mainDistance, int orientation, out Line line4, out Line line5)
        {
            line4 = null;
            line5 = null;
            double result = mainDistance;
            double num = Data.PropertyB1 + Data.PropertyB2;
            Point point = null;
            // Copied before line2.StartPoint is shifted in place below; line3 and line5 must start
            // at the pre-shift position.
            Point point2_ = new Point(line2.StartPoint);
            if (parallelLinesX)
            {
                line2.StartPoint.Y -= Data.PropertyC * orientation;
                line2.EndPoint.Y -= Data.PropertyC * orientation;
                result = Math.Abs(line2.StartPoint.X - point2.X);
                // The bend point lies B1+B2 short of point2 along vectorLine1, measured from the
                // shifted start. The next line undoes the sideways shift, so the bend point stays
                // on line2's original level.
                point = new Point(line2.StartPoint - (Point)(vectorLine1 * (result - num)));
                point.Y += Data.PropertyC * orientation;
            }
            else
            {
                line2.StartPoint.X -= Data.PropertyC * orientation;
                line2.EndPoint.X -= Data.PropertyC * orientation;
                result = Math.Abs(line2.StartPoint.Y - point2.Y);
                point = new Point(line2.StartPoint - (Point)(vectorLine1 * (result - num)));
                point.X += Data.PropertyC * orientation;
            }
            var line3 = new Line(view, line1.StartPoint, point2_);
            // When result equals B1+B2 the bend point equals point2_, so line5 would have zero
            // length and is not built; line5 then stays null.
            if (!Compare.EQ(result, Data.PropertyB2 + Data.PropertyB1))
            {
                line5 = new Line(view, point2_, point);
                line5.Attributes.Line.Color = GetTeklaColourByComboboxIndex(Data.LineColorLeader);
                line5.Attributes.Line.Type = Constants.LineTypes[Data.LineTypeLeader];
                // With leader type index 7, line5 is still built and returned through the out
                // parameter, but it is not inserted into the view.
                if (Data.LineTypeLeader != 7)
                {
                    line5.Insert();
                }
            }
            // The new leader start sits B1 back from point2 along vectorLine2. Its Y (or X) is
            // then taken from line2.EndPoint, which was already shifted by PropertyC, so line2
            // stays axis-aligned on the shifted level.
            line2.StartPoint = point2 - (Point)(vectorLine2 * Data.PropertyB1);
            if (parallelLinesX)
            {
                line2.StartPoint.Y = line2.EndPoint.Y;
                textPoint = new Point(point2.X, line2.StartPoint.Y);
            }
            else
            {
                line2.StartPoint.X = line2.EndPoint.X;
                textPoint = new Point(line2.StartPoint.X, point2.Y);
            }
            line4 = new Line(view, point, line2.StartPoint);
            // LineList stores a geometric copy of line4 only if IsLineInList finds no matching
            // entry, so repeated calls add no duplicates.
            if (!IsLineInList(line4))
            {
                LineList.Add(new Tekla.Structures.Geometry3d.Line(line4.StartPoint, line4.EndPoint));
            }
            return line3;
        }

        /// <summary>
        /// Clamps the ending-line properties C, A, B1 and B2 and the ref distance so the ending
        /// segments fit the available length. Data is overwritten, so later steps use the corrected
        /// values.
        /// </summary>
        private void SetEndingLineProperties(Point point2, double distanceP1P3, ref double distance)
        {
            // PropertyC is replaced only when it is zero or longer than the
            // maxIntersect–minIntersect span, and also longer than twice distanceP1P3. Example:
            // C=500, span 300 and distanceP1P3=100 give C=50.
            if (Compare.ZR(Data.PropertyC) || Compare.GT(Math.Abs(Data.PropertyC), Distance.PointToPoint(maxIntersect, minIntersect)))
            {
                if (Compare.GT(Math.Abs(Data.PropertyC), distanceP1P3 * 2.0))
                {
                    Data.PropertyC = Math.Round(distanceP1P3 / 2.0, 3);
                }
            }
            // For an axis-parallel main type whose lines are not parallel on that axis, the usable
            // distance is re-measured as the gap between point2 and line2's start along that axis.
            if (Data.MarkMainType == MarkMainType.ParallelWithXAxis && !parallelLinesX)
            {
                distance = Math.Abs(point2.X - line2.StartPoint.X);
            }
            if (Data.MarkMainType == MarkMainType.ParallelWithYAxis && !parallelLinesY)
            {
                distance = Math.Abs(point2.Y - line2.StartPoint.Y);
            }
            // A non-positive angle defaults to 45 degrees. After this step Data.PropertyA holds
            // radians, and B2 becomes the run that covers the rise |C| at that angle. Example:
            // C=10 and 45 degrees give B2=10.
            if (Data.MarkEndingType == MarkEndingType.DefinedByAngle)
            {
                if (Data.PropertyA <= 0.0)
                {
                    Data.PropertyA = 45.0;
                }
                Data.PropertyA = (Data.PropertyA * 3.1415926535897931) / 180.0;
                Data.PropertyB2 = Math.Round(Math.Abs(Data.PropertyC) / Math.Tan(Data.PropertyA), 3);
            }
            if (Compare.LT(distance, 0.0))
            {
                distance = 0.0;
            }
            // B1 outside [0, distance] is reset to half the distance.
            if ((Compare.LT(Data.PropertyB1, 0.0) || Compare.GT(Data.PropertyB1, distance)))
            {
                Data.PropertyB1 = Math.Round(distance / 2.0, 3);
            }
            // B2 outside (-distance, distance] is reset to half the distance.
            if (Compare.LE(Data.PropertyB2, -distance) || Compare.GT(Data.PropertyB2, distance))
            {
                Data.PropertyB2 = Math.Round(distance / 2.0, 3);
            }
            // If B1+B2 does not fit in distance, B1 takes half of what remains after |B2|.
            // Example: distance=100, B1=60, B2=50 gives B1=25.
            if (Compare.LE(distance, Data.PropertyB1 + Data.PropertyB2))
            {
                Data.PropertyB1 = ((distance - Math.Abs(Data.PropertyB2)) / 2.0);
            }
        }

        /// <summary>
        /// Copies an existing 'standard.sbl' to 'standard.sbl_csm038backup' and then writes a 'standard.sbl'
        /// with a fixed text placing mode for symbols
        /// </summary>
        private bool SetFixedPlacingForSymbols()
        {
            // Any exception from the copy or the writes is swallowed and reported only as a false
            // return. The finally block still flushes and closes a writer that was opened.
            bool result = true;
            StreamWriter streamWriter = null;
            string pathToModelAttributesDirectory = GetPathToModelAttributesDirectory();
            try
            {
                var fileInfo = new FileInfo(pathToModelAttributesDirectory + StandardAttributeFileName);
                if (fileInfo.Exists)
                {
                    // The copy passes overwrite=true, so an earlier backup file is replaced.
                    // FileInfo.CreateText then truncates the existing file before the three
                    // settings are written.
                    fileInfo.CopyTo(pathToModelAttributesDirectory + BackupAttributeFileName, true);
                    streamWriter = fileInfo.CreateText();
                    streamWriter.WriteLine("symbol_dial.in_file \"standard\"");
                    streamWriter.WriteLine("symbol_dial.out_file \"standard\"");
                    streamWriter.WriteLine("symbol_dial.txpl.text_placing_mode 1");
                    // removeAttributeFile records whether the attribute file existed before this
                    // call: false when it already existed, true when this call created it.
                    removeAttributeFile = false;
                }
                else
                {
                    streamWriter = fileInfo.CreateText();
                    streamWriter.WriteLine("symbol_dial.in_file \"standard\"");
                    streamWriter.WriteLine("symbol_dial.out_file \"standard\"");
                    streamWriter.WriteLine("symbol_dial.txpl.text_placing_mode 1");
                    removeAttributeFile = true;
                }
            }
            catch
            {
                result = false;
            }
            finally
            {
                if (streamWriter != null)
                {
                    streamWriter.Flush();
                    streamWriter.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// Returns -1 or 1 as the sign used to flip the leader direction. The sign is -1 when
        /// maxIntersect lies left of the reference point, or at the same X and not below it.
        /// Example: maxIntersect (0,0) and minIntersect (10,0) give -1.
        /// </summary>
        private int SetLeftLineOrientation(Point point3)
        {
            int result = 1;
            // When both intersections coincide there is no span to compare, so point3 becomes the
            // reference point instead of minIntersect.
            if (Geo.CompareTwoPoints3D(maxIntersect, minIntersect))
            {
                if (Compare.LT(maxIntersect.X, point3.X) || (Compare.EQ(maxIntersect.X, point3.X) && Compare.GE(maxIntersect.Y, point3.Y)))
                {
                    result = -1;
                }
                else
                {
                    return result;
                }
            }
            else if (Compare.LT(maxIntersect.X, minIntersect.X) || (Compare.EQ(maxIntersect.X, minIntersect.X) && Compare.GE(maxIntersect.Y, minIntersect.Y)))
            {
                result = -1;
            }
            return result;
        }

        /// <summary>
        /// Creates line1 from point5 to point4 and line2 from point3 (or the point returned by
        /// SetLine1AndLine2Perpendicular) to an end point offset by the mark text length. It may
        /// also move the caller's point2 and point3. It sets colours and line types but inserts
        /// neither line.
        /// </summary>
        private void SetLine1AndLine2(Point point1, ref Point point2, ref Point point3, Point point4, Point point5)
        {
            line1 = new Line(view, point5, point4);
            Vector vector = SetMarkLineVector(point1, point2, point3, point4, point5);
            resultList = SetResultList();
            double maxMarkTextLength = GetMaxMarkTextLength();
            Point point5_ = null;
            Point point2_ = null;
            // When the longest mark text has length zero or less, vector keeps the value from
            // SetMarkLineVector unscaled.
            if (Compare.GT(maxMarkTextLength, 0.0))
            {
                if (Data.MarkMainType == MarkMainType.PerpendicularLine && Data.MarksPosition == MarkPosition.InTheMiddleP2)
                {
                    // For a perpendicular mark placed in the middle, vector is scaled to half the
                    // text length. point3 and point2 are shifted back by that half, so the leader
                    // runs half its length on each side of the original points.
                    vector *= 0.5 * maxMarkTextLength;
                    point5_ = new Point((Point)point3 - (Point)vector);
                    point2_ = new Point((Point)point2 - (Point)vector);
                }
                else
                {
                    vector *= maxMarkTextLength;
                }
            }
            // Z is forced to 0, so line2 lies in the view plane. This end point is computed from
            // the original point2/point3, before they are replaced further down.
            Point point2_start = new Point(point2.X + vector.X, point2.Y + vector.Y, 0.0);
            Point point5_seOnd = null;
            // The leader starts from point3 instead of point2 for perpendicular marks, and when
            // point1 and point3 already line up on the axis named by the main type.
            if (Data.MarkMainType == MarkMainType.PerpendicularLine || (Compare.EQ(point1.X, point3.X) && Data.MarkMainType == MarkMainType.ParallelWithYAxis) || (Compare.EQ(point1.Y, point3.Y) && Data.MarkMainType == MarkMainType.ParallelWithXAxis))
            {
                point2_start = new Point(point3.X + vector.X, point3.Y + vector.Y, 0.0);
            }
            if (point5_ != null)
            {
                point3 = new Point(point5_);
                point2 = new Point(point2_);
            }
            if (Data.MarkMainType == MarkMainType.ParallelAndPerpendicular || (Data.MarkMainType == MarkMainType.PerpendicularLine && Data.MarksPosition != MarkPosition.UpAndLeft && Data.MarksPosition != MarkPosition.InTheMiddleP2))
            {
                // The helper recomputes the end point and, for ParallelAndPerpendicular, returns a
                // new leader start. A null return keeps point3 as the start.
                point5_seOnd = SetLine1AndLine2Perpendicular(point2, point3, vector, ref point2_start);
            }
            if (point5_seOnd == null)
            {
                line2 = new Line(view, point3, point2_start);
            }
            else
            {
                line2 = new Line(view, point5_seOnd, point2_start);
            }
            // With a single entry in lineAndSymbolList, the distribution line takes the leader
            // colour and type. The values are written into Data, so they persist for later calls.
            if (lineAndSymbolList.Count == 1 && Data.MarkPointsType == MarkPointsType.DiffereBackgroundAndLeaderLineColor)
            {
                Data.LineColorDistribution = Data.LineColorLeader;
                Data.LineTypeDistribution = Data.LineTypeLeader;
            }
            line1.Attributes.Line.Color = GetTeklaColourByComboboxIndex(Data.LineColorDistribution);
            line1.Attributes.Line.Type = Constants.LineTypes[Data.LineTypeDistribution];
            line2.Attributes.Line.Color = GetTeklaColourByComboboxIndex(Data.LineColorLeader);
            line2.Attributes.Line.Type = Constants.LineTypes[Data.LineTypeLeader];
        }

        /// <summary>
        /// Recomputes lastPoint from point3 along vector using the orientation sign; the incoming
        /// value of lastPoint is always discarded. For ParallelAndPerpendicular with distinct
        /// point2 and point3, it also offsets line1's start by PropertyB along line1 and builds
        /// lineB parallel to point3→point2. It returns lineB's far end, or null otherwise.
        /// </summary>
        private Point SetLine1AndLine2Perpendicular(Point point2, Point point3, Vector vector, ref Point lastPoint)
        {
            int num = SetLeftLineOrientation(point3);
            Point result = null;
            lastPoint = new Point(point3.X + vector.X * num, point3.Y + vector.Y * num, 0.0);
            Vector vector2 = new Vector(line1.EndPoint - line1.StartPoint);
            vector2.Normalize();
            if (Data.MarkMainType == MarkMainType.ParallelAndPerpendicular && !Geo.CompareTwoPoints3D(point3, point2))
            {
                // PropertyB is used only inside (0, distance from maxIntersect to point2);
                // otherwise it is reset to 0 in Data. Example: B=20, sign 1, line1 direction
                // (1,0,0), point3 (0,0) and point2 (0,50) give line1 start (20,0) and result
                // (20,50).
                if (Compare.GT(Data.PropertyB, 0.0) && Compare.LT(Data.PropertyB, Distance.PointToPoint(maxIntersect, point2)))
                {
                    line1.StartPoint = point3 + (Point)(vector2 * Data.PropertyB * num);
                }
                else
                {
                    line1.StartPoint = point3;
                    Data.PropertyB = 0.0;
                }
                Vector vector3 = new Vector(point2 - point3);
                // The end point is translated by point3→point2, so the leader begins at the offset
                // copy of point2 rather than at point3.
                lastPoint = lastPoint + (Point)vector3;
                result = new Point(point2 + (Point)(vector2 * Data.PropertyB * num));
                lineB = new Line(view, line1.StartPoint, result);
                lineB.Attributes.Line.Color = GetTeklaColourByComboboxIndex(Data.LineColorLeader);
                lineB.Attributes.Line.Type = Constants.LineTypes[Data.LineTypeLeader];
            }
            return result;
        }

        /// <summary>
        /// Reads pointList[1], pointList[2], vectorList[0] and vectorList[1], so both lists need at
        /// least that many entries. nearIntersect is always set to maxIntersect. Example:
        /// DistanceP1P3=30 and d=40 give DistanceP1P2=50 and DistanceP2E=28.284.
        /// </summary>
        private LineDistances SetLinesDistances(List<Point> pointList, List<Vector> vectorList, double P2P3Distance, out Point nearIntersect)
        {
            Point point = pointList[1];
            Point point2 = pointList[2];
            Vector vector = vectorList[0];
            Vector vertical = vectorList[1];
            double distanceP2P3 = P2P3Distance;
            if (Compare.ZR(distanceP2P3) && Compare.EQ(maxIntersect.X, minIntersect.X) && Compare.EQ(maxIntersect.Y, minIntersect.Y))
            {
                // A zero distance with coinciding intersections falls back to DistanceP2P3 scaled
                // by the view scale and rounded to three decimals.
                distanceP2P3 = Math.Round((DistanceP2P3 * view.Attributes.Scale), 3);
            }
            // AreLinesParallel reads line1 and line2, so SetLine1AndLine2 must have run first. For
            // parallel lines the distance is re-measured along the main axis and raised to D1 when
            // D1 is larger but still shorter than the intersection span.
            if (AreLinesParallel(line1, line2))
            {
                if (Data.MarkMainType == MarkMainType.ParallelWithYAxis)
                {
                    distanceP2P3 = Math.Abs((point.Y - minIntersect.Y));
                }
                if (Data.MarkMainType == MarkMainType.ParallelWithXAxis)
                {
                    distanceP2P3 = Math.Abs(point.X - minIntersect.X);
                }
                if (Compare.LT(distanceP2P3, Data.PropertyD1) && Compare.LT(Data.PropertyD1, Distance.PointToPoint(maxIntersect, minIntersect)))
                {
                    distanceP2P3 = Data.PropertyD1;
                }
            }
            double num = Math.Round(Distance.PointToPoint(point2, maxIntersect), 3);
            nearIntersect = maxIntersect;
            // DistanceP2E is d/√2, the leg of a right isosceles triangle with hypotenuse d.
            double distanceP2E = Math.Round(Math.Sqrt(distanceP2P3 * distanceP2P3 / 2.0), 3);
            // DistanceP1P2 defaults to the hypotenuse of DistanceP1P3 and d. The H-and-V subtype
            // of the two landing types uses d√2 instead.
            double result = Math.Round(Math.Sqrt((num * num) + (distanceP2P3 * distanceP2P3)), 3);
            if (Data.MarkMainType == MarkMainType.LineWithLandingPerpendicularlyToInput || Data.MarkMainType == MarkMainType.LineWithAngles)
            {
                if (Data.MarkSubType == MarkSubType.DefinedByHPropertyAndVProperty)
                {
                    result = Math.Round(Math.Sqrt(2.0 * (distanceP2P3 * distanceP2P3)), 3);
                }
            }
            if (Data.MarkMainType == MarkMainType.ParallelWithYAxis)
            {
                if (Data.MarkSubType == MarkSubType.DefinedByVPropertyOrEProperty)
                {
                    num = Math.Round(Math.Sin(vector.GetAngleBetween(vertical)) * distanceP2P3, 3);
                }
                if (Data.MarkSubType == MarkSubType.DefinedByHPropertyOrVProperty)
                {
                    result = Math.Round(Math.Tan(vector.GetAngleBetween(vertical)) * distanceP2P3, 3);
                }
                // When line1 and line2 end at the same X, both P1P2 and P1P3 become the X gap
                // between pointList[1] and maxIntersect.
                if (Compare.EQ(line1.EndPoint.X, line2.EndPoint.X))
                {
                    result = Math.Round(Math.Abs(point.X - nearIntersect.X), 3);
                    num = result;
                }
            }
            return new LineDistances
            {
                DistanceP1P2 = result,
                DistanceP2P3 = distanceP2P3,
                DistanceP1P3 = num,
                DistanceP2E = distanceP2E
            };
        }

        /// <summary>
        /// Acts only for the landing-perpendicular and angled main types, and only when
        /// pointList[1] and pointList[2] differ. The return value is true only when the H-and-V
        /// subtype path created the 45° segments; result and line3 are filled only on that path.
        /// </summary>
        private bool SetLinesOption0And4(ref List<Point> pointList, List<Vector> vectorList, LineDistances lineDistances, ref Line line3, ref LineProperties properties, ref bool createLine3, ref Line result)
        {
            Point point = pointList[1];
            Point point2 = pointList[2];
            bool result2 = false;
            if (Data.MarkMainType == MarkMainType.LineWithLandingPerpendicularlyToInput || Data.MarkMainType == MarkMainType.LineWithAngles)
            {
                if (!Point.AreEqual(point, point2))
                {
                    if (Data.MarkSubType == MarkSubType.DefinedByEProperty || Data.MarkSubType == MarkSubType.DefinedByHPropertyOrVProperty || Data.MarkSubType == MarkSubType.DefinedByVPropertyOrEProperty)
                    {
                        SetLinesOption0And4SubType1And2And3(pointList, vectorList, lineDistances, ref properties, ref createLine3);
                    }
                    if (Data.MarkSubType == MarkSubType.DefinedByHPropertyAndVProperty && !Point.AreEqual(point, point2))
                    {
                        SetLinesOption0And4SubType4(ref pointList, vectorList, lineDistances, ref properties, ref line3, ref result2, ref result);
                    }
                }
            }
            return result2;
        }

        /// <summary>
        /// Places line1's and line2's starts around pointList[2] for the E, H-or-V and V-or-E
        /// subtypes. The D1-only block can be followed by the E block, which then overrides both
        /// starts.
        /// </summary>
        private void SetLinesOption0And4SubType1And2And3(List<Point> pointList, List<Vector> vectorList, LineDistances lineDistances, ref LineProperties properties, ref bool createLine3)
        {
            Point point = pointList[2];
            Vector vector = vectorList[0];
            Vector vector2 = vectorList[1];
            double distanceP2P = lineDistances.DistanceP2P3;
            double distanceP1P = lineDistances.DistanceP1P3;
            if (properties.ExistD1Property && !properties.ExistHProperty && !properties.ExistVProperty)
            {
                double value = Data.PropertyD1;
                // Only line1's offset is capped at half of DistanceP1P3; line2 still uses the full
                // D1. Example: D1=120 and P1P3=100 give a line1 offset of 50 and a line2 offset of
                // 120.
                if (Compare.GT(Data.PropertyD1, distanceP1P))
                {
                    value = distanceP1P / 2.0;
                }
                if (Data.MarkSubType == MarkSubType.DefinedByVPropertyOrEProperty || Data.MarkSubType == MarkSubType.DefinedByHPropertyAndVProperty)
                {
                    line1.StartPoint = point - (Point)(vector * value);
                }
                else
                {
                    line1.StartPoint = point + (Point)(vector * value);
                }
                line2.StartPoint = point + (Point)(vector2 * Data.PropertyD1);
                createLine3 = true;
            }
            if (Data.MarkSubType == MarkSubType.DefinedByEProperty)
            {
                if (properties.ExistD1Property && properties.ExistEProperty)
                {
                    line2.StartPoint = point + (Point)(vector2 * Data.PropertyD1);
                    line1.StartPoint = point + (Point)(vector * Data.PropertyE);
                    createLine3 = true;
                }
            }
            else if (properties.ExistHProperty || properties.ExistVProperty)
            {
                if (Data.MarkMainType == MarkMainType.LineWithLandingPerpendicularlyToInput)
                {
                    SetLinesOption0SubType1And2And3(point, vectorList, lineDistances, ref properties, ref createLine3);
                }
                else
                {
                    SetLinesOption4SubType1And2And3(pointList, vectorList, distanceP2P, properties, ref createLine3);
                }
            }
        }

        /// <summary>
        /// vector3 is the unit vector opposite to the sum of the two input vectors; for
        /// perpendicular unit inputs it makes 45° with each. D1 with V, D1 with H, or H with V
        /// decide how the bend point pointList[3] and line1's start are found. line3 and result
        /// come from DrawLine45 only when an intersection was found.
        /// </summary>
        private void SetLinesOption0And4SubType4(ref List<Point> pointList, List<Vector> vectorList, LineDistances lineDistances, ref LineProperties properties, ref Line line3, ref bool createLines45, ref Line result)
        {
            Point point = pointList[2];
            Point point2 = pointList[3];
            Vector vector = vectorList[0];
            Vector vector2 = vectorList[1];
            double num = lineDistances.DistanceP2P3;
            Vector vector3 = new Vector((Point)vector + (Point)vector2);
            vector3 *= -1.0;
            vector3.Normalize();
            if (properties.ExistD1Property && properties.ExistVProperty && !properties.ExistHProperty)
            {
                line2.StartPoint = point + (Point)(vector2 * Data.PropertyD1);
                point2 = line2.StartPoint + (Point)(vector3 * Data.PropertyV);
                Point point3 = FindLineIntersect(point2, vector3, line1, false);
                if (point3 != null)
                {
                    line1.StartPoint = point3;
                    createLines45 = true;
                }
                // pointList[3] is updated even when no intersection with line1 was found, but the
                // 45° lines are drawn only on success.
                pointList[3] = point2;
            }
            else if ((properties.ExistD1Property && properties.ExistHProperty) && !properties.ExistVProperty)
            {
                line2.StartPoint = point + (Point)(vector2 * Data.PropertyD1);
                Point point4 = FindLineIntersect(line2.StartPoint, vector3, line1, true);
                // The intersection from line2's start is stepped back by H along vector3, and a
                // second intersection from that point gives line1's new start.
                point2 = point4 - (Point)(vector3 * Data.PropertyH);
                Point point5 = FindLineIntersect(point2, vector3, line1, false);
                if (point5 != null)
                {
                    line1.StartPoint = point5;
                    createLines45 = true;
                }
                pointList[3] = point2;
            }
            else if ((properties.ExistHProperty && properties.ExistVProperty))
            {
                SetLinesOption0And4SubType4HAndVProperty(ref pointList, vectorList, num, vector3, ref properties, ref createLines45);
            }
            if (createLines45)
            {
                line3 = DrawLine45(ref pointList, vectorList, ref result);
            }
        }

        /// <summary>
        /// Sets the bend point pointList[3] for the H-and-V subtype, by one of two branches. The
        /// first handles landing-perpendicular marks and angled marks with A1 and A2 both zero. The
        /// second rotates the 45° direction by an angle derived from H, V, D1, A1 and A2.
        /// </summary>
        private void SetLinesOption0And4SubType4HAndVProperty(ref List<Point> pointList, List<Vector> vectorList, double distanceP2P3, Vector vectorLine4, ref LineProperties properties, ref bool createLines45)
        {
            Point point = pointList[2];
            Point point45Colour = pointList[3];
            Vector meinSector = vectorList[0];
            Vector vector2 = vectorList[1];
            Point point2 = new Point();
            Point point3 = new Point();
            double squaredHSector = Data.PropertyH * Data.PropertyH;
            if ((Data.MarkMainType == MarkMainType.LineWithLandingPerpendicularlyToInput || (Data.MarkMainType == MarkMainType.LineWithAngles && Compare.ZR(Data.PropertyA1) && Compare.ZR(Data.PropertyA2))))
            {
                double num3;
                // Equal H and V keep the corner at point. Otherwise the corner moves |H−V|/√2
                // along the main vector; example: H=20 and V=10 give 7.071.
                if (Compare.EQ(Data.PropertyH, Data.PropertyV))
                {
                    point3 = new Point(point);
                }
                else
                {
                    num3 = Math.Abs((Data.PropertyH - Data.PropertyV)) / Math.Sqrt(2.0);
                    point3 = new Point(point + (Point)(num3 * meinSector));
                }
                // Steps back H√2 along the main vector and then H along vectorLine4. The
                // intersection with line2 becomes line2's new start.
                point2 = new Point(point3 - (Point)(Math.Sqrt(2.0 * squaredHSector) * meinSector));
                point45Colour = point2 - (Point)(vectorLine4 * Data.PropertyH);
                Point line45Intersect = FindLineIntersect(point45Colour, vectorLine4, line2, true);
                if (line45Intersect != null && point3 != null)
                {
                    line1.StartPoint = point3;
                    line2.StartPoint = line45Intersect;
                    createLines45 = true;
                }
            }
            else
            {
                // A missing D1 defaults to half of DistanceP2P3 and is written to Data.
                if (!properties.ExistD1Property)
                {
                    Data.PropertyD1 = distanceP2P3 / 2.0;
                    properties.ExistD1Property = true;
                }
                double correctedAngleA2 = Data.PropertyA1 + Data.PropertyA2 + 90.0;
                double angleHV = 0.0;
                double distanceVH = Math.Sqrt((Data.PropertyV * Data.PropertyV) + squaredHSector);
                // Angle in degrees of the H side within the H-V right triangle. Example: H=30 and
                // V=40 give a hypotenuse of 50 and asin(0.6)=36.87°.
                double angle = Math.Asin(Data.PropertyH / distanceVH) * 180.0 / Math.PI;
                double num5 = ReturnThirdSide(distanceVH, Data.PropertyD1, correctedAngleA2, ref angleHV);
                correctedAngleA2 = angle - angleHV;
                correctedAngleA2 = correctedAngleA2 * Math.PI / 180.0;
                line2.StartPoint += (Point)(vector2 * Data.PropertyD1);
                // Standard 2D rotation of vector2 by the corrected angle, written into
                // vectorLine4. Its Z component is left unchanged.
                vectorLine4.X = (vector2.X * Math.Cos(correctedAngleA2)) - (vector2.Y * Math.Sin(correctedAngleA2));
                vectorLine4.Y = (vector2.X * Math.Sin(correctedAngleA2)) + (vector2.Y * Math.Cos(correctedAngleA2));
                point45Colour = line2.StartPoint - (Point)(vectorLine4 * Data.PropertyV);
                Vector perpendicularVector = new Vector(-vectorLine4.Y, vectorLine4.X, 0.0);
                Point otherPoint45 = line2.StartPoint + (Point)(perpendicularVector * Data.PropertyV);
                // Of the two candidate bend points, the one farther from line1's end point is
                // kept.
                if (Compare.LT(Distance.PointToPoint(line1.EndPoint, point45Colour), Distance.PointToPoint(line1.EndPoint, otherPoint45)))
                {
                    point45Colour = otherPoint45;
                }
                line1.StartPoint = line1.StartPoint + (Point)(meinSector * num5);
                createLines45 = true;
            }
            pointList[3] = point45Colour;
        }

        /// <summary>
        /// Uses right-triangle legs: D1 is one leg along vector2, and D2 = √(hypotenuse² − D1²) is
        /// the other along the main vector. The hypotenuse is H for the H-or-V subtype, otherwise
        /// V. Example: H=50 and D1=30 give D2=40.
        /// </summary>
        private void SetLinesOption0SubType1And2And3(Point point3, List<Vector> vectorList, LineDistances lineDistances, ref LineProperties properties, ref bool createLine3)
        {
            Vector vector = vectorList[0];
            Vector vector2 = vectorList[1];
            double distanceP2P3 = lineDistances.DistanceP2P3;
            double distanceP1P3 = lineDistances.DistanceP1P3;
            // A missing or non-positive D1 defaults to half of DistanceP2P3.
            if (!properties.ExistD1Property || Compare.LE(Data.PropertyD1, 0.0))
            {
                Data.PropertyD1 = distanceP2P3 / 2.0;
                properties.ExistD1Property = true;
            }
            double squaredD1 = Data.PropertyD1 * Data.PropertyD1;
            double squaredH = Data.PropertyH * Data.PropertyH;
            double squaredV = Data.PropertyV * Data.PropertyV;
            if (Data.MarkSubType == MarkSubType.DefinedByHPropertyOrVProperty && properties.ExistHProperty)
            {
                Data.PropertyD2 = Math.Sqrt(squaredH - squaredD1);
                // D2 is NaN when D1 exceeds H. In that case, or when D2 is zero or longer than
                // DistanceP1P3, both legs fall back to H·sin of RadianAngle45Degrees. Example:
                // H=20 and D1=30 give D1=D2=14.142.
                if (double.IsNaN(Data.PropertyD2) || Compare.ZR(Data.PropertyD2) || Compare.GT(Data.PropertyD2, distanceP1P3))
                {
                    Data.PropertyD1 = Math.Sin(RadianAngle45Degrees) * Data.PropertyH;
                    properties.ExistD1Property = true;
                    Data.PropertyD2 = Data.PropertyD1;
                }
            }
            else if (properties.ExistVProperty)
            {
                // The V case applies the same fallback but without the DistanceP1P3 limit. If
                // neither H nor V applies, D2 keeps its earlier Data value.
                Data.PropertyD2 = Math.Sqrt(squaredV - squaredD1);
                if (double.IsNaN(Data.PropertyD2) || Compare.ZR(Data.PropertyD2))
                {
                    Data.PropertyD1 = Math.Sin(RadianAngle45Degrees) * Data.PropertyV;
                    properties.ExistD1Property = true;
                    Data.PropertyD2 = Data.PropertyD1;
                }
            }
            if (properties.ExistD1Property)
            {
                if (Data.MarkSubType == MarkSubType.DefinedByHPropertyOrVProperty)
                {
                    // line1's start moves forward along the main vector for H-or-V and backward
                    // otherwise; line2's start moves D1 along vector2.
                    line1.StartPoint = point3 + (Point)(vector * Data.PropertyD2);
                }
                else
                {
                    line1.StartPoint = point3 - (Point)(vector * Data.PropertyD2);
                }
                line2.StartPoint = point3 + (Point)(vector2 * Data.PropertyD1);
                createLine3 = true;
            }
        }

        private void SetLinesOption2(ref List<Point> pointList, List<Vector> vectorList, Point nearIntersect, LineDistances lineDistances, LineProperties properties, ref bool createLine3, ref Line result)
        {
            // The sign is -1 when pointList[0] lies above pointList[1] and maxIntersect is nearer
            // in X to pointList[1] than to pointList[2].
            int num = 1;
            Point point = pointList[0];
            Point point2 = pointList[1];
            Point point3 = pointList[2];
            if (Compare.GT(point.Y, point2.Y) && Compare.LT(Math.Abs(maxIntersect.X - point2.X), Math.Abs(maxIntersect.X - point3.X)))
            {
                num = -1;
            }
            // Only ParallelWithXAxis is handled; other main types return without changes. Equal
            // end Y for line1 and line2 selects the parallel helper; otherwise the helper depends
            // on whether D1 exists.
            if (Data.MarkMainType == MarkMainType.ParallelWithXAxis)
            {
                if (Compare.EQ(line1.EndPoint.Y, line2.EndPoint.Y))
                {
                    SetLinesOption2ParallelLinesWithX(pointList, vectorList, lineDistances, properties, ref num, ref createLine3, ref result);
                    return;
                }
                else
                {
                    if (properties.ExistD1Property)
                    {
                        SetLinesOption2NotParallelLinesExistD1(point3, vectorList, nearIntersect, properties, ref createLine3);
                        return;
                    }
                    SetLinesOption2NotParallelLinesNotExistD1(ref pointList, vectorList, properties, num, ref createLine3);
                }
            }
        }
    }
}
