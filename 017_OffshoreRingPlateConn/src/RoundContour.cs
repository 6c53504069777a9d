/*
 * Computes contour points where a cut line, optionally with weld tabs, crosses a circular fillet.
 * The constructor builds a horizontal corner system from startPoint toward endPoint, projects the
 * points into it and derives the fillet's start and end angles. When SplitPlate is 1, it searches
 * for a cut line at AngleA or at AngleA+180 degrees that crosses the fillet. Intersections are
 * solved in the corner system and returned in the caller's coordinates. ContourPoints1 and
 * ContourPoints2 then hold the two sides of the cut, each bounded by an arc midpoint with an arc
 * chamfer. If no cut line crosses, or a line at ±tabTipY misses, both lists stay empty.
 */
using System;
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Chamfer = Tekla.Structures.Model.Chamfer;
using point = Tekla.Structures.Geometry3d.Point;
using vector = Tekla.Structures.Geometry3d.Vector;

namespace OffshoreRingPlateConn
{
    public class RoundContour
    { 
#region Private Fields
        private readonly Chamfer arcChamfer;
        private readonly Chamfer cornerChamfer;

        private readonly Point startPoint;
        private readonly double startAngle;
        private readonly double endAngle;
        private readonly Point endPoint;
        private readonly Point origin;
        private readonly double radius;
        private readonly OffshoreRingPlateData data;
        private readonly CoordinateSystem cornerSystem;
        private readonly Matrix toCornerSystem;
        private readonly Matrix fromCornerSystem;
        /// <summary>
        /// Both fields are set only when CutLineIntersectsFillet finds a hit. fromCutLineSystem
        /// maps points given along and across the cut line back to the caller's coordinates.
        /// </summary>
        private Point cutLineIntersection;
        private Matrix fromCutLineSystem;
#endregion

        /// <summary>
        /// With d as the horizontal run from startPoint to endPoint, the corner Y axis is d ×
        /// (0,0,1000); d = (1,0,0) gives (0,-1000,0). After projection and zeroing Z, startPoint
        /// lies at the corner origin and endPoint lies on +X at the run's horizontal length.
        /// </summary>
        internal RoundContour(RingPlateConnection conn, point startPoint, point endPoint, point origin, double radius)
        {
            var columnDirection     = new vector(endPoint.X - startPoint.X, endPoint.Y - startPoint.Y, 0.0);
           
            var downVector = vector.Cross( columnDirection, new Vector(0.0, 0.0, 1000.0));
            cornerSystem   = new CoordinateSystem(new point(startPoint.X, startPoint.Y, 0.0), columnDirection, downVector);
            toCornerSystem = MatrixFactory.ToCoordinateSystem(cornerSystem);
            fromCornerSystem = MatrixFactory.FromCoordinateSystem(cornerSystem);

            this.startPoint  = toCornerSystem.Transform(startPoint);
            this.startPoint.Z = 0.0;
            
            this.endPoint    = toCornerSystem.Transform(endPoint);
            this.endPoint.Z = 0.0;
            
            this.origin      = toCornerSystem.Transform(origin);
            this.origin.Z = 0.0;
            
            this.radius      = radius;
            // Angles are taken about origin and measured from the -Y direction, so the point
            // straight below origin is at 0. GetArcPointByAngle inverts this mapping.
            startAngle = GetAngleToPointDefinedInCornerCS(this.startPoint);
            endAngle   = GetAngleToPointDefinedInCornerCS(this.endPoint);
            cutLineIntersection = null;
            fromCutLineSystem   = null;
            data                = conn.Data;
            NoOfLugs = 0;
            // origin2 is the fillet point at angle 0, directly below origin in corner Y.
            var origin2 = new point(this.origin.X, this.origin.Y - this.radius, 0.0);

            ContourPoints1 = new List<ContourPoint>();
            ContourPoints2 = new List<ContourPoint>();

            arcChamfer    = new Chamfer(0.0, 0.0, Chamfer.ChamferTypeEnum.CHAMFER_ARC_POINT);
            // A DimEr of zero or less leaves the rounded corners with a null chamfer.
            cornerChamfer = data.DimEr > 0.0 ? new Chamfer(data.DimEr, 0.0, Chamfer.ChamferTypeEnum.CHAMFER_ROUNDING) : null;

            FullFilletContourPoint = new ContourPoint( fromCornerSystem.Transform(origin2), arcChamfer);

            if (conn.Data.SplitPlate != 1) // cut in top plate
            {
                return;
            }

            // The || short-circuits, so the opposite direction is tried only when AngleA misses.
            // The cut-line fields come from whichever direction hit first.
            if(CutLineIntersectsFillet(Utilities.DegToRad(data.AngleADegrees)) || CutLineIntersectsFillet(Utilities.DegToRad(180.0 + data.AngleADegrees)))
            {
                GetWeldTabPointsOnFillet();
            }
        }

