/*
 * Sets up a filter whose constructor registers the object types and named properties to keep for
 * elastic supports, analysis properties, load cases, and nodal, area and member loads, using the
 * inherited AddKeeperObjectType and AddKeeperProperty calls. It derives directly from
 * IsmBaseFilter, so these registrations are the only ones added on top of what that base
 * constructor does.
 */
using Bentley.Structural.Ism.Api_5_0;

namespace BravoLia.TsIsmFilter
{
    public class IsmAnalysisDataFilterWithNodesAndStoriesAndLoads : IsmBaseFilter
    {
        public IsmAnalysisDataFilterWithNodesAndStoriesAndLoads()
        {
            // Elastic supports
            AddKeeperObjectType(IsmObjectType.ElasticSupport);
            AddKeeperProperty(IsmObjectType.ElasticSupport, "Location");
            AddKeeperProperty(IsmObjectType.ElasticSupport, "Members");
            // Stiffness is kept per axis, three translational and three rotational entries across
            // R, S and T, so eight ElasticSupport properties in all.
            AddKeeperProperty(IsmObjectType.ElasticSupport, "RAxisTranslationStiffness");
            AddKeeperProperty(IsmObjectType.ElasticSupport, "SAxisTranslationStiffness");
            AddKeeperProperty(IsmObjectType.ElasticSupport, "TAxisTranslationStiffness");
            AddKeeperProperty(IsmObjectType.ElasticSupport, "RAxisRotationStiffness");
            AddKeeperProperty(IsmObjectType.ElasticSupport, "SAxisRotationStiffness");
            AddKeeperProperty(IsmObjectType.ElasticSupport, "TAxisRotationStiffness");
            // AnalysisProperties is registered under the elastic-support heading but keeps only
            // Name.
            AddKeeperObjectType(IsmObjectType.AnalysisProperties);
            AddKeeperProperty(IsmObjectType.AnalysisProperties, "Name");

            // Load cases
            AddKeeperObjectType(IsmObjectType.LoadCase);
            // LoadCase keeps LoadCause and Name. The three load types that follow are registered
            // with no AddKeeperProperty call in this class.
            AddKeeperProperty(IsmObjectType.LoadCase, "LoadCause");
            AddKeeperProperty(IsmObjectType.LoadCase, "Name");

            // Nodal load
            AddKeeperObjectType(IsmObjectType.NodalLoad);

            // Area load
            AddKeeperObjectType(IsmObjectType.AreaLoad);

            // Member load
            AddKeeperObjectType(IsmObjectType.MemberLoad);
        }
    }
}
