// Stand-in for the host API (see stubs/README.md): the drawings selected in the drawing list: the
// ids of selection.txt that are drawings, in that order.
using System.Linq;

namespace Tekla.Structures.Drawing.UI
{
    public class DrawingSelector
    {
        public DrawingEnumerator GetSelected() =>
            new DrawingEnumerator(ModelFolder.SelectedIds().Select(DatabaseObject.Load).OfType<Drawing>().ToList());
    }
}
