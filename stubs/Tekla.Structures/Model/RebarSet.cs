// Stand-in for the host API (see stubs/README.md): a rebar set; its bars are single bars of their
// own (a drawing's ReinforcementSetGroup keeps their ids).
namespace Tekla.Structures.Model
{
    public class RebarSet : ModelObject
    {
    }
}
