/*
 * Converts grids in both directions between a Tekla Structures model and an ISM model. Tekla Grid
 * objects map to ISM cartesian grids, and Tekla components whose attributes hold spans and labels
 * map to ISM radial grids. Tekla keeps grid lines as space-separated spacing strings with
 * "count*value" repeats, while ISM keeps each line as an absolute coordinate, radius or angle. The
 * private helpers therefore turn spacings into running positions on the way in, and positions back
 * into differences on the way out. GuidMapper holds the link between a Tekla GUID and an ISM grid
 * Id, and the change-tracker methods edit the original ISM model and then rerun IsmToTsUpdate so
 * the whole Tekla grid is rewritten.
 */
using System;
using System.Collections.Generic;
using Bentley.Structural.Ism.Api_5_0;
using BravoLia.TsIsmCore.Data.Handler.Impl;
using BravoLia.TsIsmCore.Util;
using BravoLia.TsIsmCore.View;
using log4net;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;

using ConversionMessageInfo = BravoLia.TsIsmCore.Util.ConversionMessageInfo;
using ConversionMessageCenter = BravoLia.TsIsmCore.Util.ConversionMessageCenter;
using VectorT = Tekla.Structures.Geometry3d.Vector;
using Tracker = BravoLia.TsIsmCore.Util.Tracker;

namespace BravoLia.TsIsmCore.Model.Mapper
{
    /// <summary>
    /// Only static members; apart from the logger, the state the methods share is the GUID mapping
    /// kept by GuidMapper and the current Tekla work plane, which the ISM-to-Tekla methods switch
    /// and restore.
    /// </summary>
    public class GridMapper
    {
        /// <summary>
        /// Receives debug notes on rejected radial grids and unparsable min extents, and errors
        /// when a cartesian grid cannot be inserted.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(typeof(GridMapper));

        /// <summary>
        /// Writes one Tekla Grid into the ISM model as a cartesian grid: Tekla X spacings become R
        /// grid lines and Y spacings become S grid lines, each spanning the range of the other
        /// direction.
        /// </summary>
        public static void TsToIsm(Tekla.Structures.Model.Model tsModel, IIsmModel ismModel, Grid tsObj)
        {
            // The Tekla GUID, not the runtime identifier, is the key kept in GuidMapper.
            var teklaGuid = tsModel.GetGUIDByIdentifier(tsObj.Identifier);
            // A non-null result means the grid was mapped before, so AddCartesianGrid reuses that
            // Id; null means a first export, whose new Id is recorded just below.
            var shadowGuid = GuidMapper.GetIsmGridGuidByTeklaGuid(teklaGuid);
            var ismCartGrid = ismModel.AddCartesianGrid(shadowGuid);

            // create mapping only during insert
            if (shadowGuid == null)
                GuidMapper.AddGridMapping(teklaGuid, ismCartGrid.Id);

            // Origin and axes go through PointMapper with factor 0.001, the same factor
            // GetCoordinatesList applies to line coordinates, so grid placement and line positions
            // share one unit.
            var origin = PointMapper.TsToIsm(tsObj.GetCoordinateSystem().Origin, 0.001);
            var axisX = PointMapper.TsToIsm(tsObj.GetCoordinateSystem().AxisX, 0.001);
            var axisY = PointMapper.TsToIsm(tsObj.GetCoordinateSystem().AxisY, 0.001);
            ismCartGrid.Origin = origin;
            ismCartGrid.SetRAxisSAxis(axisX, axisY);

            // Running positions: CoordinateX "0 3*6000" gives 0, 6000, 12000 and 18000, each
            // passed through the 0.001 conversion.
            var radialCoordinates = GetCoordinatesList(tsObj.CoordinateX);
            var axialCoordinates = GetCoordinatesList(tsObj.CoordinateY);
            // Labels are matched to coordinates by position; a coordinate with no label at its
            // index leaves its line unnamed.
            var radialLabels = GetLabelList(tsObj.LabelX);
            var axialLabels = GetLabelList(tsObj.LabelY);

            var radialIndex = 0;
            foreach (var radialCoord in radialCoordinates)
            {
                // in Tekla, the axial direction x defines the axial grid lines, but they are radial in Ism
                if (radialCoord != 0.0 || radialCoordinates.Count > 0)
                {
                    // R line extents come from the Y string: its first entry gives the start and
                    // the sum of all entries the far end, so "1000 2*4000" yields 1000 and 9000.
                    var minExtent = GetMinExtent(tsObj.CoordinateY);
                    var maxExtent = GetMaxExtent(tsObj.CoordinateY);

                    // If the Y string sums to 0 or less, for example when it is empty, no R lines
                    // are created.
                    if (maxExtent > 0.0)
                    {
                        var axialGridLine = ismCartGrid.AddRGridLine();
                        // The coordinate was already converted in GetCoordinatesList; the extents
                        // are raw Tekla values and are scaled here with UomConverter's
                        // Tekla-to-ISM factor.
                        axialGridLine.Coordinate = radialCoord;
                        axialGridLine.MinimumExtent = minExtent * UomConverter.DistanceConversionFactorFromTeklaToIsm;
                        axialGridLine.MaximumExtent = maxExtent * UomConverter.DistanceConversionFactorFromTeklaToIsm;
                        if (radialLabels.Count > radialIndex)
                        {
                            axialGridLine.Name = radialLabels[radialIndex];
                        }
                    }
                }
                // The index advances even when no line is added, so labels stay aligned with
                // coordinate positions.
                radialIndex++;
            }

            // in Tekla, the axial direction y defines the radial grid lines, but they are axial in Ism
            var axialIndex = 0;
            foreach (var axialCoord in axialCoordinates)
            {
                if (axialCoord != 0.0 || axialCoordinates.Count > 0)
                {
                    // S lines take their extents from the X string, mirroring the R lines above.
                    var minExtent = GetMinExtent(tsObj.CoordinateX);
                    var maxExtent = GetMaxExtent(tsObj.CoordinateX);

                    if (maxExtent > 0.0)
                    {
                        var cartGridLine = ismCartGrid.AddSGridLine();
                        cartGridLine.Coordinate = axialCoord;
                        cartGridLine.MinimumExtent = minExtent * UomConverter.DistanceConversionFactorFromTeklaToIsm;
                        cartGridLine.MaximumExtent = maxExtent * UomConverter.DistanceConversionFactorFromTeklaToIsm;
                        if (axialLabels.Count > axialIndex)
                        {
                            cartGridLine.Name = axialLabels[axialIndex];
                        }
                    }
                }
                axialIndex++;
            }

            // Shadow grid line ids are copied only when the ISM model carries a shadow model.
            if (ismModel.ShadowModel != null)
                ismCartGrid.CopyGridLineShadowIds(0.001);
        }

