using System;
using System.Collections.Generic;
using System.Linq;
using Bentley.Structural.Ism.Api_5_0;
using BravoLia.TsIsmCore.Data.Handler.Impl;
using BravoLia.TsIsmCore.Util;
using Tekla.Structures.Analysis;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;

namespace BravoLia.TsIsmCore.Model.Mapper
{
    /// <summary>
    /// Converts decomposed Tekla analysis loads into ISM load cases and forces. It reuses existing
    /// mappings from GuidMapper so that repeated exports update the same ISM objects instead of
    /// adding new ones.
    /// </summary>
    public class LoadMapper
    {
        #region Private constants

        /// <summary>
        /// Point load type
        /// </summary>
        private const string LoadTypePoint = "TP";
        
        /// <summary>
        /// Line load type
        /// </summary>
        private const string LoadTypeLine = "TL";

        /// <summary>
        /// Area load type
        /// </summary>
        private const string LoadTypeArea = "TA";
        
        #endregion

        #region Public methods

        /// <summary>
        /// Method to convert a Load from Tekla to IDA
        /// </summary>
        /// <param name="tsModel">The tekla model</param>
        /// <param name="ismModel">The IDA model</param>
        /// <param name="areaLoadsFromModelLoad">The tekla analysis load</param>
        /// <param name="analysisArea">the tekla analysis area</param>
        /// <param name="areaIndex">The area index that defines a Tekla AreaLoad with more than two nodes on the same analysis area for a correct conversion</param>
        public static void TsToIsm(Tekla.Structures.Model.Model tsModel, IIsmModel ismModel, List<AnalysisDecomposedAreaLoad> areaLoadsFromModelLoad, AnalysisArea analysisArea, int areaIndex)
        {
            // A null or empty list produces no load case and no force.
            if ((areaLoadsFromModelLoad == null) || (areaLoadsFromModelLoad.Count == 0))
                return;

            //The ModelLoadID is common to all the analysis area loads below
            Tekla.Structures.Identifier loadIdentifier = areaLoadsFromModelLoad[0].ModelLoadID;

            //The ModelLoadGroupID is common to all the analysis area loads below
            int loadGroupID = areaLoadsFromModelLoad[0].ModelLoadGroupID.ID;
            // Load cases are keyed by the Tekla load group ID as a decimal string, e.g. group 7
            // gives "7".
            var loadCaseGuid = loadGroupID.ToString();
            var ismLoadCaseGuid = GuidMapper.GetIsmLoadCaseGuidByTeklaGuid(loadCaseGuid);
            // A case already mapped to the group is reused. Otherwise a new one is added, and it
            // is not recorded in the mapper here.
            var ismLoadCase = ismLoadCaseGuid != null ? ismModel.FindLoadCase(ismLoadCaseGuid) : ismModel.AddLoadCase();

            var tsLoadGuid = tsModel.GetGUIDByIdentifier(loadIdentifier);

            // The Tekla analysis area is defined by its parent model object
            var teklaModelObject = tsModel.SelectModelObject(analysisArea.FatherObjectID);
            var teklaModelObjectGuid = tsModel.GetGUIDByIdentifier(teklaModelObject.Identifier);
            // A positive areaIndex tells apart several analysis areas that come from the same
            // parent object. For example, guid "G" with areaIndex 2 becomes "G-2", which must
            // match the key used when that panel or member was mapped. An index of 0 or less keeps
            // the bare guid.
            if (areaIndex > 0)
            {
                teklaModelObjectGuid = teklaModelObjectGuid + "-" + areaIndex;
            }

            // is there any member or panel corresponding to the tekla model object?
            var ismMemberGuid = GuidMapper.GetIsmMemberGuidByTeklaGuid(teklaModelObjectGuid);
            // Member mappings are checked first. Panel mappings are only consulted when the parent
            // object has no member mapping.
            if (ismMemberGuid == null)
            {
                ismMemberGuid = GuidMapper.GetIsmPanelGuidByTeklaGuid(teklaModelObjectGuid);                
            }
            IIsmSpanningMember ismMember = null;
            // FindCurveMember may throw when the guid belongs to a surface member. The exception
            // is swallowed so the lookup can fall through to FindSurfaceMember.
            try
            {
                ismMember = ismModel.FindCurveMember(ismMemberGuid);
            }
            catch (Exception)
            {
                Logger.Debug("the member associated is not a curve member");
                ismMember = null;
            }
            if (ismMember == null)
            {
                ismMember = ismModel.FindSurfaceMember(ismMemberGuid);
            }
            
            // the coordinate system of the Tekla Model load is used for point loads
            var modelLoad = tsModel.SelectModelObject(loadIdentifier) as Tekla.Structures.Model.Load;
            // If the identifier does not resolve to a Tekla Load, no forces are added.
            if (modelLoad == null)
                return;

            Tekla.Structures.Geometry3d.CoordinateSystem teklaLoadLocalCoordinateSystem = modelLoad.GetCoordinateSystem();
            Tekla.Structures.Geometry3d.CoordinateSystem teklaObjectLocalCoordinateSystem = teklaModelObject.GetCoordinateSystem();
            Logger.Debug("model load CS: o:" + teklaLoadLocalCoordinateSystem.Origin.ToString() + " x: " + teklaLoadLocalCoordinateSystem.AxisX.ToString() + " y: " + teklaLoadLocalCoordinateSystem.AxisY.ToString());
            Logger.Debug("model obj  CS: o:" + teklaObjectLocalCoordinateSystem.Origin.ToString() + " x: " + teklaObjectLocalCoordinateSystem.AxisX.ToString() + " y: " + teklaObjectLocalCoordinateSystem.AxisY.ToString());

            // the remodelling function in IDA seems to ignore the CS of both loads and members
            // when it works with load lines, so they need to have the same CS to be the same load
            // to be useable for both member and column loads
            var coordinateSystem = teklaObjectLocalCoordinateSystem;

            var invert = 1.0;
            // Only beams of PANEL type flip sign. Every magnitude taken from their loads is
            // multiplied by -1, so 2.5 becomes -2.5.
            if (teklaModelObject is Beam && ((Beam)teklaModelObject).Type == Beam.BeamTypeEnum.PANEL)
            {
                invert = -1.0;
            }

            // Create map of PointList and list of AnalysisDecomposedAreaLoads that APPLY to that area
            var areaLoadToAreaListMapping = new Dictionary<PointList, List<AnalysisDecomposedAreaLoad>>();
            foreach (AnalysisDecomposedAreaLoad areaLoad in areaLoadsFromModelLoad)
            {
                //The area is defined by a list of ordered nodes - PolyArea.
                var pContainer = new PointList();
                pContainer.AddRange(areaLoad.Positions);

                // Grouping relies on the equality PointList provides as a dictionary key. Loads
                // only share a group when their position lists compare equal as keys.
                if (!areaLoadToAreaListMapping.ContainsKey(pContainer))
                    areaLoadToAreaListMapping.Add(pContainer, new List<AnalysisDecomposedAreaLoad>());
                
                areaLoadToAreaListMapping[pContainer].Add(areaLoad);
                
            }

            // Build force vector and apply it on areas
            foreach (var loadsPerArea in areaLoadToAreaListMapping)
            {
                var area = loadsPerArea.Key;
                var loadsOnArea = loadsPerArea.Value;
                coordinateSystem = teklaObjectLocalCoordinateSystem;
                // if it's a point load
                if (area.Count == 1)
                {
                     // Point loads take the model load's own coordinate system. The object's system
                     // is restored at the start of each group, so line and area groups keep using it.
                     coordinateSystem = modelLoad.GetCoordinateSystem();
                     var forceVector = new Vector();
                     var momentVector = new Vector();
                     string forceIdentifier = string.Empty;
                     // Loads are summed into one force and one moment at the single node. Their
                     // IDs are concatenated in list order, so IDs 12 and 345 give "12345", and
                     // reordering the loads changes the key.
                     foreach (var load in loadsOnArea)
                     {
                         // build unique identifier
                         forceIdentifier += load.ID.ID.ToString();
                         
                         // invert values if panel load
                         double value = invert * load.Magnitudes[0];
                        
                         switch (load.Direction)
                        {
                            case AnalysisDecomposedLoad.AnalysisDecomposedLoadDirectionEnum.DECOMPOSED_LOAD_MOMENT_X:
                                momentVector = ResultVectorForce(momentVector, true, coordinateSystem, value, 0, 0);
                                break;
                            case AnalysisDecomposedLoad.AnalysisDecomposedLoadDirectionEnum.DECOMPOSED_LOAD_MOMENT_Y:
                                momentVector = ResultVectorForce(momentVector, true, coordinateSystem, 0, value, 0);
                                break;
                            case AnalysisDecomposedLoad.AnalysisDecomposedLoadDirectionEnum.DECOMPOSED_LOAD_MOMENT_Z:
                                momentVector = ResultVectorForce(momentVector, true, coordinateSystem, 0, 0, value);
                                break;
                            case AnalysisDecomposedLoad.AnalysisDecomposedLoadDirectionEnum.DECOMPOSED_LOAD_X:
                                forceVector = ResultVectorForce(forceVector, true, coordinateSystem, value, 0, 0);
                                break;
                            case AnalysisDecomposedLoad.AnalysisDecomposedLoadDirectionEnum.DECOMPOSED_LOAD_Y:
                                forceVector = ResultVectorForce(forceVector, true, coordinateSystem, 0, value, 0);
                                break;
                            case AnalysisDecomposedLoad.AnalysisDecomposedLoadDirectionEnum.DECOMPOSED_LOAD_Z:
                                forceVector = ResultVectorForce(forceVector, true, coordinateSystem, 0, 0, value);
                                break;
                        }
                     }

					 // the unique name accounts for the part, bar and load guids
                     var partBarLoadGuid = BuildUniqueForceIdentifier(teklaModelObjectGuid, forceIdentifier, tsLoadGuid, LoadTypePoint);
                     // An existing mapping makes the point force reuse the known ISM guid. Only a
                     // newly created force is recorded in the mapper.
                     var ismLoadGuid = GuidMapper.GetIsmLoadGuidByTeklaGuid(partBarLoadGuid);
                     var ismPointForce = AddPointForceToLoadCase(ismLoadCase, ismLoadGuid, ismMember, area[0], forceVector, momentVector);
                     if (ismLoadGuid == null && ismPointForce != null)
                         GuidMapper.AddLoadMapping(partBarLoadGuid, ismPointForce.Id);
                    
                }
                else if (area.Count == 2) // if it's a simple line type (two nodes area)
                {
                     var startForceVector = new Vector();
                     var endForceVector = new Vector();
                     var startMomentVector = new Vector();
                     var endMomentVector = new Vector();
                     // The key is built from every load ID on this two-node area, concatenated in
                     // list order.
                     string forceIdentifier = string.Empty;
                     foreach (var load in loadsOnArea)
                     {
                         // build unique identifier
                         forceIdentifier += load.ID.ID.ToString();

                         // invert values if panel load
                         double startValue = invert * load.Magnitudes[0];
                         // A two-node load carries a start and an end magnitude, matching area[0]
                         // and area[1].
                         double endValue = invert * load.Magnitudes[1];

                         switch (load.Direction)
                        {
                            case AnalysisDecomposedLoad.AnalysisDecomposedLoadDirectionEnum.DECOMPOSED_LOAD_MOMENT_X:
                                startMomentVector = ResultVectorForce(startMomentVector, true, coordinateSystem, startValue, 0, 0);
                                endMomentVector = ResultVectorForce(endMomentVector, true, coordinateSystem, endValue, 0, 0);
                                break;
                            case AnalysisDecomposedLoad.AnalysisDecomposedLoadDirectionEnum.DECOMPOSED_LOAD_MOMENT_Y:
                                startMomentVector = ResultVectorForce(startMomentVector, true, coordinateSystem, 0, startValue, 0);
                                endMomentVector = ResultVectorForce(endMomentVector, true, coordinateSystem, 0, endValue, 0);
                                break;
                            case AnalysisDecomposedLoad.AnalysisDecomposedLoadDirectionEnum.DECOMPOSED_LOAD_MOMENT_Z:
                                startMomentVector = ResultVectorForce(startMomentVector, true, coordinateSystem, 0, 0, startValue);
                                endMomentVector = ResultVectorForce(endMomentVector, true, coordinateSystem, 0, 0, endValue);
                                break;
                            case AnalysisDecomposedLoad.AnalysisDecomposedLoadDirectionEnum.DECOMPOSED_LOAD_X:
                                startForceVector = ResultVectorForce(startForceVector, true, coordinateSystem, startValue, 0, 0);
                                endForceVector = ResultVectorForce(endForceVector, true, coordinateSystem, endValue, 0, 0);
                                break;
                            case AnalysisDecomposedLoad.AnalysisDecomposedLoadDirectionEnum.DECOMPOSED_LOAD_Y:
                                startForceVector = ResultVectorForce(startForceVector, true, coordinateSystem, 0, startValue, 0);
                                endForceVector = ResultVectorForce(endForceVector, true, coordinateSystem, 0, endValue, 0);
                                break;
                            case AnalysisDecomposedLoad.AnalysisDecomposedLoadDirectionEnum.DECOMPOSED_LOAD_Z:
                                startForceVector = ResultVectorForce(startForceVector, true, coordinateSystem, 0, 0, startValue);
                                endForceVector = ResultVectorForce(endForceVector, true, coordinateSystem, 0, 0, endValue);
                                break;
                        }
                     }
                     
                    // the unique name accounts for the part, bar and load guids
                    var partBarLoadGuid = BuildUniqueForceIdentifier(teklaModelObjectGuid, forceIdentifier, tsLoadGuid, LoadTypeLine);
                    var ismLoadGuid = GuidMapper.GetIsmLoadGuidByTeklaGuid(partBarLoadGuid);
                    var ismCurveForce = AddCurveForceToLoadCase(ismLoadCase, ismLoadGuid, ismMember, area[0], area[1], startForceVector, startMomentVector, endForceVector, endMomentVector);
                    if (ismLoadGuid == null)
                        GuidMapper.AddLoadMapping(partBarLoadGuid, ismCurveForce.Id);
                }
                else
                {
                    var forcesVector = new List<Vector>();
                    var momentsVector = new List<Vector>();

                    string forceIdentifier = string.Empty;
                    // One force vector and one moment vector are kept per vertex of the area, all
                    // starting at zero.
                    for (int i = 0; i < area.Count; i++)
                    {
                        forcesVector.Add(new Vector());
                        momentsVector.Add(new Vector());
                    }

                    // The force key and per-vertex vectors are accumulated over every load on this
                    // area, and one surface force is added for the area afterwards.
                    foreach (var load in loadsOnArea)
                    {
                        // Not sure why Tekla returns 0 for SetArea loads, so deactivating this.
                        if (!(teklaModelObject is Tekla.Structures.Model.PolyBeam))
                        {
                            // build unique identifier
                            forceIdentifier += load.ID.ID.ToString();

                            // Positions, Magnitudes and the per-vertex vectors are all indexed by
                            // the same i. Load positions are expected to line up with the area's
                            // vertex order.
                            for (int i = 0; i < load.Positions.Count; i++)
                            {
                                // invert values if panel load
                                double value = invert * load.Magnitudes[i];

                                switch (load.Direction)
                                {
                                    case AnalysisDecomposedLoad.AnalysisDecomposedLoadDirectionEnum.DECOMPOSED_LOAD_MOMENT_X:
                                        momentsVector[i] = ResultVectorForce(momentsVector[i], true, coordinateSystem, value, 0, 0);
                                        break;
                                    case AnalysisDecomposedLoad.AnalysisDecomposedLoadDirectionEnum.DECOMPOSED_LOAD_MOMENT_Y:
                                        momentsVector[i] = ResultVectorForce(momentsVector[i], true, coordinateSystem, 0, value, 0);
                                        break;
                                    case AnalysisDecomposedLoad.AnalysisDecomposedLoadDirectionEnum.DECOMPOSED_LOAD_MOMENT_Z:
                                        momentsVector[i] = ResultVectorForce(momentsVector[i], true, coordinateSystem, 0, 0, value);
                                        break;
                                    case AnalysisDecomposedLoad.AnalysisDecomposedLoadDirectionEnum.DECOMPOSED_LOAD_X:
                                        forcesVector[i] = ResultVectorForce(forcesVector[i], true, coordinateSystem, value, 0, 0);
                                        break;
                                    case AnalysisDecomposedLoad.AnalysisDecomposedLoadDirectionEnum.DECOMPOSED_LOAD_Y:
                                        forcesVector[i] = ResultVectorForce(forcesVector[i], true, coordinateSystem, 0, value, 0);
                                        break;
                                    case AnalysisDecomposedLoad.AnalysisDecomposedLoadDirectionEnum.DECOMPOSED_LOAD_Z:
                                        forcesVector[i] = ResultVectorForce(forcesVector[i], true, coordinateSystem, 0, 0, value);
                                        break;
                                }
                            }
                        }
                    }

                    // the unique name accounts for the part, bar and load guids
                    var partBarLoadGuid = BuildUniqueForceIdentifier(teklaModelObjectGuid, forceIdentifier, tsLoadGuid, LoadTypeArea);
                    var ismLoadGuid = GuidMapper.GetIsmLoadGuidByTeklaGuid(partBarLoadGuid);

                    // The "as" cast yields null when the mapped member is a curve member
                    // rather than a surface member.
                    var ismSurfaceForce = AddSurfaceForceToLoadCase(ismLoadCase, ismLoadGuid, ismMember as IIsmSurfaceMember, area, forcesVector, momentsVector);
                    if (ismLoadGuid == null)
                        GuidMapper.AddLoadMapping(partBarLoadGuid, ismSurfaceForce.Id);
                }
            }
        }

