/*
 * Converts a straight beam or polybeam whose catalog profile is an I, C/U, T, rectangular hollow,
 * angle or box girder shape into separate plate parts, then moves its bolts, cuts, marks, user
 * attributes and welds onto those plates and deletes the original. A public main method checks the
 * part, saves the current work plane, runs the creation path, restores the plane and commits. The
 * creation path reads a snapshot of the part and its associative objects, explodes its components,
 * records its polygon welds, builds the plates, copies identity data, reinserts associative
 * objects, rebuilds welds, and deletes the original only when plate creation reports success.
 * Straight beams are laid out here from report values in a coordinate system built on the beam's
 * own axes, while polybeams are handed to per-profile creator classes. The static WorkingModel and
 * WorkingModelObjectSelector are shared by every method and must be assigned before any call.
 */
using System.Collections.Generic;
using Tekla.Structures.Model;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model.UI;
using Operation = Tekla.Structures.Model.Operations.Operation;
using ModelObjectSelector = Tekla.Structures.Model.UI.ModelObjectSelector;
using PlateBeamConvertorCreatePlateForBoxGirderProfile = PlatesFromBuiltUpSection.PlateBeamConvertorCreatePlateForBoxGirderProfile;
using System;
using System.Collections;
using Tekla.Structures.Catalogs;
using Tekla.Structures;
using Tekla.Structures.Model.Operations;
using static PlateBeamConverter.LocalizationTools;
using System.Threading;

namespace PlateBeamConverter
{
    /// <summary>
    /// Stateless apart from the two static properties below, so every call works on whichever model
    /// and selector were assigned last.
    /// </summary>
    public static class PlateBeamConverterTools
    {
        #region Properties

        /// <summary>
        /// Model through which every read, insert, work-plane switch, selection lookup and commit
        /// in this class goes; no method here checks it for null, so it must be set before the
        /// first call.
        /// </summary>
        public static Model WorkingModel { get; set; }
        /// <summary>
        /// UI selector whose Select call sets the current model selection; the macro helpers use it
        /// to choose the objects their macros act on.
        /// </summary>
        public static ModelObjectSelector WorkingModelObjectSelector { get; set; }

        #endregion

        #region Public methods

        /// <summary>
        /// Entry point for a straight beam. Returns true only when the profile belongs to a
        /// supported family and its plates were created. A null beam or one whose identifier ID is
        /// 0 returns false with no message; an unsupported profile adds a localized message
        /// carrying the part ID and returns false without touching the model.
        /// </summary>
        public static bool CreateBuiltUpSectionPlatesMainMethod(Beam selectedBeam, ProfileProperties platesProperties)
        {
            bool supportedProfileTypes = false;
            if (selectedBeam != null && selectedBeam.Identifier.ID != 0)
            {
                if (IsSelectedPartProfileOneOfTheSupporterdProfiles(selectedBeam))
                {
                    // The creation path makes the beam's own coordinate system the work plane and
                    // leaves it active, so the caller's plane is captured here and put back right
                    // after creation.
                    var originalTransformationPlane = WorkingModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();
                    supportedProfileTypes = CreateSupportedProfilePlateBeams(selectedBeam, platesProperties);
                    WorkingModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(originalTransformationPlane);
                    // Commit runs whether creation returned true or false, so every change made by
                    // the steps that did run is written to the model.
                    WorkingModel.CommitChanges();
                }
                else
                {
                    var message = LocalizationTools.Localization.GetText("albl_Selected_part_with_ID");
                    var message2 = LocalizationTools.Localization.GetText("albl_is_not_I_U_C_M_L_or_T_profile_type");
                    // The message is the first localized fragment, the numeric ID and the second
                    // fragment joined with no separators added.
                    Utility.MessageList.Add($"{message}{selectedBeam.Identifier.ID}{message2}");
                }
            }

            return supportedProfileTypes;
        }

        /// <summary>
        /// Polybeam twin of the beam entry point: same null, ID and family checks and the same
        /// message, routed to the polybeam creation path.
        /// </summary>
        public static bool CreateBuiltUpSectionPlatesMainMethod(PolyBeam selectedPolyBeam, ProfileProperties platesProperties)
        {
            bool supportedProfileTypes = false;

            if (selectedPolyBeam != null && selectedPolyBeam.Identifier.ID != 0)
            {
                if (IsSelectedPartProfileOneOfTheSupporterdProfiles(selectedPolyBeam))
                {
                    // Captured and restored around creation as in the beam overload, so whatever
                    // plane the nested steps leave behind does not reach the caller.
                    var originalTransformationPlane = WorkingModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();
                    supportedProfileTypes = CreateSupportedProfilePlatePolyBeams(selectedPolyBeam, platesProperties);
                    WorkingModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(originalTransformationPlane);
                    WorkingModel.CommitChanges();
                }
                else
                {
                    var message = LocalizationTools.Localization.GetText("albl_Selected_part_with_ID");
                    var message2 = LocalizationTools.Localization.GetText("albl_is_not_I_U_C_M_L_or_T_profile_type");
                    Utility.MessageList.Add($"{message}{selectedPolyBeam.Identifier.ID}{message2}");
                }
            }

            return supportedProfileTypes;
        }

        /// <summary>
        /// Returns, through the out list, the enumerator's non-null objects with duplicates removed
        /// by GUID, keeping the first occurrence in enumeration order. No type test is made here,
        /// so every non-null object is kept once whatever its type. Example: an enumeration A, B, A
        /// gives the list [A, B]; an empty enumeration gives an empty list, never null.
        /// </summary>
        public static void EliminateDuplicatesAndNotBeamsOrPolyBeams(ModelObjectEnumerator selectedPartsEnumIn, out List<ModelObject> verifiedPartsListOut)
        {
            var verifiedPartsListLoc = new List<ModelObject>();
            var modelObjectsGuid = new List<string>();
            // Reset lets an enumerator that was already walked be passed in; iteration then starts
            // from its first object again.
            selectedPartsEnumIn.Reset();
            while (selectedPartsEnumIn.MoveNext())
            {
                var modelObject = selectedPartsEnumIn.Current;
                if (modelObject != null)
                {
                    var jointGuid = modelObject.Identifier.GUID.ToString();
                    // GUID strings are compared, so two entries for the same model object count as
                    // one even when they are different instances.
                    if (!modelObjectsGuid.Contains(jointGuid))
                    {
                        verifiedPartsListLoc.Add(modelObject);
                        modelObjectsGuid.Add(jointGuid);
                    }
                }
            }

            verifiedPartsListOut = verifiedPartsListLoc;
        }

        /// <summary>
        /// Re-reads each object from the model by its identifier and makes the ones found the
        /// current UI selection. Objects the model does not return are left out without a message.
        /// RunExplodeComponentMacro uses this to choose the components the callback works on.
        /// </summary>
        public static void SelectJointInModel(List<ModelObject> modelObject)
        {
            var arrayListJointInModel = new ArrayList();
            foreach (ModelObject joint in modelObject)
            {
                var selectedJoint = WorkingModel.SelectModelObject(joint.Identifier);
                if (selectedJoint != null)
                    arrayListJointInModel.Add(selectedJoint);
            }

            WorkingModelObjectSelector.Select(arrayListJointInModel);
        }

        /// <summary>
        /// Polls the macro state every 10 ms and returns once no macro is running or after
        /// waitCount polls, whichever comes first. A waitCount of 10 bounds the sleeping at about
        /// 100 ms, and zero or a negative count returns at once. The caller is not told whether the
        /// macro actually finished.
        /// </summary>
        public static void WaitForMacro(int waitCount)
        {
            while (Operation.IsMacroRunning() && waitCount > 0)
            {
                waitCount--;
                Thread.Sleep(10);
            }
        }
        #endregion

        #region Private methods

        #region AssociativeObjects

        /// <summary>
        /// Reattaches the original beam's bolts and cuts to the new plates, dispatching on the
        /// runtime class name. Bolt groups are remapped with the beam snapshot; boolean parts, cut
        /// planes, edge chamfers and fittings are inserted against the list of plates; any other
        /// class is skipped. The flag returned is the result of the last object that matched a
        /// case.
        /// </summary>
        private static bool InsertAssociativeObjects(List<ModelObject> associativeObjectsList, List<ModelObject> createdPlatesList, OriginalBeamProperties originalBeamProperties)
        {
            // Starts false, and the caller only calls with a non-empty list, so a list holding
            // only unmatched classes still reports failure and triggers the failure message.
            bool associativeObjectInserted = false;
            foreach (var associativeObject in associativeObjectsList)
            {
                if (associativeObject != null)
                {
                    // The name is the concrete class name, so only these exact classes match; a
                    // subclass with another name falls through and is ignored.
                    var modelObject = associativeObject.GetType().Name;
                    switch (modelObject)
                    {

                        case "BoltArray":
                        case "BoltCircle":
                        case "BoltXYList":
                            // BoltArray, BoltCircle and BoltXYList all derive from BoltGroup,
                            // which the remap call takes together with the original geometry
                            // snapshot.
                            associativeObjectInserted = AssociativeObjectsInsertion.ReMapObjects((BoltGroup)associativeObject, createdPlatesList, originalBeamProperties);
                            break;
                        case "BooleanPart":
                            associativeObjectInserted = AssociativeObjectsInsertion.InsertObjects((BooleanPart)associativeObject, createdPlatesList);
                            break;
                        case "CutPlane":
                        case "EdgeChamfer":
                        case "Fitting":
                            // CutPlane, EdgeChamfer and Fitting share the Boolean base class, so
                            // one overload handles all three; BooleanPart uses its own overload
                            // above.
                            associativeObjectInserted = AssociativeObjectsInsertion.InsertObjects((Tekla.Structures.Model.Boolean)associativeObject, createdPlatesList);
                            break;
                    }
                }
            }

            return associativeObjectInserted;
        }

        /// <summary>
        /// Polybeam twin of the method above; only the bolt remap differs, receiving the polybeam
        /// snapshot, and the flag follows the same last-match rule.
        /// </summary>
        private static bool InsertAssociativeObjects(List<ModelObject> associativeObjectsList, List<ModelObject> createdPlatesList, OriginalPolyBeamProperties originalPolyBeamProperties)
        {
            bool associativeObjectInserted = false;
            foreach (var associativeObject in associativeObjectsList)
            {
                if (associativeObject != null)
                {
                    var modelObject = associativeObject.GetType().Name;
                    switch (modelObject)
                    {
                        case "BoltArray":
                        case "BoltCircle":
                        case "BoltXYList":
                            associativeObjectInserted = AssociativeObjectsInsertion.ReMapObjects((BoltGroup)associativeObject, createdPlatesList, originalPolyBeamProperties);
                            break;
                        case "BooleanPart":
                            associativeObjectInserted = AssociativeObjectsInsertion.InsertObjects((BooleanPart)associativeObject, createdPlatesList);
                            break;
                        case "CutPlane":
                        case "EdgeChamfer":
                        case "Fitting":
                            associativeObjectInserted = AssociativeObjectsInsertion.InsertObjects((Tekla.Structures.Model.Boolean)associativeObject, createdPlatesList);
                            break;
                    }
                }
            }

            return associativeObjectInserted;
        }
        #endregion

        #region IdentifyProfileType
        /// <summary>
        /// Profile families this converter distinguishes. IdentifyPartType maps catalog profile
        /// kinds onto them and ProfileOther marks anything that is not converted. Public because
        /// the family is passed on to the weld helper that joins webs and flanges.
        /// </summary>
        public enum ProfileTypes
        {
            ProfileI = 0,

            ProfileCorU = 1,

            ProfileT = 2,

            ProfileRectangularHollowSection = 3,

            ProfileAngle = 4,

            ProfileBoxGirder = 5,

            ProfileOther = 6
        };

        private enum ProfileISubTypes
        {
            Normal = 0,

            Tapered = 1,

            TaperedWithUnequalFlanges = 2
        };

        /// <summary>
        /// True for every family except ProfileOther. The catalog lookup runs on each call, so it
        /// runs again later when GetProfileType is asked for the same part.
        /// </summary>
        private static bool IsSelectedPartProfileOneOfTheSupporterdProfiles(Part selectedPart)
        {
            bool supportedProfileType = false;
            var profileType = GetProfileTypeName(selectedPart);
            var partType = IdentifyPartType(profileType);
            if (partType == ProfileTypes.ProfileI 
                || partType == ProfileTypes.ProfileCorU 
                || partType == ProfileTypes.ProfileT 
                || partType == ProfileTypes.ProfileRectangularHollowSection 
                || partType == ProfileTypes.ProfileAngle 
                || partType == ProfileTypes.ProfileBoxGirder)
            {
                supportedProfileType = true;
            }
            
            return supportedProfileType;
        }

        /// <summary>
        /// Returns the same value IdentifyPartType gives for the part's catalog type: each named
        /// family maps to itself and anything else to ProfileOther.
        /// </summary>
        private static ProfileTypes GetProfileType(Part selectedPart)
        {
            ProfileTypes thisBeamType;
            var profileType = GetProfileTypeName(selectedPart);
            var partType = IdentifyPartType(profileType);
            if (partType == ProfileTypes.ProfileI)
            {
                thisBeamType = ProfileTypes.ProfileI;
            }
            else if (partType == ProfileTypes.ProfileCorU)
            {
                thisBeamType = ProfileTypes.ProfileCorU;
            }
            else if (partType == ProfileTypes.ProfileT)
            {
                thisBeamType = ProfileTypes.ProfileT;
            }
            else if (partType == ProfileTypes.ProfileRectangularHollowSection)
            {
                thisBeamType = ProfileTypes.ProfileRectangularHollowSection;
            }
            else if (partType == ProfileTypes.ProfileAngle)
            {
                thisBeamType = ProfileTypes.ProfileAngle;
            }
            else if (partType == ProfileTypes.ProfileBoxGirder)
            {
                thisBeamType = ProfileTypes.ProfileBoxGirder;
            }
            else
            {
                thisBeamType = ProfileTypes.ProfileOther;
            }

            return thisBeamType;
        }

