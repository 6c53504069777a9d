// Stand-in for the ISM SDK's sections; a table section names a catalogue shape of a standards organization.
namespace Bentley.Structural.Ism.Api_5_0
{
    public interface IIsmSection : IIsmObject
    {
        string Name { get; set; }
    }

    public interface IIsmTableSection : IIsmSection
    {
        string StandardsOrganization { get; }
        string SectionName { get; }
    }

    internal sealed class IsmTableSection : IsmObject, IIsmTableSection
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.WideFlangeShapeProperties; } }
        public string Name { get { return Get<string>("Name"); } set { Set("Name", value); } }
        public string StandardsOrganization { get { return Get<string>("StandardsOrganization"); } internal set { Set("StandardsOrganization", value); } }
        public string SectionName { get { return Get<string>("SectionName"); } internal set { Set("SectionName", value); } }
    }
}
