// Stand-in for the host API (see stubs/README.md): a load of the model as the analysis model holds it.
namespace Tekla.Structures.Analysis
{
    public class AnalysisModelLoad : AnalysisObject
    {
    }
}