        #endregion

        #region CreateSupportedProfilePlateBeams

        /// <summary>
        /// Straight-beam pipeline. Order matters: the snapshot, associative objects and component
        /// list are read before the components are exploded and before any plate exists; welds are
        /// recorded after the explosion; the original is deleted only after its associative objects
        /// and welds have been carried onto the plates, since they are read from it. When plate
        /// creation fails none of the later steps run and the original beam is kept.
        /// </summary>
        private static bool CreateSupportedProfilePlateBeams(Beam selectedBeam, ProfileProperties platesProperties)
        {
            OriginalBeamProperties originalBeamProperties;
            List<ModelObject> modelObjects = new List<ModelObject>();
            Tekla.Structures.Geometry3d.CoordinateSystem originalBeamCoordinateSystem;
            List<Welds.PolygonWeldInformationStruct> polygonWeldsInformationList = new List<Welds.PolygonWeldInformationStruct>();

            // Reading happens with the beam's own plane active; the coordinate system returned is
            // the one seen from the caller's plane and is reused for the plate layout.
            GetSelectedBeamPropertiesAndAssociativeObjectsInOriginalBeamsTransformationPlane(selectedBeam, out originalBeamProperties, out originalBeamCoordinateSystem);
            var plateBeamsGeneralCoordinateSystem = CreatePlateBeamsGeneralCoordinateSystem(originalBeamCoordinateSystem);
            // The subtype is derived for every family, not only I, because the height, flange and
            // web helpers consult it for all of them.
            var profileSubType = IdentifyIPartSubtype(originalBeamProperties);

            // Runs the explode callback on the recorded components, if there are any, before welds
            // are read.
            ExplodeComponentsFromSelectedBeam(originalBeamProperties);
            // Weld data is taken while the original still exists and is applied only after the
            // plates have been inserted.
            GetAllWeldsFromSelectedPartAndAddToInformationList(selectedBeam, ref polygonWeldsInformationList);
            var profileType = GetProfileType(selectedBeam);
            // Makes the beam-based system the work plane and leaves it active;
            // CreateBuiltUpSectionPlatesMainMethod restores the caller's plane afterwards.
            var platesCreated = CreatePlateBeams(platesProperties, originalBeamProperties, plateBeamsGeneralCoordinateSystem, profileType, profileSubType, ref modelObjects);
            if (platesCreated)
            {
                AddToCreatedPlatesUdaFildes(modelObjects, platesProperties, selectedBeam);
                InsertAssociativeObjectsMainMethod(originalBeamProperties, modelObjects);
                // The original's GUID goes along with the recorded polygon welds so the weld
                // helper can rebuild them on the new plates.
                Welds.WeldsAndPolygonWeldsToPlateBeams(modelObjects, polygonWeldsInformationList, originalBeamProperties.BeamIdentifierGuid);

                // A value of 0 switches this step on, as with the other YesNo flags read from
                // ProfileProperties in this class.
                if (platesProperties.WeldYesNo == 0)
                {
                    Welds.CreateWeldsBetweenWebAndFlangesMainMethod(profileType, modelObjects, platesProperties.WeldAttributes);
                }

                // Reached only after successful creation, so a failed conversion leaves the
                // original beam in the model.
                DeleteOriginalBeam(selectedBeam);
            }
            else
            {
                // Both a log line and a localized prompt; this prompt text comes from the Tekla
                // environment localization rather than LocalizationTools.
                Utility.MessageList.Add(
                    "CreateProfileIPlateBeams method fail: Plate beams not created");
                var text = Tekla.Structures.TeklaStructures.Environment.Localization.GetText("albl_PlateBeams_creation_failed");
                Operation.DisplayPrompt(text);
            }

            return platesCreated;
        }

        /// <summary>
        /// Polybeam pipeline in the same order as the straight one, except that reading does not
        /// switch planes and no subtype is derived, because the per-profile creator classes lay the
        /// plates out from the recorded polybeam snapshot.
        /// </summary>
        private static bool CreateSupportedProfilePlatePolyBeams(PolyBeam selectedPolyBeam,
            ProfileProperties platesProperties)
        {
            OriginalPolyBeamProperties originalPolyBeamProperties;
            List<ModelObject> modelObjects = new List<ModelObject>();
            Tekla.Structures.Geometry3d.CoordinateSystem originalPolyBeamCoordinateSystem;
            List<Welds.PolygonWeldInformationStruct> polygonWeldsInformationList = new List<Welds.PolygonWeldInformationStruct>();

            GetSelectedPolyBeamPropertiesAndAssociativeObjectsInOriginalBeamsTransformationPlane(selectedPolyBeam, out originalPolyBeamProperties, out originalPolyBeamCoordinateSystem);
            ProfileTypes profileType = GetProfileType(selectedPolyBeam);

            // Components recorded in the snapshot are exploded before the welds are read, as in
            // the straight pipeline.
            ExplodeComponentsFromSelectedBeam(originalPolyBeamProperties);
            GetAllWeldsFromSelectedPartAndAddToInformationList(selectedPolyBeam, ref polygonWeldsInformationList);
            // Success here depends on the creator classes, which report through the shared flag
            // handed to them by reference.
            var platesCreated = CreatePolyBeamsFromPlates(platesProperties, originalPolyBeamProperties, profileType, ref modelObjects);
            if (platesCreated)
            {
                AddToCreatedPlatesUdaFildes(modelObjects, platesProperties, selectedPolyBeam);
                InsertAssociativeObjectsMainMethod(originalPolyBeamProperties, modelObjects);
                Welds.WeldsAndPolygonWeldsToPlateBeams(modelObjects, polygonWeldsInformationList, originalPolyBeamProperties.PolyBeamIdentifierGuid);

                if (platesProperties.WeldYesNo == 0)
                {
                    Welds.CreateWeldsBetweenWebAndFlangesMainMethod(profileType, modelObjects, platesProperties.WeldAttributes);
                }

                DeleteOriginalPolyBeam(selectedPolyBeam);
            }
            else
            {
                Utility.MessageList.Add(
                    "CreateProfileIPlatePolyBeams method fail: Plate poly beams not created");
                var text = Tekla.Structures.TeklaStructures.Environment.Localization.GetText("albl_PlateBeams_creation_failed");
                Operation.DisplayPrompt(text);
            }

            return platesCreated;
        }

        /// <summary>
        /// Copies identity data from the original onto every created plate, each kind switched on
        /// by a flag value of 0: the report part mark into Part Mark, the report assembly mark into
        /// Assembly Mark, the original GUID string into GUID, and all user attributes through
        /// CopyUdaToCreatedCombinedPart. The full copy runs last, so an attribute of the original
        /// carrying one of those three names overwrites the value just set.
        /// </summary>
        private static void AddToCreatedPlatesUdaFildes(List<ModelObject> createdPlates, 
            ProfileProperties platesProperties, 
            Part selectedPart)
        {
            foreach (var part in createdPlates)
            {
                if (platesProperties.PartMarkYexNo == 0)
                {
                    // Report values are queried on the original once per plate, inside the loop,
                    // rather than once for the whole list.
                    part.SetUserProperty("Part Mark", GetValuesFromReports.GetPartMark(selectedPart));
                }

                if (platesProperties.AssemblyMarkYesNo == 0)
                {
                    part.SetUserProperty("Assembly Mark", GetValuesFromReports.GetAssemblyMark(selectedPart));
                }

                if (platesProperties.GuidYesNo == 0)
                {
                    part.SetUserProperty("GUID", selectedPart.Identifier.GUID.ToString());
                }

                if (platesProperties.AllUdaYesNo == 0)
                {
                    var hashTable = new Hashtable();
                    selectedPart.GetAllUserProperties(ref hashTable);
                    CopyUdaToCreatedCombinedPart(part, selectedPart);
                }
            }
        }

        /// <summary>
        /// Copies each user attribute of the original whose value is an int, double or string onto
        /// the target, keeping its type; values of any other type are left out. Int and double
        /// values go through their text form and are parsed back into the same type before being
        /// set.
        /// </summary>
        private static void CopyUdaToCreatedCombinedPart(ModelObject createdCombinedPart, Part selectedPart)
        {
            var hasTable = new Hashtable();
            selectedPart.GetAllUserProperties(ref hasTable);
            foreach (DictionaryEntry keyValueObject in hasTable)
            {
                if (keyValueObject.Value is int)
                {
                    createdCombinedPart.SetUserProperty(keyValueObject.Key.ToString(), int.Parse(keyValueObject.Value.ToString()));
                }
                else if(keyValueObject.Value is double)
                {
                    createdCombinedPart.SetUserProperty(keyValueObject.Key.ToString(), double.Parse(keyValueObject.Value.ToString()));
                }
                else if (keyValueObject.Value is string)
                {
                    createdCombinedPart.SetUserProperty(keyValueObject.Key.ToString(), keyValueObject.Value.ToString());
                }
            }
        }

        /// <summary>
        /// Hands the part's welds to Welds.RunConvertToPolygonWeldMacro; the caller reads the welds
        /// again afterwards and records only PolygonWeld objects.
        /// </summary>
        private static void ConvertWeldToPolygonWeld(Part selectedPolyBeam)
        {
            var beforeWeldEnum = selectedPolyBeam.GetWelds();
            if (beforeWeldEnum.GetSize() > 0)           //Run macro only if the part has welds
            {
                Welds.RunConvertToPolygonWeldMacro(beforeWeldEnum);
            }
        }

        /// <summary>
        /// Collects polygon weld data from the part into the caller's list: the weld, its main and
        /// secondary objects and its polygon points. The global plane is made current first, so the
        /// points are recorded in global coordinates whatever plane the caller had; the previous
        /// plane is restored at the end. Logical welds only produce a log entry and are not
        /// recorded, and other weld kinds are skipped silently.
        /// </summary>
        private static void GetAllWeldsFromSelectedPartAndAddToInformationList(Part selectedPolyBeam,
            ref List<Welds.PolygonWeldInformationStruct> polygonWeldInformationList)
        {
            // Select re-reads the part from the model before its welds are queried.
            selectedPolyBeam.Select();
            var originalTransformationPlane = WorkingModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();
            WorkingModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane());
            ConvertWeldToPolygonWeld(selectedPolyBeam);
            // Welds are fetched again after the conversion call so the enumeration reflects the
            // state after conversion rather than the list read before it.
            var weldsEnum = selectedPolyBeam.GetWelds();
            if (weldsEnum.GetSize() > 0)
            {
                while (weldsEnum.MoveNext())
                {
                    if (weldsEnum.Current is PolygonWeld)
                    {
                        var polygonWeld = weldsEnum.Current as PolygonWeld;
                        var polygonWeldInformation = new Welds.PolygonWeldInformationStruct
                        {
                            PolygonWeld = polygonWeld,
                            MainObject = polygonWeld.MainObject,
                            SecondaryObject = polygonWeld.SecondaryObject,
                            PolygonWeldPoints = polygonWeld.Polygon.Points,
                        };
                        polygonWeldInformationList.Add(polygonWeldInformation);
                    }
                    else if (weldsEnum.Current is LogicalWeld)
                    {
                        Utility.MessageList.Add("GetAllWeldsFromSelectedPolyBeamAndAddToInformationList method: Logical welds are not supported");
                    }
                }
            }

            WorkingModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(originalTransformationPlane);
        }

        /// <summary>
        /// Returns early when the straight beam had no components, so no callback runs; otherwise
        /// the recorded components are selected and the explode callback is run on them.
        /// </summary>
        private static void ExplodeComponentsFromSelectedBeam(OriginalBeamProperties originalBeamProperties)
        {
            var allComponentsFromSelectedBeam = originalBeamProperties.Components;
            if (allComponentsFromSelectedBeam.Count <= 0)
                return;

            RunExplodeComponentMacro(allComponentsFromSelectedBeam);
        }

        /// <summary>
        /// Polybeam version with the same empty check and the same callback.
        /// </summary>
        private static void ExplodeComponentsFromSelectedBeam(OriginalPolyBeamProperties originalPolyBeamProperties)
        {
            var allComponentsFromSelectedBeam = originalPolyBeamProperties.Components;
            if (allComponentsFromSelectedBeam.Count <= 0)
                return;

            RunExplodeComponentMacro(allComponentsFromSelectedBeam);
        }

        /// <summary>
        /// Runs only when the original had bolts or booleans. A false result adds a log line and
        /// shows a message box but does not stop the pipeline, so the original is still deleted
        /// afterwards.
        /// </summary>
        private static void InsertAssociativeObjectsMainMethod(OriginalBeamProperties originalBeamProperties, List<ModelObject> createdPlates)
        {
            var allAssociativeObjectsFromSelectedBeam = originalBeamProperties.AssociativeObjects;
            if (allAssociativeObjectsFromSelectedBeam.Count > 0)
            {
                var associativeObjectsPlaced = InsertAssociativeObjects(allAssociativeObjectsFromSelectedBeam, createdPlates, originalBeamProperties);
                if (!associativeObjectsPlaced)
                {
                    Utility.MessageList.Add("InsertAssociativeObjectsMainMethod method fail: Associative objects not inserted");
                    var text = LocalizationTools.Localization.GetText(
                        "albl_Associative_objects_insertion_failed");
                    Attributes.ShowMessage(text);
                }
            }
        }

        /// <summary>
        /// Polybeam version with the same empty check, failure message and continuation.
        /// </summary>
        private static void InsertAssociativeObjectsMainMethod(OriginalPolyBeamProperties originalBeamProperties, List<ModelObject> createdPlates)
        {
            var allAssociativeObjectsFromSelectedBeam = originalBeamProperties.AssociativeObjects;
            if (allAssociativeObjectsFromSelectedBeam.Count > 0)
            {
                var associativeObjectsPlaced = InsertAssociativeObjects(allAssociativeObjectsFromSelectedBeam, createdPlates, originalBeamProperties);
                if (!associativeObjectsPlaced)
                {
                    Utility.MessageList.Add("InsertAssociativeObjectsMainMethod method fail: Associative objects not inserted");
                    var text = LocalizationTools.Localization.GetText(
                        "albl_Associative_objects_insertion_failed");
                    Attributes.ShowMessage(text);
                }
            }
        }

