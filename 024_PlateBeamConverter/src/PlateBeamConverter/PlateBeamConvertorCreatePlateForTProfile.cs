/*
 * Splits a T-shaped poly beam into two plate parts, a flange plate and a web plate. Each plate is
 * inserted into the Tekla model as a PolyBeam that follows the source beam's contour points. The
 * public CreateTopFlange and CreateWeb choose one of four builders from the source's Rotation.
 * Each builder fills numbering, profile, material, name and class through a shared helper, then
 * derives plane and depth offsets from the source's Plane and Depth settings and the profile
 * dimensions. A ref bool runs through every call: false on entry skips all work, and a failed
 * insert sets it to false, so a caller passing the same flag to both public methods stops after
 * the first failure.
 */
namespace PlateBeamConverter
{
    using System;

    using Tekla.Structures.Model;

    using Position = Tekla.Structures.Model.Position;

    /// <summary>
    /// Holds no fields. The two public instance methods only dispatch, and all geometry and
    /// property filling happens in static helpers, so one instance can serve any number of beams.
    /// </summary>
    internal class PlateBeamConvertorCreatePlateForTProfile
    {
        /// <summary>
        /// For a source rotated FRONT, builds the flange plate turned to TOP. Only PlaneOffset is
        /// shifted, by the source's Plane setting; DepthOffset and RotationOffset are copied.
        /// Returns null without touching the model when isCreated is false on entry. When Insert
        /// fails, it also returns null and clears isCreated.
        /// </summary>
        private static PolyBeam CreateTopPlateForFront(OriginalPolyBeamProperties beam, ProfileProperties platesProperties, ref bool isCreated)
        {
            // When an earlier step has already failed, nothing is built or inserted, and control
            // falls through to the final null return.
            if (isCreated)
            {
                var shortPlate = new PolyBeam();
                double tFlangeThickness;

                double tHeight;

                double tWidth;

                // Must run before Insert, because numbering, profile string, material, name and
                // class go into the model with the part when it is inserted. It also hands back
                // the beam dimensions that the offsets below are computed from.
                AddProfileToTopFlange(beam, platesProperties, ref shortPlate, out tFlangeThickness, out tHeight, out tWidth);

                // The plate reuses the source's contour points, so it runs along the same path as
                // the beam; only its placement across the section differs.
                shortPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
                shortPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                // Rotation is fixed to TOP instead of being copied from the source's FRONT, so
                // every plane offset below is measured for that TOP orientation.
                shortPlate.Position.Rotation = Position.RotationEnum.TOP;
                shortPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                // With the MIDDLE plane, the shift is half the height less half the flange
                // thickness for every depth value. For height 200 and flange 12 that is 100 - 6 =
                // +94 on top of the source PlaneOffset.
                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    shortPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (shortPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + (tHeight / 2) - (tFlangeThickness / 2);
                    }
                    else if (shortPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + (tHeight / 2) - (tFlangeThickness / 2);
                    }
                    else
                    {
                        shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + (tHeight / 2) - (tFlangeThickness / 2);
                    }
                }
                else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    shortPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    // With the RIGHT plane, the source PlaneOffset is kept for every depth value,
                    // so the plate gets no shift here.
                    if (shortPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    }
                    else if (shortPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    }
                    else
                    {
                        shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    }
                }
                else
                {
                    // Any plane other than MIDDLE or RIGHT gets the full height less the flange
                    // thickness, twice the MIDDLE shift. For 200 and 12 that is +188.
                    shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    shortPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + tHeight - tFlangeThickness;
                }

                // Insert writes the plate to the model. On failure the flag is cleared, so later
                // builders given the same flag return null without creating anything.
                if (!shortPlate.Insert())
                {
                    isCreated = false;
                    return null;
                }

                return shortPlate;
            }

