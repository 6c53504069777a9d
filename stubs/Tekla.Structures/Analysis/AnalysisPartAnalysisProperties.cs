// Stand-in for the host API (see stubs/README.md): the analysis properties of an analysis part.
namespace Tekla.Structures.Analysis
{
    public class AnalysisPartAnalysisProperties
    {
        public enum AnalysisClassEnum { NOT_SET, GENERIC, SPRING, IGNORE }

        public AnalysisClassEnum AnalysisClass { get; set; }
    }
}
