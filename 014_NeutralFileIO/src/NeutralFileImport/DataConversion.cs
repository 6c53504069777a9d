/*
 * Static helpers that turn the alignment, offset and rotation data of imported members into Tekla
 * Structures Position settings (Depth, Plane, Rotation and their offsets), writing the results
 * into the Position passed in. Each concern has a general method and a TSD method, and the TSD
 * method can differ in sign or in which side is chosen. The depth, plane and rotation methods
 * assign values outright. The twin-profile methods add to or subtract from the offsets already on
 * the Position. Because the plane methods always assign PlaneOffset, calling one after a
 * twin-profile method would discard that method's plane adjustment.
 */
#region Imports

using NeutralFileIO.Data;
using NeutralFileIO.MaterialsAndProfiles;
using Tekla.Structures.Model;

using Position = Tekla.Structures.Model.Position;

#endregion

namespace NeutralFileIO.NeutralFileImport {
    /// <summary>
    /// Stateless holder of internal static methods; every method works only on its arguments and
    /// returns nothing, so results are visible only through the mutated Position.
    /// </summary>
    internal class DataConversion {
        #region Methods

        #region SetTwinProfileRotation

        /// <summary>
        /// Sets the twin profile rotation.
        /// </summary>
        /// <param name="linearMember">The linear member.</param>
        /// <param name="memberRotation">The member rotation.</param>
        /// <param name="profMemberPosition">The prof member position.</param>
        /// <param name="fileImportType">Type of the file import.</param>
        internal static void SetTwinProfileRotation(LinearMember linearMember, double memberRotation, Position profMemberPosition, RawModel.ImportType fileImportType) {
            // The cast yields null when TsPart is not a Part, and then the 180 degree long-legs
            // flip below is skipped.
            Part profMember = linearMember.TsPart as Part;
            // Vertical members get a quarter turn whose direction depends on the import type: +90
            // for TSD, -90 for every other type.
            if (linearMember.IsVertical) {
                if (Equals(fileImportType, RawModel.ImportType.TSD)) {
                    memberRotation += 90;
                } else {
                    memberRotation -= 90;
                }
            }
            // All three branches set Rotation to TOP. Long legs also flip by 180 unless ProfTable
            // reports a channel profile, and types other than long legs or toe-to-toe add another
            // 90.
            if (Equals(linearMember.TwinProfileType, LinearMember.TwinProfileTypes.LongLegs)) {
                if (profMember != null && !ProfTable.IsTeklaChannel(profMember.Profile.ProfileString)) {
                    memberRotation -= 180;
                }
                profMemberPosition.Rotation = Position.RotationEnum.TOP;
            } else if (Equals(linearMember.TwinProfileType, LinearMember.TwinProfileTypes.ToeToToe)) {
                profMemberPosition.Rotation = Position.RotationEnum.TOP;
            } else {
                profMemberPosition.Rotation = Position.RotationEnum.TOP;
                memberRotation += 90;
            }
            // A single 360 correction is applied in each direction. For example, 350 on a vertical
            // TSD member that is neither long legs nor toe-to-toe becomes 440, then 530, then 170.
            // A result such as -100 stays negative.
            if (memberRotation <= -360) {
                memberRotation += 360;
            }
            if (memberRotation >= 360) {
                memberRotation -= 360;
            }
            // Only the numeric offset is written here; the Rotation enum was already set in the
            // branch above.
            profMemberPosition.RotationOffset = memberRotation;
        }

        #endregion

        #region GetDepthSettings

        #region GetDepthSettings

        /// <summary>
        /// Gets the depth settings.
        /// </summary>
        /// <param name="memberExtrusion">The member extrusion.</param>
        /// <param name="isChannelOrAngle">if set to <c>true</c> [is channel or angle].</param>
        /// <param name="memberPosition">The member position.</param>
        internal static void GetDepthSettings(MemberExtrusion memberExtrusion, bool isChannelOrAngle, Position memberPosition) {
            // For non-channel, non-angle profiles, Top maps to BEHIND and Bottom to FRONT;
            // channels and angles swap these. Only the BEHIND branches write DepthOffset, as
            // -SectionOffsetY (50 gives -50), so FRONT and MIDDLE keep whatever DepthOffset the
            // Position already had.
            switch (memberExtrusion.VerticalAlignment) {
                case MemberBase.Valign.Top:
                    if (!isChannelOrAngle) {
                        memberPosition.Depth = Position.DepthEnum.BEHIND;
                        memberPosition.DepthOffset = -memberExtrusion.SectionOffsetY;
                    } else {
                        memberPosition.Depth = Position.DepthEnum.FRONT;
                    }
                    break;
                case MemberBase.Valign.Bottom:
                    if (!isChannelOrAngle) {
                        memberPosition.Depth = Position.DepthEnum.FRONT;
                    } else {
                        memberPosition.Depth = Position.DepthEnum.BEHIND;
                        memberPosition.DepthOffset = -memberExtrusion.SectionOffsetY;
                    }
                    break;
                // Any vertical alignment other than Top or Bottom centres the member and leaves
                // DepthOffset untouched.
                default: memberPosition.Depth = Position.DepthEnum.MIDDLE; break;
            }
        }

