// Stand-in for the host API (see stubs/README.md): the open model (the folder named by TS_MODEL).
using System.Collections.Generic;
using Tekla.Structures.Internal;

namespace Tekla.Structures.Model
{
    public class Model
    {
        public bool GetConnectionStatus() => ModelFolder.Path != null;

        public WorkPlaneHandler GetWorkPlaneHandler() => new WorkPlaneHandler();

        public ModelInfo GetInfo() => new ModelInfo { ModelPath = ModelFolder.Path ?? "" };

        public bool CommitChanges()
        {
            if (ModelFolder.Path == null) return false;
            ModelFolder.Store.Save();
            return true;
        }

        public ModelObject SelectModelObject(Identifier id)
        {
            if (id == null || !ModelFolder.Store.Contains(id.ID)) return null;
            return ModelObject.Load(id.ID);
        }

        public ModelObjectSelector GetModelObjectSelector() => new ModelObjectSelector();

        public ProjectInfo GetProjectInfo() => ProjectInfo.Current();
    }
}
