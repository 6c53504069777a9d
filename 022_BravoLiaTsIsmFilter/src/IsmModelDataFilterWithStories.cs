/*
 * Subclasses IsmBaseFilter and adds only the IsmStory object type with its Name property.
 */
using Bentley.Structural.Ism.Api_5_0;

namespace BravoLia.TsIsmFilter
{
    public class IsmModelDataFilterWithStories : IsmBaseFilter
    {
        public IsmModelDataFilterWithStories()
        {
            AddKeeperObjectType(IsmObjectType.IsmStory);
            AddKeeperProperty(IsmObjectType.IsmStory, "Name");
        }
    }
}
