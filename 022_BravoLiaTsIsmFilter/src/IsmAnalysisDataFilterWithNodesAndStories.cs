/*
 * Configures a filter over ISM data that derives directly from IsmBaseFilter rather than from the
 * nodes-and-results filter. It registers nodes with their location, members and six stiffness
 * values (one translation and one rotation for each of the R, S and T axes), and model space views
 * with only their Name.
 */
namespace BravoLia.TsIsmFilter
{
	using Bentley.Structural.Ism.Api_5_0;

    public class IsmAnalysisDataFilterWithNodesAndStories : IsmBaseFilter
    {
		public IsmAnalysisDataFilterWithNodesAndStories()
		{
            AddKeeperObjectType(IsmObjectType.IsmNode);
            AddKeeperProperty(IsmObjectType.IsmNode, "Location");
            AddKeeperProperty(IsmObjectType.IsmNode, "Members");
            AddKeeperProperty(IsmObjectType.IsmNode, "RAxisTranslationStiffness");
            AddKeeperProperty(IsmObjectType.IsmNode, "SAxisTranslationStiffness");
            AddKeeperProperty(IsmObjectType.IsmNode, "TAxisTranslationStiffness");
            AddKeeperProperty(IsmObjectType.IsmNode, "RAxisRotationStiffness");
            AddKeeperProperty(IsmObjectType.IsmNode, "SAxisRotationStiffness");
            AddKeeperProperty(IsmObjectType.IsmNode, "TAxisRotationStiffness");

            AddKeeperObjectType(IsmObjectType.IsmModelSpaceView);
            AddKeeperProperty(IsmObjectType.IsmModelSpaceView, "Name");
		}
    }
}
