// Stand-in for the host API (see stubs/README.md): a member of an analysis bar.
namespace Tekla.Structures.Analysis
{
    public class AnalysisMember
    {
        public Identifier ID { get; set; } = new Identifier();
        /// <summary>The model part the member comes from.</summary>
        public Identifier FatherObjectID { get; set; } = new Identifier();
    }
}
