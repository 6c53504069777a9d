/*
 * Extends the analysis data keeper set with four beam reaction properties, force and moment at
 * each end.
 */
using Bentley.Structural.Ism.Api_5_0;
namespace BravoLia.TsIsmFilter
{
    public class IsmAnalysisDataFilterAndResults : IsmAnalysisDataFilter
    {
        public IsmAnalysisDataFilterAndResults()
        {
            #region Analytical Result Collecting Members
            // Beam is already a keeper type from the base constructor, so only properties are
            // added here.
            this.AddKeeperProperty(IsmObjectType.Beam, "ReactionForceAtEnd");
            this.AddKeeperProperty(IsmObjectType.Beam, "ReactionForceAtStart");
            this.AddKeeperProperty(IsmObjectType.Beam, "ReactionMomentAtEnd");
            this.AddKeeperProperty(IsmObjectType.Beam, "ReactionMomentAtStart");
            #endregion
        }
    }
}
