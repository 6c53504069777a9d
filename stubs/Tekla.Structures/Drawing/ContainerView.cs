// Stand-in for the host API (see stubs/README.md): the sheet of a drawing, of the drawing's size.
namespace Tekla.Structures.Drawing
{
    public class ContainerView : ViewBase
    {
        internal ContainerView(Drawing drawing)
        {
            DrawingId = drawing.GetIdentifier().ID;
            Width = drawing.SheetWidth;
            Height = drawing.SheetHeight;
        }

        public double Width { get; }
        public double Height { get; }
    }
}
