/*
 * Writes length labels for rebar segments into the reinforcement drawing, using settings copied
 * once from StructuresDataPlugin. GetBouding returns the box around a list of points. For one
 * SegmentData, CreateLengths uses that box to pick the side the label goes on, orders the points
 * against a label angle and calls CreateLengthMark. CreateLengthMark formats the text, places the
 * mark by Location or CreateType and the offsets, inserts it, records it in CreatedObjects and
 * shifts it by its own box. CreateLengths then sets the placing and calls Modify to commit it.
 */
namespace RebarPulloutPictureAndMarking
{
    using System;
    using System.Collections.Generic;
    using cs_net_lib;
    using Tekla.Structures.Drawing;
    using static Tekla.Structures.Drawing.Text;
    using T3D = Tekla.Structures.Geometry3d;

    internal class SegmentLengths
    {
        /// <summary>
        /// Supplies the drawing, model, view, representation and CreatedObjects list that
        /// CreateLengthMark and UpdateMarkInsertionPoint use.
        /// </summary>
        private readonly StructuresDataPlugin pluginData;

        public SegmentLengths(StructuresDataPlugin dataPlugin)
        {
            Create = dataPlugin.SegCreate;
            CreateType = dataPlugin.SegCreateType;
            Offset = new[] { dataPlugin.SegOffset1, dataPlugin.SegOffset2 };
            OffsetType = dataPlugin.SegOffsetType;
            Location = dataPlugin.SegLocation;
            Units = dataPlugin.SegUnits;
            Precision = dataPlugin.SegPrecision;
            Format = dataPlugin.SegFormat;
            TextAttributies = dataPlugin.SegTextProp;

            pluginData = dataPlugin;
        }

        public bool Create { get; set; }

        /// <summary>
        /// 0 turns off labels on segments that are not main. 1 places them along a short horizontal
        /// line at the segment centre; any other value places them along the segment.
        /// </summary>
        public int CreateType { get; set; }

        public int Format { get; set; }

        /// <summary>
        /// 0 takes the label value from the segment's stored Length; any other value measures the
        /// 3D distance between the axis points. Nothing in this class assigns it, so it keeps its
        /// default unless a caller sets it.
        /// </summary>
        public int LengthsType { get; set; }

        /// <summary>
        /// 0 turns off labels on main segments. 1 to 6 put the label at the start, centre or end;
        /// odd values shift it up in Y and even values down.
        /// </summary>
        public int Location { get; set; }

        /// <summary>
        /// Offset[0] is an absolute distance. Offset[1] is a percentage of the label length, used
        /// when OffsetType is 1.
        /// </summary>
        public double[] Offset { get; set; }

        public int OffsetType { get; set; }

        public int Precision { get; set; }

        /// <summary>
        /// A text attributes name, loaded into TextAttributes when each mark is built.
        /// </summary>
        public string TextAttributies { get; set; }

        public int Units { get; set; }

