/*
 * Converts Tekla Structures pad footings and panels into ISM surface members. TsToIsm picks the
 * source geometry. With no analysis areas, it reads the physical part's solid, picks a face and
 * turns that face's first vertex loop into one contour. Otherwise it builds one contour per
 * analysis area, ordered by area ID. Each contour is wrapped in a ContourPlate that carries the
 * material and a thickness-based profile. AddSurfacePanel then creates the ISM member, sets its
 * boundary, placement, material, system kind, thickness and use, and records a GUID mapping when
 * none exists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using log4net;

using Tekla.Structures.Model;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Analysis;

using Bentley.Structural.Ism.Api_5_0;

using BravoLia.TsIsmCore.Data.Handler;
using BravoLia.TsIsmCore.Model.Bean;
using BravoLia.TsIsmCore.Settings;
using BravoLia.TsIsmCore.Util;

using BravoLia.TsIsmCore.Data.Handler.Impl;

using Solid = Tekla.Structures.Model.Solid;
using Face = Tekla.Structures.Solid.Face;
using Loop = Tekla.Structures.Solid.Loop;
using CoordinateSystem = Tekla.Structures.Geometry3d.CoordinateSystem;
using Vector = Tekla.Structures.Geometry3d.Vector;

namespace BravoLia.TsIsmCore.Model.Mapper
{
    /// <summary>
    /// Holds only static members and a logger, so the class keeps nothing between calls.
    /// </summary>
    public class PanelMapper
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(PanelMapper));

        /// <summary>
        /// A null AnalysisPart or one with zero areas sends the part through its physical solid and
        /// gives at most one panel. Any area count above zero sends it through the analysis areas
        /// and gives one panel per area.
        /// </summary>
        public static void TsToIsm(Tekla.Structures.Model.Model tsModel, IIsmModel ismModel, MemberBean tsObj, bool isUDATransferRequested)
        {
            if (tsObj.AnalysisPart == null || tsObj.AnalysisPart.AnalysisAreas.Count == 0)
            {
                TsToIsmFromPhysicalPart(tsModel, ismModel, tsObj, isUDATransferRequested);
            } else
            {
                TsToIsmFromAnalysisPart(tsModel, ismModel, tsObj, isUDATransferRequested);
            }
        }

        public static void IsmToTsUpdate(Tekla.Structures.Model.Model tsModel, IIsmCurveMember ismObj)
        {
        }

        public static void IsmToTsInsert(Tekla.Structures.Model.Model tsModel, IIsmCurveMember ismObj)
        {
        }

        private static void TsToIsmFromPhysicalPart(Tekla.Structures.Model.Model tsModel, IIsmModel ismModel, MemberBean tsObj, bool isUDATransferRequested)
        {
            // Only beams are handled on this path; any other ModelPart type produces no panel and
            // no error message.
            Beam tsObjBeam = tsObj.ModelPart as Beam;
            if(tsObjBeam == null)
            {
                return;
            }

            // Contours for pads
            ContourPlate contour=null;
            // Pad footings take the face whose normal points along world +Z. Other beams take the
            // face normal to their own local XY plane and are flattened onto that plane.
            if(tsObjBeam.Type == Beam.BeamTypeEnum.PAD_FOOTING)
            {
                contour = GetContourForPadFootingFromPhysicalPart(tsObj);
            } else
            {
                contour = GetContourForPanelFromPhysicalPart(tsObj);
            }
            if(contour == null)
            {
                return;
            }

            // A null result from the GUID lookup is passed on, so AddSurfacePanel records the new
            // member's Id against this Tekla GUID.
            string tsGuid = tsModel.GetGUIDByIdentifier(tsObjBeam.Identifier);
            string ismGuid = GuidMapper.GetIsmPanelGuidByTeklaGuid(tsGuid);

            // Save a SurfacePanel for each Contour
            AddSurfacePanel(ismModel, tsGuid, ismGuid, contour, tsObj, isUDATransferRequested);
        }

        private static void TsToIsmFromAnalysisPart(Tekla.Structures.Model.Model tsModel, IIsmModel ismModel, MemberBean tsObj, bool isUDATransferRequested)
        {
			// Save a SurfacePanel for each AnalysisArea
            IDictionary<int, Contour> contours = GetContoursForPanelSortedByAreaId(tsObj);

            // Thickness is read once from the part's PROFILE.WIDTH report property and reused for
            // every area's profile.
            double thickness = 0;
            tsObj.ModelPart.GetReportProperty("PROFILE.WIDTH", ref thickness);

            Part tsObjPart = tsObj.ModelPart as Part;
            if(tsObjPart == null)
            {
                return;
            }

            // index counts areas in ascending area ID order, because the contours come from a
            // SortedDictionary. The first area keeps the plain Tekla GUID and later ones get -1,
            // -2 and so on. Example: for part GUID G, areas with IDs 7, 3 and 12 are visited as 3,
            // 7, 12 and receive G, G-1 and G-2.
            int index = 0;
            foreach (KeyValuePair<int, Contour> item in contours)
            {
                ContourPlate contour = new ContourPlate();
                // Each plate takes the part's Material, and its Position is left at the default;
                // no depth is set here, unlike for pad footings.
                contour.Material = tsObjPart.Material;
                string suffix = index.ToString();

                Contour panel = item.Value;
                contour.Contour = panel;
                string tsGuid = tsModel.GetGUIDByIdentifier(tsObj.ModelPart.Identifier);
                if (index > 0)
                {
                    tsGuid = tsGuid + "-" + suffix;
                }

                string ismGuid = GuidMapper.GetIsmPanelGuidByTeklaGuid(tsGuid);

                // When no profile can be built from the thickness, a profile whose string is a
                // single space is used instead, so every plate carries a Profile.
                Profile profileTs = ProfileMapper.TsThicknessToTsProfile(thickness, 0d);
                if(profileTs == null)
                {
                    Logger.Debug("no valid thickness for ism object: " + tsObjPart.Identifier.ID);
                    profileTs = new Profile();
                    profileTs.ProfileString = " ";
                }
                contour.Profile = profileTs;
                AddSurfacePanel(ismModel, tsGuid,ismGuid, contour, tsObj, isUDATransferRequested);
                ++index;
            }
        }

        private static ContourPlate GetContourForPadFootingFromPhysicalPart(MemberBean memberBean)
        {
            Beam physicalBeam = memberBean.ModelPart as Beam;
            Contour panel = new Contour();

            double thickness = 0;
            physicalBeam.GetReportProperty("PROFILE.WIDTH", ref thickness);

            // This method is called only from TsToIsmFromPhysicalPart, which runs only when there
            // are no analysis areas, so the solid branch is the one taken there. The else branch
            // uses the nodes of the first analysis area.
            if (memberBean.AnalysisPart == null || memberBean.AnalysisPart.AnalysisAreas.Count == 0)
            {
                Solid numericalSolid = physicalBeam.GetSolid();
                CoordinateSystem coordinateSystemOfSimplyfiedAnalysisBeam = physicalBeam.GetCoordinateSystem();
                TransformationPlane physicalModelTransformationToWold = new TransformationPlane(coordinateSystemOfSimplyfiedAnalysisBeam);

                // Only the direction of this vector matters for the angle test, so the length 1000
                // has no effect. A face passes when its normal is within 0.0001 radians of world
                // +Z, that is, when it faces straight up.
                Vector normalOnWorldXYPlane = new Vector(0,0,1000);
                Face validFace = null;
                Face face = null;
                Tekla.Structures.Solid.FaceEnumerator faceEnumerator = numericalSolid.GetFaceEnumerator();
                // The loop does not stop at a match, so when several faces qualify, the last one
                // enumerated wins.
                while (faceEnumerator.MoveNext())
                {
                    face = faceEnumerator.Current;

                    if (face != null && face.Normal.GetAngleBetween(normalOnWorldXYPlane) < 0.0001)
                    {
                        validFace = face;
                    }
                }
                panel = new Contour();
                Tekla.Structures.Solid.LoopEnumerator loopEnumerator = validFace.GetLoopEnumerator();
                {
                    // Only the first loop of the chosen face is read; any further loops are
                    // ignored.
                    if (loopEnumerator.MoveNext())
                    {
                        Loop vertexLoop = loopEnumerator.Current;
                        if (vertexLoop != null)
                        {
                            Tekla.Structures.Solid.VertexEnumerator vertexEnumerator = vertexLoop.GetVertexEnumerator();
                            while (vertexEnumerator.MoveNext())
                            {
                                Point p = vertexEnumerator.Current;
                                if (p != null)
                                {
                                    // The point goes to the part's local system and back to global
                                    // with Z left unchanged, so the footing outline keeps the
                                    // height of the chosen face.
                                    Point vertexPositionInThePhysicalModel = physicalModelTransformationToWold.TransformationMatrixToLocal.Transform(p);
                                    Point vertexPositionInAnalysisModel = physicalModelTransformationToWold.TransformationMatrixToGlobal.Transform(vertexPositionInThePhysicalModel);;
                                    ContourPoint cp = new ContourPoint();
                                    cp.SetPoint(vertexPositionInAnalysisModel);
                                    panel.AddContourPoint(cp);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                AnalysisArea analysisArea = memberBean.AnalysisPart.AnalysisAreas[0];
                foreach (AnalysisPosition analysisPosition in analysisArea.Area.Positions)
                {
                    // Contour points 2D
                    ContourPoint cp = new ContourPoint();
                    cp.SetPoint(analysisPosition.Node.Position);
                    panel.AddContourPoint(cp);
                }
            }

            ContourPlate contour = new ContourPlate();
            contour.Material.MaterialString = physicalBeam.Material.MaterialString;
            contour.Contour = panel;
            // Only footings set depth FRONT here. PositionMapper later turns this Position into
            // the ISM placement surface and offset.
            contour.Position.Depth = Position.DepthEnum.FRONT;

            // This is the same fallback as for panels: without a valid profile for the thickness,
            // a single-space profile is used and the part ID is logged.
            Profile defaultTsItemToRetrunIfTransformationFails = ProfileMapper.TsThicknessToTsProfile(thickness, 0d);
            if (defaultTsItemToRetrunIfTransformationFails == null)
            {
                Logger.Debug("no valid thickness for ism object: " + memberBean.ModelPart.Identifier.ID); 
                defaultTsItemToRetrunIfTransformationFails = new Profile();
                defaultTsItemToRetrunIfTransformationFails.ProfileString = " ";
            }
            contour.Profile = defaultTsItemToRetrunIfTransformationFails;

            return contour;
        }

        private static ContourPlate GetContourForPanelFromPhysicalPart(MemberBean memberBean)
        {
            Beam physicalBeam = memberBean.ModelPart as Beam;
            Contour panel = new Contour();
            double thickness = 0;
            physicalBeam.GetReportProperty("PROFILE.WIDTH", ref thickness);

            // The solid is read when there is no analysis part or the analysis part has no
            // areas.
            if (memberBean.AnalysisPart == null || memberBean.AnalysisPart.AnalysisAreas.Count == 0)
            {
                Solid numericalSolid = physicalBeam.GetSolid();
                CoordinateSystem coordinateSystemOfSimplyfiedAnalysisBeam = physicalBeam.GetCoordinateSystem();
                TransformationPlane physicalModelTransformationToWold = new TransformationPlane(coordinateSystemOfSimplyfiedAnalysisBeam);

                // The cross product of the local X and Y axes is normal to both. The chosen face
                // is therefore one parallel to the part's local XY plane.
                Vector presumedPlaneNormal = coordinateSystemOfSimplyfiedAnalysisBeam.AxisX.Cross(coordinateSystemOfSimplyfiedAnalysisBeam.AxisY);
                Face validFace = null;
                Face face = null;
                Tekla.Structures.Solid.FaceEnumerator faceEnumerator = numericalSolid.GetFaceEnumerator();
                while (faceEnumerator.MoveNext())
                {
                    face = faceEnumerator.Current;

                    // As with footings, the last face that passes the test is kept.
                    if (face != null && face.Normal.GetAngleBetween(presumedPlaneNormal) < 0.0001)
                    {
                        validFace = face;
                    }
                }
                panel = new Contour();
                Tekla.Structures.Solid.LoopEnumerator loopEnumerator = validFace.GetLoopEnumerator();
                {
                    if (loopEnumerator.MoveNext())
                    {
                        Loop vertexLoop = loopEnumerator.Current;
                        if (vertexLoop != null)
                        {
                            Tekla.Structures.Solid.VertexEnumerator vertexEnumerator = vertexLoop.GetVertexEnumerator();
                            while (vertexEnumerator.MoveNext())
                            {
                                Point p = vertexEnumerator.Current;
                                if (p != null)
                                {
                                    Point vertexPositionInThePhysicalModel = physicalModelTransformationToWold.TransformationMatrixToLocal.Transform(p);
                                    // Zeroing local Z projects each vertex onto the local XY plane
                                    // before it returns to global coordinates. Example: a vertex
                                    // at local (500, 200, 150) becomes (500, 200, 0), so the
                                    // outline lies on the part's reference plane rather than on
                                    // the face.
                                    vertexPositionInThePhysicalModel.Z = 0;
                                    Point vertexPositionInAnalysisModel = physicalModelTransformationToWold.TransformationMatrixToGlobal.Transform(vertexPositionInThePhysicalModel); ;
                                    ContourPoint cp = new ContourPoint();
                                    cp.SetPoint(vertexPositionInAnalysisModel);
                                    panel.AddContourPoint(cp);
                                }
                            }
                        }
                    }
                }
            }
            else if (memberBean.AnalysisPart.AnalysisAreas.Count > 0)
            {
                // Only the first analysis area is used here; parts with several areas are handled
                // by TsToIsmFromAnalysisPart.
                AnalysisArea analysisArea = memberBean.AnalysisPart.AnalysisAreas[0];
                foreach (AnalysisPosition analysisPosition in analysisArea.Area.Positions)
                {
                    // Contour points 2D
                    ContourPoint cp = new ContourPoint();
                    cp.SetPoint(analysisPosition.Node.Position);
                    panel.AddContourPoint(cp);
                }
            }

            // No depth is set for panels, so Position keeps its default before PositionMapper
            // reads it.
            ContourPlate contour = new ContourPlate();
            contour.Material.MaterialString = physicalBeam.Material.MaterialString;
            contour.Contour = panel;

            Profile defaultTsItemToRetrunIfTransformationFails = ProfileMapper.TsThicknessToTsProfile(thickness, 0d);
            if (defaultTsItemToRetrunIfTransformationFails == null)
            {
                Logger.Debug("no valid thickness for ism object: " + memberBean.ModelPart.Identifier.ID); 
                defaultTsItemToRetrunIfTransformationFails = new Profile();
                defaultTsItemToRetrunIfTransformationFails.ProfileString = " ";
            }
            contour.Profile = defaultTsItemToRetrunIfTransformationFails;

            return contour;
        }

        /// <summary>
        /// Builds contours keyed by area ID. With a null AnalysisPart it reads the solid as in the
        /// panel case and stores one projected contour under key 0. With areas it stores one
        /// contour per area under that area's ID. An AnalysisPart with no areas yields an empty
        /// dictionary, so the caller adds no panels.
        /// </summary>
        private static IDictionary<int, Contour> GetContoursForPanelSortedByAreaId(MemberBean memberBean)
        {
            Part tsObjAreaPart = memberBean.ModelPart as Part;
            // SortedDictionary keeps the keys ascending, which fixes the order in which
            // TsToIsmFromAnalysisPart hands out GUID suffixes.
            IDictionary<int, Contour> contours = new SortedDictionary<int, Contour>();
            
            double thickness = 0;
            tsObjAreaPart.GetReportProperty("PROFILE.WIDTH", ref thickness);

            if (memberBean.AnalysisPart == null)
            {
                Solid numericalSolid = tsObjAreaPart.GetSolid();
                CoordinateSystem coordinateSystemOfSimplyfiedAnalysisBeam = tsObjAreaPart.GetCoordinateSystem();
                TransformationPlane physicalModelTransformationToWold = new TransformationPlane(coordinateSystemOfSimplyfiedAnalysisBeam);

                Vector presumedPlaneNormal = coordinateSystemOfSimplyfiedAnalysisBeam.AxisX.Cross(coordinateSystemOfSimplyfiedAnalysisBeam.AxisY);
                Face validFace = null;
                Face face = null;
                Tekla.Structures.Solid.FaceEnumerator faceEnumerator = numericalSolid.GetFaceEnumerator();
                while (faceEnumerator.MoveNext())
                {
                    face = faceEnumerator.Current;

                    if (face != null && face.Normal.GetAngleBetween(presumedPlaneNormal) < 0.0001)
                    {
                        validFace = face;
                    }
                }
                Contour panel = new Contour();
                Tekla.Structures.Solid.LoopEnumerator loopEnumerator = validFace.GetLoopEnumerator();
                {
                    if (loopEnumerator.MoveNext())
                    {
                        Loop vertexLoop = loopEnumerator.Current;
                        if (vertexLoop != null)
                        {
                            Tekla.Structures.Solid.VertexEnumerator vertexEnumerator = vertexLoop.GetVertexEnumerator();
                            while (vertexEnumerator.MoveNext())
                            {
                                Point p = vertexEnumerator.Current;
                                if (p != null)
                                {
                                    Point vertexPositionInThePhysicalModel = physicalModelTransformationToWold.TransformationMatrixToLocal.Transform(p);
                                    vertexPositionInThePhysicalModel.Z = 0;
                                    Point vertexPositionInAnalysisModel = physicalModelTransformationToWold.TransformationMatrixToGlobal.Transform(vertexPositionInThePhysicalModel);
                                    ContourPoint cp = new ContourPoint();
                                    cp.SetPoint(vertexPositionInAnalysisModel);
                                    panel.AddContourPoint(cp);
                                }
                            }
                        }
                    }
                }
                // Key 0 marks the single contour taken from the solid.
                contours.Add(0, panel);
            }
            else if (memberBean.AnalysisPart.AnalysisAreas.Count > 0)
            {
                foreach (AnalysisArea analysisArea in memberBean.AnalysisPart.AnalysisAreas)
                {
                    Contour panel = new Contour();                    
                    foreach (AnalysisPosition analysisPosition in analysisArea.Area.Positions)
                    {
                        // Contour points 2D
                        ContourPoint cp = new ContourPoint();
                        // Area node positions are used as they are, with no projection onto a
                        // plane.
                        cp.SetPoint(analysisPosition.Node.Position);
                        panel.AddContourPoint(cp);
                    }
                    // Add throws on a repeated key, so the area IDs within one part must be
                    // distinct.
                    contours.Add(analysisArea.ID.ID, panel);
                }
            }

            return contours;
        }

        /// <summary>
        /// Returns false and reports a creation error when the plate's material does not map to a
        /// surface member material. Otherwise it creates and fills the ISM member and returns true.
        /// </summary>
        private static bool AddSurfacePanel(IIsmModel ismModel, string tsGuid, string ismGuid, ContourPlate panel, MemberBean originalTSObject, bool isUDATransferRequested)
        {
            IIsmSurfaceMemberMaterial material = MaterialMapper.TsToIsm(panel.Material, ismModel) as IIsmSurfaceMemberMaterial;
            if(material == null)
            {
                Logger.Debug("skip panel for invalid material");
                ConversionMessageCenter.AddErrorMessage(new ConversionMessageInfo(tsGuid, ConversionMessageObjectType.PANEL, ConversionMessageUseCase.CREATION));
                return false;
            }

            // The member has to exist before the mapping is written, because a null ismGuid is
            // replaced by the Id that the ISM model gives the new member.
            IIsmSurfaceMember panelIsm = ismModel.AddSurfaceMember(ismGuid);
            if (ismGuid == null)
            {
                GuidMapper.AddPanelMapping(tsGuid, panelIsm.Id);
            }

            // The contour points become ISM points and then a closed polyline. The boundary is set
            // before placement, offset and AdjustIsmSurfaceMemberBoundary act on the member.
            IIsmPoint3D[] v3d = ContourMapper.TsToIsm(panel.Contour);
            panelIsm.SetPlanarBoundary(BravoLia.TsIsmCore.Data.Handler.Impl.IsmDataHandler.Api.GeometryApi.NewClosedPolyline3D(v3d));

            panelIsm.PlacementSurface = PositionMapper.TsToIsmPlacementSurface(panel.Position);
            panelIsm.Offset = PositionMapper.TsToIsmDepthOffset(panel.Position);
             
            GeometricUtils.AdjustIsmSurfaceMemberBoundary(panelIsm);

            panelIsm.Material = material as IIsmSurfaceMemberMaterial;
            panelIsm.SystemKind = SystemKindMapper.TsToIsmSurfaceMemberSystemKind(panel, material);
            // The shadow system kind is copied only when the model has a shadow model, after the
            // mapped value has been set.
            if(ismModel.ShadowModel != null)
            {
                panelIsm.CopyCompatibleShadowSystemKind();
            }
            // UDAs
            double thickness = ProfileMapper.GetPanelThickness(originalTSObject);
            // GetPanelThickness reads the original part, not the plate profile. The result is
            // divided by 1000, turning Tekla millimetres into metres: for example, 250 becomes
            // 0.25.
            panelIsm.Thickness = thickness / 1000;
            // Use is decided after the boundary is set and adjusted, so the boundary-based
            // fallback in TsToIsmManageUse works on the final outline.
            TsToIsmManageUse(ismModel, panelIsm, panel, originalTSObject);
            // UDAs are copied only when requested, as the last step for the member.
            if (isUDATransferRequested)
            {
                UserDefinedAttributeHandler.AssignUDAToPanel(originalTSObject, panelIsm);
            }            
            return true;
        }

        /// <summary>
        /// Pad footing beams get Footing. Panel beams whose analysis class is GENERIC get Dampener,
        /// and those with SPRING get Spring. Other panel beams, and a null originalTsObject, fall
        /// back to SetUseBasedOnBoundary. Parts that are not beams, or beams of other types, leave
        /// Use unchanged.
        /// </summary>
        private static void TsToIsmManageUse(IIsmModel ismModel, IIsmSurfaceMember ismObj, ContourPlate tsObj, MemberBean originalTsObject)
        {
            bool calculateUseWithTheta = false;
            if(originalTsObject != null)
            {
                if(originalTsObject.ModelPart is Beam)
                {
                    Beam physicalBeam = originalTsObject.ModelPart as Beam;
                    if (physicalBeam.Type == Beam.BeamTypeEnum.PAD_FOOTING)
                    {
                        ismObj.Use = IsmSurfaceMemberUse.Footing;
                    }
                    else if(physicalBeam.Type == Beam.BeamTypeEnum.PANEL)
                    {
                        // AnalysisPart is checked for null on each branch, so panels without an
                        // analysis part reach the boundary-based fallback.
                        if(originalTsObject.AnalysisPart != null && originalTsObject.AnalysisPart.AnalysisPartAnalysisProperties.AnalysisClass == Tekla.Structures.Analysis.AnalysisPartAnalysisProperties.AnalysisClassEnum.GENERIC)
                        {
                            ismObj.Use = IsmSurfaceMemberUse.Dampener;
                        }
                        else if(originalTsObject.AnalysisPart != null && originalTsObject.AnalysisPart.AnalysisPartAnalysisProperties.AnalysisClass == Tekla.Structures.Analysis.AnalysisPartAnalysisProperties.AnalysisClassEnum.SPRING)
                        {
                            ismObj.Use = IsmSurfaceMemberUse.Spring;
                        }
                        else
                        {
                            if(ismModel.ShadowModel != null)
                            {
                                // The shadow Use is copied first and may then be overwritten by
                                // SetUseBasedOnBoundary. If that call throws, the copied value
                                // remains.
                                ismObj.CopyShadowProperty("Use");
                            }
                            calculateUseWithTheta = true;
                        }
                    }                    
                }
            }
            else
            {
                calculateUseWithTheta = true;
            }

            if(calculateUseWithTheta)
            {
                // Any exception from the boundary-based calculation is caught and logged. The
                // conversion of this panel still completes, and Use keeps whatever value it had
                // before.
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
    }
}
