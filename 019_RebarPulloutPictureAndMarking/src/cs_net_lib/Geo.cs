using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Geometry3d;
using TSM = Tekla.Structures.Model;

namespace cs_net_lib {
  /// <summary>
  /// Point, distance, segment, polygon and vector helpers. "2D" members use X and Y only.
  /// </summary>
  public static class Geo {
    public static bool CompareTwoPoints2D(Point a, Point b) {
      return Compare.EQ(a.X, b.X) && Compare.EQ(a.Y, b.Y);
    }

    public static bool CompareTwoPoints3D(Point a, Point b) {
      return CompareTwoPoints2D(a, b) && Compare.EQ(a.Z, b.Z);
    }

    /// <summary>True when the segments have the same ends in 2D, in either order.</summary>
    public static bool CompareTwoLinesSegment2D(LineSegment a, LineSegment b) {
      return (CompareTwoPoints2D(a.Point1, b.Point1) && CompareTwoPoints2D(a.Point2, b.Point2))
        || (CompareTwoPoints2D(a.Point1, b.Point2) && CompareTwoPoints2D(a.Point2, b.Point1));
    }

    public static double GetDistanceBeetveenTwoPoints2D(Point a, Point b) {
      return Math.Sqrt((b.X - a.X) * (b.X - a.X) + (b.Y - a.Y) * (b.Y - a.Y));
    }

    public static double GetDistanceBeetveenTwoPoints3D(Point a, Point b) {
      return Distance.PointToPoint(a, b);
    }

    public static double GetDistancePointFromLine(Point point, Line line) {
      return Distance.PointToLine(point, line);
    }

    /// <summary>The vector from a to b.</summary>
    public static Vector GetVectorLineSegment(Point a, Point b) {
      return new Vector(b.X - a.X, b.Y - a.Y, b.Z - a.Z);
    }

    public static Point GetCenterPoint3D(Point a, Point b) {
      return new Point((a.X + b.X) / 2, (a.Y + b.Y) / 2, (a.Z + b.Z) / 2);
    }

    public static void CopyPointPosition(Point target, Point source) {
      target.X = source.X;
      target.Y = source.Y;
      target.Z = source.Z;
    }

    /// <summary>The angle at center between the directions to p1 and p2, in radians.</summary>
    public static double GetAngle3D(Point center, Point p1, Point p2) {
      return GetVectorLineSegment(center, p1).GetAngleBetween(GetVectorLineSegment(center, p2));
    }

    /// <summary>The angle between the vectors a1-a2 and b1-b2, in radians.</summary>
    public static double VectorAngle(Point a1, Point a2, Point b1, Point b2) {
      return GetVectorLineSegment(a1, a2).GetAngleBetween(GetVectorLineSegment(b1, b2));
    }

    /// <summary>A new point moved from point towards direction by distance.</summary>
    public static Point MovePointOnLine(Point point, Point direction, double distance) {
      return point + (Point)(GetVectorLineSegment(point, direction).GetNormal() * distance);
    }

    /// <summary>Sorts the points by their 2D distance from point, the nearest first.</summary>
    public static void SortPoints2D(List<Point> points, Point point) {
      var sorted = points.OrderBy(p => GetDistanceBeetveenTwoPoints2D(p, point)).ToList();
      points.Clear();
      points.AddRange(sorted);
    }

    /// <summary>True when point lies on the segment a-b in 2D, its ends included.</summary>
    public static bool IsPointInLineSegment2D(Point a, Point b, Point point) {
      return Compare.EQ(GetDistanceBeetveenTwoPoints2D(a, point) + GetDistanceBeetveenTwoPoints2D(point, b), GetDistanceBeetveenTwoPoints2D(a, b));
    }

    public static TSM.Polygon ConvertPolygonFromListPoint(List<Point> points) {
      var polygon = new TSM.Polygon();
      polygon.Points.AddRange(points);
      return polygon;
    }

