/*
 * Builds the two flat plates that replace an L-shaped polybeam in the model: a short plate and a
 * long plate, each a new PolyBeam that follows the original's contour. CreateShortFlange and
 * CreateLongFlange pick a placement helper from the original's Rotation. Each helper first asks
 * AddProfileToShortFlange or AddProfileToLongPlate for numbering, name, profile string, material
 * and class. It then copies the original's position, shifts PlaneOffset or DepthOffset by the
 * section width and the plate thickness, and inserts the plate. A ref bool isCreated is the only
 * shared state: when it is false on entry the helper does nothing and returns null, and a failed
 * Insert sets it to false. The class holds no fields.
 */
using System;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Solid;
using Tekla.Structures;
using TSM = Tekla.Structures.Model;
using TSD = Tekla.Structures.Dialog;
using Tekla.Structures.Catalogs;
using Tekla.Structures.Dialog;
using Tekla.Structures.Plugins;
using Tekla.Structures.Model.UI;
using Task = System.Threading.Tasks.Task;
using System.Windows.Forms;
using static PlatesFromBuiltUpSection.PlatesFromBuiltUpSectionPlugin;

namespace PlatesFromBuiltUpSection
{
    /// <summary>
    /// Holds no state. The two public methods are instance members, but every helper they call is
    /// static, so one instance can serve any number of sections in any order.
    /// </summary>
    public class PlateBeamConvertorCreatePlateForLProfile
    {
        /// <summary>
        /// Places the short plate when the section's Rotation is FRONT. Plane, Rotation,
        /// PlaneOffset and RotationOffset are copied unchanged, and only DepthOffset moves, chosen
        /// by Depth. MIDDLE shifts it by -width/2 + thickness/2, BEHIND by width - thickness, and
        /// any other Depth keeps the original value. With width 150 and thickness 10 that gives
        /// DepthOffset - 70 or DepthOffset + 140. The three Plane branches assign identical values.
        /// </summary>
        private static PolyBeam CreateShortPlateForFront(OriginalPolyBeamProperties beam,
            PlatesFromBuiltUpSectionaData platesProperties, ref bool isCreated)
        {
            // A false flag on entry skips all work and returns null. A caller that passes one flag
            // through several calls therefore creates no further plates after the first failed
            // insert.
            if (isCreated)
            {
                var shortPlate = new PolyBeam();

                double width;
                double height;
                double flangeThickness;

                // width receives the section's PolyBeamWidth, and flangeThickness receives the
                // short plate's thickness: FlangeThickness1, or the override when that is
                // positive. height is filled but is not used for placement here.
                AddProfileToShortFlange(beam, platesProperties, ref shortPlate, out flangeThickness, out height, out width);

                // The plate runs along the original's polygon points, so only its profile and
                // position differ from the source member.
                shortPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;

                // The position is copied onto the new plate before the Depth test, because the
                // test reads shortPlate.Position.Depth, the copied value, and not the source.
                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    shortPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    shortPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    shortPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    shortPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                    if (shortPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        // Centred in depth, the shift is -(150/2) + 10/2 = -70 for width 150 and
                        // thickness 10.
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset -
                                                          width / 2 + flangeThickness / 2;
                    }
                    else if (shortPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        // BEHIND takes the full width less one plate thickness: 150 - 10 = 140.
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset +
                                                          width - flangeThickness;
                    }
                    else
                    {
                        // Any Depth other than MIDDLE or BEHIND leaves the original DepthOffset
                        // unchanged.
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    shortPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    shortPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    shortPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    shortPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                    if (shortPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset -
                                                          width / 2 + flangeThickness / 2;
                    }
                    else if (shortPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset +
                                                          width - flangeThickness;
                    }
                    else
                    {
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                else
                {
                    shortPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    shortPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    shortPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    shortPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                    if (shortPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset -
                                                          width / 2 + flangeThickness / 2;
                    }
                    else if (shortPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset +
                                                          width - flangeThickness;
                    }
                    else
                    {
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }

                // Insert adds the plate to the model. If it fails, the flag is cleared and null is
                // returned, and the object that was not inserted is dropped.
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
        /// Places the short plate when Rotation is TOP. Here PlaneOffset moves, and DepthOffset is
        /// copied in every branch. A MIDDLE plane adds width/2 - thickness/2, RIGHT keeps the
        /// original offset, and any other plane adds width - thickness. With width 150 and
        /// thickness 10 the shifts are +70, 0 and +140. Each Depth if/else chain assigns the same
        /// value in all three arms.
        /// </summary>
        private static PolyBeam CreateShortPlateForTop(OriginalPolyBeamProperties beam,
            PlatesFromBuiltUpSectionaData platesProperties, ref bool isCreated)
        {
            if (isCreated)
            {
                var shortPlate = new PolyBeam();

                double width;
                double height;
                double flangeThickness;

                // Same call as in the FRONT case: width is PolyBeamWidth and flangeThickness is
                // the short plate's thickness.
                AddProfileToShortFlange(beam, platesProperties, ref shortPlate, out flangeThickness, out height, out width);

                shortPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;

                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    shortPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    shortPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    shortPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    // Example: PlaneOffset 0, width 150 and thickness 10 give a PlaneOffset of 70.
                    shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + width / 2 - flangeThickness / 2;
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
                else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    shortPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    shortPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    shortPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    // On the RIGHT plane the original PlaneOffset is kept as it is.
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
                else
                {
                    shortPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    shortPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    shortPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    // On any plane other than MIDDLE or RIGHT the shift is the full width less one
                    // thickness, 140 in the example.
                    shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + width - flangeThickness;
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

                // A failed insert clears the shared flag so that later calls made with it are
                // skipped.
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
        /// Places the short plate when Rotation is BACK. This is the FRONT depth rule with the sign
        /// of the MIDDLE shift reversed and the BEHIND and other cases swapped. MIDDLE adds width/2
        /// - thickness/2, BEHIND keeps the original offset, and any other Depth adds width -
        /// thickness. PlaneOffset is copied, and all three Plane branches assign the same values.
        /// </summary>
        private static PolyBeam CreateShorttPlateForBack(OriginalPolyBeamProperties beam,
            PlatesFromBuiltUpSectionaData platesProperties, ref bool isCreated)
        {
            if (isCreated)
            {
                var shortPlate = new PolyBeam();

                double width;
                double height;
                double flangeThickness;

                // Same call as in the FRONT case, so width and flangeThickness mean the same here.
                AddProfileToShortFlange(beam, platesProperties, ref shortPlate, out flangeThickness, out height, out width);

                shortPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;

                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    shortPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    shortPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    shortPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    shortPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                    if (shortPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        // Width 150 and thickness 10 give DepthOffset + 70.
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset +
                                                          width / 2 - flangeThickness / 2;
                    }
                    else if (shortPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        // BEHIND keeps the original DepthOffset, the reverse of the FRONT case,
                        // where BEHIND takes the largest shift.
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        // Any other Depth takes the full width less one thickness, +140 in the
                        // example.
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width -
                                                          flangeThickness;
                    }
                }
                else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    shortPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    shortPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    shortPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    shortPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                    if (shortPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset +
                                                          width / 2 - flangeThickness / 2;
                    }
                    else if (shortPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width -
                                                          flangeThickness;
                    }
                }
                else
                {
                    shortPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    shortPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    shortPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    shortPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                    if (shortPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset +
                                                          width / 2 - flangeThickness / 2;
                    }
                    else if (shortPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        shortPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width -
                                                          flangeThickness;
                    }
                }

                // On failure the flag is cleared and null is returned instead of the plate.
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
        /// Places the short plate when Rotation is BELOW. PlaneOffset moves, and DepthOffset is
        /// copied in every branch. A MIDDLE plane subtracts width/2 - thickness/2, RIGHT adds width
        /// - thickness, and any other plane keeps the original. Compared with the TOP case, the
        /// MIDDLE sign is reversed and RIGHT and the other plane swap roles.
        /// </summary>
        private static PolyBeam CreateShortPlateForBelow(OriginalPolyBeamProperties beam,
            PlatesFromBuiltUpSectionaData platesProperties, ref bool isCreated)
        {
            if (isCreated)
            {
                var shortPlate = new PolyBeam();

                double width;
                double height;
                double flangeThickness;

                AddProfileToShortFlange(beam, platesProperties, ref shortPlate, out flangeThickness, out height, out width);

                shortPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;

                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    shortPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    shortPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    shortPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    // Example: width 150 and thickness 10 give PlaneOffset - 70.
                    shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset - width / 2 + flangeThickness / 2;
                    ;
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
                else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    shortPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    shortPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    shortPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    // On the RIGHT plane the shift is the full width less one thickness, +140 in
                    // the example.
                    shortPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + width - flangeThickness;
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
                    shortPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    shortPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    shortPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    // On any other plane the original PlaneOffset is kept.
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

                // Only an inserted plate is returned; a failure yields null and a cleared flag.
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
        /// Places the long plate when the section's Rotation is FRONT. Rotation is set to TOP
        /// rather than copied, and both offsets can move. PlaneOffset: MIDDLE adds -width/2 +
        /// thickness/2, RIGHT adds width - thickness, and other planes keep the original.
        /// DepthOffset: MIDDLE adds thickness/2, BEHIND keeps the original, and any other Depth
        /// adds a full thickness.
        /// </summary>
        private static PolyBeam CreateLongPlateForFront(OriginalPolyBeamProperties beam,
            PlatesFromBuiltUpSectionaData platesProperties, ref bool isCreated)
        {
            if (isCreated)
            {
                var longPlate = new PolyBeam();

                double width;
                double height;
                double flangeThickness;

                // The out arguments bind by position, and AddProfileToLongPlate declares width
                // before height. So this local width receives PolyBeamHeight and height receives
                // PolyBeamWidth. In the long-plate helpers, every width below is the section's
                // height.
                AddProfileToLongPlate(beam, platesProperties, ref longPlate, out flangeThickness, out height, out width);

                longPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;

                longPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                // The long plate's Rotation is fixed to TOP. Plane and Depth still come from the
                // section, so the Depth tests below see the original Depth.
                longPlate.Position.Rotation = Position.RotationEnum.TOP;
                longPlate.Position.Depth = beam.PolyBeamPosition.Depth;

                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    // Example: section height 100 (held in width here) and thickness 10 give
                    // PlaneOffset - 45.
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset - width / 2 +
                                                     flangeThickness / 2;
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        // Centred in depth, half a plate thickness is added, +5 for a thickness of
                        // 10.
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset +
                                                         flangeThickness / 2;
                    }
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        // BEHIND leaves DepthOffset as it is.
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        // Any other Depth adds the full plate thickness.
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset +
                                                         flangeThickness;
                    }
                }
                else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    // On the RIGHT plane the shift is the section height less one thickness: 100 -
                    // 10 = 90.
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + width - flangeThickness;
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset +
                                                         flangeThickness / 2;
                    }
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset +
                                                         flangeThickness;
                    }
                }
                else
                {
                    // On any other plane PlaneOffset stays as it is; only depth moves.
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset +
                                                         flangeThickness / 2;
                    }
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset +
                                                         flangeThickness;
                    }
                }

                // If the insert fails, the flag is cleared for the caller and null is returned.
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
        /// Places the long plate when Rotation is TOP, turning it to FRONT. PlaneOffset: MIDDLE
        /// subtracts thickness/2, RIGHT adds a full thickness, and other planes keep the original.
        /// DepthOffset: MIDDLE adds -width/2 + thickness/2, BEHIND adds width - thickness, and
        /// other Depths keep the original. Here width holds the section height.
        /// </summary>
        private static PolyBeam CreateLongPlateForTop(OriginalPolyBeamProperties beam,
            PlatesFromBuiltUpSectionaData platesProperties, ref bool isCreated)
        {
            if (isCreated)
            {
                var longPlate = new PolyBeam();

                double width;
                double height;
                double flangeThickness;

                // As in the FRONT case, the positional out binding puts PolyBeamHeight into width.
                AddProfileToLongPlate(beam, platesProperties, ref longPlate, out flangeThickness, out height, out width);

                longPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;

                longPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                // The long plate's Rotation is fixed to FRONT here.
                longPlate.Position.Rotation = Position.RotationEnum.FRONT;
                longPlate.Position.Depth = beam.PolyBeamPosition.Depth;

                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    // Example: thickness 10 gives PlaneOffset - 5.
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset - flangeThickness / 2;
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        // Example: height 100 and thickness 10 give DepthOffset - 45.
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset -
                                                         width / 2 + flangeThickness / 2;
                    }
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        // BEHIND takes the height less one thickness, +90 in the example.
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width -
                                                         flangeThickness;
                    }
                    else
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    // On the RIGHT plane a full plate thickness is added.
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + flangeThickness;
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset -
                                                         width / 2 + flangeThickness / 2;
                    }
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width -
                                                         flangeThickness;
                    }
                    else
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                else
                {
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset -
                                                         width / 2 + flangeThickness / 2;
                    }
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width -
                                                         flangeThickness;
                    }
                    else
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }

