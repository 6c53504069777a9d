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