        public void CreateLengths(SegmentData segment, T3D.AABB boundingBox)
        {
            // Segments of zero length get no label; this includes a NO_HOOK SegmentData.
            if (Compare.GT(segment.Length, 0.0))
            {
                if ((segment.IsMainSegment && Location != 0) || (!segment.IsMainSegment && CreateType != 0))
                {
                    T3D.Point point1 = new T3D.Point(segment.MainLinePoint1);
                    T3D.Point point2 = new T3D.Point(segment.MainLinePoint2);

                    // Orders the points bottom to top, or left to right on a level line, so the
                    // vector from point1 to point2 points up or to the right.
                    if (Compare.GT(point1.Y, point2.Y) ||
                        (Compare.EQ(point1.Y, point2.Y) && Compare.GT(point1.X, point2.X)))
                    {
                        Compare.Swap(ref point1, ref point2);
                    }

                    T3D.Point max = new T3D.Point(boundingBox.MaxPoint);
                    T3D.Point min = new T3D.Point(boundingBox.MinPoint);

                    T3D.Point center = Geo.GetCenterPoint3D(point2, point1);

                    double distanceToMaxX = Math.Abs(center.X - max.X);
                    double distanceToMinX = Math.Abs(center.X - min.X);
                    double distanceToMaxY = Math.Abs(center.Y - max.Y);
                    double distanceToMinY = Math.Abs(center.Y - min.Y);

                    // right and top record which box edges the segment centre is nearer to; a tie
                    // counts toward the max side.
                    bool right = Compare.LE(distanceToMaxX, distanceToMinX);
                    bool top = Compare.LE(distanceToMaxY, distanceToMinY);

                    // When both flags agree, only one of them is kept. For a centre at (90,95) in
                    // a box from (0,0) to (100,100), the distances are 10 to max X and 5 to max Y.
                    // That gives right = false and top = true.
                    if (right == top)
                    {
                        right = right ? Compare.LE(distanceToMaxX, distanceToMaxY) : Compare.GT(distanceToMinX, distanceToMinY);
                        top = !right;
                    }

                    T3D.Vector vectorFromPoints = Geo.GetVectorLineSegment(point1, point2);
                    double angle = 0.0;

                    // The label angle folds the segment direction into (-pi/2, pi/2], so the base
                    // vector rotated by it never has a negative X.
                    CountLabelAngleFromVector(vectorFromPoints, ref angle);

                    T3D.Vector baseVector = new T3D.Vector(1.0, 0.0, 0.0);
                    TransferVectorByAngle(ref baseVector, angle);

                    bool vectorFromPointsXPositive = Compare.GE(vectorFromPoints.X, 0.0);
                    bool baseVectorXPositive = Compare.GE(baseVector.X, 0.0);

                    bool vectorFromPointsYPositive = Compare.GE(vectorFromPoints.Y, 0.0);
                    bool baseVectorYPositive = Compare.GE(baseVector.Y, 0.0);

                    bool vectorXSame = vectorFromPointsXPositive == baseVectorXPositive;
                    bool vectorYSame = vectorFromPointsYPositive == baseVectorYPositive;

                    // The points are swapped only when both sign tests match, that is, when the
                    // segment runs the same way as the rotated base vector. A level segment from
                    // (0,0) to (10,0) gives angle 0 and base (1,0), so it is reversed to run from
                    // (10,0) to (0,0).
                    if (vectorXSame == vectorYSame && vectorXSame)
                    {
                        Compare.Swap(ref point1, ref point2);
                        vectorFromPoints = Geo.GetVectorLineSegment(point1, point2);
                    }

                    Tekla.Structures.Drawing.Mark drawingMark = CreateLengthMark(point1, point2, segment.IsMainSegment, right, top, vectorFromPoints, segment.Length);

                    // The placing set here replaces the one from CreateLengthMark. Modify below
                    // then commits it together with the insertion point moved by
                    // UpdateMarkInsertionPoint.
                    if (segment.IsMainSegment)
                    {
                        drawingMark.Placing = new AlongLinePlacing(point1, point2);
                    }
                    else
                    {
                        if (CreateType == 1)
                        {
                            T3D.Point mainPoint = Geo.GetCenterPoint3D(point1, point2);
                            T3D.Point offsetPoint = new T3D.Point(mainPoint);
                            offsetPoint.X += 10;
                            drawingMark.Placing = new AlongLinePlacing(mainPoint, offsetPoint);
                        }
                        else
                        {
                            drawingMark.Placing = new AlongLinePlacing(point1, point2);
                        }
                    }

                    drawingMark.Modify();
                }
            }
        }

        /// <summary>
        /// Scans every point for the minimum and maximum on each axis. An empty list returns min at
        /// double.MaxValue and max at double.MinValue.
        /// </summary>
        public T3D.AABB GetBouding(List<T3D.Point> points)
        {
            T3D.Point max = new T3D.Point(double.MinValue, double.MinValue, double.MinValue);
            T3D.Point min = new T3D.Point(double.MaxValue, double.MaxValue, double.MaxValue);

            foreach (T3D.Point point in points)
            {
                if (Compare.GT(point.X, max.X))
                {
                    max.X = point.X;
                }

                if (Compare.GT(min.X, point.X))
                {
                    min.X = point.X;
                }

                if (Compare.GT(point.Y, max.Y))
                {
                    max.Y = point.Y;
                }

                if (Compare.GT(min.Y, point.Y))
                {
                    min.Y = point.Y;
                }

                if (Compare.GT(point.Z, max.Z))
                {
                    max.Z = point.Z;
                }

                if (Compare.GT(min.Z, point.Z))
                {
                    min.Z = point.Z;
                }
            }

            return new T3D.AABB(min, max);
        }

