// Stand-in for the ISM SDK's open U tie rebar.
namespace Bentley.Structural.Ism.Api_5_0
{
    public interface IIsmOpenUTieRebar : IIsmPerpendicularRebar
    {
        double? Width { get; set; }
        double? Depth { get; set; }
    }

    internal sealed class IsmOpenUTieRebar : IsmRebar, IIsmOpenUTieRebar
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.ekOpenUTieRebar; } }

    }
}
