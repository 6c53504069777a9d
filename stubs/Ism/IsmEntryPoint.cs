// Stand-in for the ISM SDK's entry point. The stand-in is always there, so ISM counts as installed.
namespace Bentley.Structural.Ism.Api_5_0
{
    public static class IsmEntryPoint
    {
        private static readonly IIsmApi api = new IsmApi();

        public static void BackgroundStartup(string applicationName)
        {
        }

        public static bool IsIsmInstalled()
        {
            return true;
        }

        public static IIsmApi GetIsmApi()
        {
            return api;
        }
    }
}
