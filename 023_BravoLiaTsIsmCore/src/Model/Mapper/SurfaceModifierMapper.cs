/*
 * Converts surface member modifiers between Tekla contour plates and ISM, and sorts the plates of
 * a Tekla model into surfaces with their modifiers. Export finds the parent's ISM surface through
 * GuidMapper, adds a modifier to it and converts depth offset and thickness from millimetres to
 * metres. Import builds a contour in the coordinate system of the ISM parent surface, fills the
 * plate through IsmToTsInsertOrUpdate and, when inserting, attaches the plate to its parent as a
 * boolean cut. Both import paths switch the current work plane and put the previous one back in a
 * finally block.
 */
using System.Collections.Generic;
using System.Linq;
using BravoLia.TsIsmCore.Data.Handler.Impl;
using BravoLia.TsIsmCore.Model.Bean;
using BravoLia.TsIsmCore.Util;
using log4net;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Bentley.Structural.Ism.Api_5_0;

using CoordinateSystem = Tekla.Structures.Geometry3d.CoordinateSystem;
using ModelObject = Tekla.Structures.Model.ModelObject;
using Point = Tekla.Structures.Geometry3d.Point;
using Position = Tekla.Structures.Model.Position;
using BravoLia.TsIsmCore.Settings;
using System;

using TsPoint = Tekla.Structures.Geometry3d.Point;
using TsVector = Tekla.Structures.Geometry3d.Vector;