        private void CountLabelAngleFromVector(T3D.Vector direction, ref double labelAngle)
        {
            T3D.Vector baseVector = new T3D.Vector(1.0, 0.0, 0.0);
            T3D.Vector baseYVector = new T3D.Vector(0.0, 1.0, 0.0);

            // For vectors in the XY plane, both angles lie in [0, pi]; the pair of angles tells
            // the quadrant. Direction (-1,1) has an X angle of 3pi/4 and a Y angle of pi/4, which
            // falls into the branch giving 3pi/4 - pi = -pi/4.
            double determinateesXBase = GetAngleBetween2Vectors(baseVector, direction);
            double determinateesYBase = GetAngleBetween2Vectors(baseYVector, direction);

            labelAngle = determinateesXBase;

            double direct = Math.PI / 2.0;

            // Level lines get 0, and vertical lines get pi/2.
            if ((Compare.EQ(determinateesXBase, 0) && Compare.EQ(determinateesYBase, direct)) ||
                (Compare.EQ(determinateesXBase, Math.PI) && Compare.EQ(determinateesYBase, direct)))
            {
                labelAngle = 0;
                return;
            }

            if ((Compare.EQ(determinateesXBase, direct) && Compare.EQ(determinateesYBase, Math.PI)) ||
                (Compare.EQ(determinateesXBase, direct) && Compare.EQ(determinateesYBase, 0)))
            {
                labelAngle = direct;
                return;
            }

            if (Compare.LT(determinateesXBase, direct) && Compare.LT(determinateesYBase, direct))
            {
                labelAngle = determinateesXBase;
                return;
            }

            if (Compare.GT(determinateesXBase, direct) && Compare.LT(determinateesYBase, direct))
            {
                labelAngle = determinateesXBase - Math.PI;
                return;
            }

            if (Compare.LT(determinateesXBase, direct) && Compare.GT(determinateesYBase, direct))
            {
                labelAngle = 0 - determinateesXBase;
                return;
            }

            // Direction (-1,-1) has both angles at 3pi/4, giving pi - 3pi/4 = pi/4.
            if (Compare.GT(determinateesXBase, direct) && Compare.GT(determinateesYBase, direct))
            {
                labelAngle = Math.PI - determinateesXBase;
            }
        }