        /// <summary>
        /// The delete result is not passed back; a failure only logs and shows a message, and both
        /// the original and the new plates then stay in the model.
        /// </summary>
        private static void DeleteOriginalBeam(Beam selectedBeam)
        {
            var deleted = selectedBeam.Delete();
            if (deleted)
                return;
            
            Utility.MessageList.Add("DeleteOriginalBeam method fail: Original beam not deleted");
            var text = Tekla.Structures.TeklaStructures.Environment.Localization.GetText("albl_Original_beam_not_deleted");
            Attributes.ShowMessage(text);
        }

        /// <summary>
        /// Polybeam version; its log text and message are the same as for a straight beam.
        /// </summary>
        private static void DeleteOriginalPolyBeam(PolyBeam selectedPolyBeam)
        {
            var deleted = selectedPolyBeam.Delete();
            if (deleted)
                return;

            Utility.MessageList.Add("DeleteOriginalBeam method fail: Original beam not deleted");
            var text = Tekla.Structures.TeklaStructures.Environment.Localization.GetText("albl_Original_beam_not_deleted");
            Attributes.ShowMessage(text);
        }

        #region Common Geometrical Properties

        private static Tekla.Structures.Geometry3d.CoordinateSystem CreatePlateBeamsGeneralCoordinateSystem(Tekla.Structures.Geometry3d.CoordinateSystem originalBeamCoordinateSystem)
        {
            var plateBeamsGeneralCoordinateSystem = PlateBeamsGeneralCoordinateSystem(originalBeamCoordinateSystem);
            return plateBeamsGeneralCoordinateSystem;
        }

        /// <summary>
        /// New coordinate system with the original's origin and new Vector objects built from its X
        /// and Y axes. CreatePlateBeams makes it the work plane, so plate points from x 0 to
        /// beamLength run along that X axis from the system's origin.
        /// </summary>
        private static Tekla.Structures.Geometry3d.CoordinateSystem PlateBeamsGeneralCoordinateSystem(Tekla.Structures.Geometry3d.CoordinateSystem originalBeamCoordinateSystem)
        {
            var plateBeamsGeneralCoordinateSystem = new Tekla.Structures.Geometry3d.CoordinateSystem
            {
                Origin = originalBeamCoordinateSystem.Origin,
                AxisX = new Tekla.Structures.Geometry3d.Vector(originalBeamCoordinateSystem.AxisX),
                AxisY = new Tekla.Structures.Geometry3d.Vector(originalBeamCoordinateSystem.AxisY)
            };

            return plateBeamsGeneralCoordinateSystem;
        }

        /// <summary>
        /// Reads the beam's coordinate system in the caller's current plane, makes that system the
        /// work plane while the snapshot and associative objects are read, then restores the
        /// previous plane.
        /// </summary>
        private static void GetSelectedBeamPropertiesAndAssociativeObjectsInOriginalBeamsTransformationPlane(Beam selectedBeam, out OriginalBeamProperties originalBeamProperties,
            out Tekla.Structures.Geometry3d.CoordinateSystem originalBeamCoordinateSystem)
        {
            selectedBeam.Select();
            var originalTransformationPlane = WorkingModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();
            originalBeamCoordinateSystem = selectedBeam.GetCoordinateSystem();
            var beamTransformationPlane = new TransformationPlane(originalBeamCoordinateSystem);
            WorkingModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(beamTransformationPlane);
            GetSelectedBeamPropertiesAndAssociativeObjects(selectedBeam, out originalBeamProperties);
            WorkingModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(originalTransformationPlane);
        }

        /// <summary>
        /// Polybeam counterpart: it captures and restores the current plane but never switches to
        /// the polybeam's own system, so the snapshot is read in the caller's plane.
        /// </summary>
        private static void GetSelectedPolyBeamPropertiesAndAssociativeObjectsInOriginalBeamsTransformationPlane(PolyBeam selectedPolyBeam, out OriginalPolyBeamProperties originalPolyBeamProperties,
            out Tekla.Structures.Geometry3d.CoordinateSystem originalPolyBeamCoordinateSystem)
        {
            selectedPolyBeam.Select();
            var originalTransformationPlane = WorkingModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();
            originalPolyBeamCoordinateSystem = selectedPolyBeam.GetCoordinateSystem();
            GetSelectedPolyBeamPropertiesAndAssociativeObjects(selectedPolyBeam, out originalPolyBeamProperties);
            WorkingModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(originalTransformationPlane);
        }

        /// <summary>
        /// Combines the geometric snapshot with the lists of bolts, booleans and components; the
        /// component list has to be taken now because the components are exploded later in the
        /// pipeline.
        /// </summary>
        private static void GetSelectedBeamPropertiesAndAssociativeObjects(Beam selectedBeam, out OriginalBeamProperties originalBeamProperties)
        {
            GetBeamGeometricalProperties(selectedBeam, out originalBeamProperties);
            originalBeamProperties.AssociativeObjects = GetAssociativeObjects(selectedBeam);
            originalBeamProperties.Components = GetComponents(selectedBeam);
        }

        private static void GetSelectedPolyBeamPropertiesAndAssociativeObjects(PolyBeam selectedPolyBeam,
            out OriginalPolyBeamProperties originalPolyBeamProperties)
        {
            GetPolyBeamGeometricalProperties(selectedPolyBeam, out originalPolyBeamProperties);
            originalPolyBeamProperties.AssociativeObjects = GetAssociativeObjects(selectedPolyBeam);
            originalPolyBeamProperties.Components = GetComponents(selectedPolyBeam);
        }

        /// <summary>
        /// Snapshots the beam's catalog properties, placement and report-derived dimensions into a
        /// new OriginalBeamProperties. The layout code below treats a 0 in these dimensions as
        /// absent and falls back to related values, for example BeamHeight against BeamHeight1 and
        /// BeamHeight2, or BeamFlangeThickness against BeamFlangeThickness1, BeamFlangeThickness2
        /// and the plate thickness.
        /// </summary>
        private static void GetBeamGeometricalProperties(Beam selectedBeam, out OriginalBeamProperties originalBeamPropertiesOut)
        {
            #region GetSelectedBeamProperties

            OriginalBeamProperties originalBeamProperties = new OriginalBeamProperties();
            originalBeamProperties.BeamIdentifierGuid = selectedBeam.Identifier.GUID.ToString();
            originalBeamProperties.BeamCoordinateSystem = selectedBeam.GetCoordinateSystem();
            originalBeamProperties.BeamClass = selectedBeam.Class;
            originalBeamProperties.BeamFinish = selectedBeam.Finish;
            originalBeamProperties.BeamMaterial = selectedBeam.Material;
            originalBeamProperties.BeamProfile = selectedBeam.Profile;
            originalBeamProperties.BeamPrefix = GetValuesFromReports.GetBeamPrefix(selectedBeam);
            originalBeamProperties.BeamFlangeThickness = GetValuesFromReports.GetFlangeThickness(selectedBeam);
            originalBeamProperties.BeamPlateFlangeThickness = GetValuesFromReports.GetFlangePlateThickness(selectedBeam);
            originalBeamProperties.BeamFlangeThickness1 = GetValuesFromReports.GetFlangeThickness1(selectedBeam);
            originalBeamProperties.BeamFlangeThickness2 = GetValuesFromReports.GetFlangeThickness2(selectedBeam);
            originalBeamProperties.BeamFlangeWidth1 = GetValuesFromReports.GetFlangeWidth1(selectedBeam);
            originalBeamProperties.BeamFlangeWidth2 = GetValuesFromReports.GetFlangeWidth2(selectedBeam);
            originalBeamProperties.BeamWebThickness = GetValuesFromReports.GetWebThickness(selectedBeam);
            originalBeamProperties.BeamHeight = GetValuesFromReports.GetBeamHeight(selectedBeam);
            originalBeamProperties.BeamHeight1 = GetValuesFromReports.GetBeamHeight1(selectedBeam);
            originalBeamProperties.BeamHeight2 = GetValuesFromReports.GetBeamHeight2(selectedBeam);
            originalBeamProperties.BeamHeight3 = GetValuesFromReports.GetBeamHeight3(selectedBeam);
            originalBeamProperties.BeamHeight4 = GetValuesFromReports.GetBeamHeight4(selectedBeam);
            originalBeamProperties.BeamWidth = GetValuesFromReports.GetBeamWidth(selectedBeam);
            // Start and end points with their offsets and the position are kept in the snapshot,
            // which the bolt remap later receives with the plates.
            originalBeamProperties.BeamStartPoint = selectedBeam.StartPoint;
            originalBeamProperties.BeamStartPointOffset = selectedBeam.StartPointOffset;
            originalBeamProperties.BeamEndPoint = selectedBeam.EndPoint;
            originalBeamProperties.BeamEndPointOffset = selectedBeam.EndPointOffset;
            originalBeamProperties.BeamPosition = selectedBeam.Position;
            originalBeamProperties.BeamTypeEnum = selectedBeam.Type;
            // Column levels and cantilever; BeamCantilever later pulls box girder webs toward the
            // centre in CalculatePositionForBox.
            originalBeamProperties.ColumnBottomLevel = GetValuesFromReports.GetColumnLevelsBottom(selectedBeam);
            originalBeamProperties.BeamCantilever = GetValuesFromReports.GetBeamCantilever(selectedBeam);
            originalBeamProperties.ColumnTopLevel = GetValuesFromReports.GetColumnLevelsTop(selectedBeam);

            #endregion

            originalBeamPropertiesOut = originalBeamProperties;
        }

        /// <summary>
        /// Polybeam snapshot: the same kinds of fields as the beam one plus prefix and assembly
        /// numbers, segment coordinate systems, the center line and the contour points, all handed
        /// to the per-profile creator classes.
        /// </summary>
        private static void GetPolyBeamGeometricalProperties(PolyBeam selectedBeam, out OriginalPolyBeamProperties originalPolyBeamPropertiesOut)
        {
            OriginalPolyBeamProperties originalPolyBeamProperties = new OriginalPolyBeamProperties();
            originalPolyBeamProperties.PolyBeamPrefix = GetValuesFromReports.GetBeamPrefix(selectedBeam);
            originalPolyBeamProperties.PolyBeamPrefixNo = GetValuesFromReports.GetBeamPrefixNo(selectedBeam);
            originalPolyBeamProperties.PolYBeamAssembly = GetValuesFromReports.GetBeamAssambly(selectedBeam);
            originalPolyBeamProperties.PolyBeamAssemblyNo = GetValuesFromReports.GetBeamAssamblyNo(selectedBeam);
            originalPolyBeamProperties.PolyBeamIdentifierGuid = selectedBeam.Identifier.GUID.ToString();
            originalPolyBeamProperties.PolyBeamCoordinateSystem = selectedBeam.GetCoordinateSystem();
            originalPolyBeamProperties.PolyBeamSegmentCoordinateSystems = selectedBeam.GetPolybeamCoordinateSystems();
            originalPolyBeamProperties.PolyBeamCenterLine = selectedBeam.GetCenterLine(false);
            originalPolyBeamProperties.PolyBeamClass = selectedBeam.Class;
            originalPolyBeamProperties.PolyBeamFinish = selectedBeam.Finish;
            originalPolyBeamProperties.PolyBeamMaterial = selectedBeam.Material;
            originalPolyBeamProperties.PolyBeamProfile = selectedBeam.Profile;
            originalPolyBeamProperties.PolyBeamPlateFlangeThickness = GetValuesFromReports.GetFlangePlateThickness(selectedBeam);
            originalPolyBeamProperties.PolyBeamFlangeThickness = GetValuesFromReports.GetFlangeThickness(selectedBeam);
            originalPolyBeamProperties.PolyBeamFlangeThickness1 = GetValuesFromReports.GetFlangeThickness1(selectedBeam);
            originalPolyBeamProperties.PolyBeamFlangeThickness2 = GetValuesFromReports.GetFlangeThickness2(selectedBeam);
            originalPolyBeamProperties.PolyBeamFlangeWidth1 = GetValuesFromReports.GetFlangeWidth1(selectedBeam);
            originalPolyBeamProperties.PolyBeamFlangeWidth2 = GetValuesFromReports.GetFlangeWidth2(selectedBeam);
            originalPolyBeamProperties.PolyBeamWebThickness = GetValuesFromReports.GetWebThickness(selectedBeam);
            originalPolyBeamProperties.PolyBeamHeight = GetValuesFromReports.GetBeamHeight(selectedBeam);
            originalPolyBeamProperties.PolyBeamHeight1 = GetValuesFromReports.GetBeamHeight1(selectedBeam);
            originalPolyBeamProperties.PolyBeamHeight2 = GetValuesFromReports.GetBeamHeight2(selectedBeam);
            originalPolyBeamProperties.PolyBeamHeight3 = GetValuesFromReports.GetBeamHeight3(selectedBeam);
            originalPolyBeamProperties.PolyBeamHeight4 = GetValuesFromReports.GetBeamHeight4(selectedBeam);
            originalPolyBeamProperties.PolyBeamWidth = GetValuesFromReports.GetBeamWidth(selectedBeam);
            originalPolyBeamProperties.PolyBeamPolygonPoints = selectedBeam.Contour.ContourPoints;
            originalPolyBeamProperties.PolyBeamPosition = selectedBeam.Position;
            originalPolyBeamProperties.PolyBeamTypeEnum = selectedBeam.Type;
            originalPolyBeamProperties.ColumnBottomLevel = GetValuesFromReports.GetColumnLevelsBottom(selectedBeam);
            originalPolyBeamProperties.PolybeamCantilever = GetValuesFromReports.GetBeamCantilever(selectedBeam);
            originalPolyBeamProperties.ColumnTopLevel = GetValuesFromReports.GetColumnLevelsTop(selectedBeam);
            
            originalPolyBeamPropertiesOut = originalPolyBeamProperties;
        }

