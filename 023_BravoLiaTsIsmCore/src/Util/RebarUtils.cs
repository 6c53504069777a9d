/*
 * Classifies Tekla reinforcement against its host beam and derives spacing and layout data from
 * it. Methods read either the modeled input polygons of a rebar or the per-bar shapes returned by
 * GetRebarGeometries(false). They turn pairs of points into vectors, lines or segments, and judge
 * direction with the GeometricUtils parallel and perpendicular tests. The tie-shape predicates all
 * build on GetPolygonSegmentsFromReinforcement, spacing grouping combines GetRebarNominalSpacings
 * with the measured GetRebarSpacings, and the layout path reuses the per-bar segment extraction.
 * All members are static and keep no state between calls.
 */
namespace BravoLia.TsIsmCore.Util
{
    using BravoLia.TsIsmCore.Model.Bean;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Tekla.Structures.Geometry3d;
    using Tekla.Structures.Model;

    /// <summary>
    ///  Utility class for rebar.
    /// </summary>
    public static class RebarUtils
    {
        /// <summary>
        /// Verify if a rebar is longitudinal rebar.
        /// </summary>
        /// <param name="rebar">Rebar object.</param>
        /// <param name="beam">Target beam.</param>
        /// <returns>True if is longitudinal; false otherwise.</returns>
        public static bool IsValidLongitudinalRebar(RebarGroup rebar, Beam beam)
        { 
            // Can only have 1 polygon, also 1 polygon can only have 2 points
            if (rebar.Polygons.Count > 1)
            { 
                return false; 
            }

            // With exactly one polygon left, a polygon of more than two points is a bent bar and
            // is rejected, so only a straight two-point input line can pass.
            if ((rebar.Polygons[0] as Polygon).Points.Count > 2)
            {
                return false;
            }

            // The bar direction runs from the first to the last polygon point, which in the
            // two-point case is the bar's own axis.
            var firstPoint = (rebar.Polygons[0] as Polygon).Points[0] as Point;
            var secondPoint = (rebar.Polygons[0] as Polygon).Points[(rebar.Polygons[0] as Polygon).Points.Count - 1] as Point;
            var vector1 = new Vector(secondPoint - firstPoint);
            var pointBeamOrigin = (beam as ModelObject).GetCoordinateSystem().Origin;
            // Adding the unit X axis to the origin and subtracting the origin again gives the
            // beam's local X direction as a length-1 vector. A bar counts as longitudinal when its
            // direction is parallel to it.
            var pointBeamXAxis = (beam as ModelObject).GetCoordinateSystem().Origin + (1.0 * (beam as ModelObject).GetCoordinateSystem().AxisX.GetNormal());
            var vector2 = new Vector(pointBeamXAxis - pointBeamOrigin);
            return GeometricUtils.AreVectorParallel(vector1, vector2);
        }
        
        /// <summary>
        /// Same test for a circular group: its single input polygon must have at most two points,
        /// and the chord from its first to its last point must be parallel to the beam's local X
        /// axis.
        /// </summary>
        public static bool IsValidLongitudinalRebar(CircleRebarGroup rebar, Beam beam)
        {
            if (rebar.Polygon.Points.Count > 2)
            {
                return false;
            }

            var firstPoint = rebar.Polygon.Points[0] as Point;
            var secondPoint = rebar.Polygon.Points[rebar.Polygon.Points.Count - 1] as Point;
            var vector1 = new Vector(secondPoint - firstPoint);
            var pointBeamOrigin = (beam as ModelObject).GetCoordinateSystem().Origin;
            var pointBeamXAxis = (beam as ModelObject).GetCoordinateSystem().Origin + (1.0 * (beam as ModelObject).GetCoordinateSystem().AxisX.GetNormal());
            var vector2 = new Vector(pointBeamXAxis - pointBeamOrigin);
            return GeometricUtils.AreVectorParallel(vector1, vector2);
        }

