/*
 * Brings a RawModel into the running Tekla Structures model, or, in comparison-only mode, works
 * out how each member would differ without writing to the model. CreateTeklaModelFromImportModel
 * switches to the global work plane, may import grids and levels, and then sends every member to a
 * builder for its type: linear beam or arc polybeam, poly member, slab or shear wall. Each builder
 * looks up an existing part by uppercase GUID through ComparisonTools.ExportGuidToId and then
 * modifies it or inserts a new one through InsertOrModifyPart. The static ComparisonTools flags
 * and dictionary are shared by every step and decide whether anything is written. After the
 * members come assemblies, project information and a single commit, and then the caller's work
 * plane is restored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using NeutralFileIO.Data;
using NeutralFileIO.MaterialsAndProfiles;
using NeutralFileIO.Tools;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Assembly = Tekla.Structures.Model.Assembly;
using Beam = Tekla.Structures.Model.Beam;
using ContourPlate = Tekla.Structures.Model.ContourPlate;
using Model = Tekla.Structures.Model.Model;
using Position = Tekla.Structures.Model.Position;
using Vector = Tekla.Structures.Geometry3d.Vector;

namespace NeutralFileIO.NeutralFileImport
{
    /// <summary>
    /// Each instance can run one import at a time: the counters, the model handle and
    /// previouslyImported are overwritten by every call to CreateTeklaModelFromImportModel.
    /// </summary>
    public class TeklaModelImport
    {

        #region Properties

        /// <summary>
        /// The Imported* counters and DeletedItems are set only by SetObjectCounters at the end of
        /// an import. They copy counts from the RawModel, so they report what the file held, not
        /// how many parts were actually created.
        /// </summary>
        public int DeletedItems { get; set; }
        public int ImportedGridLines { get; set; }
        public int ImportedLevels { get; set; }
        public int ImportedMembers { get; set; }
        public int ImportedPanels { get; set; }
        public int ImportedPolyBeams { get; set; }

        /// <summary>
        /// Reset at the start of each import and raised only in InsertOrModifyPart, when an
        /// existing part with accepted changes is modified in a real import.
        /// </summary>
        public int NumberOfUpdatedMembers { get; set; }

        #endregion

        #region Member Variables

        /// <summary>
        /// Passed by reference to General.SetWorkPlaneToPickPoints when the caller does not ask to
        /// start at the origin.
        /// </summary>
        private TransformationPlane insertionPlane;
        /// <summary>
        /// Created again on every import call; MakeSimpleGridPattern also receives it for grid
        /// creation.
        /// </summary>
        private Model teklaStructuresModel;
        /// <summary>
        /// Handed to ComparisonTools.ResetBimStatus by reference. Each member matched during import
        /// removes its uppercase UUID from it, and for TSD imports whatever is left is treated as
        /// deleted.
        /// </summary>
        private List<string> previouslyImported = new List<string>();

        #endregion

        public TeklaModelImport()
        {
            // These ComparisonTools members are static. Building a new importer therefore throws
            // away comparison data and the section-and-grade flag left by any earlier instance.
            ComparisonTools.GuidToComparisonData = new Dictionary<string, MemberComparison>();
            ComparisonTools.UpdateSectionAndGrade = false;
        }

        #region Public methods

        /// <summary>
        /// Imports the structural data from the Rawmodel into Tekla
        /// </summary>
        /// <param name="importModel">The data, made up of the original Tekla Structures data and possibly changed by CimSteel</param>
        /// <param name="startAtOrigin">
        /// If true, import at the Origin, else allow
        /// Tekla to predict the snap point, subject
        /// to the WCS and ucs currently being used
        /// </param>
        /// <param name="errLog">error log</param>
        /// <param name="deleteGrids">if true, delete all grids and levels before starting to import</param>
        /// <param name="importGrids">if true, import grids and levels</param>
        /// <param name="forComparisonOnly">if true, do not make any changes, just check if changes have been made</param>
        public void CreateTeklaModelFromImportModel(RawModel importModel, bool startAtOrigin, List<ReadFileError> errLog, bool deleteGrids, bool importGrids, bool forComparisonOnly)
        {
            // Only this counter is reset here; the other counters are overwritten later by
            // SetObjectCounters.
            NumberOfUpdatedMembers = 0;
            // The prefix has to be set before any member is processed, because later calls write
            // user properties.
            UserPropertyTools.SetPropertyPrefix(importModel.FileImportType);
            // Every helper below reads this static flag to decide whether to write to the model or
            // only fill comparison records.
            ComparisonTools.ComparisonsOnly = forComparisonOnly;
            teklaStructuresModel = new Model();
            // The caller's plane is saved here and put back as the last step of the method.
            TransformationPlane mainMod = teklaStructuresModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();
            // Switching to the global plane makes the imported coordinates land in world
            // coordinates, unless a picked plane replaces it just below.
            teklaStructuresModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane());

            if (!startAtOrigin)
            {
                // The user picks points in Tekla, and the work plane is set from them, so the
                // whole import is placed relative to that plane.
                General.SetWorkPlaneToPickPoints(ref insertionPlane, MessageHandler.Localization);
            }

            // Stops with a localized message when no Tekla Structures session is connected; no
            // member has been touched at this point.
            if (!teklaStructuresModel.GetConnectionStatus())
            {
                throw new Exception(MessageHandler.Localization.GetText("albl_Tekla_Structures_is_not_running_Please_start_Tekla_Structures_and_try_again"));
            }

            ModelObjectSelector mos = teklaStructuresModel.GetModelObjectSelector();

            // The progress total is worked out up front from the model and both grid flags, so the
            // steps taken later fit into one bar.
            MessageHandler.TotalProgressBarSteps = General.GetNumberOfSteps(importModel, mos, deleteGrids, importGrids);

            // Grids and levels are never changed in comparison-only mode.
            if (! ComparisonTools.ComparisonsOnly)
            {
                ImportGridsAndLevels(importModel, errLog, deleteGrids, importGrids, mos);
            }

            ComparisonTools.ResetBimStatus(errLog, ref previouslyImported);
            // Create Tekla structures Members from Import model
            MessageHandler.UpdateProgress("albl_Creating_Parts_e", 1);
            // Every member is built or updated here, and previouslyImported loses the UUIDs of the
            // members found in the file.
            MakeMembersFromImportModel(importModel, errLog);
            // For TSD files, UUIDs that no imported member claimed are queued for deletion. For
            // example, if the list held A, B and C and the file contains A and C, then B is added
            // to DeletedMemberUuIds.
            if (importModel.FileImportType == RawModel.ImportType.TSD)
            {
                foreach (string uuid in previouslyImported)
                {
                    importModel.DeletedMemberUuIds.Add(uuid);
                }
            }

            MessageHandler.DisplayMessage("albl_Removing_Deleted_Parts_e");
            //This section makes the deleted members for the TSD and BIM formats
            importModel.NumberOfDeleteItems = General.RemoveDeletedMembers(importModel);

            // Assemblies, project information and the commit happen only in a real import, because
            // each of them writes to the model.
            if (! ComparisonTools.ComparisonsOnly)
            {
                MessageHandler.DisplayMessage("albl_Creating_assemblies_e");
                // Create assemblies
                CreateAssemblies(importModel, errLog);

                MessageHandler.DisplayMessage("albl_Setting_project_information_e");
                ProjectProperties.SetModelInformation(MessageHandler.Localization, importModel, errLog);

                MessageHandler.DisplayMessage("albl_Committing_changes_e");
                // A single commit at the end sends every insert and modification made by the steps
                // above.
                teklaStructuresModel.CommitChanges();
            }

            // Counters are taken from the import model, so they are filled in comparison mode too.
            SetObjectCounters(importModel);

            MessageHandler.DisplayMessage(" ");
            // Puts back the work plane that was active before the import started.
            teklaStructuresModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(mainMod);
        }

        #endregion

        #region Private methods
        /// <summary>
        /// Handles a flipped angle section. Swapped end points are recorded as its new coordinates,
        /// and the part's points are swapped only when UpdateMembersPoints allows it for this UUID.
        /// </summary>
        private static void FlipMemberPoints(string uuid, MemberComparison comparisonChecks, Part newPart, bool updateMember)
        {
            // If an earlier step marked the member Updated, it goes back to Unchanged before the
            // flipped coordinates are recorded.
            if (comparisonChecks.Status == MemberComparison.ObjectStatusEnum.Updated)
            {
                comparisonChecks.Status = MemberComparison.ObjectStatusEnum.Unchanged;
            }

            // Records end then start as the new coordinates, which is the order the beam will have
            // once the swap below is applied.
            comparisonChecks.SetNewBeamCoords(((Beam)newPart).EndPoint, ((Beam)newPart).StartPoint);
            if (ComparisonTools.UpdateMembersPoints(updateMember, uuid.ToUpper()))
            {
                // For angles only, flip start & end points
                Point startPoint = ((Beam) newPart).StartPoint;
                ((Beam)newPart).StartPoint = ((Beam)newPart).EndPoint;
                ((Beam)newPart).EndPoint = startPoint;
            }
        }

        /// <summary>
        /// Builds the assembly for the member at index i. Later members that share its AssemblyId
        /// and are not yet in memDone are added, so the member at i acts as the main part. memDone
        /// is changed in place and read again by CreateAssemblies.
        /// </summary>
        private static void CreateAssembly(RawModel model3Dn, Part memPart, int i, bool[] memDone, MemberBase memI)
        {
            Assembly myAssembly = memPart.GetAssembly();
            // When the part returns no assembly, Select reloads it from the model and the lookup
            // is tried once more; if it still fails, no assembly is built.
            if (myAssembly == null)
            {
                memPart.Select();
                myAssembly = memPart.GetAssembly();
            }

            if (myAssembly != null)
            {
                int numberOfMembersInAssembly = 1;
                // The search starts after i, because earlier members were already handled as the
                // first of their own group or were marked done.
                for (var k = i + 1; k < model3Dn.NumberOfMembers; k++)
                {
                    MemberBase memK = model3Dn.MemberI(k);
                    if (!memDone[k] && memI.AssemblyId == memK.AssemblyId)
                    {
                        var partK = memK.TsPart as Part;
                        if (partK != null)
                        {
                            myAssembly.Add(partK);
                        }
                        // The counter rises and the member is marked done even when it has no
                        // Tekla part, so the count tracks members, not parts actually added.
                        numberOfMembersInAssembly++;
                        memDone[k] = true;
                        HandleAssemblyMemberLimit(ref numberOfMembersInAssembly, partK, ref myAssembly);
                    }
                }

                // The assembly is modified only when at least one more member was counted; a
                // member that stands alone leaves its assembly unchanged.
                if (numberOfMembersInAssembly > 1)
                {
                    myAssembly.Modify();
                }
            }
        }

        /// <summary>
        /// Keeps an assembly from growing past 100 counted members. When the count goes over 100,
        /// the current assembly is saved, the assembly returned by partK becomes the current one,
        /// and the old one is added to it.
        /// </summary>
        private static void HandleAssemblyMemberLimit(ref int numberOfMembersInAssembly, Part partK, ref Assembly myAssembly)
        {
            if (numberOfMembersInAssembly > 100)
            {
                if (partK != null)
                {
                    Assembly newAssembly = partK.GetAssembly();
                    myAssembly.Modify();
                    newAssembly.Add(myAssembly);
                    myAssembly = newAssembly;
                }
                // Reset to 2, so the next split happens after 99 more members. With a null partK
                // only the counter is reset and the assembly stays the same.
                numberOfMembersInAssembly = 2;
            }
        }

        /// <summary>
        /// The old contour is stored only for an existing panel, while the new contour is always
        /// stored. The panel's contour is replaced only when UpdateMembersPoints agrees.
        /// </summary>
        private static void UpdateSlabContourPoints(bool updateMember, MemberComparison comparisonChecks, ContourPlate panel, Tekla.Structures.Model.Contour newContour, string uppercaseUuid)
        {
            if (updateMember)
            {
                comparisonChecks.OldCoordList = new ArrayList(panel.Contour.ContourPoints);
            }

            comparisonChecks.NewCoordList = new ArrayList(newContour.ContourPoints);
            if (ComparisonTools.UpdateMembersPoints(updateMember, uppercaseUuid))
            {
                // Update the Contour
                panel.Contour = newContour;
            }
        }

        /// <summary>
        /// In a real import, a record left under the uppercase UUID by an earlier comparison run is
        /// reused, so its status and stored data carry through. Otherwise a fresh Slab record is
        /// used.
        /// </summary>
        private static MemberComparison GetSlabComparisonChecks(string uppercaseUuid)
        {
            MemberComparison comparisonChecks = new MemberComparison { ObjectType = MemberComparison.ObjectTypeEnum.Slab};
            if (!ComparisonTools.ComparisonsOnly && ComparisonTools.GuidToComparisonData.ContainsKey(uppercaseUuid))
            {
                comparisonChecks = ComparisonTools.GuidToComparisonData[uppercaseUuid];
            }
            return comparisonChecks;
        }

        /// <summary>
        /// Adds nothing when no size and no grade is missing. Otherwise it adds one header warning,
        /// then one warning for each missing section and one for each missing grade, each text
        /// followed by the localized no-match text.
        /// </summary>
        private static void HandleMissingSizesAndGrades(RawModel importModel, List<ReadFileError> errLog, List<string> missingSizes)
        {
            if (missingSizes.Count > 0 || importModel.MissingGrades.Count > 0)
            {
                errLog.Add(new ReadFileError(-10000, MessageHandler.Localization.GetText("albl_Conversion_Failed"),
                    string.Empty, ReadFileError.ErrorTypes.Warning));
                string noMatchText = MessageHandler.Localization.GetText("albl_s_NO_MATCH_s");
                foreach (string sectionName in missingSizes)
                {
                    errLog.Add(new ReadFileError(-10000,
                        string.Empty,
                        string.Format("{0}  {1}", sectionName, noMatchText),
                        ReadFileError.ErrorTypes.Warning));
                }

                // Add in grade errors
                foreach (string gradeName in importModel.MissingGrades)
                {
                    errLog.Add(new ReadFileError(-10000,
                        string.Empty,
                        string.Format("{0}  {1}", gradeName, noMatchText),
                        ReadFileError.ErrorTypes.Warning));
                }
            }
        }

        /// <summary>
        /// Makes one part, or two for a twin profile. Either way, both go through
        /// PartFromLinearMember with the same conversion data.
        /// </summary>
        private void MakeLinearMember(RawModel importModel, LinearMember linearMember, ProfTable.ProfData conversionData, List<ReadFileError> errLog)
        {
            // If twin profile, transfer both profiles to Tekla Structures
            int profileCount = 1;
            // twinProfileNumber stays -1 for a single section. For a twin it is 0 on the first
            // pass and 1 on the second, and it is passed on to the user property writer.
            int twinProfileNumber = -1;
            if (linearMember.IsTwinProfile)
            {
                profileCount = 2;
                twinProfileNumber = 0;
            }

            // The cold-rolled check runs on the member before its points and UUID are read.
            General.CheckForColdRolled(linearMember);

            List<Point> memberPoints = GeometryTools.GetMemberPoints(linearMember);
            string uuid = General.GetUuId(linearMember, 0);

            // Zero length member, nothing to create
            if (GeometryTools.CheckForZeroLength(errLog, MessageHandler.Localization, memberPoints, uuid))
            {
                return;
            }

            // For a twin, pass 0 uses the original points and UUID index 0. Pass 1 uses TsEndPoint
            // then TsStartPoint, with UUID index 1. The list is changed in place after pass 0, so
            // the second part runs in the opposite direction.
            for (int i = 0; i < profileCount; i++)
            {
                PartFromLinearMember(importModel, linearMember, conversionData, errLog, uuid, memberPoints, i, twinProfileNumber);
                memberPoints[0] = linearMember.TsEndPoint;
                memberPoints[1] = linearMember.TsStartPoint;
                uuid = General.GetUuId(linearMember, 1);
                twinProfileNumber = 1;
            }
        }

        /// <summary>
        /// Creates or updates a shear wall as a beam-type part running from the wall's start to its
        /// end. It follows the same find, set properties, insert or modify, then record sequence as
        /// the other builders.
        /// </summary>
        private void MakeWallPanel(RawModel importModel, Shearwall wall)
        {
            bool updateMember;
            MemberComparison comparisonChecks = new MemberComparison { ObjectType = MemberComparison.ObjectTypeEnum.Wall };
            string uuid = wall.MemberUuid.ToUpper();
            // In a real import, a record from an earlier comparison run under this UUID is reused;
            // otherwise a fresh Wall record is used.
            if (!ComparisonTools.ComparisonsOnly && ComparisonTools.GuidToComparisonData.ContainsKey(uuid))
            {
                comparisonChecks = ComparisonTools.GuidToComparisonData[uuid];
            }
            Part newWallPart = GetShearWallPart(wall, comparisonChecks, out updateMember);
            // Only new walls get class "1"; existing walls keep the class they already have.
            if (!updateMember)
            {
                newWallPart.Class = "1";
            }

            // The profile is height*thickness, each rounded to a whole number by "f0". For
            // example, a height of 3000.4 and a thickness of 200 give "3000*200".
            string size = string.Format("{0}*{1}", wall.Height.ToString("f0"), wall.Thickness.ToString("f0"));
            MemberPropertyTools.SetPartName(updateMember, comparisonChecks, newWallPart, "SHEARWALL", uuid);
            MemberPropertyTools.SetProfile(updateMember, uuid, size, newWallPart, comparisonChecks);

            bool validGrade;
            string grade = importModel.MapGrade(wall.MemberGrade, out validGrade);
            // A grade that MapGrade cannot map falls back to the fixed concrete grade name used
            // here.
            if (!validGrade)
            {
                grade = "Concrete_Undefined";
            }
            MemberPropertyTools.SetMaterial(updateMember, uuid, grade, newWallPart, comparisonChecks);

            Position position = ImportPositionTools.GetMemberPosition(wall);
            // Rotation is worked out from the part's current position and may change the local
            // position passed by reference. The alignment then uses that adjusted value.
            ImportPositionTools.SetRotation(updateMember, uuid, newWallPart.Position, ref position, newWallPart, false, comparisonChecks);
            ImportPositionTools.SetMemberAlignment(updateMember, uuid, newWallPart.Position, position, newWallPart, comparisonChecks);

            // Inserts a new wall or modifies an existing one, and sets the comparison status in
            // either case.
            InsertOrModifyPart(updateMember, importModel, comparisonChecks, ref newWallPart);

            // cast in place concrete
            if (newWallPart != null)
            {
                // Only a Beam part gets the cast-in-place type.
                var beam = newWallPart as Beam;
                if (beam != null)
                {
                    beam.CastUnitType = Part.CastUnitTypeEnum.CAST_UNIT_TYPE_CAST_IN_PLACE;
                }
            }

            // The part is stored on the wall so that assembly creation and cut or hole operations
            // can find it.
            wall.TsPart = newWallPart;

            if (! ComparisonTools.ComparisonsOnly)
            {
                UserPropertyTools.SetMemberUserProperties(newWallPart, wall, -1, comparisonChecks);
                General.AddSavedGuid(newWallPart);
            }
            else
            {
                comparisonChecks.Uuid = uuid;
                if (newWallPart != null)
                {
                    comparisonChecks.Id = newWallPart.Identifier.ID;
                }
                // Dictionary.Add throws if the same UUID was stored earlier in this run. The
                // per-member catch in MakeMembersFromImportModel then logs that error.
                ComparisonTools.GuidToComparisonData.Add(uuid, comparisonChecks);
            }
        }

        /// <summary>
        /// Builds or updates one Tekla part for a linear member, or one half of a twin, and handles
        /// profile, grade, position, flipping, user properties and web openings. The order matters:
        /// the profile name can be rewritten by class and Westok handling before SetProfile uses
        /// it.
        /// </summary>
        private void PartFromLinearMember(RawModel importModel, LinearMember linearMember, ProfTable.ProfData conversionData, List<ReadFileError> errLog, string uuid,
            List<Point> memberPoints, int i, int twinProfileNumber)
        {
            // conversionData is used here without a null check. A linear member whose size had no
            // conversion data therefore throws, and the per-member catch in
            // MakeMembersFromImportModel reports it.
            string memberSize = conversionData.TeklaStructuresProfileName;

            // If new member, make one
            MemberComparison comparisonChecks = ComparisonTools.GetComparisonChecks(uuid);
            bool updateMember;
            Part newPart = GetPartFromLinearMember(linearMember, uuid, memberPoints, comparisonChecks, out updateMember);

            // must run whether or not we're updating with CimSteel, otherwise we have
            // no reference to the part
            linearMember.TsPart = newPart;

            // SetMemberClass receives memberSize by reference and may change it before the profile
            // is set.
            MemberPropertyTools.SetMemberClass(updateMember, linearMember, ref memberSize);
            MemberPropertyTools.SetPartName(updateMember, linearMember, comparisonChecks);

            // The grade goes through the model's mapping before SetMaterial, which records it for
            // comparison and also writes it to the part.
            string grade = importModel.MapGrade(linearMember.MemberGrade);

            MemberPropertyTools.SetMaterial(updateMember, uuid, grade, newPart, comparisonChecks);

            //This section is used by NX members for welding, and other Tekla Structures 12 import filetypes. Also handles westok information
            WestokData westokData = WestokTools.GetWestokData(importModel, linearMember, ref memberSize);

            MemberPropertyTools.SetProfile(updateMember, uuid, memberSize, newPart, comparisonChecks);
            InsertOrModifyPart(updateMember, importModel, comparisonChecks, ref newPart);

            // Stored again because InsertOrModifyPart takes the part by reference.
            linearMember.TsPart = newPart;

            // Position and rotation are skipped only for an existing member when
            // UpdateSectionAndGrade is on. Such an update changes section and grade but leaves
            // placement alone.
            if (!ComparisonTools.UpdateSectionAndGrade || !updateMember)
            {
                Position position = ImportPositionTools.GetMemberPosition(linearMember, conversionData, i, importModel.FileImportType);
                bool isAngle = ProfTable.IsAngle(linearMember.MemberSize);
                // Flipped angles have their end points swapped. Other flipped sections are turned
                // 180 degrees instead.
                if (linearMember.Flipped && isAngle != false)
                {
                    FlipMemberPoints(uuid, comparisonChecks, newPart, updateMember);
                }
                else if (linearMember.Flipped)
                {
                    // Wraps the angle only above 360: for example, 270 becomes 450 and then 90. An
                    // offset of 180 becomes exactly 360 and is left as is.
                    position.RotationOffset += 180.0;
                    if (position.RotationOffset > 360.0)
                    {
                        position.RotationOffset -= 360.0;
                    }
                }
                // The flipped-angle flag tells SetRotationAndAlignment that the points have
                // already been swapped.
                ImportPositionTools.SetRotationAndAlignment(importModel, conversionData, memberSize, position, updateMember, uuid, newPart, linearMember.Flipped && isAngle, ref comparisonChecks);
            }

            // Runs in both modes, so the member's final status reflects every property and point
            // check made above.
            General.UpdateComparisonStatus(updateMember, ComparisonTools.ComparisonsOnly, comparisonChecks);

            if (! ComparisonTools.ComparisonsOnly)
            {
                // The second Modify writes the rotation and alignment applied after the insert or
                // earlier modify. Openings are added afterwards, once the part's geometry is
                // final.
                newPart.Modify();
                UserPropertyTools.SetMemberUserProperties(newPart, linearMember, twinProfileNumber, comparisonChecks);
                General.AddSavedGuid(newPart);
                WebOpeningTools.AddOpenings(importModel, linearMember, errLog, westokData, memberPoints, uuid);
            }
            // Comparison data is stored in every mode, keyed by this pass's UUID, so the two
            // halves of a twin get separate entries.
            ComparisonTools.StoreComparisonData(linearMember, comparisonChecks, uuid, newPart);
        }

        /// <summary>
        /// Does nothing when the import has no grid lines; in that case existing grids are kept
        /// even if deleteGrids is set.
        /// </summary>
        private void ImportGridsAndLevels(RawModel importModel, List<ReadFileError> errLog, bool deleteGrids, bool importGrids, ModelObjectSelector mos)
        {
            if (importModel.NumberOfGridLines > 0)
            {
                if (deleteGrids)
                {
                    General.DeleteExistingGrids(mos);
                }

                if (importGrids)
                {
                    MessageHandler.DisplayMessage("albl_Making_Grids_e");
                    // A grid failure is logged as an error and the import continues with the
                    // members.
                    try
                    {
                        MakeSimpleGridPattern(importModel, teklaStructuresModel);
                    }
                    catch (Exception e)
                    {
                        errLog.Add(new ReadFileError(-10000, MessageHandler.Localization.GetText("albl_Grid_creation_error"), e.Message, ReadFileError.ErrorTypes.Error));
                    }
                }
            }
        }

        /// <summary>
        /// Groups members into Tekla assemblies by AssemblyId. Only members with an id of at least
        /// 1 and an existing Tekla part can start an assembly.
        /// </summary>
        private void CreateAssemblies(RawModel model3Dn, List<ReadFileError> errLog)
        {
            // memDone marks members already placed in an earlier member's assembly, so each
            // AssemblyId group is built once, from its lowest index.
            var memDone = new bool[model3Dn.NumberOfMembers]; // Same size as numMem
            for (var i = 0; i < model3Dn.NumberOfMembers; i++)
            {
                memDone[i] = false;
            }


            for (var i = 0; i < model3Dn.NumberOfMembers; i++)
            {
                MemberBase memI = model3Dn.MemberI(i);
                if (!memDone[i] && memI.AssemblyId >= 1)
                {
                    Part memPart = memI.TsPart as Part;

                    if (memPart != null)
                    {
                        // A failure is logged with the member id, and the loop goes on to the next
                        // member.
                        try
                        {
                            CreateAssembly(model3Dn, memPart, i, memDone, memI);
                        }
                        catch (Exception e)
                        {
                            errLog.Add(new ReadFileError(-10000, string.Format("{0} {1}", MessageHandler.Localization.GetText("albl_Creating_assembly_for_member"), memI.MemberId), e.Message, ReadFileError.ErrorTypes.Error));
                        }

                        // Progress moves only for members that started an assembly attempt.
                        MessageHandler.StepProgress(1);
                    }
                }
            }
        }

        /// <summary>
        /// Creates or updates one vertical grid plane for each import grid line, except the two
        /// indexes passed in. CreateLevels passes -1 for both, so every line is used. It then
        /// removes the placeholder lines made by CreateLevels.
        /// </summary>
        private void CreateGrids(Grid mainGrid, RawModel rawModel, double minZLevel, double maxZLevel,
            int line1Index, int line2Index)
        {
            if (mainGrid != null)
            {
                // The children are read before any new plane is added under mainGrid; the loop at
                // the end goes through this enumerator.
                ModelObjectEnumerator gridEnumerator = mainGrid.GetChildren();
                int numLines = rawModel.NumberOfGridLines;
                bool gridLinesExist = false;

                for (var gridLineIndex = 0; gridLineIndex < numLines; gridLineIndex++)
                {
                    if (numLines > 0 && MessageHandler.Localization != null)
                    {
                        // The counter shown starts at 0, so the first line appears as "0/n".
                        MessageHandler.DisplayMessage(string.Format("{0} {1}/{2}", MessageHandler.Localization.GetText("albl_Making_Grids_e"), gridLineIndex, numLines));
                    }

                    if (gridLineIndex != line1Index && gridLineIndex != line2Index)
                    {
                        GridLine aLine = rawModel.GridLineI(gridLineIndex);
                        GridPlane gridPlane;
                        // An existing plane with this GUID is reused and modified; otherwise the
                        // out value is used as a new plane.
                        bool oldGrid = General.FindGridPlane(aLine.GridGuid.ToUpper(), ComparisonTools.ExportGuidToId, out gridPlane);

                        // Create start and end points
                        Point startPoint = new Point(aLine.Start.X, aLine.Start.Y, minZLevel);
                        Point endPoint = new Point(aLine.Finish.X, aLine.Finish.Y, minZLevel);

                        // The plane starts on the line at the lowest level and takes its X axis
                        // from the line's direction in plan.
                        gridPlane.Plane.Origin = new Point(startPoint);
                        gridPlane.Plane.AxisX = new Vector(endPoint - startPoint);
                        Vector yAxis = new Vector(0.0, 0.0, maxZLevel);
                        Vector ignoreYaxis = new Vector(0.0, 0.0, minZLevel + 200);
                        // The vertical axis is (0, 0, maxZLevel) when the levels span more than 1
                        // unit, and (0, 0, minZLevel + 200) otherwise. For example, levels 0 and
                        // 3000 give (0, 0, 3000), and a single level at 0 gives (0, 0, 200).
                        gridPlane.Plane.AxisY = (Math.Abs(maxZLevel - minZLevel) > 1) ? yAxis : ignoreYaxis;

                        // A line without a name is labelled "unnamed" followed by its index; for
                        // example, index 3 becomes "unnamed3".
                        gridPlane.Label = (aLine.Name != null) ? string.Copy(aLine.Name) : "unnamed" + gridLineIndex;
                        if (!oldGrid)
                        {
                            gridPlane.Father = mainGrid;
                            gridPlane.IsMagnetic = false;
                            gridPlane.DrawingVisibility = true;
                            gridPlane.Insert();
                            // Set only for planes inserted in this call, so when every line
                            // matched an existing plane the main grid is deleted at the end.
                            gridLinesExist = true;
                     
                            if (!ComparisonTools.ComparisonsOnly)
                            {
                                // The GUID user property and saved GUID are written only in a real
                                // import, which lets later imports find this plane again.
                                General.AddSavedGuid(gridPlane);
                                UserPropertyTools.SetUserProperty(gridPlane, "GUID", aLine.GridGuid.ToUpper(), true);
                            }
                        }
                        else
                        {
                            gridPlane.Modify();
                        }
                    }
                }

                foreach (ModelObject gridPath in gridEnumerator)
                {
                    if (gridPath is GridPlane)
                    {
                        GridPlane gridPlane = gridPath as GridPlane;
                        // Removes the DummyGrid placeholders given to the main grid in
                        // CreateLevels.
                        if (gridPlane.Label.StartsWith("DummyGrid"))
                        {
                            gridPath.Delete();
                        }
                    }
                }

                if (!gridLinesExist)
                {
                    mainGrid.Delete();
                }
            }
        }

        /// <summary>
        /// Builds the magnetic main grid that carries the levels, then calls CreateGrids for the
        /// grid lines. When two perpendicular lines and their meeting point were found, the grid's
        /// X and Y coordinates are set in a local system aligned with those lines; otherwise it
        /// keeps single coordinates of 0.0.
        /// </summary>
        private void CreateLevels(RawModel model3Dn, Model teklaModel, int line1Index, int line2Index, Point point,
            Point minPoint, Point maxPoint, out Grid mainGrid)
        {
            // Create grids and then levels
            Grid theGrid = new Grid { CoordinateX = "0.0", CoordinateY = "0.0", CoordinateZ = string.Empty, LabelX = " ", LabelY = " " };
            mainGrid = theGrid;

        // The work plane active on entry is saved. It is restored before CreateGrids so that the
        // grid planes are built in that plane, not in the local one set below.
        TransformationPlane currentTem = teklaModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();

            if ((line1Index >= 0) && (line2Index >= 0) && (point != null))
            {
                GridLine gridLine1 = model3Dn.GridLineI(line1Index);
                GridLine gridLine2 = model3Dn.GridLineI(line2Index);


                Point p1;
                Point p2;
                Point p3;
                Point p4;
                if (Math.Abs(gridLine1.Finish.Y - gridLine1.Start.Y) > Math.Abs(gridLine1.Finish.X - gridLine1.Start.X))
                {
                    p1 = new Point(gridLine1.Start.X, minPoint.Y, 0.0);
                    p2 = new Point(gridLine1.Finish.X, maxPoint.Y, 0.0);
                    p3 = new Point(minPoint.X, gridLine2.Start.Y, 0.0);
                    p4 = new Point(maxPoint.X, gridLine2.Finish.Y, 0.0);
                }
                else
                {
                    p1 = new Point(minPoint.X, gridLine1.Start.Y, 0.0);
                    p2 = new Point(maxPoint.X, gridLine1.Finish.Y, 0.0);
                    p3 = new Point(gridLine2.Start.X, minPoint.Y, 0.0);
                    p4 = new Point(gridLine2.Finish.X, maxPoint.Y, 0.0);
                }
                Point op = new Point(point);
                Vector xVector = new Vector(p2 - p1);
                Vector yVector = new Vector(p4 - p3);
                Matrix wcs2Ocs = MatrixFactory.ToCoordinateSystem(new CoordinateSystem(op, xVector, yVector));
                Matrix ocs2Wcs = MatrixFactory.FromCoordinateSystem(new CoordinateSystem(op, xVector, yVector));
                // Work out if z component is -ve and if so need to flip grid over to reverse axes, so local z is +ve (in
                // direction of zVector crossprod xVector)
                Point zAxis = wcs2Ocs.Transform(new Point(0.0, 0.0, 1.0));
                Point ps1 = wcs2Ocs.Transform(p1);
                Point ps2 = wcs2Ocs.Transform(p3);

                if (zAxis.Z < 0.0)
                {
                    op = ocs2Wcs.Transform(new Point(ps1.X, ps2.Y, 0.0));
                    wcs2Ocs = MatrixFactory.ToCoordinateSystem(new CoordinateSystem(op, yVector, xVector));
                    teklaModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane(op, yVector, xVector));
                }
                else
                {
                    op = ocs2Wcs.Transform(new Point(ps1.X, ps2.Y, 0.0));
                    wcs2Ocs = MatrixFactory.ToCoordinateSystem(new CoordinateSystem(op, xVector, yVector));
                    teklaModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane(op, xVector, yVector));
                }

                // Work out grid extents
                Point localP2 = wcs2Ocs.Transform(p2);
                Point localP3 = wcs2Ocs.Transform(point); // TSOriginPoint in local system
                Point localP4 = wcs2Ocs.Transform(p4);

                // Label main grid and set dimensions
                // now, create a grid with one of the lines
                double startXCoord = localP3.X;
                double deltaX = localP2.X - localP3.X;
                double startYCoord = localP3.Y;
                double deltaY = localP4.Y - localP3.Y;

                if (zAxis.Z < 0.0)
                {
                    // Swap Grid coords x->y, y->x if flipped axes
                    startXCoord = localP3.X;
                    deltaX = localP4.X - localP3.X;
                    startYCoord = localP3.Y;
                    deltaY = localP2.Y - localP3.Y;
                }

                // Six placeholder labels match the three coordinates in each direction;
                // CreateGrids deletes the planes with these labels.
                mainGrid.LabelY = " DummyGrid1 DummyGrid5 DummyGrid2";
                mainGrid.LabelX = " DummyGrid3 DummyGrid6 DummyGrid4";
                mainGrid.CoordinateX = string.Format("0.0 {0} {1}", startXCoord.ToString("f2"), deltaX.ToString("f2"));
                mainGrid.CoordinateY = string.Format("0.0 {0} {1}", startYCoord.ToString("f2"), deltaY.ToString("f2"));

            }
            mainGrid.LabelZ = string.Empty;

            // Levels
            DatumLevel dl = model3Dn.DatumLevels;
            double maxZ = Double.MinValue;
            double minZ = Double.MaxValue;

            // With no datum levels, the Z range defaults to 0 to 200 and CoordinateZ stays empty.
            if (dl.NumLevels == 0)
            {
                maxZ = 200.0;
                minZ = 0.0;
            }

            for (var i = 0; i < dl.NumLevels; i++)
            {
                // Each level's Z value is added to CoordinateZ with up to three decimals, followed
                // by a space, in index order.
                mainGrid.CoordinateZ = mainGrid.CoordinateZ + (dl.GetLevelZbyIndex(i)).ToString("0.###") + " ";

                string name = dl.GetLevelNameByIndex(i);
                // Names with spaces are quoted so they stay one label; for example, Level 1
                // becomes "Level 1" in quotes.
                if (dl.GetLevelNameByIndex(i).Contains(" "))
                {
                    name = string.Format("\"{0}\"", dl.GetLevelNameByIndex(i));
                }

                mainGrid.LabelZ = mainGrid.LabelZ + name + " ";
                maxZ = Math.Max(maxZ, dl.GetLevelZbyIndex(i));
                minZ = Math.Min(minZ, dl.GetLevelZbyIndex(i));
            }

            mainGrid.IsMagnetic = true;
            bool success = mainGrid.Insert();

            // Resetting both to -1 means CreateGrids excludes no line.
            line1Index = -1;
            line2Index = -1;
            teklaModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(currentTem);

            // Grid lines are created only when the main grid was inserted.
            if (success)
            {
                CreateGrids(mainGrid, model3Dn, minZ, maxZ, line1Index, line2Index);
            }
        }

        /// <summary>
        /// Returns the beam or arc polybeam for a linear member and sets updateMember when one with
        /// this GUID already exists. It also records old and new points for comparison, and moves
        /// the points only when UpdateMembersPoints allows.
        /// </summary>
        private Part GetPartFromLinearMember(LinearMember linearMember, string uuid, List<Point> memberPoints,
                MemberComparison comparisonChecks, out bool updateMember)
        {
            updateMember = false;
            Part newPart;
            string newId = uuid.ToUpper();
            // A member without an arc point becomes a straight Beam. Finding either a polybeam or
            // a beam with this GUID counts as an update, but the part returned is the beam.
            if (!linearMember.HasArcPoint)
            {
                PolyBeam aPolyBeam;
                if (General.FindPolyBeam(newId, ComparisonTools.ExportGuidToId, out aPolyBeam))
                {
                    updateMember = true;
                }
                Beam aBeam;
                if (General.FindBeam(newId, ComparisonTools.ExportGuidToId, linearMember.IsTwinProfile, out aBeam))
                {
                    updateMember = true;
                }
                newPart = aBeam;
                if (updateMember)
                {
                    // Store for later to update comparisonChecks.Status
                    comparisonChecks.SetBeamCoords(aBeam.StartPoint, aBeam.EndPoint, memberPoints[0], memberPoints[1]);
                }
                else
                {
                    comparisonChecks.SetNewBeamCoords(memberPoints[0], memberPoints[1]);
                }
                if (ComparisonTools.UpdateMembersPoints(updateMember, newId))
                {
                    // Points come from memberPoints, so the second half of a twin gets the
                    // reversed points set in MakeLinearMember.
                    aBeam.EndPoint = memberPoints[1];
                    aBeam.StartPoint = memberPoints[0];
                }
            }
            else
            {
                PolyBeam newPolyBeam;
                if (General.FindPolyBeam(newId, ComparisonTools.ExportGuidToId, out newPolyBeam))
                {
                    updateMember = true;
                }
                newPart = newPolyBeam;

                // memberPoints[2] is the arc's middle point, so this branch expects three points.
                // The chamfer on the middle contour point turns the polybeam into an arc through
                // it.
                Chamfer chamfer = new Chamfer { Type = Chamfer.ChamferTypeEnum.CHAMFER_ARC_POINT };
                ArrayList newListContourPoints = new ArrayList
                                                     {
                                                         new ContourPoint(memberPoints[0], null),
                                                         new ContourPoint(memberPoints[2], chamfer),
                                                         new ContourPoint(memberPoints[1], null)
                                                     };

                if (updateMember)
                {
                    comparisonChecks.OldCoordList = new ArrayList(newPolyBeam.Contour.ContourPoints);
                }
                // this list is stored for subsequent handling elsewhere
                comparisonChecks.NewCoordList = newListContourPoints;
                // The contour is rebuilt from the three points only when UpdateMembersPoints
                // allows it.
                if (ComparisonTools.UpdateMembersPoints(updateMember, newId))
                {
                    // Update the Contour
                    newPolyBeam.Contour = new Contour();
                    newPolyBeam.Contour.AddContourPoint((ContourPoint)newListContourPoints[0]);
                    newPolyBeam.Contour.AddContourPoint((ContourPoint)newListContourPoints[1]);
                    newPolyBeam.Contour.AddContourPoint((ContourPoint)newListContourPoints[2]);
                }
            }
            return newPart;
        }

        /// <summary>
        /// Looks up the wall's beam by uppercase GUID. It records old and new end points for
        /// comparison, and copies the wall's points onto the beam when UpdateMembersPoints allows.
        /// </summary>
        private Part GetShearWallPart(Shearwall wall, MemberComparison comparisonChecks, out bool updateMember)
        {
            updateMember = false;
            string uuid = wall.MemberUuid.ToUpper();
            Beam newBeam;
            if (General.FindBeam(uuid, ComparisonTools.ExportGuidToId, false, out newBeam))
            {
                updateMember = true;
            }
            Part newWallPart = newBeam;

            if (updateMember)
            {
                // Store for later to update comparisonChecks.Status
                comparisonChecks.SetBeamCoords(newBeam.StartPoint, newBeam.EndPoint, wall.Start, wall.End);
            }
            else
            {
                comparisonChecks.SetNewBeamCoords(wall.Start, wall.End);
            }
            if (ComparisonTools.UpdateMembersPoints(updateMember, uuid))
            {
                // New Point objects are built from the wall's points, so later changes to the beam
                // do not touch the wall's own coordinates.
                newBeam.EndPoint = new Point(wall.End);
                newBeam.StartPoint = new Point(wall.Start);
            }

            return newWallPart;
        }

        /// <summary>
        /// Decides the comparison status and writes the part when a real import calls for it.
        /// Returns the result of Insert or Modify, or true when nothing was written.
        /// </summary>
        private bool InsertOrModifyPart(bool updateMember, RawModel importModel, MemberComparison comparisonChecks, ref Part newPart)
        {
            bool partCreated = true;
            if (updateMember)
            {
                // An existing part with changes is only marked Updated in comparison mode. In a
                // real import, a part whose changes were accepted under the current
                // section-and-grade setting is modified and counted instead.
                if (comparisonChecks.HasChanges() && ComparisonTools.ComparisonsOnly)
                {
                    comparisonChecks.Status = MemberComparison.ObjectStatusEnum.Updated;
                }
                else if (comparisonChecks.HasAcceptedChanges(ComparisonTools.UpdateSectionAndGrade) && ! ComparisonTools.ComparisonsOnly)
                {
                    newPart.SetUserProperty("BIM_STATUS", "Updated");
                    //This section sets the TSD Status properties used by the TSD format
                    newPart.SetUserProperty("TSD_STATUS", "Updated");
                    partCreated = newPart.Modify();
                    NumberOfUpdatedMembers++;
                }
                else
                {
                    if (! ComparisonTools.ComparisonsOnly)
                    {
                        newPart.SetUserProperty("BIM_STATUS", "Unchanged");
                        //This section sets the TSD Status properties used by the TSD format
                        newPart.SetUserProperty("TSD_STATUS", "Unchanged");
                    }
                    comparisonChecks.Status = MemberComparison.ObjectStatusEnum.Unchanged;
                }
            }
            else
            {
                if (! ComparisonTools.ComparisonsOnly)
                {
                    if (importModel.FileImportType == RawModel.ImportType.Orion)
                    {
                        // Orion imports make new parts cast-in-place before they are inserted.
                        newPart.CastUnitType = Part.CastUnitTypeEnum.CAST_UNIT_TYPE_CAST_IN_PLACE;
                    }
                    partCreated = newPart.Insert();
                    // The status properties are set after Insert has been attempted, whatever
                    // Insert returned.
                    newPart.SetUserProperty("BIM_STATUS", "New");
                    //This section sets the TSD Status properties used by the TSD format
                    newPart.SetUserProperty("TSD_STATUS", "New");
                }

                // New parts are marked New in both modes.
                comparisonChecks.Status = MemberComparison.ObjectStatusEnum.New;
            }
            return partCreated;
        }

        /// <summary>
        /// Applies the member's cut and hole operations to its Tekla part. It returns early when
        /// there are no operations or the member has no part.
        /// </summary>
        private void MakeMemberOperations(RawModel importModel, MemberBase importMember, List<ReadFileError> errLog)
        {
            // Operations
            if (importMember.GetNumberOfOperations() == 0)
            {
                return; // Nothing more to do
            }

            Model myModel = new Model();
            TransformationPlane saveCurrentTp = myModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();

            var teklaPart = importMember.TsPart as Part;

            if (teklaPart == null)
            {
                return;
            }

            Solid memberSolid = teklaPart.GetSolid(); // Assumed to be in member local axes!!!
            // The largest extent of the part's bounding box is passed to each cut so that
            // AdjustClosedPolyline can size the polyline against the part.
            Vector extent = GeometryTools.VectorFromPoints(memberSolid.MinimumPoint, memberSolid.MaximumPoint);
            double maxExtent = Math.Max(extent.X, Math.Max(extent.Y, extent.Z));
            // This matrix maps member-local points to world points. Only linear members use it, in
            // MakeMemberCutOrHoleOperation.
            Matrix memberToWcs = MatrixFactory.FromCoordinateSystem(teklaPart.GetCoordinateSystem());

            for (int j = 0; j < importMember.GetNumberOfOperations(); j++)
            {
                MemberOperationsBase cutOrHole = importMember.MemberOperationI(j);

                // Only Cut and Hole operations that are CutHole objects are applied; any other
                // operation is skipped.
                if (cutOrHole.Type == MemberOperationsBase.MemberOperationType.Cut ||
                    cutOrHole.Type == MemberOperationsBase.MemberOperationType.Hole)
                {
                    var alternativeMemberCutHole = cutOrHole as CutHole;
                    if (alternativeMemberCutHole != null)
                    {
                        MakeMemberCutOrHoleOperation(importModel, importMember, errLog, alternativeMemberCutHole, maxExtent, memberToWcs, teklaPart);
                    }
                }
            }

            // The saved plane is set back once every cut has been made.
            myModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane());
            myModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(saveCurrentTp);
        }

        /// <summary>
        /// Turns one cut or hole into a temporary slab in world coordinates. The slab cuts the
        /// member through a BooleanPart and is then deleted, leaving only the cut on the part.
        /// </summary>
        private void MakeMemberCutOrHoleOperation(RawModel importModel, MemberBase importMember, List<ReadFileError> errLog, CutHole cutHole, double maxExt, Matrix memberToWcs, Part teklaPart)
        {
            cutHole.AdjustClosedPolyline(maxExt); // Flag if points are clockwise, and discard unnecessary points

            ///  compute orthogonal axes in mem or panel axes
            var origin = importMember.MemberType == MemberBase.MemberTypes.Linear ? memberToWcs.Transform(GeometryTools.MapFrom3DMemToTsMem(cutHole.UcsOrigin)) : GeometryTools.MapFrom3DPanelToWorld((IMemPoly)importMember, cutHole.UcsOrigin);
            var xAxis = importMember.MemberType == MemberBase.MemberTypes.Linear ? memberToWcs.Transform(GeometryTools.MapFrom3DMemToTsMem(cutHole.UcsPointX)) : GeometryTools.MapFrom3DPanelToWorld((IMemPoly)importMember, cutHole.UcsPointX);
            var yAxis = importMember.MemberType == MemberBase.MemberTypes.Linear ? memberToWcs.Transform(GeometryTools.MapFrom3DMemToTsMem(cutHole.UcsPointY)) : GeometryTools.MapFrom3DPanelToWorld((IMemPoly)importMember, cutHole.UcsPointY);

            // The temporary slab always gets grade S275, whatever the member's grade.
            PanelMember aMember = new PanelMember(new Point(origin.X, origin.Y, origin.Z), new Point(xAxis.X, xAxis.Y, xAxis.Z), new Point(yAxis.X, yAxis.Y, yAxis.Z)) { MemberGrade = "S275" };

            // An infinite depth gives a 5000 thick slab with vertical alignment 2; otherwise the
            // slab uses the cut depth with alignment 1.
            aMember.SetVerticalAlign(cutHole.IsDepthInfinite() ? 2 : 1);
            aMember.Thickness = cutHole.IsDepthInfinite() ? 5000.0 : cutHole.Depth;

            for (int k = 0; k < cutHole.TotalNumberOfVertices; k++)
            {
                Point pt;
                // Each vertex keeps its arc status so that curved edges of the cut are rebuilt.
                var arcStatus = cutHole.GetVertexI(k, out pt);
                aMember.AddPolyVertex(pt, arcStatus);
            }

            // MakeSlab builds this cutting plate the same way it builds real panels, including the
            // insert or modify and comparison steps.
            MakeSlab(importModel, aMember, errLog);

            if (aMember.TsPart != null)
            {
                var slabPart = aMember.TsPart as Part;
                if (slabPart != null)
                {
                    // PARENTMEM and class BlOpCl are set on the plate before it becomes the
                    // operative part of the cut.
                    UserPropertyTools.SetUserProperty(slabPart, "PARENTMEM", importMember.MemberId, true);
                    slabPart.Class = "BlOpCl";
                    BooleanPart theCut = new BooleanPart { Father = teklaPart };
                    theCut.SetOperativePart(slabPart);
                    theCut.Insert();
                    // Once the BooleanPart exists, the plate itself is deleted.
                    slabPart.Delete();
                }
            }
        }

        /// <summary>
        /// Builds every member in index order and then reports unmatched sizes and grades. Each
        /// member's failure is logged, and the loop goes on to the next one.
        /// </summary>
        private void MakeMembersFromImportModel(RawModel importModel, List<ReadFileError> errLog)
        {
            // Collect the section sizes that could not be matched
            List<string> missingSizes = new List<string>(100);

            // MissingGrades is cleared first, so the grade warnings at the end cover only this
            // run.
            importModel.MissingGrades.Clear();
            int numMem = importModel.NumberOfMembers;
            const int MemberPercentStep = 5;

            for (var i = 0; i < numMem; i++)
            {
                MemberBase memI = importModel.MemberI(i);

                try
                {
                    MakeMemberFromImportModel(importModel, errLog, memI, missingSizes);
                }
                catch (Exception e)
                {
                    // The log entry names the member id, so the failing member can be traced in
                    // the source file.
                    string message = MessageHandler.Localization.GetText("albl_Member_creation_error") + " (ID=" + memI.MemberId + ")";
                    errLog.Add(new ReadFileError(-10000, message, e.Message, ReadFileError.ErrorTypes.Error));
                }

                // Progress moves 5 steps per member, whether or not the member succeeded.
                MessageHandler.StepProgress(MemberPercentStep);
            }

            HandleMissingSizesAndGrades(importModel, errLog, missingSizes);
        }

        /// <summary>
        /// Looks up conversion data, clears the member's UUIDs from previouslyImported and sends
        /// the member to the right builder. It then records an unmatched size or applies cuts and
        /// holes.
        /// </summary>
        private void MakeMemberFromImportModel(RawModel importModel, List<ReadFileError> errLog, MemberBase memI, List<string> missingSizes)
        {
            string memberSize = memI.MemberSize;
            var linearMember = memI as LinearMember;

            // search36 section data:
            ProfTable.ProfData conversionData = null;

            string taperString = string.Empty;
            if (linearMember != null)
            {
                taperString = linearMember.TaperString;
            }
            // Conversion data is looked up only for a non-empty size, so a member without a size
            // has null conversion data.
            if (!string.IsNullOrEmpty(memberSize))
            {
                conversionData = importModel.GetConversionData(memberSize, memI.Code3Dp, taperString);
            }
            if (conversionData != null && conversionData.AutoDesign)
            {
                // AUTODESIGN_FLG is added to the member's attributes, to be written later with the
                // other user attributes.
                memI.UserAttributes.Add("AUTODESIGN_FLG", "TRUE");
            }

            // check if the profile has matched, and the new name is set in the order: search36 / main profile / main metric profile
            bool sizeMatched = conversionData != null && !string.IsNullOrEmpty(conversionData.TeklaStructuresProfileName);

            if (linearMember != null)
            {
                // The twin profile type comes from the conversion data, so IsTwinProfile below
                // depends on it.
                TwinMemberTools.SetTwinProfileType(conversionData, linearMember);
                if (linearMember.IsTwinProfile)
                {
                    string uuid1 = General.GetUuId(linearMember, 0);
                    string uuid2 = General.GetUuId(linearMember, 1);

                    // A twin removes both of its UUIDs so that neither half is later treated as
                    // deleted; Remove takes only the first copy of each.
                    if (previouslyImported.Contains(uuid1.ToUpper()))
                    {
                        previouslyImported.Remove(uuid1.ToUpper());
                    }

                    if (previouslyImported.Contains(uuid2.ToUpper()))
                    {
                        previouslyImported.Remove(uuid2.ToUpper());
                    }
                }
                else
                {
                    string uuid = General.GetUuId(linearMember, 0);
                    if (previouslyImported.Contains(uuid.ToUpper()))
                    {
                        previouslyImported.Remove(uuid.ToUpper());
                    }
                }

                MakeLinearMember(importModel, linearMember, conversionData, errLog);
            }
            else
            {
                // Non-linear members may set sizeMatched to true through the ref parameter.
                MakeNonLinearMemberObjects(importModel, errLog, memI, conversionData, ref sizeMatched);
            }

            // Each unmatched size is added to missingSizes only once, however many members use it.
            if (!sizeMatched && !missingSizes.Contains(memberSize))
            {
                missingSizes.Add(memberSize);
            }
            else
            {
                // MakeMemberOperations reads the member's TsPart, so it has to run after the
                // builders above have set it.
                MakeMemberOperations(importModel, memI, errLog);
            }
        }

        /// <summary>
        /// Sends poly members, panels and shear walls to their builders after removing their
        /// uppercase UUID from previouslyImported. Poly members keep the sizeMatched value worked
        /// out by the caller.
        /// </summary>
        private void MakeNonLinearMemberObjects(RawModel importModel, List<ReadFileError> errLog, MemberBase memI, ProfTable.ProfData conversionData, ref bool sizeMatched)
        {
            var poly = memI as PolyMember;
            string uuid;
            if (poly != null)
            {
                uuid = poly.MemberUuid.ToUpper();
                if (previouslyImported.Contains(uuid))
                {
                    previouslyImported.Remove(uuid);
                }
                // A poly member without conversion data gets an empty profile name.
                MakePolyMember(importModel, poly, conversionData != null ? conversionData.TeklaStructuresProfileName : string.Empty, errLog);
                // The early return leaves sizeMatched as it was, so an unmatched poly profile is
                // still reported as missing.
                return;
            }
            else
            {
                var panel = memI as PanelMember;
                if (panel != null)
                {
                    uuid = panel.MemberUuid.ToUpper();
                    if (previouslyImported.Contains(uuid))
                    {
                        previouslyImported.Remove(uuid);
                    }
                    MakeSlab(importModel, panel, errLog);
                }
                else
                {
                    var shearwall = memI as Shearwall;
                    if (shearwall != null)
                    {
                        uuid = shearwall.MemberUuid.ToUpper();
                        if (previouslyImported.Contains(uuid))
                        {
                            previouslyImported.Remove(uuid);
                        }
                        MakeWallPanel(importModel, shearwall);
                    }
                }
            }

            // Panels and shear walls, and any other type not handled above, always count as
            // matched, since their profile comes from thickness or height rather than the section
            // table.
            sizeMatched = true;
        }

        /// <summary>
        /// Creates or updates a polybeam from a poly member's outline. The contour is built in the
        /// member's own plane, and the part is given a position from the member's extrusion.
        /// </summary>
        private void MakePolyMember(RawModel importModel, PolyMember polyMember, string teklaMemberSize, List<ReadFileError> errLog)
        {
            MemberComparison comparisonChecks = new MemberComparison
            {
                ObjectType = MemberComparison.ObjectTypeEnum.Polybeam
            };
            string uuid = polyMember.MemberUuid.ToUpper();
            // In a real import, a record from an earlier comparison run under this UUID is reused.
            if (!ComparisonTools.ComparisonsOnly && ComparisonTools.GuidToComparisonData.ContainsKey(uuid))
            {
                comparisonChecks = ComparisonTools.GuidToComparisonData[uuid];
            }
            PolyBeam newPolyBeam;
            bool updateMember = General.FindPolyBeam(uuid, ComparisonTools.ExportGuidToId, out newPolyBeam);

            Part newPart = newPolyBeam;
            MemberExtrusion memberExtrusion = polyMember;

            MemberPropertyTools.SetMemberClass(updateMember, polyMember, ref teklaMemberSize);
            MemberPropertyTools.SetPartName(updateMember, polyMember, comparisonChecks);

            // Material & grade from NDM grade and customised grade map or Viz material type
            string grade = importModel.MapGrade(polyMember.MemberGrade);

            MemberPropertyTools.SetMaterial(updateMember, uuid, grade, newPart, comparisonChecks);
            MemberPropertyTools.SetProfile(updateMember, uuid, teklaMemberSize, newPart, comparisonChecks);
            Contour aContour = General.MakeContourFromMemPoly(polyMember.GetPolygon(), uuid, MessageHandler.Localization, errLog);
            // If the outline cannot be turned into a contour, nothing is inserted and TsPart stays
            // as it was.
            if (aContour != null)
            {
                if (updateMember)
                {
                    comparisonChecks.OldCoordList = new ArrayList(newPolyBeam.Contour.ContourPoints);
                }
                comparisonChecks.NewCoordList = new ArrayList(aContour.ContourPoints);
                if (ComparisonTools.UpdateMembersPoints(updateMember, uuid))
                {
                    newPolyBeam.Contour = aContour;
                }

                // the position of the element is always 0,0,0 , and the mapping is provided by the coordinate system of the part
                Model myModel = new Model();
                TransformationPlane saveCurrentTp = myModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();
                var orig = new Point(polyMember.UcsOrigin.X, polyMember.UcsOrigin.Y, polyMember.UcsOrigin.Z);
                Vector xaxis = new Vector(polyMember.UcsPointX.X - polyMember.UcsOrigin.X, polyMember.UcsPointX.Y - polyMember.UcsOrigin.Y, polyMember.UcsPointX.Z - polyMember.UcsOrigin.Z);
                Vector yaxis = new Vector(polyMember.UcsPointY.X - polyMember.UcsOrigin.X, polyMember.UcsPointY.Y - polyMember.UcsOrigin.Y, polyMember.UcsPointY.Z - polyMember.UcsOrigin.Z);
                // The contour and position apply in the member's own coordinate system, made from
                // its origin and two axis points, so this plane has to be current before the
                // insert or modify.
                myModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane(orig, xaxis, yaxis));

                newPolyBeam.Position = ImportPositionTools.GetMemberPosition(ref memberExtrusion, importModel.FileImportType);
                InsertOrModifyPart(updateMember, importModel, comparisonChecks, ref newPart);

                if (!ComparisonTools.ComparisonsOnly)
                {
                    // User properties are skipped when UpdateSectionAndGrade is on, so only
                    // section and grade are changed.
                    if (!ComparisonTools.UpdateSectionAndGrade)
                    {
                        UserPropertyTools.SetMemberUserProperties(newPolyBeam, polyMember, -1, comparisonChecks);
                    }
                    // TsPart is set only in a real import, which is why assemblies and cuts see
                    // nothing in comparison mode.
                    polyMember.TsPart = newPart;
                    General.AddSavedGuid(newPart);
                }
                else
                {
                    comparisonChecks.Uuid = uuid;
                    comparisonChecks.Id = newPart.Identifier.ID;
                    // Dictionary.Add throws on a repeated UUID, which the per-member catch then
                    // reports.
                    ComparisonTools.GuidToComparisonData.Add(uuid, comparisonChecks);
                }

                // The work plane saved before is restored only inside this branch.
                myModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(saveCurrentTp);
            }
        }

        /// <summary>
        /// Finds two perpendicular grid lines, their meeting point and the grid extremes, and
        /// passes them to CreateLevels, which creates the main grid and then the grid planes.
        /// </summary>
        private void MakeSimpleGridPattern(RawModel model3Dn, Model teklaModel)
        {
            Grid mainGrid;
            int line1Index, line2Index;
            Point point;
            GeometryTools.Find2PerpendicularGridLines(model3Dn, out line1Index, out line2Index, out point);

            Point minPoint, maxPoint;
            GeometryTools.GetGridExtremes(model3Dn, out minPoint, out maxPoint);
            CreateLevels(model3Dn, teklaModel, line1Index, line2Index, point, minPoint, maxPoint, out mainGrid);
        }

        /// <summary>
        /// Creates or updates a contour plate for a panel. It is also used for the temporary
        /// cutting plates made by MakeMemberCutOrHoleOperation. The part is built in the panel's
        /// own plane, and the caller's work plane is restored on the way out.
        /// </summary>
        private void MakeSlab(RawModel importModel, PanelMember panMem, List<ReadFileError> errLog)
        {
            ContourPlate newPanel;
            bool updateMember = false;
            string newPanelId = panMem.MemberUuid.ToUpper();
            Model myModel = new Model();
            TransformationPlane saveCurrentTp = myModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();

            // the position of the element is always 0,0,0 , and the mapping is provided by the coordinate system of the part
            var orig = new Point(panMem.UcsOrigin.X, panMem.UcsOrigin.Y, panMem.UcsOrigin.Z);
            Vector xaxis = new Vector(panMem.UcsPointX.X - panMem.UcsOrigin.X, panMem.UcsPointX.Y - panMem.UcsOrigin.Y, panMem.UcsPointX.Z - panMem.UcsOrigin.Z);
            Vector yaxis = new Vector(panMem.UcsPointY.X - panMem.UcsOrigin.X, panMem.UcsPointY.Y - panMem.UcsOrigin.Y, panMem.UcsPointY.Z - panMem.UcsOrigin.Z);
            myModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane(orig, xaxis, yaxis));


            // An existing plate is selected so that the modify in InsertOrModifyPart acts on its
            // stored data.
            if (General.FindPlateOrSlab(newPanelId, ComparisonTools.ExportGuidToId, out newPanel))
            {
                updateMember = true;

                // Flag as current for Update
                newPanel.Select();
            }
            Part newPart = newPanel;
            MemberComparison comparisonChecks = GetSlabComparisonChecks(newPanelId);

            // The plate's position is set from the panel before the profile, material and contour.
            newPanel.Position = ImportPositionTools.GetMemberPosition(panMem);

            // The profile is the thickness with up to three decimals: 200 gives "200" and 12.5
            // gives "12.5". A thickness of 0 gives an empty string with this format.
            MemberPropertyTools.SetProfile(updateMember, newPanelId, panMem.Thickness.ToString("#.###"), newPart, comparisonChecks);

            string grade = importModel.MapGrade(panMem.MemberGrade);

            MemberPropertyTools.SetMaterial(updateMember, newPanelId, grade, newPart, comparisonChecks);

            Contour newContour = General.MakeContourFromMemPoly(panMem.GetPolygon(), newPanelId, MessageHandler.Localization, errLog);

            // A panel whose outline cannot become a contour gets no part, and its TsPart is left
            // unchanged.
            if (newContour != null)
            {
                MemberPropertyTools.SetMemberClass(updateMember, panMem, newPart);
                MemberPropertyTools.SetPartName(updateMember, comparisonChecks, newPart, "Slab", newPanelId);
                UpdateSlabContourPoints(updateMember, comparisonChecks, newPanel, newContour, newPanelId);
                // The contour is copied before the insert, because after a fresh insert the plate
                // is reselected and this copy is written back.
                ArrayList panelContourStore = new ArrayList(newPanel.Contour.ContourPoints);

                bool partCreated = InsertOrModifyPart(updateMember, importModel, comparisonChecks, ref newPart);

                if (!ComparisonTools.ComparisonsOnly)
                {
                    if (partCreated)
                    {
                        // Only a newly inserted plate gets this reselect, contour restore and
                        // second Modify; existing plates keep what InsertOrModifyPart wrote.
                        if (!updateMember)
                        {
                            newPart.Select();
                            // Restore original points
                            newPanel.Contour.ContourPoints = new ArrayList(panelContourStore);
                            newPart.Modify();
                        }

                        if (!ComparisonTools.UpdateSectionAndGrade)
                        {
                            UserPropertyTools.SetMemberUserProperties(newPanel, panMem, -1, comparisonChecks);
                        }

                        panMem.TsPart = newPanel;
                        General.AddSavedGuid(newPanel);
                    }
                    else
                    {
                        // When Insert or Modify reports failure, TsPart is cleared. Assembly
                        // creation and cut operations then skip this panel.
                        panMem.TsPart = null;
                    }
                }
                else
                {
                    comparisonChecks.Uuid = newPanelId;
                    comparisonChecks.Id = newPart.Identifier.ID;
                    // Dictionary.Add throws if this UUID was already stored in this run.
                    ComparisonTools.GuidToComparisonData.Add(newPanelId, comparisonChecks);
                }
            }

            myModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(saveCurrentTp);
        }

        /// <summary>
        /// Copies the counts held by the import model, so they include members that failed to
        /// create or were skipped.
        /// </summary>
        private void SetObjectCounters(RawModel importModel)
        {
            ImportedGridLines = importModel.NumberOfGridLines;
            ImportedLevels = importModel.DatumLevels.NumLevels;
            ImportedMembers = importModel.GetNumberOfMembers(MemberBase.MemberTypes.Linear);
            ImportedPolyBeams = importModel.GetNumberOfMembers(MemberBase.MemberTypes.PolyMember);
            ImportedPanels = importModel.GetNumberOfMembers(MemberBase.MemberTypes.Panel);
            DeletedItems = importModel.NumberOfDeleteItems;
        }
        #endregion

    }
}
