// Stand-in for the host API (see stubs/README.md): an analysis model, found by its name.
using System.Linq;
using Tekla.Structures.Model;

namespace Tekla.Structures.Analysis
{
    public class AnalysisModel : AnalysisObject
    {
        public enum AxisLocationEnum { AXIS_LOCATION_NEUTRAL, AXIS_LOCATION_REFERENCE, AXIS_LOCATION_EVERY }

        public AxisLocationEnum MemberAxislocation { get; set; }

        internal override AnalysisObjectEnum Kind => AnalysisObjectEnum.ANALYSISMODEL;

        /// <summary>Finds the model by its name when the id is not known.</summary>
        public override bool Select()
        {
            if (Identifier.ID == 0)
            {
                AnalysisModel named = ModelFolder.Store.All<AnalysisModel>().FirstOrDefault(m => m.AnalysisModelName == AnalysisModelName);
                if (named == null) return false;
                Identifier = named.Identifier;
            }
            return base.Select();
        }

        /// <summary>Deletes the model's objects with it.</summary>
        public override bool Delete()
        {
            if (!Select()) return false;
            foreach (AnalysisObject o in ModelFolder.Store.All<AnalysisObject>().Where(o => o.AnalysisModelName == AnalysisModelName && !(o is AnalysisModel)).ToList())
                ModelFolder.Store.Remove(o.Identifier.ID);
            return base.Delete();
        }
    }
}
