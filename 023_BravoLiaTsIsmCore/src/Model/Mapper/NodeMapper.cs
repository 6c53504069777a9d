using System;
using System.Collections.Generic;

using BravoLia.TsIsmCore.Util;
using Bentley.Structural.Ism.Api_5_0;

using log4net;
using Tekla.Structures.Analysis;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;

namespace BravoLia.TsIsmCore.Model.Mapper
{
	/// <summary>
	/// NodeMapper class implements conversion from a Tekla Structures AnalysisNode object into an ISM IsmPointSupport object and vice-versa.
	/// </summary>
	public class NodeMapper
	{
		//Singleton class to get log output (see log4net NuGet)
		private static readonly ILog Logger = LogManager.GetLogger(typeof(NodeMapper));

        #region Constants

        /// <summary>Node connectivity tolerance</summary>
        public const double ConnectivityTolerance = 0.5;
        /// <summary>Node merging tolerance</summary>
        public const double NodeMergingTolerance = 0.1;
        /// <summary>Node member separation factor</summary>
        public const double NodeMemberSeparationFactor = 1.0;

        #endregion //Constants


        /// <summary>
        /// Converts a Tekla Structures AnalysisNode object into an ISM IsmPointSupport object
        /// </summary>
        /// <param name="tsModel">Tekla Structures Model object</param>
        /// <param name="ismModel">ISM Model object</param>
        /// <param name="tsObj">Tekla Structures AnalysisNode object</param>
        /// <param name="belongingParts">List of Tekla Structures ModelObject objects</param>
        /// <returns>ISM IsmPointSupport conversion from Tekla Structures object</returns>
        public static IIsmPointSupport TsToIsm(Tekla.Structures.Model.Model tsModel, IIsmModel ismModel, AnalysisNode tsObj, List<ModelObject> belongingParts)
        {
            //get respective guid
            string tsGuid = tsModel.GetGUIDByIdentifier(tsObj.ID);
            string ismGuid = null;
            ismGuid = GuidMapper.GetIsmNodeGuidByTeklaGuid(tsGuid);

            // A null ismGuid means this node has no mapping yet. The new point support's Id is
            // then recorded, so the next export reuses that guid.
            IIsmPointSupport ismNode = ismModel.AddPointSupport(ismGuid);
            if (ismGuid == null)
                GuidMapper.AddNodeMapping(tsGuid, ismNode.Id);

            // This 0.001 and the 1000 used in the reverse direction must stay reciprocal (0.001 ×
            // 1000 = 1), so a round trip keeps the position.
            ismNode.Location = PointMapper.TsToIsm(tsObj.Position, 0.001);
                        
            Tekla.Structures.Geometry3d.CoordinateSystem nodeCoordSystem = tsObj.CoordinateSystem;
            //get the normal vector perpendicular to the surface (X,Y) plane and the other one perpendicular to that one
            Tekla.Structures.Geometry3d.Vector r1 = nodeCoordSystem.AxisX; //best align
            // X cross Y gives the normal of the local XY plane. Z cross X then gives a vector in
            // that plane perpendicular to X, even when X and Y are not exactly perpendicular.
            Tekla.Structures.Geometry3d.Vector r2 = nodeCoordSystem.AxisX.Cross(nodeCoordSystem.AxisY); //the normal vector
            Tekla.Structures.Geometry3d.Vector s = r2.Cross(r1);

            Bentley.Structural.Ism.Api_5_0.IIsmPoint3D ismr1 = PointMapper.TsToIsm(r1, 0.001);
            // The second axis passed on is s, not the normal r2.
            Bentley.Structural.Ism.Api_5_0.IIsmPoint3D ismr2 = PointMapper.TsToIsm(s, 0.001);

            // Cross products scale with the lengths and the angle of their inputs, so both axes
            // are normalized before they are handed to SetRAxisSAxis.
            ismr1 = ismr1.UnitVector();
            ismr2 = ismr2.UnitVector();

            ismNode.SetRAxisSAxis(ismr1, ismr2);

            int i = 0;
            //set spring rigidity on each direction
            foreach (double springRigidity in tsObj.Support.Spring)
            {
                // Spring[i] pairs with Support[i]. Indices 0–2 are translations along R, S and T,
                // and 3–5 are rotations about them. Stiffness is copied only where that direction
                // is SPRING, and entries past index 5 are ignored.
                switch (i) {
                    case 0: if (tsObj.Support.Support[0] == AnalysisSupport.SupportEnum.SPRING) ismNode.RAxisTranslationStiffness = springRigidity; break;
                    case 1: if (tsObj.Support.Support[1] == AnalysisSupport.SupportEnum.SPRING) ismNode.SAxisTranslationStiffness = springRigidity; break;
                    case 2: if (tsObj.Support.Support[2] == AnalysisSupport.SupportEnum.SPRING) ismNode.TAxisTranslationStiffness = springRigidity; break;
                    case 3: if (tsObj.Support.Support[3] == AnalysisSupport.SupportEnum.SPRING) ismNode.RAxisRotationStiffness = springRigidity; break;
                    case 4: if (tsObj.Support.Support[4] == AnalysisSupport.SupportEnum.SPRING) ismNode.SAxisRotationStiffness = springRigidity; break;
                    case 5: if (tsObj.Support.Support[5] == AnalysisSupport.SupportEnum.SPRING) ismNode.TAxisRotationStiffness = springRigidity; break;
                }
                i++;
            }
            i = 0;
            foreach (AnalysisSupport.SupportEnum support in tsObj.Support.Support)
            {
                switch (i)
                {
                    // SPRING sets Fixed to true and FullyFixed to false. FIXED sets both Fixed and
                    // FullyFixed to true, and any other value sets both to false.
                    case 0: if (support != AnalysisSupport.SupportEnum.SPRING)
                        {
                            ismNode.RAxisTranslationFixed = (support == AnalysisSupport.SupportEnum.FIXED); ismNode.RAxisTranslationFullyFixed = (support == AnalysisSupport.SupportEnum.FIXED);
                        }
                        else { ismNode.RAxisTranslationFixed = true; ismNode.RAxisTranslationFullyFixed = false; }
                        break;
                    case 1:
                        if (support != AnalysisSupport.SupportEnum.SPRING)
                        {
                            ismNode.SAxisTranslationFixed = (support == AnalysisSupport.SupportEnum.FIXED); ismNode.SAxisTranslationFullyFixed = (support == AnalysisSupport.SupportEnum.FIXED);
                        }
                        else { ismNode.SAxisTranslationFixed = true; ismNode.SAxisTranslationFullyFixed = false; }
                        break;
                    case 2:
                        if (support != AnalysisSupport.SupportEnum.SPRING)
                        {
                            ismNode.TAxisTranslationFixed = (support == AnalysisSupport.SupportEnum.FIXED); ismNode.TAxisTranslationFullyFixed = (support == AnalysisSupport.SupportEnum.FIXED);
                        }
                        else { ismNode.TAxisTranslationFixed = true; ismNode.TAxisTranslationFullyFixed = false; }
                        break;
                    case 3: if (support != AnalysisSupport.SupportEnum.SPRING)
                        {
                            ismNode.RAxisRotationFixed = (support == AnalysisSupport.SupportEnum.FIXED); ismNode.RAxisRotationFullyFixed = (support == AnalysisSupport.SupportEnum.FIXED);
                        }
                        else { ismNode.RAxisRotationFixed = true; ismNode.RAxisRotationFullyFixed = false; }
                        break;
                    case 4: if (support != AnalysisSupport.SupportEnum.SPRING)
                        {
                            ismNode.SAxisRotationFixed = (support == AnalysisSupport.SupportEnum.FIXED); ismNode.SAxisRotationFullyFixed = (support == AnalysisSupport.SupportEnum.FIXED);
                        }
                        else { ismNode.SAxisRotationFixed = true; ismNode.SAxisRotationFullyFixed = false; }
                        break;
                    case 5: if (support != AnalysisSupport.SupportEnum.SPRING)
                        {
                            ismNode.TAxisRotationFixed = (support == AnalysisSupport.SupportEnum.FIXED); ismNode.TAxisRotationFullyFixed = (support == AnalysisSupport.SupportEnum.FIXED);
                        }
                        else { ismNode.TAxisRotationFixed = true; ismNode.TAxisRotationFullyFixed = false; }
                        break;

                }
                i++;
            }

            return ismNode;

        }


