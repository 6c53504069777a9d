// Stand-in for the host API (see stubs/README.md): a part's material, named by its grade.
namespace Tekla.Structures.Model
{
    public class Material
    {
        public string MaterialString { get; set; } = "";
    }
}
