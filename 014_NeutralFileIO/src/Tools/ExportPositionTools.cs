/*
 * Turns a Tekla part's Position (plane, depth, rotation and their offsets) into the alignment,
 * offset and rotation fields of a CXL member, slab or shear wall. GetBeamPosition picks a Fastrak
 * path or a TSD path by file type. Both paths normalise the rotation with
 * GetPositionWithRotationTop, adjust it for vertical members and for channel or angle sections,
 * then set vertical alignment, horizontal alignment and rotation. Each ends with
 * ReverseMemberDirection for cold-rolled sections. Separate methods fill twin and angle profiles
 * directly from the position, using gap and size terms, and map the few fields used by slabs and
 * walls.
 */
using System.Dynamic;
using NeutralFileIO.CXL;
using NeutralFileIO.Data;
using NeutralFileIO.Data.Enums;
using NeutralFileIO.MaterialsAndProfiles;
using NeutralFileIO.NeutralFileExport;

namespace NeutralFileIO.Tools
{
    public static class ExportPositionTools
    {
        /// <summary>
        ///figure out what kind of position we need to display in Fastrak
        /// </summary>
        /// <param name="part"></param>
        /// <param name="fastrakMember"></param>
        /// <param name="fileType">The type of file you are exporting to, Fastrak or TSD</param>
        /// <param name="swapEnds"> 
        /// used to swap ends for Fastrak export of columns so the bottom of the column is Start Node.
        /// Fastrak and TSD Start/End Node rotations 
        /// </param>
        internal static void GetBeamPosition(Tekla.Structures.Model.Part part, ref Member fastrakMember, NeutralFileIOType fileType, bool swapEnds)
        {
            // Only ExportToTSDCxl takes the TSD path, and only that path uses swapEnds; every
            // other file type goes through the Fastrak overload, which ignores it.
            if(fileType == NeutralFileIOType.ExportToTSDCxl)
                GetBeamPositionTSD(part, ref fastrakMember, swapEnds);
            else
                GetBeamPosition(part, ref fastrakMember);
        }

        /// <summary>
        /// Getting Equal Angle position values
        /// </summary>
        /// <param name="gap"></param>
        /// <param name="width"></param>
        /// <param name="fastrakMember"></param>
        /// <param name="position"></param>
        internal static void GetEqualAnglesProfilePositionData(double gap, double width, Member fastrakMember, Tekla.Structures.Model.Position position)
        {
            // Here Depth drives the horizontal fields and Plane the vertical ones. The rotation is
            // 90 minus the Tekla offset, so a RotationOffset of 30 gives 60.
            fastrakMember.Rotation = 90 - position.RotationOffset;
            if (position.Depth == Tekla.Structures.Model.Position.DepthEnum.MIDDLE)
            {
                fastrakMember.HorizontalAlignment = (int)MemberBase.Halign.Middle;
                fastrakMember.HorizontalOffset = -position.DepthOffset - (width + gap) / 2;
            }
            else if (position.Depth == Tekla.Structures.Model.Position.DepthEnum.FRONT)
            {
                fastrakMember.HorizontalAlignment = (int)MemberBase.Halign.Middle;
                fastrakMember.HorizontalOffset = -position.DepthOffset + gap / 2;
            }
            else
            {
                fastrakMember.HorizontalAlignment = (int)MemberBase.Halign.Middle;
                fastrakMember.HorizontalOffset = -position.DepthOffset - width - gap / 2;
            }

            // The offset is built in the Tekla sense and flipped once here. With width 100, gap 10
            // and DepthOffset 0, MIDDLE gives -55 then 55, FRONT gives 5 then -5, and BEHIND gives
            // -105 then 105. Horizontal alignment is Middle in every branch.
            fastrakMember.HorizontalOffset = -fastrakMember.HorizontalOffset;

            // PlaneOffset is negated for the vertical offset. LEFT maps to Bottom, MIDDLE to
            // Middle, and any other plane to Top.
            fastrakMember.VerticalOffset = -position.PlaneOffset;
            if (position.Plane == Tekla.Structures.Model.Position.PlaneEnum.LEFT)
            {
                fastrakMember.VerticalAlignment = (int)MemberBase.Valign.Bottom;
            }
            else if (position.Plane == Tekla.Structures.Model.Position.PlaneEnum.MIDDLE)
            {
                fastrakMember.VerticalAlignment = (int)MemberBase.Valign.Middle;
            }
            else
            {
                fastrakMember.VerticalAlignment = (int)MemberBase.Valign.Top;
            }
        }

