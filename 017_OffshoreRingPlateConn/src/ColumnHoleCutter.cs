/*
 * Cuts a round hole around the connection's column through a contour plate. It inserts a temporary
 * round beam, makes that beam the operative part of a boolean cut, then deletes the beam. It runs
 * only when CutAroundColumn is 1 and a plate is given. It first switches to the joint
 * transformation plane so that the beam's points on the Z axis are read in that plane.
 */
using System;
using Tekla.Structures.Model;
using Tekla.Structures.Geometry3d;
using Tekla.Structures;

namespace OffshoreRingPlateConn
{
    public static class ColumnHoleCutter
    {
        internal static void CutHole(RingPlateConnection conn, ContourPlate thePlate)
        {
            // Check if needed
            if ((conn.Data.CutAroundColumn != 1) || (thePlate == null))
                return;

            // Set correct transformation
            conn.SetToJointTransformationPlane();

            // Get the plane level of thePlate
            double theCfg = 0.0;
            // The cut level is the Z of the first contour point. If that point is not a
            // ContourPoint, the level stays 0.
            if ((thePlate.Contour.ContourPoints[0] as ContourPoint) != null)
                theCfg = (thePlate.Contour.ContourPoints[0] as ContourPoint).Z;

            // Make the temporary beam
            String thePRstring = "D" + (Utilities.GetColumnDiameter(conn.Column) + conn.Data.Gap + conn.Data.Gap);
            Beam theCutBeam = new Beam();
            conn.Column.Select();
            // The beam runs from 100 plus the plate thickness below the plate level to 100 above
            // it. With level 0 and thickness 20, it spans -120 to 100.
            theCutBeam.StartPoint = new Point(0, 0, theCfg - 100.0 - conn.Data.PlateThickness);
            theCutBeam.EndPoint = new Point(0, 0, theCfg + (100.0));
            // The diameter is the column diameter plus the gap on both sides. A 500 column with a
            // gap of 10 gives "D520".
            theCutBeam.Profile.ProfileString = thePRstring;
            theCutBeam.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.MIDDLE;
            theCutBeam.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.MIDDLE;
            theCutBeam.Class = "BlOpCl";

            // If the insert fails, no cut is made and there is no beam to delete.
            if (!theCutBeam.Insert())
                return;

            // Make the boolean part
            BooleanPart theCut = new BooleanPart();
            theCut.Father = thePlate;
            theCut.SetOperativePart(theCutBeam);
            theCut.Insert();
            // Delete the temporary beam
            theCutBeam.Delete();
        }
    }
}
