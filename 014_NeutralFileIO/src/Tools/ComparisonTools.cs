/*
 * Holds static state shared by the import steps that compare incoming members with existing model
 * objects, and decides per uuid which properties an update may overwrite. ResetBimStatus walks
 * every beam, polybeam, contour plate and grid in the open model, collects those carrying a
 * BIM_STATUS or TSD_STATUS user property, and rebuilds ExportGuidToId. In ComparisonsOnly mode
 * StoreComparisonData fills GuidToComparisonData, while outside it GetComparisonChecks and
 * DeletedItemComparisonChecks hand back the stored entries. The UpdateMembers* methods look up the
 * upper-cased uuid, so an entry stored under a lower-case key is not found by them and their
 * defaults of true apply.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using NeutralFileIO.Data;

namespace NeutralFileIO.Tools
{
    class ComparisonTools
    {

        /// <summary>
        /// Starts in full import mode, with the section-and-grade restriction off and both maps
        /// empty.
        /// </summary>
        static ComparisonTools()
        {
            ComparisonTools.UpdateSectionAndGrade = false;
            ComparisonTools.GuidToComparisonData = new Dictionary<string, MemberComparison>();
            ComparisonTools.ExportGuidToId = new Dictionary<string, int>();
            ComparisonsOnly = false;
        }

        /// <summary>
        /// Maps a model guid to the object's ID report property, or to its identifier ID when that
        /// property can't be read. ResetBimStatus replaces it with a new map, and GetExportGuids
        /// adds to whatever map is current.
        /// </summary>
        internal static Dictionary<string, int> ExportGuidToId
        {
            get;
            set;
        }

        /// <summary>
        /// Maps a uuid to its MemberComparison. Callers receive the stored instance itself, so
        /// changing a returned entry changes the map's entry.
        /// </summary>
        internal static Dictionary<string, MemberComparison> GuidToComparisonData
        {
            get;
            set;
        }

        /// <summary>
        /// When true and updateMember is true, rotation, depth, plane, their offsets, points and
        /// name are all withheld, but UpdateMembersMaterial and UpdateMembersProfile still return
        /// true, so only profile and material change.
        /// </summary>
        internal static bool UpdateSectionAndGrade
        {
            get;
            set;
        }

        /// <summary>
        /// When true, comparison data is collected instead of reused, BIM_STATUS and TSD_STATUS are
        /// left in place, and the progress text reads as a search.
        /// </summary>
        internal static bool ComparisonsOnly { get; set; }


        /// <summary>
        /// Assigns a new dictionary rather than clearing the old one, so any reference still held
        /// to the old map keeps its entries.
        /// </summary>
        internal static void ResetComparisonData()
        {
            ComparisonTools.GuidToComparisonData = new Dictionary<string, MemberComparison>();
        }

        /// <summary>
        /// Outside ComparisonsOnly this reuses the stored entry for the uuid, which is looked up
        /// with the key exactly as passed, and marks that shared instance as deleted. Otherwise a
        /// new comparison is built. In both cases Id becomes 0 and Uuid is stored upper case.
        /// </summary>
        internal static MemberComparison DeletedItemComparisonChecks(string upperCaseUuid)
        {
            MemberComparison comparisonChecks = new MemberComparison();
            if (!ComparisonsOnly && ComparisonTools.GuidToComparisonData.ContainsKey(upperCaseUuid))
            {
                comparisonChecks = ComparisonTools.GuidToComparisonData[upperCaseUuid];
            }
            comparisonChecks.Uuid = upperCaseUuid.ToUpper();
            comparisonChecks.Id = 0;
            comparisonChecks.Status = MemberComparison.ObjectStatusEnum.Deleted;
            return comparisonChecks;
        }

        /// <summary>
        /// Unlike the contour plate and polybeam versions, this records the coordinates through
        /// SetOldBeamCoords from the start and end points rather than by filling OldCoordList
        /// directly.
        /// </summary>
        internal static void GetDeletedBeamComparisonData(Tekla.Structures.Model.Beam beam, MemberComparison comparisonChecks)
        {
            comparisonChecks.SetOldBeamCoords(beam.StartPoint, beam.EndPoint);
            comparisonChecks.OldProfile = beam.Profile.ProfileString;
            comparisonChecks.OldRotationOffset = beam.Position.RotationOffset;
            comparisonChecks.OldRotation = new string(beam.Position.Rotation.ToString().ToCharArray());
            comparisonChecks.OldDepth = beam.Position.Depth;
            comparisonChecks.OldDepthOffset = beam.Position.DepthOffset;
            comparisonChecks.OldPlane = beam.Position.Plane;
            comparisonChecks.OldPlaneOffset = beam.Position.PlaneOffset;
            comparisonChecks.OldName = beam.Name;
            comparisonChecks.OldMaterial = beam.Material.MaterialString;
            comparisonChecks.Deleted = true;
        }

        /// <summary>
        /// Either point comes back null when its list is null, too short for index i, or holds
        /// something other than a Point. For example, with three new and two old coordinates and i
        /// = 2, newPnt is the third point and oldPnt is null. i must be non-negative, because a
        /// negative index passes the count checks and the indexer then throws.
        /// </summary>
        internal static void SetCoordinatesComparisonData(MemberComparison comparisonData, int i, out Tekla.Structures.Geometry3d.Point newPnt, out Tekla.Structures.Geometry3d.Point oldPnt)
        {
            newPnt = null;
            oldPnt = null;

            if ((comparisonData.NewCoordList != null) && (comparisonData.NewCoordList.Count > i))
            {
                newPnt = comparisonData.NewCoordList[i] as Tekla.Structures.Geometry3d.Point;
            }
            if ((comparisonData.OldCoordList != null) && (comparisonData.OldCoordList.Count > i))
            {
                oldPnt = comparisonData.OldCoordList[i] as Tekla.Structures.Geometry3d.Point;
            }
        }

        /// <summary>
        /// The contour points are copied into a new ArrayList, so later edits to the plate's
        /// contour list don't change the stored list. The point objects themselves are shared.
        /// </summary>
        internal static void GetDeletedContourPlateComparisonData(Tekla.Structures.Model.ContourPlate contourPlate, MemberComparison comparisonChecks)
        {
            comparisonChecks.OldProfile = contourPlate.Profile.ProfileString;
            comparisonChecks.OldRotationOffset = contourPlate.Position.RotationOffset;
            comparisonChecks.OldRotation = new string(contourPlate.Position.Rotation.ToString().ToCharArray());
            comparisonChecks.OldDepth = contourPlate.Position.Depth;
            comparisonChecks.OldDepthOffset = contourPlate.Position.DepthOffset;
            comparisonChecks.OldPlane = contourPlate.Position.Plane;
            comparisonChecks.OldPlaneOffset = contourPlate.Position.PlaneOffset;
            comparisonChecks.OldCoordList = new ArrayList(contourPlate.Contour.ContourPoints);
            comparisonChecks.OldName = contourPlate.Name;
            comparisonChecks.OldMaterial = contourPlate.Material.MaterialString;
            comparisonChecks.Deleted = true;
        }

        /// <summary>
        /// Same capture as the contour plate version: the polybeam's contour points go into a
        /// separate ArrayList, and the Old* fields hold the polybeam's current state.
        /// </summary>
        internal static void GetDeletedPolyBeamComparisonData(Tekla.Structures.Model.PolyBeam polyBeam, MemberComparison comparisonChecks)
        {
            comparisonChecks.OldProfile = polyBeam.Profile.ProfileString;
            comparisonChecks.OldRotationOffset = polyBeam.Position.RotationOffset;
            comparisonChecks.OldRotation = new string(polyBeam.Position.Rotation.ToString().ToCharArray());
            comparisonChecks.OldDepth = polyBeam.Position.Depth;
            comparisonChecks.OldDepthOffset = polyBeam.Position.DepthOffset;
            comparisonChecks.OldPlane = polyBeam.Position.Plane;
            comparisonChecks.OldPlaneOffset = polyBeam.Position.PlaneOffset;
            comparisonChecks.OldCoordList = new ArrayList(polyBeam.Contour.ContourPoints);
            comparisonChecks.OldName = polyBeam.Name;
            comparisonChecks.OldMaterial = polyBeam.Material.MaterialString;
            comparisonChecks.Deleted = true;
        }

        /// <summary>
        /// Reads the existing property as a string first, then as a double, then as an int. Numbers
        /// are formatted invariantly, so 2.5 is recorded as "2.5" in any culture. A change is
        /// recorded only when the old value is non-empty, so an unset property records nothing,
        /// while a numeric 0 records "0". The value argument is stored as the new value.
        /// </summary>
        internal static void SetUserPropertyComparison(Tekla.Structures.Model.ModelObject modelObject, string name, string value, MemberComparison comparisonChecks)
        {
            string oldAttributeValue = string.Empty;
            double oldAttributeValueDbl = 0.0;
            int oldAttributeValueInt = 0;
            if (!modelObject.GetUserProperty(name, ref oldAttributeValue))
            {
                if (modelObject.GetUserProperty(name, ref oldAttributeValueDbl))
                {
                    oldAttributeValue = oldAttributeValueDbl.ToString(CultureInfo.InvariantCulture);
                }
                else if (modelObject.GetUserProperty(name, ref oldAttributeValueInt))
                {
                    oldAttributeValue = oldAttributeValueInt.ToString(CultureInfo.InvariantCulture);
                }
            }
            if (!string.IsNullOrEmpty(oldAttributeValue))
            {
                comparisonChecks.SetUserAttribute(name, value, oldAttributeValue);
            }
        }

        /// <summary>
        /// Stores data only in ComparisonsOnly mode. Dictionary.Add throws on a uuid that is
        /// already present, so each uuid may be stored only once between resets.
        /// </summary>
        internal static void StoreComparisonData(LinearMember linearMember, MemberComparison comparisonChecks, string uuid, Tekla.Structures.Model.Part newPart)
        {
            if (ComparisonsOnly)
            {
                comparisonChecks.Uuid = uuid;
                comparisonChecks.Id = newPart.Identifier.ID;
                comparisonChecks.IsPartOfTwin = linearMember.IsTwinProfile;
                ComparisonTools.GuidToComparisonData.Add(uuid, comparisonChecks);
            }
        }

        /// <summary>
        /// The default is a new comparison typed as Beam. Outside ComparisonsOnly a stored entry
        /// found under the exact uuid is returned instead, and it keeps its own ObjectType.
        /// </summary>
        internal static MemberComparison GetComparisonChecks(string uuid)
        {
            MemberComparison comparisonChecks = new MemberComparison()
            {
                ObjectType = MemberComparison.ObjectTypeEnum.Beam
            };

            if (!ComparisonsOnly && ComparisonTools.GuidToComparisonData.ContainsKey(uuid))
            {
                comparisonChecks = ComparisonTools.GuidToComparisonData[uuid];
            }
            return comparisonChecks;
        }

        /// <summary>
        /// Both outputs start as true, and only updateMember == true can turn them off.
        /// UpdateSectionAndGrade overrides the per-uuid flags. For example, a stored entry with
        /// UpdateRotation false and UpdateRotationOffset true gives updateRotation false and
        /// updateOffset true. An unknown uuid leaves both true.
        /// </summary>
        internal static void UpdateMembersRotation(bool updateMember, string uuid, out bool updateRotation, out bool updateOffset)
        {
            updateRotation = true;
            updateOffset = true;

            string upperCaseUuid = uuid.ToUpper();
            if (updateMember)
            {
                if (ComparisonTools.UpdateSectionAndGrade)
                {
                    updateRotation = false;
                    updateOffset = false;
                }
                else if (ComparisonTools.GuidToComparisonData.ContainsKey(upperCaseUuid))
                {
                    if (!ComparisonTools.GuidToComparisonData[upperCaseUuid].UpdateRotation)
                    {
                        updateRotation = false;
                    }
                    if (!ComparisonTools.GuidToComparisonData[upperCaseUuid].UpdateRotationOffset)
                    {
                        updateOffset = false;
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same precedence as UpdateMembersRotation, using the stored UpdateDepth and
        /// UpdateDepthOffset flags.
        /// </summary>
        internal static void UpdateMembersDepth(bool updateMember, string uuid, out bool updateDepth, out bool updateOffset)
        {
            updateDepth = true;
            updateOffset = true;
            string upperCaseUuid = uuid.ToUpper();
            if (updateMember)
            {
                if (ComparisonTools.UpdateSectionAndGrade)
                {
                    updateDepth = false;
                    updateOffset = false;
                }
                else if (ComparisonTools.GuidToComparisonData.ContainsKey(upperCaseUuid))
                {
                    if (!ComparisonTools.GuidToComparisonData[upperCaseUuid].UpdateDepth)
                    {
                        updateDepth = false;
                    }
                    if (!ComparisonTools.GuidToComparisonData[upperCaseUuid].UpdateDepthOffset)
                    {
                        updateOffset = false;
                    }
                }
            }
        }

        /// <summary>
        /// UpdateSectionAndGrade does not block material here; it only stops the stored flag from
        /// being consulted, so the result stays true.
        /// </summary>
        internal static bool UpdateMembersMaterial(bool updateMember, string uuid)
        {
            bool updateMaterial = true;
            string upperCaseUuid = uuid.ToUpper();
            if (updateMember && !ComparisonTools.UpdateSectionAndGrade && ComparisonTools.GuidToComparisonData.ContainsKey(upperCaseUuid) && !ComparisonTools.GuidToComparisonData[upperCaseUuid].UpdateMaterial)
            {
                updateMaterial = false;
            }
            return updateMaterial;
        }

        /// <summary>
        /// Unlike material and profile, name is withheld when UpdateSectionAndGrade is set.
        /// </summary>
        internal static bool UpdateMembersName(bool updateMember, string uuid)
        {
            bool updateName = true;
            string upperCaseUuid = uuid.ToUpper();

            if (updateMember)
            {
                if (ComparisonTools.UpdateSectionAndGrade || (ComparisonTools.GuidToComparisonData.ContainsKey(upperCaseUuid) && !ComparisonTools.GuidToComparisonData[upperCaseUuid].UpdateName))
                {
                    updateName = false;
                }
            }
            return updateName;
        }

        /// <summary>
        /// Follows the same precedence as UpdateMembersRotation, using the stored UpdatePlane and
        /// UpdatePlaneOffset flags.
        /// </summary>
        internal static void UpdateMembersPlane(bool updateMember, string uuid, out bool updatePlane, out bool updateOffset)
        {
            updatePlane = true;
            updateOffset = true;
            string upperCaseUuid = uuid.ToUpper();
            if (updateMember)
            {
                if (ComparisonTools.UpdateSectionAndGrade)
                {
                    updatePlane = false;
                    updateOffset = false;
                }
                else if (ComparisonTools.GuidToComparisonData.ContainsKey(upperCaseUuid))
                {
                    if (!ComparisonTools.GuidToComparisonData[upperCaseUuid].UpdatePlane)
                    {
                        updatePlane = false;
                    }
                    if (!ComparisonTools.GuidToComparisonData[upperCaseUuid].UpdatePlaneOffset)
                    {
                        updateOffset = false;
                    }
                }
            }
        }

        /// <summary>
        /// Coordinates are withheld under UpdateSectionAndGrade, or when the stored entry has
        /// UpdateCoords false.
        /// </summary>
        internal static bool UpdateMembersPoints(bool updateMember, string uuid)
        {
            bool updatePnts = true;
            string upperCaseUuid = uuid.ToUpper();
            if (updateMember)
            {
                if (ComparisonTools.UpdateSectionAndGrade)
                {
                    updatePnts = false;
                }
                else if (ComparisonTools.GuidToComparisonData.ContainsKey(upperCaseUuid) && !ComparisonTools.GuidToComparisonData[upperCaseUuid].UpdateCoords)
                {
                    updatePnts = false;
                }
            }
            return updatePnts;
        }

        /// <summary>
        /// As with material, UpdateSectionAndGrade keeps the profile updatable, since changing
        /// section is what that mode permits.
        /// </summary>
        internal static bool UpdateMembersProfile(bool updateMember, string uuid)
        {
            bool updateProfile = true;
            string upperCaseUuid = uuid.ToUpper();
            if (updateMember && !ComparisonTools.UpdateSectionAndGrade && ComparisonTools.GuidToComparisonData.ContainsKey(upperCaseUuid) && !ComparisonTools.GuidToComparisonData[upperCaseUuid].UpdateProfile)
            {
                updateProfile = false;
            }
            return updateProfile;
        }

        /// <summary>
        /// Replaces both the caller's list and ExportGuidToId, but leaves GuidToComparisonData
        /// untouched. The total is the sum of all four enumerations, and count is passed by
        /// reference through the four passes so the progress reads 1..total overall. The pass order
        /// sets which object keeps a duplicated guid: the first one seen stays in the map.
        /// </summary>
        internal static void ResetBimStatus(List<ReadFileError> errLog, ref List<string> previouslyImportedMembers)
        {
            previouslyImportedMembers = new List<string>();
            Tekla.Structures.Model.Model model = new Tekla.Structures.Model.Model();
            ExportGuidToId = new Dictionary<string, int>();

            Tekla.Structures.Model.ModelObjectEnumerator allBeams = model.GetModelObjectSelector().GetAllObjectsWithType(Tekla.Structures.Model.ModelObject.ModelObjectEnum.BEAM);
            Tekla.Structures.Model.ModelObjectEnumerator allPolyBeams = model.GetModelObjectSelector().GetAllObjectsWithType(Tekla.Structures.Model.ModelObject.ModelObjectEnum.POLYBEAM);
            Tekla.Structures.Model.ModelObjectEnumerator allContourPlates = model.GetModelObjectSelector().GetAllObjectsWithType(Tekla.Structures.Model.ModelObject.ModelObjectEnum.CONTOURPLATE);

            Tekla.Structures.Model.ModelObjectEnumerator grids = model.GetModelObjectSelector().GetAllObjectsWithType(Tekla.Structures.Model.ModelObject.ModelObjectEnum.GRID);
            int totalNumberOfParts = allBeams.GetSize() + allContourPlates.GetSize() + allPolyBeams.GetSize() + grids.GetSize();
            int count = 0;

            ResetObjectBimStatus(allBeams, errLog, ref count, totalNumberOfParts, previouslyImportedMembers);
            ResetObjectBimStatus(allPolyBeams, errLog, ref count, totalNumberOfParts, previouslyImportedMembers);
            ResetObjectBimStatus(allContourPlates, errLog, ref count, totalNumberOfParts, previouslyImportedMembers);
            ResetObjectBimStatus(grids, errLog, ref count, totalNumberOfParts, previouslyImportedMembers);
        }

        /// <summary>
        /// For each object this shows progress, records the object as previously imported if it has
        /// either status property, clears those properties unless ComparisonsOnly is set, and maps
        /// its guid to an ID.
        /// </summary>
        internal static void ResetObjectBimStatus(Tekla.Structures.Model.ModelObjectEnumerator modelObjects, List<ReadFileError> errLog, ref int count, int totalNumberOfParts, List<string> previouslyImportedMembers)
        {
            while (modelObjects.MoveNext())
            {
                if (ComparisonsOnly)
                {
                    // The prefix increment makes the first message show 1/total rather than
                    // 0/total.
                    MessageHandler.DisplayMessage(MessageHandler.Localization.GetText("albl_Searching_for_previously_imported_Objects_e") + ++count + "/" + totalNumberOfParts);
                }
                else
                {
                    MessageHandler.DisplayMessage(MessageHandler.Localization.GetText("albl_Setting_Integration_status_e") + ++count + "/" + totalNumberOfParts);
                }
                MessageHandler.StepProgress(1);

                int id = 0;
                string guidPrevious = string.Empty;
                string guid2Previous = string.Empty;
                string uuid = RawModel.GetMemberGuid(modelObjects.Current);

                // This check has to run before the clearing below, so that it sees the values from
                // earlier imports. Because of short-circuiting, TSD_STATUS is read only when
                // BIM_STATUS can't be.
                if (modelObjects.Current.GetUserProperty("BIM_STATUS", ref guidPrevious) || modelObjects.Current.GetUserProperty("TSD_STATUS", ref guid2Previous))
                {
                    previouslyImportedMembers.Add(uuid.ToUpper());
                }

                if (!ComparisonsOnly)
                {
                    modelObjects.Current.SetUserProperty("BIM_STATUS", string.Empty);
                    modelObjects.Current.SetUserProperty("TSD_STATUS", string.Empty);
                }
                
                // Prefers the ID report property and falls back to the identifier ID when that
                // property is unavailable.
                if (!modelObjects.Current.GetReportProperty("ID", ref id))
                {
                    id = modelObjects.Current.Identifier.ID;
                }

                // A duplicated guid keeps the first object's ID, and each later object with that
                // guid adds a -10000 error entry to the log.
                if (ExportGuidToId.ContainsKey(uuid))
                {
                    errLog.Add(new ReadFileError(-10000, MessageHandler.Localization.GetText("albl_Multiple_Objects_With_Same_GUID") + " " + uuid, string.Empty, ReadFileError.ErrorTypes.Error));
                }
                else
                {
                    ExportGuidToId.Add(uuid, id);
                }
            }
        }

        /// <summary>
        /// Counts every enumerated object in the progress text, but steps progress and collects
        /// only parts, grids and grid planes. Empty or already-mapped guids are skipped silently
        /// here, unlike the error logged in ResetObjectBimStatus. Every matching object still goes
        /// into the list, whatever its guid.
        /// </summary>
        internal static void GetExportGuids(Tekla.Structures.Model.ModelObjectEnumerator modelObjects, out ArrayList partsOrGridsList)
        {
            int count = 0;
            int totalCount = modelObjects.GetSize();

            partsOrGridsList = new ArrayList();
            while (modelObjects.MoveNext())
            {
                MessageHandler.DisplayMessage($"{MessageHandler.Localization.GetText("albl_Checking_all_model_objects")}  {++count}/{totalCount}");
                if (modelObjects.Current is Tekla.Structures.Model.Part || modelObjects.Current is Tekla.Structures.Model.Grid || modelObjects.Current is Tekla.Structures.Model.GridPlane)
                {
                    MessageHandler.StepProgress(1);
                    int id = 0;
                    string uuid = RawModel.GetMemberGuid(modelObjects.Current);

                    if (!modelObjects.Current.GetReportProperty("ID", ref id))
                    {
                        id = modelObjects.Current.Identifier.ID;
                    }
                    if (!string.IsNullOrEmpty(uuid) && !ComparisonTools.ExportGuidToId.ContainsKey(uuid))
                    {
                        ComparisonTools.ExportGuidToId.Add(uuid, id);
                    }
                    partsOrGridsList.Add(modelObjects.Current);
                }
            }
        }
    }
}
