/*
 * Splits a polybeam with a rectangular hollow section into four separate plate polybeams: a bottom
 * flange, a top flange, a left web and a right web. Each plate follows the original's contour
 * points. The four public Create methods share the same caller-owned ref flag. Each one works only
 * while the flag is true, and an Insert failure clears it, so later calls in the same sequence
 * return null without creating anything. Each Create method first calls its private
 * AddPropertiesTo helper for marks, profile, material, name and class. It then copies the
 * original's Position and adjusts the plane or depth offset by half or all of the section size,
 * minus the plate thickness.
 */
using Tekla.Structures.Model;

namespace PlateBeamConverter
{
    /// <summary>
    /// Has no fields, so no state carries over between calls except the isCreated flag the caller
    /// passes by ref to each Create method.
    /// </summary>
    public class PlateBeamConvertorCreatePlateForRectangularProfile
    {
        #region SecondStep

        /// <summary>
        /// Builds and inserts the plate for the bottom flange. It returns the inserted PolyBeam, or
        /// null when isCreated was already false on entry or when the model insert fails. Only the
        /// depth offset is shifted here; the plane offset and rotation offset are copied unchanged.
        /// </summary>
        public PolyBeam CreateBottonFlange(OriginalPolyBeamProperties beam, ProfileProperties platesProperties, ref bool isCreated)
        {

            #region BottonFlange configurations
            // When a previous plate in the same sequence has failed, this method inserts nothing
            // and falls through to return null, leaving the flag false.
            if (isCreated == true)
            {
                PolyBeam bottonFlange = new PolyBeam();
                double flangeThickness, height;
                // Sets marks, profile, material, name and class on the new plate, and returns the
                // original's flange thickness and full height for the offset arithmetic below.
                AddPropertiesToBottonFlange(beam, platesProperties, ref bottonFlange,  out flangeThickness, out height);

                // The plate shares the original's contour point list, so it runs along the same
                // path as the source polybeam.
                bottonFlange.Contour.ContourPoints = beam.PolyBeamPolygonPoints;

                // For FRONT or BACK rotation, the original's rotation is kept, and its depth axis
                // is taken to run across the section height, so the flange is moved along depth.
                if(beam.PolyBeamPosition.Rotation == Position.RotationEnum.FRONT || beam.PolyBeamPosition.Rotation == Position.RotationEnum.BACK)
                {
                    // The MIDDLE, RIGHT and remaining plane branches below all set the same
                    // values; only the plane value copied from the original differs.
                    if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                    {
                        bottonFlange.Position.Plane = beam.PolyBeamPosition.Plane;
                        bottonFlange.Position.Rotation = beam.PolyBeamPosition.Rotation;
                        bottonFlange.Position.Depth = beam.PolyBeamPosition.Depth;
                        bottonFlange.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                        bottonFlange.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                        if (bottonFlange.Position.Depth == Position.DepthEnum.MIDDLE)
                        {
                            // With depth MIDDLE, the plate's centre moves from the section centre
                            // down to the centre of the bottom flange. For example, depth offset
                            // 0, height 200 and thickness 10 give 0 - 100 + 5 = -95.
                            bottonFlange.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + (-(height / 2)) + flangeThickness / 2;
                        }
                        else
                        {
                            // For a non-middle depth, the original's depth offset is kept as it
                            // is, so the plate stays on the same depth reference face as the
                            // source.
                            bottonFlange.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                        }
                    }
                    else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                    {
                        bottonFlange.Position.Plane = beam.PolyBeamPosition.Plane;
                        bottonFlange.Position.Rotation = beam.PolyBeamPosition.Rotation;
                        bottonFlange.Position.Depth = beam.PolyBeamPosition.Depth;
                        bottonFlange.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                        bottonFlange.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                        if (bottonFlange.Position.Depth == Position.DepthEnum.MIDDLE)
                        {
                            // Same arithmetic as the MIDDLE plane branch: half the height down,
                            // plus half the flange thickness back up.
                            bottonFlange.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + (-(height / 2)) + flangeThickness / 2;
                        }
                        else
                        {
                            // The depth offset is copied unchanged for a non-middle depth, as in
                            // the other plane branches.
                            bottonFlange.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                        }
                    }
                    else
                    {
                        bottonFlange.Position.Plane = beam.PolyBeamPosition.Plane;
                        bottonFlange.Position.Rotation = beam.PolyBeamPosition.Rotation;
                        bottonFlange.Position.Depth = beam.PolyBeamPosition.Depth;
                        bottonFlange.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                        bottonFlange.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                        if (bottonFlange.Position.Depth == Position.DepthEnum.MIDDLE)
                        {
                            // For a plane other than MIDDLE or RIGHT, the plate is still centred
                            // on the bottom flange by the same half-height minus half-thickness
                            // shift.
                            bottonFlange.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + (-(height / 2)) + flangeThickness / 2;
                        }
                        else
                        {
                            // Same copied depth offset as the other plane branches when depth is
                            // not MIDDLE.
                            bottonFlange.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                        }
                    }
                }
                else
                {
                    // For any rotation other than FRONT or BACK, the plate's rotation is forced to
                    // FRONT below instead of being copied.
                    if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                    {
                        bottonFlange.Position.Plane = beam.PolyBeamPosition.Plane;
                        // Fixing the rotation to FRONT gives the flange plate one orientation,
                        // whatever rotation the original uses in this branch.
                        bottonFlange.Position.Rotation = Position.RotationEnum.FRONT;
                        bottonFlange.Position.Depth = beam.PolyBeamPosition.Depth;
                        bottonFlange.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                        bottonFlange.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                        if (bottonFlange.Position.Depth == Position.DepthEnum.MIDDLE)
                        {
                            // Depth MIDDLE gives the same shift as in the FRONT/BACK branch. With
                            // height 200 and thickness 10, the depth offset becomes the original's
                            // minus 95.
                            bottonFlange.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + (-(height / 2)) + flangeThickness / 2;
                        }
                        else
                        {
                            // For a non-middle depth in the MIDDLE plane, the plate moves by the
                            // full height less one thickness. With height 200 and thickness 10, it
                            // moves by 190.
                            bottonFlange.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + height - flangeThickness;
                        }
                    }
                    else
                    {
                        bottonFlange.Position.Plane = beam.PolyBeamPosition.Plane;
                        bottonFlange.Position.Rotation = Position.RotationEnum.FRONT;
                        bottonFlange.Position.Depth = beam.PolyBeamPosition.Depth;
                        bottonFlange.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                        bottonFlange.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                        if (bottonFlange.Position.Depth == Position.DepthEnum.MIDDLE)
                        {
                            // Same half-height shift toward the bottom flange centre as in every
                            // other MIDDLE-depth case.
                            bottonFlange.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + (-(height / 2)) + flangeThickness / 2;
                        }
                        else
                        {
                            // Outside the MIDDLE plane, a non-middle depth keeps the original's
                            // depth offset.
                            bottonFlange.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                        }
                    }
                }

                // Insert adds the plate to the model and returns false on failure. Clearing
                // isCreated here stops the following Create calls that share the flag.
                if (!bottonFlange.Insert())
                {
                    isCreated = false;
                    return null;
                }
                // The returned plate is already in the model; the caller receives the inserted
                // object.
                return bottonFlange;

            }
            // Reached only when isCreated was false on entry.
            return null;
            #endregion

        }

