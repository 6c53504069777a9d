/*
 * Builds the three separate plates of an I-shaped built-up section (top flange, bottom flange and
 * web) as PolyBeam parts that follow the contour of an original polybeam. Each public Create
 * method fills a new part with numbering, material, name and a plate profile string, using the
 * plugin data and the beam's measured profile values. It then copies the beam's plane, depth and
 * rotation offset and calls a rotation-specific helper that sets the plane and depth offsets for
 * that plate. The ref flag isCreated gates every call: a method does nothing and returns null once
 * the flag is false, and clears it when the model insert fails, so passing one flag through a run
 * of calls stops further plates after the first failure.
 */
using Tekla.Structures.Model;

namespace PlatesFromBuiltUpSection
{
    /// <summary>
    /// Has no fields; every value comes in through method arguments, so one instance can convert
    /// any number of beams.
    /// </summary>
    public class PlateBeamConvertorCreatePlateForIProfile
    {
        /// <summary>
        /// Returns the inserted flange plate, or null when isCreated was already false or Insert
        /// failed. Only the failure path changes the flag.
        /// </summary>
        public PolyBeam CreateTopFlange(OriginalPolyBeamProperties beam, PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData platesProperties, ref bool isCreated)
        {
            if (isCreated == true)
            {
                var topFlange = new PolyBeam();
                ProfileInformation profileInfo;

                // For TOP and FRONT the upper-flange values (thickness 1, width 1) and the ITop
                // marks are used. For BACK and BELOW the lower-flange values and IBotton marks go
                // into this plate instead, and CreateBottonFlange does the reverse, so the two
                // calls always produce one plate of each kind.
                if (beam.PolyBeamPosition.Rotation == Position.RotationEnum.TOP ||
                    beam.PolyBeamPosition.Rotation == Position.RotationEnum.FRONT)
                {
                    AddPropertiesToTopFlange(beam, platesProperties, ref topFlange, out profileInfo);
                }
                else
                {
                    AddPropertiesToBottonFlange(beam, platesProperties, ref topFlange, out profileInfo);
                }
      
                // Plane, depth and rotation offset are taken over from the original, but Rotation
                // is not: the helper chosen below replaces it (FRONT or BACK becomes TOP, TOP or
                // BELOW becomes FRONT), so the plate is turned relative to the original beam.
                topFlange.Position.Plane = beam.PolyBeamPosition.Plane;
                topFlange.Position.Depth = beam.PolyBeamPosition.Depth;
                topFlange.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                // Reusing the original contour points makes the plate run along the same path as
                // the beam it replaces.
                topFlange.Contour.ContourPoints = beam.PolyBeamPolygonPoints;

                // The offsets depend on which way the original section was rotated, so FRONT/BACK
                // and TOP/BELOW each need their own offset rules.
                switch (beam.PolyBeamPosition.Rotation)
                {
                    case Position.RotationEnum.FRONT:
                    case Position.RotationEnum.BACK:
                        GetTopFlangeFrontRotation(beam, profileInfo, ref topFlange);
                        break;
                    case Position.RotationEnum.TOP:
                    case Position.RotationEnum.BELOW:
                        GetTopFlangeTopRotation(beam, profileInfo, ref topFlange);
                        break;
                }

                // A failed insert clears the shared flag so later Create calls in the same run
                // return null without touching the model.
                if (topFlange.Insert() == false)
                {
                    isCreated = false;
                    return null;
                }

                return topFlange;
            }

            return null;
        }

        /// <summary>
        /// Mirror of CreateTopFlange for the flange on the opposite side, with the same null and
        /// flag behaviour.
        /// </summary>
        public PolyBeam CreateBottonFlange(OriginalPolyBeamProperties beam,
            PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData platesProperties, ref bool isCreated)
        {
            if (isCreated == true)
            {
                var bottomPlate = new PolyBeam();
                ProfileInformation profileInfo;

                // Same role swap as in CreateTopFlange: for TOP and FRONT this plate takes the
                // lower-flange sizes and marks, for BACK and BELOW the upper ones.
                if (beam.PolyBeamPosition.Rotation == Position.RotationEnum.TOP ||
                    beam.PolyBeamPosition.Rotation == Position.RotationEnum.FRONT)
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

                switch (beam.PolyBeamPosition.Rotation)
                {
                    case Position.RotationEnum.FRONT:
                    case Position.RotationEnum.BACK:
                        GetBottomFlangeFrontRotation(beam, profileInfo, ref bottomPlate);
                        break;
                    case Position.RotationEnum.TOP:
                    case Position.RotationEnum.BELOW:
                        GetBottomFlangeTopRotation(beam, profileInfo, ref bottomPlate);
                        break;
                }

                if (bottomPlate.Insert() == false)
                {
                    isCreated = false;
                    return null;
                }

                return bottomPlate;
            }

            return null;
        }

