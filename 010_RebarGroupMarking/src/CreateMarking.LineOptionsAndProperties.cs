/*
 * Works out where the two marking lines of a rebar group mark start, based on the mark's main
 * type, its sub type and the D1, D2, E, H and V values in Data. SetLinesProperties checks those
 * values against the measured distances between the mark points. It can replace a value in Data,
 * and it records which values are usable as flags in a LineProperties. The SetLinesOption* methods
 * take those flags, the key points in pointList (index 0 to 3) and the two direction vectors in
 * vectorList. They move line1.StartPoint and line2.StartPoint, mostly by intersecting a helper ray
 * with a line through FindLineIntersect, and set createLine3 once a start point is placed. Several
 * branches also insert a leader segment into the view and record it in LineList. The line1, line2,
 * Data and the parallelLinesX/Y fields are shared state that these methods read and overwrite in
 * place.
 */
using System;
using System.Collections.Generic;
using Tekla.Structures.Drawing;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Plugins;
using Tekla.Structures.Drawing.UI;
using cs_net_lib;
using Line = Tekla.Structures.Geometry3d.Line;

namespace RebarGroupMarking
{
    public partial class CreateMarking
    {
        /// <summary>
        /// Handles the case where the two lines are not parallel and D1 is usable. vectorList[0]
        /// runs along line1 and vectorList[1] along line2, both measured from point3. Nothing
        /// changes for MarkSubType.NotDefined. The two sub-type blocks below exclude each other.
        /// </summary>
        private void SetLinesOption2NotParallelLinesExistD1(Point point3, List<Vector> vectorList, Point nearIntersect, LineProperties properties, ref bool createLine3)
        {
            Vector vector1 = vectorList[0];
            Vector vector2 = vectorList[1];

            // E sub type: line2 starts D1 along vector2, and line1 starts E along vector1 (D1 when
            // E is not usable). For example, with D1 = 40, E = 60 and vector1 = (1,0,0), line1
            // starts at point3 + (60,0,0).
            if (this.Data.MarkSubType == MarkSubType.DefinedByEProperty)
            {
                line2.StartPoint = point3 + vector2 * this.Data.PropertyD1;
                if (properties.ExistEProperty)
                {
                    line1.StartPoint = point3 + vector1 * this.Data.PropertyE;
                }
                else
                {
                    line1.StartPoint = point3 + vector1 * this.Data.PropertyD1;
                }
                createLine3 = true;
            }
            // Every other defined sub type: line2's start is moved by D1, and line1's start
            // becomes the point where the ray from point3 along vector1 meets a helper line
            // through line2's start.
            if (this.Data.MarkSubType != MarkSubType.NotDefined && this.Data.MarkSubType != MarkSubType.DefinedByEProperty)
            {
                // When point3 already shares its X with line1's end, line2's start is left where
                // it was. The V-or-E sub type shifts it forward along vector2, and the others
                // shift it backward.
                if (Compare.NE(point3.X, line1.EndPoint.X))
                {
                    if (this.Data.MarkSubType == MarkSubType.DefinedByVPropertyOrEProperty)
                    {
                        line2.StartPoint = point3 + vector2 * this.Data.PropertyD1;
                    }
                    else
                    {
                        line2.StartPoint = point3 - vector2 * this.Data.PropertyD1;
                    }
                }

                // The helper is the vertical segment from line1's end height up to line2's start.
                // It is built only as geometry for the intersection and is never inserted.
                Tekla.Structures.Drawing.Line markLine2 = new Tekla.Structures.Drawing.Line(this.view, new Point(line2.StartPoint.X, line1.EndPoint.Y), new Point(line2.StartPoint));

                // For a mark parallel with X under the V-or-E sub type, the helper instead runs
                // from line2's start along the unit normal of vector1. For vector1 = (1,0,0) that
                // normal is (0,-1,0).
                if (this.Data.MarkMainType == MarkMainType.ParallelWithXAxis && this.Data.MarkSubType == MarkSubType.DefinedByVPropertyOrEProperty)
                {
                    Vector orthogonalVector = new Vector(vector1.Y, -vector1.X, 0.0);
                    orthogonalVector.Normalize();
                    markLine2 = new Tekla.Structures.Drawing.Line(this.view, new Point(line2.StartPoint + orthogonalVector), new Point(line2.StartPoint));
                }

                // A null result means no intersection was found. In that case line1 keeps its
                // start and createLine3 is left unchanged.
                Point intersectionPoint = FindLineIntersect(point3, vector1, markLine2, true);

                if (intersectionPoint != null)
                {
                    line1.StartPoint = intersectionPoint;

                    // An extra leader from line1's new start to nearIntersect is drawn only when
                    // D1 is longer than the horizontal gap between point3 and nearIntersect and
                    // the points type is PointsAndLine. It also needs the ending to be
                    // EdgeOfProfile or PropertyC to be non-negative.
                    if (Compare.GT(Data.PropertyD1, Math.Abs(point3.X - nearIntersect.X)) && this.Data.MarkPointsType == MarkPointsType.PointsAndLine)
                    {
                        if (this.Data.MarkEndingType == MarkEndingType.EdgeOfProfile || !Compare.LT(Data.PropertyC, 0))
                        {
                            int num = this.Data.LineColorLeader;
                            Tekla.Structures.Drawing.Line markLine = new Tekla.Structures.Drawing.Line(this.view, this.line1.StartPoint, nearIntersect);
                            markLine.Attributes.Line.Color = GetTeklaColourByComboboxIndex(num);
                            markLine.Attributes.Line.Type = Constants.LineTypes[this.Data.LineTypeLeader];

                            // Leader type index 7 skips inserting the segment into the view, but
                            // the segment is still recorded in LineList below.
                            if (this.Data.LineTypeLeader != 7)
                                markLine.Insert();

                            // IsLineInList keeps LineList from getting a second copy of the same
                            // segment.
                            if (!IsLineInList(markLine))
                                this.LineList.Add(new Line(markLine.StartPoint, markLine.EndPoint));
                        }
                    }
                    createLine3 = true;
                }
            }
        }

