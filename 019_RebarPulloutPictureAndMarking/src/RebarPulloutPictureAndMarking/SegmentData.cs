/*
 * Holds one piece of a rebar outline as a list of points. The piece is either a hook, built from
 * the first two to four rebar points according to the hook angle, or a straight segment between
 * two given points. Each instance keeps a Length, picks the two points of its main line, and can
 * test whether another straight segment is parallel to it with nearly the same length.
 * mainLineIndex1 and mainLineIndex2 start at 0 and change only in SetIsMainSegment, which leaves
 * either the found indices or -1; both main line points depend on them.
 */
namespace RebarPulloutPictureAndMarking
{
    using System;
    using System.Collections.Generic;
    using cs_net_lib;
    using Tekla.Structures.Model;
    using T3D = Tekla.Structures.Geometry3d;

    internal class SegmentData : List<T3D.Point>
    {
        /// <summary>
        /// Tolerances for IsSameSegment: lengths may differ by at most 2.0, and directions by at
        /// most 1 degree from parallel or antiparallel.
        /// </summary>
        private const double MaximalLengthDifference = 2.0;
        private const double MaximalAngleDifference = 1.0;
        private const double StraightAngle = 180.0;
        private int mainLineIndex1;
        private int mainLineIndex2;

        public SegmentData(RebarHookData hook, List<T3D.Point> rebarPoints, bool isEndHook)
        {
            IsHook = true;
            IsMainSegment = false;
            IsEndHook = isEndHook;
            Length = 0.0;

            // A hook of shape NO_HOOK adds no points, which leaves the list empty and Length at 0.
            if (hook.Shape != RebarHookData.RebarHookShapeEnum.NO_HOOK)
            {
                double angle = Math.Abs(hook.Angle);

                // The sign of hook.Angle is ignored. Angles below 180 degrees take the first two
                // points, exactly 180 takes three, and above 180 takes four.
                if (Compare.LT(angle, StraightAngle))
                {
                    Add(rebarPoints[0]);
                    Add(rebarPoints[1]);
                }
                else if (Compare.EQ(angle, StraightAngle))
                {
                    Add(rebarPoints[0]);
                    Add(rebarPoints[1]);
                    Add(rebarPoints[2]);
                }
                else if (Compare.GT(angle, StraightAngle))
                {
                    Add(rebarPoints[0]);
                    Add(rebarPoints[1]);
                    Add(rebarPoints[2]);
                    Add(rebarPoints[3]);
                }
            }

            // Sums the 2D distances between consecutive points: (0,0), (0,30), (40,30) give 30 +
            // 40 = 70.
            for (int i = 1; i < Count; i++)
            {
                Length += Geo.GetDistanceBeetveenTwoPoints2D(this[i - 1], this[i]);
            }

            // An end hook is reversed only after its length is summed, which leaves Length
            // unchanged.
            if (IsEndHook)
            {
                Reverse();
            }
        }

        public SegmentData(T3D.Point point1, T3D.Point point2)
        {
            IsHook = false;
            IsMainSegment = false;
            IsEndHook = false;

            Add(point1);
            Add(point2);

            Length = Geo.GetDistanceBeetveenTwoPoints2D(this[0], this[1]);
        }

        public bool IsEndHook { get; private set; }

        public bool IsHook { get; private set; }

        public bool IsMainSegment { get; private set; }

        public double Length { get; set; }

        public T3D.Point MainLinePoint1
        {
            get
            {
                T3D.Point mainPoint = this[0];
                // For three points of an end hook, or for any four points, the main line runs from
                // point 1 to point 2; otherwise it runs from point 0 to point 1.
                if ((Count == 3 && IsEndHook) || Count == 4)
                {
                    mainPoint = this[1];
                }

                // An index stored by SetIsMainSegment replaces that count-based choice unless the
                // index is -1.
                if (mainLineIndex1 != -1)
                {
                    mainPoint = this[mainLineIndex1];
                }

                return mainPoint;
            }
        }

        public T3D.Point MainLinePoint2
        {
            get
            {
                T3D.Point mainPoint = this[1];
                if ((Count == 3 && IsEndHook) || Count == 4)
                {
                    mainPoint = this[2];
                }

                if (mainLineIndex2 != -1)
                {
                    mainPoint = this[mainLineIndex2];
                }

                return mainPoint;
            }
        }

        /// <summary>
        /// Replaces Length with the 3D distance along the count-based main line, plus half the bar
        /// size; stored indices are ignored. Points 100 apart with size 12 give 106.
        /// </summary>
        public void GetHookRealLength(double actualRebarSize)
        {
            T3D.Point point1 = this[0];
            if ((Count == 3 && IsEndHook) || Count == 4)
            {
                point1 = this[1];
            }

            T3D.Point point2 = this[1];
            if ((Count == 3 && IsEndHook) || Count == 4)
            {
                point2 = this[2];
            }

            Length = Geo.GetDistanceBeetveenTwoPoints3D(point1, point2);
            Length += actualRebarSize / 2.0;
        }

        /// <summary>
        /// Returns true for any contained point except the first. In a three-point list, index 2
        /// gives true; index 0, and a missing point (-1), give false.
        /// </summary>
        public bool IsMainPoint(T3D.Point point)
        {
            int index = IndexOf(point);
            return index > 0 && index <= Count - 1;
        }

        public bool IsSameSegment(SegmentData other)
        {
            bool sameSegment = false;

            // Only two straight segments can match; a hook never matches anything.
            if (IsHook == other.IsHook && !IsHook)
            {
                T3D.Vector vector = Geo.GetVectorLineSegment(MainLinePoint1, MainLinePoint2).GetNormal();
                T3D.Vector vectorOther = Geo.GetVectorLineSegment(other.MainLinePoint1, other.MainLinePoint2).GetNormal();

                double degreesBetween = vector.GetAngleBetween(vectorOther) * Constants.RAD_TO_DEG;

                // Directions within 1 degree of parallel or antiparallel pass, so 179.5 degrees
                // passes. The lengths must then also be close: 500 and 501.5 pass, 500 and 503 do
                // not.
                sameSegment = Compare.IE(degreesBetween, 0 - MaximalAngleDifference, (0 + MaximalAngleDifference));
                sameSegment = sameSegment || Compare.IE(degreesBetween, StraightAngle - MaximalAngleDifference, (StraightAngle + MaximalAngleDifference));

                sameSegment = sameSegment && Compare.LE(Math.Abs(Length - other.Length), MaximalLengthDifference);
            }

            return sameSegment;
        }

        public void SetIsMainSegment(PaintReinforcement paintReinforcemnet)
        {
            mainLineIndex1 = IndexOf(paintReinforcemnet.MainPoint1);
            mainLineIndex2 = IndexOf(paintReinforcemnet.MainPoint2);

            // The segment is main only when both main points of the PaintReinforcement are in its
            // list. Otherwise both indices are set to -1, so the main line points fall back to the
            // count-based choice.
            IsMainSegment = mainLineIndex1 != -1 && mainLineIndex2 != -1;

            if (!IsMainSegment)
            {
                mainLineIndex1 = -1;
                mainLineIndex2 = -1;
            }
        }
    }
}
