/*
 * Builds an in-memory index of a Tekla Structures model, and optionally of one of its analysis
 * models, so later mapping code can look objects up by identifier instead of querying the model
 * again. A public TakeSnapshot overload first runs the private model pass. That pass clears every
 * map and collects phases, beams, polybeams, rebars, grids, radial grid components, surfaces and
 * contour openings, plus load groups and loads when loads are managed. The five-argument overload
 * then walks the analysis parts, binds each one to its member or surface bean, and fills the node,
 * member, area and end-condition maps. For new or updated repositories it also gathers analysis
 * load groups and decomposed loads. The getters only read these maps, so they give meaningful data
 * only after a snapshot, and IsKeyNode expects the node maps to be filled.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using Tekla.Structures.Analysis;
using Tekla.Structures.Model;
using BravoLia.TsIsmCore.Util;
using log4net;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Catalogs;
using BravoLia.TsIsmCore.Model.Mapper;
using Bentley.Structural.Ism.Api_5_0;
using Tekla.Structures;
using Tekla.Structures.Plugins;
using Connect = Bentley.Structural.Ism.Api_5_0;


using Support = Tekla.Structures.Analysis.AnalysisSupport;

namespace BravoLia.TsIsmCore.Model.Bean
{
    /// <summary>
    /// Every snapshot path starts with Clear, so reusing one instance replaces the previous
    /// contents entirely rather than merging new objects into them.
    /// </summary>
    public class AnalysisModelSnapshot
    {
        /// <summary>
        /// One logger is shared by all instances and used only for Debug messages that explain why
        /// a node, grid or boolean part was kept or skipped.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(typeof(AnalysisModelSnapshot));

        #region private members

        /// <summary>
        /// model beam by identifier (cross sections AND polycurves )
        /// </summary>
        private Dictionary<int, MemberBean> memberBeanById = new Dictionary<int, MemberBean>();

        /// <summary>
        /// model cartesian grids by identifier
        /// </summary>
        private Dictionary<int, Grid> modelCartesiaGridsById = new Dictionary<int, Grid>();

        /// <summary>
        /// model radial grids by identifier
        /// </summary>
        private Dictionary<int, Component> modelRadialGridsById = new Dictionary<int, Component>();

        /// <summary>
        /// model surfaces by identifier
        /// </summary>
        private Dictionary<int, SurfaceBean> modelSurfaceBeanById = new Dictionary<int, SurfaceBean>();

        /// <summary>
        /// contour openings
        /// </summary>
        private Dictionary<int, BooleanPart> modelContourOpeningById = new Dictionary<int, BooleanPart>();

        /// <summary>
        /// rebars by identifier
        /// </summary>
        private Dictionary<int, Reinforcement> modelReinforcementGroupById = new Dictionary<int, Reinforcement>();

        /// <summary>
        /// contains parts under the given node id
        /// </summary>
        private Dictionary<int, List<ModelObject>> mapOfPartsUnderTheNodesById = new Dictionary<int, List<ModelObject>>();

        /// <summary>
        /// contains the analysis nodes by id, <node id, analysis node>
        /// </summary>
        private Dictionary<int, AnalysisNode> nodesById = new Dictionary<int, AnalysisNode>();

        /// <summary>
        /// contains the put parts under a given node id, if two parts are attached to a node. if a node is an edge and has two parts attached on each side, it will be in the list only on time
        /// </summary>
        private Dictionary<int, List<AnalysisPart>> analysisPartsByNodeId = new Dictionary<int, List<AnalysisPart>>();

        /// <summary>
        /// contains the analysis part by memberid
        /// </summary>
        private Dictionary<int /*member id*/, AnalysisPart> analysisPartsByMemberId = new Dictionary<int, AnalysisPart>();

        /// <summary>
        /// containst the analysis member by id 
        /// </summary>
        private Dictionary<int, AnalysisMember> analysisMembersById = new Dictionary<int, AnalysisMember>();

        /// <summary>
        /// contains the nodes of the analysis member
        /// </summary>
        private Dictionary<int, Tuple<AnalysisNode, AnalysisNode>> analysisMemberNodeByMemberId = new Dictionary<int, Tuple<AnalysisNode, AnalysisNode>>();

        /// <summary>
        /// contains the analysis areas by id
        /// </summary>
        private Dictionary<int, AnalysisArea> analysisAreasById = new Dictionary<int, AnalysisArea>();

        /// <summary>
        /// contains the analysis part by id
        /// </summary>
        private Dictionary<int, AnalysisPart> analysisPartsById = new Dictionary<int, AnalysisPart>();

        /// <summary>
        /// list of nodes (beams/surfaces) that have conditions that are not blank
        /// </summary>
        private List<Tuple<AnalysisNode, AnalysisPartEnd>> listOfNodesAndConditions = new List<Tuple<AnalysisNode, AnalysisPartEnd>>();

        /// <summary>
        /// contains the support of analysis node by id
        /// </summary>
        private Dictionary<int, AnalysisSupport> analyisiSupportByNodeId = new Dictionary<int, AnalysisSupport>();

        /// <summary>
        ///  contains the analysis end conditions by bar id
        /// </summary>
        private Dictionary<int, Tuple<AnalysisPartEnd, AnalysisPartEnd>> analysisEndConditionByBarId = new Dictionary<int,Tuple<AnalysisPartEnd,AnalysisPartEnd>>();

        /// <summary>
        /// contains the analysis load groups by identifier
        /// </summary>
        private Dictionary<int, AnalysisLoadGroup> analysisLoadGroupsById = new Dictionary<int, AnalysisLoadGroup>();

        /// <summary>
        /// contains the load groups by identifier
        /// </summary>
        private Dictionary<int, LoadGroup> modelLoadGroupsById = new Dictionary<int, LoadGroup>();

        /// <summary>
        /// contains the load groups by name
        /// </summary>
        private Dictionary<string, LoadGroup> modelLoadGroupByName = new Dictionary<string, LoadGroup>();

        /// <summary>
        /// contains the loads by id
        /// </summary>
        private Dictionary<int, Load> modelLoadById = new Dictionary<int, Load>();

        /// <summary>
        /// contains the loads by id
        /// </summary>
        private Dictionary<int, AnalysisDecomposedMemberLoad> analysisDecomposedMemberLoadsById = new Dictionary<int, AnalysisDecomposedMemberLoad>();

        /// <summary>
        /// contains the loads by id
        /// </summary>
        private Dictionary<int, AnalysisDecomposedNodeLoad> analysisDecomposedNodeLoadsById = new Dictionary<int, AnalysisDecomposedNodeLoad>();

        /// <summary>
        /// contains the loads by id
        /// </summary>
        private Dictionary<int, AnalysisDecomposedAreaLoad> analysisDecomposedAreaLoadsById = new Dictionary<int, AnalysisDecomposedAreaLoad>();

        /// <summary>
        /// allows to extract quickly the member load with the same model load id and analysis member id
        /// </summary>
        private Dictionary<Tuple<int, int>, List<AnalysisDecomposedMemberLoad>> memberLoadByModelLoadIdAndAnalysisMemberId = new Dictionary<Tuple<int, int>, List<AnalysisDecomposedMemberLoad>>();

        /// <summary>
        /// contains the model phases by number
        /// </summary>
        private Dictionary<int, Phase> modelPhaseByNumber = new Dictionary<int, Phase>();

        /// <summary>
        /// contains the model objects list by phase number
        /// </summary>
        private Dictionary<int, List<ModelObject>> modelobjectsByPhaseNumber = new Dictionary<int, List<ModelObject>>();

        #endregion

        #region public members to access the model snapshot

        /// <summary>
        /// Returns a new list on each call, so callers may add or remove entries without touching
        /// memberBeanById. The beans in it are the same objects the snapshot holds, so setting
        /// their properties does change the snapshot.
        /// </summary>
        public List<MemberBean> GetModelMemberBeanList(bool onlyWithAnalysisData = false)
        {
            List<MemberBean> memberBeanList = new List<MemberBean>();
            
            // AnalysisPart is assigned in this class only in the analysis-part pass of the
            // five-argument TakeSnapshot. A bean whose part has no analysis counterpart keeps
            // whatever value it had and is left out if that is null.
            if (onlyWithAnalysisData)
            {
                foreach (MemberBean item in memberBeanById.Values)
                {
                    if (item.AnalysisPart != null)
                    {
                        memberBeanList.Add(item);
                    }
                }
            }
            else
            {
                // Unfiltered case: a plain copy of every collected beam and polybeam bean, in
                // dictionary enumeration order.
                memberBeanList = new List<MemberBean>(memberBeanById.Values);
            }

            return memberBeanList;
        }

        /// <summary>
        /// Grids whose LabelX contains "radialgrid" in any letter case were skipped while the
        /// snapshot was taken, so only the remaining grids appear here.
        /// </summary>
        public List<Grid> GetModelCartesianGrids()
        {
            return new List<Grid>(modelCartesiaGridsById.Values);
        }

        /// <summary>
        /// Holds only components whose name and number matched the exact values tested in the
        /// snapshot passes. All other components are never stored.
        /// </summary>
        public List<Component> GetModelRadialGrids()
        {
            return new List<Component>(modelRadialGridsById.Values);
        }
     
        /// <summary>
        /// Same filtering as GetModelMemberBeanList. With onlyWithAnalysisData set, only surfaces
        /// bound to an analysis part in the five-argument TakeSnapshot are returned. Both branches
        /// return a fresh list.
        /// </summary>
        public List<SurfaceBean> GetModelSurfaceBean(bool onlyWithAnalysisData = false)
        {

            List<SurfaceBean> surfaceBeanList = new List<SurfaceBean>();

            if (onlyWithAnalysisData)
            {
                foreach (SurfaceBean item in modelSurfaceBeanById.Values)
                {
                    if (item.AnalysisPart != null)
                    {
                        surfaceBeanList.Add(item);
                    }
                }
            }
            else
            {
                surfaceBeanList = new List<SurfaceBean>(modelSurfaceBeanById.Values);
            }

            return surfaceBeanList;
        }


        /// <summary>
        /// The full snapshot fills this from straight rebar groups, circle rebars and single
        /// rebars. The selection snapshot fills it from RebarGroup objects only.
        /// </summary>
        public List<Reinforcement> GetModelReinforcementGroups()
        {
            return new List<Reinforcement>(modelReinforcementGroupById.Values);
        }

        /// <summary>
        /// Returns null for an identifier that was not collected, instead of the
        /// KeyNotFoundException the dictionary indexer would throw.
        /// </summary>
        public Reinforcement GetReinforcementGroupById(int identifier)
        {
            if (!modelReinforcementGroupById.ContainsKey(identifier))
            {
                return null;
            }

            return modelReinforcementGroupById[identifier];
        }

        /// <summary>
        /// Returns the same contents as GetModelReinforcementGroups, as a separate new list.
        /// </summary>
        public List<Reinforcement> GetReinforcements()
        {
            return new List<Reinforcement>(modelReinforcementGroupById.Values);
        }
      
        /// <summary>
        /// Lists only the boolean parts accepted as openings by the father and operative part tests
        /// of the snapshot passes. Other boolean parts are logged and dropped.
        /// </summary>
        public List<BooleanPart> GetModelContourOpenings()
        {
            return new List<BooleanPart>(modelContourOpeningById.Values);
        }

        /// <summary>
        /// Includes every analysis part enumerated in the five-argument TakeSnapshot. That also
        /// covers parts whose model object was not collected, and which were therefore never bound
        /// to nodes or members.
        /// </summary>
        public List<AnalysisPart> GetAnalysisParts()
        {
            return new List<AnalysisPart>(analysisPartsById.Values);
        }

        public List<AnalysisArea> GetAnalysisAreas()
        {
            return new List<AnalysisArea>(analysisAreasById.Values);
        }

        /// <summary>
        /// Holds every node reached through a bar position, an area outline or an area hole of a
        /// collected part, each node stored once under its id.
        /// </summary>
        public List<AnalysisNode> GetAnalysisNodes()
        {
            return new List<AnalysisNode>(nodesById.Values);
        }

        /// <summary>
        /// Members come only from the bars of analysis parts whose model part was collected. Each
        /// is stored together with its end nodes and owning part under the same id.
        /// </summary>
        public List<AnalysisMember> GetAnalysisMembers()
        {
            return new List<AnalysisMember>(analysisMembersById.Values);
        }

        /// <summary>
        /// Returns the stored list itself, not a copy, so changes made by the caller alter the
        /// snapshot. An unknown node gets a new empty list that is not stored.
        /// </summary>
        public List<ModelObject> GetModelObjectsUnderTheNode(int nodeId)
        {
            if (!mapOfPartsUnderTheNodesById.ContainsKey(nodeId))
            {
                return new List<ModelObject>();
            }

            return mapOfPartsUnderTheNodesById[nodeId];
        }

        /// <summary>
        /// Like GetModelObjectsUnderTheNode, this returns the stored list. Each analysis part
        /// appears at most once per node, even when several of its bars or areas reach that node.
        /// </summary>
        public List<AnalysisPart> GetAnalysisPartsUnderTheNode(int nodeId)
        {
            if (!analysisPartsByNodeId.ContainsKey(nodeId))
            {
                return new List<AnalysisPart>();
            }

            return analysisPartsByNodeId[nodeId];
        }

        /// <summary>
        /// gets the analysis part identified by the given member identifier
        /// </summary>
        /// <param name="memberId">member id</param>
        /// <returns>analysis part or null</returns>
        public AnalysisPart GetAnalysisPartByMemberId(int memberId)
        {
            if (!analysisPartsByMemberId.ContainsKey(memberId))
            {
                return null;
            }

            return analysisPartsByMemberId[memberId];
        }

        /// <summary>
        /// gets the nodes and their conditions
        /// </summary>
        /// <returns>the nodes and their conditions</returns>
        public List<Tuple<AnalysisNode, AnalysisPartEnd>> GetNodesWithConditions()
        {
            // Returns the live list. Two entries are appended for each bar with at least two
            // positions, so one node can appear several times with different conditions, for
            // example a node shared by the ends of two bars.
            return listOfNodesAndConditions;
        }


        public List<Phase> GetPhases()
        {
            return new List<Phase>(modelPhaseByNumber.Values);
        }

        /// <summary>
        /// Returns null for a phase number that was seen neither in the model phase list nor on any
        /// catalogued object.
        /// </summary>
        public Phase GetPhaseByNumber(int phaseNumber)
        {
            if (modelPhaseByNumber.ContainsKey(phaseNumber))
            {
                return modelPhaseByNumber[phaseNumber];
            }

            return null;
        }

        /// <summary>
        /// Unlike the node getters, this copies the stored list, so callers can change the result
        /// freely. An unknown phase number gives an empty list.
        /// </summary>
        public List<ModelObject> GetModelObjectsByPhaseNumber(int phaseNumber)
        {
            
            List<ModelObject> list = new List<ModelObject>();

            if (modelobjectsByPhaseNumber.ContainsKey(phaseNumber))
            {
                list.AddRange(new List<ModelObject>(modelobjectsByPhaseNumber[phaseNumber]));     
            }

            return list;
        }

        #region loads region

        /// <summary>
        /// Filled only in the five-argument TakeSnapshot, and only when the flow case is
        /// CREATE_NEW_REPOSITORY or UPDATE_REPOSITORY. Otherwise it stays empty after Clear.
        /// </summary>
        public List<AnalysisLoadGroup> GetAnalysisLoadGroups()
        {
            return new List<AnalysisLoadGroup>(analysisLoadGroupsById.Values);
        }

        /// <summary>
        /// Filled only when loads are managed. In the selection snapshot it also gains the groups
        /// reached through a selected load.
        /// </summary>
        public List<LoadGroup> GetModelLoadGroups()
        {
            return new List<LoadGroup>(modelLoadGroupsById.Values);
        }

        /// <summary>
        /// The lookup uses the default string comparer of the dictionary, which is ordinal and
        /// case-sensitive. A null name makes ContainsKey throw ArgumentNullException.
        /// </summary>
        public LoadGroup GetModelLoadGroupByName(string groupName)
        {
            if (!modelLoadGroupByName.ContainsKey(groupName))
            {
                return null;
            }

            return modelLoadGroupByName[groupName];
        }

        /// <summary>
        /// Scans every collected load and keeps those whose FatherId equals partId, so the cost
        /// grows with the number of loads. For example, loads with FatherId 500, 500 and 501 give
        /// two results for partId 500. With loads not managed the map is empty and so is the
        /// result.
        /// </summary>
        public List<Load> GetModelLoadByPartId(int partId)
        {
            List<Load> toReturn = new List<Load>();

            Load load;
            foreach (KeyValuePair<int, Load> item in modelLoadById)
            {
                load = item.Value;
                if (load.FatherId.ID == partId)
                {
                    toReturn.Add(load);
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Contains only decomposed area loads whose model load was collected, as filtered in
        /// AcquireAreaLoads.
        /// </summary>
        public List<AnalysisDecomposedAreaLoad> GetAnalysisDecomposedAreaLoads()
        {
            return new List<AnalysisDecomposedAreaLoad>(analysisDecomposedAreaLoadsById.Values);
        }

        /// <summary>
        /// Returns null for an area id not met in the analysis-part pass.
        /// </summary>
        public AnalysisArea GetAnalysisAreaById(int areaId)
        {
            if (!analysisAreasById.ContainsKey(areaId))
            {
                return null;
            }

            return analysisAreasById[areaId];
        }

        public List<AnalysisDecomposedNodeLoad> GetAnalysisDecomposedNodeLoads()
        {
            return new List<AnalysisDecomposedNodeLoad>(analysisDecomposedNodeLoadsById.Values);
        }

        /// <summary>
        /// Returns null for a node id that was not registered through a bar, area outline or hole
        /// of a collected part.
        /// </summary>
        public AnalysisNode GetAnalysisNodeById(int nodeId)
        {
            if (!nodesById.ContainsKey(nodeId))
            {
                return null;
            }

            return nodesById[nodeId];
        }

        /// <summary>
        /// A linear search that asks the model for the GUID of each stored node, so each call costs
        /// one model query per node until a match is found. The string comparison is exact, so case
        /// and format must match what GetGUIDByIdentifier returns.
        /// </summary>
        public AnalysisNode GetAnalysisNodeByGuid(string guid, Tekla.Structures.Model.Model tsModel)
        {
            foreach (KeyValuePair<int, AnalysisNode> item in nodesById)
            {
                AnalysisNode node = item.Value;

                string nodeGuid = tsModel.GetGUIDByIdentifier(node.ID);

                if(nodeGuid == guid)
                {
                    return node;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the first stored node whose straight-line distance to position is below 0.001,
        /// in the units of the Point coordinates. For example, a node at (1000, 0, 0) matches a
        /// query at (1000, 0, 0.0005) because 0.0005 &lt; 0.001. With several nodes that close, the
        /// one met first in dictionary enumeration wins.
        /// </summary>
        public AnalysisNode GetAnalysisNodeByPosition(Point position)
        {
            foreach (KeyValuePair<int, AnalysisNode> item in nodesById)
            {
                AnalysisNode node = item.Value;

                Point nodePosition = node.Position;

                if(Distance.PointToPoint(nodePosition, position) < 0.001)
                {
                    return node;
                }
            }

            return null;
        }

        /// <summary>
        /// The tuple holds the start and end node paired with the member in the analysis-part pass.
        /// Returns null for a member that was not registered.
        /// </summary>
        public Tuple<AnalysisNode, AnalysisNode> GetAnalysisEdgeNodesByMemberId(int memberId)
        {
            if (!analysisMemberNodeByMemberId.ContainsKey(memberId))
            {
                return null;
            }
            return analysisMemberNodeByMemberId[memberId];
        }

        /// <summary>
        /// Returns null for a member id that did not come from a bar of a collected analysis part.
        /// </summary>
        public AnalysisMember GetAnalysisMemberById(int memberId)
        {
            if (!analysisMembersById.ContainsKey(memberId))
            {
                return null;
            }
            return analysisMembersById[memberId];
        }

        public List<AnalysisDecomposedMemberLoad> GetAnalysisDecomposedMemberLoads()
        {
            return new List<AnalysisDecomposedMemberLoad>(analysisDecomposedMemberLoadsById.Values);
        }

        /// <summary>
        /// Returns the live dictionary, not a copy. Each key holds ObjectAttachedToID first and
        /// ModelLoadID second, as built in AcquireMemberLoads, and each list gathers the decomposed
        /// loads that share both values.
        /// </summary>
        public Dictionary<Tuple<int,int>, List<AnalysisDecomposedMemberLoad>> GetAnalysisDecomposedMemberLoadsOrganizedByModelLoadIdAnalysisMemberId()
        {
            return memberLoadByModelLoadIdAndAnalysisMemberId;
        }
        #endregion loads end
        #endregion

        /// <summary>
        /// Runs the model pass first, then the analysis parts, then the loads. Part binding relies
        /// on the collected beans, surfaces and openings, and analysis loads are filtered against
        /// the collected model loads, so reordering these steps would leave those maps empty.
        /// </summary>
        public bool TakeSnapshot(
            ModelInformation modelInformation,
            Tekla.Structures.Model.Model model,
            Analysis analysis,
            AnalysisModel analysisModel,
            Connect.IIsmModel appModel 
            )
        {
            // Forced to true, so modelLoadById is filled whatever the flow case. The analysis
            // loads further down are still gathered only when a repository is being created or
            // updated.
            bool loadManagement = true;
       

            // Clears all maps and rebuilds the model side of the snapshot. A false result ends the
            // call before any analysis data is read.
            if(!TakeSnapshot(model,appModel,loadManagement))
            {
                return false;
            }


            #region setup area loaded as per model and analysis parts
            
            // Enumerates the analysis parts of the named analysis model. SelectInstances is turned
            // on so each part comes back with its data loaded and its bars, areas and bar
            // attributes can be read below.
            AnalysisObjectEnumerator analysisPartEnumerator = analysis.GetAnalysisObjectSelector().GetAllObjectsWithType(AnalysisObject.AnalysisObjectEnum.ANALYSISPART, analysisModel.AnalysisModelName);
            analysisPartEnumerator.SelectInstances = true;

            while (analysisPartEnumerator.MoveNext())
            {
                AnalysisPart analysisPart = analysisPartEnumerator.Current as AnalysisPart;
                // Every analysis part is indexed here, even one whose model object is not in the
                // snapshot. Add throws ArgumentException if the same part id is enumerated twice.
                analysisPartsById.Add(analysisPart.ID.ID, analysisPart);
                
                // Only parts whose model object was collected as a member, an opening or a surface
                // are bound and mapped to nodes. The others stay only in analysisPartsById.
                if(IsPartLoaded(analysisPart.PartID.ID))
                {
                    Logger.Debug("computing part with id: "+analysisPart.PartID);
                    
                    // modelPart is the ModelPart of a member bean, the BooleanPart of an opening,
                    // or the ContourPlate of a surface, following the lookup order of
                    // GetPartLoaded.
                    ModelObject modelPart = GetPartLoaded(analysisPart.PartID.ID);

                    // Members are tried before surfaces. An opening has no bean, so its analysis
                    // part is still mapped to nodes but is not attached to any bean.
                    if (memberBeanById.ContainsKey(analysisPart.PartID.ID))
                    {
                        memberBeanById[analysisPart.PartID.ID].AnalysisPart = analysisPart;
                    }
                    else if (modelSurfaceBeanById.ContainsKey(analysisPart.PartID.ID))
                    {
                        modelSurfaceBeanById[analysisPart.PartID.ID].AnalysisPart = analysisPart;
                    }
                    
                    #region add members and bind them to nodes

                    // For each bar, the nodes of its positions are collected in order and each
                    // node is registered in the shared node maps. The ordered list is then used to
                    // pair members with their end nodes.
                    foreach (AnalysisBar analysisBar in analysisPart.AnalysisBars)
                    {
                        List<AnalysisNode> analysisNodeList = new List<AnalysisNode>();

                        foreach (AnalysisPosition itemPos in analysisBar.Positions)
                        {
                            AnalysisNode analysisNode = itemPos.Node;

                            analysisNodeList.Add(analysisNode);

                            // Each node keeps the model objects touching it, each object once,
                            // since List.Contains is checked before adding.
                            if(!mapOfPartsUnderTheNodesById.ContainsKey(analysisNode.ID.ID))
                            {
                                mapOfPartsUnderTheNodesById.Add(analysisNode.ID.ID, new List<ModelObject>());

                            }
                            if(!mapOfPartsUnderTheNodesById[analysisNode.ID.ID].Contains(modelPart))
                            {
                                mapOfPartsUnderTheNodesById[analysisNode.ID.ID].Add(modelPart);
                            }
                            
                            if (!nodesById.ContainsKey(analysisNode.ID.ID))
                            {
                                nodesById.Add(analysisNode.ID.ID, analysisNode);
                            }

                            if (!analysisPartsByNodeId.ContainsKey(analysisNode.ID.ID))
                            {
                                analysisPartsByNodeId.Add(analysisNode.ID.ID, new List<AnalysisPart>());
                            }

                            if (!analysisPartsByNodeId[analysisNode.ID.ID].Contains(analysisPart))
                            {
                                analysisPartsByNodeId[analysisNode.ID.ID].Add(analysisPart);
                            }

                            // The first support seen for a node is kept. Later parts reaching the
                            // same node do not overwrite it.
                            if(!analyisiSupportByNodeId.ContainsKey(analysisNode.ID.ID))
                            {
                                analyisiSupportByNodeId.Add(analysisNode.ID.ID, analysisNode.Support);
                            }
                        }

                        // Member i of the bar gets positions i and i + 1 as its nodes. For
                        // example, positions N1, N2, N3 with two members give M0 = (N1, N2) and M1
                        // = (N2, N3). The code expects at most one member fewer than positions,
                        // otherwise index + 1 passes the end of the list and throws
                        // ArgumentOutOfRangeException.
                        int index = 0;
                        foreach (AnalysisMember analysisMember in analysisBar.Members)
                        {

                            // The three member maps are filled one after another under the same
                            // member id. Add throws ArgumentException if that id has already been
                            // registered from another bar.
                            analysisMembersById.Add(analysisMember.ID.ID, analysisMember);

                            analysisMemberNodeByMemberId.Add(
                                analysisMember.ID.ID,
                                Tuple.Create<AnalysisNode, AnalysisNode>(analysisNodeList[index], analysisNodeList[index + 1])
                                );

                            analysisPartsByMemberId.Add(analysisMember.ID.ID, analysisPart);

                            index++;
                        }

                        // A bar needs at least two positions to have distinct ends. Its first node
                        // gets the part's bar start condition and its last node the end condition,
                        // whether or not the condition is blank. Because the conditions come from
                        // the part's attributes, every bar of one part contributes the same pair.
                        if (analysisNodeList.Count > 1)
                        {
                            AnalysisNode firstNode = analysisNodeList[0];
                            AnalysisNode lastNode = analysisNodeList[analysisNodeList.Count - 1];

                            listOfNodesAndConditions.Add(Tuple.Create(firstNode, analysisPart.AnalysisPartBarAttributes.BarStartCondition));
                            listOfNodesAndConditions.Add(Tuple.Create(lastNode, analysisPart.AnalysisPartBarAttributes.BarEndCondition));

                        }

                        #endregion



                    }

                    // Areas register the nodes of their outline and of every hole in the same node
                    // maps the bars use, so a node shared by a bar and a surface lists both parts.
                    foreach (AnalysisArea analysisArea in analysisPart.AnalysisAreas)
                    {
                        // Add throws ArgumentException if an area id is met twice.
                        analysisAreasById.Add(analysisArea.ID.ID, analysisArea);
                  
                        foreach (AnalysisPosition itemPos in analysisArea.Area.Positions)
                        {
                            AnalysisNode analysisNode = itemPos.Node;

                            if (!mapOfPartsUnderTheNodesById.ContainsKey(analysisNode.ID.ID))
                            {
                                mapOfPartsUnderTheNodesById.Add(analysisNode.ID.ID, new List<ModelObject>());

                            }
                            if (!mapOfPartsUnderTheNodesById[analysisNode.ID.ID].Contains(modelPart))
                            {
                                mapOfPartsUnderTheNodesById[analysisNode.ID.ID].Add(modelPart);
                            }

                            if (!nodesById.ContainsKey(analysisNode.ID.ID))
                            {
                                nodesById.Add(analysisNode.ID.ID, analysisNode);
                            }

                            if (!analysisPartsByNodeId.ContainsKey(analysisNode.ID.ID))
                            {
                                analysisPartsByNodeId.Add(analysisNode.ID.ID, new List<AnalysisPart>());
                            }

                            if (!analysisPartsByNodeId[analysisNode.ID.ID].Contains(analysisPart))
                            {
                                analysisPartsByNodeId[analysisNode.ID.ID].Add(analysisPart);
                            }

                            // Supports are recorded for outline nodes. Hole nodes, handled in the
                            // loop below, are added to the node maps without a support entry.
                            if (!analyisiSupportByNodeId.ContainsKey(analysisNode.ID.ID))
                            {
                                analyisiSupportByNodeId.Add(analysisNode.ID.ID, analysisNode.Support);
                            }
       
                        }

                        // Each hole loop is processed like the outline, so its nodes also count as
                        // lying under this part and its model object.
                        foreach(AnalysisAreaPolygon itemLoop in analysisArea.AreaHoles)
                        {
                
                            foreach (AnalysisPosition itemPos in itemLoop.Positions)
                            {
                                AnalysisNode analysisNode = itemPos.Node;

                                if (!mapOfPartsUnderTheNodesById.ContainsKey(analysisNode.ID.ID))
                                {
                                    mapOfPartsUnderTheNodesById.Add(analysisNode.ID.ID, new List<ModelObject>());

                                }
                                if (!mapOfPartsUnderTheNodesById[analysisNode.ID.ID].Contains(modelPart))
                                {
                                    mapOfPartsUnderTheNodesById[analysisNode.ID.ID].Add(modelPart);
                                }

                                if (!nodesById.ContainsKey(analysisNode.ID.ID))
                                {
                                    nodesById.Add(analysisNode.ID.ID, analysisNode);
                                }

                                if (!analysisPartsByNodeId.ContainsKey(analysisNode.ID.ID))
                                {
                                    analysisPartsByNodeId.Add(analysisNode.ID.ID, new List<AnalysisPart>());
                                }

                                if (!analysisPartsByNodeId[analysisNode.ID.ID].Contains(analysisPart))
                                {
                                    analysisPartsByNodeId[analysisNode.ID.ID].Add(analysisPart);
                                }
                            }


                        }

                    }

                  
                }
            }
            #endregion




            #region management of loads
            
                
            // Analysis load groups and decomposed loads are read only when a repository is being
            // created or updated. Otherwise these maps stay empty after Clear.
            if ((modelInformation.FlowCase == FlowCaseEnum.CREATE_NEW_REPOSITORY) || (modelInformation.FlowCase == FlowCaseEnum.UPDATE_REPOSITORY))
            {
                
                //setup analysis load groups
                AnalysisObjectEnumerator cEnum = analysis.GetAnalysisObjectSelector().GetAllObjectsWithType(AnalysisObject.AnalysisObjectEnum.ANALYSISLOADGROUP, analysisModel.AnalysisModelName);
                
                // Results that do not cast to AnalysisLoadGroup are skipped. A repeated group id
                // would make Add throw.
                while (cEnum.MoveNext())
                {
                    AnalysisLoadGroup analysisLoadGroup = cEnum.Current as AnalysisLoadGroup;
                    if (analysisLoadGroup != null)
                    {
                        analysisLoadGroupsById.Add(analysisLoadGroup.ID.ID, analysisLoadGroup);
                    }
                }


                // Each acquire step keeps only decomposed loads whose model load id is in
                // modelLoadById, which the model pass filled because loadManagement was true.
                AcquireMemberLoads(modelInformation, analysis, analysisModel);
                AcquireAreaLoads(modelInformation, analysis, analysisModel);
                AcquireNodeLoads(modelInformation, analysis, analysisModel);

            }
            #endregion

            // Returns true whenever the model pass succeeded. Exceptions from the API calls or
            // from duplicate Add calls propagate instead of turning into false.
            return true;
        }

        
        /// <summary>
        /// Model-only snapshot. Loads are collected only for repository creation or update, and no
        /// analysis map is filled, so the node, member and area getters return empty lists or null
        /// afterwards.
        /// </summary>
        public bool TakeSnapshot(
               ModelInformation modelInformation,
               Tekla.Structures.Model.Model model,
               Connect.IIsmModel appModel 
        )
        {
            bool loadManagement = (modelInformation.FlowCase == FlowCaseEnum.CREATE_NEW_REPOSITORY) || (modelInformation.FlowCase == FlowCaseEnum.UPDATE_REPOSITORY);
            

            return TakeSnapshot(model, appModel, loadManagement);
        }

        /// <summary>
        /// A node is a key node if it has any defined support, more than one attached analysis
        /// part, the end of a bar, or a corner of a surface outline or hole. Everything else is not
        /// a key node, including a node with no attached part.
        /// </summary>
        public bool IsKeyNode(AnalysisNode analysisNode)
        {
            int nodeId = analysisNode.ID.ID;

            // The six support directions are checked in turn, and any value other than NOT_DEFINED
            // returns true at once. For example, a node restrained only in rotation about Z is
            // still a key node.
            if (analysisNode.Support.Support[(int)AnalysisSupport.SupportDirection.DIRECTION_X] != AnalysisSupport.SupportEnum.NOT_DEFINED)
            {
                Logger.Debug("node " + analysisNode.ID.ID + " has a non free support condition");
                return true;
            }

            if (analysisNode.Support.Support[(int)AnalysisSupport.SupportDirection.DIRECTION_Y] != AnalysisSupport.SupportEnum.NOT_DEFINED)
            {
                Logger.Debug("node " + analysisNode.ID.ID + " has a non free support condition");
                return true;
            }

            if (analysisNode.Support.Support[(int)AnalysisSupport.SupportDirection.DIRECTION_Z] != AnalysisSupport.SupportEnum.NOT_DEFINED)
            {
                Logger.Debug("node " + analysisNode.ID.ID + " has a non free support condition");
                return true;
            }

            if (analysisNode.Support.Support[(int)AnalysisSupport.SupportDirection.DIRECTION_RX] != AnalysisSupport.SupportEnum.NOT_DEFINED)
            {
                Logger.Debug("node " + analysisNode.ID.ID + " has a non free support condition");
                return true;
            }

            if (analysisNode.Support.Support[(int)AnalysisSupport.SupportDirection.DIRECTION_RY] != AnalysisSupport.SupportEnum.NOT_DEFINED)
            {
                Logger.Debug("node " + analysisNode.ID.ID + " has a non free support condition");
                return true;
            }

            if (analysisNode.Support.Support[(int)AnalysisSupport.SupportDirection.DIRECTION_RZ] != AnalysisSupport.SupportEnum.NOT_DEFINED)
            {
                Logger.Debug("node " + analysisNode.ID.ID + " has a non free support condition");
                return true;
            }

            List<AnalysisPart> analysisPartsUnderTheNode = GetAnalysisPartsUnderTheNode(nodeId);
            

            // The direct indexer throws KeyNotFoundException for a node not registered by the
            // analysis-part pass, so the node must come from this snapshot.
            List<ModelObject> mobjUnderTheNode = mapOfPartsUnderTheNodesById[nodeId];

            //if more than one part is attached, then it is a key node
            if (analysisPartsUnderTheNode.Count > 1)
            {
                Logger.Debug("node " + analysisNode.ID.ID + " has more than one member attached");
                return true;
            }
            else if (analysisPartsUnderTheNode.Count == 1) //if only node is attached it could be an end of member or an edge of a surface
            {
                // With a single attached part, bars are checked before areas. A part that has bars
                // never reaches the area test, so a node inside a bar but not at its ends returns
                // false.
                AnalysisPart analysisPart = analysisPartsUnderTheNode[0];

                if (analysisPart.AnalysisBars.Count > 0) //if this node is an end of a bar then it is a key node
                {
                    bool foundIt = false;
                    foreach (AnalysisBar analysisBar in analysisPart.AnalysisBars)
                    {
                        // Only the first and last position of each bar count. A node at an
                        // intermediate position of every bar is not treated as an end.
                        if (analysisBar.Positions[0].Node.ID.ID == nodeId || analysisBar.Positions[analysisBar.Positions.Count - 1].Node.ID.ID == nodeId)
                        {
                            foundIt = true;
                            break;
                        }
                    }

                    if (foundIt)
                    {
                        Logger.Debug("node " + analysisNode.ID.ID + " is an edge node");
                        return true;
                    }
                }
                else if (analysisPart.AnalysisAreas.Count > 0)
                {
                    foreach (AnalysisArea analysisArea in analysisPart.AnalysisAreas)
                    {
               

                        // The outline positions go through GeometricUtils.MinimizePolygonPoint,
                        // and the node counts as a corner only if its Position is in the returned
                        // list. ArrayList.Contains compares with Equals, so the match depends on
                        // how Point defines equality.
                        System.Collections.ArrayList pointsToOrder = new System.Collections.ArrayList();

                        foreach (AnalysisPosition analysisPosition in analysisArea.Area.Positions)
                        {
                            pointsToOrder.Add(analysisPosition.Node.Position);
                        }

                        System.Collections.ArrayList pointsOrdered = GeometricUtils.MinimizePolygonPoint(pointsToOrder);

                        if (pointsOrdered.Contains(analysisNode.Position))
                        {
                            Logger.Debug("node " + analysisNode.ID.ID + " is a corner node for surface");
                            return true;
                        }

                        #region surface has holes, their corner nodes are key nodes
                        foreach (AnalysisAreaPolygon item in analysisArea.AreaHoles)
                        {
                            // pointsToOrder is cleared before each hole, so outline points from
                            // the previous test do not leak into the hole test.
                            pointsToOrder.Clear();


                            foreach (AnalysisPosition analysisPosition in item.Positions)
                            {
                                pointsToOrder.Add(analysisPosition.Node.Position);
                            }

                            pointsOrdered = GeometricUtils.MinimizePolygonPoint(pointsToOrder);

                            if (pointsOrdered.Contains(analysisNode.Position))
                            {
                                Logger.Debug("node " + analysisNode.ID.ID + " is a corner node for inner hole");
                                return true;
                            }

                        }
                        #endregion
                    }        
                }
                //end of cross section

            }//end of non shared node

            // Reached for a node with no attached part, a bar node that is not a bar end, and an
            // area node that is in no reduced outline or hole list.
            Logger.Debug("skipping node as no key node; id: " + analysisNode.ID.ID);

            return false;
        }

        /// <summary>
        /// Checks the three collected kinds in the same order GetPartLoaded uses, so the two
        /// methods always agree on whether an identifier is known.
        /// </summary>
        public bool IsPartLoaded(int identifier)
        {
            if (memberBeanById.ContainsKey(identifier))
            {
                return true;
            }

            if (modelContourOpeningById.ContainsKey(identifier))
            {
                return true;
            }

            if(modelSurfaceBeanById.ContainsKey(identifier))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the underlying model object rather than the bean: ModelPart for a member, the
        /// BooleanPart for an opening, ContourPlate for a surface. Returns null whenever
        /// IsPartLoaded would return false. If an id were in several maps, the member wins, then
        /// the opening.
        /// </summary>
        public ModelObject GetPartLoaded(int identifier)
        {
            if (memberBeanById.ContainsKey(identifier))
            {
                return memberBeanById[identifier].ModelPart;
            }

            if (modelContourOpeningById.ContainsKey(identifier))
            {
                return modelContourOpeningById[identifier];
            }


            if(modelSurfaceBeanById.ContainsKey(identifier))
            {
                return modelSurfaceBeanById[identifier].ContourPlate;
            }

            return null;
        }

        /// <summary>
        /// permit to access Member bean from his identifier, notwithstanding it has been modified by an action.
        /// </summary>
        /// <param name="identifier">the member identifier</param>
        /// <returns>the member with the given identifier or NULL</returns>
        public MemberBean GetMemberBeanById(int identifier)
        {
            if (memberBeanById.ContainsKey(identifier))
            {
                return memberBeanById[identifier];
            }

            return null;
        }

        /// <summary>
        /// permit to access Member bean from the part guid, notwithstanding it has been modified by an action.
        /// </summary>
        /// <param name="guid">the member unique guid</param>
        /// <returns>the member with the given identifier or NULL</returns>
        public MemberBean GetMemberBeanByPartGuid(string guid)
        {

            // A bean matches when its part GUID string compares equal to guid, or when guid
            // contains the uppercased GUID, which lets a longer uppercase string such as a braced
            // GUID match. The first match in dictionary order is returned, or null. guid must not
            // be null, because Contains would then throw.
            MemberBean member = memberBeanById.Values.Where(o => o.ModelPart.Identifier.GUID.ToString().CompareTo(guid) == 0 || guid.Contains(o.ModelPart.Identifier.GUID.ToString().ToUpper())).FirstOrDefault();

            return member;
        }
       
        /// <summary>
        /// gets the poisition position for the given analysis area
        /// </summary>
        /// <param name="analysisArea">analysis area</param>
        /// <returns>the index position of the analysisArea in the analysisPart beam, or 0 as default value</returns>
        public int GetAreaPositionCountForAnalysisArea(AnalysisArea analysisArea)
        {
            // Takes the area's FatherObjectID and looks for the first stored analysis part whose
            // PartID has that value, then returns the area's index within that part's
            // AnalysisAreas.
            int analysisPartId = analysisArea.FatherObjectID.ID;
            int currentPositionCount = 0;

            foreach (KeyValuePair<int, AnalysisPart> item in analysisPartsById)
            {
                int areaId = item.Key;
                AnalysisPart analysisPart = item.Value;
                int fatherId = analysisPart.PartID.ID;

                if (fatherId == analysisPartId)
                {
                    // For example, AnalysisAreas with ids 7, 9 and 12 and a target of id 9 give 1.
                    // If no part matches, or the matching part holds no area with that id, the
                    // result stays 0, the same as for the first area.
                    int index = 0;
                    foreach (AnalysisArea area in analysisPart.AnalysisAreas)
                    {
                        if (area.ID.ID == analysisArea.ID.ID)
                        {
                            currentPositionCount = index;
                        }
                        index++;
                    }
                    break;
                }
            }

            return currentPositionCount;
        }


        

        #region private methods

        /// <summary>
        /// clears data following data structure
        /// </summary>
        private void Clear()
        {
            // Every map that a TakeSnapshot path fills is reset here, which stops ids from an
            // earlier snapshot from causing duplicate-key exceptions on Add. modelSurfaceBeanById
            // is in any case replaced by the mapper's result during each snapshot.
            memberBeanById.Clear();
            modelCartesiaGridsById.Clear();
            modelRadialGridsById.Clear();
            modelSurfaceBeanById.Clear();
            modelContourOpeningById.Clear();
            modelReinforcementGroupById.Clear();
            modelLoadById.Clear();
            analysisPartsByMemberId.Clear();

            mapOfPartsUnderTheNodesById.Clear();
            nodesById.Clear();
            analysisPartsByNodeId.Clear();
            analysisMembersById.Clear();
            analysisMemberNodeByMemberId.Clear();
            analysisAreasById.Clear();
            analysisPartsById.Clear();
            listOfNodesAndConditions.Clear();
            analyisiSupportByNodeId.Clear();
            analysisEndConditionByBarId.Clear();
            analysisLoadGroupsById.Clear();
            modelLoadGroupsById.Clear();
            modelLoadGroupByName.Clear();
            analysisDecomposedMemberLoadsById.Clear();
            analysisDecomposedNodeLoadsById.Clear();
            analysisDecomposedAreaLoadsById.Clear();
            memberLoadByModelLoadIdAndAnalysisMemberId.Clear();
            modelobjectsByPhaseNumber.Clear();
            modelPhaseByNumber.Clear();
        }


        /// <summary>
        /// Keeps decomposed member loads whose model load was collected. It indexes them by id and
        /// also groups them by attached object and model load, so all pieces of one model load on
        /// one object can be fetched together.
        /// </summary>
        private void AcquireMemberLoads(ModelInformation modelInformation, Analysis analysis, AnalysisModel analysisModel)
        {
            AnalysisObjectEnumerator cEnum = null;
            
            cEnum = analysis.GetAnalysisObjectSelector().GetAllObjectsWithType(AnalysisObject.AnalysisObjectEnum.ANALYSISDECOMPOSEDMEMBERLOAD, analysisModel.AnalysisModelName);
            while (cEnum.MoveNext())
            {
                AnalysisDecomposedMemberLoad analysisDecomposedMemberLoad = cEnum.Current as AnalysisDecomposedMemberLoad;
                if (analysisDecomposedMemberLoad != null && modelLoadById.ContainsKey(analysisDecomposedMemberLoad.ModelLoadID.ID))
                {
                    analysisDecomposedMemberLoadsById.Add(analysisDecomposedMemberLoad.ID.ID, analysisDecomposedMemberLoad);
                    int objectAttachedId = analysisDecomposedMemberLoad.ObjectAttachedToID.ID;
                    int modelLoadId = analysisDecomposedMemberLoad.ModelLoadID.ID;
                    // For example, two decomposed pieces with ObjectAttachedToID 40 and
                    // ModelLoadID 7 both go into the list under key (40, 7). Tuple equality
                    // compares the items, so separately created keys with the same numbers find
                    // the same entry.
                    Tuple<int, int> key = Tuple.Create<int, int>(objectAttachedId, modelLoadId);
                    if(!memberLoadByModelLoadIdAndAnalysisMemberId.ContainsKey(key))
                    {
                        memberLoadByModelLoadIdAndAnalysisMemberId.Add(key, new List<AnalysisDecomposedMemberLoad>());
                    }
                    memberLoadByModelLoadIdAndAnalysisMemberId[key].Add(analysisDecomposedMemberLoad);
                }
            }
        }

        /// <summary>
        /// Area loads are filtered the same way but only indexed by id. No grouping map is built
        /// for them.
        /// </summary>
        private void AcquireAreaLoads(ModelInformation modelInformation, Analysis analysis, AnalysisModel analysisModel)
        {
            AnalysisObjectEnumerator cEnum = null;

            cEnum = analysis.GetAnalysisObjectSelector().GetAllObjectsWithType(AnalysisObject.AnalysisObjectEnum.ANALYSISDECOMPOSEDAREALOAD, analysisModel.AnalysisModelName);
            while (cEnum.MoveNext())
            {
                AnalysisDecomposedAreaLoad analysisDecomposedAreaLoad = cEnum.Current as AnalysisDecomposedAreaLoad;
                if (analysisDecomposedAreaLoad != null && modelLoadById.ContainsKey(analysisDecomposedAreaLoad.ModelLoadID.ID))
                {
                    analysisDecomposedAreaLoadsById.Add(analysisDecomposedAreaLoad.ID.ID, analysisDecomposedAreaLoad);

                }
            }
        }

        /// <summary>
        /// Node loads use the same filter: a decomposed load is kept only if its ModelLoadID is
        /// among the collected model loads.
        /// </summary>
        private void AcquireNodeLoads(ModelInformation modelInformation, Analysis analysis, AnalysisModel analysisModel)
        {
            AnalysisObjectEnumerator cEnum = null;

            cEnum = analysis.GetAnalysisObjectSelector().GetAllObjectsWithType(AnalysisObject.AnalysisObjectEnum.ANALYSISDECOMPOSEDNODELOAD, analysisModel.AnalysisModelName);
            while (cEnum.MoveNext())
            {
                AnalysisDecomposedNodeLoad analysisDecomposedNodeLoad = cEnum.Current as AnalysisDecomposedNodeLoad;
                if (analysisDecomposedNodeLoad != null && modelLoadById.ContainsKey(analysisDecomposedNodeLoad.ModelLoadID.ID))
                {
                    analysisDecomposedNodeLoadsById.Add(analysisDecomposedNodeLoad.ID.ID, analysisDecomposedNodeLoad);

                }
            }
        }


        /// <summary>
        /// Rebuilds the model side of the snapshot from scratch, phases first, then beams and
        /// polybeams before any rebar. Each rebar looks up its father's bean, and would find none
        /// if the members were not yet collected.
        /// </summary>
        private bool TakeSnapshot(
                Tekla.Structures.Model.Model model,
                Connect.IIsmModel appModel,
                bool manageLoads = false
        )
        {
            
            
            
            // Clearing first keeps ids from an earlier snapshot from colliding with the
            // Dictionary.Add calls below.
            Clear();

            // Phases from the model's phase list are stored first, and for a repeated phase number
            // the first phase is kept. CatalogPhaseFromObject later adds any phase met only
            // through an object.
            PhaseCollection phaseCollection = model.GetPhases();
            if (phaseCollection != null)
            {
                foreach (Phase phase in phaseCollection)
                {
                    if (!modelPhaseByNumber.ContainsKey(phase.PhaseNumber))
                    {
                        modelPhaseByNumber.Add(phase.PhaseNumber, phase);
                    }
                }
            }

            #region setup model beams
            // Each beam becomes a MemberBean keyed by its model id. Beams and polybeams share
            // memberBeanById, so their ids must all be distinct for Add to succeed.
            ModelObjectEnumerator cEnum = model.GetModelObjectSelector().GetAllObjectsWithType(ModelObject.ModelObjectEnum.BEAM);
            while (cEnum.MoveNext())
            {
                memberBeanById.Add(cEnum.Current.Identifier.ID, new MemberBean(cEnum.Current));
                CatalogPhaseFromObject(cEnum.Current);
              
            }
            #endregion

            #region setup model polycurves
            cEnum = model.GetModelObjectSelector().GetAllObjectsWithType(ModelObject.ModelObjectEnum.POLYBEAM);
            while (cEnum.MoveNext())
            {
                memberBeanById.Add(cEnum.Current.Identifier.ID, new MemberBean(cEnum.Current));
                CatalogPhaseFromObject(cEnum.Current);
            }
            #endregion

            #region setup model rebar straigth
            // Rebar groups are indexed and, when their father is a collected Beam, classified by
            // RebarUtils. The two tests are independent, so a rebar can go into both lists or into
            // neither.
            cEnum = model.GetModelObjectSelector().GetAllObjectsWithType(ModelObject.ModelObjectEnum.REBARGROUP);
            while (cEnum.MoveNext())
            {
                RebarGroup rebarGroup = cEnum.Current as RebarGroup;
                if (rebarGroup != null)
                {
                    modelReinforcementGroupById.Add(rebarGroup.Identifier.ID, rebarGroup);
                    MemberBean memberBean = GetMemberBeanById(rebarGroup.Father.Identifier.ID);
                    if (memberBean != null)
                    {
                        
                        if (memberBean.ModelPart != null && (memberBean.ModelPart is Beam))
                        {
                            if (RebarUtils.IsValidLongitudinalRebar(rebarGroup, memberBean.ModelPart as Beam))
                            {
                                memberBean.LongitudinalRebars.Add(rebarGroup);
                            }

                            if (RebarUtils.IsPerpendicular(rebarGroup, memberBean.ModelPart as Beam))
                            {
                                memberBean.PerpendicularRebars.Add(rebarGroup);
                            }
                        }
                 
                    }
                }
                // Phase cataloguing runs on the enumerated object even when the cast failed, so
                // every REBARGROUP result is listed under its phase.
                CatalogPhaseFromObject(cEnum.Current);
            }
            #endregion

            #region setup model rebar curved
            // Curved rebars, and single rebars after them, follow the same steps as rebar groups
            // and share modelReinforcementGroupById with them.
            cEnum = model.GetModelObjectSelector().GetAllObjectsWithType(ModelObject.ModelObjectEnum.CIRCLEREBAR);
            while (cEnum.MoveNext())
            {
                CircleRebarGroup circleRebarGroup = cEnum.Current as CircleRebarGroup;
                if (circleRebarGroup != null)
                {
                    modelReinforcementGroupById.Add(circleRebarGroup.Identifier.ID, circleRebarGroup);
                    MemberBean memberBean = GetMemberBeanById(circleRebarGroup.Father.Identifier.ID);
                    if (memberBean != null)
                    {
                        
                        if (memberBean.ModelPart != null && (memberBean.ModelPart is Beam))
                        {
                            if (RebarUtils.IsValidLongitudinalRebar(circleRebarGroup, memberBean.ModelPart as Beam))
                            {
                                memberBean.LongitudinalRebars.Add(circleRebarGroup);
                            }

                            if (RebarUtils.IsPerpendicular(circleRebarGroup, memberBean.ModelPart as Beam))
                            {
                                memberBean.PerpendicularRebars.Add(circleRebarGroup);
                            }
                        }
                       
                    }
                }
                CatalogPhaseFromObject(cEnum.Current);
            }
            #endregion

            #region setup model rebar single
            cEnum = model.GetModelObjectSelector().GetAllObjectsWithType(ModelObject.ModelObjectEnum.SINGLEREBAR);
            while (cEnum.MoveNext())
            {
                SingleRebar singleRebar = cEnum.Current as SingleRebar;
                if (singleRebar != null)
                {
                    modelReinforcementGroupById.Add(singleRebar.Identifier.ID, singleRebar);
                    MemberBean memberBean = GetMemberBeanById(singleRebar.Father.Identifier.ID);
                    if (memberBean != null)
                    {
                        
                        if (memberBean.ModelPart != null && (memberBean.ModelPart is Beam))
                        {
                            if (RebarUtils.IsValidLongitudinalRebar(singleRebar, memberBean.ModelPart as Beam))
                            {
                                memberBean.LongitudinalRebars.Add(singleRebar);
                            }

                            if (RebarUtils.IsPerpendicular(singleRebar, memberBean.ModelPart as Beam))
                            {
                                memberBean.PerpendicularRebars.Add(singleRebar);
                            }
                        }
                   
                    }
                }
                CatalogPhaseFromObject(cEnum.Current);
            }
            #endregion


            #region setup model grids
            // Grids whose LabelX contains "radialgrid" in any case are skipped with a debug
            // message. For example, a label "RadialGrid 1" lowercases to "radialgrid 1" and is
            // skipped.
            cEnum = model.GetModelObjectSelector().GetAllObjectsWithType(ModelObject.ModelObjectEnum.GRID);
            while (cEnum.MoveNext())
            {
                Grid grid = cEnum.Current as Grid;
                if (grid.LabelX.ToLower().Contains("radialgrid"))
                {
                    Logger.Debug("skipping grid " + grid.Identifier + " because it seems to be related to a RadialGrid plugin");
                    continue;
                }
                
                modelCartesiaGridsById.Add(grid.Identifier.ID, grid);
                CatalogPhaseFromObject(grid);
            }
            // A component is kept as a radial grid only when both its name and its number equal
            // the tested values exactly. All other components are ignored.
            cEnum = model.GetModelObjectSelector().GetAllObjectsWithType(ModelObject.ModelObjectEnum.COMPONENT);
            while (cEnum.MoveNext())
            {
                Component component = cEnum.Current as Component;
                if (component.Name == "RadialGrid" && component.Number == -100000)
                {
                    modelRadialGridsById.Add(component.Identifier.ID, component);
                    CatalogPhaseFromObject(component);
                }
            }
            #endregion

            #region setup model surfaces

            // Contour plates and boolean parts are handed to SurfaceModifierMapper, whose result
            // replaces modelSurfaceBeanById. Each surface's plate and each of its modifier plates
            // is then catalogued by phase.
            ModelObjectEnumerator contourPlateEnum = model.GetModelObjectSelector().GetAllObjectsWithType(ModelObject.ModelObjectEnum.CONTOURPLATE);
            ModelObjectEnumerator booleanObjects = model.GetModelObjectSelector().GetAllObjectsWithType(ModelObject.ModelObjectEnum.BOOLEANPART);
            modelSurfaceBeanById = SurfaceModifierMapper.GetSurfaceWithModifier(model, appModel, contourPlateEnum, booleanObjects);
            
            foreach(SurfaceBean item in modelSurfaceBeanById.Values)
            {
                CatalogPhaseFromObject(item.ContourPlate);
                foreach (ContourPlate modifier in item.ModifierList)
                {
                    CatalogPhaseFromObject(modifier);
                }

            }
 
            #endregion

            #region setup contour openings
            
            // booleanObjects was already given to the mapper, so it is rewound here to make this
            // pass start at the first boolean part whatever position the mapper left it at.
            booleanObjects.Reset();
            while (booleanObjects.MoveNext())
            {
                BooleanPart booleanPart = booleanObjects.Current as BooleanPart;
                // An opening must be a cut, and must sit either on a contour plate with a
                // contour-plate operative part or on a beam of type PANEL. Anything else is logged
                // and skipped.
                if (booleanPart.Type == BooleanPart.BooleanTypeEnum.BOOLEAN_CUT)
                {
                    if ((booleanPart.Father is ContourPlate && booleanPart.OperativePart is ContourPlate) ||
                        (booleanPart.Father is Beam && (booleanPart.Father as Beam).Type == Beam.BeamTypeEnum.PANEL))
                    {
                        modelContourOpeningById.Add(booleanPart.Identifier.ID, booleanPart);
                    }
                    else
                    {
                        Logger.Debug("skipping BOOLEAN-PART with id: " + booleanPart.Identifier + " because it is not an opening candidate");
                    }

                }
                else
                {
                    Logger.Debug("skipping BOOLEAN-PART with id: " + booleanPart.Identifier + " because it is not an opening candidate");
                }
              

            }
            #endregion

            // Load groups and the four load kinds are read only when manageLoads is set. The
            // decomposed-load filters of the five-argument overload rely on the modelLoadById
            // entries filled here.
            if(manageLoads)
            {
                #region setup load groups
                cEnum = model.GetModelObjectSelector().GetAllObjectsWithType(ModelObject.ModelObjectEnum.LOAD_GROUP);
                while (cEnum.MoveNext())
                {
                    LoadGroup loadGroup = cEnum.Current as LoadGroup;
                    if (loadGroup != null)
                    {
                        
                        modelLoadGroupsById.Add(loadGroup.Identifier.ID, loadGroup);
                        
                        // GroupName is also a dictionary key, so two groups with the same name
                        // make Add throw ArgumentException.
                        modelLoadGroupByName.Add(loadGroup.GroupName, loadGroup);
                    }
                }
                #endregion

                #region setup loads

         

                // Area, line, point and uniform loads all go into modelLoadById keyed by model id.
                // GetModelLoadByPartId scans this map and the Acquire methods test against it.
                cEnum = model.GetModelObjectSelector().GetAllObjectsWithType(ModelObject.ModelObjectEnum.LOAD_AREA);
                while (cEnum.MoveNext())
                {
                    Load load = cEnum.Current as Load;
                    if (load != null)
                    {
                        modelLoadById.Add(load.Identifier.ID, load);
                    }
                }

                cEnum = model.GetModelObjectSelector().GetAllObjectsWithType(ModelObject.ModelObjectEnum.LOAD_LINE);
                while (cEnum.MoveNext())
                {
                    Load load = cEnum.Current as Load;
                    if (load != null)
                    {
                        modelLoadById.Add(load.Identifier.ID, load);
                    }
                }

                cEnum = model.GetModelObjectSelector().GetAllObjectsWithType(ModelObject.ModelObjectEnum.LOAD_POINT);
                while (cEnum.MoveNext())
                {
                    Load load = cEnum.Current as Load;
                    if (load != null)
                    {
                        modelLoadById.Add(load.Identifier.ID, load);
                    }
                }

                cEnum = model.GetModelObjectSelector().GetAllObjectsWithType(ModelObject.ModelObjectEnum.LOAD_UNIFORM);
                while (cEnum.MoveNext())
                {
                    Load load = cEnum.Current as Load;
                    if (load != null)
                    {
                        modelLoadById.Add(load.Identifier.ID, load);
                    }
                }
                #endregion

            }

            // Always true when it returns. Failures surface as exceptions from the API calls or
            // from Add.
            return true;
        }

        /// <summary>
        /// Fills the same model maps as the full pass, but only from the objects currently selected
        /// in the Tekla UI, plus all boolean parts of the model for the surface mapper.
        /// </summary>
        private bool TakeSnapshotOnSelection(
                Tekla.Structures.Model.Model model,
                Connect.IIsmModel appModel,
                bool manageLoads = false
        )
        {



            Clear();

            PhaseCollection phaseCollection = model.GetPhases();
            if (phaseCollection != null)
            {
                foreach (Phase phase in phaseCollection)
                {
                    if (!modelPhaseByNumber.ContainsKey(phase.PhaseNumber))
                    {
                        modelPhaseByNumber.Add(phase.PhaseNumber, phase);
                    }
                }
            }

            #region setup selected model objects            
           

            Tekla.Structures.Model.UI.ModelObjectSelector modelObjectSelector = new Tekla.Structures.Model.UI.ModelObjectSelector();

            
                        
            ModelObjectEnumerator selectedObjects = modelObjectSelector.GetSelectedObjects();

            // Rebar groups are buffered and handled after the loop, because a rebar may be
            // enumerated before its father beam. Classifying them afterwards means a selected
            // father's bean is already in memberBeanById.
            List<RebarGroup> rebarList = new List<RebarGroup>();
            while (selectedObjects.MoveNext())
            {
                var selectedObj = selectedObjects.Current;
                // Beams and polybeams share one branch. Circle and single rebars have no branch
                // here, so only RebarGroup objects are picked up as reinforcement.
                if (selectedObj is Beam || selectedObj is PolyBeam)
                {
                    memberBeanById.Add(selectedObj.Identifier.ID, new MemberBean(selectedObj));
                    CatalogPhaseFromObject(selectedObj);
                }
                else if (selectedObj is RebarGroup)
                {
                    rebarList.Add(selectedObj as RebarGroup);
                    CatalogPhaseFromObject(selectedObj);

                }
                else if (selectedObj is Grid)
                {
                    Grid grid = selectedObj as Grid;
                    if (grid.LabelX.ToLower().Contains("radialgrid"))
                    {
                        Logger.Debug("skipping grid " + grid.Identifier + " because it seems to be related to a RadialGrid plugin");
                        continue;
                    }
                    modelCartesiaGridsById.Add(grid.Identifier.ID, grid);
                    CatalogPhaseFromObject(grid);
                }
                else if (selectedObj is Component)
                {
                    Component component = selectedObj as Component;
                    if (component.Name == "RadialGrid" && component.Number == -100000)
                    {
                        modelRadialGridsById.Add(component.Identifier.ID, component);
                        CatalogPhaseFromObject(component);
                    }
                }
                else if (selectedObj is BooleanPart)
                {
                    BooleanPart booleanPart = selectedObj as BooleanPart;

                    // Uses the same father and operative part test as the full pass to decide
                    // whether a selected boolean part is an opening.
                    if ((booleanPart.Father is ContourPlate && booleanPart.OperativePart is ContourPlate) ||
                        (booleanPart.Father is Beam && (booleanPart.Father as Beam).Type == Beam.BeamTypeEnum.PANEL))
                    {
                        modelContourOpeningById.Add(booleanPart.Identifier.ID, booleanPart);
                    }
                    else
                    {
                        Logger.Debug("skipping BOOLEAN-PART with id: " + booleanPart.Identifier + " because it is not an opening candidate");
                    }
                 
                }
                else if (selectedObj is LoadGroup && manageLoads!=false)
                {
                    LoadGroup loadGroup = selectedObj as LoadGroup;
                    if (loadGroup != null)
                    {
                        
                        modelLoadGroupsById.Add(loadGroup.Identifier.ID, loadGroup);

                        modelLoadGroupByName.Add(loadGroup.GroupName, loadGroup);
                    }
                }
                else if (selectedObj is Load)
                {
                    // A selected load is taken only when manageLoads is set. Its group is also
                    // registered by id and name if not yet known, so loads selected without their
                    // group can still resolve it.
                    if (manageLoads)
                    {
                        Load load = selectedObj as Load;
                        if (load != null)
                        {
                            modelLoadById.Add(load.Identifier.ID, load);

                            if (!modelLoadGroupsById.ContainsKey(load.Group.Identifier.ID))
                            {
                                modelLoadGroupsById.Add(load.Group.Identifier.ID, load.Group);
                                modelLoadGroupByName.Add(load.Group.GroupName, load.Group);
                            }


                        }
                    }
                }

            }

            // Each buffered rebar is indexed and, if its father was selected as a Beam, classified
            // into longitudinal and perpendicular lists exactly as in the full pass.
            foreach (RebarGroup item in rebarList)
            {
                modelReinforcementGroupById.Add(item.Identifier.ID, item as RebarGroup);
                MemberBean memberBean = GetMemberBeanById((item as RebarGroup).Father.Identifier.ID);
                if (memberBean != null)
                {

                    if (memberBean.ModelPart != null && (memberBean.ModelPart is Beam))
                    {
                        if (RebarUtils.IsValidLongitudinalRebar(item as RebarGroup, memberBean.ModelPart as Beam))
                        {
                            memberBean.LongitudinalRebars.Add(item as RebarGroup);
                        }

                        if (RebarUtils.IsPerpendicular(item as RebarGroup, memberBean.ModelPart as Beam))
                        {
                            memberBean.PerpendicularRebars.Add(item as RebarGroup);
                        }
                    }

                }

            }
            

            #endregion

            #region setup model surfaces

            // selectedObjects is rewound and passed whole to the mapper, so surfaces come from the
            // selection while boolean parts come from the entire model.
            selectedObjects.Reset();
            ModelObjectEnumerator booleanObjects = model.GetModelObjectSelector().GetAllObjectsWithType(ModelObject.ModelObjectEnum.BOOLEANPART);
            modelSurfaceBeanById = SurfaceModifierMapper.GetSurfaceWithModifier(model, appModel, selectedObjects, booleanObjects);

          

            foreach (SurfaceBean item in modelSurfaceBeanById.Values)
            {
                CatalogPhaseFromObject(item.ContourPlate);
                foreach (ContourPlate modifier in item.ModifierList)
                {
                    CatalogPhaseFromObject(modifier);
                }

            }

            #endregion

            return true;
        }


       /// <summary>
       /// Looks up the object's phase and adds it when it is not yet known. The object is then
       /// appended to that phase's list without a duplicate check, so an object catalogued twice
       /// appears twice. Objects whose phase comes back null are not listed under any phase.
       /// </summary>
       private void CatalogPhaseFromObject(ModelObject modelObject)
        {
            Phase phase=null;
            modelObject.GetPhase(out phase);
            if(phase!=null)
            {
                if(!modelPhaseByNumber.ContainsKey(phase.PhaseNumber))
                {
                    modelPhaseByNumber.Add(phase.PhaseNumber, phase);
                }

                if (!modelobjectsByPhaseNumber.ContainsKey(phase.PhaseNumber))
                {
                    modelobjectsByPhaseNumber.Add(phase.PhaseNumber, new List<ModelObject>());
                }

                modelobjectsByPhaseNumber[phase.PhaseNumber].Add(modelObject);
                
            }
        }
        #endregion

    }
}
