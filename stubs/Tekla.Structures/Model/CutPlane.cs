// Stand-in for the host API (see stubs/README.md): a cut of its father by a plane; the father's
// solid loses what lies on the side that the plane's normal (AxisX x AxisY) points to.

namespace Tekla.Structures.Model
{
    public class CutPlane : Boolean
    {
        public Plane Plane { get; set; } = new Plane();

        internal override ModelObjectEnum Kind => ModelObjectEnum.CUTPLANE;

        internal override string Describe() => base.Describe() + " father=" + FatherId + " origin=" + Plane.Origin;
    }
}
