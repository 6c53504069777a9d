// Stand-in for the host API (see stubs/README.md): starts a host command by name. The stand-in
// host has no views, so a view command (e.g. "FitWorkArea") has nothing to do.
namespace Tekla.Structures.ModelInternal
{
    public static class Operation
    {
        public static bool dotStartAction(string actionName, string parameters) => true;
    }
}
