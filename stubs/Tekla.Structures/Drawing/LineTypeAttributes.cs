// Stand-in for the host API (see stubs/README.md): the colour and type of a drawn line.
namespace Tekla.Structures.Drawing
{
    public class LineTypeAttributes
    {
        public DrawingColors Color { get; set; } = DrawingColors.Black;
        public LineTypes Type { get; set; } = LineTypes.SolidLine;

        public override string ToString() => Color + " " + Type;
    }
}
