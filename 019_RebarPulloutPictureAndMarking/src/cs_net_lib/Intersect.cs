using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;

namespace cs_net_lib {
  public static class Intersect {
    /// <summary>
    /// Replaces points with the common points of the two segments in 2D: none, the crossing
    /// point, or the two ends of the stretch where they overlap. With asLines the segments count
    /// as whole lines. True when a point was found.
    /// </summary>
    public static bool IntersectLineSegmentToLineSegment2D(LineSegment a, LineSegment b, ref List<Point> points, bool asLines) {
      points = new List<Point>();
      double dx1 = a.Point2.X - a.Point1.X, dy1 = a.Point2.Y - a.Point1.Y;
      double dx2 = b.Point2.X - b.Point1.X, dy2 = b.Point2.Y - b.Point1.Y;
      double den = dx1 * dy2 - dy1 * dx2;
      double ex = b.Point1.X - a.Point1.X, ey = b.Point1.Y - a.Point1.Y;
      double length1 = Math.Sqrt(dx1 * dx1 + dy1 * dy1), length2 = Math.Sqrt(dx2 * dx2 + dy2 * dy2);
      if (Compare.ZR(length1 * length2 == 0 ? 0 : den / length1 / length2 * Math.Max(length1, length2))) {
        // Parallel: only collinear segments meet, along their overlap.
        if (length1 == 0 || Compare.NZ((ex * dy1 - ey * dx1) / length1)) return false;
        var candidates = new List<Point>();
        foreach (var p in new[] { a.Point1, a.Point2 }) {
          if (Geo.IsPointInLineSegment2D(b.Point1, b.Point2, p)) candidates.Add(p);
        }
        foreach (var p in new[] { b.Point1, b.Point2 }) {
          if (Geo.IsPointInLineSegment2D(a.Point1, a.Point2, p)) candidates.Add(p);
        }
        foreach (var p in candidates) {
          if (!points.Exists(q => Geo.CompareTwoPoints2D(p, q))) points.Add(new Point(p));
        }
        return points.Count > 0;
      }
      double t = (ex * dy2 - ey * dx2) / den;
      double s = (ex * dy1 - ey * dx1) / den;
      if (asLines || (Compare.IE(t * length1, 0, length1) && Compare.IE(s * length2, 0, length2))) {
        points.Add(new Point(a.Point1.X + dx1 * t, a.Point1.Y + dy1 * t, a.Point1.Z + (a.Point2.Z - a.Point1.Z) * t));
      }
      return points.Count > 0;
    }

    /// <summary>Replaces points with the point where the line crosses the segment in 2D; true when found.</summary>
    public static bool IntersectLineToLineSegment2D(Line line, LineSegment segment, ref List<Point> points) {
      points = new List<Point>();
      var onLine = new List<Point>();
      IntersectLineSegmentToLineSegment2D(new LineSegment(line.Origin, line.Origin + (Point)line.Direction), segment, ref onLine, true);
      if (onLine.Count == 1 && Geo.IsPointInLineSegment2D(segment.Point1, segment.Point2, onLine[0])) {
        points.Add(onLine[0]);
      }
      return points.Count > 0;
    }

    /// <summary>The middle of the shortest link between the two lines a1-a2 and b1-b2 (their crossing when they meet).</summary>
    public static Point IntersectionPointBetweenTwoLinesegments3D(Point a1, Point a2, Point b1, Point b2) {
      var points = Geo.GetClosestPointsBetweenTwoLineSegments3D(a1, a2, b1, b2, true);
      return Geo.GetCenterPoint3D(points[0], points[1]);
    }

    /// <summary>
    /// The section of the solid by the plane through origin, p1 and p2: an ArrayList of point
    /// ArrayLists, the outline first and then its openings (the first piece the solid gives).
    /// Empty when the plane misses the solid.
    /// </summary>
    public static ArrayList IntersectAllFaces(Solid solid, Point origin, Point p1, Point p2) {
      IEnumerator faces = solid.IntersectAllFaces(origin, p1, p2);
      if (faces.MoveNext() && faces.Current is ArrayList loops) {
        return loops;
      }
      return new ArrayList();
    }
  }
}
