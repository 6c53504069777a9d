/*
 * Extends the stories filter so that StoryConnectedBeamLinkResult keeps four reaction properties:
 * the force and moment at both the start and the end. The constructor body runs after the base
 * constructor.
 */
using Bentley.Structural.Ism.Api_5_0;

namespace BravoLia.TsIsmFilter
{
    public class IsmAnalysisDataFilterWithStoriesAndResults : IsmAnalysisDataFilterWithStories
    {
        public IsmAnalysisDataFilterWithStoriesAndResults()
        {
            //supportbeamlinkresult
            this.AddKeeperProperty(IsmObjectType.StoryConnectedBeamLinkResult, "ReactionForceAtEnd");
            this.AddKeeperProperty(IsmObjectType.StoryConnectedBeamLinkResult, "ReactionForceAtStart");
            this.AddKeeperProperty(IsmObjectType.StoryConnectedBeamLinkResult, "ReactionMomentAtEnd");
            this.AddKeeperProperty(IsmObjectType.StoryConnectedBeamLinkResult, "ReactionMomentAtStart");
        }
    }
}
