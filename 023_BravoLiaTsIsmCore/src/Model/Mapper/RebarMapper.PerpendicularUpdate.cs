/*
 * Updates an existing Tekla rebar group from a newer ISM version of a perpendicular rebar (ties,
 * spirals, straight bars and custom shapes laid out along a path). AreValidUpdate first checks
 * that the new group can be applied: same count as before, one material, one T axis, one runtime
 * type, and every bar lying on one layout line. ApplyUpdateOnPerpendicularRebar then builds a
 * local plane from the first new bar and copies size, grade, end points and spacings onto the
 * Tekla group. It hands the shape to a helper chosen by bean type, which redraws the polygon in
 * that plane, and it finally calls Modify. BuildPerpendicularRebarBeanFromPerpendicularRebarBean
 * creates an empty bean of the same kind around a sample's Rebar.
 */
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model.UI;
using Tekla.Structures.Model;
using Tekla.Structures.Catalogs;
using Ism = Bentley.Structural.Ism.Api_5_0;
using BravoLia.TsIsmCore.Model.Bean;
using BravoLia.TsIsmCore.Util;
using Tekla.Structures.Model;
using System;
using System.Collections.Generic;
using log4net;

namespace BravoLia.TsIsmCore.Model.Mapper
{
    public partial class RebarMapper
    {
        #region private static methods

        #region update section

