using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using NeutralFileIO.Data;
using NeutralFileIO.MaterialsAndProfiles;
using Tekla.Structures;
using Tekla.Structures.Dialog;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using ModelObjectSelector = Tekla.Structures.Model.ModelObjectSelector;

namespace NeutralFileIO.Tools
{
    /// <summary>
    /// General properties and functions.
    /// </summary>
    public class General
    {
        /// <summary>
        /// The path for the macros.
        /// </summary>
        private static string macroPath = string.Empty;

        /// <summary>
        /// Gets or sets the path for the macros.
        /// </summary>
        /// <value>
        /// The macro path.
        /// </value>
        public static string MacroPath
        {
            get { return macroPath; }
            set { macroPath = value; }
        }

        /// <summary>
        /// Adds a GUID (user property) to a Tekla Structures model object.
        /// </summary>
        /// <param name="modelObject">The Tekla Structures model object.</param>
        public static void AddSavedGuid(ModelObject modelObject)
        {
            string guid = null;
            // The GUID report property is preferred. If it cannot be read, the identifier GUID is
            // used after Select loads it from the model.
            if (!modelObject.GetReportProperty("GUID", ref guid))
            {
                modelObject.Select();
                guid = modelObject.Identifier.GUID.ToString();
            }

            modelObject.SetUserProperty("SAVED_GUID", guid);
        }

        /// <summary>
        /// If there is a change in the model then the status object's type will be changed to Updated.
        /// </summary>
        /// <param name="updateMember">If the member updated true or false.</param>
        /// <param name="comparisonsOnly">If CompanisonsOnly button was pressed.</param>
        /// <param name="comparisonChecks">The comparison checks.</param>
        internal static void UpdateComparisonStatus(bool updateMember, bool comparisonsOnly, MemberComparison comparisonChecks)
        {
            if (updateMember && comparisonChecks.HasChanges())
            {
                // The status becomes Updated only in comparisons-only mode; otherwise it is left
                // as it is.
                if (comparisonsOnly)
                {
                    comparisonChecks.Status = MemberComparison.ObjectStatusEnum.Updated;
                }
            }
        }

        /// <summary>
        /// Finds the plate or slab.
        /// </summary>
        /// <param name="memberUuid">The member uu id.</param>
        /// <param name="exportGuidToId">The export identifier to identifier.</param>
        /// <param name="plate">The plate.</param>
        /// <returns>true if found else false.</returns>
        internal static bool FindPlateOrSlab(string memberUuid, Dictionary<string, int> exportGuidToId, out ContourPlate plate)
        {
            plate = null;
            var isFound = false;
            var teklaStructuresModel = new Model();
            // Map keys are upper case, so the id is upper-cased before the lookup.
            var key = memberUuid.ToUpper();
            if (!string.IsNullOrEmpty(key) && exportGuidToId.Count > 0 && exportGuidToId.ContainsKey(key))
            {
                var teklaIdentifier = new Identifier(exportGuidToId[key]);
                // An identifier of 0 means there is no object in the model for this id.
                if (teklaIdentifier.ID != 0)
                {
                    // The "as" cast gives null when the id belongs to another object type, so the
                    // result then counts as not found.
                    plate = teklaStructuresModel.SelectModelObject(teklaIdentifier) as ContourPlate;
                }
            }

            if (plate != null)
            {
                isFound = true;
            }

            if (plate == null)
            {
                // When nothing is found the out value is a new cast-unit-type-1 plate, never null,
                // so callers can fill it in and insert it.
                plate = new ContourPlate { CastUnitType = Part.CastUnitTypeEnum.CAST_UNIT_TYPE_1 };
            }

            return isFound;
        }

        /// <summary>
        /// Finds the grid plane.
        /// </summary>
        /// <param name="memberUuid">The member uuid.</param>
        /// <param name="exportGuidToId">The export guid to identifier.</param>
        /// <param name="gridPlane">The GridPlane.</param>
        /// <returns>true if found else false.</returns>
        internal static bool FindGridPlane(string memberUuid, Dictionary<string, int> exportGuidToId, out GridPlane gridPlane)
        {
            gridPlane = null;
            var isFound = false;
            var teklaStructuresModel = new Model();
            var key = memberUuid.ToUpper();
            if (!string.IsNullOrEmpty(key) && exportGuidToId.Count > 0 && exportGuidToId.ContainsKey(key))
            {
                var teklaIdentifier = new Identifier(exportGuidToId[key]);
                if (teklaIdentifier.ID != 0)
                {
                    gridPlane = teklaStructuresModel.SelectModelObject(teklaIdentifier) as GridPlane;
                }
            }

            if (gridPlane != null)
            {
                isFound = true;
            }

            if (gridPlane == null)
            {
                // When nothing is found the out value is a new grid plane, never null.
                gridPlane = new GridPlane();
            }

            return isFound;
        }

