/*
 * Converts contour plates between a Tekla Structures model and an ISM model in both directions,
 * with GuidMapper holding the links between Tekla GUIDs and ISM ids. TsToIsm adds a surface member
 * for a plate and fills its geometry, material, system kind, thickness, use, attributes and, on
 * request, its story from the phase. IsmToTsInsert and IsmToTsUpdate reject boundaries over 99
 * points and build the contour while the Tekla work plane is switched to the member's own
 * coordinate system. Both share IsmToTsInsertOrUpdate and SetPhase, and both restore the saved
 * plane in finally. Problems are collected in ConversionMessageCenter and the log.
 */
using System;
using System.Collections.Generic;
using Bentley.Structural.Ism.Api_5_0;
using Tekla.Structures.Model;
using BravoLia.TsIsmCore.Util;
using Tekla.Structures.Geometry3d;
using BravoLia.TsIsmCore.Settings;
using log4net;
using BravoLia.TsIsmCore.View;
using BravoLia.TsIsmCore.Util.Tracker;
using BravoLia.TsIsmCore.Model.Bean;
using BravoLia.TsIsmCore.Data.Handler.Impl;


namespace BravoLia.TsIsmCore.Model.Mapper
{
    public class ContourPlateMapper
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(ContourPlateMapper));


        /// <summary>
        /// Runs in a fixed order: GUID lookup, material, member creation, geometry, kind,
        /// thickness, use, then optional attributes and story. A null plate returns at once; this
        /// method itself catches nothing, so exceptions from these calls reach the caller.
        /// </summary>
        public static void TsToIsm(Tekla.Structures.Model.Model tsModel, IIsmModel ismModel, ContourPlate tsObj, ModelInformation modelInformation)
        {
            if (tsObj == null)
            {
                return;
            }

            var isPhaseSyncRequested = modelInformation.IsPhaseSynchronizationRequested;
            var isUdaSyncRequested = modelInformation.IsUdaRequested;

            // When GuidMapper knows this Tekla GUID, the member is added under the ISM id found;
            // when the lookup returns null, the new member's Id is recorded in the check below so
            // a later run finds it.
            var tsGuid = tsModel.GetGUIDByIdentifier(tsObj.Identifier);
            var ismMemberGuid = GuidMapper.GetIsmMemberGuidByTeklaGuid(tsGuid);

            // The cast gives null for a material that is not a surface-member material; the error
            // is recorded but conversion goes on, so the member is created with a null Material,
            // and a non-slab plate then gets SLAB because null is not IIsmSteel.
            var ismMaterial = MaterialMapper.TsToIsm(tsObj.Material, ismModel) as IIsmSurfaceMemberMaterial;
            if (ismMaterial == null)
            {
                Logger.Debug("the plate has an invalid material");
                ConversionMessageCenter.AddErrorMessage(new ConversionMessageInfo(tsGuid, ConversionMessageObjectType.CONTOURPLATE, ConversionMessageUseCase.CREATION));
            }

            IIsmSurfaceMember newSurfaceMember = ismModel.AddSurfaceMember(ismMemberGuid);
            if (ismMemberGuid == null)
            {
                GuidMapper.AddMemberMapping(tsGuid, newSurfaceMember.Id);
            }

            //fill in geometrical properties
            IIsmPoint3D[] ismPoints = ContourMapper.TsToIsm(tsObj.Contour);
            // The boundary, placement surface and depth offset are all set before
            // AdjustIsmSurfaceMemberBoundary is called.
            newSurfaceMember.SetPlanarBoundary(IsmDataHandler.Api.GeometryApi.NewClosedPolyline3D(ismPoints));
            newSurfaceMember.PlacementSurface = PositionMapper.TsToIsmPlacementSurface(tsObj.Position);
            newSurfaceMember.Offset = PositionMapper.TsToIsmDepthOffset(tsObj.Position);
            GeometricUtils.AdjustIsmSurfaceMemberBoundary(newSurfaceMember);

            //fill in other properties
            newSurfaceMember.Material = ismMaterial as IIsmSurfaceMemberMaterial;
            newSurfaceMember.SystemKind = SystemKindMapper.TsToIsmSurfaceMemberSystemKind(tsObj, ismMaterial);
            // CopyCompatibleShadowSystemKind is called only when a shadow model exists, and only
            // after the derived kind has been assigned.
            if (ismModel.ShadowModel != null)
            {
                newSurfaceMember.CopyCompatibleShadowSystemKind();
            }
            // find the first param of profile string eg. (string)[ string]param1 [param2 [param3]] and convert to meter
            double thickness = ProfileMapper.GetFirstParamOfProfile(tsObj.Profile.ProfileString);
            // Profile parameters are divided by 1000 for the ISM thickness: a first parameter of
            // 200 gives 0.2.
            newSurfaceMember.Thickness = thickness / 1000;

            TsToIsmManageUse(ismModel, newSurfaceMember, tsObj);
            if (isUdaSyncRequested)
            {
                UserDefinedAttributeHandler.AssignUDAToSurface(newSurfaceMember, tsObj);
            }

            // The phase number as text is the Tekla-side key of the story mapping, the same key
            // SetPhase compares on the way back: phase 3 looks up "3". With no phase, no mapping,
            // or a mapped story missing from the ISM model, Story is not assigned; only the last
            // case is logged as an error.
            if (isPhaseSyncRequested)
            {
                Phase phase = null;
                if (tsObj.GetPhase(out phase))
                {
                    var ismStoryGuid = GuidMapper.GetIsmStoryGuidByTeklaGuid(phase.PhaseNumber.ToString());
                    if (ismStoryGuid != null)
                    {
                        var story = ismModel.FindStory(ismStoryGuid);
                        if (story != null)
                        {
                            newSurfaceMember.Story = story;
                        }
                        else
                        {
                            Logger.Error("cannot map story for ism surface member : " + newSurfaceMember.Id);
                        }
                    }
                    else
                    {
                        Logger.Debug("no story mapped for surface member : " + newSurfaceMember.Id);
                    }
                }
            }

        }

        /// <summary>
        /// Updates the Tekla plate already linked to this ISM member; ismGuid holds the Tekla GUID
        /// returned by GuidMapper. If the selected object is not a ContourPlate, tsObj is null, and
        /// the exception raised inside the try block is logged and reported as an update error.
        /// </summary>
        public static void IsmToTsUpdate(Tekla.Structures.Model.Model tsModel, IIsmSurfaceMember ismObj, ModelInformation modelInformation)
        {
            if (ismObj == null)
            {
                return;
            }
            var ismGuid = GuidMapper.GetTeklaMemberGuidByIsmGuid(ismObj.Id);
            var modelObject = tsModel.SelectModelObject(tsModel.GetIdentifierByGUID(ismGuid));
            ContourPlate tsObj = modelObject as ContourPlate;

            var isPhaseSyncRequested = modelInformation.IsPhaseSynchronizationRequested;

            // get the TS workplane and save it
            TransformationPlane currentWorkPlane = tsModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();

            List<Point> points = GeometricUtils.GetTSPointListFromIsmBoundary(ismObj.GetPlanarBoundary());
            // Checked before the work plane changes, so this early return needs no restore: 99
            // points pass and 100 are rejected. The same text goes to the error list and to the
            // contour plate mapping messages.
            if (points.Count > 99)
            {
                Logger.Debug("too many points for contour plate");
                string error = View.MessageLocalization.GetText(TrackInfo.TooManyContourPoints);
                error += " TS guid: " + ismGuid;
                ConversionMessageCenter.AddErrorMessage(new ConversionMessageInfo(ismGuid, ConversionMessageObjectType.CONTOURPLATE, ConversionMessageUseCase.UPDATE, error));
                ConversionMessageCenter.AddContourPlateMappingMessage(error);
                return;
            }
            else
            {
                // find the surfaceMember coordinate system 
                CoordinateSystem surfaceMemberCoordinateSystem = GeometricUtils.FindCoordinateSystemFromSurfaceMember(ismObj);

                // set current work plane to the surfaceMember coordinate system, note that it is a global cs
                TransformationPlane transformationPlaneToLocalOfSurfaceMember = new TransformationPlane(surfaceMemberCoordinateSystem);

                Contour contour = new Contour();

                // Everything that depends on the temporary work plane, Modify included, stays
                // inside this try, so finally puts the saved plane back whether the update
                // succeeds or throws.
                try
                {
                    // Set Working Plane
                    tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(transformationPlaneToLocalOfSurfaceMember);

                    // Tekla reads the coordinates of objects inserted or modified through the API
                    // in the current work plane. These local points are therefore only right while
                    // this plane is current, which is why Modify runs before the finally block.
                    foreach (var point in points)
                    {
                        // convert point to cs of surfaceMember, we assume the ISM point is global
                        Point pointInLocalCoord = transformationPlaneToLocalOfSurfaceMember.TransformationMatrixToLocal.Transform(point);

                        // create tscontourpoint, ignore chamfer
                        ContourPoint contourPoint = new ContourPoint(pointInLocalCoord, null);

                        contour.AddContourPoint(contourPoint);
                    }

                    // Passing the built contour keeps IsmToTsInsertOrUpdate from falling back to
                    // ContourMapper; the phase is set before the single Modify call that follows.
                    IsmToTsInsertOrUpdate(tsModel, ismObj, tsObj, contour);
                    if (isPhaseSyncRequested)
                    {
                        SetPhase(tsModel, tsObj, ismObj);
                    }
                    tsObj.Modify();
                }
                catch (Exception ex)
                {
                    Logger.Error("contour plate update error", ex);
                    ConversionMessageCenter.AddErrorMessage(new ConversionMessageInfo(ismObj.Id, ConversionMessageObjectType.CONTOURPLATE, ConversionMessageUseCase.UPDATE));
                }
                finally
                {
                    // ensure the work plane always be restored.
                    tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(currentWorkPlane);
                }
            }


        }

        /// <summary>
        /// Returns null for a null member or a boundary over 99 points. Otherwise it returns the
        /// plate object even when Insert fails or throws, and then reports which of thickness,
        /// material and points are missing. The name comes from the ISM Use before any geometry is
        /// read.
        /// </summary>
        public static ContourPlate IsmToTsInsert(Tekla.Structures.Model.Model tsModel, IIsmSurfaceMember ismObj, bool isPhaseMapEnabled)
        {
            if (ismObj == null)
            {
                return null;
            }

            // get the TS workplane and save it
            TransformationPlane currentWorkPlane = tsModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();
            // Set true only by Insert and reset by the catch, so the mapping below is added only
            // when Insert succeeded and nothing threw afterwards.
            var isSucces = false;

            ContourPlate tsObj = new ContourPlate();
            tsObj.Name = GetSurfaceNameByIsmUse(ismObj);
            try
            {
                // Unlike the update path, the boundary goes through ToDefaultPolyline first. The
                // early return for too many points still passes through finally, which sets back
                // the plane read above.
                List<Point> points = GeometricUtils.GetTSPointListFromIsmBoundary(ismObj.GetPlanarBoundary().ToDefaultPolyline());
                if (points.Count > 99)
                {
                    Logger.Debug("too many points for contour plate");
                    string error = View.MessageLocalization.GetText(TrackInfo.TooManyContourPoints);
                    error += " ISM obj: " + ismObj.ShortId;
                    ConversionMessageCenter.AddErrorMessage(new ConversionMessageInfo(ismObj.Id, ConversionMessageObjectType.CONTOURPLATE, ConversionMessageUseCase.CREATION, error));
                    ConversionMessageCenter.AddContourPlateMappingMessage(error);
                    return null;
                }
                else
                {
                    // find the surfaceMember coordinate system 
                    CoordinateSystem surfaceMemberCoordinateSystem = GeometricUtils.FindCoordinateSystemFromSurfaceMember(ismObj);

                    // set current work plane to the surfaceMember coordinate system, note that it is a global cs
                    TransformationPlane transformationPlaneToLocalOfSurfaceMember = new TransformationPlane(surfaceMemberCoordinateSystem);

                    Contour contour = new Contour();

                    // Set Working Plane
                    tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(transformationPlaneToLocalOfSurfaceMember);

                    foreach (var point in points)
                    {
                        // convert point to cs of surfaceMember, we assume the ISM point is global
                        Point pointInLocalCoord = transformationPlaneToLocalOfSurfaceMember.TransformationMatrixToLocal.Transform(point);

                        // create tscontourpoint, ignore chamfer
                        ContourPoint contourPoint = new ContourPoint(pointInLocalCoord, null);

                        contour.AddContourPoint(contourPoint);
                    }

                    IsmToTsInsertOrUpdate(tsModel, ismObj, tsObj, contour);
                    // Insert runs first so the plate exists; with phase mapping enabled, the phase
                    // is then set and saved by a second Modify call.
                    isSucces = tsObj.Insert();
                    if (isPhaseMapEnabled)
                    {
                        SetPhase(tsModel, tsObj, ismObj);
                        tsObj.Modify();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Contour plate creation error for ISM obj: " + ismObj.ShortId, ex);
                isSucces = false;
            }
            finally
            {
                // ensure the work plane always be restored.
                tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(currentWorkPlane);
            }

            // Records the GUID Tekla gave the inserted plate against the ISM id, the pair
            // IsmToTsUpdate later queries through GetTeklaMemberGuidByIsmGuid.
            if (isSucces)
            {
                var generatedGuid = tsModel.GetGUIDByIdentifier(tsObj.Identifier);

                GuidMapper.AddMemberMapping(generatedGuid, ismObj.Id);
            }
            else
            {
                // A comma goes before every item after the first. The single-space profile set by
                // IsmToTsInsertOrUpdate counts as blank, so a bad thickness plus an empty contour
                // gives " THICKNESS, POINTS".
                var missingInformation = string.Empty;
                if (string.IsNullOrEmpty(tsObj.Profile.ProfileString) || string.IsNullOrWhiteSpace(tsObj.Profile.ProfileString))
                {
                    missingInformation += " THICKNESS";
                }
                if (string.IsNullOrEmpty(tsObj.Material.MaterialString) || string.IsNullOrWhiteSpace(tsObj.Material.MaterialString))
                {
                    missingInformation += (string.IsNullOrEmpty(missingInformation) ? string.Empty : ",") + " MATERIAL";
                }
                if (tsObj.Contour.ContourPoints.Count == 0)
                {
                    missingInformation += (string.IsNullOrEmpty(missingInformation) ? string.Empty : ",") + " POINTS";
                }
                ConversionMessageCenter.AddErrorMessage(new ConversionMessageInfo(ismObj.Id, ConversionMessageObjectType.CONTOURPLATE, ConversionMessageUseCase.CREATION, "Cannot create surface for ISM object " + ismObj.ShortId + ", some information are missing:" + missingInformation));
            }

            return tsObj;
        }

        /// <summary>
        /// Shared by insert and update. A null contourToUse makes it convert the boundary with
        /// ContourMapper, though both callers pass a built contour; the depth offset depends on
        /// both the offset and the placement surface.
        /// </summary>
        private static void IsmToTsInsertOrUpdate(Tekla.Structures.Model.Model tsModel, IIsmSurfaceMember ismObj, ContourPlate tsObj, Contour contourToUse)
        {
            // set contour plate contours
            if (contourToUse == null)
            {
                IIsmCurve3D contour = ismObj.GetPlanarBoundary();
                Contour contour2 = ContourMapper.IsmToTs(contour);
                tsObj.Contour = contour2;
            }
            else
            {
                tsObj.Contour = contourToUse;
            }


            // set contour plate position properties
            tsObj.Position.Depth = PositionMapper.IsmToTsPlacementSurface(ismObj.PlacementSurface);
            tsObj.Position.DepthOffset = PositionMapper.IsmToTsOffset(ismObj.Offset, ismObj.PlacementSurface);

            tsObj.CastUnitType = SystemKindMapper.IsmToTsCastUnit(ismObj.SystemKind);
            // set tsObj attributes
            tsObj.Material.MaterialString = MaterialMapper.IsmToTs(ismObj.Material);

            Profile newProfile = ProfileMapper.IsmThicknessToTsProfile(ismObj.Thickness, 0);
            // With no profile for the thickness, a single-space profile string is set, which
            // IsmToTsInsert's failure check reports as missing THICKNESS.
            if (newProfile == null)
            {
                Logger.Debug("no valid thickness for ism object: " + ismObj.Id);
                newProfile = new Tekla.Structures.Model.Profile();
                newProfile.ProfileString = " ";
            }
            tsObj.Profile = newProfile;
        }

        /// <summary>
        /// Slab plates always get Use SLAB. For others, the shadow Use is copied when a shadow
        /// model exists, then SetUseBasedOnBoundary is called; an exception from that call is only
        /// logged.
        /// </summary>
        private static void TsToIsmManageUse(IIsmModel ismModel, IIsmSurfaceMember ismObj, ContourPlate tsObj)
        {
            if (tsObj.Type == Tekla.Structures.Model.ContourPlate.ContourPlateTypeEnum.SLAB)
            {
                ismObj.Use = IsmSurfaceMemberUse.SLAB;
            }
            else
            {
                if (ismModel.ShadowModel != null)
                {
                    ismObj.CopyShadowProperty("Use");
                }
                try
                {
                    ismObj.SetUseBasedOnBoundary();
                }
                catch
                {
                    Logger.Error("cannot invoke SetUseBasedOnBoundary");
                }
            }
        }

        /// <summary>
        /// Maps the member's story id to its Tekla key, compares it with each phase number as text
        /// and sets the first match. An exception ends the search and is logged; no story, key or
        /// match leaves the phase untouched, and the caller's Modify saves it.
        /// </summary>
        private static void SetPhase(Tekla.Structures.Model.Model tsModel, Tekla.Structures.Model.ModelObject tsObj, IIsmMember ismObj)
        {
            if (ismObj.Story != null)
            {
                var currentIsmObjStory = ismObj.Story;
                var currentTsObjStoryGuid = GuidMapper.GetTeklaStoryGuidByIsmGuid(currentIsmObjStory.Id);
                var teklaPhase = tsModel.GetPhases();
                if (teklaPhase != null)
                {
                    foreach (Phase phase in teklaPhase)
                    {
                        if (phase.PhaseNumber.ToString() == currentTsObjStoryGuid)
                        {
                            try
                            {
                                tsObj.SetPhase(phase);
                                break;
                            }
                            catch (Exception ex)
                            {
                                Logger.Error(ex);
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// FOOTING, SLAB and WALL_COLUMN give FOOTING, SLAB and WALL; any other Use, or none, gives
        /// PLATE.
        /// </summary>
        private static string GetSurfaceNameByIsmUse(IIsmSurfaceMember ismObj)
        {
            string surfaceName = "PLATE";

            if (ismObj.Use.HasValue)
            {
                switch (ismObj.Use.Value)
                {
                    case IsmSurfaceMemberUse.FOOTING:
                        surfaceName = "FOOTING";
                        break;
                    case IsmSurfaceMemberUse.SLAB:
                        surfaceName = "SLAB";
                        break;
                    case IsmSurfaceMemberUse.WALL_COLUMN:
                        surfaceName = "WALL";
                        break;
                }
            }

            return surfaceName;
        }
    }
}