        /// <summary>
        /// Method to convert a Load from Tekla to IDA
        /// </summary>
        /// <param name="tsModel">The tekla model</param>
        /// <param name="ismModel">The IDA model</param>
        /// <param name="memberLoads">The tekla analysis load</param>
        /// <param name="analysisPart">the tekla analysis part of the member</param>
        /// <param name="analysisMember">the tekla analysis member</param>
        /// <param name="analysisMemberNodes">the tekla analysis nodes</param>
        public static void TsToIsm(Tekla.Structures.Model.Model tsModel, IIsmModel ismModel, List<AnalysisDecomposedMemberLoad> memberLoads, AnalysisPart analysisPart, AnalysisMember analysisMember, Tuple<AnalysisNode, AnalysisNode> analysisMemberNodes)
        {
            var startForceVector = new Vector(0, 0, 0);
            var startMomentVector = new Vector(0, 0, 0);
            var endForceVector = new Vector(0, 0, 0);
            var endMomentVector = new Vector(0, 0, 0);

            var part = tsModel.SelectModelObject(analysisPart.PartID);
            var partCS = analysisPart.CoordinateSystem;
            var modelCS = part.GetCoordinateSystem();
            Logger.Debug("analysis CS o: " + partCS.Origin.ToString() + " x: " + partCS.AxisX.ToString() + " y: " + partCS.AxisY.ToString() +
                        " ; model CS o:" + modelCS.Origin.ToString() + " x: " + modelCS.AxisX.ToString() + " y: " + modelCS.AxisY.ToString()                        
                        );

            Tekla.Structures.Identifier memberLoadGroupId = null;
            //Convert distances
            bool isPointLoad = false;
            string tsLoadGuid = string.Empty;
            //Find the natural beginning of member
            var naturalSortedMemberLine = new LineSegment(analysisMemberNodes.Item1.Position, analysisMemberNodes.Item2.Position);
            var startPoint = naturalSortedMemberLine.Point1;
            var endPoint = naturalSortedMemberLine.Point2;

            foreach (var analysisMemberLoad in memberLoads)
            {
                var load = tsModel.SelectModelObject(analysisMemberLoad.ModelLoadID) as Tekla.Structures.Model.Load;
                tsLoadGuid = tsModel.GetGUIDByIdentifier(load.Identifier);

                if (load is LoadPoint)
                {
                    isPointLoad = true;
                }

                // Both ends are moved inward along the member line from Item1 toward Item2. With a
                // unit direction (1,0,0), a start at (0,0,0), an end at (6000,0,0), StartDistance
                // 500 and EndDistance 1000, the load spans (500,0,0) to (5000,0,0).
                startPoint += (Point)(analysisMemberLoad.StartDistance * naturalSortedMemberLine.GetDirectionVector());
                endPoint -= (Point)(analysisMemberLoad.EndDistance * naturalSortedMemberLine.GetDirectionVector());

                // Only the first member load is read for the load guid, the point-load check and
                // the start and end offsets. The remaining loads contribute only through the
                // vector composition below.
                break;
            }
                       
            string analysisMemberId = analysisMember.ID.ID.ToString();
            var memberGuid = tsModel.GetGUIDByIdentifier(analysisMember.FatherObjectID);
            var ismMemberGuid = GuidMapper.GetIsmMemberGuidByTeklaGuid(memberGuid);
            // The "as" cast gives null both when nothing is found and when the object is not a
            // spanning member. In either case no load case or force is created.
            var ismMember = ismModel.FindObject(ismMemberGuid) as IIsmSpanningMember;

            if (ismMember != null)
            {
                // The vectors are composed in the part's model coordinate system, not the analysis
                // part's system logged above.
                ComposeVectorsForLineLoadFromMemberLoads(memberLoads, modelCS, out startMomentVector, out endMomentVector, out startForceVector, out endForceVector, 
                                                        out memberLoadGroupId);

                // convert the load group identifier to string representation
                string loadCaseGuid = memberLoadGroupId.ToString();
                var ismLoadCaseGuid = GuidMapper.GetIsmLoadCaseGuidByTeklaGuid(loadCaseGuid);
                var ismLoadCase = ismLoadCaseGuid != null ? ismModel.FindLoadCase(ismLoadCaseGuid) : ismModel.AddLoadCase();

                // A point load is placed at the shifted start point and uses only the start force
                // and moment.
                if (isPointLoad)
                {
                    // the unique name accounts for the part, member and load guids
                    var partMemberLoadGuid = BuildUniqueForceIdentifier(memberGuid, analysisMemberId, tsLoadGuid, LoadTypePoint);
                    var ismLoadGuid = GuidMapper.GetIsmLoadGuidByTeklaGuid(partMemberLoadGuid);
                    var ismPointForce = AddPointForceToLoadCase(ismLoadCase, ismLoadGuid, ismMember, startPoint, startForceVector, startMomentVector);
                    if (ismLoadGuid == null)
                        GuidMapper.AddLoadMapping(partMemberLoadGuid, ismPointForce.Id);
                }
                else
                {
                    // the unique name accounts for the part, member and load guids
                    var partMemberLoadGuid = BuildUniqueForceIdentifier(memberGuid, analysisMemberId, tsLoadGuid, LoadTypeLine);
                    var ismLoadGuid = GuidMapper.GetIsmLoadGuidByTeklaGuid(partMemberLoadGuid);
                    var ismCurveForce = AddCurveForceToLoadCase(ismLoadCase, ismLoadGuid, ismMember, startPoint, endPoint, startForceVector, startMomentVector, endForceVector, endMomentVector);
                    if (ismLoadGuid == null)
                        GuidMapper.AddLoadMapping(partMemberLoadGuid, ismCurveForce.Id);
                }
            }
        }