        /// <summary>
        /// Writes a Tekla radial grid component into the ISM model: the SpansX attribute yields
        /// circle radii, SpansY the angles of the radial lines, and LabelsX and LabelsY their
        /// names.
        /// </summary>
        public static void TsToIsm(Tekla.Structures.Model.Model tsModel, IIsmModel ismModel, Component tsObj)
        {
            var teklaGuid = tsModel.GetGUIDByIdentifier(tsObj.Identifier);
            var shadowGuid = GuidMapper.GetIsmGridGuidByTeklaGuid(teklaGuid);
            // Same reuse-or-insert GUID handling as the cartesian overload.
            var ismRadialGrid = ismModel.AddRadialGrid(shadowGuid);

            // create mapping only during insert
            if (shadowGuid == null)
                GuidMapper.AddGridMapping(teklaGuid, ismRadialGrid.Id);

            var origin = PointMapper.TsToIsm(tsObj.GetCoordinateSystem().Origin, 0.001);
            var axisX = PointMapper.TsToIsm(tsObj.GetCoordinateSystem().AxisX, 0.001);
            var axisY = PointMapper.TsToIsm(tsObj.GetCoordinateSystem().AxisY, 0.001);
            ismRadialGrid.Origin = origin;
            ismRadialGrid.SetRAxisSAxis(axisX, axisY);

            // These empty starting values are what gets parsed if the attribute read does not set
            // them; an empty string gives an empty list.
            var coordinatesRadial = string.Empty;
            var coordinatesAxial = string.Empty;
            tsObj.GetAttribute("SpansX", ref coordinatesRadial);
            tsObj.GetAttribute("SpansY", ref coordinatesAxial);
            var labelsRadial = string.Empty;
            var labelsAxial = string.Empty;
            tsObj.GetAttribute("LabelsX", ref labelsRadial);
            tsObj.GetAttribute("LabelsY", ref labelsAxial);

            var radialCoordinates = GetCoordinatesList(coordinatesRadial);
            // Angles skip the 0.001 distance conversion (doConversion false), so "0 4*90" gives 0,
            // 90, 180, 270 and 360.
            var angles = GetCoordinatesList(coordinatesAxial, false);
            var radialLabels = GetLabelList(labelsRadial);
            var angleLabels = GetLabelList(labelsAxial);

            var radialIndex = 0;
            foreach (var radialCoord in radialCoordinates)
            {

                // Only positive radii become circles; the leading 0 span that
                // GetCircularCoordinatesString writes yields a 0 radius that is skipped, while the
                // index still advances.
                if (radialCoord > 0.0)
                {
                    // radial grid lines are only the ones defining the radii
                    var circularGridLine = ismRadialGrid.AddCircularGridLine();
                    circularGridLine.Radius = radialCoord;
                    if (radialLabels.Count > radialIndex)
                    {
                        circularGridLine.Name = radialLabels[radialIndex];
                    }
                }
                radialIndex++;
            }

            var angularIndex = 0;
            foreach (var angle in angles)
            {
                var angleVal = angle;

                // Every angle becomes a radial line, including 0, unlike the radius loop above.
                var radialGridLine = ismRadialGrid.AddRadialGridLine();
                radialGridLine.Angle = GeometricUtils.ConvertFromDegreesToRadiants(angleVal);
                if (angleLabels.Count > angularIndex)
                {
                    radialGridLine.Name = angleLabels[angularIndex];
                }
                angularIndex++;
            }

            if (ismModel.ShadowModel != null)
                ismRadialGrid.CopyGridLineShadowIds(0.001, 0.001);
        }

