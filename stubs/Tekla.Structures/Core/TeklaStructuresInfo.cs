// Stand-in for the host API (see stubs/README.md): facts about the host program. Its version is
// the option XS_VERSION of the open model (options.txt), "stand-in" when it has none.
namespace Tekla.Structures
{
    public static class TeklaStructuresInfo
    {
        public static string GetCurrentProgramVersion() => ModelFolder.Option("XS_VERSION") ?? "stand-in";
    }
}