        /// <summary>
        /// Handles the case where the lines are not parallel and D1 is not usable. It places the
        /// start points from V (H-or-V sub type) or from E (V-or-E sub type). It writes the
        /// resulting point4 back into pointList[3], so the caller sees the new value.
        /// </summary>
        private void SetLinesOption2NotParallelLinesNotExistD1(ref List<Point> pointList, List<Vector> vectorList, LineProperties properties, int orientation, ref bool createLine3)
        {
            Point point2 = pointList[1];
            Point point3 = pointList[2];
            Point point4 = pointList[3];
            Vector vector1 = vectorList[0];

            // Builds a horizontal line V above or below point2, with orientation choosing the
            // side, spanning the X range between the two line ends. The ray from point3 along
            // vector1 meets it at line1's start, and line2 starts directly across at point3's
            // height.
            if (this.Data.MarkSubType == MarkSubType.DefinedByHPropertyOrVProperty && properties.ExistVProperty)
            {
                Tekla.Structures.Drawing.Line perpindicular = new Tekla.Structures.Drawing.Line(this.view, new Point(line1.EndPoint.X, point2.Y + orientation * this.Data.PropertyV), new Point(line2.EndPoint.X, point2.Y + orientation * this.Data.PropertyV));
                
                point4 = FindLineIntersect(point3, vector1, perpindicular, true);

                if (point4 != null)
                {                    
                    line1.StartPoint = point4;
                    line2.StartPoint = new Point(point4.X, point3.Y);
                    createLine3 = true;
                }
            }
            // Offsets point3 by E to both sides of vector1 along its unit normal. For example,
            // with E = 50 and vector1 = (1,0,0), point7 = point3 + (0,-50,0) and point8 = point3 +
            // (0,50,0).
            if (this.Data.MarkSubType == MarkSubType.DefinedByVPropertyOrEProperty && properties.ExistEProperty)
            {
                Vector orthogonalVector = new Vector(vector1.Y, -vector1.X, 0.0);
                orthogonalVector.Normalize();
                Point point7 = new Point(point3 + this.Data.PropertyE * orthogonalVector);
                Point point8 = new Point(point3 + this.Data.PropertyE * -1.0 * orthogonalVector);

                // The offset point nearer to point2 is kept. On a tie, point7 stays.
                if (Compare.LT(Tekla.Structures.Geometry3d.Distance.PointToPoint(point8, point2), Tekla.Structures.Geometry3d.Distance.PointToPoint(point2, point7)))
                    point7 = point8;

                // A ray from the chosen offset point, parallel to vector1, meets line2 at line2's
                // new start.
                point4 = this.FindLineIntersect(point7, vector1, line2, true);

                if (point4 != null)
                {
                    double num2 = Tekla.Structures.Geometry3d.Distance.PointToPoint(point7, point4);
                    line2.StartPoint = point4;
                    // line1 starts the same distance along vector1 from point3 as the intersection
                    // lies from the offset point. This keeps both starts on a line at right angles
                    // to vector1.
                    line1.StartPoint = point3 + num2 * vector1;
                    createLine3 = true;
                }
            }
            // When the intersection failed, this stores null. When neither block ran, it stores
            // the original pointList[3] back.
            pointList[3] = point4;
        }

