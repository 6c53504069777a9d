// Stand-in for the host API (see stubs/README.md): a beam along a polyline of contour points; its
// solid is a beam's box along each straight segment (arc chamfers are taken as their chords).
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Internal;

namespace Tekla.Structures.Model
{
    public class PolyBeam : Part
    {
        public enum PolyBeamTypeEnum { BEAM, PANEL, SLAB, STRIP_FOOTING, COLUMN }

        public Contour Contour { get; set; } = new Contour();
        public PolyBeamTypeEnum Type { get; set; } = PolyBeamTypeEnum.BEAM;

        internal override ModelObjectEnum Kind => ModelObjectEnum.POLYBEAM;

        /// <summary>A beam's system for each straight segment (see Beam.GetCoordinateSystem).</summary>
        public System.Collections.ArrayList GetPolybeamCoordinateSystems()
        {
            List<Point> pts = Contour.ContourPoints.Cast<Point>().ToList();
            var systems = new System.Collections.ArrayList();
            for (int i = 0; i + 1 < pts.Count; i++) systems.Add(new Beam(pts[i], pts[i + 1]).GetCoordinateSystem());
            return systems;
        }

        /// <summary>The line through the middle of the solid: each segment's middle at its start, then at the last segment's end (cuts left aside), in the work plane.</summary>
        public System.Collections.ArrayList GetCenterLine(bool withCutsFittings)
        {
            var line = new System.Collections.ArrayList();
            Matrix toLocal = WorkPlaneHandler.Current.TransformationMatrixToLocal;
            List<Prism> segments = ((LoadGlobal(Identifier.ID) as PolyBeam) ?? (PolyBeam)ToGlobalCopy()).Body();
            for (int i = 0; i < segments.Count; i++)
            {
                Prism p = segments[i];
                double u = (p.Polygon.Min(q => q.X) + p.Polygon.Max(q => q.X)) / 2, v = (p.Polygon.Min(q => q.Y) + p.Polygon.Max(q => q.Y)) / 2;
                line.Add(toLocal.Transform(p.ToGlobal(u, v, p.W0)));
                if (i == segments.Count - 1) line.Add(toLocal.Transform(p.ToGlobal(u, v, p.W1)));
            }
            return line;
        }

        public bool AddContourPoint(ContourPoint point) { Contour.AddContourPoint(point); return true; }

        internal override List<Prism> Body()
        {
            List<Point> pts = Contour.ContourPoints.Cast<Point>().ToList();
            var body = new List<Prism>();
            for (int i = 0; i + 1 < pts.Count; i++)
                body.AddRange(new Beam(pts[i], pts[i + 1]) { Profile = Profile, Position = Position }.Body());
            return body;
        }

        /// <summary>The part's line, then its contour points (global).</summary>
        internal override string Describe() =>
            base.Describe() + " contour=" + string.Join("; ", Contour.ContourPoints.OfType<ContourPoint>().Select(p => p.ToString()));
    }
}
