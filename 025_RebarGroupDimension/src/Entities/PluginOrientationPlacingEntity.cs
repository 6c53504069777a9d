using Tekla.Structures.Geometry3d;

namespace RebarGroupDimension.Entities
{
    /// <summary>Where the dimension line goes: its reference point, its axis and the up vector towards the labels.</summary>
    public class PluginOrientationPlacingEntity
    {
        public PluginOrientationPlacingEntity(Point referencePoint, Vector axis, Vector vectorUp)
        {
            this.ReferencePoint = referencePoint;
            this.Axis = axis;
            this.VectorUp = vectorUp;
        }

        public Point ReferencePoint { get; private set; }

        public Vector Axis { get; private set; }

        public Vector VectorUp { get; private set; }

        /// <summary>All three given and the axis not zero.</summary>
        public bool IsCorrectInstance()
        {
            return this.ReferencePoint != null && this.Axis != null && this.VectorUp != null && cs_net_lib.Compare.NZ(this.Axis.GetLength());
        }
    }
}
