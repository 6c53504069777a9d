// Stand-in for the host API (see stubs/README.md): a symbol of a symbol file, by file name and
// number, with the height and colour it is drawn in.
namespace Tekla.Structures.Drawing
{
    public class SymbolInfo
    {
        public class SymbolAttributes
        {
            public double Height { get; set; } = 2.5;
            public DrawingColors Color { get; set; } = DrawingColors.Black;
        }

        public SymbolInfo(string symbolFile, int symbolIndex)
        {
            SymbolFile = symbolFile;
            SymbolIndex = symbolIndex;
        }

        public string SymbolFile { get; set; }
        public int SymbolIndex { get; set; }
        public SymbolAttributes Attributes { get; set; } = new SymbolAttributes();
    }
}
