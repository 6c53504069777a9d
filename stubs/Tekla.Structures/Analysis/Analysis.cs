// Stand-in for the host API (see stubs/README.md): the entry to the analysis models of the open model.
namespace Tekla.Structures.Analysis
{
    public class Analysis
    {
        public AnalysisObjectSelector GetAnalysisObjectSelector() => new AnalysisObjectSelector();
    }
}
