// Stand-in for the host API (see stubs/README.md): a drawing of several parts or assemblies.
namespace Tekla.Structures.Drawing
{
    public class MultiDrawing : Drawing
    {
    }
}
