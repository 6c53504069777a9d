// Stand-in for the host API (see stubs/README.md): a work plane, made from a coordinate system given
// in the current work plane.
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public class TransformationPlane
    {
        public Matrix TransformationMatrixToGlobal { get; }
        public Matrix TransformationMatrixToLocal { get; }

        /// <summary>The global plane.</summary>
        public TransformationPlane()
        {
            TransformationMatrixToGlobal = new Matrix();
            TransformationMatrixToLocal = new Matrix();
        }

        /// <summary>The system is given in the work plane that is current when the plane is made.</summary>
        public TransformationPlane(CoordinateSystem cs)
        {
            Matrix toGlobal = WorkPlaneHandler.Current?.TransformationMatrixToGlobal ?? new Matrix();
            var global = new CoordinateSystem(toGlobal.Transform(cs.Origin), toGlobal.TransformVector(cs.AxisX), toGlobal.TransformVector(cs.AxisY));
            TransformationMatrixToGlobal = MatrixFactory.FromCoordinateSystem(global);
            TransformationMatrixToLocal = MatrixFactory.ToCoordinateSystem(global);
        }
        public TransformationPlane(Point origin, Vector axisX, Vector axisY) : this(new CoordinateSystem(origin, axisX, axisY)) { }
    }
}
