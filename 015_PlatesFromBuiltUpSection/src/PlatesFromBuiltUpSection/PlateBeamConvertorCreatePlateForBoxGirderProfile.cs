/*
 * Turns one box-girder poly beam, described by an OriginalPolyBeamProperties object, into four
 * separate plate PolyBeams: top flange, bottom flange, left web and right web. Each public Create
 * method builds a plate and fills its numbering, name, material, class and profile string through
 * a private AddPropertiesTo helper. It then copies the beam's contour and position and calls a
 * rotation-specific method that sets the plate's plane and depth offsets from the section sizes.
 * The caller's ref isCreated flag is shared by the four calls: each returns null at once when the
 * flag is already false, and clears it when Insert fails, so the first failed plate stops the
 * rest. The sizes travel in a ProfileInformation that the helpers fill and the placement methods
 * read.
 */
using System;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using static PlatesFromBuiltUpSection.PlatesFromBuiltUpSectionPlugin;

namespace PlatesFromBuiltUpSection
{
    /// <summary>
    /// Has no fields; each Create call works only on its arguments and the plate it builds.
    /// </summary>
    public class PlateBeamConvertorCreatePlateForBoxGirderProfile
    {
        /// <summary>
        /// Builds the plate for the top side of the section and inserts it into the model. Returns
        /// the inserted plate, or null when isCreated was false on entry or Insert fails.
        /// </summary>
        public PolyBeam CreateTopFlange(OriginalPolyBeamProperties beam,
                                            PlatesFromBuiltUpSectionaData platesProperties,
                                            ref bool isCreated)
        {
           

            // A false flag means an earlier plate of the same girder failed, so no further plate
            // is made.
            if (!isCreated) return null;

            var topPlate = new PolyBeam();
            ProfileInformation profileInfo;
            // For FRONT and TOP rotation this plate takes the top-flange prefix, number, name and
            // upper-flange sizes. For BACK and BELOW it takes the bottom-flange ones instead, the
            // reverse of the choice in CreateBottonFlange.
            if (beam.PolyBeamPosition.Rotation == Position.RotationEnum.FRONT ||
                beam.PolyBeamPosition.Rotation == Position.RotationEnum.TOP)
            {
                AddPropertiesToTopFlange(beam, platesProperties, ref topPlate, out profileInfo);
                
            }
            else
            {
                AddPropertiesToBottonFlange(beam,platesProperties,ref topPlate, out profileInfo);

            }

            // Plane, depth and rotation offset are copied so the offsets computed below start from
            // the beam's own values. Rotation is not copied here because the flange placement
            // methods set it themselves.
            topPlate.Position.Plane = beam.PolyBeamPosition.Plane;

            topPlate.Position.Depth = beam.PolyBeamPosition.Depth;

            topPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

            topPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
            

            // FRONT and BACK share one placement method and TOP and BELOW another. Inside them the
            // plate's Rotation becomes TOP or FRONT respectively.
            switch (beam.PolyBeamPosition.Rotation)
            {
                case Position.RotationEnum.FRONT:
                case Position.RotationEnum.BACK:
                    GetTopFlangeFrontRotation(beam, profileInfo, ref topPlate);
                    break;
                case Position.RotationEnum.BELOW:
                case Position.RotationEnum.TOP:
                    GetTopFlangeTopRotation(beam, profileInfo, ref topPlate);
                    break;
            }


            // On failure the shared flag is cleared, so the remaining Create calls return null
            // without building anything.
            if (!topPlate.Insert())
            {
                isCreated = false;

                return null;
            }
            return topPlate;
        }
        /// <summary>
        /// Mirror of CreateTopFlange for the opposite face. Inserts and returns the bottom plate,
        /// or returns null when the flag was already false or Insert fails.
        /// </summary>
        public PolyBeam CreateBottonFlange(OriginalPolyBeamProperties beam,
                                            PlatesFromBuiltUpSectionaData platesProperties,
                                            ref bool isCreated)
        {
            // Same short-circuit rule as the other Create methods.
            if (!isCreated) return null;

            var bottomPlate = new PolyBeam();

            ProfileInformation profileInfo;
            // FRONT or TOP gives bottom-flange numbering, name and lower-flange sizes. BACK or
            // BELOW gives the top-flange ones, the reverse of CreateTopFlange.
            if (beam.PolyBeamPosition.Rotation == Position.RotationEnum.FRONT ||
               beam.PolyBeamPosition.Rotation == Position.RotationEnum.TOP)
            {
                AddPropertiesToBottonFlange(beam, platesProperties, ref bottomPlate, out profileInfo);

            }
            else
            {
                AddPropertiesToTopFlange(beam, platesProperties, ref bottomPlate, out profileInfo);
            }
            bottomPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
            
            bottomPlate.Position.Plane = beam.PolyBeamPosition.Plane;

            bottomPlate.Position.Depth = beam.PolyBeamPosition.Depth;

            bottomPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

            // Where the top-flange placement methods add the flange's distance, the bottom-flange
            // ones subtract it or keep the beam's offset, so the two plates end up at opposite
            // faces.
            switch (beam.PolyBeamPosition.Rotation)
            {
                case Position.RotationEnum.FRONT:
                case Position.RotationEnum.BACK:
                    GetBottomFlangeFrontRotation(beam, profileInfo, ref bottomPlate);
                    break;
                case Position.RotationEnum.BELOW:
                case Position.RotationEnum.TOP:
                    GetBottomFlangeTopRotation(beam, profileInfo, ref bottomPlate);
                    break;
            }

            if (!bottomPlate.Insert())
            {
                isCreated = false;

                return null;
            }
            return bottomPlate;
        }
       

