/*
 * Builds Tekla Position values (depth, plane, rotation and their offsets) for imported linear
 * members, panels and shear walls, and applies them to parts. The GetMemberPosition overloads
 * choose the rule by member kind and import type: twin profiles go to TwinMemberTools, TSD imports
 * get their own rule and all others the general one. SetRotationAndAlignment then adjusts plate
 * and polygon cases, reduces the rotation offset to quarter turns plus a remainder of at most 45
 * degrees, and writes rotation, depth and plane. Each write is gated by ComparisonTools for that
 * property, while MemberComparison collects the old and new values.
 */
using NeutralFileIO.Data;
using NeutralFileIO.MaterialsAndProfiles;
using NeutralFileIO.NeutralFileImport;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;

namespace NeutralFileIO.Tools
{
    public static class ImportPositionTools
    {
        #region Internal Methods

        /// <summary>
        /// i == 0 is passed as true when positioning the first part of a twin; conversionData
        /// supplies only the gap, and only for twin profiles.
        /// </summary>
        internal static Position GetMemberPosition(LinearMember linearMember, ProfTable.ProfData conversionData,
                                                  int i, RawModel.ImportType fileImportType)
        {
            Position position;
            if (linearMember.IsTwinProfile)
            {
                position = TwinMemberTools.GetTwinProfMemberPosition(linearMember, conversionData.Gap, i == 0, fileImportType);
            }
            else
            {
                // Held in a MemberExtrusion variable because the overload takes it by ref; the TSD
                // rule can set Flipped on this same member object.
                MemberExtrusion memberExtrusion = linearMember;
                position = GetMemberPosition(ref memberExtrusion, fileImportType);
            }

            return position;
        }

        internal static Position GetMemberPosition(PanelMember panelMember)
        {
            Position position;
            var newPosition = new Position();
            // Preset before the switch so Bottom and Middle keep OffsetZ unchanged; only Top
            // replaces it, e.g. OffsetZ 50 becomes -50.
            newPosition.DepthOffset = panelMember.OffsetZ;
            position = newPosition;
            switch (panelMember.VerticalAlignment)
            {
                case MemberBase.Valign.Top:
                    position.Depth = Position.DepthEnum.BEHIND;
                    position.DepthOffset = -panelMember.OffsetZ;
                    break;
                case MemberBase.Valign.Bottom:
                    position.Depth = Position.DepthEnum.FRONT;
                    break;
                case MemberBase.Valign.Middle:
                default:
                    position.Depth = Position.DepthEnum.MIDDLE;
                    break;
            }
            return position;
        }

        internal static Position GetMemberPosition(ref MemberExtrusion memberExtrusion, RawModel.ImportType fileImportType)
        {
            // Every import type other than TSD uses the general rule.
            if (fileImportType != RawModel.ImportType.TSD)
            {
                return GetMemberPosition(ref memberExtrusion);
            }
            return GetMemberPositionTSD(ref memberExtrusion);
        }

        internal static Position GetMemberPosition(Shearwall wall)
        {
            Position position;
            var newPosition = new Position();
            newPosition.DepthOffset = wall.SectionOffsetY;
            newPosition.Depth = Position.DepthEnum.FRONT;
            newPosition.PlaneOffset = wall.SectionOffsetX;
            position = newPosition;
            switch (wall.HorizontalAlignment)
            {
                // Alignment maps to the opposite plane value: right-aligned walls get LEFT, and
                // left-aligned walls get RIGHT with the offset negated, e.g. SectionOffsetX 100
                // becomes -100.
                case MemberBase.Halign.Right:
                    position.Plane = Position.PlaneEnum.LEFT;
                    break;
                case MemberBase.Halign.Left:
                    position.Plane = Position.PlaneEnum.RIGHT;
                    position.PlaneOffset = -wall.SectionOffsetX;
                    break;
                case MemberBase.Halign.Middle:
                default:
                    position.Plane = Position.PlaneEnum.MIDDLE;
                    break;
            }
            position.Rotation = Position.RotationEnum.TOP;
            // Wall rotation is always TOP, with the section rotation as the offset, whatever the
            // alignment.
            position.RotationOffset = wall.SectionRotation;
            return position;
        }

