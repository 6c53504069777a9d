// Stand-in for the host API (see stubs/README.md): a general arrangement drawing.
namespace Tekla.Structures.Drawing
{
    public class GADrawing : Drawing
    {
    }
}