        /// <summary>
        /// Builds and inserts the left web. Unlike the flanges, each web has a separate placement
        /// method for each of the four rotation values.
        /// </summary>
        public PolyBeam CreateLeftWeb(OriginalPolyBeamProperties beam,
                                            PlatesFromBuiltUpSectionaData profileProperties,
                                            ref bool isCreated)
        {

            if (!isCreated) return null;

            var webLeftPlate = new PolyBeam();
            ProfileInformation profileInfo;
            // Fills numbering, name, material, class and the web profile, and returns the sizes
            // the placement methods need.
            AddPropertiesToLeftWebPlate(beam, profileProperties, ref webLeftPlate, out profileInfo);


            webLeftPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
            
            webLeftPlate.Position.Plane = beam.PolyBeamPosition.Plane;

            webLeftPlate.Position.Depth = beam.PolyBeamPosition.Depth;

            // The web placement methods never set Rotation, so the value copied here is the one
            // the plate keeps.
            webLeftPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;

            webLeftPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

            // For FRONT and BACK the web's position across the flange width goes into DepthOffset
            // and the flange-thickness step into PlaneOffset. For TOP and BELOW the two are
            // exchanged.
            switch (beam.PolyBeamPosition.Rotation)
            {
                case Position.RotationEnum.FRONT:
                    GetLeftWebFrontRotation(beam, profileInfo, ref webLeftPlate);
                    break;
                case Position.RotationEnum.TOP:
                    GetLeftWebTopRotation(beam, profileInfo, ref webLeftPlate);
                    break;
                case Position.RotationEnum.BACK:
                    GetLeftWebBackRotation(beam, profileInfo, ref webLeftPlate);
                    break;
                case Position.RotationEnum.BELOW:
                    GetLeftWebBelowRotation(beam, profileInfo, ref webLeftPlate);
                    break;
            }

            // Same failure rule as the flanges.
            if (!webLeftPlate.Insert())
            {
                isCreated = false;

                return null;
            }
            return webLeftPlate;
        }

        /// <summary>
        /// Same flow as CreateLeftWeb, but with right-web numbering and name and the right-web
        /// placement methods.
        /// </summary>
        public PolyBeam CreateRightWeb(OriginalPolyBeamProperties beam,
                                            PlatesFromBuiltUpSectionaData platesProperties,
                                            ref bool isCreated)
        {

            if (!isCreated) return null;
            
            var webRightPlate = new PolyBeam();

            ProfileInformation profileInfo;

            AddPropertiesToRightWebPlate(beam, platesProperties, ref webRightPlate, out profileInfo);

            webRightPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
            
            webRightPlate.Position.Plane = beam.PolyBeamPosition.Plane;

            webRightPlate.Position.Depth = beam.PolyBeamPosition.Depth;

            // As for the left web, the copied Rotation is final.
            webRightPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;

            webRightPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

            // The right-web width placement equals the left-web width placement of another
            // rotation. For example, FRONT here uses the depth offsets of GetLeftWebBackRotation,
            // and TOP uses the plane offsets of GetLeftWebBelowRotation.
            switch (beam.PolyBeamPosition.Rotation)
            {
                case Position.RotationEnum.FRONT:
                    GetRightWebFrontRotation(beam, profileInfo, ref webRightPlate);
                    break;
                case Position.RotationEnum.TOP:
                    GetRightWebTopRotation(beam, profileInfo, ref webRightPlate);
                    break;
                case Position.RotationEnum.BACK:
                    GetRightWebBackRotation(beam, profileInfo, ref webRightPlate);
                    break;
                case Position.RotationEnum.BELOW:
                    GetRightWebBelowRotation(beam, profileInfo, ref webRightPlate);
                    break;
            }

            if (!webRightPlate.Insert())
            {
                isCreated = false;

                return null;
            }
            return webRightPlate;
        }