        /// <summary>
        /// checks whether the group of ISM rebars of the updated PerpendicularRebarBean is consistent and can be applied on the Tekla model
        /// </summary>
        /// <param name="oldPerpendicularRebar">instance of PerpendicularRebarBean, old (current) version of perpendicular rebar bean in Tekla model</param>
        /// <param name="newPerpendicularRebar">instance of PerpendicularRebarBean, new version of perpendicular rebar bean, updated on Ism, on which update the Tekla Model</param>
        private static bool AreValidUpdate(PerpendicularRebarBean oldPerpendicularRebar, PerpendicularRebarBean newPerpendicularRebar)
        {
            // Both groups are read so their sizes can be compared; only the count of the old group
            // is used here.
            List<Ism.IIsmPerpendicularRebar> oldIsmRebars = oldPerpendicularRebar.GetIsmRebars();
            List<Ism.IIsmPerpendicularRebar> newIsmRebars = newPerpendicularRebar.GetIsmRebars();

            // A change in bar count, or an empty new group, rejects the update before index 0 is
            // read below.
            if ( oldIsmRebars.Count != newIsmRebars.Count || newIsmRebars.Count == 0)
                return false;

            // The first bar of the new group is the reference that every other new bar must match.
            Ism.IIsmPerpendicularRebar oldIsmPerpendicularRebarSample = newIsmRebars[0];
            Ism.IIsmRebarMaterial oldIsmRebarMaterial = oldIsmPerpendicularRebarSample.Material;
            Ism.IIsmPoint3D oldIsmTAxis = oldIsmPerpendicularRebarSample.TAxis;

            // Reference line through the first bar's layout path, after PointMapper.IsmToTs with
            // factor 1000; the path end points of the other bars are measured against it.
            Line oldTsLineAxis = new Line
                (
                    PointMapper.IsmToTs(oldIsmPerpendicularRebarSample.LayoutPath.StartPoint, 1000),
                    PointMapper.IsmToTs(oldIsmPerpendicularRebarSample.LayoutPath.EndPoint, 1000)
                );

            // Starts at 1 because bar 0 is the reference; a group of one bar passes with no
            // checks. With three bars, bars 1 and 2 are each compared to bar 0.
            for (int i = 1; i < newIsmRebars.Count; i++)
            {
                Ism.IIsmRebarMaterial ismRebarMaterial = newIsmRebars[i].Material;
                Ism.IIsmPoint3D ismTAxis = newIsmRebars[i].TAxis;

                // Rejects a different material Id. For the T axis, identical references pass;
                // otherwise both must be non-null and their converted points must lie within 0.001
                // of each other. One null and one non-null axis fails.
                if (oldIsmRebarMaterial.Id != ismRebarMaterial.Id ||
                    (oldIsmTAxis != ismTAxis && (oldIsmTAxis == null || ismTAxis == null ||
                     Distance.PointToPoint(PointMapper.IsmToTs(oldIsmTAxis, 1000), PointMapper.IsmToTs(ismTAxis, 1000)) > 0.001)))
                {
                    // Every rejection below follows the same pattern: a debug log, an error
                    // message keyed by the Tekla GUID, a mapping message for the user, then false.
                    Logger.Debug("materials and sizes of group of rebars are not the same");

                    Guid GUID = newPerpendicularRebar.Rebar.Identifier.GUID;
                    ConversionMessageCenter.AddErrorMessage(new ConversionMessageInfo(GUID.ToString(), ConversionMessageObjectType.REBAR, ConversionMessageUseCase.UPDATE, "materials and sizes of group of bars are not the same"));
                    ConversionMessageCenter.AddRebarMappingMessage("updates for TS rebar " + newPerpendicularRebar.Rebar.Identifier.GUID.ToString() + " are not valid: materials or sizes of group of bars are not the same");

                    return false;
                }

                // Compares exact runtime types, so two bars of different ISM shape classes cannot
                // form one group.
                if (oldIsmPerpendicularRebarSample.GetType() != newIsmRebars[i].GetType())
                {
                    Logger.Debug("the rebars that compose the group are not of the same type");

                    Guid GUID = newPerpendicularRebar.Rebar.Identifier.GUID;
                    ConversionMessageCenter.AddErrorMessage(new ConversionMessageInfo(GUID.ToString(), ConversionMessageObjectType.REBAR, ConversionMessageUseCase.UPDATE, "the rebars that compose the group are not of the same type"));
                    ConversionMessageCenter.AddRebarMappingMessage("updates for TS rebar " + newPerpendicularRebar.Rebar.Identifier.GUID.ToString() + " are not valid: the rebars that compose the group are not of the same type");

                    return false;
                }

                // The start point must lie within 0.001 of the reference line; the end point is
                // checked separately below, so both ends of every bar must be collinear with bar
                // 0.
                if (Distance.PointToLine(PointMapper.IsmToTs(newIsmRebars[i].LayoutPath.StartPoint, 1000), oldTsLineAxis) > 0.001)
                {
                    Logger.Debug("the rebars that compose the group are not on the same line");

                    Guid GUID = newPerpendicularRebar.Rebar.Identifier.GUID;
                    ConversionMessageCenter.AddErrorMessage(new ConversionMessageInfo(GUID.ToString(), ConversionMessageObjectType.REBAR, ConversionMessageUseCase.UPDATE, "the rebars that compose the group are not on the same line"));
                    ConversionMessageCenter.AddRebarMappingMessage("updates for TS rebar " + newPerpendicularRebar.Rebar.Identifier.GUID.ToString() + " are not valid: the rebars that compose the group are not on the same line");

                    return false;
                }

                if (Distance.PointToLine(PointMapper.IsmToTs(newIsmRebars[i].LayoutPath.EndPoint, 1000), oldTsLineAxis) > 0.001)
                {
                    Logger.Debug("the rebars that compose the group are not on the same line");

                    Guid GUID = newPerpendicularRebar.Rebar.Identifier.GUID;
                    ConversionMessageCenter.AddErrorMessage(new ConversionMessageInfo(GUID.ToString(), ConversionMessageObjectType.REBAR, ConversionMessageUseCase.UPDATE, "the rebars that compose the group are not on the same line"));
                    ConversionMessageCenter.AddRebarMappingMessage("updates for TS rebar " + newPerpendicularRebar.Rebar.Identifier.GUID.ToString() + " are not valid: the rebars that compose the group are not on the same line");

                    return false;
                }
            }

            // Reached only when every bar from 1 to Count-1 passed all four checks.
            return true;
        }
        /// <summary>
        /// applies on PerpendicularRebarBean the common changes when a update from ISM occurs
        /// </summary>
        /// <param name="oldPerpendicularRebar">instance of PerpendicularRebarBean, old (current) version of perpendicular rebar bean in Tekla model</param>
        /// <param name="newPerpendicularRebar">instance of PerpendicularRebarBean, new version of perpendicular rebar bean, updated on Ism, on which update the Tekla Model</param>
        private static void ApplyUpdateOnPerpendicularRebar(Tekla.Structures.Model.Model tsModel, PerpendicularRebarBean oldPerpendicularRebar, PerpendicularRebarBean newPerpendicularRebar)
        {
            // Assumes both lists are non-empty, as AreValidUpdate ensures; an empty list would
            // throw on index 0.
            List<Ism.IIsmPerpendicularRebar> oldIsmRebars = oldPerpendicularRebar.GetIsmRebars();
            List<Ism.IIsmPerpendicularRebar> newIsmRebars = newPerpendicularRebar.GetIsmRebars();
            Ism.IIsmPerpendicularRebar oldIsmPerpendicularRebarSample = oldIsmRebars[0];
            Ism.IIsmRebarMaterial oldIsmRebarMaterial = oldIsmPerpendicularRebarSample.Material;
            Ism.IIsmPoint3D oldTAxis = oldIsmPerpendicularRebarSample.TAxis;

            Ism.IIsmPerpendicularRebar newIsmPerpendicularRebarSample = newIsmRebars[0];
            Ism.IIsmRebarMaterial newIsmRebarMaterial = newIsmPerpendicularRebarSample.Material;
            Ism.IIsmPoint3D newTAxis = newIsmPerpendicularRebarSample.TAxis;

            // Only BaseRebarGroup rebars are updated; any other Tekla rebar leaves the method with
            // no change and no log.
            if (!(newPerpendicularRebar.Rebar is BaseRebarGroup))
                return;
            
            BaseRebarGroup ts_rebar = newPerpendicularRebar.Rebar as BaseRebarGroup;

			// Local frame of the first new bar: origin p1 at the path start, X along the path
			// (v2), Y as the T axis crossed with the path direction (v3). Tekla derives Z from X
			// and Y, so shapes drawn at local x = 0 lie in the plane through p1 that is
			// perpendicular to the path.
			Point p1 = PointMapper.IsmToTs(newIsmPerpendicularRebarSample.LayoutPath.StartPoint, 1000);
			Point p2 = PointMapper.IsmToTs(newIsmPerpendicularRebarSample.LayoutPath.EndPoint, 1000);
			Vector v1 = new Vector(PointMapper.IsmToTs(newTAxis, 1000));
			Vector v2 = new Vector(p2 - p1);
			Vector v3 = v1.Cross(v2);

            CoordinateSystem targetCoordinateSystem = new CoordinateSystem(p1, v2, v3);

            tsModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();
            // The same plane goes to every shape helper, which maps local points to global with
            // TransformationMatrixToGlobal.
            TransformationPlane tsTransformationPlane = new TransformationPlane(targetCoordinateSystem);

		    #region update section
            
            // Size changes only when both diameters are present and differ; a missing diameter on
            // either side keeps the current Tekla size.
            if( oldIsmRebarMaterial.Diameter != null && newIsmRebarMaterial.Diameter != null && oldIsmRebarMaterial.Diameter != newIsmRebarMaterial.Diameter) 
                ts_rebar.Size = RebarUtils.ParseRebarSizeToTS((double)newIsmRebarMaterial.Diameter);

            // Grade follows the material Name whenever the names differ.
            if( oldIsmRebarMaterial.Name != newIsmRebarMaterial.Name )
                ts_rebar.Grade = newIsmRebarMaterial.Name;
            
			// The group extent runs from the start of the first bar to the end of the last bar,
			// for the old and the new list alike.
			Point oldIsmPerpendicularRebarSample_TS_StartPoint = PointMapper.IsmToTs(oldIsmRebars[0].LayoutPath.StartPoint, 1000);
			Point oldIsmPerpendicularRebarSample_TS_EndPoint = PointMapper.IsmToTs(oldIsmRebars[oldIsmRebars.Count - 1].LayoutPath.EndPoint, 1000);
			Point newIsmPerpendicularRebarSample_TS_StartPoint  = PointMapper.IsmToTs(newIsmRebars[0].LayoutPath.StartPoint, 1000);
			Point newIsmPerpendicularRebarSample_TS_EndPoint = PointMapper.IsmToTs(newIsmRebars[newIsmRebars.Count - 1].LayoutPath.EndPoint, 1000);

            // Each end is written only if it moved more than 0.001, so unchanged ends are left as
            // they are.
            if (Distance.PointToPoint(oldIsmPerpendicularRebarSample_TS_StartPoint, newIsmPerpendicularRebarSample_TS_StartPoint) > 0.001)
                ts_rebar.StartPoint = new Point(newIsmPerpendicularRebarSample_TS_StartPoint);

            if (Distance.PointToPoint(oldIsmPerpendicularRebarSample_TS_EndPoint, newIsmPerpendicularRebarSample_TS_EndPoint) > 0.001)
                ts_rebar.EndPoint = new Point(newIsmPerpendicularRebarSample_TS_EndPoint);

            // Each list holds one spacing per ISM bar. For example, old [0, 200, 200] and new [0,
            // 200, 250] differ, so the Tekla spacings are cleared and set to 0, 200, 250.
            List<double> oldIsmSpacingsIntervals = GetSpacingIntervalsFromIsmRebars (oldPerpendicularRebar);
            List<double> newIsmSpacingsIntervals = GetSpacingIntervalsFromIsmRebars (newPerpendicularRebar);
            if (!AreSameList (oldIsmSpacingsIntervals, newIsmSpacingsIntervals) )
            {
                ts_rebar.Spacings.Clear ();
                foreach (double interval in newIsmSpacingsIntervals)
                {
                    ts_rebar.Spacings.Add(interval);
                }
            }
            
            
            
            // The bean type picks the shape helper; any bean outside these groups falls through to
            // the custom polyline helper.
            if (newPerpendicularRebar is PerpendicularLappedTopRectangleBean ||
                newPerpendicularRebar is PerpendicularOpenUBean ||
                newPerpendicularRebar is PerpendicularRectangleBean)
                ApplyRectangleChangesOnPerpendicularRebar(tsTransformationPlane, oldPerpendicularRebar, newPerpendicularRebar);
            else if ( newPerpendicularRebar is PerpendicularCircleBean || newPerpendicularRebar is PerpendicularSpiralBean )
                ApplyCircularChangesOnPerpendicularRebar(tsTransformationPlane, oldPerpendicularRebar, newPerpendicularRebar);
            else if (newPerpendicularRebar is PerpendicularDiamondBean)
                ApplyDiamondChangesOnPerpendicularRebar(tsTransformationPlane, oldPerpendicularRebar, newPerpendicularRebar);
            else if (newPerpendicularRebar is PerpendicularStraightRebarBean)
                ApplyStraightChangesOnPerpendicularRebar(tsTransformationPlane, oldPerpendicularRebar, newPerpendicularRebar);
            else
                ApplyCustomChangesOnPerpendicularRebar(tsTransformationPlane, oldPerpendicularRebar, newPerpendicularRebar);

            // The helpers call Modify themselves; this last Modify commits the size, grade, end
            // and spacing changes. A failure here is only logged, and the method returns normally.
            if (! ts_rebar.Modify())
                Logger.Error ("cannot modify TS rebar " + ts_rebar.Identifier.GUID.ToString ());

            #endregion

        }