        internal List<ContourPoint> ContourPoints1 { get; set; }
        internal List<ContourPoint> ContourPoints2 { get; set; }
        internal ContourPoint FullFilletContourPoint { get; set; }
        internal int NoOfLugs { get; set; }

        /// <summary>
        /// With tabs, tabTipY is DimEy - DimEr + 2·DimEr = DimEy + DimEr, and the tab edges lie at
        /// ±(DimEy - DimEr). For example, DimEy 20 and DimEr 5 give a tip at 25 and edges at 15.
        /// Without tabs, every offset is 0, so all lines fall onto the cut line.
        /// </summary>
        private void GetWeldTabPointsOnFillet()
        {
            const double infinity = 200000;

            point lineIntersection2 = null;

            double edgeY;
            double edgeX;
            double tabThickness;
            double r;
            double radiusSafety;
            double tabTipY;

            
            if (data.CreateWeldTabs)
            {
                edgeY           = data.DimEy;
                edgeX           = data.DimEx;
                tabThickness    = data.DimEr;
                r               = tabThickness;
                radiusSafety    = tabThickness;
                tabTipY         = edgeY - radiusSafety + 2.0 * r;
            }
            else
            {
                tabTipY         = 0.0;
                edgeY           = 0.0;
                edgeX           = 0.0;
                tabThickness    = 0.0;
                r               = 0.0;
                radiusSafety    = 0.0;
            }

            var tabline1 = fromCutLineSystem.Transform(new point(-infinity, tabTipY, 0.0));
            var tabline2 = fromCutLineSystem.Transform(new point(infinity, tabTipY, 0.0));
            // The line at -tabTipY is tested only after the +tabTipY line hits, and a miss on
            // either returns before any point is added.
            if (LineIntersectsFillet(tabline1, tabline2, out var intersection1))
            {
                tabline1 = fromCutLineSystem.Transform(new point(-infinity, -tabTipY, 0.0));
                tabline2 = fromCutLineSystem.Transform(new point(infinity, -tabTipY, 0.0));
                LineIntersectsFillet(tabline1, tabline2, out lineIntersection2);
            }

            if (intersection1 == null || lineIntersection2 == null)
            {
                return;
            }

            var weldTabLen = edgeY - radiusSafety;
            // Local X runs from the fillet crossing toward (0,0,0). So -edgeX lies edgeX beyond
            // the crossing on the far side. Without tabs, the segments start at -infinity instead.
            var point1 = fromCutLineSystem.Transform(new point(data.CreateWeldTabs ? -edgeX : -infinity, 0.0, 0.0));
            tabline1 = fromCutLineSystem.Transform(new point(data.CreateWeldTabs ? -edgeX : -infinity, weldTabLen, 0.0));
            tabline2 = fromCutLineSystem.Transform(new point(infinity, weldTabLen, 0.0));
            var tabline3 = fromCutLineSystem.Transform(new point(data.CreateWeldTabs ? -edgeX : -infinity, -weldTabLen, 0.0));
            var tabline4 = fromCutLineSystem.Transform(new point(infinity, -weldTabLen, 0.0));
            var tabline5 = fromCutLineSystem.Transform(new point(infinity, 0.0, 0.0));
            // These crossings on the centre line and on the ±weldTabLen lines replace the earlier
            // tip-line results.
            LineIntersectsFillet(point1, tabline5, out var intersection);
            LineIntersectsFillet(tabline1, tabline2, out intersection1);
            LineIntersectsFillet(tabline3, tabline4, out lineIntersection2);
            SetContourPoints(tabline1, lineIntersection2, point1, tabline3, intersection1, intersection);
        }

        private void SetContourPoints(point line1Origin, point intersection2, point centreLineOrigin, point line2Origin,
            point intersection1, point intersection)
        {
            // Each arc midpoint angle halves the span between a fillet end and its nearest
            // crossing. For example, startAngle -0.6 and a crossing at 0.2 give -0.6 + 0.5·0.8 =
            // -0.2.
            var ang1 = GetAngleToPointDefinedInColumnCS(intersection1);
            var angle = startAngle + 0.5 * (ang1 - startAngle);

            var num = GetAngleToPointDefinedInColumnCS(intersection2);
            var angle2 = num + 0.5 * (endAngle - num);

            // With tabs, ContourPoints1 runs from its arc midpoint through the rounded crossing
            // and the tab corner to the centre-line point. ContourPoints2 mirrors this from that
            // shared point. Without tabs, both sides meet at the single cut-line crossing.
            if (data.CreateWeldTabs)
            {
                ContourPoints1.Add(new ContourPoint(fromCornerSystem.Transform(GetArcPointByAngle(angle)), arcChamfer));
                ContourPoints1.Add(new ContourPoint(intersection1, cornerChamfer));
                ContourPoints1.Add(new ContourPoint(line1Origin, null));
                ContourPoints1.Add(new ContourPoint(centreLineOrigin, null));
                ContourPoints2.Add(new ContourPoint(centreLineOrigin, null));
                ContourPoints2.Add(new ContourPoint(line2Origin, null));
                ContourPoints2.Add(new ContourPoint(intersection2, cornerChamfer));
                ContourPoints2.Add(new ContourPoint(fromCornerSystem.Transform(GetArcPointByAngle(angle2)), arcChamfer));
                NoOfLugs = 1;
            }
            else
            {
                ContourPoints1.Add(new ContourPoint(fromCornerSystem.Transform(GetArcPointByAngle(angle)), arcChamfer));
                ContourPoints1.Add(new ContourPoint(intersection, null));
                ContourPoints2.Add(new ContourPoint(intersection, null));
                ContourPoints2.Add(new ContourPoint(fromCornerSystem.Transform(GetArcPointByAngle(angle2)), arcChamfer));
                NoOfLugs = 0;
            }
        }

