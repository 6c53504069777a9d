/*
 * Adds four reaction result properties of the curve-member ISM type to the filter inherited from
 * the loads-and-stories filter.
 */
using Bentley.Structural.Ism.Api_5_0;
using BravoLia.TsIsmFilter;

namespace BravoLia.TsIsmFilter
{
    public class IsmAnalysisDataFilterWithLoadsAndStoriesAndResults
        : IsmAnalysisDataFilterWithLoadsAndStories
    {
        private const IsmObjectType LinearMemberType = IsmObjectType.ekCurveMember;

        public IsmAnalysisDataFilterWithLoadsAndStoriesAndResults()
        {
            // No AddKeeperObjectType call precedes these; the base constructor has already run.
            this.AddKeeperProperty(LinearMemberType, "ReactionForceAtEnd");
            this.AddKeeperProperty(LinearMemberType, "ReactionForceAtStart");
            this.AddKeeperProperty(LinearMemberType, "ReactionMomentAtEnd");
            this.AddKeeperProperty(LinearMemberType, "ReactionMomentAtStart");
        }

    }
}
