// Stand-in for the host API (see stubs/README.md): converts profile names between the catalog's
// names and those of the current units. The stand-in's catalog holds one name per profile (mm),
// so a name converts to itself.
namespace Tekla.Structures.Dialog
{
    public static class ProfileConversion
    {
        public static bool ConvertToCurrentUnits(string profile, ref string converted)
        {
            if (string.IsNullOrEmpty(profile)) return false;
            converted = profile;
            return true;
        }

        public static bool ConvertFromCurrentUnits(string profile, ref string converted) => ConvertToCurrentUnits(profile, ref converted);
    }
}