        /// <summary>
        /// A two-point bar is longitudinal when its one leg runs along the beam X axis. A bar of
        /// four or more points qualifies when both its first and last legs do, whatever its middle
        /// legs do. Exactly three points, or fewer than two, returns false.
        /// </summary>
        public static bool IsValidLongitudinalRebar(SingleRebar rebar, Beam beam)
        {
            // The beam X direction is built once up front because both branches below compare
            // against it.
            var pointBeamOrigin = (beam as ModelObject).GetCoordinateSystem().Origin;
            var pointBeamXAxis = (beam as ModelObject).GetCoordinateSystem().Origin + (1.0 * (beam as ModelObject).GetCoordinateSystem().AxisX.GetNormal());
            var vector3 = new Vector(pointBeamXAxis - pointBeamOrigin);

            if (rebar.Polygon.Points.Count == 2)
            {
                var firstPoint = rebar.Polygon.Points[0] as Point;
                var secondPoint = rebar.Polygon.Points[rebar.Polygon.Points.Count - 1] as Point;
                var vector4 = new Vector(secondPoint - firstPoint);
                return GeometricUtils.AreVectorParallel(vector4, vector3);
            }
            else if (rebar.Polygon.Points.Count > 3)
            {
                // First leg is points 0 to 1, last leg is second-to-last to last point; for points
                // A, B, C, D both AB and CD must be parallel to the beam axis.
                var firstPoint = rebar.Polygon.Points[0] as Point;
                var secondPoint = rebar.Polygon.Points[1] as Point;
                var vector1 = new Vector(secondPoint - firstPoint);

                var thirdPoint = rebar.Polygon.Points[rebar.Polygon.Points.Count - 2] as Point;
                var fourthPoint = rebar.Polygon.Points[rebar.Polygon.Points.Count - 1] as Point;
                var vector2 = new Vector(fourthPoint - thirdPoint);
                return (GeometricUtils.AreVectorParallel(vector1, vector3) && GeometricUtils.AreVectorParallel(vector2, vector3));
            }
            // Reached for three-point bars with one bend and for polygons with fewer than two
            // points.
            return false;
        }

        /// <summary>
        /// Checks whether the chord from the first to the last point of the first input polygon is
        /// perpendicular to the beam's local X axis. Unlike the longitudinal test, no point count
        /// is enforced, so a bent bar is judged only by its end-to-end chord.
        /// </summary>
        public static bool IsPerpendicular(RebarGroup rebar, Beam beam)
        {
            var firstPoint = (rebar.Polygons[0] as Polygon).Points[0] as Point;
            var secondPoint = (rebar.Polygons[0] as Polygon).Points[(rebar.Polygons[0] as Polygon).Points.Count - 1] as Point;
            var vector1 = new Vector(secondPoint - firstPoint);
            var vector2 = (beam as ModelObject).GetCoordinateSystem().AxisX;
            return GeometricUtils.AreVectorPerpendicular(vector1, vector2);
        }

        /// <summary>
        /// Same chord test as the RebarGroup overload, applied to the circular group's single
        /// polygon.
        /// </summary>
        public static bool IsPerpendicular(CircleRebarGroup rebar, Beam beam)
        {
            var firstPoint = rebar.Polygon.Points[0] as Point;
            var secondPoint = rebar.Polygon.Points[rebar.Polygon.Points.Count - 1] as Point;
            var vector1 = new Vector(secondPoint - firstPoint);
            var vector2 = (beam as ModelObject).GetCoordinateSystem().AxisX;
            return GeometricUtils.AreVectorPerpendicular(vector1, vector2);
        }

        /// <summary>
        /// Same chord test applied to the single bar's polygon, again without any point-count
        /// check.
        /// </summary>
        public static bool IsPerpendicular(SingleRebar rebar, Beam beam)
        {
            var firstPoint = rebar.Polygon.Points[0] as Point;
            var secondPoint = rebar.Polygon.Points[rebar.Polygon.Points.Count - 1] as Point;
            var vector1 = new Vector(secondPoint - firstPoint);
            var vector2 = (beam as ModelObject).GetCoordinateSystem().AxisX;
            return GeometricUtils.AreVectorPerpendicular(vector1, vector2);
        }

