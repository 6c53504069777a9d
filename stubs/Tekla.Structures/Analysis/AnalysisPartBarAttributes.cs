// Stand-in for the host API (see stubs/README.md): the bar attributes of an analysis part: its end conditions.
namespace Tekla.Structures.Analysis
{
    public class AnalysisPartBarAttributes
    {
        public AnalysisPartEnd BarStartCondition { get; set; } = new AnalysisPartEnd();
        public AnalysisPartEnd BarEndCondition { get; set; } = new AnalysisPartEnd();
    }
}