        /// <summary>
        /// Builds the web plate. Unlike the flanges, it keeps the original Rotation, and each of
        /// the four rotations has its own offset helper because the web shift for unequal flanges
        /// changes sign with the rotation.
        /// </summary>
        public PolyBeam CreateWeb(OriginalPolyBeamProperties beam,
            PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData platesProperties, ref bool isCreated)
        {
            if (isCreated == true)
            {
                var webPlate = new PolyBeam();
                ProfileInformation profileInfo;

                AddPropertiesToWebPlate(beam, platesProperties, ref webPlate, out profileInfo);

                webPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
                webPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                webPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                // The web stands in the same orientation as the original section, so the rotation
                // is copied rather than replaced.
                webPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                webPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                switch (beam.PolyBeamPosition.Rotation)
                {
                    case Position.RotationEnum.FRONT:
                        GetWebFrontRotation(beam, profileInfo, ref webPlate);
                        break;
                    case Position.RotationEnum.TOP:
                        GetWebTopRotation(beam, profileInfo, ref webPlate);
                        break;
                    case Position.RotationEnum.BACK:
                        GetWebBackRotation(beam, profileInfo, ref webPlate);
                        break;
                    case Position.RotationEnum.BELOW:
                        GetWebBelowRotation(beam, profileInfo, ref webPlate);
                        break;
                }

                // Same failure handling as the flanges: the flag is cleared and null returned.
                if (webPlate.Insert() == false)
                {
                    isCreated = false;
                    return null;
                }

                return webPlate;
            }

            return null;
        }

        /// <summary>
        /// Collects thickness, height and width for the upper flange from the beam's profile
        /// values. FlangeThickness is taken from the first nonzero value of
        /// PolyBeamFlangeThickness, PolyBeamPlateFlangeThickness and PolyBeamFlangeThickness1, in
        /// that order.
        /// </summary>
        private static void GetUpperFlangeProperties(OriginalPolyBeamProperties beam, out ProfileInformation profileInfo)
        {
            profileInfo = new ProfileInformation
            {
                FlangeThickness = beam.PolyBeamFlangeThickness
            };

            if (profileInfo.FlangeThickness == 0)
            {
                if (beam.PolyBeamPlateFlangeThickness != 0)
                {
                    profileInfo.FlangeThickness = beam.PolyBeamPlateFlangeThickness;
                }
                else
                {
                    profileInfo.FlangeThickness = beam.PolyBeamFlangeThickness1;
                }
            }

            // Height is the full section height; the offset helpers use it to push the flange out
            // to the edge of the section.
            profileInfo.Height = beam.PolyBeamHeight;

            // A width of zero or less means the section has separate flange widths. Example:
            // FlangeWidth1 = 200 and FlangeWidth2 = 300 give Width 200 and WidthDifference 100.
            // When width 1 is the larger, WidthDifference is not assigned here.
            if (beam.PolyBeamWidth <= 0)
            {
                profileInfo.Width = beam.PolyBeamFlangeWidth1;

                if (beam.PolyBeamFlangeWidth1 < beam.PolyBeamFlangeWidth2)
                {
                    profileInfo.WidthDifference = beam.PolyBeamFlangeWidth2 - beam.PolyBeamFlangeWidth1;
                }
            }
            else
            {
                profileInfo.Width = beam.PolyBeamWidth;
            }
        }

