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
    }
}