                // A failed insert clears the flag and returns null.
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
        /// Places the long plate when Rotation is BACK, turning it to TOP. PlaneOffset: MIDDLE adds
        /// width/2 - thickness/2, RIGHT keeps the original, and other planes add width - thickness.
        /// DepthOffset: MIDDLE subtracts thickness/2, BEHIND adds a full thickness, and other
        /// Depths keep the original. Against CreateLongPlateForFront, each MIDDLE sign is reversed
        /// and the other cases are swapped.
        /// </summary>
        private static PolyBeam CreateLongPlateForBack(OriginalPolyBeamProperties beam,
            PlatesFromBuiltUpSectionaData platesProperties, ref bool isCreated)
        {
            if (isCreated)
            {
                var longPlate = new PolyBeam();

                double width;
                double height;
                double flangeThickness;

                // width receives PolyBeamHeight here too, because the out arguments bind by
                // position.
                AddProfileToLongPlate(beam, platesProperties, ref longPlate, out flangeThickness, out height, out width);

                longPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;

                longPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                longPlate.Position.Rotation = Position.RotationEnum.TOP;
                longPlate.Position.Depth = beam.PolyBeamPosition.Depth;

                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    // Example: height 100 and thickness 10 give PlaneOffset + 45.
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + width / 2 -
                                                     flangeThickness / 2;
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        // Centred in depth, half a thickness is subtracted, -5 for a thickness of
                        // 10.
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset -
                                                         flangeThickness / 2;
                    }
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        // BEHIND adds the full plate thickness.
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + flangeThickness;
                    }
                    else
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset -
                                                         flangeThickness / 2;
                    }
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + flangeThickness;
                    }
                    else
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                else
                {
                    // On any plane other than MIDDLE or RIGHT the shift is the height less one
                    // thickness, +90 in the example.
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + width -
                                                     flangeThickness;
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset -
                                                         flangeThickness / 2;
                    }
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + flangeThickness;
                    }
                    else
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }

                // On failure the flag is cleared and null is returned.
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
        /// Places the long plate when Rotation is BELOW, turning it to FRONT. PlaneOffset: MIDDLE
        /// adds thickness/2, RIGHT keeps the original, and other planes add a full thickness.
        /// DepthOffset: MIDDLE adds width/2 - thickness/2, BEHIND keeps the original, and others
        /// add width - thickness. Against CreateLongPlateForTop, each MIDDLE sign is reversed and
        /// the remaining cases are swapped.
        /// </summary>
        private static PolyBeam CreateLongPlateForBelow(OriginalPolyBeamProperties beam,
            PlatesFromBuiltUpSectionaData platesProperties, ref bool isCreated)
        {
            if (isCreated)
            {
                var longPlate = new PolyBeam();

                double width;
                double height;
                double flangeThickness;

                // The positional out binding again puts PolyBeamHeight into width.
                AddProfileToLongPlate(beam, platesProperties, ref longPlate, out flangeThickness, out height, out width);

                longPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;

                longPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                longPlate.Position.Rotation = Position.RotationEnum.FRONT;
                longPlate.Position.Depth = beam.PolyBeamPosition.Depth;

                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    // Example: thickness 10 gives PlaneOffset + 5.
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + flangeThickness / 2;
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        // Example: height 100 and thickness 10 give DepthOffset + 45.
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width / 2 -
                                                         flangeThickness / 2;
                    }
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        // Any Depth other than MIDDLE or BEHIND takes the height less one
                        // thickness, +90 in the example.
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width -
                                                         flangeThickness;
                    }
                }
                else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width / 2 -
                                                         flangeThickness / 2;
                    }
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width -
                                                         flangeThickness;
                    }
                }
                else
                {
                    // On any plane other than MIDDLE or RIGHT a full plate thickness is added.
                    longPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + flangeThickness;
                    longPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                    if (longPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width / 2 -
                                                         flangeThickness / 2;
                    }
                    else if (longPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        longPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width -
                                                         flangeThickness;
                    }
                }

                // A failed insert clears the flag and returns null.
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
        /// Public entry point for the short plate; it dispatches on the original's Rotation. The
        /// result is the inserted plate, or null when the flag was already false or Insert failed.
        /// If no case matches the Rotation, the result is the blank PolyBeam created below, which
        /// is never inserted.
        /// </summary>
        public PolyBeam CreateShortFlange(OriginalPolyBeamProperties beam,
            PlatesFromBuiltUpSectionaData platesProperties, ref bool isCreated)
        {
            // This default is returned unchanged only when no case matches. It has no profile or
            // contour and is not in the model.
            var flange = new PolyBeam();

            // Each case passes the same flag by ref, so a failure inside a helper is visible to
            // the caller after return.
            switch (beam.PolyBeamPosition.Rotation)
            {
                case Position.RotationEnum.BACK:
                    flange = CreateShorttPlateForBack(beam, platesProperties, ref isCreated);
                    break;
                case Position.RotationEnum.BELOW:
                    flange = CreateShortPlateForBelow(beam, platesProperties, ref isCreated);
                    break;
                case Position.RotationEnum.FRONT:
                    flange = CreateShortPlateForFront(beam, platesProperties, ref isCreated);
                    break;
                case Position.RotationEnum.TOP:
                    flange = CreateShortPlateForTop(beam, platesProperties, ref isCreated);
                    break;
            }

            return flange;
        }

        /// <summary>
        /// Public entry point for the long plate, with the same dispatch and the same return rules
        /// as CreateShortFlange. Only the helpers it calls differ.
        /// </summary>
        public PolyBeam CreateLongFlange(OriginalPolyBeamProperties beam,
            PlatesFromBuiltUpSectionaData platesProperties, ref bool isCreated)
        {
            // Stays a blank object that was never inserted when no case matches the original's
            // Rotation.
            var flange = new PolyBeam();

            switch (beam.PolyBeamPosition.Rotation)
            {
                case Position.RotationEnum.BACK:
                    flange = CreateLongPlateForBack(beam, platesProperties, ref isCreated);
                    break;
                case Position.RotationEnum.BELOW:
                    flange = CreateLongPlateForBelow(beam, platesProperties, ref isCreated);
                    break;
                case Position.RotationEnum.FRONT:
                    flange = CreateLongPlateForFront(beam, platesProperties, ref isCreated);
                    break;
                case Position.RotationEnum.TOP:
                    flange = CreateLongPlateForTop(beam, platesProperties, ref isCreated);
                    break;
            }

            return flange;
        }

        /// <summary>
        /// Sets numbering, name, profile, material and class on the long plate, and hands back the
        /// thickness and the section dimensions used for placement. Its out parameters are declared
        /// flangeThickness, width, height, unlike AddProfileToShortFlange. The profile dimension is
        /// the section width less a flange thickness.
        /// </summary>
        private static void AddProfileToLongPlate(OriginalPolyBeamProperties beam,
            PlatesFromBuiltUpSectionaData platesProperties, ref PolyBeam longPlate, out double flangeThickness,
            out double width, out double height)
        {
            // The long plate takes the same assembly prefix and start number as the short plate.
            longPlate.AssemblyNumber.Prefix = platesProperties.AssemblyMarkPrefix;
            longPlate.AssemblyNumber.StartNumber = platesProperties.AssemblyStartNumber;

            height = beam.PolyBeamHeight;
            width = beam.PolyBeamWidth;

            // The name and part mark follow which leg is longer. Height 100 and width 150 give
            // this plate the LLong values, while AddProfileToShortFlange gives the short plate
            // LShort. Swapping the legs swaps the names, and equal legs give both plates LLong.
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

            // A positive PolyBeamPlateFlangeThickness overrides the section's own thicknesses, and
            // zero or a negative value falls back to them. In the fallback the profile length
            // deducts FlangeThickness1, the short plate's thickness, and the plate is as thick as
            // FlangeThickness2, the same flangeThickness handed back for positioning.
            if (beam.PolyBeamPlateFlangeThickness <= 0)
            {
                flangeThickness = beam.PolyBeamFlangeThickness2;
                var thickness = beam.PolyBeamFlangeThickness1;

                var profile = platesProperties.ProfilePrefix;

                // PlateDimensionOrder 0 writes the leg dimension first; any other value writes the
                // thickness first. Width 150, FlangeThickness1 10 and FlangeThickness2 12 give the
                // prefix plus "140*12", or "12*140".
                if (platesProperties.PlateDimensionOrder == 0)
                {
                    var profileString = profile + (width - thickness) + "*" + flangeThickness;

                    // Concatenating a double formats it with the current culture, which may use a
                    // comma as the decimal separator. Replace turns every comma into a dot, so
                    // 139,5 becomes 139.5. The prefix goes through the same Replace.
                    longPlate.Profile.ProfileString = profileString.Replace(",", ".");
                }
                else
                {
                    var profileString = profile +
                                        flangeThickness + "*" + (width - thickness);

                    longPlate.Profile.ProfileString = profileString.Replace(",", ".");
                }
            }
            else
            {
                // With a positive override, one value serves as both the deduction and the
                // thickness. Width 150 and override 8 give "142*8".
                var profile = platesProperties.ProfilePrefix;
                flangeThickness = beam.PolyBeamPlateFlangeThickness;
                var thickness = beam.PolyBeamPlateFlangeThickness;

                if (platesProperties.PlateDimensionOrder == 0)
                {
                    // The same value is handed back as flangeThickness, so the placement offsets
                    // match the plate's actual thickness.
                    var profileString = profile + (width - thickness) + "*" + thickness;

                    longPlate.Profile.ProfileString = profileString.Replace(",", ".");
                }
                else
                {
                    var profileString = profile +
                                        thickness + "*" + (width - thickness);

                    longPlate.Profile.ProfileString = profileString.Replace(",", ".");
                }
            }

            // Material and class are copied from the original member.
            longPlate.Material = beam.PolyBeamMaterial;
            longPlate.Class = beam.PolyBeamClass;
        }

        /// <summary>
        /// Does the same for the short plate. The plate's dimension is the full section height with
        /// no deduction. Its thickness is FlangeThickness1 unless the positive override is set. The
        /// name and part mark take the LShort values when height &lt; width, and the LLong values
        /// otherwise.
        /// </summary>
        private static void AddProfileToShortFlange(OriginalPolyBeamProperties beam,
            PlatesFromBuiltUpSectionaData platesProperties, ref PolyBeam shortPlate, out double flangeThickness,
            out double height, out double width)
        {
            height = beam.PolyBeamHeight;
            width = beam.PolyBeamWidth;

            // The assembly prefix and start number are the same as the long plate's.
            shortPlate.AssemblyNumber.Prefix = platesProperties.AssemblyMarkPrefix;
            shortPlate.AssemblyNumber.StartNumber = platesProperties.AssemblyStartNumber;

            // Equal legs fall through to LLong, the same values the long plate takes in that case.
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

            // A zero or negative override falls back to FlangeThickness1. Height 100 and thickness
            // 10 give the prefix plus "100*10", or "10*100" when PlateDimensionOrder is not 0.
            if (beam.PolyBeamPlateFlangeThickness <= 0)
            {
                flangeThickness = beam.PolyBeamFlangeThickness1;

                var profile = platesProperties.ProfilePrefix;

                if (platesProperties.PlateDimensionOrder == 0)
                {
                    // The comma-to-dot Replace below matters in cultures where a fractional height
                    // or thickness would format as 99,5.
                    var profileString = profile + height + "*" + flangeThickness;

                    shortPlate.Profile.ProfileString = profileString.Replace(",", ".");
                }
                else
                {
                    var profileString = profile +
                                        flangeThickness + "*" + height;

                    shortPlate.Profile.ProfileString = profileString.Replace(",", ".");
                }
            }
            else
            {
                var profile = platesProperties.ProfilePrefix;
                // A positive override becomes both the profile thickness and the thickness handed
                // back for placement. The two PlateDimensionOrder arms match those of the
                // fallback.
                flangeThickness = beam.PolyBeamPlateFlangeThickness;

                if (platesProperties.PlateDimensionOrder == 0)
                {
                    var profileString = profile + height + "*" + flangeThickness;

                    shortPlate.Profile.ProfileString = profileString.Replace(",", ".");
                }
                else
                {
                    var profileString = profile +
                                        flangeThickness + "*" + height;

                    shortPlate.Profile.ProfileString = profileString.Replace(",", ".");
                }
            }

            // Material and class are copied from the original member, as for the long plate.
            shortPlate.Material = beam.PolyBeamMaterial;
            shortPlate.Class = beam.PolyBeamClass;
        }
    }
}