        /// <summary>
        /// Lower-flange counterpart of GetUpperFlangeProperties, falling back to thickness 2 and
        /// width 2 instead of thickness 1 and width 1.
        /// </summary>
        private static void GetLowerFlangeProperties(OriginalPolyBeamProperties beam, out ProfileInformation profileInfo)
        {
            profileInfo = new ProfileInformation
            {
                FlangeThickness = beam.PolyBeamFlangeThickness
            };

            if (profileInfo.FlangeThickness == 0)
            {
                if (beam.PolyBeamPlateFlangeThickness != 0)
                {
                    profileInfo.FlangeThickness = beam.PolyBeamPlateFlangeThickness;
                }
                else
                {
                    profileInfo.FlangeThickness = beam.PolyBeamFlangeThickness2;
                }
            }

            profileInfo.Height = beam.PolyBeamHeight;

            if (beam.PolyBeamWidth <= 0)
            {
                profileInfo.Width = beam.PolyBeamFlangeWidth2;

                // WidthDifference is only set when this flange is the narrower one. Example:
                // widths 300 and 200 give Width 200 and WidthDifference 100.
                if (beam.PolyBeamFlangeWidth1 > beam.PolyBeamFlangeWidth2)
                {
                    profileInfo.WidthDifference = beam.PolyBeamFlangeWidth1 - beam.PolyBeamFlangeWidth2;
                }
            }
            else
            {
                profileInfo.Width = beam.PolyBeamWidth;
            }
        }

        /// <summary>
        /// Sets numbering from the ITop settings and assembly settings, copies material and class
        /// from the original beam, and builds the plate profile string from the upper-flange sizes.
        /// profileInfo is handed back so the caller can compute offsets from the same numbers.
        /// </summary>
        private static void AddPropertiesToTopFlange(OriginalPolyBeamProperties beam,
            PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData platesProperties, ref PolyBeam topPlate,
            out ProfileInformation profileInfo)
        {
            topPlate.PartNumber.Prefix = platesProperties.ITopPartMarkPrefix;
            topPlate.PartNumber.StartNumber = platesProperties.ITopPartStartNumber;
            topPlate.AssemblyNumber.Prefix = platesProperties.AssemblyMarkPrefix;
            topPlate.AssemblyNumber.StartNumber = platesProperties.AssemblyStartNumber;
            topPlate.Material = beam.PolyBeamMaterial;
            topPlate.Name = platesProperties.ITopName;
            topPlate.Class = beam.PolyBeamClass;

            GetUpperFlangeProperties(beam, out profileInfo);
            var profilePrefix = platesProperties.ProfilePrefix;

            // PlateDimensionOrder 0 puts width before thickness, any other value puts thickness
            // first. Example with prefix "PL", width 200 and thickness 12.5: "PL200*12.5" or
            // "PL12.5*200".
            if (platesProperties.PlateDimensionOrder == 0)
            {
                var profileString = profilePrefix + profileInfo.Width + "*" + profileInfo.FlangeThickness;
                // Number-to-string conversion follows the current culture, which can write 12.5 as
                // "12,5"; replacing commas keeps the profile string in point-decimal form.
                topPlate.Profile.ProfileString = profileString.Replace(",", ".");
            }
            else
            {
                var profileString = profilePrefix + profileInfo.FlangeThickness + "*" + profileInfo.Width;
                topPlate.Profile.ProfileString = profileString.Replace(",", ".");
            }
        }

        /// <summary>
        /// Same as AddPropertiesToTopFlange, but with the IBotton marks and name and the
        /// lower-flange sizes.
        /// </summary>
        private static void AddPropertiesToBottonFlange(OriginalPolyBeamProperties beam,
            PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData platesProperties, ref PolyBeam bottomPlate,
            out ProfileInformation profileInfo)
        {
            bottomPlate.PartNumber.Prefix = platesProperties.IBottonPartMarkPrefix;
            bottomPlate.PartNumber.StartNumber = platesProperties.IBottonPartStartNumber;
            bottomPlate.AssemblyNumber.Prefix = platesProperties.AssemblyMarkPrefix;
            bottomPlate.AssemblyNumber.StartNumber = platesProperties.AssemblyStartNumber;
            bottomPlate.Material = beam.PolyBeamMaterial;
            bottomPlate.Name = platesProperties.IBottonName;
            bottomPlate.Class = beam.PolyBeamClass;

            GetLowerFlangeProperties(beam, out profileInfo);
            var profilePrefix = platesProperties.ProfilePrefix;

            if (platesProperties.PlateDimensionOrder == 0)
            {
                var profileString = profilePrefix + profileInfo.Width + "*" + profileInfo.FlangeThickness;
                bottomPlate.Profile.ProfileString = profileString.Replace(",", ".");
            }
            else
            {
                var profileString = profilePrefix + profileInfo.FlangeThickness + "*" + profileInfo.Width;
                bottomPlate.Profile.ProfileString = profileString.Replace(",", ".");
            }
        }

