// Stand-in for the host API (see stubs/README.md): selects objects of the open model.
using System;
using System.Linq;

namespace Tekla.Structures.Model
{
    public class ModelObjectSelector
    {
        public ModelObjectEnumerator GetAllObjects() =>
            new ModelObjectEnumerator(ModelFolder.Store.All<ModelObject>().Select(o => o.Identifier.ID).ToList());

        public ModelObjectEnumerator GetAllObjectsWithType(ModelObject.ModelObjectEnum type) =>
            new ModelObjectEnumerator(ModelFolder.Store.All<ModelObject>().Where(o => o.Kind == type).Select(o => o.Identifier.ID).ToList());

        public ModelObjectEnumerator GetAllObjectsWithType(Type[] types) =>
            new ModelObjectEnumerator(ModelFolder.Store.All<ModelObject>().Where(o => types.Any(t => t.IsInstanceOfType(o))).Select(o => o.Identifier.ID).ToList());
    }
}
