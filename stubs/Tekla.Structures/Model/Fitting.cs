// Stand-in for the host API (see stubs/README.md): a fitting of its father's end to a plane.
namespace Tekla.Structures.Model
{
    public class Fitting : Boolean
    {
        public Plane Plane { get; set; } = new Plane();

        internal override ModelObjectEnum Kind => ModelObjectEnum.FITTING;

        internal override string Describe() => base.Describe() + " father=" + FatherId + " origin=" + Plane.Origin;
    }
}
