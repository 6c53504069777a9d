/*
 * Adds four reaction force and moment names, at start and at end, to TslAnalysisEvaluation on top
 * of the inherited loads filter, with no AddKeeperObjectType call for that type here.
 */
using Bentley.Structural.Ism.Api_5_0;

namespace BravoLia.TsIsmFilter
{
    public class IsmAnalysisDataFilterWithLoadsAndResults : IsmAnalysisDataFilterWithLoads
    {
        public IsmAnalysisDataFilterWithLoadsAndResults()
        {
            AddKeeperProperty(IsmObjectType.TslAnalysisEvaluation, "ReactionForceAtEnd");
            AddKeeperProperty(IsmObjectType.TslAnalysisEvaluation, "ReactionForceAtStart");
            AddKeeperProperty(IsmObjectType.TslAnalysisEvaluation, "ReactionMomentAtEnd");
            AddKeeperProperty(IsmObjectType.TslAnalysisEvaluation, "ReactionMomentAtStart");
        }
    }
}