        /// <summary>
        /// Redraws rectangle, open U and lapped top ties in the local plane from the first new ISM
        /// bar's Width and Depth.
        /// </summary>
        private static void ApplyRectangleChangesOnPerpendicularRebar
        (
            TransformationPlane workingTransformationPlane
            ,
            PerpendicularRebarBean oldPerpendicularRebar,
            PerpendicularRebarBean newPerpendicularRebar
        )
        {
            // Any exception in the try block is logged and not rethrown: a failed cast, or a null
            // from the RebarGroup cast when Rebar is not a RebarGroup.
            double areaWidth = 0, areaDepth = 0;
            try
            {
                // Shape polygons are replaced on this object directly.
                RebarGroup ts_polyline_rebar = newPerpendicularRebar.Rebar as RebarGroup;

                /**** Vertices *****************
                        (0, width / 2 , depth / 2 ) 0 *------------------------------ * 1(0,width / 2, -depth / 2)
                                            ^ ^ | |
                        ^ ^ -width / 2 < -- - |   origin | -- - > width / 2
                        !        !       |           |
                        v        v       |           |
                        (0, -width / 2 , depth / 2 ) 2 *------------------------------ * 3(0,-width / 2, -depth / 2)
                *******************************/
                Polygon polygon, polygonClosing;

                // The ISM type of the first bar, not the bean type, picks the outline. If it
                // matches none of the three branches, the polygons stay as they were but Modify
                // still runs.
                if (newPerpendicularRebar.GetIsmRebars()[0] is Ism.IIsmRectangleTieRebar)
                {
                    // Same interface cast and conversion to double is used for every branch below;
                    // a failing conversion ends in the catch block.
                    areaWidth = (double)(newPerpendicularRebar.GetIsmRebars()[0] as Ism.IIsmRectangleTieRebar).Width;
                    areaDepth = (double)(newPerpendicularRebar.GetIsmRebars()[0] as Ism.IIsmRectangleTieRebar).Depth;

                    // Clearing first leaves exactly one polygon on the group.
                    ts_polyline_rebar.Polygons.Clear();
                    // Closed outline of five points, whose last point repeats the first. With
                    // width 400 and depth 600 the local points are (0,-200,300), (0,-200,-300),
                    // (0,200,-300), (0,200,300) and back to (0,-200,300).
                    polygon = new Polygon();
                    polygon.Points.Add(workingTransformationPlane.TransformationMatrixToGlobal.Transform(new Point(0, -areaWidth / 2, areaDepth / 2)));
                    polygon.Points.Add(workingTransformationPlane.TransformationMatrixToGlobal.Transform(new Point(0, -areaWidth / 2, -areaDepth / 2)));
                    polygon.Points.Add(workingTransformationPlane.TransformationMatrixToGlobal.Transform(new Point(0, areaWidth / 2, -areaDepth / 2)));
                    polygon.Points.Add(workingTransformationPlane.TransformationMatrixToGlobal.Transform(new Point(0, areaWidth / 2, areaDepth / 2)));
                    polygon.Points.Add(workingTransformationPlane.TransformationMatrixToGlobal.Transform(new Point(0, -areaWidth / 2, areaDepth / 2)));

                    ts_polyline_rebar.Polygons.Add(polygon);
                }
                else if (newPerpendicularRebar.GetIsmRebars()[0] is Ism.IIsmOpenUTieRebar)
                {
                    areaWidth = (double)(newPerpendicularRebar.GetIsmRebars()[0] as Ism.IIsmOpenUTieRebar).Width;
                    areaDepth = (double)(newPerpendicularRebar.GetIsmRebars()[0] as Ism.IIsmOpenUTieRebar).Depth;

                    ts_polyline_rebar.Polygons.Clear();
                    // Open U: the same four corners as the rectangle, but without the closing
                    // point, so the side between the first and last corner is left open.
                    polygonClosing = new Polygon();
                    polygonClosing.Points.Add(workingTransformationPlane.TransformationMatrixToGlobal.Transform(new Point(0, -areaWidth / 2, areaDepth / 2)));
                    polygonClosing.Points.Add(workingTransformationPlane.TransformationMatrixToGlobal.Transform(new Point(0, -areaWidth / 2, -areaDepth / 2)));
                    polygonClosing.Points.Add(workingTransformationPlane.TransformationMatrixToGlobal.Transform(new Point(0, areaWidth / 2, -areaDepth / 2)));
                    polygonClosing.Points.Add(workingTransformationPlane.TransformationMatrixToGlobal.Transform(new Point(0, areaWidth / 2, areaDepth / 2)));

                    ts_polyline_rebar.Polygons.Add(polygonClosing);
                }
                else if (newPerpendicularRebar.GetIsmRebars()[0] is Ism.IIsmLappedTopRectangleTieRebar)
                {
                    areaWidth = (double)(newPerpendicularRebar.GetIsmRebars()[0] as Ism.IIsmLappedTopRectangleTieRebar).Width;
                    areaDepth = (double)(newPerpendicularRebar.GetIsmRebars()[0] as Ism.IIsmLappedTopRectangleTieRebar).Depth;

                    ts_polyline_rebar.Polygons.Clear();
                    // Six points: it starts at (w/2, d/2), goes round all four corners back to the
                    // start, then continues to (-w/2, d/2), so the top side is drawn twice to form
                    // the lap.
                    Polygon polygonPointer = new Polygon();
                    polygonPointer.Points.Add(workingTransformationPlane.TransformationMatrixToGlobal.Transform(new Point(0, areaWidth / 2, areaDepth / 2)));
                    polygonPointer.Points.Add(workingTransformationPlane.TransformationMatrixToGlobal.Transform(new Point(0, -areaWidth / 2, areaDepth / 2)));
                    polygonPointer.Points.Add(workingTransformationPlane.TransformationMatrixToGlobal.Transform(new Point(0, -areaWidth / 2, -areaDepth / 2)));
                    polygonPointer.Points.Add(workingTransformationPlane.TransformationMatrixToGlobal.Transform(new Point(0, areaWidth / 2, -areaDepth / 2)));
                    polygonPointer.Points.Add(workingTransformationPlane.TransformationMatrixToGlobal.Transform(new Point(0, areaWidth / 2, areaDepth / 2)));
                    polygonPointer.Points.Add(workingTransformationPlane.TransformationMatrixToGlobal.Transform(new Point(0, -areaWidth / 2, areaDepth / 2)));

                    ts_polyline_rebar.Polygons.Add(polygonPointer);
                }
                // Commits the polygon change on the group.
                ts_polyline_rebar.Modify();
            }
            catch (Exception e)
            {
                Logger.Error("cannot determine width and depth for perpendicular rebar updating", e);
            }
        }

