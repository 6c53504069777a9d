/*
 * Filters with exactly the keeper set the base constructor registers.
 */
namespace BravoLia.TsIsmFilter
{
    public class IsmAnalysisDataFilter : IsmBaseFilter
    {
        public IsmAnalysisDataFilter()
        {
        }
    }
}
