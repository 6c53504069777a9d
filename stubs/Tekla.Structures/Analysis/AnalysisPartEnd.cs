// Stand-in for the host API (see stubs/README.md): the end condition of an analysis bar.
namespace Tekla.Structures.Analysis
{
    public class AnalysisPartEnd
    {
        public AnalysisSupport Support { get; set; } = new AnalysisSupport();
        public AnalysisConnectivity Connectivity { get; set; } = new AnalysisConnectivity();
    }
}
