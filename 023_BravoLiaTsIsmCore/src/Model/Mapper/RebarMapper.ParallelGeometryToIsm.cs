/*
 * Copies the geometry of Tekla longitudinal reinforcement onto ISM parallel-rebar objects. A
 * single entry point picks a setter from the ISM object's concrete interface, and each setter
 * reads the rebar groups or single bars held by the bean. Each setter then writes the layout path,
 * transverse axis, counts or sizes and material. Rectangle and grid layouts share one routine that
 * derives width, depth and a centred path from the first and last groups. Layer and custom layouts
 * build a local frame on the longest polygon edge, flipped so the host part's centre of gravity
 * lies on its positive Z side. The single-bar branch of the custom layout swaps the model work
 * plane and restores it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BravoLia.TsIsmCore.Data.Handler.Impl;
using BravoLia.TsIsmCore.Extension;
using BravoLia.TsIsmCore.Model.Bean;
using BravoLia.TsIsmCore.Util;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;

namespace BravoLia.TsIsmCore.Model.Mapper
{
    public partial class RebarMapper
    {
        /// <summary>
        /// Tests the ISM object against each interface in a fixed order, and the first match wins.
        /// An object matching none of them is left unchanged. Only the custom layout receives the
        /// model, because it has to move the work plane.
        /// </summary>
        private static void SetLongitudinalRebarGeometryToISM(Tekla.Structures.Model.Model tsModel, LongitudinalRebarBean longitudinalRebarBean, Bentley.Structural.Ism.Api_5_0.IIsmParallelRebar ismObj, Bentley.Structural.Ism.Api_5_0.IIsmRebarMaterial ismMaterial)
        {
            if (ismObj is Bentley.Structural.Ism.Api_5_0.IIsmRectangleParallelRebar)
            {
                RebarMapper.SetRectangleRebarGeometryToISM(longitudinalRebarBean, ismObj as Bentley.Structural.Ism.Api_5_0.IIsmRectangleParallelRebar, ismMaterial);
            }
            else if (ismObj is Bentley.Structural.Ism.Api_5_0.IIsmGridParallelRebar)
            {
                RebarMapper.SetGridRebarGeometryToISM(longitudinalRebarBean, ismObj as Bentley.Structural.Ism.Api_5_0.IIsmGridParallelRebar, ismMaterial);
            }
            else if (ismObj is Bentley.Structural.Ism.Api_5_0.IIsmLayerParallelRebar)
            {
                RebarMapper.SetLayerRebarGeometryToISM(longitudinalRebarBean, ismObj as Bentley.Structural.Ism.Api_5_0.IIsmLayerParallelRebar, ismMaterial);
            }
            else if (ismObj is Bentley.Structural.Ism.Api_5_0.IIsmCircleParallelRebar)
            {
                RebarMapper.SetCircleRebarGeometryToISM(longitudinalRebarBean, ismObj as Bentley.Structural.Ism.Api_5_0.IIsmCircleParallelRebar, ismMaterial);
            }
            else if (ismObj is Bentley.Structural.Ism.Api_5_0.IIsmCustomParallelRebar)
            {
                RebarMapper.SetCustomRebarGeometryToISM(tsModel, longitudinalRebarBean, ismObj as Bentley.Structural.Ism.Api_5_0.IIsmCustomParallelRebar, ismMaterial);
            }
            else if (ismObj is Bentley.Structural.Ism.Api_5_0.IIsmSingleRebar)
            {
                RebarMapper.SetSingleRebarGeometryToISM(longitudinalRebarBean, ismObj as Bentley.Structural.Ism.Api_5_0.IIsmSingleRebar, ismMaterial);
            }
        }

        private static void SetRectangleRebarGeometryToISM(LongitudinalRebarBean longitudinalRebarBean, Bentley.Structural.Ism.Api_5_0.IIsmRectangleParallelRebar rebar, Bentley.Structural.Ism.Api_5_0.IIsmRebarMaterial ismMaterial)
        {
            // The bean must be a RectangleRebarBean here, because the as-cast result is read
            // without a null check.
            RectangleRebarBean rectanngleRebarBean = longitudinalRebarBean as RectangleRebarBean;
            RebarGroup topRebarGroup = rectanngleRebarBean.TopRebars;
            RebarGroup bottomRebarGroup = rectanngleRebarBean.BottomRebars;
            RebarGroup leftRebarGroup = rectanngleRebarBean.LeftRebars;
            RebarGroup rightRebarGroup = rectanngleRebarBean.RightRebars;
            //Set common data
            RebarMapper.SetCommonRectangularLayoutPath(topRebarGroup, bottomRebarGroup, rebar, ismMaterial);
            // When nothing is excluded, the two end bars of the top and bottom groups are counted
            // as corners and not as face bars. For example, a top group of 5 bars gives
            // TopBarCount 3.
            int topBarCount = topRebarGroup.GetNumberOfRebars() - ((topRebarGroup.ExcludeType == BaseRebarGroup.ExcludeTypeEnum.EXCLUDE_TYPE_NONE) ? 2 : 0);
            int bottomBarCount = bottomRebarGroup.GetNumberOfRebars() - ((bottomRebarGroup.ExcludeType == BaseRebarGroup.ExcludeTypeEnum.EXCLUDE_TYPE_NONE) ? 2 : 0);
            int leftBarCount = leftRebarGroup.GetNumberOfRebars();
            int rightBarCount = rightRebarGroup.GetNumberOfRebars();
            // Only the top group's exclusion type decides the corner count. Excluding both ends
            // gives 0 corners, and any other setting gives 4.
            int cornerBarCount = (topRebarGroup.ExcludeType == BaseRebarGroup.ExcludeTypeEnum.EXCLUDE_TYPE_BOTH) ? 0 : 4;
            // Set rebar count
            rebar.Material = ismMaterial;
            rebar.TopBarCount = new int?(topBarCount);
            rebar.BottomBarCount = new int?(bottomBarCount);
            rebar.LeftBarCount = new int?(leftBarCount);
            rebar.RightBarCount = new int?(rightBarCount);
            rebar.CornerBarCount = new int?(cornerBarCount);
            // Set Material ( After the bar count set ! Else error in ex . exclusion of start )
            rebar.Material = ismMaterial;
        }

        private static void SetGridRebarGeometryToISM(LongitudinalRebarBean longitudinalRebarBean, Bentley.Structural.Ism.Api_5_0.IIsmGridParallelRebar rebar, Bentley.Structural.Ism.Api_5_0.IIsmRebarMaterial ismMaterial)
        {
            // The first group is treated as the top layer and the last group as the bottom layer.
            // With a single group, both refer to the same group.
            List<Reinforcement> rebarGroups = longitudinalRebarBean.GetRebarGroups();
            RebarGroup topRebarGroup = rebarGroups[0] as RebarGroup;
            RebarGroup bottomRebarGroup = rebarGroups[rebarGroups.Count - 1] as RebarGroup;
            // Set common data
            RebarMapper.SetCommonRectangularLayoutPath(topRebarGroup, bottomRebarGroup, rebar, ismMaterial);
            int layerCount = rebarGroups.Count;
            // Bars per layer is read from the first group only, so every layer is assumed to carry
            // the same count.
            int barsPerLayer = topRebarGroup.GetNumberOfRebars();
            // Set rebar count
            rebar.BarsPerLayer = new int?(barsPerLayer);
            rebar.LayerCount = new int?(layerCount);
            // Set Material ( After the bar count set ! Else error in ex . exclusion of start )
            rebar.Material = ismMaterial;
        }

        /// <summary>
        /// Width is the first group's start-to-end distance less FromPlaneOffset at both ends.
        /// Depth is the gap between the two groups less each group's first on-plane offset. Both
        /// values are passed through ValueFromTsToISM before they are stored.
        /// </summary>
        private static void SetCommonRectangularLayoutPath(RebarGroup firstRebarGroup, RebarGroup secondRebarGroup, Bentley.Structural.Ism.Api_5_0.IIsmParallelRebar rebar, Bentley.Structural.Ism.Api_5_0.IIsmRebarMaterial ismMaterial)
        {
            Point point = firstRebarGroup.StartPoint;
            Point point2 = firstRebarGroup.EndPoint;
            Point point3 = secondRebarGroup.StartPoint;
            Point point4 = secondRebarGroup.EndPoint;
            // Example: a start-to-end distance of 400 with a FromPlaneOffset of 40 gives a width
            // of 320 before unit conversion.
            double num = (Distance.PointToPoint(point, point2) - 2.0 * firstRebarGroup.FromPlaneOffset);
            num = ValueFromTsToISM((double)num);
            LineSegment lineSegment = new LineSegment(point, point2);
            LineSegment lineSegment2 = new LineSegment(point3, point4);
            // Measures from the first group's start point to the second group's segment, which is
            // the raw distance between the two layers.
            double x = Distance.PointToLineSegment(point, lineSegment2);
            // OnPlaneOffsets must hold at least one element, and element 0 is unboxed as a double.
            double num3 = (double)((ValueType)firstRebarGroup.OnPlaneOffsets[0]);
            double num4 = (double)((ValueType)secondRebarGroup.OnPlaneOffsets[0]);
            double depth = ((double)((double)x - num3) - num4);
            depth = ValueFromTsToISM((double)((double)depth));
            // Midpoint of the first group's start-to-end line.
            Point point5 = point + (firstRebarGroup.StartPoint.Distance(firstRebarGroup.EndPoint) * 0.5 * new Vector(firstRebarGroup.EndPoint - firstRebarGroup.StartPoint).GetNormal());
            // Midpoint of the second group's start-to-end line.
            Point point6 = point3 + (secondRebarGroup.StartPoint.Distance(secondRebarGroup.EndPoint) * 0.5 * new Vector(secondRebarGroup.EndPoint - secondRebarGroup.StartPoint).GetNormal());
            // Midpoint between the two group midpoints, which is the centre of the bar cage in
            // section.
            Point point7 = point5 + (point5.Distance(point6) * 0.5 * new Vector(point6 - point5).GetNormal());
            LineSegment longestSegment = GetLongestSegment(GeometricUtils.FromArrayToList((firstRebarGroup.Polygons[0] as Polygon).Points));
            // Planes through each end of the longest polygon edge and normal to it. Projecting the
            // cage centre onto them gives a path along the bars that runs through the section
            // centre.
            GeometricPlane gp = new GeometricPlane(longestSegment.Point1, new Vector(longestSegment.Point2 - longestSegment.Point1));
            GeometricPlane gp2 = new GeometricPlane(longestSegment.Point2, new Vector(longestSegment.Point2 - longestSegment.Point1));
            Point point9 = Projection.PointToPlane(point7, gp);
            Point point10 = Projection.PointToPlane(point7, gp2);
            rebar.LayoutPath = GetLayoutPath(point9, point10);
            rebar.TAxis = GetTAxis(firstRebarGroup.StartPoint, firstRebarGroup.EndPoint, GeometricUtils.FromArrayToList((firstRebarGroup.Polygons[0] as Polygon).Points));
            // Width and depth are written only for rectangle and grid objects. Any other parallel
            // rebar gets just the path and the transverse axis.
            if (rebar is Bentley.Structural.Ism.Api_5_0.IIsmRectangleParallelRebar)
            {
                (rebar as Bentley.Structural.Ism.Api_5_0.IIsmRectangleParallelRebar).Width = new double?(num);
                (rebar as Bentley.Structural.Ism.Api_5_0.IIsmRectangleParallelRebar).Depth = new double?(depth);
            }
            else if (rebar is Bentley.Structural.Ism.Api_5_0.IIsmGridParallelRebar)
            {
                (rebar as Bentley.Structural.Ism.Api_5_0.IIsmGridParallelRebar).Width = new double?(num);
                (rebar as Bentley.Structural.Ism.Api_5_0.IIsmGridParallelRebar).Depth = new double?(depth);
            }
        }

        private static void SetLayerRebarGeometryToISM(LongitudinalRebarBean longitudinalRebarBean, Bentley.Structural.Ism.Api_5_0.IIsmLayerParallelRebar rebar, Bentley.Structural.Ism.Api_5_0.IIsmRebarMaterial ismMaterial)
        {
            RebarGroup layerRebarGroup = longitudinalRebarBean.GetRebarGroups()[0] as RebarGroup;
            // The material is set before the geometry in this layout, unlike the rectangle and
            // grid setters.
            rebar.Material = ismMaterial;

            // The centre of gravity of the host part is used only to pick the side the local frame
            // faces.
            Point textPoint = RebarMapper.GetReinforcedPartCOG(layerRebarGroup.Father);
            LineSegment longestSegment = RebarMapper.GetLongestSegment(GeometricUtils.FromArrayToList((layerRebarGroup.Polygons[0] as Polygon).Points));
            Point startPoint = new Point(layerRebarGroup.StartPoint);
            Point endPoint = new Point(layerRebarGroup.EndPoint);
            Point rebarPoint = startPoint + (startPoint.Distance(endPoint) * 0.5 * new Vector(endPoint - startPoint).GetNormal());
            // Local X runs along the longest polygon edge, which is the bar direction. Local Y
            // runs from the group's start point to its end point.
            CoordinateSystem cs = new CoordinateSystem(longestSegment.Point1, longestSegment.GetDirectionVector(), new Vector(endPoint - startPoint));
            TransformationPlane tp = new TransformationPlane(cs);
            textPoint = tp.TransformationMatrixToLocal.Transform(textPoint);

            // Flipping local Y also flips local Z, so after this branch the part's centre of
            // gravity has a non-negative local Z.
            if (textPoint.Z < 0)
            {
                cs = new CoordinateSystem(longestSegment.Point1, longestSegment.GetDirectionVector(), new Vector(startPoint - endPoint));
                tp = new TransformationPlane(cs);
            }

            Point localRebarPoint = tp.TransformationMatrixToLocal.Transform(rebarPoint);
            // Zeroing X moves the origin back to the plane through the longest edge's first point.
            // Y and Z keep the group midpoint, so the origin sits centred across the layer.
            Point centeredRebarOnPlanePoint = new Point(0, localRebarPoint.Y, localRebarPoint.Z);
            Point   centeredRebarGlobalOnPlanePoint = tp.TransformationMatrixToGlobal.Transform(centeredRebarOnPlanePoint);
            // The transformation plane is rebuilt because the previous one was built from the old
            // origin.
            cs.Origin = centeredRebarGlobalOnPlanePoint;
            tp = new TransformationPlane(cs);

            // Get properties
            double contentDiameter = startPoint.Distance(endPoint) - (2 * layerRebarGroup.FromPlaneOffset);
            double realDiameter = contentDiameter - ismMaterial.Diameter.Value*1000d; // Form m to mm
            // Example: a longest edge of 3000 with a start offset of 50 and an end offset of 100
            // gives a bar length of 2850.
            double rebarBarLenght = longestSegment.Length() - layerRebarGroup.StartPointOffsetValue - layerRebarGroup.EndPointOffsetValue;
            // The path starts at the start offset along local X and is lifted by the first
            // on-plane offset in local Z. With the numbers above, it runs from X 50 to X 2900.
            Point firstPoint = new Point((double)layerRebarGroup.StartPointOffsetValue, 0, (double)layerRebarGroup.OnPlaneOffsets[0]);
            Point secondPoint = new Point((double)layerRebarGroup.StartPointOffsetValue + rebarBarLenght, firstPoint.Y, firstPoint.Z);
            Point firstPoint2 = tp.TransformationMatrixToGlobal.Transform(firstPoint);
            Point secondPoint2 = tp.TransformationMatrixToGlobal.Transform(secondPoint);


            rebar.LayoutPath = RebarMapper.GetLayoutPath(firstPoint2, secondPoint2);
            rebar.TAxis = GetTAxis(layerRebarGroup.StartPoint, layerRebarGroup.EndPoint, GeometricUtils.FromArrayToList((layerRebarGroup.Polygons[0] as Polygon).Points));
            rebar.BarCount = new int?(layerRebarGroup.GetNumberOfRebars());
            // The width written here is the centre-to-centre span after the bar diameter is
            // removed, not the clear distance between the group's ends.
            rebar.Width = new double?(ValueFromTsToISM(realDiameter));
        }

        private static void SetCircleRebarGeometryToISM(LongitudinalRebarBean longitudinalRebarBean, Bentley.Structural.Ism.Api_5_0.IIsmCircleParallelRebar rebar, Bentley.Structural.Ism.Api_5_0.IIsmRebarMaterial ismMaterial)
        {
            // Each entry in the group list is taken as one bar of the circle, so the bar count is
            // the list length. The first entry must be a SingleRebar.
            List<Reinforcement> rebarGroups = longitudinalRebarBean.GetRebarGroups();
            SingleRebar circleReabr = rebarGroups[0] as SingleRebar;
            Vector vector = circleReabr.Father.GetCoordinateSystem().AxisX;
            Point origin = circleReabr.Father.GetCoordinateSystem().Origin;
            // The host part's local X axis, taken through its origin, is used as the circle's
            // centre line.
            Line line = new Line(origin, vector);
            Point point = circleReabr.Polygon.Points[0] as Point;
            // The path runs between the projections of the first and last polygon points of the
            // first bar onto that centre line.
            Point startPoint = Projection.PointToLine(point, line);
            Point point3 = Projection.PointToLine(circleReabr.Polygon.Points[circleReabr.Polygon.Points.Count-1] as Point, line);
            // Radius is the distance from the first bar point to the centre line, and the diameter
            // written below is twice that value.
            double num = ValueFromTsToISM(Distance.PointToLine(point, line));
            rebar.LayoutPath = GetLayoutPath(startPoint, point3);
            rebar.Diameter = new double?(2.0 * num);
            // The transverse axis is the unit vector from the first bar point toward the centre
            // line. A scale of 1.0 keeps it a unit vector.
            rebar.TAxis = PointMapper.TsToIsm(new Vector(startPoint - point).GetNormal(), 1.0);
            int barCount = rebarGroups.Count;
            rebar.BarCount = new int?(barCount);
            rebar.Material = ismMaterial;
        }

        private static void SetCustomRebarGeometryToISM(Tekla.Structures.Model.Model tsModel, LongitudinalRebarBean longitudinalRebarBean, Bentley.Structural.Ism.Api_5_0.IIsmCustomParallelRebar rebar, Bentley.Structural.Ism.Api_5_0.IIsmRebarMaterial ismMaterial)
        {
            // If the bean is not a CustomRebarBean, nothing is written, and PutInStandardForm is
            // not called either.
            CustomRebarBean customRebarBean = longitudinalRebarBean as CustomRebarBean;
            if (customRebarBean != null)
            {
                rebar.Material = ismMaterial;
                // There are two sources of bar positions. With Rebars present, positions come from
                // the group's spacings. Otherwise they come from projecting single bars listed
                // under SingleRebars, but only when a shadow object exists.
                if (customRebarBean.Rebars != null)
                {
                    RebarGroup assemblyGroup = longitudinalRebarBean.GetRebarGroups()[0] as RebarGroup;
                    Point textPoint = RebarMapper.GetReinforcedPartCOG(assemblyGroup.Father);
                    LineSegment longestSegment = RebarMapper.GetLongestSegment(GeometricUtils.FromArrayToList((assemblyGroup.Polygons[0] as Polygon).Points));
                    Point startPoint = new Point(assemblyGroup.StartPoint);
                    Point endPoint = new Point(assemblyGroup.EndPoint);
                    Point rebarPoint = startPoint + (startPoint.Distance(endPoint) * 0.5 * new Vector(endPoint - startPoint).GetNormal());
                    // Builds the same flipped and centred local frame as the layer layout.
                    CoordinateSystem cs = new CoordinateSystem(longestSegment.Point1, longestSegment.GetDirectionVector(), new Vector(endPoint - startPoint));
                    TransformationPlane tp = new TransformationPlane(cs);
                    textPoint = tp.TransformationMatrixToLocal.Transform(textPoint);

                    if (textPoint.Z < 0)
                    {
                        cs = new CoordinateSystem(longestSegment.Point1, longestSegment.GetDirectionVector(), new Vector(startPoint - endPoint));
                        tp = new TransformationPlane(cs);
                    }

                    Point localRebarPoint = tp.TransformationMatrixToLocal.Transform(rebarPoint);
                    Point centeredRebarOnPlanePoint = new Point(0, localRebarPoint.Y, localRebarPoint.Z);
                    Point centeredRebarGlobalOnPlanePoint = tp.TransformationMatrixToGlobal.Transform(centeredRebarOnPlanePoint);
                    cs.Origin = centeredRebarGlobalOnPlanePoint;
                    tp = new TransformationPlane(cs);

                    // Get properties
                    double contentDiameter = startPoint.Distance(endPoint) - (2 * assemblyGroup.FromPlaneOffset);
                    double realDiameter = contentDiameter - ismMaterial.Diameter.Value * 1000d; // Form m to mm
                    double rebarBarLenght = longestSegment.Length() - assemblyGroup.StartPointOffsetValue - assemblyGroup.EndPointOffsetValue;
                    Point firstPoint = new Point((double)assemblyGroup.StartPointOffsetValue, 0, (double)assemblyGroup.OnPlaneOffsets[0]);
                    Point secondPoint = new Point((double)assemblyGroup.StartPointOffsetValue + rebarBarLenght, firstPoint.Y, firstPoint.Z);
                    Point firstPoint2 = tp.TransformationMatrixToGlobal.Transform(firstPoint);
                    Point secondPoint2 = tp.TransformationMatrixToGlobal.Transform(secondPoint);

                    rebar.LayoutPath = GetLayoutPath(firstPoint2, secondPoint2); // OK CostumeRebar Simile Center To bar
                    rebar.TAxis = GetTAxis(assemblyGroup.StartPoint, assemblyGroup.EndPoint, GeometricUtils.FromArrayToList((assemblyGroup.Polygons[0] as Polygon).Points));

                    rebar.BarPositions = new List<Bentley.Structural.Ism.Api_5_0.IIsmPoint2D>();
                    List<double> rebarSpacings = RebarUtils.GetRebarSpacings(assemblyGroup);
                    // Positions start half the centre-to-centre width below zero and then step by
                    // each spacing. Example: a width of 380 with spacings of 100, 180 and 100
                    // gives -190, -90, 90 and 190.
                    double initialDisplacement = (-realDiameter / 2);
                    bool firstValue = true;
                    foreach (double value in rebarSpacings)
                    {
                        // Adds the starting position once, so n spacings yield n+1 positions. An
                        // empty spacing list yields no positions.
                        if (firstValue)
                        {
                            firstValue = false;
                            Point startPoint2 = new Point(initialDisplacement, 0);
                            // Positions are scaled by 0.001, the inverse of the 1000 factor
                            // applied to the material diameter.
                            rebar.BarPositions.Add(PointMapper.TsToIsm2D(startPoint2, 0.001));
                        }
                        Point endPoin3 = new Point(initialDisplacement + value, 0);
                        rebar.BarPositions.Add(PointMapper.TsToIsm2D(endPoin3, 0.001));
                        initialDisplacement += value;
                    }
                }
                else if (customRebarBean.SingleRebars != null && customRebarBean.SingleRebars.Count > 0 && rebar.ShadowObject != null)
                {
                    // Path and transverse axis are copied from the shadow object and not from the
                    // Tekla bars. The shadow values are scaled by 1000 into Tekla units to build
                    // the projection frame.
                    Bentley.Structural.Ism.Api_5_0.IIsmPoint3D tAxis = (rebar.ShadowObject as Bentley.Structural.Ism.Api_5_0.IIsmCustomParallelRebar).TAxis; // Local x ( Z bar vector )
                    Bentley.Structural.Ism.Api_5_0.IIsmPoint3D shadowStart = (rebar.ShadowObject as Bentley.Structural.Ism.Api_5_0.IIsmCustomParallelRebar).LayoutPath.StartPoint;
                    Bentley.Structural.Ism.Api_5_0.IIsmPoint3D shadowEnd = (rebar.ShadowObject as Bentley.Structural.Ism.Api_5_0.IIsmCustomParallelRebar).LayoutPath.EndPoint;

                    // Shadow object is ex. first rebar part
                    Vector shadowPath = new Vector(PointMapper.IsmToTs(tAxis, 1000d)); // local y
                    Point pathStart = PointMapper.IsmToTs(shadowStart, 1000d);
                    Point tpEnd = PointMapper.IsmToTs(shadowEnd, 1000d);

                    rebar.LayoutPath = GetLayoutPath(pathStart, tpEnd);
                    rebar.TAxis = tAxis;
                    List<Bentley.Structural.Ism.Api_5_0.IIsmPoint2D> positionList = new List<Bentley.Structural.Ism.Api_5_0.IIsmPoint2D>();
                    Vector customRebarVector2 = new Vector(tpEnd - pathStart);
                    // Local X is the cross product of the transverse axis and the path direction,
                    // and local Y is the transverse axis. Local Z therefore lies along the path,
                    // and the XY plane is the bar cross-section at the path start.
                    Vector z = shadowPath.Cross(customRebarVector2);
                    CoordinateSystem coordinateSystem2 = new CoordinateSystem(pathStart, z, shadowPath);
                    TransformationPlane tpShadow = new TransformationPlane(coordinateSystem2);
                    // Saves the current work plane so that the finally block can put it back, even
                    // if reading a bar throws.
                    TransformationPlane tsPlane = tsModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();
                    try
                    {
                        tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(tpShadow);
                        GeometricPlane gp = new GeometricPlane(new Point(0, 0, 0), new Vector(0, 0, 1));
                        foreach (SingleRebar rebarItem in customRebarBean.SingleRebars)
                        {
                            // Select reloads each bar from the model, so its geometry is returned
                            // in the work plane set above.
                            rebarItem.Select();
                            List<Point> point0 = RebarMapper.ProjectRebarGeometryOnPlane(rebarItem, gp);
                            // Only the first projected point of each bar becomes its 2D position,
                            // scaled by 0.001.
                            positionList.Add(PointMapper.TsToIsm2D((point0)[0], 0.001));
                        }

                        rebar.BarPositions = positionList;
                    }
                    finally
                    {
                        tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(tsPlane);
                    }
                }

                // Runs for every custom bean, including when neither branch applied and only the
                // material was set.
                rebar.PutInStandardForm();
            }
        }

        private static void SetSingleRebarGeometryToISM(LongitudinalRebarBean longitudinalRebarBean, Bentley.Structural.Ism.Api_5_0.IIsmSingleRebar rebar, Bentley.Structural.Ism.Api_5_0.IIsmRebarMaterial ismMaterial)
        {
            SingleBarBean singleBarBean = longitudinalRebarBean as SingleBarBean;
            if (singleBarBean != null)
            {
                // The bean's Rebars must be a SingleRebar, because it is used without a null
                // check.
                SingleRebar rebarNumberBean = singleBarBean.Rebars as SingleRebar;

                // The longest polygon edge is taken as the bar's straight run and becomes the
                // default layout path.
                LineSegment edge = GetLongestSegment(rebarNumberBean.Polygon);
                Point point = edge.Point1;
                Point point2 = edge.Point2;
                ModelObject parentObject = rebarNumberBean.Father;
                Line axis = new Line(parentObject.GetCoordinateSystem().Origin, new Vector(parentObject.GetCoordinateSystem().AxisX));
                Point third = Projection.PointToLine(point2, axis);
                Vector xAxis = new Vector(point2 - point).GetNormal();
                // The transverse axis points from the end of the straight run toward the host
                // part's local X axis.
                Vector yAxis = new Vector(third - point2).GetNormal();
                rebar.LayoutPath = GetLayoutPath(point, point2);
                rebar.Material = ismMaterial;
                rebar.TAxis = PointMapper.TsToIsm(yAxis, 1);
                List<Bentley.Structural.Ism.Api_5_0.IIsmPoint3D> points = new List<Bentley.Structural.Ism.Api_5_0.IIsmPoint3D>();
                foreach (Point item in rebarNumberBean.Polygon.Points)
                {
                    // All polygon points are converted with a 0.001 scale. They are used only when
                    // the bent shape replaces the straight path.
                    Bentley.Structural.Ism.Api_5_0.IIsmPoint3D itemProv = PointMapper.TsToIsm(item, 0.001);
                    points.Add(itemProv);
                }

                // A two-point polygon keeps the straight path. With more points, the bar is either
                // treated as a spliced bar with one hook or written as a full polyline.
                if (rebarNumberBean.Polygon.Points.Count > 2) // ~~ ISM Data Handler 1.5
                {
                    if (IsValidSplicedGeometry(rebarNumberBean.Polygon))
                    {
                        Point start = (Point)rebarNumberBean.Polygon.Points[0];

                        // When the straight run begins at the polygon's first point, the extra leg
                        // lies at the far end, so an end hook is set. Otherwise a start hook is
                        // set.
                        if (point == start) // Exchange !
                        {

                            rebar.EndHook = new Bentley.Structural.Ism.Api_5_0.IsmRebarHook?(Bentley.Structural.Ism.Api_5_0.IsmRebarHook.FortyTwoAngularHook);
                            // The hook direction is pi/2 radians, a quarter turn.
                            rebar.EndHookDirection = new double?(1.5707963267948966);
                        }
                        else
                        {
                            rebar.StartHook = new Bentley.Structural.Ism.Api_5_0.IsmRebarHook?(Bentley.Structural.Ism.Api_5_0.IsmRebarHook.FortyTwoAngularHook);
                            rebar.StartHookDirection = new double?(1.5707963267948966);;
                        }

                    }
                    else
                    {
                        // Replaces the straight path with a polyline through every polygon point,
                        // so the whole bent shape is kept.
                        rebar.LayoutPath = (Bentley.Structural.Ism.Api_5_0.IIsmCurve3D)IsmDataHandler.Api.GeometryApi.NewPolyline3D((Bentley.Structural.Ism.Api_5_0.IIsmPoint3D[])points.ToArray());
                    }
                }
            }
        }
    }
}