        #endregion


        #region CreatePlates
        /// <summary>
        /// Builds plates for a polybeam through the creator class of its family, each call sharing
        /// one success flag by reference. On success the family's plates are appended to
        /// modelObjects; on failure a message is logged and prompted and nothing is appended.
        /// </summary>
        private static bool CreatePolyBeamsFromPlates(ProfileProperties platesProperties, OriginalPolyBeamProperties originalPolyBeamProperties, ProfileTypes profileType, ref List<ModelObject> modelObjects)
        {
            PolyBeam webPlate = new PolyBeam();
            PolyBeam upperFlangePlate = new PolyBeam();
            PolyBeam lowerFlangePlate = new PolyBeam();
            PolyBeam webPlate2 = new PolyBeam();
            // Starts true and in this method is changed only by the creators, so a family without
            // a case keeps it true while adding no plates.
            bool creationSucceeded = true;

            switch (profileType)
            {
                case ProfileTypes.ProfileI:
                    {
                        var createPlateBeamIProfile = new PlateBeamConvertorCreatePlateForIProfile();
                        upperFlangePlate = createPlateBeamIProfile.CreateTopFlange(originalPolyBeamProperties, platesProperties, ref creationSucceeded);
                        lowerFlangePlate = createPlateBeamIProfile.CreateBottonFlange(originalPolyBeamProperties, platesProperties, ref creationSucceeded);
                        webPlate = createPlateBeamIProfile.CreateWeb(originalPolyBeamProperties, platesProperties, ref creationSucceeded);
                    }
                    break;
                case ProfileTypes.ProfileCorU:
                    {
                        var createPlateBeamCProfile = new PlateBeamConvertorCreatePlateForCProfile();
                        upperFlangePlate = createPlateBeamCProfile.CreateBottonFlange(originalPolyBeamProperties, platesProperties, ref creationSucceeded);
                        lowerFlangePlate = createPlateBeamCProfile.CreateTopFlange(originalPolyBeamProperties, platesProperties, ref creationSucceeded);
                        webPlate = createPlateBeamCProfile.CreateWeb(originalPolyBeamProperties, platesProperties, ref creationSucceeded);
                    }
                    break;
                case ProfileTypes.ProfileT:
                    {
                        var createPlateBeamTProfile = new PlateBeamConvertorCreatePlateForTProfile();
                        // The T flange is held in lowerFlangePlate; the list call below passes
                        // lowerFlangePlate into the upper-flange slot, where the T case of
                        // AddCreatedPlateBeamsToList reads it.
                        lowerFlangePlate = createPlateBeamTProfile.CreateTopFlange(originalPolyBeamProperties, platesProperties, ref creationSucceeded);
                        webPlate = createPlateBeamTProfile.CreateWeb(originalPolyBeamProperties, platesProperties, ref creationSucceeded);
                    }
                    break;
                case ProfileTypes.ProfileRectangularHollowSection:
                    {
                        var createPlateBeamRectangularProfile = new PlateBeamConvertorCreatePlateForRectangularProfile();
                        upperFlangePlate = createPlateBeamRectangularProfile.CreateBottonFlange(originalPolyBeamProperties, platesProperties, ref creationSucceeded);
                        lowerFlangePlate = createPlateBeamRectangularProfile.CreateTopFlange(originalPolyBeamProperties, platesProperties, ref creationSucceeded);
                        webPlate = createPlateBeamRectangularProfile.CreateRightWeb(originalPolyBeamProperties, platesProperties, ref creationSucceeded);
                        webPlate2 = createPlateBeamRectangularProfile.CreateLeftWeb(originalPolyBeamProperties, platesProperties, ref creationSucceeded);
                    }
                    break;
                case ProfileTypes.ProfileAngle:
                    {
                        var createPlateBeamLProfile = new PlateBeamConvertorCreatePlateForLProfile();
                        // The short leg is held in upperFlangePlate, which the list call below
                        // passes into the lower-flange slot, where the angle case of
                        // AddCreatedPlateBeamsToList reads it.
                        upperFlangePlate = createPlateBeamLProfile.CreateShortFlange(originalPolyBeamProperties, platesProperties, ref creationSucceeded);
                        webPlate = createPlateBeamLProfile.CreateLongFlange(originalPolyBeamProperties, platesProperties, ref creationSucceeded);
                    }
                    break;
                case ProfileTypes.ProfileBoxGirder:
                    {
                        var createPlateBeamBoxGirderProfile = new PlateBeamConvertorCreatePlateForBoxGirderProfile();
                        upperFlangePlate = createPlateBeamBoxGirderProfile.CreateBottonFlange(originalPolyBeamProperties, platesProperties, ref creationSucceeded);
                        lowerFlangePlate = createPlateBeamBoxGirderProfile.CreateTopFlange(originalPolyBeamProperties, platesProperties, ref creationSucceeded);
                        webPlate = createPlateBeamBoxGirderProfile.CreateRightWeb(originalPolyBeamProperties, platesProperties, ref creationSucceeded);
                        webPlate2 = createPlateBeamBoxGirderProfile.CreateLeftWeb(originalPolyBeamProperties, platesProperties, ref creationSucceeded);
                    }
                    break;
            }

            if (creationSucceeded)
            {
                // Arguments go lower flange first, the reverse of the parameter order, so
                // lowerFlangePlate fills the upperFlangePlate parameter and upperFlangePlate the
                // lowerFlangePlate one; for the three- and four-plate families both still reach
                // the list.
                AddCreatedPlateBeamsToList(profileType, modelObjects, lowerFlangePlate, webPlate, webPlate2, upperFlangePlate);
            }
            else
            {
                Utility.MessageList.Add(
                    "CreatePolyBeamsFromPlates method fail: Plate poly beams creation failed");
                var text = Tekla.Structures.TeklaStructures.Environment.Localization.GetText("albl_PlatePolyBeams_creation_failed");
                Operation.DisplayPrompt(text);
            }
            return creationSucceeded;
        }

        /// <summary>
        /// Lays out and inserts the plates of a straight beam in the beam-based system: x runs from
        /// 0 to beamLength, while y and z are section offsets taken from the snapshot. That system
        /// becomes the work plane and stays active. Returns true only when every Insert in the
        /// family's case succeeded.
        /// </summary>
        private static bool CreatePlateBeams(ProfileProperties platesProperties, OriginalBeamProperties originalBeamProperties,
            Tekla.Structures.Geometry3d.CoordinateSystem plateBeamsGeneralCoordinateSystem, ProfileTypes profileType,
            ProfileISubTypes profileSubType, ref List<ModelObject> modelObjects)
        {
            var generalTransformationPlane = new TransformationPlane(plateBeamsGeneralCoordinateSystem);
            WorkingModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(generalTransformationPlane);
            // The length of the system's X axis serves as the plate length; see BeamLength.
            var beamLength = BeamLength(plateBeamsGeneralCoordinateSystem);
            Beam webPlate = new Beam();
            Beam upperFlangePlate = new Beam();
            Beam lowerFlangePlate = new Beam();
            Beam webPlate2 = new Beam();
            // Starts false, so a family with no case returns false and adds nothing to the list.
            bool creationSucceeded = false;

            switch (profileType)
            {
                case ProfileTypes.ProfileCorU:
                    webPlate = CreateWebPlate(platesProperties, originalBeamProperties, beamLength, profileType, profileSubType, false);
                    lowerFlangePlate = CreateLowerFlangePlate(platesProperties, originalBeamProperties, beamLength, profileType, profileSubType);
                    upperFlangePlate = CreateUpperFlangePlate(platesProperties, originalBeamProperties, beamLength, profileType, profileSubType);
                    // The && chain stops at the first failed Insert: later plates are then not
                    // inserted while earlier ones already are, and the false result keeps the
                    // original beam.
                    creationSucceeded = upperFlangePlate.Insert() && webPlate.Insert() && lowerFlangePlate.Insert();
                    break;
                case ProfileTypes.ProfileI:
                    upperFlangePlate = CreateUpperFlangePlate(platesProperties, originalBeamProperties, beamLength, profileType, profileSubType);
                    webPlate = CreateWebPlate(platesProperties, originalBeamProperties, beamLength, profileType, profileSubType, false);
                    lowerFlangePlate = CreateLowerFlangePlate(platesProperties, originalBeamProperties, beamLength, profileType, profileSubType);
                    creationSucceeded = upperFlangePlate.Insert() && webPlate.Insert() && lowerFlangePlate.Insert();
                    break;
                case ProfileTypes.ProfileT:
                    upperFlangePlate = CreateUpperFlangePlate(platesProperties, originalBeamProperties, beamLength, profileType, profileSubType);
                    webPlate = CreateWebPlate(platesProperties, originalBeamProperties, beamLength, profileType, profileSubType, false);
                    creationSucceeded = upperFlangePlate.Insert() && webPlate.Insert();
                    break;
                case ProfileTypes.ProfileRectangularHollowSection:
                    upperFlangePlate = CreateUpperFlangePlate(platesProperties, originalBeamProperties, beamLength, profileType, profileSubType);
                    webPlate = CreateWebPlate(platesProperties, originalBeamProperties, beamLength, profileType, profileSubType, false);
                    webPlate2 = CreateWebPlate(platesProperties, originalBeamProperties, beamLength, profileType, profileSubType, true);
                    lowerFlangePlate = CreateLowerFlangePlate(platesProperties, originalBeamProperties, beamLength, profileType, profileSubType);
                    creationSucceeded = upperFlangePlate.Insert() && webPlate.Insert() && webPlate2.Insert() && lowerFlangePlate.Insert();
                    break;
                case ProfileTypes.ProfileAngle:
                    lowerFlangePlate = CreateLowerFlangePlate(platesProperties, originalBeamProperties, beamLength, profileType, profileSubType);
                    webPlate = CreateWebPlate(platesProperties, originalBeamProperties, beamLength, profileType, profileSubType, false);
                    // An angle uses only the web (long leg) and lower flange (short leg); the
                    // upper flange Beam stays an uninserted placeholder.
                    creationSucceeded = webPlate.Insert() && lowerFlangePlate.Insert();
                    break;
                case ProfileTypes.ProfileBoxGirder:
                    upperFlangePlate = CreateUpperFlangePlate(platesProperties, originalBeamProperties, beamLength, profileType, profileSubType);
                    webPlate = CreateWebPlate(platesProperties, originalBeamProperties, beamLength, profileType, profileSubType, false);
                    webPlate2 = CreateWebPlate(platesProperties, originalBeamProperties, beamLength, profileType, profileSubType, true);
                    lowerFlangePlate = CreateLowerFlangePlate(platesProperties, originalBeamProperties, beamLength, profileType, profileSubType);
                    creationSucceeded = upperFlangePlate.Insert() && webPlate.Insert() && webPlate2.Insert() && lowerFlangePlate.Insert();
                    break;
            }

            if (creationSucceeded)
            {
                if (profileType == ProfileTypes.ProfileI)
                    CreateCutPlaneForTaperedBeam(originalBeamProperties, profileSubType, beamLength, webPlate, upperFlangePlate);
                // Here the arguments follow the parameter order, unlike the polybeam call.
                AddCreatedPlateBeamsToList(profileType, modelObjects, upperFlangePlate, webPlate, webPlate2, lowerFlangePlate);
            }
            else
            {
                Utility.MessageList.Add(
                    "CreateBeamsFromPlates method fail: Plate beams creation failed");
                var text = Tekla.Structures.TeklaStructures.Environment.Localization.GetText("albl_PlateBeams_creation_failed");
                Operation.DisplayPrompt(text);
            }

            return creationSucceeded;
        }

        /// <summary>
        /// Appends the plates in a fixed order per family, always web first; the four-plate
        /// families end with the second web. Which arguments are read depends on the family: T
        /// reads web and upper, angle reads web and lower, ProfileOther reads none.
        /// </summary>
        private static void AddCreatedPlateBeamsToList(ProfileTypes profileType, IList<ModelObject> modelObjects,
            ModelObject upperFlangePlate, ModelObject webPlate, ModelObject webPlate2, ModelObject lowerFlangePlate)
        {
            switch (profileType)
            {
                case ProfileTypes.ProfileCorU:
                    modelObjects.Add(webPlate);
                    modelObjects.Add(upperFlangePlate);
                    modelObjects.Add(lowerFlangePlate);
                    break;
                case ProfileTypes.ProfileI:
                    modelObjects.Add(webPlate);
                    modelObjects.Add(upperFlangePlate);
                    modelObjects.Add(lowerFlangePlate);
                    break;
                case ProfileTypes.ProfileT:
                    modelObjects.Add(webPlate);
                    modelObjects.Add(upperFlangePlate);
                    break;
                case ProfileTypes.ProfileAngle:
                    modelObjects.Add(webPlate);
                    modelObjects.Add(lowerFlangePlate);
                    break;
                case ProfileTypes.ProfileRectangularHollowSection:
                    modelObjects.Add(webPlate);
                    modelObjects.Add(upperFlangePlate);
                    modelObjects.Add(lowerFlangePlate);
                    modelObjects.Add(webPlate2);
                    break;
                case ProfileTypes.ProfileBoxGirder:
                    modelObjects.Add(webPlate);
                    modelObjects.Add(upperFlangePlate);
                    modelObjects.Add(lowerFlangePlate);
                    modelObjects.Add(webPlate2);
                    break;
            }
        }

        private static void CreateCutPlaneForTaperedBeam(OriginalBeamProperties originalBeamProperties, ProfileISubTypes profileSubType, double beamLength, Beam webPlate, Beam upperFlenge)
        {
            if (profileSubType != ProfileISubTypes.Tapered && profileSubType != ProfileISubTypes.TaperedWithUnequalFlanges)
                return;

            Vector axesX;
            var cutPlaneOriginPoint = CutPlaneOriginPointAndVectorX(originalBeamProperties, beamLength, upperFlenge, profileSubType, out axesX);
            InsertCutPlaneForTaperedBeamCut(webPlate, axesX, cutPlaneOriginPoint);
        }

