/*
 * Copies reinforcement between a Tekla Structures model and an ISM model in both directions.
 * Export (TsToIsm) groups a member's bars into beans and writes one ISM parallel or single rebar
 * per bean. The ISM-to-Tekla methods update, insert or sort for deletion the Tekla bars that match
 * changed ISM rebars, finding members through GuidMapper and beans through the
 * MapLongitudinalRebars and MapPerpendicularRebars helpers. Every method that moves the Tekla work
 * plane saves the current plane first and restores it in a finally block, so callers keep their
 * own plane even after an error. Failures are logged and reported to ConversionMessageCenter
 * rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using Bentley.Structural.Ism.Api_5_0;
using BravoLia.TsIsmCore.Model.Bean;
using BravoLia.TsIsmCore.Settings;
using BravoLia.TsIsmCore.Util;
using log4net;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;

namespace BravoLia.TsIsmCore.Model.Mapper
{
    public partial class RebarMapper
    {
        /// <summary>
        /// Tekla rectantangle type plates have four parallel bars, named: 
        /// TopBarName (containing the relative index), 
        /// BottomBarName (containing the relative index), 
        /// LeftBarName (containing the relative index), 
        /// RightBarName (containing the relative index).
        /// ISM does not support anything similar: a <see cref="IIsmRectangleParallelRebar"/> element is created,  
        /// the Top, Bottom, Left and Right rebar names are not mapped.
        /// </summary>
        public const string RectangleTopBarPostfix = "_T";
        /// <summary>
        /// Bottom, left and right counterparts of the rectangle top postfix, with suffixes for
        /// circle, grid and custom groups; each pairs a group kind with a one-letter code.
        /// </summary>
        public const string RectangleBottomBarPostfix = "_B";
        public const string RectangleLeftBarPostfix = "_L";
        public const string RectangleRightBarPostfix = "_R";
        public const string CircleBarPostfix = "_C";
        public const string GridBarPostfix = "_G";
        public const string CustomBarPostfix = "_K";
        /// <summary>
        /// Has the same value as RectangleTopBarPostfix, so a name ending in this suffix cannot
        /// show on its own which of the two kinds produced it.
        /// </summary>
        public const string PerpendicularRebarPostfix = "_T";

        /// <summary>
        /// Max distance tolerance on the R (global x) axis to decide if
        /// an ISM raster is marked as moved.
        /// 0.001mm or 1µm
        /// </summary>
        private const double AxisRDistanceTolerance = 0.001;

        /// <summary>
        /// Max distance tolerance on the S (global y) axis to decide if
        /// an ISM raster is marked as moved.
        /// 0.001mm or 1µm
        /// </summary>
        private const double AxisSDistanceTolerance = 0.001;

        /// <summary>
        /// Max distance tolerance on the T (global z) axis to decide if
        /// an ISM raster is marked as moved.
        /// 0.001mm or 1µm
        /// </summary>
        private const double AxisTDistanceTolerance = 0.001;

        /// <summary>
        /// Max distance tolerance on the length of the TS curve bar to decide
        /// if an ISM raster diameter modified.
        /// 0.001mm or 1µm
        /// </summary>
        private const double LengthTolerance = 0.001;

        /// <summary>
        /// Max angular tolerance to decide if
        /// an ISM raster is moved.
        /// 0.001rad
        /// </summary>
        private const double AngleTolerance = 0.001;

        /// <summary>
        /// One logger for the class, named after the declaring type found through reflection, so
        /// log lines from every partial part of RebarMapper share a category.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Exports the reinforcement of one Tekla member to an ISM curve member. Longitudinal and
        /// perpendicular bars are each passed as one list of beans, and each bean becomes one ISM
        /// rebar element.
        /// </summary>
        public static void TsToIsm(
            Tekla.Structures.Model.Model tsModel,
            IIsmModel ismModel,
            MemberBean memberBean,
            IIsmCurveMember ismCurveMember,
            ModelInformation modelInformation)
        {
            // The UDA and phase flags are read once and passed down unchanged to both export
            // passes.
            var isUDATransferRequested = modelInformation.IsUdaRequested;
            var isPhaseMapEnabled = modelInformation.IsPhaseSynchronizationRequested;

            // Beans are built before the work plane is changed, so this grouping runs under
            // whatever plane the caller had set.
            var longitudinalBeanList = RebarMapper.MapLongitudinalRebars(memberBean, tsModel, ismModel);
            var perpendicularBeanList = RebarMapper.MapPerpendicularRebars(memberBean, tsModel, ismModel);

            // Gets the current workplane
            var teklaWp = tsModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();
            // Bar geometry is read in global coordinates, so the global plane is set for both
            // passes and the caller's plane is put back in the finally block even if a pass
            // throws.
            try
            {
                // Sets the global workplane
                tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane());

                // Longitudinal bars are exported before perpendicular ones; each pass runs to the
                // end of its own list.
                TsToIsmLongitudinal(tsModel, ismModel, ismCurveMember, longitudinalBeanList, isUDATransferRequested, isPhaseMapEnabled);
                TsToIsmPerpendicular(tsModel, ismModel, ismCurveMember, perpendicularBeanList, isUDATransferRequested, isPhaseMapEnabled);
            }
            catch (Exception e)
            {
                // Only errors that get out of the passes land here, and they are reported against
                // the member part GUID rather than a single bar.
                Logger.Error("error during REBAR mapping ", e);
                ConversionMessageCenter.AddErrorMessage(new ConversionMessageInfo(memberBean.ModelPart.Identifier.GUID.ToString(), ConversionMessageObjectType.REBAR, ConversionMessageUseCase.MAP));
            }
            finally
            {
                // restore previous wp
                tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(teklaWp);
            }

        }

        
        /// <summary>
        /// Brings one changed ISM parallel rebar back into the Tekla bar group already mapped to
        /// it. The bean is found by the ISM Id, its kind is checked against the ISM type, and the
        /// bars are updated in the member's local coordinates, followed by phases if requested.
        /// </summary>
        public static void IsmToTsUpdateLongitudinal(
            Tekla.Structures.Model.Model tsModel,
            AnalysisModelSnapshot analysisModelSnaphot,
            MemberBean memberBean,
            IIsmParallelRebar ismObj,
            ModelInformation modelInformation)
        {
            // A null rebar is ignored without any message.
            if (ismObj == null)
            {
                return;
            }
            
            // The rebar's own model is used for the lookup, so the beans are rebuilt against the
            // same ISM model that holds ismObj.
            var ismModel = ismObj.Model;

            // Creates new TS rebar bean
            var rebarGroupsBeanFromIsm = MapLongitudinalRebars(memberBean, tsModel, ismModel);

            // looks for ISM rebar that matches uuid of rebar read for ISM
            var rebarBeanGroup = rebarGroupsBeanFromIsm
                .Where(o => o.IsmRebar != null && o.IsmRebar.Id == ismObj.Id)
                .FirstOrDefault();
            // No bean carries this ISM Id, so there is no Tekla group to update; this is reported
            // as a CREATION message.
            if (rebarBeanGroup == null)
            {
                Logger.Debug("no object associated to ISM rebar " + ismObj.Id + " was found");
                ConversionMessageCenter.AddErrorMessage(new ConversionMessageInfo(ismObj.Id, ConversionMessageObjectType.REBAR, ConversionMessageUseCase.CREATION));
                return;
            }

            // Only five pairings pass: rectangle, grid, layer, circle and custom, each ISM type
            // with its own bean class. For example, an ISM grid rebar whose bean is a
            // RectangleRebarBean fails every clause and is reported as an UPDATE error without
            // changing the model.
            if (!(ismObj is IIsmRectangleParallelRebar && rebarBeanGroup is RectangleRebarBean)
                && !(ismObj is IIsmGridParallelRebar && rebarBeanGroup is GridRebarBean)
                && !(ismObj is IIsmLayerParallelRebar && rebarBeanGroup is LayerRebarBean)
                && !(ismObj is IIsmCircleParallelRebar && rebarBeanGroup is CircleRebarBean)
                && !(ismObj is IIsmCustomParallelRebar && rebarBeanGroup is CustomRebarBean))
            {
                Logger.Debug("rebar types mismatch for ISM rebar " + ismObj.Id);
                ConversionMessageCenter.AddErrorMessage(new ConversionMessageInfo(ismObj.Id, ConversionMessageObjectType.REBAR, ConversionMessageUseCase.UPDATE));
                return;
            }

            // The phase flag is read only after all checks pass, since nothing is written before
            // then.
            var isPhaseMapEnabled = modelInformation.IsPhaseSynchronizationRequested;

            // Gets the local member coordinate system
            var memberPart = memberBean.ModelPart;
            // The member's coordinate system is taken here and used below to build the local work
            // plane for the update.
            var memberCoordinateSystem = memberPart.GetCoordinateSystem();

            // Creates a rebar parameter object based on the ism rebar
            var rebarFromIsm = CreateRebarGroupFromIsmRebar(tsModel, memberPart, ismObj);
            // No Tekla group can be built from the ISM data, so the update stops before the work
            // plane is touched.
            if (rebarFromIsm == null)
            {
                Logger.Debug("rebar from ISM not found");
                ConversionMessageCenter.AddErrorMessage(new ConversionMessageInfo(ismObj.Id, ConversionMessageObjectType.REBAR, ConversionMessageUseCase.CREATION));
                return;
            }

            // Gets the current workplane
            var originalWorkPlane = tsModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();
            // The update runs in the member's local plane so that geometry from the ISM rebar and
            // from the existing bars is compared in the same axes.
            try
            {
                // Sets the workplane to the member local workplane to manage the different coordinate system
                var localWorkPlane = new TransformationPlane(memberCoordinateSystem);
                tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(localWorkPlane);
                
                // Applies the ISM values to the bars in the matched bean; phases are set after
                // this so they act on the updated groups.
                UpdateParallelBeanByIsmParallelRebar(tsModel, ismModel, rebarBeanGroup, rebarFromIsm);

                // handles phase update
                if (isPhaseMapEnabled)
                {
                    // Every group in the bean gets the phase of the single ISM rebar, since one
                    // ISM element covers the whole bean.
                    foreach (RebarGroup rebarGroup in rebarBeanGroup.GetRebarGroups())
                    {
                        SetPhase(tsModel, rebarGroup, ismObj);
                    }
                }
            }
            catch (Exception e)
            {
                // Any error during the update or phase step is reported as an UPDATE message
                // against the ISM Id.
                Logger.Error("part update error", e);
                ConversionMessageCenter.AddErrorMessage(new ConversionMessageInfo(ismObj.Id, ConversionMessageObjectType.REBAR, ConversionMessageUseCase.UPDATE));
            }
            finally
            {
                // restore previous workplane
                tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(originalWorkPlane);
            }
        }

        /// <summary>
        /// Brings a batch of changed ISM perpendicular rebars into Tekla. The members that own them
        /// are found first, then each member's perpendicular beans are rebuilt and compared with
        /// copies that hold only the changed ISM rebars, and the accepted changes are applied.
        /// </summary>
        public static void IsmToTsUpdatePerpendicular(
            Tekla.Structures.Model.Model tsModel,
            AnalysisModelSnapshot analysisModelSnaphot,
            IList<IIsmPerpendicularRebar> ismObjList,
            ModelInformation modelInformation)
        {
            // no perpendicular rebars changed
            if (ismObjList.Count == 0)
            {
                // An empty list returns here, before ismObjList[0] is read further down.
                return;
            }
            
            // Owning members are collected once per rebar, so a member owning two changed rebars
            // appears twice and its beans are processed twice.
            var memberList = new List<MemberBean>();

            // Index of the changed rebars by ISM Id; a repeated Id in ismObjList makes Add throw.
            var dictIsmGuidPerpendicularBean = new Dictionary<string, IIsmPerpendicularRebar>();
            foreach (var ismObj in ismObjList)
            {
                // compute which ism member the prest belongs to
                var ismSpanningMember = ismObj.Members.FirstOrDefault();
                if (ismSpanningMember != null)
                {
                    // The member is found through the grid GUID lookup; if it has no mapping or no
                    // bean in the snapshot, the rebar is still indexed but no member is added for
                    // it.
                    var gridGuid = GuidMapper.GetTeklaGridGuidByIsmGuid(ismSpanningMember.Id);
                    if (gridGuid != null)
                    {
                        var memberBean = analysisModelSnaphot.GetMemberBeanByPartGuid(gridGuid);
                        if (memberBean != null)
                        {
                            memberList.Add(memberBean);
                        }
                    }
                }

                // The index is filled even when no member was found, so the rebar can still be
                // matched if another rebar brought in its member.
                dictIsmGuidPerpendicularBean.Add(ismObj.Id, ismObj);
            }

            // All rebars in the batch are taken to share the first rebar's ISM model.
            var ismModel = ismObjList[0].Model;

            var isPhaseMapEnabled = modelInformation.IsPhaseSynchronizationRequested;

            foreach (var memberBean in memberList)
            {
                // Beans are rebuilt from the current state of the member and the ISM model, so
                // each one lists every ISM rebar now tied to its Tekla bar.
                var perpendicularBeanFromIsmList = MapPerpendicularRebars(memberBean, tsModel, ismModel);
                foreach (var perpendicularBeanFromIsm in perpendicularBeanFromIsmList)
                {
                    // Copy of the bean that receives only the ISM rebars in the changed batch; the
                    // original keeps the full set for comparison.
                    var newPerpendicularBean = BuildPerpendicularRebarBeanFromPerpendicularRebarBean(perpendicularBeanFromIsm);

                    foreach (var ismObj in perpendicularBeanFromIsm.GetIsmRebars())
                    {
                        if (dictIsmGuidPerpendicularBean.ContainsKey(ismObj.Id))
                        {
                            newPerpendicularBean.SetIsmRebar(ismObj);
                        }
                    }


                    // The changes are applied only when AreValidUpdate accepts the pair; rejected
                    // pairs are skipped without a message.
                    if (AreValidUpdate(perpendicularBeanFromIsm, newPerpendicularBean))
                    {
                        ApplyUpdateOnPerpendicularRebar(tsModel, perpendicularBeanFromIsm, newPerpendicularBean);

                        // handles phase update
                        if (isPhaseMapEnabled)
                        {
                            // Each changed ISM rebar sets the phase on the same Tekla bar, so when
                            // several are tied to it the last one in the loop wins.
                            foreach (var ismObj in perpendicularBeanFromIsm.GetIsmRebars())
                            {
                                SetPhase(tsModel, perpendicularBeanFromIsm.Rebar, ismObj);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sorts the Tekla perpendicular bars tied to ISM rebars that were removed. A bar whose
        /// every ISM rebar is in the list goes to toBeDeleted; a bar with only some of them goes to
        /// toBeAsked. For example, a bar tied to rebars A and B goes to toBeDeleted when both are
        /// listed and to toBeAsked when only A is.
        /// </summary>
        public static void IsmToTsDeletePerpendicularCheck(
            Tekla.Structures.Model.Model tsModel,
            AnalysisModelSnapshot analysisModelSnaphot,
            List<IIsmPerpendicularRebar> ismObjList,
            ref List<PerpendicularRebarBean> toBeDeleted,
            ref List<PerpendicularRebarBean> toBeAsked)
        {
            // Both output lists are replaced at once, so the caller always gets fresh lists, even
            // on the empty-input return.
            toBeDeleted = new List<PerpendicularRebarBean>();
            toBeAsked = new List<PerpendicularRebarBean>();

            // no perpendicular rebars changed
            if (ismObjList.Count == 0)
            {
                return;
            }

            // Members are gathered as in the update method, but this lookup goes through the
            // member GUID mapping rather than the grid one.
            var memberList = new List<MemberBean>();

            var dictIsmGuidPerpendicularBean = new Dictionary<string, IIsmPerpendicularRebar>();
            foreach (var ismObj in ismObjList)
            {
                // compute which ism member the prest belongs to
                var ismSpanningMember = ismObj.Members.FirstOrDefault();
                if (ismSpanningMember != null)
                {
                    var gridGuid = GuidMapper.GetTeklaMemberGuidByIsmGuid(ismSpanningMember.Id);
                    if (gridGuid != null)
                    {
                        var memberBean = analysisModelSnaphot.GetMemberBeanByPartGuid(gridGuid);
                        if (memberBean != null)
                        {
                            memberList.Add(memberBean);
                        }
                    }
                }

                // A repeated ISM Id in the input makes this Add throw, ending the whole check.
                dictIsmGuidPerpendicularBean.Add(ismObj.Id, ismObj);
            }

            var ismModel = ismObjList[0].Model;

            // Keyed by the Tekla bar's numeric ID, so a bar reached through a repeated member or
            // through several beans is listed only once in each output.
            var tsRebarGuidToBeDeleted = new Dictionary<int, ModelObject>();
            var tsRebarGuidToBeAsked = new Dictionary<int, ModelObject>();

            foreach (var memberBean in memberList)
            {
                var perpendicularBeanFromIsmList = MapPerpendicularRebars(memberBean, tsModel, ismModel);
                foreach (var perpendicularBeanFromIsm in perpendicularBeanFromIsmList)
                {
                    var newPerpendicularBean = BuildPerpendicularRebarBeanFromPerpendicularRebarBean(perpendicularBeanFromIsm);
                    // oldRebarIsmGuidList holds every ISM rebar tied to the bar, and
                    // foundRebarIsmGuidList holds those that also appear in the input list.
                    var oldRebarIsmGuidList = new List<string>();
                    var foundRebarIsmGuidList = new List<string>();

                    foreach (var ismObj in perpendicularBeanFromIsm.GetIsmRebars())
                    {
                        oldRebarIsmGuidList.Add(ismObj.Id);
                        if (dictIsmGuidPerpendicularBean.ContainsKey(ismObj.Id))
                        {
                            // The copy is filled here but never read later in this method; only
                            // the two Id lists decide the outcome.
                            newPerpendicularBean.SetIsmRebar(ismObj);
                            foundRebarIsmGuidList.Add(ismObj.Id);
                        }
                    }

                    // check if it has been changed
                    if (foundRebarIsmGuidList.Count > 0)
                    {
                        // Ids tied to the bar but absent from the input; for example, old {A, B}
                        // and found {A} leave {B}.
                        var deletedRebar = oldRebarIsmGuidList.Where(o => !foundRebarIsmGuidList.Contains(o)).ToList();

                        // Nothing is left over, so every ISM rebar of this bar was removed and the
                        // bar itself can go.
                        if (!deletedRebar.Any())
                        {
                            if (!tsRebarGuidToBeDeleted.ContainsKey(perpendicularBeanFromIsm.Rebar.Identifier.ID))
                            {
                                tsRebarGuidToBeDeleted.Add(perpendicularBeanFromIsm.Rebar.Identifier.ID, perpendicularBeanFromIsm.Rebar);
                                toBeDeleted.Add(perpendicularBeanFromIsm);
                            }
                        }
                        else
                        {
                            // Some ISM rebars of this bar remain, so the bar is kept for the
                            // caller to confirm rather than deleted outright.
                            if (!tsRebarGuidToBeAsked.ContainsKey(perpendicularBeanFromIsm.Rebar.Identifier.ID))
                            {
                                tsRebarGuidToBeAsked.Add(perpendicularBeanFromIsm.Rebar.Identifier.ID, perpendicularBeanFromIsm.Rebar);
                                toBeAsked.Add(perpendicularBeanFromIsm);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates Tekla bars for a new ISM parallel rebar, once for each spanning member that has
        /// a Tekla mapping.
        /// </summary>
        public static void IsmToTsInsertLongitudinal(Tekla.Structures.Model.Model tsModel, IIsmParallelRebar ismObj, ModelInformation modelInformation)
        {
            // A null rebar is ignored without any message.
            if (ismObj == null)
            {
                return;
            }

            // checks the phase mapping parameter
            var isPhaseMapEnabled = modelInformation.IsPhaseSynchronizationRequested;

            // finds the spanning member associated to the ism rebar
            var spanningMemberList = ismObj.Members;

            // preserve current Ws
            var originalWorkPlane = tsModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();
            try
            {
                // One Tekla group is built and inserted per mapped member, so a rebar spanning two
                // mapped members yields two groups.
                foreach (var ismSpanningMember in spanningMemberList)
                {
                    var spanningMemberId = ismSpanningMember.Id;
                    // find the spanning member mapping into TS
                    var tsMemberId = GuidMapper.GetTeklaMemberGuidByIsmGuid(spanningMemberId);

                    // if found, compose the rebar
                    if (!string.IsNullOrEmpty(tsMemberId))
                    {
                        // The Tekla member is fetched by the mapped GUID and used as the host when
                        // the group is built.
                        var tsMember = tsModel.SelectModelObject(new Identifier(tsMemberId));

                        //Phase here: not
                        var rebarFromIsm = CreateRebarGroupFromIsmRebar(tsModel, tsMember, ismObj);
                        // The mapping is stored only after a successful insert, so a failed insert
                        // leaves no GuidMapper entry pointing at a missing bar.
                        var isInserted = InsertLongitudinalRebar(tsModel, rebarFromIsm);
                        if (isInserted)
                        {
                            //Phase here: not
                            StoreLongitudinalRebarMapping(tsModel, rebarFromIsm, ismObj);
                        }
                    }
                    else
                    {
                        // A member without a mapping is reported for each such member, and the
                        // loop goes on with the rest.
                        Logger.Error("no member associated to rebar " + ismObj.Id + " was found");
                        ConversionMessageCenter.AddErrorMessage(new ConversionMessageInfo(ismObj.Id, ConversionMessageObjectType.REBAR, ConversionMessageUseCase.CREATION));
                    }
                }
            }
            catch (Exception e)
            {
                // An exception stops all members that remain; the work plane is still restored in
                // finally.
                Logger.Error("part update error", e);
                ConversionMessageCenter.AddErrorMessage(new ConversionMessageInfo(ismObj.Id, ConversionMessageObjectType.REBAR, ConversionMessageUseCase.CREATION));
            }
            finally
            {
                // restore Current Ws
                tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(originalWorkPlane);
            }
        }

        /// <summary>
        /// Creates Tekla perpendicular bars for a new ISM perpendicular rebar in each mapped
        /// spanning member. Building, inserting and any mapping all happen inside
        /// CreateAndInsertPerpendicularRebarFromIsmRebar.
        /// </summary>
        public static void IsmToTsInsertPerpendicular(Tekla.Structures.Model.Model tsModel, IIsmPerpendicularRebar ismObj, ModelInformation modelInformation)
        {
            if (ismObj == null)
            {
                return;
            }
            
            // checks the phase mapping parameter
            var isPhaseMapEnabled = modelInformation.IsPhaseSynchronizationRequested;

            // finds the spanning member associated to the ism rebar
            var spanningMemberList = ismObj.Members;

            // preserve current Ws
            var originalWorkPlane = tsModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();
            try
            {
                // Unlike the longitudinal insert, a member without a mapping is skipped silently
                // here.
                foreach (var ismSpanningMember in spanningMemberList)
                {
                    var spanningMemberId = ismSpanningMember.Id;
                    // find the spanning member mapping into TS
                    var tsMemberId = GuidMapper.GetTeklaMemberGuidByIsmGuid(spanningMemberId);

                    // if found, compose the rebar
                    if (!string.IsNullOrEmpty(tsMemberId))
                    {
                        var tsMember = tsModel.SelectModelObject(new Identifier(tsMemberId));
                        // Runs once per mapped member with the same ISM rebar, so a rebar spanning
                        // several mapped members is created in each of them.
                        CreateAndInsertPerpendicularRebarFromIsmRebar(tsModel, tsMember, ismObj);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Error("part update error", e);
                // Errors are reported under the perpendicular rebar type, which keeps them apart
                // from longitudinal ones.
                ConversionMessageCenter.AddErrorMessage(new ConversionMessageInfo(ismObj.Id, ConversionMessageObjectType.PERPENDICULARREBAR, ConversionMessageUseCase.CREATION));
            }
            finally
            {
                // restore Current Ws
                tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(originalWorkPlane);
            }
        }

        /// <summary>
        /// Writes each longitudinal bean as one ISM rebar on the curve member, choosing the ISM
        /// kind from the bean class. A failure in one bean is caught inside the loop, so the beans
        /// after it are still exported.
        /// </summary>
        private static void TsToIsmLongitudinal(
            Tekla.Structures.Model.Model tsModel,
            IIsmModel ismModel,
            IIsmCurveMember ismCurveMember,
            List<LongitudinalRebarBean> longitudinalBeanList,
            bool isUDATransferRequested,
            bool isPhaseMapEnabled)
        {
            // tsRebar is reset for each bean so the catch block can tell whether this bean's Tekla
            // bar was reached.
            foreach (var longitudinalRebarBean in longitudinalBeanList)
            {
                Reinforcement tsRebar = null;
                try
                {
                    // finds the ISM GUID to use it to create record to TS objects
                    var ismRebarGuid = longitudinalRebarBean.IsmRebar != null ? longitudinalRebarBean.IsmRebar.Id : null;

                    // find the first element of the group to import: because all the elements are declared on the same ISM element
                    tsRebar = longitudinalRebarBean.GetRebarGroups()[0];
                    // Select reads the bar's current data from the model before material and
                    // geometry are copied.
                    tsRebar.Select();

                    // A null material is only logged; the export goes on and passes null to the
                    // geometry step.
                    var ismRebarMaterial = MaterialMapper.TsToIsmRebar(tsRebar, ismModel);
                    if (ismRebarMaterial == null)
                    {
                        Logger.Debug("Rebars " + tsRebar.Identifier.GUID + " has an invalid material");
                    }

                    IIsmParallelRebar ismDataObj = null;
                    // Bean classes are tested in this order, and the first match picks the ISM Add
                    // method; a bean of any other class is logged and skipped by continue.
                    if (longitudinalRebarBean is RectangleRebarBean)
                    {
                        ismDataObj = ismCurveMember.AddRectangleParallelRebar(ismRebarGuid);
                    }
                    else if (longitudinalRebarBean is GridRebarBean)
                    {
                        ismDataObj = ismCurveMember.AddGridParallelRebar(ismRebarGuid);
                    }
                    else if (longitudinalRebarBean is LayerRebarBean)
                    {
                        ismDataObj = ismCurveMember.AddLayerParallelRebar(ismRebarGuid);
                    }
                    else if (longitudinalRebarBean is CircleRebarBean)
                    {
                        ismDataObj = ismCurveMember.AddCircleParallelRebar(ismRebarGuid);
                    }
                    else if (longitudinalRebarBean is CustomRebarBean)
                    {
                        ismDataObj = ismCurveMember.AddCustomParallelRebar(ismRebarGuid);
                    }
                    else if (longitudinalRebarBean is SingleBarBean)
                    {
                        ismDataObj = ismCurveMember.AddSingleRebar(ismRebarGuid);
                    }
                    else
                    {
                        Logger.Debug("Rebars " + tsRebar.Identifier.GUID + " cannot be recognized; the creation is aborted");
                        continue;
                    }

                    var rebarFather = tsRebar.Father;

                    // stores mapping between TS GUID and ISM node GUID
                    if (ismRebarGuid == null)
                    {
                        // The Tekla-to-ISM mapping is stored only for new elements, since a bean
                        // that already had an ISM Id is mapped already.
                        var tsRebarGuid = tsModel.GetGUIDByIdentifier(tsRebar.Identifier);
                        GuidMapper.AddRebarMapping(tsRebarGuid, ismDataObj.Id);
                    }

                    // Geometry, use, UDAs and phase are written in that order on the new element.
                    SetLongitudinalRebarGeometryToISM(tsModel, longitudinalRebarBean, ismDataObj, ismRebarMaterial);

                    TsToIsmManageUse(ismModel, ismDataObj, tsRebar);

                    if (isUDATransferRequested)
                    {
                        UserDefinedAttributeHandler.AssignUDAtoRebar(ismDataObj, tsRebar);
                    }
                    if (isPhaseMapEnabled)
                    {
                        TsToIsmManagePhase();
                    }

                    // When a shadow model exists, dimensions and layout are copied from it within
                    // the tolerances defined above, then the element is normalised with
                    // PutInStandardForm.
                    if (ismModel.ShadowModel != null)
                    {
                        // Dimensions use the R-axis tolerance, while the layout path uses the S
                        // and T tolerances together with the angle tolerance.
                        ismDataObj.CopyShadowDimensions(AxisRDistanceTolerance);
                        ismDataObj.CopyShadowLayoutPath(
                            AxisSDistanceTolerance,
                            AxisTDistanceTolerance,
                            AngleTolerance);
                        ismDataObj.PutInStandardForm();
                    }
                }
                catch (Exception e)
                {
                    // A null tsRebar means the failure came before a Tekla bar was found, for
                    // example from an empty group list, so it is reported against the ISM member.
                    if (tsRebar == null)
                    {
                        Logger.Error("Rebar object to be assigned to ISM member" + ismCurveMember.Id + " not found in TS model");
                        ConversionMessageCenter.AddErrorMessage(new ConversionMessageInfo(ismCurveMember.Id, ConversionMessageObjectType.REBAR, ConversionMessageUseCase.MAP, "associated TS rebar object not found"));
                        ConversionMessageCenter.AddRebarMappingMessage("no associated TS rebar object found to ISM member " + ismCurveMember.Id);
                    }
                    else
                    {
                        // Otherwise the error is reported against the Tekla bar's GUID, and the
                        // loop moves on to the next bean.
                        Logger.Error("Error during mapping of TS rebar : " + tsRebar.Identifier.GUID.ToString(), e);
                        ConversionMessageCenter.AddErrorMessage(new ConversionMessageInfo(tsRebar.Identifier.GUID.ToString(), ConversionMessageObjectType.REBAR, ConversionMessageUseCase.MAP));
                    }
                }
            }
        }
    }
}
