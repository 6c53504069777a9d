// Stand-in for the ISM SDK's sections; a table section names a catalogue shape of a standards organization.
namespace Bentley.Structural.Ism.Api_5_0
{
    public interface IIsmSection : IIsmObject
    {
        string Name { get; set; }
        void CopyAllShadowProperties();
    }

    public interface IIsmTableSection : IIsmSection
    {
        string StandardsOrganization { get; }
        string SectionName { get; }
        string Manufacturer { get; }
        string Revision { get; }
        IsmParametricShapeKind? ParametricShapeKind();
    }

    internal sealed class IsmTableSection : IsmObject, IIsmTableSection
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.WideFlangeShapeProperties; } }
        public string Name { get { return Get<string>("Name"); } set { Set("Name", value); } }
        public string StandardsOrganization { get { return Get<string>("StandardsOrganization"); } internal set { Set("StandardsOrganization", value); } }
        public string SectionName { get { return Get<string>("SectionName"); } internal set { Set("SectionName", value); } }
        public string Manufacturer { get { return Get<string>("Manufacturer"); } internal set { Set("Manufacturer", value); } }
        public string Revision { get { return Get<string>("Revision"); } internal set { Set("Revision", value); } }
        internal override string[] Identity { get { return new[] { "StandardsOrganization", "SectionName", "Manufacturer", "Revision" }; } }

        /// <summary>A catalogue section carries no parametric shape in the stand-in.</summary>
        public IsmParametricShapeKind? ParametricShapeKind() { return null; }
    }
}
