/*
 * Extends the nodes filter with results: after the base constructor runs, four reaction force and
 * moment names are added for IsmFeEdgeNode.
 */
using Bentley.Structural.Ism.Api_5_0;

namespace BravoLia.TsIsmFilter
{
    /// <inheritdoc />
    public class IsmAnalysisDataFilterWithNodesAndResults : IsmAnalysisDataFilterWithNodes
    {
        /// <inheritdoc />
        public IsmAnalysisDataFilterWithNodesAndResults()
        {
            // Add results for Nodes
            AddKeeperProperty(IsmObjectType.IsmFeEdgeNode, "ReactionForceAtEnd");
            // Only property names are added here; IsmFeEdgeNode itself is not passed to
            // AddKeeperObjectType in this constructor.
            AddKeeperProperty(IsmObjectType.IsmFeEdgeNode, "ReactionForceAtStart");
            AddKeeperProperty(IsmObjectType.IsmFeEdgeNode, "ReactionMomentAtEnd");
            AddKeeperProperty(IsmObjectType.IsmFeEdgeNode, "ReactionMomentAtStart");
        }
    }
}
