// Stand-in for the host API (see stubs/README.md): the objects selected in the host's views (the
// open model's selection.txt).
using System.Collections;
using System.Linq;

namespace Tekla.Structures.Model.UI
{
    public class ModelObjectSelector
    {
        public ModelObjectEnumerator GetSelectedObjects() => new ModelObjectEnumerator(ModelFolder.SelectedIds());

        public bool Select(ArrayList objects)
        {
            if (ModelFolder.Path == null) return false;
            ModelFolder.WriteSelection(objects.OfType<ModelObject>().Select(o => o.Identifier.ID));
            return true;
        }
    }
}
