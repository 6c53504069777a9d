// Stand-in for the host API (see stubs/README.md): an object of an analysis model, kept in the open
// model's store beside the model objects (its AnalysisModelName names the model it belongs to).
using Tekla.Structures.Model;

namespace Tekla.Structures.Analysis
{
    public abstract class AnalysisObject
    {
        public enum AnalysisObjectEnum
        {
            UNKNOWN, ANALYSISMODEL, ANALYSISPART, PART = ANALYSISPART, NODE, ANALYSISLOADGROUP, ANALYSIS_MODEL_LOAD = ANALYSISLOADGROUP,
            ANALYSISDECOMPOSEDMEMBERLOAD, DECOMPOSEDMEMBERLOAD = ANALYSISDECOMPOSEDMEMBERLOAD, ANALYSIS_DECOMPOSED_MEMBER_LOAD = ANALYSISDECOMPOSEDMEMBERLOAD,
            ANALYSISDECOMPOSEDAREALOAD, ANALYSIS_DECOMPOSED_AREA_LOAD = ANALYSISDECOMPOSEDAREALOAD,
            ANALYSISDECOMPOSEDNODELOAD, ANALYSIS_DECOMPOSED_NODE_LOAD = ANALYSISDECOMPOSEDNODELOAD,
            ANALYSISDECOMPOSEDBARLOAD, ANALYSIS_DECOMPOSED_BAR_LOAD = ANALYSISDECOMPOSEDBARLOAD, ANALYSISRESULT
        }

        public Identifier Identifier { get; set; } = new Identifier();
        public string AnalysisModelName { get; set; } = "";

        /// <summary>The object's identifier as the API names it.</summary>
        public Identifier ID { get => Identifier; set => Identifier = value; }

        internal virtual AnalysisObjectEnum Kind => AnalysisObjectEnum.UNKNOWN;

        /// <summary>An analysis object is written to the model folder when inserted: no commit follows it.</summary>
        public virtual bool Insert()
        {
            ModelFolder.Store.NewId(Identifier);
            ModelFolder.Store.Put(Identifier.ID, this);
            ModelFolder.Store.Save();
            return true;
        }

        public virtual bool Modify()
        {
            if (!ModelFolder.Store.Contains(Identifier.ID)) return false;
            ModelFolder.Store.Put(Identifier.ID, this);
            return true;
        }

        public virtual bool Delete() => ModelFolder.Store.Remove(Identifier.ID);

        public virtual bool Select()
        {
            AnalysisObject stored = ModelFolder.Store.Get(Identifier.ID) as AnalysisObject;
            if (stored == null || stored.GetType() != GetType()) return false;
            Internal.Serialization.Populate(this, stored);
            return true;
        }
    }
}
