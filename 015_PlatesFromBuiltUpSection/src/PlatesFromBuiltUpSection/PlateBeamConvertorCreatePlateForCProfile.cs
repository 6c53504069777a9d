/*
 * Turns one C-section PolyBeam, described by an OriginalPolyBeamProperties, into separate web, top
 * flange and bottom flange PolyBeams that follow the same polyline and are inserted into the Tekla
 * model. The public CreateWeb, CreateTopFlange and CreateBottonFlange switch on the source beam's
 * Rotation and hand the work to one private builder per rotation. Each builder first calls a
 * property helper that sets numbering, profile string, material, name and class on the new plate
 * and returns the section sizes. It then takes over the beam's contour and position, adds the
 * offsets, and calls Insert. A ref flag isCreated is passed through every step: a builder does
 * nothing when it arrives false and clears it when Insert fails, so a caller passing one flag to
 * several parts stops after the first failed insert.
 */
using System;
using Tekla.Structures;
using Tekla.Structures.Catalogs;
using Tekla.Structures.Filtering;
using Tekla.Structures.Filtering.Categories;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using Point = Tekla.Structures.Geometry3d.Point;

namespace PlatesFromBuiltUpSection
{
    /// <summary>
    /// Splits a C-profile PolyBeam into web, top flange and bottom flange PolyBeams. Each part has
    /// one method per beam rotation. Inside each method, the beam's Plane and Depth settings decide
    /// how far the plate is shifted so it lands where that part of the section lay. All shifts are
    /// built from the beam height H, the beam width W and the thickness t: the flange thickness
    /// across the height, the web thickness across the width.
    /// </summary>
    public class PlateBeamConvertorCreatePlateForCProfile
    {