        private double GetAngleToPointDefinedInColumnCS(point point)
        {
            point = toCornerSystem.Transform(point);
            return GetAngleToPointDefinedInCornerCS(point);
        }

        /// <summary>
        /// For example, a point at (origin.X + r, origin.Y - r) gives atan(1) = π/4.
        /// </summary>
        private double GetAngleToPointDefinedInCornerCS(point point)
        {
            return Math.Atan((point.X - origin.X) / (origin.Y - point.Y));
        }     

        private bool CutLineIntersectsFillet(double cutAngle)
        {
            var lineOrigin = new point(0, 0, 0);
            // The cut line is a segment 100000 long from (0,0,0) in the caller's coordinates,
            // rotated by cutAngle.
            var lineEnd = Utilities.RotatedPoint(cutAngle, new point(100000.0, 0.0, 0.0));
            if (LineIntersectsFillet(lineOrigin, lineEnd, out var intersection))
            {
                cutLineIntersection = intersection;
                SetCutLineSystem();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Solves |P + t·d - origin|² = radius² in the corner system, with a = d·d, b = 2·d·(P -
        /// origin) and c = |P - origin|² - radius². A negative discriminant means the line never
        /// meets the circle.
        /// </summary>
        private bool LineIntersectsFillet(point lineOrigin, point lineEnd, out point intersection)
        {
            intersection = null;
            lineOrigin = toCornerSystem.Transform(lineOrigin);
            lineEnd = toCornerSystem.Transform(lineEnd);
            var vector = new vector(lineEnd - lineOrigin);
            var vector2 = new vector(lineOrigin - origin);
            var num = vector.Dot(vector);
            var num2 = vector.Dot(2.0*vector2);
            var num3 = vector2.Dot(vector2) - radius * radius;
            var num4 = num2 * num2 - 4.0 * num * num3;
            if (num4 < 0.0)
            {
                return false;
            }
            num4 = Math.Sqrt(num4);
            var num5 = (-num2 - num4) / (2.0 * num);
            var num6 = (-num2 + num4) / (2.0 * num);
            // A root counts only if 0 ≤ t ≤ 1 and the point satisfies Y < 0 and 0 < X <
            // endPoint.X. When both roots qualify, the larger t overwrites the smaller, so the
            // crossing farther along the segment is returned.
            if (num5 >= 0.0 && num5 <= 1.0)
            {
                var point = new point(lineOrigin.X + vector.X * num5, lineOrigin.Y + vector.Y * num5);
                const double zAxis = 0.0;
                point.Z = zAxis;
                if (point.Y < 0.0 && point.X > 0.0 && point.X < endPoint.X)
                {
                    intersection = fromCornerSystem.Transform(point);
                }
            }
            if (num6 >= 0.0 && num6 <= 1.0)
            {
                var num7 = lineOrigin.X + vector.X * num6;
                var num8 = lineOrigin.Y + vector.Y * num6;
                var point = new point(num7, num8, 0.0);
                if (point.Y < 0.0 && point.X > 0.0 && point.X < endPoint.X)
                {
                    intersection = fromCornerSystem.Transform(point);
                }
            }
            return intersection != null;
        }

        private void SetCutLineSystem()
        {
            // X points from the crossing back to (0,0,0), and Y is X × (0,0,-1000). X = (1,0,0)
            // gives (0,1000,0), a quarter turn counterclockwise in plan.
            var vector = new vector(new point(0.0, 0.0, 0.0) - cutLineIntersection);
            var vector2 = vector.Cross(new vector(0.0, 0.0, -1000.0));
            var cs = new CoordinateSystem(cutLineIntersection, vector, vector2);
            fromCutLineSystem = MatrixFactory.FromCoordinateSystem(cs);
        }

        private point GetArcPointByAngle(double angle)
        {
            var x = origin.X + radius * Math.Sin(angle);
            var y = origin.Y - radius * Math.Cos(angle);
            // Returns null when the arc point lies outside 0 ≤ x ≤ endPoint.X, that is, beyond the
            // run between startPoint and endPoint.
            return x < 0.0 || x > endPoint.X ? null : new point(x, y, 0.0);
        }
    }
}