        /// <summary>
        /// Redraws circle and spiral ties as a three-point polygon on a circle of radius Diameter/2
        /// in the local plane.
        /// </summary>
        private static void ApplyCircularChangesOnPerpendicularRebar
        (
            TransformationPlane workingTransformationPlane
            ,
            PerpendicularRebarBean oldPerpendicularRebar,
            PerpendicularRebarBean newPerpendicularRebar
        )
        {
            // Errors in the try block are logged and swallowed, including a null from the
            // CircleRebarGroup cast.
            double areaDiameter = 0;

            try
            {
                // Also null when Rebar is not a CircleRebarGroup; the next access then throws into
                // the catch block.
                CircleRebarGroup ts_circle_rebar = newPerpendicularRebar.Rebar as CircleRebarGroup;

                /**** Vertices *****************
                (0,    0,  diameter / 2) 0 *
                                                       /   \
                                                      /    X  (0, 0, 0 ) origins
                                                     /        \
                                                    /           \

                                                    *-------------* 2 
                                                    1
                *******************************/

                if (newPerpendicularRebar.GetIsmRebars()[0] is Ism.IIsmCircleTieRebar)
                {
                    // With a diameter of 500 the local points are (0,0,250), (0,-250,0) and
                    // (0,0,-250): top, side and bottom of the circle.
                    areaDiameter = (double)(newPerpendicularRebar.GetIsmRebars()[0] as Ism.IIsmCircleTieRebar).Diameter;

                    // The old polygon's point list is emptied before a new Polygon object replaces
                    // it.
                    ts_circle_rebar.Polygon.Points.Clear();
                    Polygon polygon = new Polygon();

                    polygon.Points.Add(workingTransformationPlane.TransformationMatrixToGlobal.Transform(new Point(0, 0, areaDiameter / 2)));
                    polygon.Points.Add(workingTransformationPlane.TransformationMatrixToGlobal.Transform(new Point(0, -areaDiameter / 2, 0)));
                    polygon.Points.Add(workingTransformationPlane.TransformationMatrixToGlobal.Transform(new Point(0, 0, -areaDiameter / 2)));

                    ts_circle_rebar.Polygon = polygon;
                }
                else if (newPerpendicularRebar.GetIsmRebars()[0] is Ism.IIsmSpiralTieRebar)
                {
                    // Spiral ties use the same three points as circle ties; only the ISM interface
                    // used to read Diameter differs.
                    areaDiameter = (double)(newPerpendicularRebar.GetIsmRebars()[0] as Ism.IIsmSpiralTieRebar).Diameter;

                    ts_circle_rebar.Polygon.Points.Clear();
                    Polygon polygon = new Polygon();

                    polygon.Points.Add(workingTransformationPlane.TransformationMatrixToGlobal.Transform(new Point(0, 0, areaDiameter / 2)));
                    polygon.Points.Add(workingTransformationPlane.TransformationMatrixToGlobal.Transform(new Point(0, -areaDiameter / 2, 0)));
                    polygon.Points.Add(workingTransformationPlane.TransformationMatrixToGlobal.Transform(new Point(0, 0, -areaDiameter / 2)));

                    ts_circle_rebar.Polygon = polygon;
                }

                // Runs even when the first bar is neither circle nor spiral, with the polygon left
                // as it was.
                ts_circle_rebar.Modify();
            }
            catch (Exception e)
            {
                Logger.Error("cannot determine diameter for circular rebar updating", e);
            }
        }

