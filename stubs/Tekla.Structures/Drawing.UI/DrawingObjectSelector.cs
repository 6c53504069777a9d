// Stand-in for the host API (see stubs/README.md): the objects selected in the open drawing: the
// ids of selection.txt that are drawing objects in a view of the active drawing, in that order.
using System.Linq;

namespace Tekla.Structures.Drawing.UI
{
    public class DrawingObjectSelector
    {
        public DrawingObjectEnumerator GetSelected()
        {
            Drawing active = new DrawingHandler().GetActiveDrawing();
            return new DrawingObjectEnumerator(ModelFolder.SelectedIds().Select(DatabaseObject.Load).OfType<DrawingObject>()
                .Where(o => active != null && o.GetView() is ViewBase v && v.DrawingId == active.GetIdentifier().ID).ToList());
        }

        /// <summary>Adds the object to the selection.</summary>
        public bool SelectObject(DrawingObject drawingObject)
        {
            ModelFolder.WriteSelection(ModelFolder.SelectedIds().Where(id => id != drawingObject.GetIdentifier().ID).Concat(new[] { drawingObject.GetIdentifier().ID }));
            return true;
        }

        /// <summary>Takes every drawing object out of the selection.</summary>
        public bool UnselectAllObjects()
        {
            ModelFolder.WriteSelection(ModelFolder.SelectedIds().Where(id => !(DatabaseObject.Load(id) is DrawingObject)).ToList());
            return true;
        }
    }
}