        /// <summary>
        /// Handles marks whose two lines are parallel with the X axis. It shifts line2 vertically
        /// by the Y gap between pointList[0] and pointList[1], or by V or E, and then sets line1's
        /// start straight above or below line2's start. It also sets parallelLinesX and may return
        /// line2 through result.
        /// </summary>
        private void SetLinesOption2ParallelLinesWithX(List<Point> pointList, List<Vector> vectorList, LineDistances lineDistances, LineProperties properties, ref int orientation, ref bool createLine3, ref Tekla.Structures.Drawing.Line result)
        {
            Point point = pointList[0];
            Point point2 = pointList[1];
            Point nearIntersect = pointList[2];

            Vector vector = vectorList[0];
            Vector vector2 = vectorList[1];

            // orientation keeps the value passed in unless pointList[0] lies above pointList[1].
            // In that case it becomes -1, so the shifts below go downward.
            if (Compare.GT(point.Y, point2.Y))
            {
                orientation = -1;
            }

            // num is the vertical gap between the two points. For example, Y values of 300 and 100
            // give num = 200, with orientation -1.
            double num = Math.Abs(point.Y - point2.Y);
            this.parallelLinesX = true;

            #region DefinedByEProperty

            if (this.Data.MarkSubType == MarkSubType.DefinedByEProperty)
            {
                if (properties.ExistD1Property && properties.ExistEProperty)
                {
                    line1.StartPoint = nearIntersect + vector * this.Data.PropertyE;
                }
                else
                {
                    line1.StartPoint = nearIntersect + vector * this.Data.PropertyD1;
                }

                // Shifts both ends of line2 by the same amount, so the line moves without changing
                // direction. After that, its start is pulled back along vector2 by D1.
                line2.StartPoint.Y += num * orientation;
                line2.EndPoint.Y += num * orientation;
                line2.StartPoint -= vector2 * this.Data.PropertyD1;
                createLine3 = true;
            }

            #endregion

            #region DefinedByHPropertyOrVProperty or DefinedByVPropertyOrEProperty

            // The H-or-V and V-or-E sub types share one placement. Only the size of the vertical
            // shift and the choice of line2's start differ.
            if (this.Data.MarkSubType == MarkSubType.DefinedByHPropertyOrVProperty || this.Data.MarkSubType == MarkSubType.DefinedByVPropertyOrEProperty)
            {
                if (properties.ExistD1Property)
                {
                    if (this.Data.MarkSubType == MarkSubType.DefinedByHPropertyOrVProperty)
                        line2.StartPoint = nearIntersect - vector2 * this.Data.PropertyD1;

                    line2.StartPoint.Y += num * orientation;
                    line2.EndPoint.Y += num * orientation;
                }
                else if (this.Data.MarkSubType == MarkSubType.DefinedByHPropertyOrVProperty)
                {
                    // Without D1, H-or-V starts line2 halfway between P2 and P3 back along vector2
                    // and shifts it by V. For example, DistanceP2P3 = 120 puts the start 60 back
                    // from nearIntersect.
                    line2.StartPoint = nearIntersect - vector2 * (lineDistances.DistanceP2P3 / 2.0);
                    line2.StartPoint.Y += this.Data.PropertyV * orientation;
                    line2.EndPoint.Y += this.Data.PropertyV * orientation;
                }
                else
                {
                    // Without D1, V-or-E keeps line2's start and shifts the line by E.
                    line2.StartPoint.Y += this.Data.PropertyE * orientation;
                    line2.EndPoint.Y += this.Data.PropertyE * orientation;
                }

                // result is set to line2 before line1 is adjusted.
                result = line2;
                
                // A vertical ray from line2's start, pointing in the orientation direction, meets
                // line1 at line1's new start. A null intersection leaves line1 unchanged.
                Point point2temp = this.FindLineIntersect(line2.StartPoint, new Vector(0.0, orientation, 0.0), line1, true);

                if (point2temp != null)
                {
                    line1.StartPoint = point2temp;
                    createLine3 = true;
                }
            }
            #endregion
        }

        /// <summary>
        /// Sets up orientation from the X order of pointList[0] and pointList[1], with -1 when the
        /// first lies to the right. Only marks parallel with the Y axis are handled. The case is
        /// chosen by whether line1 and line2 end at the same X and whether D1 is usable. The
        /// returned orientation includes any change made by the not-parallel, no-D1 branch.
        /// </summary>
        private int SetLinesOption3(ref List<Point> pointList, List<Vector> vectorList, LineDistances lineDistances, LineProperties properties, ref bool createLine3, ref Tekla.Structures.Drawing.Line result)
        {
            int orientation = 1;
            Point point = pointList[0];
            Point point2 = pointList[1];
            Point point3 = pointList[2];

            if (Compare.GT(point.X, point2.X))
            {
                orientation = -1;
            }

            // For any other main type, the lines are left as they are, and only the X-based
            // orientation is returned.
            if (this.Data.MarkMainType == MarkMainType.ParallelWithYAxis)
            {
                if (Compare.EQ(this.line1.EndPoint.X, this.line2.EndPoint.X))
                {
                    SetLinesOption3ParallelLinesWithY(pointList, vectorList, lineDistances, properties, orientation, ref createLine3, ref result);
                }
                else if (properties.ExistD1Property)
                {
                    SetLinesOption3NotParallelLinesExistD1(point3, vectorList, properties, orientation, ref createLine3);
                }
                else
                {
                    SetLinesOption3NotParallelLinesNotExistD1(ref pointList, vectorList, properties, ref orientation, ref createLine3);
                }
            }
            return orientation;
        }

