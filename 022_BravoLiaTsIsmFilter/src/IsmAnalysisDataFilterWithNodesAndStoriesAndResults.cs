/*
 * Extends the nodes-and-stories filter by registering four AocCommonData properties, the reaction
 * forces and moments at start and end, after the parent constructor's registrations.
 */
using Bentley.Structural.Ism.Api_5_0;
namespace BravoLia.TsIsmFilter
{
  public class IsmAnalysisDataFilterWithNodesAndStoriesAndResults : IsmAnalysisDataFilterWithNodesAndStories
  {
    public IsmAnalysisDataFilterWithNodesAndStoriesAndResults()
    {
      this.AddKeeperProperty(IsmObjectType.AocCommonData, "ReactionForceAtEnd");
      this.AddKeeperProperty(IsmObjectType.AocCommonData, "ReactionForceAtStart");
      this.AddKeeperProperty(IsmObjectType.AocCommonData, "ReactionMomentAtEnd");
      this.AddKeeperProperty(IsmObjectType.AocCommonData, "ReactionMomentAtStart");
    }
  }
}
