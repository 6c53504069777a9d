// Stand-in for the host API (see stubs/README.md): a parametric profile (sizes in its name, e.g.
// RHS200*100*8); its type as for a library profile (see ProfileItem.TypeOf).
namespace Tekla.Structures.Catalogs
{
    public class ParametricProfileItem : ProfileItem
    {
        public string ProfilePrefix { get; set; } = "";

        public bool Select(string profileName)
        {
            if (Parse(profileName) == null) return false;
            ProfileItemType = TypeOf(profileName);
            return true;
        }
    }
}
