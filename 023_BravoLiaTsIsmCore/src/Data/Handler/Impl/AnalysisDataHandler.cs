/*
 * Synchronizes a Tekla Structures model and its analysis model with an ISM model in both
 * directions. CreateModelOfAppData takes a snapshot of Tekla parts, grids, phases, boolean parts,
 * analysis nodes and loads, optionally loads an earlier repository model as a shadow, and hands
 * each object to a static mapper that fills a new ISM model. CreateAppDataFromModel does the
 * reverse by inserting every object of an ISM model into Tekla, while UpdateAppDataFromIsmChange
 * applies only the removed, added and modified ISM objects, in that order. All three public
 * methods switch to a global work plane and restore the saved plane in a finally block, start the
 * shared Tracker before reporting progress, and rely on GuidMapper as the shared table that links
 * Tekla GUIDs with ISM ids. The two methods that write into Tekla commit once after their try
 * block, and only after that write beam end reactions.
 */
using Bentley.Structural.Ism.Api_5_0;

using BravoLia.TsIsmCore.Data.Handler;
using BravoLia.TsIsmCore.Model;
using BravoLia.TsIsmCore.Model.Bean;
using BravoLia.TsIsmCore.Model.Mapper;
using BravoLia.TsIsmCore.Util;
using BravoLia.TsIsmCore.Util.Tracker;
using BravoLia.TsIsmCore.View;
using log4net;

using System;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures;
using Tekla.Structures.Analysis;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;

namespace BravoLia.TsIsmCore.Data.Handler.Impl
{
    using Model = Tekla.Structures.Model.Model;

    /// <summary>
    /// The analysis implementation of <see>IDataHandler</see>.
    /// </summary>
    public class AnalysisDataHandler : IDataHandler
    {
        /// <summary>
        /// The distance position computation tolerance.
        /// </summary>
        private const double DistanceTolerance = 0.001;
        /// <summary>
        /// The thickness computation tolerance.
        /// </summary>
        private const double ThicknessTolerance = 0.001;
        /// <summary>
        /// The angle computation tolerance.
        /// </summary>
        private const double AngleTolerance = 0.001;

        /// <summary>
        /// Shared log4net logger for the class. Each mapping step writes a debug line with the id
        /// of the object it is about to handle, so the log shows the last object reached before a
        /// failure.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(typeof(AnalysisDataHandler));


        /// <see cref="IDataHandler.CreateModelOfAppData"/>
        public IIsmModel CreateModelOfAppData(ModelInformation modelInformation)
        {
            // Model settings
            Model tsModel = new Model();
            // The user's current work plane is saved so the finally block can put it back. A
            // default TransformationPlane is the global system, so coordinates read from Tekla
            // during the export do not depend on the plane the user had active.
            TransformationPlane currentTransformationPlane = tsModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();
            tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane());

            // IsmDataHandler.Api is one shared API object. Its application name and millimeter
            // user units are set each time, before CreateModel builds the model that this method
            // fills and returns.
            IIsmApi api = IsmDataHandler.Api;
            api.SetApplicationName("ISM_PLUGIN");
            api.SetUserUnits(IsmUserUnits.ekMillimeter);

            // appModel is created before the try, so the catch and finally blocks can run without
            // it being unassigned. The mappers fill it in place, and the method returns it only
            // when no exception escapes.
            IIsmModel appModel = api.CreateModel();

            try
            {
                // The analysis model is found by the name in modelInformation. Select loads that
                // model object, and it is passed on to the snapshot, which reads analysis nodes
                // and decomposed loads from it.
                String analysisModelName = modelInformation.AnalysisModelName;

                Analysis analysis = new Analysis();
                AnalysisModel analysisModel = new AnalysisModel();
                analysisModel.AnalysisModelName = analysisModelName;
                analysisModel.Select();

                // Init starts a new progress run. Every public method here calls it before any
                // Track or SetTotalObjectsNumber call of its own run.
                Tracker.Instance.Init();
                Tracker.Instance.Track(TrackInfo.StepLoadIsmApi, 1);

                // Import previous analytical model
                if (modelInformation.FlowCase == FlowCaseEnum.UPDATE_REPOSITORY)
                {
                    // In the UPDATE_REPOSITORY flow the earlier repository content is loaded as a
                    // shadow model next to appModel. The three filters come from the physical
                    // filter helper when physical management is on, and from the analysis filter
                    // helper otherwise.
                    string filter1, filter2, filter3;
                    if (modelInformation.IsPhysicalManagement)
                    {
                        IsmDataHandler.GetIsmFilterData(modelInformation, out filter1, out filter2, out filter3);
                    }
                    else
                    {
                        IsmDataHandler.GetIsmAnalysisFilterData(modelInformation, out filter1, out filter2, out filter3);
                    }

                    appModel.LoadShadowModel(modelInformation.RepositoryPath, filter1, filter2, filter3);
                }
                else if (modelInformation.FlowCase == FlowCaseEnum.UPDATE_FROM_REPOSITORY)
                {
                    // UPDATE_FROM_REPOSITORY also loads a shadow model. In the analysis-only case
                    // it uses the acquire-analysis filter helper instead of the plain analysis
                    // one. Any other flow case loads no shadow model, and the section step at the
                    // end runs only when ShadowModel is non-null.
                    string filter1, filter2, filter3;
                    if (modelInformation.IsPhysicalManagement)
                    {
                        IsmDataHandler.GetIsmFilterData(modelInformation, out filter1, out filter2, out filter3);
                    }
                    else
                    {
                        IsmDataHandler.GetIsmAcquireAnalysisFilterData(modelInformation, out filter1, out filter2, out filter3);
                    }
                    
                    appModel.LoadShadowModel(modelInformation.RepositoryPath, filter1, filter2, filter3);
                }

                // gets objects from tekla model
                AnalysisModelSnapshot analysisSnapshot = new AnalysisModelSnapshot();
                // The snapshot is taken once, and every collection below except the boolean parts
                // is read from it. It receives appModel, which may already hold the shadow model,
                // and GuidMapper is then aligned with it before any mapper runs.
                analysisSnapshot.TakeSnapshot(modelInformation, tsModel, analysis, analysisModel, appModel);

                // build mapping between current tekla model guids and ism guids
                GuidMapper.AlignMappingWithModelSnapshot(analysisSnapshot, tsModel);

                // Boolean parts are read from the model selector rather than from the snapshot.
                // This enumerator is sized for the progress total here and then consumed once by
                // ComputeTsToIsmBooleanPart.
                ModelObjectEnumerator booleanParts = tsModel.GetModelObjectSelector().GetAllObjectsWithType(ModelObject.ModelObjectEnum.BOOLEANPART);
                
                // The phase-map switch for members and surfaces comes from IsFilterActive, not
                // from the phase synchronization flag. Only the two snapshot getters for member
                // beans and surface beans receive it.
                bool isPhaseMapEnabled = modelInformation.IsFilterActive;

                // Phases are read whether or not phase synchronization is requested. They are used
                // only when ComputeTsToIsmPhases is called below.
                List<Phase> phasesFromPhysicalModel = analysisSnapshot.GetPhases();

                List<MemberBean> memberBeanListFromModel = analysisSnapshot.GetModelMemberBeanList(isPhaseMapEnabled);
                
                // Cartesian grids come as Grid objects and radial grids as Component objects. Each
                // list goes to its own GridMapper.TsToIsm overload.
                List<Grid> cartesianGridsFromModel = analysisSnapshot.GetModelCartesianGrids();
                List<Component> radialGridsFromModel = analysisSnapshot.GetModelRadialGrids();
                
                List<SurfaceBean> surfaceBeanFromModel = analysisSnapshot.GetModelSurfaceBean(isPhaseMapEnabled);
               
                // Without analytical management every analysis collection is an empty list or
                // dictionary, not null. Their counts then add nothing and the loops that map them
                // have no items.
                List<AnalysisNode> analysisNodesFromAnalysisModel = modelInformation.IsAnalyticalManagement ? analysisSnapshot.GetAnalysisNodes() : new List<AnalysisNode>();
                List<AnalysisLoadGroup> analysisLoadGroupsFromAnalysisModel = modelInformation.IsAnalyticalManagement ? analysisSnapshot.GetAnalysisLoadGroups() : new List<AnalysisLoadGroup>();
                List<LoadGroup> modelLoadGroupsFromPhysicalModel = modelInformation.IsAnalyticalManagement ? analysisSnapshot.GetModelLoadGroups() : new List<LoadGroup>();
                // The dictionary key is a pair of ints. ComputeTsToIsmMemberLoads reads Item1 as
                // the analysis member id and Item2 as the model load id, so the grouping done by
                // the snapshot must keep that order.
                Dictionary<Tuple<int, int>, List<AnalysisDecomposedMemberLoad>> analysisMemberLoadsFromAnalysisModelOrganizedByModelLoadIdAnalysisMemberId = modelInformation.IsAnalyticalManagement ? analysisSnapshot.GetAnalysisDecomposedMemberLoadsOrganizedByModelLoadIdAnalysisMemberId() : new Dictionary<Tuple<int, int>, List<AnalysisDecomposedMemberLoad>>();
                List<AnalysisDecomposedAreaLoad> analysisLoadAreasFromAnalysisModel = modelInformation.IsAnalyticalManagement ? analysisSnapshot.GetAnalysisDecomposedAreaLoads() : new List<AnalysisDecomposedAreaLoad>();
                List<AnalysisDecomposedNodeLoad> analysisNodeLoadsFromAnalysisModel = modelInformation.IsAnalyticalManagement ? analysisSnapshot.GetAnalysisDecomposedNodeLoads() : new List<AnalysisDecomposedNodeLoad>();

                //
                // number of objects to be processed
                //
                int totalNumberOfItems = memberBeanListFromModel.Count + surfaceBeanFromModel.Count + cartesianGridsFromModel.Count + radialGridsFromModel.Count + booleanParts.GetSize();

                // Worked total: 10 member beans, 2 surface beans, 1 cartesian grid, no radial grid
                // and 3 boolean parts give 16 items. Analytical items are added only when
                // analytical management is on.
                if (modelInformation.IsAnalyticalManagement) {
                    totalNumberOfItems += analysisNodesFromAnalysisModel.Count + analysisLoadGroupsFromAnalysisModel.Count + analysisMemberLoadsFromAnalysisModelOrganizedByModelLoadIdAnalysisMemberId.Count + analysisLoadAreasFromAnalysisModel.Count + analysisNodeLoadsFromAnalysisModel.Count + analysisNodesFromAnalysisModel.Count;
                }
                // The total is set once, before any Compute call runs. Each Compute method then
                // reports its own step and count through Tracker.Track.
                Tracker.Instance.SetTotalObjectsNumber(totalNumberOfItems);

                // Tekla phases become ISM stories only when phase synchronization is requested.
                // Among them, ComputeTsToIsmPhases keeps only phases whose comment carries a story
                // marker.
                if (modelInformation.IsPhaseSynchronizationRequested)
                {
                    ComputeTsToIsmPhases(tsModel, appModel, phasesFromPhysicalModel);
                }

                // Linear members are mapped first. BeamMapper returns the ISM curve member of a
                // beam, and RebarMapper uses it for that beam's reinforcement in the same pass.
                ComputeTsToIsmLinearMembers(tsModel, appModel, memberBeanListFromModel, modelInformation);

                // Grids are mapped after members. Each grid kind has its own step for progress
                // tracking.
                ComputeTsToIsmCartesianGrids(tsModel, appModel, cartesianGridsFromModel);
                ComputeTsToIsmRadialGrids(tsModel, appModel, radialGridsFromModel);

                // Contour plates and their modifiers are mapped before ComputeTsToIsmBooleanPart.
                // That method turns only cuts between two ContourPlates into ISM openings.
                ComputeTsToIsmSurface(tsModel, appModel, surfaceBeanFromModel, modelInformation);

                ComputeTsToIsmBooleanPart(tsModel, appModel, booleanParts);

                // Nodes are visited whenever analytical management is on. The node synchronization
                // flag is checked for each node inside ComputeTsToIsmNodes.
                if (modelInformation.IsAnalyticalManagement)
                {
                    ComputeTsToIsmNodes(modelInformation, tsModel, appModel, analysisSnapshot, analysisNodesFromAnalysisModel);

                    Logger.Debug("\n");

                    // Loads are exported only outside the UPDATE_FROM_REPOSITORY flow, and only
                    // when load synchronization is requested. Load groups go first, then member,
                    // area and node loads.
                    if (modelInformation.FlowCase != FlowCaseEnum.UPDATE_FROM_REPOSITORY && modelInformation.IsLoadSynchronizationRequested)
                    {
                        ComputeTsToIsmLoadGroup(tsModel, appModel, modelLoadGroupsFromPhysicalModel);
                        ComputeTsToIsmMemberLoads(tsModel, appModel, analysisSnapshot, analysisMemberLoadsFromAnalysisModelOrganizedByModelLoadIdAnalysisMemberId);
                        ComputeTsToIsmAreaLoads(tsModel, appModel, analysisSnapshot, analysisLoadAreasFromAnalysisModel);
                        ComputeTsToIsmNodeLoads(tsModel, appModel, analysisSnapshot, analysisNodeLoadsFromAnalysisModel);
                    }
                }

                // The three class tolerances are used only here, passed to
                // MakeSectionsShadowModelCompatible. The call is skipped when no shadow model was
                // loaded.
                if (appModel.ShadowModel != null)
                {
                    appModel.MakeSectionsShadowModelCompatible(DistanceTolerance, AngleTolerance, ThicknessTolerance);
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged and rethrown, so the caller never sends a model filled
                // only up to the failure.
                Logger.Error("exception occured during creation of model from app data", e);
                // A bare throw keeps the original stack trace. The finally block below still
                // restores the saved work plane before the exception leaves the method.
                throw;
            }
            finally
            {
                //reset the current transformation plane
                tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(currentTransformationPlane);
            }

            // Reached only when the try block completed. appModel then holds every object the
            // mappers added in this run.
            return appModel;
        }

