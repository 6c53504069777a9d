// Stand-in for the host API (see stubs/README.md): the host's component options (numbering and
// defaults for parts that components make). TeklaStructuresSettings.GetOptions fills them from the
// open model's options.txt, by these names; absent names keep the values below.
namespace Tekla.Structures
{
    public class ComponentOptions
    {
        public string PlateProfileName { get; set; } = "PL";
        public string PartMaterial { get; set; } = "S235JR";
        public string LoosePartPositionPrefix { get; set; } = "P";
        public int LoosePartStartNumber { get; set; } = 1;
        public string PartWeldedToPrimaryPositionPrefix { get; set; } = "P";
        public int PartWeldedToPrimaryStartNumber { get; set; } = 1;
    }
}
