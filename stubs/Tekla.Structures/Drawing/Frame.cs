// Stand-in for the host API (see stubs/README.md): the frame of a mark (its type and pen).
namespace Tekla.Structures.Drawing
{
    public class Frame
    {
        public FrameTypes Type { get; set; } = FrameTypes.Rectangular;
        public DrawingColors Color { get; set; } = DrawingColors.Black;
    }
}
