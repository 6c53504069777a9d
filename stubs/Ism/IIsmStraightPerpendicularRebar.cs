// Stand-in for the ISM SDK's straight perpendicular rebar (a straight tie of a length).
namespace Bentley.Structural.Ism.Api_5_0
{
    public interface IIsmStraightPerpendicularRebar : IIsmPerpendicularRebar
    {
        double? Length { get; set; }
    }

    internal sealed class IsmStraightPerpendicularRebar : IsmRebar, IIsmStraightPerpendicularRebar
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.ekStraightPerpendicularRebar; } }
        public double? Length { get { return Get<double?>("Length"); } set { Set("Length", value); } }
    }
}
