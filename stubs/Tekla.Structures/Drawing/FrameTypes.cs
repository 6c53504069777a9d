// Stand-in for the host API (see stubs/README.md): the frame drawn round a mark's text.
namespace Tekla.Structures.Drawing
{
    public enum FrameTypes
    {
        None, Rectangular, Line, Circle, Diamond, Round, Hexagon, Triangle
    }
}
