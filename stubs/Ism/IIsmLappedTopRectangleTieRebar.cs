// Stand-in for the ISM SDK's rectangle tie rebar lapped at the top.
namespace Bentley.Structural.Ism.Api_5_0
{
    public interface IIsmLappedTopRectangleTieRebar : IIsmPerpendicularRebar
    {
        double? Width { get; set; }
        double? Depth { get; set; }
    }

    internal sealed class IsmLappedTopRectangleTieRebar : IsmRebar, IIsmLappedTopRectangleTieRebar
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.ekLappedTopRectangleTieRebar; } }

    }
}