        /// <summary>
        /// Records the old part position (only when updating an existing member) and the new
        /// position in comparisonChecks. It then writes Depth, DepthOffset, Plane and PlaneOffset,
        /// each only when ComparisonTools approves that property. An enum and its offset are
        /// approved separately, so an offset can change while its enum is kept.
        /// </summary>
        internal static void SetMemberAlignment(bool updateMember, string memberUuid, Position oldPosition,
                                               Position newPosition, Part newPart, MemberComparison comparisonChecks)
        {
            // Upper-cased here, as in the other setters of this chain, before being handed to
            // ComparisonTools.
            string uuid = memberUuid.ToUpper();
            if (updateMember)
            {
                // Old values are captured before any write. In SetRotationAndAlignment oldPosition
                // is the part's own Position, which the writes below change.
                comparisonChecks.OldDepth = oldPosition.Depth;
                comparisonChecks.OldPlane = oldPosition.Plane;
                comparisonChecks.OldDepthOffset = oldPosition.DepthOffset;
                comparisonChecks.OldPlaneOffset = oldPosition.PlaneOffset;
            }
            comparisonChecks.NewDepth = newPosition.Depth;
            comparisonChecks.NewPlane = newPosition.Plane;
            comparisonChecks.NewDepthOffset = newPosition.DepthOffset;
            comparisonChecks.NewPlaneOffset = newPosition.PlaneOffset;

            bool depthPropertyUpdated;
            bool depthPropertyValueUpdated;
            ComparisonTools.UpdateMembersDepth(updateMember, uuid, out depthPropertyUpdated, out depthPropertyValueUpdated);
            if (depthPropertyUpdated)
            {
                newPart.Position.Depth = newPosition.Depth;
            }
            if (depthPropertyValueUpdated)
            {
                newPart.Position.DepthOffset = newPosition.DepthOffset;
            }

            bool planePropertyUpdated;
            bool planePropertyValueUpdated;
            ComparisonTools.UpdateMembersPlane(updateMember, uuid, out planePropertyUpdated, out planePropertyValueUpdated);
            if (planePropertyUpdated)
            {
                newPart.Position.Plane = newPosition.Plane;
            }

            if (planePropertyValueUpdated)
            {
                newPart.Position.PlaneOffset = newPosition.PlaneOffset;
            }

        }

        /// <summary>
        /// Records the old rotation values when updating, then rationalizes newPosition, applies
        /// the flip, records the new values, and writes Rotation and RotationOffset each only when
        /// ComparisonTools allows it. Because newPosition is ref, the caller receives the
        /// rationalized and flipped position.
        /// </summary>
        internal static void SetRotation(bool updateMember, string memberUuid, Position oldPosition, ref Position newPosition,
                                        Part newPart, bool flipped, MemberComparison comparisonChecks)
        {
            string uuid = memberUuid.ToUpper();
            if (updateMember)
            {
                // A copy of the enum name is taken before newPart.Position can be overwritten
                // below.
                comparisonChecks.OldRotation = new string(oldPosition.Rotation.ToString().ToCharArray());
                comparisonChecks.OldRotationOffset = oldPosition.RotationOffset;
            }
            RationalizeRotation(ref newPosition);
            // Recorded after rationalization; the flip below only negates the offset, so
            // NewRotation is the same either way.
            comparisonChecks.NewRotation = new string(newPosition.Rotation.ToString().ToCharArray());
            if (flipped)
            {
                // e.g. a rationalized offset of 30 becomes -30 for a flipped member.
                newPosition.RotationOffset = -newPosition.RotationOffset;
            }
            comparisonChecks.NewRotationOffset = newPosition.RotationOffset;

            bool rotationUpdated;
            bool rotationOffsetUpdated;
            ComparisonTools.UpdateMembersRotation(updateMember, uuid, out rotationUpdated, out rotationOffsetUpdated);
            if (rotationUpdated)
            {
                newPart.Position.Rotation = newPosition.Rotation;
            }

            if (rotationOffsetUpdated)
            {
                newPart.Position.RotationOffset = newPosition.RotationOffset;
            }
        }

