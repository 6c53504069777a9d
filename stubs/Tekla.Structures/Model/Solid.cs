// Stand-in for the host API (see stubs/README.md): the solid of a part, given in the work plane
// that is current when the solid is read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Internal;

namespace Tekla.Structures.Model
{
    public class Solid
    {
        public enum SolidCreationTypeEnum { NORMAL, RAW, HIGH_ACCURACY, FITTED, PLANECUTTED }

        internal readonly List<Prism> Body;
        internal readonly List<Prism> Cuts;
        readonly Matrix toLocal = WorkPlaneHandler.Current.TransformationMatrixToLocal;
        readonly Matrix toGlobal = WorkPlaneHandler.Current.TransformationMatrixToGlobal;

        internal Solid(List<Prism> body, List<Prism> cuts) { Body = body; Cuts = cuts; }

        IEnumerable<Point> LocalVertices() => Body.SelectMany(p => p.Vertices()).Select(toLocal.Transform);

        public Point MinimumPoint
        {
            get
            {
                var v = LocalVertices().ToList();
                if (v.Count == 0) return new Point();
                return new Point(v.Min(p => p.X), v.Min(p => p.Y), v.Min(p => p.Z));
            }
        }

        public Point MaximumPoint
        {
            get
            {
                var v = LocalVertices().ToList();
                if (v.Count == 0) return new Point();
                return new Point(v.Max(p => p.X), v.Max(p => p.Y), v.Max(p => p.Z));
            }
        }

        /// <summary>
        /// The section by the plane through p1, p2 and p3: one ArrayList for each piece of the body,
        /// holding its outline and then the outlines of the cuts that lie inside it (point ArrayLists).
        /// </summary>
        public IEnumerator IntersectAllFaces(Point p1, Point p2, Point p3)
        {
            Point origin = toGlobal.Transform(p1);
            Vector x = toGlobal.Transform(p2) - origin, normal = x.Cross(toGlobal.Transform(p3) - origin).GetNormal();
            Vector y = normal.Cross(x).GetNormal();
            x = x.GetNormal();
            Func<Point, Point> flat = p => new Point(Vector.Dot(p - origin, x), Vector.Dot(p - origin, y));
            List<List<Point>> holes = Cuts.SelectMany(c => c.Section(origin, normal)).ToList();
            var pieces = new ArrayList();
            foreach (List<Point> outline in Body.SelectMany(b => b.Section(origin, normal)))
            {
                var flatOutline = new Prism(new Point(), new Vector(1, 0, 0), new Vector(0, 1, 0), outline.Select(flat).ToList(), 0, 1);
                var loops = new ArrayList { new ArrayList(outline.Select(toLocal.Transform).ToList()) };
                foreach (List<Point> hole in holes.Where(h => h.All(p => flatOutline.Contains2D(flat(p).X, flat(p).Y))))
                    loops.Add(new ArrayList(hole.Select(toLocal.Transform).ToList()));
                pieces.Add(loops);
            }
            return pieces.GetEnumerator();
        }

        /// <summary>The corners of the loops where the plane through the three points cuts the solid (cuts left aside).</summary>
        public IEnumerator GetAllIntersectionPoints(Point point1, Point point2, Point point3)
        {
            Point a = toGlobal.Transform(point1), b = toGlobal.Transform(point2), c = toGlobal.Transform(point3);
            Vector normal = (b - a).Cross(c - a);
            var result = new ArrayList();
            foreach (Prism prism in Body)
                foreach (List<Point> loop in prism.Section(a, normal))
                    foreach (Point p in loop)
                        result.Add(toLocal.Transform(p));
            return result.GetEnumerator();
        }

        /// <summary>The faces of the body's prisms (bottom, top and sides; cuts left aside), in the work plane.</summary>
        public Tekla.Structures.Solid.FaceEnumerator GetFaceEnumerator()
        {
            var faces = new List<Tekla.Structures.Solid.Face>();
            Func<List<Point>, Tekla.Structures.Solid.Face> face = loop =>
                new Tekla.Structures.Solid.Face(new List<Tekla.Structures.Solid.Loop> { new Tekla.Structures.Solid.Loop(loop.Select(toLocal.Transform).ToList()) });
            foreach (Prism p in Body)
            {
                int n = p.Polygon.Count;
                // The faces look outwards: the outline is walked counterclockwise about the sweep.
                List<Point> outline = Enumerable.Range(0, n).Sum(i => p.Polygon[i].X * p.Polygon[(i + 1) % n].Y - p.Polygon[(i + 1) % n].X * p.Polygon[i].Y) < 0
                    ? Enumerable.Reverse(p.Polygon).ToList() : p.Polygon;
                faces.Add(face(outline.Select(q => p.ToGlobal(q.X, q.Y, p.W0)).Reverse().ToList()));
                faces.Add(face(outline.Select(q => p.ToGlobal(q.X, q.Y, p.W1)).ToList()));
                for (int i = 0; i < n; i++)
                {
                    Point a = outline[i], b = outline[(i + 1) % n];
                    faces.Add(face(new List<Point> { p.ToGlobal(a.X, a.Y, p.W0), p.ToGlobal(b.X, b.Y, p.W0), p.ToGlobal(b.X, b.Y, p.W1), p.ToGlobal(a.X, a.Y, p.W1) }));
                }
            }
            return new Tekla.Structures.Solid.FaceEnumerator(faces);
        }

        /// <summary>The section by the plane through the three points: the outlines of the body's pieces, each followed by the cuts' outlines inside it (point ArrayLists).</summary>
        public ArrayList Intersect(Point point1, Point point2, Point point3)
        {
            var loops = new ArrayList();
            IEnumerator pieces = IntersectAllFaces(point1, point2, point3);
            while (pieces.MoveNext()) loops.AddRange((ArrayList)pieces.Current);
            return loops;
        }

        public ArrayList Intersect(Point point1, Point point2) => Intersect(new LineSegment(point1, point2));

        /// <summary>The points where the segment enters and leaves the solid, in order along it.</summary>
        public ArrayList Intersect(LineSegment segment)
        {
            Point a = toGlobal.Transform(segment.Point1), b = toGlobal.Transform(segment.Point2);
            List<double[]> inside = Prism.Merge(Body.SelectMany(p => p.Inside(a, b)));
            List<double[]> cut = Prism.Merge(Cuts.SelectMany(p => p.Inside(a, b)));
            var result = new ArrayList();
            foreach (double[] iv in Prism.Subtract(inside, cut))
                foreach (double t in iv)
                    result.Add(toLocal.Transform(a + (b - a) * t));
            return result;
        }
    }
}