        #region PRIVATE METHODS
        /// <summary>
        /// Collects the upper flange sizes. Thickness falls back from FlangeThickness to
        /// PlateFlangeThickness and then to FlangeThickness1. Width falls back from PolyBeamWidth
        /// to FlangeWidth1.
        /// </summary>
        private static void GetUpperFlangeProperties(ref OriginalPolyBeamProperties beam,
                                                    out ProfileInformation profileInfo)
        {
            profileInfo = new ProfileInformation();

            profileInfo.FlangeThickness = beam.PolyBeamFlangeThickness;

            // A zero thickness counts as not set. For example, FlangeThickness 0,
            // PlateFlangeThickness 0 and FlangeThickness1 25 give 25.
            if (profileInfo.FlangeThickness == 0)
            {
                profileInfo.FlangeThickness= (beam.PolyBeamPlateFlangeThickness != 0) ?
                    beam.PolyBeamPlateFlangeThickness : beam.PolyBeamFlangeThickness1;
            }

            profileInfo.Height = beam.PolyBeamHeight;

            // A width of zero or less leads to the two separate flange widths, and the upper plate
            // uses FlangeWidth1.
            if (beam.PolyBeamWidth <= 0)
            {
                profileInfo.Width = beam.PolyBeamFlangeWidth1;

                // WidthDifference is only set when the other flange is wider. FlangeWidth1 300 and
                // FlangeWidth2 400 give Width 300 and WidthDifference 100, which the placement
                // methods halve to a shift of 50.
                if (beam.PolyBeamFlangeWidth1 < beam.PolyBeamFlangeWidth2)
                {
                    profileInfo.WidthDifference = beam.PolyBeamFlangeWidth2 - beam.PolyBeamFlangeWidth1;
                }
            }
            else { profileInfo.Width = beam.PolyBeamWidth; }
        }
        /// <summary>
        /// Lower-flange counterpart of GetUpperFlangeProperties. It falls back to FlangeThickness2
        /// and FlangeWidth2, and sets WidthDifference only when FlangeWidth1 is larger, so widths
        /// 400 and 300 give Width 300 and WidthDifference 100.
        /// </summary>
        private static void GetLowerFlangeProperties(ref OriginalPolyBeamProperties beam, 
                                                        out ProfileInformation profileInfo)
        {
            profileInfo = new ProfileInformation();

            profileInfo.FlangeThickness = beam.PolyBeamFlangeThickness;

            if (profileInfo.FlangeThickness == 0)
            {
                profileInfo.FlangeThickness = (beam.PolyBeamPlateFlangeThickness != 0) ?
                    beam.PolyBeamPlateFlangeThickness : beam.PolyBeamFlangeThickness2;
            }

            profileInfo.Height = beam.PolyBeamHeight;

            if (beam.PolyBeamWidth <= 0)
            {
                profileInfo.Width = beam.PolyBeamFlangeWidth2;

                if (beam.PolyBeamFlangeWidth1 > beam.PolyBeamFlangeWidth2)
                {
                    profileInfo.WidthDifference = beam.PolyBeamFlangeWidth1 - beam.PolyBeamFlangeWidth2;
                }
            }
            else { profileInfo.Width = beam.PolyBeamWidth; }
        }


        /// <summary>
        /// Sets numbering, name, material and class of a top-flange plate and builds its profile
        /// string from the upper flange sizes. The sizes are also passed out for the placement
        /// methods.
        /// </summary>
        private static void AddPropertiesToTopFlange(OriginalPolyBeamProperties beam,
                                                       PlatesFromBuiltUpSectionaData platesProperties,
                                                         ref PolyBeam topPlate,
                                                         out ProfileInformation profileInfo)
        {
            topPlate.PartNumber.Prefix = platesProperties.BTopPartPrefix;

            topPlate.PartNumber.StartNumber = platesProperties.BTopPartNumber;

            topPlate.AssemblyNumber.Prefix = platesProperties.AssemblyMarkPrefix;

            topPlate.AssemblyNumber.StartNumber = platesProperties.AssemblyStartNumber;

            topPlate.Material = beam.PolyBeamMaterial;

            topPlate.Name = platesProperties.BTopName;

            topPlate.Class = beam.PolyBeamClass;

            GetUpperFlangeProperties(ref beam, out profileInfo);

            string prefix = platesProperties.ProfilePrefix;

            // The order setting decides which size comes first. With prefix PL, width 300 and
            // thickness 20, WidthThickness gives PL300*20 and the other order gives PL20*300.
            if (platesProperties.PlateDimensionOrder == (int)PlateDimensionOrderEnum.WidthThickness)
            {
                string profile = prefix + profileInfo.Width + "*" + profileInfo.FlangeThickness;

                // Concatenating a double formats it with the current culture, so a decimal comma
                // such as 12,5 is turned into 12.5 here.
                topPlate.Profile.ProfileString = profile.Replace(",", ".");
            }
            else
            {
                //DimensionOrder.ThicknessAndWidth
                string profile = prefix + profileInfo.FlangeThickness + "*" + profileInfo.Width;

                topPlate.Profile.ProfileString = profile.Replace(",", ".");
            }
        }
        /// <summary>
        /// Bottom-flange counterpart of AddPropertiesToTopFlange, using the bottom part prefix,
        /// number and name and the lower flange sizes.
        /// </summary>
        private static void AddPropertiesToBottonFlange(OriginalPolyBeamProperties beam,
                                                        PlatesFromBuiltUpSectionaData platesProperties, 
                                                        ref PolyBeam bottomPlate,
                                                        out ProfileInformation profileInfo)
        {
            bottomPlate.PartNumber.Prefix = platesProperties.BBottonPartPrefix;

            bottomPlate.PartNumber.StartNumber = platesProperties.BBottonPartNumber;

            bottomPlate.AssemblyNumber.Prefix = platesProperties.AssemblyMarkPrefix;

            bottomPlate.AssemblyNumber.StartNumber = platesProperties.AssemblyStartNumber;

            bottomPlate.Material = beam.PolyBeamMaterial;

            bottomPlate.Name = platesProperties.BBottonName;

            bottomPlate.Class = beam.PolyBeamClass;

            GetLowerFlangeProperties(ref beam, out profileInfo);

            string prefix = platesProperties.ProfilePrefix;

            // Same size ordering and decimal-comma replacement as for the top flange.
            if (platesProperties.PlateDimensionOrder == (int)PlateDimensionOrderEnum.WidthThickness)
            {
                string profile = prefix + profileInfo.Width + "*" + profileInfo.FlangeThickness;

                bottomPlate.Profile.ProfileString = profile.Replace(",", ".");
            }
            else
            {
                //DimensionOrder.ThicknessAndWidth
                string profile = prefix + profileInfo.FlangeThickness + "*" + profileInfo.Width;

                bottomPlate.Profile.ProfileString = profile.Replace(",", ".");
            }
        }


