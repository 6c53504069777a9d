/*
 * Builds two inserted polybeam plates that together replace an L-shaped polybeam, using the
 * contour, material, class, section sizes and placement held in OriginalPolyBeamProperties.
 * CreateShortFlange and CreateLongFlange each pick one of four private builders by the original's
 * rotation. Each builder fills in marks, name and profile string through AddProfileToShortFlange
 * or AddProfileToLongPlate, reuses the original's contour points, shifts the plane or depth offset
 * by the section height or width and the plate thickness, and inserts the part. The ref isCreated
 * flag is shared across calls: a builder does nothing and returns null when the flag arrives
 * false, and clears it when Insert fails, so any later builder given the same flag is skipped. The
 * class itself holds no fields.
 */
using System;
using Tekla.Structures.Model;

namespace PlateBeamConverter
{
    /// <summary>
    /// Has no instance state; the two public entry points only forward to static builders, so one
    /// instance can serve any number of beams.
    /// </summary>
    public class PlateBeamConvertorCreatePlateForLProfile
    {
        /// <summary>
        /// Short-flange plate for an original with FRONT rotation. The plate keeps the original's
        /// plane, rotation, depth mode, plane offset and rotation offset; only the depth offset
        /// moves. All three plane branches compute the same result for this rotation.
        /// </summary>
        private static PolyBeam CreateShortPlateForFront(OriginalPolyBeamProperties beam,
            ProfileProperties platesProperties,
            ref bool isCreated)
        {
            // The flag is input as well as output: when it is already false, for example after an
            // earlier builder in this class failed to insert, no part is built and null is
            // returned.
            if (isCreated)
            {
                var shortPlate = new PolyBeam();
                // Sets marks, name, profile, material and class before placement; the thickness
                // and width handed back drive the depth shift below, while height only matters
                // inside the helper.
                AddProfileToShortFlange(beam, platesProperties, ref shortPlate, out double thickness,
                    out double height, out double width);
                // The plate follows the original's polygon points, so its path matches the beam it
                // replaces.
                shortPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    shortPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    shortPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    shortPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    shortPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    // The depth shift uses the width left beside the plate. With width 100 and
                    // thickness 8, MIDDLE gives the original offset −46 (−50 + 4), BEHIND gives
                    // +92 (100 − 8), and FRONT keeps the original offset.
                    if (shortPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - width / 2 + thickness / 2;
                    else if (shortPlate.Position.Depth == Position.DepthEnum.BEHIND)
                        shortPlate.Position.DepthOffset =
                            beam.PolyBeamPosition.DepthOffset + width - thickness;
                    else
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                }
                else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    // Same placement as the MIDDLE-plane branch; for this rotation the plane mode
                    // does not change any offset.
                    shortPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    shortPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    shortPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    shortPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                    if (shortPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - width / 2 + thickness / 2;
                    else if (shortPlate.Position.Depth == Position.DepthEnum.BEHIND)
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width - thickness;
                    else
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                }
                else
                {
                    shortPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    shortPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    shortPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    shortPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (shortPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - width / 2 + thickness / 2;
                    else if (shortPlate.Position.Depth == Position.DepthEnum.BEHIND)
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width - thickness;
                    else
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                }
                // Insert writes the part to the model. On failure the flag is cleared so the
                // caller and later builders see it, and null is returned instead of the object
                // that never reached the model.
                if (!shortPlate.Insert())
                {
                    isCreated = false;
                    return null;
                }
                return shortPlate;
            }
            // Reached only when isCreated arrived false; no part is made.
            return null;
        }

        /// <summary>
        /// Short-flange plate for a TOP-rotated original. Here the shift by width goes into
        /// PlaneOffset, and DepthOffset is copied unchanged whatever the depth mode.
        /// </summary>
        private static PolyBeam CreateShortPlateForTop(OriginalPolyBeamProperties beam, ProfileProperties platesProperties,
            ref bool isCreated)
        {
            if (isCreated)
            {
                var shortPlate = new PolyBeam();
                AddProfileToShortFlange(beam, platesProperties, ref shortPlate, out double thickness,
                    out double height, out double width);
                shortPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;

                // With width 100 and thickness 8: MIDDLE plane adds 46 (50 − 4), RIGHT keeps the
                // original plane offset, and the remaining plane, LEFT, adds 92.
                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    shortPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    shortPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    shortPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + width / 2 - thickness / 2;
                    shortPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                    // All three depth cases give the original offset, so the depth mode has no
                    // effect for this rotation.
                    if (shortPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    else if (shortPlate.Position.Depth == Position.DepthEnum.BEHIND)
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    else
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                }
                else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    // RIGHT needs no plane shift for this rotation; only the MIDDLE and LEFT
                    // branches move the plate.
                    shortPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    shortPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    shortPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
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
                    shortPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    shortPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    shortPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    // The LEFT branch moves the plate by the full leftover width, twice the MIDDLE
                    // shift.
                    shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + width - thickness;
                    shortPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                    if (shortPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    else if (shortPlate.Position.Depth == Position.DepthEnum.BEHIND)
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    else
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                }
                if (!shortPlate.Insert())
                {
                    isCreated = false;
                    return null;
                }
                return shortPlate;
            }
            return null;
        }

        /// <summary>
        /// Short-flange plate for a BACK-rotated original: like the FRONT case it only moves
        /// DepthOffset, but the signs are reversed and the FRONT and BEHIND roles are swapped.
        /// PlaneOffset is copied.
        /// </summary>
        private static PolyBeam CreateShorttPlateForBack(OriginalPolyBeamProperties beam, ProfileProperties platesProperties,
            ref bool isCreated)
        {
            if (isCreated)
            {
                var shortPlate = new PolyBeam();
                AddProfileToShortFlange(beam, platesProperties, ref shortPlate, out double thickness,
                    out double height, out double width);
                // Reuses the original's contour points, as the other builders do.
                shortPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;

                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    shortPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    shortPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    shortPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    shortPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;


                    // With width 100 and thickness 8: MIDDLE depth adds 46, BEHIND keeps the
                    // original offset, and FRONT adds 92.
                    if (shortPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width / 2 - thickness / 2;
                    else if (shortPlate.Position.Depth == Position.DepthEnum.BEHIND)
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    else
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width - thickness;
                }
                else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    // The plane mode does not affect the result for BACK; all three branches
                    // compute the same offsets.
                    shortPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    shortPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    shortPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    shortPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (shortPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width / 2 - thickness / 2;
                    else if (shortPlate.Position.Depth == Position.DepthEnum.BEHIND)
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    else
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width - thickness;
                }
                else
                {
                    shortPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    shortPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    shortPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    shortPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (shortPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width / 2 - thickness / 2;
                    else if (shortPlate.Position.Depth == Position.DepthEnum.BEHIND)
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    else
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width - thickness;
                }
                if (!shortPlate.Insert())
                {
                    isCreated = false;
                    return null;
                }
                return shortPlate;
            }
            return null;
        }

        /// <summary>
        /// Short-flange plate for a BELOW-rotated original: like the TOP case it only moves
        /// PlaneOffset, but with the signs reversed and the RIGHT and LEFT roles swapped.
        /// DepthOffset is copied in every depth case.
        /// </summary>
        private static PolyBeam CreateShortPlateForBelow(OriginalPolyBeamProperties beam, ProfileProperties platesProperties,
            ref bool isCreated)
        {
            if (isCreated)
            {
                var shortPlate = new PolyBeam();
                AddProfileToShortFlange(beam, platesProperties, ref shortPlate, out double thickness,
                    out double height, out double width);
                shortPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;

                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    shortPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    shortPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    shortPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    // With width 100 and thickness 8, MIDDLE plane subtracts 46 (−50 + 4).
                    shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset - width / 2 + thickness / 2;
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
                    shortPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    shortPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    shortPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    // RIGHT moves the plate by the full leftover width, 92 in the example, while
                    // LEFT keeps the offset, the opposite of the TOP case.
                    shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + width - thickness;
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
                    shortPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    shortPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    shortPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    shortPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (shortPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    else if (shortPlate.Position.Depth == Position.DepthEnum.BEHIND)
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    else
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                }
                // Same failure handling as the other builders: the flag is cleared and null
                // returned.
                if (!shortPlate.Insert())
                {
                    isCreated = false;
                    return null;
                }
                return shortPlate;
            }
            return null;
        }

        /// <summary>
        /// Long-flange plate for a FRONT-rotated original. It gets a fixed rotation a quarter turn
        /// from the original. Its plane offset shifts by the section height and its depth offset by
        /// the plate thickness.
        /// </summary>
        private static PolyBeam CreateLongPlateForFront(OriginalPolyBeamProperties beam, ProfileProperties platesProperties,
            ref bool isCreated)
        {
            if (isCreated)
            {
                var longPlate = new PolyBeam();
                // The out order here is thickness, width, height, while AddProfileToShortFlange
                // returns height before width; each call matches its own helper's signature.
                AddProfileToLongPlate(beam, platesProperties, ref longPlate, out double flangeThickness,
                    out double width, out double height);
                longPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
                // The plane and depth modes come from the original, so the offset arithmetic below
                // only adjusts for the new section.
                longPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                // TOP is set whatever the original rotation says, a quarter turn from the FRONT
                // rotation that the short plate copies.
                longPlate.Position.Rotation = Position.RotationEnum.TOP;
                longPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    // With height 150 and thickness 10, MIDDLE plane subtracts 70 (−75 + 5).
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset - height / 2 +
                                                     flangeThickness / 2;
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    // The depth shift does not depend on the plane: MIDDLE adds half the thickness
                    // (5), BEHIND keeps the original offset, and FRONT adds the full thickness
                    // (10).
                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + flangeThickness / 2;
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    else
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + flangeThickness;
                }
                else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    // RIGHT adds the full leftover height, 140 in the example.
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + height -
                                                     flangeThickness;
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
                    // LEFT keeps the original plane offset for this rotation.
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + flangeThickness / 2;
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    else
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + flangeThickness;
                }
                // As in the short-flange builders, a failed insert clears the flag and returns
                // null.
                if (!longPlate.Insert())
                {
                    isCreated = false;
                    return null;
                }
                return longPlate;
            }
            return null;
        }

