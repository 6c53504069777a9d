/*
 * Extends the nodes-and-loads filter with reaction forces and moments at both ends of
 * IsmMember1DResult. After the base constructor runs, it registers those four property names
 * through AddKeeperProperty, with no AddKeeperObjectType call of its own.
 */
using Bentley.Structural.Ism.Api_5_0;

namespace BravoLia.TsIsmFilter
{
    public class IsmAnalysisDataFilterWithNodesAndLoadsAndResults : IsmAnalysisDataFilterWithNodesAndLoads
    {
        public IsmAnalysisDataFilterWithNodesAndLoadsAndResults() : base()
        {
            AddKeeperProperty(IsmObjectType.IsmMember1DResult, "ReactionForceAtEnd");

            AddKeeperProperty(IsmObjectType.IsmMember1DResult, "ReactionForceAtStart");

            AddKeeperProperty(IsmObjectType.IsmMember1DResult, "ReactionMomentAtEnd");

            AddKeeperProperty(IsmObjectType.IsmMember1DResult, "ReactionMomentAtStart");
        }
    }
}
