// Stand-in for the host API (see stubs/README.md): the sheet of a drawing, of the drawing's size.
using System.Linq;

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

        /// <summary>The views of the drawing (all of them: the stand-in's views are not nested), in id order.</summary>
        public DrawingObjectEnumerator GetAllViews() => GetViews();

        /// <summary>The views of the drawing, in id order.</summary>
        public DrawingObjectEnumerator GetViews() => new DrawingObjectEnumerator(ModelFolder.Store.All<DrawingObject>()
            .Where(o => o is View && ((View)o).DrawingId == DrawingId).OrderBy(o => o.Identifier.ID).ToList());
    }
}