        /// <summary>
        /// Picks the cut origin and X direction for the subtype; the direction is always the upper
        /// flange's start-to-end direction. For Tapered the origin depends on which end is taller
        /// (GetOriginPoint); for TaperedWithUnequalFlanges it is the flange start lowered by a
        /// flange thickness (GetTheOriginPoint). Other subtypes never reach this method because the
        /// caller filters them out.
        /// </summary>
        private static Point CutPlaneOriginPointAndVectorX(OriginalBeamProperties originalBeamProperties, double beamLength, Beam upperFlange,
            ProfileISubTypes profileSubType, out Vector directionXVector)
        {
            var biggerTaperedBeamHeightPiece1 = originalBeamProperties.BeamHeight1;
            var biggerTaperedBeamHeightPiece2 = originalBeamProperties.BeamHeight2;
            var theBiggerBeamHeight = IdentifyTheBiggerValue(biggerTaperedBeamHeightPiece1, biggerTaperedBeamHeightPiece2);
            var halfTheBiggerBeamHeight = theBiggerBeamHeight / 2;
            var upperFlenge = originalBeamProperties.BeamFlangeThickness1;
            var lowerFlenge = originalBeamProperties.BeamFlangeThickness2;
            var pointOriginLocation = new Point();
            LineSegment axesXLineSegment = new LineSegment();
            if (profileSubType == ProfileISubTypes.Tapered)
            {
                pointOriginLocation = GetOriginPoint(originalBeamProperties, beamLength, upperFlange, halfTheBiggerBeamHeight, lowerFlenge,
                    upperFlenge, out axesXLineSegment);
            }
            else if (profileSubType == ProfileISubTypes.TaperedWithUnequalFlanges)
            {
                pointOriginLocation = GetTheOriginPoint(upperFlange, upperFlenge, lowerFlenge, out axesXLineSegment);
            }

            directionXVector = axesXLineSegment.GetDirectionVector();
            return pointOriginLocation;
        }

        /// <summary>
        /// Tapered case. With BeamHeight1 greater than BeamHeight2 the origin is the upper flange
        /// start lowered by BeamFlangeThickness, or by flangeThickness1 when that exceeds
        /// flangeThickness2. Otherwise it sits at the tall far end: x = beamLength, y = half the
        /// bigger height minus BeamFlangeThickness. Example: heights 400 and 600, flange 20, length
        /// 5000 give (5000, 280, 0). halfBeamHeight is used only in that second branch.
        /// </summary>
        private static Point GetOriginPoint(OriginalBeamProperties originalBeamProperties, double beamLength, Beam upperFlange, double halfBeamHeight, double flangeThickness2,
            double flangeThickness1, out LineSegment axesXLineSegment)
        {
            Point pointOriginLocation;
            if (IsTaperedHeight1BiggerThanTaperedHeight2(originalBeamProperties))
            {
                pointOriginLocation = new Point(upperFlange.StartPoint.X, upperFlange.StartPoint.Y - originalBeamProperties.BeamFlangeThickness, upperFlange.StartPoint.Z);
                axesXLineSegment = new LineSegment(new Point(upperFlange.StartPoint), new Point(upperFlange.EndPoint));
                if (flangeThickness1 > flangeThickness2)
                {
                    var theBiggerFlangeThickness = IdentifyTheBiggerValue(flangeThickness1, flangeThickness2);
                    pointOriginLocation = new Point(upperFlange.StartPoint.X, upperFlange.StartPoint.Y - theBiggerFlangeThickness, upperFlange.StartPoint.Z);
                    axesXLineSegment = new LineSegment(new Point(upperFlange.StartPoint), new Point(upperFlange.EndPoint));
                }
            }
            else
            {
                pointOriginLocation = new Point(beamLength, halfBeamHeight - originalBeamProperties.BeamFlangeThickness, 0);
                axesXLineSegment = new LineSegment(new Point(upperFlange.StartPoint), new Point(upperFlange.EndPoint));
            }

            return pointOriginLocation;
        }

        /// <summary>
        /// Unequal-flange case: the origin is the upper flange start lowered by a flange thickness.
        /// Both branches end up subtracting flangeThickness1: for 25 and 15 the bigger value is 25,
        /// for 15 and 25 the lower value is 15.
        /// </summary>
        private static Point GetTheOriginPoint(Beam upperFlange, double flangeThickness1, double flangeThickness2, out LineSegment axesXLineSegment)
        {
            Point pointOriginLocation;
            if (flangeThickness1 > flangeThickness2)
            {
                var theBiggerFlangeThickness = IdentifyTheBiggerValue(flangeThickness1, flangeThickness2);
                pointOriginLocation = new Point(upperFlange.StartPoint.X, upperFlange.StartPoint.Y - theBiggerFlangeThickness, upperFlange.StartPoint.Z);
                axesXLineSegment = new LineSegment(new Point(upperFlange.StartPoint), new Point(upperFlange.EndPoint));
            }
            else
            {
                var theLowerFlangeThickness = IdentifyTheLowerValue(flangeThickness1, flangeThickness2);
                pointOriginLocation = new Point(upperFlange.StartPoint.X, upperFlange.StartPoint.Y - theLowerFlangeThickness, upperFlange.StartPoint.Z);
                axesXLineSegment = new LineSegment(new Point(upperFlange.StartPoint), new Point(upperFlange.EndPoint));
            }

            return pointOriginLocation;
        }

        /// <summary>
        /// Inserts a cut plane fathered by the web, whose plane holds the given X direction and the
        /// negative Z axis. A failed insert logs and prompts but is not reported back, so the
        /// conversion goes on without the cut.
        /// </summary>
        private static void InsertCutPlaneForTaperedBeamCut(Beam webPlate, Vector axesX, Point originPoint)
        {
            CutPlane cutPlane = new CutPlane
            {
                Plane = new Plane
                {
                    Origin = new Point(originPoint),
                    AxisX = new Vector(axesX),
                    AxisY = new Vector(0, 0, -1000)
                },

                Father = webPlate
            };

            if (!cutPlane.Insert())
            {
                Utility.MessageList.Add(
                    "InsertCutPlaneForTaperedBeamCut method fail: CutPlane insertion failed");
                var text = Tekla.Structures.TeklaStructures.Environment.Localization.GetText("albl_CutPlane_insertion_failed");

                Operation.DisplayPrompt(text);
            }
        }

        /// <summary>
        /// Upper flange of a straight beam: profile, name, placement and mark come from
        /// TheUpperFlenge, then the end points are set by subtype; Normal lies flat at half the
        /// height, and both tapered subtypes use the sloped layout.
        /// </summary>
        private static Beam CreateUpperFlangePlate(ProfileProperties platesProperties, OriginalBeamProperties originalBeamProperties, double beamLength,
                                                ProfileTypes profileType, ProfileISubTypes subType)
        {
            Beam upperFlangePlate = TheUpperFlenge(platesProperties, originalBeamProperties, profileType, subType);
            switch (subType)
            {
                case ProfileISubTypes.Normal:
                    NormalFlangeOrientation(originalBeamProperties, beamLength, upperFlangePlate);
                    break;
                case ProfileISubTypes.Tapered:
                    TaperedFlangeOrientation(originalBeamProperties, beamLength, upperFlangePlate);
                    break;
                case ProfileISubTypes.TaperedWithUnequalFlanges:
                    TaperedFlangeOrientation(originalBeamProperties, beamLength, upperFlangePlate);
                    break;
            }

            return upperFlangePlate;
        }

        /// <summary>
        /// Sets the upper flange's profile string, name and family part mark plus its placement
        /// settings (plane RIGHT, depth MIDDLE, rotation BELOW), which decide how the plate sits on
        /// the line between its end points.
        /// </summary>
        private static Beam TheUpperFlenge(ProfileProperties platesProperties, OriginalBeamProperties originalBeamProperties, ProfileTypes profileType, ProfileISubTypes subType)
        {
            var upperFlangePlate = CreatePlateWithCommonProperties(originalBeamProperties, platesProperties);
            upperFlangePlate.Profile.ProfileString = GetFlangeProfile(originalBeamProperties, platesProperties, subType, true);
            upperFlangePlate.Name = UpperFlangePlateName(profileType, platesProperties);
            upperFlangePlate.Position.Plane = Position.PlaneEnum.RIGHT;
            upperFlangePlate.Position.Depth = Position.DepthEnum.MIDDLE;
            upperFlangePlate.Position.Rotation = Position.RotationEnum.BELOW;
            UpperFlangePlatePartMark(profileType, platesProperties, ref upperFlangePlate);
            return upperFlangePlate;
        }

        /// <summary>
        /// Configured top plate name per family; families without a case, including the angle, get
        /// the literal Top.
        /// </summary>
        private static string UpperFlangePlateName(ProfileTypes profileType, ProfileProperties platesProperties)
        {
            switch (profileType)
            {
                case ProfileTypes.ProfileCorU:
                    return platesProperties.CTopName;
                case ProfileTypes.ProfileI:
                    return platesProperties.ITopName;
                case ProfileTypes.ProfileT:
                    return platesProperties.TTopName;
                case ProfileTypes.ProfileRectangularHollowSection:
                    return platesProperties.RTopName;
                case ProfileTypes.ProfileBoxGirder:
                    return platesProperties.BTopName;
                default:
                    return "Top";
            }
        }

        /// <summary>
        /// Sets prefix and start number for the top plate of each family that has one; the angle
        /// and ProfileOther keep the new Beam's own numbering.
        /// </summary>
        private static void UpperFlangePlatePartMark(ProfileTypes profileType, ProfileProperties platesProperties, ref Beam beam)
        {
            switch (profileType)
            {
                case ProfileTypes.ProfileCorU:
                    beam.PartNumber.Prefix = platesProperties.CTopPartMarkPrefix;
                    beam.PartNumber.StartNumber = platesProperties.CTopPartStartNumber;
                    break;
                case ProfileTypes.ProfileI:
                    beam.PartNumber.Prefix = platesProperties.ITopPartMarkPrefix;
                    beam.PartNumber.StartNumber = platesProperties.ITopPartStartNumber;
                    break;
                case ProfileTypes.ProfileT:
                    beam.PartNumber.Prefix = platesProperties.TTopPartMarkPrefix;
                    beam.PartNumber.StartNumber = platesProperties.TTopPartStartNumber;
                    break;
                case ProfileTypes.ProfileRectangularHollowSection:
                    beam.PartNumber.Prefix = platesProperties.RTopPartMarkPrefix;
                    beam.PartNumber.StartNumber = platesProperties.RTopPartStartNumber;
                    break;
                case ProfileTypes.ProfileBoxGirder:
                    beam.PartNumber.Prefix = platesProperties.BTopPartMarkPrefix;
                    beam.PartNumber.StartNumber = platesProperties.BTopPartStartNumber;
                    break;
            }
        }

        /// <summary>
        /// Flat top flange at y = BeamHeight / 2 along the full length; height 300 and length 6000
        /// give a line from (0, 150, 0) to (6000, 150, 0).
        /// </summary>
        private static void NormalFlangeOrientation(OriginalBeamProperties originalBeamProperties, double beamLength,
            Beam upperFlangePlate)
        {
            var originalBeamHeight = originalBeamProperties.BeamHeight;
            upperFlangePlate.StartPoint = new Point(0, originalBeamHeight / 2, 0);
            upperFlangePlate.EndPoint = new Point(beamLength, originalBeamHeight / 2, 0);
        }

        /// <summary>
        /// Sloped top flange for tapered beams, with the bottom flange level at minus half the
        /// bigger height. Example: BeamHeight1 400 and BeamHeight2 600 give bigger 600, half 300
        /// and flangeLocation 300 - 200 = 100, so the flange rises from y 100 at the start to y 300
        /// at the end, matching depths of 400 and 600 above the bottom at y -300.
        /// </summary>
        private static void TaperedFlangeOrientation(OriginalBeamProperties originalBeamProperties, double beamLength, Beam upperFlangePlate)
        {
            var biggerTaperedBeamHeightPiece1 = originalBeamProperties.BeamHeight1;
            var biggerTaperedBeamHeightPiece2 = originalBeamProperties.BeamHeight2;
            var theBiggerBeamHeight = IdentifyTheBiggerValue(biggerTaperedBeamHeightPiece1, biggerTaperedBeamHeightPiece2);
            var halfTheBiggerBeamHeight = theBiggerBeamHeight / 2;
            var theLowerBeamHeight = IdentifyTheLowerValue(biggerTaperedBeamHeightPiece1, biggerTaperedBeamHeightPiece2);
            var flangeLocation = halfTheBiggerBeamHeight - (theBiggerBeamHeight - theLowerBeamHeight);
            CalculateUpperFlangePlateStartAndEndPoint(originalBeamProperties, beamLength, upperFlangePlate, halfTheBiggerBeamHeight, flangeLocation, theBiggerBeamHeight);
        }
        
        private static void CalculateUpperFlangePlateStartAndEndPoint(OriginalBeamProperties originalBeamProperties, double beamLength, Beam upperFlangePlate, double halfBeamHeight,
            double flangeLocation, double beamHeight)
        {
            // When the start is taller the layout measures from half of BeamHeight2 instead.
            // Example: BeamHeight1 600, BeamHeight2 400 give a start y of 600 - 200 = 400 and an
            // end y of 200; with the lower flange at -200 the depths are 600 and 400.
            if (IsTaperedHeight1BiggerThanTaperedHeight2(originalBeamProperties))
            {
                var startPointCord = beamHeight - originalBeamProperties.BeamHeight2 / 2;
                var endPointCord = originalBeamProperties.BeamHeight2 / 2;
                upperFlangePlate.StartPoint = new Point(0, startPointCord, 0);
                upperFlangePlate.EndPoint = new Point(beamLength, endPointCord, 0);
            }
            else
            {
                upperFlangePlate.StartPoint = new Point(0, flangeLocation, 0);
                upperFlangePlate.EndPoint = new Point(beamLength, halfBeamHeight, 0);
            }
        }

