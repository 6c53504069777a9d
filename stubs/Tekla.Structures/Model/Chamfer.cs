// Stand-in for the host API (see stubs/README.md): the chamfer at a contour point.
namespace Tekla.Structures.Model
{
    public class Chamfer
    {
        public enum ChamferTypeEnum { CHAMFER_NONE, CHAMFER_LINE, CHAMFER_ROUNDING, CHAMFER_ARC, CHAMFER_ARC_POINT, CHAMFER_SQUARE, CHAMFER_SQUARE_PARALLEL, CHAMFER_LINE_AND_ARC }

        public ChamferTypeEnum Type { get; set; } = ChamferTypeEnum.CHAMFER_NONE;
        public double X { get; set; }
        public double Y { get; set; }
        public double DZ1 { get; set; }
        public double DZ2 { get; set; }

        public Chamfer() { }
        public Chamfer(double x, double y, ChamferTypeEnum type) { X = x; Y = y; Type = type; }
    }
}
