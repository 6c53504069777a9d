// Stand-in for the host API (see stubs/README.md): a line load between two points.
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public class LoadLine : Load
    {
        public enum LineLoadFormEnum { LOAD_FORM_LINE_UNIFORM, LOAD_FORM_LINE_LINEAR, LOAD_FORM_LINE_1_TRAPEZOIDAL, LOAD_FORM_LINE_2_TRAPEZOIDAL }
        public double DistanceA { get; set; }
        public double DistanceB { get; set; }
        public LineLoadFormEnum LoadForm { get; set; }
        public Vector P1 { get; set; } = new Vector();
        public Vector P2 { get; set; } = new Vector();
        public Point Position1 { get; set; } = new Point();
        public Point Position2 { get; set; } = new Point();
        public double Torsion1 { get; set; }
        public double Torsion2 { get; set; }
        internal override ModelObjectEnum Kind => ModelObjectEnum.LOAD_LINE;
    }
}
