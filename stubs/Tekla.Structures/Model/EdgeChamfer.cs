// Stand-in for the host API (see stubs/README.md): a chamfer along an edge of its father, from
// FirstEnd to SecondEnd.
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public class EdgeChamfer : Boolean
    {
        public enum ChamferEndTypeEnum { FULL, STRAIGHT, BEVELLED }

        public Point FirstEnd { get; set; } = new Point();
        public Point SecondEnd { get; set; } = new Point();
        public ChamferEndTypeEnum FirstChamferEndType { get; set; }
        public ChamferEndTypeEnum SecondChamferEndType { get; set; }
        public double FirstBevelDimension { get; set; }
        public double SecondBevelDimension { get; set; }
        public Chamfer Chamfer { get; set; } = new Chamfer();

        internal override string Describe() => base.Describe() + " father=" + FatherId + " from=" + FirstEnd + " to=" + SecondEnd;
    }
}
