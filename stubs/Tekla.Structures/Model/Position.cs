// Stand-in for the host API (see stubs/README.md): how a part lies about its reference line.
namespace Tekla.Structures.Model
{
    public class Position
    {
        public enum PlaneEnum { MIDDLE, LEFT, RIGHT }
        public enum RotationEnum { FRONT, TOP, BACK, BELOW }
        public enum DepthEnum { MIDDLE, FRONT, BEHIND }

        public PlaneEnum Plane { get; set; } = PlaneEnum.MIDDLE;
        public double PlaneOffset { get; set; }
        public RotationEnum Rotation { get; set; } = RotationEnum.FRONT;
        public double RotationOffset { get; set; }
        public DepthEnum Depth { get; set; } = DepthEnum.MIDDLE;
        public double DepthOffset { get; set; }
    }
}
