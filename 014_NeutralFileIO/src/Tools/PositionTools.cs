using Tekla.Structures.Model;

namespace NeutralFileIO.Tools
{
    /// <summary>
    /// Moves whole quarter turns between Position.Rotation and RotationOffset. A quarter turn of the
    /// section swaps its plane and depth settings: the depth takes the plane's side (left to front,
    /// right to behind) and the plane takes the depth's opposite side, offsets likewise.
    /// </summary>
    public static class PositionTools
    {
        /// <summary>
        /// Import: rotationChange quarter turns were taken out of RotationOffset, so Rotation steps
        /// on from previousRotation by as many and the alignment follows.
        /// </summary>
        public static void AlignmentForRationalizedRotation(int rotationChange, int previousRotation, ref Position position)
        {
            position.Rotation = (Position.RotationEnum)((previousRotation + rotationChange) % 4);
            TurnAlignment(rotationChange, position);
        }

        /// <summary>
        /// Export: the Rotation was moved into RotationOffset (alignment quarter turns back to TOP), so
        /// Rotation becomes TOP and the alignment follows.
        /// </summary>
        public static void AlignmentForRationalizedRotation(int alignment, ref Position position)
        {
            position.Rotation = Position.RotationEnum.TOP;
            TurnAlignment(alignment, position);
        }

        public static void ChangePositionRotationOffset(Position position, double degrees)
        {
            position.RotationOffset = AddToRotationValue(position.RotationOffset, degrees);
        }

        /// <summary>Adds the degrees, wrapped into (-360, 360).</summary>
        public static double AddToRotationValue(double value, double degrees)
        {
            return (value + degrees) % 360.0;
        }

        private static void TurnAlignment(int quarterTurns, Position position)
        {
            for (int i = 0; i < ((quarterTurns % 4) + 4) % 4; i++)
            {
                Position.PlaneEnum plane = position.Plane;
                double planeOffset = position.PlaneOffset;
                position.Plane = position.Depth == Position.DepthEnum.FRONT ? Position.PlaneEnum.RIGHT
                    : position.Depth == Position.DepthEnum.BEHIND ? Position.PlaneEnum.LEFT : Position.PlaneEnum.MIDDLE;
                position.PlaneOffset = -position.DepthOffset;
                position.Depth = plane == Position.PlaneEnum.LEFT ? Position.DepthEnum.FRONT
                    : plane == Position.PlaneEnum.RIGHT ? Position.DepthEnum.BEHIND : Position.DepthEnum.MIDDLE;
                position.DepthOffset = planeOffset;
            }
        }
    }
}
