// Stand-in for the host API (see stubs/README.md): a plate given by its outline; its solid is the
// outline swept by the profile's thickness, placed by Position.Depth.
using System;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Internal;

namespace Tekla.Structures.Model
{
    public class ContourPlate : Part
    {
        public enum ContourPlateTypeEnum { PLATE, SLAB, PANEL }

        public Contour Contour { get; set; } = new Contour();
        public ContourPlateTypeEnum Type { get; set; } = ContourPlateTypeEnum.PLATE;

        internal override ModelObjectEnum Kind => ModelObjectEnum.CONTOURPLATE;

        public bool AddContourPoint(ContourPoint point) { Contour.AddContourPoint(point); return true; }

        List<Point> Points => Contour.ContourPoints.Cast<Point>().ToList();

        /// <summary>Origin at the first point, X to the second, Z the outline's normal (upwards when level).</summary>
        public override CoordinateSystem GetCoordinateSystem()
        {
            List<Point> pts = Points;
            if (pts.Count < 3) return new CoordinateSystem();
            Vector n = new Vector();
            for (int i = 0; i < pts.Count; i++)
            {
                Point a = pts[i], b = pts[(i + 1) % pts.Count];
                n.X += (a.Y - b.Y) * (a.Z + b.Z); n.Y += (a.Z - b.Z) * (a.X + b.X); n.Z += (a.X - b.X) * (a.Y + b.Y);
            }
            if (n.Z < 0 || (Math.Abs(n.Z) < 1e-9 && n.X + n.Y < 0)) n = n * -1;
            Vector x = (pts[1] - pts[0]).GetNormal();
            return new CoordinateSystem(new Point(pts[0]), x, n.Cross(x).GetNormal());
        }

        /// <summary>The part's line, then its contour points (global), each with its chamfer when it has one.</summary>
        internal override string Describe() => base.Describe() + " contour=" + string.Join("; ", Contour.ContourPoints.OfType<ContourPoint>()
            .Select(p => p + (p.Chamfer == null || p.Chamfer.Type == Chamfer.ChamferTypeEnum.CHAMFER_NONE ? "" : " " + p.Chamfer.Type + (p.Chamfer.X != 0 ? " " + p.Chamfer.X.ToString(System.Globalization.CultureInfo.InvariantCulture) : ""))));

        internal override List<Prism> Body()
        {
            CoordinateSystem cs = GetCoordinateSystem();
            Vector z = cs.AxisX.Cross(cs.AxisY).GetNormal();
            double t = ProfileSizes()?.Height ?? 0;
            double w0 = Position.Depth == Position.DepthEnum.FRONT ? 0 : Position.Depth == Position.DepthEnum.BEHIND ? -t : -t / 2;
            w0 += Position.DepthOffset;
            List<Point> poly = Points.Select(p => new Point(Vector.Dot(p - cs.Origin, cs.AxisX), Vector.Dot(p - cs.Origin, cs.AxisY))).ToList();
            return new List<Prism> { new Prism(cs.Origin, cs.AxisX, cs.AxisY, poly, w0, w0 + t) };
        }
    }
}
