// Stand-in for the host API (see stubs/README.md): a point load.
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public class LoadPoint : Load
    {
        public Vector P { get; set; } = new Vector();
        public Vector Moment { get; set; } = new Vector();
        public Point Position { get; set; } = new Point();
        internal override ModelObjectEnum Kind => ModelObjectEnum.LOAD_POINT;
    }
}