        /// <summary>
        /// Redraws a diamond tie as a closed rhombus with its corners on the local axes.
        /// </summary>
        private static void ApplyDiamondChangesOnPerpendicularRebar
        (
            TransformationPlane workingTransformationPlane
            ,
            PerpendicularRebarBean oldPerpendicularRebar,
            PerpendicularRebarBean newPerpendicularRebar
        )
        {
            double areaWidth = 0, areaDepth = 0;
            try
            {
                // If Rebar is not a RebarGroup, or the ISM bar is not a diamond tie, a null
                // reference ends in the catch block.
                RebarGroup ts_polyline_rebar = newPerpendicularRebar.Rebar as RebarGroup;

                /**** Vertices *****************
                        (0, 0, depth / 2 ) 0 *
                                                 / \
                                                ^ ^  \  width / 2
                        ^ ^ -width / 2 < -- - | X  | -- - > |
                        !        !         \   /
                        v        v          \ /
                    (0, 0, -depth / 2 ) 2 *-
                *******************************/

                Ism.IIsmDiamondTieRebar ism_diamond_rebar = newPerpendicularRebar.GetIsmRebars()[0] as Ism.IIsmDiamondTieRebar;
                // Width sets the horizontal diagonal and Depth the vertical diagonal.
                areaWidth = (double)ism_diamond_rebar.Width;
                areaDepth = (double)ism_diamond_rebar.Depth;

                ts_polyline_rebar.Polygons.Clear();
                Polygon polygon = new Polygon();
                // Five points: top, left, bottom and right corners, then the top again to close.
                // With width 300 and depth 400: (0,0,200), (0,-150,0), (0,0,-200), (0,150,0),
                // (0,0,200).
                polygon.Points.Add(workingTransformationPlane.TransformationMatrixToGlobal.Transform(new Point(0, 0, areaDepth / 2)));
                polygon.Points.Add(workingTransformationPlane.TransformationMatrixToGlobal.Transform(new Point(0, -areaWidth / 2, 0)));
                polygon.Points.Add(workingTransformationPlane.TransformationMatrixToGlobal.Transform(new Point(0, 0, -areaDepth / 2)));
                polygon.Points.Add(workingTransformationPlane.TransformationMatrixToGlobal.Transform(new Point(0, areaWidth / 2, 0)));
                polygon.Points.Add(workingTransformationPlane.TransformationMatrixToGlobal.Transform(new Point(0, 0, areaDepth / 2)));

                ts_polyline_rebar.Polygons.Add(polygon);
                ts_polyline_rebar.Modify();
            }
            catch (Exception e)
            {
                Logger.Error("cannot determine width and depth for perpendicular rebar updating", e);
            }
        }

