/*
 * Converts ISM rebar into Tekla rebar objects and records which Tekla GUID stands for which ISM
 * id. For a perpendicular rebar, one method checks that its S and T axes are consistent with its
 * layout path, then builds a circle or polygon-based rebar group. It draws the bar shape in a
 * local frame at the layout start point, applies shared group settings, inserts the group and maps
 * its GUID. The other two methods handle longitudinal rebar beans that were built elsewhere: one
 * inserts every Tekla object the bean holds, and the other, which needs the identifiers set by
 * insertion, stores a GUID mapping for each of them.
 */
namespace BravoLia.TsIsmCore.Model.Mapper
{
    using Bentley.Structural.Ism.Api_5_0;

    using BravoLia.TsIsmCore.Model.Bean;
    using BravoLia.TsIsmCore.Util;

    using log4net;


    using Tekla.Structures.Geometry3d;
    using Tekla.Structures.Model;

    public partial class RebarMapper
    {
        /// <summary>
        /// Create and Insert a Tekla perpendicular Rebar object from the specified ISM rebar.
        /// </summary>
        /// <param name="tsModel">the tekla model</param>
        /// <param name="father">the tekla host object of the rebar</param>
        /// <param name="ismObj">the ISM rebar</param>
        private static void CreateAndInsertPerpendicularRebarFromIsmRebar(
            Model tsModel, ModelObject father, IIsmPerpendicularRebar ismObj)
        {
            // The diameter falls back to zero when either the material or its diameter is missing;
            // it is only used at the end, where it is turned into a Tekla size string.
            double tsDiameter = ismObj.Material?.Diameter != null ? ValueFromIsmToTS(ismObj.Material.Diameter.Value) : 0.0d;

            string grade = ismObj.Material != null ? ismObj.Material.Name : string.Empty;

            // The layout path's ends become the group's start and end points, and the bars are
            // distributed along the line between them.
            Point startPoint = PointMapper.IsmToTs(ismObj.LayoutPath.StartPoint, 1000d);
            Point endPoint = PointMapper.IsmToTs(ismObj.LayoutPath.EndPoint, 1000d);

            Vector t = new Vector(PointMapper.IsmToTs(ismObj.TAxis, 1000d));
            Vector s = new Vector(PointMapper.IsmToTs(ismObj.SAxis, 1000d));

            // For the S-T plane to be square to the layout, T must be parallel to layout × S. For
            // example, a layout along (1,0,0) with S = (0,1,0) gives (0,0,1), so T = (0,0,1)
            // passes and T = (0,1,1) is rejected.
            Vector sCross = new Vector(endPoint - startPoint).Cross(s);

            // A skewed rebar is reported to both the error list and the rebar mapping messages,
            // and then dropped without creating any Tekla object.
            if (!GeometricUtils.AreVectorParallel(t, sCross))
            {
                Logger.Debug("s-t skew; rebar not mapped " + ismObj.Id);
                ConversionMessageCenter.AddErrorMessage(new ConversionMessageInfo(
                    ismObj.Id,
                    ConversionMessageObjectType.REBAR,
                    ConversionMessageUseCase.CREATION,
                    "rebar with a skew s-t plane is not supported"));
                ConversionMessageCenter.AddRebarMappingMessage(
                    "ISM rebar " + ismObj.Id + " has a skewed s-t plane and it was not processed; " +
                    "currently the skewed plane is not supported");
                return;
            }

            // A missing spacing becomes zero and is later used as the single target spacing of the
            // group.
            double spacing = ismObj.Spacing != null ? ValueFromIsmToTS(ismObj.Spacing.Value) : 0.0d;
            int? calculatedBarCount = ismObj.CalculateBarCount();
            if (calculatedBarCount != null)
            {
                int barCount = calculatedBarCount.Value;
            }

            BaseRebarGroup baseRebarGroup = null;

            // The local x axis runs along the layout and the local y axis is S, so the local z
            // axis is layout × S, which the check above made parallel to T. Every shape below is
            // drawn at x = 0, that is, in the cross-section plane through the start point, with
            // width along S and depth along z.
            CoordinateSystem tsSCoordinateSystem = new CoordinateSystem(startPoint, new Vector(endPoint - startPoint), s);
            // The plane's TransformationMatrixToGlobal carries each local shape point into global
            // model coordinates.
            TransformationPlane tsSTransformationPlane = new TransformationPlane(tsSCoordinateSystem);

            // Circular and spiral ties both become a CircleRebarGroup, which is defined by three
            // points on the circle and not by a closed outline.
            if (ismObj is IIsmCircleTieRebar || ismObj is IIsmSpiralTieRebar)
            {
                baseRebarGroup = new CircleRebarGroup { StartPoint = startPoint, EndPoint = endPoint };

                // The tie diameter is read from whichever of the two interfaces the object
                // implements, and is zero when that value is absent.
                double tsTieDiameter = ismObj is IIsmCircleTieRebar
                                           ? ((ismObj as IIsmCircleTieRebar).Diameter != null ? ValueFromIsmToTS((ismObj as IIsmCircleTieRebar).Diameter.Value) : 0.0)
                                           : ((ismObj as IIsmSpiralTieRebar).Diameter != null ? ValueFromIsmToTS((ismObj as IIsmSpiralTieRebar).Diameter.Value) : 0.0);

                // Create start with 3 points perpendicular to sAxis
                Point startMarkerPoint1 = new Point(0, 0, tsTieDiameter / 2.0);
                Point startMarkerPoint2 = new Point(0, -tsTieDiameter / 2.0, 0);
                Point startMarkerPoint3 = new Point(0, 0, -tsTieDiameter / 2.0);

                // The three points lie on a circle of radius tsTieDiameter / 2 centred on the
                // start point. For example, a diameter of 200 gives (0,0,100), (0,-100,0) and
                // (0,0,-100) in local y-z.
                Polygon polygon = new Polygon();
                polygon.Points.Add(tsSTransformationPlane.TransformationMatrixToGlobal.Transform(startMarkerPoint1));
                polygon.Points.Add(tsSTransformationPlane.TransformationMatrixToGlobal.Transform(startMarkerPoint2));
                polygon.Points.Add(tsSTransformationPlane.TransformationMatrixToGlobal.Transform(startMarkerPoint3));

                (baseRebarGroup as CircleRebarGroup).Polygon = polygon;

                // Only spirals change the stirrup type; circular ties keep the group's default
                // type.
                if (ismObj is IIsmSpiralTieRebar)
                {
                    (baseRebarGroup as CircleRebarGroup).StirrupType = CircleRebarGroup.CircleRebarGroupStirrupTypeEnum.STIRRUP_TYPE_SPIRAL;
                }
            }
            else
            {
                // Every other shape becomes a RebarGroup that receives exactly one polygon, filled
                // by the branch that matches the ISM type.
                baseRebarGroup = new RebarGroup { StartPoint = startPoint, EndPoint = endPoint };

                Polygon polygon = new Polygon();

                // Tie bar
                if (ismObj is IIsmRectangleTieRebar)
                {
                    IIsmRectangleTieRebar ismTieRebar = ismObj as IIsmRectangleTieRebar;
                    // Width is measured along S (local y) and depth along local z; either one
                    // becomes zero when missing.
                    double tsTieWidth = ismTieRebar.Width != null ? ValueFromIsmToTS(ismTieRebar.Width.Value) : 0.0;
                    double tsTieHeight = ismTieRebar.Depth != null
                                             ? ValueFromIsmToTS(ismTieRebar.Depth.Value)
                                             : 0.0;

                    // These are the four corners of a width × depth rectangle centred on the start
                    // point. With width 300 and depth 500 they are (-150,250), (-150,-250),
                    // (150,-250) and (150,250) in (y,z).
                    Point start1 = new Point(0, -tsTieWidth / 2.0, tsTieHeight / 2.0);
                    Point start2 = new Point(0, -tsTieWidth / 2.0, -tsTieHeight / 2.0);
                    Point end1 = new Point(0, tsTieWidth / 2.0, -tsTieHeight / 2.0);
                    Point end2 = new Point(0, tsTieWidth / 2.0, tsTieHeight / 2.0);

                    // The outline visits the corners in turn and repeats start1 at the end, so the
                    // five points close the rectangle.
                    polygon.Points.Add(tsSTransformationPlane.TransformationMatrixToGlobal.Transform(start1));
                    polygon.Points.Add(tsSTransformationPlane.TransformationMatrixToGlobal.Transform(start2));
                    polygon.Points.Add(tsSTransformationPlane.TransformationMatrixToGlobal.Transform(end1));
                    polygon.Points.Add(tsSTransformationPlane.TransformationMatrixToGlobal.Transform(end2));
                    polygon.Points.Add(tsSTransformationPlane.TransformationMatrixToGlobal.Transform(start1));
                }
                else if (ismObj is IIsmLappedTopRectangleTieRebar)
                {
                    IIsmLappedTopRectangleTieRebar ismTieRebar = ismObj as IIsmLappedTopRectangleTieRebar;
                    double tsTieWidth = ismTieRebar.Width != null ? ValueFromIsmToTS(ismTieRebar.Width.Value) : 0.0;
                    double tsTieHeight = ismTieRebar.Depth != null
                                             ? ValueFromIsmToTS(ismTieRebar.Depth.Value)
                                             : 0.0;

                    Point start1 = new Point(0, -tsTieWidth / 2.0, tsTieHeight / 2.0);
                    Point start2 = new Point(0, -tsTieWidth / 2.0, -tsTieHeight / 2.0);
                    Point end1 = new Point(0, tsTieWidth / 2.0, -tsTieHeight / 2.0);
                    Point end2 = new Point(0, tsTieWidth / 2.0, tsTieHeight / 2.0);

                    // The outline runs start1, end2, end1, start2, start1 and then end2 again, so
                    // its six points cover the top edge twice and give an overlapping top.
                    polygon.Points.Add(tsSTransformationPlane.TransformationMatrixToGlobal.Transform(start1));
                    polygon.Points.Add(tsSTransformationPlane.TransformationMatrixToGlobal.Transform(end2));
                    polygon.Points.Add(tsSTransformationPlane.TransformationMatrixToGlobal.Transform(end1));
                    polygon.Points.Add(tsSTransformationPlane.TransformationMatrixToGlobal.Transform(start2));
                    polygon.Points.Add(tsSTransformationPlane.TransformationMatrixToGlobal.Transform(start1));
                    polygon.Points.Add(tsSTransformationPlane.TransformationMatrixToGlobal.Transform(end2));
                }
                else if (ismObj is IIsmDiamondTieRebar)
                {
                    IIsmDiamondTieRebar ismTieRebar = ismObj as IIsmDiamondTieRebar;
                    double tsTieWidth = ismTieRebar.Width != null ? ValueFromIsmToTS(ismTieRebar.Width.Value) : 0.0;
                    double tsTieHeight = ismTieRebar.Depth != null
                                             ? ValueFromIsmToTS(ismTieRebar.Depth.Value)
                                             : 0.0;

                    // The diamond's vertices are the midpoints of the rectangle's sides: top, the
                    // -S side, bottom and the +S side.
                    Point start1 = new Point(0, 0, tsTieHeight / 2.0);
                    Point start2 = new Point(0, -tsTieWidth / 2.0, 0);
                    Point end1 = new Point(0, 0, -tsTieHeight / 2.0);
                    Point end2 = new Point(0, tsTieWidth / 2.0, 0);

                    // Repeating start1 closes the diamond outline with five points.
                    polygon.Points.Add(tsSTransformationPlane.TransformationMatrixToGlobal.Transform(start1));
                    polygon.Points.Add(tsSTransformationPlane.TransformationMatrixToGlobal.Transform(start2));
                    polygon.Points.Add(tsSTransformationPlane.TransformationMatrixToGlobal.Transform(end1));
                    polygon.Points.Add(tsSTransformationPlane.TransformationMatrixToGlobal.Transform(end2));
                    polygon.Points.Add(tsSTransformationPlane.TransformationMatrixToGlobal.Transform(start1));
                }
                else if (ismObj is IIsmOpenUTieRebar)
                {
                    IIsmOpenUTieRebar ismTieRebar = ismObj as IIsmOpenUTieRebar;
                    double tsTieWidth = ismTieRebar.Width != null ? ValueFromIsmToTS(ismTieRebar.Width.Value) : 0.0;
                    double tsTieHeight = ismTieRebar.Depth != null
                                             ? ValueFromIsmToTS(ismTieRebar.Depth.Value)
                                             : 0.0;

                    // These are the same four corners as the closed rectangle.
                    Point start1 = new Point(0, -tsTieWidth / 2.0, tsTieHeight / 2.0);
                    Point start2 = new Point(0, -tsTieWidth / 2.0, -tsTieHeight / 2.0);
                    Point end1 = new Point(0, tsTieWidth / 2.0, -tsTieHeight / 2.0);
                    Point end2 = new Point(0, tsTieWidth / 2.0, tsTieHeight / 2.0);

                    // Only four points are added and the outline is not closed, so the top edge
                    // from end2 back to start1 is left out and the U opens towards +z.
                    polygon.Points.Add(tsSTransformationPlane.TransformationMatrixToGlobal.Transform(start1));
                    polygon.Points.Add(tsSTransformationPlane.TransformationMatrixToGlobal.Transform(start2));
                    polygon.Points.Add(tsSTransformationPlane.TransformationMatrixToGlobal.Transform(end1));
                    polygon.Points.Add(tsSTransformationPlane.TransformationMatrixToGlobal.Transform(end2));
                }
                else if (ismObj is IIsmStraightPerpendicularRebar)
                {
                    IIsmStraightPerpendicularRebar ismStraight = ismObj as IIsmStraightPerpendicularRebar;
                    double tsTieLength = ismStraight.Length != null
                                             ? ValueFromIsmToTS(ismStraight.Length.Value)
                                             : 0.0;

                    // A straight bar is a single segment along local z, centred on the start
                    // point. For example, a length of 400 gives (0,0,200) and (0,0,-200).
                    Point start1 = new Point(0, 0, tsTieLength / 2.0);
                    Point start2 = new Point(0, 0, -tsTieLength / 2.0);

                    polygon.Points.Add(tsSTransformationPlane.TransformationMatrixToGlobal.Transform(start1));
                    polygon.Points.Add(tsSTransformationPlane.TransformationMatrixToGlobal.Transform(start2));
                }
                else
                {
                    // Any type not handled above is treated as a custom shape when it implements
                    // the custom interface.
                    IIsmCustomPerpendicularRebar ismCustom = ismObj as IIsmCustomPerpendicularRebar;
                    if (ismCustom != null)
                    {
                        CoordinateSystem hostCoordinateSystem = father.GetCoordinateSystem();

                        // The host line below runs through the host's local origin. Its direction
                        // is the global difference between local (100,0,0) and the origin, which
                        // is the host's local x axis.
                        TransformationPlane tsHostTransformationPlan = new TransformationPlane(hostCoordinateSystem);

                        //fit the start and end points to their projection on the father object

                        Point startPointProjection = Projection.PointToLine(
                            baseRebarGroup.StartPoint,
                            new Line(tsHostTransformationPlan.TransformationMatrixToGlobal.Transform(new Point()),
                                     new Vector(tsHostTransformationPlan.TransformationMatrixToGlobal.Transform(new Point(100, 0, 0)) - tsHostTransformationPlan.TransformationMatrixToGlobal.Transform(new Point()))));
                        Point endPointProjection = Projection.PointToLine(
                            baseRebarGroup.EndPoint,
                            new Line(tsHostTransformationPlan.TransformationMatrixToGlobal.Transform(new Point()),
                                     new Vector(tsHostTransformationPlan.TransformationMatrixToGlobal.Transform(new Point(100, 0, 0)) - tsHostTransformationPlan.TransformationMatrixToGlobal.Transform(new Point()))));

                        // The group's start and end are replaced by their projections onto the
                        // host axis, so the bars are distributed along the host. The shape points
                        // are still placed through the frame built at the original start point.
                        baseRebarGroup.StartPoint = startPointProjection;
                        baseRebarGroup.EndPoint = endPointProjection;

                        // Each vertex of the bar's default polyline is mapped in order and added
                        // to the polygon through the S frame.
                        IIsmPolyline3D ismPolyline = ismCustom.BarShape.ToDefaultPolyline();
                        for (int i = 0; i < ismPolyline.PointCount; i++)
                        {
                            IIsmPoint3D ismPoint = ismPolyline.Point(i);
                            Point tsPoint = PointMapper.IsmToTs(ismPoint, 1000d);

                            Matrix matrix = MatrixFactory.ByCoordinateSystems(tsSCoordinateSystem, hostCoordinateSystem);

                            matrix.Transform(tsPoint);

                            polygon.Points.Add(tsSTransformationPlane.TransformationMatrixToGlobal.Transform(tsPoint));
                        }
                    }
                    else
                    {
                        // When no shape applies, the failure is logged and reported to both
                        // message lists, and the polygon is left with no points.
                        Logger.Error("cannot determine the bar positions for rebar " + ismObj.Id);
                        ConversionMessageCenter.AddErrorMessage(new ConversionMessageInfo(
                            ismObj.Id,
                            ConversionMessageObjectType.REBAR,
                            ConversionMessageUseCase.CREATION,
                            "cannot determine the bar positions for rebar"));
                        ConversionMessageCenter.AddRebarMappingMessage(
                            "cannot determine the bar positions for ISM rebar " + ismObj.Id);
                    }
                }

                (baseRebarGroup as RebarGroup).Polygons.Add(polygon);
            }

            // These settings are shared by the circle and polygon groups, and the host object
            // becomes the group's father.
            baseRebarGroup.Father = father;
            baseRebarGroup.Class = 9;
            baseRebarGroup.RadiusValues.Add(32.0);
            baseRebarGroup.Grade = grade;
            baseRebarGroup.ExcludeType = BaseRebarGroup.ExcludeTypeEnum.EXCLUDE_TYPE_NONE;
            // Target spacing takes the single spacing value added below.
            baseRebarGroup.SpacingType = BaseRebarGroup.RebarGroupSpacingTypeEnum.SPACING_TYPE_TARGET_SPACE;
            baseRebarGroup.Spacings.Add(spacing);
            // The size string is derived from the material diameter computed at the start.
            baseRebarGroup.Size = RebarUtils.ParseRebarSizeToTS(tsDiameter);

            // Insert assigns the Identifier, so the GUID lookup below works only on the success
            // branch.
            bool inserted = baseRebarGroup.Insert();

            if (inserted)
            {
                string tsGuid = tsModel.GetGUIDByIdentifier(baseRebarGroup.Identifier);
                // The ISM side of the mapping is the rebar id with "_T0" appended.
                string ismGuid = ismObj.Id + "_T0";

                GuidMapper.AddRebarMapping(tsGuid, ismGuid);
            }
            else
            {
                // A failed insert is recorded as a creation error for this ISM id, with no
                // descriptive text.
                ConversionMessageCenter.AddErrorMessage(new ConversionMessageInfo(
                   ismObj.Id,
                   ConversionMessageObjectType.REBAR,
                   ConversionMessageUseCase.CREATION));
            }
        }