    /// <summary>
    /// The closest point to point on the line a-b: on the whole line when asLine is set, else on
    /// the segment.
    /// </summary>
    public static Point GetClosestPointBetweenPointAndLineSegment3D(Point point, Point a, Point b, bool asLine) {
      var ab = GetVectorLineSegment(a, b);
      double length2 = ab.Dot(ab);
      double t = Compare.ZR(length2) ? 0 : GetVectorLineSegment(a, point).Dot(ab) / length2;
      if (!asLine) {
        t = Math.Max(0, Math.Min(1, t));
      }
      return a + (Point)(ab * t);
    }

    /// <summary>
    /// The closest points of the lines a and b, the first on a and the second on b: on the whole
    /// lines when asLines is set, else on the segments.
    /// </summary>
    public static Point[] GetClosestPointsBetweenTwoLineSegments3D(Point a1, Point a2, Point b1, Point b2, bool asLines) {
      Vector u = GetVectorLineSegment(a1, a2), v = GetVectorLineSegment(b1, b2), w = GetVectorLineSegment(b1, a1);
      double a = u.Dot(u), b = u.Dot(v), c = v.Dot(v), d = u.Dot(w), e = v.Dot(w);
      double den = a * c - b * b;
      double s = den > 1e-12 * a * c ? (b * e - c * d) / den : 0;
      double t = c > 0 ? (b * s + e) / c : 0;
      if (!asLines) {
        s = Math.Max(0, Math.Min(1, s));
        t = c > 0 ? Math.Max(0, Math.Min(1, (b * s + e) / c)) : 0;
        s = a > 0 ? Math.Max(0, Math.Min(1, (b * t - d) / a)) : 0;
      }
      return new Point[] { a1 + (Point)(u * s), b1 + (Point)(v * t) };
    }

    public static double GetDistanceBetweenTwoLineSegments3D(Point a1, Point a2, Point b1, Point b2) {
      var points = GetClosestPointsBetweenTwoLineSegments3D(a1, a2, b1, b2, false);
      return Distance.PointToPoint(points[0], points[1]);
    }

    /// <summary>
    /// The system of the polygon's plane: origin at the first point, X along the first side, Y
    /// towards the first point off that side.
    /// </summary>
    public static CoordinateSystem GetCoordinateSystemFromPolygon(List<Point> polygon) {
      var axisX = GetVectorLineSegment(polygon[0], polygon[1]).GetNormal();
      var normal = new Vector(0, 0, 1);
      foreach (var point in polygon.Skip(2)) {
        var cross = axisX.Cross(GetVectorLineSegment(polygon[0], point));
        if (Compare.GT(cross.GetLength(), 0)) {
          normal = cross.GetNormal();
          break;
        }
      }
      if (Compare.ZR(axisX.Cross(normal).GetLength())) {
        normal = Compare.ZR(axisX.Cross(new Vector(0, 0, 1)).GetLength()) ? new Vector(1, 0, 0) : new Vector(0, 0, 1);
        normal = axisX.Cross(normal).Cross(axisX).GetNormal();
      }
      return new CoordinateSystem(new Point(polygon[0]), axisX, normal.Cross(axisX));
    }