        /// <summary>
        /// Finds the poly beam.
        /// </summary>
        /// <param name="memberUuid">The member uu id.</param>
        /// <param name="exportGuidToId">The export identifier to identifier.</param>
        /// <param name="polyBeam">The polyBeam.</param>
        /// <returns>true if found else false.</returns>
        internal static bool FindPolyBeam(string memberUuid, Dictionary<string, int> exportGuidToId, out PolyBeam polyBeam)
        {
            polyBeam = null;
            var isFound = false;
            var teklaStructuresModel = new Model();
            var key = memberUuid.ToUpper();
            if (!string.IsNullOrEmpty(key) && exportGuidToId.Count > 0 && exportGuidToId.ContainsKey(key))
            {
                var teklaIdentifier = new Identifier(exportGuidToId[key]);
                if (teklaIdentifier.ID != 0)
                {
                    polyBeam = teklaStructuresModel.SelectModelObject(teklaIdentifier) as PolyBeam;
                }
            }

            if (polyBeam != null)
            {
                isFound = true;
            }

            if (polyBeam == null)
            {
                // When nothing is found the out value is a new cast-unit-type-1 poly beam, never
                // null.
                polyBeam = new PolyBeam { CastUnitType = Part.CastUnitTypeEnum.CAST_UNIT_TYPE_1 };
            }

            return isFound;
        }

        /// <summary>
        /// Finds the beam.
        /// </summary>
        /// <param name="memberUuid">The member uu id.</param>
        /// <param name="exportGuidToId">The export identifier to identifier.</param>
        /// <param name="isTwin">if set to <c>true</c> [linear member is twin].</param>
        /// <param name="beam">returns a IPART.</param>
        /// <returns>true if found else false.</returns>
        internal static bool FindBeam(string memberUuid, Dictionary<string, int> exportGuidToId, bool isTwin, out Beam beam)
        {
            beam = null;
            var isFound = false;
            var teklaStructuresModel = new Model();
            var key = memberUuid.ToUpper();
            if (!string.IsNullOrEmpty(key))
            {
                if (exportGuidToId.Count > 0 && exportGuidToId.ContainsKey(key))
                {
                    var teklaIdentifier = new Identifier(exportGuidToId[key]);
                    if (teklaIdentifier.ID != 0)
                    {
                        beam = teklaStructuresModel.SelectModelObject(teklaIdentifier) as Beam;
                    }
                }
                else
                {
                    // The twin lookup runs only when the key has no direct entry in the map.
                    FindTwinMemberBeam(exportGuidToId, isTwin, ref beam, key, teklaStructuresModel);
                }
            }

            if (beam != null)
            {
                isFound = true;
            }

            if (beam == null)
            {
                // When nothing is found the out value is a new cast-unit-type-1 beam, never null.
                beam = new Beam { CastUnitType = Part.CastUnitTypeEnum.CAST_UNIT_TYPE_1 };
            }

            return isFound;
        }