        #endregion

        /// <summary>
        /// Gets the depth settings TSD.
        /// </summary>
        /// <param name="memberExtrusion">The member extrusion.</param>
        /// <param name="isAngle">if set to <c>true</c> [is angle].</param>
        /// <param name="flipped">if set to <c>true</c> [flipped].</param>
        /// <param name="memberPosition">The member position.</param>
        internal static void GetTSDDepthSettings(MemberExtrusion memberExtrusion, bool isAngle, bool flipped, Position memberPosition) {
            // The side swap here depends only on an unflipped angle, so a flipped angle and every
            // channel act like an ordinary profile. As above, only BEHIND sets DepthOffset to
            // -SectionOffsetY.
            switch (memberExtrusion.VerticalAlignment) {
                case MemberBase.Valign.Top:
                    if (isAngle && !flipped) {
                        memberPosition.Depth = Position.DepthEnum.FRONT;
                    } else {
                        memberPosition.Depth = Position.DepthEnum.BEHIND;
                        memberPosition.DepthOffset = -memberExtrusion.SectionOffsetY;
                    }
                    break;
                case MemberBase.Valign.Bottom:
                    if (isAngle && !flipped) {
                        memberPosition.Depth = Position.DepthEnum.BEHIND;
                        memberPosition.DepthOffset = -memberExtrusion.SectionOffsetY;
                    } else {
                        memberPosition.Depth = Position.DepthEnum.FRONT;
                    }
                    break;
                default: memberPosition.Depth = Position.DepthEnum.MIDDLE; break;
            }
        }

        #endregion

        #region GetPlaneSettings

        /// <summary>
        /// Gets the plane settings.
        /// </summary>
        /// <param name="memberExtrusion">The member extrusion.</param>
        /// <param name="memberPosition">The member position.</param>
        /// <param name="isChannelOrAngle">if set to <c>true</c> [is channel or angle].</param>
        internal static void GetPlaneSettings(MemberExtrusion memberExtrusion, Position memberPosition, bool isChannelOrAngle) {
            // PlaneOffset starts as the raw SectionOffsetX and is negated in every case that ends
            // on the RIGHT plane. With SectionOffsetX 20, Left gives LEFT and 20 for a normal
            // profile, and RIGHT and -20 for a channel or angle.
            memberPosition.PlaneOffset = memberExtrusion.SectionOffsetX;
            switch (memberExtrusion.HorizontalAlignment) {
                case MemberBase.Halign.Left:
                    if (!isChannelOrAngle) {
                        memberPosition.Plane = Position.PlaneEnum.LEFT;
                    } else {
                        memberPosition.Plane = Position.PlaneEnum.RIGHT;
                        memberPosition.PlaneOffset = -memberExtrusion.SectionOffsetX;
                    }
                    break;
                case MemberBase.Halign.Right:
                    if (!isChannelOrAngle) {
                        memberPosition.Plane = Position.PlaneEnum.RIGHT;
                        memberPosition.PlaneOffset = -memberExtrusion.SectionOffsetX;
                    } else {
                        memberPosition.Plane = Position.PlaneEnum.LEFT;
                    }
                    break;
                // Alignments other than Left or Right give MIDDLE with the unnegated
                // SectionOffsetX.
                default: memberPosition.Plane = Position.PlaneEnum.MIDDLE; break;
            }
        }

        /// <summary>
        /// Gets the plane settings TSD.
        /// </summary>
        /// <param name="memberExtrusion">The member extrusion.</param>
        /// <param name="memberPosition">The member position.</param>
        /// <param name="isAngle">if set to <c>true</c> [is angle].</param>
        /// <param name="flipped">if set to <c>true</c> [flipped].</param>
        internal static void GetPlaneSettingsTSD(MemberExtrusion memberExtrusion, Position memberPosition, bool isAngle, bool flipped) {
            // Unlike the general method, the sign follows the input alignment, not the resulting
            // plane. Right always negates SectionOffsetX, while either isAngle or flipped swaps
            // the chosen side, so Left with an angle gives RIGHT and +SectionOffsetX.
            memberPosition.PlaneOffset = memberExtrusion.SectionOffsetX;
            switch (memberExtrusion.HorizontalAlignment) {
                case MemberBase.Halign.Left:
                    if (isAngle || flipped) {
                        memberPosition.Plane = Position.PlaneEnum.RIGHT;
                    } else {
                        memberPosition.Plane = Position.PlaneEnum.LEFT;
                    }
                    break;
                case MemberBase.Halign.Right:
                    memberPosition.PlaneOffset = -memberExtrusion.SectionOffsetX;
                    if (isAngle || flipped) {
                        memberPosition.Plane = Position.PlaneEnum.LEFT;
                    } else {
                        memberPosition.Plane = Position.PlaneEnum.RIGHT;
                    }
                    break;
                // In the centred case only an unflipped angle negates the offset. With
                // SectionOffsetX 20, an unflipped angle gives MIDDLE and -20, and a flipped angle
                // gives MIDDLE and 20.
                default:
                    if (isAngle) {
                        if (!flipped) {
                            memberPosition.PlaneOffset = -memberExtrusion.SectionOffsetX;
                        }
                    }
                    memberPosition.Plane = Position.PlaneEnum.MIDDLE;
                    break;
            }
        }