        /// <summary>
        /// Converts an update in an ISM IsmPointSupport object into a Tekla Structures AnalysisNode object 
        /// </summary>
        /// <param name="tsAnalysisModel">Tekla Structures AnalysisModel object</param>
        /// <param name="tsAnalysis">Tekla Structures Analysis object</param>
        /// <param name="ismObj">ISM IsmPointSupport object with updates</param>
        /// <param name="tsObj">Tekla Structures AnalysisNode object to be updated</param>
        /// <returns>Updated Tekla Structures AnalysisNode object</returns>
        public static AnalysisNode IsmToTsUpdate(AnalysisModel tsAnalysisModel,
            Tekla.Structures.Analysis.Analysis tsAnalysis,
            IIsmPointSupport ismObj,
            AnalysisNode tsObj)
        {
            // Returns null when either argument is null. After a failed update it still returns
            // tsObj; the failure shows up only in the log and the message center.
            if (ismObj == null || tsObj == null)
                return null;

            try
            {
                IsmToTsInsertOrUpdate(tsAnalysisModel, ismObj, tsObj);
            }
            catch (Exception exc)
            {
                Logger.Error("node update error", exc);
                ConversionMessageCenter.AddErrorMessage(new ConversionMessageInfo(ismObj.Id, ConversionMessageObjectType.NODE, ConversionMessageUseCase.UPDATE));
            }

            return tsObj;
        }