        /// <summary>
        /// Insert a Tekla longitudinal rebar object
        /// </summary>
        /// <param name="tsModel">the tekla model</param>
        /// <param name="longitudinalRebar">the longitudinal rebar</param>
        /// <returns>true if inserted, false otherwise</returns>
        private static bool InsertLongitudinalRebar(Model tsModel, LongitudinalRebarBean longitudinalRebar)
        {
            // The result starts as true and is combined with &&. Once any insert fails, the later
            // Insert calls in the same branch are short-circuited and not made.
            bool inserted = true;

            // A null bean returns false, while a bean of a type not listed below returns true
            // without inserting anything.
            if (longitudinalRebar == null)
            {
                return false;
            }
            if (longitudinalRebar is RectangleRebarBean)
            {
                RectangleRebarBean rectangular = longitudinalRebar as RectangleRebarBean;
                if (rectangular.TopRebars != null)
                {
                    // If the top group fails, the bottom, left and right groups are never
                    // inserted.
                    inserted = inserted && rectangular.TopRebars.Insert();
                }
                if (rectangular.BottomRebars != null)
                {
                    inserted = inserted && rectangular.BottomRebars.Insert();
                }
                if (rectangular.LeftRebars != null)
                {
                    inserted = inserted && rectangular.LeftRebars.Insert();
                }
                if (rectangular.RightRebars != null)
                {
                    inserted = inserted && rectangular.RightRebars.Insert();
                }
            }
            else if (longitudinalRebar is GridRebarBean)
            {
                GridRebarBean grid = longitudinalRebar as GridRebarBean;
                // Grid groups are inserted in order until the first one that fails.
                foreach (RebarGroup rebar in grid.Rebars)
                {
                    inserted = inserted && rebar.Insert();
                }
            }
            else if (longitudinalRebar is LayerRebarBean)
            {
                LayerRebarBean layer = longitudinalRebar as LayerRebarBean;
                // Layer, grouped-custom and single-bar beans hold one Tekla object, so the result
                // is simply that object's Insert result.
                inserted = layer.Rebars.Insert();
            }
            else if (longitudinalRebar is CircleRebarBean)
            {
                CircleRebarBean circular = longitudinalRebar as CircleRebarBean;
                foreach (SingleRebar rebar in circular.Rebars)
                {
                    inserted = inserted && rebar.Insert();
                }
            }
            else if (longitudinalRebar is CustomRebarBean)
            {
                CustomRebarBean custom = longitudinalRebar as CustomRebarBean;
                // A custom bean holds either one rebar group or a set of single rebars; the group
                // takes precedence when present.
                if (custom.Rebars != null)
                {
                    inserted = custom.Rebars.Insert();
                }
                else
                {
                    foreach (SingleRebar rebar in custom.SingleRebars)
                    {
                        inserted = inserted && rebar.Insert();
                    }
                }
            }
            else if (longitudinalRebar is SingleBarBean)
            {
                SingleBarBean sinlge = longitudinalRebar as SingleBarBean;
                inserted = sinlge.Rebars.Insert();
            }

            return inserted;
        }