        /// <summary>
        /// Sets the left web's numbering, name, material and class. Its profile and sizes come from
        /// GetWebProperties, which the right web also uses.
        /// </summary>
        private static void AddPropertiesToLeftWebPlate(OriginalPolyBeamProperties beam, 
                                                        PlatesFromBuiltUpSectionaData platesProperties, 
                                                        ref PolyBeam webPlate,
                                                        out ProfileInformation profileInfo)
        {
            webPlate.PartNumber.Prefix = platesProperties.BLeftPartPrefix;

            webPlate.PartNumber.StartNumber = platesProperties.BLeftPartNumber;

            webPlate.AssemblyNumber.Prefix = platesProperties.AssemblyMarkPrefix;

            webPlate.AssemblyNumber.StartNumber = platesProperties.AssemblyStartNumber;

            GetWebProperties(beam, platesProperties, ref webPlate, out profileInfo);
            
            webPlate.Material = beam.PolyBeamMaterial;

            webPlate.Name = platesProperties.BLeftName;

            webPlate.Class = beam.PolyBeamClass;
        }
        /// <summary>
        /// Same as AddPropertiesToLeftWebPlate with the right-web prefix, number and name, so both
        /// webs get the same profile string.
        /// </summary>
        private static void AddPropertiesToRightWebPlate(OriginalPolyBeamProperties beam, 
                                                        PlatesFromBuiltUpSectionaData platesProperties, 
                                                        ref PolyBeam webPlate,
                                                        out ProfileInformation profileInfo)
        {

            webPlate.PartNumber.Prefix = platesProperties.BRightPartPrefix;

            webPlate.PartNumber.StartNumber = platesProperties.BRightPartNumber;

            webPlate.AssemblyNumber.Prefix = platesProperties.AssemblyMarkPrefix;

            webPlate.AssemblyNumber.StartNumber = platesProperties.AssemblyStartNumber;

            GetWebProperties(beam, platesProperties, ref webPlate, out profileInfo);

            webPlate.Material = beam.PolyBeamMaterial;

            webPlate.Name = platesProperties.BRightName;

            webPlate.Class = beam.PolyBeamClass;

        }
       
        /// <summary>
        /// Works out the web's thickness, its clear height between the flanges and the flange width
        /// used to place it. It then writes the web profile string from that height and the web
        /// thickness.
        /// </summary>
        private static void GetWebProperties(OriginalPolyBeamProperties beam,
                                                    PlatesFromBuiltUpSectionaData platesProperties,
                                                    ref PolyBeam webPlate,
                                                    out ProfileInformation profileInfo)
        {
            profileInfo = new ProfileInformation();

            profileInfo.FlangeThickness = beam.PolyBeamFlangeThickness;
            profileInfo.WebThickness = beam.PolyBeamWebThickness;
            // Clear height for equal flanges: Height 1000 and FlangeThickness 20 give 960. It is
            // recomputed below when the thickness falls back.
            double height = beam.PolyBeamHeight - profileInfo.FlangeThickness * 2;


            if (profileInfo.FlangeThickness == 0)
            {
                if (beam.PolyBeamPlateFlangeThickness != 0)
                {
                    profileInfo.FlangeThickness = beam.PolyBeamPlateFlangeThickness;
                    height = beam.PolyBeamHeight - profileInfo.FlangeThickness * 2;
                }
                else
                {
                    // With two flange thicknesses, for example Height 1000, FlangeThickness1 20
                    // and FlangeThickness2 30, the height becomes 950 and
                    // FlangeThicknessDifference becomes 10. The web placement adds half of that
                    // (5) for a middle reference, or all of it for one edge reference.
                    profileInfo.FlangeThickness = beam.PolyBeamFlangeThickness1;
                    height = beam.PolyBeamHeight - (beam.PolyBeamFlangeThickness1 + beam.PolyBeamFlangeThickness2);
                    // FlangeThicknessDifference is only assigned in this branch, and it is the
                    // only place it is set in the code shown.
                    profileInfo.FlangeThicknessDifference = beam.PolyBeamFlangeThickness2 - beam.PolyBeamFlangeThickness1;
                }
            }

            // A zero web thickness falls back to PlateFlangeThickness and then to
            // FlangeThickness1.
            if (profileInfo.WebThickness == 0)
            {
                profileInfo.WebThickness = (beam.PolyBeamPlateFlangeThickness != 0) ?
                    beam.PolyBeamPlateFlangeThickness : beam.PolyBeamFlangeThickness1;
            }

            // With two flange widths the web uses the narrower width and the absolute difference.
            // Widths 300 and 400 give Width 300 and WidthDifference 100, whichever flange is
            // wider.
            if (beam.PolyBeamWidth <= 0)
            {
                profileInfo.Width = Math.Min(beam.PolyBeamFlangeWidth1, beam.PolyBeamFlangeWidth2);

                profileInfo.WidthDifference = Math.Abs(beam.PolyBeamFlangeWidth2 - beam.PolyBeamFlangeWidth1);
            }
            else 
                profileInfo.Width = beam.PolyBeamWidth;

            string prefix = platesProperties.ProfilePrefix;

            // In WidthThickness order the web height fills the width slot. Height 960, web
            // thickness 12 and prefix PL give PL960*12, and the other order gives PL12*960.
            if (platesProperties.PlateDimensionOrder == (int)PlateDimensionOrderEnum.WidthThickness)
            {
                string profile = prefix + height + "*" + profileInfo.WebThickness;

                webPlate.Profile.ProfileString = profile.Replace(",", ".");
            }
            else
            {
                //DimensionOrder.ThicknessAndWidth
                string profile = prefix + profileInfo.WebThickness + "*" + height;

                webPlate.Profile.ProfileString = profile.Replace(",", ".");
            }
        }
        #endregion
        #region Flange Transformation Methods

