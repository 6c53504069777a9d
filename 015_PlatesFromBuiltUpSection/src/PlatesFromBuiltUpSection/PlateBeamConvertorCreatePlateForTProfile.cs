/*
 * Splits a T-section polybeam into two new polybeam plates, one for the flange and one for the
 * web, and inserts them into the Tekla model. CreateTopFlange and CreateWeb are the entry points.
 * Each switches on the source member's rotation and hands off to one of four private builders.
 * Each builder fills profile, numbering, material, name and class through a shared helper, copies
 * the member's polyline, and then moves the plane and depth offsets by amounts taken from the
 * member's section sizes. The ref isCreated flag is shared across calls: a builder that receives
 * it as false does nothing and returns null, and a failed insert sets it to false, so later calls
 * that pass the same flag are skipped.
 */
using System;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using static PlatesFromBuiltUpSection.PlatesFromBuiltUpSectionPlugin;

namespace PlatesFromBuiltUpSection
{
    /// <summary>
    /// Has no fields. The two public entry points are instance methods, while the builders and
    /// helpers they call are static, so a caller needs an instance only to reach CreateTopFlange
    /// and CreateWeb.
    /// </summary>
    class PlateBeamConvertorCreatePlateForTProfile
    {
        /// <summary>
        /// Builds the flange plate for a member whose rotation is FRONT. The plate's rotation is
        /// fixed to TOP, and its depth setting, depth offset and rotation offset are copied from
        /// the member. Only the plane offset is recalculated, from the member's height and flange
        /// thickness.
        /// </summary>
        private static PolyBeam CreateTopPlateForFront(OriginalPolyBeamProperties beam, PlatesFromBuiltUpSectionaData platesProperties, ref bool isCreated)
        {
            // Gate on the shared flag. If an earlier plate in the same run failed to insert, no
            // part is created, null is returned and the flag stays false.
            if (isCreated == true)
            {
                // Each call creates a new part object, so builders never share or reuse a plate.
                PolyBeam shortPlate = new PolyBeam();
                double width, height, thickness;
                // Sets the part and assembly numbering, the profile, material, name and class. It
                // also returns the section sizes that the offset arithmetic below needs.
                AddProfileToTopFlange(beam, platesProperties, ref shortPlate, out thickness, out height, out width);

                // The plate follows the same polyline as the source member, so its length and
                // bends match the original.
                shortPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
                shortPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                // Rotation is set to TOP rather than copied from the member's FRONT, a
                // quarter-turn step in the FRONT, TOP, BACK, BELOW sequence. The offsets below are
                // worked out for this turned orientation.
                shortPlate.Position.Rotation = Position.RotationEnum.TOP;
                shortPlate.Position.Depth = beam.PolyBeamPosition.Depth;

                // On the LEFT plane, every depth setting gives the same plane offset: half the
                // height less half the flange thickness. With height 400 and thickness 20 that is
                // +190. The RIGHT plane keeps the member's plane offset at every depth. The MIDDLE
                // plane adds height less thickness, which is +380 for the same section.
                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.LEFT)
                {
                    shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    shortPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (shortPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + height / 2 - thickness / 2;
                    else if (shortPlate.Position.Depth == Position.DepthEnum.BEHIND)
                        shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + height / 2 - thickness / 2;
                    else
                        shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + height / 2 - thickness / 2;
                }
                else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    shortPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (shortPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    else if (shortPlate.Position.Depth == Position.DepthEnum.BEHIND)
                        shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    else
                        shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                }
                else
                {
                    shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    shortPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + height - thickness;
                }

                // Insert adds the plate to the model and reports success as a bool. On failure the
                // shared flag is cleared, so later builders that receive it skip their work, and
                // null is returned instead of the part that was not inserted.
                if (!shortPlate.Insert())
                {
                    isCreated = false;
                    return null;
                }
                else return shortPlate;
            }
            else
                return null;
        }

