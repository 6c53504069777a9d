// Stand-in for the host API (see stubs/README.md): parallelism tests.
namespace Tekla.Structures.Geometry3d
{
    public static class Parallel
    {
        public static bool VectorToVector(Vector a, Vector b) => VectorToVector(a, b, 1e-4);
        public static bool VectorToVector(Vector a, Vector b, double angularTolerance)
        {
            double angle = a.GetAngleBetween(b);
            return angle < angularTolerance || System.Math.PI - angle < angularTolerance;
        }
        public static bool LineToLine(Line a, Line b) => VectorToVector(a.Direction, b.Direction);
        public static bool LineToLine(Line a, Line b, double angularTolerance) => VectorToVector(a.Direction, b.Direction, angularTolerance);
        public static bool LineSegmentToLineSegment(LineSegment a, LineSegment b) =>
            VectorToVector(a.Point2 - a.Point1, b.Point2 - b.Point1);
        /// <summary>Parallel within the angle (radians).</summary>
        public static bool LineSegmentToLineSegment(LineSegment a, LineSegment b, double angularTolerance) =>
            VectorToVector(a.Point2 - a.Point1, b.Point2 - b.Point1, angularTolerance);
        public static bool PlaneToPlane(GeometricPlane a, GeometricPlane b) => VectorToVector(a.GetNormal(), b.GetNormal());
        public static bool PlaneToPlane(GeometricPlane a, GeometricPlane b, double angularTolerance) => VectorToVector(a.GetNormal(), b.GetNormal(), angularTolerance);
        /// <summary>The segment runs along the plane: square to its normal (within 1e-4 rad).</summary>
        public static bool LineSegmentToPlane(LineSegment segment, GeometricPlane plane) =>
            System.Math.Abs(System.Math.PI / 2 - (segment.Point2 - segment.Point1).GetAngleBetween(plane.GetNormal())) < 1e-4;
    }
}
