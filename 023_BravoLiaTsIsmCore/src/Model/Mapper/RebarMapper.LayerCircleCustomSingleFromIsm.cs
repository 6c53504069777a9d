/*
 * Converts ISM layer, circle, custom and single rebar objects into Tekla Structures rebar objects,
 * each wrapped in a bean that also keeps the father part and the source ISM object. The layer,
 * circle and custom converters build a local frame: its origin is the layout path start, its X
 * axis runs along the path, and its Y axis is the cross product of the ISM T axis with the path
 * direction. Local points are then mapped to global coordinates through that frame's
 * TransformationMatrixToGlobal. Each of those three converters saves the model's current work
 * plane first and restores it in a finally block, so the caller's plane comes back even after an
 * exception. The circle converter builds every bar through CreateSingleRebar, while the single-bar
 * converter uses the layout points directly. No method here calls Insert; the Tekla objects are
 * only configured and returned inside the beans.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Bentley.Structural.Ism.Api_5_0;
using BravoLia.TsIsmCore.Model.Bean;

using log4net;
using BravoLia.TsIsmCore.Util;

using Point = Tekla.Structures.Geometry3d.Point;
using TS = Tekla.Structures.Geometry3d;

namespace BravoLia.TsIsmCore.Model.Mapper
{
    /// <summary>
    /// creates tekla structures rebars from ism rebars
    /// </summary>
    public partial class RebarMapper
    {
        #region ISM rebar
        /// <summary>
        /// create the layer rebar group based on ism parallel rebar and insert it into specified father part
        /// </summary>
        /// <param name="tsModel">tekla structures model object</param>
        /// <param name="father">the father part</param>
        /// <param name="ismObj">ism parallel rebar</param>
        /// <returns>the created tekla structures rebar group</returns>
        private static LayerRebarBean CreateLayerRebarGroupFromIsmRebar(Tekla.Structures.Model.Model tsModel, ModelObject father, Bentley.Structural.Ism.Api_5_0.IIsmLayerParallelRebar ismObj)
        {
            // extract basic information of ism parallel rebar
            double diameter = ismObj.Material != null && ismObj.Material.Diameter != null ? ValueFromIsmToTS((double)ismObj.Material.Diameter) : 0;
            // A null Material gives an empty grade and a zero diameter rather than an exception.
            string grade = ismObj.Material != null ? ismObj.Material.Name : string.Empty;
            // Width and bar count fall back to zero when ISM leaves them unset.
            double width = ismObj.Width != null ? ValueFromIsmToTS((double)ismObj.Width) : 0;
            int barsCount = ismObj.BarCount != null ? (int)ismObj.BarCount : 0;

            // Zero values are only logged; the group is still built with them.
            if (width == 0)
                Logger.Debug("width of rebar is zero");
            if (barsCount == 0)
                Logger.Debug("bars count is zero");

            // start point and end point
            var ismAxis = new Vector(PointMapper.IsmToTs(ismObj.TAxis, 1000));
            // Path endpoints are converted with the same factor passed to PointMapper for the T
            // axis, so the frame and the path share one scale.
            var ismStart = PointMapper.IsmToTs(ismObj.LayoutPath.StartPoint, 1000);
            var ismEnd = PointMapper.IsmToTs(ismObj.LayoutPath.EndPoint, 1000);
            // The path direction becomes the local X axis, so local X runs from 0 at the path
            // start to the path length at its end.
            var ismVector = new Vector(ismEnd - ismStart);
            var ismYAxis = ismAxis;
            // The cross product is perpendicular to both the T axis and the path and serves as the
            // frame's local Y axis.
            var ismNormal = ismYAxis.Cross(ismVector);
            var ismOrigin = new Point(ismStart);
            // The current plane is saved here so the finally block can restore it.
            var ts2ism = tsModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();
            var ism2ts = new Tekla.Structures.Model.TransformationPlane(new Tekla.Structures.Geometry3d.CoordinateSystem(ismOrigin, ismVector, ismNormal));

            var layerRebar = new LayerRebarBean(father, ismObj);

            double zOffset = 0;
            double yOffset = 0;
            double startPointOffset = 0, endPointOffset = 0;

            try
            {
                // The ISM frame is made current before GetSolid, so the solid's bounds are read in
                // path-aligned coordinates.
                tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(ism2ts);

                Solid fatherSolid = ((Part)father).GetSolid();
                // Example: a solid spanning Y from -150 to 150 with width 200 gives topBound = 150
                // - 100 = 50 and bottomBound = 150 - 100 = 50.
                double topBound = Math.Abs(fatherSolid.MinimumPoint.Y) - width / 2;
                double bottomBound = fatherSolid.MaximumPoint.Y - width / 2;
                // The solid's maximum Z later becomes the height of the bar layer.
                double extens = fatherSolid.MaximumPoint.Z;
                // Offsets are clamped at zero and are positive only where the solid starts after
                // the path origin along X, or runs past its end; for example, a path 5000 long
                // with the solid reaching X = 5200 gives an end offset of 200.
                startPointOffset = Math.Max(0, fatherSolid.MinimumPoint.X);
                endPointOffset = Math.Max(0, fatherSolid.MaximumPoint.X - Distance.PointToPoint(ismStart, ismEnd));

                // calculate the offset  
                if (Math.Abs(Math.Abs(topBound) - Math.Abs(bottomBound)) < 0.0001)
                {
                    // yOffset is set only when the two bounds match within 0.0001, meaning the
                    // part is symmetric about the path in Y; otherwise it stays 0 and the bars
                    // span exactly the ISM width.
                    yOffset = Math.Max(topBound, 0);
                }

                // A negative maximum Z is clamped to 0.
                zOffset = Math.Max(extens, 0);

                var tsRebarGroup = new RebarGroup();

                tsRebarGroup.Father = father;
                // RebarUtils turns the converted diameter into a Tekla size string.
                tsRebarGroup.Size = RebarUtils.ParseRebarSizeToTS(diameter);
                tsRebarGroup.Grade = grade;
                // Exact-number spacing makes the single Spacings entry a bar count instead of a
                // distance.
                tsRebarGroup.SpacingType = BaseRebarGroup.RebarGroupSpacingTypeEnum.SPACING_TYPE_EXACT_NUMBER;
                tsRebarGroup.Spacings = new System.Collections.ArrayList { barsCount };
                // Bend radius 32.0 and class 9 are fixed values, repeated in every creator in this
                // file.
                tsRebarGroup.RadiusValues.Add(32.0);
                tsRebarGroup.Class = 9;
                // calc the first point and second point of polyline 
                Point ismTsPoint1 = new Point(0, width / 2 + yOffset, zOffset);
                // The start and end points lie at X = 0, mirrored across Y at the layer height,
                // and set the direction in which bars are distributed; with width 200 and yOffset
                // 50 they run from Y = 150 to Y = -150.
                Point ismTsPoint2 = new Point(0, -width / 2 - yOffset, zOffset);

                // The polygon runs along local X from the path start to the path length at the
                // first edge's Y and Z, giving the direction of each bar.
                Point ismTsPoint3 = new Point(0, ismTsPoint1.Y, ismTsPoint1.Z);
                Point ismTsPoint4 = new Point(Distance.PointToPoint(ismStart, ismEnd), ismTsPoint1.Y, ismTsPoint1.Z);

                // These points are mapped from the ISM frame to global coordinates explicitly, so
                // they do not depend on which work plane is current.
                tsRebarGroup.StartPoint = ism2ts.TransformationMatrixToGlobal.Transform(ismTsPoint1);
                tsRebarGroup.EndPoint = ism2ts.TransformationMatrixToGlobal.Transform(ismTsPoint2);

                // create a polyline
                Tekla.Structures.Model.Polygon polygon = new Tekla.Structures.Model.Polygon();
                polygon.Points.Add(ism2ts.TransformationMatrixToGlobal.Transform(ismTsPoint3));
                polygon.Points.Add(ism2ts.TransformationMatrixToGlobal.Transform(ismTsPoint4));

                // The Z and Y offsets are also passed as plane offsets, in addition to being built
                // into the points.
                tsRebarGroup.OnPlaneOffsets = new System.Collections.ArrayList { zOffset };
                tsRebarGroup.StartFromPlaneOffset = yOffset;
                tsRebarGroup.EndFromPlaneOffset = yOffset;
                tsRebarGroup.StartPointOffsetType = Reinforcement.RebarOffsetTypeEnum.OFFSET_TYPE_COVER_THICKNESS;
                tsRebarGroup.StartPointOffsetValue = startPointOffset;
                tsRebarGroup.EndPointOffsetType = Reinforcement.RebarOffsetTypeEnum.OFFSET_TYPE_COVER_THICKNESS;
                tsRebarGroup.EndPointOffsetValue = endPointOffset;
                tsRebarGroup.Polygons.Add(polygon);

                // The group is attached to the bean only if every step above succeeded; on an
                // exception the bean goes back without it.
                layerRebar.Rebars = tsRebarGroup;
            }
            finally
            {
                // Restoring the saved plane here prevents later model calls from running in the
                // ISM frame.
                tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(ts2ism);
            }

            return layerRebar;
        }

        /// <summary>
        /// create the circle rebar group based on ism parallel rebar and insert it into specified father part
        /// </summary>
        /// <param name="tsModel">tekla structures model object</param>
        /// <param name="father">the father part</param>
        /// <param name="ismObj">ism parallel rebar</param>
        /// <returns>the created tekla structures circle bean object</returns>
        private static CircleRebarBean CreateCircleRebarGroupFromIsmRebar(Tekla.Structures.Model.Model tsModel, ModelObject father, Bentley.Structural.Ism.Api_5_0.IIsmCircleParallelRebar ismObj)
        {
            // extract basic information of ism parallel rebar
            var ismAxis = new Vector(PointMapper.IsmToTs(ismObj.TAxis, 1000));
            var ismStart = PointMapper.IsmToTs(ismObj.LayoutPath.StartPoint, 1000);
            var ismEnd = PointMapper.IsmToTs(ismObj.LayoutPath.EndPoint, 1000);
            double ismLength = Tekla.Structures.Geometry3d.Distance.PointToPoint(ismStart, ismEnd);

            // The radius comes from the ISM circle diameter, not the bar material diameter, and is
            // 0 when that value is unset.
            double radius = ismObj.Diameter != null ? ValueFromIsmToTS((double)ismObj.Diameter / 2) : 0;

            var circleRebar = new CircleRebarBean(father, ismObj);

            // start point and end point
            var ismVector = new Vector(ismEnd - ismStart);
            var ismYAxis = ismAxis;
            var ismNormal = ismYAxis.Cross(ismVector);
            var ismOrigin = new Point(ismStart);
            var ts2ism = tsModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();
            var ism2ts = new Tekla.Structures.Model.TransformationPlane(new Tekla.Structures.Geometry3d.CoordinateSystem(ismOrigin, ismVector, ismNormal));

            try
            {
                // loop create for rebar bars
                int barsCount = ismObj.BarCount != null ? (int)ismObj.BarCount : 1;
                // Example: 4 bars gives split = 90, so i takes the values 0, 90, 180 and 270, and
                // the loop ends when i reaches 360.
                double split = (360 / (double)barsCount);
                double i = 0;
                Point origin = new Point(0, 0, 0);
                Vector xAxis = new Vector(1, 0, 0), yAxis = new Vector(0, 1, 0);
                Point tsTsPoint1 = null, tsTsPoint2 = null, tsIsmPoint1 = null, tsIsmPoint2 = null;
                // The 359 limit stops the loop from adding a bar at 360 degrees on top of the one
                // at 0.
                while (i < 359)
                {
                    // Each pass builds a plane at the local origin with X fixed and a rotated Y
                    // axis, and makes it the current work plane; the finally block undoes this.
                    var coordinateSystem = new Tekla.Structures.Model.TransformationPlane(origin, xAxis, yAxis);
                    tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(coordinateSystem);

                    // Each bar lies at distance radius along the rotated plane's Z axis and runs
                    // from 0 to the path length along X.
                    tsIsmPoint1 = coordinateSystem.TransformationMatrixToGlobal.Transform(new Point(0, 0, radius));
                    tsIsmPoint2 = coordinateSystem.TransformationMatrixToGlobal.Transform(new Point(ismLength, 0, radius));

                    // A second mapping through the ISM frame places the bar in global coordinates
                    // along the layout path.
                    tsTsPoint1 = ism2ts.TransformationMatrixToGlobal.Transform(tsIsmPoint1);
                    tsTsPoint2 = ism2ts.TransformationMatrixToGlobal.Transform(tsIsmPoint2);

                    // A null result is reported as a creation error carrying the ISM object's id,
                    // and the loop goes on to the next angle.
                    var rebar = CreateSingleRebar(father, ismObj, tsTsPoint1, tsTsPoint2);
                    if (rebar != null)
                        circleRebar.Rebars.Add(rebar);
                    else
                        ConversionMessageCenter.AddErrorMessage(new ConversionMessageInfo(ismObj.Id, ConversionMessageObjectType.REBAR, ConversionMessageUseCase.CREATION));

                    // The next Y axis comes from GeometricUtils.GetYAxis, called with the constant
                    // step split.
                    yAxis = GeometricUtils.GetYAxis(split);
                    i = i + split;
                }
            }
            finally
            {
                tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(ts2ism);
            }

            return circleRebar;
        }

        /// <summary>
        /// create the single rebar in the specified position 
        /// </summary>
        /// <param name="father">the father part</param>
        /// <param name="ismRebar">ism parallel rebar</param>
        /// <param name="start">start point</param>
        /// <param name="end">end point</param>
        /// <returns>the single rebar</returns>
        private static SingleRebar CreateSingleRebar(ModelObject father, IIsmParallelRebar ismRebar, Point start, Point end)
        {
            // Diameter and grade are read from the rebar's Material the same way as in the group
            // converters, with the same zero or empty fallbacks.
            double diameter = ismRebar.Material != null && ismRebar.Material.Diameter != null ? ValueFromIsmToTS((double)ismRebar.Material.Diameter) : 0;
            string grade = ismRebar.Material != null ? ismRebar.Material.Name : string.Empty;

            var singleRebar = new SingleRebar();
            singleRebar.Father = father;
            singleRebar.Size = RebarUtils.ParseRebarSizeToTS(diameter);
            singleRebar.Grade = grade;
            singleRebar.RadiusValues.Add(32.0);
            singleRebar.Class = 9;

            // create a polyline
            Tekla.Structures.Model.Polygon polygon = new Tekla.Structures.Model.Polygon();
            polygon.Points.Add(start);
            polygon.Points.Add(end);

            // All offsets are zero, so the bar follows the given start and end points exactly.
            singleRebar.OnPlaneOffsets = new System.Collections.ArrayList { 0.0 };
            singleRebar.FromPlaneOffset = 0;
            singleRebar.StartPointOffsetType = Reinforcement.RebarOffsetTypeEnum.OFFSET_TYPE_COVER_THICKNESS;
            singleRebar.StartPointOffsetValue = 0;
            singleRebar.EndPointOffsetType = Reinforcement.RebarOffsetTypeEnum.OFFSET_TYPE_COVER_THICKNESS;
            singleRebar.EndPointOffsetValue = 0;
            singleRebar.Polygon = polygon;

            return singleRebar;
        }

        /// <summary>
        /// create the custom rebar based on ism parallel rebar and insert it into specified father part
        /// </summary>
        /// <param name="tsModel">tekla structures model object</param>
        /// <param name="father">the father part</param>
        /// <param name="ismObj">ism parallel rebar</param>
        /// <returns>the created tekla structures custom bean object</returns>
        private static CustomRebarBean CreateCustomRebarGroupFromIsmRebar(Tekla.Structures.Model.Model tsModel, ModelObject father, Bentley.Structural.Ism.Api_5_0.IIsmCustomParallelRebar ismObj)
        {
            List<Point> rebarPositions = new List<Point>();

            double minX = double.MaxValue, maxX = double.MinValue, minY = minX, maxY = maxX;

            foreach (IIsmPoint2D position in ismObj.BarPositions)
            {
                var trans = PointMapper.IsmToTs(position, 1000);
                rebarPositions.Add(trans);

                if (trans.X < minX)
                    minX = trans.X;
                if (trans.X > maxX)
                    maxX = trans.X;
                if (trans.Y < minY)
                    minY = trans.Y;
                if (trans.Y > maxY)
                    maxY = trans.Y;
            }

            double diameter = ismObj.Material != null && ismObj.Material.Diameter != null ? ValueFromIsmToTS((double)ismObj.Material.Diameter) : 0;
            string grade = ismObj.Material != null ? ismObj.Material.Name : string.Empty;

            // extract basic information of ism parallel rebar
            var ismAxis = new Vector(PointMapper.IsmToTs(ismObj.TAxis, 1000));
            var ismStart = PointMapper.IsmToTs(ismObj.LayoutPath.StartPoint, 1000);
            var ismEnd = PointMapper.IsmToTs(ismObj.LayoutPath.EndPoint, 1000);
            double ismLength = Tekla.Structures.Geometry3d.Distance.PointToPoint(ismStart, ismEnd);

            // start point and end point
            var ismVector = new Vector(ismEnd - ismStart);
            var ismYAxis = ismAxis;
            var ismNormal = ismYAxis.Cross(ismVector);
            var ismOrigin = new Point(ismStart);
            var ts2ism = tsModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();
            var ism2ts = new Tekla.Structures.Model.TransformationPlane(new Tekla.Structures.Geometry3d.CoordinateSystem(ismOrigin, ismVector, ismNormal));

            var customRebars = new CustomRebarBean(father, ismObj);

            // create rebar behind transformation plane of ism rebar (model->tekla structures)
            try
            {
                // The ISM frame is made current during creation, although each point is also
                // mapped to global coordinates explicitly below.
                tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(ism2ts);

                // draw single rebar one by one
                for (int i = 0; i < ismObj.BarPositions.Count; i++)
                {
                    // create single rebar
                    var singleRebar = new SingleRebar();
                    singleRebar.Father = father;
                    singleRebar.Size = RebarUtils.ParseRebarSizeToTS(diameter);
                    singleRebar.Grade = grade;
                    singleRebar.RadiusValues.Add(32.0);
                    singleRebar.Class = 9;

                    // transform the local to ism rebar's transformation plane
                    Point start = PointMapper.IsmToTs(ismObj.BarPositions[i], 1000);
                    start.Z = 0;

                    Point end = PointMapper.IsmToTs(ismObj.BarPositions[i], 1000);
                    end.Z = ismLength;

                    // Coordinates are reordered so that the path runs along local X and the 2D
                    // position lies in the cross-section plane; for example, position (100, 50)
                    // with path length 3000 gives local points (0, 100, 50) and (3000, 100, 50).
                    Point ismTsPoint1 = new Point(start.Z, start.X, start.Y);
                    Point ismTsPoint2 = new Point(end.Z, end.X, end.Y);

                    // transformation the local to world coordination
                    var tsTpoint1 = ism2ts.TransformationMatrixToGlobal.Transform(ismTsPoint1);
                    var tsTpoint2 = ism2ts.TransformationMatrixToGlobal.Transform(ismTsPoint2);

                    // create polyline
                    var polygon = new Tekla.Structures.Model.Polygon();
                    polygon.Points.Add(tsTpoint1);
                    polygon.Points.Add(tsTpoint2);
                    singleRebar.Polygon = polygon;

                    // add the created single rebar to the custom rebar bean
                    customRebars.SingleRebars.Add(singleRebar);
                }
            }
            finally
            {
                // The work plane that was current on entry is restored even if building a bar
                // fails.
                tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(ts2ism);
            }

            return customRebars;
        }

        /// <summary>
        /// create the single rebar based on ism single rebar and insert it into specified father part
        /// </summary>
        /// <param name="tsModel">tekla structures model object</param>
        /// <param name="father">the father part</param>
        /// <param name="ismObj">ism single rebar</param>
        /// <returns>the created tekla structures rebar bean object</returns>
        private static SingleBarBean CreateSingleRebarFromIsmRebar(Tekla.Structures.Model.Model tsModel, ModelObject father, Bentley.Structural.Ism.Api_5_0.IIsmSingleRebar ismObj)
        {
            // extract basic information of ism single rebar
            double diameter = ismObj.Material != null && ismObj.Material.Diameter != null ? ValueFromIsmToTS((double)ismObj.Material.Diameter) : 0;
            string grade = ismObj.Material != null ? ismObj.Material.Name : string.Empty;

            var singleBarBean = new SingleBarBean(father, ismObj);

            // Endpoints come straight from the layout path; this converter builds no local frame
            // and never changes the work plane.
            var tsTsTpoint1 = PointMapper.IsmToTs(ismObj.LayoutPath.StartPoint, 1000);
            var tsTsTpoint2 = PointMapper.IsmToTs(ismObj.LayoutPath.EndPoint, 1000);

            // create single rebar
            var singleRebar = new SingleRebar();
            singleRebar.Father = father;
            singleRebar.Size = RebarUtils.ParseRebarSizeToTS(diameter);
            singleRebar.Grade = grade;
            singleRebar.RadiusValues.Add(32.0);
            singleRebar.Class = 9;

            // create polyline
            var polygon = new Tekla.Structures.Model.Polygon();
            polygon.Points.Add(tsTsTpoint1);
            polygon.Points.Add(tsTsTpoint2);

            singleRebar.Polygon = polygon;
            singleBarBean.Rebars = singleRebar;

            return singleBarBean;
        }
        #endregion
    }
}
