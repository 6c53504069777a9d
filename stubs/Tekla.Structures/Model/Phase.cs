// Stand-in for the host API (see stubs/README.md): a phase of the model, kept in the store by its
// number; a model object keeps the number of its phase (1 unless set).
using System.Linq;
using Newtonsoft.Json;

namespace Tekla.Structures.Model
{
    public class Phase
    {
        [JsonProperty] internal Identifier Identifier = new Identifier();
        public int PhaseNumber { get; set; }
        public string PhaseName { get; set; } = "";
        public string PhaseComment { get; set; } = "";
        public int IsCurrentPhase { get; set; }

        public Phase() { }
        public Phase(int phaseNumber) { PhaseNumber = phaseNumber; }

        internal static Phase Stored(int number) => ModelFolder.Store.All<Phase>().FirstOrDefault(p => p.PhaseNumber == number);

        public bool Insert()
        {
            if (Stored(PhaseNumber) != null) return false;
            ModelFolder.Store.NewId(Identifier);
            ModelFolder.Store.Put(Identifier.ID, this);
            ModelFolder.Store.Changes.Add("inserted Phase " + PhaseNumber + " name=" + PhaseName + " comment=" + PhaseComment);
            return true;
        }

        public bool Select()
        {
            Phase stored = Stored(PhaseNumber);
            if (stored == null) return false;
            Internal.Serialization.Populate(this, stored);
            return true;
        }

        public bool Modify()
        {
            Phase stored = Stored(PhaseNumber);
            if (stored == null) return false;
            Identifier = stored.Identifier;
            ModelFolder.Store.Put(Identifier.ID, this);
            return true;
        }

        /// <summary>A phase that an object uses, or the current phase, is not deleted.</summary>
        public bool Delete()
        {
            Phase stored = Stored(PhaseNumber);
            if (stored == null || stored.IsCurrentPhase != 0 || ModelFolder.Store.All<ModelObject>().Any(o => o.PhaseNumber == PhaseNumber)) return false;
            ModelFolder.Store.Changes.Add("deleted Phase " + PhaseNumber + " name=" + stored.PhaseName);
            return ModelFolder.Store.Remove(stored.Identifier.ID);
        }
    }
}
