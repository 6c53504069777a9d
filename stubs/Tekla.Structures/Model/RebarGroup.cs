// Stand-in for the host API (see stubs/README.md): a group of bars of one shape.
using System.Collections;
using System.Linq;

namespace Tekla.Structures.Model
{
    public class RebarGroup : BaseRebarGroup
    {
        public enum RebarGroupStirrupTypeEnum { STIRRUP_TYPE_POLYGONAL, STIRRUP_TYPE_TAPERED, STIRRUP_TYPE_SPIRAL, STIRRUP_TYPE_TAPERED_CURVED, STIRRUP_TYPE_TAPERED_N }

        public ArrayList Polygons { get; set; } = new ArrayList();
        public RebarGroupStirrupTypeEnum StirrupType { get; set; }

        internal override ModelObjectEnum Kind => ModelObjectEnum.REBARGROUP;

        internal override string Describe() =>
            base.Describe() + " shape=" + string.Join(" ", Polygons.Cast<Polygon>().SelectMany(p => p.Points.Cast<object>()));
    }
}