        /// <summary>
        /// Builds the flange plate for a member with rotation TOP. The plate's rotation becomes
        /// FRONT, and the plane offset is kept on every plane. Only the depth offset moves, and it
        /// follows the same three-way rule on the LEFT, RIGHT and MIDDLE planes.
        /// </summary>
        private static PolyBeam CreateTopPlateForTop(OriginalPolyBeamProperties beam, PlatesFromBuiltUpSectionaData platesProperties, ref bool isCreated)
        {
            if (isCreated == true)
            {
                PolyBeam shortPlate = new PolyBeam();
                double width, height, thickness;
                AddProfileToTopFlange(beam, platesProperties, ref shortPlate, out thickness, out height, out width);

                shortPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
                shortPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                // FRONT is a quarter-turn step back from the member's TOP rotation. The depth
                // arithmetic below is written for that orientation.
                shortPlate.Position.Rotation = Position.RotationEnum.FRONT;
                shortPlate.Position.Depth = beam.PolyBeamPosition.Depth;

                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.LEFT)
                {
                    shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    shortPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    // With height 400 and flange thickness 20, MIDDLE depth adds 190, BEHIND keeps
                    // the member's depth offset, and FRONT adds 380. The RIGHT and MIDDLE plane
                    // branches below repeat this rule exactly.
                    if (shortPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + height / 2 - thickness / 2;
                    else if (shortPlate.Position.Depth == Position.DepthEnum.BEHIND)
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    else
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + height - thickness;
                }
                else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    shortPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (shortPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + height / 2 - thickness / 2;
                    else if (shortPlate.Position.Depth == Position.DepthEnum.BEHIND)
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    else
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + height - thickness;
                }
                else
                {
                    shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    shortPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (shortPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + height / 2 - thickness / 2;
                    else if (shortPlate.Position.Depth == Position.DepthEnum.BEHIND)
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    else
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + height - thickness;
                }

                // Same failure handling as the other builders: clear the shared flag and return
                // null.
                if (!shortPlate.Insert())
                {
                    isCreated = false;
                    return null;
                }
                else return shortPlate;
            }
            else
                return null;
        }

        /// <summary>
        /// Builds the flange plate for a member with rotation BACK. The plate's rotation becomes
        /// TOP and its depth offset is copied unchanged. The plane alone decides how far the plane
        /// offset shifts.
        /// </summary>
        private static PolyBeam CreateTopPlateForBack(OriginalPolyBeamProperties beam, PlatesFromBuiltUpSectionaData platesProperties, ref bool isCreated)
        {
            if (isCreated == true)
            {
                PolyBeam shortPlate = new PolyBeam();
                double width, height, thickness;
                AddProfileToTopFlange(beam, platesProperties, ref shortPlate, out thickness, out height, out width);

                shortPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
                shortPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                // TOP is a quarter-turn step from BACK, the same target rotation the FRONT case
                // uses, but here the plane offsets move in the opposite direction.
                shortPlate.Position.Rotation = Position.RotationEnum.TOP;
                shortPlate.Position.Depth = beam.PolyBeamPosition.Depth;

                // With height 400 and thickness 20, the LEFT plane moves the plate by −190 and the
                // RIGHT plane by +380. The MIDDLE plane keeps the member's plane offset. Each
                // depth setting in each plane branch copies the member's depth offset.
                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.LEFT)
                {
                    shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset - height / 2 + thickness / 2;
                    shortPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (shortPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    else if (shortPlate.Position.Depth == Position.DepthEnum.BEHIND)
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    else
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                }
                else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + height - thickness;
                    shortPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (shortPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    else if (shortPlate.Position.Depth == Position.DepthEnum.BEHIND)
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    else
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                }
                else
                {
                    shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    shortPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (shortPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    else if (shortPlate.Position.Depth == Position.DepthEnum.BEHIND)
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    else
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                }

                // On insert failure the flag is cleared and null returned. On success the inserted
                // plate is returned.
                if (!shortPlate.Insert())
                {
                    isCreated = false;
                    return null;
                }
                else return shortPlate;
            }
            else
                return null;
        }

        /// <summary>
        /// Builds the flange plate for a member with rotation BELOW. The plate's rotation becomes
        /// FRONT and the plane offset is kept. Only the depth offset changes, and it follows the
        /// same rule on every plane.
        /// </summary>
        private static PolyBeam CreateTopPlateForBelow(OriginalPolyBeamProperties beam, PlatesFromBuiltUpSectionaData platesProperties, ref bool isCreated)
        {
            if (isCreated == true)
            {
                PolyBeam shortPlate = new PolyBeam();
                double width, height, thickness;
                AddProfileToTopFlange(beam, platesProperties, ref shortPlate, out thickness, out height, out width);

                shortPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
                shortPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                // Compare with the TOP case, where MIDDLE adds rather than subtracts, and where
                // FRONT instead of BEHIND takes the full height-less-thickness shift.
                shortPlate.Position.Rotation = Position.RotationEnum.FRONT;
                shortPlate.Position.Depth = beam.PolyBeamPosition.Depth;

                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.LEFT)
                {
                    shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    shortPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    // MIDDLE moves the plate down by 190 (400 and 20). BEHIND adds 400 − 20 =
                    // 380 on the left, right and middle planes. FRONT keeps
                    // the member's depth offset.
                    if (shortPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - height / 2 + thickness / 2;
                    else if (shortPlate.Position.Depth == Position.DepthEnum.BEHIND)
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + height - thickness;
                    else
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                }
                else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    shortPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (shortPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - height / 2 + thickness / 2;
                    else if (shortPlate.Position.Depth == Position.DepthEnum.BEHIND)
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + height - thickness;
                    else
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                }
                else
                {
                    shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    shortPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (shortPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - height / 2 + thickness / 2;
                    else if (shortPlate.Position.Depth == Position.DepthEnum.BEHIND)
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + height - thickness;
                    else
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                }


                // Same insert check as the other builders. A false result clears the shared flag
                // so any later plate in the run is skipped.
                if (!shortPlate.Insert())
                {
                    isCreated = false;
                    return null;
                }
                else
                    return shortPlate;
            }
            else
                return null;
        }

        /// <summary>
        /// Builds the web plate for a member with rotation FRONT. Unlike the flange builders, this
        /// one copies the plane, rotation and depth settings from the member, so the web keeps the
        /// member's orientation and only its offsets move.
        /// </summary>
        private static PolyBeam CreateWebPlateForFront(OriginalPolyBeamProperties beam, PlatesFromBuiltUpSectionaData platesProperties, ref bool isCreated)
        {
            if (isCreated == true)
            {
                PolyBeam longPlate = new PolyBeam();
                double width, height, flangeThickness, webThickness;
                // The out parameters come back as flange thickness, width, height and web
                // thickness. This order differs from the flange helper's order, and since all four
                // are doubles a swapped argument would compile silently.
                AddProfileToWeb(beam, platesProperties, ref longPlate, out flangeThickness, out width, out height, out webThickness);


                // The web plate uses the member's polyline, just as the flange plate does.
                longPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;

                // On the LEFT plane the plane offset drops by half the flange thickness, which is
                // −10 for a 20 flange. The RIGHT plane adds a full flange thickness (+20), and the
                // MIDDLE plane keeps the member's plane offset.
                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.LEFT)
                {
                    longPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    longPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    longPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset - flangeThickness / 2;
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    // Depth offsets match on all three planes. MIDDLE keeps the member's value,
                    // while BEHIND and FRONT both add half the width less half the web thickness.
                    // A width of 200 and a web of 10 give +95.
                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width / 2 - webThickness / 2;
                    else
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width / 2 - webThickness / 2;
                }
                else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    longPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    longPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    longPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + flangeThickness;
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width / 2 - webThickness / 2;
                    else
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width / 2 - webThickness / 2;
                }
                else
                {
                    longPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    longPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    longPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width / 2 - webThickness / 2;
                    else
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width / 2 - webThickness / 2;
                }

                // If Insert fails, the shared flag is cleared and null returned. Otherwise the
                // inserted web plate is returned.
                if (!longPlate.Insert())
                {
                    isCreated = false;
                    return null;
                }
                else return longPlate;
            }
            else
                return null;
        }

        /// <summary>
        /// Builds the web plate for a member with rotation TOP. Plane, rotation and depth settings
        /// are copied from the member, and the offsets move according to the plane and depth.
        /// </summary>
        private static PolyBeam CreateWebPlateForTop(OriginalPolyBeamProperties beam, PlatesFromBuiltUpSectionaData platesProperties, ref bool isCreated)
        {
            if (isCreated == true)
            {
                PolyBeam longPlate = new PolyBeam();
                double width, height, flangeThickness, webThickness;
                AddProfileToWeb(beam, platesProperties, ref longPlate, out flangeThickness, out width, out height, out webThickness);


                longPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;

                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.LEFT)
                {
                    longPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    longPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    longPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    // The LEFT plane keeps the plane offset. The RIGHT and MIDDLE planes add half
                    // the width less half the web thickness, which is +95 for a width of 200 and a
                    // web of 10.
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    // On every plane, MIDDLE depth subtracts half the flange thickness (−10 for a
                    // 20 flange), BEHIND adds the full thickness (+20), and FRONT keeps the
                    // member's depth offset.
                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - flangeThickness / 2;
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + flangeThickness;
                    else
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                }
                else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    longPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    longPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    longPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + width / 2 - webThickness / 2;
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - flangeThickness / 2;
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + flangeThickness;
                    else
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                }
                else
                {
                    longPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    longPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    longPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + width / 2 - webThickness / 2;
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - flangeThickness / 2;
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + flangeThickness;
                    else
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                }

                // Failed insert clears the shared flag and yields null.
                if (!longPlate.Insert())
                {
                    isCreated = false;
                    return null;
                }
                else return longPlate;
            }
            else
                return null;
        }