        /// <summary>
        /// Removes the deleted members.
        /// </summary>
        /// <param name="importModel">The import model.</param>
        /// <returns>number of deleted members.</returns>
        internal static int RemoveDeletedMembers(RawModel importModel)
        {
            var deletedItems = 0;
            if (importModel.DeletedMemberUuIds != null && importModel.DeletedMemberUuIds.Count > 0)
            {
                foreach (var memberUuid in importModel.DeletedMemberUuIds)
                {
                    var key = memberUuid.ToUpper();
                    var comparisonChecks = ComparisonTools.DeletedItemComparisonChecks(key);

                    Beam beam;
                    PolyBeam polyBeam;
                    ContourPlate contourPlate;

                    // Beam, poly beam and plate are tried in that order, and the first type that
                    // matches the id is handled.
                    if (FindBeam(key, ComparisonTools.ExportGuidToId, false, out beam))
                    {
                        RemoveDeletedBeams(comparisonChecks, beam, ref deletedItems);
                    }
                    else if (FindPolyBeam(key, ComparisonTools.ExportGuidToId, out polyBeam))
                    {
                        RemoveDeletedPolyBeams(comparisonChecks, polyBeam, ref deletedItems);
                    }
                    else if (FindPlateOrSlab(key, ComparisonTools.ExportGuidToId, out contourPlate))
                    {
                        RemoveDeletedPlateAndSlabs(comparisonChecks, contourPlate, ref deletedItems);
                    }

                    // Comparison data is kept only when a part matched and only in
                    // comparisons-only mode. Add throws if the same id is listed twice or already
                    // has comparison data.
                    if (comparisonChecks.Id != 0 && ComparisonTools.ComparisonsOnly)
                    {
                        ComparisonTools.GuidToComparisonData.Add(key, comparisonChecks);
                    }
                }
            }

            return deletedItems;
        }

        /// <summary>
        /// Deletes the existing grids.
        /// </summary>
        /// <param name="mos">The MOS.</param>
        internal static void DeleteExistingGrids(ModelObjectSelector mos)
        {
            MessageHandler.DisplayMessage(@"albl_Deleting_Grids_e");
            var allGrids = mos.GetAllObjectsWithType(ModelObject.ModelObjectEnum.GRID);
            if (allGrids != null)
            {
                var numberOfGrids = allGrids.GetSize();
                var gridCount = 0;
                while (allGrids.MoveNext())
                {
                    gridCount++;
                    // The count text needs localization. Without it, the first message stays and
                    // only the progress bar moves.
                    if (MessageHandler.Localization != null)
                    {
                        MessageHandler.DisplayMessage(
                            string.Format("{0} {1}/{2}", MessageHandler.Localization.GetText("albl_Deleting_Grids_e"), gridCount, numberOfGrids));
                    }

                    var grid = allGrids.Current as Grid;
                    if (grid != null)
                    {
                        grid.Delete();
                    }

                    // One step is taken for every enumerated object, matching the grid count added
                    // in GetNumberOfSteps.
                    MessageHandler.StepProgress(1);
                }
            }
        }

        /// <summary>
        /// Gets the number of steps (for progress bar in import).
        /// </summary>
        /// <param name="importModel">The import model.</param>
        /// <param name="mos">The Tekla Structures model object selector.</param>
        /// <param name="deleteGrids">Delete grids if true.</param>
        /// <param name="importGrids">Import grids if true.</param>
        /// <returns>sum of all objects to be created.</returns>
        internal static int GetNumberOfSteps(RawModel importModel, ModelObjectSelector mos, bool deleteGrids, bool importGrids)
        {
            var numberOfSteps = 0;
            if (deleteGrids)
            {
                var allGrids = mos.GetAllObjectsWithType(ModelObject.ModelObjectEnum.GRID);
                if (allGrids != null)
                {
                    numberOfSteps += allGrids.GetSize();
                }
            }

            // Existing beams, poly beams and contour plates are all counted, so this total must
            // match the steps taken when the model is compared or updated.
            var beams = mos.GetAllObjectsWithType(ModelObject.ModelObjectEnum.BEAM);
            var pB = mos.GetAllObjectsWithType(ModelObject.ModelObjectEnum.POLYBEAM);
            var cP = mos.GetAllObjectsWithType(ModelObject.ModelObjectEnum.CONTOURPLATE);
            numberOfSteps += beams.GetSize();
            numberOfSteps += pB.GetSize();
            numberOfSteps += cP.GetSize();

            if (importModel.NumberOfGridLines > 0)
            {
                if (importGrids)
                {
                    numberOfSteps += importModel.NumberOfGridLines;
                }
            }

            // Each imported member counts as six progress steps, and the total gets a 5% margin.
            // Example: 10 existing beams, no grids and 20 members give 10 + 120 = 130, and 130 *
            // 1.05 = 136.5, which Convert.ToInt32 rounds to even, giving 136.
            numberOfSteps += importModel.NumberOfMembers * 6;
            numberOfSteps = Convert.ToInt32(Convert.ToDouble(numberOfSteps) * 1.05);

            return numberOfSteps;
        }

