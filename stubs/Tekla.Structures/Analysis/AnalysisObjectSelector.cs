// Stand-in for the host API (see stubs/README.md): selects the stored objects of one analysis model.
using System.Linq;
using Tekla.Structures.Model;

namespace Tekla.Structures.Analysis
{
    public class AnalysisObjectSelector
    {
        public AnalysisObjectEnumerator GetAllObjectsWithType(AnalysisObject.AnalysisObjectEnum type, string analysisModelName) =>
            new AnalysisObjectEnumerator(ModelFolder.Store.All<AnalysisObject>().Where(o => o.Kind == type && o.AnalysisModelName == analysisModelName).ToList());
    }
}
