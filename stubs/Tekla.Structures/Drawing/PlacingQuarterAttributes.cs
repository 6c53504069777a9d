// Stand-in for the host API (see stubs/README.md): the quarters round its point where the host may
// place a text (the stand-in never moves one).
namespace Tekla.Structures.Drawing
{
    public class PlacingQuarterAttributes
    {
        public bool TopLeft { get; set; }
        public bool TopRight { get; set; }
        public bool BottomLeft { get; set; }
        public bool BottomRight { get; set; }
    }
}