        /// <summary>
        /// Handles Y-parallel marks whose lines are not parallel and that have a usable D1. The E
        /// sub type is handled as in option 2. The other defined sub types always start line2 D1
        /// along vector2 and then project that start onto line1.
        /// </summary>
        private void SetLinesOption3NotParallelLinesExistD1(Point point3, List<Vector> vectorList, LineProperties properties, int orientation, ref bool createLine3)
        {
            Vector vector1 = vectorList[0];
            Vector vector2 = vectorList[1];

            if (this.Data.MarkSubType == MarkSubType.DefinedByEProperty)
            {
                line2.StartPoint = point3 + vector2 * this.Data.PropertyD1;
                if (properties.ExistEProperty)
                {
                    line1.StartPoint = point3 + vector1 * this.Data.PropertyE;
                }
                else
                {
                    line1.StartPoint = point3 + vector1 * this.Data.PropertyD1;
                }
                createLine3 = true;
            }
            if (this.Data.MarkSubType != MarkSubType.NotDefined && this.Data.MarkSubType != MarkSubType.DefinedByEProperty)
            {
                line2.StartPoint = point3 + vector2 * this.Data.PropertyD1;
                Point intersectionPoint;

                // H-or-V projects horizontally, in the orientation direction along X.
                if (this.Data.MarkSubType == MarkSubType.DefinedByHPropertyOrVProperty)
                {
                    Vector orthogonalVector = new Vector(orientation, 0.0, 0.0);
                    intersectionPoint = FindLineIntersect(line2.StartPoint, orthogonalVector, line1, true);
                }
                else
                {
                    // The other sub types project at right angles to vector1. When vector1 has no
                    // Y part, (vector1.Y, -vector1.X) is used; otherwise the opposite normal
                    // (-vector1.Y, vector1.X) is used. For example, vector1 = (0.6,0.8) gives
                    // (-0.8,0.6). The normal is not normalized.
                    if (Compare.ZR(vector1.Y))
                    {
                        Vector orthogonVector = new Vector(vector1.Y,-1 * vector1.X , 0.0);
                        intersectionPoint = FindLineIntersect(line2.StartPoint, orthogonVector, line1, true);
                    }
                    else
                    {
                        Vector orthogonVector = new Vector(-1 * vector1.Y,vector1.X, 0.0);
                        intersectionPoint = FindLineIntersect(line2.StartPoint, orthogonVector, line1, true);
                    }
                }

                if (intersectionPoint != null)
                {
                    line1.StartPoint = intersectionPoint;
                    createLine3 = true;
                }
            }
        }

