// Stand-in for the host (see stubs/README.md): the plain solid of the stand-in, a polygon in a
// plane (axes U, V) swept along W from W0 to W1, all in global coordinates.
using System;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Internal
{
    internal class Prism
    {
        internal Point Origin;
        internal Vector U, V, W;
        internal List<Point> Polygon; // (u, v) in X and Y
        internal double W0, W1;

        internal Prism(Point origin, Vector u, Vector v, List<Point> polygon, double w0, double w1)
        {
            Origin = origin; U = u.GetNormal(); V = v.GetNormal(); W = U.Cross(V).GetNormal();
            Polygon = polygon; W0 = Math.Min(w0, w1); W1 = Math.Max(w0, w1);
        }

        internal Point ToGlobal(double u, double v, double w) => Origin + U * u + V * v + W * w;

        Point ToLocal(Point p)
        {
            Vector d = p - Origin;
            return new Point(Vector.Dot(d, U), Vector.Dot(d, V), Vector.Dot(d, W));
        }

        internal IEnumerable<Point> Vertices() =>
            Polygon.SelectMany(p => new[] { ToGlobal(p.X, p.Y, W0), ToGlobal(p.X, p.Y, W1) });

        internal bool Contains2D(double x, double y)
        {
            bool inside = false;
            for (int i = 0, j = Polygon.Count - 1; i < Polygon.Count; j = i++)
            {
                Point a = Polygon[i], b = Polygon[j];
                if ((a.Y > y) != (b.Y > y) && x < (b.X - a.X) * (y - a.Y) / (b.Y - a.Y) + a.X) inside = !inside;
            }
            return inside;
        }

        /// <summary>The parameter intervals of the segment a-b (0 at a, 1 at b) inside the prism.</summary>
        internal List<double[]> Inside(Point a, Point b)
        {
            const double eps = 1e-9;
            var result = new List<double[]>();
            Point la = ToLocal(a), lb = ToLocal(b);
            double dx = lb.X - la.X, dy = lb.Y - la.Y, dw = lb.Z - la.Z;
            double t0 = 0, t1 = 1;
            if (Math.Abs(dw) < eps)
            {
                if (la.Z < W0 - 1e-6 || la.Z > W1 + 1e-6) return result;
            }
            else
            {
                double ta = (W0 - la.Z) / dw, tb = (W1 - la.Z) / dw;
                t0 = Math.Max(t0, Math.Min(ta, tb)); t1 = Math.Min(t1, Math.Max(ta, tb));
                if (t0 > t1) return result;
            }
            var cuts = new List<double> { t0, t1 };
            if (Math.Abs(dx) > eps || Math.Abs(dy) > eps)
                for (int i = 0, j = Polygon.Count - 1; i < Polygon.Count; j = i++)
                {
                    Point p = Polygon[j], q = Polygon[i];
                    double ex = q.X - p.X, ey = q.Y - p.Y;
                    double den = dx * ey - dy * ex;
                    if (Math.Abs(den) < eps) continue;
                    double t = ((p.X - la.X) * ey - (p.Y - la.Y) * ex) / den;
                    double s = ((p.X - la.X) * dy - (p.Y - la.Y) * dx) / den;
                    if (s >= -eps && s <= 1 + eps && t > t0 && t < t1) cuts.Add(t);
                }
            cuts.Sort();
            for (int i = 0; i + 1 < cuts.Count; i++)
            {
                if (cuts[i + 1] - cuts[i] < 1e-12) continue;
                double m = (cuts[i] + cuts[i + 1]) / 2;
                if (Contains2D(la.X + dx * m, la.Y + dy * m)) result.Add(new[] { cuts[i], cuts[i + 1] });
            }
            return Merge(result);
        }

        internal static List<double[]> Merge(IEnumerable<double[]> intervals)
        {
            var merged = new List<double[]>();
            foreach (double[] iv in intervals.OrderBy(i => i[0]))
            {
                if (merged.Count > 0 && iv[0] <= merged[merged.Count - 1][1] + 1e-9)
                    merged[merged.Count - 1][1] = Math.Max(merged[merged.Count - 1][1], iv[1]);
                else merged.Add(new[] { iv[0], iv[1] });
            }
            return merged;
        }

        internal static List<double[]> Subtract(List<double[]> from, List<double[]> cut)
        {
            var result = new List<double[]>();
            foreach (double[] iv in from)
            {
                double start = iv[0];
                foreach (double[] c in cut.Where(c => c[1] > iv[0] && c[0] < iv[1]))
                {
                    if (c[0] > start) result.Add(new[] { start, c[0] });
                    start = Math.Max(start, c[1]);
                }
                if (start < iv[1] - 1e-9) result.Add(new[] { start, iv[1] });
            }
            return result;
        }

        /// <summary>
        /// The loops (global points) where the plane through origin with the normal cuts the prism:
        /// the outline clipped between the two ends, or, for a plane along the sweep, a rectangle
        /// for each stretch of the outline that the plane crosses.
        /// </summary>
        internal List<List<Point>> Section(Point origin, Vector normal)
        {
            double nu = Vector.Dot(normal, U), nv = Vector.Dot(normal, V), nw = Vector.Dot(normal, W), d = Vector.Dot(origin - Origin, normal);
            var loops = new List<List<Point>>();
            if (Math.Abs(nw) > 1e-9)
            {
                Func<Point, double> w = p => (d - nu * p.X - nv * p.Y) / nw;
                List<Point> clipped = Clip(Clip(Polygon, p => w(p) - W0), p => W1 - w(p));
                if (clipped.Count > 2) loops.Add(clipped.Select(p => ToGlobal(p.X, p.Y, w(p))).ToList());
                return loops;
            }
            double length = Math.Sqrt(nu * nu + nv * nv);
            if (length < 1e-9) return loops;
            Point foot = new Point(nu * d / (length * length), nv * d / (length * length));
            Vector along = new Vector(-nv / length, nu / length, 0);
            double reach = Polygon.Max(p => Distance.PointToPoint(p, foot)) + 1;
            Point a = ToGlobal(foot.X - along.X * reach, foot.Y - along.Y * reach, W0), b = ToGlobal(foot.X + along.X * reach, foot.Y + along.Y * reach, W0);
            foreach (double[] iv in Inside(a, b))
                loops.Add(new List<Point> { a + (b - a) * iv[0], a + (b - a) * iv[1], a + (b - a) * iv[1] + W * (W1 - W0), a + (b - a) * iv[0] + W * (W1 - W0) });
            return loops;
        }

        /// <summary>
        /// The prism less what lies on the side of the plane that the normal points to. Only a plane
        /// along the sweep (a line cut of a plate) is taken; the plain solid keeps other planes' parts.
        /// </summary>
        internal Prism CutBy(Point origin, Vector normal)
        {
            double nu = Vector.Dot(normal, U), nv = Vector.Dot(normal, V), d = Vector.Dot(origin - Origin, normal);
            if (Math.Abs(Vector.Dot(normal, W)) > 1e-9) return this;
            return new Prism(Origin, U, V, Clip(Polygon, p => d - nu * p.X - nv * p.Y), W0, W1);
        }

        /// <summary>The polygon cut down to where side(p) is not negative.</summary>
        static List<Point> Clip(List<Point> polygon, Func<Point, double> side)
        {
            var result = new List<Point>();
            for (int i = 0; i < polygon.Count; i++)
            {
                Point p = polygon[i], q = polygon[(i + 1) % polygon.Count];
                double sp = side(p), sq = side(q);
                if (sp >= 0) result.Add(p);
                if ((sp < 0) != (sq < 0)) result.Add(p + (q - p) * (sp / (sp - sq)));
            }
            return result;
        }

        /// <summary>A rectangle polygon from (x0, y0) to (x1, y1).</summary>
        internal static List<Point> Rectangle(double x0, double y0, double x1, double y1) =>
            new List<Point> { new Point(x0, y0), new Point(x1, y0), new Point(x1, y1), new Point(x0, y1) };
    }
}