        /// <summary>
        /// Fallback for shapes with no dedicated helper: copies the default polyline of the first
        /// new ISM bar's BarShape.
        /// </summary>
        private static void ApplyCustomChangesOnPerpendicularRebar
        (
            TransformationPlane workingTransformationPlane
            ,
            PerpendicularRebarBean oldPerpendicularRebar,
            PerpendicularRebarBean newPerpendicularRebar
        )
        {
            try
            {
                // Errors are logged with the GUID of the Tekla rebar and are not rethrown.
                RebarGroup ts_polyline_rebar = newPerpendicularRebar.Rebar as RebarGroup;

                Polygon polygon = new Polygon();
                // Points of the polyline are read as coordinates local to the working plane.
                var polyRebar = newPerpendicularRebar.GetIsmRebars()[0].BarShape.ToDefaultPolyline();

                // Each point is converted with factor 1000 and then mapped to global, so point
                // order is kept.
                for (int pointIndex = 0; pointIndex < polyRebar.PointCount; pointIndex++)
                {
                    var ismPoint = polyRebar.Point(pointIndex);
                    Point TsPoint = PointMapper.IsmToTs(ismPoint, 1000);
                    polygon.Points.Add
                    (
                        workingTransformationPlane.TransformationMatrixToGlobal.Transform(TsPoint)
                    );
                }

                // The old polygon is cleared only after the new one has been built, so a failure
                // while reading points leaves the old shape in place.
                ts_polyline_rebar.Polygons.Clear();
                ts_polyline_rebar.Polygons.Add(polygon);
                ts_polyline_rebar.Modify();
            }
            catch (Exception e)
            {
                Logger.Error("cannot apply custom position update for perpendicular rebar " + newPerpendicularRebar.Rebar.Identifier.GUID.ToString(), e);
            }
        }