        /// <summary>
        /// Builds and inserts the top flange plate. It mirrors the bottom flange method, with the
        /// depth shift applied in the opposite direction. It returns null if the shared flag was
        /// false on entry or if Insert fails.
        /// </summary>
        public PolyBeam CreateTopFlange(OriginalPolyBeamProperties beam, ProfileProperties platesProperties, ref bool isCreated)
        {

            #region TopFlange configurations
            // When an earlier plate in the sequence failed to insert, this call does nothing.
            if (isCreated == true)
            {
                PolyBeam topPlate = new PolyBeam();
                double flangeThickness, height;
                // Fills the top plate's marks, profile and material, and returns the flange
                // thickness and full section height used for the depth offsets.
                AddPropertiesToTopFlange(beam, platesProperties, ref topPlate, out flangeThickness, out height);

                // The top plate follows the same contour points as the original polybeam.
                topPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;

                // For FRONT or BACK rotation, the original's rotation is copied and only the depth
                // offset is adjusted.
                if (beam.PolyBeamPosition.Rotation == Position.RotationEnum.FRONT || beam.PolyBeamPosition.Rotation == Position.RotationEnum.BACK)
                {
                    if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                    {
                        topPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                        topPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                        topPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                        topPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                        topPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                        if (topPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        {
                            // With depth MIDDLE, the plate is centred on the top flange. For
                            // example, height 200 and thickness 10 give the original's offset +
                            // 100 - 5 = +95.
                            topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + ((height / 2)) - flangeThickness / 2;
                        }
                        else
                        {
                            // For a non-middle depth, the plate moves by the full height minus one
                            // thickness. Height 200 and thickness 10 give +190, putting the plate
                            // on the face opposite the reference face.
                            topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + height - flangeThickness;
                        }
                    }
                    else if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.RIGHT)
                    {
                        // The RIGHT plane case sets the same rotation, depth and offsets as the
                        // MIDDLE plane case; only the copied plane value differs.
                        topPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                        topPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                        topPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                        topPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                        topPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                        if (topPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        {
                            // Same +height/2 - thickness/2 shift toward the top flange centre.
                            topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + ((height / 2)) - flangeThickness / 2;
                        }
                        else
                        {
                            // Same full-height-less-thickness shift for a non-middle depth.
                            topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + height - flangeThickness;
                        }
                    }
                    else
                    {
                        // Any other plane value is handled with the same offsets as the MIDDLE and
                        // RIGHT cases.
                        topPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                        topPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                        topPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                        topPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                        topPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                        if (topPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        {
                            // With height 200 and thickness 10, the top plate's depth offset
                            // becomes the original's plus 95.
                            topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + ((height / 2)) - flangeThickness / 2;
                        }
                        else
                        {
                            // With height 200 and thickness 10, this moves the plate by 190 from
                            // the original's depth offset.
                            topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + height - flangeThickness;
                        }
                    }
                }
                else
                {
                    // For rotations other than FRONT or BACK, the rotation is set to FRONT and the
                    // depth offsets are chosen by plane.
                    if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                    {
                        topPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                        // The rotation is fixed to FRONT for the same reason as in the bottom
                        // flange method, so both flanges share an orientation in this branch.
                        topPlate.Position.Rotation = Position.RotationEnum.FRONT;
                        topPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                        topPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                        topPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                        if (topPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        {
                            // Depth MIDDLE again centres the plate on the top flange with
                            // +height/2 - thickness/2.
                            topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + ((height / 2)) - flangeThickness / 2;
                        }
                        else
                        {
                            // In the MIDDLE plane with a non-middle depth, the original's depth
                            // offset is kept unchanged.
                            topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                        }
                    }
                    else
                    {
                        topPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                        topPlate.Position.Rotation = Position.RotationEnum.FRONT;
                        topPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                        topPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                        topPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                        if (topPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        {
                            // Same centring shift as in every MIDDLE-depth case of this method.
                            topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + ((height / 2)) - flangeThickness / 2;
                        }
                        else
                        {
                            // Outside the MIDDLE plane, a non-middle depth moves the plate by
                            // height minus thickness. Height 200 and thickness 10 give +190.
                            topPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + (height - flangeThickness);
                        }
                    }
                }
                // A failed insert clears the shared flag so the remaining plates are not created.
                if (!topPlate.Insert())
                {
                    isCreated = false;
                    return null;
                }
                return topPlate;
            }
            // Reached only when the flag was false on entry; nothing is inserted.
            return null;
            #endregion

        }

        /// <summary>
        /// Builds and inserts the left web plate. This plate moves along the plane axis by the
        /// section width, not along depth. Flange and web thickness both come from the same source
        /// value. It returns null if the shared flag is false or if Insert fails.
        /// </summary>
        public PolyBeam CreateLeftWeb(OriginalPolyBeamProperties beam, ProfileProperties platesProperties, ref bool isCreated)
        {

            #region LeftPlate configurations
            // Skips all work once an earlier plate in the shared sequence has failed.
            if (isCreated == true)
            {
                PolyBeam leftPlate = new PolyBeam();
                double flangeThickness, width, webThickness;
                // The helper returns flange thickness, section width and web thickness. Width
                // falls back to the height when the original width is not positive.
                AddPropertiesToLeftPlate(beam, platesProperties, ref leftPlate, out flangeThickness, out width, out webThickness);

                // The web plate shares the original's contour points.
                leftPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;

                // For FRONT or BACK rotation, the web's rotation is set to TOP, turning it a
                // quarter turn from the flanges so that it stands across the width.
                if (beam.PolyBeamPosition.Rotation == Position.RotationEnum.FRONT || beam.PolyBeamPosition.Rotation == Position.RotationEnum.BACK)
                {
                    if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                    {
                        leftPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                        // TOP rotation is used here instead of the original's rotation, so the web
                        // plate's thickness lies along the plane axis.
                        leftPlate.Position.Rotation = Position.RotationEnum.TOP;
                        leftPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                        // In the MIDDLE plane, the web moves half the width less half its
                        // thickness toward one side. For example, width 150 and thickness 10 give
                        // +75 - 5 = +70.
                        leftPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + (width / 2) - webThickness / 2;
                        leftPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                        if (leftPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        {
                            // With depth MIDDLE, the depth offset is copied unchanged, keeping the
                            // web centred in the section depth.
                            leftPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                        }
                        else
                        {
                            // For a non-middle depth, the web is pushed in by one flange thickness
                            // so that it starts just past the flange. With thickness 10, that adds
                            // 10.
                            leftPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + flangeThickness;
                        }
                    }
                    else
                    {
                        leftPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                        leftPlate.Position.Rotation = Position.RotationEnum.TOP;
                        leftPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                        // Outside the MIDDLE plane, the plane offset is copied unchanged, so the
                        // web stays on the original's plane reference side.
                        leftPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                        leftPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                        if (leftPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        {
                            leftPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                        }
                        else
                        {
                            // Same one-flange-thickness depth shift as in the MIDDLE plane branch.
                            leftPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + flangeThickness;
                        }
                    }
                }
                else
                {
                    // For rotations other than FRONT or BACK, the original's rotation is copied
                    // for the web, and the plane offset is adjusted by plane.
                    if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                    {
                        leftPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                        leftPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                        leftPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                        // Same +width/2 - thickness/2 shift as the FRONT/BACK MIDDLE case. Width
                        // 150 and thickness 10 give +70.
                        leftPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + (width / 2) - webThickness / 2;
                        leftPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                        if (leftPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        {
                            // Depth MIDDLE keeps the original's depth offset.
                            leftPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                        }
                        else
                        {
                            // A non-middle depth adds one flange thickness to the depth offset.
                            leftPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + flangeThickness;
                        }
                    }
                    else
                    {
                        leftPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                        leftPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                        leftPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                        // Outside the MIDDLE plane, the web moves by the full width minus its
                        // thickness. Width 150 and thickness 10 give +140 from the original's
                        // plane offset.
                        leftPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + width - webThickness;
                        leftPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                        if (leftPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        {
                            leftPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                        }
                        else
                        {
                            // A non-middle depth again adds one flange thickness.
                            leftPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + flangeThickness;
                        }
                    }
                }

                // A failed insert clears the shared flag and returns null, which stops the
                // remaining Create calls.
                if (!leftPlate.Insert())
                {
                    isCreated = false;
                    return null;
                }
                return leftPlate;
            }
            // Reached only when the flag was already false on entry.
            return null;
            #endregion

        }

        /// <summary>
        /// Builds and inserts the right web plate. It uses the same helper outputs as the left web,
        /// but applies the MIDDLE-plane shift in the opposite direction. It returns null when the
        /// shared flag is false or when Insert fails.
        /// </summary>
        public PolyBeam CreateRightWeb(OriginalPolyBeamProperties beam, ProfileProperties platesProperties, ref bool isCreated)
        {

            #region RightPlate configurations
            // An earlier failure in the sequence makes this call a no-op.
            if (isCreated == true)
            {
                PolyBeam rightPlate = new PolyBeam();
                double flangeThickness, width, webThickness;
                // Supplies flange thickness, width (or the height when the width is not positive)
                // and web thickness for the offsets below.
                AddPropertiesToRightPlate(beam, platesProperties, ref rightPlate,  out flangeThickness, out width, out webThickness);

                // Shares the original's contour points, like the other three plates.
                rightPlate.Contour.ContourPoints = beam.PolyBeamPolygonPoints;

                if (beam.PolyBeamPosition.Rotation == Position.RotationEnum.FRONT || beam.PolyBeamPosition.Rotation == Position.RotationEnum.BACK)
                {
                    if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                    {
                        rightPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                        // For FRONT or BACK rotation, TOP rotation stands the web across the
                        // width, as for the left web.
                        rightPlate.Position.Rotation = Position.RotationEnum.TOP;
                        rightPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                        // In the MIDDLE plane, the shift is -width/2 + thickness/2, the negative
                        // of the left web's shift. Width 150 and thickness 10 give -70.
                        rightPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + (-(width / 2)) + webThickness / 2;
                        rightPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                        if (rightPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        {
                            // Depth MIDDLE leaves the original's depth offset unchanged.
                            rightPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                        }
                        else
                        {
                            // A non-middle depth adds one flange thickness, as for the left web.
                            rightPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + flangeThickness;
                        }
                    }
                    else
                    {
                        rightPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                        rightPlate.Position.Rotation = Position.RotationEnum.TOP;
                        rightPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                        // Outside the MIDDLE plane, the web moves by width minus thickness. Width
                        // 150 and thickness 10 give +140.
                        rightPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + width - webThickness;
                        rightPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                        if (rightPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        {
                            rightPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                        }
                        else
                        {
                            // Same one-flange-thickness depth shift for a non-middle depth.
                            rightPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + flangeThickness;
                        }
                    }
                }
                else
                {
                    if (beam.PolyBeamPosition.Plane == Position.PlaneEnum.MIDDLE)
                    {
                        rightPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                        // For rotations other than FRONT or BACK, the original's rotation is
                        // copied.
                        rightPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                        rightPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                        // Again the negative of the left web's MIDDLE-plane shift: width 150 and
                        // thickness 10 give -70.
                        rightPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + (-(width / 2)) + webThickness / 2;
                        rightPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                        if (rightPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        {
                            rightPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                        }
                        else
                        {
                            // A non-middle depth adds one flange thickness.
                            rightPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + flangeThickness;
                        }
                    }
                    else
                    {
                        rightPlate.Position.Plane = beam.PolyBeamPosition.Plane;
                        rightPlate.Position.Rotation = beam.PolyBeamPosition.Rotation;
                        rightPlate.Position.Depth = beam.PolyBeamPosition.Depth;
                        // Outside the MIDDLE plane in this rotation branch, the plane offset is
                        // copied unchanged.
                        rightPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
                        rightPlate.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
                        if (rightPlate.Position.Depth == Position.DepthEnum.MIDDLE)
                        {
                            rightPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
                        }
                        else
                        {
                            // Same one-flange-thickness depth shift as the other branches.
                            rightPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + flangeThickness;
                        }
                    }
                }
                // An insert failure clears the shared flag so the caller can see that the sequence
                // stopped.
                if (!rightPlate.Insert())
                {
                    isCreated = false;
                    return null;
                }
                return rightPlate;
            }
            // Reached only when isCreated was false on entry.
            return null;
            #endregion

        }

        #endregion
        /// <summary>
        /// Sets the bottom flange's part and assembly numbering, profile string, material, name and
        /// class. It returns the flange thickness and full height through out parameters. The plate
        /// is passed by ref, but only its properties are set; the reference is not replaced.
        /// </summary>
        private static void AddPropertiesToBottonFlange(OriginalPolyBeamProperties beam, ProfileProperties platesProperties, ref PolyBeam bottonFlange,  out double flangeThickness, out double height)
        {

            bottonFlange.PartNumber.Prefix = platesProperties.RBottonPartMarkPrefix;
            bottonFlange.PartNumber.StartNumber = platesProperties.RBottonPartStartNumber;
            bottonFlange.AssemblyNumber.Prefix = platesProperties.AssemblyMarkPrefix;
            bottonFlange.AssemblyNumber.StartNumber = platesProperties.AssemblyStartNumber;

            // The flange thickness is the single plate thickness of the original, and the same
            // value is used for the webs.
            flangeThickness = beam.PolyBeamPlateFlangeThickness;
            height = beam.PolyBeamHeight;
            double width;
            // A width of zero or less is treated as a square section, so the height is used as the
            // plate width.
            if (beam.PolyBeamWidth <= 0)
            {
                width = beam.PolyBeamHeight;
            }
            else
            {
                width = beam.PolyBeamWidth;
            }

            string preffix = platesProperties.ProfilePrefix;

            // PlateDimensionOrder 0 writes width first and thickness second. Any other value
            // reverses them. For example, a prefix of PL with width 150 and thickness 10 gives
            // PL150*10 or PL10*150.
            if (platesProperties.PlateDimensionOrder == 0)
            {
                string profileString = preffix + width + "*" + flangeThickness;
                // The doubles are turned into text with the current culture, so a comma decimal
                // separator such as 12,5 is rewritten as 12.5 in the profile string.
                bottonFlange.Profile.ProfileString = profileString.Replace(",", ".");
            }
            else
            {
                string profileString = preffix + flangeThickness + "*" + width;
                bottonFlange.Profile.ProfileString = profileString.Replace(",", ".");
            }

            // Material and class come from the original polybeam; only the name comes from the
            // plate settings.
            bottonFlange.Material = beam.PolyBeamMaterial;
            bottonFlange.Name = platesProperties.RBottonName;
            bottonFlange.Class = beam.PolyBeamClass;

        }

        /// <summary>
        /// Does the same as the bottom flange helper but with the top plate's mark prefix, start
        /// number and name. It returns the flange thickness and full height through out parameters.
        /// </summary>
        private static void AddPropertiesToTopFlange(OriginalPolyBeamProperties beam, ProfileProperties platesProperties, ref PolyBeam topPlate, out double flangeThickness, out double height)
        {

            topPlate.PartNumber.Prefix = platesProperties.RTopPartMarkPrefix;
            topPlate.PartNumber.StartNumber = platesProperties.RTopPartStartNumber;
            topPlate.AssemblyNumber.Prefix = platesProperties.AssemblyMarkPrefix;
            topPlate.AssemblyNumber.StartNumber = platesProperties.AssemblyStartNumber;

            // The top flange uses the same single thickness as every other plate.
            flangeThickness = beam.PolyBeamPlateFlangeThickness;
            height = beam.PolyBeamHeight;
            double width;
            // A non-positive width falls back to the height, giving a square section.
            if (beam.PolyBeamWidth <= 0)
            {
                width = beam.PolyBeamHeight;
            }
            else
            {
                width = beam.PolyBeamWidth;
            }

            string preffix = platesProperties.ProfilePrefix;

            // Chooses width-first or thickness-first in the profile string, in the same way as the
            // bottom flange.
            if (platesProperties.PlateDimensionOrder == 0)
            {
                string profileString = preffix + width + "*" + flangeThickness;
                // Replacing commas with dots keeps the profile string free of culture-specific
                // decimal commas.
                topPlate.Profile.ProfileString = profileString.Replace(",", ".");
            }
            else
            {
                string profileString = preffix + flangeThickness + "*" + width;
                topPlate.Profile.ProfileString = profileString.Replace(",", ".");
            }

            topPlate.Material = beam.PolyBeamMaterial;
            topPlate.Name = platesProperties.RTopName;
            topPlate.Class = beam.PolyBeamClass;

        }

        /// <summary>
        /// Sets the left web's marks, profile, material, name and class. It returns flange
        /// thickness, width and web thickness, which CreateLeftWeb uses for its plane and depth
        /// offsets.
        /// </summary>
        private static void AddPropertiesToLeftPlate(OriginalPolyBeamProperties beam, ProfileProperties platesProperties, ref PolyBeam leftPlate, out double flangeThickness, out double width, out double webThickness)
        {

            leftPlate.PartNumber.Prefix = platesProperties.RLeftPartMarkPrefix;
            leftPlate.PartNumber.StartNumber = platesProperties.RLeftPartStartNumber;
            leftPlate.AssemblyNumber.Prefix = platesProperties.AssemblyMarkPrefix;
            leftPlate.AssemblyNumber.StartNumber = platesProperties.AssemblyStartNumber;

            // Web and flange thickness are read from the same property, so all four plates have
            // equal thickness.
            webThickness = beam.PolyBeamPlateFlangeThickness;
            flangeThickness = beam.PolyBeamPlateFlangeThickness;

            // The web spans only the clear height between the flanges. Height 200 and thickness 10
            // give 200 - 20 = 180.
            double height = beam.PolyBeamHeight - flangeThickness * 2;
            // The width is not part of this plate's profile; it is returned only for the plane
            // offsets in CreateLeftWeb.
            if (beam.PolyBeamWidth <= 0)
            {
                width = beam.PolyBeamHeight;
            }
            else
            {
                width = beam.PolyBeamWidth;
            }

            string preffix = platesProperties.ProfilePrefix;

            // Order 0 gives clear height then thickness, such as a prefix of PL with 180*10. Any
            // other order gives 10*180.
            if (platesProperties.PlateDimensionOrder == 0)
            {
                string profileString = preffix + height + "*" + webThickness;
                // Commas from culture-formatted doubles are turned into dots before the profile
                // string is assigned.
                leftPlate.Profile.ProfileString = profileString.Replace(",", ".");
            }
            else
            {
                string profileString = preffix + webThickness + "*" + height;
                leftPlate.Profile.ProfileString = profileString.Replace(",", ".");
            }

            // Material and class are taken from the original beam, so all four plates keep the
            // same material and class.
            leftPlate.Material = beam.PolyBeamMaterial;
            leftPlate.Name = platesProperties.RLeftName;
            leftPlate.Class = beam.PolyBeamClass;

        }

        /// <summary>
        /// Matches the left web helper but uses the right web's mark prefix, start number and name.
        /// It returns the same three dimensions for CreateRightWeb's offsets.
        /// </summary>
        private static void AddPropertiesToRightPlate(OriginalPolyBeamProperties beam, ProfileProperties platesProperties, ref PolyBeam rightPlate,  out double flangeThickness, out double width, out double webThickness)
        {
            rightPlate.PartNumber.Prefix = platesProperties.RRightPartMarkPrefix;
            rightPlate.PartNumber.StartNumber = platesProperties.RRightPartStartNumber;
            rightPlate.AssemblyNumber.Prefix = platesProperties.AssemblyMarkPrefix;
            rightPlate.AssemblyNumber.StartNumber = platesProperties.AssemblyStartNumber;

            // The same single thickness serves as both web and flange thickness.
            webThickness = beam.PolyBeamPlateFlangeThickness;
            flangeThickness = beam.PolyBeamPlateFlangeThickness;

            // The clear height between the flanges is the full height minus two flange
            // thicknesses. Height 200 and thickness 10 give 180.
            double height = beam.PolyBeamHeight - flangeThickness * 2;
            // A non-positive width falls back to the height. The value is only returned for
            // CreateRightWeb's plane offsets.
            if (beam.PolyBeamWidth <= 0)
            {
                width = beam.PolyBeamHeight;
            }
            else
            {
                width = beam.PolyBeamWidth;
            }

            string preffix = platesProperties.ProfilePrefix;

            // The dimension order follows the same rule as for the other three plates.
            if (platesProperties.PlateDimensionOrder == 0)
            {
                string profileString = preffix + height + "*" + webThickness;
                // The decimal comma is replaced with a dot here as well, so all four profile
                // strings are formatted the same way.
                rightPlate.Profile.ProfileString = profileString.Replace(",", ".");
            }
            else
            {
                string profileString = preffix + webThickness + "*" + height;
                rightPlate.Profile.ProfileString = profileString.Replace(",", ".");
            }

            rightPlate.Material = beam.PolyBeamMaterial;
            rightPlate.Name = platesProperties.RRightName;
            rightPlate.Class = beam.PolyBeamClass;

        }
    }
}
