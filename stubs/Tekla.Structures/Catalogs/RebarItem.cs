// Stand-in for the host API (see stubs/README.md): one bar of the rebar catalog
// (catalog/rebars.txt: grade size nominal-diameter actual-diameter per line).
namespace Tekla.Structures.Catalogs
{
    public class RebarItem
    {
        public string Grade { get; set; } = "";
        public string Size { get; set; } = "";
        public double NominalDiameter { get; set; }
        public double ActualDiameter { get; set; }
    }
}