        /// <summary>
        /// Assigning position to Long Leg Twin Profile
        /// </summary>
        /// <param name="beam"></param>
        /// <param name="gap"></param>
        /// <param name="height"></param>
        /// <param name="fastrakMember"></param>
        /// <param name="position"></param>
        internal static void GetLongLegsTwinProfilePositionData(Tekla.Structures.Model.Beam beam, double gap, double height, Member fastrakMember, Tekla.Structures.Model.Position position)
        {
            // Here Plane drives the horizontal fields and Depth the vertical ones, the reverse of
            // the equal-angle method.
            fastrakMember.HorizontalAlignment = (int)MemberBase.Halign.Middle;
            if (position.Plane == Tekla.Structures.Model.Position.PlaneEnum.MIDDLE)
            {
                fastrakMember.HorizontalOffset = -position.PlaneOffset - (height + gap) / 2;
            }
            else if (position.Plane == Tekla.Structures.Model.Position.PlaneEnum.LEFT)
            {
                fastrakMember.HorizontalOffset = -position.PlaneOffset + height + gap / 2;
            }
            else
            {
                fastrakMember.HorizontalOffset = -position.PlaneOffset - height + gap / 2;
            }

            // Tekla channels rotate from 360 and lose a further 90 when the beam is vertical:
            // RotationOffset 30 on a vertical channel gives 330, then 240. Other profiles use 180
            // minus the offset.
            if (ProfTable.IsTeklaChannel(beam.Profile.ProfileString))
            {
                fastrakMember.Rotation = 360 - position.RotationOffset;
                if (GeometryTools.IsVertical(beam.StartPoint, beam.EndPoint))
                {
                    fastrakMember.Rotation -= 90;
                }
            }
            else
            {
                fastrakMember.Rotation = 180 - position.RotationOffset;
            }

            // The flip comes after the branches. With height 150, gap 10 and PlaneOffset 0, MIDDLE
            // gives -80 then 80, LEFT gives 155 then -155, and RIGHT gives -145 then 145.
            fastrakMember.HorizontalOffset = -fastrakMember.HorizontalOffset;

            // DepthOffset passes through unchanged. FRONT maps to Bottom, MIDDLE to Middle, and
            // anything else to Top.
            fastrakMember.VerticalOffset = position.DepthOffset;
            if (position.Depth == Tekla.Structures.Model.Position.DepthEnum.FRONT)
            {
                fastrakMember.VerticalAlignment = (int)MemberBase.Valign.Bottom;
            }
            else if (position.Depth == Tekla.Structures.Model.Position.DepthEnum.MIDDLE)
            {
                fastrakMember.VerticalAlignment = (int)MemberBase.Valign.Middle;
            }
            else
            {
                fastrakMember.VerticalAlignment = (int)MemberBase.Valign.Top;
            }
        }

        /// <summary>
        /// Set shear wall position
        /// </summary>
        /// <param name="teklaBeam"></param>
        /// <param name="fastrakWall"></param>
        internal static void GetMemberPosition(Tekla.Structures.Model.Beam teklaBeam, ref ShearWall fastrakWall)
        {
            // Walls get only a horizontal alignment; no offset or rotation is written, so those
            // fields keep whatever they held.
            Tekla.Structures.Model.Position position = teklaBeam.Position;

            switch (position.Plane)
            {
                case Tekla.Structures.Model.Position.PlaneEnum.LEFT:
                    fastrakWall.HorizontalAlignment = (int)MemberBase.Halign.Left;
                    break;
                case Tekla.Structures.Model.Position.PlaneEnum.RIGHT:
                    fastrakWall.HorizontalAlignment = (int)MemberBase.Halign.Right;
                    break;
                default:
                    fastrakWall.HorizontalAlignment = (int)MemberBase.Halign.Middle;
                    break;
            }
        }

