// Stand-in machinery for the ISM SDK: plane geometry of closed boundaries (normal, reversing,
// projecting on another boundary's plane).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Bentley.Structural.Ism.Api_5_0
{
    internal static class IsmGeometry
    {
        internal static double Dot(IIsmPoint3D a, IIsmPoint3D b) { return a.X * b.X + a.Y * b.Y + a.Z * b.Z; }

        /// <summary>The unit normal of a closed boundary (Newell's method), by the right hand along its points.</summary>
        internal static IIsmPoint3D Normal(IIsmCurve3D boundary)
        {
            IList<IIsmPoint3D> p = boundary.ControlPoints();
            double x = 0, y = 0, z = 0;
            for (int i = 0; i < p.Count; i++)
            {
                IIsmPoint3D a = p[i], b = p[(i + 1) % p.Count];
                x += (a.Y - b.Y) * (a.Z + b.Z);
                y += (a.Z - b.Z) * (a.X + b.X);
                z += (a.X - b.X) * (a.Y + b.Y);
            }
            return new IsmPoint3D(x, y, z).UnitVector();
        }

        internal static IIsmCurve3D Reverse(IIsmCurve3D boundary)
        {
            List<IIsmPoint3D> points = boundary.ControlPoints().ToList();
            points.Reverse();
            return IsmCurve3D.Of(((IsmCurve3D)boundary).Kind, points);
        }

        internal static IIsmCurve3D StartNearest(IIsmCurve3D boundary, IIsmPoint3D point)
        {
            List<IIsmPoint3D> points = boundary.ControlPoints().ToList();
            Func<IIsmPoint3D, double> distance = p => Math.Pow(p.X - point.X, 2) + Math.Pow(p.Y - point.Y, 2) + Math.Pow(p.Z - point.Z, 2);
            int first = points.IndexOf(points.OrderBy(distance).First());
            return IsmCurve3D.Of(((IsmCurve3D)boundary).Kind, points.Skip(first).Concat(points.Take(first)));
        }

        /// <summary>The boundary's points projected on the plane of the other boundary.</summary>
        internal static IIsmCurve3D ProjectOnPlaneOf(IIsmCurve3D boundary, IIsmCurve3D plane)
        {
            IIsmPoint3D n = Normal(plane), o = plane.StartPoint;
            return IsmCurve3D.Of(((IsmCurve3D)boundary).Kind, boundary.ControlPoints().Select(p =>
            {
                double d = (p.X - o.X) * n.X + (p.Y - o.Y) * n.Y + (p.Z - o.Z) * n.Z;
                return (IIsmPoint3D)new IsmPoint3D(p.X - d * n.X, p.Y - d * n.Y, p.Z - d * n.Z);
            }));
        }
    }
}