        #endregion

        #region ProcessTwinProfileVerticalAlignment

        /// <summary>
        /// Shifts the existing offsets by half the profile size. Long legs and toe-to-toe move
        /// along depth by half the height, and other twin types move along the plane by half the
        /// width. For example, Top with long legs and height 200 lowers DepthOffset by 100.
        /// Alignments other than Top or Bottom change nothing.
        /// </summary>
        internal static void ProcessTwinProfileVerticalAlignment(LinearMember linearMember, Position profMemberPosition, double profileHeight, double profileWidth) {
            if (Equals(linearMember.VerticalAlignment, MemberBase.Valign.Top)) {
                if (Equals(linearMember.TwinProfileType, LinearMember.TwinProfileTypes.LongLegs) || Equals(linearMember.TwinProfileType, LinearMember.TwinProfileTypes.ToeToToe)) {
                    profMemberPosition.DepthOffset -= profileHeight / 2;
                } else {
                    profMemberPosition.PlaneOffset += profileWidth / 2;
                }
            } else if (Equals(linearMember.VerticalAlignment, MemberBase.Valign.Bottom)) {
                if (Equals(linearMember.TwinProfileType, LinearMember.TwinProfileTypes.LongLegs) || Equals(linearMember.TwinProfileType, LinearMember.TwinProfileTypes.ToeToToe)) {
                    profMemberPosition.DepthOffset += profileHeight / 2;
                } else {
                    profMemberPosition.PlaneOffset -= profileWidth / 2;
                }
            }
        }

        /// <summary>
        /// Same shifts as the general version, but with the sign reversed in every branch, so Top
        /// with long legs and height 200 raises DepthOffset by 100.
        /// </summary>
        internal static void ProcessTwinProfileVerticalAlignmentTSD(LinearMember linearMember, Position profMemberPosition, double profileHeight, double profileWidth) {
            if (Equals(linearMember.VerticalAlignment, MemberBase.Valign.Top)) {
                if (Equals(linearMember.TwinProfileType, LinearMember.TwinProfileTypes.LongLegs) || Equals(linearMember.TwinProfileType, LinearMember.TwinProfileTypes.ToeToToe)) {
                    profMemberPosition.DepthOffset += profileHeight / 2;
                } else {
                    profMemberPosition.PlaneOffset -= profileWidth / 2;
                }
            } else if (Equals(linearMember.VerticalAlignment, MemberBase.Valign.Bottom)) {
                if (Equals(linearMember.TwinProfileType, LinearMember.TwinProfileTypes.LongLegs) || Equals(linearMember.TwinProfileType, LinearMember.TwinProfileTypes.ToeToToe)) {
                    profMemberPosition.DepthOffset -= profileHeight / 2;
                } else {
                    profMemberPosition.PlaneOffset += profileWidth / 2;
                }
            }
        }

        #endregion

        #region ProcessTwinProfileHorizontalAlignment

        /// <summary>
        /// Moves one profile of the pair by a full profile size plus half the gap, scaled by
        /// directionMultiplier. Long legs and toe-to-toe shift PlaneOffset in opposite directions,
        /// and other types shift DepthOffset by height plus half the gap. For example, Right, long
        /// legs, width 100, gap 10 and multiplier 1 subtract 105, and a multiplier of -1 would add
        /// 105. Alignments other than Left or Right leave the offsets unchanged.
        /// </summary>
        internal static void ProcessTwinProfileHorizontalAlignment(LinearMember linearMember, double gap, Position profMemberPosition, double directionMultiplier, double profileWidth, double profileHeight) {
            if (Equals(linearMember.HorizontalAlignment, MemberBase.Halign.Right)) {
                if (Equals(linearMember.TwinProfileType, LinearMember.TwinProfileTypes.LongLegs)) {
                    profMemberPosition.PlaneOffset -= directionMultiplier * (profileWidth + gap / 2);
                } else if (Equals(linearMember.TwinProfileType, LinearMember.TwinProfileTypes.ToeToToe)) {
                    profMemberPosition.PlaneOffset += directionMultiplier * (profileWidth + gap / 2);
                } else {
                    profMemberPosition.DepthOffset -= directionMultiplier * (profileHeight + gap / 2);
                }
            } else if (Equals(linearMember.HorizontalAlignment, MemberBase.Halign.Left)) {
                if (Equals(linearMember.TwinProfileType, LinearMember.TwinProfileTypes.LongLegs)) {
                    profMemberPosition.PlaneOffset += directionMultiplier * (profileWidth + gap / 2);
                } else if (Equals(linearMember.TwinProfileType, LinearMember.TwinProfileTypes.ToeToToe)) {
                    profMemberPosition.PlaneOffset -= directionMultiplier * (profileWidth + gap / 2);
                } else {
                    profMemberPosition.DepthOffset += directionMultiplier * (profileHeight + gap / 2);
                }
            }
        }

        #endregion

        #endregion

    }
}