        /// <summary>
        /// Set slab position
        /// </summary>
        /// <param name="plate"></param>
        /// <param name="fastrakSlab"></param>
        internal static void GetMemberPosition(Tekla.Structures.Model.ContourPlate plate, ref Slab fastrakSlab)
        {
            Tekla.Structures.Model.Position position = plate.Position;
            // The depth offset is copied as is for FRONT and the default case, and negated only
            // for BEHIND; DepthOffset 20 with BEHIND gives Top and -20.
            fastrakSlab.VerticalOffset = position.DepthOffset;
            switch (position.Depth)
            {
                case Tekla.Structures.Model.Position.DepthEnum.BEHIND:
                    fastrakSlab.VerticalAlignment = (int)MemberBase.Valign.Top;
                    fastrakSlab.VerticalOffset = -position.DepthOffset;
                    break;


                case Tekla.Structures.Model.Position.DepthEnum.FRONT:
                    fastrakSlab.VerticalAlignment = (int)MemberBase.Valign.Bottom;
                    break;


                default:
                    fastrakSlab.VerticalAlignment = (int)MemberBase.Valign.Middle;
                    break;
            }
        }

        /// <summary>
        /// Converts rotate-then-offset ordering to offset-then-rotate, which is consistent with the XPAs export.
        /// </summary>
        /// <param name="position"></param>
        internal static void GetPositionWithRotationTop(ref Tekla.Structures.Model.Position position)
        {
            // Folds the Rotation enum into RotationOffset: FRONT adds 270, BACK adds 90 and BELOW
            // adds 180, while any other value leaves the offset alone. The alignment code passed
            // to PositionTools is 1, 3 or 2 for those three cases. A code of 0 skips the call.
            int alignment;
            switch (position.Rotation)
            {
                case Tekla.Structures.Model.Position.RotationEnum.FRONT:
                    alignment = 1;
                    position.RotationOffset += 270;
                    break;
                case Tekla.Structures.Model.Position.RotationEnum.BACK:
                    alignment = 3;
                    position.RotationOffset += 90;
                    break;
                case Tekla.Structures.Model.Position.RotationEnum.BELOW:
                    alignment = 2;
                    position.RotationOffset += 180;
                    break;
                default:
                    alignment = 0;
                    break;
                }

            // Wraps only once, and only above 360: BACK with offset 300 gives 390, then 30, while
            // exactly 360 stays 360.
            if (position.RotationOffset > 360)
            {
                position.RotationOffset -= 360;
            }
            if (alignment != 0)
            {
                PositionTools.AlignmentForRationalizedRotation(alignment, ref position);
            }
        }

        /// <summary>
        /// Assigning position for short leg twin
        /// </summary>
        /// <param name="gap"></param>
        /// <param name="width"></param>
        /// <param name="fastrakMember"></param>
        /// <param name="position"></param>
        internal static void GetShortLegTwinProfilePositionData(double gap, double width, Member fastrakMember, Tekla.Structures.Model.Position position)
        {
            // same as equal angles.
            GetEqualAnglesProfilePositionData(gap, width, fastrakMember, position);
        }

        /// <summary>
        /// Set toe to toe twin profile 
        /// </summary>
        /// <param name="gap"></param>
        /// <param name="height"></param>
        /// <param name="fastrakMember"></param>
        /// <param name="position"></param>
        internal static void GetToe2ToeTwinProfilePositionData(double gap, double height, Member fastrakMember, Tekla.Structures.Model.Position position)
        {
            // Rotation is 270 minus the Tekla offset. Unlike the other twin methods, the
            // horizontal offset is not negated at the end. With height 150, gap 10 and PlaneOffset
            // 0, MIDDLE gives 80, LEFT gives -145 and RIGHT gives 155.
            fastrakMember.Rotation = 270 - position.RotationOffset;
            if (position.Plane == Tekla.Structures.Model.Position.PlaneEnum.MIDDLE)
            {
                fastrakMember.HorizontalAlignment = (int)MemberBase.Halign.Middle;
                fastrakMember.HorizontalOffset = -position.PlaneOffset + (height + gap) / 2;
            }
            else if (position.Plane == Tekla.Structures.Model.Position.PlaneEnum.LEFT)
            {
                fastrakMember.HorizontalAlignment = (int)MemberBase.Halign.Middle;
                fastrakMember.HorizontalOffset = -position.PlaneOffset - height + gap / 2;
            }
            else
            {
                fastrakMember.HorizontalAlignment = (int)MemberBase.Halign.Middle;
                fastrakMember.HorizontalOffset = -position.PlaneOffset + height + gap / 2;
            }

            fastrakMember.VerticalOffset = position.DepthOffset;
            if (position.Depth == Tekla.Structures.Model.Position.DepthEnum.FRONT)
            {
                fastrakMember.VerticalAlignment = (int)MemberBase.Valign.Bottom;
            }
            else if (position.Depth == Tekla.Structures.Model.Position.DepthEnum.MIDDLE)
            {
                fastrakMember.VerticalAlignment = (int)MemberBase.Valign.Middle;
            }
            else
            {
                fastrakMember.VerticalAlignment = (int)MemberBase.Valign.Top;
            }
        }

