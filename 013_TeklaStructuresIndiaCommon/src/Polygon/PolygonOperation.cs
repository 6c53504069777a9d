using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ClipperLib;
using Tekla.Structures.Geometry3d;
using TSM = Tekla.Structures.Model;

namespace Tekla.Structures.India.Common.Polygon
{
    /// <summary>
    /// Boolean operations and offsets of polygons lying in the XY plane of the current work plane.
    /// The clipping is done by Clipper on coordinates rounded to a thousandth of a unit.
    /// </summary>
    public class PolygonOperation
    {
        /// <summary>
        /// Coordinates are multiplied by this for Clipper's integer points.
        /// </summary>
        private const double Scale = 1000.0;

        public enum PolygonOperationsEnum
        {
            UNION,
            INTERSECTION,
            DIFFERENCE
        }

        /// <summary>
        /// One outer contour with the holes inside it.
        /// </summary>
        public class PolygonWithHoles
        {
            public TSM.Polygon contourPolygon;
            public List<TSM.Polygon> holePolygons = new List<TSM.Polygon>();
        }

        /// <summary>
        /// The union, intersection or difference (first less second) of the two polygons. Each
        /// piece of the result comes with its holes; the Z of the result is that of the first
        /// polygon's first point. An empty result is an empty list.
        /// </summary>
        public List<PolygonWithHoles> PolygonOperations(TSM.Polygon polygon1, TSM.Polygon polygon2, PolygonOperationsEnum operation)
        {
            double z = polygon1.Points.Count > 0 ? ((Point)polygon1.Points[0]).Z : 0.0;
            ClipperLib.Clipper clipper = new ClipperLib.Clipper();
            clipper.AddPath(ToPath(polygon1), PolyType.ptSubject, true);
            clipper.AddPath(ToPath(polygon2), PolyType.ptClip, true);
            ClipType clipType = operation == PolygonOperationsEnum.UNION ? ClipType.ctUnion
                : operation == PolygonOperationsEnum.INTERSECTION ? ClipType.ctIntersection : ClipType.ctDifference;
            PolyTree solution = new PolyTree();
            clipper.Execute(clipType, solution, PolyFillType.pftNonZero, PolyFillType.pftNonZero);

            List<PolygonWithHoles> result = new List<PolygonWithHoles>();
            AddOuters(solution, result, z);
            return result;
        }

        /// <summary>
        /// Each outer child of the node becomes one polygon with its holes; islands inside the
        /// holes follow as further polygons.
        /// </summary>
        private static void AddOuters(PolyNode node, List<PolygonWithHoles> result, double z)
        {
            foreach (PolyNode outer in node.Childs)
            {
                PolygonWithHoles polygonWithHoles = new PolygonWithHoles { contourPolygon = ToPolygon(outer.Contour, z) };
                result.Add(polygonWithHoles);
                foreach (PolyNode hole in outer.Childs)
                {
                    polygonWithHoles.holePolygons.Add(ToPolygon(hole.Contour, z));
                    AddOuters(hole, result, z);
                }
            }
        }

        private static List<IntPoint> ToPath(TSM.Polygon polygon)
        {
            return polygon.Points.Cast<Point>()
                .Select(p => new IntPoint((long)Math.Round(p.X * Scale), (long)Math.Round(p.Y * Scale))).ToList();
        }

        private static TSM.Polygon ToPolygon(List<IntPoint> path, double z)
        {
            TSM.Polygon polygon = new TSM.Polygon();
            foreach (IntPoint p in path)
                polygon.Points.Add(new Point(p.X / Scale, p.Y / Scale, z));
            return polygon;
        }

        /// <summary>
        /// Moves each edge of the polygon sideways, in place: edge i (from point i to point i + 1)
        /// by offsets[i], the last offset serving the edges beyond the list. Positive offsets go to
        /// the left of the edge's direction in XY, or to its right with isRight. A closed polygon
        /// also has the edge from its last point back to its first; an open one keeps its end
        /// points square to the end edges. Each new point is where the moved edges on either side
        /// meet, or the point moved with both when those edges are parallel.
        /// </summary>
        public static void PolygonOffset(TSM.Polygon polygon, List<double> offsets, bool isRight, bool isOpen)
        {
            List<Point> points = polygon.Points.Cast<Point>().ToList();
            int count = points.Count;
            if (count < 2 || offsets.Count == 0)
                return;
            int edgeCount = isOpen ? count - 1 : count;
            List<Line> edges = new List<Line>();
            for (int i = 0; i < edgeCount; i++)
            {
                Point start = points[i], end = points[(i + 1) % count];
                Vector direction = new Vector(end.X - start.X, end.Y - start.Y, 0);
                Vector side = new Vector(-direction.Y, direction.X, 0);
                side.Normalize((isRight ? -1 : 1) * offsets[Math.Min(i, offsets.Count - 1)]);
                edges.Add(new Line(new Point(start.X + side.X, start.Y + side.Y, start.Z), direction));
            }

            ArrayList moved = new ArrayList();
            for (int i = 0; i < count; i++)
            {
                Line before = i > 0 ? edges[i - 1] : isOpen ? null : edges[edgeCount - 1];
                Line after = i < edgeCount ? edges[i] : null;
                moved.Add(MeetingPoint(before, after, points[i]));
            }
            polygon.Points = moved;
        }

        /// <summary>
        /// Where the two moved edge lines meet in XY, at the original point's Z.
        /// </summary>
        private static Point MeetingPoint(Line before, Line after, Point original)
        {
            Line only = before ?? after;
            if (before != null && after != null)
            {
                double denominator = before.Direction.X * after.Direction.Y - before.Direction.Y * after.Direction.X;
                if (Math.Abs(denominator) > 1e-9)
                {
                    double t = ((after.Origin.X - before.Origin.X) * after.Direction.Y - (after.Origin.Y - before.Origin.Y) * after.Direction.X) / denominator;
                    return new Point(before.Origin.X + before.Direction.X * t, before.Origin.Y + before.Direction.Y * t, original.Z);
                }
            }
            // The foot of the original point on the moved line.
            Vector direction = only.Direction.GetNormal();
            double along = (original.X - only.Origin.X) * direction.X + (original.Y - only.Origin.Y) * direction.Y;
            return new Point(only.Origin.X + direction.X * along, only.Origin.Y + direction.Y * along, original.Z);
        }
    }
}