        /// <summary>
        /// Web of a straight beam. The height handed on is BeamHeight for Normal and the bigger
        /// tapered height otherwise; secondWebPlate chooses the second side for hollow and box
        /// sections and the matching name and mark. Placement: plane LEFT, depth MIDDLE, rotation
        /// BACK.
        /// </summary>
        private static Beam CreateWebPlate(ProfileProperties platesProperties, OriginalBeamProperties originalBeamProperties, double beamLength,
                                        ProfileTypes profileType, ProfileISubTypes subType, bool secondWebPlate)
        {
            var beamHeight = GetTheBeamHeight(originalBeamProperties, subType);
            var webPlate = CreatePlateWithCommonProperties(originalBeamProperties, platesProperties);
            webPlate.Profile.ProfileString = GetWebProfile(originalBeamProperties, profileType, subType, platesProperties);
            CalculateWebPlateStartAndEndPoint(originalBeamProperties, beamLength, profileType, subType, beamHeight, webPlate, secondWebPlate);
            webPlate.Position.Plane = Position.PlaneEnum.LEFT;
            webPlate.Position.Depth = Position.DepthEnum.MIDDLE;
            webPlate.Position.Rotation = Position.RotationEnum.BACK;
            webPlate.Name = WebPlateName(profileType, platesProperties, secondWebPlate);
            WebPlatePartMark(profileType, platesProperties, ref webPlate, secondWebPlate);

            return webPlate;
        }