            // Reached only when isCreated was already false on entry.
            return null;
        }

        /// <summary>
        /// For a source rotated TOP, builds the flange plate turned to FRONT. PlaneOffset and
        /// RotationOffset are copied, and only DepthOffset moves. The same three depth rules apply
        /// under every plane, so the Plane setting changes nothing in the result. The null returns
        /// and the flag handling match the other builders.
        /// </summary>
        private static PolyBeam CreateTopPlateForTop(OriginalPolyBeamProperties beam, ProfileProperties platesProperties, ref bool isCreated)
        {
            if (isCreated)
            {
                var shortPlate = new PolyBeam();
                double tFlangeThickness;

                double tHeight;

                double tWidth;

                AddProfileToTopFlange(beam, platesProperties, ref shortPlate, out tFlangeThickness, out tHeight, out tWidth);

                shortPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
                shortPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                // FRONT rotation for the plate, so the flange is placed by depth offsets, not by
                // plane offsets as in the FRONT and BACK builders.
                shortPlate.Position.Rotation = Position.RotationEnum.FRONT;
                shortPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                // All three plane branches are alike; only the Depth setting picks the shift.
                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    shortPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (shortPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        // MIDDLE depth moves the plate by half the height less half the flange:
                        // +94 for height 200 and flange 12.
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + (tHeight / 2) - (tFlangeThickness / 2);
                    }
                    else if (shortPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        // BEHIND depth keeps the source DepthOffset unchanged.
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        // Any other depth adds the full height less the flange, +188 for 200 and
                        // 12.
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + tHeight - tFlangeThickness;
                    }
                }
                else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    shortPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (shortPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + (tHeight / 2) - (tFlangeThickness / 2);
                    }
                    else if (shortPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + tHeight - tFlangeThickness;
                    }
                }
                else
                {
                    shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    shortPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (shortPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + (tHeight / 2) - (tFlangeThickness / 2);
                    }
                    else if (shortPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + tHeight - tFlangeThickness;
                    }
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
        /// For a source rotated BACK, builds the flange plate turned to TOP, mirroring the FRONT
        /// builder. DepthOffset and RotationOffset are copied in every branch, and PlaneOffset is
        /// shifted by the source's Plane alone. Compared with FRONT, the sign of the MIDDLE shift
        /// flips, and the full shift moves from the other plane to RIGHT.
        /// </summary>
        private static PolyBeam CreateTopPlateForBack(OriginalPolyBeamProperties beam, ProfileProperties platesProperties, ref bool isCreated)
        {
            if (isCreated)
            {
                var shortPlate = new PolyBeam();
                double tFlangeThickness;

                double tHeight;

                double tWidth;

                AddProfileToTopFlange(beam, platesProperties, ref shortPlate, out tFlangeThickness, out tHeight, out tWidth);

                // Same contour as the source, so the flange plate follows the beam's whole path.
                shortPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
                shortPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                shortPlate.Position.Rotation = Position.RotationEnum.TOP;
                shortPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    // MIDDLE plane subtracts half the height and adds back half the flange: -94
                    // for 200 and 12. That is the opposite of the FRONT builder's +94.
                    shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset - (tHeight / 2) + (tFlangeThickness / 2);
                    shortPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    // Every depth branch under each plane copies the source DepthOffset, so the
                    // Depth setting never changes this plate's depth offset.
                    if (shortPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else if (shortPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    // RIGHT plane adds the full height less the flange, +188 for 200 and 12; the
                    // FRONT builder gives RIGHT no shift.
                    shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + tHeight - tFlangeThickness;
                    shortPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (shortPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else if (shortPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                else
                {
                    // Any other plane keeps the source PlaneOffset; the FRONT builder shifts this
                    // case by +188.
                    shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    shortPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (shortPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else if (shortPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }

                // A failed insert clears the shared flag before returning null, as in the other
                // builders.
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
        /// For a source rotated BELOW, builds the flange plate turned to FRONT, mirroring the TOP
        /// builder. PlaneOffset and RotationOffset are copied, and DepthOffset is picked by the
        /// Depth setting in the same way under every plane. Compared with TOP, the MIDDLE shift
        /// changes sign, and the full shift moves from the other depth to BEHIND.
        /// </summary>
        private static PolyBeam CreateTopPlateForBelow(OriginalPolyBeamProperties beam, ProfileProperties platesProperties, ref bool isCreated)
        {
            if (isCreated)
            {
                var shortPlate = new PolyBeam();
                double tFlangeThickness;

                double tHeight;

                double tWidth;

                AddProfileToTopFlange(beam, platesProperties, ref shortPlate, out tFlangeThickness, out tHeight, out tWidth);

                shortPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
                shortPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                // FRONT rotation, as in the TOP builder, so the depth offsets below carry the
                // placement.
                shortPlate.Position.Rotation = Position.RotationEnum.FRONT;
                shortPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    shortPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (shortPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        // MIDDLE depth moves by minus half the height plus half the flange: -94
                        // for 200 and 12, the TOP builder's +94 with its sign reversed.
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - (tHeight / 2) + (tFlangeThickness / 2);
                    }
                    else if (shortPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        // With the MIDDLE plane, BEHIND depth adds the full height less the
                        // flange, +188 for 200 and 12. The RIGHT and LEFT planes below add the same
                        // 188.
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + tHeight - tFlangeThickness;
                    }
                    else
                    {
                        // Any other depth keeps the source DepthOffset; the TOP builder adds +188
                        // in this case.
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    shortPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (shortPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        // Same MIDDLE-depth rule as under the MIDDLE plane: -94 for 200 and 12.
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - (tHeight / 2) + (tFlangeThickness / 2);
                    }
                    else if (shortPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + tHeight - tFlangeThickness;
                    }
                    else
                    {
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                else
                {
                    shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    shortPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (shortPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        // Same MIDDLE-depth rule again, so only Depth, never Plane, changes this
                        // builder's result.
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - (tHeight / 2) + (tFlangeThickness / 2);
                    }
                    else if (shortPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + tHeight - tFlangeThickness;
                    }
                    else
                    {
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }

                // Insert failure clears the flag, and the caller receives null.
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
        /// For a source rotated FRONT, builds the web plate. Plane, Rotation and Depth are copied
        /// from the source inside each branch, so unlike the flange plate the web keeps the source
        /// orientation. PlaneOffset is shifted by the Plane setting, and DepthOffset by the Depth
        /// setting. The null and flag handling matches the flange builders.
        /// </summary>
        private static PolyBeam CreateWebPlateForFront(OriginalPolyBeamProperties beam, ProfileProperties platesProperties, ref bool isCreated)
        {
            if (isCreated)
            {
                var longPlate = new PolyBeam();
                double tFlangeThickness;

                double tHeight;

                double tWidth;
                double tWebThickness;
                // The helper's out parameters come in the order flange, width, height, web, and
                // the arguments here follow that order. Since all four are doubles, swapping width
                // and height would compile and silently move the plate.
                AddProfileToWeb(beam, platesProperties, ref longPlate, out tFlangeThickness, out tWidth, out tHeight, out tWebThickness);

                longPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;

                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    longPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    longPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    longPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    // MIDDLE plane moves back by half the flange thickness: -6 for a 12 flange.
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset - (tFlangeThickness / 2);
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    // Under each plane, MIDDLE depth keeps the source DepthOffset. BEHIND and any
                    // other depth both add half the width less half the web thickness: for width
                    // 150 and web 8 that is 75 - 4 = +71.
                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + (tWidth / 2) - (tWebThickness / 2);
                    }
                    else
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + (tWidth / 2) - (tWebThickness / 2);
                    }
                }
                else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    longPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    longPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    longPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    // RIGHT plane adds the whole flange thickness, +12 for a 12 flange.
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + tFlangeThickness;
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + (tWidth / 2) - (tWebThickness / 2);
                    }
                    else
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + (tWidth / 2) - (tWebThickness / 2);
                    }
                }
                else
                {
                    longPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    longPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    longPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    // Any other plane keeps the source PlaneOffset, with depth shifts as under the
                    // other planes.
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + (tWidth / 2) - (tWebThickness / 2);
                    }
                    else
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + (tWidth / 2) - (tWebThickness / 2);
                    }
                }

                // On a failed insert the flag is cleared and null is returned.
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
        /// For a source rotated TOP, builds the web plate with the source's Plane, Rotation and
        /// Depth. PlaneOffset shifts by half the width less half the web, except under the MIDDLE
        /// plane. DepthOffset follows the Depth setting with the same three rules under every
        /// plane.
        /// </summary>
        private static PolyBeam CreateWebPlateForTop(OriginalPolyBeamProperties beam, ProfileProperties platesProperties, ref bool isCreated)
        {
            if (isCreated)
            {
                var longPlate = new PolyBeam();
                double tFlangeThickness;

                double tHeight;

                double tWidth;
                double tWebThickness;
                // Out arguments in the helper's order: flange, width, height, web.
                AddProfileToWeb(beam, platesProperties, ref longPlate, out tFlangeThickness, out tWidth, out tHeight, out tWebThickness);

                longPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;

                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    longPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    longPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    longPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    // MIDDLE plane keeps the source PlaneOffset; only depth moves the plate.
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        // MIDDLE depth moves back by half the flange thickness, -6 for 12.
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - (tFlangeThickness / 2);
                    }
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        // BEHIND depth adds the whole flange thickness, +12 for 12.
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + tFlangeThickness;
                    }
                    else
                    {
                        // Any other depth keeps the source DepthOffset.
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    longPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    longPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    longPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    // RIGHT plane adds half the width less half the web thickness: +71 for width
                    // 150 and web 8.
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + (tWidth / 2) - (tWebThickness / 2);
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - (tFlangeThickness / 2);
                    }
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + tFlangeThickness;
                    }
                    else
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                else
                {
                    longPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    longPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    longPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    // Any other plane gets the same +71 as RIGHT.
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + (tWidth / 2) - (tWebThickness / 2);
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - (tFlangeThickness / 2);
                    }
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + tFlangeThickness;
                    }
                    else
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }

                // A failed insert leaves the flag false for any later call that shares it.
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
        /// For a source rotated BACK, builds the web plate, mirroring the FRONT web builder. The
        /// depth rules are identical to FRONT, while the plane rules flip: MIDDLE moves forward by
        /// half the flange instead of back, RIGHT gets no shift, and any other plane gets the whole
        /// flange thickness.
        /// </summary>
        private static PolyBeam CreateWebPlateForBack(OriginalPolyBeamProperties beam, ProfileProperties platesProperties, ref bool isCreated)
        {
            if (isCreated)
            {
                var longPlate = new PolyBeam();
                double tFlangeThickness;

                double tHeight;

                double tWidth;
                double tWebThickness;
                AddProfileToWeb(beam, platesProperties, ref longPlate, out tFlangeThickness, out tWidth, out tHeight, out tWebThickness);

                longPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;

                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    longPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    longPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    longPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    // MIDDLE plane adds half the flange thickness, +6 for 12, the FRONT web
                    // builder's -6 reversed.
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + (tFlangeThickness / 2);
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    // MIDDLE depth keeps the source DepthOffset. BEHIND and any other depth add
                    // +71 for width 150 and web 8.
                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + (tWidth / 2) - (tWebThickness / 2);
                    }
                    else
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + (tWidth / 2) - (tWebThickness / 2);
                    }
                }
                else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    longPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    longPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    longPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    // RIGHT plane keeps the source PlaneOffset, while the FRONT web builder adds
                    // the flange thickness here.
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + (tWidth / 2) - (tWebThickness / 2);
                    }
                    else
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + (tWidth / 2) - (tWebThickness / 2);
                    }
                }
                else
                {
                    longPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    longPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    longPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    // Any other plane adds the whole flange thickness, +12 for 12.
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + tFlangeThickness;
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + (tWidth / 2) - (tWebThickness / 2);
                    }
                    else
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + (tWidth / 2) - (tWebThickness / 2);
                    }
                }

                // Insert failure clears the flag and yields null.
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
        /// For a source rotated BELOW, builds the web plate, mirroring the TOP web builder. The
        /// plane rules match TOP: MIDDLE is kept, and the others add half the width less half the
        /// web. The depth rules flip: MIDDLE adds half the flange, BEHIND keeps the offset, and any
        /// other depth adds the whole flange thickness.
        /// </summary>
        private static PolyBeam CreateWebPlateForBelow(OriginalPolyBeamProperties beam, ProfileProperties platesProperties, ref bool isCreated)
        {
            if (isCreated)
            {
                var longPlate = new PolyBeam();
                double tFlangeThickness;

                double tHeight;

                double tWidth;
                double tWebThickness;
                AddProfileToWeb(beam, platesProperties, ref longPlate, out tFlangeThickness, out tWidth, out tHeight, out tWebThickness);

                longPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;

                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    longPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    longPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    longPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        // MIDDLE depth adds half the flange thickness, +6 for 12, the TOP web
                        // builder's -6 reversed.
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + tFlangeThickness / 2;
                    }
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        // BEHIND depth keeps the source DepthOffset, where the TOP web builder
                        // adds the flange thickness.
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        // Any other depth adds the whole flange thickness, +12 for 12.
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + tFlangeThickness;
                    }
                }
                else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    longPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    longPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    longPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    // RIGHT plane adds +71 for width 150 and web 8, as in the TOP web builder.
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + (tWidth / 2) - (tWebThickness / 2);
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + tFlangeThickness / 2;
                    }
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + tFlangeThickness;
                    }
                }
                else
                {
                    longPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    longPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    longPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    // Any other plane gets the same +71 shift.
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + (tWidth / 2) - (tWebThickness / 2);
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + tFlangeThickness / 2;
                    }
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + tFlangeThickness;
                    }
                }

                // On failure the flag is cleared and null is returned to CreateWeb.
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
        /// Returns the flange plate built by the builder that matches the source's Rotation. That
        /// builder returns null when isCreated was false on entry or when Insert failed. For a
        /// rotation value outside the four cases, the PolyBeam created first is returned as it is:
        /// it was never inserted and has no profile.
        /// </summary>
        public PolyBeam CreateTopFlange(OriginalPolyBeamProperties beam, ProfileProperties platesProperties, ref bool isCreated)
        {
            var longPlate = new PolyBeam();

            // Only these four rotation values reach a builder; the flag is left untouched
            // otherwise.
            switch (beam.PolyBeamPosition.Rotation)
            {
                case Position.RotationEnum.BACK:
                    longPlate = CreateTopPlateForBack(beam, platesProperties, ref isCreated);
                    break;
                case Position.RotationEnum.BELOW:
                    longPlate = CreateTopPlateForBelow(beam, platesProperties, ref isCreated);
                    break;

                case Position.RotationEnum.FRONT:
                    longPlate = CreateTopPlateForFront(beam, platesProperties, ref isCreated);
                    break;
                case Position.RotationEnum.TOP:
                    longPlate = CreateTopPlateForTop(beam, platesProperties, ref isCreated);
                    break;
            }

            return longPlate;
        }

        /// <summary>
        /// Fills the web plate with its own part-mark prefix and start number, the shared assembly
        /// prefix and start number, the source material and class, and the configured web name. It
        /// reads the four dimensions from the source beam and returns them through the out
        /// parameters for the offset rules. The web's long side is the beam height less the flange
        /// thickness, so the web and flange plates together span the full height.
        /// </summary>
        private static void AddProfileToWeb(OriginalPolyBeamProperties beam, ProfileProperties platesProperties, ref PolyBeam longPlate, out double flangeThickness, out double width, out double height, out double webThickness)
        {
            longPlate.PartNumber.Prefix = platesProperties.TWebPartMarkPrefix;
            longPlate.PartNumber.StartNumber = platesProperties.TWebPartStartNumber;
            longPlate.AssemblyNumber.Prefix = platesProperties.AssemblyMarkPrefix;
            longPlate.AssemblyNumber.StartNumber = platesProperties.AssemblyStartNumber;
            webThickness = beam.PolyBeamWebThickness;
            flangeThickness = beam.PolyBeamFlangeThickness;
            height = beam.PolyBeamHeight;
            width = beam.PolyBeamWidth;

            var prefix = platesProperties.ProfilePrefix;
            // PlateDimensionOrder 0 puts the long side first. With a profile prefix of "PL",
            // height 200, flange 12 and web 8, this gives "PL188*8"; any other value gives
            // "PL8*188".
            if (platesProperties.PlateDimensionOrder == 0)
            {
                var profileString = prefix + (height - flangeThickness) + "*" + webThickness;
                // The doubles are turned into text with the current culture's formatting, so a
                // decimal-comma culture writes 7.5 as "7,5". Replacing commas yields "7.5" in the
                // profile string.
                longPlate.Profile.ProfileString = profileString.Replace(",", ".");
            }
            else
            {
                var profileString = prefix + webThickness + "*" + (height - flangeThickness);
                // Same comma replacement for the reversed order.
                longPlate.Profile.ProfileString = profileString.Replace(",", ".");
            }

            // Material and class come from the source beam, while the name comes from the plate
            // settings.
            longPlate.Material = beam.PolyBeamMaterial;
            longPlate.Name = platesProperties.TWebName;
            longPlate.Class = beam.PolyBeamClass;
        }

        /// <summary>
        /// Fills the flange plate with its own part-mark prefix and start number, plus the same
        /// assembly prefix and start number that the web helper uses. The profile is width by
        /// flange thickness. The out parameters come in the order flange, height, width, which
        /// differs from the web helper's order; each builder's call follows its own helper.
        /// </summary>
        private static void AddProfileToTopFlange(OriginalPolyBeamProperties beam, ProfileProperties platesProperties, ref PolyBeam shortPlate, out double flangeThickness, out double height, out double width)
        {
            shortPlate.PartNumber.Prefix = platesProperties.TTopPartMarkPrefix;
            shortPlate.PartNumber.StartNumber = platesProperties.TTopPartStartNumber;
            shortPlate.AssemblyNumber.Prefix = platesProperties.AssemblyMarkPrefix;
            shortPlate.AssemblyNumber.StartNumber = platesProperties.AssemblyStartNumber;
            flangeThickness = beam.PolyBeamFlangeThickness;
            height = beam.PolyBeamHeight;
            width = beam.PolyBeamWidth;

            var prefix = platesProperties.ProfilePrefix;

            // Order 0 gives width first: width 150 and flange 12 with prefix "PL" make "PL150*12";
            // any other value makes "PL12*150".
            if (platesProperties.PlateDimensionOrder == 0)
            {
                var profileString = prefix + width + "*" + flangeThickness;
                // Commas are replaced so a decimal-comma culture still produces point decimals,
                // for example "12,5" becomes "12.5".
                shortPlate.Profile.ProfileString = profileString.Replace(",", ".");
            }
            else
            {
                var profileString = prefix + flangeThickness + "*" + width;
                shortPlate.Profile.ProfileString = profileString.Replace(",", ".");
            }

            // Material and class are copied from the source, and the name comes from the
            // flange-plate setting.
            shortPlate.Material = beam.PolyBeamMaterial;
            shortPlate.Name = platesProperties.TTopName;
            shortPlate.Class = beam.PolyBeamClass;
        }

        /// <summary>
        /// Returns the web plate built by the builder matching the source's Rotation, with the same
        /// null and flag behaviour as CreateTopFlange. A rotation outside the four cases returns
        /// the uninserted PolyBeam created first. When the same flag is passed here after
        /// CreateTopFlange, a failed flange insert makes this call return null without creating a
        /// web.
        /// </summary>
        public PolyBeam CreateWeb(OriginalPolyBeamProperties beam, ProfileProperties platesProperties, ref bool isCreated)
        {
            var longPlate = new PolyBeam();

            // Dispatches on the same four rotation values as CreateTopFlange, so the flange and
            // web plates of one beam come from matching builders.
            switch (beam.PolyBeamPosition.Rotation)
            {
                case Position.RotationEnum.BACK:
                    longPlate = CreateWebPlateForBack(beam, platesProperties, ref isCreated);
                    break;
                case Position.RotationEnum.BELOW:
                    longPlate = CreateWebPlateForBelow(beam, platesProperties, ref isCreated);
                    break;

                case Position.RotationEnum.FRONT:
                    longPlate = CreateWebPlateForFront(beam, platesProperties, ref isCreated);
                    break;
                case Position.RotationEnum.TOP:
                    longPlate = CreateWebPlateForTop(beam, platesProperties, ref isCreated);
                    break;
            }

            return longPlate;
        }
    }
}