        /// <see cref="IDataHandler.CreateAppDataFromModel"/>
        public void CreateAppDataFromModel(IIsmModel repositoryModel, ModelInformation modelInformation)
        {
            // Model settings
            Model tsModel = new Model();
            // As in the export path, the user's plane is saved and a global plane is set, so the
            // ISM objects are inserted in global coordinates. The finally block restores the saved
            // plane before the commit.
            TransformationPlane currentTransformationPlane = tsModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();
            tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane());

            //
            // cache for isolated analysis members
            //
            List<IIsmCurveMember> curveMembers = new List<IIsmCurveMember>();

            // curveMembers is declared before the try so that UpdateAnalysisResults, which runs
            // after the commit, can still read the members gathered before any failure.
            try
            {
                // The named analysis model is selected before anything is inserted.
                // ComputeIsmToTsNodes later receives it together with the Analysis object created
                // below.
                String analysisModelName = modelInformation.AnalysisModelName;

                AnalysisModel analysisModel = new AnalysisModel();
                analysisModel.AnalysisModelName = analysisModelName;

                analysisModel.Select();

                // This Analysis object is used only for inserting point supports as analysis
                // nodes.
                Analysis tsAnalysisModel = new Analysis();

                // Progress starts fresh. Unlike the export path, no API-loading step is tracked
                // here.
                Tracker.Instance.Init();

                // Every phase that Tekla lets this method delete is removed before the stories are
                // inserted as phases. Phases that cannot be deleted stay.
                RemoveUnusedPhases(tsModel);

                //
                // use this list of isolated analysis members to gather analysis results
                //
                IList<IIsmStory> stories = repositoryModel.GetStories();
                // The same members are copied into curveMembers. End reactions are later written
                // for every repository curve member that has a Tekla beam mapping, whether or not
                // the insert in this run succeeded.
                IList<IIsmCurveMember> analysisMembers = repositoryModel.GetCurveMembers();
                curveMembers.AddRange(analysisMembers);

                // Each rebar family is fetched on its own list. The two ComputeIsmToTsRebars
                // overloads merge them into one parallel list and one perpendicular list.
                IList<IIsmRectangleParallelRebar> rectangleParallelRebars = repositoryModel.GetRectangleParallelRebars();
                IList<IIsmGridParallelRebar> gridParallelRebars = repositoryModel.GetGridParallelRebars();
                IList<IIsmLayerParallelRebar> layerParallelRebars = repositoryModel.GetLayerParallelRebars();
                IList<IIsmCircleParallelRebar> circleParallelRebars = repositoryModel.GetCircleParallelRebars();
                IList<IIsmCustomParallelRebar> customParallelRebars = repositoryModel.GetCustomParallelRebars();
                IList<IIsmSingleRebar> singleRebars = repositoryModel.GetSingleRebars();

                IList<IIsmRectangleTieRebar> rectanglePerpendicularRebars = repositoryModel.GetRectangleTieRebars();
                IList<IIsmDiamondTieRebar> diamondPerpendicularRebars = repositoryModel.GetDiamondTieRebars();
                IList<IIsmOpenUTieRebar> openUPerpendicularRebars = repositoryModel.GetOpenUTieRebars();
                IList<IIsmLappedTopRectangleTieRebar> lappedTopRectanglePerpendicularRebars = repositoryModel.GetLappedTopRectangleTieRebars();
                IList<IIsmCircleTieRebar> circlePerpendicularRebars = repositoryModel.GetCircleTieRebars();
                IList<IIsmSpiralTieRebar> spiralPerpendicularRebars = repositoryModel.GetSpiralTieRebars();
                IList<IIsmStraightPerpendicularRebar> straightPerpendicularRebars = repositoryModel.GetStraightPerpendicularRebars();
                IList<IIsmCustomPerpendicularRebar> customPerpendicularRebars = repositoryModel.GetCustomPerpendicularRebars();

                // Grids and surface objects are fetched up front so their counts can go into the
                // progress total before any insertion starts.
                IList<IIsmCartesianGrid> cartesianGrids = repositoryModel.GetCartesianGrids();
                IList<IIsmRadialGrid> radialGrids = repositoryModel.GetRadialGrids();

                IList<IIsmSurfaceMember> surfaceMembers = repositoryModel.GetSurfaceMembers();
                IList<IIsmSurfaceMemberOpening> surfaceMemberOpenings = repositoryModel.GetSurfaceMemberOpenings();
                IList<IIsmSurfaceMemberModifier> surfaceMemberModifiers = repositoryModel.GetSurfaceMemberModifiers();
                
                // Point supports are fetched only under analytical management. Otherwise an empty
                // list is used, so its Count is valid in any case.
                IList<IIsmPointSupport> pointSupports = modelInformation.IsAnalyticalManagement ? repositoryModel.GetPointSupports() : new List<IIsmPointSupport>();

                
                // The total counts curve members, surfaces, openings, modifiers and both grid
                // kinds. Stories, rebars and point supports are inserted but are not part of it.
                int totalNumberOfItems = analysisMembers.Count + surfaceMembers.Count + surfaceMemberOpenings.Count + surfaceMemberModifiers.Count + cartesianGrids.Count + radialGrids.Count;
                Tracker.Instance.SetTotalObjectsNumber(totalNumberOfItems);

                // Each ISM story is inserted as its Tekla counterpart through StoryMapper before
                // the beams and surfaces are inserted.
                ComputeIsmToTsStories(tsModel, stories);

                // Only objects that BeamMapper actually created are returned. They are used at the
                // end to fit the view.
                List<ModelObject> insertedMembers = ComputeIsmToTsBeams(tsModel, analysisMembers, modelInformation);

                // Rebars are inserted after the beams, and only when rebar synchronization is
                // requested. Parallel and single bars go through one overload, and tie and
                // perpendicular bars through the other.
                if (modelInformation.IsRebarSynchronizationRequested)
                {
                    ComputeIsmToTsRebars(tsModel, rectangleParallelRebars, gridParallelRebars, layerParallelRebars, circleParallelRebars, customParallelRebars, singleRebars, modelInformation);
                    ComputeIsmToTsRebars(tsModel, rectanglePerpendicularRebars, diamondPerpendicularRebars, openUPerpendicularRebars, lappedTopRectanglePerpendicularRebars, circlePerpendicularRebars, spiralPerpendicularRebars, straightPerpendicularRebars, customPerpendicularRebars, modelInformation);
                }

                // Cartesian and radial grids are inserted after members and rebars, each kind with
                // its own progress step.
                ComputeIsmToTsCartesianGrids(tsModel, cartesianGrids);
                ComputeIsmToTsRadialGrids(tsModel, radialGrids);

                // The phase synchronization flag is what ContourPlateMapper receives as its
                // phase-map switch. The returned plates join the beams for the view fit.
                List<ModelObject> insertedSurfaces = ComputeIsmToTsSurfaces(tsModel, surfaceMembers, modelInformation.IsPhaseSynchronizationRequested);
                
                // Modifiers and openings are inserted only after all surfaces have been inserted.
                ComputeIsmToTsSurfaceModifiers(tsModel, surfaceMemberModifiers);
                ComputeIsmToTsSurfaceOpenings(tsModel, surfaceMemberOpenings);

                // Point supports become Tekla analysis nodes only when both analytical management
                // and node synchronization are on.
                if (modelInformation.IsAnalyticalManagement && modelInformation.IsNodeSynchronizationRequested)
                {
                    ComputeIsmToTsNodes(tsModel, tsAnalysisModel, analysisModel, pointSupports);
                }

                // Only objects that are Part instances, from inserted beams and surfaces, are used
                // to fit the view. Other ModelObject results are left out.
                List<ModelObject> parts = new List<ModelObject>(insertedMembers.Where(o => o is Part).ToList());
                parts.AddRange(insertedSurfaces.Where(o => o is Part).ToList());

                TeklaInteractionUtils.FitViewToModel(tsModel, parts);

            }
            catch (Exception e)
            {
                // Here the error is logged and not rethrown. The commit and the optional
                // end-reaction step below therefore still run on whatever was inserted before the
                // failure.
                Logger.Error("error during data acquisition", e);
            }
            finally
            {
                //reset the current transformation plane
                tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(currentTransformationPlane);
            }

            // CommitChanges runs once for the whole import. It comes after the finally block, so
            // the user's work plane is already restored when it runs.
            Logger.Debug("Committing changes on TS model.");
            tsModel.CommitChanges();

            // End reactions are written after the commit, using the curve members cached at the
            // start of the try.
            if (modelInformation.IsEndReactionRequested)
            {
                UpdateAnalysisResults(tsModel, curveMembers);
            }
        }

        /// <see cref="IDataHandler.UpdateAppDataFromIsmChange"/>
        public void UpdateAppDataFromIsmChange(IIsmUpdateApplicationInfo updateInfo, ModelInformation modelInformation)
        {
            // Here Tracker is started before the work plane is switched. The three change lists
            // drive the delete, add and modify phases below, in that order.
            Model tsModel = new Model();
            Tracker.Instance.Init();

            TransformationPlane currentTransformationPlane = tsModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();
            tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane());

            IList<IIsmObject> removedObjects = updateInfo.RemovedObjects;
            IList<IIsmObject> addedObjects = updateInfo.AddedObjects;
            IList<IIsmObject> modifiedObjects = updateInfo.ModifiedObjects;

            String analysisModelName = modelInformation.AnalysisModelName;

            // The named analysis model is selected and passed to the snapshot. Node lookups by
            // GUID and by position then search this analysis model.
            AnalysisModel analysisModel = new AnalysisModel();
            analysisModel.AnalysisModelName = analysisModelName;

            analysisModel.Select();
            Analysis analysis = new Analysis();

            try
            {
                // The grid dictionaries are keyed by ISM grid id. Each changed grid line puts its
                // parent grid in an update dictionary, so a grid is rebuilt once at the end
                // however many of its lines changed. For example, three removed lines of grid G
                // leave a single entry for G.
                Dictionary<string, IIsmCartesianGrid> cartesianGridsThatNeedToBeUpdated = new Dictionary<string, IIsmCartesianGrid>();
                Dictionary<string, IIsmCartesianGrid> cartesianGridsThatNeedToBeDeleted = new Dictionary<string, IIsmCartesianGrid>();
                Dictionary<string, IIsmRadialGrid> radialGridsThatNeedToBeUpdated = new Dictionary<string, IIsmRadialGrid>();

                Dictionary<string, IIsmRadialGrid> radialGridsThatNeedToBeDeleted = new Dictionary<string, IIsmRadialGrid>();

                Dictionary<string, IIsmStory> storiesThatNeedToBeDeleted = new Dictionary<string, IIsmStory>();
                Dictionary<string, IIsmPerpendicularRebar> perpendicularRebarThatNeedToBeDeleted = new Dictionary<string, IIsmPerpendicularRebar>();

                // The snapshot is taken with the updated ISM model before any deletion. Its
                // lookups therefore reflect the Tekla state from before this update.
                AnalysisModelSnapshot analysisModelSnapshot = new AnalysisModelSnapshot();
                analysisModelSnapshot.TakeSnapshot(modelInformation, tsModel, analysis, analysisModel, updateInfo.UpdatedModel);

                // Worked total: 2 removed, 5 added and 3 modified objects give 10 tracked items.
                Tracker.Instance.SetTotalObjectsNumber(removedObjects.Count + addedObjects.Count + modifiedObjects.Count);

                // Deletions run first. Whole grids and stories are only collected into out
                // dictionaries and deleted at the end of this method. Removed perpendicular rebars
                // are handled inside the call.
                DeleteObjectsFromSynchronization(tsModel, updateInfo.OriginalModel, removedObjects, analysisModelSnapshot, ref cartesianGridsThatNeedToBeUpdated, ref radialGridsThatNeedToBeUpdated, out cartesianGridsThatNeedToBeDeleted, out radialGridsThatNeedToBeDeleted, out storiesThatNeedToBeDeleted, out perpendicularRebarThatNeedToBeDeleted);
                
                // Adds run in a fixed order: stories; then members, surfaces, openings and whole
                // grids; then modifiers and grid lines; then both rebar kinds; then point
                // supports.
                Tracker.Instance.Track(TrackInfo.StepAdded, addedObjects.Count, addedObjects.Count);

                AddStories(tsModel, addedObjects);
                AddMembersAndSurfaces(tsModel, addedObjects, modelInformation);
                AddSurfaceModifiersAndGridLines(tsModel, updateInfo.OriginalModel, addedObjects, ref cartesianGridsThatNeedToBeUpdated, ref radialGridsThatNeedToBeUpdated);
                AddParallelRebar(tsModel, addedObjects, modelInformation);
                AddPerpendicularRebar(tsModel, addedObjects, modelInformation);
                AddNodesAndConditions(tsModel, addedObjects, analysis, analysisModel, analysisModelSnapshot);
                
                Tracker.Instance.Track(TrackInfo.StepModified, modifiedObjects.Count, modifiedObjects.Count);

                // Panels are found before any modified surface is updated.
                // ManagePanelThatNeedToBeModified may rebuild whole panels and returns the surface
                // ids that the next update call must leave alone.
                List<ModelObject> panelsThatNeedToBeModified = FindPanelsThatNeedToBeModified(tsModel, modifiedObjects);
                List<string> surfaceGuidThatMustBeSkipped = new List<string>();

                ManagePanelThatNeedToBeModified(tsModel, updateInfo.UpdatedModel, analysisModelSnapshot, panelsThatNeedToBeModified, modelInformation.IsPhaseSynchronizationRequested, out surfaceGuidThatMustBeSkipped);
                // Grids updated directly in UpdateMembersSurfacesRebarsAndGrids are dropped from
                // the pending dictionaries. Grid-line updates in the next call can queue their
                // grid again.
                UpdateMembersSurfacesRebarsAndGrids(tsModel, analysisModelSnapshot, modifiedObjects, surfaceGuidThatMustBeSkipped, modelInformation, ref cartesianGridsThatNeedToBeUpdated, ref radialGridsThatNeedToBeUpdated);
                UpdateSurfaceModifiersAndGridLines(tsModel, updateInfo.OriginalModel, modifiedObjects, ref cartesianGridsThatNeedToBeUpdated, ref radialGridsThatNeedToBeUpdated);
                // Point-support changes are applied to existing analysis nodes found through the
                // snapshot.
                UpdateNodesAndBoundaryConditions(tsModel, modifiedObjects, analysis, analysisModel, analysisModelSnapshot);

                // Pending grids are rebuilt once each, after all line changes. After that, whole
                // grids and then phases of removed stories are deleted.
                UpdateCartesianGrids(tsModel, cartesianGridsThatNeedToBeUpdated);
                UpdateRadialGrids(tsModel, radialGridsThatNeedToBeUpdated);

                DeleteCartesianGrids(tsModel, cartesianGridsThatNeedToBeDeleted.Values);
                DeleteRadialGrids(tsModel, radialGridsThatNeedToBeDeleted.Values);

                DeletePhases(tsModel, storiesThatNeedToBeDeleted);
                 
            }
            catch(Exception e)
            {
                // As in CreateAppDataFromModel, the error is logged without a rethrow, and the
                // commit below still runs.
                Logger.Error("error during update data process", e);
            }
            finally
            {
                //reset the current transformation plane
                tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(currentTransformationPlane);
            }

