using Tekla.Structures.Geometry3d;

namespace RebarGroupDimension.Entities
{
    /// <summary>
    /// A line from the dimension line towards an object (rebar or concrete): the rebar's point and
    /// the group's middle on the dimension line, the direction to the object and the distances the
    /// line reaches below and above the dimension line.
    /// </summary>
    public class LinesToObjectEntity
    {
        public LinesToObjectEntity(Point pointOnDimLine, Point middlePointOnDimLine, Vector vectorFromDimlineToObject, double distanceBelowDimline, double distanceAboveDimline)
        {
            this.PointOnDimLine = pointOnDimLine;
            this.MiddlePointOnDimLine = middlePointOnDimLine;
            this.VectorFromDimlineToObject = vectorFromDimlineToObject;
            this.DistanceBelowDimline = distanceBelowDimline;
            this.DistanceAboveDimline = distanceAboveDimline;
        }

        public Point PointOnDimLine { get; private set; }

        public Point MiddlePointOnDimLine { get; private set; }

        public Vector VectorFromDimlineToObject { get; private set; }

        public double DistanceBelowDimline { get; private set; }

        public double DistanceAboveDimline { get; private set; }

        public bool IsCorrectInstance()
        {
            return this.PointOnDimLine != null && this.MiddlePointOnDimLine != null && this.VectorFromDimlineToObject != null;
        }
    }
}