        /// <summary>
        /// Handles Y-parallel marks without D1. H-or-V with a usable H is handed to the
        /// MarkSubType2 helper. V-or-E with a usable E places the starts through an offset of E
        /// from point3, and may draw a leader. point4 is written back to pointList[3], including a
        /// null when the intersection failed.
        /// </summary>
        private void SetLinesOption3NotParallelLinesNotExistD1(ref List<Point> pointList, List<Vector> vectorList, LineProperties properties, ref int orientation, ref bool createLine3)
        {
            Point point2 = pointList[1];
            Point point3 = pointList[2];
            Point point4 = pointList[3];
            Vector vector1 = vectorList[0];

            if (this.Data.MarkSubType == MarkSubType.DefinedByHPropertyOrVProperty && properties.ExistHProperty)
            {
                SetLinesOption3NotParallelLinesNotExistD1MarkSubType2(pointList, vectorList, ref orientation, ref createLine3);
            }

            if (this.Data.MarkSubType == MarkSubType.DefinedByVPropertyOrEProperty && properties.ExistEProperty)
            {
                Vector orthogonalVector = new Vector(vector1.Y, -vector1.X, 0.0);
                orthogonalVector.Normalize();
                Point point7 = new Point(point3 + this.Data.PropertyE * orthogonalVector);
                Point point8 = new Point(point3 - this.Data.PropertyE * orthogonalVector);
                double distanceP2E = 0.0;

                // Unlike option 2, this picks the offset point by vertical distance to point2
                // only. On a tie, point8 is chosen.
                if (Compare.LT(Math.Abs(point7.Y - point2.Y), Math.Abs(point2.Y - point8.Y)))
                {
                    point4 = this.FindLineIntersect(point7, vector1, line2, true);
                    if (point4 != null)
                        distanceP2E = Distance.PointToPoint(point7, point4);
                }
                else
                {
                    point4 = this.FindLineIntersect(point8, vector1, line2, true);

                    if (point4 != null)
                        distanceP2E = Distance.PointToPoint(point8, point4);
                }


                if (point4 != null)
                {
                    line2.StartPoint = point4;
                    // line1 starts as far along vector1 from point3 as the intersection lies from
                    // the chosen offset point.
                    line1.StartPoint = point3 + distanceP2E * vector1;

                    // The leader is the vertical segment from point2's height up to line2's new
                    // start.
                    Tekla.Structures.Drawing.Line markLine = new Tekla.Structures.Drawing.Line(this.view, new Point(line2.StartPoint.X, point2.Y), line2.StartPoint);

                    // The leader is drawn only when it has length and the ending type is
                    // EdgeOfProfile. Index 7 again skips insertion but still records the segment.
                    if (!Point.AreEqual(markLine.StartPoint, markLine.EndPoint) && this.Data.MarkEndingType == MarkEndingType.EdgeOfProfile)
                    {
                        int num = this.Data.LineColorLeader;
                        markLine.Attributes.Line.Color = GetTeklaColourByComboboxIndex(num);
                        markLine.Attributes.Line.Type = Constants.LineTypes[this.Data.LineTypeLeader];

                        if (this.Data.LineTypeLeader != 7)
                            markLine.Insert();

                        if (!IsLineInList(markLine))
                            this.LineList.Add(new Line(markLine.StartPoint, markLine.EndPoint));
                    }

                    createLine3 = true;
                }
            }
            pointList[3] = point4;
        }

        /// <summary>
        /// Here point3 is pointList[1] and point4 is pointList[2], which differs from the names in
        /// the callers. The orientation set here is passed back to SetLinesOption3 through ref.
        /// </summary>
        private void SetLinesOption3NotParallelLinesNotExistD1MarkSubType2(List<Point> pointList, List<Vector> vectorList, ref int orientation, ref bool createLine3)
        {
            Point point3 = pointList[1];
            Point point4 = pointList[2];

            Vector vector1 = vectorList[0];

            // orientation is -1 only when line1 ends left of point4 and line2 ends above it. In
            // every other case it is 1.
            if (Compare.LT(line1.EndPoint.X, point4.X) && Compare.GT(line2.EndPoint.Y, point4.Y))
            {
                orientation = -1;
            }
            else
            {
                orientation = 1;
            }

            // Vertical helper line placed H to the side of point4, spanning line2's Y range. For
            // example, with point4.X = 500, H = 80 and orientation -1, it lies at X = 420.
            Tekla.Structures.Drawing.Line perpindicular = new Tekla.Structures.Drawing.Line(this.view, new Point(point4.X + orientation * this.Data.PropertyH, line2.StartPoint.Y), new Point(point4.X + orientation * this.Data.PropertyH, line2.EndPoint.Y));

            Point point2temp = FindLineIntersect(point4, vector1, perpindicular, true);

            if (point2temp != null)
            {
                line1.StartPoint = point2temp;
                // line2 keeps its X and takes the intersection's height, so both starts sit at the
                // same Y.
                line2.StartPoint = new Point(line2.StartPoint.X, point2temp.Y);

                Tekla.Structures.Drawing.Line markLine = new Tekla.Structures.Drawing.Line(this.view, new Point(line2.StartPoint.X, point3.Y), line2.StartPoint);

                if (!Point.AreEqual(markLine.StartPoint, markLine.EndPoint) && this.Data.MarkEndingType == MarkEndingType.EdgeOfProfile)
                {
                    int num = this.Data.LineColorLeader;
                    markLine.Attributes.Line.Color = GetTeklaColourByComboboxIndex(num);
                    markLine.Attributes.Line.Type = Constants.LineTypes[this.Data.LineTypeLeader];

                    if (this.Data.LineTypeLeader != 7)
                        markLine.Insert();

                    if (!IsLineInList(markLine))
                        this.LineList.Add(new Line(markLine.StartPoint, markLine.EndPoint));
                }

                createLine3 = true;
            }
            
        }

