/*
 * Builds Tekla rebar groups from two kinds of ISM parallel-rebar layouts: a rectangular cage with
 * separate top, bottom, left and right groups, and a grid of stacked layers. Both methods follow
 * the same path: they read size, grade and section dimensions from the ISM object, build a local
 * frame whose X axis runs along the layout path from its start point, switch the model's work
 * plane to that frame, and measure the father part's solid in it. Bar positions are set in that
 * frame, converted to global coordinates and attached to RebarGroup objects, which are returned
 * inside a bean. The work plane active on entry is restored in a finally block, so it comes back
 * even when a step throws.
 */
using System;
using System.Collections;
using BravoLia.TsIsmCore.Model.Bean;
using BravoLia.TsIsmCore.Util;
using Tekla.Structures.Geometry3d;
using TeklaModel = Tekla.Structures.Model;
using TeklaMarks = Tekla.Structures.Model.Operations;

namespace BravoLia.TsIsmCore.Model.Mapper
{
    public partial class RebarMapper
    {
        /// <summary>
        /// Returns a RectangleRebarBean whose four group properties stay null for any side the ISM
        /// counts leave out; no group is inserted here. Father must be a TeklaModel.Part, because
        /// its solid is read through a cast; a non-Part throws InvalidCastException after the work
        /// plane has been switched, and the finally block then undoes the switch.
        /// </summary>
        private static RectangleRebarBean CreateRectangleRebarGroupFromIsmRebar(TeklaModel.Model tsModel, TeklaModel.ModelObject father, Bentley.Structural.Ism.Api_5_0.IIsmRectangleParallelRebar ismObj)
        {
            // A missing material or diameter gives 0.0, which is still passed to
            // ParseRebarSizeToTS for every group.
            var diameter = ismObj.Material != null && ismObj.Material.Diameter.HasValue ? ValueFromIsmToTS(ismObj.Material.Diameter.Value) : 0.0;
            var grade = ismObj.Material != null ? ismObj.Material.Name : string.Empty;
            TeklaModel.RebarGroup topRebars = null;
            TeklaModel.RebarGroup leftRebars = null;
            TeklaModel.RebarGroup bottomRebars = null;
            TeklaModel.RebarGroup rightRebars = null;

            // Missing dimensions become 0 and are only logged, not rejected; with width 0 the side
            // bars sit at plus or minus offsetR2 alone.
            var width = ismObj.Width.HasValue ? ValueFromIsmToTS(ismObj.Width.Value) : 0.0;
            var depth = ismObj.Depth.HasValue ? ValueFromIsmToTS(ismObj.Depth.Value) : 0.0;

            if (width == 0)
                Logger.Debug("width of rebar is zero");
            if (depth == 0)
                Logger.Debug("depth of rebar is zero");

            // The local frame has p1 as its origin, the path direction p1 to p2 as local X, and
            // TAxis crossed with the path as local Y, so local Z follows from the right-handed
            // frame; TAxis and both path points go through PointMapper with the same 1000.0
            // factor.
            var xAxis = new Vector(PointMapper.IsmToTs(ismObj.TAxis, 1000.0));
            var p1 = PointMapper.IsmToTs(ismObj.LayoutPath.StartPoint, 1000.0);
            var p2 = PointMapper.IsmToTs(ismObj.LayoutPath.EndPoint, 1000.0);
            var yAxis = new Vector(p2 - p1);
            var axisCrossProduct = xAxis.Cross(yAxis);
            var p3 = new Point(p1);
            // Captured before the switch so that the finally block can put it back.
            var currentTransformationPlane = tsModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();
            var newTransformationPlane = new TeklaModel.TransformationPlane(new CoordinateSystem(p3, yAxis, axisCrossProduct));

            // offsetR1 is the extra distance from the cage's depth faces to the solid's faces
            // along local Z, and offsetR2 the same along local Y; each stays 0 unless the
            // clearances on both sides match. The two point offset values are never changed in
            // this method, so every group gets 0 at its start and end.
            double offsetR1 = 0;
            double offsetR2 = 0;
            double startPointOffsetValue = 0;
            double endPointOffsetValue = 0;

            try
            {
                // The plane must be active before GetSolid so that MinimumPoint and MaximumPoint
                // are read in the local frame the clearances below assume.
                tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(newTransformationPlane);
                var divideSolid = ((TeklaModel.Part)father).GetSolid();

                // Each clearance is the gap between one face of the solid and the cage's
                // half-width or half-depth, measured from the path line at local Y = 0 and Z = 0.
                // Example: solid Y from -200 to 200 with width 300 gives 50 on both sides.
                var clearanceWidthH1 = Math.Abs(divideSolid.MinimumPoint.Y) - width / 2;
                var clearanceWidthH2 = divideSolid.MaximumPoint.Y - width / 2;

                var clearanceDepthH1 = divideSolid.MaximumPoint.Z - depth / 2;
                var clearanceDepthH2 = Math.Abs(divideSolid.MinimumPoint.Z) - depth / 2;

                // Offsets apply only when both sides match within 0.0001. With Y from -250 to 150
                // and width 300, the clearances are 100 and 0, so offsetR2 stays 0. The test
                // compares absolute values, so -10 and 10 also match, and Max then clamps the
                // result to 0.
                if (Math.Abs(Math.Abs(clearanceWidthH1) - Math.Abs(clearanceWidthH2)) < 0.0001)
                {
                    offsetR2 = Math.Max(clearanceWidthH1, 0);
                }
                if (Math.Abs(Math.Abs(clearanceDepthH1) - Math.Abs(clearanceDepthH2)) < 0.0001)
                {
                    offsetR1 = Math.Max(clearanceDepthH1, 0);
                }

                // A top group is built when TopBarCount is set and either it is positive or
                // CornerBarCount is not 0; a null CornerBarCount also passes, because a lifted !=
                // against 0 is true for null.
                if (ismObj.TopBarCount.HasValue && (ismObj.TopBarCount > 0 || ismObj.CornerBarCount != 0))
                {
                    // Two extra positions are added for the corners, and ExcludeType decides
                    // whether they carry bars. With CornerBarCount 0, both ends are excluded, so
                    // TopBarCount 3 gives 5 positions and 3 bars; otherwise all 5 are kept.
                    var topCnt = ismObj.TopBarCount.Value + 2;

                    topRebars = new TeklaModel.RebarGroup
                    {
                        Father = father,
                        Size = RebarUtils.ParseRebarSizeToTS(diameter),
                        Grade = grade,
                        SpacingType = TeklaModel.RebarGroup.RebarGroupSpacingTypeEnum.SPACING_TYPE_EXACT_NUMBER,
                        Spacings = new ArrayList { topCnt },
                        RadiusValues = { 32.0 },
                        Class = 9,
                        ExcludeType = ismObj.CornerBarCount == 0 && ismObj.CornerBarCount != null
                            ? TeklaModel.RebarGroup.ExcludeTypeEnum.EXCLUDE_TYPE_BOTH
                            : TeklaModel.RebarGroup.ExcludeTypeEnum.EXCLUDE_TYPE_NONE,
                    };

                    // Top bars are spread across local Y from +width/2 + offsetR2 to the opposite
                    // side at Z = depth/2 + offsetR1. Together the four sides walk the section in
                    // one direction: the top toward -Y, the left downward, the bottom toward +Y
                    // and the right upward.
                    var topStartPoint = new Point(0, width / 2 + offsetR2, depth / 2 + offsetR1);
                    var topEndPoint = new Point(0, -width / 2 - offsetR2, depth / 2 + offsetR1);

                    // The polygon is the bar's own line: it runs along local X from the origin at
                    // the path start to the path length, at the start point's Y and Z.
                    var topStartPointPolygon = new Point(0, topStartPoint.Y, topStartPoint.Z);
                    var topEndPointPolygon = new Point(Distance.PointToPoint(p1, p2), topStartPoint.Y, topStartPoint.Z);
                    // Points are converted with the new plane's to-global matrix, so they are
                    // stored in global coordinates, not in the local frame they were built in.
                    topRebars.StartPoint = newTransformationPlane.TransformationMatrixToGlobal.Transform(topStartPoint);
                    topRebars.EndPoint = newTransformationPlane.TransformationMatrixToGlobal.Transform(topEndPoint);

                    var topPolygon = new TeklaModel.Polygon();
                    topPolygon.Points.Add(newTransformationPlane.TransformationMatrixToGlobal.Transform(topStartPointPolygon));
                    topPolygon.Points.Add(newTransformationPlane.TransformationMatrixToGlobal.Transform(topEndPointPolygon));

                    // For top and bottom, the depth clearance goes into OnPlaneOffsets and the
                    // width clearance into the start and end plane offsets; the left and right
                    // groups swap the two.
                    topRebars.OnPlaneOffsets = new ArrayList { offsetR1 };
                    topRebars.StartFromPlaneOffset = offsetR2;
                    topRebars.EndFromPlaneOffset = offsetR2;
                    topRebars.StartPointOffsetType = TeklaModel.Reinforcement.RebarOffsetTypeEnum.OFFSET_TYPE_COVER_THICKNESS;
                    topRebars.StartPointOffsetValue = startPointOffsetValue;
                    topRebars.EndPointOffsetType = TeklaModel.Reinforcement.RebarOffsetTypeEnum.OFFSET_TYPE_COVER_THICKNESS;
                    topRebars.EndPointOffsetValue = endPointOffsetValue;

                    topRebars.Polygons.Add(topPolygon);
                }

                // Same entry test and corner handling as the top group, mirrored to the bottom
                // face.
                if (ismObj.BottomBarCount.HasValue && (ismObj.BottomBarCount > 0 || ismObj.CornerBarCount != 0))
                {
                    var bottomCnt = ismObj.BottomBarCount.Value + 2;

                    bottomRebars = new TeklaModel.RebarGroup
                    {
                        Father = father,
                        Size = RebarUtils.ParseRebarSizeToTS(diameter),
                        Grade = grade,
                        SpacingType = TeklaModel.RebarGroup.RebarGroupSpacingTypeEnum.SPACING_TYPE_EXACT_NUMBER,
                        Spacings = new ArrayList { bottomCnt },
                        RadiusValues = { 32.0 },
                        Class = 9,
                        ExcludeType = ismObj.CornerBarCount == 0 && ismObj.CornerBarCount != null
                            ? TeklaModel.RebarGroup.ExcludeTypeEnum.EXCLUDE_TYPE_BOTH
                            : TeklaModel.RebarGroup.ExcludeTypeEnum.EXCLUDE_TYPE_NONE,
                    };

                    // Runs from -Y to +Y at Z = -depth/2 - offsetR1, the reverse of the top
                    // group's direction.
                    var bottomStartPoint = new Point(0, -width / 2 - offsetR2, -depth / 2 - offsetR1);
                    var bottomEndPoint = new Point(0, width / 2 + offsetR2, -depth / 2 - offsetR1);

                    var bottomStartPointPolygon = new Point(0, bottomStartPoint.Y, bottomStartPoint.Z);
                    var bottomEndPointPolygon = new Point(Distance.PointToPoint(p1, p2), bottomStartPoint.Y, bottomStartPoint.Z);
                    bottomRebars.StartPoint = newTransformationPlane.TransformationMatrixToGlobal.Transform(bottomStartPoint);
                    bottomRebars.EndPoint = newTransformationPlane.TransformationMatrixToGlobal.Transform(bottomEndPoint);

                    var bottomPolygon = new TeklaModel.Polygon();
                    bottomPolygon.Points.Add(newTransformationPlane.TransformationMatrixToGlobal.Transform(bottomStartPointPolygon));
                    bottomPolygon.Points.Add(newTransformationPlane.TransformationMatrixToGlobal.Transform(bottomEndPointPolygon));

                    bottomRebars.OnPlaneOffsets = new ArrayList { offsetR1 };
                    bottomRebars.StartFromPlaneOffset = offsetR2;
                    bottomRebars.EndFromPlaneOffset = offsetR2;
                    bottomRebars.StartPointOffsetType = TeklaModel.Reinforcement.RebarOffsetTypeEnum.OFFSET_TYPE_COVER_THICKNESS;
                    bottomRebars.StartPointOffsetValue = startPointOffsetValue;
                    bottomRebars.EndPointOffsetType = TeklaModel.Reinforcement.RebarOffsetTypeEnum.OFFSET_TYPE_COVER_THICKNESS;
                    bottomRebars.EndPointOffsetValue = endPointOffsetValue;

                    bottomRebars.Polygons.Add(bottomPolygon);
                }

                // Side groups need only a count, with no corner test. Their two extra positions
                // are always excluded, because the corner bars belong to the top and bottom
                // groups; LeftBarCount 0 gives two positions that are both excluded.
                if (ismObj.LeftBarCount.HasValue)
                {
                    var leftCnt = ismObj.LeftBarCount.Value + 2;

                    leftRebars = new TeklaModel.RebarGroup
                    {
                        Father = father,
                        Size = RebarUtils.ParseRebarSizeToTS(diameter),
                        Grade = grade,
                        SpacingType = TeklaModel.RebarGroup.RebarGroupSpacingTypeEnum.SPACING_TYPE_EXACT_NUMBER,
                        Spacings = new ArrayList { leftCnt },
                        RadiusValues = { 32.0 },
                        Class = 9,
                        ExcludeType = TeklaModel.RebarGroup.ExcludeTypeEnum.EXCLUDE_TYPE_BOTH,
                    };

                    // Left bars sit at local Y = -width/2 - offsetR2 and run from the top face
                    // line down to the bottom face line.
                    var leftStartPoint = new Point(0, -width / 2 - offsetR2, depth / 2 + offsetR1);
                    var leftEndPoint = new Point(0, -width / 2 - offsetR2, -depth / 2 - offsetR1);

                    var leftStartPointPolygon = new Point(0, leftStartPoint.Y, leftStartPoint.Z);
                    var leftEndPointPolygon = new Point(Distance.PointToPoint(p1, p2), leftStartPoint.Y, leftStartPoint.Z);
                    leftRebars.StartPoint = newTransformationPlane.TransformationMatrixToGlobal.Transform(leftStartPoint);
                    leftRebars.EndPoint = newTransformationPlane.TransformationMatrixToGlobal.Transform(leftEndPoint);

                    var leftPolygon = new TeklaModel.Polygon();
                    leftPolygon.Points.Add(newTransformationPlane.TransformationMatrixToGlobal.Transform(leftStartPointPolygon));
                    leftPolygon.Points.Add(newTransformationPlane.TransformationMatrixToGlobal.Transform(leftEndPointPolygon));

                    leftRebars.OnPlaneOffsets = new ArrayList { offsetR2 };
                    leftRebars.StartFromPlaneOffset = offsetR1;
                    leftRebars.EndFromPlaneOffset = offsetR1;
                    leftRebars.StartPointOffsetType = TeklaModel.Reinforcement.RebarOffsetTypeEnum.OFFSET_TYPE_COVER_THICKNESS;
                    leftRebars.StartPointOffsetValue = startPointOffsetValue;
                    leftRebars.EndPointOffsetType = TeklaModel.Reinforcement.RebarOffsetTypeEnum.OFFSET_TYPE_COVER_THICKNESS;
                    leftRebars.EndPointOffsetValue = endPointOffsetValue;

                    leftRebars.Polygons.Add(leftPolygon);
                }

                // Mirror of the left group at +Y, running from the bottom face line up to the top.
                if (ismObj.RightBarCount.HasValue)
                {
                    var rightCnt = ismObj.RightBarCount.Value + 2;

                    rightRebars = new TeklaModel.RebarGroup
                    {
                        Father = father,
                        Size = RebarUtils.ParseRebarSizeToTS(diameter),
                        Grade = grade,
                        SpacingType = TeklaModel.RebarGroup.RebarGroupSpacingTypeEnum.SPACING_TYPE_EXACT_NUMBER,
                        Spacings = new ArrayList { rightCnt },
                        RadiusValues = { 32.0 },
                        Class = 9,
                        ExcludeType = TeklaModel.RebarGroup.ExcludeTypeEnum.EXCLUDE_TYPE_BOTH,
                    };

                    var rightStartPoint = new Point(0, width / 2 + offsetR2, -depth / 2 - offsetR1);
                    var rightEndPoint = new Point(0, width / 2 + offsetR2, depth / 2 + offsetR1);

                    var rightStartPointPolygon = new Point(0, rightStartPoint.Y, rightStartPoint.Z);
                    var rightEndPointPolygon = new Point(Distance.PointToPoint(p1, p2), rightStartPoint.Y, rightStartPoint.Z);
                    rightRebars.StartPoint = newTransformationPlane.TransformationMatrixToGlobal.Transform(rightStartPoint);
                    rightRebars.EndPoint = newTransformationPlane.TransformationMatrixToGlobal.Transform(rightEndPoint);

                    var rightPolygon = new TeklaModel.Polygon();
                    rightPolygon.Points.Add(newTransformationPlane.TransformationMatrixToGlobal.Transform(rightStartPointPolygon));
                    rightPolygon.Points.Add(newTransformationPlane.TransformationMatrixToGlobal.Transform(rightEndPointPolygon));

                    rightRebars.OnPlaneOffsets = new ArrayList { offsetR2 };
                    rightRebars.StartFromPlaneOffset = offsetR1;
                    rightRebars.EndFromPlaneOffset = offsetR1;
                    rightRebars.StartPointOffsetType = TeklaModel.Reinforcement.RebarOffsetTypeEnum.OFFSET_TYPE_COVER_THICKNESS;
                    rightRebars.StartPointOffsetValue = startPointOffsetValue;
                    rightRebars.EndPointOffsetType = TeklaModel.Reinforcement.RebarOffsetTypeEnum.OFFSET_TYPE_COVER_THICKNESS;
                    rightRebars.EndPointOffsetValue = endPointOffsetValue;

                    rightRebars.Polygons.Add(rightPolygon);
                }

            }
            finally
            {
                // Restores the caller's work plane whether or not the body threw.
                tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(currentTransformationPlane);
            }

            // Any side whose condition failed stays null in the bean.
            return new RectangleRebarBean(father, ismObj)
            {
                TopRebars = topRebars,
                BottomRebars = bottomRebars,
                LeftRebars = leftRebars,
                RightRebars = rightRebars
            };
        }