        /// <summary>
        /// Places a flange plate for a FRONT or BACK beam. The plate gets Rotation TOP, its
        /// distance from the beam's plane reference goes into PlaneOffset, and any width difference
        /// goes into DepthOffset.
        /// </summary>
        void GetTopFlangeFrontRotation(OriginalPolyBeamProperties beam,
                                        ProfileInformation profileInfo,
                                        ref PolyBeam topFlange)
        {
            topFlange.Position.Rotation = Position.RotationEnum.TOP;
            // With Height 1000 and FlangeThickness 20, MIDDLE adds 500 − 10 = 490 and LEFT adds
            // 980, while RIGHT keeps the beam's offset.
            switch (beam.PolyBeamPosition.Plane)
            {
                case Position.PlaneEnum.MIDDLE:
                    topFlange.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset
                        + profileInfo.Height / 2 - profileInfo.FlangeThickness / 2;
                    break;
                case Position.PlaneEnum.LEFT:
                    topFlange.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset
                        + profileInfo.Height - profileInfo.FlangeThickness;
                    break;
                case Position.PlaneEnum.RIGHT:
                    topFlange.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    break;
            }

            // MIDDLE keeps the depth offset. FRONT or BEHIND add half the width difference, for
            // example 50 when this plate is 300 wide and the other 400.
            switch (beam.PolyBeamPosition.Depth)
            {
                case Position.DepthEnum.MIDDLE:
                    topFlange.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    break;
                case Position.DepthEnum.FRONT:
                case Position.DepthEnum.BEHIND:
                    topFlange.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset
                        + profileInfo.WidthDifference/2;
                    break;
            }

        }
        /// <summary>
        /// Placement for a TOP or BELOW beam. The plate gets Rotation FRONT, and compared with
        /// GetTopFlangeFrontRotation the roles of the two offsets are exchanged.
        /// </summary>
        void GetTopFlangeTopRotation(OriginalPolyBeamProperties beam,
                                        ProfileInformation profileInfo,
                                        ref PolyBeam topFlange)
        {
            topFlange.Position.Rotation = Position.RotationEnum.FRONT;
            // The width difference goes into PlaneOffset here: LEFT and RIGHT both add half of it,
            // and MIDDLE keeps the beam's offset.
            switch (beam.PolyBeamPosition.Plane)
            {
                case Position.PlaneEnum.MIDDLE:
                    topFlange.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    break;
                case Position.PlaneEnum.RIGHT:
                case Position.PlaneEnum.LEFT:
                    topFlange.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset
                        + profileInfo.WidthDifference / 2;
                    break;
            }

            // With Height 1000 and FlangeThickness 20, MIDDLE adds 490, FRONT adds 980 and BEHIND
            // keeps the offset.
            switch (beam.PolyBeamPosition.Depth)
            {
                case Position.DepthEnum.MIDDLE:
                    topFlange.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset
                        + profileInfo.Height / 2 - profileInfo.FlangeThickness / 2;
                    break;
                case Position.DepthEnum.FRONT:
                    topFlange.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset
                       + profileInfo.Height - profileInfo.FlangeThickness;
                    break;
                case Position.DepthEnum.BEHIND:
                    topFlange.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    break;
            }
        }

