// Stand-in for the host API (see stubs/README.md): how the host may move a text to place it
// (the stand-in never moves one).
namespace Tekla.Structures.Drawing
{
    public class PlacingAttributes
    {
        /// <summary>True when the text stays at its insertion point.</summary>
        public bool IsFixed { get; set; }
        public PlacingQuarterAttributes PlacingQuarter { get; set; } = new PlacingQuarterAttributes();
    }
}
