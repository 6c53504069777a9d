// Stand-in for the ISM SDK's diamond tie rebar.
namespace Bentley.Structural.Ism.Api_5_0
{
    public interface IIsmDiamondTieRebar : IIsmPerpendicularRebar
    {
        double? Width { get; set; }
        double? Depth { get; set; }
    }

    internal sealed class IsmDiamondTieRebar : IsmRebar, IIsmDiamondTieRebar
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.ekDiamondTieRebar; } }

    }
}