        /// <summary>
        /// Bottom-flange counterpart of GetTopFlangeFrontRotation. The plane offsets are mirrored
        /// so this plate lands at the opposite face.
        /// </summary>
        void GetBottomFlangeFrontRotation(OriginalPolyBeamProperties beam,
                                        ProfileInformation profileInfo,
                                        ref PolyBeam bottonFlange)
        {
            bottonFlange.Position.Rotation = Position.RotationEnum.TOP;
            // With Height 1000 and FlangeThickness 20, MIDDLE subtracts 490, LEFT keeps the offset
            // and RIGHT adds 980, the reverse of the top flange's LEFT and RIGHT cases.
            switch (beam.PolyBeamPosition.Plane)
            {
                case Position.PlaneEnum.MIDDLE:
                    bottonFlange.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset
                        - profileInfo.Height / 2 + profileInfo.FlangeThickness / 2;
                    break;
                case Position.PlaneEnum.LEFT:
                    bottonFlange.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    break;
                case Position.PlaneEnum.RIGHT:
                    bottonFlange.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset
                        + profileInfo.Height - profileInfo.FlangeThickness;
                    break;
            }

            // Same width-difference rule as the top flange.
            switch (beam.PolyBeamPosition.Depth)
            {
                case Position.DepthEnum.MIDDLE:
                    bottonFlange.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    break;
                case Position.DepthEnum.FRONT:
                case Position.DepthEnum.BEHIND:
                    bottonFlange.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset
                        + profileInfo.WidthDifference / 2;
                    break;
            }

        }
        /// <summary>
        /// Bottom-flange counterpart of GetTopFlangeTopRotation, with Rotation FRONT and the flange
        /// distance in DepthOffset.
        /// </summary>
        void GetBottomFlangeTopRotation(OriginalPolyBeamProperties beam,
                                        ProfileInformation profileInfo,
                                        ref PolyBeam bottonFlange)
        {
            bottonFlange.Position.Rotation = Position.RotationEnum.FRONT;
            switch (beam.PolyBeamPosition.Plane)
            {
                case Position.PlaneEnum.MIDDLE:
                    bottonFlange.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    break;
                case Position.PlaneEnum.RIGHT:
                case Position.PlaneEnum.LEFT:
                    bottonFlange.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset
                        + profileInfo.WidthDifference / 2;
                    break;
            }

            // With Height 1000 and FlangeThickness 20, MIDDLE gives −490, FRONT keeps the offset
            // and BEHIND adds 980, opposite to the top flange.
            switch (beam.PolyBeamPosition.Depth)
            {
                case Position.DepthEnum.MIDDLE:
                    bottonFlange.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset
                        - profileInfo.Height / 2 + profileInfo.FlangeThickness/2;
                    break;
                case Position.DepthEnum.FRONT:
                    bottonFlange.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    break;
                case Position.DepthEnum.BEHIND:
                    bottonFlange.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset+(profileInfo.Height- profileInfo.FlangeThickness);
                    break;
            }
        }
        #endregion
        #region WebPlate Transformation Methods