        /// <summary>
        /// Converts an Insert in an ISM IsmPointSupport object into a Tekla Structures AnalysisNode object
        /// </summary>
        /// <param name="tsModel">Tekla Structures Model object</param>
        /// <param name="tsAnalysisModel">Tekla Structures AnalysisModel object</param>
        /// <param name="analysis">Tekla Structures Analysis object</param>
        /// <param name="ismObj">ISM IsmPointSupport to be replicated in Tekla Structures</param>
        /// <returns>The Tekla Structures AnalysisNode conversion from ISM IsmPointSupport object</returns>
		public static AnalysisNode IsmToTsInsert(Tekla.Structures.Model.Model tsModel,
            AnalysisModel tsAnalysisModel,
            Tekla.Structures.Analysis.Analysis analysis,
            IIsmPointSupport ismObj)
        {
            if (ismObj == null)
                return null;

            bool analysisObjCreated = false;

            //verify if there's already a node in that same position and it's guids match
            Tekla.Structures.Geometry3d.Point nodePoint = PointMapper.IsmToTs(ismObj.Location, 1000d);
            // Reuse any node already within 0.001 of this position rather than inserting a second
            // node at the same place; if the lookup fails it returns null and a new node is
            // created.
            AnalysisNode tsObj = GetNodeByPosition(tsAnalysisModel, nodePoint);
            
            if (tsObj != null)
            {
                string tsExistingNodeGuid = tsModel.GetGUIDByIdentifier(tsObj.ID);
                // Remove the existing node's old mapping first, so its Tekla guid maps only to
                // this ISM id afterwards.
                GuidMapper.RemoveNodeMappingByTeklaId(tsExistingNodeGuid);
                GuidMapper.AddNodeMapping(tsExistingNodeGuid, ismObj.Id);

                //update TS BFR properties
                IsmToTsInsertOrUpdate(tsAnalysisModel, ismObj, tsObj);
                tsObj.Modify();
            }
            else
            {
                //create new element in TS
                tsObj = new AnalysisNode();
                (tsObj as AnalysisObject).AnalysisModelName = (tsAnalysisModel as AnalysisObject).AnalysisModelName;    

                //set Supports as user supports to avoid regeneration of supports
                (tsObj as AnalysisNode).IsUserNode = true;

                // The node must be inserted before it is filled, because the update ends with
                // Modify and the new ID is needed for the guid below.
                try {
                    (tsObj as AnalysisNode).Insert();

                    IsmToTsInsertOrUpdate(tsAnalysisModel, ismObj, tsObj);

                    analysisObjCreated = true;
                }
                catch (ArgumentException exc)
                {
                    //analysis not created
                    Logger.Error("node insertion failed", exc);
                    analysisObjCreated = false;
                    // Only ArgumentException is caught here. The failure is recorded, null is
                    // returned and no mapping is added.
                    ConversionMessageCenter.AddErrorMessage(new ConversionMessageInfo(ismObj.Id, ConversionMessageObjectType.NODE, ConversionMessageUseCase.CREATION));
                    return null;
                }

                if (analysisObjCreated)
                {
                    // The guid is read only after Insert has given the node its ID.
                    string newTsGuid = tsModel.GetGUIDByIdentifier(tsObj.ID);
                    GuidMapper.AddNodeMapping(newTsGuid, ismObj.Id);
                }
            }            

            return tsObj;
        }


