// Stand-in for the host API (see stubs/README.md): a profile of the catalog (catalog/profiles.txt or a
// parametric name); its type is the catalog's or follows the name's letters (see ProfileItem.TypeOf).
namespace Tekla.Structures.Catalogs
{
    public class LibraryProfileItem : ProfileItem
    {
        public string ProfileName { get; set; } = "";

        public bool Select(string profileName)
        {
            ProfileName = profileName;
            return Select();
        }

        public bool Select()
        {
            if (Parse(ProfileName) == null) return false;
            ProfileItemType = TypeOf(ProfileName);
            return true;
        }
    }
}