        /// <summary>
        /// Places the left web of a FRONT beam. PlaneOffset steps over the flange thickness, and
        /// DepthOffset puts the web at one side of the flange width, moved inward by
        /// PolybeamCantilever.
        /// </summary>
        void GetLeftWebFrontRotation(OriginalPolyBeamProperties beam,
                                        ProfileInformation profileInfo,
                                        ref PolyBeam webPlate)
        {
            // With flange thicknesses 20 and 30 (difference 10), MIDDLE adds 5, LEFT adds 20 + 10
            // = 30 and RIGHT adds 20, so each edge-aligned case steps over one flange's thickness.
            switch (beam.PolyBeamPosition.Plane)
            {
                case Position.PlaneEnum.MIDDLE:
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset
                        + profileInfo.FlangeThicknessDifference/2;
                    break;
                case Position.PlaneEnum.LEFT:
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset
                       + profileInfo.FlangeThickness + profileInfo.FlangeThicknessDifference;
                    break;
                case Position.PlaneEnum.RIGHT:
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset
                        + profileInfo.FlangeThickness;
                    break;
            }

            // With Width 400, WebThickness 12, cantilever 50 and no width difference, MIDDLE gives
            // −200 + 6 + 50 = −144, FRONT gives +50 and BEHIND gives −12 + 400 − 50 = +338.
            switch (beam.PolyBeamPosition.Depth)
            {
                case Position.DepthEnum.MIDDLE:
                    webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset
                        - profileInfo.Width / 2 + profileInfo.WebThickness / 2+beam.PolybeamCantilever;              
                break;
                case Position.DepthEnum.FRONT:
                    webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset
                         + profileInfo.WidthDifference / 2+beam.PolybeamCantilever;
                break;
                case Position.DepthEnum.BEHIND:
                    webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset
                           -profileInfo.WebThickness+profileInfo.WidthDifference/2+profileInfo.Width-beam.PolybeamCantilever;
                    break;
            }
        }
        /// <summary>
        /// Left web of a TOP beam. The width placement moves to PlaneOffset and the
        /// flange-thickness step to DepthOffset.
        /// </summary>
        void GetLeftWebTopRotation(OriginalPolyBeamProperties beam,
                                        ProfileInformation profileInfo,
                                        ref PolyBeam webPlate)
        {
            // With Width 400, WebThickness 12 and cantilever 50, MIDDLE gives +200 − 50 − 6 =
            // +144, LEFT gives +400 − 12 − 50 = +338 and RIGHT gives +50.
            switch (beam.PolyBeamPosition.Plane)
            {
                case Position.PlaneEnum.MIDDLE:
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset+
                        profileInfo.Width/2-beam.PolybeamCantilever-profileInfo.WebThickness/2;
                    break;
                case Position.PlaneEnum.LEFT:
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset
                       + profileInfo.WidthDifference / 2 + profileInfo.Width - profileInfo.WebThickness-beam.PolybeamCantilever;
                    break;
                case Position.PlaneEnum.RIGHT:
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset
                        + profileInfo.WidthDifference / 2+beam.PolybeamCantilever ;
                    break;
            }

            // Same thickness step as the FRONT case: with thicknesses 20 and 30, MIDDLE adds 5,
            // FRONT adds 30 and BEHIND adds 20.
            switch (beam.PolyBeamPosition.Depth)
            {
                case Position.DepthEnum.MIDDLE:
                    webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset
                        + profileInfo.FlangeThicknessDifference/2;
                    break;
                case Position.DepthEnum.FRONT:
                    webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset
                        + profileInfo.FlangeThickness+profileInfo.FlangeThicknessDifference;
                    break;
                case Position.DepthEnum.BEHIND:
                    webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset
                            +profileInfo.FlangeThickness;
                    break;
            }
        }
        /// <summary>
        /// Left web of a BACK beam. Each offset mirrors GetLeftWebFrontRotation, so the half
        /// thickness difference changes sign and the width placement moves to the other side.
        /// </summary>
        void GetLeftWebBackRotation(OriginalPolyBeamProperties beam,
                                        ProfileInformation profileInfo,
                                        ref PolyBeam webPlate)
        {
            // With thicknesses 20 and 30, MIDDLE subtracts 5, LEFT adds 20 and RIGHT adds 30, the
            // opposite of the FRONT case.
            switch (beam.PolyBeamPosition.Plane)
            {
                case Position.PlaneEnum.MIDDLE:
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset
                        - profileInfo.FlangeThicknessDifference / 2;
                    break;
                case Position.PlaneEnum.LEFT:
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset
                       + profileInfo.FlangeThickness;
                    break;
                case Position.PlaneEnum.RIGHT:
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset
                        + profileInfo.FlangeThickness +profileInfo.FlangeThicknessDifference;
                    break;
            }

            // With Width 400, WebThickness 12 and cantilever 50, MIDDLE gives +144, FRONT gives
            // +338 and BEHIND gives +50, which is the FRONT-rotation result with the sides
            // exchanged.
            switch (beam.PolyBeamPosition.Depth)
            {
                case Position.DepthEnum.MIDDLE:
                    webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset
                        + profileInfo.Width / 2 - profileInfo.WebThickness / 2-beam.PolybeamCantilever;
                    break;
                case Position.DepthEnum.FRONT:
                    webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset
                         -profileInfo.WebThickness+profileInfo.WidthDifference / 2+profileInfo.Width-beam.PolybeamCantilever;
                    break;
                case Position.DepthEnum.BEHIND:
                    webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset
                            +profileInfo.WidthDifference/2+beam.PolybeamCantilever;
                    break;
            }
        }
        /// <summary>
        /// Left web of a BELOW beam, the mirror of GetLeftWebTopRotation.
        /// </summary>
        void GetLeftWebBelowRotation(OriginalPolyBeamProperties beam,
                                        ProfileInformation profileInfo,
                                        ref PolyBeam webPlate)
        {
            // With Width 400, WebThickness 12 and cantilever 50, MIDDLE gives −144, LEFT gives +50
            // and RIGHT gives +338.
            switch (beam.PolyBeamPosition.Plane)
            {
                case Position.PlaneEnum.MIDDLE:
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset-profileInfo.Width / 2+beam.PolybeamCantilever+ profileInfo.WebThickness / 2;
                    break;
                case Position.PlaneEnum.LEFT:
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset
                         +profileInfo.WidthDifference/2+beam.PolybeamCantilever;
                    break;
                case Position.PlaneEnum.RIGHT:
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset
                            +profileInfo.WidthDifference/2+profileInfo.Width-profileInfo.WebThickness-beam.PolybeamCantilever;
                    break;
            }

            // With thicknesses 20 and 30, MIDDLE subtracts 5, FRONT adds 20 and BEHIND adds 30.
            switch (beam.PolyBeamPosition.Depth)
            {
                case Position.DepthEnum.MIDDLE:
                    webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset
                        -profileInfo.FlangeThicknessDifference/2;
                    break;
                case Position.DepthEnum.FRONT:
                    webPlate.Position.DepthOffset =beam.PolyBeamPosition.DepthOffset
                        + profileInfo.FlangeThickness;
                    break;
                case Position.DepthEnum.BEHIND:
                    webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset
                            +profileInfo.FlangeThickness+profileInfo.FlangeThicknessDifference;
                    break;
            }
        }

