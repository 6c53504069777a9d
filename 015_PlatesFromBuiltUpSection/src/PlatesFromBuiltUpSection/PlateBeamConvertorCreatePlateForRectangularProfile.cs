/*
 * Splits an original polybeam with a rectangular section into four separate PolyBeam plates: two
 * flanges and two webs, each following the original's contour points. Each public Create method
 * first calls its private AddProperties helper, which fills numbering, profile string, material,
 * name and class and passes back the sizes needed for placement. The method then derives the new
 * plate's Position from the original's rotation, plane and depth settings and inserts the plate
 * into the model. The ref flag is both a gate and a result: a call made with it false does nothing
 * and returns null, and a failed Insert sets it false. Passing one flag through successive calls
 * therefore skips every later plate after the first failure.
 */
using System;
using Tekla.Structures.Model;
using Tekla.Structures.Geometry3d;

namespace PlatesFromBuiltUpSection
{
    /// <summary>
    /// Has no fields, so each call depends only on the original properties and plugin data passed
    /// in. The four Create methods can run in any order; only the shared flag links them.
    /// </summary>
    public class PlateBeamConvertorCreatePlateForRectangularProfile
    {
        /// <summary>
        /// Returns the inserted plate, or null when the flag arrives false or Insert fails; only
        /// the failure case clears the flag. Every offset in each case is set so that this plate
        /// and the one from CreateTopFlange end up height minus one flange thickness apart along
        /// the same offset, e.g. 400 - 20 = 380.
        /// </summary>
        public PolyBeam CreateBottonFlange(
            OriginalPolyBeamProperties beam,
            PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData platesProperties, ref bool isCreated)
        {
            // A false flag means an earlier step already failed, so nothing is built or inserted.
            if (isCreated)
            {
                var bottonFlange = new PolyBeam();
                double flangeThickness;
                double height;
                // Must run before the position code, because it supplies flangeThickness and
                // height used in every offset below.
                AddPropertiesToBottonFlange(beam, platesProperties, ref bottonFlange, out flangeThickness, out height);
                // The plate uses the original's polygon points, so only the Position settings move
                // it away from the original's location.
                bottonFlange.Contour.ContourPoints = beam.PolyBeamPolygonPoints;

                // FRONT or BACK originals get a TOP-rotated flange shifted through PlaneOffset;
                // every other rotation gets a FRONT-rotated flange shifted through DepthOffset.
                if (beam.PolyBeamPosition.Rotation == Position.RotationEnum.FRONT ||
                    beam.PolyBeamPosition.Rotation == Position.RotationEnum.BACK)
                {
                    if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                    {
                        bottonFlange.Position.Plane = beam.PolyBeamPosition.Plane;
                        bottonFlange.Position.Rotation = Position.RotationEnum.TOP;
                        bottonFlange.Position.Depth = beam.PolyBeamPosition.Depth;
                        // With height 400 and flange 20 the plane offset moves by +(400/2 - 20/2)
                        // = +190 from the original's.
                        bottonFlange.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + height/2.0 - flangeThickness/2.0;
                        bottonFlange.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                        bottonFlange.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        // For any plane other than MIDDLE all offsets are kept from the original;
                        // only the rotation changes to TOP.
                        bottonFlange.Position.Plane = beam.PolyBeamPosition.Plane;
                        bottonFlange.Position.Rotation = Position.RotationEnum.TOP;
                        bottonFlange.Position.Depth = beam.PolyBeamPosition.Depth;
                        bottonFlange.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                        bottonFlange.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                        bottonFlange.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                else
                {
                    if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                    {
                        bottonFlange.Position.Plane = beam.PolyBeamPosition.Plane;
                        bottonFlange.Position.Rotation = Position.RotationEnum.FRONT;
                        bottonFlange.Position.Depth = beam.PolyBeamPosition.Depth;
                        bottonFlange.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                        bottonFlange.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                        // MIDDLE depth moves the depth offset by -(400/2 - 20/2) = -190; any other
                        // depth moves it by +(400 - 20) = +380.
                        if (bottonFlange.Position.Depth == Position.DepthEnum.MIDDLE)
                            bottonFlange.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - height/2.0 +
                                                                flangeThickness/2.0;
                        else
                            bottonFlange.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + height -
                                                                flangeThickness;
                    }
                    else
                    {
                        bottonFlange.Position.Plane = beam.PolyBeamPosition.Plane;
                        bottonFlange.Position.Rotation = Position.RotationEnum.FRONT;
                        bottonFlange.Position.Depth = beam.PolyBeamPosition.Depth;
                        bottonFlange.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                        bottonFlange.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                        // For MIDDLE depth the depth offset moves by -(400/2 - 20/2) = -190. For
                        // any other depth it stays as on the original.
                        if (bottonFlange.Position.Depth == Position.DepthEnum.MIDDLE)
                            bottonFlange.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - height/2.0 +
                                                                flangeThickness/2.0;
                        else
                            bottonFlange.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }

                // Clearing the flag on failure makes later calls that share it return null without
                // inserting anything.
                if (!bottonFlange.Insert())
                {
                    isCreated = false;
                    return null;
                }
                return bottonFlange;
            }
            return null;
        }

        /// <summary>
        /// Mirrors CreateBottonFlange case by case, using the top-flange numbering and name
        /// settings from its helper. Each offset here sits height minus flange thickness away from
        /// the matching offset there, so with 400 and 20 the two plates are always 380 apart.
        /// </summary>
        public PolyBeam CreateTopFlange(
            OriginalPolyBeamProperties beam,
            PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData platesProperties, ref bool isCreated)
        {
            if (isCreated)
            {
                var topPlate = new PolyBeam();
                double flangeThickness, height;
                // Supplies flangeThickness and height, which the offsets below depend on.
                AddPropertiesToTopFlange(beam, platesProperties, ref topPlate, out flangeThickness, out height);
                topPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;

                if (beam.PolyBeamPosition.Rotation == Position.RotationEnum.FRONT ||
                    beam.PolyBeamPosition.Rotation == Position.RotationEnum.BACK)
                {
                    // For a MIDDLE plane only the plane offset changes; otherwise the shift grows
                    // to the full height minus one flange.
                    if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                    {
                        topPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                        topPlate.Position.Rotation = Position.RotationEnum.TOP;
                        topPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                        // With 400 and 20 this is -190, opposite in sign to the +190 used by
                        // CreateBottonFlange in the same case.
                        topPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset - height/2.0 +
                                                        flangeThickness/2.0;
                        topPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                        topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        topPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                        topPlate.Position.Rotation = Position.RotationEnum.TOP;
                        topPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                        // +(400 - 20) = +380, while CreateBottonFlange keeps the original plane
                        // offset in this case.
                        topPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + height - flangeThickness;
                        topPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                        topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                else
                {
                    if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                    {
                        topPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                        topPlate.Position.Rotation = Position.RotationEnum.FRONT;
                        topPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                        topPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                        topPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                        // MIDDLE depth gives +190; other depths keep the original depth offset,
                        // where CreateBottonFlange uses +380.
                        if (topPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                            topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + height/2.0 -
                                                            flangeThickness/2.0;
                        else
                            topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        topPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                        topPlate.Position.Rotation = Position.RotationEnum.FRONT;
                        topPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                        topPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                        topPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                        // MIDDLE depth gives +190 against -190 for CreateBottonFlange; other
                        // depths give +380 against an unchanged offset there.
                        if (topPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                            topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + height/2.0 -
                                                            flangeThickness/2.0;
                        else
                            topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + (height - flangeThickness);
                    }
                }

                // On a failed insert the flag is cleared so later plates are skipped by callers
                // passing the same flag.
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
        /// Unlike the flanges, the web keeps the original's rotation, and its shifts use the full
        /// section width and the web thickness instead of the height. FRONT and BACK originals are
        /// moved in depth offset, and other rotations in plane offset. In every case this plate and
        /// the one from CreateRightWeb are width minus web thickness apart along one offset, e.g.
        /// 300 - 20 = 280.
        /// </summary>
        public PolyBeam CreateLeftWeb(OriginalPolyBeamProperties beam,
            PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData platesProperties, ref bool isCreated)
        {
            if (isCreated)
            {
                var leftPlate = new PolyBeam();
                double width, flangeThickness, webThickness;
                // width comes back as the full section width, not the web's own profile height,
                // and both thicknesses come from the same source value.
                AddPropertiesToLeftPlate(beam, platesProperties, ref leftPlate, out webThickness, out width,
                    out flangeThickness);
                leftPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;

                if (beam.PolyBeamPosition.Rotation == Position.RotationEnum.FRONT ||
                    beam.PolyBeamPosition.Rotation == Position.RotationEnum.BACK)
                {
                    // Three plane cases share one depth rule and differ only in whether the plane
                    // offset is kept or pushed by one flange thickness.
                    if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                    {
                        leftPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                        leftPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                        leftPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                        leftPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                        leftPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                        // With width 300 and web 20, MIDDLE depth moves by -(300/2 - 20/2) = -140;
                        // other depths keep the original's depth offset.
                        if (leftPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                            leftPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - width/2.0 +
                                                             webThickness/2.0;
                        else
                            leftPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                    {
                        leftPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                        leftPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                        leftPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                        // For the RIGHT plane the web is pushed by one flange thickness, +20 in
                        // the example.
                        leftPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset +
                                                         flangeThickness;
                        leftPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                        if (leftPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                            leftPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - width/2.0 +
                                                             webThickness/2.0;
                        else
                            leftPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                    else
                    {
                        // Every remaining plane is placed exactly as in the RIGHT case: +20 in
                        // plane offset and the same depth rule.
                        leftPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                        leftPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                        leftPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                        leftPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset +
                                                         flangeThickness;
                        leftPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                        if (leftPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                            leftPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - width/2.0 +
                                                             webThickness/2.0;
                        else
                            leftPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                    }
                }
                else
                {
                    // Here the main shift goes into the plane offset, and depth only changes for
                    // non-MIDDLE depth.
                    if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                    {
                        leftPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                        leftPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                        leftPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                        // +(300/2 - 20/2) = +140 from the original's plane offset.
                        leftPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + width/2.0 -
                                                         flangeThickness/2.0;
                        leftPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                        // MIDDLE depth keeps the original's depth offset; any other depth adds one
                        // web thickness, +20.
                        if (leftPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                            leftPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                        else
                            leftPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + webThickness;
                    }
                    else
                    {
                        leftPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                        leftPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                        leftPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                        // +(300 - 20) = +280 from the original's plane offset.
                        leftPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset +
                                                         (width - flangeThickness);
                        leftPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                        if (leftPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                            leftPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                        else
                            leftPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + webThickness;
                    }
                }

                if (!leftPlate.Insert())
                {
                    isCreated = false;
                    return null;
                }
                return leftPlate;
            }
            return null;
        }

        /// <summary>
        /// Pairs with CreateLeftWeb: each case uses the same plane handling and moves this plate to
        /// the other end of the width-minus-thickness gap. It also keeps the original's rotation.
        /// </summary>
        public PolyBeam CreateRightWeb(OriginalPolyBeamProperties beam,
            PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData platesProperties, ref bool isCreated)
        {
            if (isCreated)
            {
                var rightPlate = new PolyBeam();
                double width, flangeThickness, webThickness;
                // Same outputs as the left-web helper: full section width plus two thicknesses
                // read from one value.
                AddPropertiesToRightPlate(beam, platesProperties, ref rightPlate, out webThickness, out width,
                    out flangeThickness);
                rightPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;

                if (beam.PolyBeamPosition.Rotation == Position.RotationEnum.FRONT ||
                    beam.PolyBeamPosition.Rotation == Position.RotationEnum.BACK)
                {
                    if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                    {
                        rightPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                        rightPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                        rightPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                        rightPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                        rightPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                        // MIDDLE depth gives +(300/2 - 20/2) = +140, where the left web uses -140;
                        // other depths give +(300 - 20) = +280, where the left web keeps its
                        // original offset.
                        if (rightPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                            rightPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width/2.0 -
                                                              webThickness/2.0;
                        else
                            rightPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width - webThickness;
                    }
                    else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                    {
                        rightPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                        rightPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                        rightPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                        // Both non-MIDDLE planes add one flange thickness, the same push the left
                        // web gets, so the pair stays level in plane offset.
                        rightPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset +
                                                          flangeThickness;
                        rightPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                        if (rightPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                            rightPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width/2.0 -
                                                              webThickness/2.0;
                        else
                            rightPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width - webThickness;
                    }
                    else
                    {
                        // Every plane other than MIDDLE and RIGHT is placed exactly as in the
                        // RIGHT case.
                        rightPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                        rightPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                        rightPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                        rightPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset +
                                                          flangeThickness;
                        rightPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                        if (rightPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                            rightPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width/2.0 -
                                                              webThickness/2.0;
                        else
                            rightPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + width - webThickness;
                    }
                }
                else
                {
                    if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                    {
                        rightPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                        rightPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                        rightPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                        // -(300/2 - 20/2) = -140, mirroring the left web's +140.
                        rightPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset - width/2.0 +
                                                          flangeThickness/2.0;
                        rightPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                        // Same depth rule as the left web: unchanged for MIDDLE depth, +20
                        // otherwise.
                        if (rightPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                            rightPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                        else
                            rightPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + webThickness;
                    }
                    else
                    {
                        rightPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                        rightPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                        rightPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                        // The plane offset stays as on the original; the left web sits +280 from
                        // it in this case.
                        rightPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                        rightPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;

                        if (rightPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                            rightPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                        else
                            rightPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + webThickness;
                    }
                }

                // A failed insert clears the flag and returns null like the other Create methods.
                if (!rightPlate.Insert())
                {
                    isCreated = false;
                    return null;
                }
                return rightPlate;
            }
            return null;
        }

        /// <summary>
        /// Fills numbering, profile, material, name and class, and passes back the flange thickness
        /// and full section height for positioning. The part mark uses the plugin's own settings
        /// for this plate, while the assembly mark prefix and start number are shared by all four
        /// plates.
        /// </summary>
        private static void AddPropertiesToBottonFlange(OriginalPolyBeamProperties beam,
            PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData platesProperties,
            ref PolyBeam bottonFlange, out double flangeThickness, out double height)
        {
            bottonFlange.PartNumber.Prefix = platesProperties.RBottonPartMarkPrefix;
            bottonFlange.PartNumber.StartNumber = platesProperties.RBottonPartStartNumber;
            bottonFlange.AssemblyNumber.Prefix = platesProperties.AssemblyMarkPrefix;
            bottonFlange.AssemblyNumber.StartNumber = platesProperties.AssemblyStartNumber;

            flangeThickness = beam.PolyBeamPlateFlangeThickness;
            height = beam.PolyBeamHeight;
            double width;
            // A width of zero or less falls back to the height, making a square section: height
            // 400 with width 0 gives a 400-wide flange.
            if (beam.PolyBeamWidth <= 0)
            {
                width = beam.PolyBeamHeight;
            }
            else
            {
                width = beam.PolyBeamWidth;
            }
            string prefix = platesProperties.ProfilePrefix;
            // Order 0 writes width then thickness, e.g. "300*20" after the prefix; any other value
            // writes "20*300".
            if (platesProperties.PlateDimensionOrder == 0)
            {
                string profileString = prefix + width + "*" + flangeThickness;
                // Concatenating a double follows the current culture, which may write a decimal
                // comma, so "300,5" is turned into "300.5" here.
                bottonFlange.Profile.ProfileString = profileString.Replace(",", ".");
            }
            else
            {
                string profileString = prefix + flangeThickness + "*" + width;
                bottonFlange.Profile.ProfileString = profileString.Replace(",", ".");
            }
            // Material and class are taken from the original; the name comes from the plugin
            // settings.
            bottonFlange.Material = beam.PolyBeamMaterial;
            bottonFlange.Name = platesProperties.RBottonName;
            bottonFlange.Class = beam.PolyBeamClass;
        }

        /// <summary>
        /// Same steps as the other flange helper, but with the top-flange part mark and name
        /// settings; the flange profile and outputs are identical.
        /// </summary>
        private static void AddPropertiesToTopFlange(OriginalPolyBeamProperties beam,
            PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData platesProperties, ref PolyBeam topPlate,
            out double flangeThickness, out double height)
        {
            topPlate.PartNumber.Prefix = platesProperties.RTopPartMarkPrefix;
            topPlate.PartNumber.StartNumber = platesProperties.RTopPartStartNumber;
            topPlate.AssemblyNumber.Prefix = platesProperties.AssemblyMarkPrefix;
            topPlate.AssemblyNumber.StartNumber = platesProperties.AssemblyStartNumber;

            flangeThickness = beam.PolyBeamPlateFlangeThickness;
            height = beam.PolyBeamHeight;
            double width;
            // Same width fallback: a missing or non-positive width uses the height.
            if (beam.PolyBeamWidth <= 0)
            {
                width = beam.PolyBeamHeight;
            }
            else
            {
                width = beam.PolyBeamWidth;
            }
            string prefix = platesProperties.ProfilePrefix;
            if (platesProperties.PlateDimensionOrder == 0)
            {
                // With order 0 the string is width then thickness; commas are replaced for the
                // same culture reason as the other flange.
                string profileString = prefix + width + "*" + flangeThickness;
                topPlate.Profile.ProfileString = profileString.Replace(",", ".");
            }
            else
            {
                string profileString = prefix + flangeThickness + "*" + width;
                topPlate.Profile.ProfileString = profileString.Replace(",", ".");
            }
            topPlate.Material = beam.PolyBeamMaterial;
            topPlate.Name = platesProperties.RTopName;
            topPlate.Class = beam.PolyBeamClass;
        }

        /// <summary>
        /// Both thickness outputs are read from the same plate flange thickness, so the webs are as
        /// thick as the flanges. width is passed out only for the position offsets and is not part
        /// of the web profile.
        /// </summary>
        private static void AddPropertiesToLeftPlate(OriginalPolyBeamProperties beam,
            PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData platesProperties, ref PolyBeam leftPlate,
            out double webThickness, out double width, out double flangeThickness)
        {
            leftPlate.PartNumber.Prefix = platesProperties.RLeftPartMarkPrefix;
            leftPlate.PartNumber.StartNumber = platesProperties.RLeftPartStartNumber;
            leftPlate.AssemblyNumber.Prefix = platesProperties.AssemblyMarkPrefix;
            leftPlate.AssemblyNumber.StartNumber = platesProperties.AssemblyStartNumber;

            webThickness = beam.PolyBeamPlateFlangeThickness;
            flangeThickness = beam.PolyBeamPlateFlangeThickness;
            // The web fits between the two flanges: height 400 with 20 flanges gives 400 - 2*20 =
            // 360, so order 0 yields "360*20" after the prefix.
            double height = beam.PolyBeamHeight - flangeThickness*2;
            // The height fallback matters here only for the placement offsets computed by the
            // caller.
            if (beam.PolyBeamWidth <= 0)
            {
                width = beam.PolyBeamHeight;
            }
            else
            {
                width = beam.PolyBeamWidth;
            }
            string prefix = platesProperties.ProfilePrefix;
            if (platesProperties.PlateDimensionOrder == 0)
            {
                string profileString = prefix + height + "*" + webThickness;
                leftPlate.Profile.ProfileString = profileString.Replace(",", ".");
            }
            else
            {
                string profileString = prefix + webThickness + "*" + height;
                leftPlate.Profile.ProfileString = profileString.Replace(",", ".");
            }
            // Material and class follow the original, as for every plate this class builds.
            leftPlate.Material = beam.PolyBeamMaterial;
            leftPlate.Name = platesProperties.RLeftName;
            leftPlate.Class = beam.PolyBeamClass;
        }

        /// <summary>
        /// Same steps as the left-web helper, but with the right-web part mark and name settings.
        /// </summary>
        private static void AddPropertiesToRightPlate(OriginalPolyBeamProperties beam,
            PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData platesProperties, ref PolyBeam rightPlate,
            out double webThickness, out double width, out double flangeThickness)
        {
            rightPlate.PartNumber.Prefix = platesProperties.RRightPartMarkPrefix;
            rightPlate.PartNumber.StartNumber = platesProperties.RRightPartStartNumber;
            rightPlate.AssemblyNumber.Prefix = platesProperties.AssemblyMarkPrefix;
            rightPlate.AssemblyNumber.StartNumber = platesProperties.AssemblyStartNumber;

            webThickness = beam.PolyBeamPlateFlangeThickness;
            flangeThickness = beam.PolyBeamPlateFlangeThickness;
            // Web profile height is the section height less both flanges, e.g. 360 for 400 and 20.
            double height = beam.PolyBeamHeight - flangeThickness*2;
            if (beam.PolyBeamWidth <= 0)
            {
                width = beam.PolyBeamHeight;
            }
            else
            {
                width = beam.PolyBeamWidth;
            }
            string prefix = platesProperties.ProfilePrefix;
            // Order 0 puts the web height first; any other value puts the thickness first. Commas
            // are replaced as for the other plates.
            if (platesProperties.PlateDimensionOrder == 0)
            {
                string profileString = prefix + height + "*" + webThickness;
                rightPlate.Profile.ProfileString = profileString.Replace(",", ".");
            }
            else
            {
                string profileString = prefix + webThickness + "*" + height;
                rightPlate.Profile.ProfileString = profileString.Replace(",", ".");
            }
            rightPlate.Material = beam.PolyBeamMaterial;
            rightPlate.Name = platesProperties.RRightName;
            rightPlate.Class = beam.PolyBeamClass;
        }
    }
}
