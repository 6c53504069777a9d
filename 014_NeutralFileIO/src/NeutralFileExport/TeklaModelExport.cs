/*
 * Converts Tekla Structures parts and grids into an in-memory CXL or 3Dn model and writes it to a
 * file. Export resets the collections, switches to the global work plane and picks the profile and
 * material conversion tables. ProcessParts then sends each sorted object to a handler for beams,
 * polybeams, plates, grids or grid planes. Every handler registers end points through
 * AddJointCoordinate, which shares one numbered coordinate list, and maps profiles and grades
 * through caches that fill UniqueStock and UniqueMaterial. For the Orion variant, handlers also
 * record levels in fastrakLevels, which are post-processed into Base and Foundation levels before
 * writing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using NeutralFileIO.CXL;
using NeutralFileIO.Data;
using NeutralFileIO.Data.Enums;
using NeutralFileIO.MaterialsAndProfiles;
using NeutralFileIO.Tools;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using ModelObjectSelector = Tekla.Structures.Model.UI.ModelObjectSelector;
using Grid = Tekla.Structures.Model.Grid;
using GridLine = NeutralFileIO.CXL.GridLine;
using Point = Tekla.Structures.Geometry3d.Point;

namespace NeutralFileIO.NeutralFileExport
{
    /// <summary>
    /// Holds one export run's state; Export must run first, because it calls InitializeData, which
    /// creates every collection the other methods append to.
    /// </summary>
    internal class TeklaModelExport
    {
        private readonly Model teklaStructuresModel;
        private string exportFile = string.Empty;
        private int maximumTeklaNameLength;
        private int maxImportNameLength;
        /// <summary>
        /// Pair keys (GUID without its two-character suffix) of twin members already exported, so
        /// the second half of a pair is skipped.
        /// </summary>
        private List<string> processedTwinMemberGuids;

        /// <summary>
        /// Optional user-supplied tables; when set they are consulted before the system tables in
        /// MapGrade and GetCXLProfileName.
        /// </summary>
        private Materials customerMaterialTable;
        private ProfTable customerProfileTable;
        /// <summary>
        /// Levels keyed by height rounded to the nearest whole unit; SortedList keeps keys
        /// ascending, so Keys[0] is always the lowest level.
        /// </summary>
        private SortedList<int, Level> fastrakLevels;
        private Materials materialConversionTable;
        private ProfTable profileConversionTable;
        /// <summary>
        /// When true, only names are mapped into UniqueStock and UniqueMaterial; members, slabs,
        /// walls, grids and levels are not built.
        /// </summary>
        private bool profileNamesOnly;
        /// <summary>
        /// Set as a side effect of SetStartAndEndNodes for the member being processed; only
        /// meaningful right after that call.
        /// </summary>
        private bool hasNoCxlMemberType;


        public TeklaModelExport()
        {
            // Model connects to the running Tekla Structures instance; all selection and work
            // plane calls go through this instance.
            teklaStructuresModel = new Model();

            // Default only; InitializeData overwrites FileType from the export settings at the
            // start of each Export call.
            FileType = NeutralFileIOType.ExportToFastrakCxl;
            FastrakModel = new CXLFile();
        }

        /// <summary>
        /// Keyed by the "$"-prefixed section name built in AddUserProfile, so each user section is
        /// stored once.
        /// </summary>
        public Dictionary<string, UserProfile> UserSections { get; set; }
        public CXLFile FastrakModel { get; set; }
        public NeutralFileIOType FileType { get; set; }
        public ArrayList FastrakGrids { get; set; }
        public ArrayList FastrakMembers { get; set; }
        /// <summary>
        /// Position in this list plus one is the joint id handed out by AddJointCoordinate, so
        /// entries must never be removed or reordered.
        /// </summary>
        public ArrayList FastrakCoordinatesList { get; set; }
        public ArrayList FastrakSlabs { get; set; }
        public ArrayList FastrakWalls { get; set; }
        /// <summary>
        /// Maps each Tekla grade to its converted grade or to the localized no-match text; filled
        /// by MapGrade.
        /// </summary>
        public Dictionary<string, string> UniqueMaterial { get; set; }
        /// <summary>
        /// Keyed by "profile(materialType)", so one profile name used with steel and concrete gives
        /// two entries.
        /// </summary>
        public Dictionary<string, string> UniqueStock { get; set; }

        /// <summary>
        /// Returns the first report property found in the order MBR_TYPE, WALL_TYPE, FBD_TYPE,
        /// ORION_TYPE, or an empty string if none of them is set.
        /// </summary>
        public static string GetCXLMemberType(ModelObject modelObject)
        {
            var sMbrType = string.Empty;
            if (modelObject.GetReportProperty("MBR_TYPE", ref sMbrType))
                return sMbrType;
            if (modelObject.GetReportProperty("WALL_TYPE", ref sMbrType))
                return sMbrType;
            if (modelObject.GetReportProperty("FBD_TYPE", ref sMbrType))
                return sMbrType;
            modelObject.GetReportProperty("ORION_TYPE", ref sMbrType);
            return sMbrType;
        }

        /// <summary>
        /// Runs the whole export and returns ProcessParts' result; the caller's work plane is saved
        /// first and restored once processing finishes.
        /// </summary>
        public bool Export(ExportSettings exportSettings)
        {
            // Must come first: it resets profileNamesOnly and sets FileType, both of which the
            // following lines read.
            InitializeData(exportSettings);
            profileNamesOnly = exportSettings.ProfilesOnly;
            // The current plane is saved so it can be put back after parts are read in global
            // coordinates.
            var currentPlane = teklaStructuresModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();

            var defaultPlane = new TransformationPlane();
            // A default TransformationPlane is the global system, so all coordinates written to
            // the file share one origin.
            teklaStructuresModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(defaultPlane);

            // Fastrak CXL exports use the "use_system_TSD" tables; every other file type uses
            // "use_system".
            profileConversionTable = FileType == NeutralFileIOType.ExportToFastrakCxl
                ? new ProfTable("use_system_TSD")
                : new ProfTable("use_system");

            materialConversionTable = FileType == NeutralFileIOType.ExportToFastrakCxl
                ? new Materials("use_system_TSD")
                : new Materials("use_system");

            if (!string.IsNullOrEmpty(exportSettings.ConversionFile))
                customerProfileTable = new ProfTable(exportSettings.ConversionFile);

            if (!string.IsNullOrEmpty(exportSettings.MaterialConversionFile))
                customerMaterialTable = new Materials(exportSettings.MaterialConversionFile);

            exportFile = exportSettings.ExportFile;

            MessageHandler.DisplayMessage("albl_Analysing_Tekla_Structures_model");

            // All parts and grids are processed and the file is written inside this call, before
            // the plane is restored.
            var successfulExport = ProcessParts(exportSettings);
            teklaStructuresModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(currentPlane);
            // In names-only mode the status line is cleared rather than showing the completion
            // message.
            MessageHandler.DisplayMessage(profileNamesOnly ? string.Empty : "albl_Export_Complete");
            return successfulExport;
        }

        /// <summary>
        /// Expands the grid's space-separated Z coordinate string into a list of absolute heights.
        /// An entry "n*d" appends n values, each d above the previous one; a plain number is
        /// appended as it stands. Example: "0 3*3000 4500" gives 0, then 3000, 6000, 9000, then
        /// 4500. Entries that fail to parse are skipped.
        /// </summary>
        private static ArrayList GetGridLevelsFromCoordinateZString(Grid teklaGrid)
        {
            // Select loads the grid's current properties so CoordinateZ is filled in.
            teklaGrid.Select();
            var separator = new[] {' '};
            var sections = teklaGrid.CoordinateZ.Split(separator, StringSplitOptions.RemoveEmptyEntries);

            var allLevels = new ArrayList();

            for (var i = 0; i < sections.Length; i++)
                if (sections[i].Contains("*"))
                {
                    var secondSep = new[] {'*'};
                    var bits = sections[i].Split(secondSep, StringSplitOptions.RemoveEmptyEntries);
                    // Only "count*step" with exactly two parts is expanded; other forms containing
                    // '*' are ignored.
                    if (bits.Length != 2) continue;

                    int count;
                    double startValue;
                    if (!int.TryParse(bits[0], out count) || !double.TryParse(bits[1], out startValue)) continue;

                    // Each repeat adds the step to the last value in the list; if the list is
                    // still empty the first repeat starts at the step itself, e.g. "2*3000" alone
                    // gives 3000, 6000.
                    for (var j = 0; j < count; j++)
                        if (allLevels.Count > 0)
                            allLevels.Add(startValue + (double) allLevels[allLevels.Count - 1]);
                        else
                            allLevels.Add(startValue);
                }
                else
                {
                    double value;
                    if (double.TryParse(sections[i], out value))
                        allLevels.Add(value);
                }
            return allLevels;
        }

        /// <summary>
        /// Collects the objects to export, sends each one to its handler in the order
        /// GetExportGuids gives, then handles grid planes and writes the file. Returns true once
        /// the write step has been reached.
        /// </summary>
        private bool ProcessParts(ExportSettings exportSettings)
        {
            ModelObjectEnumerator objectEnum;

            if (exportSettings.SelectedPartsOnly)
            {
                var selector = new ModelObjectSelector();
                objectEnum = selector.GetSelectedObjects();
            }
            else
            {
                objectEnum = teklaStructuresModel.GetModelObjectSelector().GetAllObjects();
            }
            // SelectInstances false stops the enumerator from loading each object's full data as
            // it moves; handlers call Select themselves before reading properties.
            objectEnum.SelectInstances = false;

            // Steps are reserved for two passes over the objects plus the two 20-step stages at
            // the end.
            MessageHandler.TotalProgressBarSteps = objectEnum.GetSize()*2 + 20 + 20; //  extra for sort purposes and progress bar !!

            ArrayList sortedParts;
            // The enumerator is consumed here to build the sorted list, so it is reset before
            // GetSize is read again.
            ComparisonTools.GetExportGuids(objectEnum, out sortedParts);
            objectEnum.Reset();

            var gridPlanes = new ArrayList();

            var progressCounter = 0;
            var totalParts = objectEnum.GetSize();
            var sortedCount = sortedParts.Count;

            foreach (ModelObject modelObject in sortedParts)
            {
                var progressBarText = MessageHandler.Localization.GetText("albl_Processing_parts_and_grids");
                MessageHandler.UpdateProgress(
                    string.Format("{0}  {1}/{2}", progressBarText, ++progressCounter, sortedCount), 1);
                // Dispatch by runtime type; objects of any other type are ignored. Grids and grid
                // planes are skipped in names-only mode because only profiles and grades are
                // needed.
                if (modelObject is Beam)
                    ProcessBeam(modelObject as Beam);
                else if (modelObject is PolyBeam)
                    ProcessPolyBeam(modelObject as PolyBeam);
                else if (modelObject is ContourPlate)
                    ProcessPlate(modelObject as ContourPlate);
                else if (!profileNamesOnly && modelObject is Grid)
                    GetLevels(modelObject as Grid);
                else if (!profileNamesOnly && modelObject is GridPlane)
                    gridPlanes.Add(modelObject); //;cache until grids are done.
            }

            // Advances the progress bar by the number of objects that did not make it into the
            // sorted list.
            MessageHandler.UpdateProgress("albl_Finding_levels_p", totalParts - sortedCount);

            // Grid planes are handled only after every part and grid has been processed.
            foreach (GridPlane gridPlane in gridPlanes)
                ProcessGridPlanes(gridPlane);

            MessageHandler.StepProgress(20);

            WriteExportFile(exportSettings);

            return true;
        }

        /// <summary>
        /// Returns the converted grade for a Tekla grade and caches the result per grade. The
        /// customer table is tried first, then the system table; a grade that matches neither is
        /// cached as the localized no-match text.
        /// </summary>
        private string MapGrade(string teklaGrade)
        {
            var match = false;
            // Default result; kept as the Tekla grade itself when a cached grade had no match.
            var fastrakGrade = string.Copy(teklaGrade);

            if (!UniqueMaterial.ContainsKey(teklaGrade))
            {
                if (customerMaterialTable != null)
                    if (customerMaterialTable.Get3DesignMaterialName(teklaGrade, out fastrakGrade))
                        match = true;
                // if a user mapped grade is not found, get the converted grade or the non-converted grade
                if (!match && (materialConversionTable != null))
                    if (materialConversionTable.Get3DesignMaterialName(teklaGrade, out fastrakGrade))
                        match = true;

                // The first lookup fixes the cached result, so each later call with the same grade
                // gives the same outcome without consulting the tables again.
                UniqueMaterial.Add(teklaGrade,
                                   match ? fastrakGrade : MessageHandler.Localization.GetText("albl_s_NO_MATCH_s"));
            }
            else
            {
                // A cached no-match keeps fastrakGrade as the Tekla grade rather than returning
                // the no-match text.
                if (string.CompareOrdinal(UniqueMaterial[teklaGrade], MessageHandler.Localization.GetText("albl_s_NO_MATCH_s")) !=
                    0)
                    // This grade had a match previously
                    fastrakGrade = string.Copy(UniqueMaterial[teklaGrade]);
            }


            // Max Tekla Name
            maximumTeklaNameLength = Math.Max(maximumTeklaNameLength, teklaGrade.Length);

            // Max Import Name
            maxImportNameLength = Math.Max(maxImportNameLength, fastrakGrade.Length);

            return fastrakGrade;
        }

        /// <summary>
        /// Only ExportToCxl and ExportTo3Dn write a file; any other ExportType value returns
        /// without writing.
        /// </summary>
        private void WriteExportFile(ExportSettings exportSettings)
        {
            switch (exportSettings.ExportType)
            {
                case ExportRunType.ExportToCxl:
                    MessageHandler.DisplayMessage("albl_Writing_cxl_file");
                    // The CXL writer reads FastrakModel, so the collected lists are copied into it
                    // first; the 3Dn writer is given this object directly.
                    GetFastrakData();
                    CxlTools.WriteToCXLFile(exportFile, this);
                    MessageHandler.StepProgress(20);
                    break;
                case ExportRunType.ExportTo3Dn:
                    MessageHandler.DisplayMessage("albl_Writing_3dn_file");
                    Neutral_3DFileWriter.WriteTo3DnFile(exportFile, this);
                    MessageHandler.StepProgress(20);
                    break;
            }
        }

        /// <summary>
        /// Gives each run fresh collections, so repeated Export calls on one instance don't carry
        /// members, levels or cached names over.
        /// </summary>
        private void InitializeData(ExportSettings exportSettings)
        {
            profileNamesOnly = false;

            FastrakModel = new CXLFile();
            FastrakCoordinatesList = new ArrayList();

            FastrakMembers = new ArrayList();
            FastrakSlabs = new ArrayList();

            UserSections = new Dictionary<string, UserProfile>();
            FastrakGrids = new ArrayList();
            FastrakWalls = new ArrayList();
            fastrakLevels = new SortedList<int, Level>();

            UniqueStock = new Dictionary<string, string>();
            UniqueMaterial = new Dictionary<string, string>();

            // Shared static map on ComparisonTools, reset here so ids from an earlier run are not
            // reused.
            ComparisonTools.ExportGuidToId = new Dictionary<string, int>();

            processedTwinMemberGuids = new List<string>();

            FileType = exportSettings.FileIOType;

            maximumTeklaNameLength = 0;
            maxImportNameLength = 0;
        }

        /// <summary>
        /// Copies each non-empty ArrayList into the typed array the CXL model expects; empty
        /// categories leave that section of FastrakModel unset.
        /// </summary>
        private void GetFastrakData()
        {
            if (FastrakSlabs.Count > 0)
            {
                var slabs = new Slabs {SlabList = FastrakSlabs.ToArray(typeof (Slab)) as Slab[]};
                FastrakModel.FastrakSlabs = slabs;
            }

            if (FastrakGrids.Count > 0)
            {
                var grids = new Grids {GridLines = FastrakGrids.ToArray(typeof (GridLine)) as GridLine[]};
                FastrakModel.Grids = grids;
            }

            // Levels go through their own filter and renaming step instead of being copied
            // directly.
            AddLevelsToFastrakModel();


            if (FastrakMembers.Count > 0)
            {
                var tmpMembers = new Members {MemberList = FastrakMembers.ToArray(typeof (Member)) as Member[]};
                FastrakModel.FastrakMembers = tmpMembers;
            }

            if (FastrakWalls.Count > 0)
            {
                var shearWalls = new ShearWalls
                {
                    ShearWallList = FastrakWalls.ToArray(typeof (ShearWall)) as ShearWall[]
                };
                FastrakModel.FastrakShearWalls = shearWalls;
            }

            if (FastrakCoordinatesList.Count > 0)
            {
                var jointCoords = new JointCoords
                {
                    Coords = FastrakCoordinatesList.ToArray(typeof (JointCoord)) as JointCoord[]
                };
                FastrakModel.JointCoords = jointCoords;
            }

            // Stamps the file with the product name and the version reported by the running Tekla
            // Structures.
            FastrakModel.Version = new VersionInfo
            {
                ProductName = "Tekla Structures",
                ProductVersion = TeklaStructuresInfo.GetCurrentProgramVersion()
            };
        }

        /// <summary>
        /// Builds the level list from fastrakLevels in ascending height. For Orion, only levels
        /// that carry members are kept, unless there are fewer than three levels in total, in which
        /// case all are kept. The list is assigned whenever at least one level is left after
        /// filtering.
        /// </summary>
        private void AddLevelsToFastrakModel()
        {
            if (fastrakLevels.Count > 0)
            {
                FastrakModel.FastrakLevels = new Levels();
                var newArray = new ArrayList();
                foreach (var level in fastrakLevels.Values)
                    if (FileType == NeutralFileIOType.ExportToOrionCxl)
                    {
                        if (level.HasMembers || fastrakLevels.Values.Count < 3)
                            newArray.Add(level);
                    }
                    else
                    {
                        newArray.Add(level);
                    }

                // Adds or renames the Orion Base and Foundation levels before the array is
                // converted.
                AddOrionBaseAndFoundationLevel(newArray);

                if ((newArray.Count >= 2 && FileType == NeutralFileIOType.ExportToOrionCxl) || newArray.Count > 0)
                    FastrakModel.FastrakLevels.LevelsList = newArray.ToArray(typeof (Level)) as Level[];
            }
        }

        /// <summary>
        /// Orion-only rework of the sorted level list. A single level gets a Base level at zero
        /// inserted after it. When the lowest level is below zero it becomes Foundation (Floor 2)
        /// and the level above becomes Base (Floor 0), or a new Base at zero is inserted if that
        /// level is above zero. Example: heights -1000 and 3000 become Foundation at -1000, Base at
        /// 0, then 3000.
        /// </summary>
        private void AddOrionBaseAndFoundationLevel(ArrayList newArray)
        {
            if (FileType != NeutralFileIOType.ExportToOrionCxl)
                return;

            switch (newArray.Count)
            {
                case 1:
                    var extraLevel = new Level {Name = "Base", ZLevel = 0, Floor = 0, LevelId = Guid.NewGuid().ToString()};
                    newArray.Insert(1, extraLevel);
                    break;
            }
            // Runs after the single-level case too: a lone level at -500 gets a Base at 0 added,
            // and is then renamed Foundation because it is below zero.
            if (newArray.Count >= 2 && ((Level) newArray[0]).ZLevel < 0)
            {
                if (((Level) newArray[1]).ZLevel > 0)
                {
                    var extraLevel = new Level
                    {
                        Name = "Base",
                        ZLevel = 0,
                        Floor = 0,
                        LevelId = Guid.NewGuid().ToString()
                    };
                    newArray.Insert(1, extraLevel);
                }
                else
                {
                    ((Level) newArray[1]).Floor = 0;
                    ((Level) newArray[1]).Name = "Base";
                }
                ((Level) newArray[0]).Floor = 2;
                ((Level) newArray[0]).Name = "Foundation";
            }
        }

        /// <summary>
        /// Turns a grid plane into a CXL grid line running from the plane origin to the origin
        /// moved by AxisX. Only planes whose Y axis has a global Y component below 0.01 are
        /// exported; all others are dropped.
        /// </summary>
        private void ProcessGridPlanes(GridPlane teklaGridPlanes)
        {
            // CXL support for grid planes
            teklaGridPlanes.Select();


            var gridLine = new GridLine();


            if (Math.Abs(teklaGridPlanes.Plane.AxisY.Y) < 0.01)
            {
                // Grid line ends are shared joints, so a grid end that coincides with a member end
                // can resolve to the same node id.
                gridLine.StartNode = AddJointCoordinate(teklaGridPlanes.Plane.Origin.X,
                                                        teklaGridPlanes.Plane.Origin.Y,
                                                        teklaGridPlanes.Plane.Origin.Z);

                // The end point is the origin plus AxisX as stored, so the line length equals that
                // vector's length.
                var p1 = new Point(teklaGridPlanes.Plane.Origin + teklaGridPlanes.Plane.AxisX);

                gridLine.EndNode = AddJointCoordinate(p1.X, p1.Y, p1.Z);

                if (teklaGridPlanes.Label.Length > 0)
                    gridLine.GridRef = teklaGridPlanes.Label;

                gridLine.GridId = RawModel.GetMemberGuid(teklaGridPlanes);

                FastrakGrids.Add(gridLine);
            }
        }

        /// <summary>
        /// Registers one level per height in the grid's Z string, named from the grid's Z labels
        /// where a label exists at that index and "Level{i}" otherwise, e.g. "Level3" for the
        /// fourth height without a label.
        /// </summary>
        private void GetLevels(Grid teklaGrid)
        {
            var levelValues = GetGridLevelsFromCoordinateZString(teklaGrid);

            var zLevelNames = General.GetZLevelNames(teklaGrid.LabelZ);

            for (var i = 0; i < levelValues.Count; i++)
            {
                var levelHeight = (double) levelValues[i];

                string nameLevel;

                if (zLevelNames.Count > i)
                    nameLevel = zLevelNames[i] as string;
                else
                    nameLevel = string.Format("Level{0}", i);

                // Grid levels pass floor flag 1 and no members, so for Orion they survive
                // filtering only if a member later lands on the same rounded height or there are
                // fewer than three levels.
                AddFastrakLevel(nameLevel, levelHeight, 1);
            }
        }

        /// <summary>
        /// Adds or lowers a Foundation level when a column reaches below the lowest known level; it
        /// does nothing while no levels exist yet.
        /// </summary>
        private void AddFoundationLevel(double levelHeight)
        {
            var roundNewLevel = GeometryTools.RoundedZLevel(levelHeight);

            if (fastrakLevels.Count <= 0)
                return;

            var roundedKey = fastrakLevels.Keys[0];
            var roundedCurrentLevel = GeometryTools.RoundedZLevel(fastrakLevels[roundedKey].ZLevel);

            // Heights at or above the current lowest level need no foundation.
            if (roundNewLevel >= roundedCurrentLevel)
                return;

            // If the lowest level is already a generated Foundation, it is moved down in place
            // instead of another being added; its dictionary key stays the old rounded value.
            if (fastrakLevels[roundedKey].ExtraLevel)
            {
                fastrakLevels[roundedKey].ZLevel = levelHeight;
                return;
            }
            var newLevel = new Level
            {
                Name = "Foundation",
                ZLevel = levelHeight,
                Floor = 2,
                ExtraLevel = true,
                HasMembers = true,
                LevelId = Guid.NewGuid().ToString()
            };
            fastrakLevels.Add(roundNewLevel, newLevel);
        }

        /// <summary>
        /// Adds a level keyed by the height rounded half away from zero and truncated: 2999.6 gives
        /// 3000, -1500.7 gives -1501 and -0.4 gives 0. Heights that round to the same key merge
        /// into the first level added for that key.
        /// </summary>
        private void AddFastrakLevel(string name, double levelHeight, int floorFlag, bool fromBeamCoords = false)
        {
            int key;
            if (levelHeight < 0)
                key = (int) (levelHeight - 0.5);
            else
                key = (int) (levelHeight + 0.5);

            if (!fastrakLevels.ContainsKey(key))
            {
                // Member-derived levels are passed with a null name, so they are named after their
                // rounded key, e.g. "3000".
                if (string.IsNullOrWhiteSpace(name))
                    name = key.ToString(CultureInfo.InvariantCulture);

                var newLevel = new Level {Floor = floorFlag, Name = name, ZLevel = levelHeight, HasMembers = fromBeamCoords};

                fastrakLevels.Add(key, newLevel);
            }
            else
            {
                // HasMembers can only turn on, never off; Floor is raised to 1 by a grid level but
                // a later floor flag of 0 never resets it.
                fastrakLevels[key].HasMembers = fastrakLevels[key].HasMembers ? true : fromBeamCoords;
                if (floorFlag == 1)
                    fastrakLevels[key].Floor = floorFlag;
            }
        }

        /// <summary>
        /// Maps the plate's grade (also in names-only mode, so the grade list is complete) and
        /// otherwise builds a slab. The polygon is a space-separated list of joint ids, with arc
        /// centres marked by an "A" suffix.
        /// </summary>
        private void ProcessPlate(ContourPlate teklaPlate)
        {
            teklaPlate.Select();
            var fastrakGrade = MapGrade(teklaPlate.Material.MaterialString);

            if (!profileNamesOnly)
            {
                var contourPoints = teklaPlate.Contour.ContourPoints;
                var fastrakSlab = new Slab {Polygon = string.Empty};

                // contourPoint holds the last ordinary corner; arcPointCache holds an arc point
                // until the following corner arrives.
                ContourPoint contourPoint = null;
                ContourPoint arcPointCache = null;

                foreach (ContourPoint oContourPoint in contourPoints)
                {
                    // The arc is completed when the corner after it is reached: centre and radius
                    // come from previous corner, arc point and current corner, and the centre's
                    // node is written before the current corner. Example with all-new coordinates
                    // P1, arc point, P2: "1 2A 3 ".
                    if (arcPointCache != null)
                    {
                        // details for the Fastrak arc
                        Point arcCentre;
                        double arcRadius;
                        MemberBase.GetArcData(contourPoint, arcPointCache, oContourPoint, out arcCentre,
                                              out arcRadius);
                        var currentNode = AddJointCoordinate(arcCentre.X, arcCentre.Y, arcCentre.Z);
                        fastrakSlab.Polygon += currentNode + "A ";
                        arcPointCache = null;
                    }

                    // A contour that starts with an arc point treats it as an ordinary corner,
                    // since there is no previous corner to build the arc from; an arc point in
                    // last position is never written.
                    if (contourPoint != null && oContourPoint.Chamfer.Type == Chamfer.ChamferTypeEnum.CHAMFER_ARC_POINT)
                        arcPointCache =
                            oContourPoint; // the centre point for the arc - need another to work out the radius of the arc
                    else
                    {
                        // needs to be added out of order to get the arc coords 
                        var currentNode = AddJointCoordinate(oContourPoint.X, oContourPoint.Y, oContourPoint.Z);
                        fastrakSlab.Polygon += currentNode + " ";
                        contourPoint = oContourPoint;
                    }
                }

                fastrakSlab.SlabId = RawModel.GetMemberGuid(teklaPlate);

                fastrakSlab.Grade = fastrakGrade;

                double slabDepth;
                // Depth comes from a purely numeric profile string such as "200"; otherwise the
                // PROFILE.WIDTH report property is used, and the depth stays unset if both fail.
                if (double.TryParse(teklaPlate.Profile.ProfileString, out slabDepth) ||
                    teklaPlate.GetReportProperty("PROFILE.WIDTH", ref slabDepth))
                    fastrakSlab.Depth = slabDepth;

                double slabSpanDir = 0;
                // FBD_SPAN_DIR takes priority over TSD_SPAN_DIR; the span direction stays unset
                // when neither is present.
                if (teklaPlate.GetUserProperty("FBD_SPAN_DIR", ref slabSpanDir) ||
                    teklaPlate.GetUserProperty("TSD_SPAN_DIR", ref slabSpanDir))
                    fastrakSlab.SpanDir = slabSpanDir;

                ExportPositionTools.GetMemberPosition(teklaPlate, ref fastrakSlab);
                CxlTools.AddSlabUserAttributes(teklaPlate, ref fastrakSlab);
                FastrakSlabs.Add(fastrakSlab);
            }
        }

        /// <summary>
        /// Exports a beam flagged as a shear wall. End joints (and Orion levels at both ends) are
        /// registered before the checks, so they exist even when no wall is built because of
        /// names-only mode or a profile that doesn't give height and thickness.
        /// </summary>
        private void ProcessShearWall(Beam teklaBeam)
        {
            var startNodeId = AddJointCoordinate(teklaBeam.StartPoint.X, teklaBeam.StartPoint.Y, teklaBeam.StartPoint.Z);
            var endNodeId = AddJointCoordinate(teklaBeam.EndPoint.X, teklaBeam.EndPoint.Y, teklaBeam.EndPoint.Z);

            if (FileType == NeutralFileIOType.ExportToOrionCxl)
            {
                AddFastrakLevel(null, teklaBeam.StartPoint.Z, 0, true);
                AddFastrakLevel(null, teklaBeam.EndPoint.Z, 0, true);
            }

            double wallHeight;
            double wallThickness;
            if (!profileNamesOnly &&
                General.GetPlateHeightAndThickness(teklaBeam.Profile.ProfileString, out wallHeight, out wallThickness))
            {
                var shearWall = new ShearWall();
                CxlTools.AddWallUserAttributes(teklaBeam, ref shearWall);

                shearWall.StartNode = startNodeId;
                shearWall.EndNode = endNodeId;
                shearWall.WallId = RawModel.GetMemberGuid(teklaBeam);

                shearWall.Height = wallHeight;
                shearWall.Thickness = wallThickness;

                shearWall.MaterialGrade = MapGrade(teklaBeam.Material.MaterialString);

                if (FileType == NeutralFileIOType.ExportToOrionCxl)
                    CxlTools.AddWallAttribute("ORION_TYPE", "SHEAR_WALL", ref shearWall);

                ExportPositionTools.GetMemberPosition(teklaBeam, ref shearWall);
                FastrakWalls.Add(shearWall);

                // The Orion top-of-wall level is taken as the start point's Z plus the wall
                // height, so it assumes the wall rises from its start point.
                if (FileType == NeutralFileIOType.ExportToOrionCxl)
                    AddFastrakLevel(null, teklaBeam.StartPoint.Z + wallHeight, 0, true);
            }
        }

        /// <summary>
        /// Exports only polybeams with exactly three contour points, read as start, arc point and
        /// end; other polybeams are ignored. Joints are added for all three points, and the middle
        /// one becomes the arc node.
        /// </summary>
        private void ProcessPolyBeam(PolyBeam teklaPolyBeam)
        {
            teklaPolyBeam.Select();

            if (teklaPolyBeam.Contour.ContourPoints.Count == 3)
            {
                var p1 = teklaPolyBeam.Contour.ContourPoints[0] as ContourPoint;
                var p2 = teklaPolyBeam.Contour.ContourPoints[1] as ContourPoint;
                var p3 = teklaPolyBeam.Contour.ContourPoints[2] as ContourPoint;

                if (p1 != null && p2 != null && p3 != null)
                {
                    var startNodeId = AddJointCoordinate(p1.X, p1.Y, p1.Z);
                    var arcNodeId = AddJointCoordinate(p2.X, p2.Y, p2.Z);
                    var endNodeId = AddJointCoordinate(p3.X, p3.Y, p3.Z);

                    if (FileType == NeutralFileIOType.ExportToOrionCxl)
                    {
                        AddFastrakLevel(null, p1.Z, 0, true);
                        AddFastrakLevel(null, p2.Z, 0, true);
                        AddFastrakLevel(null, p3.Z, 0, true);
                    }

                    Point thisArcCentre;
                    double thisArcRadius;
                    // The arc helper is given start, end and then middle point here, unlike
                    // ProcessPlate which passes previous corner, arc point and next corner.
                    MemberBase.GetArcData(p1, p3, p2, out thisArcCentre, out thisArcRadius);

                    string doubleAngleType;
                    // The profile lookup runs before the names-only check so the profile still
                    // reaches UniqueStock.
                    var fastrakSectionSize = GetCXLProfileName(teklaPolyBeam, LinearMember.TwinProfileTypes.NotTwin,
                                                               out doubleAngleType);

                    if (!profileNamesOnly)
                    {
                        // Westok profiles are left out of Fastrak CXL members; other file types
                        // export them.
                        if (
                            !teklaPolyBeam.Profile.ProfileString.StartsWith("Westok", true, null) ||
                            FileType != NeutralFileIOType.ExportToFastrakCxl)
                        {
                            var fastrakMember = new Member();
                            CxlTools.AddBeamUserAttributes(teklaPolyBeam, ref fastrakMember);
                            if (FileType == NeutralFileIOType.ExportToOrionCxl)
                                fastrakMember.EndReleases = new ArrayList() {new MemberEndReleases()}.ToArray(
                                    typeof (MemberEndReleases)) as MemberEndReleases[];

                            fastrakMember.StartNode = startNodeId;
                            fastrakMember.ArcNode = arcNodeId.ToString(CultureInfo.InvariantCulture);
                            fastrakMember.ArcRadius = thisArcRadius.ToString(CultureInfo.InvariantCulture);
                            fastrakMember.EndNode = endNodeId;
                            fastrakMember.MemberId = RawModel.GetMemberGuid(teklaPolyBeam);
                            fastrakMember.Code = doubleAngleType;
                            fastrakMember.MaterialGrade = MapGrade(teklaPolyBeam.Material.MaterialString);
                            fastrakMember.SectionSize = fastrakSectionSize;

                            ExportPositionTools.GetBeamPosition(teklaPolyBeam, ref fastrakMember, FileType, false);

                            FastrakMembers.Add(fastrakMember);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Records a profile in UniqueStock the first time it appears with a given material type;
        /// later calls with the same pair change nothing. A null converted name stores the no-match
        /// text, and Westok profiles in a Fastrak export store an exclusion note in place of their
        /// converted name.
        /// </summary>
        private void CreateListOfUniqueProfileNames(string teklaProfileName, string materialType, string name3Design)
        {
            var combinedName = teklaProfileName + "(" + materialType + ")";
            if (!UniqueStock.ContainsKey(combinedName))
            {
                if (name3Design != null)
                {
                    if (teklaProfileName.StartsWith("Westok", true, null) &&
                        FileType == NeutralFileIOType.ExportToFastrakCxl)
                    {
                        const string westokText = "***Westoks excluded from export in this version***";
                        UniqueStock.Add(combinedName, westokText);
                        maxImportNameLength = Math.Max(maxImportNameLength, westokText.Length);
                    }
                    else
                    {
                        UniqueStock.Add(combinedName, name3Design);
                        maxImportNameLength = Math.Max(maxImportNameLength, name3Design.Length);
                    }
                }
                else
                    UniqueStock.Add(combinedName, MessageHandler.Localization.GetText("albl_s_NO_MATCH_s"));

                // Max Tekla Name
                maximumTeklaNameLength = Math.Max(maximumTeklaNameLength, teklaProfileName.Length);
            }
        }
        /// <summary>
        /// Routes a beam: opening stiffeners are skipped, shear walls go to ProcessShearWall, twin
        /// halves to ProcessTwinProfileMember, and every other beam becomes a member unless in
        /// names-only mode.
        /// </summary>
        private void ProcessBeam(Beam teklaBeam)
        {
            teklaBeam.Select();
            var userDefinedType = GetCXLMemberType(teklaBeam);

            if (String.CompareOrdinal(userDefinedType, "OpeningStiffener") == 0)
                return;
            // A beam counts as a shear wall by type SHEAR_WALL (exact case) or by the name
            // "SHEARWALL" in any case.
            if (String.CompareOrdinal(userDefinedType, "SHEAR_WALL") == 0 ||
                (!String.IsNullOrEmpty(teklaBeam.Name) &&
                 (String.Compare(teklaBeam.Name, "SHEARWALL", StringComparison.OrdinalIgnoreCase) == 0)))
            {
                ProcessShearWall(teklaBeam);
                return;
            }
            var memberGuid = RawModel.GetMemberGuid(teklaBeam);

            var twinId = 0;
            // Only GUIDs ending in "_0" or "_1" are checked for a twin; a result of 0 means no
            // twin was found.
            if (memberGuid.EndsWith("_1") || memberGuid.EndsWith("_0"))
                twinId = General.CheckForTwin(memberGuid);

            if (twinId != 0)
            {
                ProcessTwinProfileMember(teklaBeam, twinId, memberGuid);
                return;
            }
            string code3Design;
            var name3Design = GetCXLProfileName(teklaBeam, LinearMember.TwinProfileTypes.NotTwin, out code3Design);

            var fastrakGrade = MapGrade(teklaBeam.Material.MaterialString);
            if (!profileNamesOnly)
                CreateFastrakMember(teklaBeam, memberGuid, code3Design, fastrakGrade, name3Design);
        }

        /// <summary>
        /// Builds one member from a plain beam. Node ids and levels are worked out before the
        /// Westok check, so a skipped Westok still leaves its joints and levels behind.
        /// </summary>
        private void CreateFastrakMember(Beam teklaBeam, string memberGuid, string code3Design,
                                         string fastrakGrade, string name3Design)
        {
            int startNodeId;
            int endNodeId;
            double offsetZ = 0;
            GetStartAndEndNodes(teklaBeam, out startNodeId, out endNodeId, ref offsetZ);

            if (
                teklaBeam.Profile.ProfileString.StartsWith("Westok", true, null) &&
                FileType == NeutralFileIOType.ExportToFastrakCxl)
                return;

            var fastrakMember = new Member();
            CxlTools.AddBeamUserAttributes(teklaBeam, ref fastrakMember);
            if (FileType == NeutralFileIOType.ExportToOrionCxl)
            {
                var arrMemberEndReleases = new ArrayList {new MemberEndReleases()};

                fastrakMember.EndReleases = arrMemberEndReleases.ToArray(typeof (MemberEndReleases)) as
                                               MemberEndReleases[];
                // Orion type is COLUMN or NORMAL_BEAM as judged by GeometryTools.IsColumn.
                CxlTools.AddMemberAttribute("ORION_TYPE", GeometryTools.IsColumn(teklaBeam) ? "COLUMN" : "NORMAL_BEAM",
                                            ref fastrakMember);
            }

            // Argument order matches the method's signature, which takes the end node id before
            // the start node id.
            var hasSwappedNodes = SetStartAndEndNodes(teklaBeam, name3Design, fastrakMember, endNodeId, startNodeId);

            fastrakMember.MemberId = memberGuid;
            fastrakMember.Code = code3Design;
            fastrakMember.MaterialGrade = fastrakGrade;
            fastrakMember.SectionSize = name3Design;


            ExportPositionTools.GetBeamPosition(teklaBeam, ref fastrakMember, FileType, hasSwappedNodes);

            if (FileType == NeutralFileIOType.ExportToOrionCxl)
            {
                fastrakMember.HorizontalAlignment = 4; //Top
                fastrakMember.VerticalAlignment = 4; //Follow
                fastrakMember.HorizontalOffset = 0;
                // offsetZ is the half-height that GetStartAndEndNodes added to beam nodes, so the
                // vertical offset cancels it; for columns it is 0.
                fastrakMember.VerticalOffset = -offsetZ;
                fastrakMember.Rotation = -fastrakMember.Rotation;
            }

            // Both checks ignore case, so "Roof Brace" and "WALL BRACING" qualify.
            if (teklaBeam.Name.EndsWith("Brace", true, null) || teklaBeam.Name.EndsWith("Bracing", true, null))
                CxlTools.SetFastrakBraceType(ref fastrakMember, FileType);

            // Brings the rotation into -180..180 with one 360 shift: -200 becomes 160 and 270
            // becomes -90.
            if (fastrakMember.Rotation < -180)
                fastrakMember.Rotation += 360;
            else if (fastrakMember.Rotation > 180)
                fastrakMember.Rotation -= 360;

            FastrakMembers.Add(fastrakMember);
        }

        /// <summary>
        /// Sets the member's nodes and returns whether they were swapped. For Fastrak CXL only, an
        /// angle used as a column has start and end reversed and its Tekla position mirrored, while
        /// a vertical angle with no member type is marked GENERAL_BEAM.
        /// </summary>
        private bool SetStartAndEndNodes(Beam teklaBeam, string name3Design, Member fastrakMember, int endNodeId,
                                         int startNodeId)
        {
            var swappedNodes = false;
            fastrakMember.StartNode = startNodeId;
            fastrakMember.EndNode = endNodeId;

            if (FileType != NeutralFileIOType.ExportToFastrakCxl)
                return false; // don't need to do any of this for Orion

            var isColumn = GetCXLMemberType(teklaBeam).ToUpper().Contains("COLUMN");
            var isVertical = GeometryTools.IsVertical(teklaBeam.StartPoint, teklaBeam.EndPoint);
            // A beam with no CXL member type is judged by geometry alone.
            hasNoCxlMemberType = string.IsNullOrWhiteSpace(GetCXLMemberType(teklaBeam));

            // User defined column or Tekla detected vertical (max absurd slope and no User defined CXL_TYPE) 
            if (isColumn || (hasNoCxlMemberType && isVertical))
            {
                // The swap and mirroring apply only to angle sections; other column profiles keep
                // their nodes.
                if (ProfTable.IsAngle(name3Design))
                {
                    if (isColumn)
                    {
                        // reverse to get Anti-clockwise
                        fastrakMember.StartNode = endNodeId;
                        fastrakMember.EndNode = startNodeId;
                        //swap to match the 3Design Solution
                        swappedNodes = true;

                        // Reversing the member direction is balanced by negating the rotation
                        // offset and mirroring the offsets on the beam's Position object; no
                        // Modify call is made, so the Tekla model itself is not updated here.
                        teklaBeam.Position.RotationOffset = -teklaBeam.Position.RotationOffset;
                        // A sloping column flips its depth setting; a vertical one flips its plane
                        // setting, each with the matching offset negated.
                        if (!isVertical)
                        {
                            if (teklaBeam.Position.Depth == Position.DepthEnum.BEHIND)
                                teklaBeam.Position.Depth = Position.DepthEnum.FRONT;
                            else if (teklaBeam.Position.Depth == Position.DepthEnum.FRONT)
                                teklaBeam.Position.Depth = Position.DepthEnum.BEHIND;

                            teklaBeam.Position.DepthOffset = -teklaBeam.Position.DepthOffset;
                        }
                        else
                        {
                            if (teklaBeam.Position.Plane == Position.PlaneEnum.LEFT)
                                teklaBeam.Position.Plane = Position.PlaneEnum.RIGHT;
                            else if (teklaBeam.Position.Plane == Position.PlaneEnum.RIGHT)
                                teklaBeam.Position.Plane = Position.PlaneEnum.LEFT;

                            teklaBeam.Position.PlaneOffset = -teklaBeam.Position.PlaneOffset;
                        }
                    }
                    else
                        // this is messy but because the same method is used to convert polylines we need to 
                        // make every Angle valid for downward beams too. Is not a complete fix because the User
                        // may intend to use a V shape - the cxl will have to be manually edited 
                        CxlTools.SetMemberAttribute("MBR_TYPE", "GENERAL_BEAM", ref fastrakMember);
                }
            }
            return swappedNodes;
        }

        /// <summary>
        /// Resolves a profile's converted name and code, trying in turn: FBD auto-design, then the
        /// customer table, then the system table, then conversion to a user profile. Returns an
        /// empty string when the object has no profile string. The code defaults to "00000".
        /// </summary>
        private string GetCXLProfileName(ModelObject modelObject, LinearMember.TwinProfileTypes twinProfileType,
                                         out string code3Design)
        {
            code3Design = "00000";

            string name3Design;

            var matchFound = true;
            var userProfile = false;
            string profileString;

            if (!General.GetProfileString(modelObject, out profileString))
                return string.Empty;

            var materialType = GetObjectMaterialType(modelObject);
            var beamUserType = General.GetImportProfile(modelObject);

            if (General.IsFbdAutoDesign(modelObject, profileString))
            {
                name3Design = FileType == NeutralFileIOType.ExportToFastrakCxl ? "$FBD_AUTODESIGN" : "$AUTODESIGN";
                code3Design = "00000";
            }
            else if (customerProfileTable == null ||
                     !customerProfileTable.Get3DesignProfileName(profileString, materialType, -1, twinProfileType,
                                                                 out name3Design, out code3Design))
                if (!profileConversionTable.Get3DesignProfileName(profileString, materialType, -1, twinProfileType,
                                                                  out name3Design, out code3Design))
                {
                    // matchFound stays false unless AddUserProfile succeeds, and then the profile
                    // is listed as unmatched.
                    matchFound = false;
                    UserProfile userprof1;
                    if (ProfTable.TryConvertToUserProfile(modelObject.Identifier.ID, profileString, FileType,
                                                           beamUserType, out userprof1))
                        name3Design = AddUserProfile(userprof1, materialType, name3Design, modelObject.Identifier.ID,
                                                     profileString, ref code3Design, ref matchFound, ref userProfile);
                }

            // An Orion user profile is skipped here because AddUserProfile already listed it under
            // the name without the "@id" suffix; in other cases an earlier entry for the same key
            // stays unchanged.
            if (!userProfile || FileType != NeutralFileIOType.ExportToOrionCxl)
                CreateListOfUniqueProfileNames(profileString, materialType, matchFound ? name3Design : null);

            return name3Design;
        }

        /// <summary>
        /// Classifies by the MATERIAL_TYPE report property, ignoring case: text containing
        /// "concrete" gives Concrete, "timber" gives Timber, and anything else, including a missing
        /// property, gives Steel.
        /// </summary>
        private string GetObjectMaterialType(ModelObject modelObject)
        {
            var materialType = MaterialTypeEnum.Steel.ToString();
            // Default is Steel

            var teklaMaterialType = "Steel";
            if (modelObject.GetReportProperty("MATERIAL_TYPE", ref teklaMaterialType))
                if (teklaMaterialType.ToLower().Contains("concrete"))
                    materialType = MaterialTypeEnum.Concrete.ToString();
                else if (teklaMaterialType.ToLower().Contains("timber"))

                    materialType = MaterialTypeEnum.Timber.ToString();
                // -> else it is steel which is the default setting.
            return materialType;
        }

        /// <summary>
        /// Gives the joint ids of a beam's ends and, for Orion, registers levels. Orion uses the
        /// solid's end positions: beams are lifted by half their height (a 400 deep beam gets
        /// offset 200), while columns keep the caller's offset and get a Foundation check at their
        /// lower end and a level at their upper end.
        /// </summary>
        private void GetStartAndEndNodes(Beam teklaBeam, out int startNodeId, out int endNodeId, ref double offset)
        {
            if (FileType == NeutralFileIOType.ExportToOrionCxl)
            {
                Point startPoint;
                Point endPoint;
                double beamHeight;
                General.GetSolidEndPositions(teklaBeam, out startPoint, out endPoint, out beamHeight);

                // Are we a beam
                if (!GeometryTools.IsColumn(teklaBeam))
                {
                    offset = beamHeight / 2;
                    AddFastrakLevel(null, startPoint.Z + offset, 0, true);
                    AddFastrakLevel(null, endPoint.Z + offset, 0, true);
                }
                else
                {
                    // For a column, only the lower end can create or lower a Foundation level.
                    AddFoundationLevel(Math.Min(startPoint.Z, endPoint.Z));
                    AddFastrakLevel(null, Math.Max(startPoint.Z, endPoint.Z), 0, true);
                }
                startNodeId = AddJointCoordinate(startPoint.X, startPoint.Y, startPoint.Z + offset);
                endNodeId = AddJointCoordinate(endPoint.X, endPoint.Y, endPoint.Z + offset);
                return;
            }

            // Fastrak and 3Dn use the beam's reference points unchanged.
            startNodeId = AddJointCoordinate(teklaBeam.StartPoint.X, teklaBeam.StartPoint.Y, teklaBeam.StartPoint.Z);
            endNodeId = AddJointCoordinate(teklaBeam.EndPoint.X, teklaBeam.EndPoint.Y, teklaBeam.EndPoint.Z);
        }

        /// <summary>
        /// Registers a converted user profile and returns its "$"-prefixed name, also setting code
        /// "00000" and both flags to true. A null profile returns the incoming name unchanged. For
        /// Orion the section name gets "@" and the object id appended, so SectionName "S1" on id
        /// 1234 becomes "$S1@1234", while UniqueStock lists it as "$S1".
        /// </summary>
        private string AddUserProfile(UserProfile userprof1, string materialType, string name3Design, int id,
                                      string teklaProfile, ref string code3Design, ref bool valid, ref bool userProfile)
        {
            if (userprof1 == null)
                return name3Design;

            var name3DesignTemp = string.Format("${0}", userprof1.SectionName);

            // This changes the SectionName of the passed profile object, so the stored
            // UserSections entry carries the suffixed name too.
            if (FileType == NeutralFileIOType.ExportToOrionCxl)
                userprof1.SectionName = string.Format("{0}@{1}", userprof1.SectionName, id);

            name3Design = string.Format("${0}", userprof1.SectionName);
            code3Design = "00000"; // From example
            valid = true;
            userProfile = true;

            // Westok-shaped profiles are never stored as user sections; the first profile stored
            // under a name wins.
            if ((userprof1.SectionShape != "westok") && !UserSections.ContainsKey(name3Design))
                UserSections.Add(name3Design, userprof1);

            CreateListOfUniqueProfileNames(teklaProfile, materialType, name3DesignTemp);

            return name3Design;
        }

        /// <summary>
        /// Exports a twin pair as one member whose id is the shared GUID without the suffix, e.g.
        /// "abc_1" gives "abc". The "_0" half is the primary and provides the nodes. Whichever half
        /// is met first does the work; a pair that isn't recognised as a twin is not recorded, so
        /// the other half tries again.
        /// </summary>
        private void ProcessTwinProfileMember(Beam teklaBeam, int twinMemberId, string memberGuid)
        {
            // remove the underscore
            var isFirstOfTwinpair = memberGuid.EndsWith("_0");
            var memberKey = memberGuid.Substring(0, memberGuid.Length - 2);

            if (processedTwinMemberGuids.Contains(memberKey))
                return;

            // The twin id comes from General.CheckForTwin; if that object no longer exists or
            // isn't a Beam, neither half is exported.
            var twinMemberBase = teklaStructuresModel.SelectModelObject(new Identifier(twinMemberId));
            var primaryBeam = teklaBeam;
            Beam secondaryBeam;

            // It has an twin link
            if (twinMemberBase == null) return;
            if (!(twinMemberBase is Beam)) return;

            if (isFirstOfTwinpair)
                secondaryBeam = twinMemberBase as Beam;
            else
            {
                secondaryBeam = teklaBeam;
                primaryBeam = twinMemberBase as Beam;
            }

            var startNodeId = AddJointCoordinate(primaryBeam.StartPoint.X, primaryBeam.StartPoint.Y,
                                                 primaryBeam.StartPoint.Z);
            var endNodeId = AddJointCoordinate(primaryBeam.EndPoint.X, primaryBeam.EndPoint.Y, primaryBeam.EndPoint.Z);

            if (FileType == NeutralFileIOType.ExportToOrionCxl)
            {
                AddFastrakLevel(null, primaryBeam.StartPoint.Z, 0, true);
                AddFastrakLevel(null, primaryBeam.EndPoint.Z, 0, true);
            }

            string code3Design;
            double secondaryGap;
            double beamHeight;
            double beamWidth;
            string name3Design;
            LinearMember.TwinProfileTypes twinProfileType;

            var isTwin = GetTwinMemberProfile(primaryBeam, secondaryBeam, out beamWidth, out secondaryGap, out beamHeight,
                                              out name3Design, out code3Design, out twinProfileType);

            if (!isTwin)
                return;

            // The grade comes from the beam currently being processed, which may be either half of
            // the pair.
            var fastrakGrade = MapGrade(teklaBeam.Material.MaterialString);

            if (!profileNamesOnly)
            {
                var fastrakMember = new Member();
                CxlTools.AddBeamUserAttributes(teklaBeam, ref fastrakMember);
                if (FileType == NeutralFileIOType.ExportToOrionCxl)
                    fastrakMember.EndReleases = new ArrayList() {new MemberEndReleases()}.ToArray(typeof (MemberEndReleases)) as MemberEndReleases[];

                fastrakMember.StartNode = startNodeId;
                fastrakMember.EndNode = endNodeId;


                fastrakMember.MemberId = memberKey;
                fastrakMember.Code = code3Design;
                fastrakMember.MaterialGrade = fastrakGrade;
                fastrakMember.SectionSize = name3Design;

                GetTwinBeamPosition(teklaBeam, secondaryGap, beamWidth, beamHeight, twinProfileType, ref fastrakMember);

                FastrakMembers.Add(fastrakMember);

                // Recorded only when a member is built, so in names-only mode each half repeats
                // the profile lookup, which UniqueStock ignores the second time.
                processedTwinMemberGuids.Add(fastrakMember.MemberId);
            }
        }

        /// <summary>
        /// Works out how two angles form a twin and what gap separates them. Geometry is measured
        /// in the primary beam's local system, and the original work plane is restored before
        /// returning. Returns false when the pair is not recognised, leaving the primary's profile
        /// string as the name.
        /// </summary>
        private bool GetTwinMemberProfile(Beam primaryBeam, Beam secondaryBeam, out double width, out double gap,
                                          out double height,
                                          out string name3Design, out string code3Design,
                                          out LinearMember.TwinProfileTypes twinProfileType)
        {
            var doubleAngleType = string.Empty;
            var teklaProfileName = string.Copy(primaryBeam.Profile.ProfileString);
            name3Design = string.Copy(primaryBeam.Profile.ProfileString);
            code3Design = "00000"; // Tekla has no codes for custom profiles (98)
            twinProfileType = LinearMember.TwinProfileTypes.NotTwin;
            var isTwin = false;
            gap = 0;
            var materialType = GetObjectMaterialType(primaryBeam);
            // Make the Primary Beam's plane the current working one
            // so that we calculate the gap on the correct axis...
            // is cleaner than swapping values
            var oldPlane = teklaStructuresModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();
            // needs to be assigned
            var primaryCoordinateSystem = primaryBeam.GetCoordinateSystem();
            var workPlane = new TransformationPlane(primaryCoordinateSystem.Origin, primaryCoordinateSystem.AxisX,
                                                    primaryCoordinateSystem.AxisY);
            // Setting the primary's system as the work plane makes X run along the primary, so its
            // start is at X 0 and its end at X = length.
            teklaStructuresModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(workPlane);

            // Select to force a redraw
            primaryBeam.Select();
            // Re-selecting after the plane change makes the beams' points and solids read in the
            // primary's local system.
            secondaryBeam.Select();

            var primarySolid = primaryBeam.GetSolid();
            var secondarySolid = secondaryBeam.GetSolid();

            // A twin needs the secondary to run in the opposite direction with both end pairs
            // within 1.001 of each other in X; otherwise isTwin stays false.
            if (Math.Abs(primaryBeam.StartPoint.X - secondaryBeam.EndPoint.X) < 1.001 &&
                Math.Abs(primaryBeam.EndPoint.X - secondaryBeam.StartPoint.X) < 1.001)
            {
                var primaryCoodSystem = primaryBeam.GetCoordinateSystem();
                var secondaryCoodSystem = secondaryBeam.GetCoordinateSystem();


                // both are leaning the same - Long Leg or mixed?
                if (!GeometryTools.PointsAreEqual(primaryCoodSystem.AxisY, secondaryCoodSystem.AxisY))
                {
                    var primaryVectorZ =
                        new Vector(Vector.Cross(primaryCoodSystem.AxisX, primaryCoodSystem.AxisY));
                    var secondaryVectorZ =
                        new Vector(Vector.Cross(secondaryCoodSystem.AxisX, secondaryCoodSystem.AxisY));


                    // Means that the primary's base matches the orientation of the primary front -> Short leg
                    if (GeometryTools.PointsAreEqual(primaryVectorZ, secondaryVectorZ))
                    {
                        // Whichever box lies lower in Y, the gap is the distance between its top
                        // and the other's bottom, e.g. primary Y -40..0 and secondary 10..50 gives
                        // 10.
                        if (primarySolid.MaximumPoint.Y < secondarySolid.MinimumPoint.Y)
                            gap = secondarySolid.MinimumPoint.Y - primarySolid.MaximumPoint.Y;
                        else
                            gap = primarySolid.MinimumPoint.Y - secondarySolid.MaximumPoint.Y;

                        doubleAngleType = "(SL)";
                        twinProfileType = LinearMember.TwinProfileTypes.ShortLegs;

                        isTwin = true;
                    }
                }
                else if (secondaryCoodSystem.Origin.Z > 0)
                {
                    gap = secondarySolid.MinimumPoint.Z - primarySolid.MaximumPoint.Z;
                    doubleAngleType = "(TT)";
                    twinProfileType = LinearMember.TwinProfileTypes.ToeToToe;
                    isTwin = true;
                }
                else
                {
                    if (primarySolid.MaximumPoint.Z < secondarySolid.MinimumPoint.Z)
                        gap = secondarySolid.MinimumPoint.Z - primarySolid.MaximumPoint.Z;
                    else
                        gap = primarySolid.MinimumPoint.Z - secondarySolid.MaximumPoint.Z;

                    doubleAngleType = "(LL)";
                    twinProfileType = LinearMember.TwinProfileTypes.LongLegs;
                    isTwin = true;
                }
            }

            // Height and width are the primary's bounding box extents in its own system, so
            // rotation is not taken into account.
            height = primarySolid.MaximumPoint.Z - primarySolid.MinimumPoint.Z;
            width = primarySolid.MaximumPoint.Y - primarySolid.MinimumPoint.Y;

            // Equal legs override the twin type and clear the orientation suffix; this also
            // happens when isTwin is false.
            if ((Math.Abs(height - width) < 0.001))
            {
                doubleAngleType = string.Empty;
                twinProfileType = LinearMember.TwinProfileTypes.EqualAngles;
            }

            // Again restore to the original WP
            teklaStructuresModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(oldPlane);

            // Select to force a redraw of the geometry
            primaryBeam.Select();
            secondaryBeam.Select();

            if (isTwin)
                teklaProfileName = GetTwinMemberProfileName(gap, materialType, out name3Design,
                                                            out code3Design, twinProfileType,
                                                            teklaProfileName, doubleAngleType);

            // The profile is listed as seen: with its gap suffix for a twin, or as the plain
            // profile string otherwise.
            CreateListOfUniqueProfileNames(teklaProfileName, materialType, name3Design);

            return isTwin;
        }

        /// <summary>
        /// Looks up a twin profile by adding the rounded gap and orientation to the Tekla name,
        /// e.g. gap 10.4 with "(LL)" turns "L80*8" into "L80*8:10(LL)". The customer table gets the
        /// real gap, the system table -1, and the system table's success flag is ignored. Returns
        /// the suffixed name.
        /// </summary>
        private string GetTwinMemberProfileName(double gap, string materialType, out string name3Design,
                                                out string code3Design, LinearMember.TwinProfileTypes twinProfileType,
                                                string teklaProfileName, string doubleAngleType)
        {
            // get a profile match Via modification of the profilestring - append a suffix for gap and orientation
            teklaProfileName += string.Format(":{0}{1}", gap.ToString("f0"), doubleAngleType);

            if (customerProfileTable == null || !customerProfileTable.Get3DesignProfileName(teklaProfileName, materialType,
                                                                                            gap, twinProfileType, out name3Design,
                                                                                            out code3Design))
                profileConversionTable.Get3DesignProfileName(teklaProfileName, materialType, -1, twinProfileType,
                                                             out name3Design, out code3Design);
            return teklaProfileName;
        }

        /// <summary>
        ///  Gets the position values for twin profiles.
        ///  Twin profiles and single profiles use the same orientation values, which are then
        ///  adjusted by the position values. Height and Width don't take rotation into account.
        /// </summary>
        /// <param name="beam"></param>
        /// <param name="gap"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="twinProfileType"></param>
        /// <param name="fastrakMember"></param>
        private void GetTwinBeamPosition(Beam beam, double gap, double width, double height,
                                         LinearMember.TwinProfileTypes twinProfileType, ref Member fastrakMember)
        {
            var position = beam.Position;

            // A vertical Tekla angle in a Fastrak export has 90 degrees taken off its rotation
            // offset before the usual conversion.
            if (FileType == NeutralFileIOType.ExportToFastrakCxl && ProfTable.IsTeklaAngle(beam.Profile.ProfileString) && GeometryTools.IsVertical(beam.StartPoint, beam.EndPoint))
                position.RotationOffset = PositionTools.AddToRotationValue(position.RotationOffset, -90);

            ExportPositionTools.GetPositionWithRotationTop(ref position);

            // NotTwin falls through without position data, leaving only the rotation normalisation
            // below.
            switch (twinProfileType)
            {
                case LinearMember.TwinProfileTypes.LongLegs:
                {
                    ExportPositionTools.GetLongLegsTwinProfilePositionData(beam, gap, height, fastrakMember, position);
                    break;
                }
                case LinearMember.TwinProfileTypes.ToeToToe:
                {
                    ExportPositionTools.GetToe2ToeTwinProfilePositionData(gap, height, fastrakMember, position);
                    break;
                }
                case LinearMember.TwinProfileTypes.ShortLegs:
                {
                    ExportPositionTools.GetShortLegTwinProfilePositionData(gap, width, fastrakMember, position);
                    break;
                }
                case LinearMember.TwinProfileTypes.EqualAngles:
                {
                    ExportPositionTools.GetEqualAnglesProfilePositionData(gap, width, fastrakMember, position);
                    break;
                }
            }
            fastrakMember.Rotation = GeometryTools.GetValidRotationValue(fastrakMember.Rotation);
        }

        /// <summary>
        /// Returns a 1-based joint id, reusing the existing id when FastrakCoordinatesList.Contains
        /// finds an equal JointCoord and appending otherwise. Whether equal coordinates are
        /// actually shared depends on how JointCoord defines Equals. Example: the first point gets
        /// id 1, and a second point that compares equal returns 1 again.
        /// </summary>
        private int AddJointCoordinate(double valueX, double valueY, double valueZ)
        {
            // Ids stay dense and equal to list position plus one only because entries are appended
            // here and never removed.
            var newId = FastrakCoordinatesList.Count + 1;
            var newCoord = new JointCoord {X = valueX, Y = valueY, Z = valueZ};

            // Contains and IndexOf scan the whole list, so each call takes time in proportion to
            // the number of joints already stored.
            if (FastrakCoordinatesList.Contains(newCoord))
                newId = FastrakCoordinatesList.IndexOf(newCoord) + 1;
            else
            {
                newCoord.Id = newId;
                FastrakCoordinatesList.Add(newCoord);
            }
            return newId;
        }
    }
}
