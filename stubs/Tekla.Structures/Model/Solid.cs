// Stand-in for the host API (see stubs/README.md): the solid of a part, given in the work plane
// that is current when the solid is read.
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
                return new Point(v.Min(p => p.X), v.Min(p => p.Y), v.Min(p => p.Z));
            }
        }

        public Point MaximumPoint
        {
            get
            {
                var v = LocalVertices().ToList();
                return new Point(v.Max(p => p.X), v.Max(p => p.Y), v.Max(p => p.Z));
            }
        }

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