        /// <summary>
        /// For hollow and box sections the second web gets the right-side name and the first web
        /// the left-side name; for an angle the web slot holds the long leg.
        /// </summary>
        private static string WebPlateName(ProfileTypes profileType, ProfileProperties platesProperties, bool secondWebPlate)
        {
            switch (profileType)
            {
                case ProfileTypes.ProfileCorU:
                    return platesProperties.CWebName;
                case ProfileTypes.ProfileI:
                    return platesProperties.IWebName;
                case ProfileTypes.ProfileT:
                    return platesProperties.TWebName;
                case ProfileTypes.ProfileRectangularHollowSection:
                    return secondWebPlate ? platesProperties.RRightName : platesProperties.RLeftName;
                case ProfileTypes.ProfileBoxGirder:
                    return secondWebPlate ? platesProperties.BRightName : platesProperties.BLeftName;
                case ProfileTypes.ProfileAngle:
                    return platesProperties.LLongName;
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Second web uses the right-side prefix and start number and the first web the left-side
        /// ones, matching WebPlateName; families without a case keep the default numbering.
        /// </summary>
        private static void WebPlatePartMark(ProfileTypes profileType, ProfileProperties platesProperties, ref Beam beam, bool secondWebPlate)
        {
            switch (profileType)
            {
                case ProfileTypes.ProfileCorU:
                    beam.PartNumber.Prefix = platesProperties.CWebPartMarkPrefix;
                    beam.PartNumber.StartNumber = platesProperties.CWebPartStartNumber;
                    break;
                case ProfileTypes.ProfileI:
                    beam.PartNumber.Prefix = platesProperties.IWebPartMarkPrefix;
                    beam.PartNumber.StartNumber = platesProperties.IWebPartStartNumber;
                    break;
                case ProfileTypes.ProfileT:
                    beam.PartNumber.Prefix = platesProperties.TWebPartMarkPrefix;
                    beam.PartNumber.StartNumber = platesProperties.TWebPartStartNumber;
                    break;
                case ProfileTypes.ProfileRectangularHollowSection:
                    if (!secondWebPlate)
                    {
                        beam.PartNumber.Prefix = platesProperties.RLeftPartMarkPrefix;
                        beam.PartNumber.StartNumber = platesProperties.RLeftPartStartNumber;
                    }
                    else
                    {
                        beam.PartNumber.Prefix = platesProperties.RRightPartMarkPrefix;
                        beam.PartNumber.StartNumber = platesProperties.RRightPartStartNumber;
                    }
                    break;
                case ProfileTypes.ProfileAngle:
                    beam.PartNumber.Prefix = platesProperties.LLongPartMarkPrefix;
                    beam.PartNumber.StartNumber = platesProperties.LLongPartStartNumber;
                    break;
                case ProfileTypes.ProfileBoxGirder:
                    if (!secondWebPlate)
                    {
                        beam.PartNumber.Prefix = platesProperties.BLeftPartMarkPrefix;
                        beam.PartNumber.StartNumber = platesProperties.BLeftPartStartNumber;
                    }
                    else
                    {
                        beam.PartNumber.Prefix = platesProperties.BRightPartMarkPrefix;
                        beam.PartNumber.StartNumber = platesProperties.BRightPartStartNumber;
                    }
                    break;
            }
        }

        private static void CalculateWebPlateStartAndEndPoint(OriginalBeamProperties originalBeamProperties, double beamLength, ProfileTypes profileType, ProfileISubTypes subType,
                                                            double beamHeight, Beam webPlate, bool isSecondWebPlate)
        {
            double webPlateOffset;
            var halfOfBeamHeight = beamHeight / 2;
            var halfOfBiggerTaperedBeamHeight = originalBeamProperties.BeamHeight2 / 2;
            var topFlangeThicknessWebOffset = -halfOfBiggerTaperedBeamHeight + originalBeamProperties.BeamFlangeThickness;
            var topFlangeThicknessWebOffset1 = -halfOfBiggerTaperedBeamHeight + originalBeamProperties.BeamFlangeThickness2;
            if (profileType == ProfileTypes.ProfileI)
            {
                if (subType == ProfileISubTypes.Tapered && IsTaperedHeight1BiggerThanTaperedHeight2(originalBeamProperties))
                {
                    webPlate.StartPoint = new Point(0, topFlangeThicknessWebOffset, 0);
                    webPlate.EndPoint = new Point(beamLength, topFlangeThicknessWebOffset, 0);
                }
                else if (subType == ProfileISubTypes.TaperedWithUnequalFlanges)
                {
                    webPlate.StartPoint = new Point(0, topFlangeThicknessWebOffset1, 0);
                    webPlate.EndPoint = new Point(beamLength, topFlangeThicknessWebOffset1, 0);
                }
                else
                {
                    if (originalBeamProperties.BeamFlangeThickness2 != 0)
                    {
                        webPlateOffset = -halfOfBeamHeight + originalBeamProperties.BeamFlangeThickness2;
                    }
                    else
                    {
                        webPlateOffset = -halfOfBeamHeight + originalBeamProperties.BeamFlangeThickness;
                    }

                    webPlate.StartPoint = new Point(0, webPlateOffset, 0);
                    webPlate.EndPoint = new Point(beamLength, webPlateOffset, 0);
                }
            }
            else if (profileType == ProfileTypes.ProfileT)
            {
                webPlateOffset = -halfOfBeamHeight;
                webPlate.StartPoint = new Point(0, webPlateOffset, 0);
                webPlate.EndPoint = new Point(beamLength, webPlateOffset, 0);
            }
            else if (profileType == ProfileTypes.ProfileCorU)
            {
                // C/U always takes the second-side placement, which puts the web at negative z.
                CalculatePosition(originalBeamProperties, beamLength, webPlate, halfOfBeamHeight, true);
            }
            else if (profileType == ProfileTypes.ProfileRectangularHollowSection)
            {
                // In CalculatePosition the first web goes to positive z and the second to negative
                // z.
                if (isSecondWebPlate)
                {
                    CalculatePosition(originalBeamProperties, beamLength, webPlate, halfOfBeamHeight, true);
                }
                else
                {
                    CalculatePosition(originalBeamProperties, beamLength, webPlate, halfOfBeamHeight, false);
                }
            }
            else if (profileType == ProfileTypes.ProfileAngle)
            {
                // The angle's long leg also takes the negative-z side.
                CalculatePosition(originalBeamProperties, beamLength, webPlate, halfOfBeamHeight, true);
            }
            else if (profileType == ProfileTypes.ProfileBoxGirder)
            {
                // The box helper places the sides the other way round: the second web goes to
                // positive z.
                if (isSecondWebPlate)
                {
                    CalculatePositionForBox(originalBeamProperties, beamLength, webPlate, halfOfBeamHeight, true);
                }
                else
                {
                    CalculatePositionForBox(originalBeamProperties, beamLength, webPlate, halfOfBeamHeight, false);
                }
            }
        }

        /// <summary>
        /// Places a side web for C/U, hollow and angle sections: y is minus half the height plus a
        /// flange thickness, and z is half the width minus half the web thickness, negative for the
        /// second side. Width falls back to BeamHeight when BeamWidth is 0. Example: height 300,
        /// width 200, flange and web 10 give y = -140 and z = ±95.
        /// </summary>
        private static void CalculatePosition(OriginalBeamProperties originalBeamProperties, double beamLength, Beam webPlate,
                                            double halfOfBeamHeight, bool isSecondWebPlate)
        {
            double yAxesPosition;
            var setWidthForDoubleBentPlate = originalBeamProperties.BeamWidth;
            if (setWidthForDoubleBentPlate == 0)
            {
                setWidthForDoubleBentPlate = originalBeamProperties.BeamHeight;
            }

            if (isSecondWebPlate)
            {
                // With both thicknesses 0 the single plate thickness is used for y and z alike; if
                // that is also 0, BeamFlangeThickness2 sets y and BeamFlangeThickness1 sets the z
                // offset.
                if (originalBeamProperties.BeamFlangeThickness == 0 && originalBeamProperties.BeamWebThickness == 0)
                {
                    var plateFlangeThickness = originalBeamProperties.BeamPlateFlangeThickness;
                    var plateFlangeThickness2 = originalBeamProperties.BeamPlateFlangeThickness;
                    if (plateFlangeThickness == 0)
                    {
                        plateFlangeThickness = originalBeamProperties.BeamFlangeThickness2;
                        plateFlangeThickness2 = originalBeamProperties.BeamFlangeThickness1;
                    }

                    yAxesPosition = -halfOfBeamHeight + plateFlangeThickness;
                    var rePositionOnZAxes = setWidthForDoubleBentPlate / 2 - plateFlangeThickness2 / 2;
                    webPlate.StartPoint = new Point(0, yAxesPosition, -rePositionOnZAxes);
                    webPlate.EndPoint = new Point(beamLength, yAxesPosition, -rePositionOnZAxes);
                }
                else
                {
                    yAxesPosition = -halfOfBeamHeight + originalBeamProperties.BeamFlangeThickness;
                    var rePositionOnZAxes = setWidthForDoubleBentPlate / 2 - originalBeamProperties.BeamWebThickness / 2;
                    webPlate.StartPoint = new Point(0, yAxesPosition, -rePositionOnZAxes);
                    webPlate.EndPoint = new Point(beamLength, yAxesPosition, -rePositionOnZAxes);
                }
            }
            else
            {
                // The first side, with both thicknesses 0, uses the plate thickness only and has
                // no further fallback.
                if (originalBeamProperties.BeamFlangeThickness == 0 && originalBeamProperties.BeamWebThickness == 0)
                {
                    var plateFlangeThickness = originalBeamProperties.BeamPlateFlangeThickness;
                    yAxesPosition = -halfOfBeamHeight + plateFlangeThickness;
                    var rePositionOnZAxes = setWidthForDoubleBentPlate / 2 - plateFlangeThickness / 2;
                    webPlate.StartPoint = new Point(0, yAxesPosition, rePositionOnZAxes);
                    webPlate.EndPoint = new Point(beamLength, yAxesPosition, rePositionOnZAxes);
                }
                else
                {
                    yAxesPosition = -halfOfBeamHeight + originalBeamProperties.BeamFlangeThickness;
                    var rePositionOnZAxes = setWidthForDoubleBentPlate / 2 - originalBeamProperties.BeamWebThickness / 2;
                    webPlate.StartPoint = new Point(0, yAxesPosition, rePositionOnZAxes);
                    webPlate.EndPoint = new Point(beamLength, yAxesPosition, rePositionOnZAxes);
                }
            }
        }

        /// <summary>
        /// Places a box girder web. Width falls back to the smaller flange width, flange thickness
        /// to plate thickness then BeamFlangeThickness2, web thickness to plate thickness then
        /// BeamFlangeThickness1. The z offset also subtracts BeamCantilever. Example: width 500,
        /// web 12, cantilever 50 give z = 250 - 6 - 50 = 194, with the second web at +194 and the
        /// first at -194.
        /// </summary>
        private static void CalculatePositionForBox(OriginalBeamProperties originalBeamProperties, double beamLength, Beam webPlate,
                                            double halfOfBeamHeight, bool isSecondWebPlate)
        {
            double yAxesPosition;
            var beamWidth = originalBeamProperties.BeamWidth;
            var beamCantilever = originalBeamProperties.BeamCantilever;
            if (beamWidth == 0)
            {
                beamWidth = Math.Min(originalBeamProperties.BeamFlangeWidth1, originalBeamProperties.BeamFlangeWidth2);
            }

            var beamFlangeThickness = originalBeamProperties.BeamFlangeThickness;
            var beamWebThickness = originalBeamProperties.BeamWebThickness;
            if(beamFlangeThickness == 0)
            {
                if (originalBeamProperties.BeamPlateFlangeThickness != 0)
                {
                    beamFlangeThickness = originalBeamProperties.BeamPlateFlangeThickness;
                }
                else
                {
                    beamFlangeThickness = originalBeamProperties.BeamFlangeThickness2;
                }
            }

            if (beamWebThickness == 0)
            {
                if (originalBeamProperties.BeamPlateFlangeThickness != 0)
                {
                    beamWebThickness = originalBeamProperties.BeamPlateFlangeThickness;
                }
                else
                {
                    beamWebThickness = originalBeamProperties.BeamFlangeThickness1;
                }
            }
            
            yAxesPosition = -halfOfBeamHeight + beamFlangeThickness;
            var rePositionOnZAxes = beamWidth / 2 - beamWebThickness / 2 - beamCantilever;
            if (isSecondWebPlate)
            {
                webPlate.StartPoint = new Point(0, yAxesPosition, rePositionOnZAxes);
                webPlate.EndPoint = new Point(beamLength, yAxesPosition, rePositionOnZAxes);
            }
            else
            {
                webPlate.StartPoint = new Point(0, yAxesPosition, -rePositionOnZAxes);
                webPlate.EndPoint = new Point(beamLength, yAxesPosition, -rePositionOnZAxes);
            }
        }

        /// <summary>
        /// Lower flange of a straight beam: profile from the lower flange values, end points by
        /// family and subtype, placement plane LEFT, depth MIDDLE, rotation BELOW, and the family's
        /// bottom name and mark.
        /// </summary>
        private static Beam CreateLowerFlangePlate(ProfileProperties platesProperties, OriginalBeamProperties originalBeamProperties, double beamLength,
                                                ProfileTypes profileType, ProfileISubTypes subType)
        {
            var beamHeight = GetTheBeamHeight(originalBeamProperties, subType);
            var lowerFlangePlate = CreatePlateWithCommonProperties(originalBeamProperties, platesProperties);
            lowerFlangePlate.Profile.ProfileString = GetFlangeProfile(originalBeamProperties, platesProperties, subType, false);
            CalculateLowerFlangePlateStartAndEndPoint(originalBeamProperties, beamLength, profileType, subType, beamHeight, lowerFlangePlate);
            lowerFlangePlate.Position.Plane = Position.PlaneEnum.LEFT;
            lowerFlangePlate.Position.Depth = Position.DepthEnum.MIDDLE;
            lowerFlangePlate.Position.Rotation = Position.RotationEnum.BELOW;
            lowerFlangePlate.Name = LowerPlateName(profileType, platesProperties);
            LowerPlatePartMark(profileType, platesProperties, ref lowerFlangePlate);
            return lowerFlangePlate;
        }

        private static string LowerPlateName(ProfileTypes profileType, ProfileProperties platesProperties)
        {
            switch (profileType)
            {
                case ProfileTypes.ProfileCorU:
                    return platesProperties.CBottonName;
                case ProfileTypes.ProfileI:
                    return platesProperties.IBottonName;
                case ProfileTypes.ProfileT:
                    return platesProperties.TWebName;
                case ProfileTypes.ProfileRectangularHollowSection:
                    return platesProperties.RBottonName;
                case ProfileTypes.ProfileAngle:
                    return platesProperties.LShortName;
                case ProfileTypes.ProfileBoxGirder:
                    return platesProperties.BBottonName;
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Sets bottom plate numbering for each family that creates one; the angle's short leg uses
        /// the short-leg prefix and start number.
        /// </summary>
        private static void LowerPlatePartMark(ProfileTypes profileType, ProfileProperties platesProperties, ref Beam beam)
        {
            switch (profileType)
            {
                case ProfileTypes.ProfileCorU:
                    beam.PartNumber.Prefix = platesProperties.CBottonPartMarkPrefix;
                    beam.PartNumber.StartNumber = platesProperties.CBottonPartStartNumber;
                    break;
                case ProfileTypes.ProfileI:
                    beam.PartNumber.Prefix = platesProperties.IBottonPartMarkPrefix;
                    beam.PartNumber.StartNumber = platesProperties.IBottonPartStartNumber;
                    break;
                case ProfileTypes.ProfileRectangularHollowSection:
                    beam.PartNumber.Prefix = platesProperties.RBottonPartMarkPrefix;
                    beam.PartNumber.StartNumber = platesProperties.RBottonPartStartNumber;
                    break;
                case ProfileTypes.ProfileAngle:
                    beam.PartNumber.Prefix = platesProperties.LShortPartMarkPrefix;
                    beam.PartNumber.StartNumber = platesProperties.LShortPartStartNumber;
                    break;
                case ProfileTypes.ProfileBoxGirder:
                    beam.PartNumber.Prefix = platesProperties.BBottonPartMarkPrefix;
                    beam.PartNumber.StartNumber = platesProperties.BBottonPartStartNumber;
                    break;
            }
        }

        private static void CalculateLowerFlangePlateStartAndEndPoint(OriginalBeamProperties originalBeamProperties, double beamLength, ProfileTypes profileType, ProfileISubTypes subType,
            double beamHeight, Beam lowerFlangePlate)
        {
            var isTaperedHeight1BiggerThanTaperedHeight2 = subType == ProfileISubTypes.Tapered && IsTaperedHeight1BiggerThanTaperedHeight2(originalBeamProperties);
            var isTaperedWithUnequalFlangesHeight1BiggerThanTaperedHeight2 = subType == ProfileISubTypes.TaperedWithUnequalFlanges && IsTaperedHeight1BiggerThanTaperedHeight2(originalBeamProperties);

            if (profileType == ProfileTypes.ProfileI)
            {
                if (isTaperedHeight1BiggerThanTaperedHeight2 || isTaperedWithUnequalFlangesHeight1BiggerThanTaperedHeight2)
                {
                    lowerFlangePlate.StartPoint = new Point(0, -originalBeamProperties.BeamHeight2 / 2, 0);
                    lowerFlangePlate.EndPoint = new Point(beamLength, -originalBeamProperties.BeamHeight2 / 2, 0);
                }
                else
                {
                    lowerFlangePlate.StartPoint = new Point(0, -beamHeight / 2, 0);
                    lowerFlangePlate.EndPoint = new Point(beamLength, -beamHeight / 2, 0);
                }
            }
            else if (profileType == ProfileTypes.ProfileT)
            {
                lowerFlangePlate.StartPoint = new Point(0, -beamHeight / 2, 0);
                lowerFlangePlate.EndPoint = new Point(beamLength, -beamHeight / 2, 0);
            }
            else if (profileType == ProfileTypes.ProfileCorU 
                || profileType == ProfileTypes.ProfileRectangularHollowSection
                || profileType == ProfileTypes.ProfileAngle
                || profileType == ProfileTypes.ProfileBoxGirder)
            {
                lowerFlangePlate.StartPoint = new Point(0, -beamHeight / 2, 0);
                lowerFlangePlate.EndPoint = new Point(beamLength, -beamHeight / 2, 0);
            }
        }

        /// <summary>
        /// Strict comparison: equal heights count as not bigger, which sends the tapered layouts
        /// down their other branch.
        /// </summary>
        private static bool IsTaperedHeight1BiggerThanTaperedHeight2(OriginalBeamProperties originalBeamProperties)
        {
            var isTaperedHeight1BiggerThanTaperedHeight2 = originalBeamProperties.BeamHeight1 > originalBeamProperties.BeamHeight2;
            return isTaperedHeight1BiggerThanTaperedHeight2;
        }

        #endregion

        #region CommonPropertiesForPlates

        /// <summary>
        /// Overall height used for layout: BeamHeight for Normal and the bigger of BeamHeight1 and
        /// BeamHeight2 for both tapered subtypes; 400 and 600 give 600.
        /// </summary>
        private static double GetTheBeamHeight(OriginalBeamProperties originalBeamProperties, ProfileISubTypes subType)
        {
            var theBeamHeight = 0.0;
            var biggerTaperedBeamHeightPiece1 = originalBeamProperties.BeamHeight1;
            var biggerTaperedBeamHeightPiece2 = originalBeamProperties.BeamHeight2;

            switch (subType)
            {
                case ProfileISubTypes.Normal:
                    theBeamHeight = originalBeamProperties.BeamHeight;
                    break;
                case ProfileISubTypes.Tapered:
                    theBeamHeight = IdentifyTheBiggerValue(biggerTaperedBeamHeightPiece1, biggerTaperedBeamHeightPiece2);
                    break;
                case ProfileISubTypes.TaperedWithUnequalFlanges:
                    theBeamHeight = IdentifyTheBiggerValue(biggerTaperedBeamHeightPiece1, biggerTaperedBeamHeightPiece2);
                    break;
            }

            return theBeamHeight;
        }

        private static double IdentifyTheBiggerValue(double value1, double value2)
        {
            // On equal inputs value2 is returned, which is the same number.
            var theBiggerBeamHeight = value1 > value2 ? value1 : value2;
            return theBiggerBeamHeight;
        }
        
        private static double IdentifyTheLowerValue(double value1, double value2)
        {
            var theLowerBeamHeight = value1 < value2 ? value1 : value2;
            return theLowerBeamHeight;
        }
        
        /// <summary>
        /// Magnitude of the coordinate system's X axis, used as the plate length; an axis of (3000,
        /// 4000, 0) gives 5000.
        /// </summary>
        private static double BeamLength(Tekla.Structures.Geometry3d.CoordinateSystem plateBeamsGeneralCoordinateSystem)
        {
            var x1 = plateBeamsGeneralCoordinateSystem.AxisX.X;
            var y1 = plateBeamsGeneralCoordinateSystem.AxisX.Y;
            var z1 = plateBeamsGeneralCoordinateSystem.AxisX.Z;
            
            var beamLength = Math.Sqrt(Math.Pow(x1, 2) + Math.Pow(y1, 2) + Math.Pow(z1, 2));
            return beamLength;
        }
        
        /// <summary>
        /// New Beam carrying the original's material, finish and class plus the configured assembly
        /// prefix and start number; every straight-beam plate starts from this and then gets its
        /// own profile, points, placement, name and part mark.
        /// </summary>
        private static Beam CreatePlateWithCommonProperties(OriginalBeamProperties properties, ProfileProperties platesProperties)
        {
            Beam plateWithCommonProperties;
            Beam upperFlangePlate =
                new Beam
                {
                    Material = properties.BeamMaterial,
                    Finish = properties.BeamFinish,
                    Class = properties.BeamClass,
                    AssemblyNumber =
                    {
                        Prefix = platesProperties.AssemblyMarkPrefix,
                        StartNumber = platesProperties.AssemblyStartNumber
                    }
                };
            plateWithCommonProperties = upperFlangePlate;
            return plateWithCommonProperties;
        }

        /// <summary>
        /// Builds the web profile string from height and thickness. I Normal subtracts
        /// BeamFlangeThickness1 + BeamFlangeThickness2 when both are set, else twice
        /// BeamFlangeThickness. Example: height 300, flanges 10.7 and web 7.1 give 278.6 and 7.1,
        /// joined as 278.6*7.1 when PlateDimensionOrder is 0 and 7.1*278.6 otherwise, then prefixed
        /// with ProfilePrefix.
        /// </summary>
        private static string GetWebProfile(OriginalBeamProperties properties, ProfileTypes profileType, ProfileISubTypes subType, ProfileProperties platesProperties)
        {
            double biggerHeight = 0;
            double height1 = properties.BeamHeight1;
            double height2 = properties.BeamHeight2;
            double flangeThickness = 0;
            double flangeThickness1 = properties.BeamFlangeThickness1;
            double flangeThickness2 = properties.BeamFlangeThickness2;
            double twoFlangeThickness = 0;
            double webThickness = 0;
            double webHeight = 0;
            double biggerFlangeThickness;

            if (profileType == ProfileTypes.ProfileI)
            {
                webThickness = properties.BeamWebThickness;
                switch (subType)
                {
                    case ProfileISubTypes.Normal:
                        biggerHeight = properties.BeamHeight;
                        flangeThickness = properties.BeamFlangeThickness;
                        if (flangeThickness1 != 0 && flangeThickness2 != 0)
                        {
                            twoFlangeThickness = flangeThickness1 + flangeThickness2;
                        }
                        else
                        {
                            twoFlangeThickness = 2 * flangeThickness;
                        }
                        break;
                    case ProfileISubTypes.Tapered:
                        biggerHeight = IdentifyTheBiggerValue(height1, height2);
                        // Tapered uses twice BeamFlangeThickness against the bigger height; 600
                        // and 20 leave a web of 560.
                        flangeThickness = properties.BeamFlangeThickness;
                        twoFlangeThickness = 2 * flangeThickness;
                        break;
                    case ProfileISubTypes.TaperedWithUnequalFlanges:
                        biggerHeight = IdentifyTheBiggerValue(height1, height2);
                        flangeThickness = IdentifyTheBiggerValue(flangeThickness1, flangeThickness2);
                        biggerFlangeThickness = IdentifyTheLowerValue(flangeThickness1, flangeThickness2);
                        // Bigger plus smaller of the two thicknesses equals their sum; for 20 and
                        // 15 the web loses 35.
                        twoFlangeThickness = flangeThickness + biggerFlangeThickness;
                        break;
                }
                webHeight = biggerHeight - twoFlangeThickness;
            }
            else if (profileType == ProfileTypes.ProfileT)
            {
                biggerHeight = properties.BeamHeight;
                // A T has one flange, so only one thickness comes off the height.
                webHeight = biggerHeight - properties.BeamFlangeThickness;
                webThickness = properties.BeamWebThickness;
            }
            else if (profileType == ProfileTypes.ProfileCorU || profileType == ProfileTypes.ProfileRectangularHollowSection)
            {
                biggerHeight = properties.BeamHeight;
                flangeThickness = properties.BeamFlangeThickness;
                // C/U and hollow sections without BeamFlangeThickness or BeamWebThickness use the
                // plate thickness for that value.
                if(flangeThickness == 0)
                    flangeThickness = properties.BeamPlateFlangeThickness;
                webThickness = properties.BeamWebThickness;
                if (webThickness == 0)
                    webThickness = properties.BeamPlateFlangeThickness;
                twoFlangeThickness = 2 * flangeThickness;
                webHeight = biggerHeight - twoFlangeThickness;
            }
            else if(profileType == ProfileTypes.ProfileAngle)
            {
                biggerHeight = properties.BeamHeight;
                // flangeThickness is still 0 at this point, so an angle always takes
                // BeamFlangeThickness2, then the plate thickness when that is 0 as well.
                if (flangeThickness == 0)
                {
                    flangeThickness = properties.BeamFlangeThickness2;
                    if (flangeThickness == 0)
                        flangeThickness = properties.BeamPlateFlangeThickness;
                }                
                webHeight = biggerHeight - flangeThickness;
                // The angle's web thickness comes from BeamFlangeThickness1, with the plate
                // thickness as fallback.
                webThickness = properties.BeamFlangeThickness1;
                if (webThickness == 0)
                    webThickness = properties.BeamPlateFlangeThickness;
            }
            else if (profileType == ProfileTypes.ProfileBoxGirder)
            {
                // Box girder: with BeamFlangeThickness set, twice it comes off the height;
                // otherwise twice the plate thickness, or BeamFlangeThickness1 +
                // BeamFlangeThickness2 when no plate thickness is set.
                flangeThickness = properties.BeamFlangeThickness;
                twoFlangeThickness = 2 * flangeThickness;
                if (flangeThickness == 0)
                {
                    if (properties.BeamPlateFlangeThickness != 0)
                    {
                        flangeThickness = properties.BeamPlateFlangeThickness;
                        twoFlangeThickness = 2 * flangeThickness;
                    }
                    else
                    {
                        flangeThickness = properties.BeamFlangeThickness2;
                        twoFlangeThickness = properties.BeamFlangeThickness1 + properties.BeamFlangeThickness2;
                    }
                }
                biggerHeight = properties.BeamHeight;
                webThickness = properties.BeamWebThickness;
                if(webThickness == 0)
                {
                    if (properties.BeamPlateFlangeThickness != 0)
                    {
                        webThickness = properties.BeamPlateFlangeThickness;
                    }
                    else
                    {                        
                        webThickness = properties.BeamFlangeThickness1;
                    }
                }
                webHeight = biggerHeight - twoFlangeThickness;
            }
            string profile;
            if (platesProperties.PlateDimensionOrder == 0)
            {
                profile = webHeight + "*" + webThickness;
            }
            else
            {
                profile = webThickness + "*" + webHeight;
            }
            // Number-to-text concatenation follows the current culture, so a decimal comma is
            // replaced with a point before the prefix is added; 278,6*7,1 becomes 278.6*7.1.
            var profileStringToReturn = platesProperties.ProfilePrefix + profile.Replace(",", ".");
            return profileStringToReturn;
        }

        /// <summary>
        /// Builds a flange profile string. Thickness falls back from BeamFlangeThickness to plate
        /// thickness, then to BeamFlangeThickness1 for the upper or BeamFlangeThickness2 for the
        /// lower flange. Width starts as BeamWidth; when that is 0 it takes the flange's own width
        /// if that flange's thickness is set, otherwise BeamHeight. Unequal-flange tapered beams
        /// ignore these values and read each flange's own width and thickness in TheFlangeProfile.
        /// </summary>
        private static string GetFlangeProfile(OriginalBeamProperties properties, ProfileProperties platesProperties, ProfileISubTypes subType, bool profileForUpperFlange)
        {
            string profile = String.Empty;
            var flangeWidthForDoubleBentPlate = properties.BeamWidth;
            var flangeThicknessForDoubleBentPlate = properties.BeamFlangeThickness;
            if (flangeThicknessForDoubleBentPlate == 0)
            {
                flangeThicknessForDoubleBentPlate = properties.BeamPlateFlangeThickness;
                if (flangeThicknessForDoubleBentPlate == 0)
                {
                    if(profileForUpperFlange)
                    {
                        flangeThicknessForDoubleBentPlate = properties.BeamFlangeThickness1;
                    }
                    else
                    {
                        flangeThicknessForDoubleBentPlate = properties.BeamFlangeThickness2;
                    }
                }
            }
            // Example: BeamWidth 0, BeamFlangeThickness1 20 and BeamFlangeWidth1 250 give an upper
            // flange width of 250.
            if (profileForUpperFlange && properties.BeamFlangeThickness1 != 0 && flangeWidthForDoubleBentPlate == 0)
            {
                flangeWidthForDoubleBentPlate = properties.BeamFlangeWidth1;
            }
            else if(!profileForUpperFlange && properties.BeamFlangeThickness2 != 0 && flangeWidthForDoubleBentPlate == 0)
            {
                flangeWidthForDoubleBentPlate = properties.BeamFlangeWidth2;
            }
            else if(flangeWidthForDoubleBentPlate == 0)
            {
                flangeWidthForDoubleBentPlate = properties.BeamHeight;
            }

            if (subType == ProfileISubTypes.Normal || subType == ProfileISubTypes.Tapered)
            {
                if (platesProperties.PlateDimensionOrder == 0)
                {
                    profile = flangeWidthForDoubleBentPlate + "*" + flangeThicknessForDoubleBentPlate;
                }
                else
                {
                    profile = flangeThicknessForDoubleBentPlate + "*" + flangeWidthForDoubleBentPlate;
                }
            }
            else if (subType == ProfileISubTypes.TaperedWithUnequalFlanges)
            {
                profile = TheFlangeProfile(properties, profileForUpperFlange, "*", platesProperties);
            }

            var profileStringToReturn = platesProperties.ProfilePrefix + profile.Replace(",", ".");
            return profileStringToReturn;
        }

        /// <summary>
        /// Width and thickness of the chosen flange joined with sign in the configured order; width
        /// 250 and thickness 20 with order 0 and * give 250*20. The caller adds the prefix and the
        /// decimal-point replacement.
        /// </summary>
        private static string TheFlangeProfile(OriginalBeamProperties properties, bool profileForUpperFlange, string sign, ProfileProperties platesProperties)
        {
            string profile;
            double flangeWidth, flangeThickness;
            if (profileForUpperFlange)
            {
                flangeWidth = properties.BeamFlangeWidth1;
                flangeThickness = properties.BeamFlangeThickness1;
                if (platesProperties.PlateDimensionOrder == 0)
                {
                    profile = flangeWidth + sign + flangeThickness;
                }
                else
                {
                    profile = flangeThickness + sign + flangeWidth;
                }
            }
            else
            {
                flangeWidth = properties.BeamFlangeWidth2;
                flangeThickness = properties.BeamFlangeThickness2;
                if (platesProperties.PlateDimensionOrder == 0)
                {
                    profile = flangeWidth + sign + flangeThickness;
                }
                else
                {
                    profile = flangeThickness + sign + flangeWidth;
                }
            }

            return profile;
        }

        #endregion

        #region GetAssociativeObjects

        /// <summary>
        /// Appends every object the enumerator yields to the list, in enumeration order.
        /// </summary>
        private static void AddToAssociativeList(ModelObjectEnumerator objectEnumerator, ref List<ModelObject> objectList)
        {
            foreach (ModelObject modelObject in objectEnumerator)
            {
                objectList.Add(modelObject);
            }
        }

        /// <summary>
        /// Components attached to the part, read before any of them are exploded.
        /// </summary>
        private static List<ModelObject> GetComponents(Part selectedBeam)
        {
            var components = new List<ModelObject>();
            AddToAssociativeList(selectedBeam.GetComponents(), ref components);
            return components;
        }

        /// <summary>
        /// Bolts first, then booleans; InsertAssociativeObjects handles them in this order, which
        /// decides whose result its returned flag reports.
        /// </summary>
        private static List<ModelObject> GetAssociativeObjects(Part selectedBeam)
        {
            var associativeObjects = new List<ModelObject>();

            AddToAssociativeList(selectedBeam.GetBolts(), ref associativeObjects);
            AddToAssociativeList(selectedBeam.GetBooleans(), ref associativeObjects);

            return associativeObjects;
        }
        #endregion

        #region IdentifyPartType

        /// <summary>
        /// Looks up the profile string in the library profile catalog first; when that yields the
        /// enum's zero value, the parametric profile catalog is tried with the same string and its
        /// type is returned as it comes.
        /// </summary>
        private static ProfileItem.ProfileItemTypeEnum GetProfileTypeName(Tekla.Structures.Model.Part part)
        {
            var profileItemType = new ProfileItem.ProfileItemTypeEnum();
            var libraryProfileItem = new LibraryProfileItem();
            libraryProfileItem.Select(part.Profile.ProfileString);
            profileItemType = libraryProfileItem.ProfileItemType;
            if (profileItemType == 0)
            {
                var parametricProfileItem = new ParametricProfileItem();
                parametricProfileItem.Select(part.Profile.ProfileString);
                profileItemType = parametricProfileItem.ProfileItemType;
            }

            return profileItemType;
        }

        /// <summary>
        /// Maps the catalog type to a family: U and C share one family, P becomes the rectangular
        /// hollow family and HK the box girder; every other type becomes ProfileOther and is
        /// rejected as unsupported.
        /// </summary>
        private static ProfileTypes IdentifyPartType(ProfileItem.ProfileItemTypeEnum profileType)
        {
            ProfileTypes partType;
            switch (profileType)
            {
                case ProfileItem.ProfileItemTypeEnum.PROFILE_I:
                    partType = ProfileTypes.ProfileI;
                    break;
                case ProfileItem.ProfileItemTypeEnum.PROFILE_U:
                case ProfileItem.ProfileItemTypeEnum.PROFILE_C:
                    partType = ProfileTypes.ProfileCorU;
                    break;
                case ProfileItem.ProfileItemTypeEnum.PROFILE_T:
                    partType = ProfileTypes.ProfileT;
                    break;
                case ProfileItem.ProfileItemTypeEnum.PROFILE_P:
                    partType = ProfileTypes.ProfileRectangularHollowSection;
                    break;
                case ProfileItem.ProfileItemTypeEnum.PROFILE_L:
                    partType = ProfileTypes.ProfileAngle;
                    break;
                case ProfileItem.ProfileItemTypeEnum.PROFILE_HK:
                    partType = ProfileTypes.ProfileBoxGirder;
                    break;
                default:
                    partType = ProfileTypes.ProfileOther;
                    break;
            }

            return partType;
        }

        /// <summary>
        /// Chooses the subtype from report heights. Only BeamHeight set means Normal; only
        /// BeamHeight1 and BeamHeight2 set means Tapered, which becomes TaperedWithUnequalFlanges
        /// when BeamFlangeThickness is 0 and both BeamFlangeThickness1 and BeamFlangeThickness2 are
        /// set. Any other combination, such as BeamHeight3 set, stays Normal. Example: heights 0,
        /// 400, 600, 0, 0 with flange thicknesses 0, 20, 15 give TaperedWithUnequalFlanges.
        /// </summary>
        private static ProfileISubTypes IdentifyIPartSubtype(OriginalBeamProperties originalBeamProperties)
        {
            var subType = ProfileISubTypes.Normal;

            if (originalBeamProperties.BeamHeight != 0 && originalBeamProperties.BeamHeight1 == 0
                                                       && originalBeamProperties.BeamHeight2 == 0
                                                       && originalBeamProperties.BeamHeight3 == 0
                                                       && originalBeamProperties.BeamHeight4 == 0)
            {
                subType = ProfileISubTypes.Normal;
            }
            else if (originalBeamProperties.BeamHeight == 0 && originalBeamProperties.BeamHeight1 != 0
                                                            && originalBeamProperties.BeamHeight2 != 0
                                                            && originalBeamProperties.BeamHeight3 == 0
                                                            && originalBeamProperties.BeamHeight4 == 0)
            {
                subType = ProfileISubTypes.Tapered;
                if (originalBeamProperties.BeamFlangeThickness == 0 && originalBeamProperties.BeamFlangeThickness1 != 0
                                                                    && originalBeamProperties.BeamFlangeThickness2 != 0)
                {
                    subType = ProfileISubTypes.TaperedWithUnequalFlanges;
                }
            }

            return subType;
        }
        #endregion

        #region ExplodeSelectedBeam
        /// <summary>
        /// Selects the given components in the UI and then runs the explode callback; nothing
        /// happens when connecting to Tekla Structures fails. The selection is set before the
        /// callback runs.
        /// </summary>
        private static void RunExplodeComponentMacro(List<ModelObject> modelObject)
        {
            if (!TeklaStructures.Connect())
                return;
            SelectJointInModel(modelObject);
            ExplodeSelectedComponent();
        }

        /// <summary>
        /// Queues the callback through MacroBuilder, runs it, then waits for at most ten 10 ms
        /// polls before returning.
        /// </summary>
        private static void ExplodeSelectedComponent()
        {
            var macroBuilder = new MacroBuilder();
            macroBuilder.Callback("acmd_explode_selected_joints", "", "main_frame");
            macroBuilder.Run();

            WaitForMacro(10);
        }

        /// <summary>
        /// Makes weld objects from the enumerator the current UI selection. Each Weld is re-read
        /// from the model by identifier and added once, and logical welds only add a log message.
        /// The enumerator is read from its current position without Reset.
        /// </summary>
        internal static void SelectJointInModel(ModelObjectEnumerator allWeldsFromSelectedBeamBeforeConversionToPolygonWeld)
        {
            var arrayListJointInModel = new ArrayList();
            while (allWeldsFromSelectedBeamBeforeConversionToPolygonWeld.MoveNext())
            {
                ModelObject selectedWeld = null;
                if (allWeldsFromSelectedBeamBeforeConversionToPolygonWeld.Current is Weld)
                {
                    var weld = allWeldsFromSelectedBeamBeforeConversionToPolygonWeld.Current as Weld;
                    selectedWeld = WorkingModel.SelectModelObject(weld.Identifier);
                }
                else if (allWeldsFromSelectedBeamBeforeConversionToPolygonWeld.Current is PolygonWeld)
                {
                    var weld = allWeldsFromSelectedBeamBeforeConversionToPolygonWeld.Current as PolygonWeld;
                    WorkingModel.SelectModelObject(weld.Identifier);
                }
                else if (allWeldsFromSelectedBeamBeforeConversionToPolygonWeld.Current is LogicalWeld)
                {
                    Utility.MessageList.Add("GetAllWeldsFromSelectedBeamAndAddToInformationList method: Logical welds are not supported");
                }

                // Contains keeps one entry per object, and a null lookup result is never added.
                if(selectedWeld != null && !arrayListJointInModel.Contains(selectedWeld))
                    arrayListJointInModel.Add(selectedWeld);
            }

            WorkingModelObjectSelector.Select(arrayListJointInModel);
        }
        #endregion

        #endregion
        #endregion
    }
}