        /// <summary>
        /// Reverse the direction of the member
        /// </summary>
        /// <param name="fastrakMember"></param>
        /// <param name="column"></param>
        public static void ReverseMemberDirection(ref Member fastrakMember, bool column = false)
        {
            // A null member is ignored. Every step below undoes itself, so calling this twice
            // restores the member.
            if (fastrakMember != null)
            {
                var temp = fastrakMember.StartNode;
                fastrakMember.StartNode = fastrakMember.EndNode;
                fastrakMember.EndNode = temp;

                // Middle alignment is left as it is; only Left and Right swap, together with the
                // sign of the offset.
                fastrakMember.HorizontalOffset = -fastrakMember.HorizontalOffset;
                switch (fastrakMember.HorizontalAlignment)
                {
                    case (int)MemberBase.Halign.Left:
                        fastrakMember.HorizontalAlignment = (int)MemberBase.Halign.Right;
                        break;
                    case (int)MemberBase.Halign.Right:
                        fastrakMember.HorizontalAlignment = (int)MemberBase.Halign.Left;
                        break;
                }

                // Top and Bottom swap only for columns; VerticalOffset is never changed here.
                if (column)
                {
                    switch ((fastrakMember.VerticalAlignment))
                    {
                        case (int)MemberBase.Valign.Bottom:
                            fastrakMember.VerticalAlignment = (int)MemberBase.Valign.Top;
                            break;
                        case (int)MemberBase.Valign.Top:
                            fastrakMember.VerticalAlignment = (int)MemberBase.Valign.Bottom;
                            break;
                    }
                }

                // A Rotation of 30 becomes -30; the result is not brought back into the 0 to 360
                // range.
                fastrakMember.Rotation = -fastrakMember.Rotation;

            }
        }

        /// <summary>
        /// Gets the Horizontal alignment for the beam
        /// </summary>
        /// <param name="fastrakMember"></param>
        /// <param name="position"></param>
        /// <param name="isChannelOrAngle"></param>
        private static void GetBeamHorizontalAlignment(Member fastrakMember, Tekla.Structures.Model.Position position, bool isChannelOrAngle)
        {
            // LEFT and the default keep PlaneOffset, and RIGHT negates it. Channels and angles
            // mirror the side: PlaneOffset 20 with RIGHT gives Right and -20 for other sections,
            // but Left and -20 for a channel.
            fastrakMember.HorizontalOffset = position.PlaneOffset;
            switch (position.Plane)
            {
                case Tekla.Structures.Model.Position.PlaneEnum.LEFT:
                    if (!isChannelOrAngle)
                        fastrakMember.HorizontalAlignment = (int)MemberBase.Halign.Left;
                    else
                        fastrakMember.HorizontalAlignment = (int)MemberBase.Halign.Right;
                    break;
                case Tekla.Structures.Model.Position.PlaneEnum.RIGHT:
                    if (!isChannelOrAngle)
                    {
                        fastrakMember.HorizontalAlignment = (int)MemberBase.Halign.Right;
                        fastrakMember.HorizontalOffset = -position.PlaneOffset;
                    }
                    else
                    {
                        fastrakMember.HorizontalAlignment = (int)MemberBase.Halign.Left;
                        fastrakMember.HorizontalOffset = -position.PlaneOffset;
                    }
                    break;
                default:
                    fastrakMember.HorizontalAlignment = (int)MemberBase.Halign.Middle;
                    break;
            }
        }

