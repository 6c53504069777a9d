// Stand-in for the ISM SDK's materials: concrete, steel, steel deck and rebar material.
namespace Bentley.Structural.Ism.Api_5_0
{
    public interface IIsmMaterial : IIsmObject
    {
        string Name { get; set; }
    }

    public interface IIsmCurveMemberMaterial : IIsmMaterial { }

    public interface IIsmSurfaceMemberMaterial : IIsmMaterial { }

    public interface IIsmSteelDeck : IIsmSurfaceMemberMaterial { }

    public interface IIsmSteel : IIsmCurveMemberMaterial, IIsmSurfaceMemberMaterial { }

    public interface IIsmRebarMaterial : IIsmMaterial
    {
        double? Diameter { get; set; }
    }

    internal class IsmMaterial : IsmObject, IIsmCurveMemberMaterial, IIsmSurfaceMemberMaterial
    {
        private readonly IsmObjectType type;
        internal IsmMaterial(IsmObjectType type) { this.type = type; }
        public override IsmObjectType IsmType { get { return type; } }
        public string Name { get { return Get<string>("Name"); } set { Set("Name", value); } }
    }

    internal sealed class IsmSteelDeck : IsmMaterial, IIsmSteelDeck
    {
        internal IsmSteelDeck() : base(IsmObjectType.SteelMaterial) { }
    }

    internal sealed class IsmSteel : IsmMaterial, IIsmSteel
    {
        internal IsmSteel() : base(IsmObjectType.SteelMaterial) { }
    }

    internal sealed class IsmRebarMaterial : IsmMaterial, IIsmRebarMaterial
    {
        internal IsmRebarMaterial() : base(IsmObjectType.AnalysisModelBarPlacementSet) { }
        public double? Diameter { get { return Get<double?>("Diameter"); } set { Set("Diameter", value); } }
    }
}
