// Stand-in for the ISM SDK's story.
namespace Bentley.Structural.Ism.Api_5_0
{
    public interface IIsmStory : IIsmObject
    {
        string Name { get; set; }
    }

    internal sealed class IsmStory : IsmObject, IIsmStory
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.ekStory; } }
        public string Name { get { return Get<string>("Name"); } set { Set("Name", value); } }
    }
}
