using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.India.Common;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using Tekla.Structures.Plugins;

namespace ReinforcementStirrups
{
    /// <summary>
    /// Wraps one picked main bar with its diameter, a reference point, and the offsets the placer
    /// fills in later.
    /// </summary>
    public class MainBar
    {
        public MainBar(SingleRebar singleRebar)
        {
            rebar = singleRebar;
            // Select loads the bar's stored properties from the model so Size and Grade can be
            // read.
            rebar.Select();
            // If the diameter lookup or the geometry read throws, the error is passed on to the
            // caller.
            try
            {
                diameter = Tekla.Structures.India.Common.Profile.GetRebarDiameter(rebar.Size, rebar.Grade, true);
                FindReferencePoint();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public Point ReferencePoint { get; set; }
        public double Diameter => diameter;
        public double StartPointOffsetValue { get; set; }
        public double EndPointOffsetValue { get; set; }
        public double OnPlaneOffset { get; set; }
        /// <summary>
        /// Corner angle between the neighbouring bars, in radians. Only
        /// CalculateEndsPointOffsetValues sets it.
        /// </summary>
        public double Angle { get; set; }

        /// <summary>
        /// Takes the start of the longest segment between consecutive shape points. Points from all
        /// geometries go into one list, so pairs also span from one geometry's last point to the
        /// next one's first. With fewer than two points it stays unset, and on equal lengths the
        /// first one wins.
        /// </summary>
        void FindReferencePoint()
        {
            var pts = new List<Point>();
            foreach (RebarGeometry rg in ((Reinforcement)rebar).GetRebarGeometries(false))
            {
                if (rg != null)
                {
                    pts.AddRange(from Point point in rg.Shape.Points where point != null select point);
                }
            }
            var maxLength = double.MinValue;
            for (int i = 0; i < pts.Count - 1; i++)
            {
                var length = Distance.PointToPoint(pts[i], pts[i + 1]);
                if (length > maxLength)
                {
                    maxLength = length;
                    ReferencePoint = pts[i];
                }
            }
        }

        public Point ReferencePointOnPlane(GeometricPlane plane)
        {
            return Projection.PointToPlane(ReferencePoint, plane);
        }

        SingleRebar rebar;
        double diameter;
    }

    /// <summary>
    /// List order is the stirrup path: each bar's neighbours are the previous and next entries,
    /// wrapping from last to first.
    /// </summary>
    public class MainBars : List<MainBar>
    {

        public List<Point> ReferencePointsOnPlane(GeometricPlane plane, double stirrupBarSize, double stirrupBarBendingRadius)
        {
            return this.Select(mainBar => mainBar.ReferencePointOnPlane(plane)).ToList();
        }

        /// <summary>
        /// Only for exactly two bars; any other count returns an empty list.
        /// </summary>
        public List<Point> CalculateBarpointsForInclinedLinkBar(GeometricPlane plane, double stirrupBarSize, double stirrupBarBendingRadius, int flipSide)
        {
            var barPoints = new List<Point>();
            if (Count != 2)
                return barPoints;

            barPoints = this.Select(mainBar => mainBar.ReferencePointOnPlane(plane)).ToList();

            Vector subtractPoints = new Vector(barPoints[1] - barPoints[0]);
            Vector subtractPoints2 = new Vector(plane.Normal);
            subtractPoints.Normalize(); subtractPoints2.Normalize();

            Vector v3 = subtractPoints.Cross(subtractPoints2);
            v3.Normalize();

            // Moves each bar point toward the other by the bending radius less half that bar's
            // diameter, giving the bend centre.
            double bendingOffsetFromFirstBar = stirrupBarBendingRadius - this[0].Diameter / 2;
            barPoints[0] = barPoints[0] + subtractPoints * bendingOffsetFromFirstBar;        // For first bar

            double bendingOffsetFromSecondBar = stirrupBarBendingRadius - this[1].Diameter / 2;
            barPoints[1] = barPoints[1] - subtractPoints * bendingOffsetFromSecondBar;        // For second bar

            // d is the bend radius to the stirrup bar centreline. The link follows the crossing
            // tangent of two circles of radius d, which passes through the midpoint, and theta is
            // the angle at the centre to the tangent point. Example: radius 20 and stirrup 10 give
            // d 25; with a half distance of 50, theta is 60°, distLx 21.65 and distLy 12.5. If the
            // half distance is below d, Acos gives NaN.
            double d = stirrupBarBendingRadius + stirrupBarSize / 2;
            double distanceBetweenPoints = Distance.PointToPoint(barPoints[0], barPoints[1]);
            distanceBetweenPoints = distanceBetweenPoints / 2;

            double theta = Math.Acos(d / distanceBetweenPoints);
            double distLx = Math.Sin(theta) * d;
            double distLy = Math.Cos(theta) * d;

            // Chooses which of the two crossing tangents is used. The two points then move to
            // opposite sides of the bar line.
            double check_direction = (flipSide == (int)HorizontalLinkFlipSide.LEFT) ? 1 : -1;
            distLx = distLx * check_direction;

            barPoints[0] = barPoints[0] + v3 * distLx;
            barPoints[0] = barPoints[0] + subtractPoints * distLy;

            barPoints[1] = barPoints[1] - v3 * distLx;
            barPoints[1] = barPoints[1] - subtractPoints * distLy;

            return barPoints;
        }



        /// <summary>
        /// Needs at least three bars and returns an empty list otherwise. Builds one stirrup corner
        /// point per bar, in bar order, from the outline of the given existing stirrup.
        /// </summary>
        public List<Point> CalculateStirrupBarPoints(GeometricPlane plane, double stirrupBarSize, double stirrupBarBendingRadius,
            RebarGroup existingStirrup)
        {
            var points = new List<Point>();
            var referencePoints = new List<Point>();
            if (Count < 3)
                return referencePoints;

            referencePoints = ReferencePointsOnPlane(plane, stirrupBarSize, stirrupBarBendingRadius);

            var shape = ((Reinforcement)existingStirrup).GetRebarGeometries(false)[0] as RebarGeometry;
            var rebarLines = new List<LineSegment>();
            var finalPoints = new List<Point>();
            if (shape is not null)
            {
                var stirrupShape = shape.Shape;
                int pointsCount = stirrupShape.Points.Count;
                // Treats the outline on the plane as closed, joining the last point back to the
                // first. Edges no longer than twice the stirrup bar size are dropped, so bends and
                // short pieces do not count as sides.
                for (int i = 0; i < pointsCount; i++)
                {
                    var p1 = stirrupShape.Points[i] as Point;
                    var p2 = i == pointsCount - 1 ? stirrupShape.Points[0] as Point : stirrupShape.Points[i + 1] as Point;
                    p1 = Projection.PointToPlane(p1, plane);
                    p2 = Projection.PointToPlane(p2, plane);

                    if (Distance.PointToPoint(p1, p2) > stirrupBarSize * 2)
                        rebarLines.Add(new LineSegment(p1, p2));
                }
            }
            int count = referencePoints.Count;
            for (int i = 0; i < referencePoints.Count; i++)
            {
                var referencePointOne = i == 0 ? this[count - 1] : this[i - 1];
                var referencePoint = this[i];
                var referencePointTwo = i == count - 1 ? this[0] : this[i + 1];

                var p0 = referencePointOne.ReferencePointOnPlane(plane);
                var p1 = referencePoint.ReferencePointOnPlane(plane);
                var p2 = referencePointTwo.ReferencePointOnPlane(plane);

                // Finds the nearest outline side to this bar. If no side is left, Min throws and
                // Run reports failure.
                var minDist = rebarLines.Min(p => Distance.PointToLineSegment(p1, p));

                // Sides within 0.1 of the minimum count as equally near, and the first of them is
                // taken.
                var selectedLine = rebarLines.Where(line => Math.Abs(Distance.PointToLineSegment(p1, line) - minDist) < 0.1).First();

                if (selectedLine == null)
                {
                    rebarLines.Add(null);
                    finalPoints.Add(null);
                    continue;
                }
                rebarLines.Add(selectedLine);

                var projectedPoint = Projection.PointToLine(p1, new Line(selectedLine));

                // Shifts the bar point away from its nearest side by the bending radius less half
                // the bar diameter. Example: radius 20 and diameter 16 move it 12.
                Vector move2 = new Vector(p1 - projectedPoint);
                move2.Normalize();

                var bendingPoint = p1 + move2 * (stirrupBarBendingRadius - referencePoint.Diameter / 2);

                finalPoints.Add(bendingPoint);
            }

            for (int i = 0; i < referencePoints.Count; i++)
            {
                var referencePoint = this[i];
                var referencePointTwo = i == count - 1 ? this[0] : this[i + 1];


                var p0 = i == 0 ? finalPoints[count - 1] : finalPoints[i - 1];
                var p1 = finalPoints[i];
                var p2 = i == count - 1 ? finalPoints[0] : finalPoints[i + 1];

                Line line = new Line(p1, p2);



                // Offsets line p1–p2 by the bend radius plus half the stirrup size, on the side
                // away from p0. Line p1–p0 is offset the same way, away from p2. Their crossing is
                // the stirrup centreline corner.
                var projectedPoint = Projection.PointToLine(p0, line);

                Vector move = new Vector(projectedPoint - p0);
                move.Normalize();

                var p1Perp = p1 + move * (stirrupBarBendingRadius + stirrupBarSize / 2);
                var p2Perp = p2 + move * (stirrupBarBendingRadius + stirrupBarSize / 2);
                Line perpLine1 = new Line(p1, p0);
                projectedPoint = Projection.PointToLine(p2, perpLine1);

                move = new Vector(projectedPoint - p2);
                move.Normalize();
                var p2PerpMid = p1 + move * (stirrupBarBendingRadius + stirrupBarSize / 2);
                var p0PerpMid = p0 + move * (stirrupBarBendingRadius + stirrupBarSize / 2);

                Line perpLine0 = new Line(p1Perp, p2Perp);
                Line perpLine2 = new Line(p2PerpMid, p0PerpMid);

                var f = Intersection.LineToLine(perpLine0, perpLine2);

                var finalPoint1 = f.Point1;

                // Only the first bar gets start and end offsets here. Each is the bend radius plus
                // the stirrup size, less the distance from the offset-line point to the corner.
                if (i == 0)
                {
                    var distStart = Distance.PointToPoint(p1Perp, finalPoint1);
                    var startPointOffset = (stirrupBarBendingRadius + stirrupBarSize) - distStart;

                    var distEnd = Distance.PointToPoint(p2PerpMid, finalPoint1);
                    var endPointOffset = (stirrupBarBendingRadius + stirrupBarSize) - distEnd;

                    referencePoint.StartPointOffsetValue = startPointOffset;
                    referencePoint.EndPointOffsetValue = endPointOffset;
                }


                points.Add(finalPoint1);
            }

            return points;
        }

        /// <summary>
        /// Sets each bar's corner angle and the end and on-plane offsets for the chosen stirrup
        /// type. The bars are taken as a closed polygon in list order.
        /// </summary>
        public void CalculateEndsPointOffsetValues(GeometricPlane plane, double stirrupBarSize, double stirrupBarBendingRadius, int stirrupType)
        {

            var referencePoints = ReferencePointsOnPlane(plane, stirrupBarSize, stirrupBarBendingRadius);

            List<LineAngle> referencePointsWithAngle = new List<LineAngle>();
            var offsets = new List<double>();
            int count = referencePoints.Count;
            for (int i = 0; i < referencePoints.Count; i++)
            {
                var referencePointOne = i == 0 ? this[count - 1] : this[i - 1];
                var referencePoint = this[i];
                var referencePointTwo = i == count - 1 ? this[0] : this[i + 1];
                var first = referencePointOne.ReferencePointOnPlane(plane);
                var second = referencePoint.ReferencePointOnPlane(plane);
                var third = referencePointTwo.ReferencePointOnPlane(plane);
                Vector secondToThird = new Vector(third - second);
                secondToThird.Normalize();

                Vector secondToFirst = new Vector(first - second);
                secondToFirst.Normalize();

                var angle = Math.Acos(secondToFirst.Dot(secondToThird));
                referencePoint.Angle = angle;
                double halfAngle = angle / 2;
                double distLessRadius = stirrupBarBendingRadius - referencePoint.Diameter / 2;
                double distLx = Math.Sin(halfAngle) * distLessRadius;

                // Offset is radius − sin(angle/2)·(radius − diameter/2). Example: a 90° corner
                // with radius 20 and diameter 16 gives 20 − 0.707·12 ≈ 11.51. At 180° it falls to
                // half the diameter, 8.
                var offsetForCurrentSide = stirrupBarBendingRadius - distLx;
                offsets.Add(offsetForCurrentSide);
                referencePointsWithAngle.Add(new LineAngle(second, third, angle));
            }


            AssignOffsets(stirrupBarSize, stirrupBarBendingRadius, stirrupType, count, offsets);
        }

        /// <summary>
        /// offsets holds one corner value per bar in list order. The two-bar types read only
        /// this[0] and this[1] and need at least two bars.
        /// </summary>
        private void AssignOffsets(double stirrupBarSize, double stirrupBarBendingRadius, int stirrupType, int count, List<double> offsets)
        {
            switch ((StirrupType)stirrupType)
            {
                case StirrupType.OUTSIDE:
                    for (int i = 0; i < count; i++)
                    {
                        var referencePoint = this[i];
                        var referencePointTwo = i == count - 1 ? this[0] : this[i + 1];
                        // Start uses the first bar's own corner offset. On the last pass the wrap
                        // target is the first bar, so its end uses the last bar's corner offset.
                        if (i == 0)
                            referencePoint.StartPointOffsetValue = referencePoint.Diameter / 2 + offsets[i];
                        if (i == count - 1)
                            referencePointTwo.EndPointOffsetValue = referencePointTwo.Diameter / 2 + offsets[i];
                        referencePoint.OnPlaneOffset = offsets[i];
                    }
                    break;
                case StirrupType.MIDDLE:
                    for (int i = 0; i < count; i++)
                    {
                        var referencePoint = this[i];
                        var referencePointTwo = i == count - 1 ? this[0] : this[i + 1];
                        // Alternates by index: even bars get half their diameter and odd bars the
                        // bending radius. INSIDE uses the reverse.
                        referencePoint.OnPlaneOffset = i % 2 == 0 ? referencePoint.Diameter / 2 : stirrupBarBendingRadius;
                        // On the last pass the wrap target is the first bar, already set at index
                        // 0. Its start follows the last bar's value and its end its own, each plus
                        // the stirrup size.
                        if (i == count - 1)
                        {
                            referencePointTwo.StartPointOffsetValue = referencePoint.OnPlaneOffset + stirrupBarSize;
                            referencePointTwo.EndPointOffsetValue = referencePointTwo.OnPlaneOffset + stirrupBarSize;
                        }
                    }
                    break;
                case StirrupType.INSIDE:
                    for (int i = 0; i < count; i++)
                    {
                        var referencePoint = this[i];
                        var referencePointTwo = i == count - 1 ? this[0] : this[i + 1];
                        referencePoint.OnPlaneOffset = i % 2 == 0 ? stirrupBarBendingRadius : referencePoint.Diameter / 2;
                        if (i == count - 1)
                        {
                            referencePointTwo.StartPointOffsetValue = referencePoint.OnPlaneOffset + stirrupBarSize;
                            referencePointTwo.EndPointOffsetValue = referencePointTwo.OnPlaneOffset + stirrupBarSize;
                        }
                    }
                    break;
                case StirrupType.TOPVIEWHORIZONTAL:
                    var bar3 = this[0];
                    var bar4 = this[1];
                    // For this type, only the first bar gets end offsets.
                    bar3.StartPointOffsetValue = bar3.Diameter / 2 + stirrupBarSize;
                    bar3.EndPointOffsetValue = bar3.Diameter / 2 + stirrupBarSize;
                    bar3.OnPlaneOffset = stirrupBarBendingRadius;
                    bar4.OnPlaneOffset = stirrupBarBendingRadius;
                    break;
                case StirrupType.TOPVIEWVERTICAL:
                    var bar1 = this[0];
                    var bar2 = this[1];
                    bar1.StartPointOffsetValue = stirrupBarBendingRadius + stirrupBarSize;
                    bar1.EndPointOffsetValue = stirrupBarBendingRadius + stirrupBarSize;
                    bar2.StartPointOffsetValue = stirrupBarBendingRadius + stirrupBarSize;
                    bar2.EndPointOffsetValue = stirrupBarBendingRadius + stirrupBarSize;
                    bar1.OnPlaneOffset = 0;
                    bar2.OnPlaneOffset = 0;
                    break;
                case StirrupType.SIDEVIEWHORIZONTAL:
                    // Only the on-plane offsets are reset; end offsets keep whatever they held
                    // before.
                    var bar5 = this[0];
                    var bar6 = this[1];
                    bar5.OnPlaneOffset = 0;
                    bar6.OnPlaneOffset = 0;
                    break;
                default:
                    // For any other type value, every bar sits at half its diameter and only the
                    // first bar gets end offsets.
                    for (int i = 0; i < count; i++)
                    {
                        var referencePoint = this[i];
                        var referencePointOne = i == 0 ? this[count - 1] : this[i - 1];
                        var referencePointTwo = i == count - 1 ? this[0] : this[i + 1];
                        if (i == 0)
                        {
                            referencePoint.StartPointOffsetValue = referencePoint.Diameter / 2 + stirrupBarSize;
                            referencePoint.EndPointOffsetValue = referencePoint.Diameter / 2 + stirrupBarSize;
                        }
                        referencePoint.OnPlaneOffset = referencePoint.Diameter / 2;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// A segment carrying a corner angle. Values set in this file come from Math.Acos, so they are
    /// in radians, from 0 to π.
    /// </summary>
    public class LineAngle: LineSegment
    {
        public LineAngle(Point p1, Point p2, double angle) : base(p1, p2)
        {
            Angle = angle;
        }

        public double Angle { get; set; }
    }
}