        /// <summary>
        /// Computes the web's clear height, thickness and width, plus FlangeThicknessDifference,
        /// which the web offset helpers use to shift the web when the two flanges differ in
        /// thickness.
        /// </summary>
        private static void GetWebProperties(ref OriginalPolyBeamProperties beam, out ProfileInformation profileInfo)
        {
            profileInfo = new ProfileInformation
            {
                FlangeThickness = beam.PolyBeamFlangeThickness,
                WebThickness = beam.PolyBeamWebThickness,
                FlangeThicknessDifference = 0,
                WidthDifference = 0
            };

            // Assumes two equal flanges first: height 400 with flange thickness 20 gives a web
            // height of 360. This is recomputed below if the flange thickness turns out to be
            // zero.
            profileInfo.Height = beam.PolyBeamHeight - profileInfo.FlangeThickness * 2;

            // Same fallback order as the flange helpers. Only the last branch handles unequal
            // flanges.
            if (profileInfo.FlangeThickness == 0)
            {
                if (beam.PolyBeamPlateFlangeThickness != 0)
                {
                    profileInfo.FlangeThickness = beam.PolyBeamPlateFlangeThickness;
                    profileInfo.Height = beam.PolyBeamHeight - profileInfo.FlangeThickness * 2;
                }
                else
                {
                    profileInfo.FlangeThickness = beam.PolyBeamFlangeThickness1;
                    // Example: height 500, thickness 1 = 20, thickness 2 = 30 gives web height
                    // 450, FlangeThickness 20 and FlangeThicknessDifference 10.
                    profileInfo.Height = beam.PolyBeamHeight - (beam.PolyBeamFlangeThickness1 + beam.PolyBeamFlangeThickness2);
                    profileInfo.FlangeThicknessDifference = beam.PolyBeamFlangeThickness2 - beam.PolyBeamFlangeThickness1;
                }
            }

            // When no web thickness is given, it falls back to the plate thickness or to flange
            // thickness 1, the same sources the flange thickness uses.
            if (profileInfo.WebThickness == 0)
            {
                if (beam.PolyBeamPlateFlangeThickness != 0)
                {
                    profileInfo.WebThickness = beam.PolyBeamPlateFlangeThickness;
                }
                else
                {
                    profileInfo.WebThickness = beam.PolyBeamFlangeThickness1;
                }
            }

            // With separate flange widths, the web takes the narrower width and the absolute
            // difference, whichever flange is wider. Example: widths 300 and 200 give Width 200
            // and WidthDifference 100.
            if (beam.PolyBeamWidth <= 0)
            {
                profileInfo.Width = System.Math.Min(beam.PolyBeamFlangeWidth1, beam.PolyBeamFlangeWidth2);
                profileInfo.WidthDifference = System.Math.Abs(beam.PolyBeamFlangeWidth2 - beam.PolyBeamFlangeWidth1);
            }
            else
            {
                profileInfo.Width = beam.PolyBeamWidth;
            }
        }

        /// <summary>
        /// Fills numbering, material, name and class for the web from the IWeb settings. The
        /// profile string is height then web thickness.
        /// </summary>
        private static void AddPropertiesToWebPlate(OriginalPolyBeamProperties beam,
            PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData platesProperties, ref PolyBeam webPlate,
            out ProfileInformation profileInfo)
        {
            webPlate.PartNumber.Prefix = platesProperties.IWebPartMarkPrefix;
            webPlate.PartNumber.StartNumber = platesProperties.IWebPartStartNumber;
            webPlate.AssemblyNumber.Prefix = platesProperties.AssemblyMarkPrefix;
            webPlate.AssemblyNumber.StartNumber = platesProperties.AssemblyStartNumber;

            GetWebProperties(ref beam, out profileInfo);
            var profilePrefix = platesProperties.ProfilePrefix;

            var profileString = default(string);

            // Both branches build the same height-first string, so the web profile has the same
            // form for every PlateDimensionOrder value. Commas are replaced as for the flanges.
            if (platesProperties.PlateDimensionOrder == 0)
            {
                profileString = profilePrefix + profileInfo.Height + "*" + profileInfo.WebThickness;
                webPlate.Profile.ProfileString = profileString.Replace(",", ".");
            }
            else
            {
                profileString = profilePrefix + profileInfo.Height + "*" + profileInfo.WebThickness;
                webPlate.Profile.ProfileString = profileString.Replace(",", ".");
            }

            webPlate.Material = beam.PolyBeamMaterial;
            webPlate.Name = platesProperties.IWebName;
            webPlate.Class = beam.PolyBeamClass;
        }

