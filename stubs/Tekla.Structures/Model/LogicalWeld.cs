// Stand-in for the host API (see stubs/README.md): welds grouped into one; only its kind is used.
namespace Tekla.Structures.Model
{
    public class LogicalWeld : BaseWeld
    {
    }
}
