// Stand-in for the host API (see stubs/README.md): a profile of the catalog (catalog/profiles.txt or a
// parametric name); its type follows the name's letters (L angle, C/U/UPN/UPE/PFC channel, the
// other I-type names I).
using System.Text.RegularExpressions;

namespace Tekla.Structures.Catalogs
{
    public class LibraryProfileItem : ProfileItem
    {
        public enum ProfileItemTypeEnum { PROFILE_UNKNOWN, PROFILE_I, PROFILE_L, PROFILE_C, PROFILE_CU }

        public string ProfileName { get; set; } = "";
        public ProfileItemTypeEnum ProfileItemType { get; private set; }

        public bool Select(string profileName)
        {
            ProfileName = profileName;
            return Select();
        }

        public bool Select()
        {
            if (Parse(ProfileName) == null) return false;
            string letters = Regex.Match(ProfileName.Trim().ToUpperInvariant(), "^[A-Z]+").Value;
            switch (letters)
            {
                case "L": ProfileItemType = ProfileItemTypeEnum.PROFILE_L; break;
                case "C": case "U": case "UPN": case "UPE": case "PFC": ProfileItemType = ProfileItemTypeEnum.PROFILE_C; break;
                case "HEA": case "HEB": case "HEM": case "IPE": case "UB": case "UC": case "W": case "I": ProfileItemType = ProfileItemTypeEnum.PROFILE_I; break;
                default: ProfileItemType = ProfileItemTypeEnum.PROFILE_UNKNOWN; break;
            }
            return true;
        }
    }
}
