// Stand-in for the host API (see stubs/README.md): a member of an analysis bar.
namespace Tekla.Structures.Analysis
{
    public class AnalysisMember
    {
        public int MemberID { get; set; }
    }
}