        /// <summary>
        /// Represents a straight perpendicular bar as a two-point segment of its Length, centred on
        /// the plane origin along local Z.
        /// </summary>
        private static void ApplyStraightChangesOnPerpendicularRebar
        (
            TransformationPlane workingTransformationPlane
            ,
            PerpendicularRebarBean oldPerpendicularRebar,
            PerpendicularRebarBean newPerpendicularRebar
        ) 
        {
            // This helper has no try block, so an exception here reaches the caller.
            List<Ism.IIsmPerpendicularRebar> rebars = newPerpendicularRebar.GetIsmRebars();

            // Returns without a change on an empty group, when the first bar is not a straight
            // perpendicular bar, or when it has no Length.
            if (rebars.Count == 0)
                return;
            
            /*
             * in case of straight rebar to represent in fact to vectors on the same straight (the axis)
             */
            Ism.IIsmStraightPerpendicularRebar straightRebar = rebars[0] as Ism.IIsmStraightPerpendicularRebar;
            if (straightRebar == null || straightRebar.Length == null)
                return;

            // For Length 500 the points are (0,0,250) and (0,0,-250), mapped to global.
            Point p1 = workingTransformationPlane.TransformationMatrixToGlobal.Transform(new Point(0, 0, (double)straightRebar.Length / 2));

            Point p2 = workingTransformationPlane.TransformationMatrixToGlobal.Transform(new Point(0, 0, -(double)straightRebar.Length / 2));

            Polygon polygon = new Polygon();
            polygon.Points.Add(p1);
            polygon.Points.Add(p2);

            (newPerpendicularRebar.Rebar as RebarGroup).Polygons.Clear();
            (newPerpendicularRebar.Rebar as RebarGroup).Polygons.Add(polygon);
            // Modify is called through the base Rebar reference; the group cast is used only for
            // the polygon list.
            newPerpendicularRebar.Rebar.Modify();
        }

