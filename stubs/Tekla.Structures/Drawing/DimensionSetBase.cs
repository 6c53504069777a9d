// Stand-in for the host API (see stubs/README.md): what the kinds of dimension sets in a view have
// in common (a straight dimension set is one).
namespace Tekla.Structures.Drawing
{
    public abstract class DimensionSetBase : DrawingObject
    {
        protected DimensionSetBase() { }
        protected DimensionSetBase(ViewBase view) : base(view) { }
    }
}