        /// <summary>
        /// Store a GUID mapping for a Tekla longitudinal rebar object
        /// </summary>
        /// <param name="tsModel">the tekla model</param>
        /// <param name="longitudinalRebar">the longitudinal rebar</param>
        /// <param name="ismRebar">the ISM longitudinal rebar</param>
        private static void StoreLongitudinalRebarMapping(
            Model tsModel, LongitudinalRebarBean longitudinalRebar, IIsmParallelRebar ismRebar)
        {
            // Each branch reads the Identifier of objects already inserted, so this method must
            // run after InsertLongitudinalRebar. Every Tekla object of one bean maps to the same
            // ISM rebar id.
            if (longitudinalRebar is RectangleRebarBean)
            {
                RectangleRebarBean rectangular = longitudinalRebar as RectangleRebarBean;
                if (rectangular.TopRebars != null)
                {
                    // The top group's GUID gets the suffix "_T", and each other side gets its own
                    // postfix, so the four sides of one rectangle have distinct keys.
                    string tsGuid = tsModel.GetGUIDByIdentifier(rectangular.TopRebars.Identifier) + "_T";
                    GuidMapper.AddRebarMapping(tsGuid, ismRebar.Id);
                }
                if (rectangular.BottomRebars != null)
                {
                    string tsGuid = tsModel.GetGUIDByIdentifier(rectangular.BottomRebars.Identifier)
                                    + RectangleBottomBarPostfix;
                    GuidMapper.AddRebarMapping(tsGuid, ismRebar.Id);
                }
                if (rectangular.LeftRebars != null)
                {
                    string tsGuid = tsModel.GetGUIDByIdentifier(rectangular.LeftRebars.Identifier)
                                    + RectangleLeftBarPostfix;
                    GuidMapper.AddRebarMapping(tsGuid, ismRebar.Id);
                }
                if (rectangular.RightRebars != null)
                {
                    string tsGuid = tsModel.GetGUIDByIdentifier(rectangular.RightRebars.Identifier)
                                    + RectangleRightBarPostfix;
                    GuidMapper.AddRebarMapping(tsGuid, ismRebar.Id);
                }
            }
            else if (longitudinalRebar is GridRebarBean)
            {
                GridRebarBean grid = longitudinalRebar as GridRebarBean;
                // The running index is added after the postfix. For example, the second group
                // yields its GUID + GridBarPostfix + "1".
                int i = 0;
                foreach (RebarGroup rebar in grid.Rebars)
                {
                    string tsGuid = tsModel.GetGUIDByIdentifier(rebar.Identifier) + GridBarPostfix + i;
                    GuidMapper.AddRebarMapping(tsGuid, ismRebar.Id);
                    i++;
                }
            }
            else if (longitudinalRebar is LayerRebarBean)
            {
                LayerRebarBean layer = longitudinalRebar as LayerRebarBean;
                // Layer and single-bar beans store the plain GUID with no suffix.
                string tsGuid = tsModel.GetGUIDByIdentifier(layer.Rebars.Identifier);
                GuidMapper.AddRebarMapping(tsGuid, ismRebar.Id);
            }
            else if (longitudinalRebar is CircleRebarBean)
            {
                CircleRebarBean circular = longitudinalRebar as CircleRebarBean;
                // Circle bars are indexed the same way as grid groups, one mapping per single
                // rebar.
                int i = 0;
                foreach (SingleRebar rebar in circular.Rebars)
                {
                    string tsGuid = tsModel.GetGUIDByIdentifier(rebar.Identifier) + CircleBarPostfix + i;
                    GuidMapper.AddRebarMapping(tsGuid, ismRebar.Id);
                    i++;
                }
            }
            else if (longitudinalRebar is CustomRebarBean)
            {
                CustomRebarBean custom = longitudinalRebar as CustomRebarBean;
                // A custom group gets CustomBarPostfix alone, while single custom bars also get
                // their index after it.
                if (custom.Rebars != null)
                {
                    string tsGuid = tsModel.GetGUIDByIdentifier(custom.Rebars.Identifier) + CustomBarPostfix;
                    GuidMapper.AddRebarMapping(tsGuid, ismRebar.Id);
                }
                else
                {
                    int i = 0;
                    foreach (SingleRebar rebar in custom.SingleRebars)
                    {
                        string tsGuid = tsModel.GetGUIDByIdentifier(rebar.Identifier) + CustomBarPostfix + i;
                        GuidMapper.AddRebarMapping(tsGuid, ismRebar.Id);
                        i++;
                    }
                }
            }
            else if (longitudinalRebar is SingleBarBean)
            {
                SingleBarBean sinlge = longitudinalRebar as SingleBarBean;
                string tsGuid = tsModel.GetGUIDByIdentifier(sinlge.Rebars.Identifier);
                GuidMapper.AddRebarMapping(tsGuid, ismRebar.Id);
            }
        }
    }
}
