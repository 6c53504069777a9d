// Stand-in for the host API (see stubs/README.md): dialog settings of the host.
namespace Tekla.Structures.Dialog
{
    public static class Dialogs
    {
        /// <summary>The settings name given by the caller (the stand-in keeps no other settings).</summary>
        public static string Settings { get; private set; } = "";

        public static void SetSettings(string settings) { Settings = settings ?? ""; }
    }
}
