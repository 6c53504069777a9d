// Stand-in for the host API (see stubs/README.md): the colours of a hatch (the callers give numbers).
namespace Tekla.Structures.Drawing
{
    public enum DrawingHatchColors
    {
    }
}