        /// <summary>
        /// Builds and inserts the web plate for a source beam whose Rotation is FRONT. Plane,
        /// Rotation, PlaneOffset and RotationOffset are taken over from the beam unchanged, and
        /// only DepthOffset is adjusted, according to the beam's Depth setting.
        /// </summary>
        private static PolyBeam CreateWebPlateForFront(OriginalPolyBeamProperties beam, PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData platesProperties,
            ref bool isCreated)
        {
            // When isCreated comes in false, an earlier part has already failed, so the method
            // returns null without building anything or touching the model.
            if (isCreated)
            {
                // The plate starts empty and is filled in place by AddPropertiesToWeb through its
                // ref parameter before any position value is set.
                PolyBeam webPlatePoly = new PolyBeam();
                double width, flangeThickness, height;
                // Every offset in this method works with the beam width W and the web thickness t,
                // not with H.
                AddPropertiesToWeb(beam, platesProperties, ref webPlatePoly, out flangeThickness, out height,
                    out width, out double webThickness);
                // The plate takes the source beam's polygon points as its path, so all three
                // plates run along the same polyline and only their Position settings and profiles
                // set them apart.
                webPlatePoly.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
                // For this rotation all three Plane branches assign the same values, because the
                // web is shifted only in the depth direction. The split by Plane matters in the
                // TOP and BELOW builders.
                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    webPlatePoly.Position.Plane = beam.PolyBeamPosition.Plane;
                    webPlatePoly.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    webPlatePoly.Position.Depth = beam.PolyBeamPosition.Depth;
                    webPlatePoly.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    webPlatePoly.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                    if (webPlatePoly.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        // With Depth MIDDLE the beam's reference runs through the centre of the
                        // width, while the web's reference runs through its own centre, so the web
                        // moves by half of W − t. Example: W = 80, t = 6 gives DepthOffset = d −
                        // 40 + 3 = d − 37.
                        webPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - width/2d + webThickness/2d;
                    }
                    else if (webPlatePoly.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        // With Depth BEHIND the web is pushed the full W − t the other way. For W
                        // = 80 and t = 6 this gives d + 74.
                        webPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+width- webThickness;
                    }
                    else
                    {
                        // Any other Depth value, which in the Tekla enum is FRONT, keeps the
                        // beam's DepthOffset as it is.
                        webPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                else if(beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    // The RIGHT branch repeats the MIDDLE branch value for value, so a change to
                    // the FRONT-rotation web offsets has to be made in all three branches to keep
                    // them equal.
                    webPlatePoly.Position.Plane = beam.PolyBeamPosition.Plane;
                    webPlatePoly.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    webPlatePoly.Position.Depth = beam.PolyBeamPosition.Depth;
                    webPlatePoly.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    webPlatePoly.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                    if (webPlatePoly.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        webPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset -  width/2d +webThickness/2d;
                    }
                    else if (webPlatePoly.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        webPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+width- webThickness;
                    }
                    else
                    {
                        webPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                else
                {
                    // This branch covers any other Plane value, LEFT in the Tekla enum, and again
                    // sets the same values as the MIDDLE branch.
                    webPlatePoly.Position.Plane = beam.PolyBeamPosition.Plane;
                    webPlatePoly.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    webPlatePoly.Position.Depth = beam.PolyBeamPosition.Depth;
                    webPlatePoly.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    webPlatePoly.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                    if (webPlatePoly.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        webPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - width/2d + webThickness/2d;
                    }
                    else if (webPlatePoly.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        webPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+width- webThickness;
                    }
                    else
                    {
                        webPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                
                // Insert returns false when the plate could not be added to the model. In that
                // case the shared flag is cleared and null is returned, so the caller and every
                // later builder that receives the same flag see the failure.
                if (!webPlatePoly.Insert())
                {
                    isCreated = false;
                    return null;
                }

                // On success the inserted plate is returned so the caller can work with it
                // further.
                return webPlatePoly;
            }
            // This path is taken only when isCreated was already false on entry.
            return null;
        }
        /// <summary>
        /// Builds and inserts the web plate for a source beam whose Rotation is TOP. Here the web
        /// is shifted through PlaneOffset, chosen by the beam's Plane setting, and DepthOffset is
        /// always taken over unchanged.
        /// </summary>
        private static PolyBeam CreateWebPlateForTop(OriginalPolyBeamProperties beam, PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData platesProperties,
            ref bool isCreated)
        {
            // A false flag on entry means a previous part failed, so nothing is built and null is
            // returned.
            if (isCreated)
            {
                PolyBeam webPlatePoly = new PolyBeam();
                double width, flangeThickness, height;
                // As in the FRONT case, the offsets use the width W and the web thickness t.
                AddPropertiesToWeb(beam, platesProperties, ref webPlatePoly, out flangeThickness, out height,
                    out width, out double webThickness);
                // The web follows the source beam's polyline, so its position differs from the
                // beam only through the offsets set below.
                webPlatePoly.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
                // For a TOP-rotated beam, the Plane setting decides how far the web moves
                // sideways.
                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    webPlatePoly.Position.Plane = beam.PolyBeamPosition.Plane;
                    webPlatePoly.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    webPlatePoly.Position.Depth = beam.PolyBeamPosition.Depth;
                    // With Plane MIDDLE the web moves half of W − t. Example: W = 80, t = 6 gives
                    // PlaneOffset = p + 40 − 3 = p + 37.
                    webPlatePoly.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset+width/2d-webThickness/2d;
                    webPlatePoly.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                    // Every Depth branch in this method copies DepthOffset, because for this
                    // rotation the web needs no shift in the depth direction.
                    if (webPlatePoly.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        webPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else if (webPlatePoly.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        webPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        webPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                else if(beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    webPlatePoly.Position.Plane = beam.PolyBeamPosition.Plane;
                    webPlatePoly.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    webPlatePoly.Position.Depth = beam.PolyBeamPosition.Depth;
                    // With Plane RIGHT the beam's PlaneOffset is kept as it is.
                    webPlatePoly.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    webPlatePoly.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                    if (webPlatePoly.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        webPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else if (webPlatePoly.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        webPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        webPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                else
                {
                    webPlatePoly.Position.Plane = beam.PolyBeamPosition.Plane;
                    webPlatePoly.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    webPlatePoly.Position.Depth = beam.PolyBeamPosition.Depth;
                    // The remaining Plane value, LEFT, moves the web the full W − t. For W = 80
                    // and t = 6 this gives p + 74.
                    webPlatePoly.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset+width-webThickness;
                    webPlatePoly.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                    if (webPlatePoly.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        webPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else if (webPlatePoly.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        webPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        webPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }


                // A failed Insert clears the shared flag and yields null. Later builders called
                // with the same flag then return null at once.
                if (!webPlatePoly.Insert())
                {
                    isCreated = false;
                    return null;
                }

                // Returns the inserted web plate.
                return webPlatePoly;
            }
            // Reached only when the flag was false on entry.
            return null;
        }
        /// <summary>
        /// Builds and inserts the web plate for a source beam whose Rotation is BACK. As in the
        /// FRONT case only DepthOffset changes, but the signs and faces are swapped: MIDDLE moves
        /// the web + (W − t)/2, BEHIND keeps the offset, and FRONT moves it the full W − t.
        /// </summary>
        private static PolyBeam CreateWebPlateForBack(OriginalPolyBeamProperties beam, PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData platesProperties,
            ref bool isCreated)
        {
            // Returns null at once when an earlier part has already cleared the flag.
            if (isCreated)
            {
                PolyBeam webPlatePoly = new PolyBeam();
                double width, flangeThickness, height;
                // The offsets use the width W and the web thickness t.
                AddPropertiesToWeb(beam, platesProperties, ref webPlatePoly, out flangeThickness, out height,
                    out width, out double webThickness);
                // Same polyline as the source beam, so the plates share one path.
                webPlatePoly.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
                // As with FRONT rotation, the three Plane branches set identical values, and only
                // the Depth choice alters the result.
                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    webPlatePoly.Position.Plane = beam.PolyBeamPosition.Plane;
                    webPlatePoly.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    webPlatePoly.Position.Depth = beam.PolyBeamPosition.Depth;
                    webPlatePoly.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    webPlatePoly.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                    if (webPlatePoly.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        // With Depth MIDDLE, for W = 80 and t = 6, DepthOffset = d + 40 − 3 = d +
                        // 37, the mirror of the FRONT-rotation case (d − 37).
                        webPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+width/2d-webThickness/2d;
                    }
                    else if (webPlatePoly.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        // With Depth BEHIND the beam's DepthOffset is kept, whereas the
                        // FRONT-rotation builder moves the web by W − t in this case.
                        webPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        // The remaining Depth value, FRONT, moves the web the full W − t. For W =
                        // 80 and t = 6 this gives d + 74.
                        webPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+width-webThickness;
                    }
                }
                else if(beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    // The RIGHT branch carries the same values as the MIDDLE branch.
                    webPlatePoly.Position.Plane = beam.PolyBeamPosition.Plane;
                    webPlatePoly.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    webPlatePoly.Position.Depth = beam.PolyBeamPosition.Depth;
                    webPlatePoly.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    webPlatePoly.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                    if (webPlatePoly.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        webPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+width/2d-webThickness/2d;
                    }
                    else if (webPlatePoly.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        webPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        webPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+width-webThickness;
                    }
                }
                else
                {
                    // Any other Plane, LEFT in the Tekla enum, again gets the same values as
                    // MIDDLE.
                    webPlatePoly.Position.Plane = beam.PolyBeamPosition.Plane;
                    webPlatePoly.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    webPlatePoly.Position.Depth = beam.PolyBeamPosition.Depth;
                    webPlatePoly.Position.PlaneOffset= beam.PolyBeamPosition.PlaneOffset;
                    webPlatePoly.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                    if (webPlatePoly.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        webPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+width/2d-webThickness/2d;
                    }
                    else if (webPlatePoly.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        webPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        webPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+width-webThickness;
                    }
                }


                // On a failed Insert the flag is cleared and null is returned, which stops later
                // parts that share the flag.
                if (!webPlatePoly.Insert())
                {
                    isCreated = false;
                    return null;
                }

                // Returns the inserted web plate.
                return webPlatePoly;
            }
            // Reached only when isCreated was false on entry.
            return null;
        }
        /// <summary>
        /// Builds and inserts the web plate for a source beam whose Rotation is BELOW. Like the TOP
        /// case it shifts only PlaneOffset, but mirrored: MIDDLE moves the web −(W − t)/2, RIGHT
        /// moves it the full W − t, and LEFT keeps the offset.
        /// </summary>
        private static PolyBeam CreateWebPlateForBelow(OriginalPolyBeamProperties beam, PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData platesProperties,
            ref bool isCreated)
        {
            // A false flag means a previous part already failed, so nothing is built.
            if (isCreated)
            {
                PolyBeam webPlatePoly = new PolyBeam();
                double width, flangeThickness, height;
                // The offsets use the width W and the web thickness t.
                AddPropertiesToWeb(beam, platesProperties, ref webPlatePoly, out flangeThickness, out height,
                    out width, out double webThickness);
                // The web shares the source beam's polyline.
                webPlatePoly.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    webPlatePoly.Position.Plane = beam.PolyBeamPosition.Plane;
                    webPlatePoly.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    webPlatePoly.Position.Depth = beam.PolyBeamPosition.Depth;
                    // With Plane MIDDLE, for W = 80 and t = 6, PlaneOffset = p − 40 + 3 = p − 37,
                    // opposite in sign to the TOP-rotation case (p + 37).
                    webPlatePoly.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset-width/2d +webThickness/2d;
                    webPlatePoly.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                    // All Depth branches copy DepthOffset, because for this rotation the web needs
                    // no shift in depth.
                    if (webPlatePoly.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        webPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else if (webPlatePoly.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        webPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        webPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                else if(beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    webPlatePoly.Position.Plane = beam.PolyBeamPosition.Plane;
                    webPlatePoly.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    webPlatePoly.Position.Depth = beam.PolyBeamPosition.Depth;
                    // With Plane RIGHT the web moves W − t. For W = 80 and t = 6 this gives p +
                    // 74, where the TOP-rotation builder keeps p.
                    webPlatePoly.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset+width-webThickness;
                    webPlatePoly.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                    if (webPlatePoly.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        webPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else if (webPlatePoly.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        webPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        webPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                else
                {
                    // The remaining Plane value, LEFT, keeps every offset of the beam.
                    webPlatePoly.Position.Plane = beam.PolyBeamPosition.Plane;
                    webPlatePoly.Position.Rotation = beam.PolyBeamPosition.Rotation;
                    webPlatePoly.Position.Depth = beam.PolyBeamPosition.Depth;
                    webPlatePoly.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    webPlatePoly.Position.RotationOffset= beam.PolyBeamPosition.RotationOffset;

                    if (webPlatePoly.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        webPlatePoly.Position.DepthOffset= beam.PolyBeamPosition.DepthOffset;
                    }
                    else if (webPlatePoly.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        webPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        webPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }


                // When Insert fails, the shared flag is cleared so the remaining parts are
                // skipped, and null is returned.
                if (!webPlatePoly.Insert())
                {
                    isCreated = false;
                    return null;
                }

                // Returns the inserted web plate.
                return webPlatePoly;
            }
            // Reached only when the flag was already false.
            return null;
        }
        /// <summary>
        /// Builds and inserts the bottom flange plate for a source beam whose Rotation is FRONT.
        /// The plate's Rotation is set to TOP instead of the beam's rotation. It is moved through
        /// PlaneOffset by amounts built from the height H and the flange thickness tf, and through
        /// DepthOffset by amounts built from the web thickness t.
        /// </summary>
        private static PolyBeam CreateBottonPlateForFront(OriginalPolyBeamProperties beam, PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData platesProperties,
            ref bool isCreated)
        {
            // Returns null without building anything when an earlier part has cleared the flag.
            if (isCreated)
            {
                PolyBeam bottonPlatePoly = new PolyBeam();
                double tempHeight, tempWidth, tempFlengeThlickenss;
                // The helper returns its values in the order flangeThickness, width, height,
                // webThickness, which matches the order of the out arguments here.
                AddPropertiesToBottonFlnage(beam, platesProperties, ref bottonPlatePoly, out tempFlengeThlickenss,
                    out tempWidth, out tempHeight, out double webThickness);
                // The flange plate follows the same polyline as the source beam and the other
                // plates.
                bottonPlatePoly.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
                bottonPlatePoly.Position.Plane = beam.PolyBeamPosition.Plane;
                // For a FRONT beam the flange plate gets Rotation TOP, and for a TOP beam it gets
                // FRONT. This is why the height-based shift lands in PlaneOffset here and in
                // DepthOffset in the TOP and BELOW builders.
                bottonPlatePoly.Position.Rotation = Position.RotationEnum.TOP;
                bottonPlatePoly.Position.Depth = beam.PolyBeamPosition.Depth;
                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    // With Plane MIDDLE the flange's centre lies half of H − tf from the section's
                    // centre. Example: H = 200, tf = 8 gives PlaneOffset = p − 100 + 4 = p − 96.
                    // The top flange for the same beam moves the opposite way (p + 96).
                    bottonPlatePoly.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset-tempHeight/2d+tempFlengeThlickenss/2d;
                    bottonPlatePoly.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    // The Depth shift clears the web. The flange profile is W − t wide, so it is
                    // moved by t/2 when the reference is the centre, by the full t from the FRONT
                    // face, and not at all from BEHIND.
                    if (bottonPlatePoly.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        // Example with t = 6: DepthOffset = d + 3.
                        bottonPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+webThickness/2d;
                    }
                    else if (bottonPlatePoly.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        bottonPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        bottonPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+webThickness;
                    }
                }
                else if(beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    // With Plane RIGHT the flange moves the full H − tf. For H = 200 and tf = 8
                    // this gives p + 192.
                    bottonPlatePoly.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset+tempHeight-tempFlengeThlickenss;
                    bottonPlatePoly.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (bottonPlatePoly.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        // The depth shifts in the RIGHT branch are the same as in MIDDLE, because
                        // they depend only on Depth.
                        bottonPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+webThickness/2d;
                    }
                    else if (bottonPlatePoly.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        bottonPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        bottonPlatePoly.Position.DepthOffset =beam.PolyBeamPosition.DepthOffset+webThickness;
                    }
                }
                else
                {
                    // The remaining Plane value, LEFT, keeps the beam's PlaneOffset.
                    bottonPlatePoly.Position.PlaneOffset =beam.PolyBeamPosition.PlaneOffset;
                    bottonPlatePoly.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (bottonPlatePoly.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        bottonPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+webThickness/2d;
                    }
                    else if (bottonPlatePoly.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        bottonPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        bottonPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+webThickness;
                    }
                }


                // A failed Insert clears the shared flag and returns null, so the parts built
                // after this one are skipped.
                if (!bottonPlatePoly.Insert())
                {
                    isCreated = false;
                    return null;
                }

                // Returns the inserted bottom flange plate.
                return bottonPlatePoly;
            }
            // Reached only when the flag was false on entry.
            return null;
        }
        /// <summary>
        /// Builds and inserts the bottom flange plate for a source beam whose Rotation is TOP. The
        /// plate gets Rotation FRONT, so the web-thickness shift goes into PlaneOffset and the
        /// height-based shift goes into DepthOffset.
        /// </summary>
        private static PolyBeam CreateBottonPlateForTop(OriginalPolyBeamProperties beam, PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData platesProperties,
            ref bool isCreated)
        {
            // A false flag on entry means a previous part failed, so null is returned.
            if (isCreated)
            {
                PolyBeam bottonPlatePoly = new PolyBeam();
                double tempHeight, tempWidth, tempFlengeThlickenss;
                // The out arguments are in the helper's order: flangeThickness, width, height,
                // webThickness.
                AddPropertiesToBottonFlnage(beam, platesProperties, ref bottonPlatePoly, out tempFlengeThlickenss,
                    out tempWidth, out tempHeight, out double webThickness);
                // Same polyline as the source beam.
                bottonPlatePoly.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
                bottonPlatePoly.Position.Plane = beam.PolyBeamPosition.Plane;
                bottonPlatePoly.Position.Rotation = Position.RotationEnum.FRONT;
                bottonPlatePoly.Position.Depth = beam.PolyBeamPosition.Depth;
                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    // With Plane MIDDLE the flange is moved t/2 to clear the web. For t = 6 this
                    // gives p − 3.
                    bottonPlatePoly.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset-webThickness/2d;
                    bottonPlatePoly.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    // Depth chooses the shift across the height. The bottom flange of a TOP beam
                    // moves opposite to the top flange (d − 96 here against d + 96 there for H =
                    // 200, tf = 8).
                    if (bottonPlatePoly.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        // With Depth MIDDLE: d − 100 + 4 = d − 96 for H = 200 and tf = 8.
                        bottonPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset-tempHeight/2d+tempFlengeThlickenss/2d;
                    }
                    else if (bottonPlatePoly.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        // With Depth BEHIND the flange moves the full H − tf. For H = 200 and tf =
                        // 8 this gives d + 192.
                        bottonPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+tempHeight-tempFlengeThlickenss;
                    }
                    else
                    {
                        // The remaining Depth value, FRONT, keeps the beam's DepthOffset.
                        bottonPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                else if(beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    // With Plane RIGHT the flange moves the full web thickness. For t = 6 this
                    // gives p + 6.
                    bottonPlatePoly.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset+webThickness;
                    bottonPlatePoly.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (bottonPlatePoly.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        bottonPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset-tempHeight/2d+tempFlengeThlickenss/2d;
                    }
                    else if (bottonPlatePoly.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        bottonPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+tempHeight-tempFlengeThlickenss;
                    }
                    else
                    {
                        bottonPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                else
                {
                    // The remaining Plane value, LEFT, needs no sideways shift for this flange, so
                    // PlaneOffset is kept.
                    bottonPlatePoly.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    bottonPlatePoly.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (bottonPlatePoly.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        bottonPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset-tempHeight/2d+tempFlengeThlickenss/2d;
                    }
                    else if (bottonPlatePoly.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        bottonPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+tempHeight-tempFlengeThlickenss;
                    }
                    else
                    {
                        bottonPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }


                // When Insert fails, the shared flag is cleared so later builders skip their work,
                // and null is returned.
                if (!bottonPlatePoly.Insert())
                {
                    isCreated = false;
                    return null;
                }

                // Returns the inserted bottom flange plate.
                return bottonPlatePoly;
            }
            // Reached only when isCreated was already false.
            return null;
        }
        /// <summary>
        /// Builds and inserts the bottom flange plate for a source beam whose Rotation is BACK. The
        /// plate gets Rotation TOP as in the FRONT case, but every shift is mirrored: the height
        /// shift goes toward +, and the web-thickness shift applies from BEHIND instead of FRONT.
        /// </summary>
        private static PolyBeam CreateBottonPlateForBack(OriginalPolyBeamProperties beam, PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData platesProperties,
            ref bool isCreated)
        {
            // Returns null at once when an earlier part has already failed.
            if (isCreated)
            {
                PolyBeam bottonPlatePoly = new PolyBeam();
                double tempHeight, tempWidth, tempFlengeThlickenss;
                // The out arguments follow the helper's order: flangeThickness, width, height,
                // webThickness.
                AddPropertiesToBottonFlnage(beam, platesProperties, ref bottonPlatePoly, out tempFlengeThlickenss,
                    out tempWidth, out tempHeight, out double webThickness);
                // The plate follows the source beam's polyline.
                bottonPlatePoly.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
                bottonPlatePoly.Position.Plane = beam.PolyBeamPosition.Plane;
                bottonPlatePoly.Position.Rotation = Position.RotationEnum.TOP;
                bottonPlatePoly.Position.Depth = beam.PolyBeamPosition.Depth;
                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    // With Plane MIDDLE, for H = 200 and tf = 8, PlaneOffset = p + 100 − 4 = p +
                    // 96, the mirror of the FRONT-rotation bottom flange (p − 96).
                    bottonPlatePoly.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset+tempHeight/2d-tempFlengeThlickenss/2d;
                    bottonPlatePoly.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (bottonPlatePoly.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        // With Depth MIDDLE the flange moves −t/2 to clear the web. For t = 6 this
                        // gives d − 3.
                        bottonPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset-webThickness/2d;
                    }
                    else if (bottonPlatePoly.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        // With Depth BEHIND it moves the full t. For t = 6 this gives d + 6.
                        bottonPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+webThickness;
                    }
                    else
                    {
                        // The remaining Depth value, FRONT, keeps the beam's DepthOffset.
                        bottonPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                else if(beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    // With Plane RIGHT no height shift is needed for this flange, so PlaneOffset
                    // is kept.
                    bottonPlatePoly.Position.PlaneOffset =beam.PolyBeamPosition.PlaneOffset;
                    bottonPlatePoly.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (bottonPlatePoly.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        // The depth shifts in this branch repeat those of the MIDDLE branch,
                        // because they depend only on Depth.
                        bottonPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset-webThickness/2d;
                    }
                    else if (bottonPlatePoly.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        bottonPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+webThickness;
                    }
                    else
                    {
                        bottonPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                else
                {
                    // The remaining Plane value, LEFT, moves the flange the full H − tf. For H =
                    // 200 and tf = 8 this gives p + 192.
                    bottonPlatePoly.Position.PlaneOffset =beam.PolyBeamPosition.PlaneOffset+tempHeight-tempFlengeThlickenss;
                    bottonPlatePoly.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (bottonPlatePoly.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        bottonPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset-webThickness/2d;
                    }
                    else if (bottonPlatePoly.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        bottonPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+webThickness;
                    }
                    else
                    {
                        bottonPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }


                // A failed Insert clears the shared flag and returns null.
                if (!bottonPlatePoly.Insert())
                {
                    isCreated = false;
                    return null;
                }

                // Returns the inserted bottom flange plate.
                return bottonPlatePoly;
            }
            // Reached only when the flag was false on entry.
            return null;
        }
        /// <summary>
        /// Builds and inserts the bottom flange plate for a source beam whose Rotation is BELOW.
        /// The plate gets Rotation FRONT. The web-thickness shift goes into PlaneOffset and the
        /// height shift into DepthOffset, mirrored compared with the TOP-rotation bottom flange.
        /// </summary>
        private static PolyBeam CreateBottonPlateForBelow(OriginalPolyBeamProperties beam, PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData platesProperties,
            ref bool isCreated)
        {
            // Nothing is built when the shared flag is already false.
            if (isCreated)
            {
                PolyBeam bottonPlatePoly = new PolyBeam();
                double tempHeight, tempWidth, tempFlengeThlickenss;
                // The out arguments are in the helper's order: flangeThickness, width, height,
                // webThickness.
                AddPropertiesToBottonFlnage(beam, platesProperties, ref bottonPlatePoly, out tempFlengeThlickenss,
                    out tempWidth, out tempHeight, out double webThickness);
                // Same polyline as the source beam.
                bottonPlatePoly.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
                bottonPlatePoly.Position.Plane = beam.PolyBeamPosition.Plane;
                bottonPlatePoly.Position.Rotation = Position.RotationEnum.FRONT;
                bottonPlatePoly.Position.Depth = beam.PolyBeamPosition.Depth;
                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    // With Plane MIDDLE the flange moves +t/2 to clear the web. For t = 6 this
                    // gives p + 3.
                    bottonPlatePoly.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset+webThickness/2d;
                    bottonPlatePoly.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (bottonPlatePoly.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        // With Depth MIDDLE, for H = 200 and tf = 8, DepthOffset = d + 100 − 4 = d
                        // + 96.
                        bottonPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+tempHeight/2d-tempFlengeThlickenss/2d;

                    }
                    else if (bottonPlatePoly.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        // With Depth BEHIND the beam's DepthOffset is kept.
                        bottonPlatePoly.Position.DepthOffset =beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        // The remaining Depth value, FRONT, moves the flange the full H − tf. For
                        // H = 200 and tf = 8 this gives d + 192.
                        bottonPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+tempHeight-tempFlengeThlickenss;
                    }
                }
                else if(beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    // With Plane RIGHT no web shift is needed, so PlaneOffset is kept.
                    bottonPlatePoly.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    bottonPlatePoly.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (bottonPlatePoly.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        bottonPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+tempHeight/2d-tempFlengeThlickenss/2d;
                    }
                    else if (bottonPlatePoly.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        bottonPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        bottonPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+tempHeight-tempFlengeThlickenss;
                    }
                }
                else
                {
                    // The remaining Plane value, LEFT, moves the flange the full web thickness.
                    // For t = 6 this gives p + 6.
                    bottonPlatePoly.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset+webThickness;
                    bottonPlatePoly.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (bottonPlatePoly.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        bottonPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+tempHeight/2d-tempFlengeThlickenss/2d;
                    }
                    else if (bottonPlatePoly.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        bottonPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        bottonPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+tempHeight-tempFlengeThlickenss;
                    }
                }

                // On a failed Insert the flag is cleared and null is returned, so later parts
                // sharing the flag are skipped.
                if (!bottonPlatePoly.Insert())
                {
                    isCreated = false;
                    return null;
                }

                // Returns the inserted bottom flange plate.
                return bottonPlatePoly;
            }
            // Reached only when isCreated was false on entry.
            return null;
        }

        /// <summary>
        /// Builds and inserts the top flange plate for a source beam whose Rotation is FRONT. The
        /// plate gets Rotation TOP. The depth shifts equal those of the FRONT-rotation bottom
        /// flange, while the height shifts go the opposite way, so the two flanges land on opposite
        /// edges of the section.
        /// </summary>
        private static PolyBeam CreateTopPlateForFront(OriginalPolyBeamProperties beam, PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData platesProperties,
            ref bool isCreated)
        {
            // Returns null without building anything when an earlier part has failed.
            if (isCreated)
            {
                PolyBeam topPlatePoly = new PolyBeam();
                double tempHeight, tempWidth, tempFlengeThlickenss;
                // The out arguments follow AddPropertiesToTopFlange's order: flangeThickness,
                // width, height, webThickness.
                AddPropertiesToTopFlange(beam, platesProperties, ref topPlatePoly, out tempFlengeThlickenss,
                    out tempWidth, out tempHeight, out double webThickness);
                // Same polyline as the source beam.
                topPlatePoly.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
                topPlatePoly.Position.Plane = beam.PolyBeamPosition.Plane;
                topPlatePoly.Position.Rotation = Position.RotationEnum.TOP;
                topPlatePoly.Position.Depth = beam.PolyBeamPosition.Depth;
                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    // With Plane MIDDLE, for H = 200 and tf = 8, PlaneOffset = p + 100 − 4 = p +
                    // 96, where the bottom flange of the same beam gets p − 96.
                    topPlatePoly.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset+tempHeight/2d-tempFlengeThlickenss/2d;
                    topPlatePoly.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (topPlatePoly.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        // With Depth MIDDLE the flange is moved t/2 past the web. For t = 6 this
                        // gives d + 3.
                        topPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+webThickness/2d;
                    }
                    else if (topPlatePoly.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        // With Depth BEHIND the beam's DepthOffset is kept.
                        topPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        // The remaining Depth value, FRONT, moves the flange the full t. For t = 6
                        // this gives d + 6.
                        topPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+webThickness;
                    }
                }
                else if(beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    // With Plane RIGHT this flange needs no height shift, so PlaneOffset is kept.
                    // The bottom flange moves H − tf in this case.
                    topPlatePoly.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    topPlatePoly.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (topPlatePoly.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        topPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+webThickness/2d;
                    }
                    else if (topPlatePoly.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        topPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        topPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+webThickness;
                    }
                }
                else
                {
                    // The remaining Plane value, LEFT, moves the flange H − tf. For H = 200 and tf
                    // = 8 this gives p + 192.
                    topPlatePoly.Position.PlaneOffset =beam.PolyBeamPosition.PlaneOffset+tempHeight-tempFlengeThlickenss;
                    topPlatePoly.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (topPlatePoly.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        topPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+webThickness/2d;
                    }
                    else if (topPlatePoly.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        topPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        topPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+webThickness;
                    }
                }


                // A failed Insert clears the shared flag and returns null.
                if (!topPlatePoly.Insert())
                {
                    isCreated = false;
                    return null;
                }

                // Returns the inserted top flange plate.
                return topPlatePoly;
            }
            // Reached only when the flag was false on entry.
            return null;
        }
        /// <summary>
        /// Builds and inserts the top flange plate for a source beam whose Rotation is TOP. The
        /// plate gets Rotation FRONT. The plane shifts equal those of the TOP-rotation bottom
        /// flange, while the depth shifts go the opposite way.
        /// </summary>
        private static PolyBeam CreateTopPlateForTop(OriginalPolyBeamProperties beam, PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData platesProperties,
            ref bool isCreated)
        {
            // A false flag on entry means a previous part failed, so null is returned.
            if (isCreated)
            {
                PolyBeam topPlatePoly = new PolyBeam();
                double tempHeight, tempWidth, tempFlengeThlickenss;
                // The out arguments follow the helper's order: flangeThickness, width, height,
                // webThickness.
                AddPropertiesToTopFlange(beam, platesProperties, ref topPlatePoly, out tempFlengeThlickenss,
                    out tempWidth, out tempHeight, out double webThickness);
                // Same polyline as the source beam.
                topPlatePoly.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
                topPlatePoly.Position.Plane = beam.PolyBeamPosition.Plane;
                topPlatePoly.Position.Rotation = Position.RotationEnum.FRONT;
                topPlatePoly.Position.Depth = beam.PolyBeamPosition.Depth;
                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    // With Plane MIDDLE the flange moves −t/2 to clear the web. For t = 6 this
                    // gives p − 3.
                    topPlatePoly.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset-webThickness/2d;
                    topPlatePoly.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (topPlatePoly.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        // With Depth MIDDLE, for H = 200 and tf = 8, DepthOffset = d + 96, where
                        // the bottom flange of the same beam gets d − 96.
                        topPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+tempHeight/2d-tempFlengeThlickenss/2d;
                    }
                    else if (topPlatePoly.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        // With Depth BEHIND the beam's DepthOffset is kept.
                        topPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        // The remaining Depth value, FRONT, moves the flange the full H − tf. For
                        // H = 200 and tf = 8 this gives d + 192.
                        topPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+tempHeight-tempFlengeThlickenss;
                    }
                }
                else if(beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    // With Plane RIGHT the flange moves the full web thickness. For t = 6 this
                    // gives p + 6.
                    topPlatePoly.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset+webThickness;
                    topPlatePoly.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (topPlatePoly.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        topPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+tempHeight/2d-tempFlengeThlickenss/2d;
                    }
                    else if (topPlatePoly.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        topPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        topPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+tempHeight-tempFlengeThlickenss;
                    }
                }
                else
                {
                    // The remaining Plane value, LEFT, keeps the beam's PlaneOffset.
                    topPlatePoly.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    topPlatePoly.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (topPlatePoly.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        topPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+tempHeight/2d-tempFlengeThlickenss/2d;
                    }
                    else if (topPlatePoly.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        topPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        topPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+tempHeight-tempFlengeThlickenss;
                    }
                }


                // When Insert fails, the shared flag is cleared so later builders skip their work,
                // and null is returned.
                if (!topPlatePoly.Insert())
                {
                    isCreated = false;
                    return null;
                }

                // Returns the inserted top flange plate.
                return topPlatePoly;
            }
            // Reached only when isCreated was already false.
            return null;
        }
        /// <summary>
        /// Builds and inserts the top flange plate for a source beam whose Rotation is BACK. The
        /// plate gets Rotation TOP. The depth shifts equal those of the BACK-rotation bottom
        /// flange, while the height shifts are mirrored.
        /// </summary>
        private static PolyBeam CreateTopPlateForBack(OriginalPolyBeamProperties beam, PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData platesProperties,
            ref bool isCreated)
        {
            // Returns null at once when an earlier part has already failed.
            if (isCreated)
            {
                PolyBeam topPlatePoly = new PolyBeam();
                double tempHeight, tempWidth, tempFlengeThlickenss;
                // The out arguments follow the helper's order: flangeThickness, width, height,
                // webThickness.
                AddPropertiesToTopFlange(beam, platesProperties, ref topPlatePoly, out tempFlengeThlickenss,
                    out tempWidth, out tempHeight, out double webThickness);
                // Same polyline as the source beam.
                topPlatePoly.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
                topPlatePoly.Position.Plane = beam.PolyBeamPosition.Plane;
                topPlatePoly.Position.Rotation = Position.RotationEnum.TOP;
                topPlatePoly.Position.Depth = beam.PolyBeamPosition.Depth;
                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    // With Plane MIDDLE, for H = 200 and tf = 8, PlaneOffset = p − 96, where the
                    // BACK-rotation bottom flange gets p + 96.
                    topPlatePoly.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset-tempHeight/2d+tempFlengeThlickenss/2d;
                    topPlatePoly.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (topPlatePoly.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        // With Depth MIDDLE the flange moves −t/2. For t = 6 this gives d − 3.
                        topPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset-webThickness/2d;
                    }
                    else if (topPlatePoly.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        // With Depth BEHIND it moves the full t. For t = 6 this gives d + 6.
                        topPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+webThickness;
                    }
                    else
                    {
                        // The remaining Depth value, FRONT, keeps the beam's DepthOffset.
                        topPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                else if(beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    // With Plane RIGHT the flange moves H − tf. For H = 200 and tf = 8 this gives
                    // p + 192.
                    topPlatePoly.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset+tempHeight-tempFlengeThlickenss;
                    topPlatePoly.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (topPlatePoly.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        topPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset-webThickness/2d;
                    }
                    else if (topPlatePoly.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        topPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+webThickness;
                    }
                    else
                    {
                        topPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                else
                {
                    // The remaining Plane value, LEFT, keeps the beam's PlaneOffset.
                    topPlatePoly.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    topPlatePoly.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (topPlatePoly.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        topPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset-webThickness/2d;
                    }
                    else if (topPlatePoly.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        topPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+webThickness;
                    }
                    else
                    {
                        topPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }


                // A failed Insert clears the shared flag and returns null.
                if (!topPlatePoly.Insert())
                {
                    isCreated = false;
                    return null;
                }

                // Returns the inserted top flange plate.
                return topPlatePoly;
            }
            // Reached only when the flag was false on entry.
            return null;
        }
        /// <summary>
        /// Builds and inserts the top flange plate for a source beam whose Rotation is BELOW. The
        /// plate gets Rotation FRONT. The plane shifts equal those of the BELOW-rotation bottom
        /// flange, while the depth shifts run the other way.
        /// </summary>
        private static PolyBeam CreateTopPlateForBelow(OriginalPolyBeamProperties beam, PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData platesProperties,
            ref bool isCreated)
        {
            // Nothing is built when the shared flag is already false.
            if (isCreated)
            {
                PolyBeam topPlatePoly = new PolyBeam();
                double tempHeight, tempWidth, tempFlengeThlickenss;
                // The out arguments follow the helper's order: flangeThickness, width, height,
                // webThickness.
                AddPropertiesToTopFlange(beam, platesProperties, ref topPlatePoly, out tempFlengeThlickenss,
                    out tempWidth, out tempHeight, out double webThickness);
                // Same polyline as the source beam.
                topPlatePoly.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
                topPlatePoly.Position.Plane = beam.PolyBeamPosition.Plane;
                topPlatePoly.Position.Rotation = Position.RotationEnum.FRONT;
                topPlatePoly.Position.Depth = beam.PolyBeamPosition.Depth;
                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    // With Plane MIDDLE the flange moves +t/2 to clear the web. For t = 6 this
                    // gives p + 3.
                    topPlatePoly.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset+webThickness/2d;
                    topPlatePoly.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (topPlatePoly.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        // With Depth MIDDLE, for H = 200 and tf = 8, DepthOffset = d − 96, where
                        // the BELOW-rotation bottom flange gets d + 96.
                        topPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset-tempHeight/2d+tempFlengeThlickenss/2d;
                    }
                    else if (topPlatePoly.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        // With Depth BEHIND the flange moves the full H − tf. For H = 200 and tf =
                        // 8 this gives d + 192.
                        topPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+tempHeight-tempFlengeThlickenss;
                    }
                    else
                    {
                        // The remaining Depth value, FRONT, keeps the beam's DepthOffset.
                        topPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                else if(beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    // With Plane RIGHT no web shift is needed, so PlaneOffset is kept.
                    topPlatePoly.Position.PlaneOffset =  beam.PolyBeamPosition.PlaneOffset;
                    topPlatePoly.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (topPlatePoly.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        topPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset-tempHeight/2d+tempFlengeThlickenss/2d;
                    }
                    else if (topPlatePoly.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        topPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+tempHeight-tempFlengeThlickenss;
                    }
                    else
                    {
                        topPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                else
                {
                    // The remaining Plane value, LEFT, moves the flange the full web thickness.
                    // For t = 6 this gives p + 6.
                    topPlatePoly.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset+webThickness;
                    topPlatePoly.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (topPlatePoly.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        topPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset-tempHeight/2d+tempFlengeThlickenss/2d;
                    }
                    else if (topPlatePoly.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        topPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+tempHeight-tempFlengeThlickenss;
                    }
                    else
                    {
                        topPlatePoly.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }


                // On a failed Insert the flag is cleared and null is returned, so later parts
                // sharing the flag are skipped.
                if (!topPlatePoly.Insert())
                {
                    isCreated = false;
                    return null;
                }

                // Returns the inserted top flange plate.
                return topPlatePoly;
            }
            // Reached only when isCreated was false on entry.
            return null;
        }
        

        /// <summary>
        /// Creates the web plate by choosing the builder that matches the source beam's Rotation.
        /// The result is null when the flag was already false or when Insert failed, so callers
        /// must check for null and read isCreated afterwards.
        /// </summary>
        public PolyBeam CreateWeb(OriginalPolyBeamProperties beam, PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData platesProperties, ref bool isCreated)
        {
            // This empty, uninserted PolyBeam is returned only if the rotation matches none of the
            // four cases. Each case replaces it with the builder's result, which may be null.
            PolyBeam webPoly = new PolyBeam();

            // The four cases cover BACK, BELOW, FRONT and TOP, and each sends the same beam,
            // settings and flag on to its builder.
            switch (beam.PolyBeamPosition.Rotation)
            {
                case Position.RotationEnum.BACK:
                    webPoly = CreateWebPlateForBack(beam, platesProperties, ref isCreated);
                    break;
                case Position.RotationEnum.BELOW:
                    webPoly = CreateWebPlateForBelow(beam, platesProperties, ref isCreated);
                    break;
                case Position.RotationEnum.FRONT:
                    webPoly = CreateWebPlateForFront(beam, platesProperties, ref isCreated);
                    break;
                case Position.RotationEnum.TOP:
                    webPoly = CreateWebPlateForTop(beam, platesProperties, ref isCreated);
                    break;

            }

            return webPoly;
        }

        /// <summary>
        /// Creates the bottom flange plate by choosing the builder that matches the source beam's
        /// Rotation. It returns null when the flag was already false or Insert failed, and in that
        /// case isCreated is false afterwards.
        /// </summary>
        public PolyBeam CreateBottonFlange(OriginalPolyBeamProperties beam, PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData platesProperties, ref bool isCreated)
        {
            // Returned as it is only when no case matches. Otherwise it is replaced by the
            // builder's inserted plate or by null.
            PolyBeam bottonFlangePolyBeam = new PolyBeam();
            switch (beam.PolyBeamPosition.Rotation)
            {
                case Position.RotationEnum.BACK:
                    bottonFlangePolyBeam = CreateBottonPlateForBack(beam, platesProperties, ref isCreated);
                    break;
                case Position.RotationEnum.BELOW:
                    bottonFlangePolyBeam = CreateBottonPlateForBelow(beam, platesProperties, ref isCreated);
                    break;
                case Position.RotationEnum.FRONT:
                    bottonFlangePolyBeam = CreateBottonPlateForFront(beam, platesProperties, ref isCreated);
                    break;
                case Position.RotationEnum.TOP:
                    bottonFlangePolyBeam = CreateBottonPlateForTop(beam, platesProperties, ref isCreated);
                    break;

            }

            return bottonFlangePolyBeam;
        }

        /// <summary>
        /// Creates the top flange plate by choosing the builder that matches the source beam's
        /// Rotation, with the same null and flag behaviour as CreateWeb and CreateBottonFlange.
        /// </summary>
        public PolyBeam CreateTopFlange(OriginalPolyBeamProperties beam, PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData platesProperties, ref bool isCreated)
        {
            // Returned as it is only when no case matches. Otherwise it is replaced by the
            // builder's result.
            PolyBeam topFangePolyBeam = new PolyBeam();
            switch (beam.PolyBeamPosition.Rotation)
            {
                case Position.RotationEnum.BACK:
                    topFangePolyBeam = CreateTopPlateForBack(beam, platesProperties, ref isCreated);
                    break;
                case Position.RotationEnum.BELOW:
                    topFangePolyBeam = CreateTopPlateForBelow(beam, platesProperties, ref isCreated);
                    break;
                case Position.RotationEnum.FRONT:
                    topFangePolyBeam = CreateTopPlateForFront(beam, platesProperties, ref isCreated);
                    break;
                case Position.RotationEnum.TOP:
                    topFangePolyBeam = CreateTopPlateForTop(beam, platesProperties, ref isCreated);
                    break;

            }

            return topFangePolyBeam;
        }
        /// <summary>
        /// Fills the bottom flange plate's numbering, profile, material, name and class, and
        /// returns the thicknesses and section sizes that its builder uses for the offsets. The
        /// outputs come in the order flangeThickness, width, height, webThic.
        /// </summary>
        private static void AddPropertiesToBottonFlnage(OriginalPolyBeamProperties beam, PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData platesProperties, ref PolyBeam bottonPlate,
            out double flangeThickness, out double width, out double height, out double webThic)
        {
            // The part prefix and start number come from the C-profile bottom flange settings. The
            // assembly prefix and start number are shared by all three plates.
            bottonPlate.PartNumber.Prefix = platesProperties.CBottonPartMarkPrefix;
            bottonPlate.PartNumber.StartNumber = platesProperties.CBottonPartStartNumber;
            bottonPlate.AssemblyNumber.Prefix = platesProperties.AssemblyMarkPrefix;
            bottonPlate.AssemblyNumber.StartNumber = platesProperties.AssemblyStartNumber;
            flangeThickness = beam.PolyBeamFlangeThickness;
            webThic = flangeThickness;
            // A positive plate-flange thickness on the source beam is used for both the flange and
            // the web thickness. Zero or a negative value falls back to the beam's own flange and
            // web thicknesses.
            if (beam.PolyBeamPlateFlangeThickness > 0)
            {
                flangeThickness = beam.PolyBeamPlateFlangeThickness;
                webThic = beam.PolyBeamPlateFlangeThickness;
            }
            else
            {
                flangeThickness = beam.PolyBeamFlangeThickness;
                webThic = beam.PolyBeamWebThickness;
            }
            // H and W are returned so the builders can compute their shifts, for example H − tf
            // and (W − t)/2.
            height = beam.PolyBeamHeight;
            width = beam.PolyBeamWidth;
            var prefix = platesProperties.ProfilePrefix;
            // PlateDimensionOrder 0 writes the plate width first and the thickness second. Any
            // other value reverses the two.
            if (platesProperties.PlateDimensionOrder == 0)
            {
                // The flange width is W − t, so the flange and the web together span W. Example: W
                // = 80, t = 6, tf = 8 gives the prefix followed by 74*8. Doubles are turned into
                // text using the current culture, so a value such as 7.5 can come out as 7,5. The
                // Replace turns it back to 7.5.
                string temp = prefix + (width - webThic) + "*" + flangeThickness;
                bottonPlate.Profile.ProfileString = temp.Replace(",", ".");
            }
            else
            {
                // Same numbers as above in reverse order. For the example this gives the prefix
                // followed by 8*74.
                string temp = prefix + flangeThickness + "*" + (width - webThic);
                bottonPlate.Profile.ProfileString = temp.Replace(",", ".");
            }
            // Material and class are taken from the source beam. The name comes from the plugin's
            // bottom flange setting.
            bottonPlate.Material = beam.PolyBeamMaterial;
            bottonPlate.Name = platesProperties.CBottonName;
            bottonPlate.Class = beam.PolyBeamClass;
        }
        /// <summary>
        /// The outputs come in the order flangeThickness, height, width. The flange helpers return
        /// flangeThickness, width, height instead.
        /// </summary>
        private static void AddPropertiesToWeb(OriginalPolyBeamProperties beam, PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData platesProperties,
            ref PolyBeam webPlate, out double flangeThickness, out double height, out double width, out double webThic)
        {
            // The web plate's part numbering comes from the C-profile web settings, and its
            // assembly numbering from the settings shared with the flanges.
            webPlate.PartNumber.Prefix = platesProperties.CWebPartMarkPrefix;
            webPlate.PartNumber.StartNumber = platesProperties.CWebPartStartNumber;
            webPlate.AssemblyNumber.Prefix = platesProperties.AssemblyMarkPrefix;
            webPlate.AssemblyNumber.StartNumber = platesProperties.AssemblyStartNumber;
            flangeThickness = beam.PolyBeamFlangeThickness;
            webThic = flangeThickness;
            // The same thickness rule as for the flanges applies. A positive plate-flange
            // thickness replaces both thicknesses, and otherwise the beam's flange and web values
            // are used.
            if (beam.PolyBeamPlateFlangeThickness > 0)
            {
                flangeThickness = beam.PolyBeamPlateFlangeThickness;
                webThic = beam.PolyBeamPlateFlangeThickness;
            }
            else
            {
                flangeThickness = beam.PolyBeamFlangeThickness;
                webThic = beam.PolyBeamWebThickness;
            }
            height = beam.PolyBeamHeight;
            width = beam.PolyBeamWidth;
            var prefix = platesProperties.ProfilePrefix;

            // PlateDimensionOrder 0 writes the height before the web thickness. Any other value
            // writes the thickness first.
            if (platesProperties.PlateDimensionOrder == 0)
            {
                // The web spans the full height H while the flanges use W − t, so the web runs
                // past both flanges at full height. Example: H = 200, t = 6 gives the prefix
                // followed by 200*6. Commas from a decimal-comma culture are replaced by points.
                string temp = prefix + height + "*" + webThic;
                webPlate.Profile.ProfileString = temp.Replace(",", ".");
            }
            else
            {
                // The reversed order. For the example this gives the prefix followed by 6*200.
                string temp = prefix + webThic + "*" + height;
                webPlate.Profile.ProfileString = temp.Replace(",", ".");
            }
            // Material and class come from the source beam, and the name from the plugin's web
            // setting.
            webPlate.Material = beam.PolyBeamMaterial;
            webPlate.Name = platesProperties.CWebName;
            webPlate.Class = beam.PolyBeamClass;
        }

        /// <summary>
        /// Fills the top flange plate in the same way as the bottom flange helper, with the same
        /// output order: flangeThickness, width, height, webThic. It differs only in using the top
        /// flange part numbering and name settings.
        /// </summary>
        private static void AddPropertiesToTopFlange(OriginalPolyBeamProperties beam, PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData platesProperties,
            ref PolyBeam topPlate, out double flangeThickness, out double width, out double height, out double webThic)
        {
            // The top flange has its own part prefix and start number. Its assembly numbering is
            // shared with the web and the bottom flange.
            topPlate.PartNumber.Prefix = platesProperties.CTopPartMarkPrefix;
            topPlate.PartNumber.StartNumber = platesProperties.CTopPartStartNumber;
            topPlate.AssemblyNumber.Prefix = platesProperties.AssemblyMarkPrefix;
            topPlate.AssemblyNumber.StartNumber = platesProperties.AssemblyStartNumber;
            height = beam.PolyBeamHeight;
            width = beam.PolyBeamWidth;
            // A positive plate-flange thickness is used for both thicknesses. Zero or a negative
            // value falls back to the beam's flange and web thicknesses.
            if (beam.PolyBeamPlateFlangeThickness > 0)
            {
                flangeThickness = beam.PolyBeamPlateFlangeThickness;
                webThic = beam.PolyBeamPlateFlangeThickness;
            }
            else
            {
                flangeThickness = beam.PolyBeamFlangeThickness;
                webThic = beam.PolyBeamWebThickness;
            }
            var prefix = platesProperties.ProfilePrefix;

            // The profile text is built as for the bottom flange: (W − t) and tf, in the order
            // chosen by PlateDimensionOrder. For W = 80, t = 6, tf = 8 this gives the prefix
            // followed by 74*8 for order 0.
            if (platesProperties.PlateDimensionOrder == 0)
            {
                string temp = prefix + (width - webThic) + "*" + flangeThickness;
                topPlate.Profile.ProfileString = temp.Replace(",", ".");
            }
            else
            {
                string temp = prefix + flangeThickness + "*" + (width - webThic);
                topPlate.Profile.ProfileString = temp.Replace(",", ".");
            }
            // Material and class come from the source beam, and the name from the plugin's top
            // flange setting.
            topPlate.Material = beam.PolyBeamMaterial;
            topPlate.Name = platesProperties.CTopName;
            topPlate.Class = beam.PolyBeamClass;
        }
    }
}
