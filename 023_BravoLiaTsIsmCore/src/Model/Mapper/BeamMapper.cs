using System;
using System.Collections.Generic;
using Bentley.Structural.Ism.Api_5_0;
using BravoLia.TsIsmCore.Util;
using Tekla.Structures.Model;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Analysis;
using BravoLia.TsIsmCore.Settings;
using BravoLia.TsIsmCore.Data.Handler;
using BentleyCreator = BravoLia.TsIsmCore.Data.Handler.Impl.IsmDataHandler;
using TsEnum = Tekla.Structures.Model.Position;
using BravoLia.TsIsmCore.Model.Bean;

using log4net;

namespace BravoLia.TsIsmCore.Model.Mapper
{
    /// <summary>
    /// Static helper: every method receives the Tekla model and the ISM objects as arguments, and
    /// the logger is the only field.
    /// </summary>
    public class BeamMapper
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(BeamMapper));

        /// <summary>
        /// Exports one straight Tekla beam and returns the new ISM curve member.
        /// memberBean.ModelPart must be a Beam: otherwise the as-cast yields null and the first
        /// Identifier access throws. A location error is logged and export goes on, so the member
        /// can be returned without a Location.
        /// </summary>
        public static IIsmCurveMember TsToIsmBeam(Tekla.Structures.Model.Model tsModel, IIsmModel ismModel, MemberBean memberBean, ModelInformation modelInformation )
        {
            // The three request flags are read once here; further down they decide whether UDAs,
            // story and end reactions are exported.
            bool isUdaRequested = modelInformation.IsUdaRequested;
            bool isPhaseSynchronizationRequested = modelInformation.IsPhaseSynchronizationRequested;
            bool isEndReactionRequested = modelInformation.IsEndReactionRequested;

            Beam tsObj = memberBean.ModelPart as Beam ;
            // Can be null for a part with no analysis counterpart; end reactions are then skipped.
            AnalysisPart analysisPart = memberBean.AnalysisPart;

            String teklaMemberGuid = tsModel.GetGUIDByIdentifier(tsObj.Identifier);
            // Stays null when GuidMapper has no entry for the Tekla GUID; AddCurveMember then
            // receives null, and the new member's Id is recorded as the mapping right after it is
            // created.
            String ismObjGuid = null;

            // find mapping in guid mapping file
            ismObjGuid = GuidMapper.GetIsmMemberGuidByTeklaGuid(teklaMemberGuid);

            // construct material from profile
            IIsmMaterial ismMaterial = MaterialMapper.TsToIsm(tsObj.Material, ismModel) as IIsmCurveMemberMaterial;
            // A null material is only logged: the member is still built and ends up with a null
            // Material. The cast also turns any material that is not a curve-member material into
            // null.
            if (ismMaterial == null)
            {
                Logger.Debug("beam " + teklaMemberGuid + " has an invalid material");
            }

            String profileString = tsObj.Profile.ProfileString;
            String profileStringHeadAndType = tsObj.Profile.ProfileString;

            // The empty start value matches none of the C, L or U codes tested in the mirror logic
            // below.
            String profileType = String.Empty;
            ((ModelObject) tsObj).GetReportProperty("PROFILE_TYPE", ref profileType);

            // build ism object
            IIsmCurveMember ismObj = ismModel.AddCurveMember(ismObjGuid);

            // create guidmapping if needed : guid ism not in guid mapping file
            if (ismObjGuid == null) GuidMapper.AddMemberMapping(teklaMemberGuid, ismObj.Id);

            // Saved so that the finally block puts the caller's work plane back whether or not
            // location mapping throws; the steps after the try, such as ProfileMapper and the
            // orientation query, then run in the original plane.
            TransformationPlane transformationPlaneBackup = tsModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();

            try
            {
                // exception thrown if position can't be represented in XZ plane of beam start
                // using Tekla's default algorithm
                // so we change the transformation to the beam plane
                TransformationPlane tempTransformationPlane = new TransformationPlane(tsObj.GetCoordinateSystem());
                // In the beam's own plane, the solid's minimum and maximum points read by
                // GetTsLocationSegmentInLocal are local values with X along the member axis, and
                // the same plane converts the result back to global.
                tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(tempTransformationPlane);
                // Select re-reads the beam from the model so that its geometry is reported in the
                // plane just set.
                tsObj.Select();

                // Origin of local ism repository is ism world origin, no Shift is needed
                ismObj.Location = GetTsLocationSegmentInLocal(tsObj, tempTransformationPlane);
                // Set the placement point flag
                ismObj.PlacementPoint = PositionMapper.TsToIsmPlacementPointInLocal(tsObj.Position);
            }
            catch (Exception ex)
            {
                // Logged and swallowed: the remaining attributes are still mapped.
                Logger.Error("cannot map TS object " + tsObj.Identifier.ID + " due to some errors", ex);
            }
            finally
            {
                tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(transformationPlaneBackup);
            }

            // Look for a valid material
            ismObj.Material = ismMaterial as IIsmCurveMemberMaterial;
            // determine section shape
            ismObj.Section = ProfileMapper.TsToIsm(tsObj, ismModel);
            // determine placement and orientation
            ismObj.Orientation = PointMapper.TsToIsm(GetTsModelObjectOrientationPoint(tsObj), 0.001);
            // determine use
            TsToIsmManageUse(ismModel, ismObj, memberBean);
            // determine UDA's
            if(isUdaRequested)
            {
                // UDA export receives the material computed at the start, which may be null.
                UserDefinedAttributeHandler.AssignUDAToBeam(ismObj, ismMaterial, tsObj);
            }
            // set phase
            if (isPhaseSynchronizationRequested)
            {
                // Story comes from the part's Tekla phase number through GuidMapper; see
                // TsToIsmManagePhase.
                TsToIsmManagePhase(ismModel, ismObj, tsObj);
            }
            // determine MirrorShapeAboutYAxis
            ismObj.MirrorShapeAboutYAxis = false;
            // Section is assigned just above, so these type tests see the final section. The flag
            // becomes true for parametric Shallow_C or Shallow_Z shapes, or for table sections
            // whose Tekla PROFILE_TYPE is C, L or U; otherwise it stays false.
            // IsmToTsCheckForMirrorAboutYAxis treats Shallow_C and Shallow_Z as mirrored by
            // default, so a parametric Shallow_C exported with true comes back without reversal.
            if (ismObj.Section is IIsmParametricSection)
            {
                IIsmParametricSection ismSection = ismObj.Section as IIsmParametricSection;
                if (ismSection.ParametricShapeKind() == IsmParametricShapeKind.Shallow_C ||
                    ismSection.ParametricShapeKind() == IsmParametricShapeKind.Shallow_Z)
                {
                    ismObj.MirrorShapeAboutYAxis = true;
                }
            }
            else if (ismObj.Section is IIsmTableSection)
            {
                if (profileType == "C" || profileType == "L" || profileType == "U")
                    ismObj.MirrorShapeAboutYAxis = true;
            }

            //set connection tags
            ConnectionCodeMapper.TsToIsmSetConnectionTags(tsObj, ismObj);



			//set the reaction end values
			if (isEndReactionRequested && analysisPart != null) {

				// Reactions are queried only when requested and when the member has an analysis
				// part. One buffer serves both ends, and each reaction property is written only
				// when its query reports success, so a failed end query leaves ReactionForceAtEnd
				// untouched.
				double tempValue = 0;

				// start value
				if (AnalysisResultsHandler.QueryEndReleaseAtStartResult(tsObj, ref tempValue)) {
					ismObj.ReactionForceAtStart = tempValue;
				}

				// end of beam value
				if (AnalysisResultsHandler.QueryEndReleaseAtEndResult(tsObj, ref tempValue)) {
					ismObj.ReactionForceAtEnd = tempValue;
				}
			}


            // When the ISM model has a shadow model, the member's CopyShadow adjustments run after
            // every other attribute is set; a failure in the mirror step is logged, and the member
            // is still returned.
            if (ismModel.ShadowModel != null)
            {
                ismObj.CopyShadowPlacementPointAndAdjustLocation();
                try
                {
                    ismObj.CopyShadowMirrorAndAdjustAll();
                }
                catch
                {
                    Logger.Error("cannot perform mirroring adjustment");
                }
            }

            return ismObj;
        }

        /// <summary>
        /// Exports a Tekla PolyBeam along the same path as TsToIsmBeam, with these differences:
        /// nothing is returned, use and end reactions are not set, and an exception during location
        /// mapping is not caught here, so it reaches the caller after the work plane is restored.
        /// memberBeam.ModelPart must be a PolyBeam.
        /// </summary>
        public static void TsToIsmPolybeam(Tekla.Structures.Model.Model tsModel, IIsmModel ismModel, MemberBean memberBeam, ModelInformation modelInformation)
        {
            // find mapping in guid mapping file
            PolyBeam tsObj = memberBeam.ModelPart as PolyBeam ;
            bool isPhaseSynchronizationRequested = modelInformation.IsPhaseSynchronizationRequested;
            bool isUdaRequested = modelInformation.IsUdaRequested;

            String teklaMemberGuid = tsModel.GetGUIDByIdentifier(tsObj.Identifier);
            String ismObjGuid = null;
            // Same lookup-or-record scheme as for straight beams: a null result means a new
            // mapping is added once the member exists.
            ismObjGuid = GuidMapper.GetIsmMemberGuidByTeklaGuid(teklaMemberGuid);
            // construct material from profile
            IIsmMaterial ismMaterial = MaterialMapper.TsToIsm(tsObj.Material, ismModel) as IIsmCurveMemberMaterial;
            // Only logged; the polybeam is still exported, with a null Material.
            if (ismMaterial == null)
            {
                Logger.Debug("skip beam for invalid material");
            }

            String profileString = tsObj.Profile.ProfileString;
            String profileStringHeadAndType = tsObj.Profile.ProfileString;


            // build ism object
            IIsmCurveMember ismObj = ismModel.AddCurveMember(ismObjGuid);

            // create guidmapping if needed : guid ism not in guid mapping file
            if (ismObjGuid == null) GuidMapper.AddMemberMapping(teklaMemberGuid, ismObj.Id);

            // Saved for the finally block below. The temporary plane is the polybeam's own
            // coordinate system, in which GetTsLocationPolygonInLocal reads its contour points.
            TransformationPlane transformationPlaneBackup = tsModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();

            // No catch here: a failure propagates, and the finally block restores the caller's
            // plane before it does.
            try
            {
                // exception thrown if position can't be represented in XZ plane of beam start
                // using Tekla's default algorithm
                // so we change the transformation to the beam plane
                TransformationPlane tempTransformationPlane = new TransformationPlane(tsObj.GetCoordinateSystem());
                tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(tempTransformationPlane);
                tsObj.Select();

                // Origin of local ism repository is ism world origin, no Shift is needed
                ismObj.Location = GetTsLocationPolygonInLocal(tsObj, tempTransformationPlane);
                // Set the placement point flag
                ismObj.PlacementPoint = PositionMapper.TsToIsmPlacementPointInLocal(tsObj.Position);
            }
            finally
            {
                tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(transformationPlaneBackup);
            }

            // Look for a valid material
            ismObj.Material = ismMaterial as IIsmCurveMemberMaterial;
            // determine section shape
            ismObj.Section = ProfileMapper.TsToIsm(tsObj, ismModel);
            // determine MirrorShapeAboutYAxis
            String profileType = String.Empty;
            ((ModelObject)tsObj).GetReportProperty("PROFILE_TYPE", ref profileType);
            // Same mirror rule as in TsToIsmBeam. Here PROFILE_TYPE is read just before it is
            // needed, and the section is already set.
            ismObj.MirrorShapeAboutYAxis = false;
            if (ismObj.Section is IIsmParametricSection)
            {
                IIsmParametricSection ismSection = ismObj.Section as IIsmParametricSection;
                if (ismSection.ParametricShapeKind() == IsmParametricShapeKind.Shallow_C ||
                    ismSection.ParametricShapeKind() == IsmParametricShapeKind.Shallow_Z)
                {
                    ismObj.MirrorShapeAboutYAxis = true;
                }
            }
            else if (ismObj.Section is IIsmTableSection)
            {
                if (profileType == "C" || profileType == "L" || profileType == "U")
                    ismObj.MirrorShapeAboutYAxis = true;
            }
            // determine placement and orientation
            ismObj.Orientation = PointMapper.TsToIsm(GetTsModelObjectOrientationPoint(tsObj), 0.001);
            // determine UDA's
            if (isUdaRequested)
            {
                UserDefinedAttributeHandler.AssignUDAToBeam(ismObj, ismMaterial, tsObj);
            }
            // set phase
            if(isPhaseSynchronizationRequested)
            {
                // Story from phase, as for straight beams.
                TsToIsmManagePhase(ismModel, ismObj, tsObj);
            }

            // set connection code
            ConnectionCodeMapper.TsToIsmSetConnectionTags(tsObj, ismObj);

            // Shadow adjustments come last, as in TsToIsmBeam, and mirroring failures are only
            // logged.
            if (ismModel.ShadowModel != null)
            {
                ismObj.CopyShadowPlacementPointAndAdjustLocation();
                try
                {
                    ismObj.CopyShadowMirrorAndAdjustAll();
                }
                catch
                {
                    Logger.Error("cannot perform mirroring adjustment");
                }
            }
        }


		/// <summary>
		/// Updates the existing Tekla part mapped to an ISM member. The ISM Id is turned into a
		/// Tekla GUID, the part is selected, and its MemberBean is fetched from the analysis
		/// snapshot by identifier ID; a missing link at any step leaves both casts null, and the
		/// call ends in a debug log. Errors are logged and reported through ConversionMessageCenter
		/// with the UPDATE use case, not thrown.
		/// </summary>
		public static void IsmToTsUpdate(Tekla.Structures.Model.Model tsModel,AnalysisModelSnapshot analysisModelSnaphot, IIsmCurveMember ismObj, ModelInformation modelInformation) {
            if (ismObj == null) return;

            // The reversal changes the ISM member in place before any of its points are read, so
            // the Tekla part receives the reversed location. A failed reversal is logged, and the
            // update goes on with the original location.
            if (IsmToTsCheckForMirrorAboutYAxis(ismObj))
            {
                try
                {
                    ismObj.ReverseLocationAndAdjustAll();
                }
                catch
                {
                    Logger.Error("cannot perform mirroring adjustment");
                }
            }
            String tsGuid = GuidMapper.GetTeklaMemberGuidByIsmGuid(ismObj.Id);
            bool isPhaseSynchronizationRequested = modelInformation.IsPhaseSynchronizationRequested;

            // Each step short-circuits to null: no GUID mapping, no selectable object or no
            // snapshot entry all yield a null memberBean.
            ModelObject selectedObj = tsGuid == null ? null : tsModel.SelectModelObject(tsModel.GetIdentifierByGUID(tsGuid));
            // The part that gets modified is the snapshot's ModelPart, not selectedObj; the
            // selected object only supplies the identifier ID.
            MemberBean memberBean = selectedObj == null ? null : analysisModelSnaphot.GetMemberBeanById(selectedObj.Identifier.ID);
            ModelObject tsObj = memberBean == null ? null : memberBean.ModelPart;
            AnalysisPart analysisPart = memberBean == null ? null : memberBean.AnalysisPart;
            Beam tsbeam = tsObj as Beam;
            PolyBeam tspolybeam = tsObj as PolyBeam;
            // Work plane for the update: origin at the ISM start point, X axis from start to end
            // point and Y axis from the ISM orientation, all scaled by 1000.
            CoordinateSystem cs = new CoordinateSystem();
            cs.Origin = PointMapper.IsmToTs(ismObj.Location.StartPoint, 1000);
            cs.AxisX = new Tekla.Structures.Geometry3d.Vector(PointMapper.IsmToTs(ismObj.Location.EndPoint, 1000) - PointMapper.IsmToTs(ismObj.Location.StartPoint, 1000));
            cs.AxisY = new Tekla.Structures.Geometry3d.Vector(PointMapper.IsmToTs(ismObj.Orientation, 1000));

            TransformationPlane localTransformationPlane = tsModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();
            try
            {
                TransformationPlane temp = new TransformationPlane(cs);
                // While this plane is current, the Beam overload of IsmToTsInsertOrUpdate
                // transforms its points into it, and the PolyBeam overload reads it back as its
                // conversion plane.
                tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(temp);
                if (tsbeam != null)
                {
                    // The straight-beam path passes the temporary plane explicitly, so start and
                    // end points are converted into it and Rotation is set to FRONT.
                    IsmToTsInsertOrUpdate(tsModel, ismObj, tsbeam, analysisPart, temp, modelInformation);
                    if (isPhaseSynchronizationRequested)
                    {
                        // Phase and connection codes are applied to the part before Modify commits
                        // it.
                        SetPhase(tsModel, tsObj, ismObj);
                    }
                    ConnectionCodeMapper.IsmToTsSetConnectionCodes(ismObj, (Part)tsObj);
                    tsbeam.Modify();
                }
                else if (tspolybeam != null)
                {
                    // Contour, position, material and profile come from the PolyBeam overload,
                    // which uses the current work plane as its conversion plane.
                    IsmToTsInsertOrUpdate(tsModel, ismObj, tspolybeam);
                    if (isPhaseSynchronizationRequested)
                    {
                        SetPhase(tsModel, tsObj, ismObj);
                    }
                    ConnectionCodeMapper.IsmToTsSetConnectionCodes(ismObj, (Part)tsObj);
                    tspolybeam.Modify();
                }
                else { Logger.Debug("cannot retrieve Tekla Structures object with guid: "+tsGuid);}
            }
            catch (Exception e)
            {
                // Any failure is recorded as a BEAM UPDATE error for this ISM Id, together with
                // the exception text; the method does not rethrow.
                Logger.Error("part update error",e);
                ConversionMessageCenter.AddErrorMessage(new ConversionMessageInfo(ismObj.Id, ConversionMessageObjectType.BEAM, ConversionMessageUseCase.UPDATE));
                ConversionMessageCenter.AddBeamMappingMessage(e.Message);
            }
            finally
            {
                // Restores the caller's plane on every path out of the try.
                tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(localTransformationPlane);
            }

            Logger.Debug("tsGuid: " + tsGuid + " tsObj: " + tsObj);
        }

        /// <summary>
        /// Creates a new Tekla part from an ISM member and returns it, or returns null when the ISM
        /// member is null or creation fails. A location other than a line segment becomes a
        /// PolyBeam; a line segment becomes a Beam whose type follows the ISM use. On success the
        /// new Tekla GUID is paired with the ISM Id in GuidMapper, so that a later IsmToTsUpdate
        /// can find the part.
        /// </summary>
        public static ModelObject IsmToTsInsert(Tekla.Structures.Model.Model tsModel,IIsmCurveMember ismObj, ModelInformation modelInformation)
        {
            if (ismObj == null) return null;

            // Same mirror check and in-place reversal as in IsmToTsUpdate, done before the
            // location is read to build the coordinate system.
            if (IsmToTsCheckForMirrorAboutYAxis(ismObj))
            {
                try
                {
                    ismObj.ReverseLocationAndAdjustAll();
                }
                catch
                {
                    Logger.Error("cannot perform mirroring adjustment");
                }
            }
            bool result = false;

            // True for every location except a line segment or null, so circular arcs also take
            // the PolyBeam path.
            bool isLocationPolyline = IsIsmObjectLocationPolyline(ismObj.Location);
            bool isPhaseSynchronizationRequested = modelInformation.IsPhaseSynchronizationRequested;

            
            ModelObject tsObj = null;

            // Null only when the ISM member has no location. The default coordinate system then
            // stands in, and the later read of Location inside the try fails and is reported as a
            // creation error.
            CoordinateSystem cs = GetCoordinateSystemFromIsmLocation(ismObj);
            if (cs == null) cs = new CoordinateSystem();

            TransformationPlane localTransformationPlane = tsModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();

            try
            {
				TransformationPlane temp = new TransformationPlane(cs);
				tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(temp);
				if (isLocationPolyline)
				{
					tsObj = new PolyBeam();
					IsmToTsInsertOrUpdate(tsModel, ismObj, (PolyBeam)tsObj);
				}
				else
				{
					// The ISM use picks the Tekla beam type: BEAM, COLUMN and STRIP_FOOTING map
					// one to one, and any other use, including none, gives a Beam made with the
					// parameterless constructor.
					switch (ismObj.Use)
					{
						case IsmCurveMemberUse.BEAM:
							tsObj = new Beam(Beam.BeamTypeEnum.BEAM);
							break;
						case IsmCurveMemberUse.COLUMN:
							tsObj = new Beam(Beam.BeamTypeEnum.COLUMN);
							break;
						case IsmCurveMemberUse.STRIP_FOOTING:
							tsObj = new Beam(Beam.BeamTypeEnum.STRIP_FOOTING);
							break;
						default:
							tsObj = new Beam();
							break;
					}

					if (tsObj == null)
					{
						tsObj = new Beam();
					}
					// A new part has no analysis part yet, so null is passed; the temporary plane
					// makes the points local to it.
					IsmToTsInsertOrUpdate(tsModel, ismObj, (Beam)tsObj, null, temp, modelInformation);
				}

				try
				{
					// Phase and connection codes need the inserted part, so they follow a
					// successful Insert and are saved by the Modify that comes after them.
					result = tsObj.Insert();
					if (result)
					{
						// set phase : without insert, phase setting fails
						if (isPhaseSynchronizationRequested)
						{
							SetPhase(tsModel, tsObj, ismObj);
						}
						ConnectionCodeMapper.IsmToTsSetConnectionCodes(ismObj, (Part)tsObj);
						tsObj.Modify();
					}
					else
					{
						// A false Insert becomes an ArgumentException, so the catch just below
						// records it like any other creation failure.
						throw new ArgumentException("Insertion failed for ISM obj " + ismObj.ShortId);
					}
				}
				catch (ArgumentException ex)
				{
					// Only ArgumentException is caught here; other exceptions reach the outer
					// handler, which records the same CREATION message.
					Logger.Error("part insertion failed", ex);
					result = false;
					ConversionMessageCenter.AddErrorMessage(new ConversionMessageInfo(ismObj.Id, ConversionMessageObjectType.BEAM, ConversionMessageUseCase.CREATION));
					ConversionMessageCenter.AddBeamMappingMessage(ex.Message);
				}
			}
            catch (Exception ex)
            {
                Logger.Error("part insertion failed", ex);
                result = false;
                ConversionMessageCenter.AddErrorMessage(new ConversionMessageInfo(ismObj.Id, ConversionMessageObjectType.BEAM, ConversionMessageUseCase.CREATION));
                ConversionMessageCenter.AddBeamMappingMessage(ex.Message);
            }
            finally
            {
                tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(localTransformationPlane);
            }
            // The GUID is read from tsObj only on success, because only an inserted part has an
            // identifier the model knows.
            if (result)
            {
                String tsGuid = tsModel.GetGUIDByIdentifier(tsObj.Identifier);
                GuidMapper.AddMemberMapping(tsGuid, ismObj.Id);
                return tsObj;
            }
            return null;
        }

        /// <summary>
        /// Fills a Beam from the ISM member but neither inserts nor modifies it. Start and end
        /// points are scaled by 1000 from the ISM location, and Position is computed from them
        /// while they are still in the ISM world frame. When a plane is given, the points are then
        /// moved into it and Rotation is fixed at FRONT, replacing what PositionMapper chose, so
        /// the roll comes from the plane whose Y axis the callers build from the ISM orientation.
        /// </summary>
        private static void IsmToTsInsertOrUpdate(Tekla.Structures.Model.Model tsModel,IIsmCurveMember ismObj, Beam tsObj, AnalysisPart analysisPart, TransformationPlane localTransformationPlane, ModelInformation modelInformation)
        {
			tsObj.StartPoint = PointMapper.IsmToTs((ismObj.Location.StartPoint), 1000);
			tsObj.EndPoint = PointMapper.IsmToTs((ismObj.Location.EndPoint), 1000);
            tsObj.Position = PositionMapper.IsmToTsPositionInLocal(tsObj, ismObj);
            if (localTransformationPlane != null)
            {
                tsObj.StartPoint = localTransformationPlane.TransformationMatrixToLocal.Transform(tsObj.StartPoint);
                tsObj.EndPoint = localTransformationPlane.TransformationMatrixToLocal.Transform(tsObj.EndPoint);


                tsObj.Position.Rotation = TsEnum.RotationEnum.FRONT;
            }
            tsObj.Material.MaterialString = MaterialMapper.IsmToTs(ismObj.Material);
            String profileString = ProfileMapper.IsmToTs(ismObj.Section, tsModel); 
            // A missing profile is logged and replaced by a single space, so in this overload
            // ProfileString is never set to null.
            if (profileString == null)
            {
                Logger.Debug("no valid setion for ism object: " + ismObj.Id);
                profileString = " ";
            }
            tsObj.Profile.ProfileString = profileString;

            
        }

        /// <summary>
        /// Fills a PolyBeam's contour, position, material and profile from the ISM member. It reads
        /// the current work plane, which the callers set to the member's coordinate system, and
        /// converts every point into it. A circular arc becomes three contour points (start, arc
        /// point, end); any other curve is converted to its default polyline, and each control
        /// point becomes a plain contour point.
        /// </summary>
        private static void IsmToTsInsertOrUpdate(Tekla.Structures.Model.Model tsModel, IIsmCurveMember ismObj, PolyBeam tsObj)
        {
            TransformationPlane localTransformationPlane = tsModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();
            List<ContourPoint> contourpoints = new List<ContourPoint>();

            if (ismObj.Location is IIsmCircularArc3D)
            {
                IIsmPoint3D StartPoint = (ismObj.Location as IIsmCircularArc3D).StartPoint;
                IIsmPoint3D Center = (ismObj.Location as IIsmCircularArc3D).Center;
                IIsmPoint3D EndPoint = (ismObj.Location as IIsmCircularArc3D).EndPoint;
                // Arc radius in Tekla units, using the same 1000 factor as the points.
                double radius = (ismObj.Location as IIsmCircularArc3D).Radius * 1000;

                // convert ism coordinates to bcs
                Point p1 = PointMapper.IsmToTs(StartPoint, 1000);
                Point p2 = PointMapper.IsmToTs(Center, 1000);
                Point p3 = PointMapper.IsmToTs(EndPoint, 1000);

                // calculate extreme of arc max amplitude in bcs
                Point p4 = p1 + (new LineSegment(p1, p3).GetDirectionVector().GetNormal() * (Distance.PointToPoint(p1, p3) / 2));
                // p4 is the chord midpoint, because p1 moves along the unit chord direction by
                // half the chord length; p5 then lies on the circle, on the ray from the center p2
                // through that midpoint. Example: center (0,0,0), radius 1000, start (1000,0,0)
                // and end (0,1000,0) give p4 (500,500,0) and p5 about (707,707,0).
                LineSegment l = new LineSegment(p2, p4);
                Point p5 = p2 + (l.GetDirectionVector().GetNormal() * radius);

                // convert bcs to cs
                Point startBcs = localTransformationPlane.TransformationMatrixToLocal.Transform(p1);
                Point middleBcs = localTransformationPlane.TransformationMatrixToLocal.Transform(p5);
                Point endBcs = localTransformationPlane.TransformationMatrixToLocal.Transform(p3);
                // add contourpoints to polybeam

                ContourPoint cp1 = new ContourPoint(startBcs, null);
                contourpoints.Add(cp1);
                // The CHAMFER_ARC_POINT chamfer marks the middle point as the one the arc passes
                // through; start and end carry no chamfer.
                ContourPoint cp2 = new ContourPoint(middleBcs, new Chamfer(0, 0, Chamfer.ChamferTypeEnum.CHAMFER_ARC_POINT));
                contourpoints.Add(cp2);
                ContourPoint cp3 = new ContourPoint(endBcs, null);
                contourpoints.Add(cp3);
            }
            else
            {
                // Each control point is scaled by 1000, moved into the work plane and added in
                // order, with no chamfer.
                IIsmPolyline3D ismPolyline = ismObj.Location.ToDefaultPolyline();
                foreach (IIsmPoint3D p in ismPolyline.ControlPoints())
                {
                    Point p1 = PointMapper.IsmToTs(p, 1000);
                    // convert bcs to cs
                    Point p2 = localTransformationPlane.TransformationMatrixToLocal.Transform(p1);
                    // add contourpoints to polybeam
                    ContourPoint cp = new ContourPoint(p2, null);
                    contourpoints.Add(cp);
                }
            }
            // The contour is replaced as a whole, so an update keeps none of the previous contour
            // points.
            tsObj.Contour.ContourPoints = new System.Collections.ArrayList(contourpoints.ToArray());
            // Unlike the Beam overload, position here comes from the ISM placement point and
            // orientation, and the profile string is used exactly as returned, null included.
            tsObj.Position = PositionMapper.IsmToTsPosition(tsObj, ismObj.PlacementPoint, ismObj.Orientation);
            tsObj.Material.MaterialString = MaterialMapper.IsmToTs(ismObj.Material);
            tsObj.Profile.ProfileString = ProfileMapper.IsmToTs(ismObj.Section, tsModel);
        }

        /// <summary>
        /// Assigns the Tekla phase that matches the ISM member's story. The story Id is mapped
        /// through GuidMapper to a stored Tekla value, which is compared with each phase number's
        /// string form, and the first match is applied. Nothing changes when the member has no
        /// story, when no mapping exists (null matches no number) or when no phase matches; an
        /// exception from SetPhase is logged and ends the search.
        /// </summary>
        private static void SetPhase(Tekla.Structures.Model.Model tsModel, ModelObject tsObj, IIsmMember ismObj)
        {
            if (ismObj.Story != null)
            {
                String tsPhaseGuid = GuidMapper.GetTeklaStoryGuidByIsmGuid(ismObj.Story.Id);
                PhaseCollection phases = tsModel.GetPhases();
                if (phases != null)
                {
                    foreach (Phase p in phases)
                    {
                        if (p.PhaseNumber.ToString() == tsPhaseGuid)
                        {
                            //using the phase guid as name because the phase must not be found by the number in case of 
                            //story translationg is not reversible
                            try
                            {
                                tsObj.SetPhase(p);
                                break;
                            }
                            catch (Exception e)
                            {
                                Logger.Error(e);
                                break;
                            }
                        }
                    }
                }
            }

        }

        // select new reference point as relative to part geometry raw, not GetCentroid
        // (Tekla)   Note that in Tekla's default model update (when no orientation is specified)
        //           the second top axis is the beam width direction. In most cases this results in
        //           different rotation of the member compared to how it was before the update
        //           This is a problem if beam width direction is not vertical (geometry changes after update)
        private static Point GetTsModelObjectOrientationPoint(ModelObject tsObj)
        {
            // Returns a direction rather than a position. The part's local origin and the local
            // point (0,1000,0) are taken into the frame the part's coordinate system is expressed
            // in, and their difference cancels the translation, leaving the local Y axis as a
            // vector of length 1000. Example: if local Y points along global Z, the result is
            // (0,0,1000). The callers pass it to PointMapper.TsToIsm with the 0.001 scale.
            CoordinateSystem beamCoordinateSystem = tsObj.GetCoordinateSystem();
            TransformationPlane transformationPlaneBackup = new TransformationPlane(beamCoordinateSystem);
            Point BeamRepositoryCoordinateYaxisStart = new Point(0, 0, 0);
            Point BeamRepositoryCoordinateYaxisEnd = new Point(0, 1000, 0);
            Point YaxisStart = transformationPlaneBackup.TransformationMatrixToGlobal.Transform(BeamRepositoryCoordinateYaxisStart);
            Point YaxisEnd = transformationPlaneBackup.TransformationMatrixToGlobal.Transform(BeamRepositoryCoordinateYaxisEnd);
            Point temp = YaxisEnd - YaxisStart;

            return temp;
        }

        // set up local ism coordinate to be at tsobj start
        // local ism repository with the same origin as global TS system
        //                                    **** NOTE ****
        // It MUST operate in the same way as TEKLA Position.CompactCS(bool, bool)
        // this method is used to convert between Tekla beam and Ism.
        private static IIsmCurve3D GetTsLocationCurveInLocal(MemberBean memberBean, TransformationPlane localTransformationPlane)
        {
            // Chooses the curve builder by part type: a Beam goes to the segment builder, and any
            // other part is handed to the polygon builder as a PolyBeam.
            Beam tsbeam = memberBean.ModelPart as Beam;
            PolyBeam tspolybeam = memberBean.ModelPart as PolyBeam;
            if (tsbeam != null) {
                return GetTsLocationSegmentInLocal(tsbeam, localTransformationPlane);
            } else {
                return GetTsLocationPolygonInLocal(tspolybeam, localTransformationPlane);
            }
        }
        /// <summary>
        /// Builds the ISM location of a Beam from its solid while the work plane is the beam's own
        /// system, so minimum and maximum are local, with X along the axis. The X extent gives the
        /// start and the length; the Y and Z extents give the sizes used for the placement offsets.
        /// Both end points are taken back through the same plane. The result is a line segment, or
        /// a circular arc when the RADIUS report property is non-zero; in that arc case it stays
        /// null if no radius center is found.
        /// </summary>
        private static IIsmCurve3D GetTsLocationSegmentInLocal(Beam tsObj, TransformationPlane localTransformationPlane)
        {
            Solid s = tsObj.GetSolid();
            Point min = s.MinimumPoint;
            Point max = s.MaximumPoint;
            double webRadius = 0;
            ((ModelObject)tsObj).GetReportProperty("RADIUS", ref webRadius);

            double startPointX, xLenth, yLength, zLength;
            startPointX = min.X;
            // calculate dim + Y&Z offsets...
            xLenth = max.X - min.X;
            yLength = max.Y - min.Y;
            zLength = max.Z - min.Z;

            // A zero X extent falls back to the distance between the start and end points.
            if (xLenth == 0) xLenth = Distance.PointToPoint(tsObj.StartPoint, tsObj.EndPoint);

            // Depth moves the line half the Z extent off the middle: BEHIND gives +z/2, FRONT
            // gives -z/2, MIDDLE keeps 0. Example: a Z extent of 300 with BEHIND gives offsetZ
            // 150.
            double offsetZ = 0;
            if (tsObj.Position.Depth == TsEnum.DepthEnum.BEHIND)
            {
                offsetZ = zLength / 2;
            }
            if (tsObj.Position.Depth == TsEnum.DepthEnum.FRONT)
            {
                offsetZ = -zLength / 2;
            }

            // Plane acts the same way on Y: LEFT gives -y/2, RIGHT gives +y/2, MIDDLE keeps 0.
            double offsetY = 0;
            if (tsObj.Position.Plane == TsEnum.PlaneEnum.LEFT)
            {
                offsetY = -yLength / 2;
            }
            if (tsObj.Position.Plane == TsEnum.PlaneEnum.RIGHT)
            {
                offsetY = yLength / 2;
            }

            // Both points share the same offsets, so the segment runs parallel to the local X
            // axis, from minX to minX plus the length.
            Point p1 = new Point(startPointX, offsetY, offsetZ);
            Point p2 = new Point(startPointX + xLenth, offsetY, offsetZ);

            Point p3 = localTransformationPlane.TransformationMatrixToGlobal.Transform(p1);
            Point p4 = localTransformationPlane.TransformationMatrixToGlobal.Transform(p2);

            IIsmCurve3D resultLocation = null;

            if (webRadius != 0)
            {
                Point curvedBeamRadiusCenter = GeometricUtils.GetRadiusCenterForCurvedBeam(tsObj);
                if (curvedBeamRadiusCenter != null)
                {
                    // Distance between the transformed end points, that is the chord; half of it
                    // becomes d1 below.
                    double webHeight = Distance.PointToPoint(p3, p4);
                    Vector directionVector = new Vector(p4 - p3).GetNormal();
                    Point middlePoint = new Point(p3 + (directionVector * (webHeight / 2)));

                    Point tempcurvedBeamRadiusCenter = localTransformationPlane.TransformationMatrixToGlobal.Transform(curvedBeamRadiusCenter);
                    Vector tempv1 = new Vector(p3 - tempcurvedBeamRadiusCenter);
                    Vector tempv2 = new Vector(p4 - tempcurvedBeamRadiusCenter);
                    double d1 = Distance.PointToPoint(p3, middlePoint);
                    double d2 = Distance.PointToPoint(tempcurvedBeamRadiusCenter, middlePoint);
                    // alpha is half the sweep: the atan2 of half the chord over the distance from
                    // the center to the chord midpoint. Example: a half chord of 500 and a center
                    // distance of 500 give alpha = pi/4 and a sweep of -pi/2. The negative sweep
                    // goes with the normal tempv2 x tempv1 computed below.
                    double alpha = Math.Atan2(d1, d2);
                    Vector tempv3 = tempv2.Cross(tempv1);

                    double angle = -2 * alpha;

                    PointMapper.TsToIsm(p3, 0.001);
                    IIsmPoint3D centerPoint = PointMapper.TsToIsm(tempcurvedBeamRadiusCenter, 0.001);
                    PointMapper.TsToIsm(p4, 0.001);
                    // The start point expressed relative to the arc center, which is passed
                    // alongside it to NewCircularArc3D.
                    IIsmPoint3D adjustedStartPoint = PointMapper.TsToIsm(new Point(p3.X - tempcurvedBeamRadiusCenter.X, p3.Y - tempcurvedBeamRadiusCenter.Y, p3.Z - tempcurvedBeamRadiusCenter.Z), 0.001);
                    IIsmPoint3D localNormal = PointMapper.TsToIsm(tempv3, 0.001);

                    // The radius is the absolute RADIUS value times the Tekla-to-ISM distance
                    // factor; the last two arguments are 0 and the computed sweep angle.
                    resultLocation = BentleyCreator.Api.GeometryApi.NewCircularArc3D(centerPoint, Math.Abs(webRadius * UomConverter.DistanceConversionFactorFromTeklaToIsm),
                                                                           adjustedStartPoint, localNormal,
                                                                           0, angle);
                }
            }
            else
            {
                // Straight case: each coordinate is divided by 1000 to go from Tekla units to ISM
                // units.
                resultLocation = BentleyCreator.Api.GeometryApi.NewLineSegment3D(p3.X / 1000, p3.Y / 1000, p3.Z / 1000, p4.X / 1000, p4.Y / 1000, p4.Z / 1000);
            }
            return resultLocation;
        }

        /// <summary>
        /// Builds the ISM location of a PolyBeam from its contour points, which are local to the
        /// given plane and are taken to global before the 0.001 scaling. A curved polybeam becomes
        /// a circular arc; any other becomes a polyline through every contour point, in contour
        /// order.
        /// </summary>
        private static IIsmCurve3D GetTsLocationPolygonInLocal(PolyBeam polybeam, TransformationPlane localTransformationPlane)
        {
            IIsmCurve3D resultLocation = null;
            if (GeometricUtils.IsCurvedBeam(polybeam))
            {
                Point centerPoint;
                Point startPoint;
                Point midPoint;
                Point endPoint;
                Point curvedBeamRadiusCenter = GeometricUtils.GetRadiusCenterForCurvedBeam(polybeam);
                // Assumption: On curved beam contourpoints are always order : start, middle, end
                startPoint = new Point((polybeam.Contour.ContourPoints[0] as ContourPoint).X,
                                                     (polybeam.Contour.ContourPoints[0] as ContourPoint).Y,
                                                     (polybeam.Contour.ContourPoints[0] as ContourPoint).Z);
                midPoint = new Point((polybeam.Contour.ContourPoints[1] as ContourPoint).X,
                                                     (polybeam.Contour.ContourPoints[1] as ContourPoint).Y,
                                                     (polybeam.Contour.ContourPoints[1] as ContourPoint).Z);
                endPoint = new Point((polybeam.Contour.ContourPoints[2] as ContourPoint).X,
                                                     (polybeam.Contour.ContourPoints[2] as ContourPoint).Y,
                                                     (polybeam.Contour.ContourPoints[2] as ContourPoint).Z);
                centerPoint = curvedBeamRadiusCenter;
                Debug debug = new Debug();
                debug.drawPoint(startPoint, null);
                debug.drawPoint(midPoint, null);
                debug.drawPoint(endPoint, null);
                debug.drawPoint(centerPoint, null);
                // The start-to-center distance serves as the arc radius, while half the
                // start-to-end distance is the half chord used for the angle.
                double webHeight = Distance.PointToPoint(startPoint, centerPoint);
                double webRadius = Distance.PointToPoint(startPoint, endPoint) / 2;
                Vector directionVector = new Vector(endPoint - startPoint).GetNormal();
                double middlepointdistance = Distance.PointToPoint(startPoint, endPoint);
                Point biterrorpoint = startPoint + (directionVector * (middlepointdistance / 2));

                double radiusBiterrorDistance = Distance.PointToPoint(biterrorpoint, centerPoint);

                // Same half-angle rule as for curved beams: sweep = -2 atan2(half chord, distance
                // from center to chord midpoint).
                double angle = -(2 * Math.Atan2(webRadius, radiusBiterrorDistance));


                Point startBcs = localTransformationPlane.TransformationMatrixToGlobal.Transform(startPoint);
                Point midBcs = localTransformationPlane.TransformationMatrixToGlobal.Transform(midPoint);
                Point endBcs = localTransformationPlane.TransformationMatrixToGlobal.Transform(endPoint);
                Point crcBcs = localTransformationPlane.TransformationMatrixToGlobal.Transform(curvedBeamRadiusCenter);
                // The normal is (end - mid) x (mid - start) from global points, so its direction
                // follows the contour order start, middle, end.
                Vector v1 = new Vector(midBcs - startBcs);
                Vector v2 = new Vector(endBcs - midBcs);

                PointMapper.TsToIsm(localTransformationPlane.TransformationMatrixToGlobal.Transform(startPoint), 0.001);
                IIsmPoint3D centerPointAsIsm = PointMapper.TsToIsm(localTransformationPlane.TransformationMatrixToGlobal.Transform(curvedBeamRadiusCenter), 0.001);
                PointMapper.TsToIsm(localTransformationPlane.TransformationMatrixToGlobal.Transform(midPoint), 0.001);
                // Start point relative to the arc center, both in global coordinates.
                IIsmPoint3D adjustedStartPoint = PointMapper.TsToIsm(new Point(startBcs.X - crcBcs.X, startBcs.Y - crcBcs.Y, startBcs.Z - crcBcs.Z), 0.001);
                IIsmPoint3D localNormal = PointMapper.TsToIsm(v2.Cross(v1), 0.001);

                resultLocation = BentleyCreator.Api.GeometryApi.NewCircularArc3D(centerPointAsIsm, Math.Abs(webHeight * UomConverter.DistanceConversionFactorFromTeklaToIsm),
                                                                       adjustedStartPoint, localNormal,
                                                                       0, angle);
            }
            else
            {
                // Straight or polygonal polybeam: only the X, Y and Z of each contour point are
                // used, so chamfers are not carried into the ISM polyline.
                List<IIsmPoint3D> ismPoints = new List<IIsmPoint3D>();
                foreach (ContourPoint point in polybeam.Contour.ContourPoints)
                {
                    Point tmpPoint = localTransformationPlane.TransformationMatrixToGlobal.Transform(new Point(point.X, point.Y, point.Z));
                    IIsmPoint3D ismPoint = PointMapper.TsToIsm(tmpPoint, 0.001);
                    ismPoints.Add(ismPoint);
                }
                resultLocation = BentleyCreator.Api.GeometryApi.NewPolyline3D(ismPoints.ToArray());
            }
            return resultLocation;
        }

        /// <summary>
        /// Sets the ISM use of a straight beam; polybeams return at once. COLUMN and STRIP_FOOTING
        /// types map directly. For BEAM with a shadow model, the shadow's use is copied and then
        /// kept when it is a brace, replaced by HORIZONTAL_BRACE when the part is load bearing and
        /// almost horizontal, and otherwise cleared and derived from location. Without a shadow
        /// model, use is derived from location. Other types copy the shadow use when present and
        /// then derive it from location too.
        /// </summary>
        private static void TsToIsmManageUse(IIsmModel ismModel, IIsmCurveMember ismObj, MemberBean memberBean)
        {
            Beam beam = memberBean.ModelPart as Beam;
            if (beam == null)
            {
                return;
            }

            bool isLoadBearing = false;
            // Load bearing here means an analysis part whose analysis class is NOT_SET; with no
            // analysis part, the beam counts as not load bearing.
            if (memberBean.AnalysisPart != null && memberBean.AnalysisPart.AnalysisPartAnalysisProperties.AnalysisClass == AnalysisPartAnalysisProperties.AnalysisClassEnum.NOT_SET)
            {
                isLoadBearing = true;
            }
            // in Tekla Structures in the beam of type None Geometry is used, in ISM-Xml informations passed as additional data
            // OR as per prescribed User Defined Attributes
            bool internalManageUseBasedOnLocationCall = false;
            switch (beam.Type)
            {
                case Beam.BeamTypeEnum.BEAM:
                    // don't overwrite if present in interchange format
                    if (ismModel.ShadowModel != null)
                    {
                        ismObj.CopyShadowProperty("Use");
                        if (ismObj.Use == IsmCurveMemberUse.HORIZONTAL_BRACE || ismObj.Use == IsmCurveMemberUse.VERTICAL_BRACE)
                        {
                            Logger.Debug("ismobj recognized as horizontal or vertical brace");
                        }
                        else if (isLoadBearing && GeometricUtils.LineIsAlmostHorizontal(beam.StartPoint, beam.EndPoint))
                        {
                            ismObj.Use = IsmCurveMemberUse.HORIZONTAL_BRACE;
                        }
                        else
                        {
                            // The copied shadow use is cleared, and the location-based call below
                            // decides instead.
                            ismObj.Use = null;
                            internalManageUseBasedOnLocationCall = true;
                        }
                    }
                    else
                    {
                        internalManageUseBasedOnLocationCall = true;
                    }
                    break;
                case Beam.BeamTypeEnum.COLUMN:
                    ismObj.Use = IsmCurveMemberUse.COLUMN;
                    break;
                case Beam.BeamTypeEnum.STRIP_FOOTING:
                    ismObj.Use = IsmCurveMemberUse.STRIP_FOOTING;
                    break;
                default:
                    if (ismModel.ShadowModel != null)
                    {
                        ismObj.CopyShadowProperty("Use");
                    }
                    internalManageUseBasedOnLocationCall = true;
                    break;
            }

            // A failure in the location-based rule is logged, and Use keeps whatever value it had
            // at that point.
            if (internalManageUseBasedOnLocationCall)
            {
                try
                {
                    // this is necessary if some types must be ignored in reading phase of uda
                    // see UserDefinedAttributeHandler Lexicons list
                    ismObj.SetUseBasedOnLocation();
                }
                catch
                {
                    Logger.Error("cannot invoke setUseBasedOnLocation");
                }
            }
        }
        /// <summary>
        /// Builds the insert coordinate system from the ISM location, scaled by 1000, or returns
        /// null when there is no location. For a line segment, X runs from start to end and Y is
        /// the ISM orientation as given. For every other curve, X follows the first segment of its
        /// default polyline and Y is orientation x X, which is perpendicular to X. Example: X
        /// (1,0,0) and orientation (0,0,1) give Y (0,1,0).
        /// </summary>
        private static CoordinateSystem GetCoordinateSystemFromIsmLocation(IIsmCurveMember ismObj)
        {
            bool isLocationPolyline = false;
            IIsmPolyline3D ismPolyline = null;
            IIsmCurve3D location = ismObj.Location;
            if (location == null) 
				return null;
			if (IsIsmObjectLocationPolyline(location))
			{
				ismPolyline = location.ToDefaultPolyline();
				isLocationPolyline = true;
			}

			CoordinateSystem cs = new CoordinateSystem();
			cs.Origin = PointMapper.IsmToTs(location.StartPoint, 1000);
			if (!isLocationPolyline)
			{
				cs.AxisX = new Vector(PointMapper.IsmToTs(location.EndPoint, 1000) - PointMapper.IsmToTs(location.StartPoint, 1000));
				cs.AxisY = new Vector(PointMapper.IsmToTs(ismObj.Orientation, 1000));
			}
			else
			{
				// find line arc direction
				cs.AxisX = new Vector(PointMapper.IsmToTs(ismPolyline.Segment(0).EndPoint, 1000) - PointMapper.IsmToTs(ismPolyline.Segment(0).StartPoint, 1000));
				// cs axis are not mutually perpendicular
				// see CoordinatesOrientationManager.AdjustOrientationBasedOnAxis
				Vector ydir = new Vector(PointMapper.IsmToTs(ismObj.Orientation, 1000));
				cs.AxisY = ydir.Cross(cs.AxisX);
			}
            return cs;
        }

        /// <summary>
        /// True for every non-null location that is not a line segment, arcs included.
        /// </summary>
        private static bool IsIsmObjectLocationPolyline(IIsmCurve3D location)
        {
            bool result = false;
            if (location is IIsmLineSegment3D || location == null)
            {
                result = false;
            }
            else
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Decides whether an imported member's location must be reversed. Table or parametric
        /// sections of shape Shallow_C or Shallow_Z count as mirrored by default, and the result is
        /// the member's MirrorShapeAboutYAxis flag exclusive-or that default. Examples: Shallow_C
        /// with the flag false gives true, Shallow_C with the flag true gives false, and any other
        /// shape with the flag true gives true. When the shape kind is unknown, a warning is added
        /// and the default counts as not mirrored.
        /// </summary>
        private static bool IsmToTsCheckForMirrorAboutYAxis(IIsmCurveMember ismCurveMember)
        {
            bool isDefaultMirroring = false;
            bool isExplicitMirrorFlagSet = false;
            if (ismCurveMember.Section is IIsmTableSection)
            {
                IIsmTableSection section = ismCurveMember.Section as IIsmTableSection;
                if (!section.ParametricShapeKind().HasValue)
                {
                    ConversionMessageCenter.AddWarningMessage("Cannot determine the section shape for member " + ismCurveMember.ShortId + ".This could lead to a potential mirroring issue");
                }
                else if (section.ParametricShapeKind() == IsmParametricShapeKind.Shallow_C ||
                     section.ParametricShapeKind() == IsmParametricShapeKind.Shallow_Z)
                {
                    isDefaultMirroring = true;
                }
            }
            else if (ismCurveMember.Section is IIsmParametricSection)
            {
                IIsmParametricSection section = ismCurveMember.Section as IIsmParametricSection;
                if (!section.ParametricShapeKind().HasValue)
                {
                    ConversionMessageCenter.AddWarningMessage("Cannot determine the section shape for member " + ismCurveMember.ShortId + ".This could lead to a potential mirroring issue");
                }
                else if (section.ParametricShapeKind() == IsmParametricShapeKind.Shallow_C ||
                     section.ParametricShapeKind() == IsmParametricShapeKind.Shallow_Z)
                {
                    isDefaultMirroring = true;
                }
            }
            if (ismCurveMember.MirrorShapeAboutYAxis == true) isExplicitMirrorFlagSet = true;
            if (isDefaultMirroring) isExplicitMirrorFlagSet = !isExplicitMirrorFlagSet;
            return isExplicitMirrorFlagSet;
        }


        /// <summary>
        /// Assigns the ISM story that matches the part's Tekla phase. The phase number's string
        /// form is mapped to an ISM story GUID and looked up in the ISM model. A missing mapping is
        /// logged at debug level, a mapped GUID with no story is logged as an error, and a part
        /// whose phase cannot be read is left without a story.
        /// </summary>
        private static void TsToIsmManagePhase(IIsmModel ismModel, IIsmCurveMember ismObj, ModelObject tsObj)
        {
            // story association
            Phase phase = null;
            bool validPhase = tsObj.GetPhase(out phase);
            if (validPhase)
            {
                string ismStoryGuid = GuidMapper.GetIsmStoryGuidByTeklaGuid(phase.PhaseNumber.ToString());
                if (ismStoryGuid != null)
                {
                    IIsmStory story = ismModel.FindStory(ismStoryGuid);
                    if (story != null)
                    {
                        ismObj.Story = story;
                    }
                    else
                    {
                        Logger.Error("cannot map story for ism member : " + ismObj.Id);
                    }
                }
                else
                {
                    Logger.Debug("no story mapped for member : " + ismObj.Id);
                }


            }
        
        }
    }
}