        /// <summary>
        /// Places the top flange for a FRONT or BACK original by rotating the plate to TOP and
        /// moving it along the plane axis to the top edge of the section.
        /// </summary>
        private void GetTopFlangeFrontRotation(OriginalPolyBeamProperties beam, ProfileInformation profileInfo,
            ref PolyBeam topFlange)
        {
            topFlange.Position.Rotation = Position.RotationEnum.TOP;

            switch (beam.PolyBeamPosition.Plane)
            {
                case Position.PlaneEnum.MIDDLE:
                    // A MIDDLE plane centres the original, so the flange centre moves up by half
                    // the height less half its thickness. Example: height 400, thickness 20 gives
                    // an extra offset of 190.
                    topFlange.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + profileInfo.Height / 2 - (profileInfo.FlangeThickness /2);
                    break;
                case Position.PlaneEnum.LEFT:
                    // With a LEFT plane the flange sits at the far edge: the same example gives
                    // 400 − 20 = 380.
                    topFlange.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + profileInfo.Height - profileInfo.FlangeThickness;
                    break;
                case Position.PlaneEnum.RIGHT:
                    // With a RIGHT plane the flange already starts at the reference edge, so the
                    // original offset is kept.
                    topFlange.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    break;
            }

            switch (beam.PolyBeamPosition.Depth)
            {
                case Position.DepthEnum.MIDDLE:
                    topFlange.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    break;
                case Position.DepthEnum.BEHIND:
                case Position.DepthEnum.FRONT:
                    // For FRONT or BEHIND depth, the flange is shifted by half the width
                    // difference. With widths 200 and 300 that is 50, which centres the narrower
                    // plate against the wider one.
                    topFlange.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + profileInfo.WidthDifference / 2;
                    break;
            }
        }

        /// <summary>
        /// Places the top flange for a TOP or BELOW original by rotating the plate to FRONT. The
        /// height shift moves to the depth axis and the width shift to the plane axis, the swap of
        /// GetTopFlangeFrontRotation.
        /// </summary>
        private void GetTopFlangeTopRotation(OriginalPolyBeamProperties beam, ProfileInformation profileInfo,
            ref PolyBeam topFlange)
        {
            topFlange.Position.Rotation = Position.RotationEnum.FRONT;

            switch (beam.PolyBeamPosition.Plane)
            {
                case Position.PlaneEnum.MIDDLE:
                    topFlange.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    break;
                case Position.PlaneEnum.LEFT:
                case Position.PlaneEnum.RIGHT:
                    topFlange.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + profileInfo.WidthDifference / 2;
                    break;
            }

            switch (beam.PolyBeamPosition.Depth)
            {
                case Position.DepthEnum.MIDDLE:
                    // MIDDLE depth moves the flange centre half the height less half its
                    // thickness, for example 400 and 20 give 190.
                    topFlange.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + profileInfo.Height / 2 - (profileInfo.FlangeThickness / 2);
                    break;
                case Position.DepthEnum.FRONT:
                    // FRONT depth puts the flange at the far edge, height minus thickness; BEHIND
                    // keeps the original offset.
                    topFlange.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + profileInfo.Height - (profileInfo.FlangeThickness);
                    break;
                case Position.DepthEnum.BEHIND:
                    topFlange.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    break;
            }
        }