            // One commit covers all deletions, additions and updates of this change set.
            tsModel.CommitChanges();

            // Only modified and added curve members get end reactions. Each overload call filters
            // its list down to IIsmCurveMember objects.
            if (modelInformation.IsEndReactionRequested)
            {
                UpdateAnalysisResults(tsModel, modifiedObjects);
                UpdateAnalysisResults(tsModel, addedObjects);
            }
        }

        #region handle request

        /// <summary>
        /// Computes structure object of tekla and put they in a model of ism.
        /// </summary>
        /// <param name="model">The tekla model.</param>
        /// <param name="appModel">The ism model.</param>
        /// <param name="phases">The tekla Phases</param>
        private void ComputeTsToIsmPhases(Model model, IIsmModel appModel, List<Phase> phases)
        {
            // A phase is exported only when its comment contains one of the two marker spellings.
            // String.Contains is case-sensitive here, so a comment of '[ism story]' is not matched
            // and its phase produces no ISM story.
            foreach (Phase phase in phases)
            {
                if (phase.PhaseComment.Contains("[ISM Story]") || phase.PhaseComment.Contains("[ISM Storey]"))
                {
                    Logger.Debug("computing PHASE with number: " + phase.PhaseNumber);
                    StoryMapper.TsToIsm(model, appModel, phase);
                }
            }
        }
        
        /// <summary>
        ///     Computes structure objects of type beam or panel of tekla and put they in a model of ism.
        /// </summary>
        /// <param name="model">The tekla model.</param>
        /// <param name="appModel">The ism model.</param>
        /// <param name="memberBeans"></param>
        /// <param name="modelInformation"></param>
        private void ComputeTsToIsmLinearMembers(Model model, IIsmModel appModel, List<MemberBean> memberBeans, ModelInformation modelInformation)
        {
            Tracker.Instance.Track(TrackInfo.StepTsToIsmComputingPlateBeam, memberBeans.Count, memberBeans.Count);

            // Both flags are read once, before the loop, and are the same for every bean of this
            // run.
            bool isUdaRequested = modelInformation.IsUdaRequested;
            bool isRebarSynchronizationRequested = modelInformation.IsRebarSynchronizationRequested;

            // Each bean is routed by the runtime type of its ModelPart. A Beam of type PAD_FOOTING
            // or PANEL goes to PanelMapper, any other Beam goes to BeamMapper with optional rebar,
            // a PolyBeam goes to the polybeam overload, and a bean holding neither kind is
            // skipped.
            foreach (MemberBean memberBean in memberBeans)
            {
                Beam beam = memberBean.ModelPart as Beam;
                PolyBeam polyBeam = memberBean.ModelPart as PolyBeam;

                if (beam != null)
                {
                    // Pad footings and panels share PanelMapper. The inner branches only choose
                    // the log text.
                    if (beam.Type == Beam.BeamTypeEnum.PAD_FOOTING || beam.Type == Beam.BeamTypeEnum.PANEL) {

                        if (beam.Type == Beam.BeamTypeEnum.PAD_FOOTING)
                        {
                            Logger.Debug("computing PAD FOOTING with id: " + memberBean.ModelPart.Identifier);
                        }
                        else if (beam.Type == Beam.BeamTypeEnum.PANEL)
                        {
                            Logger.Debug("computing PANEL with id: " + memberBean.ModelPart.Identifier);
                        }

                        PanelMapper.TsToIsm(model, appModel, memberBean, isUdaRequested);
                    }
                    else
                    {
                        Logger.Debug("computing BEAM with id: " + beam.Identifier);

                        // The returned ISM curve member is what RebarMapper receives for this
                        // beam's reinforcement. Rebar mapping must therefore follow BeamMapper for
                        // the same bean.
                        IIsmCurveMember isolatedAnalysisMember = BeamMapper.TsToIsmBeam(model, appModel, memberBean, modelInformation);

                        if (isRebarSynchronizationRequested)
                        {
                            RebarMapper.TsToIsm(model, appModel, memberBean, isolatedAnalysisMember, modelInformation);
                        }
                    }
                }

                // This check is independent of the Beam branch above. The PolyBeam overload
                // receives the same modelInformation as straight beams.
                if (polyBeam != null)
                {
                    Logger.Debug("computing POLYBEAM with id: " + polyBeam.Identifier);
                    BeamMapper.TsToIsmPolybeam(model, appModel, memberBean, modelInformation);
                }
            }
        }

        /// <summary>
        ///     Computes structure objects of type grid of tekla and put they in a model of ism.
        /// </summary>
        /// <param name="model">The tekla model.</param>
        /// <param name="appModel">The ism model.</param>
        /// <param name="cartesianGrids"></param>
        private void ComputeTsToIsmCartesianGrids(Model model, IIsmModel appModel, List<Grid> cartesianGrids)
        {
            // The progress step is reported once with the list size, and then each cartesian Grid
            // is mapped by the Grid overload of GridMapper.TsToIsm.
            Tracker.Instance.Track(TrackInfo.StepCartesianGrids, cartesianGrids.Count, cartesianGrids.Count);

            foreach (Grid cartesianGrid in cartesianGrids)
            {
                Logger.Debug("computing CARTESIAN GRID with id: " + cartesianGrid.Identifier);
                GridMapper.TsToIsm(model, appModel, cartesianGrid);
            }
        }

        /// <summary>
        ///     Computes structure objects of type grid of tekla and put they in a model of ism.
        /// </summary>
        /// <param name="model">The tekla model.</param>
        /// <param name="appModel">The ism model.</param>
        /// <param name="radialGrids"></param>
        private void ComputeTsToIsmRadialGrids(Model model, IIsmModel appModel, List<Component> radialGrids)
        {
            // Radial grids arrive as Component objects and use the Component overload of
            // GridMapper.TsToIsm. Progress is reported once with the list size.
            Tracker.Instance.Track(TrackInfo.StepRadialGrids, radialGrids.Count, radialGrids.Count);

            foreach (Component radialGrid in radialGrids)
            {
                Logger.Debug("computing RADIAL GRID with id: " + radialGrid.Identifier);
                GridMapper.TsToIsm(model, appModel, radialGrid);
            }
        }

        /// <summary>
        ///     Computes structure objects of type surface of tekla and put they in a model of ism.
        /// </summary>
        /// <param name="model">The tekla model.</param>
        /// <param name="appModel">The ism model.</param>
        /// <param name="surfaceBeanFromModel"></param>
        /// <param name="modelInformation"></param>
        private void ComputeTsToIsmSurface(Model model, IIsmModel appModel, List<SurfaceBean> surfaceBeanFromModel, ModelInformation modelInformation)
        {
            // The progress count covers surface beans only. Modifiers inside each bean are mapped
            // but are not counted.
            Tracker.Instance.Track(TrackInfo.StepTsToIsmComputingContourPlate, surfaceBeanFromModel.Count, surfaceBeanFromModel.Count);

            foreach (SurfaceBean surfaceBean in surfaceBeanFromModel)
            {
                Logger.Debug("computing CONTOURPLATE with id: " + surfaceBean.ContourPlate.Identifier);

                //
                // handles a Contour Plate Surface, eventually with cuts
                //
                ContourPlateMapper.TsToIsm(model, appModel, surfaceBean.ContourPlate, modelInformation);

                //
                // compute the Contour Plates acting as OPENING_FOR_SURFACE
                //
                foreach (ContourPlate surfaceModifier in surfaceBean.ModifierList)
                {
                    // Each modifier plate is mapped with its host ContourPlate passed as well. The
                    // host plate was mapped just above in the same iteration.
                    Logger.Debug("computing CONTOURPLATE as SURFACE MODIFIER with id: " + surfaceModifier.Identifier);
                    SurfaceModifierMapper.TsToIsm(model, appModel, surfaceBean.ContourPlate, surfaceModifier);
                }
            }
        }

        /// <summary>
        /// Computes structure objects of type boolean part of tekla and put they in a model of ism.
        /// </summary>
        /// <param name="model">The tekla model.</param>
        /// <param name="appModel">The ism model.</param>
        /// <param name="booleanPartEnumerator"></param>
        private void ComputeTsToIsmBooleanPart(Model model, IIsmModel appModel, ModelObjectEnumerator booleanPartEnumerator)
        {
            // GetSize is read before MoveNext, and the enumerator is never reset here, so it must
            // arrive unread. Only BOOLEAN_CUT parts whose father and operative part are both
            // ContourPlates become ISM openings; other boolean parts are logged and skipped.
            Tracker.Instance.Track(TrackInfo.StepCut, booleanPartEnumerator.GetSize(), booleanPartEnumerator.GetSize());
            while (booleanPartEnumerator.MoveNext())
            {
                BooleanPart booleanPart = booleanPartEnumerator.Current as BooleanPart;

                if (booleanPart.Father is ContourPlate && booleanPart.OperativePart is ContourPlate && booleanPart.Type == BooleanPart.BooleanTypeEnum.BOOLEAN_CUT)
                {
                    Logger.Debug("computing BOOLEAN-PART CUT with id: " + booleanPart.Identifier);
                    CutMapper.TsToIsm(model, appModel, booleanPart);
                }
                else
                {
                    Logger.Debug("skipping BOOLEAN-PART with id: " + booleanPart.Identifier + " because it is not an opening candidate");
                }
            }
        }

        /// <summary>
        /// Computes the key analysis nodes of tekla and put they in a model of ism.
        /// </summary>
        /// <param name="modelInformation">The model information.</param>
        /// <param name="model">The tekla model.</param>
        /// <param name="appModel">The ism model.</param>
        /// <param name="analysisSnapshot">The analysis model snapshot.</param>
        /// <param name="analysisNodesFromAnalysisModel">The tekla analysis nodes.</param>
        private void ComputeTsToIsmNodes(ModelInformation modelInformation, Model model, IIsmModel appModel, AnalysisModelSnapshot analysisSnapshot, List<AnalysisNode> analysisNodesFromAnalysisModel)
        {
            // Progress counts every analysis node. Only nodes that the snapshot judges to be key
            // nodes are considered, and the node's numeric ID is used to collect the model objects
            // under it for NodeMapper.
            Tracker.Instance.Track(TrackInfo.StepAnalysisNode, analysisNodesFromAnalysisModel.Count, analysisNodesFromAnalysisModel.Count);

            foreach (AnalysisNode analysisNode in analysisNodesFromAnalysisModel)
            {
                if (analysisSnapshot.IsKeyNode(analysisNode))
                {
                    int nodeId = analysisNode.ID.ID;
                    List<ModelObject> modelObjectsUnderTheNode = analysisSnapshot.GetModelObjectsUnderTheNode(nodeId);

                    // The node flag gates mapping node by node. With it off, the loop still runs
                    // and looks up the objects under each key node, but nothing is mapped.
                    if (modelInformation.IsNodeSynchronizationRequested)
                    {
                        Logger.Debug("computing NODE with id: " + analysisNode.ID);
                        NodeMapper.TsToIsm(model, appModel, analysisNode, modelObjectsUnderTheNode);
                    }
                }
            }
        }

        /// <summary>
        /// Computes the load groups of tekla and put they in a model of ism.
        /// </summary>
        /// <param name="model">The tekla model.</param>
        /// <param name="appModel">The ism model.</param>
        /// <param name="modelLoadGroupsFromPhysicalModel">The tekla load groups.</param>
        private void ComputeTsToIsmLoadGroup(Model model, IIsmModel appModel, List<LoadGroup> modelLoadGroupsFromPhysicalModel)
        {
            // Each Tekla load group is turned into an ISM load case by LoadCaseMapper, in list
            // order.
            Tracker.Instance.Track(TrackInfo.StepAnalysisLoadGroups, modelLoadGroupsFromPhysicalModel.Count, modelLoadGroupsFromPhysicalModel.Count);

            foreach (LoadGroup loadGroup in modelLoadGroupsFromPhysicalModel)
            {
                Logger.Debug("MODEL LOAD GROUP: " + loadGroup.GroupName);
                LoadCaseMapper.TsToIsm(model, appModel, loadGroup);
            }
        }

        /// <summary>
        /// Computes the decomposed member loads of tekla and put they in a model of ism.
        /// </summary>
        /// <param name="model">The tekla model.</param>
        /// <param name="appModel">The ism model.</param>
        /// <param name="analysisSnapshot">The analysis model snapshot.</param>
        /// <param name="memberLoadByLoadIdByMemberId">The decomposed member loads grouped by member id and model load id.</param>
        private void ComputeTsToIsmMemberLoads(Model model, IIsmModel appModel, AnalysisModelSnapshot analysisSnapshot, Dictionary<Tuple<int, int>, List<AnalysisDecomposedMemberLoad>> memberLoadByLoadIdByMemberId)
        {
            // Each dictionary entry stands for one member and one model load. All its decomposed
            // loads go to LoadMapper in a single call, with the member, its part and its two edge
            // nodes.
            Tracker.Instance.Track(TrackInfo.StepAnalysisMemberLoads, memberLoadByLoadIdByMemberId.Count, memberLoadByLoadIdByMemberId.Count);

            foreach (KeyValuePair<Tuple<int, int>, List<AnalysisDecomposedMemberLoad>> entry in memberLoadByLoadIdByMemberId)
            {
                int memberId = entry.Key.Item1;
                int modelLoadId = entry.Key.Item2;
                List<AnalysisDecomposedMemberLoad> memberLoads = entry.Value;

                AnalysisMember analysisMember = analysisSnapshot.GetAnalysisMemberById(memberId);
                AnalysisPart analysisPart = analysisSnapshot.GetAnalysisPartByMemberId(memberId);
                Tuple<AnalysisNode, AnalysisNode> edgeNodes = analysisSnapshot.GetAnalysisEdgeNodesByMemberId(memberId);

                // An entry is dropped without logging when the member, its edge nodes or its part
                // cannot be found in the snapshot.
                if (analysisMember != null && edgeNodes != null && analysisPart != null)
                {
                    Logger.Debug("ANALYSIS DECOMPOSED MEMBER LOADS: MEMBER ID " + memberId + " model load ID " + modelLoadId);
                    LoadMapper.TsToIsm(model, appModel, memberLoads, analysisPart, analysisMember, edgeNodes);
                }
            }
        }

        /// <summary>
        /// Computes the decomposed area loads of tekla and put they in a model of ism.
        /// </summary>
        /// <param name="model">The tekla model.</param>
        /// <param name="appModel">The ism model.</param>
        /// <param name="analysisSnapshot">The analysis model snapshot.</param>
        /// <param name="analysisLoadAreasFromAnalysisModel">The tekla decomposed area loads.</param>
        private void ComputeTsToIsmAreaLoads(Model model, IIsmModel appModel, AnalysisModelSnapshot analysisSnapshot, List<AnalysisDecomposedAreaLoad> analysisLoadAreasFromAnalysisModel)
        {
            // Area loads are grouped on two levels, first by the id of the object they are
            // attached to, then by model load id, so LoadMapper gets one call per attached object
            // and load. Example: loads A and B on object 5 for load 2, and C on object 5 for load
            // 3, give the calls [A, B] and [C].
            Tracker.Instance.Track(TrackInfo.StepAnalysisAreaLoad, analysisLoadAreasFromAnalysisModel.Count, analysisLoadAreasFromAnalysisModel.Count);

            Dictionary<int, Dictionary<int, List<AnalysisDecomposedAreaLoad>>> areaLoadsByAttachedIdByModelLoadId = new Dictionary<int, Dictionary<int, List<AnalysisDecomposedAreaLoad>>>();

            foreach (AnalysisDecomposedAreaLoad areaLoad in analysisLoadAreasFromAnalysisModel)
            {
                int attachedToId = areaLoad.ObjectAttachedToID.ID;

                // The inner dictionary and the list are created the first time their key is seen,
                // so the Add below always has a target.
                if (!areaLoadsByAttachedIdByModelLoadId.ContainsKey(attachedToId))
                {
                    areaLoadsByAttachedIdByModelLoadId.Add(attachedToId, new Dictionary<int, List<AnalysisDecomposedAreaLoad>>());
                }

                if (!areaLoadsByAttachedIdByModelLoadId[attachedToId].ContainsKey(areaLoad.ModelLoadID.ID))
                {
                    areaLoadsByAttachedIdByModelLoadId[attachedToId].Add(areaLoad.ModelLoadID.ID, new List<AnalysisDecomposedAreaLoad>());
                }

                areaLoadsByAttachedIdByModelLoadId[attachedToId][areaLoad.ModelLoadID.ID].Add(areaLoad);
            }

            foreach (KeyValuePair<int, Dictionary<int, List<AnalysisDecomposedAreaLoad>>> attachedEntry in areaLoadsByAttachedIdByModelLoadId)
            {
                foreach (KeyValuePair<int, List<AnalysisDecomposedAreaLoad>> loadEntry in attachedEntry.Value)
                {
                    int modelLoadId = loadEntry.Key;
                    List<AnalysisDecomposedAreaLoad> areaLoads = loadEntry.Value;

                    // All loads in a group share the attached id, so the first element identifies
                    // the analysis area of the whole group.
                    AnalysisArea analysisArea = analysisSnapshot.GetAnalysisAreaById(areaLoads[0].ObjectAttachedToID.ID);
                    int areaPositionCount = analysisSnapshot.GetAreaPositionCountForAnalysisArea(analysisArea);

                    // A group is mapped only when the area was found in the snapshot. Its position
                    // count from the snapshot goes to LoadMapper with it.
                    if (analysisArea != null)
                    {
                        Logger.Debug("ANALYSIS DECOMPOSED AREA LOAD: AREA ID " + analysisArea.ID + " model load ID: " + modelLoadId);
                        LoadMapper.TsToIsm(model, appModel, areaLoads, analysisArea, areaPositionCount);
                    }
                }
            }
        }

        /// <summary>
        /// Computes the decomposed node loads of tekla and put they in a model of ism.
        /// </summary>
        /// <param name="model">The tekla model.</param>
        /// <param name="appModel">The ism model.</param>
        /// <param name="analysisSnapshot">The analysis model snapshot.</param>
        /// <param name="analysisNodeLoadsFromAnalysisModel">The tekla decomposed node loads.</param>
        private void ComputeTsToIsmNodeLoads(Model model, IIsmModel appModel, AnalysisModelSnapshot analysisSnapshot, List<AnalysisDecomposedNodeLoad> analysisNodeLoadsFromAnalysisModel)
        {
            // Node loads are not grouped. Each is mapped on its own and is skipped when its node
            // is not in the snapshot or when no analysis part lies under that node.
            Tracker.Instance.Track(TrackInfo.StepAnalysisNodeLoads, analysisNodeLoadsFromAnalysisModel.Count, analysisNodeLoadsFromAnalysisModel.Count);

            foreach (AnalysisDecomposedNodeLoad nodeLoad in analysisNodeLoadsFromAnalysisModel)
            {
                AnalysisNode analysisNode = analysisSnapshot.GetAnalysisNodeById(nodeLoad.ObjectAttachedToID.ID);
                List<AnalysisPart> analysisPartsUnderTheNode = analysisSnapshot.GetAnalysisPartsUnderTheNode(nodeLoad.ObjectAttachedToID.ID);

                if (analysisNode != null && analysisPartsUnderTheNode.Count > 0)
                {
                    LoadMapper.TsToIsm(model, appModel, nodeLoad, analysisNode, analysisPartsUnderTheNode);
                }
            }
        }

        /// <summary>
        /// Removes the tekla phases that are not used by any object.
        /// </summary>
        /// <param name="model">The tekla model.</param>
        private void RemoveUnusedPhases(Model model)
        {
            // Deletion is tried on every phase. The return value and any exception only decide
            // what is logged, and the loop goes on either way, so phases that Tekla allows to be
            // deleted are removed and the rest stay.
            PhaseCollection phases = model.GetPhases();

            // A null collection means there are no phases to remove.
            if (phases == null)
            {
                return;
            }

            foreach (Phase phase in phases)
            {
                try
                {
                    if (!phase.Delete())
                    {
                        Logger.Debug("cannot remove old phase " + phase.PhaseName + "(" + phase.PhaseNumber + "); maybe it is assigned to an object or it is the current phase");
                    }
                }
                catch
                {
                    Logger.Debug("cannot remove old phase " + phase.PhaseName + "(" + phase.PhaseNumber + "); maybe it is assigned to an object or it is the current phase");
                }
            }
        }
        
        /// <summary>
        ///     Writes the analysis results of the ism curve members on the tekla beams.
        /// </summary>
        /// <param name="model">The TS model.</param>
        /// <param name="ismObjects">The ism objects list.</param>
        private void UpdateAnalysisResults(Model model, IList<IIsmObject> ismObjects)
        {
            // This overload takes a list of any ISM objects, such as the added or modified lists,
            // and forwards only the curve members. Other types are ignored.
            IList<IIsmCurveMember> ismAnalysisMembers = new List<IIsmCurveMember>();

            foreach (IIsmObject o in ismObjects)
            {
                IIsmCurveMember analysisMember = o as IIsmCurveMember;

                if (analysisMember != null)
                {
                    ismAnalysisMembers.Add(analysisMember);
                }
            }

            UpdateAnalysisResults(model, ismAnalysisMembers);
        }

        /// <summary>
        ///     Writes the analysis results of the ism curve members on the tekla beams.
        /// </summary>
        /// <param name="model">The TS model.</param>
        /// <param name="ismObjects">The ism curve members list.</param>
        private void UpdateAnalysisResults(Model model, IList<IIsmCurveMember> ismObjects)
        {
            // For each curve member, the ISM id is mapped to a Tekla GUID and the object with that
            // GUID is selected. The rest runs only if the object is a Beam. Members without a
            // mapping are skipped.
            foreach (IIsmCurveMember analysisMember in ismObjects)
            {
                String teklaMemberGuid = GuidMapper.GetTeklaMemberGuidByIsmGuid(analysisMember.Id);

                if (!String.IsNullOrEmpty(teklaMemberGuid))
                {
                    Identifier teklaMemberIdentifier = new Identifier(teklaMemberGuid);
                    Beam teklaMember = model.SelectModelObject(teklaMemberIdentifier) as Beam;

                    if (teklaMember != null)
                    {
                        // Old results are removed first, so none from an earlier run remain on the
                        // beam. After that, each of the four reaction values is written only when
                        // it has a value.
                        AnalysisResultsHandler.DeleteAnalysisResults(teklaMember);

                        // Reaction: Force at Start and End
                        if (analysisMember.ReactionForceAtStart != null)
                        {
                            // The nullable reaction is cast to double only after the null check. A
                            // null reaction leaves that result absent, since the old one was
                            // already deleted.
                            AnalysisResultsHandler.InsertEndReleaseAtStartResult(teklaMember, (double) analysisMember.ReactionForceAtStart);
                        }
                        if (analysisMember.ReactionForceAtEnd != null)
                        {
                            AnalysisResultsHandler.InsertEndReleaseAtEndResult(teklaMember, (double) analysisMember.ReactionForceAtEnd);
                        }

                        // Reaction Moment: Force at Start and End
                        if (analysisMember.ReactionMomentAtStart != null)
                        {
                            AnalysisResultsHandler.InsertMomentAtStartResult(teklaMember, (double) analysisMember.ReactionMomentAtStart);
                        }
                        if (analysisMember.ReactionMomentAtEnd != null)
                        {
                            AnalysisResultsHandler.InsertMomentAtEndResult(teklaMember, (double) analysisMember.ReactionMomentAtEnd);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Computes TS objects of type story and put they in a model of tekla.
        /// </summary>
        /// <param name="tsModel">The tekla model.</param>
        /// <param name="stories">The ism stories list.</param>
        private void ComputeIsmToTsStories(Model tsModel, IList<IIsmStory> stories)
        {
            // Stories are inserted in the order the repository returns them, one StoryMapper call
            // each.
            foreach (IIsmStory story in stories)
            {
                Logger.Debug("computing STORY with id: " + story.Id);
                StoryMapper.IsmToTsInsert(tsModel, story);
            }
        }
        #endregion

        /// <summary>
        /// Computes TS structure objects of type beam and put they in a model of tekla.
        /// </summary>
        /// <param name="tsModel">The tekla model.</param>
        /// <param name="curveMembers">The ism curve members.</param>
        
        private List<ModelObject> ComputeIsmToTsBeams(Model tsModel, IList<IIsmCurveMember> curveMembers, ModelInformation modelInformation)
        {
            // Only non-null results from BeamMapper are returned. The caller uses them to fit the
            // view.
            List<ModelObject> addedModelObjects = new List<ModelObject>();

            Tracker.Instance.Track(TrackInfo.StepTsToIsmComputingBeam, curveMembers.Count, curveMembers.Count);

            foreach (IIsmCurveMember analysisMember in curveMembers)
            {
                Logger.Debug("computing BEAM with id: " + analysisMember.Id);
                ModelObject o = BeamMapper.IsmToTsInsert(tsModel, analysisMember, modelInformation);

                if (o != null)
                {
                    addedModelObjects.Add(o);
                }
            }

            return addedModelObjects;
        }

        /// <summary>
        /// Six families are joined in a fixed order: rectangle, grid, layer, circle, custom, then
        /// single bars. Null lists are skipped, and each bar is inserted as longitudinal
        /// reinforcement. Single rebars are handled as parallel rebars here. No progress is
        /// tracked.
        /// </summary>
        private void ComputeIsmToTsRebars(Model tsModel, IList<IIsmRectangleParallelRebar> rectangleParallelRebars, IList<IIsmGridParallelRebar> gridParallelRebars, IList<IIsmLayerParallelRebar> layerParallelRebars, IList<IIsmCircleParallelRebar> circleParallelRebars, IList<IIsmCustomParallelRebar> customParallelRebars, IList<IIsmSingleRebar> singleRebars, ModelInformation modelInformation)
        {
            List<IIsmParallelRebar> parallelRebars = new List<IIsmParallelRebar>();

            if (rectangleParallelRebars != null) { parallelRebars.AddRange(rectangleParallelRebars.ToList()); }
            if (gridParallelRebars != null) { parallelRebars.AddRange(gridParallelRebars.ToList()); }
            if (layerParallelRebars != null) { parallelRebars.AddRange(layerParallelRebars.ToList()); }
            if (circleParallelRebars != null) { parallelRebars.AddRange(circleParallelRebars.ToList()); }
            if (customParallelRebars != null) { parallelRebars.AddRange(customParallelRebars.ToList()); }
            if (singleRebars != null) { parallelRebars.AddRange(singleRebars.ToList()); }

            foreach (IIsmParallelRebar parallelRebar in parallelRebars)
            {
                Logger.Debug("computing LONGITUDINAL REBAR with id: " + parallelRebar.Id);
                RebarMapper.IsmToTsInsertLongitudinal(tsModel, parallelRebar, modelInformation);
            }
        }

        /// <summary>
        /// Perpendicular counterpart of the overload above. Eight tie and perpendicular families
        /// are joined in parameter order, null lists are skipped, and each bar goes through
        /// IsmToTsInsertPerpendicular. No progress is tracked.
        /// </summary>
        private void ComputeIsmToTsRebars(Model tsModel, IList<IIsmRectangleTieRebar> rectanglePerpendicularRebars, IList<IIsmDiamondTieRebar> diamondPerpendicularRebars, IList<IIsmOpenUTieRebar> openUPerpendicularRebars, IList<IIsmLappedTopRectangleTieRebar> lappedTopRectanglePerpendicularRebars, IList<IIsmCircleTieRebar> circlePerpendicularRebars, IList<IIsmSpiralTieRebar> spiralPerpendicularRebars, IList<IIsmStraightPerpendicularRebar> straightPerpendicularRebars, IList<IIsmCustomPerpendicularRebar> customPerpendicularRebars, ModelInformation modelInformation)
        {
            List<IIsmPerpendicularRebar> perpendicularRebars = new List<IIsmPerpendicularRebar>();
            if (rectanglePerpendicularRebars != null) { perpendicularRebars.AddRange(rectanglePerpendicularRebars.ToList()); }
            if (diamondPerpendicularRebars != null) { perpendicularRebars.AddRange(diamondPerpendicularRebars.ToList()); }
            if (openUPerpendicularRebars != null) { perpendicularRebars.AddRange(openUPerpendicularRebars.ToList()); }
            if (lappedTopRectanglePerpendicularRebars != null) { perpendicularRebars.AddRange(lappedTopRectanglePerpendicularRebars.ToList()); }
            if (circlePerpendicularRebars != null) { perpendicularRebars.AddRange(circlePerpendicularRebars.ToList()); }
            if (spiralPerpendicularRebars != null) { perpendicularRebars.AddRange(spiralPerpendicularRebars.ToList()); }
            if (straightPerpendicularRebars != null) { perpendicularRebars.AddRange(straightPerpendicularRebars.ToList()); }
            if (customPerpendicularRebars != null) { perpendicularRebars.AddRange(customPerpendicularRebars.ToList()); }

            foreach (IIsmPerpendicularRebar perpendicularRebar in perpendicularRebars)
            {
                Logger.Debug("computing PERPENDICULAR REBAR with id: " + perpendicularRebar.Id);
                RebarMapper.IsmToTsInsertPerpendicular(tsModel, perpendicularRebar, modelInformation);
            }
        }
        
        /// <summary>
        /// Computes TS structure objects of type cartesian grid and put they in a model of tekla.
        /// </summary>
        /// <param name="tsModel">The tekla model.</param>
        /// <param name="cartesianGrids">The ism cartesian grids.</param>
        private void ComputeIsmToTsCartesianGrids(Model tsModel, IList<IIsmCartesianGrid> cartesianGrids)
        {
            // Each ISM cartesian grid is inserted through GridMapper after one progress report for
            // the whole list.
            Tracker.Instance.Track(TrackInfo.StepCartesianGrids, cartesianGrids.Count, cartesianGrids.Count);

            foreach (IIsmCartesianGrid cartesianGrid in cartesianGrids)
            {
                Logger.Debug("computing CARTESIAN GRID with id: " + cartesianGrid.Id);
                GridMapper.IsmToTsInsert(tsModel, cartesianGrid);
            }
        }

        /// <summary>
        /// Computes TS structure objects of type radial grid and put they in a model of tekla.
        /// </summary>
        /// <param name="tsModel">The tekla model.</param>
        /// <param name="radialGrids">The ism radial grids.</param>
        private void ComputeIsmToTsRadialGrids(Model tsModel, IList<IIsmRadialGrid> radialGrids)
        {
            // Radial grids use the radial overload of GridMapper.IsmToTsInsert. Progress is
            // reported once with the list size.
            Tracker.Instance.Track(TrackInfo.StepRadialGrids, radialGrids.Count, radialGrids.Count);

            foreach (IIsmRadialGrid radialGrid in radialGrids)
            {
                Logger.Debug("computing RADIAL GRID with id: " + radialGrid.Id);
                GridMapper.IsmToTsInsert(tsModel, radialGrid);
            }
        }

        /// <summary>
        ///   Computes TS structure objects of type surface and put they in a model opf tekla.
        /// </summary>
        /// <param name="tsModel">The tekla model.</param>
        /// <param name="surfaceMembers">The ism surface members list.</param>
        private List<ModelObject> ComputeIsmToTsSurfaces(Model tsModel, IList<IIsmSurfaceMember> surfaceMembers, bool isPhaseMapEnabled)
        {
            // Only non-null plates are returned, for the view fit in CreateAppDataFromModel.
            List<ModelObject> addedModelObjects = new List<ModelObject>();
            //
            // make contour plates
            //
            Tracker.Instance.Track(TrackInfo.StepContourPlate, surfaceMembers.Count, surfaceMembers.Count);

            foreach (IIsmSurfaceMember surface in surfaceMembers)
            {
                Logger.Debug("computing SURFACE with id: " + surface.Id);
                // isPhaseMapEnabled is the phase synchronization flag passed by the caller, not
                // the filter flag used on the export path.
                ModelObject o = ContourPlateMapper.IsmToTsInsert(tsModel, surface, isPhaseMapEnabled);

                if (o != null)
                {
                    addedModelObjects.Add(o);
                }
            }

            return addedModelObjects;
        }

        /// <summary>
        ///   Computes TS structure objects of type surface modifier and put they in a model of tekla.
        /// </summary>
        /// <param name="tsModel">The tekla model.</param>
        /// <param name="surfaceMemberModifiers">The ism surface member modifiers list.</param>
        private void ComputeIsmToTsSurfaceModifiers(Model tsModel, IList<IIsmSurfaceMemberModifier> surfaceMemberModifiers)
        {
            // Modifiers are inserted after all surfaces. Progress is reported once with the list
            // size.
            Tracker.Instance.Track(TrackInfo.StepSurfaceModifier, surfaceMemberModifiers.Count, surfaceMemberModifiers.Count);

            foreach (IIsmSurfaceMemberModifier surfaceModifier in surfaceMemberModifiers)
            {
                Logger.Debug("computing SURFACE-MODIFIER with id: " + surfaceModifier.Id);
                SurfaceModifierMapper.IsmToTsInsert(tsModel, surfaceModifier);
            }
        }

        /// <summary>
        ///   Computes TS structure objects of type surface opening and put they in a model of tekla.
        /// </summary>
        /// <param name="tsModel">The tekla model.</param>
        /// <param name="surfaceMemberOpenings">The ism surface member openings list.</param>
        private void ComputeIsmToTsSurfaceOpenings(Model tsModel, IList<IIsmSurfaceMemberOpening> surfaceMemberOpenings)
        {
            // Each ISM opening is inserted as a Tekla cut through CutMapper. The caller runs this
            // after surfaces and modifiers.
            Tracker.Instance.Track(TrackInfo.StepCut, surfaceMemberOpenings.Count, surfaceMemberOpenings.Count);

            foreach (IIsmSurfaceMemberOpening surfaceOpening in surfaceMemberOpenings)
            {
                Logger.Debug("computing SURFACE-OPENING with id: " + surfaceOpening.Id);
                CutMapper.IsmToTsInsert(tsModel, surfaceOpening);
            }
        }

        /// <summary>
        /// The Analysis object arrives as analysis and the selected AnalysisModel as
        /// tsAnalysisModel, the other way round from the caller's variable names. NodeMapper
        /// receives them in the order model, analysis model, Analysis, support.
        /// </summary>
        private void ComputeIsmToTsNodes(Model tsModel, Analysis analysis, AnalysisModel tsAnalysisModel, IList<IIsmPointSupport> ismPointSupports)
        {
            Tracker.Instance.Track(TrackInfo.StepCut, ismPointSupports.Count, ismPointSupports.Count);

            foreach (IIsmPointSupport ismPointSupport in ismPointSupports)
            {
                Logger.Debug("computing POINT SUPPORTS with id: " + ismPointSupport.Id);
                NodeMapper.IsmToTsInsert(tsModel, tsAnalysisModel, analysis, ismPointSupport);
            }
        }

        /// <summary>
        /// Collects the distinct Tekla panels behind modified ISM surfaces. Only ekSurface objects
        /// that have a panel mapping in GuidMapper are considered.
        /// </summary>
        private List<ModelObject> FindPanelsThatNeedToBeModified(Model model, IList<IIsmObject> modifiedObjects)
        {
            List<ModelObject> panelsThatNeedToBeModified = new List<ModelObject>();

            foreach (IIsmObject modifiedObject in modifiedObjects)
            {
                IsmObjectType ismType = modifiedObject.IsmType;

                if (ismType == IsmObjectType.ekSurface)
                {
                    String ismGuid = modifiedObject.Id;
                    String teklaGuid = GuidMapper.GetTeklaPanelGuidByIsmGuid(ismGuid);

                    if (teklaGuid != null)
                    {
                        String teklaPanelGuid = teklaGuid;

                        // When the first lookup yields null, the part after the last '-' is
                        // dropped and the lookup is tried again. For a mapped value 'a-b-c' the
                        // retry uses 'a-b'.
                        Identifier teklaPanelIdentifier = model.GetIdentifierByGUID(teklaPanelGuid) ?? model.GetIdentifierByGUID(teklaPanelGuid.Substring(0, teklaPanelGuid.LastIndexOf("-")));

                        if (teklaPanelIdentifier != null)
                        {
                            ModelObject teklaPanel = model.SelectModelObject(teklaPanelIdentifier);

                            //
                            // In this model we can have more then one surface that maps the same panel. For this reason we need to understand
                            // how many times this panel is referenced. If it is need to be delete just one time.
                            //

                            if (!panelsThatNeedToBeModified.Any(p => p.Identifier.ID == teklaPanelIdentifier.ID))
                            {
                                // Example: modified surfaces S1 and S2 that both map to the panel
                                // with ID 42 leave one entry for 42.
                                panelsThatNeedToBeModified.Add(teklaPanel);
                            }
                        }
                    }
                }
            }

            return panelsThatNeedToBeModified;
        }

        /// <summary>
        /// Replaces whole panels whose surfaces changed, after asking the user. The out list starts
        /// empty and is filled only on Yes, with every ISM surface id linked to a replaced panel.
        /// On No nothing is replaced and those surfaces take the ordinary update path.
        /// </summary>
        private void ManagePanelThatNeedToBeModified(Model model, IIsmModel updatedModel, AnalysisModelSnapshot analysisModelSnapshot, 
            List<ModelObject> panelsThatNeedToBeModified, bool isPhaseMapEnabled, out List<string> surfaceGuidThatMustBeSkipped)
        {
            surfaceGuidThatMustBeSkipped = new List<string>();
            if (panelsThatNeedToBeModified.Count > 0)
            {
                string warning = MessageLocalization.GetText("albl_panel_update_warning");
                string warningTitle = MessageLocalization.GetText("albl_unsupported_operation");

                // The question is asked once for the whole set of panels, not once per panel.
                if (System.Windows.Forms.MessageBox.Show(warning, warningTitle, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    string panelMessage = MessageLocalization.GetText("albl_panel_replaced");
                    string loadMessage = MessageLocalization.GetText("albl_load_replaced");

                    foreach (var panelThatNeedToBeModified in panelsThatNeedToBeModified)
                    {
                        List<string> ismLinkedSurfacesGuids = new List<string>();
                        
                        string teklaPanelGuid = model.GetGUIDByIdentifier(panelThatNeedToBeModified.Identifier);
                        // All ISM surfaces linked to the panel come from GuidMapper, not only the
                        // modified ones. Every piece of the panel is rebuilt from the updated
                        // model and is skipped later.
                        ismLinkedSurfacesGuids.AddRange(GuidMapper.GetIsmSurfaceGuidsForPanel(teklaPanelGuid));
                        surfaceGuidThatMustBeSkipped.AddRange(ismLinkedSurfacesGuids);

                        // Loads are read from the snapshot by the panel's numeric ID before the
                        // panel is deleted.
                        List<Load> loadsAttachedOnThePanel = analysisModelSnapshot.GetModelLoadByPartId(panelThatNeedToBeModified.Identifier.ID);
                        ContourPlate firstSurface = null;
                        string panelReplacedId = string.Empty;
                        
                        foreach (string ismLinkedSurfaceGuid in ismLinkedSurfacesGuids)
                        {
                            IIsmSurfaceMember ismSurface = updatedModel.FindSurfaceMember(ismLinkedSurfaceGuid);
                            // Each linked surface is inserted as a new ContourPlate. The first
                            // plate actually created becomes the carrier for the cloned loads.
                            ContourPlate contourPlate = ContourPlateMapper.IsmToTsInsert(model, ismSurface, isPhaseMapEnabled);
                            if (contourPlate != null)
                            {
                                if (firstSurface == null)
                                {
                                    firstSurface = contourPlate;
                                    // panelReplacedId lists the new plate IDs. For example, plates
                                    // 101 and 102 give '101, 102', which goes into the warning
                                    // message.
                                    panelReplacedId += contourPlate.Identifier.ID.ToString();
                                }
                                else
                                {
                                    panelReplacedId += ", " + contourPlate.Identifier.ID.ToString();
                                }
                            }
                        }

                        foreach (Load load in loadsAttachedOnThePanel)
                        {
                            // Only loads attached to the part are cloned onto the first new plate.
                            // Other loads, and every load when no plate was created, are not
                            // cloned.
                            if (load.LoadAttachment == Load.LoadAttachmentEnum.LOAD_ATTACHMENT_ATTACH_TO_PART && firstSurface != null)
                            {
                                Load attachedLoad = LoadMapper.CloneAttachedLoad(load);
                                attachedLoad.FatherId = firstSurface.Identifier;
                                attachedLoad.Insert();
                                
                                Logger.Debug(loadMessage + " id:" + attachedLoad.Identifier.ID);
                                ConversionMessageCenter.AddWarningMessage(loadMessage + " id:" + attachedLoad.Identifier.ID);
                            }
                        }

                        Logger.Debug(panelMessage + " id:" + panelReplacedId);
                        ConversionMessageCenter.AddWarningMessage(panelMessage + " id:" + panelReplacedId);

                        // The panel is deleted last, after its surfaces were reinserted and its
                        // part-attached loads were cloned.
                        panelThatNeedToBeModified.Delete();
                    }
                }
            }
        }

        /// <summary>
        /// Handles removed ISM objects. Members, surfaces, modifiers and openings are deleted in
        /// Tekla right away, and longitudinal rebars through DeleteLongitudinalRebar. Nodes are
        /// deleted after the loop, and perpendicular rebars are collected and deleted after the
        /// loop. Whole grids and stories are only collected for the caller to delete at the end.
        /// </summary>
        private void DeleteObjectsFromSynchronization(Model model, IIsmModel originalModel, IList<IIsmObject> removedObjects, AnalysisModelSnapshot analysisModelSnapshot, ref Dictionary<string, IIsmCartesianGrid> cartesianGridsThatNeedToBeUpdated, ref Dictionary<string, IIsmRadialGrid> radialGridsThatNeedToBeUpdated, out Dictionary<string, IIsmCartesianGrid> cartesianGridsThatNeedToBeDeleted, out Dictionary<string, IIsmRadialGrid> radialGridsThatNeedToBeDeleted, out Dictionary<string, IIsmStory> storiesThatNeedToBeDeleted, out Dictionary<string, IIsmPerpendicularRebar> perpendicularRebarThatNeedToBeDeleted)
        {
            Tracker.Instance.Track(TrackInfo.StepRemoved, removedObjects.Count, removedObjects.Count);

            cartesianGridsThatNeedToBeDeleted = new Dictionary<string, IIsmCartesianGrid>();
            radialGridsThatNeedToBeDeleted = new Dictionary<string, IIsmRadialGrid>();

            storiesThatNeedToBeDeleted = new Dictionary<string, IIsmStory>();
            perpendicularRebarThatNeedToBeDeleted = new Dictionary<string, IIsmPerpendicularRebar>();

            // Node GUIDs are gathered during the loop and deleted afterwards, each delete in its
            // own try.
            List<string> nodesToBeDeleted = new List<string>();

            foreach (IIsmObject removedObject in removedObjects)
            {
                switch (removedObject.IsmType)
                {
                    case IsmObjectType.ekCurveMember:
                    case IsmObjectType.ekSurface:
                    case IsmObjectType.ekSurfaceModifier:
                    case IsmObjectType.ekSurfaceOpening:
                        {
                            // All four types are looked up through the member mapping. After
                            // deletion the mapping entry is removed from the grid or member table,
                            // depending on the type of the deleted Tekla object.
                            string teklaGuid = GuidMapper.GetTeklaMemberGuidByIsmGuid(removedObject.Id);
                            if (teklaGuid != null)
                            {
                                ModelObject teklaObject = model.SelectModelObject(model.GetIdentifierByGUID(teklaGuid)); 
                                if (teklaObject != null)
                                {
                                    Logger.Debug("Removing object with teklaGuid:" + teklaGuid + " " + teklaObject.GetType());
                                    teklaObject.Delete();

                                    if (teklaObject is Grid)
                                    {
                                        GuidMapper.RemoveGridMappingByIsmGuid(removedObject.Id);
                                    }
                                    else
                                    {
                                        GuidMapper.RemoveMemberMappingByIsmGuid(removedObject.Id);
                                    }
                                }
                            }
                        }
                        break;
                    case IsmObjectType.ekCartesianGrid:
                        {
                            // Whole grids are not deleted yet. The entry also keeps lines of this
                            // grid that come later in the list from being deleted one by one.
                            cartesianGridsThatNeedToBeDeleted.Add(removedObject.Id, removedObject as IIsmCartesianGrid);
                        }
                        break;
                    case IsmObjectType.ekRadialGrid:
                        {
                            radialGridsThatNeedToBeDeleted.Add(removedObject.Id, removedObject as IIsmRadialGrid);
                        }
                        break;
                    case IsmObjectType.ekNode:
                        {
                            string teklaGuid = GuidMapper.GetTeklaNodeIdByIsmGuid(removedObject.Id);

                            if (teklaGuid != null)
                            {
                                nodesToBeDeleted.Add(teklaGuid);
                            }
                        }
                        break;
                    case IsmObjectType.ekCartesianGridLine:
                        {
                            // A line is deleted on its own only when its grid was not already
                            // listed for deletion earlier in the list. Its grid is then queued for
                            // one rebuild. Example: lines L1 and L2 of a kept grid G give two line
                            // deletions and one pending update of G.
                            IIsmCartesianGrid grid = ((IIsmCartesianGridLine)removedObject).Grid;

                            if (!cartesianGridsThatNeedToBeDeleted.ContainsKey(grid.Id))
                            {
                                GridMapper.IsmToTsDeleteGridLine(model, originalModel, removedObject as IIsmCartesianGridLine);

                                if (!cartesianGridsThatNeedToBeDeleted.ContainsKey(grid.Id) && !cartesianGridsThatNeedToBeUpdated.ContainsKey(grid.Id))
                                {
                                    cartesianGridsThatNeedToBeUpdated.Add(grid.Id, grid);
                                }
                            }
                        }
                        break;
                    case IsmObjectType.ekCircularGridLine:
                    case IsmObjectType.ekRadialGridLine:
                        {
                            // Radial and circular lines follow the same rule through the common
                            // IIsmGridLine interface. The parent grid is queued after a cast to
                            // IIsmRadialGrid.
                            IIsmGrid grid = ((IIsmGridLine)removedObject).Grid;
                            if (!radialGridsThatNeedToBeDeleted.ContainsKey(grid.Id))
                            {

                                GridMapper.IsmToTsDeleteGridLine(model, originalModel, removedObject as IIsmGridLine);
                                if (!radialGridsThatNeedToBeDeleted.ContainsKey(grid.Id) && !radialGridsThatNeedToBeUpdated.ContainsKey(grid.Id))
                                {
                                    radialGridsThatNeedToBeUpdated.Add(grid.Id, grid as IIsmRadialGrid);
                                }
                            }
                        }
                        break;
                    case IsmObjectType.ekStory:
                        {
                            // Stories are only collected here. DeletePhases removes their phases
                            // at the end of the update.
                            storiesThatNeedToBeDeleted.Add(removedObject.Id, removedObject as IIsmStory);
                        }
                        break;
                    case IsmObjectType.ekCircleParallelRebar:
                    case IsmObjectType.ekCustomParallelRebar:
                    case IsmObjectType.ekGridParallelRebar:
                    case IsmObjectType.ekLayerParallelRebar:
                    case IsmObjectType.ekRectangleParallelRebar:
                    case IsmObjectType.ekSingleRebar:
                        {
                            // Longitudinal rebar types are deleted immediately, through their
                            // Tekla GUIDs.
                            DeleteLongitudinalRebar(model, removedObject as IIsmParallelRebar);
                        }
                        break;
                    case IsmObjectType.ekCircleTieRebar:
                    case IsmObjectType.ekCustomPerpendicularRebar:
                    case IsmObjectType.ekDiamondTieRebar:
                    case IsmObjectType.ekLappedTopRectangleTieRebar:
                    case IsmObjectType.ekOpenUTieRebar:
                    case IsmObjectType.ekRectangleTieRebar:
                        {
                            // Perpendicular rebar types are gathered by id and decided on after
                            // the loop, together with RebarMapper.
                            perpendicularRebarThatNeedToBeDeleted.Add(removedObject.Id, removedObject as IIsmPerpendicularRebar);
                        }
                        break;
                }
            }
            // Nodes are resolved through the snapshot by GUID. A failed delete is logged, and the
            // loop moves on to the next node.
            foreach (String nodeId in nodesToBeDeleted)
            {
                AnalysisNode analysisNode = analysisModelSnapshot.GetAnalysisNodeByGuid(nodeId, model);
                if (analysisNode != null)
                {
                    try
                    {
                        analysisNode.Delete();
                    }
                    catch (Exception e)
                    {
                        Logger.Error("cannot delete node " + nodeId, e);
                    }
                }
            }

            // RebarMapper splits the removed perpendicular rebars into two lists. Bars in
            // needToCheck are deleted without asking, and bars in needToDelete only after the user
            // confirms. Each failed delete is logged and reported through ConversionMessageCenter.
            if (perpendicularRebarThatNeedToBeDeleted.Count > 0)
            {
                List<PerpendicularRebarBean> needToCheck = new List<PerpendicularRebarBean>();
                List<PerpendicularRebarBean> needToDelete = new List<PerpendicularRebarBean>();

                RebarMapper.IsmToTsDeletePerpendicularCheck(model, analysisModelSnapshot, perpendicularRebarThatNeedToBeDeleted.Values.ToList(), ref needToCheck, ref needToDelete);

                foreach (PerpendicularRebarBean perpendicularRebarBean in needToCheck)
                {
                    if (!perpendicularRebarBean.Rebar.Delete())
                    {
                        Logger.Error("cannot delete rebar " + perpendicularRebarBean.Rebar.Identifier.GUID.ToString());
                        ConversionMessageCenter.AddErrorMessage(new ConversionMessageInfo(perpendicularRebarBean.Rebar.Identifier.GUID.ToString(), ConversionMessageObjectType.REBAR, ConversionMessageUseCase.DELETE));
                    }
                }

                string warning = MessageLocalization.GetText("albl_rebar_delete_warning");
                string warningTitle = MessageLocalization.GetText("albl_unsupported_operation");

                if (System.Windows.Forms.MessageBox.Show(warning, warningTitle, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    foreach (PerpendicularRebarBean perpendicularRebarBean in needToDelete)
                    {
                        if (!perpendicularRebarBean.Rebar.Delete())
                        {
                            Logger.Error("cannot delete rebar " + perpendicularRebarBean.Rebar.Identifier.GUID.ToString());
                            ConversionMessageCenter.AddErrorMessage(new ConversionMessageInfo(perpendicularRebarBean.Rebar.Identifier.GUID.ToString(), ConversionMessageObjectType.REBAR, ConversionMessageUseCase.DELETE));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes the Tekla objects behind a removed longitudinal rebar. GuidMapper can return
        /// several Tekla GUIDs for one ISM rebar. Each is cut at the first suffix marker found, in
        /// the order _C, _K, _G, _B, _L, _R, _T, and the object with the remaining GUID is selected
        /// and deleted.
        /// </summary>
        private void DeleteLongitudinalRebar(Model model, IIsmParallelRebar parallelRebar)
        {
            List<string> teklaRebarGuids = GuidMapper.GetTeklaRebarGuidByIsmGuid(parallelRebar.Id);

            foreach (var teklaRebarGuid in teklaRebarGuids)
            {
                string panelGuid = null;
                // Example: 'abc_B2' becomes 'abc'. The order matters: 'abc_K_C' is cut at '_C' to
                // 'abc_K', because '_C' is tested first. A GUID with no marker is used whole.
                int index = teklaRebarGuid.IndexOf("_C"); //reinforcement guid
                if (index >= 0)
                {
                    panelGuid = teklaRebarGuid.Substring(0, index);
                }
                else
                {
                    index = teklaRebarGuid.IndexOf("_K");   // main reinforcement guid
                    if (index >= 0)
                    {
                        panelGuid = teklaRebarGuid.Substring(0, index);
                    }
                    else
                    {
                        index = teklaRebarGuid.IndexOf("_G");   // grid reinforcement guid
                        if (index >= 0)
                        {
                            panelGuid = teklaRebarGuid.Substring(0, index);
                        }
                        else
                        {
                            index = teklaRebarGuid.IndexOf("_B");   // Bottom guid
                            if (index >= 0)
                            {
                                panelGuid = teklaRebarGuid.Substring(0, index);
                            }
                            else
                            {
                                index = teklaRebarGuid.IndexOf("_L");   // Left guid
                                if (index >= 0)
                                {
                                    panelGuid = teklaRebarGuid.Substring(0, index);
                                }
                                else
                                {
                                    index = teklaRebarGuid.IndexOf("_R");   // Right guid
                                    if (index >= 0)
                                    {
                                        panelGuid = teklaRebarGuid.Substring(0, index);
                                    }
                                    else
                                    {
                                        index = teklaRebarGuid.IndexOf("_T");   // Top guid
                                        if (index >= 0)
                                        {
                                            panelGuid = teklaRebarGuid.Substring(0, index);
                                        }
                                        else
                                        {
                                            panelGuid = teklaRebarGuid;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Whatever object carries the cut GUID is deleted. A null selection is skipped.
                if (panelGuid != null)
                {
                    ModelObject teklaPanel = model.SelectModelObject(model.GetIdentifierByGUID(panelGuid));
                    if (teklaPanel != null)
                    {
                        Logger.Debug("Removing object with teklaGuid:" + teklaRebarGuid + " " + teklaPanel.GetType());
                        teklaPanel.Delete();
                    }
                }
            }
        }

        /// <summary>
        /// Inserts each added story through StoryMapper. Objects of any other type are ignored
        /// here.
        /// </summary>
        private void AddStories(Model model, IList<IIsmObject> addedObjects)
        {
            foreach (IIsmObject addedObject in addedObjects)
            {
                switch (addedObject.IsmType)
                {
                    case IsmObjectType.ekStory:
                        {
                            StoryMapper.IsmToTsInsert(model, addedObject as IIsmStory);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Inserts added beams, surfaces, openings and whole grids in list order. The phase
        /// synchronization flag is passed to ContourPlateMapper as its phase-map switch.
        /// </summary>
        private void AddMembersAndSurfaces(Model model, IList<IIsmObject> addedObjects, ModelInformation modelInformation)
        {
            bool isPhaseMapEnabled = modelInformation.IsPhaseSynchronizationRequested;

            foreach (IIsmObject addedObject in addedObjects)
            {

                switch (addedObject.IsmType)
                {
                    case IsmObjectType.ekCurveMember:
                        {
                            BeamMapper.IsmToTsInsert(model, addedObject as IIsmCurveMember, modelInformation);
                        }
                        break;
                    case IsmObjectType.ekSurface:
                        {
                            ContourPlateMapper.IsmToTsInsert(model, addedObject as IIsmSurfaceMember, isPhaseMapEnabled);
                        }
                        break;
                    case IsmObjectType.ekSurfaceOpening:
                        {
                            CutMapper.IsmToTsInsert(model, addedObject as IIsmSurfaceMemberOpening);
                        }
                        break;
                    case IsmObjectType.ekCartesianGrid:
                        {
                            GridMapper.IsmToTsInsert(model, addedObject as IIsmCartesianGrid);
                        }
                        break;
                    case IsmObjectType.ekRadialGrid:
                        {
                            GridMapper.IsmToTsInsert(model, addedObject as IIsmRadialGrid);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Added grid lines are inserted against originalModel, and their parent grid is queued for
        /// a single rebuild. Added modifiers are inserted directly.
        /// </summary>
        private void AddSurfaceModifiersAndGridLines(Model model, IIsmModel originalModel, IList<IIsmObject> addedObjects, ref Dictionary<string, IIsmCartesianGrid> cartesianGridsThatNeedToBeUpdated, ref Dictionary<string, IIsmRadialGrid> radialGridsThatNeedToBeUpdated)
        {
            foreach (IIsmObject addedObject in addedObjects)
            {

                switch (addedObject.IsmType)
                {
                    case IsmObjectType.ekCartesianGridLine:
                        {
                            GridMapper.IsmToTsInsertCartesianGridLine(model, originalModel, addedObject as IIsmCartesianGridLine);
                            IIsmCartesianGrid grid = ((IIsmCartesianGridLine)addedObject).Grid;

                            if (cartesianGridsThatNeedToBeUpdated.ContainsKey(grid.Id))
                            {
                                // continue moves to the next added object. Nothing follows the
                                // switch in the loop body, so it has the same effect as break.
                                continue;
                            }
                            else
                            {
                                cartesianGridsThatNeedToBeUpdated.Add(grid.Id, grid);
                            }
                        }
                        break;
                    case IsmObjectType.ekRadialGridLine:
                    case IsmObjectType.ekCircularGridLine:
                        {
                            // Radial and circular lines share this case. The runtime interface
                            // picks the insert method.
                            if (addedObject is IIsmRadialGridLine)
                            {
                                GridMapper.IsmToTsInsertRadialGridLine(model, originalModel, addedObject as IIsmRadialGridLine);
                            }
                            else
                            {
                                GridMapper.IsmToTsInsertCircularGridLine(model, originalModel, addedObject as IIsmCircularGridLine);
                            }

                            IIsmGrid grid = ((IIsmGridLine)addedObject).Grid;

                            if (!radialGridsThatNeedToBeUpdated.ContainsKey(grid.Id))
                            {
                                radialGridsThatNeedToBeUpdated.Add(grid.Id, grid as IIsmRadialGrid);
                            }
                        }
                        break;
                    case IsmObjectType.ekSurfaceModifier:
                        {
                            SurfaceModifierMapper.IsmToTsInsert(model, addedObject as IIsmSurfaceMemberModifier);
                        }
                        break;
                }

            }
        }

        /// <summary>
        /// Added bars of the six parallel and single types are inserted as longitudinal
        /// reinforcement. Other types are ignored.
        /// </summary>
        private void AddParallelRebar(Model model, IList<IIsmObject> addedObjects, ModelInformation modelInformation)
        {
            foreach (IIsmObject addedObject in addedObjects)
            {
                switch (addedObject.IsmType)
                {
                    case IsmObjectType.ekCircleParallelRebar:
                    case IsmObjectType.ekCustomParallelRebar:
                    case IsmObjectType.ekGridParallelRebar:
                    case IsmObjectType.ekLayerParallelRebar:
                    case IsmObjectType.ekRectangleParallelRebar:
                    case IsmObjectType.ekSingleRebar:
                        {
                            RebarMapper.IsmToTsInsertLongitudinal(model, addedObject as IIsmParallelRebar, modelInformation);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Added bars of five tie and perpendicular types are inserted through
        /// IsmToTsInsertPerpendicular. Other types are ignored.
        /// </summary>
        private void AddPerpendicularRebar(Model model, IList<IIsmObject> addedObjects, ModelInformation modelInformation)
        {
            foreach (IIsmObject addedObject in addedObjects)
            {
                switch (addedObject.IsmType)
                {
                    case IsmObjectType.ekCircleTieRebar:
                    case IsmObjectType.ekCustomPerpendicularRebar:
                    case IsmObjectType.ekDiamondTieRebar:
                    case IsmObjectType.ekOpenUTieRebar:
                    case IsmObjectType.ekRectangleTieRebar:
                        {
                            RebarMapper.IsmToTsInsertPerpendicular(model, addedObject as IIsmPerpendicularRebar, modelInformation);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// An added point support updates the analysis node already at its location, or inserts a
        /// new node when the snapshot has none there.
        /// </summary>
        private void AddNodesAndConditions(Model model, IList<IIsmObject> addedObjects, Analysis analysis, AnalysisModel analysisModel, AnalysisModelSnapshot analysisModelSnapshot)
        {
            foreach (IIsmObject addedObject in addedObjects)
            {
                switch (addedObject.IsmType)
                {
                    case IsmObjectType.ekPointSupport:
                        {
                            IIsmPointSupport ismPointSupport = addedObject as IIsmPointSupport;
                            // The location is converted through PointMapper with the factor 1000d,
                            // and the snapshot is searched with this converted point.
                            Point p = PointMapper.IsmToTs(ismPointSupport.Location, 1000d);

                            AnalysisNode analysisNode = analysisModelSnapshot.GetAnalysisNodeByPosition(p);
                            if (analysisNode != null)
                            {
                                NodeMapper.IsmToTsUpdate(analysisModel, analysis, ismPointSupport, analysisNode);
                            }
                            else
                            {
                                NodeMapper.IsmToTsInsert(model, analysisModel, analysis, addedObject as IIsmPointSupport);
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Modified beams, surfaces, openings and grids are updated at once. Surfaces whose id is
        /// in surfaceGuidThatMustBeSkipped were rebuilt with their panel and are skipped. A grid
        /// updated here is dropped from the pending dictionaries, so it is not rebuilt again at the
        /// end.
        /// </summary>
        private void UpdateMembersSurfacesRebarsAndGrids(Model model, AnalysisModelSnapshot analysisModelSnaphot, IList<IIsmObject> modifiedObjects, List<string> surfaceGuidThatMustBeSkipped, ModelInformation modelInformation, ref Dictionary<string, IIsmCartesianGrid> cartesianGridsThatNeedToBeUpdated, ref Dictionary<string, IIsmRadialGrid> radialGridsThatNeedToBeUpdated)
        {
            IList<IIsmParallelRebar> parallelRebarsThatNeedToBeUpdated = new List<IIsmParallelRebar>();
            IList<IIsmPerpendicularRebar> perpendicularRebarsThatNeedToBeUpdated = new List<IIsmPerpendicularRebar>();

            foreach (IIsmObject modifiedObject in modifiedObjects)
            {
                
                switch (modifiedObject.IsmType)
                {
                    case IsmObjectType.ekCurveMember:
                        {
                            BeamMapper.IsmToTsUpdate(model,  analysisModelSnaphot, modifiedObject as IIsmCurveMember, modelInformation);
                        }
                        break;
                    case IsmObjectType.ekCircleParallelRebar:
                    case IsmObjectType.ekCustomParallelRebar:
                    case IsmObjectType.ekGridParallelRebar:
                    case IsmObjectType.ekLayerParallelRebar:
                    case IsmObjectType.ekRectangleParallelRebar:
                        {
                            parallelRebarsThatNeedToBeUpdated.Add(modifiedObject as IIsmParallelRebar);
                        }
                        break;
                    case IsmObjectType.ekCircleTieRebar:
                    case IsmObjectType.ekCustomPerpendicularRebar:
                    case IsmObjectType.ekDiamondTieRebar:
                    case IsmObjectType.ekOpenUTieRebar:
                    case IsmObjectType.ekRectangleTieRebar:
                        {
                            perpendicularRebarsThatNeedToBeUpdated.Add(modifiedObject as IIsmPerpendicularRebar);
                        }
                        break;
                    case IsmObjectType.ekSurface:
                        {
                            if (!surfaceGuidThatMustBeSkipped.Contains(modifiedObject.Id))
                            {
                                ContourPlateMapper.IsmToTsUpdate(model, modifiedObject as IIsmSurfaceMember, modelInformation);
                            }
                        }
                        break;
                    case IsmObjectType.ekSurfaceOpening:
                        {
                            CutMapper.IsmToTsUpdate(model, modifiedObject as IIsmSurfaceMemberOpening);
                        }
                        break;
                    case IsmObjectType.ekCartesianGrid:
                        {
                            GridMapper.IsmToTsUpdate(model, modifiedObject as IIsmCartesianGrid);
                            if (cartesianGridsThatNeedToBeUpdated.ContainsKey(modifiedObject.Id))
                            {
                                cartesianGridsThatNeedToBeUpdated.Remove(modifiedObject.Id);
                            }
                        }
                        break;
                    case IsmObjectType.ekRadialGrid:
                        {
                            GridMapper.IsmToTsUpdate(model, modifiedObject as IIsmRadialGrid);
                            if (radialGridsThatNeedToBeUpdated.ContainsKey(modifiedObject.Id))
                            {
                                radialGridsThatNeedToBeUpdated.Remove(modifiedObject.Id);
                            }
                        }
                        break;
                }

                foreach (var parallelRebar in parallelRebarsThatNeedToBeUpdated)
                {
                    // For each member carrying the bar, the ISM member id is mapped to a Tekla
                    // GUID and then to a MemberBean from the snapshot. Members without a bean are
                    // skipped.
                    if (parallelRebar.Members != null && parallelRebar.Members.Count > 0)
                    {
                        foreach (var member in parallelRebar.Members)
                        {
                            string ismGuid = member.Id;
                            string teklaGuid = GuidMapper.GetTeklaMemberGuidByIsmGuid(ismGuid);

                            MemberBean memberBean = analysisModelSnaphot.GetMemberBeanByPartGuid(teklaGuid);

                            if (memberBean != null)
                            {
                                RebarMapper.IsmToTsUpdateLongitudinal(model, analysisModelSnaphot, memberBean, parallelRebar, modelInformation);
                            }
                        }
                    }
                }
                // All collected perpendicular bars go to RebarMapper in one call with the
                // snapshot.
                RebarMapper.IsmToTsUpdatePerpendicular(model, analysisModelSnaphot, perpendicularRebarsThatNeedToBeUpdated, modelInformation);
            }
        }

        /// <summary>
        /// Modified grid lines are updated against originalModel, and their grid is queued for a
        /// rebuild. Modifiers are updated directly. This runs after
        /// UpdateMembersSurfacesRebarsAndGrids, so a grid updated there can be queued again here
        /// when its lines changed.
        /// </summary>
        private void UpdateSurfaceModifiersAndGridLines(Model model, IIsmModel originalModel, IList<IIsmObject> modifiedObjects, ref Dictionary<string, IIsmCartesianGrid> cartesianGridsThatNeedToBeUpdated, ref Dictionary<string, IIsmRadialGrid> radialGridsThatNeedToBeUpdated)
        {
            foreach (IIsmObject modifiedObject in modifiedObjects)
            {

                switch (modifiedObject.IsmType)
                {
                    case IsmObjectType.ekCartesianGridLine:
                        {
                            GridMapper.IsmToTsUpdateCartesianGridLine(model, originalModel, modifiedObject as IIsmCartesianGridLine);
                            IIsmCartesianGrid grid = ((IIsmCartesianGridLine)modifiedObject).Grid;

                            if (cartesianGridsThatNeedToBeUpdated.ContainsKey(grid.Id))
                            {
                                continue;
                            }
                            else
                            {
                                cartesianGridsThatNeedToBeUpdated.Add(grid.Id, grid);
                            }
                        }
                        break;
                    case IsmObjectType.ekRadialGridLine:
                    case IsmObjectType.ekCircularGridLine:
                        {
                            if (modifiedObject is IIsmRadialGridLine)
                            {
                                GridMapper.IsmToTsUpdateRadialGridLine(model, originalModel, modifiedObject as IIsmRadialGridLine);
                            }
                            else
                            {
                                GridMapper.IsmToTsUpdateCircularGridLine(model, originalModel, modifiedObject as IIsmCircularGridLine);
                            }

                            IIsmGrid grid = ((IIsmGridLine)modifiedObject).Grid;

                            if (!radialGridsThatNeedToBeUpdated.ContainsKey(grid.Id))
                            {
                                radialGridsThatNeedToBeUpdated.Add(grid.Id, grid as IIsmRadialGrid);
                            }
                        }
                        break;
                    case IsmObjectType.ekSurfaceModifier:
                        {
                            SurfaceModifierMapper.IsmToTsUpdate(model, modifiedObject as IIsmSurfaceMemberModifier);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Only point supports are handled. The ISM id maps to a Tekla node id, the snapshot
        /// resolves it to an AnalysisNode, and the node is updated only when both are found.
        /// </summary>
        private void UpdateNodesAndBoundaryConditions(Model model, IList<IIsmObject> modifiedObjects, Analysis analysis, AnalysisModel analysisModel, AnalysisModelSnapshot analysisModelSnapshot)
        {
            foreach (IIsmObject modifiedObject in modifiedObjects)
            {

                switch (modifiedObject.IsmType)
                {
                    case IsmObjectType.ekPointSupport:
                        {
                            string teklaGuid = GuidMapper.GetTeklaNodeIdByIsmGuid(modifiedObject.Id);
                            
                            AnalysisNode analysisNode = analysisModelSnapshot.GetAnalysisNodeByGuid(teklaGuid, model);

                            if (teklaGuid != null && analysisNode != null)
                            {
                                NodeMapper.IsmToTsUpdate(analysisModel, analysis, modifiedObject as IIsmPointSupport, analysisNode);
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Each pending cartesian grid is rebuilt once, however many line changes queued it.
        /// </summary>
        private void UpdateCartesianGrids(Model model, Dictionary<string, IIsmCartesianGrid> cartesianGridsThatNeedToBeUpdated)
        {
            foreach (var cartesianGrid in cartesianGridsThatNeedToBeUpdated.Values)
            {
                GridMapper.IsmToTsUpdate(model, cartesianGrid);
            }
        }

        /// <summary>
        /// Each pending radial grid is rebuilt once, however many line changes queued it.
        /// </summary>
        private void UpdateRadialGrids(Model model, Dictionary<string, IIsmRadialGrid> radialGridsThatNeedToBeUpdated)
        {
            foreach (var radialGrid in radialGridsThatNeedToBeUpdated.Values)
            {
                GridMapper.IsmToTsUpdate(model, radialGrid);
            }
        }

        /// <summary>
        /// Grid ids are mapped to Tekla GUIDs through the grid table. DeleteGridsByTeklaGuid does
        /// the deletion.
        /// </summary>
        private void DeleteCartesianGrids(Model model, ICollection<IIsmCartesianGrid> cartesianGrids)
        {
            foreach (var cartesianGrid in cartesianGrids)
            {
                String teklaGuid = GuidMapper.GetTeklaGridGuidByIsmGuid(cartesianGrid.Id);
                DeleteGridsByTeklaGuid(model, teklaGuid);
            }
        }

        /// <summary>
        /// Radial grids follow the same path as cartesian grids, through the shared grid table.
        /// </summary>
        private void DeleteRadialGrids(Model model, ICollection<IIsmRadialGrid> radialGrids)
        {
            foreach (var radialGrid in radialGrids)
            {
                String teklaGuid = GuidMapper.GetTeklaGridGuidByIsmGuid(radialGrid.Id);
                DeleteGridsByTeklaGuid(model, teklaGuid);
            }
        }

        /// <summary>
        /// A null GUID or a missing object is ignored. Otherwise the grid is deleted and its
        /// mapping is removed by Tekla id.
        /// </summary>
        private void DeleteGridsByTeklaGuid(Model model, String teklaGuid)
        {
            if (teklaGuid != null)
            {
                ModelObject grid = model.SelectModelObject(model.GetIdentifierByGUID(teklaGuid));

                if (grid != null)
                {
                    grid.Delete();
                    GuidMapper.RemoveGridMappingByTeklaId(teklaGuid);
                }
            }
        }

        /// <summary>
        /// Deletes the phase behind each removed story. The mapped Tekla value is parsed as a phase
        /// number and compared with every phase, and the first match ends the search. The mapping
        /// is removed even when Delete returns false, and that failure is reported as a story
        /// error.
        /// </summary>
        private void DeletePhases(Model model, Dictionary<string, IIsmStory> storiesThatNeedToBeDeleted)
        {
            foreach (KeyValuePair<string, IIsmStory> entry in storiesThatNeedToBeDeleted)
            {
                String teklaGuid = GuidMapper.GetTeklaStoryGuidByIsmGuid(entry.Key);
                if (teklaGuid != null)
                {
                    // Example: a mapped value of '3' selects the phase numbered 3.
                    int teklaPhaseNumber = System.Convert.ToInt32(teklaGuid);
                    PhaseCollection phases = model.GetPhases();

                    if (phases != null)
                    {
                        foreach (Phase phase in phases)
                        {
                            if (phase.PhaseNumber == teklaPhaseNumber)
                            {

                                try
                                {
                                    bool success = phase.Delete();
                                    GuidMapper.RemoveStoryMappingByIsmGuid(entry.Key);

                                    if (!success)
                                    {
                                        Logger.Debug("cannot delete phase " + teklaGuid + ". Possible reasons: the phase is set as default; the phase has some object associated");
                                        ConversionMessageCenter.AddErrorMessage(new ConversionMessageInfo(teklaGuid, ConversionMessageObjectType.STORY,  ConversionMessageUseCase.DELETE));
                                    }
                                    break;
                                }
                                catch (Exception m)
                                {
                                    Logger.Error("cannot delete phase " + teklaGuid, m);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        #region test
        /// <summary>
        /// Writes to the debug log every analysis model load and the decomposed member, bar, area
        /// and node loads of the named analysis model, followed by the Tekla area, line and point
        /// loads.
        /// </summary>
        private void TestLoadsXXX(Model model, Analysis analysis, String modelName)
        {
            AnalysisObjectEnumerator analysisModelLoads = analysis.GetAnalysisObjectSelector().GetAllObjectsWithType(AnalysisObject.AnalysisObjectEnum.ANALYSIS_MODEL_LOAD, modelName);
            while (analysisModelLoads.MoveNext())
            {

                AnalysisModelLoad analysisModelLoad = analysisModelLoads.Current as AnalysisModelLoad;

                Logger.Debug("ANALYSIS MODEL LOAD: ID " + analysisModelLoad.ID);
            }
            analysisModelLoads = analysis.GetAnalysisObjectSelector().GetAllObjectsWithType(AnalysisObject.AnalysisObjectEnum.ANALYSIS_DECOMPOSED_MEMBER_LOAD, modelName);
            while (analysisModelLoads.MoveNext())
            {
                AnalysisDecomposedMemberLoad analysisDecomposedLoad = analysisModelLoads.Current as AnalysisDecomposedMemberLoad;

                Logger.Debug("ANALYSIS DECOMPOSED MEMBER LOAD: ID " + analysisDecomposedLoad.ID + " model load ID " + analysisDecomposedLoad.ModelLoadID + " garvanexCode " + analysisDecomposedLoad.CSCode + " father ID " + analysisDecomposedLoad.FatherObjectID + " father ID2 " + analysisDecomposedLoad.FatherObject2ID + " start distance " + analysisDecomposedLoad.StartDistance + " start value " + analysisDecomposedLoad.StartValue + " end distance " + analysisDecomposedLoad.EndDistance + " end value" + analysisDecomposedLoad.EndValue + " load type " + analysisDecomposedLoad.AnalysisLoadType);
                Logger.Debug(analysisDecomposedLoad);
            }
            analysisModelLoads = analysis.GetAnalysisObjectSelector().GetAllObjectsWithType(AnalysisObject.AnalysisObjectEnum.ANALYSIS_DECOMPOSED_BAR_LOAD, modelName);
            while (analysisModelLoads.MoveNext())
            {

                AnalysisDecomposedBarLoad analysisDecomposedLoad = analysisModelLoads.Current as AnalysisDecomposedBarLoad;

                Logger.Debug("ANALYSIS DECOMPOSED BAR LOAD: ID " + analysisDecomposedLoad.ID + " model load ID: " + analysisDecomposedLoad.ModelLoadID + " garvanexCode " + analysisDecomposedLoad.CSCode + " start distance " + analysisDecomposedLoad.StartDistance + " start value " + analysisDecomposedLoad.StartValue + " end distance " + analysisDecomposedLoad.EndDistance + " end value " + analysisDecomposedLoad.EndValue);
            }
            analysisModelLoads = analysis.GetAnalysisObjectSelector().GetAllObjectsWithType(AnalysisObject.AnalysisObjectEnum.ANALYSIS_DECOMPOSED_AREA_LOAD, modelName);
            while (analysisModelLoads.MoveNext())
            {

                AnalysisDecomposedAreaLoad analysisDecomposedLoad = analysisModelLoads.Current as AnalysisDecomposedAreaLoad;
                // Magnitudes are joined with a trailing space each, inside single quotes. For
                // example, 1.5 and 2 give '1.5 2 '.
                String magnitudes = "'";
                foreach (double d in analysisDecomposedLoad.Magnitudes)
                {
                    magnitudes += d.ToString() + " ";
                }
                magnitudes += "'";

                // Positions are joined with '; ' after each point.
                String positions = String.Empty;
                foreach (Point p in analysisDecomposedLoad.Positions)
                {
                    positions += p.ToString() + "; ";
                }

                Logger.Debug("ANALYSIS DECOMPOSED AREA LOAD: ID " + analysisDecomposedLoad.ID + " model load ID: " + analysisDecomposedLoad.ModelLoadID + " father ID " + analysisDecomposedLoad.ObjectAttachedToID + " direction " + analysisDecomposedLoad.Direction + " magnitudes " + magnitudes + " positions: " + positions + " load type: " + analysisDecomposedLoad.AnalysisLoadType);
            }

            ModelObjectEnumerator modelLoads = model.GetModelObjectSelector().GetAllObjectsWithType(ModelObject.ModelObjectEnum.LOAD_AREA);
            while (modelLoads.MoveNext())
            {
                LoadPoint lp = modelLoads.Current as LoadPoint;
                if (lp != null)
                {
                    Logger.Debug("LOAD AREA: ID " + lp.Identifier.ID + " P " + lp.P + " position " + lp.Position);
                }
            }

            analysisModelLoads = analysis.GetAnalysisObjectSelector().GetAllObjectsWithType(AnalysisObject.AnalysisObjectEnum.ANALYSIS_DECOMPOSED_NODE_LOAD, modelName);
            while (analysisModelLoads.MoveNext())
            {

                AnalysisDecomposedNodeLoad analysisDecomposedLoad = analysisModelLoads.Current as AnalysisDecomposedNodeLoad;
                if (analysisDecomposedLoad != null)
                {
                    Logger.Debug("ANALYSIS DECOMPOSED NODE LOAD: ID " + analysisDecomposedLoad.ID + " model load ID: " + analysisDecomposedLoad.ModelLoadID + " F " + analysisDecomposedLoad.F + " M " + analysisDecomposedLoad.M);
                }
            }

            modelLoads = model.GetModelObjectSelector().GetAllObjectsWithType(ModelObject.ModelObjectEnum.LOAD_LINE);

            while (modelLoads.MoveNext())
            {
                LoadLine ll = modelLoads.Current as LoadLine;
                if (ll != null)
                {
                    Logger.Debug("LOAD LINE: ID " + ll.Identifier.ID + " distance A  " + ll.DistanceA + " distance B " + ll.DistanceB + " dispersion angle " + ll.LoadDispersionAngle + " P1 " + ll.P1 + " P2 " + ll.P2 + "Position1 " + ll.Position1 + " Position2 " + ll.Position2 + " torsion1 " + ll.Torsion1 + " torsion2" + ll.Torsion2 + " weight " + ll.Weight);
                }
            }

            modelLoads = model.GetModelObjectSelector().GetAllObjectsWithType(ModelObject.ModelObjectEnum.LOAD_POINT);
            while (modelLoads.MoveNext())
            {
                LoadPoint lp = modelLoads.Current as LoadPoint;
                if (lp != null)
                {
                    Logger.Debug("LOAD POINT: ID " + lp.Identifier.ID + " dispersion angle " + lp.LoadDispersionAngle + " moment " + lp.Moment + " P " + lp.P + " position " + lp.Position + " primary axis " + lp.PrimaryAxisDirection + " weight " + lp.Weight);
                }
            }
        }

        /// <summary>
        /// Logs the start and end conditions and the node supports of each analysis part. Each part
        /// needs at least one bar with at least one position; the start node is the first position
        /// and the end node the last. c gathers two conditions per part, so three parts log a count
        /// of 6.
        /// </summary>
        private void TestSupportConditiom(AnalysisModelSnapshot analysisSnapshot)
        {
            List<Tuple<AnalysisNode, AnalysisPartEnd>> nodes = analysisSnapshot.GetNodesWithConditions();
            
            List<AnalysisPart> analysisParts = analysisSnapshot.GetAnalysisParts();
            List<AnalysisPartEnd> c = new List<AnalysisPartEnd>();

            foreach (AnalysisPart analysisPart in analysisParts)
            {
                AnalysisPartEnd startCondition = analysisPart.AnalysisPartBarAttributes.BarStartCondition;
                AnalysisPartEnd endCondition = analysisPart.AnalysisPartBarAttributes.BarEndCondition;

                List<AnalysisPosition> positions = analysisPart.AnalysisBars[0].Positions;
                AnalysisNode startNode = positions[0].Node;
                AnalysisNode endNode = positions[positions.Count - 1].Node;
                Logger.Debug("PART ID : " + analysisPart.PartID);
                Logger.Debug("support from st condition");
                LogSupport(startCondition.Support);

                Logger.Debug("connectivity from st condition");
                LogConnection(startCondition.Connectivity);

                Logger.Debug("support from st node; user = " + startNode.IsUserSupport);
                LogSupport(startNode.Support);

                Logger.Debug("support from end condition");
                LogSupport(endCondition.Support);

                Logger.Debug("connectivity from end condition");
                LogConnection(endCondition.Connectivity);

                Logger.Debug("support from end node; user = " + endNode.IsUserSupport);
                LogSupport(endNode.Support);

                c.Add(startCondition);
                c.Add(endCondition);
            }

            Logger.Debug(c.Count);
        }

        /// <summary>
        /// Builds one debug message listing the support kinds and then the spring values of the
        /// support.
        /// </summary>
        private void LogSupport(AnalysisSupport support)
        {
            String s = "\nsupport type : ";
            foreach (AnalysisSupport.SupportEnum sad in support.Support)
            {
                s += " " + sad.ToString();
            }
            s += "\nspring : ";
            foreach (double sa in support.Spring)
            {
                s += " " + sa;
            }
            Logger.Debug(s);
        }

        /// <summary>
        /// Builds one debug message listing the connectivity kinds and then the spring values of
        /// the connectivity.
        /// </summary>
        private void LogConnection(AnalysisConnectivity connectivity)
        {
            String s = "\nconnectivity type : ";
            foreach (AnalysisConnectivity.ConnectivityEnum sad in connectivity.Connectivity)
            {
                s += " " + sad.ToString();
            }
            s += "\nspring : ";
            foreach (double sa in connectivity.Spring)
            {
                s += " " + sa;
            }
            Logger.Debug(s);
        }
        #endregion

    }
}