    /// <summary>
    /// The path in the XY plane with each inner corner replaced by an arc of radius bending radius
    /// plus half the diameter (the bar's centre line), the arc given as short straight pieces. A
    /// corner takes the radius of its own index, or the last one given.
    /// </summary>
    public static List<Point> RoundPath2D(List<Point> path, ArrayList bendingRadiuses, double diameter) {
      var result = new List<Point> { new Point(path[0]) };
      for (int i = 1; i < path.Count - 1; i++) {
        double radius = (bendingRadiuses == null || bendingRadiuses.Count == 0 ? 0 : Convert.ToDouble(bendingRadiuses[Math.Min(i - 1, bendingRadiuses.Count - 1)])) + diameter / 2;
        Vector toPrevious = GetVectorLineSegment(path[i], path[i - 1]), toNext = GetVectorLineSegment(path[i], path[i + 1]);
        toPrevious.Z = 0;
        toNext.Z = 0;
        double angle = toPrevious.GetAngleBetween(toNext);
        if (Compare.ZR(radius) || Compare.ZR(Math.PI - angle) || Compare.ZR(angle)) {
          result.Add(new Point(path[i]));
          continue;
        }
        double tangent = radius / Math.Tan(angle / 2);
        Point start = path[i] + (Point)(toPrevious.GetNormal() * tangent);
        Point end = path[i] + (Point)(toNext.GetNormal() * tangent);
        Vector bisector = (toPrevious.GetNormal() + toNext.GetNormal()).GetNormal();
        Point center = path[i] + (Point)(bisector * (radius / Math.Sin(angle / 2)));
        double a0 = Math.Atan2(start.Y - center.Y, start.X - center.X);
        double sweep = Math.Atan2(end.Y - center.Y, end.X - center.X) - a0;
        if (sweep > Math.PI) sweep -= 2 * Math.PI;
        if (sweep < -Math.PI) sweep += 2 * Math.PI;
        int pieces = Math.Max(2, (int)Math.Ceiling(Math.Abs(sweep) / (Math.PI / 90)));
        for (int k = 0; k <= pieces; k++) {
          double a = a0 + sweep * k / pieces;
          result.Add(new Point(center.X + radius * Math.Cos(a), center.Y + radius * Math.Sin(a), path[i].Z));
        }
      }
      result.Add(new Point(path[path.Count - 1]));
      return result;
    }

    /// <summary>
    /// The pieces of the segment that lie inside the polygon in 2D, in order from Point1. A piece
    /// running along the polygon's border counts as inside when includeBorder is set.
    /// </summary>
    public static List<LineSegment> CutLineByPolygon2D(LineSegment segment, TSM.Polygon polygon, bool includeBorder) {
      var corners = polygon.Points.Cast<Point>().ToList();
      var parameters = new List<double> { 0, 1 };
      for (int i = 0; i < corners.Count; i++) {
        var points = new List<Point>();
        Intersect.IntersectLineSegmentToLineSegment2D(segment, new LineSegment(corners[i], corners[(i + 1) % corners.Count]), ref points, false);
        parameters.AddRange(points.Select(p => ParameterOnSegment(segment, p)));
      }
      parameters = parameters.OrderBy(t => t).ToList();
      var result = new List<LineSegment>();
      for (int i = 0; i + 1 < parameters.Count; i++) {
        double t0 = parameters[i], t1 = parameters[i + 1];
        if (Compare.ZR((t1 - t0) * segment.Length())) continue;
        int location = Location2D(corners, PointOnSegment(segment, (t0 + t1) / 2));
        if (location > 0 || (location == 0 && includeBorder)) {
          if (result.Count > 0 && CompareTwoPoints3D(result[result.Count - 1].Point2, PointOnSegment(segment, t0))) {
            result[result.Count - 1].Point2 = PointOnSegment(segment, t1);
          } else {
            result.Add(new LineSegment(PointOnSegment(segment, t0), PointOnSegment(segment, t1)));
          }
        }
      }
      return result;
    }

    static double ParameterOnSegment(LineSegment segment, Point point) {
      var direction = GetVectorLineSegment(segment.Point1, segment.Point2);
      direction.Z = 0;
      return GetVectorLineSegment(segment.Point1, point).Dot(direction) / direction.Dot(direction);
    }

    static Point PointOnSegment(LineSegment segment, double t) {
      return segment.Point1 + (Point)(GetVectorLineSegment(segment.Point1, segment.Point2) * t);
    }

    /// <summary>1 inside the polygon, 0 on its border, -1 outside (2D).</summary>
    static int Location2D(List<Point> polygon, Point point) {
      bool inside = false;
      for (int i = 0, j = polygon.Count - 1; i < polygon.Count; j = i++) {
        Point a = polygon[i], b = polygon[j];
        if (IsPointInLineSegment2D(a, b, point)) return 0;
        if ((a.Y > point.Y) != (b.Y > point.Y) && point.X < (b.X - a.X) * (point.Y - a.Y) / (b.Y - a.Y) + a.X) inside = !inside;
      }
      return inside ? 1 : -1;
    }
  }
}