        /// <summary>
        /// Bottom-flange counterpart of GetTopFlangeFrontRotation. The plane offsets are mirrored
        /// so this plate lands on the opposite edge of the section.
        /// </summary>
        private void GetBottomFlangeFrontRotation(OriginalPolyBeamProperties beam, ProfileInformation profileInfo,
            ref PolyBeam bottonFlange)
        {
            bottonFlange.Position.Rotation = Position.RotationEnum.TOP;

            switch (beam.PolyBeamPosition.Plane)
            {
                case Position.PlaneEnum.MIDDLE:
                    // MIDDLE moves the flange down by half the height less half its thickness: 400
                    // and 20 give −190.
                    bottonFlange.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset - profileInfo.Height / 2 + (profileInfo.FlangeThickness /2);
                    break;
                case Position.PlaneEnum.LEFT:
                    bottonFlange.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    break;
                case Position.PlaneEnum.RIGHT:
                    // LEFT and RIGHT swap roles compared with the top flange. RIGHT now carries
                    // height minus thickness, for example 380.
                    bottonFlange.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + profileInfo.Height - profileInfo.FlangeThickness;
                    break;
            }

            switch (beam.PolyBeamPosition.Depth)
            {
                case Position.DepthEnum.MIDDLE:
                    bottonFlange.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    break;
                case Position.DepthEnum.BEHIND:
                case Position.DepthEnum.FRONT:
                    // The width shift matches the top flange, so both flanges are centred on the
                    // same line when their widths differ.
                    bottonFlange.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + profileInfo.WidthDifference / 2;
                    break;
            }
        }

        /// <summary>
        /// Bottom-flange counterpart of GetTopFlangeTopRotation. The depth offsets are mirrored:
        /// MIDDLE subtracts, FRONT keeps the original offset, and BEHIND adds height minus
        /// thickness.
        /// </summary>
        private void GetBottomFlangeTopRotation(OriginalPolyBeamProperties beam, ProfileInformation profileInfo,
            ref PolyBeam bottonFlange)
        {
            bottonFlange.Position.Rotation = Position.RotationEnum.FRONT;

            switch (beam.PolyBeamPosition.Plane)
            {
                case Position.PlaneEnum.MIDDLE:
                    bottonFlange.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    break;
                case Position.PlaneEnum.LEFT:
                case Position.PlaneEnum.RIGHT:
                    bottonFlange.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + profileInfo.WidthDifference / 2;
                    break;
            }

            switch (beam.PolyBeamPosition.Depth)
            {
                case Position.DepthEnum.MIDDLE:
                    // Example: height 400, thickness 20 gives −190, the mirror of the top flange's
                    // +190.
                    bottonFlange.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - profileInfo.Height / 2 + (profileInfo.FlangeThickness /2);
                    break;
                case Position.DepthEnum.FRONT:
                    bottonFlange.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    break;
                case Position.DepthEnum.BEHIND:
                    bottonFlange.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + (profileInfo.Height - profileInfo.FlangeThickness);
                    break;
            }
        }

        /// <summary>
        /// Places the web for a FRONT original between the flanges. It is moved past one flange's
        /// thickness along the plane axis and centred in width along the depth axis.
        /// </summary>
        private void GetWebFrontRotation(OriginalPolyBeamProperties beam, ProfileInformation profileInfo,
            ref PolyBeam webPlate)
        {
            switch (beam.PolyBeamPosition.Plane)
            {
                case Position.PlaneEnum.MIDDLE:
                    // With unequal flanges the web centre moves by half their difference. Example:
                    // thicknesses 20 and 30 give a difference of 10 and a shift of 5.
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset +
                                                    profileInfo.FlangeThicknessDifference / 2;
                    break;
                case Position.PlaneEnum.LEFT:
                    // LEFT skips the flange on that side plus the difference: with 20 and 30 the
                    // offset grows by 30. RIGHT skips only FlangeThickness, here 20.
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + profileInfo.FlangeThickness +
                                                    profileInfo.FlangeThicknessDifference;
                    break;
                case Position.PlaneEnum.RIGHT:
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + profileInfo.FlangeThickness;
                    break;
            }

            switch (beam.PolyBeamPosition.Depth)
            {
                case Position.DepthEnum.MIDDLE:
                    webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    break;
                case Position.DepthEnum.BEHIND:
                case Position.DepthEnum.FRONT:
                    // For FRONT or BEHIND depth the web is centred on the flanges. Example: width
                    // 200, web thickness 10, width difference 100 gives 100 − 5 + 50 = 145.
                    webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + profileInfo.Width / 2 -
                                                            profileInfo.WebThickness / 2 + profileInfo.WidthDifference / 2;
                    break;
            }
        }