        /// <summary>
        /// Long-flange plate for a TOP-rotated original, turned to FRONT. Compared with the FRONT
        /// case the roles swap: the plane offset moves by the thickness and the depth offset by the
        /// section height.
        /// </summary>
        private static PolyBeam CreateLongPlateForTop(OriginalPolyBeamProperties beam, ProfileProperties platesProperties,
            ref bool isCreated)
        {
            if (isCreated)
            {
                var longPlate = new PolyBeam();
                AddProfileToLongPlate(beam, platesProperties, ref longPlate, out double flangeThickness,
                    out double width, out double height);
                longPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
                longPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                // FRONT is fixed here, a quarter turn from the TOP rotation that the short plate
                // copies.
                longPlate.Position.Rotation = Position.RotationEnum.FRONT;
                longPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    // With thickness 10, MIDDLE plane subtracts 5.
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset - flangeThickness / 2;
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    // With height 150 and thickness 10: MIDDLE depth subtracts 70, BEHIND adds
                    // 140, and FRONT keeps the original offset; this is the same in every plane
                    // branch.
                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - height / 2 +
                                                         flangeThickness / 2;
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + height -
                                                         flangeThickness;
                    else
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                }
                else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    // RIGHT adds the full thickness, 10.
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + flangeThickness;
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - height / 2 +
                                                         flangeThickness / 2;
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + height -
                                                         flangeThickness;
                    else
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                }
                else
                {
                    // LEFT keeps the original plane offset.
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - height / 2 +
                                                         flangeThickness / 2;
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + height -
                                                         flangeThickness;
                    else
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                }
                if (!longPlate.Insert())
                {
                    isCreated = false;
                    return null;
                }
                return longPlate;
            }
            return null;
        }

        /// <summary>
        /// Long-flange plate for a BACK-rotated original. It is turned to TOP like the FRONT case,
        /// but with the plane and depth shifts mirrored.
        /// </summary>
        private static PolyBeam CreateLongPlateForBack(OriginalPolyBeamProperties beam, ProfileProperties platesProperties,
            ref bool isCreated)
        {
            if (isCreated)
            {
                var longPlate = new PolyBeam();
                AddProfileToLongPlate(beam, platesProperties, ref longPlate, out double flangeThickness,
                    out double width, out double height);
                longPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
                longPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                longPlate.Position.Rotation = Position.RotationEnum.TOP;
                longPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    // With height 150 and thickness 10, MIDDLE plane adds 70 (75 − 5).
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + height / 2 - flangeThickness / 2;
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    // MIDDLE depth subtracts 5, BEHIND adds 10, and FRONT keeps the original
                    // offset.
                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - flangeThickness / 2;
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset +
                                                         flangeThickness;
                    else
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                }
                else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    // RIGHT keeps the original plane offset for this rotation.
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - flangeThickness / 2;
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset +
                                                         flangeThickness;
                    else
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                }
                else
                {
                    // LEFT adds the full leftover height, 140 in the example.
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + height - flangeThickness;
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - flangeThickness / 2;
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset +
                                                         flangeThickness;
                    else
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                }
                if (!longPlate.Insert())
                {
                    isCreated = false;
                    return null;
                }
                return longPlate;
            }
            return null;
        }

        /// <summary>
        /// Long-flange plate for a BELOW-rotated original. It is turned to FRONT like the TOP case,
        /// with the plane and depth shifts mirrored.
        /// </summary>
        private static PolyBeam CreateLongPlateForBelow(OriginalPolyBeamProperties beam, ProfileProperties platesProperties,
            ref bool isCreated)
        {
            if (isCreated)
            {
                var longPlate = new PolyBeam();
                AddProfileToLongPlate(beam, platesProperties, ref longPlate, out double flangeThickness,
                    out double width, out double height);
                longPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
                longPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                longPlate.Position.Rotation = Position.RotationEnum.FRONT;
                longPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    // With thickness 10, MIDDLE plane adds 5.
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + flangeThickness / 2;
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    // With height 150 and thickness 10: MIDDLE depth adds 70, BEHIND keeps the
                    // original offset, and FRONT adds 140.
                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + height / 2 -
                                                         flangeThickness / 2;
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    else
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + height -
                                                         flangeThickness;
                }
                else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    // RIGHT keeps the original plane offset.
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + height / 2 -
                                                         flangeThickness / 2;
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    else
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + height -
                                                         flangeThickness;
                }
                else
                {
                    // LEFT adds the full thickness, 10.
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + flangeThickness;
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + height / 2 -
                                                         flangeThickness / 2;
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    else
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + height -
                                                         flangeThickness;
                }
                if (!longPlate.Insert())
                {
                    isCreated = false;
                    return null;
                }
                return longPlate;
            }
            return null;
        }

        /// <summary>
        /// Chooses the short-flange builder by the original's rotation. The result is null when
        /// isCreated arrives false or when Insert fails. For a rotation outside the four cases, the
        /// fresh PolyBeam from the first line is returned, never inserted and without a profile,
        /// and isCreated is left unchanged.
        /// </summary>
        public PolyBeam CreateShortFlange(OriginalPolyBeamProperties beam, ProfileProperties platesProperties,
            ref bool isCreated)
        {
            // Each case overwrites this object, possibly with null.
            var shortPlate = new PolyBeam();
            switch (beam.PolyBeamPosition.Rotation)
            {
                case Position.RotationEnum.BACK:
                    shortPlate = CreateShorttPlateForBack(beam, platesProperties, ref isCreated);
                    break;
                case Position.RotationEnum.BELOW:
                    shortPlate = CreateShortPlateForBelow(beam, platesProperties, ref isCreated);
                    break;
                case Position.RotationEnum.FRONT:
                    shortPlate = CreateShortPlateForFront(beam, platesProperties, ref isCreated);
                    break;
                case Position.RotationEnum.TOP:
                    shortPlate = CreateShortPlateForTop(beam, platesProperties, ref isCreated);
                    break;
            }
            // Callers must check for null and read isCreated; a non-null result alone does not
            // prove the part was inserted.
            return shortPlate;
        }

        /// <summary>
        /// Same dispatch, null handling and flag handling as CreateShortFlange, for the second
        /// plate. Passing the same flag after CreateShortFlange skips this plate if the first
        /// insert failed.
        /// </summary>
        public PolyBeam CreateLongFlange(OriginalPolyBeamProperties beam, ProfileProperties platesProperties,
            ref bool isCreated)
        {
            // Each case overwrites this object, possibly with null.
            var longPlate = new PolyBeam();
            switch (beam.PolyBeamPosition.Rotation)
            {
                case Position.RotationEnum.BACK:
                    longPlate = CreateLongPlateForBack(beam, platesProperties, ref isCreated);
                    break;
                case Position.RotationEnum.BELOW:
                    longPlate = CreateLongPlateForBelow(beam, platesProperties, ref isCreated);
                    break;
                case Position.RotationEnum.FRONT:
                    longPlate = CreateLongPlateForFront(beam, platesProperties, ref isCreated);
                    break;
                case Position.RotationEnum.TOP:
                    longPlate = CreateLongPlateForTop(beam, platesProperties, ref isCreated);
                    break;
            }
            return longPlate;
        }

        /// <summary>
        /// Fills in the long-flange plate's marks, name, profile string, material and class, and
        /// hands back the thickness and section sizes used for placement. Only the object's
        /// properties are set; the reference itself is not replaced.
        /// </summary>
        private static void AddProfileToLongPlate(OriginalPolyBeamProperties beam,
            ProfileProperties platesProperties, ref PolyBeam longPlate, out double flangeThickness, out double width,
            out double height)
        {
            // Both helpers take the assembly prefix and start number from the same settings, so
            // both plates get the same assembly marks.
            longPlate.AssemblyNumber.Prefix = platesProperties.AssemblyMarkPrefix;
            longPlate.AssemblyNumber.StartNumber = platesProperties.AssemblyStartNumber;
            // Callers use the returned height for placement; width only sets the plate length
            // here.
            height = beam.PolyBeamHeight;
            width = beam.PolyBeamWidth;
            // This plate's length comes from the width, so a section taller than wide makes it the
            // short leg and gives it the LShort marks. At equal height and width both plates get
            // the LLong marks and name, because the short-flange helper tests height < width.
            if (height > width)
            {
                longPlate.PartNumber.Prefix = platesProperties.LShortPartMarkPrefix;
                longPlate.PartNumber.StartNumber = platesProperties.LShortPartStartNumber;
                longPlate.Name = platesProperties.LShortName;
            }
            else
            {
                longPlate.PartNumber.Prefix = platesProperties.LLongPartMarkPrefix;
                longPlate.PartNumber.StartNumber = platesProperties.LLongPartStartNumber;
                longPlate.Name = platesProperties.LLongName;
            }
            double plateThickness;
            // A plate flange thickness of zero or less means none was given, so the profile's own
            // flange thicknesses are used. In that case the plate is as thick as flange thickness 2,
            // which placement uses too, and its length deducts flange thickness 1, the short plate's
            // thickness. When a positive value is given, both use it.
            if (beam.PolyBeamPlateFlangeThickness <= 0)
            {
                flangeThickness = beam.PolyBeamFlangeThickness2;
                plateThickness = beam.PolyBeamFlangeThickness1;
            }
            else
            {
                flangeThickness = beam.PolyBeamPlateFlangeThickness;
                plateThickness = beam.PolyBeamPlateFlangeThickness;
            }

            var profileString = platesProperties.ProfilePrefix;
            // A PlateDimensionOrder of 0 writes the length first; any other value writes the
            // thickness first. With width 100, flange thicknesses 8 and 10 and no plate thickness
            // given, the string is the prefix followed by 92*10, or by 10*92.
            if (platesProperties.PlateDimensionOrder == 0)
            {
                var profile = profileString + (width - plateThickness) + "*" + flangeThickness;
                // The doubles are concatenated using the current culture, which may write a comma
                // as the decimal separator. The replace turns, for example, 7,5 into 7.5.
                longPlate.Profile.ProfileString = profile.Replace(",", ".");
            }
            else
            {
                var profile = profileString + flangeThickness + "*" + (width - plateThickness);
                longPlate.Profile.ProfileString = profile.Replace(",", ".");
            }
            // Material and class are taken straight from the original.
            longPlate.Material = beam.PolyBeamMaterial;
            longPlate.Class = beam.PolyBeamClass;
        }

        /// <summary>
        /// Fills in the short-flange plate the same way. Its thickness is the plate flange
        /// thickness when that is positive, and flange thickness 1 otherwise. Its length is the
        /// full section height.
        /// </summary>
        private static void AddProfileToShortFlange(OriginalPolyBeamProperties beam,
            ProfileProperties platesProperties,
            ref PolyBeam shortPlate, out double flangeThickness, out double height, out double width)
        {
            // Height sets the plate length here; width is handed back for the placement shifts in
            // the short-flange builders.
            height = beam.PolyBeamHeight;
            width = beam.PolyBeamWidth;
            shortPlate.AssemblyNumber.Prefix = platesProperties.AssemblyMarkPrefix;
            shortPlate.AssemblyNumber.StartNumber = platesProperties.AssemblyStartNumber;
            // This plate spans the height, so it takes the short-leg marks when the section is
            // wider than tall.
            if (height < width)
            {
                shortPlate.PartNumber.Prefix = platesProperties.LShortPartMarkPrefix;
                shortPlate.PartNumber.StartNumber = platesProperties.LShortPartStartNumber;
                shortPlate.Name = platesProperties.LShortName;
            }
            else
            {
                shortPlate.PartNumber.Prefix = platesProperties.LLongPartMarkPrefix;
                shortPlate.PartNumber.StartNumber = platesProperties.LLongPartStartNumber;
                shortPlate.Name = platesProperties.LLongName;
            }
            // Flange thickness 1 is the same amount the long plate deducts from its length when no
            // plate thickness is set, so the two plates meet without overlap along the width.
            if (beam.PolyBeamPlateFlangeThickness <= 0)
            {
                flangeThickness = beam.PolyBeamFlangeThickness1;
            }
            else
            {
                flangeThickness = beam.PolyBeamPlateFlangeThickness;
            }

            var profileString = platesProperties.ProfilePrefix;
            // With height 150 and thickness 8, order 0 gives the prefix followed by 150*8, and any
            // other order gives the prefix followed by 8*150.
            if (platesProperties.PlateDimensionOrder == 0)
            {
                var profile = profileString + height + "*" + flangeThickness;
                // The decimal comma is replaced as in the long-plate helper.
                shortPlate.Profile.ProfileString = profile.Replace(",", ".");
            }
            else
            {
                var profile = profileString + flangeThickness + "*" + height;
                shortPlate.Profile.ProfileString = profile.Replace(",", ".");
            }
            // Material and class are copied from the original, as for the long plate.
            shortPlate.Material = beam.PolyBeamMaterial;
            shortPlate.Class = beam.PolyBeamClass;
        }
    }
}