        /// <summary>
        /// Handles Y-parallel marks where line1 and line2 end at the same X. It shifts line2
        /// sideways by the X gap between pointList[0] and pointList[1], or by H or E, and then sets
        /// line1's start horizontally across from line2's start. It also sets parallelLinesY and
        /// may return line2 through result.
        /// </summary>
        private void SetLinesOption3ParallelLinesWithY(List<Point> pointList, List<Vector> vectorList, LineDistances lineDistances, LineProperties properties, int orientation, ref bool createLine3, ref Tekla.Structures.Drawing.Line result)
        {
            Point point = pointList[0];
            Point point2 = pointList[1];
            Point nearIntersect = pointList[2];

            Vector vector1 = vectorList[0];
            Vector vector2 = vectorList[1];

            double num = Math.Abs(point.X - point2.X);
            parallelLinesY = true;

            #region DefinedByEProperty

            if (this.Data.MarkSubType == MarkSubType.DefinedByEProperty)
            {
                if (properties.ExistD2Property)
                {
                    // When D2 is usable, D1 becomes DistanceP1P3 - D2 if D2 is the shorter of the
                    // two, and half of DistanceP1P3 otherwise. For example, DistanceP1P3 = 200 and
                    // D2 = 50 give D1 = 150.
                    if (Compare.LT(Data.PropertyD2, lineDistances.DistanceP1P3))
                    {
                        Data.PropertyD1 = lineDistances.DistanceP1P3 - Data.PropertyD2;
                    }
                    else
                    {
                        Data.PropertyD1 = lineDistances.DistanceP1P3 / 2.0;
                    }
                }

                // A D1 longer than DistanceP1P3, or one marked as not original, is reset to half
                // of DistanceP1P3. This applies even after the D2 step above.
                if (Compare.GT(Data.PropertyD1, lineDistances.DistanceP1P3) || !properties.OriginD1)
                {
                    Data.PropertyD1 = lineDistances.DistanceP1P3 / 2.0;
                }

                if (properties.ExistD1Property && properties.ExistEProperty)
                {
                    line1.StartPoint = nearIntersect + vector1 * this.Data.PropertyE;
                }
                else
                {
                    line1.StartPoint = nearIntersect + vector1 * this.Data.PropertyD1;
                }

                // line2 is moved only when the two points differ in X. Its start is then pulled
                // back along vector2 by the part of DistanceP1P3 left after D1.
                if (Compare.NE(point.X, point2.X))
                {
                    line2.StartPoint.X += num * orientation;
                    line2.EndPoint.X += num * orientation;

                    line2.StartPoint -= vector2 * (lineDistances.DistanceP1P3 - this.Data.PropertyD1);
                }
                createLine3 = true;
            }

            #endregion

            #region DefinedByHPropertyOrVProperty or DefinedByVPropertyOrEProperty

            if (this.Data.MarkSubType == MarkSubType.DefinedByHPropertyOrVProperty || this.Data.MarkSubType == MarkSubType.DefinedByVPropertyOrEProperty)
            {
                // When the two points share an X, line2 is not moved, and only line1 is placed
                // from it below.
                if (Compare.NE(point.X, point2.X))
                {
                    if (properties.ExistD1Property)
                    {
                        line2.StartPoint = nearIntersect - vector2 * this.Data.PropertyD1;                        
                        line2.StartPoint.X += num * orientation;
                        line2.EndPoint.X += num * orientation;
                    }
                    else
                    {
                        line2.StartPoint = nearIntersect - vector2 * (lineDistances.DistanceP2P3 / 2.0);

                        if (this.Data.MarkSubType == MarkSubType.DefinedByHPropertyOrVProperty)
                        {
                            line2.StartPoint.X += this.Data.PropertyH * orientation;
                            line2.EndPoint.X += this.Data.PropertyH * orientation;
                        }
                        else
                        {
                            line2.StartPoint.X += this.Data.PropertyE * orientation;
                            line2.EndPoint.X += this.Data.PropertyE * orientation;
                        }
                    }
                }

                result = line2;
                
                // A ray along +X from line2's start meets line1 at line1's new start. A null
                // intersection leaves line1 unchanged.
                Point point2temp = this.FindLineIntersect(line2.StartPoint, new Vector(1.0, 0.0, 0.0), line1, true);

                if (point2temp != null)
                {
                    line1.StartPoint = point2temp;
                    createLine3 = true;
                }
            }
            #endregion
        }