        /// <summary>
        /// Verify if a rebar has equal spacing.
        /// </summary>
        /// <param name="rebarGroup">Rebar object.</param>
        /// <returns>True if equal; false otherwise.</returns>
        public static bool HasEqualSpacing(BaseRebarGroup rebarGroup)
        {
            // Spacing between neighbours is the distance from the previous bar's first point to
            // the infinite line through the current bar's first and last points. The first pair
            // sets the reference, and every later pair must stay within 0.001 of it. Spacings 150,
            // 150, 150.0005 give true; 150, 200 give false. With zero or one bar the loop never
            // runs and the result is true.
            ArrayList rebarGeometries = rebarGroup.GetRebarGeometries(false);
            double? confirmedSpacing = null;

            for (int i = 1; i < rebarGeometries.Count; i++)
            {
                var prevRebarGeometry = rebarGeometries[i - 1] as RebarGeometry;
                var rebarGeometry = rebarGeometries[i] as RebarGeometry;
                Line line = new Line(rebarGeometry.Shape.Points[0] as Point, rebarGeometry.Shape.Points[rebarGeometry.Shape.Points.Count - 1] as Point);
                var spacing = Distance.PointToLine(prevRebarGeometry.Shape.Points[0] as Point, line);
                if (!confirmedSpacing.HasValue)
                {
                    confirmedSpacing = spacing;
                }
                else if (Math.Abs(confirmedSpacing.Value - spacing) > 0.001)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Expresses the points of the first input polygon of a RebarGroup in the coordinates of
        /// the given plane, keeping the polygon order. Any other reinforcement type yields an empty
        /// list.
        /// </summary>
        public static List<Point> GetCustomBarLocalPosition(Reinforcement rebar, TransformationPlane localPlane)
        {
            var result = new List<Point>();
            var rebarGroup = rebar as RebarGroup;
            if (rebarGroup != null)
            {
                var polygon = rebarGroup.Polygons[0] as Polygon;
                foreach (Point point in polygon.Points)
                {
                    var transformedPoint = (localPlane as TransformationPlane).TransformationMatrixToLocal.Transform(point);
                    var p = new Point(transformedPoint.X, transformedPoint.Y, transformedPoint.Z);
                    result.Add(p);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns one measured spacing per adjacent pair of bars, so n bars give n - 1 values. For
        /// a spiral circular group nothing is measured: its first nominal spacing is returned as
        /// the only entry.
        /// </summary>
        public static List<double> GetRebarSpacings(BaseRebarGroup rebarGroup)
        {
            var spacings = new List<double>();
            if ((rebarGroup as CircleRebarGroup) is CircleRebarGroup && (rebarGroup as CircleRebarGroup).StirrupType == CircleRebarGroup.CircleRebarGroupStirrupTypeEnum.SPIRAL)
            {
                var circleRebarGroup = rebarGroup as CircleRebarGroup;
                spacings.Add((double)circleRebarGroup.Spacings[0]);
            }
            else
            {
                ArrayList rebarGeometries = rebarGroup.GetRebarGeometries(false);
                for (int i = 1; i < rebarGeometries.Count; i++)
                {
                    var prevRebarGeometry = rebarGeometries[i - 1] as RebarGeometry;
                    var rebarGeometry = rebarGeometries[i] as RebarGeometry;
                    Point firstPoint = rebarGeometry.Shape.Points[0] as Point;
                    Point secondPoint = rebarGeometry.Shape.Points[rebarGeometry.Shape.Points.Count - 1] as Point;
                    // A closed shape such as a tie starts and ends at the same point, which cannot
                    // define a line. With more than two points the second point is used instead,
                    // so the line follows the bar's first leg.
                    if (firstPoint == secondPoint && rebarGeometry.Shape.Points.Count > 2)
                    {
                        secondPoint = rebarGeometry.Shape.Points[1] as Point;
                    }

                    Line line = new Line(firstPoint, secondPoint);
                    // Measured like HasEqualSpacing, from the previous bar's first point to that
                    // line, but every value is kept and none is compared with a tolerance.
                    var spacing = Distance.PointToLine(prevRebarGeometry.Shape.Points[0] as Point, line);
                    spacings.Add(spacing);
                }
            }
            return spacings;
        }

        /// <summary>
        /// Copies the group's Spacings into doubles in stored order. The list may hold fewer values
        /// than there are gaps, which GroupRebarSpacings makes up for.
        /// </summary>
        public static List<double> GetRebarNominalSpacings(BaseRebarGroup rebarGroup)
        {
            var spacings = new List<double>();
            foreach (double s in rebarGroup.Spacings)
            {
                spacings.Add(s);
            }
            return spacings;
        }

        /// <summary>
        /// Recognizes a closed rectangular tie from the first input polygon of a RebarGroup. It
        /// needs exactly four segments, opposite segments parallel, pairs 1-2 and 3-4
        /// perpendicular, and opposite lengths equal within 0.0001. Points (0,0), (200,0),
        /// (200,300), (0,300), (0,0) give lengths 200, 300, 200, 300 and return true. An open
        /// four-point polygon yields only three segments and fails.
        /// </summary>
        public static bool IsRectangleTieRebar(Reinforcement rebar)
        {
            var segments = GetPolygonSegmentsFromReinforcement(rebar);
            if (segments.Count == 4)
            {
                LineSegment segment1 = segments[0];
                LineSegment segment2 = segments[1];
                LineSegment segment3 = segments[2];
                LineSegment segment4 = segments[3];
                var segmentLength1 = Distance.PointToPoint(segment1.Point1, segment1.Point2);
                var segmentLength2 = Distance.PointToPoint(segment2.Point1, segment2.Point2);
                var segmentLength3 = Distance.PointToPoint(segment3.Point1, segment3.Point2);
                var segmentLength4 = Distance.PointToPoint(segment4.Point1, segment4.Point2);
                if (GeometricUtils.AreVectorParallel(segment1.GetDirectionVector(), segment3.GetDirectionVector())
                    && GeometricUtils.AreVectorParallel(segment2.GetDirectionVector(), segment4.GetDirectionVector())
                    && GeometricUtils.AreVectorPerpendicular(segment1.GetDirectionVector(), segment2.GetDirectionVector())
                    && GeometricUtils.AreVectorPerpendicular(segment3.GetDirectionVector(), segment4.GetDirectionVector())
                    && Math.Abs(segmentLength1 - segmentLength3) < 0.0001
                    && Math.Abs(segmentLength2 - segmentLength4) < 0.0001)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Like the rectangle test but with a fifth segment that must be parallel to segments 1 and
        /// 3, so the polygon runs once around and continues along a side. The fifth segment's
        /// length is never compared.
        /// </summary>
        public static bool IsLappedTopRectangleTieRebar(Reinforcement rebar)
        {
            var segments = GetPolygonSegmentsFromReinforcement(rebar);
            if (segments.Count == 5)
            {
                LineSegment segment1 = segments[0];
                LineSegment segment2 = segments[1];
                LineSegment segment3 = segments[2];
                LineSegment segment4 = segments[3];
                LineSegment segment5 = segments[4];
                var segmentLength1 = Distance.PointToPoint(segment1.Point1, segment1.Point2);
                var segmentLength2 = Distance.PointToPoint(segment2.Point1, segment2.Point2);
                var segmentLength3 = Distance.PointToPoint(segment3.Point1, segment3.Point2);
                var segmentLength4 = Distance.PointToPoint(segment4.Point1, segment4.Point2);
                if (GeometricUtils.AreVectorParallel(segment1.GetDirectionVector(), segment3.GetDirectionVector())
                    && GeometricUtils.AreVectorParallel(segment1.GetDirectionVector(), segment5.GetDirectionVector())
                    && GeometricUtils.AreVectorParallel(segment2.GetDirectionVector(), segment4.GetDirectionVector())
                    && GeometricUtils.AreVectorPerpendicular(segment1.GetDirectionVector(), segment2.GetDirectionVector())
                    && GeometricUtils.AreVectorPerpendicular(segment3.GetDirectionVector(), segment4.GetDirectionVector())
                    && Math.Abs(segmentLength1 - segmentLength3) < 0.0001
                    && Math.Abs(segmentLength2 - segmentLength4) < 0.0001)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the same segment count and equal-opposite-side checks as the rectangle test, but
        /// adjacent segments must not be perpendicular. A four-sided shape with parallel opposite
        /// sides and non-right corners passes, while a rectangle fails.
        /// </summary>
        public static bool IsDiamondTieRebar(Reinforcement rebar)
        {
            var segments = GetPolygonSegmentsFromReinforcement(rebar);
            if (segments.Count == 4)
            {
                LineSegment segment1 = segments[0];
                LineSegment segment2 = segments[1];
                LineSegment segment3 = segments[2];
                LineSegment segment4 = segments[3];
                var segmentLength1 = Distance.PointToPoint(segment1.Point1, segment1.Point2);
                var segmentLength2 = Distance.PointToPoint(segment2.Point1, segment2.Point2);
                var segmentLength3 = Distance.PointToPoint(segment3.Point1, segment3.Point2);
                var segmentLength4 = Distance.PointToPoint(segment4.Point1, segment4.Point2);
                if (GeometricUtils.AreVectorParallel(segment1.GetDirectionVector(), segment3.GetDirectionVector())
                    && GeometricUtils.AreVectorParallel(segment2.GetDirectionVector(), segment4.GetDirectionVector())
                    && !GeometricUtils.AreVectorPerpendicular(segment1.GetDirectionVector(), segment2.GetDirectionVector())
                    && !GeometricUtils.AreVectorPerpendicular(segment3.GetDirectionVector(), segment4.GetDirectionVector())
                    && Math.Abs(segmentLength1 - segmentLength3) < 0.0001
                    && Math.Abs(segmentLength2 - segmentLength4) < 0.0001)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Needs three segments, the first and third parallel and equal in length within 0.0001,
        /// and the first perpendicular to the second. For (0,300), (0,0), (200,0), (200,300) both
        /// legs are 300 long and the result is true.
        /// </summary>
        public static bool IsOpenUTieRebar(Reinforcement rebar)
        {
            var segments = GetPolygonSegmentsFromReinforcement(rebar);
            if (segments.Count == 3)
            {
                LineSegment segment1 = segments[0];
                LineSegment segment2 = segments[1];
                LineSegment segment3 = segments[2];
                var segmentLength1 = Distance.PointToPoint(segment1.Point1, segment1.Point2);
                var segmentLength3 = Distance.PointToPoint(segment3.Point1, segment3.Point2);
                if (GeometricUtils.AreVectorParallel(segment1.GetDirectionVector(), segment3.GetDirectionVector())
                    && GeometricUtils.AreVectorPerpendicular(segment1.GetDirectionVector(), segment2.GetDirectionVector())
                    && Math.Abs(segmentLength1 - segmentLength3) < 0.0001)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True only for a CircleRebarGroup whose stirrup type is STIRRUP; any other reinforcement
        /// type returns false.
        /// </summary>
        public static bool IsCircleTieRebar(Reinforcement rebar)
        {
            var rebarGroup = rebar as CircleRebarGroup;
            if (rebarGroup != null && rebarGroup.StirrupType == CircleRebarGroup.CircleRebarGroupStirrupTypeEnum.STIRRUP)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True only for a CircleRebarGroup whose stirrup type is SPIRAL; any other reinforcement
        /// type returns false.
        /// </summary>
        public static bool IsSpiralTieRebar(Reinforcement rebar)
        {
            var rebarGroup = rebar as CircleRebarGroup;
            if (rebarGroup != null && rebarGroup.StirrupType == CircleRebarGroup.CircleRebarGroupStirrupTypeEnum.SPIRAL)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True when every bar geometry has exactly two points, so every bar is straight. A
        /// reinforcement with no geometries also returns true.
        /// </summary>
        public static bool IsStraightPerpendicularRebar(Reinforcement rebar)
        {
            ArrayList rebarGeometries = rebar.GetRebarGeometries(false);
            foreach (RebarGeometry rebarGeometry in rebarGeometries)
            {
                if (rebarGeometry.Shape.Points.Count != 2)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Collapses a bar group's spacings into runs of equal measured spacing, each stored as
        /// (nominal spacing, measured spacing, number of gaps in the run). A SingleRebar yields one
        /// (0, 0, 1) entry and any other type an empty list.
        /// </summary>
        public static List<Tuple<double, double, int>> GroupRebarSpacings(Reinforcement rebar)
        {
            var results = new List<Tuple<double, double, int>>();
            if (rebar is BaseRebarGroup)
            {
                int numberOfRebars = (rebar as BaseRebarGroup).GetNumberOfRebars();
                var nominalSpacings = GetRebarNominalSpacings(rebar as BaseRebarGroup);
                var spacings = GetRebarSpacings(rebar as BaseRebarGroup);
                // When fewer nominal values than gaps are stored, the first one is repeated. The
                // loop adds numberOfRebars - 2 copies, so one stored value and 5 bars give 1 + 3 =
                // 4 values, one per gap.
                if (nominalSpacings.Count < (numberOfRebars - 1))
                {
                    for (int i = 1; i < numberOfRebars - 1; i++)
                    {
                        nominalSpacings.Add(nominalSpacings[0]);
                    }
                }
                // A negative currentSpacing marks that no run has been opened yet, so the first
                // spacing always starts one.
                double currentSpacing = -1;
                int currentIndex = -1;
                // The loop stops at the shorter list, so a spiral with its single measured value
                // yields at most one entry.
                for (int i = 0; i < nominalSpacings.Count && i < spacings.Count; i++)
                {
                    var nominalSpacing = nominalSpacings[i];
                    var spacing = spacings[i];
                    // Each spacing is compared with the spacing that opened the current run, not
                    // with its direct predecessor. Measured 150, 150, 200, 200 with nominal 150
                    // give (150, 150, 2) and (150, 200, 2).
                    if (currentSpacing < 0 || Math.Abs(spacing - currentSpacing) > 0.0001)
                    {
                        // Not in the same group so create a new one
                        results.Add(Tuple.Create(nominalSpacing, spacing, 1));
                        currentSpacing = spacing;
                        currentIndex++;
                    }
                    else
                    {
                        // Add with previous one
                        results[currentIndex] = Tuple.Create(results[currentIndex].Item1, results[currentIndex].Item2, results[currentIndex].Item3 + 1);
                    }
                }
            }
            else if (rebar is SingleRebar)
            {
                results.Add(Tuple.Create(0.0, 0.0, 1));
            }
            return results;
        }

        /// <summary>
        /// Segments of the first bar of the reinforcement.
        /// </summary>
        public static List<LineSegment> GetPerpendicularRebarSegments(Reinforcement rebar)
        {
            return GetPerpendicularRebarSegmentsAtIndex(rebar, 0);
        }

        /// <summary>
        /// Splits the shape of the bar at the given position in GetRebarGeometries(false) into
        /// segments between consecutive points, so a bar of k points gives k - 1 segments. An index
        /// past the last bar gives an empty list.
        /// </summary>
        public static List<LineSegment> GetPerpendicularRebarSegmentsAtIndex(Reinforcement rebar, int index)
        {
            var result = new List<LineSegment>();
            ArrayList rebarGeometries = rebar.GetRebarGeometries(false);
            if (rebarGeometries.Count > index)
            {
                var rebarGeometry = rebarGeometries[index] as RebarGeometry;
                if (rebarGeometry != null)
                {
                    for (int i = 0; i < rebarGeometry.Shape.Points.Count - 1; i++)
                    {
                        var lineSegment = new LineSegment(rebarGeometry.Shape.Points[i] as Point, rebarGeometry.Shape.Points[i + 1] as Point);
                        result.Add(lineSegment);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Math.Round uses banker's rounding by default, so 12.5 becomes "12" and 13.5 becomes
        /// "14". Values outside the int range make Convert.ToInt32 throw an OverflowException.
        /// </summary>
        public static string ParseRebarSizeToTS(double size)
        {
            return Convert.ToInt32(Math.Round(size)).ToString();
        }

        /// <summary>
        /// Builds one segment standing for the path along which the bars of a perpendicular group
        /// are laid out, using a different construction per bean type. Returns null when the group
        /// has no bar geometries.
        /// </summary>
        public static LineSegment GetEquivalentLayoutPathForPerpendicularRebar(PerpendicularRebarBean perpendicularRebarBean)
        {
            ArrayList rebarGeometries = perpendicularRebarBean.Rebar.GetRebarGeometries(false);
            if (rebarGeometries.Count < 1) { return null; }
            // First and last bar segments are read up front. Only the straight branch and the
            // final branch use them; the circle and custom branches do not.
            List<LineSegment> firstRebarSegments = GetPerpendicularRebarSegmentsAtIndex(perpendicularRebarBean.Rebar, 0);
            List<LineSegment> lastRebarSegments = GetPerpendicularRebarSegmentsAtIndex(perpendicularRebarBean.Rebar, rebarGeometries.Count - 1);
            if (perpendicularRebarBean is PerpendicularCircleBean ||
                perpendicularRebarBean is PerpendicularSpiralBean)
            {
                // For circles and spirals the path runs parallel to the StartPoint-EndPoint line
                // but through the circle's centre. The centre is found from the first three
                // polygon points, which must not be collinear.
                var start = (perpendicularRebarBean.Rebar as CircleRebarGroup).StartPoint;
                var end = (perpendicularRebarBean.Rebar as CircleRebarGroup).EndPoint;
                var line = new Line(start, end);
                var circleRebarGroup = perpendicularRebarBean.Rebar as CircleRebarGroup;
                var first = circleRebarGroup.Polygon.Points[0] as Point;
                var second = circleRebarGroup.Polygon.Points[1] as Point;
                var third = circleRebarGroup.Polygon.Points[2] as Point;
                var circleCenter = GeometricUtils.GetCircleCenterFromNotAlignedPoints(first, second, third);
                var lineAtCenter = new Line(circleCenter, line.Direction);
                // Projecting start and end onto the centre line moves them onto the circle's axis.
                // The result is then trimmed by the start and end from-plane offsets through
                // GeometricUtils.
                var projectedStart = Projection.PointToLine(start, lineAtCenter);
                var projectedEnd = Projection.PointToLine(end, lineAtCenter);
                var newLine = new LineSegment(projectedStart, projectedEnd);
                newLine = GeometricUtils.ShorteningOnStart(newLine, circleRebarGroup.StartFromPlaneOffset);
                newLine = GeometricUtils.ShorteningOnEnd(newLine, circleRebarGroup.EndFromPlaneOffset);
                return newLine;
            }
            else if (perpendicularRebarBean is PerpendicularStraightRebarBean)
            {
                // For straight bars the path joins the midpoint of the first bar's first segment
                // with the midpoint of the last bar's first segment. A first bar from (0,0,0) to
                // (0,400,0) puts the start at (0,200,0).
                var firstRebarStartPoint = firstRebarSegments[0].Point1;
                var firstRebarEndPoint = firstRebarSegments[0].Point2;
                var lastRebarStartPoint = lastRebarSegments[0].Point1;
                var lastRebarEndPoint = lastRebarSegments[0].Point2;
                var firstRebarVector = new Vector(firstRebarEndPoint - firstRebarStartPoint);
                var lastRebarVector = new Vector(lastRebarEndPoint - lastRebarStartPoint);
                var firstRebarLength = Distance.PointToPoint(firstRebarStartPoint, firstRebarEndPoint);
                firstRebarVector = firstRebarVector.GetNormal();
                var linePoint1 = firstRebarStartPoint + (firstRebarVector * (firstRebarLength / 2.0));
                var lastRebarLength = Distance.PointToPoint(lastRebarStartPoint, lastRebarEndPoint);
                lastRebarVector = lastRebarVector.GetNormal();
                var linePoint2 = lastRebarStartPoint + (lastRebarVector * (lastRebarLength / 2.0));
                return new LineSegment(linePoint1, linePoint2);
            }
            else if (perpendicularRebarBean is PerpendicularCustomBean)
            {
                // For custom groups the path is the StartPoint-EndPoint segment trimmed by the
                // from-plane offsets, with no projection.
                var start = (perpendicularRebarBean.Rebar as BaseRebarGroup).StartPoint;
                var end = (perpendicularRebarBean.Rebar as BaseRebarGroup).EndPoint;
                LineSegment newLine = new LineSegment(start, end);
                newLine = GeometricUtils.ShorteningOnStart(newLine, (perpendicularRebarBean.Rebar as BaseRebarGroup).StartFromPlaneOffset);
                newLine = GeometricUtils.ShorteningOnEnd(newLine, (perpendicularRebarBean.Rebar as BaseRebarGroup).EndFromPlaneOffset);
                return newLine;
            }
            else
            {
                // Any other bean is handled as a closed tie. Points 0 and 2 of the first bar span
                // one diagonal and points 1 and 3 the other, and where they meet is the tie's
                // centre; the same is done on the last bar. Both bars need at least three
                // segments. For corners (0,0), (200,0), (200,300), (0,300) the diagonals meet at
                // (100,150).
                Point firstPoint1 = firstRebarSegments[0].Point1;
                Point firstPoint2 = firstRebarSegments[1].Point1;
                Point secondPoint1 = firstRebarSegments[2].Point1;
                Point secondPoint2 = firstRebarSegments[2].Point2;
                Point thirdPoint1 = lastRebarSegments[0].Point1;
                Point thirdPoint2 = lastRebarSegments[1].Point1;
                Point fourthPoint1 = lastRebarSegments[2].Point1;
                Point fourthPoint2 = lastRebarSegments[2].Point2;
                Line firstLine = new Line(firstPoint1, secondPoint1);
                Line secondLine = new Line(firstPoint2, secondPoint2);
                // Intersection.LineToLine returns the shortest segment between the two lines, and
                // its Point1 is taken as the crossing point.
                LineSegment intersection1 = Intersection.LineToLine(firstLine, secondLine);
                Point startPoint = intersection1.Point1;
                Line thirdLine = new Line(thirdPoint1, fourthPoint1);
                Line fourthLine = new Line(thirdPoint2, fourthPoint2);
                intersection1 = Intersection.LineToLine(thirdLine, fourthLine);
                Point endPoint = intersection1.Point1;
                return new LineSegment(startPoint, endPoint);
            }
        }

        /// <summary>
        /// Splits the first input polygon of a RebarGroup into segments between consecutive points,
        /// skipping pairs with a non-Point entry. Other types, including CircleRebarGroup and
        /// SingleRebar, give an empty list, so the tie-shape predicates return false for them.
        /// </summary>
        public static List<LineSegment> GetPolygonSegmentsFromReinforcement(Reinforcement rebar)
        {
            var rebarGroup = rebar as RebarGroup;
            var results = new List<LineSegment>();
            if (rebarGroup != null)
            {
                var polygon = rebarGroup.Polygons[0] as Polygon;
                if (polygon != null)
                {
                    for (int i = 0; i < polygon.Points.Count - 1; i++)
                    {
                        var fPoint = polygon.Points[i] as Point;
                        var sPoint = polygon.Points[i + 1] as Point;
                        if (fPoint != null && sPoint != null)
                        {
                            results.Add(new LineSegment(fPoint, sPoint));
                        }
                    }
                }
            }
            return results;
        }
    }
}
