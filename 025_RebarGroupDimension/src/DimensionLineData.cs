using Tekla.Structures.Drawing;
using Tekla.Structures.Geometry3d;

namespace RebarGroupDimension
{
    /// <summary>One dimension set to draw: its points, its distance from them along the up vector, and its attributes.</summary>
    public class DimensionLineData
    {
        /// <summary>No line yet: no points.</summary>
        public DimensionLineData() : this(new PointList(), 0, null, null, null)
        {
        }

        public DimensionLineData(PointList pointList, double distance, Point referencePoint, Vector upVector, StraightDimensionSet.StraightDimensionSetAttributes attributesForDimLine)
        {
            this.PointList = pointList;
            this.Distance = distance;
            this.ReferencePoint = referencePoint;
            this.UpVector = upVector;
            this.AttributesForDimLine = attributesForDimLine;
        }

        public PointList PointList { get; private set; }

        public double Distance { get; private set; }

        public Point ReferencePoint { get; private set; }

        public Vector UpVector { get; private set; }

        public StraightDimensionSet.StraightDimensionSetAttributes AttributesForDimLine { get; private set; }
    }
}