        /// <summary>
        /// One value per ISM bar, in list order; a null Spacing counts as 0.
        /// </summary>
        private static  List<double> GetSpacingIntervalsFromIsmRebars(PerpendicularRebarBean perpendicularRebar) 
        {
            List<Ism.IIsmPerpendicularRebar> rebars = perpendicularRebar.GetIsmRebars();

            List<double> spacingIntervals = new List<double>();
            
            // An empty group gives an empty list.
            for ( int i = 0; i < rebars.Count; i++ ) 
            {
                double spacing = rebars[i].Spacing == null ? 0 : (double) rebars[i].Spacing;
                spacingIntervals.Add(spacing);
            }

		    return spacingIntervals;
		}

        /// <summary>
        /// Order-sensitive check with exact double equality; lists of different length are never
        /// the same.
        /// </summary>
        private static bool AreSameList(List<double> l1, List<double> l2)
        {
            if (l1.Count != l2.Count)
            {
                return false;
            }

            for (int i = 0; i < l1.Count; i++)
            {
                // Plain != comparison, so even a tiny difference counts as a change and triggers a
                // full rewrite of the spacings.
                if (l1[i] != l2[i])
                {
                    return false;
                }
            }

            return true;
        }
        #endregion

        #region creation section
        /// <summary>
        /// creates by by ISM_Rebars PerpendicularRebarBean of same typr of the samples supplied
        /// </summary>
        /// <param name="perpendicularRebarSample">instance of PerpendicularRebarBean from which to retreive parameters (rebar entities)</param>
        /// <returns>PerpendicularRebarBean of same type of the param</returns>
        private static PerpendicularRebarBean BuildPerpendicularRebarBeanFromPerpendicularRebarBean(PerpendicularRebarBean perpendicularRebarSample)
        {
            // The sample's runtime type decides the bean type, checked in the order below; any
            // other type gives a PerpendicularCustomBean.
            PerpendicularRebarBean perpendicularRebar = null;

            // Each new bean is constructed with the sample's Rebar; the sample's ISM bars are not
            // passed in.
            if (perpendicularRebarSample is PerpendicularCircleBean)
                perpendicularRebar = new PerpendicularCircleBean(perpendicularRebarSample.Rebar);
            else if (perpendicularRebarSample is PerpendicularDiamondBean)
                perpendicularRebar = new PerpendicularDiamondBean(perpendicularRebarSample.Rebar);
            else if (perpendicularRebarSample is PerpendicularLappedTopRectangleBean)
                perpendicularRebar = new PerpendicularLappedTopRectangleBean(perpendicularRebarSample.Rebar);
            else if (perpendicularRebarSample is PerpendicularOpenUBean)
                perpendicularRebar = new PerpendicularOpenUBean(perpendicularRebarSample.Rebar);
            else if (perpendicularRebarSample is PerpendicularRectangleBean)
                perpendicularRebar = new PerpendicularRectangleBean(perpendicularRebarSample.Rebar);
            else if (perpendicularRebarSample is PerpendicularSpiralBean)
                perpendicularRebar = new PerpendicularSpiralBean(perpendicularRebarSample.Rebar);
            else if (perpendicularRebarSample is PerpendicularStraightRebarBean)
                perpendicularRebar = new PerpendicularStraightRebarBean(perpendicularRebarSample.Rebar);
            else
                perpendicularRebar = new PerpendicularCustomBean(perpendicularRebarSample.Rebar);

            // Never null, because the final else always assigns a bean.
            return perpendicularRebar;
        }

        #endregion

        #endregion
    }
}
