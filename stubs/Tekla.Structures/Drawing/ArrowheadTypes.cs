// Stand-in for the host API (see stubs/README.md): the shapes of arrowheads.
namespace Tekla.Structures.Drawing
{
    public enum ArrowheadTypes
    {
        NoArrow, InvisibleArrow
    }
}
