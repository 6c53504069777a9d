// Stand-in for the ISM SDK's spiral tie rebar.
namespace Bentley.Structural.Ism.Api_5_0
{
    public interface IIsmSpiralTieRebar : IIsmPerpendicularRebar
    {
        double? Diameter { get; set; }
    }

    internal sealed class IsmSpiralTieRebar : IsmRebar, IIsmSpiralTieRebar
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.ekSpiralTieRebar; } }

    }
}
