// Stand-in for the host API (see stubs/README.md): an item, a shape placed from its start point
// towards its end point. Its solid is the box of the shape's sizes in catalog/shapes.txt (name
// height width length): the length along the axis from the start, the height along local Y
// (placed by Position.Depth), the width along local Z (placed by Position.Plane).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Internal;

namespace Tekla.Structures.Model
{
    public class Brep : Part
    {
        public Point StartPoint { get; set; } = new Point();
        public Point EndPoint { get; set; } = new Point();

        /// <summary>Height, width and length of the shape; null when the catalog does not know it.</summary>
        double[] ShapeSizes()
        {
            string file = Path.Combine(Path.GetDirectoryName(new Uri(typeof(Brep).Assembly.CodeBase).LocalPath), "catalog", "shapes.txt");
            if (!File.Exists(file)) return null;
            return File.ReadAllLines(file).Select(l => l.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                .Where(f => f.Length >= 4 && f[0].Equals(Profile.ProfileString?.Trim(), StringComparison.OrdinalIgnoreCase))
                .Select(f => f.Skip(1).Take(3).Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray()).FirstOrDefault();
        }

        internal override List<Prism> Body()
        {
            double[] s = ShapeSizes();
            if (s == null || StartPoint == EndPoint) return new List<Prism>();
            Vector x = (EndPoint - StartPoint).GetNormal();
            Vector up = Parallel.VectorToVector(x, new Vector(0, 0, 1)) ? new Vector(1, 0, 0) : new Vector(0, 0, 1);
            Vector y = (up - x * Vector.Dot(up, x)).GetNormal(), z = x.Cross(y);
            double h = s[0], w = s[1];
            double y0 = (Position.Depth == Position.DepthEnum.FRONT ? 0 : Position.Depth == Position.DepthEnum.BEHIND ? -h : -h / 2) + Position.DepthOffset;
            double z0 = (Position.Plane == Position.PlaneEnum.LEFT ? 0 : Position.Plane == Position.PlaneEnum.RIGHT ? -w : -w / 2) + Position.PlaneOffset;
            return new List<Prism> { new Prism(StartPoint, y, z, Prism.Rectangle(y0, z0, y0 + h, z0 + w), 0, s[2]) };
        }

        internal override object ReportProperty(string name)
        {
            int i = Array.IndexOf(new[] { "HEIGHT", "WIDTH", "LENGTH" }, name);
            double[] s = i < 0 ? null : ShapeSizes();
            return s != null ? s[i] : base.ReportProperty(name);
        }
    }
}
