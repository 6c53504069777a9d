/*
 * Reads an XML structural model into the RawModel base: it deserializes the file into CXLFile,
 * then copies each section into the base's collections. The root element name picks ImportType and
 * is also given to XmlSerializer as the expected root, so one CXLFile shape serves every root
 * name. LoadFromCxlFile calls the section readers in a fixed order. Version comes first,
 * coordinates precede anything resolving node ids through GetPoint, and analysis results come
 * last. Each reader catches its own exceptions and logs one -10000 entry, ending only that
 * section.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;
using NeutralFileIO.CXL;
using NeutralFileIO.Data;
using NeutralFileIO.MaterialsAndProfiles;
using NeutralFileIO.Tools;
using Tekla.Structures.Geometry3d;
using GridLine = NeutralFileIO.Data.GridLine;

namespace NeutralFileIO.NeutralFileImport
{
    /// <summary>
    /// Adds the product name and version read from the file to RawModel's state. An instance starts
    /// with ImportType.Unknown and is filled by LoadFromCxlFile.
    /// </summary>
    internal class ImportCXLModel : RawModel
    {
        /// <summary>
        /// Product name from the file's version block, empty when absent. IsOldColumnMember
        /// compares it against one fixed name to decide whether column offsets are negated.
        /// </summary>
        private string productName = string.Empty;
        /// <summary>
        /// Dotted version text such as "11.2.0". IsOldColumnMember parses only the part before the
        /// first dot, as a major number.
        /// </summary>
        private string productVersion = string.Empty;


        /// <summary>
        /// Unknown stays in place when the root element matches none of the three names checked in
        /// LoadFromCxlFile.
        /// </summary>
        public ImportCXLModel() {FileImportType = ImportType.Unknown;}

        /// <summary>
        /// Opens the file, classifies it by root element, deserializes the whole document in one
        /// pass and then fills the model section by section. errLog becomes ErrorLog, so the
        /// caller's list receives every entry the section readers add. A deserialization failure is
        /// logged here and rethrown. Failures inside a section stay in the log, and the method
        /// returns normally.
        /// </summary>
        public void LoadFromCxlFile(string filePath, List<ReadFileError> errLog)
        {
            var settings = new XmlReaderSettings();
            // Document conformance requires a single root element, which MoveToContent and the
            // root-name checks below rely on.
            settings.ConformanceLevel = ConformanceLevel.Document;
            // Whitespace and comments are skipped, so MoveToContent lands directly on the root
            // element.
            settings.IgnoreWhitespace = true;
            settings.IgnoreComments = true;
            XmlReader reader = null;
            // Created outside the try, so a missing or unreadable file throws straight to the
            // caller without an ErrorLog entry, and the finally block is never reached.
            reader = XmlReader.Create(filePath, settings);
            reader.MoveToContent();
            // The root element name, compared case-insensitively below; "Designer" maps to
            // ImportType.TSD. Any other name leaves the type Unknown, but the file is still
            // deserialized with that name as its root.
            var importtype = reader.Name;
            if (String.Compare(importtype, "Fastrak", StringComparison.OrdinalIgnoreCase) == 0)
                FileImportType = ImportType.Fastrak;
            if (string.Compare(importtype, "Orion", StringComparison.OrdinalIgnoreCase) == 0)
                FileImportType = ImportType.Orion;
            if (string.Compare(importtype, "Designer", StringComparison.OrdinalIgnoreCase) == 0)
                FileImportType = ImportType.TSD;

            // Both run once the import type is settled and before any section is read.
            SetMaterialConversionStrings();
            SetProfileConversionStrings();

            // The override makes XmlSerializer accept whatever root name the file actually has,
            // with an empty namespace. Without it, XmlSerializer would reject any root that
            // differs from the name CXLFile maps to by default.
            var attributes = new XmlAttributes();
            var root = new XmlRootAttribute {ElementName = importtype, Namespace = ""};
            attributes.XmlRoot = root;
            var overrides = new XmlAttributeOverrides();
            overrides.Add(typeof (CXLFile), attributes);
            var serializer = new XmlSerializer(typeof(CXLFile), overrides);
            // Assigned before deserializing, so every section reader and the catch below log into
            // the caller's list.
            ErrorLog = errLog;
            try
            {
                // MoveToContent has already placed the reader on the root element, where
                // Deserialize starts.
                var cxlfile = (CXLFile)serializer.Deserialize(reader);
                // Order matters here. Version info feeds IsOldColumnMember inside GetMembers, and
                // coordinates must be registered before members, walls, slabs and grids look up
                // node numbers. User-defined sections are read before the table reset, and polygon
                // shape entries are added after it.
                GetVersionInformation(cxlfile.Version);
                GetCoordinates(cxlfile.JointCoords);
                GetUserDefinedSection(cxlfile.UserDefinedSections);
                ResetUserDefinedProfTable();
                GetPolygonShapes(cxlfile.FastrakPolygonSections);
                GetMembers(cxlfile.FastrakMembers);
                GetShearWalls(cxlfile.FastrakShearWalls);
                GetSlabs(cxlfile.FastrakSlabs);
                GetGridLines(cxlfile.Grids);
                GetLevels(cxlfile.FastrakLevels);
                GetWestokMacros(cxlfile.WestokMacros);
                GetBeamWebOpenings(cxlfile.WebOpenings);
                GetDeletedItems(cxlfile.DeletedItems);
                GetAnalysisResults(cxlfile);
            }
            catch (Exception exc)
            {
                // Logged with the shared -10000 code and the exception's message, then rethrown so
                // the caller still sees the failure.
                errLog.Add(new ReadFileError(-10000, Localization.GetText("albl_Error_reading_CXL_file"), exc.Message, ReadFileError.ErrorTypes.Error));
                throw;
            }
            finally
            {
                // Closes the file both after success and when the exception is rethrown.
                reader.Close();
            }
        }

        /// <summary>
        /// Copies Cx and Cy only when both keys are present. A shape with just one of them, or with
        /// no parameter map, leaves newData's values untouched.
        /// </summary>
        private static void SetCxAndCyFromGeometryParams(PolygonShape polygonShape, ProfTable.ProfData newData)
        {
            if (polygonShape.GeomParams != null && polygonShape.GeomParams.ContainsKey("Cx") && polygonShape.GeomParams.ContainsKey("Cy"))
            {
                newData.Cx = polygonShape.GeomParams["Cx"];
                newData.Cy = polygonShape.GeomParams["Cy"];
            }
        }

        /// <summary>
        /// Snaps components with magnitude below 0.0001 to exactly zero, so (1, 0.00003, -0.00005)
        /// becomes (1, 0, 0). The vector is not renormalized afterwards, so its length can differ
        /// slightly from 1.
        /// </summary>
        private static void RoundVector(ref Tekla.Structures.Geometry3d.Vector teklaVector)
        {
            if (Math.Abs(teklaVector.X) < 0.0001)
                teklaVector.X = 0;
            if (Math.Abs(teklaVector.Y) < 0.0001)
                teklaVector.Y = 0;
            if (Math.Abs(teklaVector.Z) < 0.0001)
                teklaVector.Z = 0;
        }

        /// <summary>
        /// Copies every key/value pair from the file's attribute list onto the member; a missing
        /// block or list adds nothing. GetMembers calls it before IsOldColumnMember because that
        /// check reads the FBD_TYPE attribute.
        /// </summary>
        private static void SetUserAttributes(NeutralFileIO.Data.MemberBase member, CXL.Attributes attributes)
        {
            if (attributes == null)
                return;
            if (attributes.AttributeList == null)
                return;
            foreach (var pair in attributes.AttributeList)
                member.AddUserAttribute(pair.Key, pair.Value);

        }

        /// <summary>
        /// Side is matched ordinally and case-sensitively, unlike the case-insensitive type checks
        /// elsewhere. A value other than Left, Right or Both leaves Side as it was. The four
        /// dimensions are copied in every case.
        /// </summary>
        private static void GetStiffenerData(CXL.WebOpenings.Stiffener fastrakStiffener, ref WebOpeningRectangularStiffener stiffener)
        {
            if (string.CompareOrdinal(fastrakStiffener.Side, "Left") == 0)
                stiffener.Side = WebOpeningRectangularStiffener.StiffenerSide.Left;
            else if (string.CompareOrdinal(fastrakStiffener.Side, "Right") == 0)
                stiffener.Side = WebOpeningRectangularStiffener.StiffenerSide.Right;
            else if (string.CompareOrdinal(fastrakStiffener.Side, "Both") == 0)
                stiffener.Side = WebOpeningRectangularStiffener.StiffenerSide.Both;

            stiffener.Thickness = fastrakStiffener.Thick;
            stiffener.Width = fastrakStiffener.Width;
            stiffener.Length = fastrakStiffener.Length;
            stiffener.Offset = fastrakStiffener.Offset;
        }

        /// <summary>
        /// Maps the five infill type names case-insensitively to WestokInfillType and takes the
        /// plate thickness from Thick. Callers test IsInfillStiffener first, so one branch always
        /// matches there; for any other type both fields would stay unchanged.
        /// </summary>
        private static void GetwestokInfillStiffenerData(CXL.WebOpenings.Stiffeners stiffeners, ref WestokOpening westokOpening)
        {
            if (string.Compare(stiffeners.StiffType, "HalfTop", StringComparison.OrdinalIgnoreCase) == 0)
            {
                westokOpening.InfillType = WestokOpening.WestokInfillType.HalfTop;
                westokOpening.InfillThickness = stiffeners.Thick;
            }
            else if (string.Compare(stiffeners.StiffType, "HalfBottom", StringComparison.OrdinalIgnoreCase) == 0)
            {
                westokOpening.InfillType = WestokOpening.WestokInfillType.HalfBottom;
                westokOpening.InfillThickness = stiffeners.Thick;
            }
            else if (string.Compare(stiffeners.StiffType, "FullInfill", StringComparison.OrdinalIgnoreCase) == 0)
            {
                westokOpening.InfillType = WestokOpening.WestokInfillType.Full;
                westokOpening.InfillThickness = stiffeners.Thick;
            }
            else if (string.Compare(stiffeners.StiffType, "HalfLeft", StringComparison.OrdinalIgnoreCase) == 0)
            {
                westokOpening.InfillType = WestokOpening.WestokInfillType.HalfLeft;
                westokOpening.InfillThickness = stiffeners.Thick;
            }
            else if (string.Compare(stiffeners.StiffType, "HalfRight", StringComparison.OrdinalIgnoreCase) == 0)
            {
                westokOpening.InfillType = WestokOpening.WestokInfillType.HalfRight;
                westokOpening.InfillThickness = stiffeners.Thick;
            }
        }

        /// <summary>
        /// Recognizes the same five names as GetwestokInfillStiffenerData. A null type compares
        /// unequal to each name and returns false, so callers fall through to their Ring and Rect
        /// checks.
        /// </summary>
        private static bool IsInfillStiffener(string type)
        {
            return (string.Compare(type, "HalfTop", StringComparison.OrdinalIgnoreCase) == 0 ||
                    string.Compare(type, "HalfBottom", StringComparison.OrdinalIgnoreCase) == 0 ||
                    string.Compare(type, "FullInfill", StringComparison.OrdinalIgnoreCase) == 0 ||
                    string.Compare(type, "HalfLeft", StringComparison.OrdinalIgnoreCase) == 0 ||
                    string.Compare(type, "HalfRight", StringComparison.OrdinalIgnoreCase) == 0);
        }

        /// <summary>
        /// Handles plain openings "Rect" and "Circ", case-insensitively; any other type adds
        /// nothing. Each opening is keyed by DistAlong rounded to a whole number in the current
        /// culture, so 1234.6 becomes "1235".
        /// </summary>
        private static void GetBeamWebOpening(CXL.WebOpenings.Opening fastrakWebOpening, BeamWebOpeningData beamWebOpeningData)
        {
            if (string.Compare(fastrakWebOpening.Type,"Rect", StringComparison.OrdinalIgnoreCase) == 0)
            {
                var webOpening = new WebOpening
                {
                    Type = WebOpening.OpeningType.Rectangular,
                    DistAlong = fastrakWebOpening.DistAlong,
                    DistDown = fastrakWebOpening.DistDown,
                    Depth = fastrakWebOpening.Depth,
                    Breadth = fastrakWebOpening.Breadth,
                };
                // Rectangular stiffeners are read only when StiffType is "Rect"; other stiffener
                // types on a plain rectangular opening are ignored. A missing top or bottom entry
                // leaves that stiffener unset.
                if (fastrakWebOpening.Stiffeners != null)
                {
                    if (string.Compare(fastrakWebOpening.Stiffeners.StiffType, "Rect", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        if (fastrakWebOpening.Stiffeners.TopStiffener != null)
                        {
                            webOpening.TopStiffener = new WebOpeningRectangularStiffener();
                            var topStiffener = webOpening.TopStiffener;
                            // The stiffener object is attached to the opening first and then
                            // filled through the local variable.
                            GetStiffenerData(fastrakWebOpening.Stiffeners.TopStiffener, ref topStiffener);
                        }
                        if (fastrakWebOpening.Stiffeners.BottomStiffener != null)
                        {
                            webOpening.BottomStiffener = new WebOpeningRectangularStiffener();
                            var bottomStiffener = webOpening.BottomStiffener;
                            GetStiffenerData(fastrakWebOpening.Stiffeners.BottomStiffener, ref bottomStiffener);
                        }
                    }
                }
                beamWebOpeningData.AddRectOpening(fastrakWebOpening.DistAlong.ToString("F0"), webOpening);
            }
            else if (string.Compare(fastrakWebOpening.Type,"Circ", StringComparison.OrdinalIgnoreCase) == 0)
            {
                // A plain circular opening takes no Breadth and no stiffeners from the file.
                var circularWebOpening = new WebOpening
                {
                    Type = WebOpening.OpeningType.Circular,
                    DistAlong = fastrakWebOpening.DistAlong,
                    DistDown = fastrakWebOpening.DistDown,
                    Depth = fastrakWebOpening.Depth,
                };
                beamWebOpeningData.AddCircularOpening(fastrakWebOpening.DistAlong.ToString("F0"), circularWebOpening);
            }
        }

        /// <summary>
        /// Routes "WstkCirc" and "WstkElong" to their builders and stores the result under the same
        /// rounded DistAlong key used for plain openings. Other names beginning with Wstk are
        /// dropped.
        /// </summary>
        private static void GetBeamWestokOpenings(CXL.WebOpenings.Opening fastrakWebOpening, BeamWebOpeningData beamWebOpeningData)
        {
            if (string.Compare(fastrakWebOpening.Type, "WstkCirc", StringComparison.OrdinalIgnoreCase) == 0)
            {
                var circularWestok = GetCircularWestokOpening(fastrakWebOpening);
                beamWebOpeningData.AddWestokOpening(fastrakWebOpening.DistAlong.ToString("F0"),circularWestok);

            }
            else if (string.Compare(fastrakWebOpening.Type, "WstkElong", StringComparison.OrdinalIgnoreCase) == 0)
            {
                var elongatedWestok = GetElongatedWestokOpening(fastrakWebOpening);
                beamWebOpeningData.AddWestokOpening(fastrakWebOpening.DistAlong.ToString("F0"),elongatedWestok);
            }
        }

        /// <summary>
        /// Elongated openings accept three stiffener forms, tested in this order: an infill plate,
        /// a ring with thickness and length, or separate rectangular top and bottom stiffeners
        /// filled by GetStiffenerData. An unrecognized StiffType leaves the opening without
        /// stiffeners.
        /// </summary>
        private static WestokOpening GetElongatedWestokOpening(CXL.WebOpenings.Opening fastrakWebOpening)
        {
            var elongatedWestok = new WestokOpening
            {
                Type = WebOpening.OpeningType.Elongated,
                DistAlong = fastrakWebOpening.DistAlong,
                DistDown = fastrakWebOpening.DistDown,
                Depth = fastrakWebOpening.Depth,
                Breadth = fastrakWebOpening.Breadth,
            };
            if (fastrakWebOpening.Stiffeners != null)
            {
                if (IsInfillStiffener(fastrakWebOpening.Stiffeners.StiffType))
                {
                    GetwestokInfillStiffenerData(fastrakWebOpening.Stiffeners, ref elongatedWestok);
                }
                else if (string.Compare(fastrakWebOpening.Stiffeners.StiffType, "Ring", StringComparison.OrdinalIgnoreCase) ==
                         0)
                {
                    elongatedWestok.RingStiffener = new WestokRingStiffener
                    {
                        Thickness = fastrakWebOpening.Stiffeners.Thick,
                        Length = fastrakWebOpening.Stiffeners.Length
                    };
                }
                else if (string.Compare(fastrakWebOpening.Stiffeners.StiffType, "Rect", StringComparison.OrdinalIgnoreCase) ==
                         0)
                {
                    if (fastrakWebOpening.Stiffeners.TopStiffener != null)
                    {
                        elongatedWestok.TopStiffener = new WebOpeningRectangularStiffener();
                        var topStiffener = elongatedWestok.TopStiffener;
                        GetStiffenerData(fastrakWebOpening.Stiffeners.TopStiffener, ref topStiffener);
                    }
                    if (fastrakWebOpening.Stiffeners.BottomStiffener != null)
                    {
                        elongatedWestok.BottomStiffener = new WebOpeningRectangularStiffener();
                        var bottomStiffener = elongatedWestok.BottomStiffener;
                        GetStiffenerData(fastrakWebOpening.Stiffeners.BottomStiffener, ref bottomStiffener);
                    }
                }
            }
            return elongatedWestok;
        }
        /// <summary>
        /// Circular openings accept only an infill plate or a ring; a "Rect" stiffener block is
        /// ignored for this type, and Breadth is not read.
        /// </summary>
        private static WestokOpening GetCircularWestokOpening(CXL.WebOpenings.Opening fastrakWebOpening)
        {
            var circularWestok = new WestokOpening
            {
                Type = WebOpening.OpeningType.Circular,
                DistAlong = fastrakWebOpening.DistAlong,
                DistDown = fastrakWebOpening.DistDown,
                Depth = fastrakWebOpening.Depth,
            };
            if (fastrakWebOpening.Stiffeners != null)
            {
                if (IsInfillStiffener(fastrakWebOpening.Stiffeners.StiffType))
                {
                    GetwestokInfillStiffenerData(fastrakWebOpening.Stiffeners, ref circularWestok);
                }
                else if(string.Compare(fastrakWebOpening.Stiffeners.StiffType,"Ring",StringComparison.OrdinalIgnoreCase)==0)
                {
                    circularWestok.RingStiffener = new WestokRingStiffener
                    {
                        Thickness = fastrakWebOpening.Stiffeners.Thick, 
                        Length = fastrakWebOpening.Stiffeners.Length
                    };
                }
            }
            return circularWestok;
        }


        /// <summary>
        /// A missing version block or value keeps the previous text, empty by default.
        /// IsOldColumnMember then finds no name match and treats no member as old.
        /// </summary>
        private void GetVersionInformation(VersionInfo versionInfo)
        {
            if (versionInfo != null)
            {
                if (versionInfo.ProductName != null)
                    productName = versionInfo.ProductName;
                if (versionInfo.ProductVersion != null)
                    productVersion = versionInfo.ProductVersion;
            }
        }

        /// <summary>
        /// Collects the combination case numbers first. Base, brace and beam end forces are read
        /// only when at least one case has Type "Combination", so a file with results but no
        /// combination cases imports no forces.
        /// </summary>
        private void GetAnalysisResults(CXLFile res)
        {
            if (res.AnalysisResults != null && res.AnalysisResults.Loadcases != null)
            {
                GetLoadCombinationIds(res.AnalysisResults.Loadcases);
                if (LoadCombinationCaseNumbers.Count > 0)
                {
                    if (res.AnalysisResults.BaseForces != null)
                        GetBaseForces(res.AnalysisResults.BaseForces);
                    if (res.AnalysisResults.BraceForces != null)
                        GetBraceForces(res.AnalysisResults.BraceForces);
                    if (res.AnalysisResults.BeamEndForces != null)
                        GetBeamEndForces(res.AnalysisResults.BeamEndForces);
                }
            }
        }

        /// <summary>
        /// Registers each joint coordinate under its file id. Members, shear walls, slabs and grid
        /// lines later turn node numbers back into points with GetPoint, which is why this runs
        /// first. A failing entry stops the loop but keeps the points already added.
        /// </summary>
        private void GetCoordinates(JointCoords fastrakJointCoords)
        {
            try
            {
                if (fastrakJointCoords != null && fastrakJointCoords.Coords != null)
                {
                    foreach (var coord in fastrakJointCoords.Coords)
                        AddPoint(new Point(coord.X, coord.Y, coord.Z), coord.Id);
                }
            }
            catch (Exception)
            {
                ErrorLog.Add(new ReadFileError(-10000, string.Format("{0} {1}",
                    Localization.GetText("albl_Error_processing"),
                    Localization.GetText("albl_Coordinates")),
                    Localization.GetText("albl_Format_error"),
                    ReadFileError.ErrorTypes.Error));
            }
        }

        /// <summary>
        /// Turns each polygon section into a PolygonShape plus a matching entry in the user-defined
        /// profile table. Shapes with a blank StandardShape are skipped. For ImportType.TSD only
        /// circles and rectangles are kept; other import types keep every shape that has a standard
        /// shape name.
        /// </summary>
        private void GetPolygonShapes(PolygonSections fastrakPolygonSections)
        {
            try
            {
                if (fastrakPolygonSections == null || fastrakPolygonSections.ShapeItems == null)
                    return;
                foreach (var shapeItem in fastrakPolygonSections.ShapeItems)
                {
                    var polygonShape = new PolygonShape(shapeItem, true);
                    if (!string.IsNullOrWhiteSpace(polygonShape.StandardShape))
                    {
                        if (FileImportType != ImportType.TSD || polygonShape.ShapeType == PolygonShape.ConcreteShapeType.Circle || polygonShape.ShapeType == PolygonShape.ConcreteShapeType.Rectangle)
                        {
                            PolygonShapes.Add(polygonShape.ShapeName, polygonShape);
                            // The table is created on first use with a null source, so a file with
                            // no qualifying shape leaves it as it was.
                            if (UserDefinedProfTable == null)
                                UserDefinedProfTable = new ProfTable(null);
                            // The entry links the shape name used in the file to its standard
                            // profile name, with the fixed code "00000" and an unknown material
                            // type, and carries the shape's rotation along.
                            var newData = new ProfTable.ProfData
                            {
                                Name3Design = polygonShape.ShapeName,
                                Code3Design = "00000",
                                MaterialType = MaterialTypeEnum.Unknown,
                                TeklaStructuresProfileName = polygonShape.StandardShape,
                                IsPolygonShape = true,
                                PolygonRotation = polygonShape.Rotation,
                            };
                            SetCxAndCyFromGeometryParams(polygonShape, newData);
                            UserDefinedProfTable.AddEntry(newData);
                        }
                    }
                }
            }
            catch (Exception)
            {
                ErrorLog.Add(new ReadFileError(-10000, string.Format("{0} {1}",
                    Localization.GetText("albl_Error_processing"),
                    Localization.GetText("albl_Polygon_Shape_Items")),
                    Localization.GetText("albl_Format_error"),
                    ReadFileError.ErrorTypes.Error));
            }
        }

        /// <summary>
        /// Stores one entry per beam, keyed by the upper-cased BeamId. A beam without a case list
        /// keeps BeamEndForceBeam's initial BeamEndForceCases.
        /// </summary>
        private void GetBeamEndForces(IEnumerable<CXL.AnalysisResults.BeamEndForces.Beam> beams)
        {
            try
            {
                foreach (var fastrakBeamEndForcesBeam in beams)
                {
                    var beamEndForceBeam = new AnalysisResultsHandler.BeamEndForceBeam();
                    if (fastrakBeamEndForcesBeam.BefCase != null)
                    {
                        beamEndForceBeam.BeamEndForceCases = GetBeamEndForceCase(fastrakBeamEndForcesBeam.BefCase);
                    }
                    BeamEndForceBeams.Add(fastrakBeamEndForcesBeam.BeamId.ToUpper(), beamEndForceBeam);
                }
            }
            catch (Exception)
            {
                ErrorLog.Add(new ReadFileError(-10000, Localization.GetText("albl_Error_processing") + " " + Localization.GetText("albl_Beam_End_Force_Beams"),
                    Localization.GetText("albl_Format_error"),
                    ReadFileError.ErrorTypes.Error));
            }
        }

        /// <summary>
        /// Both ends are always created, so a case lacking BEFEnd1 or BEFEnd2 still has that end
        /// with its fields at their defaults. Cases whose CaseNo is not an integer are skipped. A
        /// repeated case number makes Dictionary.Add throw; the catch logs it and returns the cases
        /// read so far.
        /// </summary>
        private Dictionary<int, AnalysisResultsHandler.BeamEndForceCase> GetBeamEndForceCase(IEnumerable<CXL.AnalysisResults.BeamEndForces.LoadCase> cases)
        {
            var beamEndForceCaseDic = new Dictionary<int, AnalysisResultsHandler.BeamEndForceCase>();
            try
            {
                foreach (var loadCase in cases)
                {
                    var beamEndForceCase = new AnalysisResultsHandler.BeamEndForceCase
                    {
                        End1 = new AnalysisResultsHandler.BeamEndForceEnd(),
                        End2 = new AnalysisResultsHandler.BeamEndForceEnd()
                    };
                    if (loadCase.BEFEnd1 != null)
                    {
                        // Each end takes Mx, My and Mz as moments and Vx, Vy and Vz as forces,
                        // axis for axis.
                        beamEndForceCase.End1.MomentX = loadCase.BEFEnd1.Mx;
                        beamEndForceCase.End1.MomentY = loadCase.BEFEnd1.My;
                        beamEndForceCase.End1.MomentZ = loadCase.BEFEnd1.Mz;
                        beamEndForceCase.End1.ForceX = loadCase.BEFEnd1.Vx;
                        beamEndForceCase.End1.ForceY = loadCase.BEFEnd1.Vy;
                        beamEndForceCase.End1.ForceZ = loadCase.BEFEnd1.Vz;
                    }
                    if (loadCase.BEFEnd2 != null)
                    {
                        beamEndForceCase.End2.MomentX = loadCase.BEFEnd2.Mx;
                        beamEndForceCase.End2.MomentY = loadCase.BEFEnd2.My;
                        beamEndForceCase.End2.MomentZ = loadCase.BEFEnd2.Mz;
                        beamEndForceCase.End2.ForceX = loadCase.BEFEnd2.Vx;
                        beamEndForceCase.End2.ForceY = loadCase.BEFEnd2.Vy;
                        beamEndForceCase.End2.ForceZ = loadCase.BEFEnd2.Vz;
                    }
                    int caseNo;
                    if (int.TryParse(loadCase.CaseNo, out caseNo))
                        beamEndForceCaseDic.Add(caseNo, beamEndForceCase);
                }
            }
            catch (Exception)
            {
                if (Localization != null)
                    ErrorLog.Add(new ReadFileError(-10000, Localization.GetText("albl_Error_processing") + " " + Localization.GetText("albl_Beam_End_Force_Cases"),
                        Localization.GetText("albl_Format_error"),
                        ReadFileError.ErrorTypes.Error));
            }
            return beamEndForceCaseDic;
        }

        /// <summary>
        /// Stores each brace keyed by its upper-cased BraceId, keeping BraceId and Mark as given.
        /// Per-case values come from GetBraceForceCase.
        /// </summary>
        private void GetBraceForces(IEnumerable<CXL.AnalysisResults.BraceForces.Brace> braces)
        {
            try
            {
                foreach (var fastrakBrace in braces)
                {
                    var brace = new AnalysisResultsHandler.BraceForceBrace
                    {
                        BraceId = fastrakBrace.BraceId,
                        Mark = fastrakBrace.Mark
                    };
                    if (fastrakBrace.BrFCases != null)
                        brace.BraceForceCases = GetBraceForceCase(fastrakBrace.BrFCases);
                    BraceForces.Add(fastrakBrace.BraceId.ToUpper(), brace);
                }
            }
            catch (Exception)
            {
                ErrorLog.Add(new ReadFileError(-10000, string.Format("{0} {1}",
                    Localization.GetText("albl_Error_processing"),
                    Localization.GetText("albl_Brace_Forces")),
                    Localization.GetText("albl_Format_error"),
                    ReadFileError.ErrorTypes.Error));
            }
        }

        /// <summary>
        /// Maps each integer case number to its N value. Non-integer case numbers are skipped, and
        /// a repeated one ends the loop through the catch, returning the cases read before it.
        /// </summary>
        private Dictionary<int, AnalysisResultsHandler.BraceForceCase> GetBraceForceCase(
            IEnumerable<CXL.AnalysisResults.BraceForces.LoadCase> cases)
        {
            var braceForceCase = new Dictionary<int, AnalysisResultsHandler.BraceForceCase>();
            try
            {
                foreach (var fastrakAnalysisResultsBrfCaseLoadCase in cases)
                {
                    var caseData = new AnalysisResultsHandler.BraceForceCase {Force = fastrakAnalysisResultsBrfCaseLoadCase.N};
                    int caseNo;
                    if (int.TryParse(fastrakAnalysisResultsBrfCaseLoadCase.CaseNo, out caseNo))
                    {
                        braceForceCase.Add(caseNo, caseData);
                    }
                }
            }
            catch (Exception)
            {
                ErrorLog.Add(new ReadFileError(-10000, Localization.GetText("albl_Error_processing") + " " + Localization.GetText("albl_Brace_Force_Cases"),
                    Localization.GetText("albl_Format_error"),
                    ReadFileError.ErrorTypes.Error));
            }
            return braceForceCase;
        }

        /// <summary>
        /// Stores each base keyed by NodeNo as read, without the upper-casing applied to beam and
        /// brace ids.
        /// </summary>
        private void GetBaseForces(IEnumerable<CXL.AnalysisResults.BaseForces.Base> fastrakAnalysisResultsBfBases)
        {
            try
            {
                foreach (var fastrakAnalysisResultsBase in fastrakAnalysisResultsBfBases)
                {
                    var baseF = new AnalysisResultsHandler.BaseForceBase();
                    if (fastrakAnalysisResultsBase.BFCases != null)
                    {
                        baseF.BaseForceCases = GetBaseForceCase(fastrakAnalysisResultsBase.BFCases);
                    }
                    BaseForceBases.Add(fastrakAnalysisResultsBase.NodeNo, baseF);
                }
            }
            catch (Exception)
            {
                ErrorLog.Add(new ReadFileError(-10000, Localization.GetText("albl_Error_processing") + " " + Localization.GetText("albl_Base_Force_Bases"),
                    Localization.GetText("albl_Format_error"),
                    ReadFileError.ErrorTypes.Error));
            }
        }

        /// <summary>
        /// Follows the same pattern as the other case readers, but also writes the parsed number
        /// into caseData.CaseNo; CaseNo "7" yields both key 7 and CaseNo 7.
        /// </summary>
        private Dictionary<int, AnalysisResultsHandler.BaseForceCase> GetBaseForceCase(IEnumerable<CXL.AnalysisResults.BaseForces.Case> cases)
        {
            var baseForceCase = new Dictionary<int, AnalysisResultsHandler.BaseForceCase>();
            try
            {
                foreach (var fastrakAnalysisResultsBaseCase in cases)
                {
                    var caseData = new AnalysisResultsHandler.BaseForceCase
                    {
                        Fv = fastrakAnalysisResultsBaseCase.Fv,
                        MajorAxisForce = fastrakAnalysisResultsBaseCase.Fmaj,
                        MinorAxisForce = fastrakAnalysisResultsBaseCase.Fmin,
                        MajorAxisMoment = fastrakAnalysisResultsBaseCase.Mmaj,
                        MinorAxisMoment = fastrakAnalysisResultsBaseCase.Mmin,
                    };
                    int caseNo;
                    if (int.TryParse(fastrakAnalysisResultsBaseCase.CaseNo, out caseNo))
                    {
                        caseData.CaseNo = caseNo;
                        baseForceCase.Add(caseNo, caseData);
                    }
                }
            }
            catch (Exception)
            {
                ErrorLog.Add(new ReadFileError(-10000, Localization.GetText("albl_Error_processing") + " " + Localization.GetText("albl_Base_Force_Cases"),
                    Localization.GetText("albl_Format_error"),
                    ReadFileError.ErrorTypes.Error));
            }
            return baseForceCase;
        }

        /// <summary>
        /// Upper-cases each UUID, matching the upper-cased MemberUuid given to members, shear walls
        /// and slabs, so both sides share one letter case.
        /// </summary>
        private void GetDeletedItems(DeletedItems deletedItems)
        {
            try
            {
                if (deletedItems != null && deletedItems.UUIDs != null)
                {
                    foreach (var uuid in deletedItems.UUIDs)
                        AddDeletedMemberUuid(uuid.ToUpper());
                }
            }
            catch (Exception)
            {
                ErrorLog.Add(new ReadFileError(-10000, string.Format("{0} {1}",
                    Localization.GetText("albl_Error_processing"),
                    Localization.GetText("albl_Deleted_Items")),
                    Localization.GetText("albl_Format_error"),
                    ReadFileError.ErrorTypes.Error));
            }
        }

        /// <summary>
        /// Builds each grid line from its reference, the points of its start and end nodes, and its
        /// id. The node points must already be registered by GetCoordinates.
        /// </summary>
        private void GetGridLines(Grids fastrakGridLines)
        {
            try
            {
                if (fastrakGridLines == null || fastrakGridLines.GridLines == null)
                    return;
                foreach (var fastrakGridLine in fastrakGridLines.GridLines)
                    AddGridLine(new GridLine(fastrakGridLine.GridRef, GetPoint(fastrakGridLine.StartNode), GetPoint(fastrakGridLine.EndNode), fastrakGridLine.GridId));
            }
            catch (Exception)
            {
                var errStr = Localization.GetText("albl_Error_processing") + " ";
                errStr += Localization.GetText("albl_Grid_Lines");
                ErrorLog.Add(new ReadFileError(-10000, errStr,
                    Localization.GetText("albl_Format_error"),
                    ReadFileError.ErrorTypes.Error));
            }
        }

        /// <summary>
        /// Keeps only cases whose Type is exactly "Combination", compared ordinally and
        /// case-sensitively. The Contains check stores each case number once even when it repeats
        /// in the file.
        /// </summary>
        private void GetLoadCombinationIds(IEnumerable<CXL.AnalysisResults.LoadCase> fastrakAnalysisResultsCases)
        {
            try
            {
                foreach (var fastrakAnalysisResultsCase in fastrakAnalysisResultsCases)
                {
                    if (string.CompareOrdinal("Combination", fastrakAnalysisResultsCase.Type) == 0)
                        if (!LoadCombinationCaseNumbers.Contains(fastrakAnalysisResultsCase.CaseNo))
                            LoadCombinationCaseNumbers.Add(fastrakAnalysisResultsCase.CaseNo);
                }

            }
            catch (Exception)
            {
                ErrorLog.Add(new ReadFileError(-10000, string.Format("{0} {1}",
                    Localization.GetText("albl_Error_processing"),
                    Localization.GetText("albl_LoadCases")),
                    Localization.GetText("albl_Format_error"),
                    ReadFileError.ErrorTypes.Error));
            }
        }

        /// <summary>
        /// Adds each level by name and Z value, in file order.
        /// </summary>
        private void GetLevels(Levels levels)
        {
            try
            {
                if (levels == null || levels.LevelsList == null)
                    return;
                foreach (var fastrakLevel in levels.LevelsList)
                    AddLevel(fastrakLevel.Name, fastrakLevel.ZLevel);
            }
            catch (Exception)
            {
                ErrorLog.Add(new ReadFileError(-10000, string.Format("{0} {1}",
                    Localization.GetText("albl_Error_processing"),
                    Localization.GetText("albl_Levels")),
                    Localization.GetText("albl_Format_error"),
                    ReadFileError.ErrorTypes.Error));
            }
        }

        /// <summary>
        /// Converts each file member into a LinearMember. Each gets a temporary negative id (-1,
        /// -2, …) in file order, counted only within this method, while the upper-cased MemberId
        /// from the file becomes MemberUuid.
        /// </summary>
        private void GetMembers(Members members)
        {
            int i = 0;
            try
            {
                if (members == null || members.MemberList == null)
                    return;
                foreach (var fastrakMember in members.MemberList)
                {
                    var linearMember = new LinearMember();
                    // The one new object is viewed through its MemberBase and MemberExtrusion
                    // types so that both sets of properties can be set on it.
                    var memberBase = linearMember as NeutralFileIO.Data.MemberBase;
                    var memberExtrusion = linearMember as NeutralFileIO.Data.MemberExtrusion;
                    i++;
                    memberBase.MemberId = -i;
                    memberBase.MemberUuid = fastrakMember.MemberId.ToUpper();
                    memberBase.MemberSize = fastrakMember.SectionSize;
                    memberBase.Code3Dp = fastrakMember.Code;
                    // Only the start keeps its node number alongside the point; the end keeps just
                    // its point.
                    linearMember.MemberStart = GetPoint(fastrakMember.StartNode);
                    linearMember.StartNodeNumber = fastrakMember.StartNode;
                    linearMember.MemberEnd = GetPoint(fastrakMember.EndNode);
                    memberBase.MemberGrade = fastrakMember.MaterialGrade;
                    // Must run before the offsets are copied below, because it zeroes them on the
                    // deserialized member itself.
                    ZeroColumnOffsetsIfFromOrion(fastrakMember, linearMember);
                    memberExtrusion.SectionRotation = GetRotation(fastrakMember);
                    // Vertical and horizontal alignment are packed into one code, with the
                    // vertical value in the tens place; vertical 2 and horizontal 3 give 23.
                    memberBase.SetSectionAlignment(fastrakMember.VerticalAlignment * 10 + fastrakMember.HorizontalAlignment);
                    // Only the exact string "1" marks a gravity-only member; "true" or "0" do not.
                    linearMember.GravityOnly = string.CompareOrdinal(fastrakMember.GravityOnly, "1") == 0;
                    int node;
                    double radius;
                    // The arc point and radius are set only when ArcNode parses as an integer and
                    // ArcRadius as an invariant-culture number. Otherwise both arc fields stay
                    // unset and no error is logged.
                    if (fastrakMember.HasArcPoint)
                        if (int.TryParse(fastrakMember.ArcNode, out node) && double.TryParse(fastrakMember.ArcRadius, NumberStyles.Float, CultureInfo.InvariantCulture, out radius))
                        {
                            linearMember.PointOnArc = GetPoint(node);
                            linearMember.ArcRadius = radius;
                        }
                    memberBase.AssemblyId = fastrakMember.TrussId;
                    memberBase.WestokMacroName = fastrakMember.WestokMacroName;

                    // Attributes must be on the member before IsOldColumnMember runs, because that
                    // test reads FBD_TYPE from them.
                    SetUserAttributes(memberBase, fastrakMember.MemberAttributes);
                    // Old column members get both offsets negated. A horizontal offset of 50 and a
                    // vertical offset of -20 become SectionOffsetX = -50 and SectionOffsetY = 20,
                    // while other members copy them unchanged.
                    if (!IsOldColumnMember(memberBase))
                    {
                        memberExtrusion.SectionOffsetX = fastrakMember.HorizontalOffset;
                        memberExtrusion.SectionOffsetY = fastrakMember.VerticalOffset;
                    }
                    else
                    {
                        memberExtrusion.SectionOffsetY = -fastrakMember.VerticalOffset;
                        memberExtrusion.SectionOffsetX = -fastrakMember.HorizontalOffset;

                    }
                    AddMember(memberBase);
                }
            }
            catch (Exception)
            {
                ErrorLog.Add(new ReadFileError(-10000, string.Format("{0} {1}",
                    Localization.GetText("albl_Error_processing"),
                    Localization.GetText("albl_Members")),
                    Localization.GetText("albl_Format_error"),
                    ReadFileError.ErrorTypes.Error));
            }
        }

        /// <summary>
        /// For ImportType.Orion the rotation is negated, so 30 becomes -30; every other import type
        /// keeps the value from the file.
        /// </summary>
        private double GetRotation(Member fastrakMember)
        {
            double rotation;
            if (FileImportType == ImportType.Orion)
                rotation = -fastrakMember.Rotation;
            else
                rotation = fastrakMember.Rotation;
            return rotation;
        }

        /// <summary>
        /// For ImportType.Orion vertical members, this clears both offsets on the deserialized CXL
        /// member rather than on the LinearMember, so GetMembers then copies zeros.
        /// </summary>
        private void ZeroColumnOffsetsIfFromOrion(Member fastrakMember, LinearMember linearMember)
        {
            if (FileImportType == ImportType.Orion && linearMember.IsVertical)
            {
                fastrakMember.VerticalOffset = 0;
                fastrakMember.HorizontalOffset = 0;
            }
        }

        /// <summary>
        /// Creates a Shearwall from fresh Point objects built from the two node points, plus
        /// height, thickness, grade, alignment and attributes. Ids restart at -1 here, counted
        /// separately from members and slabs.
        /// </summary>
        private void GetShearWalls(ShearWalls fastrakShearWalls)
        {
            try
            {
                if (fastrakShearWalls == null || fastrakShearWalls.ShearWallList == null)
                    return;
                int i = 0;
                foreach (var fastrakShearWall in fastrakShearWalls.ShearWallList)
                {
                    var start = GetPoint(fastrakShearWall.StartNode);
                    var end = GetPoint(fastrakShearWall.EndNode);
                    var start1 = new Point(start.X, start.Y, start.Z);
                    var end1 = new Point(end.X, end.Y, end.Z);
                    var shearwall = new Shearwall(start1, end1);
                    var memberBase = shearwall as NeutralFileIO.Data.MemberBase;
                    shearwall.Height = fastrakShearWall.Height;
                    shearwall.Thickness = fastrakShearWall.Thickness;
                    i++;
                    memberBase.MemberId = -i;
                    memberBase.MemberUuid = fastrakShearWall.WallId.ToUpper();
                    memberBase.MemberGrade = fastrakShearWall.MaterialGrade;
                    // Alignment code 1 maps to Right and 3 to Left; every other value, including 0
                    // and 2, becomes Middle.
                    if (fastrakShearWall.HorizontalAlignment == 1)
                        shearwall.HorizontalAlignment = NeutralFileIO.Data.MemberBase.Halign.Right;
                    else
                    if (fastrakShearWall.HorizontalAlignment == 3)
                        shearwall.HorizontalAlignment = NeutralFileIO.Data.MemberBase.Halign.Left;
                    else
                        shearwall.HorizontalAlignment = NeutralFileIO.Data.MemberBase.Halign.Middle;
                    shearwall.Thickness = fastrakShearWall.Thickness;
                    SetUserAttributes(memberBase, fastrakShearWall.WallAttributes);
                    AddMember(memberBase);
                }
            }
            catch (Exception)
            {
                ErrorLog.Add(new ReadFileError(-10000, string.Format("{0} {1}",
                    Localization.GetText("albl_Error_processing"),
                    Localization.GetText("albl_Shearwalls")),
                    Localization.GetText("albl_Format_error"),
                    ReadFileError.ErrorTypes.Error));
            }
        }

        /// <summary>
        /// Creates a PanelMember per slab and adds it only when its outline yields a local
        /// coordinate system. A slab outline with fewer than three points, or with all points on
        /// one line, drops the slab without a log entry.
        /// </summary>
        private void GetSlabs(Slabs fastrakSlabs)
        {
            try
            {
                if (fastrakSlabs == null || fastrakSlabs.SlabList == null)
                    return;
                var i = 0;
                foreach (var fastrakSlab in fastrakSlabs.SlabList)
                {
                    var panelM = new PanelMember();
                    var memberBase = panelM as NeutralFileIO.Data.MemberBase;
                    var memPoly = panelM as NeutralFileIO.Data.IMemPoly;
                    i++;
                    memberBase.MemberId = -i;
                    memberBase.MemberUuid = fastrakSlab.SlabId.ToUpper();
                    memberBase.MemberGrade = fastrakSlab.Grade;
                    // For ImportType.Orion a vertical alignment of 0 is replaced by 1; other
                    // values, and all other import types, pass through unchanged.
                    if (FileImportType == ImportType.Orion && fastrakSlab.VerticalAlignment == 0)
                        panelM.SetVerticalAlign(1);
                    else
                        panelM.SetVerticalAlign(fastrakSlab.VerticalAlignment);

                    panelM.Thickness = fastrakSlab.Depth;
                    panelM.OffsetZ = fastrakSlab.VerticalOffset;
                    // Only a successful outline leads to the attributes, the span direction and
                    // AddMember; otherwise the partly filled panel is discarded.
                    if (ReadCXLPolyline(fastrakSlab.Polygon, ref memPoly))
                    {
                        SetUserAttributes(memberBase, fastrakSlab.SlabAttributes);
                        // SPAN_DIR is stored as text with two decimals in the current culture, so
                        // 45 becomes "45.00".
                        memberBase.AddUserAttribute("SPAN_DIR", fastrakSlab.SpanDir.ToString("f2"));
                        AddMember(memberBase);
                    }
                }
            }
            catch (Exception)
            {
                ErrorLog.Add(new ReadFileError(-10000, string.Format("{0} {1}",
                    Localization.GetText("albl_Error_processing"),
                    Localization.GetText("albl_Slabs")),
                    Localization.GetText("albl_Format_error"),
                    ReadFileError.ErrorTypes.Error));
            }
        }

        /// <summary>
        /// Derives a plane from the outline. X runs from the first point toward the second, and
        /// later points replace the third until one does not lie along that direction. Y is then
        /// rebuilt perpendicular to X within the plane. Returns false for fewer than three points,
        /// or when every point lies on one line.
        /// </summary>
        private bool GetUCS(IList points, out CoordinateSystem ucs)
        {
            var found = false;
            ucs = null;
            if (points.Count >= 3)
            {
                var p1 = (Point) points[0];
                var p2 = (Point) points[1];
                var p3 = (Point) points[2];
                var point1 = new Point(p1.X, p1.Y, p1.Z);
                var point2 = new Point(p2.X, p2.Y, p2.Z);
                var point3 = new Point(p3.X, p3.Y, p3.Z);
                var facevector1 = new Vector(point2 - point1);
                facevector1.Normalize();
                var facevector2 = new Vector(point3 - point1);
                facevector2.Normalize();

                found = true;
                var i = 2;
                // Rejects candidates that are parallel or antiparallel to X. For (0,0,0), (1,0,0),
                // (2,0,0), (0,1,0), the third point is rejected and the fourth is used.
                while (facevector1 == facevector2 || facevector1 == facevector2 * -1)
                {
                    i++;
                    if (i < points.Count)
                    {
                        p3 = (Point) points[i];
                        point3 = new Point(p3.X, p3.Y, p3.Z);
                        facevector2 = new Vector(point3 - point1);
                        facevector2.Normalize();
                    }
                    else
                    {
                        found = false;
                        break;
                    }
                }

                if (found)
                {
                    // With points (0,0,0), (1,0,0), (0,1,0): X is (1,0,0). The first cross product
                    // gives (0,0,-1), and crossing that with X gives (0,-1,0).
                    var vector3 = new Vector(facevector2.Cross(facevector1));
                    vector3.Normalize();
                    facevector2 = new Vector(vector3.Cross(facevector1));
                    facevector2.Normalize();

                    RoundVector(ref facevector1);
                    RoundVector(ref facevector2);
                    // Axes are scaled to 1000 units and Y is flipped, so the example above ends
                    // with AxisY = (0,1000,0), pointing toward the third point's side.
                    ucs = new CoordinateSystem
                    {
                        Origin = new Point(point1),
                        AxisX = facevector1*1000,
                        AxisY = facevector2*-1000
                    };
                }
            }
            return found;
        }

        /// <summary>
        /// Reads each named section as a UserProfile with its profile type, adding one parameter
        /// per child element: the element's name and its text as an invariant-culture double.
        /// &lt;D&gt;300.5&lt;/D&gt; adds ("D", 300.5). Sections with an empty name are skipped; a
        /// non-numeric value ends the whole section list through the catch.
        /// </summary>
        private void GetUserDefinedSection(UserDefinedSections userDefinedSections)
        {
            try
            {
                if (userDefinedSections != null && userDefinedSections.SectionItem != null)
                {
                    foreach (var section in userDefinedSections.SectionItem)
                    {
                        if (section.SectionName.Length > 0)
                        {
                            var userProfile = new UserProfile(section.SectionName, section.ProfileType);
                            if (section.Parameters.ParameterList != null)
                            {
                                foreach (XmlElement param in section.Parameters.ParameterList)
                                {
                                    userProfile.AddNewParam(param.Name, Convert.ToDouble(param.InnerText, CultureInfo.InvariantCulture));
                                }
                            }
                            AdduserDefinedSection(userProfile);
                        }
                    }
                }
            }
            catch (Exception)
            {
                ErrorLog.Add(new ReadFileError(-10000, string.Format("{0} {1}",
                    Localization.GetText("albl_Error_processing"),
                    Localization.GetText("albl_Userdefined_profiles")),
                    Localization.GetText("albl_Format_error"),
                    ReadFileError.ErrorTypes.Error));
            }
        }

        /// <summary>
        /// Builds one BeamWebOpeningData per beam and routes each opening by type prefix. Names
        /// starting with "Wstk", case-insensitively, go to the Westok readers; all others go to
        /// GetBeamWebOpening.
        /// </summary>
        private void GetBeamWebOpenings(CXL.WebOpenings.Openings webOpenings)
        {
            try
            {
                if (webOpenings == null || webOpenings.WoWebOpeningBeams == null)
                {
                    return;
                }
                foreach (var fastrakBeam in webOpenings.WoWebOpeningBeams)
                {
                    var beamWebOpeningData = new BeamWebOpeningData
                    {
                        Id = fastrakBeam.BeamId, 
                        Mark = fastrakBeam.Mark
                    };
                    foreach (var fastrakWebOpening in fastrakBeam.WebOpenings)
                    {
                        if (fastrakWebOpening.Type.StartsWith("Wstk", StringComparison.OrdinalIgnoreCase))
                        {
                            GetBeamWestokOpenings(fastrakWebOpening, beamWebOpeningData);
                        }
                        else
                        {
                            GetBeamWebOpening(fastrakWebOpening, beamWebOpeningData);
                        }
                        // Sits inside the opening loop, so the beam's data object is passed under
                        // its Id once per opening, and a beam with no openings is never passed.
                        AddBeamWebOpeningsData(beamWebOpeningData.Id, beamWebOpeningData);
                    }

                }
            }
            catch (Exception)
            {
                ErrorLog.Add(new ReadFileError(-10000, string.Format("{0} {1}",
                    Localization.GetText("albl_Error_processing"),
                    Localization.GetText("albl_Westoks")),
                    Localization.GetText("albl_Format_error"),
                    ReadFileError.ErrorTypes.Error));
            }
        }

        /// <summary>
        /// Stores one WestokData per macro under its MacroId, with cell count, diameter, pitch,
        /// section names, setbacks and S1. Members refer to a macro through WestokMacroName.
        /// </summary>
        private void GetWestokMacros(WestokMacros fastrakWestokMacros)
        {
            try
            {
                if (fastrakWestokMacros == null || fastrakWestokMacros.Macros == null)
                    return;
                foreach (var fastrakMacro in fastrakWestokMacros.Macros)
                {
                    var westokData = new WestokData(fastrakMacro.MacroId)
                    {
                        NumberOfCells = fastrakMacro.NumCells,
                        Diameter = fastrakMacro.Diameter,
                        Pitch = fastrakMacro.Pitch,
                        UpperSection = fastrakMacro.UpperSection,
                        LowerSection = fastrakMacro.LowerSection,
                        SetbackR = fastrakMacro.SetbackR,
                        SetbackL = fastrakMacro.SetbackL,
                        S1 = fastrakMacro.S1
                    };
                    AddMacro(fastrakMacro.MacroId, westokData);
                }
            }
            catch (Exception)
            {
                var p1 = Localization.GetText("albl_Error_processing");
                var p2 = Localization.GetText("albl_Westoks");
                var std = Localization.GetText("albl_Format_error");
                var err = string.Format("{0} {1}",p1,p2);
                ErrorLog.Add(new ReadFileError(-10000, err,std, ReadFileError.ErrorTypes.Error));
            }
        }


        /// <summary>
        /// True only when three conditions hold: the product name matches exactly, the major
        /// version before the first dot parses below 12, and FBD_TYPE is exactly COLUMN_MEMBER.
        /// "11.3" qualifies; "12.0", a non-numeric major or a missing attribute does not.
        /// </summary>
        private bool IsOldColumnMember(NeutralFileIO.Data.MemberBase member)
        {
            var result = false;
            if (string.CompareOrdinal(productName, "Fastrak Building Designer") == 0)
            {
                var s = productVersion.Split(new [] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                int i;
                if (s.Length > 0 && int.TryParse(s[0], out i) && i < 12 && member.UserAttributes.ContainsKey("FBD_TYPE") && string.CompareOrdinal(member.UserAttributes["FBD_TYPE"], "COLUMN_MEMBER") == 0)
                    result = true;
            }
            return result;
        }


        /// <summary>
        /// Parses the slab outline text as space-separated tokens, each a node number optionally
        /// ending in one non-digit flag. "12 15A 20" gives nodes 12, 15 and 20 with flags '2', 'A'
        /// and '0'; digit flags later count as straight vertices. The split removes empty entries,
        /// so every token has a last character.
        /// </summary>
        private bool ReadCXLPolyline(string polyStr, ref IMemPoly memPoly)
        {
            var points = new ArrayList();
            var arcFlags = new ArrayList();

            string[] poly;
            char[] paraSep = {' '};
            var s = polyStr;
            poly = s.Split(paraSep, StringSplitOptions.RemoveEmptyEntries);
            foreach (var str in poly)
            {
                var arcFlag = str[str.Length - 1];
                // A token with more than one trailing non-digit is still not an integer after one
                // character is trimmed, so Convert throws and GetSlabs logs the error.
                var i = Convert.ToInt32(char.IsDigit(arcFlag) ? str : str.Substring(0, str.Length - 1));
                var point = GetPoint(i);
                points.Add(point);
                arcFlags.Add(arcFlag);
            }

            return SetUCSPolygon(points, arcFlags, ref memPoly);
        }

        /// <summary>
        /// Sets the panel's UCS from the origin and the two 1000-unit axis ends, then converts
        /// every point into local coordinates before adding it as a vertex. The j counter keeps
        /// arcFlags aligned with points, which ReadCXLPolyline filled in the same order. Returns
        /// false without touching memPoly when no UCS is found.
        /// </summary>
        private bool SetUCSPolygon(ArrayList points, ArrayList arcFlags, ref IMemPoly memPoly)
        {
            CoordinateSystem ucs;
            var result = false;
            if (GetUCS(points, out ucs))
            {
                memPoly.SetUcs3P(new Point(ucs.Origin.X, ucs.Origin.Y, ucs.Origin.Z),
                    new Point(ucs.Origin.X + ucs.AxisX.X, ucs.Origin.Y + ucs.AxisX.Y, ucs.Origin.Z + ucs.AxisX.Z),
                    new Point(ucs.Origin.X + ucs.AxisY.X, ucs.Origin.Y + ucs.AxisY.Y, ucs.Origin.Z + ucs.AxisY.Z));
                // Matrix from global coordinates into the UCS, so points lying in the slab plane
                // get a local Z near zero.
                var ucsMatrix = MatrixFactory.ByCoordinateSystems(new CoordinateSystem(), ucs);
                var j = 0;
                foreach (Point p in points)
                {
                    var arcFlag = (char) arcFlags[j];
                    var p1 = ucsMatrix.Transform(new Point(p.X, p.Y, p.Z));
                    // 'A' marks the centre of a counter-clockwise arc and 'C' of a clockwise one.
                    // Any other flag, including a trailing digit, gives a straight vertex.
                    if (p1 != null)
                        memPoly.AddPolyVertex(
                            new Point(p1.X, p1.Y, p1.Z),
                            arcFlag == 'C'
                                ? NeutralFileIO.Data.Polygon3Dn.ArcStatus.Cw
                                : arcFlag == 'A' ? NeutralFileIO.Data.Polygon3Dn.ArcStatus.Ccw : NeutralFileIO.Data.Polygon3Dn.ArcStatus.NotArc);
                    j++;
                }
                result = true;
            }
            return result;
        }
    }
}
