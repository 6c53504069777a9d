namespace BraceDimensions.Tools
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Tekla.Structures.Geometry3d;
    using Tekla.Structures.Model;
    using Tekla.Structures.Solid;

    /// <summary>
    /// Geometry helpers on the host's points, vectors, lines and faces. Angles are in degrees.
    /// </summary>
    public static class TxGeometry
    {
        private const double Tolerance = 0.001;

        /// <summary>
        /// The beam's line from its start to its end point, lengthened by the distance at both ends.
        /// </summary>
        public static LineSegment GetCenterLine(this Beam beam, double extension)
        {
            var direction = (beam.EndPoint - beam.StartPoint).GetNormal() * extension;
            return new LineSegment(new Point(beam.StartPoint + direction * -1), new Point(beam.EndPoint + direction));
        }

        public static Point GetMidPoint(LineSegment segment)
        {
            return new Point((segment.Point1 + segment.Point2) / 2.0);
        }

        /// <summary>
        /// Moves the point itself by the vector.
        /// </summary>
        public static void Translate(Point point, Vector vector)
        {
            point.Translate(vector.X, vector.Y, vector.Z);
        }

        public static Vector GetAxisZ(CoordinateSystem coordinateSystem)
        {
            return Vector.Cross(coordinateSystem.AxisX, coordinateSystem.AxisY).GetNormal();
        }

        /// <summary>
        /// Parallel or opposite within the host's own tolerance.
        /// </summary>
        public static bool IsParallel(this Vector vector, Vector other)
        {
            return Parallel.VectorToVector(vector, other);
        }

        /// <summary>
        /// Parallel or opposite within the angle.
        /// </summary>
        public static bool IsParallel(this Vector vector, Vector other, double degrees)
        {
            return Parallel.VectorToVector(vector, other, degrees * Math.PI / 180.0);
        }

        /// <summary>
        /// Pointing the same way within the angle (opposite vectors are not).
        /// </summary>
        public static bool IsSameDirection(this Vector vector, Vector other, double degrees)
        {
            return vector.GetAngleBetween(other) <= degrees * Math.PI / 180.0;
        }

        /// <summary>
        /// Where the segment crosses the line through this one, elongated both ways: one point, or
        /// none when the segment runs parallel to it, passes beside it or stops short of it.
        /// </summary>
        public static List<Point> IntersectElongated(this LineSegment line, LineSegment segment)
        {
            var points = new List<Point>();
            var shortest = Intersection.LineToLine(new Line(line), new Line(segment));
            if (shortest == null || shortest.Length() > Tolerance)
            {
                return points;
            }

            var along = segment.Point2 - segment.Point1;
            var t = Vector.Dot(shortest.Point2 - segment.Point1, along) / Vector.Dot(along, along);
            if (t >= -Tolerance && t <= 1 + Tolerance)
            {
                points.Add(shortest.Point2);
            }
            return points;
        }

        /// <summary>
        /// The point of the face's outer loop that the face starts from (its first vertex).
        /// </summary>
        public static Point GetFaceOrigin(this Face face)
        {
            var loops = face.GetLoopEnumerator();
            loops.MoveNext();
            var vertices = loops.Current.GetVertexEnumerator();
            vertices.MoveNext();
            return new Point(vertices.Current);
        }

        /// <summary>
        /// The edges of the face's outer loop, the last one closing it.
        /// </summary>
        public static IEnumerable<LineSegment> GetFaceOuterSegments(this Face face)
        {
            var loops = face.GetLoopEnumerator();
            var points = new List<Point>();
            if (loops.MoveNext())
            {
                var vertices = loops.Current.GetVertexEnumerator();
                while (vertices.MoveNext())
                {
                    points.Add(new Point(vertices.Current));
                }
            }
            return points.Select((p, i) => new LineSegment(p, points[(i + 1) % points.Count])).ToList();
        }

        /// <summary>
        /// Whether one of the segments has the same ends within the tolerance, in either order.
        /// </summary>
        public static bool ContainsSegment(this List<LineSegment> segments, LineSegment segment, double tolerance)
        {
            return segments.Any(s =>
                (Distance.PointToPoint(s.Point1, segment.Point1) <= tolerance && Distance.PointToPoint(s.Point2, segment.Point2) <= tolerance) ||
                (Distance.PointToPoint(s.Point1, segment.Point2) <= tolerance && Distance.PointToPoint(s.Point2, segment.Point1) <= tolerance));
        }

        public static Point Round(this Point point, int decimalPlaces)
        {
            return new Point(Math.Round(point.X, decimalPlaces), Math.Round(point.Y, decimalPlaces), Math.Round(point.Z, decimalPlaces));
        }
    }
}