        private static void IsmToTsInsertOrUpdate(AnalysisModel tsAnalysisModel, IIsmPointSupport ismObj, AnalysisNode tsObj)
        {
            tsObj.Position = new Vector(PointMapper.IsmToTs(ismObj.Location, 1000d));

            // All six stiffnesses are written whatever the support kind; a missing value becomes
            // 0.
            tsObj.Support.Spring[0] = ismObj.RAxisTranslationStiffness ?? 0d;
            tsObj.Support.Spring[1] = ismObj.SAxisTranslationStiffness ?? 0d;
            tsObj.Support.Spring[2] = ismObj.TAxisTranslationStiffness ?? 0d;
            tsObj.Support.Spring[3] = ismObj.RAxisRotationStiffness ?? 0d;
            tsObj.Support.Spring[4] = ismObj.SAxisRotationStiffness ?? 0d;
            tsObj.Support.Spring[5] = ismObj.TAxisRotationStiffness ?? 0d;

            // The flags are nullable, so null counts as not fixed. FullyFixed maps to FIXED, Fixed
            // alone maps to SPRING, and otherwise the direction is FREE.
            if (ismObj.RAxisTranslationFullyFixed == true)
                tsObj.Support.Support[0] = AnalysisSupport.SupportEnum.FIXED;
            else if (ismObj.RAxisTranslationFixed == true)
                tsObj.Support.Support[0] = AnalysisSupport.SupportEnum.SPRING;
            else
                tsObj.Support.Support[0] = AnalysisSupport.SupportEnum.FREE;

            if (ismObj.SAxisTranslationFullyFixed == true)
                tsObj.Support.Support[1] = AnalysisSupport.SupportEnum.FIXED;
            else if (ismObj.SAxisTranslationFixed == true)
                tsObj.Support.Support[1] = AnalysisSupport.SupportEnum.SPRING;
            else
                tsObj.Support.Support[1] = AnalysisSupport.SupportEnum.FREE;

            if (ismObj.TAxisTranslationFullyFixed == true)
                tsObj.Support.Support[2] = AnalysisSupport.SupportEnum.FIXED;
            else if (ismObj.TAxisTranslationFixed == true)
                tsObj.Support.Support[2] = AnalysisSupport.SupportEnum.SPRING;
            else
                tsObj.Support.Support[2] = AnalysisSupport.SupportEnum.FREE;

            if (ismObj.RAxisRotationFullyFixed == true)
                tsObj.Support.Support[3] = AnalysisSupport.SupportEnum.FIXED;
            else if (ismObj.RAxisRotationFixed == true)
                tsObj.Support.Support[3] = AnalysisSupport.SupportEnum.SPRING;
            else
                tsObj.Support.Support[3] = AnalysisSupport.SupportEnum.FREE;

            if (ismObj.SAxisRotationFullyFixed == true)
                tsObj.Support.Support[4] = AnalysisSupport.SupportEnum.FIXED;
            else if (ismObj.SAxisRotationFixed == true)
                tsObj.Support.Support[4] = AnalysisSupport.SupportEnum.SPRING;
            else
                tsObj.Support.Support[4] = AnalysisSupport.SupportEnum.FREE;

            if (ismObj.TAxisRotationFullyFixed == true)
                tsObj.Support.Support[5] = AnalysisSupport.SupportEnum.FIXED;
            else if (ismObj.TAxisRotationFixed == true)
                tsObj.Support.Support[5] = AnalysisSupport.SupportEnum.SPRING;
            else
                tsObj.Support.Support[5] = AnalysisSupport.SupportEnum.FREE;

            //set Support as user support to avoid regeneration of support
            (tsObj as AnalysisNode).IsUserSupport = true;

            // This commits the position, springs, supports and the user-support flag together.
            tsObj.Modify();
        }


        /// <summary>
        /// Gets the existing node that matches the given position.
        /// </summary>
        /// <param name="tsAnalysisModel">The Tekla Structures analysis model</param>
        /// <param name="nodePoint">The node point</param>
        /// <returns></returns>
        private static AnalysisNode GetNodeByPosition(AnalysisModel tsAnalysisModel, Point nodePoint)
        {
            // Stays null when no node matches or when the enumeration throws.
            AnalysisNode existingNode = null;
            try
            {
                var analysis = new Tekla.Structures.Analysis.Analysis();
                AnalysisObjectEnumerator objEnumerator = analysis.GetAnalysisObjectSelector().GetAllObjectsWithType(AnalysisObject.AnalysisObjectEnum.NODE, tsAnalysisModel.AnalysisModelName);
                while (objEnumerator.MoveNext()) {
                    AnalysisNode node = objEnumerator.Current as AnalysisNode;
                    Point nodePnt = node.Position;

                    // The tolerance is in Tekla units and the comparison is strict. The first node
                    // found within it is returned.
                    if (Distance.PointToPoint(nodePnt, nodePoint) < 0.001) {
                        return node;
                    }
                }
            }
            catch (Exception exc)
            {
                Logger.Error("error during analysis node retrieve", exc);
            }
            return existingNode;
        }
    }
}