        private Tekla.Structures.Drawing.Mark CreateLengthMark(T3D.Point axisPoint1, T3D.Point axisPoint2, bool main, bool right, bool top, T3D.Vector vectorX, double distance)
        {
            Tekla.Structures.Drawing.Mark mark = new Tekla.Structures.Drawing.Mark(pluginData.ReinforcementDrawing);

            // vectorY is vectorX turned a quarter turn clockwise: (1,0,0) gives (0,-1,0).
            T3D.Vector vectorY = new T3D.Vector(vectorX.Y, -vectorX.X, 0);
            SetPlane setPlane = new SetPlane(pluginData.Model);
            setPlane.AddPoints(axisPoint1, axisPoint2);
            // End is called after the try and also runs when an exception in the try is caught.
            // The axis points, and later the moved insertion point, are added to setPlane.
            setPlane.Begin(new T3D.Point(axisPoint1), vectorX, vectorY);

            try
            {
                double offsetX = 1.0;
                double offsetY = 1.0;

                // Main labels keep +1. Other labels use -1 when right is true or top is false;
                // because CreateLengths makes the two flags differ, this happens exactly when
                // right is true.
                if (!main)
                {
                    if (right || !top)
                    {
                        offsetX = -1.0;
                        offsetY = -1.0;
                    }
                }

                TextAttributes segmentTextAttributes = new TextAttributes(TextAttributies);
                segmentTextAttributes.UseWordWrapping = false;

                double distanceText = distance;
                // The stored length is used unless it is 0 or LengthsType is not 0; in those cases
                // the 3D distance between the axis points is measured instead.
                if (Compare.EQ(distanceText, 0) || LengthsType != 0)
                {
                    distanceText = Geo.GetDistanceBeetveenTwoPoints3D(axisPoint1, axisPoint2);
                }

                string stringValue = Tools.ReturnDimensionValue(distanceText, Format, Precision, Units, pluginData.View);

                mark.Attributes.Content.Clear();
                mark.Attributes.Content.Add(new TextElement(stringValue, segmentTextAttributes.Font));

                double offset = Offset[0];

                // With OffsetType 1, Offset[1] is a percentage: 10 on a 500 length gives 50.
                // Otherwise Offset[0] is used unchanged.
                if (OffsetType == 1)
                {
                    offset = (Offset[1] / 100.0) * distanceText;
                }

                if (main)
                {
                    mark.Placing = new AlongLinePlacing(axisPoint1, axisPoint2);
                    // Locations 1 and 2 start at axisPoint1, moved back by the offset in X.
                    // Locations 3 and 4 start at the centre. Locations 5 and 6 start at
                    // axisPoint2, moved forward. Any other value leaves the insertion point as the
                    // new Mark has it.
                    switch (Location)
                    {
                        case 1:
                        case 2:
                            mark.InsertionPoint = new T3D.Point(axisPoint1);
                            mark.InsertionPoint.X -= offset;
                            break;
                        case 3:
                        case 4:
                            mark.InsertionPoint = Geo.GetCenterPoint3D(axisPoint1, axisPoint2);
                            break;
                        case 5:
                        case 6:
                            mark.InsertionPoint = new T3D.Point(axisPoint2);
                            mark.InsertionPoint.X += offset;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    if (CreateType == 1)
                    {
                        T3D.Point mainPoint = Geo.GetCenterPoint3D(axisPoint1, axisPoint2);
                        T3D.Point offsetPoint = new T3D.Point(mainPoint);
                        // The short placing line is 10 units long in X, and offsetX sets its
                        // direction.
                        offsetPoint.X += 10 * offsetX;
                        mark.Placing = new AlongLinePlacing(mainPoint, offsetPoint);
                    }
                    else
                    {
                        mark.Placing = new AlongLinePlacing(axisPoint1, axisPoint2);
                    }

                    mark.InsertionPoint = Geo.GetCenterPoint3D(axisPoint1, axisPoint2);
                }

                mark.Attributes.Frame.Type = FrameTypes.None;
                // Inserted before UpdateMarkInsertionPoint reads the mark's bounding box. The
                // insertion point moved there is written only by the caller's Modify.
                mark.Insert();
                pluginData.CreatedObjects.Add(mark);
                UpdateMarkInsertionPoint(mark, main, offsetX, offsetY);
                setPlane.AddPoints(mark.InsertionPoint);
            }
            catch (Exception e)
            {
                // An exception from building or inserting the mark is caught and not rethrown; the
                // mark is still returned, possibly without having been inserted.
                e.ToString();
            }

            setPlane.End();
            return mark;
        }

        /// <summary>
        /// GetAngleBetween gives an angle in [0, pi]. When the normalised cross product has a
        /// positive Y, the angle becomes 2pi minus that angle. For two vectors in the XY plane the
        /// cross product lies along Z, so the angle is returned unchanged.
        /// </summary>
        private double GetAngleBetween2Vectors(T3D.Vector vector1, T3D.Vector vector2)
        {
            double determinateesXBase = vector1.GetAngleBetween(vector2);
            T3D.Vector cross = vector1.GetNormal().Cross(vector2.GetNormal()).GetNormal();
            if (Compare.GT(cross.Y, 0.0))
            {
                determinateesXBase = (2.0 * Math.PI) - determinateesXBase;
            }

            return determinateesXBase;
        }

        /// <summary>
        /// Rotates the X and Y parts counterclockwise by angle radians and leaves Z as it is; (1,0)
        /// turned by pi/2 gives about (0,1).
        /// </summary>
        private void TransferVectorByAngle(ref T3D.Vector vector, double angle)
        {
            double vectorX = vector.X;
            double vectorY = vector.Y;

            vector.X = (vectorX * Math.Cos(angle)) - (vectorY * Math.Sin(angle));
            vector.Y = (vectorX * Math.Sin(angle)) + (vectorY * Math.Cos(angle));
        }

        private void UpdateMarkInsertionPoint(Tekla.Structures.Drawing.Mark mark, bool main, double directionXOffset, double directionYOffset)
        {
            RectangleBoundingBox markBBox = mark.GetObjectAlignedBoundingBox();

            // Unless Representation is 0, half the bar diameter is added on top of the half text
            // size, with the sign of directionYOffset.
            double offset = pluginData.Representation == 0 ? 0 : pluginData.RebarHalfDiameter * directionYOffset;

            if (main)
            {
                // For main labels, locations 3 and 4 stay centred in X; the others move half the
                // text width, back for 1 and 2 and forward for 5 and 6. The label then moves up
                // for odd locations or down for even ones by half its height plus that offset.
                // Location 5 with width 40, height 10 and half diameter 6 moves X by +20 and Y by
                // +11.
                double xOffset = (Location == 3 || Location == 4) ? 0 : (markBBox.Width / 2) * directionXOffset;
                xOffset = (Location == 1 || Location == 2) ? -xOffset : xOffset;
                mark.InsertionPoint.X += xOffset;

                if (Location == 1 || Location == 3 || Location == 5)
                {
                    mark.InsertionPoint.Y += (markBBox.Height / 2) * directionYOffset;
                    mark.InsertionPoint.Y += offset;
                }
                else if (Location == 2 || Location == 4 || Location == 6)
                {
                    mark.InsertionPoint.Y -= (markBBox.Height / 2) * directionYOffset;
                    mark.InsertionPoint.Y -= offset;
                }
            }
            else
            {
                // Labels on other segments move only in Y: by half the width when CreateType is 1,
                // or by half the height otherwise, plus the offset, all with the sign of
                // directionYOffset.
                mark.InsertionPoint.Y += (((CreateType == 1) ? markBBox.Width : markBBox.Height) / 2) * directionYOffset;
                mark.InsertionPoint.Y += offset;
            }
        }
    }
}
