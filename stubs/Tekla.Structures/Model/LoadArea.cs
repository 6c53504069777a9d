// Stand-in for the host API (see stubs/README.md): an area load between three points.
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public class LoadArea : Load
    {
        public enum AreaLoadFormEnum { LOAD_FORM_AREA_UNIFORM, LOAD_FORM_AREA_LINEAR, LOAD_FORM_AREA_LINEAR_X, LOAD_FORM_AREA_LINEAR_Y }
        public double DistanceA { get; set; }
        public AreaLoadFormEnum LoadForm { get; set; }
        public Vector P1 { get; set; } = new Vector();
        public Vector P2 { get; set; } = new Vector();
        public Vector P3 { get; set; } = new Vector();
        public Vector P4 { get; set; } = new Vector();
        public Point Position1 { get; set; } = new Point();
        public Point Position2 { get; set; } = new Point();
        public Point Position3 { get; set; } = new Point();
        internal override ModelObjectEnum Kind => ModelObjectEnum.LOAD_AREA;
    }
}