        /// <summary>
        /// Set member alignment for Fastrak member
        /// </summary>
        /// <param name="part"></param>
        /// <param name="fastrakMember"></param>
        private static void GetBeamPosition(Tekla.Structures.Model.Part part, ref Member fastrakMember)
        {
            // Both section checks read the CXL section size already on the member, so SectionSize
            // must be set before this runs.
            bool isChannelOrAngle = ProfTable.IsChannelOrAngle(fastrakMember.SectionSize);
            bool IsColdRolled = ProfTable.IsColdRolled(fastrakMember.SectionSize);
            Tekla.Structures.Model.Position position = part.Position;
            GetPositionWithRotationTop(ref position);
            if (part is Tekla.Structures.Model.Beam)
            {
                Tekla.Structures.Model.Beam beam = part as Tekla.Structures.Model.Beam;
                // Vertical beams add 90 on this path, while the TSD path subtracts 90.
                if (GeometryTools.IsVertical(beam.StartPoint, beam.EndPoint))
                {
                    position.RotationOffset += 90;
                }
            }
            if (isChannelOrAngle)
            {
                position.RotationOffset -= 180;
            }
            // Any offset below 360 is raised by exactly 360, once. For a horizontal channel with
            // TOP rotation and offset 0, the step above gives -180 and this step gives 180.
            if (position.RotationOffset < 360)
            {
                position.RotationOffset += 360;
            }

            // Alignment is filled before Rotation, and the cold-rolled reversal comes last.
            // ReverseMemberDirection negates the offsets and rotation set here, so running it
            // earlier would have its changes overwritten.
            GetBeamVerticalAlignment(fastrakMember, position, isChannelOrAngle);

            GetBeamHorizontalAlignment(fastrakMember, position, isChannelOrAngle);

            fastrakMember.Rotation = position.RotationOffset;
            if (IsColdRolled)
                ReverseMemberDirection(ref fastrakMember);
        }

        /// <summary>
        /// Set member alignment for TSD member
        /// </summary>
        /// <param name="part"></param>
        /// <param name="fastrakMember"></param>
        /// <param name="swapEnds"></param>
        private static void GetBeamPositionTSD(Tekla.Structures.Model.Part part, ref Member fastrakMember, bool swapEnds)
        {
            bool isChannel = ProfTable.IsChannel(fastrakMember.SectionSize);
            bool isAngle = ProfTable.IsAngle(fastrakMember.SectionSize);
            bool IsColdRolled = ProfTable.IsColdRolled(fastrakMember.SectionSize);
            Tekla.Structures.Model.Position position = part.Position;
            // Column status comes from the CXL member type text, matched on its upper-cased form
            // against COLUMN.
            bool isColumn = TeklaModelExport.GetCXLMemberType(part).ToUpper().Contains("COLUMN");

            // Columns not flagged for end swapping get a 180 adjustment through
            // ChangePositionRotationOffset. For channels, the Rotation enum first moves two steps
            // with wrap-around, so integer value 2 becomes 0 and 3 becomes 1. All of this happens
            // before GetPositionWithRotationTop folds the enum into the offset.
            if (isColumn && !swapEnds)
            {
                if (isChannel)
                {
                    var rotation = (int)position.Rotation + 2;
                    if (rotation > 3)
                        rotation -= 4;
                    position.Rotation = (Tekla.Structures.Model.Position.RotationEnum)rotation;
                    PositionTools.ChangePositionRotationOffset(position, 180);
                }
                else
                {
                    PositionTools.ChangePositionRotationOffset(position, 180);
                }
            }
            GetPositionWithRotationTop(ref position);

            bool isVertical = false;
            if(part is Tekla.Structures.Model.Beam)
            {
                Tekla.Structures.Model.Beam beam = part as Tekla.Structures.Model.Beam;
                isVertical = GeometryTools.IsVertical(beam.StartPoint, beam.EndPoint);
                if (isVertical)
                {
                    PositionTools.ChangePositionRotationOffset(position,-90);
                }
            }

           
            // Angles, not channels, get the -180 here; isChannel is only used in the column branch
            // above. Unlike the Fastrak path, this path does not add 360 to offsets below 360.
            if (isAngle)
            {
                PositionTools.ChangePositionRotationOffset(position, -180);
            }

            
            

            // Follows the same order as the Fastrak path: alignment, then rotation, then the
            // cold-rolled reversal last.
            GetTSDBeamVerticalAlignment(fastrakMember, position, isAngle);

            GetTSDBeamHorizontalAlignment(fastrakMember, position, isAngle);

            fastrakMember.Rotation = position.RotationOffset;

            if (IsColdRolled)
                ReverseMemberDirection(ref fastrakMember);
        }