        /// <summary>
        /// Returns a GridRebarBean holding one RebarGroup per layer, with the layers stacked evenly
        /// through the depth and each spread across the width. As in the rectangle method, father
        /// must be a Part, and the groups are built but not inserted.
        /// </summary>
        private static GridRebarBean CreateGridRebarGroupFromIsmRebar(TeklaModel.Model tsModel, TeklaModel.ModelObject father, Bentley.Structural.Ism.Api_5_0.IIsmGridParallelRebar ismObj)
        {
            var diameter = ismObj.Material != null && ismObj.Material.Diameter.HasValue ? ValueFromIsmToTS(ismObj.Material.Diameter.Value) : 0.0;
            var grade = ismObj.Material != null ? ismObj.Material.Name : string.Empty;
            var width = ismObj.Width.HasValue ? ValueFromIsmToTS(ismObj.Width.Value) : 0.0;
            var depth = ismObj.Depth.HasValue ? ValueFromIsmToTS(ismObj.Depth.Value) : 0.0;
            // Missing counts become 0. Zero layers leave the loop empty, so no groups are added;
            // zero bars per layer is still written into Spacings.
            var layersNumber = ismObj.LayerCount.HasValue ? ismObj.LayerCount.Value : 0;
            var barsPerLayer = ismObj.BarsPerLayer.HasValue ? ismObj.BarsPerLayer.Value : 0;

            if (width == 0)
                Logger.Debug("width of rebar is zero");
            if (depth == 0)
                Logger.Debug("depth of rebar is zero");
            if (layersNumber == 0)
                Logger.Debug("layers count is zero");
            if (barsPerLayer == 0)
                Logger.Debug("bars per layers count is zero");

            // Depth is spread over layersNumber - 1 gaps so that the first and last layers land on
            // the face lines; depth 400 with 3 layers gives a spacing of 200. One layer or none
            // gives 0, which avoids a division by zero.
            var clearanceDepth = layersNumber > 1 ? depth / (layersNumber - 1) : 0;

            var xAxis = new Vector(PointMapper.IsmToTs(ismObj.TAxis, 1000.0));
            var p1 = PointMapper.IsmToTs(ismObj.LayoutPath.StartPoint, 1000.0);
            var p2 = PointMapper.IsmToTs(ismObj.LayoutPath.EndPoint, 1000.0);
            var yAxis = new Vector(p2 - p1);
            var axisCrossProduct = xAxis.Cross(yAxis);
            var p3 = new Point(p1);
            var currentTransformationPlane = tsModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();
            var newTransformationPlane = new TeklaModel.TransformationPlane(new CoordinateSystem(p3, yAxis, axisCrossProduct));
            // The loop appends each layer's group to this bean's Rebars list.
            var gridRebars = new GridRebarBean(father, ismObj);

            double offsetR1 = 0;
            double offsetR2 = 0;
            double startPointOffsetValue = 0;
            double endPointOffsetValue = 0;

            try
            {
                tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(newTransformationPlane);
                var divideSolid = ((TeklaModel.Part)father).GetSolid();

                var clearanceWidthH1 = Math.Abs(divideSolid.MinimumPoint.Y) - width / 2;
                var clearanceWidthH2 = divideSolid.MaximumPoint.Y - width / 2;

                var clearanceDepthH1 = divideSolid.MaximumPoint.Z - depth / 2;
                var clearanceDepthH2 = Math.Abs(divideSolid.MinimumPoint.Z) - depth / 2;

                // Unlike the rectangle method, the grid sets start and end cover from how far the
                // solid reaches past the path along local X. Solid X from 50 to 5000 with a path
                // of 4800 gives 50 at the start and 200 at the end; a solid that begins before the
                // path start gives 0.
                startPointOffsetValue = Math.Max(0, divideSolid.MinimumPoint.X);
                endPointOffsetValue = Math.Max(0, divideSolid.MaximumPoint.X - Distance.PointToPoint(p1, p2));

                if (Math.Abs(Math.Abs(clearanceWidthH1) - Math.Abs(clearanceWidthH2)) < 0.0001)
                {
                    offsetR2 = Math.Max(clearanceWidthH1, 0);
                }
                if (Math.Abs(Math.Abs(clearanceDepthH1) - Math.Abs(clearanceDepthH2)) < 0.0001)
                {
                    offsetR1 = Math.Max(clearanceDepthH1, 0);
                }

                // difR1 is the Z of the top face line and difR2 that of the bottom one. Each layer
                // is drawn on one of these two lines and moved to its depth through
                // OnPlaneOffsets.
                var difR1 = depth / 2 + offsetR1;
                var difR2 = difR1 * -1;

                // Worked case with depth 400, offsetR1 50 and 3 layers (spacing 200, difR1 250).
                // Layer 0 is on the top line with offset 50, layer 1 on the top line with offset
                // 250, and layer 2 on the bottom line with offset 400 + 50 - 400 = 50. Measured
                // inward from their lines, these give Z = 200, 0 and -200.
                for (var i = 0; i < layersNumber; i++)
                {
                    // No ExcludeType or corner logic is applied here; each layer's count goes into
                    // Spacings as it is.
                    var rebar = new TeklaModel.RebarGroup
                    {
                        Father = father,
                        Size = RebarUtils.ParseRebarSizeToTS(diameter),
                        Grade = grade,
                        SpacingType = TeklaModel.RebarGroup.RebarGroupSpacingTypeEnum.SPACING_TYPE_EXACT_NUMBER,
                        Spacings = new ArrayList { barsPerLayer },
                        RadiusValues = { 32.0 },
                        Class = 9,
                    };

                    var clearanceDepthLayer = clearanceDepth * i;

                    // Layers at or above the centre, where difR1 - clearanceDepthLayer >= 0, use
                    // the top line; the rest use the bottom line.
                    var layerDepth = difR1 - clearanceDepthLayer >= 0
                        ? difR1
                        : difR2;

                    // Bottom-line layers measure their offset from the bottom: difR1 - difR2
                    // equals depth + 2 * offsetR1, so the result is depth + offsetR1 -
                    // clearanceDepthLayer.
                    var offsetR1VaribleLayer = difR1 - clearanceDepthLayer >= 0
                        ? offsetR1 + clearanceDepthLayer
                        : difR1 - difR2 - offsetR1 - clearanceDepthLayer;

                    // Holds a local Y value. Top-line layers start at +Y and run to -Y, and
                    // bottom-line layers run the other way, matching the top and bottom groups of
                    // the rectangle method.
                    var xAxePoint = difR1 - clearanceDepthLayer >= 0
                        ? width / 2 + offsetR2
                        : -width / 2 - offsetR2;

                    var xAxisReverse = -xAxePoint;

                    var startPoint = new Point(0, xAxePoint, layerDepth);
                    var endPoint = new Point(0, xAxisReverse, layerDepth);

                    // The bar line runs along local X over the path length at the face line's Y
                    // and Z, and is converted to global like the points.
                    var startPointPolygon = new Point(0, startPoint.Y, startPoint.Z);
                    var endPointPolygon = new Point(Distance.PointToPoint(p1, p2), startPoint.Y, startPoint.Z);
                    rebar.StartPoint = newTransformationPlane.TransformationMatrixToGlobal.Transform(startPoint);
                    rebar.EndPoint = newTransformationPlane.TransformationMatrixToGlobal.Transform(endPoint);

                    var polygon = new TeklaModel.Polygon();
                    polygon.Points.Add(newTransformationPlane.TransformationMatrixToGlobal.Transform(startPointPolygon));
                    polygon.Points.Add(newTransformationPlane.TransformationMatrixToGlobal.Transform(endPointPolygon));

                    rebar.OnPlaneOffsets = new ArrayList { offsetR1VaribleLayer };
                    rebar.StartFromPlaneOffset = offsetR2;
                    rebar.EndFromPlaneOffset = offsetR2;
                    rebar.StartPointOffsetType = TeklaModel.Reinforcement.RebarOffsetTypeEnum.OFFSET_TYPE_COVER_THICKNESS;
                    rebar.StartPointOffsetValue = startPointOffsetValue;
                    rebar.EndPointOffsetType = TeklaModel.Reinforcement.RebarOffsetTypeEnum.OFFSET_TYPE_COVER_THICKNESS;
                    rebar.EndPointOffsetValue = endPointOffsetValue;

                    rebar.Polygons.Add(polygon);

                    gridRebars.Rebars.Add(rebar);
                }
            }
            finally
            {
                // Restores the plane captured before the switch, whether or not the loop threw.
                tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(currentTransformationPlane);
            }

            // Returned even when no layers were made.
            return gridRebars;
        }
    }
}