        /// <summary>
        /// Places both start points from an angle built from A1 and A2 together with H or V. Before
        /// that, it may write a new D1 into Data. Nothing changes when nearIntersect coincides with
        /// point2.
        /// </summary>
        private void SetLinesOption4SubType1And2And3(List<Point> pointList, List<Vector> vectorList, double distanceP2P3, LineProperties properties, ref bool createLine3)
        {
            Point point2 = pointList[1];
            Point nearIntersect = pointList[2];
            Vector vector2 = vectorList[1];

            // A missing D1 defaults to half of DistanceP2P3. It is then cut to half of H (for
            // H-or-V with H) or half of V when it is not shorter than that value. For example,
            // with D1 = 100 and H = 80, D1 becomes 40.
            if (!Point.AreEqual(nearIntersect, point2))
            {
                if (!properties.ExistD1Property)
                {
                    this.Data.PropertyD1 = distanceP2P3 / 2.0;
                }

                if (this.Data.MarkSubType == MarkSubType.DefinedByHPropertyOrVProperty && properties.ExistHProperty)
                {
                    if (Compare.GE(this.Data.PropertyD1, this.Data.PropertyH))
                    {
                        this.Data.PropertyD1 = this.Data.PropertyH / 2.0;
                    }
                }
                else if (properties.ExistVProperty && Compare.GE(this.Data.PropertyD1, this.Data.PropertyV))
                {
                    this.Data.PropertyD1 = this.Data.PropertyV / 2.0;
                }

                // Candidate start for line2, D1 along vector2 from nearIntersect. It is applied
                // only if one of the branches below marks createLine3.
                Point point2topoint3 = new Point(nearIntersect + vector2 * this.Data.PropertyD1);

                if (this.Data.MarkSubType == MarkSubType.DefinedByHPropertyOrVProperty && properties.ExistHProperty)
                {
                    if (Compare.LE(Tekla.Structures.Geometry3d.Distance.PointToPoint(point2topoint3, nearIntersect), this.Data.PropertyH))
                    {
                        // The angle passed is A1 + A2 + 90. For example, A1 = 10 and A2 = 20 give
                        // 120. The V branch below passes 180 minus that, which here is 60. The
                        // same variable is also handed by ref.
                        double sideBetweenTwoSidesAndAngle = this.Data.PropertyA1 + this.Data.PropertyA2 + 90.0;
                        double hypotenuseP1P3 = ReturnThirdSide(this.Data.PropertyH, this.Data.PropertyD1, sideBetweenTwoSidesAndAngle, ref sideBetweenTwoSidesAndAngle);

                        if (hypotenuseP1P3 > 0.0)
                        {
                            line1.StartPoint = nearIntersect + ((vectorList[0] * hypotenuseP1P3));
                            createLine3 = true;
                        }
                    }
                }
                else if (properties.ExistVProperty && Compare.LE(Tekla.Structures.Geometry3d.Distance.PointToPoint(point2topoint3, nearIntersect), this.Data.PropertyV))
                {
                    double sideBetweenTwoSidesAndAngle = this.Data.PropertyA1 + this.Data.PropertyA2 + 90.0; ;
                    // A side of zero or less from ReturnThirdSide leaves line1 unchanged. Here
                    // line1's start is laid back against vector1, while the H branch lays it
                    // forward.
                    double hypotenuseP2P3 = ReturnThirdSide(this.Data.PropertyV, this.Data.PropertyD1, 180 - sideBetweenTwoSidesAndAngle, ref sideBetweenTwoSidesAndAngle);

                    if (hypotenuseP2P3 > 0.0)
                    {
                        line1.StartPoint = nearIntersect - (vectorList[0] * hypotenuseP2P3);
                        createLine3 = true;
                    }
                }

                // createLine3 is a ref value, so a true coming in from the caller also applies
                // line2's candidate start.
                if (createLine3)
                {
                    line2.StartPoint = point2topoint3;
                }
            }
        }


        /// <summary>
        /// Builds the LineProperties flags for the current sub type. All flags start false except
        /// OriginD1. It may also overwrite D1, D2-derived, E, H or V values in Data as it goes.
        /// </summary>
        private LineProperties SetLinesProperties(Point point2, Point point3, LineDistances lineDistances)
        {
            LineProperties properties = new LineProperties();

            properties.ExistD1Property = false;
            properties.ExistD2Property = false;
            properties.ExistEProperty = false;
            properties.ExistHProperty = false;
            properties.OriginD1 = true;
            properties.ExistVProperty = false;

            // For a NotDefined sub type, no sub-type checks run, and only the final D1 check
            // applies.
            if (this.Data.MarkSubType != MarkSubType.NotDefined)
            {
                if (this.Data.MarkSubType == MarkSubType.DefinedByEProperty)
                {                    
                    this.SetLinesPropertiesMarkSubType1(lineDistances.DistanceP2P3, lineDistances.DistanceP1P3, ref properties);
                }
                
                if (this.Data.MarkSubType == MarkSubType.DefinedByHPropertyOrVProperty || this.Data.MarkSubType == MarkSubType.DefinedByVPropertyOrEProperty)
                {
                    SetLinesPropertiesMarkSubTypeWithout4(point2, point3, lineDistances, ref properties);                    
                }
                
                if (this.Data.MarkSubType == MarkSubType.DefinedByHPropertyAndVProperty)
                {
                    SetLinesPropertiesMarkSubType4(lineDistances, ref properties);
                }

                // A D1 longer than DistanceP1P3 with no E supplies a fallback E of half of
                // DistanceP1P3. For example, DistanceP1P3 = 300 gives E = 150.
                if (properties.ExistD1Property && !properties.ExistEProperty && Compare.GT(Data.PropertyD1, lineDistances.DistanceP1P3))
                {
                    Data.PropertyE = lineDistances.DistanceP1P3 / 2.0;
                    properties.ExistEProperty = true;
                }
            }

            // After this step, ExistD1Property can only be true when D1 is greater than zero.
            if (properties.ExistD1Property && Compare.LE(Data.PropertyD1, 0.0))
            {
                properties.ExistD1Property = false;
            }

            return properties;
        }