        /// <summary>
        /// Right web of a FRONT beam. The thickness step matches the left web's, while the width
        /// placement is mirrored, so the two webs sit at opposite sides of the flange width.
        /// </summary>
        void GetRightWebFrontRotation(OriginalPolyBeamProperties beam,
                                        ProfileInformation profileInfo,
                                        ref PolyBeam webPlate)
        {
            switch (beam.PolyBeamPosition.Plane)
            {
                case Position.PlaneEnum.MIDDLE:
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset
                         + profileInfo.FlangeThicknessDifference/2;
                    break;
                case Position.PlaneEnum.LEFT:
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset
                     + profileInfo.FlangeThickness + profileInfo.FlangeThicknessDifference;
                    break;
                case Position.PlaneEnum.RIGHT:
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset
                       + profileInfo.FlangeThickness;
                    break;
            }

            // With Width 400, WebThickness 12 and cantilever 50, MIDDLE gives +144, FRONT gives
            // +338 and BEHIND gives +50, against −144, +50 and +338 for the left web.
            switch (beam.PolyBeamPosition.Depth)
            {
                case Position.DepthEnum.MIDDLE:
                    webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset
                        + profileInfo.Width / 2 - profileInfo.WebThickness / 2 - beam.PolybeamCantilever;
                    break;
                case Position.DepthEnum.FRONT:
                    webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset
                        - profileInfo.WebThickness+profileInfo.WidthDifference/2 +profileInfo.Width-beam.PolybeamCantilever;
                    break;
                case Position.DepthEnum.BEHIND:
                    webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset
                        +profileInfo.WidthDifference/2+beam.PolybeamCantilever;
                    break;
            }
        }
        /// <summary>
        /// Right web of a TOP beam. The thickness step is as in GetLeftWebTopRotation, and the
        /// width placement is mirrored.
        /// </summary>
        void GetRightWebTopRotation(OriginalPolyBeamProperties beam,
                                        ProfileInformation profileInfo,
                                        ref PolyBeam webPlate)
        {
            // With Width 400, WebThickness 12 and cantilever 50, MIDDLE gives −144, LEFT gives +50
            // and RIGHT gives +338.
            switch (beam.PolyBeamPosition.Plane)
            {
                case Position.PlaneEnum.MIDDLE:
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset-
                        profileInfo.Width / 2 +beam.PolybeamCantilever + profileInfo.WebThickness/2;
                    break;
                case Position.PlaneEnum.LEFT:
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset
                       +profileInfo.WidthDifference/2+beam.PolybeamCantilever;
                    break;
                case Position.PlaneEnum.RIGHT:
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset
                     +profileInfo.WidthDifference/2+profileInfo.Width-profileInfo.WebThickness-beam.PolybeamCantilever;
                    break;
            }

            switch (beam.PolyBeamPosition.Depth)
            {
                case Position.DepthEnum.MIDDLE:
                    webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset
                        + profileInfo.FlangeThicknessDifference/2;
                    break;
                case Position.DepthEnum.FRONT:
                    webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset
                       + profileInfo.FlangeThickness+profileInfo.FlangeThicknessDifference;
                    break;
                case Position.DepthEnum.BEHIND:
                    webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset
                          +profileInfo.FlangeThickness;
                    break;
            }
        }
        /// <summary>
        /// Right web of a BACK beam. The thickness step is as in GetLeftWebBackRotation, and the
        /// width placement matches GetLeftWebFrontRotation.
        /// </summary>
        void GetRightWebBackRotation(OriginalPolyBeamProperties beam,
                                        ProfileInformation profileInfo,
                                        ref PolyBeam webPlate)
        {
            switch (beam.PolyBeamPosition.Plane)
            {
                case Position.PlaneEnum.MIDDLE:
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset-
                        profileInfo.FlangeThicknessDifference / 2;
                    break;
                case Position.PlaneEnum.LEFT:
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset
                       + profileInfo.FlangeThickness;
                    break;
                case Position.PlaneEnum.RIGHT:
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset
                     + profileInfo.FlangeThickness+profileInfo.FlangeThicknessDifference;
                    break;
            }

            // With Width 400, WebThickness 12 and cantilever 50, MIDDLE gives −144, FRONT gives
            // +50 and BEHIND gives +338.
            switch (beam.PolyBeamPosition.Depth)
            {
                case Position.DepthEnum.MIDDLE:
                    webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset
                        -profileInfo.Width / 2 + profileInfo.WebThickness / 2 +beam.PolybeamCantilever;
                    break;
                case Position.DepthEnum.FRONT:
                    webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset
                       +profileInfo.WidthDifference / 2+beam.PolybeamCantilever;
                    break;
                case Position.DepthEnum.BEHIND:
                    webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset
                        -profileInfo.WebThickness+profileInfo.WidthDifference / 2 + profileInfo.Width-beam.PolybeamCantilever;
                    break;
            }
        }
        /// <summary>
        /// Right web of a BELOW beam. The width placement matches GetLeftWebTopRotation, and the
        /// thickness step is as in GetLeftWebBelowRotation.
        /// </summary>
        void GetRightWebBelowRotation(OriginalPolyBeamProperties beam,
                                        ProfileInformation profileInfo,
                                        ref PolyBeam webPlate)
        {
            // With Width 400, WebThickness 12 and cantilever 50, MIDDLE gives +144, LEFT gives
            // +338 and RIGHT gives +50.
            switch (beam.PolyBeamPosition.Plane)
            {
                case Position.PlaneEnum.MIDDLE:
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset
                        + profileInfo.Width / 2 - beam.PolybeamCantilever - profileInfo.WebThickness/2;
                    break;
                case Position.PlaneEnum.LEFT:
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset
                       + profileInfo.WidthDifference / 2 + profileInfo.Width - profileInfo.WebThickness-beam.PolybeamCantilever;
                    break;
                case Position.PlaneEnum.RIGHT:
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset
                        + profileInfo.WidthDifference / 2 +beam.PolybeamCantilever;
                    break;
            }

            // With thicknesses 20 and 30, MIDDLE subtracts 5, FRONT adds 20 and BEHIND adds 30.
            switch (beam.PolyBeamPosition.Depth)
            {
                case Position.DepthEnum.MIDDLE:
                    webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset
                        - profileInfo.FlangeThicknessDifference/2;
                    break;
                case Position.DepthEnum.FRONT:
                    webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset
                       + profileInfo.FlangeThickness;
                    break;
                case Position.DepthEnum.BEHIND:
                    webPlate.Position.DepthOffset =beam.PolyBeamPosition.DepthOffset
                         + profileInfo.FlangeThickness+profileInfo.FlangeThicknessDifference;
                    break;
            }
        }
        #endregion
    }
}