        /// <summary>
        /// BEHIND negates DepthOffset, while FRONT and the default keep it. Channels and angles
        /// swap Top and Bottom: DepthOffset 10 with BEHIND gives Top and -10, or Bottom and -10 for
        /// a channel.
        /// </summary>
        private static void GetBeamVerticalAlignment(Member fastrakMember, Tekla.Structures.Model.Position position, bool isChannelOrAngle)
        {
            fastrakMember.VerticalOffset = position.DepthOffset;
            switch (position.Depth)
            {
                case Tekla.Structures.Model.Position.DepthEnum.BEHIND:
                    if (!isChannelOrAngle)
                    {
                        fastrakMember.VerticalAlignment = (int)MemberBase.Valign.Top;
                        fastrakMember.VerticalOffset = -position.DepthOffset;
                    }
                    else
                    {
                        fastrakMember.VerticalAlignment = (int)MemberBase.Valign.Bottom;
                        fastrakMember.VerticalOffset = -position.DepthOffset;
                    }
                    break;
                case Tekla.Structures.Model.Position.DepthEnum.FRONT:
                    if (!isChannelOrAngle)
                        fastrakMember.VerticalAlignment = (int)MemberBase.Valign.Bottom;
                    if (isChannelOrAngle)
                        fastrakMember.VerticalAlignment = (int)MemberBase.Valign.Top;
                    break;
                default:
                    fastrakMember.VerticalAlignment = (int)MemberBase.Valign.Middle;
                    break;
            }
        }

        private static void GetTSDBeamHorizontalAlignment(Member fastrakMember, Tekla.Structures.Model.Position position, bool isAngle)
        {
            // For angles the side and sign rules flip compared with other sections. LEFT gives
            // Right with the offset negated, and RIGHT gives Left with it kept. So PlaneOffset 15
            // on LEFT yields Right and -15 for an angle, but Left and 15 otherwise.
            fastrakMember.HorizontalOffset = position.PlaneOffset;
            switch (position.Plane)
            {
                case Tekla.Structures.Model.Position.PlaneEnum.LEFT:
                    if (isAngle)
                    {
                        fastrakMember.HorizontalAlignment = (int)MemberBase.Halign.Right;
                        fastrakMember.HorizontalOffset = -position.PlaneOffset;
                    }
                    else
                        fastrakMember.HorizontalAlignment = (int)MemberBase.Halign.Left;
                    break;
                case Tekla.Structures.Model.Position.PlaneEnum.RIGHT:
                    if (isAngle)
                        fastrakMember.HorizontalAlignment = (int)MemberBase.Halign.Left;
                    else
                    {
                        fastrakMember.HorizontalAlignment = (int)MemberBase.Halign.Right;
                        fastrakMember.HorizontalOffset = -position.PlaneOffset;
                    }
                    break;
                default:
                    //only needed because angle's in TSD are placed at start point and Fastrak default is Mid Line
                    if (isAngle)
                        fastrakMember.HorizontalOffset = -position.PlaneOffset; 
                        
                    fastrakMember.HorizontalAlignment = (int)MemberBase.Halign.Middle;
                    
                    break;
            }
        }

        private static void GetTSDBeamVerticalAlignment(Member fastrakMember, Tekla.Structures.Model.Position position, bool isAngle)
        {
            // BEHIND negates DepthOffset whatever the section. Angles map BEHIND to Bottom and
            // FRONT to Top, other sections do the reverse, and any other depth maps to Middle.
            fastrakMember.VerticalOffset = position.DepthOffset;
            switch (position.Depth)
            {
                case Tekla.Structures.Model.Position.DepthEnum.BEHIND:
                    fastrakMember.VerticalOffset = -position.DepthOffset;
                    if (isAngle)
                        fastrakMember.VerticalAlignment = (int)MemberBase.Valign.Bottom;
                    else
                        fastrakMember.VerticalAlignment = (int)MemberBase.Valign.Top;
                    break;
                case Tekla.Structures.Model.Position.DepthEnum.FRONT:
                    if (isAngle)
                        fastrakMember.VerticalAlignment = (int)MemberBase.Valign.Top;
                    else
                        fastrakMember.VerticalAlignment = (int)MemberBase.Valign.Bottom;

                    break;
                default:
                    fastrakMember.VerticalAlignment = (int)MemberBase.Valign.Middle;
                    break;
            }
        }
    }
}
