// Stand-in for the host API (see stubs/README.md): a grid, given by its coordinate and label strings;
// its planes (GridPlane) are its children.
using System.Linq;

namespace Tekla.Structures.Model
{
    public class Grid : ModelObject
    {
        public string CoordinateX { get; set; } = "";
        public string CoordinateY { get; set; } = "";
        public string CoordinateZ { get; set; } = "";
        public string LabelX { get; set; } = "";
        public string LabelY { get; set; } = "";
        public string LabelZ { get; set; } = "";
        public double ExtensionLeftX { get; set; }
        public double ExtensionLeftY { get; set; }
        public double ExtensionLeftZ { get; set; }
        public double ExtensionRightX { get; set; }
        public double ExtensionRightY { get; set; }
        public double ExtensionRightZ { get; set; }
        public bool IsMagnetic { get; set; }

        internal override ModelObjectEnum Kind => ModelObjectEnum.GRID;

        internal override string Describe() =>
            base.Describe() + " x=" + CoordinateX + " y=" + CoordinateY + " z=" + CoordinateZ + " labelZ=" + LabelZ;
    }
}