        /// <summary>
        /// Builds the web plate for a member with rotation BACK. Plane, rotation and depth settings
        /// are copied, and offsets move by plane and depth.
        /// </summary>
        private static PolyBeam CreateWebPlateForBack(OriginalPolyBeamProperties beam, PlatesFromBuiltUpSectionaData platesProperties, ref bool isCreated)
        {
            if (isCreated == true)
            {
                PolyBeam longPlate = new PolyBeam();
                double width, height, flangeThickness, webThickness;
                AddProfileToWeb(beam, platesProperties, ref longPlate, out flangeThickness, out width, out height, out webThickness);

                longPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;

                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.LEFT)
                {
                    longPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    longPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    longPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    // The plane shifts reverse the FRONT case. LEFT adds half the flange thickness
                    // (+10 for 20), RIGHT keeps the member's offset, and MIDDLE adds the full
                    // thickness (+20).
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + flangeThickness / 2;
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    // Depth offsets follow the same rule as the FRONT case: MIDDLE keeps the
                    // member's value, and BEHIND and FRONT add half the width less half the web
                    // thickness.
                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width / 2 - webThickness / 2;
                    else
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width / 2 - webThickness / 2;
                }
                else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    longPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    longPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    longPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width / 2 - webThickness / 2;
                    else
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width / 2 - webThickness / 2;
                }
                else
                {
                    longPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    longPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    longPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + flangeThickness;
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width / 2 - webThickness / 2;
                    else
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width / 2 - webThickness / 2;
                }

