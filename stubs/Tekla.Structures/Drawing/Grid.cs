// Stand-in for the host API (see stubs/README.md): a model grid shown in a view; its lines
// (GridLine, "GridId" naming the grid in model.json) are in the view's coordinates.
using System.Linq;

namespace Tekla.Structures.Drawing
{
    public class Grid : ModelObject
    {
        public DrawingObjectEnumerator GetObjects() => new DrawingObjectEnumerator(ModelFolder.Store.All<GridLine>()
            .Where(l => l.GridId == Identifier.ID).OrderBy(l => l.GetIdentifier().ID).Cast<DrawingObject>().ToList());
    }
}