        /// <summary>
        /// Clean up the temp macros.
        /// </summary>
        internal static void CleanUpTempMacro()
        {
            if (!string.IsNullOrEmpty(MacroPath))
            {
                CleanUpTempMacro(MacroPath);
            }
        }

        /// <summary>
        /// Clean up the temp macros.
        /// </summary>
        /// <param name="path">The environment directory.</param>
        internal static void CleanUpTempMacro(string path)
        {
            try
            {
                if (!string.IsNullOrEmpty(path))
                {
                    // The temporary macro source and its compiled .dll and .pdb are removed from
                    // the modeling folder.
                    var fileName = path + @"\modeling\tmp3dn.cs";
                    if (File.Exists(fileName))
                    {
                        File.Delete(fileName);
                    }

                    if (File.Exists(fileName.Replace(@".cs", @".dll")))
                    {
                        File.Delete(fileName.Replace(@".cs", @".dll"));
                    }

                    if (File.Exists(fileName.Replace(@".cs", @".pdb")))
                    {
                        File.Delete(fileName.Replace(@".cs", @".pdb"));
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sets the current work plane to pick points.
        /// </summary>
        /// <param name="plane">The world plane.</param>
        /// <param name="localization">The localization.</param>
        internal static void SetWorkPlaneToPickPoints(ref TransformationPlane plane, Localization localization)
        {
            var teklaStructuresModel = new Model();
            var newCurrent = new TransformationPlane();
            // The global plane is set first, so the picked points and the default transformation
            // are in global coordinates.
            teklaStructuresModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(newCurrent);

            var pick = new Picker();
            try
            {
                if (plane == null)
                {
                    var pickString = @"Pick insertion points";
                    if (localization != null)
                    {
                        pickString = localization.GetText(@"albl_Pick_insertion_points");
                    }

                    var pickedPoints = pick.PickPoints(Picker.PickPointEnum.PICK_TWO_POINTS, pickString);
                    var startPoint = pickedPoints[0] as Point;
                    var endPoint = pickedPoints[1] as Point;

                    // The X axis is flattened to the horizontal and Y is horizontal and square to
                    // it. Example: picks (0,0,0) and (1000,0,500) give Y = (0,1000,0) and X =
                    // (1000,0,0).
                    var xVect = new Vector(endPoint - startPoint);
                    var tempVect = new Vector(0.0, 0.0, 1.0);
                    var yVect = tempVect.Cross(xVect);
                    xVect = yVect.Cross(tempVect);

                    // The new plane is returned through ref, so later calls with the same variable
                    // reuse it without picking again.
                    plane = new TransformationPlane(startPoint, xVect, yVect);
                }

                teklaStructuresModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(plane);
            }
            catch (ApplicationException ex)
            {
                // Cancelling the pick is not an error: plane stays null and the global work plane
                // stays current. Any other ApplicationException is rethrown.
                if (string.CompareOrdinal(ex.Message, @"User interrupt") != 0)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Gets the uu identifier.
        /// </summary>
        /// <param name="linearMember">The linear member.</param>
        /// <param name="twinIndex">Index of the twin.</param>
        /// <returns>UUID for the model object.</returns>
        internal static string GetUuId(LinearMember linearMember, int twinIndex = 0)
        {
            var uuId = linearMember.MemberUuid.ToUpper();
            if (linearMember.IsTwinProfile)
            {
                // Twin members get their index appended to the upper-cased id, as in ABC_1; a
                // non-twin member ignores twinIndex.
                uuId = string.Format("{0}_{1}", linearMember.MemberUuid.ToUpper(), twinIndex);
            }

            return uuId;
        }

        /// <summary>
        /// Makes the contour from mem poly.
        /// </summary>
        /// <param name="polygon3Dn">The polygon3 DN.</param>
        /// <param name="guid">The GUID.</param>
        /// <param name="localization">The localization.</param>
        /// <param name="errLog">The error log.</param>
        /// <returns>A Contour.</returns>
        internal static Contour MakeContourFromMemPoly(Polygon3Dn polygon3Dn, string guid, Localization localization, List<ReadFileError> errLog)
        {
            // Fewer than two vertices cannot form an outline, so null is returned and no warning
            // is logged; callers must handle a null contour.
            var numberOfPoints = polygon3Dn.TotalNumberOfVertices;
            if (numberOfPoints < 2)
            {
                return null;
            }

            Point point;

            var tmp3Dn = polygon3Dn;
            // If the second, last or second-to-last vertex has a non-zero arc status, the polygon
            // is rewritten into tmp3Dn so arcs touching the closing segment are resolved;
            // otherwise tmp3Dn is the input polygon itself.
            if (polygon3Dn.GetVertexI(1, out point) != 0 ||
                polygon3Dn.GetVertexI(numberOfPoints - 1, out point) != 0 ||
                polygon3Dn.GetVertexI(numberOfPoints - 2, out point) != 0)
            {
                Polygon3Dn.AdjustArcAtEndsPolygon(polygon3Dn, numberOfPoints, out tmp3Dn);
            }

            var contour = new Contour();
            // The vertex count is checked after the end-arc adjustment, so the adjusted polygon
            // must stay within 99 points. Above that the part is skipped: a warning is logged and
            // null is returned.
            if (tmp3Dn.TotalNumberOfVertices > 99)
            {
                var errorString = string.Format(@"Part has more than 99 points and therefore cannot be imported ({0})", guid);
                if (localization != null)
                {
                    errorString = localization.GetText(@"albl_Part_has_more_than_99_points_and_therefore_cannot_be_imported") + @" (" + guid + @")";
                }

                errLog.Add(new ReadFileError(-10000, string.Empty, errorString, ReadFileError.ErrorTypes.Warning));
                contour = null;
            }
            else
            {
                for (var index = 0; index < tmp3Dn.TotalNumberOfVertices; index++)
                {
                    var contourPoint = new ContourPoint();

                    var arc = tmp3Dn.GetVertexI(index, out point);

                    contourPoint.X = point.X;
                    contourPoint.Y = point.Y;
                    // Z is forced to 0, so the outline lies in the XY plane of whatever work plane
                    // is current when the contour is used.
                    contourPoint.Z = 0.0;

                    // An arc vertex is replaced by the arc's midpoint with an arc-point chamfer,
                    // so the plate edge bends through that point between its neighbours. Z keeps
                    // the 0 set above.
                    if (arc != Polygon3Dn.ArcStatus.NotArc)
                    {
                        var pointFromArc = tmp3Dn.GetPointOnArcI(index, 0.5);
                        contourPoint.X = pointFromArc.X;
                        contourPoint.Y = pointFromArc.Y;
                        contourPoint.Chamfer = new Chamfer(0, 0, Chamfer.ChamferTypeEnum.CHAMFER_ARC_POINT);
                    }

                    contour.AddContourPoint(contourPoint);
                }
            }

            return contour;
        }

        /// <summary>
        /// Gets the profile from modelObject.
        /// </summary>
        /// <param name="modelObject">The model object.</param>
        /// <returns>String with property values.</returns>
        internal static string GetImportProfile(ModelObject modelObject)
        {
            var importProfile = string.Empty;

            // The first profile property found is used, in the order TSD, FBD, ORION; the result
            // is empty if none exists.
            if (!modelObject.GetUserProperty("TSD_PROFILE_NAME", ref importProfile) &&
                !modelObject.GetUserProperty("FBD_PROFILE_NAME", ref importProfile))
            {
                modelObject.GetUserProperty("ORION_PROFILE_NAME", ref importProfile);
            }

            return importProfile;
        }

        /// <summary>
        /// Determines whether [is FBD auto design] [the specified model object].
        /// </summary>
        /// <param name="modelObject">The model object.</param>
        /// <param name="profileString">The profile string.</param>
        /// <returns>true if autodesign else false.</returns>
        internal static bool IsFbdAutoDesign(ModelObject modelObject, string profileString)
        {
            var isCorrectAutodesign = false;
            var isAutoDesign = string.Empty;
            // When FBD_AUTODESIGN_FLG exists, AUTODESIGN_FLG is not read.
            if (modelObject.GetUserProperty("FBD_AUTODESIGN_FLG", ref isAutoDesign)
                || modelObject.GetUserProperty("AUTODESIGN_FLG", ref isAutoDesign))
            {
                // The flag must be TRUE in any case, and the profile must match exactly, case
                // included.
                if (string.Compare("TRUE", isAutoDesign, StringComparison.OrdinalIgnoreCase) == 0 &&
                    string.CompareOrdinal("HI100-5-5*60", profileString) == 0)
                {
                    isCorrectAutodesign = true;
                }
            }

            return isCorrectAutodesign;
        }

        /// <summary>
        /// Checks for twin members.
        /// </summary>
        /// <param name="memberGuid">The member GUID.</param>
        /// <returns>id of twin member else 0.</returns>
        internal static int CheckForTwin(string memberGuid)
        {
            var twinKey = string.Empty;
            var tekllaId = 0;
            // Swaps the twin suffix to find the partner. Example: ABC_1 looks up ABC_0. The lookup
            // is exact, so memberGuid must use the same case as the map keys, which GetUuId makes
            // upper case.
            if (memberGuid.EndsWith("_1"))
            {
                twinKey = memberGuid.Substring(0, memberGuid.Length - 1) + '0';
            }
            else if (memberGuid.EndsWith("_0"))
            {
                twinKey = memberGuid.Substring(0, memberGuid.Length - 1) + '1';
            }

            if (!string.IsNullOrEmpty(twinKey) && ComparisonTools.ExportGuidToId.ContainsKey(twinKey))
            {
                tekllaId = ComparisonTools.ExportGuidToId[twinKey];
            }

            // Returns 0 when there is no twin suffix or no partner in the map.
            return tekllaId;
        }

        /// <summary>
        /// Gets the solid end positions.
        /// </summary>
        /// <param name="teklaBeam">The Tekla beam.</param>
        /// <param name="solidStart">The solid start position (low end).</param>
        /// <param name="solidEnd">The solid end position (high end).</param>
        /// <param name="heightValue">The height of the profile.</param>
        internal static void GetSolidEndPositions(Beam teklaBeam, out Point solidStart, out Point solidEnd, out double heightValue)
        {
            var teklaStructuresModel = new Model();

            var originalWorkPlane = teklaStructuresModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();

            var coordinateSystem = teklaBeam.GetCoordinateSystem();

            var teklaMatrix = MatrixFactory.FromCoordinateSystem(coordinateSystem);
            var teklaSolid = teklaBeam.GetSolid();
            // The height is the Z extent of the solid in the work plane that is current on entry,
            // read before the plane is switched.
            heightValue = teklaSolid.MaximumPoint.Z - teklaSolid.MinimumPoint.Z;

            // In the beam's own coordinate system the solid runs along local X from 0, so its
            // maximum X is the length of the solid.
            teklaStructuresModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(
                new TransformationPlane(coordinateSystem.Origin, coordinateSystem.AxisX, coordinateSystem.AxisY));
            // Selecting again reloads the beam so GetSolid returns coordinates in the new work
            // plane.
            teklaBeam.Select();
            var boundingBoxSolid = teklaBeam.GetSolid();

            var originalSp = new Point(0,0,0);
            var originalEp = new Point(boundingBoxSolid.MaximumPoint.X, 0, 0);

            // The original plane is restored before the points are transformed; the matrix was
            // built from the coordinate system read under that plane, so the results are in its
            // coordinates.
            teklaStructuresModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(originalWorkPlane);

            solidStart = teklaMatrix.Transform(originalSp);
            solidEnd = teklaMatrix.Transform(originalEp);
            // The beam is selected again so its data matches the restored work plane.
            teklaBeam.Select();
        }

        /// <summary>
        /// Gets the profile string.
        /// </summary>
        /// <param name="modelObject">The model object.</param>
        /// <param name="teklaProfile">The Tekla profile.</param>
        /// <returns>true if beam or polyBeam else false.</returns>
        internal static bool GetProfileString(ModelObject modelObject, out string teklaProfile)
        {
            var ret = false;
            teklaProfile = string.Empty;
            var tmpBeam = modelObject as Beam;
            var tmpPoly = modelObject as PolyBeam;

            if (tmpBeam != null)
            {
                teklaProfile = tmpBeam.Profile.ProfileString;
                ret = true;
            }
            else if (tmpPoly != null)
            {
                teklaProfile = tmpPoly.Profile.ProfileString;
                ret = true;
            }

            // Returns false with an empty profile for any object that is neither a beam nor a poly
            // beam.
            return ret;
        }

        /// <summary>
        /// Splits the level into separate values.
        /// </summary>
        /// <param name="levelLabels">The level labels.</param>
        /// <returns>list of level names.</returns>
        internal static ArrayList GetZLevelNames(IEnumerable<char> levelLabels)
        {
            // Spaces outside quotes split names; quoted text is kept whole, spaces included. A
            // space right after a closing quote adds no empty name. Example: the input A "B C" D
            // followed by a space gives A, B C, D.
            var first = true;
            var quote = false;
            var names = new ArrayList();
            var level = new StringBuilder(string.Empty);
            foreach (var chr in levelLabels)
            {
                if (chr == '"')
                {
                    if (quote)
                    {
                        quote = false;
                        first = false;
                        names.Add(level.ToString());
                        level = new StringBuilder(string.Empty);
                    }
                    else
                    {
                        quote = true;
                    }
                }
                else if (chr == ' ' && !quote)
                {
                    if (first)
                    {
                        names.Add(level.ToString());
                        level = new StringBuilder(string.Empty);
                    }

                    first = true;
                }
                else
                {
                    level.Append(chr);
                }
            }

            return names;
        }

        /// <summary>
        /// Gets the plate height and thickness.
        /// </summary>
        /// <param name="profile">The profile (e.g. 200x10).</param>
        /// <param name="height">The height.</param>
        /// <param name="thickness">The thickness.</param>
        /// <returns>true if successful else false.</returns>
        internal static bool GetPlateHeightAndThickness(string profile, out double height, out double thickness)
        {
            var ret = false;
            height = 0.0;
            thickness = 0.0;
            // The profile must split into exactly two numbers on 'x' or '*', parsed in the current
            // culture. Example: 200x10 gives height 200 and thickness 10; 200X10 and 200x10x5
            // fail.
            var splits = new[] { 'x', '*' };
            var splitString = profile.Split(splits);

            double h;
            double t;
            if (splitString.Length == 2 && double.TryParse(splitString[0], out h) && double.TryParse(splitString[1], out t))
            {
                height = h;
                thickness = t;
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Checks for cold rolled member and turns it upside down in accordance to Tekla coordinate system.
        /// </summary>
        /// <param name="linearMember">Member to check if it is cold rolled.</param>
        internal static void CheckForColdRolled(LinearMember linearMember)
        {
            var isColdRolled = ProfTable.IsColdRolled(linearMember.MemberSize);
            if (isColdRolled)
            {
                MemberExtrusion memExt = linearMember;
                ReverseColdRolled(ref memExt);
            }
        }

        /// <summary>
        /// Reverses the cold rolled.
        /// </summary>
        /// <param name="memExt">The member extrusion.</param>
        internal static void ReverseColdRolled(ref MemberExtrusion memExt)
        {
            // Only a linear member whose part is a Beam is flipped; anything else is left
            // unchanged.
            if (memExt != null && memExt.TsPart != null)
            {
                var tempPart = memExt.TsPart as Beam;
                var tempLinear = memExt as LinearMember;
                if (tempPart != null && tempLinear != null)
                {
                    // The start and end points are swapped and written back to the model.
                    var tempPoint = tempPart.StartPoint;
                    tempPart.StartPoint = tempPart.EndPoint;
                    tempPart.EndPoint = tempPoint;
                    tempPart.Modify();

                    // Reversing the direction swaps the member's left and right, so the X offset
                    // and the horizontal alignment are mirrored to keep the section on the same
                    // side.
                    tempLinear.SectionOffsetX = -tempLinear.SectionOffsetX;
                    switch (tempLinear.HorizontalAlignment)
                    {
                        case MemberBase.Halign.Left:
                            tempLinear.HorizontalAlignment = MemberBase.Halign.Right;
                            break;
                        case MemberBase.Halign.Right:
                            tempLinear.HorizontalAlignment = MemberBase.Halign.Left;
                            break;
                    }

                    if (tempLinear.VerticalAlignment == MemberBase.Valign.Default)
                    {
                        // A default vertical alignment becomes Bottom for the flipped section.
                        tempLinear.VerticalAlignment = MemberBase.Valign.Bottom;
                    }

                    tempLinear.SectionRotation = -tempLinear.SectionRotation;
                }
            }
        }

        /// <summary>
        /// Finds the twin member beam.
        /// </summary>
        /// <param name="exportGuidToId">The export GUID to tekla identifier.</param>
        /// <param name="isTwin">if set to <c>true</c> [is twin].</param>
        /// <param name="beam">The beam.</param>
        /// <param name="key">The key.</param>
        /// <param name="teklaStructuresModel">The Tekla structures model.</param>
        private static void FindTwinMemberBeam(Dictionary<string, int> exportGuidToId, bool isTwin, ref Beam beam, string key, Model teklaStructuresModel)
        {
            if (isTwin)
            {
                // A twin key loses its two-character suffix to match a member stored under its
                // plain id. Example: ABC_1 becomes ABC.
                var twinKey = key.Substring(0, key.Length - 2).ToUpper();
                if (exportGuidToId.ContainsKey(twinKey))
                {
                    var teklaIdentifier = new Identifier(exportGuidToId[twinKey]);
                    if (teklaIdentifier.ID != 0)
                    {
                        beam = teklaStructuresModel.SelectModelObject(teklaIdentifier) as Beam;
                        return;
                    }
                }
            }
            else
            {
                // A plain key gains _0 to match the first part of a twin pair. Example: ABC
                // becomes ABC_0.
                var twinKey = key.ToUpper() + @"_0";
                if (exportGuidToId.ContainsKey(twinKey))
                {
                    var teklaIdentifier = new Identifier(exportGuidToId[twinKey]);
                    if (teklaIdentifier.ID != 0)
                    {
                        beam = teklaStructuresModel.SelectModelObject(teklaIdentifier) as Beam;
                    }
                }
            }
        }

        /// <summary>
        /// Removes the deleted plate and slabs.
        /// </summary>
        /// <param name="comparisonChecks">The comparison checks.</param>
        /// <param name="contourPlate">The contour plate.</param>
        /// <param name="deletedItems">The deleted items.</param>
        private static void RemoveDeletedPlateAndSlabs(MemberComparison comparisonChecks, ContourPlate contourPlate, ref int deletedItems)
        {
            comparisonChecks.ObjectType = MemberComparison.ObjectTypeEnum.Slab;
            comparisonChecks.Id = contourPlate.Identifier.ID;
            if (ComparisonTools.ComparisonsOnly)
            {
                ComparisonTools.GetDeletedContourPlateComparisonData(contourPlate, comparisonChecks);
            }

            // The plate is deleted only outside comparisons-only mode and only when the comparison
            // allows it. Select reloads its current state first.
            if (!ComparisonTools.ComparisonsOnly && comparisonChecks.OkToDelete)
            {
                contourPlate.Select();
                contourPlate.Delete();
            }
            deletedItems++;
        }

        /// <summary>
        /// Removes the deleted poly beams.
        /// </summary>
        /// <param name="comparisonChecks">The comparison checks.</param>
        /// <param name="polyBeam">The poly beam.</param>
        /// <param name="deletedItems">The deleted items.</param>
        private static void RemoveDeletedPolyBeams(MemberComparison comparisonChecks, PolyBeam polyBeam, ref int deletedItems)
        {
            comparisonChecks.ObjectType = MemberComparison.ObjectTypeEnum.Polybeam;
            comparisonChecks.Id = polyBeam.Identifier.ID;
            if (ComparisonTools.ComparisonsOnly)
            {
                ComparisonTools.GetDeletedPolyBeamComparisonData(polyBeam, comparisonChecks);
            }

            // The poly beam is deleted only outside comparisons-only mode and only when the
            // comparison allows it.
            if (!ComparisonTools.ComparisonsOnly && comparisonChecks.OkToDelete)
            {
                polyBeam.Select();
                polyBeam.Delete();
            }
            deletedItems++;
        }

        /// <summary>
        /// Removes the deleted beams.
        /// </summary>
        /// <param name="comparisonChecks">The comparison checks.</param>
        /// <param name="beam">The beam.</param>
        /// <param name="deletedItems">The deleted items.</param>
        private static void RemoveDeletedBeams(MemberComparison comparisonChecks, Beam beam, ref int deletedItems)
        {
            comparisonChecks.ObjectType = MemberComparison.ObjectTypeEnum.Beam;
            comparisonChecks.Id = beam.Identifier.ID;
            if (ComparisonTools.ComparisonsOnly)
            {
                ComparisonTools.GetDeletedBeamComparisonData(beam, comparisonChecks);
            }

            // The beam is deleted only outside comparisons-only mode and only when the comparison
            // allows it.
            if (!ComparisonTools.ComparisonsOnly && comparisonChecks.OkToDelete)
            {
                beam.Select();
                beam.Delete();
            }
            deletedItems++;
        }
    }
}