namespace BravoLia.TsIsmCore.Model.Mapper
{
    public class SurfaceModifierMapper
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof (SurfaceModifierMapper));
        /// <summary>
        /// Offsets closer to zero than this are set to exactly 0 in CalculateDepthOffsetIsmtoTs, so
        /// the sign tests there don't branch on rounding noise.
        /// </summary>
        private static readonly double Tolerance = 0.000001;

        public static void TsToIsm(Tekla.Structures.Model.Model tsModel, IIsmModel ismModel, ContourPlate parentCP, ContourPlate tsObj)
        {
            if (tsObj == null)
            {
                return;
            }

            string surfaceModifierTsGuid = tsModel.GetGUIDByIdentifier(tsObj.Identifier);
            // Null when the plate has never been mapped; the modifier is then added with a null id
            // and the id ISM assigns is recorded at the end.
            string surfaceModifierIsmGuid = GuidMapper.GetIsmMemberGuidByTeklaGuid(surfaceModifierTsGuid);

            string parentCPTsGuid = tsModel.GetGUIDByIdentifier(parentCP.Identifier);
            string parentCPIsmGuid = GuidMapper.GetIsmMemberGuidByTeklaGuid(parentCPTsGuid);

            IIsmSurfaceMember ismSurfaceParent = ismModel.FindSurfaceMember(parentCPIsmGuid);
            // Without an ISM parent there is nothing to attach the modifier to, so an error is
            // reported and no modifier is created.
            if (ismSurfaceParent == null)
            {
                Logger.Error("cannot find surface parent for the modifier " + surfaceModifierIsmGuid);
                ConversionMessageCenter.AddErrorMessage(new ConversionMessageInfo(surfaceModifierIsmGuid,
                    ConversionMessageObjectType.SURFACEMODIFIER,
                    ConversionMessageUseCase.CREATION));
                return;
            }

            IIsmSurfaceMemberModifier ismObj = ismSurfaceParent.AddModifier(surfaceModifierIsmGuid);
            IIsmPoint3D[] ismPoints = ContourMapper.TsToIsm(tsObj.Contour);
            ismObj.SetPlanarBoundary(IsmDataHandler.Api.GeometryApi.NewClosedPolyline3D(ismPoints));
            ismObj.Material = MaterialMapper.TsToIsm(tsObj.Material, ismModel) as IIsmSurfaceMemberMaterial;
            ismObj.PlacementSurface = PositionMapper.TsToIsmPlacementSurface(tsObj.Position);

            // The parent thickness is passed in metres; the method scales it to millimetres before
            // combining it with the Tekla depth offset.
            ismObj.Offset = CalculateDepthOffsetTsToIsm(tsObj, parentCP, ismSurfaceParent.Thickness.Value);

            double firstParamOfProfile = ProfileMapper.GetFirstParamOfProfile(tsObj.Profile.ProfileString);
            // The plate's first profile parameter in millimetres is added to the parent thickness
            // converted to millimetres, and the sum goes back to metres: a parameter of 50 on a
            // 0.2 m parent gives 250 mm, stored as 0.25.
            double ismThickness = firstParamOfProfile + (ismSurfaceParent.Thickness.Value * 1000) ;
            ismObj.Thickness = ismThickness / 1000;
            // The boundary is forced onto the parent surface first, then the parent's own boundary
            // is adjusted with GeometricUtils.
            ismObj.ForceBoundaryToBeInSurfaceMemberSurface();
            GeometricUtils.AdjustIsmSurfaceMemberBoundary(ismSurfaceParent);

            if (surfaceModifierIsmGuid == null)
            {
                GuidMapper.AddMemberMapping(surfaceModifierTsGuid, ismObj.Id);
            }
        }

        public static void IsmToTsUpdate(Tekla.Structures.Model.Model tsModel, IIsmSurfaceMemberModifier ismObj)
        {
            if (ismObj == null)
            {
                return;
            }

            // The mapped Tekla object may be the plate itself or the boolean part that wraps it;
            // in the second case its operative plate is the one updated.
            string surfaceModifierTsGuid = GuidMapper.GetTeklaMemberGuidByIsmGuid(ismObj.Id);
            ModelObject modelObject = tsModel.SelectModelObject(tsModel.GetIdentifierByGUID(surfaceModifierTsGuid));
            ContourPlate tsObj = null;
            if (modelObject != null)
            {
                if (modelObject is ContourPlate)
                {
                    tsObj = modelObject as ContourPlate;
                }
                else if (modelObject is BooleanPart)
                {
                    tsObj = (modelObject as BooleanPart).OperativePart as ContourPlate;
                }
            }
            
            // Saved before any change so the finally block can restore the user's work plane
            // whether the update succeeds or throws.
            TransformationPlane originalTransformationPlane = tsModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();

            GeometricUtils.GetTSPointListFromIsmBoundary(ismObj.SurfaceMember.GetPlanarBoundary());
            // The coordinate system comes from the parent surface member, so the modifier contour
            // is expressed in the parent's local plane.
            CoordinateSystem cs = GeometricUtils.FindCoordinateSystemFromSurfaceMember(ismObj.SurfaceMember);
            List<TsPoint> ism_boundary_points = GeometricUtils.GetTSPointListFromIsmBoundary(ismObj.GetPlanarBoundary());
            TransformationPlane tp = new TransformationPlane(cs);
            Contour tsContour = new Contour();
            try
            {
                // The plane is made current before points are converted, so the contour points and
                // the later Modify are read in these local coordinates.
                tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(tp);

                foreach (TsPoint boundaryPoint in ism_boundary_points)
                {
                    // Boundary points arrive in global coordinates and are moved into the local
                    // system of the parent surface plane.
                    Point transformedBoundaryPoint = tp.TransformationMatrixToLocal.Transform(boundaryPoint);
                    ContourPoint TsPoint = new ContourPoint(transformedBoundaryPoint, null);
                    tsContour.AddContourPoint(TsPoint);
                }

                string ismParentGuid = ismObj.SurfaceMember.Id;
                string parentTsGuid = GuidMapper.GetTeklaMemberGuidByIsmGuid(ismParentGuid);
                ContourPlate parentTsObj = tsModel.SelectModelObject(tsModel.GetIdentifierByGUID(parentTsGuid)) as ContourPlate;

                // The contour built here is passed in, so IsmToTsInsertOrUpdate does not convert
                // the ISM boundary again.
                IsmToTsInsertOrUpdate(tsModel, ismObj, tsObj, parentTsObj, tsContour);

                tsObj.Modify();
            }
            catch (Exception ex)
            {
                Logger.Error("surface modifier update error",ex);
                // Any exception during the update is logged and reported as an update error
                // instead of stopping the conversion.
                ConversionMessageCenter.AddErrorMessage(new ConversionMessageInfo(ismObj.Id,
                                                                                  ConversionMessageObjectType.SURFACEMODIFIER,
                                                                                  ConversionMessageUseCase.UPDATE));
            }
            finally
            {
                tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(originalTransformationPlane);
            }
        }

        public static void IsmToTsInsert(Tekla.Structures.Model.Model tsModel, IIsmSurfaceMemberModifier ismObj)
        {
            if (ismObj == null)
            {
                return;
            }

            ContourPlate tsObj = new ContourPlate();
            bool insertHasWentOkOrNot = false;

            // Saved before the switch below so the finally block can restore it after the insert
            // attempt, successful or not.
            TransformationPlane originalTransformationPlane = tsModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();
            GeometricUtils.GetTSPointListFromIsmBoundary(ismObj.SurfaceMember.GetPlanarBoundary());
            CoordinateSystem cs = GeometricUtils.FindCoordinateSystemFromSurfaceMember(ismObj.SurfaceMember);
            List<TsPoint> ism_boundary_points = GeometricUtils.GetTSPointListFromIsmBoundary(ismObj.GetPlanarBoundary());
            TransformationPlane tp = new TransformationPlane(cs);
            Contour tsContour = new Contour();
            try
            {
                // As in the update path, the contour is built and the plate inserted while the
                // parent surface plane is current.
                tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(tp);

                foreach (Point boundaryPoint in ism_boundary_points)
                {
                    Point transformedBoundaryPoint = tp.TransformationMatrixToLocal.Transform(boundaryPoint);

                    ContourPoint TsPoint = new ContourPoint(transformedBoundaryPoint, null);
                    tsContour.AddContourPoint(TsPoint);
                }

                string ismParentGuid = ismObj.SurfaceMember.Id;
                string parentTsGuid = GuidMapper.GetTeklaMemberGuidByIsmGuid(ismParentGuid);
                ContourPlate parentTsObj = tsModel.SelectModelObject(tsModel.GetIdentifierByGUID(parentTsGuid)) as ContourPlate;

                // All plate properties, including the depth offset that depends on Position.Depth,
                // are set before Insert.
                IsmToTsInsertOrUpdate(tsModel, ismObj, tsObj, parentTsObj, tsContour);

                insertHasWentOkOrNot = tsObj.Insert();

                if (insertHasWentOkOrNot)
                {
                    tsObj.Class = "BlOpCl"; // contour plate operative class for boolean part
                    // The inserted plate becomes the operative part of a cut on the parent, so
                    // Tekla removes its volume from the parent plate.
                    BooleanPart boolPart = new BooleanPart();
                    boolPart.Father = parentTsObj;
                    boolPart.OperativePart = tsObj;
                    boolPart.Type = BooleanPart.BooleanTypeEnum.BOOLEAN_CUT;

                    // The final result now depends on the boolean part insert, and the plate kept
                    // for the mapping is the boolean part's operative part.
                    insertHasWentOkOrNot = boolPart.Insert();
                    tsObj = boolPart.OperativePart as ContourPlate;
                }


            }
            catch (Exception ex)
            {
                Logger.Error("surface modifier creation error",ex);
                // An exception clears the flag so that no mapping is recorded for a failed
                // creation.
                insertHasWentOkOrNot = false;
                ConversionMessageCenter.AddErrorMessage(new ConversionMessageInfo(ismObj.Id,
                                                                                  ConversionMessageObjectType.SURFACEMODIFIER,
                                                                                  ConversionMessageUseCase.CREATION));
            }
            finally
            {
                tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(originalTransformationPlane);
            }

            // The mapping is written only when both the plate and the boolean cut were inserted.
            if (insertHasWentOkOrNot)
            {
                string gid = tsObj.Identifier.GUID.ToString();
                GuidMapper.AddMemberMapping(gid, ismObj.Id);
            }
        }

        /// <summary>
        /// Returns the surfaces keyed by Tekla identifier ID, each with its modifier plates. Plates
        /// become modifiers in three passes: plates whose GUID maps to an ISM shadow-model
        /// modifier, plates coplanar with and lying inside another plate, and operative parts of
        /// existing boolean cuts.
        /// </summary>
        public static Dictionary<int, SurfaceBean> GetSurfaceWithModifier(Tekla.Structures.Model.Model tsModel, IIsmModel ismModel, ModelObjectEnumerator modelObjectEnumerator, ModelObjectEnumerator booleanPartEnumerator)
        {
            var surfaceBeanList = new Dictionary<int, SurfaceBean>();
            var contourPlateList = new List<ContourPlate>();

            // Every contour plate starts out as its own surface; later passes remove the ones that
            // turn out to be modifiers.
            while (modelObjectEnumerator.MoveNext())
            {
                var cp = modelObjectEnumerator.Current as ContourPlate;
                if (cp != null)
                {
                    contourPlateList.Add(cp);
                    surfaceBeanList.Add(cp.Identifier.ID, new SurfaceBean(cp));
                }
            }

            List<ContourPlate> contourPlateModifiers = new List<ContourPlate>();
            // Plates whose GUID maps to a modifier of the ISM shadow model are taken out of the
            // surfaces and kept as known modifiers for the geometric test below.
            if (ismModel.ShadowModel != null)
            {
                var modifierList = ismModel.ShadowModel.GetSurfaceMemberModifiers();
              
                foreach (IIsmSurfaceMemberModifier modifier in modifierList)
                {
                    var ismParentGuid = modifier.Id;
                    var parentTsGuid = GuidMapper.GetTeklaMemberGuidByIsmGuid(ismParentGuid);
                    if (parentTsGuid != null)
                    {
                        var parentTsObj =
                            contourPlateList.Where(o => o.Identifier.GUID.ToString() == parentTsGuid).FirstOrDefault();
                        if (parentTsObj != null)
                        {
                            contourPlateModifiers.Add(parentTsObj);
                            contourPlateList.Remove(parentTsObj);
                            surfaceBeanList.Remove(parentTsObj.Identifier.ID);
                        }
                    }
                }
            }
            

            // Each remaining plate is tested against each known modifier: parallel, zero plane
            // distance, then the smaller plate's projection lying inside the bigger one; any
            // failed test skips the pair.
            for (int i = 0; i < contourPlateList.Count; i++)
            {
                var cp1 = contourPlateList[i];
                for (int j = 0; j < contourPlateModifiers.Count; j++)
                {
                    var cp2 = contourPlateModifiers[j];
                    // test if it's parallel
                    var IsParallel = GeometricUtils.AreCpParallel(cp1, cp2);
                    if (!IsParallel)
                    {
                        Logger.Debug("shearHead check - cp1:" + cp1.Identifier.ID + " cp2:" + cp2.Identifier.ID + " are not parallel");
                        continue;
                    }

                    var IsDistanceZero = GeometricUtils.IsCpPlaneDistanceEqualToZero(cp1, cp2);
                    if (!IsDistanceZero)
                    {
                        Logger.Debug("shearHead check - cp1:" + cp1.Identifier.ID + " cp2:" + cp2.Identifier.ID + " are too distant");
                        continue;
                    }

                    // get area of projection
                    double areaCp1 = 0;
                    // Areas come from the AREA report property; a plate whose property is not read
                    // keeps 0.
                    cp1.GetReportProperty("AREA", ref areaCp1);

                    double areaCp2 = 0;
                    cp2.GetReportProperty("AREA", ref areaCp2);

                    ContourPlate smallCp = cp1; 
                    ContourPlate bigCp = cp2;

                    // With areas 4 and 1 the second plate is the small one; on equal areas cp1
                    // stays the small one.
                    if(areaCp2 < areaCp1)
                    {
                        smallCp = cp2;
                        bigCp = cp1;
                    }

                    var IsInlcuded = GeometricUtils.IsCp1ProjectionFullyIncludedInCp2(smallCp, bigCp);
                    if (!IsInlcuded)
                    {
                        Logger.Debug("shearHead check - cp1:" + cp1.Identifier.ID + " cp2:" + cp2.Identifier.ID + " projection in not included");
                        continue;
                    }

                    Logger.Debug("shearHead check - cp1:" + cp1.Identifier.ID + " cp2:" + cp2.Identifier.ID + " MODIFIER case !");
                   
                    // The smaller plate stops being a surface and is listed as a modifier of the
                    // bigger plate's bean.
                    surfaceBeanList.Remove(smallCp.Identifier.ID);
                    surfaceBeanList[bigCp.Identifier.ID].ModifierList.Add(smallCp);
                    // Once cp1 has itself been turned into a modifier, the inner loop ends and the
                    // next plate is tested.
                    if (smallCp == cp1)
                    {
                        break;
                    }
                }
            }
            
            // Boolean cuts whose operative part is a contour plate add that plate as a modifier of
            // their father, but only when the father is still a surface in the dictionary.
            while (booleanPartEnumerator.MoveNext())
            {
                var bp = booleanPartEnumerator.Current as BooleanPart;
                if (bp != null)
                {
                    if (bp.OperativePart is ContourPlate && bp.Type == BooleanPart.BooleanTypeEnum.BOOLEAN_CUT)
                    {
                        var cp2 = bp.OperativePart as ContourPlate;
                        var fatherIdentifier = bp.Father.Identifier.ID;
                        if (surfaceBeanList.ContainsKey(fatherIdentifier))
                        {
                            surfaceBeanList[fatherIdentifier].ModifierList.Add(cp2);
                        }
                    }
                }
            }
            
            return surfaceBeanList;
        }

        /// <summary>
        /// Turns a Tekla depth offset in millimetres into an ISM offset in metres, using the Depth
        /// setting and whether the modifier lies below the surface. Below the surface: FRONT keeps
        /// the offset, BEHIND gives -offset + thickness, MIDDLE adds half the thickness. Otherwise:
        /// FRONT subtracts the thickness, BEHIND negates, MIDDLE subtracts half. Example: below,
        /// BEHIND, offset 10, thickness 0.2 m gives -10 + 200 = 190, returned as 0.19.
        /// </summary>
        public static double CalculateDepthOffsetTsToIsm(ContourPlate tsCpModifier, ContourPlate tsCpSurface, double ismSurfaceThickness)
        {
            Position origPosition = tsCpModifier.Position;
            // Rounded to three decimals in millimetres before the depth rules are applied.
            double offset = Math.Round(tsCpModifier.Position.DepthOffset, 3);
            if (GeometricUtils.IsModifierBelow(tsCpModifier, tsCpSurface))
            {
                // ok for middle, onplane
                // need to add surface ism thickness
                if (origPosition.Depth != Position.DepthEnum.FRONT)
                {
                    if (origPosition.Depth == Position.DepthEnum.BEHIND)
                    {
                        // The parent thickness arrives in metres and is scaled to millimetres to
                        // match the Tekla offset.
                        offset = -1.0 * offset + ismSurfaceThickness * 1000;
                    }
                    else if (origPosition.Depth == Position.DepthEnum.MIDDLE)
                    {
                        offset += (ismSurfaceThickness * 1000) / 2;
                    }
                }
            }
            else
            {

                // ok for middle, onplane
                // need to remove ism thickness
                if (origPosition.Depth == Position.DepthEnum.FRONT)
                {
                    offset -= ismSurfaceThickness * 1000;
                }
                else if (origPosition.Depth == Position.DepthEnum.BEHIND)
                {
                    offset = -1.0 * offset;
                }
                else if (origPosition.Depth == Position.DepthEnum.MIDDLE)
                {
                    offset -= (ismSurfaceThickness * 1000) / 2;
                }
            }

            // convert to m (from mm) for ISM
            return offset / 1000.0;
        }

        /// <summary>
        /// Reverses the ISM offset into a Tekla depth offset for the Depth already set on the
        /// plate, with the parent thickness in the same unit as the offset. FRONT and MIDDLE push
        /// the offset away from its sign, BEHIND pushes it further along its sign: with thickness
        /// 200, offset 50 becomes -150 for FRONT, 250 for BEHIND and -50 for MIDDLE. Zero counts as
        /// non-negative, so 0 becomes -200 for FRONT.
        /// </summary>
        public static double CalculateDepthOffsetIsmtoTs(ContourPlate tsCpModifier, IIsmSurfaceMemberModifier ismObj, double parentSurfaceThickness)
        {
            double offset = PositionMapper.IsmToTsOffset(ismObj.Offset, ismObj.PlacementSurface);

            if (Math.Abs(offset) < Tolerance)
            {
                offset = 0;
            }

            if (tsCpModifier.Position.Depth == Position.DepthEnum.FRONT)
            {
                // reverse sign
                var sign = offset >= 0 ? -1 : 1;
                offset += sign * parentSurfaceThickness;
            }
            else if (tsCpModifier.Position.Depth == Position.DepthEnum.BEHIND)
            {
                // keep sign
                var sign = offset >= 0 ? 1 : -1;
                offset += sign * parentSurfaceThickness;
            }
            else if (tsCpModifier.Position.Depth == Position.DepthEnum.MIDDLE)
            {
                // reverse sign
                var sign = offset >= 0 ? -1 : 1;
                offset += sign * parentSurfaceThickness / 2;
            }

            return offset;
        }

        private static void IsmToTsInsertOrUpdate(Tekla.Structures.Model.Model tsModel, IIsmSurfaceMemberModifier ismObj, ContourPlate tsObj, ContourPlate parentTsObj, Contour contourToUse)
        {
            // Both callers here pass a contour, so the ISM boundary is converted only when null is
            // given.
            if (contourToUse == null)
            {
                IIsmCurve3D boundary = ismObj.GetPlanarBoundary();
                Contour contour = ContourMapper.IsmToTs(boundary);
                tsObj.Contour = contour;
            }
            else {
                tsObj.Contour = contourToUse;
            }

            tsObj.Material.MaterialString = MaterialMapper.IsmToTs(ismObj.Material);
            // because we need a parent to compute the offset yet ism thickness is the same available on the core directly;
            string ismParentGuid = ismObj.SurfaceMember.Id;
            string parentTsGuid = GuidMapper.GetTeklaMemberGuidByIsmGuid(ismParentGuid);
            // The parent plate is looked up again from the ISM parent id so that its profile can
            // supply the thickness in Tekla units.
            ContourPlate parentCP = tsModel.SelectModelObject(tsModel.GetIdentifierByGUID(parentTsGuid)) as ContourPlate;
            double firstParamOfProfile = ProfileMapper.GetFirstParamOfProfile(parentCP.Profile.ProfileString);
            // The parent's first profile parameter goes in negated to build the modifier profile
            // from the ISM thickness, and unchanged as the parent thickness for the depth offset.
            Profile profile = ProfileMapper.IsmThicknessToTsProfile(ismObj.Thickness, -firstParamOfProfile);

            // When the ISM thickness yields no profile, a profile with a blank string is used so
            // the plate still gets a Profile object.
            if (profile == null)
            {
                Logger.Debug("no valid thickness for ism object: " + ismObj.Id);
                profile = new Profile();
                profile.ProfileString = " ";
            }

            tsObj.Profile = profile;

            // Depth has to be set before the next line, because CalculateDepthOffsetIsmtoTs picks
            // its branch from tsObj.Position.Depth.
            tsObj.Position.Depth = PositionMapper.IsmToTsPlacementSurface(ismObj.PlacementSurface);
            tsObj.Position.DepthOffset = CalculateDepthOffsetIsmtoTs(tsObj, ismObj, firstParamOfProfile);
        }
    }
}