        /// <summary>
        /// TOP counterpart of GetWebFrontRotation. The width centring moves to the plane axis and
        /// the flange-thickness shift moves to the depth axis.
        /// </summary>
        private void GetWebTopRotation(OriginalPolyBeamProperties beam, ProfileInformation profileInfo,
            ref PolyBeam webPlate)
        {
            switch (beam.PolyBeamPosition.Plane)
            {
                case Position.PlaneEnum.MIDDLE:
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    break;
                case Position.PlaneEnum.LEFT:
                case Position.PlaneEnum.RIGHT:
                    // Same centring as the FRONT case, for example 145 for width 200, web
                    // thickness 10 and difference 100.
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + profileInfo.Width / 2 -
                                                    profileInfo.WebThickness / 2 + profileInfo.WidthDifference / 2;
                    break;
            }

            switch (beam.PolyBeamPosition.Depth)
            {
                case Position.DepthEnum.MIDDLE:
                    // MIDDLE depth shifts by half the flange difference. FRONT adds the thickness
                    // plus the difference, BEHIND only the thickness.
                    webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset +
                                                    profileInfo.FlangeThicknessDifference / 2;
                    break;
                case Position.DepthEnum.FRONT:
                    webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + profileInfo.FlangeThickness +
                                                    profileInfo.FlangeThicknessDifference;
                    break;
                case Position.DepthEnum.BEHIND:
                    webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + profileInfo.FlangeThickness;
                    break;
            }
        }

        /// <summary>
        /// BACK counterpart of GetWebFrontRotation. The flange-thickness shift is mirrored: MIDDLE
        /// subtracts half the difference, and LEFT and RIGHT swap which one adds the difference.
        /// </summary>
        private void GetWebBackRotation(OriginalPolyBeamProperties beam, ProfileInformation profileInfo,
            ref PolyBeam webPlate)
        {
            switch (beam.PolyBeamPosition.Plane)
            {
                case Position.PlaneEnum.MIDDLE:
                    // Example: thicknesses 20 and 30 give −5 here, against +5 for FRONT.
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset -
                                                    profileInfo.FlangeThicknessDifference / 2;
                    break;
                case Position.PlaneEnum.LEFT:
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + profileInfo.FlangeThickness;
                    break;
                case Position.PlaneEnum.RIGHT:
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + profileInfo.FlangeThickness +
                                                    profileInfo.FlangeThicknessDifference;
                    break;
            }

            switch (beam.PolyBeamPosition.Depth)
            {
                case Position.DepthEnum.MIDDLE:
                    webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    break;
                case Position.DepthEnum.BEHIND:
                case Position.DepthEnum.FRONT:
                    webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + profileInfo.Width / 2 -
                                                            profileInfo.WebThickness / 2 + profileInfo.WidthDifference / 2;
                    break;
            }
        }

        /// <summary>
        /// BELOW counterpart of GetWebTopRotation. The depth shift is mirrored, so MIDDLE subtracts
        /// half the difference and BEHIND takes the thickness plus the difference.
        /// </summary>
        private void GetWebBelowRotation(OriginalPolyBeamProperties beam, ProfileInformation profileInfo,
            ref PolyBeam webPlate)
        {
            switch (beam.PolyBeamPosition.Plane)
            {
                case Position.PlaneEnum.MIDDLE:
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                    break;
                case Position.PlaneEnum.LEFT:
                case Position.PlaneEnum.RIGHT:
                    webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + profileInfo.Width / 2 - 
                                                            profileInfo.WebThickness / 2 + profileInfo.WidthDifference / 2;
                    break;
            }

            switch (beam.PolyBeamPosition.Depth)
            {
                case Position.DepthEnum.MIDDLE:
                    // Example: thicknesses 20 and 30 give −5, and BEHIND would add 20 + 10 = 30.
                    webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset -
                                                    profileInfo.FlangeThicknessDifference / 2;
                    break;
                case Position.DepthEnum.FRONT:
                    webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + profileInfo.FlangeThickness;
                    break;
                case Position.DepthEnum.BEHIND:
                    webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + profileInfo.FlangeThickness +
                                                    profileInfo.FlangeThicknessDifference;
                    break;
            }
        }
    }
}