        /// <summary>
        /// Rewrites the mapped Tekla Grid from an ISM cartesian grid; does nothing when the ISM
        /// grid has no mapping or the selected object is not a Grid.
        /// </summary>
        public static void IsmToTsUpdate(Tekla.Structures.Model.Model tsModel, IIsmCartesianGrid ismObj)
        {
            var mappedTsGuid = GuidMapper.GetTeklaGridGuidByIsmGuid(ismObj.Id);
            if (mappedTsGuid != null)
            {
                var tsObj = tsModel.SelectModelObject(tsModel.GetIdentifierByGUID(mappedTsGuid)) as Grid;
                if (tsObj != null)
                {
                    // if no grid lines found - delete the grid and the mapping
                    if (ismObj.GridLines.Count == 0)
                    {
                        // The mapping is dropped only if Tekla confirms the delete; a failed
                        // delete leaves the link in place.
                        var deleteOk = tsObj.Delete();
                        if (deleteOk)
                            GuidMapper.RemoveGridMappingByTeklaId(mappedTsGuid);
                    }
                    else
                    {
                        // Distances go back with factor 1000, and the work plane is switched to
                        // the grid's own coordinate system so the spacing strings below are taken
                        // relative to the ISM origin and axes; the previous plane is kept in
                        // tmpPlane.
                        var origin = PointMapper.IsmToTs(ismObj.Origin, 1000d);
                        var axisX = PointMapper.IsmToTs(ismObj.RAxis, 1000d);
                        var axisY = PointMapper.IsmToTs(ismObj.SAxis, 1000d);
                        var cs = new CoordinateSystem(origin, new VectorT(axisX), new VectorT(axisY));
                        var plane = new TransformationPlane(cs);
                        var tmpPlane = tsModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();
                        tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(plane);

                        // Each direction is closed at the largest extent of the other: R
                        // coordinates are padded up to the furthest S line extent and vice versa,
                        // the reverse of how TsToIsm took extents from the opposite string.
                        var maxExtentSecondary = GetMaxExtent(ismObj.SGridLinesInOrder);
                        var maxExtentRadial = GetMaxExtent(ismObj.RGridLinesInOrder);

                        maxExtentSecondary = maxExtentSecondary * UomConverter.DistanceConversionFactorFromIsmToTekla;
                        maxExtentRadial = maxExtentRadial * UomConverter.DistanceConversionFactorFromIsmToTekla;

                        var coordinatesRadial = GetCoordinatesString(ismObj.RGridLinesInOrder, maxExtentSecondary);
                        var coordinatesAxial = GetCoordinatesString(ismObj.SGridLinesInOrder, maxExtentRadial);
                        var labelsRadial = GetGridLinesLabelString(ismObj.RGridLinesInOrder);
                        var labelsAxial = GetGridLinesLabelString(ismObj.SGridLinesInOrder);

                        tsObj.CoordinateX = coordinatesRadial;
                        tsObj.CoordinateY = coordinatesAxial;
                        // Z coordinates and Z labels are written empty and extensions get fixed
                        // values, so earlier Z data and extensions on this Tekla grid are
                        // replaced.
                        tsObj.CoordinateZ = string.Empty;
                        tsObj.ExtensionLeftX = 1000;
                        tsObj.ExtensionLeftY = 1000;
                        tsObj.ExtensionLeftZ = 0;
                        tsObj.ExtensionRightX = 1000;
                        tsObj.ExtensionRightY = 1000;
                        tsObj.ExtensionRightZ = 0;
                        tsObj.LabelX = labelsRadial;
                        tsObj.LabelY = labelsAxial;
                        tsObj.LabelZ = string.Empty;

                        tsObj.Modify();

                        // The saved plane is put back only after Modify, so the new strings are
                        // applied in the grid's local frame.
                        tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(tmpPlane);
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites the mapped Tekla radial grid component from an ISM radial grid by setting its
        /// span, label and extension attributes.
        /// </summary>
        public static void IsmToTsUpdate(Tekla.Structures.Model.Model tsModel, IIsmRadialGrid ismObj)
        {
            // A radial grid needs at least two radial lines and one circle; otherwise the Tekla
            // component is left unchanged and only a debug line is logged.
            if (ismObj.RadialGridLines.Count < 2 || ismObj.CircularGridLines.Count < 1)
            {
                Logger.Debug("not a valid radial grid; too few grid lines");
                return;
            }
            var mappedTsGuid = GuidMapper.GetTeklaGridGuidByIsmGuid(ismObj.Id);
            if (mappedTsGuid != null)
            {
                var tsObj = tsModel.SelectModelObject(tsModel.GetIdentifierByGUID(mappedTsGuid)) as Component;
                if (tsObj != null)
                {
                    // if no grid lines found - delete the grid and the mapping
                    if (ismObj.GridLines.Count == 0)
                    {
                        var deleteOk = tsObj.Delete();
                        if (deleteOk)
                            GuidMapper.RemoveGridMappingByTeklaId(mappedTsGuid);
                    }
                    else
                    {
                        // No work plane switch here, unlike the cartesian update; only attributes
                        // are rewritten, and Modify applies them.
                        var coordinatesRadial = GetCircularCoordinatesString(ismObj.CircularGridLinesInOrder);
                        var coordinatesAxial = GetRadialAnglesString(ismObj.RadialGridLinesInOrder);
                        // A single 0 Z span and empty Z labels are written on every update.
                        var coordinatesZ = "0";
                        var labelsRadial = GetGridLinesLabelString(ismObj.CircularGridLinesInOrder);
                        var labelsAxial = GetGridLinesLabelString(ismObj.RadialGridLinesInOrder);
                        var labelsZ = string.Empty;

                        tsObj.SetAttribute("SpansX", coordinatesRadial);
                        tsObj.SetAttribute("SpansY", coordinatesAxial);
                        tsObj.SetAttribute("SpansZ", coordinatesZ);
                        tsObj.SetAttribute("LabelsX", labelsRadial);
                        tsObj.SetAttribute("LabelsY", labelsAxial);
                        tsObj.SetAttribute("LabelsZ", labelsZ);

                        // All twelve extension attributes are reset to 500.0 each time, replacing
                        // any values set in Tekla.
                        tsObj.SetAttribute("ExtXRight", 500.0);
                        tsObj.SetAttribute("ExtYRight", 500.0);
                        tsObj.SetAttribute("ExtZRight", 500.0);
                        tsObj.SetAttribute("ExtXLeft", 500.0);
                        tsObj.SetAttribute("ExtYLeft", 500.0);
                        tsObj.SetAttribute("ExtZLeft", 500.0);
                        tsObj.SetAttribute("ExtXBelow", 500.0);
                        tsObj.SetAttribute("ExtYBelow", 500.0);
                        tsObj.SetAttribute("ExtZBelow", 500.0);
                        tsObj.SetAttribute("ExtXAbove", 500.0);
                        tsObj.SetAttribute("ExtYAbove", 500.0);
                        tsObj.SetAttribute("ExtZAbove", 500.0);

                        tsObj.Modify();
                    }
                }
            }
        }

        /// <summary>
        /// Creates a new Tekla Grid from an ISM cartesian grid and records the GUID mapping if
        /// Tekla accepts the insert.
        /// </summary>
        public static void IsmToTsInsert(Tekla.Structures.Model.Model tsModel, IIsmCartesianGrid ismObj)
        {
            Grid tsObj = null;

            // coordinate transformation
            var origin = PointMapper.IsmToTs(ismObj.Origin, 1000d);
            var axisX = PointMapper.IsmToTs(ismObj.RAxis, 1000d);
            var axisY = PointMapper.IsmToTs(ismObj.SAxis, 1000d);
            var cs = new CoordinateSystem(origin, new VectorT(axisX), new VectorT(axisY));
            var plane = new TransformationPlane(cs);
            // The plane switch happens before the try, and the finally block restores the saved
            // plane whether the insert succeeds, returns false or throws.
            var tmpPlane = tsModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();
            tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(plane);

            var inserted = false;
            try
            {
                tsObj = new Grid();

                var maxExtentSecondary = GetMaxExtent(ismObj.SGridLinesInOrder);
                var maxExtentRadial = GetMaxExtent(ismObj.RGridLinesInOrder);

                // Extents are scaled by the same factor 1000 that GetCoordinatesString passes to
                // PointMapper, so they compare with the converted positions.
                maxExtentSecondary = maxExtentSecondary * 1000;
                maxExtentRadial = maxExtentRadial * 1000;

                var coordinatesRadial = GetCoordinatesString(ismObj.RGridLinesInOrder, maxExtentSecondary);
                var coordinatesAxial = GetCoordinatesString(ismObj.SGridLinesInOrder, maxExtentRadial);
                var labelsRadial = GetGridLinesLabelString(ismObj.RGridLinesInOrder);
                var labelsAxial = GetGridLinesLabelString(ismObj.SGridLinesInOrder);

                tsObj.CoordinateX = coordinatesRadial;
                tsObj.CoordinateY = coordinatesAxial;
                tsObj.CoordinateZ = string.Empty;
                tsObj.ExtensionLeftX = 1000;
                tsObj.ExtensionLeftY = 1000;
                tsObj.ExtensionLeftZ = 0;
                tsObj.ExtensionRightX = 1000;
                tsObj.ExtensionRightY = 1000;
                tsObj.ExtensionRightZ = 0;
                tsObj.LabelX = labelsRadial;
                tsObj.LabelY = labelsAxial;
                tsObj.LabelZ = string.Empty;

                // Only a true result leads to a mapping below; an exception is logged and leaves
                // inserted false.
                inserted = tsObj.Insert();
            }
            catch (Exception ex)
            {
                Logger.Error("impossible to create the grid", ex);
            }
            finally
            {
                tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(tmpPlane);
            }
            if (inserted)
                GuidMapper.AddGridMapping(tsModel.GetGUIDByIdentifier(tsObj.Identifier), ismObj.Id);
        }

        /// <summary>
        /// Creates a Tekla radial grid component from an ISM radial grid; a grid with too few lines
        /// yields a conversion error message instead of an object.
        /// </summary>
        public static void IsmToTsInsert(Tekla.Structures.Model.Model tsModel, IIsmRadialGrid ismObj)
        {
            if (ismObj.RadialGridLines.Count < 2 || ismObj.CircularGridLines.Count < 1)
            {
                Logger.Debug("not a valid radial grid; too few grid lines");
                // The localized text gets the ISM short id appended and is registered as a grid
                // creation error against the ISM object's Id.
                var message = MessageLocalization.GetText(Tracker.TrackInfo.TooFewGridLines);
                message += " Ism obj: " + ismObj.ShortId;
                ConversionMessageCenter.AddErrorMessage(new ConversionMessageInfo(ismObj.Id, ConversionMessageObjectType.GRID, ConversionMessageUseCase.CREATION, message));
                return;
            }
            // The component gets one input point at (0,0,0), and Insert is called while the grid's
            // coordinate system is the current work plane.
            var componentInput = new ComponentInput();
            componentInput.AddOneInputPosition(new Point(0.0, 0.0, 0.0));
            var tsObj = new Component(componentInput);
            // Number and Name together select which Tekla component is inserted.
            tsObj.Number = -100000;
            tsObj.Name = "RadialGrid";

            // coordinate transformation
            var origin = PointMapper.IsmToTs(ismObj.Origin, 1000d);
            var axisX = PointMapper.IsmToTs(ismObj.RAxis, 1000d);
            var axisY = PointMapper.IsmToTs(ismObj.SAxis, 1000d);
            var cs = new CoordinateSystem(origin, new VectorT(axisX), new VectorT(axisY));
            var plane = new TransformationPlane(cs);
            var tmpPlane = tsModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();
            tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(plane);

            // Spans are radius differences and angle differences; the helpers below show worked
            // strings.
            var coordinatesRadial = GetCircularCoordinatesString(ismObj.CircularGridLinesInOrder);
            var coordinatesAxial = GetRadialAnglesString(ismObj.RadialGridLinesInOrder);

            tsObj.SetAttribute("SpansX", coordinatesRadial);
            tsObj.SetAttribute("SpansY", coordinatesAxial);
            tsObj.SetAttribute("SpansZ", "0");

            var labelsRadial = GetGridLinesLabelString(ismObj.CircularGridLinesInOrder);
            var labelsAxial = GetGridLinesLabelString(ismObj.RadialGridLinesInOrder);
            var labelsZ = string.Empty;

            tsObj.SetAttribute("ExtXRight", 500.0);
            tsObj.SetAttribute("ExtYRight", 500.0);
            tsObj.SetAttribute("ExtZRight", 500.0);
            tsObj.SetAttribute("ExtXLeft", 500.0);
            tsObj.SetAttribute("ExtYLeft", 500.0);
            tsObj.SetAttribute("ExtZLeft", 500.0);
            tsObj.SetAttribute("ExtXBelow", 500.0);
            tsObj.SetAttribute("ExtYBelow", 500.0);
            tsObj.SetAttribute("ExtZBelow", 500.0);
            tsObj.SetAttribute("ExtXAbove", 500.0);
            tsObj.SetAttribute("ExtYAbove", 500.0);
            tsObj.SetAttribute("ExtZAbove", 500.0);
            tsObj.SetAttribute("LabelsX", labelsRadial);
            tsObj.SetAttribute("LabelsY", labelsAxial);
            tsObj.SetAttribute("LabelsZ", labelsZ);

            var inserted = tsObj.Insert();

            // The work plane is restored right after Insert, and the mapping is added only when
            // Insert returned true.
            tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(tmpPlane);
            if (inserted)
                GuidMapper.AddGridMapping(tsModel.GetGUIDByIdentifier(tsObj.Identifier), ismObj.Id);
        }

        /// <summary>
        /// Turns a Tekla spacing string into absolute positions by running sum: a plain entry adds
        /// one position, an "n*v" entry adds n positions v apart. Without conversion "1500 3*2000
        /// 1500" gives 1500, 3500, 5500, 7500 and 9000. With doConversion each spacing first passes
        /// through PointMapper with factor 0.001. An empty string gives an empty list; a
        /// non-numeric entry makes Convert throw, and nothing here catches it.
        /// </summary>
        private static List<double> GetCoordinatesList(string coordinates, bool doConversion = true)
        {
            var retCoords = new List<double>();
            var first = 0.0; // Tekla grid lines don't have an origin (0); the first coordinate is the starting coordinate, the next counts are the distances

            var coords = coordinates.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var coord in coords)
            {
                var coordParts = coord.Split(new[] { '*' }, StringSplitOptions.RemoveEmptyEntries);      // Multiple are given like "1.5 3*2 1.5" meaning 1.5m space, 3 times 2m space, 1.5m space
                if (coordParts.Length == 1)
                {
                    // conversion
                    var tsPoint = new Point();
                    tsPoint.X = Convert.ToDouble(coordParts[0].Replace(".",
                                                    System.Globalization.CultureInfo.CurrentCulture.NumberFormat.
                                                        NumberDecimalSeparator));
                    // Both the converted and the raw value are computed; doConversion picks which
                    // one is added, so angles stay in their raw unit.
                    var ismPoint = PointMapper.TsToIsm(tsPoint, 0.001);
                    first += doConversion ? ismPoint.X : tsPoint.X;
                    retCoords.Add(first);
                }
                else
                {
                    // The part before '*' is the repeat count; "3*2000" makes the loop below add
                    // three positions 2000 apart.
                    var count = Convert.ToInt32(coordParts[0]);
                    // conversion
                    var tsPoint = new Point();
                    tsPoint.X = Convert.ToDouble(coordParts[1].Replace(".",
                                                    System.Globalization.CultureInfo.CurrentCulture.NumberFormat.
                                                        NumberDecimalSeparator));
                    var offset = 0.0;
                    var ismPoint = PointMapper.TsToIsm(tsPoint, 0.001);
                    offset = doConversion ? ismPoint.X : tsPoint.X;
                    for (var i = 0; i < count; i++)
                    {
                        first += offset;
                        retCoords.Add(first);
                    }
                }
            }
            return retCoords;
        }

        /// <summary>
        /// Splits labels at spaces via TextUtils; callers use the i-th label for the i-th
        /// coordinate.
        /// </summary>
        private static List<string> GetLabelList(string labels)
        {
            var retList = TextUtils.SplitSeparatedValues(labels, ' ');
            return retList;
        }

        /// <summary>
        /// Joins line names with single spaces in list order. A null name adds no text, and no
        /// separator is added while the string is still empty, so names null, "B", "C" give "B C".
        /// </summary>
        private static string GetGridLinesLabelString(IList<IIsmCartesianGridLine> axisGridLines)
        {
            var labels = string.Empty;
            foreach (var gridLine in axisGridLines)
            {
                if (labels != string.Empty)
                {
                    labels += " ";
                }
                if (gridLine.Name != null)
                {
                    labels += gridLine.Name;
                }
            }
            return labels;
        }

        private static string GetGridLinesLabelString(IList<IIsmCircularGridLine> axisGridLines)
        {
            var labels = string.Empty;
            foreach (var gridLine in axisGridLines)
            {
                if (labels != string.Empty)
                {
                    labels += " ";
                }
                if (gridLine.Name != null)
                {
                    labels += gridLine.Name;
                }
            }
            // A single circle gets a "0 " start entry in its spacing string, so an empty label
            // is put in front to keep label positions in step with the spacings.
            if (axisGridLines.Count == 1)
                labels = " " + labels;
            return labels;
        }

        /// <summary>
        /// Same joining for radial lines; GetRadialAnglesString adds no leading entry, so no
        /// single-line adjustment is made here.
        /// </summary>
        private static string GetGridLinesLabelString(IList<IIsmRadialGridLine> axisGridLines)
        {
            var labels = string.Empty;
            foreach (var gridLine in axisGridLines)
            {
                if (labels != string.Empty)
                {
                    labels += " ";
                }
                if (gridLine.Name != null)
                {
                    labels += gridLine.Name;
                }
            }
            return labels;
        }

        /// <summary>
        /// Converts ordered absolute ISM coordinates into a Tekla spacing string of differences,
        /// each position converted through PointMapper with factor 1000. If the last position falls
        /// short of maxExtent, one closing spacing reaches it. Example with converted positions 0,
        /// 6000, 12000 and maxExtent 15000: "0 6000 6000 3000".
        /// </summary>
        private static string GetCoordinatesString(IList<IIsmCartesianGridLine> axisGridLines, double maxExtent = 0)
        {
            var coordinates = string.Empty;
            var lastCoord = 0.0;
            foreach (var gridLine in axisGridLines)
            {
                if (coordinates != string.Empty)
                {
                    coordinates += " ";
                }
                if (gridLine.Coordinate.HasValue)
                {
                    // conversion
                    var ismPoint = IsmDataHandler.Api.GeometryApi.NewPoint3D(gridLine.Coordinate.Value, 0, 0);
                    // Only the X of the converted point is used as the new position.
                    var tsPoint = PointMapper.IsmToTs(ismPoint, 1000d);
                    var newCoord = tsPoint.X;
                    // ToString uses the current culture, so a comma decimal separator is replaced
                    // by a dot; "0.##" rounds to two decimals, 1234.567 becoming "1234.57".
                    coordinates += (newCoord - lastCoord).ToString("0.##").Replace(',', '.');
                    lastCoord = newCoord;
                }
            }
            // With the default maxExtent of 0 and non-negative positions, nothing is appended.
            if (lastCoord < maxExtent)
            {
                // If no position was written or the last one is 0, a "0 " entry is placed before
                // the closing spacing.
                if (lastCoord == 0)
                    coordinates += "0 ";
                coordinates += " " + (maxExtent - lastCoord).ToString("0.##").Replace(',', '.');
            }
            return coordinates;
        }

        /// <summary>
        /// Turns ordered radian angles into degree differences; lines at 0, 90 and 180 degrees give
        /// "0 90 90". No closing value is appended, unlike GetCoordinatesString.
        /// </summary>
        private static string GetRadialAnglesString(IList<IIsmRadialGridLine> radialGridLines)
        {
            var angles = string.Empty;
            var lastAngle = 0.0;
            foreach (var gridLine in radialGridLines)
            {
                if (angles != string.Empty)
                {
                    angles += " ";
                }
                if (gridLine.Angle.HasValue)
                {
                    var newAngle = GeometricUtils.ConvertFromRadiantsToDegrees(gridLine.Angle.Value);
                    angles += (newAngle - lastAngle).ToString("0.##").Replace(',', '.');
                    lastAngle = newAngle;
                }
            }
            return angles;
        }

        /// <summary>
        /// Turns ordered radii into Tekla radius spacings by difference, converting with factor
        /// 1000; converted radii 5000 and 8000 give "5000 3000".
        /// </summary>
        private static string GetCircularCoordinatesString(IList<IIsmCircularGridLine> circularGridLines)
        {
            var coordinates = string.Empty;
            var lastCoord = 0.0;
            foreach (var gridLine in circularGridLines)
            {
                if (coordinates != string.Empty)
                {
                    coordinates += " ";
                }
                if (gridLine.Radius.HasValue)
                {
                    // conversion
                    var ismPoint = IsmDataHandler.Api.GeometryApi.NewPoint3D(gridLine.Radius.Value, 0, 0);
                    var tsPoint = PointMapper.IsmToTs(ismPoint, 1000d);
                    var newCoord = tsPoint.X;
                    coordinates += (newCoord - lastCoord).ToString("0.##").Replace(',', '.');
                    lastCoord = newCoord;
                }
            }
            // No space means one circle or none, so a "0 " entry is put first: "5000" becomes "0
            // 5000", and TsToIsm skips that 0 radius when reading it back.
            if (coordinates.IndexOf(" ") == -1)
            {
                coordinates = "0 " + coordinates;
            }
            return coordinates;
        }

        /// <summary>
        /// Largest MaximumExtent over the lines, in ISM units; 0 when none has a value or all are
        /// negative.
        /// </summary>
        private static double GetMaxExtent(IList<IIsmCartesianGridLine> axisGridLines)
        {
            var extent = 0.0;
            foreach (var axisGridLine in axisGridLines)
            {
                if (axisGridLine.MaximumExtent.HasValue)
                {
                    if (axisGridLine.MaximumExtent.Value > extent)
                        extent = axisGridLine.MaximumExtent.Value;
                }
            }
            return extent;
        }

        /// <summary>
        /// Total span of a Tekla spacing string: the sum of count times value over all entries,
        /// equal to the last running position, so "1500 3*2000 1500" gives 9000. Values that fail
        /// to parse add nothing.
        /// </summary>
        private static double GetMaxExtent(string coordinateString)
        {
            var maxExtent = 0.0;
            var coordList = coordinateString.Split(new[] {' '}, StringSplitOptions.RemoveEmptyEntries);
            foreach (var coordElement in coordList)
            {
                var multipleIndex = 1;
                var coord = coordElement;
                if (coordElement.IndexOf("*") != -1)
                {
                    multipleIndex = Convert.ToInt32(coordElement.Substring(0, coordElement.IndexOf("*")));
                    coord = coordElement.Substring(coordElement.IndexOf("*") + 1);
                }
                try
                {
                    var tempVal = Convert.ToDouble(coord.Replace(".",
                        System.Globalization.CultureInfo.CurrentCulture.NumberFormat.
                        NumberDecimalSeparator));
                    maxExtent += multipleIndex*tempVal;
                }
                catch (FormatException)
                {
                }
            }
            return maxExtent;
        }

        /// <summary>
        /// Reads only the first entry as the start coordinate, dropping any "n*" prefix, so "3*2000
        /// 1500" gives 2000.
        /// </summary>
        private static double GetMinExtent(string coordinateString)
        {
            var minExtent = 0.0;
            // Empty entries are kept here, so an empty or space-led string yields an empty first
            // entry, which fails to parse and falls back to 0.
            var coordList = coordinateString.Split(new[] { ' ' });
            if (coordList.Length > 0)
            {
                // the first one defines the min coordinate
                var coordElement = coordList[0];
                // remove multiple identifier if any
                if (coordElement.IndexOf("*") != -1)
                {
                    coordElement = coordElement.Substring(coordElement.IndexOf("*") + 1);
                }
                try
                {
                    minExtent = Convert.ToDouble(coordElement.Replace(".",
                        System.Globalization.CultureInfo.CurrentCulture.NumberFormat.
                        NumberDecimalSeparator));
                }
                catch (FormatException)
                {
                    Logger.Debug("no min extent defined; using 0");
                    minExtent = 0.0;
                }
            }
            return minExtent;
        }

        #region change tracker

        /// <summary>
        /// removes the grid line from the original grid and updates the grid
        /// </summary>
        /// <param name="tsModel"></param>
        /// <param name="originalIsmModel"></param>
        /// <param name="gridLine"></param>
        public static void IsmToTsDeleteGridLine(Tekla.Structures.Model.Model tsModel, IIsmModel originalIsmModel, IIsmGridLine gridLine)
        {
            // find the original ism objects in the original model
            IIsmGrid idxGrid = null;
            IIsmGridLine idxGridLine = null;
            var isCartesian = false;
            // The line's grid decides which finder is used; for a radial grid the line's own type
            // picks the circular or radial lookup, and any other type leaves idxGridLine null.
            if (gridLine.Grid is IIsmCartesianGrid)
            {
                idxGrid = originalIsmModel.FindCartesianGrid(gridLine.Grid.Id);
                idxGridLine = originalIsmModel.FindCartesianGridLine(gridLine.Id);
                isCartesian = true;
            }
            // radial grid
            else
            {
                idxGrid = originalIsmModel.FindRadialGrid(gridLine.Grid.Id);
                if (gridLine is IIsmCircularGridLine)
                {
                    idxGridLine = originalIsmModel.FindCircularGridLine(gridLine.Id);
                }
                else if (gridLine is IIsmRadialGridLine)
                {
                    idxGridLine = originalIsmModel.FindRadialGridLine(gridLine.Id);
                }
            }

            // Nothing happens unless both grid and line exist in the original model. The line is
            // removed there first, so the update rebuilds the Tekla grid from the remaining lines;
            // a radial grid left with fewer than two radial lines or no circle is not updated.
            if (idxGrid != null && idxGridLine != null)
            {
                // remove the related grid line from the original model
                idxGridLine.RemoveFromModel();
                // now recreate the grid
                if (isCartesian)
                {
                    // The as-casts pick the matching IsmToTsUpdate overload for the grid kind
                    // found above.
                    IsmToTsUpdate(tsModel, idxGrid as IIsmCartesianGrid);
                }
                else
                {
                    IsmToTsUpdate(tsModel, idxGrid as IIsmRadialGrid);
                }
            }
        }

        /// <summary>
        /// adds a new grid line into the original grid and updates the grid after that
        /// </summary>
        /// <param name="tsModel"></param>
        /// <param name="originalIsmModel"></param>
        /// <param name="gridLine"></param>
        public static void IsmToTsInsertCartesianGridLine(Tekla.Structures.Model.Model tsModel, IIsmModel originalIsmModel, IIsmCartesianGridLine gridLine)
        {
            // find the original ism objects in the original model
            var idxGrid = originalIsmModel.FindCartesianGrid(gridLine.Grid.Id);

            // Only a grid already in the original model gets the new line, which keeps the
            // incoming line's Id.
            if (idxGrid != null)
            {
                // create the new grid line in the original model
                if (gridLine.GridLineKind == IsmGridLineKind.IsmGridLineAxialKind)
                {
                    // Axial-kind lines are added as R lines and all others as S lines; only the
                    // coordinate is set on the new line.
                    var idxGridLine = idxGrid.AddRGridLine(gridLine.Id);
                    idxGridLine.Coordinate = gridLine.Coordinate;
                }
                else
                {
                    var idxGridLine = idxGrid.AddSGridLine(gridLine.Id);
                    idxGridLine.Coordinate = gridLine.Coordinate;
                }
                // now recreate the grid
                IsmToTsUpdate(tsModel, idxGrid);
            }
        }

        /// <summary>
        /// adds a new grid line into the original grid and updates the grid after that
        /// </summary>
        /// <param name="tsModel"></param>
        /// <param name="originalIsmModel"></param>
        /// <param name="gridLine"></param>
        public static void IsmToTsInsertRadialGridLine(Tekla.Structures.Model.Model tsModel, IIsmModel originalIsmModel, IIsmRadialGridLine gridLine)
        {
            // find the original ism objects in the original model
            var idxGrid = originalIsmModel.FindRadialGrid(gridLine.Grid.Id);
            if (idxGrid != null)
            {
                // create the new grid line in the original model and update the grid line data
                var idxGridLine = idxGrid.AddRadialGridLine(gridLine.Id);
                // Only the angle is set on the new line before the Tekla grid is rebuilt from the
                // original grid.
                idxGridLine.Angle = gridLine.Angle;
                // now recreate the grid
                IsmToTsUpdate(tsModel, idxGrid);
            }
        }

        /// <summary>
        /// adds a new grid line into the original grid and updates the grid after that
        /// </summary>
        /// <param name="tsModel"></param>
        /// <param name="originalIsmModel"></param>
        /// <param name="gridLine"></param>
        public static void IsmToTsInsertCircularGridLine(Tekla.Structures.Model.Model tsModel, IIsmModel originalIsmModel, IIsmCircularGridLine gridLine)
        {
            // find the original ism objects in the original model
            var idxGrid = originalIsmModel.FindRadialGrid(gridLine.Grid.Id);
            if (idxGrid != null)
            {
                // create the new grid line in the original model and update the grid line data
                var idxGridLine = idxGrid.AddCircularGridLine(gridLine.Id);
                // Only the radius is set on the new circle before the Tekla grid is rebuilt from
                // the original grid.
                idxGridLine.Radius = gridLine.Radius;
                // now recreate the grid
                IsmToTsUpdate(tsModel, idxGrid);
            }
        }

        /// <summary>
        /// updates the coordinate of a grid line and updates the grid
        /// </summary>
        /// <param name="tsModel"></param>
        /// <param name="originalIsmModel"></param>
        /// <param name="gridLine"></param>
        public static void IsmToTsUpdateCartesianGridLine(Tekla.Structures.Model.Model tsModel, IIsmModel originalIsmModel, IIsmCartesianGridLine gridLine)
        {
            // find the original ism objects in the original model

            var idxGridLine = originalIsmModel.FindCartesianGridLine(gridLine.Id);

            // The original line gets the new coordinate, but the rebuild reads gridLine.Grid, the
            // grid of the passed line, not the original model's grid.
            if (idxGridLine != null)
            {
                // update the grid line data in the original model
                idxGridLine.Coordinate = gridLine.Coordinate;
                // now recreate the grid
                IsmToTsUpdate(tsModel, gridLine.Grid);
            }
        }

        public static void IsmToTsUpdateRadialGridLine(Tekla.Structures.Model.Model tsModel, IIsmModel originalIsmModel, IIsmRadialGridLine gridLine)
        {
            // find the original ism objects in the original model
            var idxGridLine = originalIsmModel.FindRadialGridLine(gridLine.Id);
            // Same pattern for angles: the original line is changed, and the rebuild reads the
            // passed line's grid.
            if (idxGridLine != null)
            {
                // update the grid line data in the original model
                idxGridLine.Angle = gridLine.Angle;
                // now recreate the grid
                IsmToTsUpdate(tsModel, gridLine.Grid);
            }
        }

        public static void IsmToTsUpdateCircularGridLine(Tekla.Structures.Model.Model tsModel, IIsmModel originalIsmModel, IIsmCircularGridLine gridLine)
        {
            // find the original ism objects in the original model
            var idxGridLine = originalIsmModel.FindCircularGridLine(gridLine.Id);
            // Same pattern for radii: the original circle is changed, and the rebuild reads the
            // passed line's grid.
            if (idxGridLine != null)
            {
                // update the grid line data in the original model
                idxGridLine.Radius = gridLine.Radius;
                // now recreate the grid
                IsmToTsUpdate(tsModel, gridLine.Grid);
            }
        }

        #endregion
    }
}
