// Stand-in for the host API (see stubs/README.md): a beam between two points; its solid is the box
// of the profile's height (local Y, placed by Position.Depth) and width (local Z, by Position.Plane).
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Internal;

namespace Tekla.Structures.Model
{
    public class Beam : Part
    {
        public enum BeamTypeEnum { BEAM, PANEL, SLAB, STRIP_FOOTING, COLUMN, PAD_FOOTING }

        public Point StartPoint { get; set; } = new Point();
        public Point EndPoint { get; set; } = new Point();
        public BeamTypeEnum Type { get; set; } = BeamTypeEnum.BEAM;
        public Offset StartPointOffset { get; set; } = new Offset();
        public Offset EndPointOffset { get; set; } = new Offset();

        Point Point(bool start) => start ? StartPoint : EndPoint;

        public Beam() { }
        public Beam(BeamTypeEnum type) { Type = type; }
        public Beam(Point startPoint, Point endPoint) { StartPoint = startPoint; EndPoint = endPoint; }

        internal override ModelObjectEnum Kind => ModelObjectEnum.BEAM;

        /// <summary>Origin at the start, X from the start to the end point, Y up (global X for a vertical beam).</summary>
        public override CoordinateSystem GetCoordinateSystem()
        {
            // A beam without points (e.g. known only by its id, not selected) has the default system.
            if (StartPoint == EndPoint) return new CoordinateSystem();
            return System(WorkPlaneHandler.Current.TransformationMatrixToLocal);
        }

        /// <summary>The system with the points as they are; global up and X given through the matrix.</summary>
        CoordinateSystem System(Matrix toPlane)
        {
            Vector x = (EndPoint - StartPoint).GetNormal();
            Vector globalUp = toPlane.TransformVector(new Vector(0, 0, 1));
            Vector up = Parallel.VectorToVector(x, globalUp) ? toPlane.TransformVector(new Vector(1, 0, 0)) : globalUp;
            Vector y = (up - x * Vector.Dot(up, x)).GetNormal();
            // AxisX runs from the start to the end point, so its length is the beam's length.
            return new CoordinateSystem(new Point(StartPoint), EndPoint - StartPoint, y);
        }

        internal override List<Prism> Body()
        {
            CoordinateSystem cs = System(new Matrix());
            Vector z = cs.AxisX.Cross(cs.AxisY);
            var s = ProfileSizes();
            double h = s?.Height ?? 0, w = s?.Width ?? 0;
            // Turned a quarter (TOP, BELOW), the profile's height lies along local Z and its width along Y.
            if (Position.Rotation == Position.RotationEnum.TOP || Position.Rotation == Position.RotationEnum.BELOW) { h = s?.Width ?? 0; w = s?.Height ?? 0; }
            double y0 = Position.Depth == Position.DepthEnum.FRONT ? 0 : Position.Depth == Position.DepthEnum.BEHIND ? -h : -h / 2;
            double z0 = Position.Plane == Position.PlaneEnum.LEFT ? 0 : Position.Plane == Position.PlaneEnum.RIGHT ? -w : -w / 2;
            y0 += Position.DepthOffset;
            z0 += Position.PlaneOffset;
            double length = Distance.PointToPoint(StartPoint, EndPoint);
            // The section (local Y, Z) is swept along local X.
            return new List<Prism> { new Prism(cs.Origin, cs.AxisY, z, Prism.Rectangle(y0, z0, y0 + h, z0 + w), 0, length) };
        }

        internal override object ReportProperty(string name) =>
            name == "LENGTH" ? Distance.PointToPoint(StartPoint, EndPoint)
            : name == "START_Z" || name == "END_Z" ? (LoadGlobal(Identifier.ID) as Beam ?? (Beam)ToGlobalCopy()).Point(name == "START_Z").Z
            : name == "HEIGHT" ? ProfileSizes()?.Height : name == "WIDTH" ? ProfileSizes()?.Width : base.ReportProperty(name);
    }
}