        /// <summary>
        /// Method to convert a Load from Tekla to IDA. Method for Nodal Loads
        /// </summary>
        /// <param name="tsModel">The tekla model</param>
        /// <param name="ismModel">The IDA model</param>
        /// <param name="nodeLoad">The tekla node analysis load</param>
        /// <param name="analysisNode">the tekla analysis nodes</param>
        /// <param name="analysisParts">The analysis parts where the analysis node is present</param>
        public static void TsToIsm(Tekla.Structures.Model.Model tsModel, IIsmModel ismModel, AnalysisDecomposedNodeLoad nodeLoad, AnalysisNode analysisNode, List<AnalysisPart> analysisParts)
        {
            //Identify the Load Case through the LOAD CASE guid
            int loadGroupID = nodeLoad.ModelLoadGroupID.ID;
            var loadCaseGuid = loadGroupID.ToString();
            var ismLoadCaseGuid = GuidMapper.GetIsmLoadCaseGuidByTeklaGuid(loadCaseGuid);

            //Identify the tekla object using it
            var tsLoad = tsModel.SelectModelObject(nodeLoad.ModelLoadID) as Tekla.Structures.Model.Load;
            string tsLoadGuid = tsModel.GetGUIDByIdentifier(tsLoad.Identifier);

            //Find the IDA member to be attached to the load by comparing the IDs of the IDA members
            Tuple<IIsmSpanningMember, AnalysisPart> ismMemberAndAnalysisParts = FindIsmMemberAndTsPartForNodalLoadConversion(tsModel, ismModel, analysisParts);
            // If none of the analysis parts has a member mapping, no force is added.
            if (ismMemberAndAnalysisParts != null)
            {
                var ismCurveMember = ismMemberAndAnalysisParts.Item1;
                // we want the ismCurveMember for further load attachment process
                var analysisPart = ismMemberAndAnalysisParts.Item2;

                //Find the Analysis Member with the Analysis Node attached
                var analysisMember = FindAnalysisMemberFromAnalysisPartByAnalysisNode(analysisPart, analysisNode);
                // If the node is not found in any bar of the chosen part, no force is added.
                if (analysisMember != null)
                {
                    var memberGuid = tsModel.GetGUIDByIdentifier(analysisPart.PartID);
                    var analysisMemberId = analysisMember.ID.ID.ToString();
                    var ismLoadCase = ismLoadCaseGuid != null ? ismModel.FindLoadCase(ismLoadCaseGuid) : ismModel.AddLoadCase();
                    
                    // The key uses the point tag, as the point force it maps is, so it stays apart
                    // from a member line load on the same part, analysis member and load.
                    var partMemberLoadGuid = BuildUniqueForceIdentifier(memberGuid, analysisMemberId, tsLoadGuid, LoadTypePoint);
                    var ismLoadGuid = GuidMapper.GetIsmLoadGuidByTeklaGuid(partMemberLoadGuid);
                    // The force and moment are taken directly from the node load, and the load is
                    // flagged as nodal.
                    var ismPointForce = AddPointForceToLoadCase(ismLoadCase, ismLoadGuid, ismCurveMember, analysisNode.Position, nodeLoad.F, nodeLoad.M, true);
                    
                    // Attach the load on nodes
                    if (IsCommandSupported(ismPointForce, "Api2.CopyShadowId"))
                    {
                        ((IIsmObject)ismPointForce).Command("Api2.CopyShadowId", tolerance);
                        GuidMapper.AddLoadMapping(partMemberLoadGuid, ismPointForce.Id);
                    }
                    
					if (ismLoadGuid == null)
                        GuidMapper.AddLoadMapping(partMemberLoadGuid, ismPointForce.Id);
                }
            }
        }

