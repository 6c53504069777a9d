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
            if (id != null && id.ID == 0 && id.GUID != System.Guid.Empty) id = GetIdentifierByGUID(id.GUID.ToString());
            if (id == null || !ModelFolder.Store.Contains(id.ID)) return null;
            return ModelObject.Load(id.ID);
        }

        public PhaseCollection GetPhases() => new PhaseCollection();

        public string GetGUIDByIdentifier(Identifier id)
        {
            object o = id == null ? null : ModelFolder.Store.Get(id.ID);
            Identifier stored = (o as ModelObject)?.Identifier ?? (o as Analysis.AnalysisObject)?.Identifier;
            return stored == null ? "" : stored.GUID.ToString();
        }

        /// <summary>The identifier of the stored object with the GUID; null when none has it.</summary>
        public Identifier GetIdentifierByGUID(string guid)
        {
            if (!System.Guid.TryParse(guid, out System.Guid g)) return null;
            foreach (ModelObject o in ModelFolder.Store.All<ModelObject>())
                if (o.Identifier.GUID == g) return o.Identifier;
            return null;
        }

        public ModelObjectSelector GetModelObjectSelector() => new ModelObjectSelector();

        public ProjectInfo GetProjectInfo() => ProjectInfo.Current();
    }
}