        /// <summary>
        /// Checks E and D1 for the E sub type. E is usable only when it lies strictly between zero
        /// and DistanceP1P3. A D1 outside the range from above zero up to DistanceP2P3 is replaced,
        /// and OriginD1 is then set to false.
        /// </summary>
        private void SetLinesPropertiesMarkSubType1(double distanceP2P3, double distanceP1P3, ref LineProperties properties)
        {
            // The replacement for D1 is DistanceP2P3 - D2 when D2 lies strictly inside the range;
            // otherwise it is half the distance. For example, with DistanceP2P3 = 300, D2 = 100
            // gives D1 = 200, and D2 = 400 gives D1 = 150.
            if (Compare.GT(Data.PropertyE, 0.0) && Compare.LT(Data.PropertyE, distanceP1P3))
            {
                if (Compare.LE(Data.PropertyD1, 0.0) || Compare.GT(Data.PropertyD1, distanceP2P3))
                {
                    if (Compare.GT(Data.PropertyD2, 0.0) && Compare.LT(Data.PropertyD2, distanceP2P3))
                    {
                        Data.PropertyD1 = distanceP2P3 - Data.PropertyD2;
                        properties.ExistD2Property = true;
                    }
                    else
                    {
                        Data.PropertyD1 = distanceP2P3 / 2.0;
                    }
                    properties.OriginD1 = false;
                }
                properties.ExistD1Property = true;
                properties.ExistEProperty = true;
            }
            else if (Compare.LE(Data.PropertyD1, 0.0) || Compare.GT(Data.PropertyD1, distanceP2P3))
            {
                if (Compare.GT(Data.PropertyD2, 0.0) && Compare.LT(Data.PropertyD2, distanceP2P3))
                {
                    Data.PropertyD1 = distanceP2P3 - Data.PropertyD2;
                    properties.ExistD2Property = true;
                }
                else
                {
                    Data.PropertyD1 = distanceP2P3 / 2.0;
                }
                properties.OriginD1 = false;
            }

            // D1 is always flagged here. SetLinesProperties still clears the flag later when D1 is
            // not greater than zero.
            properties.ExistD1Property = true;
        }

        /// <summary>
        /// Checks H and V for the H-and-V sub type. V counts only when it lies strictly between
        /// zero and DistanceP2E, and H only when it lies strictly between zero and DistanceP1P2.
        /// </summary>
        private void SetLinesPropertiesMarkSubType4(LineDistances lineDistances, ref LineProperties properties)
        {
            if (Compare.GT(Data.PropertyV, 0.0) && Compare.LT(Data.PropertyV, lineDistances.DistanceP2E))
            {
                properties.ExistVProperty = true;
            }

            if (Compare.GT(Data.PropertyH, 0.0) && Compare.LT(Data.PropertyH, lineDistances.DistanceP1P2))
            {
                properties.ExistHProperty = true;
            }

            // The D1 flag is set by this helper, which is given DistanceP2P3.
            SetLinesPropertiesMarkSubType4CheckD1Property(lineDistances.DistanceP2P3, ref properties);

            // When neither H nor V is usable but D1 is, V falls back to half of D1. For
            // LineWithAngles marks, H falls back to D1.
            if (!properties.ExistVProperty && !properties.ExistHProperty && properties.ExistD1Property)
            {
                Data.PropertyV = Data.PropertyD1 / 2;
                properties.ExistVProperty = true;

                if (Data.MarkMainType == MarkMainType.LineWithAngles)
                {
                    Data.PropertyH = Data.PropertyD1;
                    properties.ExistHProperty = true;
                }
            }

            double squaredH = this.Data.PropertyH * this.Data.PropertyH;
            double squaredV = this.Data.PropertyV * this.Data.PropertyV;

            // When H and V together reach further than DistanceP2P3, both are reset to a third of
            // DistanceP2E. For example, H = 300 and V = 400 reach 500; with DistanceP2P3 = 450 and
            // DistanceP2E = 600, both become 200.
            if (properties.ExistVProperty && properties.ExistHProperty && Compare.GT(Math.Sqrt(squaredH + squaredV), lineDistances.DistanceP2P3))
            {
                Data.PropertyV = lineDistances.DistanceP2E / 3.0;
                Data.PropertyH = lineDistances.DistanceP2E / 3.0;
            }
        }

    }
}