        /// <summary>
        /// Method to clone a Tekla Load being bound to a member
        /// </summary>
        /// <param name="loadToBeCLoned">Load Object to be cloned</param>
        /// <returns>Load</returns>
        public static Tekla.Structures.Model.Load CloneAttachedLoad(Tekla.Structures.Model.Load loadToBeCLoned)
        {
            // Returns null for any load that is not an area, line, point or uniform load.
            Tekla.Structures.Model.Load clonedLoad = null;
            if (loadToBeCLoned is LoadArea)
            {
                // Only the properties listed here are carried over to the new load.
                var clonedLoadArea = new LoadArea();
                var clonedLoadAreaOriginal = (loadToBeCLoned as LoadArea);
                clonedLoadArea.AutomaticPrimaryAxisWeight = clonedLoadAreaOriginal.AutomaticPrimaryAxisWeight;
                clonedLoadArea.BoundingBoxDx = clonedLoadAreaOriginal.BoundingBoxDx;
                clonedLoadArea.BoundingBoxDy = clonedLoadAreaOriginal.BoundingBoxDy;
                clonedLoadArea.BoundingBoxDz = clonedLoadAreaOriginal.BoundingBoxDz;
                clonedLoadArea.CreateFixedSupportConditionsAutomatically = clonedLoadAreaOriginal.CreateFixedSupportConditionsAutomatically;
                clonedLoadArea.DistanceA = clonedLoadAreaOriginal.DistanceA;
                clonedLoadArea.Group = clonedLoadAreaOriginal.Group;
                clonedLoadArea.LoadAttachment = clonedLoadAreaOriginal.LoadAttachment;
                clonedLoadArea.LoadDispersionAngle = clonedLoadAreaOriginal.LoadDispersionAngle;
                clonedLoadArea.LoadForm = clonedLoadAreaOriginal.LoadForm;
                clonedLoadArea.P1 = clonedLoadAreaOriginal.P1;
                clonedLoadArea.P2 = clonedLoadAreaOriginal.P2;
                clonedLoadArea.P3 = clonedLoadAreaOriginal.P3;
                clonedLoadArea.P4 = clonedLoadAreaOriginal.P4;
                clonedLoadArea.PartFilter = clonedLoadAreaOriginal.PartFilter;
                clonedLoadArea.PartNames = clonedLoadAreaOriginal.PartNames;
                clonedLoadArea.Position1 = clonedLoadAreaOriginal.Position1;
                clonedLoadArea.Position2 = clonedLoadAreaOriginal.Position2;
                clonedLoadArea.Position3 = clonedLoadAreaOriginal.Position3;
                clonedLoadArea.PrimaryAxisDirection = clonedLoadAreaOriginal.PrimaryAxisDirection;
                clonedLoadArea.Spanning = clonedLoadAreaOriginal.Spanning;
                clonedLoadArea.Weight = clonedLoadAreaOriginal.Weight;
                clonedLoad = clonedLoadArea;
            }
            else if (loadToBeCLoned is LoadLine)
            {
                var clonedLoadLine = new LoadLine();
                var clonedLoadLineOriginal = (loadToBeCLoned as LoadLine);
                clonedLoadLine.AutomaticPrimaryAxisWeight = clonedLoadLineOriginal.AutomaticPrimaryAxisWeight;
                clonedLoadLine.BoundingBoxDx = clonedLoadLineOriginal.BoundingBoxDx;
                clonedLoadLine.BoundingBoxDy = clonedLoadLineOriginal.BoundingBoxDy;
                clonedLoadLine.BoundingBoxDz = clonedLoadLineOriginal.BoundingBoxDz;
                clonedLoadLine.CreateFixedSupportConditionsAutomatically = clonedLoadLineOriginal.CreateFixedSupportConditionsAutomatically;
                clonedLoadLine.DistanceA = clonedLoadLineOriginal.DistanceA;
                clonedLoadLine.DistanceB = clonedLoadLineOriginal.DistanceB;
                clonedLoadLine.Group = clonedLoadLineOriginal.Group;
                clonedLoadLine.LoadAttachment = clonedLoadLineOriginal.LoadAttachment;
                clonedLoadLine.LoadDispersionAngle = clonedLoadLineOriginal.LoadDispersionAngle;
                clonedLoadLine.LoadForm = clonedLoadLineOriginal.LoadForm;
                clonedLoadLine.P1 = clonedLoadLineOriginal.P1;
                clonedLoadLine.P2 = clonedLoadLineOriginal.P2;
                clonedLoadLine.PartFilter = clonedLoadLineOriginal.PartFilter;
                clonedLoadLine.PartNames = clonedLoadLineOriginal.PartNames;
                clonedLoadLine.Position1 = clonedLoadLineOriginal.Position1;
                clonedLoadLine.Position2 = clonedLoadLineOriginal.Position2;
                clonedLoadLine.PrimaryAxisDirection = clonedLoadLineOriginal.PrimaryAxisDirection;
                clonedLoadLine.Spanning = clonedLoadLineOriginal.Spanning;
                clonedLoadLine.Torsion1 = clonedLoadLineOriginal.Torsion1;
                clonedLoadLine.Torsion2 = clonedLoadLineOriginal.Torsion2;
                clonedLoadLine.Weight = clonedLoadLineOriginal.Weight;
                clonedLoad = clonedLoadLine;
            }
            else if (loadToBeCLoned is LoadPoint)
            {
                var clonedLoadPoint = new LoadPoint();
                var clonedLoadPointOriginal = (loadToBeCLoned as LoadPoint);
                clonedLoadPoint.AutomaticPrimaryAxisWeight = clonedLoadPointOriginal.AutomaticPrimaryAxisWeight;
                clonedLoadPoint.BoundingBoxDx = clonedLoadPointOriginal.BoundingBoxDx;
                clonedLoadPoint.BoundingBoxDy = clonedLoadPointOriginal.BoundingBoxDy;
                clonedLoadPoint.BoundingBoxDz = clonedLoadPointOriginal.BoundingBoxDz;
                clonedLoadPoint.CreateFixedSupportConditionsAutomatically = clonedLoadPointOriginal.CreateFixedSupportConditionsAutomatically;
                clonedLoadPoint.Group = clonedLoadPointOriginal.Group;
                clonedLoadPoint.LoadAttachment = clonedLoadPointOriginal.LoadAttachment;
                clonedLoadPoint.LoadDispersionAngle = clonedLoadPointOriginal.LoadDispersionAngle;
                clonedLoadPoint.Moment = clonedLoadPointOriginal.Moment;
                clonedLoadPoint.P = clonedLoadPointOriginal.P;
                clonedLoadPoint.PartFilter = clonedLoadPointOriginal.PartFilter;
                clonedLoadPoint.PartNames = clonedLoadPointOriginal.PartNames;
                clonedLoadPoint.Position = clonedLoadPointOriginal.Position;
                clonedLoadPoint.PrimaryAxisDirection = clonedLoadPointOriginal.PrimaryAxisDirection;
                clonedLoadPoint.Spanning = clonedLoadPointOriginal.Spanning;
                clonedLoadPoint.Weight = clonedLoadPointOriginal.Weight;
                clonedLoad = clonedLoadPoint;
            }
            else if (loadToBeCLoned is LoadUniform)
            {
                var clonedLoadUniform = new LoadUniform();
                var clonedLoadUniformOriginal = (loadToBeCLoned as LoadUniform);
                clonedLoadUniform.AutomaticPrimaryAxisWeight = clonedLoadUniformOriginal.AutomaticPrimaryAxisWeight;
                clonedLoadUniform.BoundingBoxDx = clonedLoadUniformOriginal.BoundingBoxDx;
                clonedLoadUniform.BoundingBoxDy = clonedLoadUniformOriginal.BoundingBoxDy;
                clonedLoadUniform.BoundingBoxDz = clonedLoadUniformOriginal.BoundingBoxDz;
                clonedLoadUniform.CreateFixedSupportConditionsAutomatically = clonedLoadUniformOriginal.CreateFixedSupportConditionsAutomatically;
                clonedLoadUniform.DistanceA = clonedLoadUniformOriginal.DistanceA;
                clonedLoadUniform.Group = clonedLoadUniformOriginal.Group;
                clonedLoadUniform.LoadAttachment = clonedLoadUniformOriginal.LoadAttachment;
                clonedLoadUniform.LoadDispersionAngle = clonedLoadUniformOriginal.LoadDispersionAngle;
                clonedLoadUniform.P1 = clonedLoadUniformOriginal.P1;
                clonedLoadUniform.PartFilter = clonedLoadUniformOriginal.PartFilter;
                clonedLoadUniform.PartNames = clonedLoadUniformOriginal.PartNames;
                clonedLoadUniform.Polygon = clonedLoadUniformOriginal.Polygon;
                clonedLoadUniform.PrimaryAxisDirection = clonedLoadUniformOriginal.PrimaryAxisDirection;
                clonedLoadUniform.Spanning = clonedLoadUniformOriginal.Spanning;
                clonedLoadUniform.Weight = clonedLoadUniformOriginal.Weight;
                clonedLoad = clonedLoadUniform;
            }

            return clonedLoad;
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Check if IDA supports command. Some versions of IDA throw an exception if the command is not supported.
        /// </summary>
        /// <param name="ismObject">The IDA object</param>
        /// <param name="command">The command to check in the IDA object</param>
        /// <returns></returns>
        private static bool IsCommandSupported(IIsmObject ismObject, string command)
        {
            // Any exception from the query, including one thrown for an unsupported command, is
            // reported as not supported.
            try 
            { 
                return (bool)ismObject.Command("Api2.SupportsCommand", command);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Piece for build the unique load IDA identification using tekla parts, members and loads
        /// </summary>
        /// <param name="partGuid">Part Guid from tekla</param>
        /// <param name="memberGuid">Member Guid from tekla</param>
        /// <param name="loadGuid">Load Guid from tekla</param>
        /// <param name="loadType">"TP" for point loads, "TL" for line loads, "TA" for area loads</param>
        /// <returns>The force unique identifier</returns>
        private static string BuildUniqueForceIdentifier(string partGuid, string memberGuid, string loadGuid, string loadType)
        {
            // Parts are joined with '-'. For example, "A", "12", "B" and "TL" give "A-12-B-TL".
            // The second argument receives whatever per-force identifier the caller builds.
            return partGuid + '-' + memberGuid + '-' + loadGuid + '-' + loadType;
        }

        /// <summary>
        /// Small method to find the IDA members and tekla analysis part of a Nodal load conversion
        /// </summary>
        /// <param name="tsModel">The tekla model</param>
        /// <param name="ismModel">The IDA model</param>
        /// <param name="analysisParts">The analysis parts associated with the tekla nodal load</param>
        /// <returns>Null or the IDA member and tekla analysis part pair</returns>
        private static Tuple<IIsmSpanningMember, AnalysisPart> FindIsmMemberAndTsPartForNodalLoadConversion(Tekla.Structures.Model.Model tsModel, IIsmModel ismModel, List<AnalysisPart> analysisParts)
        {
            Tuple<IIsmSpanningMember, AnalysisPart> lowerIndexIsmMemberAndAnalysisPart = null;

            foreach (AnalysisPart analysisPart in analysisParts)
            {
                var memberGuid = tsModel.GetGUIDByIdentifier(analysisPart.PartID);
                var ismMemberGuid = GuidMapper.GetIsmMemberGuidByTeklaGuid(memberGuid);

                if (ismMemberGuid != null)
                {
                    if (lowerIndexIsmMemberAndAnalysisPart == null)
                    {
                        // The direct cast throws if the mapped object is not a spanning member.
                        var ismMember = (IIsmSpanningMember)ismModel.FindObject(ismMemberGuid);
                        lowerIndexIsmMemberAndAnalysisPart = Tuple.Create(ismMember, analysisPart);
                    }
                    else
                    {
                        var imsMemberGuid = lowerIndexIsmMemberAndAnalysisPart.Item1.Id;
                        // The candidate whose ISM guid sorts higher under invariant-culture
                        // comparison replaces the kept one. The result therefore does not depend
                        // on the order of analysisParts. On equal guids the first part found is
                        // kept.
                        var compareResult = string.Compare(ismMemberGuid, imsMemberGuid, System.StringComparison.InvariantCulture);
                        if (compareResult > 0)
                        {
                            var ismMember = (IIsmSpanningMember)ismModel.FindObject(ismMemberGuid);
                            lowerIndexIsmMemberAndAnalysisPart = Tuple.Create(ismMember, analysisPart);
                        }
                    }
                }
            }
            return lowerIndexIsmMemberAndAnalysisPart;
        }

        /// <summary>
        /// Find the corresponding analysis member of a tekla analysis part based on its nodes
        /// </summary>
        /// <param name="analysisPart"></param>
        /// <param name="analysisNode"></param>
        /// <returns>The AnalysisMember of the analysisPart based on its analysisNode</returns>
        private static AnalysisMember FindAnalysisMemberFromAnalysisPartByAnalysisNode(AnalysisPart analysisPart, AnalysisNode analysisNode)
        {
            AnalysisMember analysisMember = null;
            // If the node appears in more than one bar, the last matching bar decides the result.
            // If it is found in none, null is returned.
            foreach (AnalysisBar analysisBar in analysisPart.AnalysisBars)
            {
                int analysisNodePosition = -1;
                int position = 0;
                foreach (AnalysisPosition barPosition in analysisBar.Positions)
                {
                    if (barPosition.Node.ID.ID == analysisNode.ID.ID) //analysis node and position node are the same object
                        analysisNodePosition = position;
                    position++;
                }

                //The analysis member with the same position as the analysis node is correct one
                //For the first analysis node position there is no correspondent analysis member
                if (analysisNodePosition != -1)
                {
                    // A node at position 0 has no member before it, so the first member is used. A
                    // node at position k uses Members[k - 1]. For example, position 2 gives
                    // Members[1].
                    if (analysisNodePosition == 0)
                        analysisMember = analysisBar.Members[0];
                    else
                        analysisMember = analysisBar.Members[analysisNodePosition - 1];
                }
            }
            return analysisMember;
        }

        /// <summary>
        /// Force a force vector based on the local CS of a force definition
        /// </summary>
        /// <param name="originalVector">The vector to be forced</param>
        /// <param name="useLocalCs">Get the local CS and convert the force values to fit the local CS, or users global values for force</param>
        /// <param name="localCoordinateSystem">The local CS of the force values</param>
        /// <param name="forceX">Force X Value</param>
        /// <param name="forceY">Force Y Value</param>
        /// <param name="forceZ">Force Z Value</param>
        /// <returns>resultantVector</returns>
        private static Vector ResultVectorForce(Vector originalVector, bool useLocalCs, CoordinateSystem localCoordinateSystem, double forceX, double forceY, double forceZ)
        {
            // The input vector is copied, so the caller's vector is never modified. The new
            // components are added, not assigned. For example, (1,0,0) plus global values (0,2,0)
            // gives (1,2,0).
            var resultantVector = new Vector(originalVector);
            if (!useLocalCs)
            {
                resultantVector.X += forceX;
                resultantVector.Y += forceY;
                resultantVector.Z += forceZ;
            }
            else
            {
                // In the local case the triple is taken along the coordinate system's axes and
                // expressed in global coordinates before being added.
                var convertedPoint = GeometricUtils.ConvertLocalVectorToGlobalCoordinateSystem(new Vector(forceX, forceY, forceZ), localCoordinateSystem);
                resultantVector.X += convertedPoint.X;
                resultantVector.Y += convertedPoint.Y;
                resultantVector.Z += convertedPoint.Z;
            }
            Logger.Debug("transforming on " + originalVector.ToString() + " from CS o:" + localCoordinateSystem.Origin.ToString() + "x: " + localCoordinateSystem.AxisX.ToString() + " y: " + localCoordinateSystem.AxisY.ToString()
                       + " with values (x,y,z) = " + forceX + ";" + forceY + ";" + forceZ + " TO " + resultantVector.ToString());

            return resultantVector;
        }

        /// <summary>
        /// Add a point force into the IDA model using the Load Case and a member
        /// </summary>
        /// <param name="ismLoadCase">The load case</param>
        /// <param name="ismForceGuid">Load Force GUID</param>
        /// <param name="ismMember">The IDA member</param>
        /// <param name="location">The point load location</param>
        /// <param name="force">The force magnitude of the load</param>
        /// <returns>IIsmPointForceMemberLoad</returns>
        private static IIsmPointForceMemberLoad AddPointForceToLoadCase(IIsmLoadCase ismLoadCase, string ismForceGuid, IIsmSpanningMember ismMember, Point location, Point force, Point moment, bool isNodalLoad = false)
        {
            IIsmPointForceMemberLoad pointForce = null;
            try 
            { 
                // Passing a known guid lets the ISM side reuse the existing force. A null guid
                // lets it assign a new one.
                pointForce = ismLoadCase.AddPointForce(ismMember, ismForceGuid);
                // Force and moment are scaled by the Tekla-to-ISM force factor. Location is mapped
                // without that factor.
                pointForce.Force = PointMapper.TsToIsm(force, UomConverter.ForceConversionFactorFromTeklaToIsm);
                pointForce.Moment = PointMapper.TsToIsm(moment, UomConverter.ForceConversionFactorFromTeklaToIsm);
                pointForce.IsNodalLoad = isNodalLoad;
                pointForce.Location = PointMapper.TsToIsm(location);
            }
            catch (Exception e)
            {
                // On any failure this method returns null, unlike the curve and surface helpers.
                Logger.Error("cannot add point load", e);
                return null;
            }
            return pointForce;
        }

        /// <summary>
        /// Add a surface force into the IDA model using the Load Case and a wall panel
        /// </summary>
        /// <param name="ismLoadCase">The load case</param>
        /// <param name="ismForceGuid">Load Force GUID</param>
        /// <param name="ismMember">The IDA Panel (surface) element</param>
        /// <param name="location">The Area force location</param>
        /// <param name="forces">The force magnitudes of the load</param>
        /// <param name="moments">The moments of the load</param>
        /// <returns>IIsmSurfaceForceMemberLoad</returns>
        private static IIsmSurfaceForceMemberLoad AddSurfaceForceToLoadCase(IIsmLoadCase ismLoadCase, string ismForceGuid, IIsmSurfaceMember ismMember, List<Point> location, List<Vector> forces, List<Vector> moments)
        {
            IIsmSurfaceForceMemberLoad force = null;
            
            try
            { 
                force = ismLoadCase.AddSurfaceForce(ismMember, ismForceGuid); 

                // IDA 3D Coordinates
                var idaPointList = new List<IIsmPoint3D>();

                int counter = 0;
                foreach (var point in location)
                {
                    var idaPoint = PointMapper.TsToIsm(point);
                    idaPointList.Add(idaPoint);
                    // Only the first three vertices become reference points. Any further vertices
                    // appear only in the closed polyline location.
                    switch (counter++)
                    {
                        case 0:
                            force.ReferencePoint0 = PointMapper.TsToIsm(point);
                            break;
                        case 1:
                            force.ReferencePoint1 = PointMapper.TsToIsm(point);
                            break;
                        case 2:
                            force.ReferencePoint2 = PointMapper.TsToIsm(point);
                            break;
                    }
                }

                // The location polyline is closed over every vertex in the order given.
                force.Location = (IIsmCurve3D)IsmDataHandler.Api.GeometryApi.NewClosedPolyline3D(idaPointList.ToArray());

                // Only the first three force and moment entries are written. Entries beyond index
                // 2 are ignored.
                for (var i = 0; i < forces.Count; i++)
                {
                    var forceUpdate = forces[i];
                    var momentUpdate = moments[i];
                    
                    switch (i)
                    {
                        case 0:
                            force.Force0 = PointMapper.TsToIsm(forceUpdate, UomConverter.ForceConversionFactorFromTeklaToIsm);
                            force.Moment0 = PointMapper.TsToIsm(momentUpdate, UomConverter.ForceConversionFactorFromTeklaToIsm);
                            break;
                        case 1:
                            force.Force1 = PointMapper.TsToIsm(forceUpdate, UomConverter.ForceConversionFactorFromTeklaToIsm);
                            force.Moment1 = PointMapper.TsToIsm(momentUpdate, UomConverter.ForceConversionFactorFromTeklaToIsm);
                            break;
                        case 2:
                            force.Force2 = PointMapper.TsToIsm(forceUpdate, UomConverter.ForceConversionFactorFromTeklaToIsm);
                            force.Moment2 = PointMapper.TsToIsm(momentUpdate, UomConverter.ForceConversionFactorFromTeklaToIsm);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // On failure the force created so far is still returned, possibly with only some
                // properties set.
                Logger.Error("cannot add area load", e);
            }
            return force;
        }

        /// <summary>
        /// Add a curve force into the IDA model using the Load Case and a member
        /// </summary>
        /// <param name="ismLoadCase">The load case</param>
        /// <param name="ismForceGuid">Load Force GUID</param>
        /// <param name="ismMember">The IDA member</param>
        /// <param name="startPoint">The start point location of the load</param>
        /// <param name="endPoint">The end point location of the load</param>
        /// <param name="startForceVector">The start force magnitude of the load</param>
        /// <param name="startMomentVector">The start moment magnitude of the load</param>
        /// <param name="endForceVector">The end force magnitude of the load</param>
        /// <param name="endMomentVector">The end moment magnitude of the load</param>
        /// <returns>IIsmCurveForceMemberLoad</returns>
        private static IIsmCurveForceMemberLoad AddCurveForceToLoadCase(IIsmLoadCase ismLoadCase, string ismForceGuid, IIsmSpanningMember ismMember, Point startPoint, Point endPoint, Vector startForceVector, Vector startMomentVector, Vector endForceVector, Vector endMomentVector)
        {
            IIsmCurveForceMemberLoad curveForce = null;
            try
            {
                curveForce = ismLoadCase.AddCurveForce(ismMember, ismForceGuid);
                // The curve location is a straight segment from start to end. The force and moment
                // values are scaled by the Tekla-to-ISM force factor.
                curveForce.Location = (IIsmCurve3D)IsmDataHandler.Api.GeometryApi.NewLineSegment3D(PointMapper.TsToIsm(startPoint), PointMapper.TsToIsm(endPoint));
                curveForce.Force0 = PointMapper.TsToIsm(startForceVector, UomConverter.ForceConversionFactorFromTeklaToIsm);
                curveForce.Force1 = PointMapper.TsToIsm(endForceVector, UomConverter.ForceConversionFactorFromTeklaToIsm);
                curveForce.Moment0 = PointMapper.TsToIsm(startMomentVector, UomConverter.ForceConversionFactorFromTeklaToIsm);
                curveForce.Moment1 = PointMapper.TsToIsm(endMomentVector, UomConverter.ForceConversionFactorFromTeklaToIsm);
            }
            catch (Exception e)
            {
                // On failure the curve force created so far is still returned, possibly with only
                // some properties set.
                Logger.Error("cannot add line load", e);
            }
            return curveForce;
        }

        /// <summary>
        /// Compose the force vectors for a curve force upon an IDA member using the tekla load values
        /// </summary>
        /// <param name="memberLoads">The tekla load</param>
        /// <param name="localCoordinateSystem">The local CS of the tekla analysis part</param>
        /// <param name="startMomentVector">The start moment vector</param>
        /// <param name="endMomentVector">The end moment vector</param>
        /// <param name="startForceVector">The start force vector</param>
        /// <param name="endForceVector">The end force vector</param>
        /// <param name="memberLoadGroupId"></param>
        private static void ComposeVectorsForLineLoadFromMemberLoads(List<AnalysisDecomposedMemberLoad> memberLoads, CoordinateSystem localCoordinateSystem,
                                                                      out Vector startMomentVector, out Vector endMomentVector, out Vector startForceVector, out Vector endForceVector, out Tekla.Structures.Identifier memberLoadGroupId)
        {
            startMomentVector = new Vector();
            endMomentVector = new Vector();
            startForceVector = new Vector();
            endForceVector = new Vector();
            memberLoadGroupId = null;
            foreach (var memberLoad in memberLoads)
            {
                // Only loads flagged as local are rotated through localCoordinateSystem. All
                // others are added as global components.
                bool isLocalCoordinate = memberLoad.CSCode == Tekla.Structures.Analysis.AnalysisDecomposedLoad.LoadCoordinateEnum.LOAD_COORD_SYSTEM_LOCAL;
                // Each load overwrites this, so the last load in the list sets the load group.
                memberLoadGroupId = memberLoad.ModelLoadGroupID;
                switch (memberLoad.AnalysisLoadType)
                {
                    case Tekla.Structures.Analysis.AnalysisDecomposedLoad.AnalysisLoadTypeEnum.DECOMPOSED_LOAD_MOMENT_X:
                        startMomentVector = ResultVectorForce(startMomentVector, isLocalCoordinate, localCoordinateSystem, memberLoad.StartValue, 0, 0);
                        endMomentVector = ResultVectorForce(endMomentVector, isLocalCoordinate, localCoordinateSystem, memberLoad.EndValue, 0, 0);
                        break;
                    case Tekla.Structures.Analysis.AnalysisDecomposedLoad.AnalysisLoadTypeEnum.DECOMPOSED_LOAD_MOMENT_Y:
                        startMomentVector = ResultVectorForce(startMomentVector, isLocalCoordinate, localCoordinateSystem, 0, memberLoad.StartValue, 0);
                        endMomentVector = ResultVectorForce(endMomentVector, isLocalCoordinate, localCoordinateSystem, 0, memberLoad.EndValue, 0);
                        break;
                    case Tekla.Structures.Analysis.AnalysisDecomposedLoad.AnalysisLoadTypeEnum.DECOMPOSED_LOAD_MOMENT_Z:
                        startMomentVector = ResultVectorForce(startMomentVector, isLocalCoordinate, localCoordinateSystem, 0, 0, memberLoad.StartValue);
                        endMomentVector = ResultVectorForce(endMomentVector, isLocalCoordinate, localCoordinateSystem, 0, 0, memberLoad.EndValue);
                        break;
                    case Tekla.Structures.Analysis.AnalysisDecomposedLoad.AnalysisLoadTypeEnum.DECOMPOSED_LOAD_X:
                        startForceVector = ResultVectorForce(startForceVector, isLocalCoordinate, localCoordinateSystem, memberLoad.StartValue, 0, 0);
                        endForceVector = ResultVectorForce(endForceVector, isLocalCoordinate, localCoordinateSystem, memberLoad.EndValue, 0, 0);
                        break;
                    case Tekla.Structures.Analysis.AnalysisDecomposedLoad.AnalysisLoadTypeEnum.DECOMPOSED_LOAD_Y:
                        startForceVector = ResultVectorForce(startForceVector, isLocalCoordinate, localCoordinateSystem, 0, memberLoad.StartValue, 0);
                        endForceVector = ResultVectorForce(endForceVector, isLocalCoordinate, localCoordinateSystem, 0, memberLoad.EndValue, 0);
                        break;
                    case Tekla.Structures.Analysis.AnalysisDecomposedLoad.AnalysisLoadTypeEnum.DECOMPOSED_LOAD_Z:
                        startForceVector = ResultVectorForce(startForceVector, isLocalCoordinate, localCoordinateSystem, 0, 0, memberLoad.StartValue);
                        endForceVector = ResultVectorForce(endForceVector, isLocalCoordinate, localCoordinateSystem, 0, 0, memberLoad.EndValue);
                        break;

                    // Linear variants are composed exactly like the uniform ones: start and end
                    // values per axis, added into the same vectors.
                    case Tekla.Structures.Analysis.AnalysisDecomposedLoad.AnalysisLoadTypeEnum.DECOMPOSED_LOAD_MOMENT_X_LIN:
                        startMomentVector = ResultVectorForce(startMomentVector, isLocalCoordinate, localCoordinateSystem, memberLoad.StartValue, 0, 0);
                        endMomentVector = ResultVectorForce(endMomentVector, isLocalCoordinate, localCoordinateSystem, memberLoad.EndValue, 0, 0);
                        break;
                    case Tekla.Structures.Analysis.AnalysisDecomposedLoad.AnalysisLoadTypeEnum.DECOMPOSED_LOAD_MOMENT_Y_LIN:
                        startMomentVector = ResultVectorForce(startMomentVector, isLocalCoordinate, localCoordinateSystem, 0, memberLoad.StartValue, 0);
                        endMomentVector = ResultVectorForce(endMomentVector, isLocalCoordinate, localCoordinateSystem, 0, memberLoad.EndValue, 0);
                        break;
                    case Tekla.Structures.Analysis.AnalysisDecomposedLoad.AnalysisLoadTypeEnum.DECOMPOSED_LOAD_MOMENT_Z_LIN:
                        startMomentVector = ResultVectorForce(startMomentVector, isLocalCoordinate, localCoordinateSystem, 0, 0, memberLoad.StartValue);
                        endMomentVector = ResultVectorForce(endMomentVector, isLocalCoordinate, localCoordinateSystem, 0, 0, memberLoad.EndValue);
                        break;
                    case Tekla.Structures.Analysis.AnalysisDecomposedLoad.AnalysisLoadTypeEnum.DECOMPOSED_LOAD_X_LIN:
                        startForceVector = ResultVectorForce(startForceVector, isLocalCoordinate, localCoordinateSystem, memberLoad.StartValue, 0, 0);
                        endForceVector = ResultVectorForce(endForceVector, isLocalCoordinate, localCoordinateSystem, memberLoad.EndValue, 0, 0);
                        break;
                    case Tekla.Structures.Analysis.AnalysisDecomposedLoad.AnalysisLoadTypeEnum.DECOMPOSED_LOAD_Y_LIN:
                        startForceVector = ResultVectorForce(startForceVector, isLocalCoordinate, localCoordinateSystem, 0, memberLoad.StartValue, 0);
                        endForceVector = ResultVectorForce(endForceVector, isLocalCoordinate, localCoordinateSystem, 0, memberLoad.EndValue, 0);
                        break;
                    case Tekla.Structures.Analysis.AnalysisDecomposedLoad.AnalysisLoadTypeEnum.DECOMPOSED_LOAD_Z_LIN:
                        startForceVector = ResultVectorForce(startForceVector, isLocalCoordinate, localCoordinateSystem, 0, 0, memberLoad.StartValue);
                        endForceVector = ResultVectorForce(endForceVector, isLocalCoordinate, localCoordinateSystem, 0, 0, memberLoad.EndValue);
                        break;
                }
            }
        }

        /// <summary>
        /// Compose the magnitude vectors for an area point force upon an IDA model element
        /// </summary>
        /// <param name="localCoordinateSystem">The local CS of the tekla analysis part</param>
        /// <param name="force">The force magnitude of the point load</param>
        /// <param name="direction">The direction of the point load, if it's a force or a moment</param>
        /// <returns>The result Vector value for the point load</returns>
        private static Vector ComposeVectorForAreaPointLoad(CoordinateSystem localCoordinateSystem, double force, AnalysisDecomposedLoad.AnalysisDecomposedLoadDirectionEnum direction)
        {
            var resultingVector = new Vector(0, 0, 0);
            switch (direction)
            {
                // Moments are converted through the local coordinate system, while forces are
                // written straight into global components. Each call sets a single component, and
                // nothing is accumulated.
                case AnalysisDecomposedLoad.AnalysisDecomposedLoadDirectionEnum.DECOMPOSED_LOAD_MOMENT_X:
                    resultingVector = ResultVectorForce(resultingVector, true, localCoordinateSystem, force, 0, 0);
                    break;
                case AnalysisDecomposedLoad.AnalysisDecomposedLoadDirectionEnum.DECOMPOSED_LOAD_MOMENT_Y:
                    resultingVector = ResultVectorForce(resultingVector, true, localCoordinateSystem, 0, force, 0);
                    break;
                case AnalysisDecomposedLoad.AnalysisDecomposedLoadDirectionEnum.DECOMPOSED_LOAD_MOMENT_Z:
                    resultingVector = ResultVectorForce(resultingVector, true, localCoordinateSystem, 0, 0, force);
                    break;
                case AnalysisDecomposedLoad.AnalysisDecomposedLoadDirectionEnum.DECOMPOSED_LOAD_X:
                    resultingVector.X = force;
                    break;
                case AnalysisDecomposedLoad.AnalysisDecomposedLoadDirectionEnum.DECOMPOSED_LOAD_Y:
                    resultingVector.Y = force;
                    break;
                case AnalysisDecomposedLoad.AnalysisDecomposedLoadDirectionEnum.DECOMPOSED_LOAD_Z:
                    resultingVector.Z = force;
                    break;
            }
            return resultingVector;
        }

        #endregion
        #region Data Members

        /// <summary>
        /// Logger instance
        /// </summary>
        private static readonly log4net.ILog Logger =
            log4net.LogManager.GetLogger(typeof(LoadMapper));

        /// <summary>
        /// Tolerance used when attaching nodal loads
        /// </summary>
        private static double tolerance = 0.001;

        #endregion
    }
}
