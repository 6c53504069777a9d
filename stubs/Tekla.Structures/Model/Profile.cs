// Stand-in for the host API (see stubs/README.md): a part's profile, named by its profile string.
namespace Tekla.Structures.Model
{
    public class Profile
    {
        public string ProfileString { get; set; } = "";

        public static Profile FromString(string profileString) => new Profile { ProfileString = profileString };
    }
}
