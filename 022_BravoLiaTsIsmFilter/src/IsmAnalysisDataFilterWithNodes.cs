/*
 * Registers the ISM node type with eight property names in the constructor, using
 * AddKeeperObjectType and AddKeeperProperty inherited from IsmBaseFilter.
 */
using Bentley.Structural.Ism.Api_5_0;

namespace BravoLia.TsIsmFilter
{
    public class IsmAnalysisDataFilterWithNodes : IsmBaseFilter
    {
        public IsmAnalysisDataFilterWithNodes()
        {
            //  Node
            this.AddKeeperObjectType(IsmObjectType.IsmNode);
            this.AddKeeperProperty(IsmObjectType.IsmNode, "Location");
            this.AddKeeperProperty(IsmObjectType.IsmNode, "Members");
            // Six stiffness names follow, translation then rotation, each for the R, S and T axes
            // in turn.
            this.AddKeeperProperty(IsmObjectType.IsmNode, "RAxisTranslationStiffness");
            this.AddKeeperProperty(IsmObjectType.IsmNode, "SAxisTranslationStiffness");
            this.AddKeeperProperty(IsmObjectType.IsmNode, "TAxisTranslationStiffness");
            this.AddKeeperProperty(IsmObjectType.IsmNode, "RAxisRotationStiffness");
            this.AddKeeperProperty(IsmObjectType.IsmNode, "SAxisRotationStiffness");
            this.AddKeeperProperty(IsmObjectType.IsmNode, "TAxisRotationStiffness");
        }
    }
}