                // Failed insert clears the shared flag and yields null.
                if (!longPlate.Insert())
                {
                    isCreated = false;
                    return null;
                }
                else return longPlate;
            }
            else return null;
        }

        /// <summary>
        /// Builds the web plate for a member with rotation BELOW. Plane, rotation and depth
        /// settings are copied, and offsets move by plane and depth.
        /// </summary>
        private static PolyBeam CreateWebPlateForBelow(OriginalPolyBeamProperties beam, PlatesFromBuiltUpSectionaData platesProperties, ref bool isCreated)
        {
            if (isCreated == true)
            {
                PolyBeam longPlate = new PolyBeam();
                double width, height, flangeThickness, webThickness;
                AddProfileToWeb(beam, platesProperties, ref longPlate, out flangeThickness, out width, out height, out webThickness);

                longPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;

                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.LEFT)
                {
                    longPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    longPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    longPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    // The LEFT plane keeps the plane offset. The RIGHT and MIDDLE planes add half
                    // the width less half the web thickness, as in the TOP case.
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    // On every plane, MIDDLE adds half the flange thickness (+10 for 20), BEHIND
                    // keeps the member's offset, and FRONT adds the full thickness (+20). This
                    // reverses the TOP case, where MIDDLE subtracts and BEHIND takes the full
                    // shift.
                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + flangeThickness / 2;
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    else
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + flangeThickness;
                }
                else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    longPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    longPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    longPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + width / 2 - webThickness / 2;
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + flangeThickness / 2;
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    else
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + flangeThickness;
                }
                else
                {
                    longPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    longPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    longPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + width / 2 - webThickness / 2;
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + flangeThickness / 2;
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    else
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + flangeThickness;
                }

                // Failed insert clears the shared flag and yields null.
                if (!longPlate.Insert())
                {
                    isCreated = false;
                    return null;
                }
                else return longPlate;
            }
            else return null;
        }

        /// <summary>
        /// Public entry point for the flange plate. It picks a builder by the member's rotation and
        /// returns the inserted plate. It returns null when the flag was already false on entry or
        /// when the insert failed, and the flag tells these two cases apart.
        /// </summary>
        public PolyBeam CreateTopFlange(OriginalPolyBeamProperties beam, PlatesFromBuiltUpSectionaData platesProperties, ref bool isCreated)
        {
            // Each of the four cases replaces this object with the builder's result, which may be
            // null.
            PolyBeam shortPlate = new PolyBeam();
            // The four builders differ only in the plate rotation and the offsets they compute.
            // Profile, numbering and polyline are set the same way in all of them.
            switch (beam.PolyBeamPosition.Rotation)
            {
                case (Position.RotationEnum.BACK):
                    shortPlate = CreateTopPlateForBack(beam, platesProperties, ref isCreated);
                    break;
                case (Position.RotationEnum.BELOW):
                    shortPlate = CreateTopPlateForBelow(beam, platesProperties, ref isCreated);
                    break;
                case (Position.RotationEnum.FRONT):
                    shortPlate = CreateTopPlateForFront(beam, platesProperties, ref isCreated);
                    break;
                case (Position.RotationEnum.TOP):
                    shortPlate = CreateTopPlateForTop(beam, platesProperties, ref isCreated);
                    break;
            }
            return shortPlate;
        }

        /// <summary>
        /// Fills the web plate's numbering, profile, material, name and class. It reads four
        /// section sizes from the member and returns them through out parameters for the builder's
        /// offset arithmetic.
        /// </summary>
        private static void AddProfileToWeb(OriginalPolyBeamProperties beam, PlatesFromBuiltUpSectionaData platesProperties, ref PolyBeam longPlate, out double flangeThickness, out double width, out double height, out double webThickness)
        {
            // Part prefix and start number come from the web-specific settings. The assembly
            // prefix and start number are the same ones the flange helper uses, so both plates
            // share assembly numbering settings.
            longPlate.PartNumber.Prefix = platesProperties.TWebPartMarkPrefix;
            longPlate.PartNumber.StartNumber = platesProperties.TWebPartStartNumber;
            longPlate.AssemblyNumber.Prefix = platesProperties.AssemblyMarkPrefix;
            longPlate.AssemblyNumber.StartNumber = platesProperties.AssemblyStartNumber;

            // Sizes are read straight from the member properties, with no check for zero or
            // negative values, and they feed both the profile string and the offsets.
            webThickness = beam.PolyBeamWebThickness;
            flangeThickness = beam.PolyBeamFlangeThickness;
            height = beam.PolyBeamHeight;
            width = beam.PolyBeamWidth;

            // The profile string begins with the configured prefix, followed by two dimensions
            // joined by "*".
            string tmp = platesProperties.ProfilePrefix;
            if (platesProperties.PlateDimensionOrder == 0)
            {
                // Order 0 puts the web depth first: height less flange thickness, then web
                // thickness. For example, height 400, flange 20 and web 10 append "380*10", and
                // any other order value appends "10*380".
                tmp += (height - flangeThickness) + "*" + webThickness;
                // Converting a double to a string follows the current culture, so 12.5 can come
                // out as "12,5". Replacing commas with dots makes it "12.5". The replace runs over
                // the whole string, the prefix included.
                longPlate.Profile.ProfileString = tmp.Replace(",", ".");
            }
            else
            {
                tmp += (webThickness) + "*" + (height - flangeThickness);
                longPlate.Profile.ProfileString = tmp.Replace(",", ".");
            }
            // Material and class are taken from the source member, while the name comes from the
            // web settings.
            longPlate.Material = beam.PolyBeamMaterial;
            longPlate.Name = platesProperties.TWebName;
            longPlate.Class = beam.PolyBeamClass;
        }

        /// <summary>
        /// Flange counterpart of the web helper. The profile is width by flange thickness, with
        /// top-specific part numbering and name. It returns thickness, height and width in that
        /// order.
        /// </summary>
        private static void AddProfileToTopFlange(OriginalPolyBeamProperties beam, PlatesFromBuiltUpSectionaData platesProperties, ref PolyBeam shortPlate, out double flangeThickness, out double height, out double width)
        {
            // Part prefix and start number are the top-flange settings, so flange and web plates
            // can be numbered apart, while assembly settings are shared.
            shortPlate.PartNumber.Prefix = platesProperties.TTopPartMarkPrefix;
            shortPlate.PartNumber.StartNumber = platesProperties.TTopPartStartNumber;
            shortPlate.AssemblyNumber.Prefix = platesProperties.AssemblyMarkPrefix;
            shortPlate.AssemblyNumber.StartNumber = platesProperties.AssemblyStartNumber;

            flangeThickness = beam.PolyBeamFlangeThickness;
            height = beam.PolyBeamHeight;
            width = beam.PolyBeamWidth;

            // The string is built from the same prefix and "*" separator as the web profile.
            string tmp = platesProperties.ProfilePrefix;
            if (platesProperties.PlateDimensionOrder == 0)
            {
                // Order 0 gives width then thickness, so width 200 and flange 20 append "200*20".
                // Any other order value appends "20*200".
                tmp += width + "*" + flangeThickness;
                // Same comma-to-dot normalisation as the web profile, applied to the whole string.
                shortPlate.Profile.ProfileString = tmp.Replace(",", ".");
            }
            else
            {
                tmp += flangeThickness + "*" + width;
                shortPlate.Profile.ProfileString = tmp.Replace(",", ".");
            }
            // Material and class match the source member, so both plates carry the same material
            // and class.
            shortPlate.Material = beam.PolyBeamMaterial;
            shortPlate.Name = platesProperties.TTopName;
            shortPlate.Class = beam.PolyBeamClass;
        }

        /// <summary>
        /// Public entry point for the web plate, with the same rotation dispatch and the same null
        /// and flag rules as CreateTopFlange. If it is called after CreateTopFlange with the same
        /// flag variable, the web is skipped when the flange insert failed.
        /// </summary>
        public PolyBeam CreateWeb(OriginalPolyBeamProperties beam, PlatesFromBuiltUpSectionaData platesProperties, ref bool isCreated)
        {
            // Replaced by the builder's result in each of the four cases. That result is null when
            // the flag was false or the insert failed.
            PolyBeam longPlate = new PolyBeam();
            switch (beam.PolyBeamPosition.Rotation)
            {
                case (Position.RotationEnum.BACK):
                    longPlate = CreateWebPlateForBack(beam, platesProperties, ref isCreated);
                    break;
                case (Position.RotationEnum.BELOW):
                    longPlate = CreateWebPlateForBelow(beam, platesProperties, ref isCreated);
                    break;
                case (Position.RotationEnum.FRONT):
                    longPlate = CreateWebPlateForFront(beam, platesProperties, ref isCreated);
                    break;
                case (Position.RotationEnum.TOP):
                    longPlate = CreateWebPlateForTop(beam, platesProperties, ref isCreated);
                    break;
            }
            return longPlate;
        }
    }
}
