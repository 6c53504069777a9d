// Stand-in for the ISM SDK's member interfaces: a member belongs to a story; a spanning member carries
// perpendicular (tie) rebars.
namespace Bentley.Structural.Ism.Api_5_0
{
    public interface IIsmMember : IIsmObject
    {
        IIsmStory Story { get; set; }
    }

    public interface IIsmSpanningMember : IIsmMember
    {
        IIsmRectangleTieRebar AddRectangleTieRebar(string id);
        IIsmCircleTieRebar AddCircleTieRebar(string id);
        IIsmDiamondTieRebar AddDiamondTieRebar(string id);
        IIsmOpenUTieRebar AddOpenUTieRebar(string id);
        IIsmLappedTopRectangleTieRebar AddLappedTopRectangleTieRebar(string id);
        IIsmSpiralTieRebar AddSpiralTieRebar(string id);
        IIsmStraightPerpendicularRebar AddStraightPerpendicularRebar(string id);
        IIsmCustomPerpendicularRebar AddCustomPerpendicularRebar(string id);
    }
}
