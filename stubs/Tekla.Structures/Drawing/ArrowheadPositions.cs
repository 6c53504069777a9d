// Stand-in for the host API (see stubs/README.md): the ends of a line that carry an arrowhead.
namespace Tekla.Structures.Drawing
{
    public enum ArrowheadPositions
    {
        None, Start, End, Both
    }
}
