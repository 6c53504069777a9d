// Stand-in for the host API (see stubs/README.md): the arrowheads of a line (sizes on paper, mm).
namespace Tekla.Structures.Drawing
{
    public class ArrowheadAttributes
    {
        public ArrowheadAttributes() { }

        public ArrowheadAttributes(ArrowheadPositions position, ArrowheadTypes head, double height, double width)
        {
            ArrowPosition = position;
            Head = head;
            Height = height;
            Width = width;
        }

        public ArrowheadPositions ArrowPosition { get; set; }
        public ArrowheadTypes Head { get; set; }
        public double Height { get; set; }
        public double Width { get; set; }
    }
}
