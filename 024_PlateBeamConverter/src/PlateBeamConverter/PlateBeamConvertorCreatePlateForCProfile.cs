/*
 * Builds three plates, one web and two flanges, that follow a channel-shaped member's polygon path
 * and sit where that member's section parts would be. CreateWeb, CreateTopFlange and
 * CreateBottonFlange each switch on the member's rotation and call one private creator per
 * rotation. Each creator gets numbering, profile, material, name and class from an AddProperties
 * helper, which also returns the section sizes. It then copies the member's position, shifts
 * PlaneOffset or DepthOffset by amounts chosen from the plane and depth settings, and inserts the
 * plate. A ref flag shared with the caller gates every creator, and a failed insert clears it.
 * Passing one flag through successive calls therefore stops the later plates after the first
 * failure.
 */
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;

namespace PlateBeamConverter
{
    /// <summary>
    /// Has no fields. The three public methods are instance methods that only dispatch, while every
    /// creator and helper is static. Nothing is kept between calls, so one instance can handle any
    /// number of members in turn.
    /// </summary>
    public class PlateBeamConvertorCreatePlateForCProfile
    {
        /// <summary>
        /// Web plate for a member with FRONT rotation. The web keeps the member's plane offset and
        /// moves only along the depth axis, by an amount set by width and web thickness.
        /// </summary>
        private static PolyBeam CreateWebPlateForFront(OriginalPolyBeamProperties beam,
                                                      ProfileProperties platesProperties, ref bool isCreated)
        {
            // isCreated is a gate shared with the caller. If it arrives false, nothing is built
            // and null comes back at the end. This method only ever sets it to false, on a failed
            // insert, and never to true.
            if (isCreated)
            {
                // A new plate on every call. It only reaches the model through the Insert at the
                // end, so an early return would leave nothing behind.
                var webPlate = new PolyBeam();
                double height;
                double width;
                double flangeThickness;
                // The helper fills numbering, profile, material, name and class, and hands back
                // the sizes. Only width and webThickness feed the offsets in this method. Height
                // only sizes the web profile inside the helper.
                AddPropertiesToWeb(beam, platesProperties, ref webPlate, out flangeThickness, out height, out width, out double webThickness);
                // The plate follows the member's own polygon points. Web and flanges therefore all
                // run along the same path as the member and differ only in their position
                // settings.
                webPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
                // All three plane branches assign the same values with the same depth formulas.
                // For a FRONT member, the plane setting therefore never changes where the web
                // goes; only the depth choice does.
                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    // Plane, rotation, depth and both remaining offsets come straight from the
                    // member. The web keeps the member's rotation, unlike the flanges, which set a
                    // rotation of their own.
                    webPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    webPlate.Position.Rotation = (beam.PolyBeamPosition.Rotation);
                    webPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    webPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                    if (webPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        // Depth MIDDLE puts the member centre on the reference line, so the web
                        // moves half of (width - webThickness): with a 6 web, DepthOffset - 40 + 3 =
                        // DepthOffset - 37.
                        webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - width / 2 + webThickness / 2;
                    }
                    else if (webPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        // Depth BEHIND moves the web across the full (width - webThickness):
                        // with a 6 web, DepthOffset + 80 - 6 = DepthOffset + 74. This is twice the MIDDLE shift
                        // with the opposite sign.
                        webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width - webThickness;
                    }
                    else
                    {
                        // The remaining depth value, FRONT, needs no shift, so the web starts at
                        // the member's own depth offset.
                        webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                else if(beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    // Plane RIGHT copies the member position exactly as the MIDDLE branch does.
                    webPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    webPlate.Position.Rotation = (beam.PolyBeamPosition.Rotation);
                    webPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    webPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                    if (webPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        // Same MIDDLE formula as above, with other numbers: width 100 and a web of
                        // 8 give DepthOffset - 50 + 4 = DepthOffset - 46.
                        webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - width / 2 + webThickness / 2;
                    }
                    else if (webPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        // Same BEHIND formula: width 100 and web 8 give DepthOffset + 92, twice
                        // 46.
                        webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width - webThickness;
                    }
                    else
                    {
                        webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                else
                {
                    // Any other plane (LEFT) also keeps the member's plane, rotation and offsets
                    // unchanged.
                    webPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    webPlate.Position.Rotation = (beam.PolyBeamPosition.Rotation);
                    webPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    webPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                    if (webPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - width / 2 + webThickness / 2;
                    }
                    else if (webPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        // BEHIND with width 120 and web 10 gives DepthOffset + 110. MIDDLE would
                        // give - 55, and FRONT 0.
                        webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width - webThickness;
                    }
                    else
                    {
                        webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                // Insert adds the plate to the model and returns false when it cannot. The flag is
                // then cleared so that later creators sharing it skip their plates. Null is
                // returned rather than a plate object that never reached the model.
                if (!webPlate.Insert())
                {
                    isCreated = false;
                    return null;
                }
                // The returned plate is already in the model. Any later change to it would need
                // another model call to take effect there.
                return webPlate;
            }
            // Reached only when the flag arrived false. No plate is made, and the flag stays false
            // for the caller.
            return null;
        }
        /// <summary>
        /// Web plate for a member with TOP rotation. The rotation and depth are copied and only the
        /// plane choice moves the web. Every depth branch keeps the member's DepthOffset, so here
        /// the web shifts along the plane axis rather than the depth axis as in the FRONT case.
        /// </summary>
        private static PolyBeam CreateWebPlateForTop(OriginalPolyBeamProperties beam,
                                                     ProfileProperties platesProperties, ref bool isCreated)
        {
            if (isCreated)
            {
                var webPlate = new PolyBeam();
                double height;
                double width;
                double flangeThickness;
                // Only width and webThickness matter for the shifts below. The other returned
                // sizes serve the profile set inside the helper.
                AddPropertiesToWeb(beam, platesProperties, ref webPlate, out flangeThickness, out height, out width, out double webThickness);
                webPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    webPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    webPlate.Position.Rotation = (beam.PolyBeamPosition.Rotation);
                    webPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    // Plane MIDDLE moves the web half of (width - webThickness): width 80 and web
                    // 6 give PlaneOffset + 40 - 3 = PlaneOffset + 37.
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + width / 2 - webThickness / 2;
                    webPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                    // The three depth branches assign the same DepthOffset, so for a TOP member
                    // the depth setting never moves the web.
                    if (webPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else if (webPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    webPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    webPlate.Position.Rotation = (beam.PolyBeamPosition.Rotation);
                    webPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    // Plane RIGHT needs no plane shift. With width 80 and web 6 the shifts are
                    // MIDDLE +37, RIGHT 0 and LEFT +74.
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    webPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                    // As in the MIDDLE-plane branch, every depth value keeps the member's
                    // DepthOffset.
                    if (webPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else if (webPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                else
                {
                    webPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    webPlate.Position.Rotation = (beam.PolyBeamPosition.Rotation);
                    webPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    // Any other plane (LEFT) moves the web the full width - webThickness, twice
                    // the MIDDLE shift: width 100 and web 8 give PlaneOffset + 92.
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + width - webThickness;
                    webPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                    if (webPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else if (webPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                // Same failure handling as the other creators: a false Insert clears the shared
                // flag and returns null.
                if (!webPlate.Insert())
                {
                    isCreated = false;
                    return null;
                }
                return webPlate;
            }
            return null;
        }
        /// <summary>
        /// Web plate for a member with BACK rotation. The plane offset is copied and only the depth
        /// choice moves the web, the other way round from FRONT. With width 80 and web 6, BACK
        /// gives MIDDLE +37, BEHIND 0 and FRONT +74, where FRONT gives -37, +74 and 0.
        /// </summary>
        private static PolyBeam CreateWebPlateForBack(OriginalPolyBeamProperties beam,
                                                      ProfileProperties platesProperties, ref bool isCreated)
        {
            if (isCreated)
            {
                var webPlate = new PolyBeam();
                double height;
                double width;
                double flangeThickness;
                // width and webThickness drive the depth shift here. Height goes only into the web
                // profile.
                AddPropertiesToWeb(beam, platesProperties, ref webPlate, out flangeThickness, out height, out width, out double webThickness);
                webPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
                // As for FRONT, the three plane branches assign the same values, so the plane
                // setting never changes where the web goes.
                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    webPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    webPlate.Position.Rotation = (beam.PolyBeamPosition.Rotation);
                    webPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    webPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                    if (webPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        // Depth MIDDLE adds half of (width - webThickness): width 120 and web 10
                        // give DepthOffset + 55.
                        webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width / 2 - webThickness / 2;
                    }
                    else if (webPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        // Depth BEHIND keeps the member's depth offset unchanged.
                        webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        // Depth FRONT adds the full width - webThickness: width 120 and web 10
                        // give DepthOffset + 110.
                        webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width - webThickness;
                    }
                }
                else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    webPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    webPlate.Position.Rotation = (beam.PolyBeamPosition.Rotation);
                    webPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    webPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                    if (webPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        // Same MIDDLE shift as in the MIDDLE-plane branch: width 80 and web 6 give
                        // + 37.
                        webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width / 2 - webThickness / 2;
                    }
                    else if (webPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        // Same FRONT shift: width 80 and web 6 give + 74.
                        webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width - webThickness;
                    }
                }
                else
                {
                    webPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    webPlate.Position.Rotation = (beam.PolyBeamPosition.Rotation);
                    webPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    webPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                    if (webPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        // The LEFT branch uses the same three depth shifts as the other planes.
                        webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width / 2 - webThickness / 2;
                    }
                    else if (webPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width - webThickness;
                    }
                }
                // A failed Insert clears the flag and returns null, as in every creator.
                if (!webPlate.Insert())
                {
                    isCreated = false;
                    return null;
                }
                return webPlate;
            }
            return null;
        }
        /// <summary>
        /// Web plate for a member with BELOW rotation. Only the plane choice moves the web, the
        /// other way round from TOP. Width 80 and web 6 give MIDDLE -37, RIGHT +74 and LEFT 0,
        /// where TOP gives +37, 0 and +74. The depth offset is always the member's own.
        /// </summary>
        private static PolyBeam CreateWebPlateForBelow(OriginalPolyBeamProperties beam,
                                                       ProfileProperties platesProperties, ref bool isCreated)
        {
            if (isCreated)
            {
                var webPlate = new PolyBeam();
                double height;
                double width;
                double flangeThickness;
                // As in the TOP case, width and webThickness set the plane shift, and height only
                // sizes the profile.
                AddPropertiesToWeb(beam, platesProperties, ref webPlate, out flangeThickness, out height, out width, out double webThickness);
                webPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    webPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    webPlate.Position.Rotation = (beam.PolyBeamPosition.Rotation);
                    webPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    // Plane MIDDLE takes off half of (width - webThickness): width 100 and web 8
                    // give PlaneOffset - 50 + 4 = PlaneOffset - 46.
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset - width / 2 + webThickness / 2;
                    webPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                    // Every depth branch keeps the member's DepthOffset, so the depth setting
                    // never moves this web.
                    if (webPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else if (webPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    webPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    webPlate.Position.Rotation = (beam.PolyBeamPosition.Rotation);
                    webPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    // Plane RIGHT adds the full width - webThickness: width 100 and web 8 give
                    // PlaneOffset + 92.
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + width - webThickness;
                    webPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                    if (webPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else if (webPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                else
                {
                    webPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                    webPlate.Position.Rotation = (beam.PolyBeamPosition.Rotation);
                    webPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                    // Any other plane (LEFT) keeps the member's plane offset.
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    webPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                    if (webPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else if (webPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                // A false Insert clears the shared flag so that later plates are skipped, and null
                // is returned.
                if (!webPlate.Insert())
                {
                    isCreated = false;
                    return null;
                }
                return webPlate;
            }
            return null;
        }
        /// <summary>
        /// Bottom flange plate for a member with FRONT rotation. The plane choice moves the plate
        /// by height and flange thickness, and the depth choice by web thickness. The plane shifts
        /// fall on the opposite side from the top flange built for the same member.
        /// </summary>
        private static PolyBeam CreateBottonPlateForFront(OriginalPolyBeamProperties beam,
                                                          ProfileProperties platesProperties, ref bool isCreated)
        {
            if (isCreated)
            {
                var bottonPlate = new PolyBeam();
                double width;
                double height;
                double flangeThickness;
                // The flange helpers return width before height, while the web helper returns
                // height before width. Each call here matches its own helper's order, so changing
                // the order on one side only would swap the two sizes without any compile error.
                AddPropertiesToBottonFlnage(beam, platesProperties, ref bottonPlate, out flangeThickness, out width,
                                            out height, out double webThickness);
                // Same polygon points as the member, so the flange runs the member's full path,
                // like the web.
                bottonPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
                bottonPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                // Set to TOP rather than copied from the member, unlike the web. The plane shifts
                // below therefore use height and flange thickness instead of width.
                bottonPlate.Position.Rotation = Position.RotationEnum.TOP;
                bottonPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    // Plane MIDDLE: height 200 and flange 9 give PlaneOffset - 100 + 4.5 =
                    // PlaneOffset - 95.5.
                    bottonPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset - height / 2 + flangeThickness / 2;
                    bottonPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (bottonPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        // In every plane branch the depth shift depends only on web thickness:
                        // with a 6 web, MIDDLE +3, BEHIND 0, FRONT +6.
                        bottonPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + webThickness / 2;
                    }
                    else if (bottonPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        bottonPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        bottonPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + webThickness;
                    }
                }
                else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    // Plane RIGHT adds the full height - flangeThickness: height 200 and flange 9
                    // give + 191, twice the MIDDLE shift with the opposite sign.
                    bottonPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + height - flangeThickness;
                    bottonPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (bottonPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        // The depth shifts repeat in every plane branch: half the web thickness
                        // for MIDDLE, the full web thickness for FRONT.
                        bottonPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + webThickness / 2;
                    }
                    else if (bottonPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        bottonPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        bottonPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + webThickness;
                    }
                }
                else
                {
                    // Any other plane (LEFT) keeps the member's plane offset, so height 200 and
                    // flange 9 give shifts of MIDDLE -95.5, RIGHT +191 and LEFT 0.
                    bottonPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    bottonPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (bottonPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        bottonPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + webThickness / 2;
                    }
                    else if (bottonPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        bottonPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        bottonPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + webThickness;
                    }
                }
                // A failed Insert clears the flag and returns null.
                if (!bottonPlate.Insert())
                {
                    isCreated = false;
                    return null;
                }
                return bottonPlate;
            }
            return null;
        }
        /// <summary>
        /// Bottom flange for a member with TOP rotation. The roles are swapped from the FRONT case:
        /// the plane choice moves the plate by web thickness, and the depth choice by height and
        /// flange thickness.
        /// </summary>
        private static PolyBeam CreateBottonPlateForTop(OriginalPolyBeamProperties beam,
                                                        ProfileProperties platesProperties, ref bool isCreated)
        {
            if (isCreated)
            {
                var bottonPlate = new PolyBeam();
                double width;
                double height;
                double flangeThickness;
                // flangeThickness, height and webThickness set the offsets here. width only sizes
                // the flange profile inside the helper.
                AddPropertiesToBottonFlnage(beam, platesProperties, ref bottonPlate, out flangeThickness, out width,
                                            out height, out double webThickness);
                bottonPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
                bottonPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                // Set to FRONT, not copied from the member. TOP and BELOW members get FRONT
                // flanges, while FRONT and BACK members get TOP flanges.
                bottonPlate.Position.Rotation = Position.RotationEnum.FRONT;
                bottonPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    // Plane MIDDLE takes off half the web thickness, 3 for a web of 6. RIGHT adds
                    // 6, and LEFT leaves the offset alone.
                    bottonPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset - webThickness / 2;
                    bottonPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (bottonPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        // Depth MIDDLE: height 200 and flange 9 give DepthOffset - 95.5. BEHIND
                        // gives + 191 and FRONT 0.
                        bottonPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - height / 2 + flangeThickness / 2;
                    }
                    else if (bottonPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        bottonPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + height - flangeThickness;
                    }
                    else
                    {
                        bottonPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    // Plane RIGHT adds the full web thickness.
                    bottonPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + webThickness;
                    bottonPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (bottonPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        bottonPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - height / 2 + flangeThickness / 2;
                    }
                    else if (bottonPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        bottonPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + height - flangeThickness;
                    }
                    else
                    {
                        bottonPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                else
                {
                    // Any other plane (LEFT) keeps the member's plane offset. The depth shifts
                    // below are the same as in the other two plane branches.
                    bottonPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    bottonPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (bottonPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        bottonPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - height / 2 + flangeThickness / 2;
                    }
                    else if (bottonPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        bottonPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + height - flangeThickness;
                    }
                    else
                    {
                        bottonPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                // A failed Insert clears the flag and returns null.
                if (!bottonPlate.Insert())
                {
                    isCreated = false;
                    return null;
                }
                return bottonPlate;
            }
            return null;
        }
        /// <summary>
        /// Bottom flange for a member with BACK rotation, with rotation TOP as in the FRONT case.
        /// With height 200, flange 9 and web 6, the plane shifts are MIDDLE +95.5, RIGHT 0 and LEFT
        /// +191, and the depth shifts are MIDDLE -3, BEHIND +6 and FRONT 0. FRONT gives -95.5,
        /// +191, 0 and +3, 0, +6.
        /// </summary>
        private static PolyBeam CreateBottonPlateForBack(OriginalPolyBeamProperties beam,
                                                         ProfileProperties platesProperties, ref bool isCreated)
        {
            if (isCreated)
            {
                var bottonPlate = new PolyBeam();
                double width;
                double height;
                double flangeThickness;
                AddPropertiesToBottonFlnage(beam, platesProperties, ref bottonPlate, out flangeThickness, out width,
                                            out height, out double webThickness);
                bottonPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
                bottonPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                // TOP rotation, as for a FRONT member.
                bottonPlate.Position.Rotation = Position.RotationEnum.TOP;
                bottonPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    // Plane MIDDLE adds half of (height - flangeThickness): height 200 and flange
                    // 9 give + 95.5.
                    bottonPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + height / 2 - flangeThickness / 2;
                    bottonPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (bottonPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        // Depth MIDDLE takes off half the web thickness, 3 for a web of 6.
                        bottonPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - webThickness / 2;
                    }
                    else if (bottonPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        // Depth BEHIND adds the full web thickness, 6 for a web of 6. Depth FRONT
                        // keeps the member's offset.
                        bottonPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + webThickness;
                    }
                    else
                    {
                        bottonPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    // Plane RIGHT keeps the member's plane offset for this rotation.
                    bottonPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    bottonPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (bottonPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        bottonPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - webThickness / 2;
                    }
                    else if (bottonPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        bottonPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + webThickness;
                    }
                    else
                    {
                        bottonPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                else
                {
                    // Any other plane (LEFT) adds the full height - flangeThickness, 191 for
                    // height 200 and flange 9.
                    bottonPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + height - flangeThickness;
                    bottonPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (bottonPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        bottonPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - webThickness / 2;
                    }
                    else if (bottonPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        bottonPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + webThickness;
                    }
                    else
                    {
                        bottonPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                // A failed Insert clears the flag and returns null.
                if (!bottonPlate.Insert())
                {
                    isCreated = false;
                    return null;
                }
                return bottonPlate;
            }
            return null;
        }
        /// <summary>
        /// Bottom flange for a member with BELOW rotation, with rotation FRONT as in the TOP case.
        /// With height 200, flange 9 and web 6, the plane shifts are MIDDLE +3, RIGHT 0 and LEFT
        /// +6, and the depth shifts are MIDDLE +95.5, BEHIND 0 and FRONT +191.
        /// </summary>
        private static PolyBeam CreateBottonPlateForBelow(OriginalPolyBeamProperties beam,
                                                          ProfileProperties platesProperties, ref bool isCreated)
        {
            if (isCreated)
            {
                var bottonPlate = new PolyBeam();
                double width;
                double height;
                double flangeThickness;
                AddPropertiesToBottonFlnage(beam, platesProperties, ref bottonPlate, out flangeThickness, out width,
                                            out height, out double webThickness);
                bottonPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
                bottonPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                bottonPlate.Position.Rotation = Position.RotationEnum.FRONT;
                bottonPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    // Plane MIDDLE adds half the web thickness, where the TOP case takes it off.
                    bottonPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + webThickness / 2;
                    bottonPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (bottonPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        // Depth MIDDLE: height 200 and flange 9 give DepthOffset + 100 - 4.5 = +
                        // 95.5.
                        bottonPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + height / 2 - flangeThickness / 2;
                    }
                    else if (bottonPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        bottonPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        // Depth FRONT adds the full height - flangeThickness, 191 in the same
                        // example.
                        bottonPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + height - flangeThickness;
                    }
                }
                else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    bottonPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    bottonPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (bottonPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        bottonPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + height / 2 - flangeThickness / 2;
                    }
                    else if (bottonPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        bottonPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        bottonPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + height - flangeThickness;
                    }
                }
                else
                {
                    // Any other plane (LEFT) adds the full web thickness.
                    bottonPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + webThickness;
                    bottonPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (bottonPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        bottonPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + height / 2 - flangeThickness / 2;
                    }
                    else if (bottonPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        bottonPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        bottonPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + height - flangeThickness;
                    }
                }
                // A failed Insert clears the flag and returns null.
                if (!bottonPlate.Insert())
                {
                    isCreated = false;
                    return null;
                }
                return bottonPlate;
            }
            return null;
        }
        /// <summary>
        /// Top flange for a member with FRONT rotation. It has the same TOP rotation and the same
        /// web-thickness depth shifts as the bottom flange. The plane shifts fall on the other
        /// side: height 200 and flange 9 give MIDDLE +95.5, RIGHT 0 and LEFT +191, where the bottom
        /// flange gets -95.5, +191 and 0.
        /// </summary>
        private static PolyBeam CreateTopPlateForFront(OriginalPolyBeamProperties beam,
                                                    ProfileProperties platesProperties, ref bool isCreated)
        {
            if (isCreated)
            {
                var topPlate = new PolyBeam();
                double width;
                double height;
                double flangeThickness;
                // The top helper uses the same out order as the bottom one, width before height.
                AddPropertiesToTopFlange(beam, platesProperties, ref topPlate, out flangeThickness, out width, out height, out double webThickness);
                topPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
                topPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                topPlate.Position.Rotation = Position.RotationEnum.TOP;
                topPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    // Plane MIDDLE adds half of (height - flangeThickness), the opposite sign from
                    // the bottom flange.
                    topPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + height / 2 - flangeThickness / 2;
                    topPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (topPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        // Depth MIDDLE adds half the web thickness, BEHIND adds nothing and FRONT
                        // adds the whole web thickness, the same as the bottom flange.
                        topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + webThickness / 2;
                    }
                    else if (topPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + webThickness;
                    }
                }
                else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    // Plane RIGHT keeps the member's plane offset. The bottom flange moves by the
                    // full height - flangeThickness here instead.
                    topPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    topPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (topPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + webThickness / 2;
                    }
                    else if (topPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + webThickness;
                    }
                }
                else
                {
                    // Any other plane (LEFT) adds the full height - flangeThickness, 191 for
                    // height 200 and flange 9.
                    topPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + height - flangeThickness;
                    topPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (topPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + webThickness / 2;
                    }
                    else if (topPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + webThickness;
                    }
                }
                // A failed Insert clears the flag and returns null.
                if (!topPlate.Insert())
                {
                    isCreated = false;
                    return null;
                }
                return topPlate;
            }
            return null;
        }
        /// <summary>
        /// Top flange for a member with TOP rotation, with rotation FRONT. The plane shifts match
        /// the bottom flange: MIDDLE -webThickness/2, RIGHT +webThickness, LEFT 0. The depth shifts
        /// differ: height 200 and flange 9 give MIDDLE +95.5, BEHIND 0 and FRONT +191, against
        /// -95.5, +191 and 0 for the bottom.
        /// </summary>
        private static PolyBeam CreateTopPlateForTop(OriginalPolyBeamProperties beam,
                                                         ProfileProperties platesProperties, ref bool isCreated)
        {
            if (isCreated)
            {
                var topPlate = new PolyBeam();
                double width;
                double height;
                double flangeThickness;
                AddPropertiesToTopFlange(beam, platesProperties, ref topPlate, out flangeThickness, out width, out height, out double webThickness);
                topPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
                topPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                topPlate.Position.Rotation = Position.RotationEnum.FRONT;
                topPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    // Plane MIDDLE takes off half the web thickness, 3 for a web of 6.
                    topPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset - webThickness / 2;
                    topPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (topPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        // Depth MIDDLE adds half of (height - flangeThickness), 95.5 for height
                        // 200 and flange 9.
                        topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + height / 2 - flangeThickness / 2;
                    }
                    else if (topPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        // Depth FRONT adds the full height - flangeThickness, 191 in the same
                        // example.
                        topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + height - flangeThickness;
                    }
                }
                else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    // Plane RIGHT adds the full web thickness.
                    topPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + webThickness;
                    topPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (topPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + height / 2 - flangeThickness / 2;
                    }
                    else if (topPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + height - flangeThickness;
                    }
                }
                else
                {
                    // Any other plane (LEFT) keeps the member's plane offset.
                    topPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    topPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (topPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + height / 2 - flangeThickness / 2;
                    }
                    else if (topPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + height - flangeThickness;
                    }
                }
                // A failed Insert clears the flag and returns null.
                if (!topPlate.Insert())
                {
                    isCreated = false;
                    return null;
                }
                return topPlate;
            }
            return null;
        }
        /// <summary>
        /// Top flange for a member with BACK rotation, with rotation TOP. The depth shifts match
        /// the bottom flange: MIDDLE -webThickness/2, BEHIND +webThickness, FRONT 0. The plane
        /// shifts differ: height 200 and flange 9 give MIDDLE -95.5, RIGHT +191 and LEFT 0, against
        /// +95.5, 0 and +191 for the bottom.
        /// </summary>
        private static PolyBeam CreateTopPlateForBack(OriginalPolyBeamProperties beam,
                                                    ProfileProperties platesProperties, ref bool isCreated)
        {
            if (isCreated)
            {
                var topPlate = new PolyBeam();
                double width;
                double height;
                double flangeThickness;
                AddPropertiesToTopFlange(beam, platesProperties, ref topPlate, out flangeThickness, out width, out height, out double webThickness);
                topPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
                topPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                topPlate.Position.Rotation = Position.RotationEnum.TOP;
                topPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    // Plane MIDDLE takes off half of (height - flangeThickness), 95.5 for height
                    // 200 and flange 9.
                    topPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset - height / 2 + flangeThickness / 2;
                    topPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (topPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        // Depth MIDDLE takes off half the web thickness. BEHIND adds the whole web
                        // thickness, and FRONT adds nothing.
                        topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - webThickness / 2;
                    }
                    else if (topPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + webThickness;
                    }
                    else
                    {
                        topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    // Plane RIGHT adds the full height - flangeThickness, 191 in the same example.
                    topPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + height - flangeThickness;
                    topPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (topPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - webThickness / 2;
                    }
                    else if (topPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + webThickness;
                    }
                    else
                    {
                        topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                else
                {
                    // Any other plane (LEFT) keeps the member's plane offset.
                    topPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    topPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (topPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - webThickness / 2;
                    }
                    else if (topPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + webThickness;
                    }
                    else
                    {
                        topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                // A failed Insert clears the flag and returns null.
                if (!topPlate.Insert())
                {
                    isCreated = false;
                    return null;
                }
                return topPlate;
            }
            return null;
        }
        /// <summary>
        /// Top flange for a member with BELOW rotation, with rotation FRONT. The plane shifts match
        /// the bottom flange: MIDDLE +webThickness/2, RIGHT 0, LEFT +webThickness. The depth shifts
        /// differ: height 200 and flange 9 give MIDDLE -95.5, BEHIND +191 and FRONT 0, against
        /// +95.5, 0 and +191 for the bottom.
        /// </summary>
        private static PolyBeam CreateTopPlateForBelow(OriginalPolyBeamProperties beam,
                                                        ProfileProperties platesProperties, ref bool isCreated)
        {
            if (isCreated)
            {
                var topPlate = new PolyBeam();
                double width;
                double height;
                double flangeThickness;
                AddPropertiesToTopFlange(beam, platesProperties, ref topPlate, out flangeThickness, out width, out height, out double webThickness);
                topPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
                topPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                topPlate.Position.Rotation = Position.RotationEnum.FRONT;
                topPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                {
                    // Plane MIDDLE adds half the web thickness, 3 for a web of 6.
                    topPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + webThickness / 2;
                    topPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (topPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        // Depth MIDDLE takes off half of (height - flangeThickness), 95.5 for
                        // height 200 and flange 9.
                        topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - height / 2 + flangeThickness / 2;
                    }
                    else if (topPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        // Depth BEHIND adds the full height - flangeThickness, 191 in the same
                        // example.
                        topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + height - flangeThickness;
                    }
                    else
                    {
                        topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                {
                    topPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    topPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (topPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - height / 2 + flangeThickness / 2;
                    }
                    else if (topPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + height - flangeThickness;
                    }
                    else
                    {
                        topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                else
                {
                    // Any other plane (LEFT) adds the full web thickness.
                    topPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + webThickness;
                    topPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                    if (topPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                    {
                        topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - height / 2 + flangeThickness / 2;
                    }
                    else if (topPlate.Position.Depth == Position.DepthEnum.BEHIND)
                    {
                        topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + height - flangeThickness;
                    }
                    else
                    {
                        topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                // A failed Insert clears the flag and returns null.
                if (!topPlate.Insert())
                {
                    isCreated = false;
                    return null;
                }
                return topPlate;
            }
            return null;
        }

        /// <summary>
        /// Picks the web creator by the member's rotation. The result is the inserted plate, or
        /// null when the flag arrived false or Insert failed. A rotation outside the four cases
        /// returns the blank PolyBeam made here, which was never inserted, and leaves the flag
        /// unchanged.
        /// </summary>
        public PolyBeam CreateWeb(OriginalPolyBeamProperties beam, ProfileProperties platesProperties, ref bool isCreated)
        {
            var webPlate = new PolyBeam();
            // Only the member's rotation chooses the creator. Plane and depth are handled inside
            // each creator.
            switch (beam.PolyBeamPosition.Rotation)
            {
                case Position.RotationEnum.BACK:
                    webPlate = CreateWebPlateForBack(beam, platesProperties, ref isCreated);
                    break;
                case Position.RotationEnum.BELOW:
                    webPlate = CreateWebPlateForBelow(beam, platesProperties, ref isCreated);
                    break;
                case Position.RotationEnum.FRONT:
                    webPlate = CreateWebPlateForFront(beam, platesProperties, ref isCreated);
                    break;
                case Position.RotationEnum.TOP:
                    webPlate = CreateWebPlateForTop(beam, platesProperties, ref isCreated);
                    break;
            }
            return webPlate;
        }

        /// <summary>
        /// Same dispatch for the bottom flange. Each case replaces the blank plate with the
        /// creator's result, which is an inserted plate or null.
        /// </summary>
        public PolyBeam CreateBottonFlange(OriginalPolyBeamProperties beam, ProfileProperties platesProperties, ref bool isCreated)
        {
            var bottonPlate = new PolyBeam();
            // The chosen creator sets the flange's own rotation, FRONT or TOP, whatever the
            // member's rotation was.
            switch (beam.PolyBeamPosition.Rotation)
            {
                case Position.RotationEnum.BACK:
                    bottonPlate = CreateBottonPlateForBack(beam, platesProperties, ref isCreated);
                    break;
                case Position.RotationEnum.BELOW:
                    bottonPlate = CreateBottonPlateForBelow(beam, platesProperties, ref isCreated);
                    break;
                case Position.RotationEnum.FRONT:
                    bottonPlate = CreateBottonPlateForFront(beam, platesProperties, ref isCreated);
                    break;
                case Position.RotationEnum.TOP:
                    bottonPlate = CreateBottonPlateForTop(beam, platesProperties, ref isCreated);
                    break;
            }
            return bottonPlate;
        }

        /// <summary>
        /// Same dispatch for the top flange. When the same flag is passed after the other plates, a
        /// failure in an earlier call makes this one return null without building anything.
        /// </summary>
        public PolyBeam CreateTopFlange(OriginalPolyBeamProperties beam, ProfileProperties platesProperties, ref bool isCreated)
        {
            var topPlate = new PolyBeam();
            // A rotation outside these four cases falls through and returns the blank PolyBeam
            // from above.
            switch (beam.PolyBeamPosition.Rotation)
            {
                case Position.RotationEnum.BACK:
                    topPlate = CreateTopPlateForBack(beam, platesProperties, ref isCreated);
                    break;
                case Position.RotationEnum.BELOW:
                    topPlate = CreateTopPlateForBelow(beam, platesProperties, ref isCreated);
                    break;
                case Position.RotationEnum.FRONT:
                    topPlate = CreateTopPlateForFront(beam, platesProperties, ref isCreated);
                    break;
                case Position.RotationEnum.TOP:
                    topPlate = CreateTopPlateForTop(beam, platesProperties, ref isCreated);
                    break;
            }
            return topPlate;
        }

        /// <summary>
        /// Sets numbering, profile, material, name and class on the bottom flange plate. It returns
        /// the thicknesses and section sizes that the placement code uses for its offsets.
        /// </summary>
        private static void AddPropertiesToBottonFlnage(OriginalPolyBeamProperties beam,
                                                        ProfileProperties platesProperties, ref PolyBeam bottonPlate,
                                                        out double flangeThickness, out double width, out double height, out double webThickness)
        {
            // The part mark uses the bottom-specific prefix and start number. The assembly mark
            // uses the shared assembly prefix and start number, which the web and top helpers also
            // use.
            bottonPlate.PartNumber.Prefix = platesProperties.CBottonPartMarkPrefix;
            bottonPlate.PartNumber.StartNumber = platesProperties.CBottonPartStartNumber;
            bottonPlate.AssemblyNumber.Prefix = platesProperties.AssemblyMarkPrefix;
            bottonPlate.AssemblyNumber.StartNumber = platesProperties.AssemblyStartNumber;
            flangeThickness = beam.PolyBeamFlangeThickness;
            webThickness = flangeThickness;
            // A positive PolyBeamPlateFlangeThickness sets both thicknesses. Zero or a negative
            // value falls back to the member's own flange and web thicknesses. For example, 10
            // gives flange 10 and web 10 whatever the member's web is.
            if (beam.PolyBeamPlateFlangeThickness > 0)
            {
                flangeThickness = beam.PolyBeamPlateFlangeThickness;
                webThickness = beam.PolyBeamPlateFlangeThickness;
            }
            else
            {
                flangeThickness = beam.PolyBeamFlangeThickness;
                webThickness = beam.PolyBeamWebThickness;
            }
            // Height and width are read straight from the member. The creators use height for
            // flange shifts, and width here also sizes the plate.
            height = beam.PolyBeamHeight;
            width = beam.PolyBeamWidth;
            string profileString = platesProperties.ProfilePrefix;
            // PlateDimensionOrder 0 writes (width - webThickness) first, and any other value
            // writes flangeThickness first. Width 80, web 6 and flange 9 give the prefix + "74*9"
            // or the prefix + "9*74".
            if (platesProperties.PlateDimensionOrder == 0)
            {
                string profileStr = profileString + (width - webThickness) + "*" + flangeThickness;
                // Joining a double to a string uses the current culture, which may write a decimal
                // comma. The replace turns every comma, prefix included, into a dot, so 7,5
                // becomes 7.5.
                bottonPlate.Profile.ProfileString = (profileStr.Replace(",", "."));
            }
            else
            {
                string profileStr = profileString + flangeThickness + "*" + (width - webThickness);
                bottonPlate.Profile.ProfileString = (profileStr.Replace(",", "."));
            }

            // Material and class follow the member. Only the name comes from the plate settings.
            bottonPlate.Material = beam.PolyBeamMaterial;
            bottonPlate.Name = platesProperties.CBottonName;
            bottonPlate.Class = beam.PolyBeamClass;
        }
        /// <summary>
        /// Sets the web plate's properties the same way as the flange helpers: web part prefix and
        /// start number, shared assembly numbering and the same thickness rule. The profile is
        /// height by webThickness: height 200 and web 6 give the prefix + "200*6" for order 0 and +
        /// "6*200" otherwise. Its out parameters list height before width.
        /// </summary>
        private static void AddPropertiesToWeb(OriginalPolyBeamProperties beam, ProfileProperties platesProperties, ref PolyBeam webPlate, out double flangeThickness, out double height, out double width, out double webThickness)
        {
            webPlate.PartNumber.Prefix = platesProperties.CWebPartMarkPrefix;
            webPlate.PartNumber.StartNumber = platesProperties.CWebPartStartNumber;
            webPlate.AssemblyNumber.Prefix = platesProperties.AssemblyMarkPrefix;
            webPlate.AssemblyNumber.StartNumber = platesProperties.AssemblyStartNumber;
            flangeThickness = beam.PolyBeamFlangeThickness;
            webThickness = flangeThickness;
            // When a plate flange thickness is set, the web takes that thickness too. Both the web
            // profile and the web creators' width - webThickness shifts then use it.
            if (beam.PolyBeamPlateFlangeThickness > 0)
            {
                flangeThickness = beam.PolyBeamPlateFlangeThickness;
                webThickness = beam.PolyBeamPlateFlangeThickness;
            }
            else
            {
                flangeThickness = beam.PolyBeamFlangeThickness;
                webThickness = beam.PolyBeamWebThickness;
            }
            // Height sizes the web profile. Width only feeds the web creators' offsets.
            height = beam.PolyBeamHeight;
            width = beam.PolyBeamWidth;
            string profileString = platesProperties.ProfilePrefix;
            // Order 0 writes height first, and any other value writes webThickness first.
            if (platesProperties.PlateDimensionOrder == 0)
            {
                // The web profile uses the full height, with nothing taken off for the flanges,
                // while the flange profiles take webThickness off the width.
                string profileStr = profileString + height + "*" + webThickness;
                // Any comma written by a culture-specific decimal separator becomes a dot, as in
                // the flange helpers.
                webPlate.Profile.ProfileString = (profileStr.Replace(",", "."));
            }
            else
            {
                string profileStr = profileString + webThickness + "*" + height;
                webPlate.Profile.ProfileString = (profileStr.Replace(",", "."));
            }

            // Material and class come from the member, and the name from the web name setting.
            webPlate.Material = beam.PolyBeamMaterial;
            webPlate.Name = platesProperties.CWebName;
            webPlate.Class = beam.PolyBeamClass;
        }
        /// <summary>
        /// Sets the top flange's properties. It works like the bottom helper, with the same
        /// thickness rule and a (width - webThickness) by flangeThickness profile, but uses the
        /// top-specific part prefix, start number and name.
        /// </summary>
        private static void AddPropertiesToTopFlange(OriginalPolyBeamProperties beam, ProfileProperties platesProperties,
                                         ref PolyBeam topPlate, out double flangeThickness, out double width, out double height, out double webThickness)
        {
            // Top part mark settings. The assembly settings below are the same ones the other two
            // plates receive.
            topPlate.PartNumber.Prefix = platesProperties.CTopPartMarkPrefix;
            topPlate.PartNumber.StartNumber = platesProperties.CTopPartStartNumber;
            topPlate.AssemblyNumber.Prefix = platesProperties.AssemblyMarkPrefix;
            topPlate.AssemblyNumber.StartNumber = platesProperties.AssemblyStartNumber;
            height = beam.PolyBeamHeight;
            width = beam.PolyBeamWidth;
            // Both branches assign both thicknesses, as the out parameters require before return.
            // A positive plate flange thickness sets both values; otherwise the member's flange
            // and web thicknesses are used.
            if (beam.PolyBeamPlateFlangeThickness > 0)
            {
                flangeThickness = beam.PolyBeamPlateFlangeThickness;
                webThickness = beam.PolyBeamPlateFlangeThickness;
            }
            else
            {
                flangeThickness = beam.PolyBeamFlangeThickness;
                webThickness = beam.PolyBeamWebThickness;
            }
            string profileString = platesProperties.ProfilePrefix;
            // Same dimension order rule as the bottom flange: width 100, web 8 and flange 12 give
            // the prefix + "92*12" for order 0, otherwise + "12*92".
            if (platesProperties.PlateDimensionOrder == 0)
            {
                string profileStr = profileString + (width - webThickness) + "*" + flangeThickness;
                // The comma-to-dot replace keeps the decimal separator a dot whatever culture
                // formatted the numbers.
                topPlate.Profile.ProfileString = (profileStr.Replace(",", "."));
            }
            else
            {
                string profileStr = profileString + flangeThickness + "*" + (width - webThickness);
                topPlate.Profile.ProfileString = (profileStr.Replace(",", "."));
            }

            // Material and class come from the member.
            topPlate.Material = beam.PolyBeamMaterial;
            // The name is the only top-specific setting apart from the part mark.
            topPlate.Name = platesProperties.CTopName;
            topPlate.Class = beam.PolyBeamClass;
        }
    }
}