        /// <summary>
        /// Applies a computed position to a part. It first adjusts newPosition for PLT plates and
        /// polygon-shaped profiles, then sets rotation before alignment. The part's current
        /// Position serves as the old position in both comparisons.
        /// </summary>
        internal static void SetRotationAndAlignment(RawModel importModel, ProfTable.ProfData conversionData,
                                                    string teklaStructuresProfileName, Position newPosition,
                                                    bool updateMember, string uuid, Part newPart, bool flipped,
                                                    ref MemberComparison comparisonChecks)
        {
            // Added code to honor Horizontal Offset for Polygon Plates
            if (teklaStructuresProfileName.StartsWith("PLT"))
            {
                // Adds -90 when the plate width exceeds its thickness, as with "PLT20*300".
                newPosition.RotationOffset += GeometryTools.GetPltRotationOffset( teklaStructuresProfileName );
            }

            // Polygon shapes get extra position data only for this one import type; other types
            // leave newPosition as computed.
            if (conversionData.IsPolygonShape && importModel.FileImportType == RawModel.ImportType.Orion)
            {
                OrionTools.SetPolygonShapePositionData(conversionData, newPosition);
            }

            // Rotation comes first: SetRotation takes newPosition by ref and rationalizes it, and
            // SetMemberAlignment must then read that final object.
            SetRotation(updateMember, uuid, newPart.Position, ref newPosition, newPart, flipped, comparisonChecks);

            SetMemberAlignment(updateMember, uuid, newPart.Position, newPosition, newPart, comparisonChecks);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// General rule: depth and plane come from DataConversion, rotation is TOP, and the offset
        /// is the section rotation with two corrections. Channels and angles add 180, wrapped once
        /// above 360, and vertical linear members subtract 90. Example: a vertical channel with
        /// rotation 270 gives 450, wrapped to 90, then 0.
        /// </summary>
        private static Position GetMemberPosition(ref MemberExtrusion memberExtrusion)
        {
            bool isChannelOrAngle = ProfTable.IsChannelOrAngle(memberExtrusion.MemberSize);
            Position position;
            var newPosition = new Position();
            newPosition.DepthOffset = memberExtrusion.SectionOffsetY;
            position = newPosition;
            DataConversion.GetDepthSettings(memberExtrusion, isChannelOrAngle, position);

            DataConversion.GetPlaneSettings(memberExtrusion, position, isChannelOrAngle);

            position.Rotation = Position.RotationEnum.TOP;
            double sectionRotation = memberExtrusion.SectionRotation;
            if (isChannelOrAngle)
            {
                sectionRotation += 180.0; // this is what tekla does by default
                if (sectionRotation > 360.0)
                {
                    sectionRotation -= 360.0;
                }
            }

            var linearMember = memberExtrusion as LinearMember;
            if (linearMember != null && linearMember.IsVertical)
            {
                sectionRotation -= 90.0;
            }
            position.RotationOffset = sectionRotation;
            return position;
        }

        /// <summary>
        /// TSD rule. Members whose MBR_TYPE contains COLUMN in any case are marked Flipped.
        /// Vertical members turn +90 for angles and -90 otherwise, and flipped channels get BELOW.
        /// Depth and plane come from the TSD methods with a flipped-angle flag, then angles or
        /// vertical members add 180. Example: a vertical non-angle member with rotation 0 goes to
        /// -90 and then 90; a vertical angle goes to 90 and then 270.
        /// </summary>
        private static Position GetMemberPositionTSD(ref MemberExtrusion memberExtrusion)
        {
            bool isChannel = ProfTable.IsChannel(memberExtrusion.MemberSize);
            bool isAngle = ProfTable.IsAngle(memberExtrusion.MemberSize);
            Position position;
            if (memberExtrusion.UserAttributes.ContainsKey("MBR_TYPE"))
            {
                if (memberExtrusion.UserAttributes["MBR_TYPE"].ToUpper().Contains("COLUMN"))
                {
                    // This changes the member object itself, so the flag is still set after this
                    // method returns.
                    memberExtrusion.Flipped = true;
                }
            }

            var newPosition = new Position();
            newPosition.DepthOffset = memberExtrusion.SectionOffsetY;
            newPosition.Rotation = Position.RotationEnum.TOP;
            position = newPosition;
            double sectionRotation = memberExtrusion.SectionRotation;
            bool verticalMember = false;
            var linearMember = memberExtrusion as LinearMember;
            if (linearMember != null && linearMember.IsVertical)
            {
                if (isAngle)
                {
                    sectionRotation += 90.0;
                }
                else
                {
                    sectionRotation -= 90.0;
                }
                verticalMember = true;
            }
            if (isChannel && memberExtrusion.Flipped)
            {
                position.Rotation = Position.RotationEnum.BELOW;
            }
            // The third flag is true only for flipped angles, including angles just marked flipped
            // through MBR_TYPE.
            DataConversion.GetTSDDepthSettings(memberExtrusion, isAngle, isAngle && memberExtrusion.Flipped, position);

            DataConversion.GetPlaneSettingsTSD(memberExtrusion, position, isAngle, isAngle && memberExtrusion.Flipped);
            // Wrapped once and only above 360, e.g. 300 becomes 480 and then 120.
            if ((isAngle || verticalMember))
            {
                sectionRotation += 180.0; // this is what tekla does by default
                if (sectionRotation > 360.0)
                {
                    sectionRotation -= 360.0;
                }
            }
            position.RotationOffset = sectionRotation;

            return position;
        }

        /// <summary>
        /// Splits the rotation offset into whole quarter turns plus a remainder within -45..45
        /// degrees. The turn count, wrapped into 0..3, and the original Rotation enum value then go
        /// to PositionTools. Examples: 200 gives 2 turns and 20; 60 gives 1 turn and -30; -100
        /// gives -1 turns, wrapped to 3, and -10.
        /// </summary>
        private static void RationalizeRotation(ref Position newPosition)
        {
            int previousRotation = (int)newPosition.Rotation;
            int rotationChange = 0;
            RationalizePositiveRotation(newPosition, ref rotationChange);
            RationalizeNegativeRotation(newPosition, ref rotationChange);

            // The two passes can total -3 to 4 (3 from a large positive offset plus 1 when the
            // rest exceeds 45), and this wrap brings that into 0..3.
            if (rotationChange > 3)
            {
                rotationChange -= 4;
            }
            else if (rotationChange < 0)
            {
                rotationChange += 4;
            }
            PositionTools.AlignmentForRationalizedRotation(rotationChange, previousRotation, ref newPosition);
        }

        /// <summary>
        /// Removes 3, 2 or 1 quarter turns, counted negatively, from offsets below -269.9, -179.9
        /// or -89.9. Any remainder outside -45..45 is then folded by one more turn: above 45 counts
        /// +1 and subtracts 90, below -45 counts +3 (one turn back after the wrap) and adds 90.
        /// </summary>
        private static void RationalizeNegativeRotation(Position newPosition, ref int rotationChange)
        {
            if (newPosition.RotationOffset < -269.9)
            {
                rotationChange -= 3;
                newPosition.RotationOffset += 270.0;
            }
            else if (newPosition.RotationOffset < -179.9)
            {
                rotationChange -= 2;
                newPosition.RotationOffset += 180.0;
            }
            else if (newPosition.RotationOffset < -89.9)
            {
                rotationChange -= 1;
                newPosition.RotationOffset += 90.0;
            }


            if (newPosition.RotationOffset > 45.0)
            {
                rotationChange += 1;
                newPosition.RotationOffset -= 90.0;
            }

            if (newPosition.RotationOffset < -45.0)
            {
                rotationChange += 3;
                newPosition.RotationOffset += 90.0;
            }
        }

        /// <summary>
        /// Before the positive turns, offsets of any size are brought into -359.9..359.9 with whole
        /// 360 steps in both directions, e.g. 725 becomes 5 and -400 becomes -40. Offsets above
        /// 269.9, 179.9 or 89.9 then lose 3, 2 or 1 quarter turns.
        /// </summary>
        private static void RationalizePositiveRotation(Position newPosition, ref int rotationChange)
        {
            // take care of (> 360, < -360) rotations first
            while (newPosition.RotationOffset > 359.9)
            {
                newPosition.RotationOffset -= 360.0;
            }
            while (newPosition.RotationOffset < -359.9)
            {
                newPosition.RotationOffset += 360.0;
            }

            // take care of large positive rotations
            if (newPosition.RotationOffset > 269.9)
            {
                rotationChange += 3;
                newPosition.RotationOffset -= 270.0;
            }
            else if (newPosition.RotationOffset > 179.9)
            {
                rotationChange += 2;
                newPosition.RotationOffset -= 180.0;
            }
            else if (newPosition.RotationOffset > 89.9)
            {
                rotationChange += 1;
                newPosition.RotationOffset -= 90.0;
            }
        }


        #endregion
    }
}
