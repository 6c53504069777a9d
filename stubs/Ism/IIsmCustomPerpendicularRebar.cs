// Stand-in for the ISM SDK's custom perpendicular rebar: a tie of a given bar shape.
namespace Bentley.Structural.Ism.Api_5_0
{
    public interface IIsmCustomPerpendicularRebar : IIsmPerpendicularRebar
    {

    }

    internal sealed class IsmCustomPerpendicularRebar : IsmRebar, IIsmCustomPerpendicularRebar
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.ekCustomPerpendicularRebar; } }

    }
}
