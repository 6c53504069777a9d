/*
 * Reads a line-based neutral model file into the RawModel collections: points, grid lines, levels,
 * members with their cuts and holes, user-defined sections and model header values. Problems go
 * into a shared error list. LoadFrom3DnFile drives one StreamReader: a section title line switches
 * the current section, and every other line goes to ProcessNeutralFileSection. Simple sections are
 * handled one line at a time. The level, member, cut and hole readers pull further lines from the
 * same reader themselves and hand back the section title that ended their block. The line count
 * and the current line text are shared fields that these readers update, so error entries point at
 * the right place.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NeutralFileIO.Data;
using Tekla.Structures.Geometry3d;

namespace NeutralFileIO.NeutralFileImport
{
    /// <summary>
    /// Fills the model collections and lookups it inherits from RawModel (AddPoint, GetPoint,
    /// AddMember and similar) while parsing, and keeps parse progress in instance fields rather
    /// than passing it between methods.
    /// </summary>
    public class Import3DpModel : RawModel
    {
        /// <summary>
        /// Each entry's position in this array is the numeric value of NeutralFileSectionTitle, so
        /// entries cannot be reordered or inserted without renumbering the enum. GetSectionTitle
        /// compares without case and reads underscores as spaces, while
        /// IsLineNeutralFileSectionTitle needs the exact text.
        /// </summary>
        private static readonly string[] SectionTitles =
        {
            "VERSION",                               //0
            "MODEL DESCRIPTION",                     //1
            "PARAMETERS",                            //2
            "DESIGN GROUPS",                         //3
            "LAYERS",                                //4
            "JOINT COORDINATES",                     //5
            "GRID LINES",                            //6
            "LEVEL",                                 //7
            "DIMENSIONS",                            //8
            "LINEAR MEMBER",                         //9
            "CURVED MEMBER",                         //10
            "SLAB/PANEL",                            //11
            "END OPERATIONS",                        //12
            "CUT",                                   //13
            "HOLE",                                  //14
            "ACCESSORIES",                           //15
            "LOAD CASES",                            //16
            "JOINT LOADS",                           //17
            "MEMBER LOADS",                          //18
            "AREA LOAD",                             //19
            "LOAD COMBINATION",                      //20
            "FEA MODEL DEFINITION",                  //21
            "ANALYSIS BEGIN",                        //22
            "FEA MODEL DESCRIPTION",                 //23
            "ELEMENTS DATA",                         //24
            "SECTION PROPERTIES",                    //25
            "MATERIAL PROPERTIES",                   //26
            "SUPPORT CONDITIONS",                    //27
            "ELEMENT RELEASES",                      //28
            "LOAD CASE",                             //29
            "SUPPORT REACTIONS",                     //30
            "DISPLACEMENT",                          //31
            "ANALYSIS END",                          //32
            "DESIGN END FORCES",                     //33
            "SUPPORTS",                              //34
            "USER DEFINED SECTIONS",                 //35
            "MEMBER END FORCES",                     //36
            "ELEMENT NODES",                         //37
            "EFFECTIVE LENGTH",                      //38
            "FORCE FILTER",                          //39
            "ENDCON",                                //40
            "LINES",                                 //41
            "BOLT",                                  //42
            "JOIST",                                 //43
            "ASSEMBLY",                              //44
            "USER DEFINED ANALYSIS PROPERTIES",      //45
            "LOCAL MACRO",                           //46
            "EXTERNAL ANALYSIS BEGIN",               //47
            "ARCS",                                  //48
            "POLYLINE",                              //49
            "PARAMETERIZATION",                      //50
            "ICON_PAGE",                             //51
            "HELP_PAGE",                             //52
            "END_PAGE",                              //53
            "Deleted ITEMS",                         //54
            "PROFILE OVERRIDE"                       //55
        };
        /// <summary>
        /// Raw, untrimmed text of the most recently read line; error entries created outside the
        /// line-level helpers quote it.
        /// </summary>
        private string currentLine;
        /// <summary>
        /// Set by GetVersion; the file is rejected as soon as this turns true.
        /// </summary>
        private bool isArchive;
        /// <summary>
        /// One-based count of physical lines read so far, blank and comment lines included; it is
        /// reset at each load and used as the line position in every error entry.
        /// </summary>
        private int lineNumber;

        /// <summary>
        /// Sets the importer type and loads the profile and material conversion tables through
        /// RawModel before any file is read.
        /// </summary>
        public Import3DpModel()
        {
            FileImportType = ImportType.NeutralFile3Dp;
            SetProfileConversionStrings();
            SetMaterialConversionStrings();
        }

        /// <summary>
        /// True when a VERSION line contains the text Update File; only GetVersion sets it, so it
        /// keeps its earlier value until a VERSION line is read.
        /// </summary>
        public bool IsUpdateFile { get; private set; }

        /// <summary>
        /// Lists the sections whose lines are skipped with one warning per run. A new list is built
        /// on each access, and CheckForIgnoredSections tests membership with Contains.
        /// </summary>
        private List<NeutralFileSectionTitle> IgnoredNeutralFileSections
        {
            get
            {
                List<NeutralFileSectionTitle> ignoredList = new List<NeutralFileSectionTitle>();
                ignoredList.Add(NeutralFileSectionTitle.Parameters);
                ignoredList.Add(NeutralFileSectionTitle.DesignGroups);
                ignoredList.Add(NeutralFileSectionTitle.Layers);
                ignoredList.Add(NeutralFileSectionTitle.Dimensions);
                ignoredList.Add(NeutralFileSectionTitle.EffectiveLength);
                ignoredList.Add(NeutralFileSectionTitle.ForceFilter);
                ignoredList.Add(NeutralFileSectionTitle.Lines);
                ignoredList.Add(NeutralFileSectionTitle.UserDefinedAnalysisProperties);
                ignoredList.Add(NeutralFileSectionTitle.LocalMacro);
                ignoredList.Add(NeutralFileSectionTitle.ExternalAnalysisBegin);
                ignoredList.Add(NeutralFileSectionTitle.Arcs);
                ignoredList.Add(NeutralFileSectionTitle.Polyline);
                ignoredList.Add(NeutralFileSectionTitle.Parameterization);
                ignoredList.Add(NeutralFileSectionTitle.IconPage);
                ignoredList.Add(NeutralFileSectionTitle.HelpPage);
                ignoredList.Add(NeutralFileSectionTitle.EndPage);
                ignoredList.Add(NeutralFileSectionTitle.ProfileOverride);
                return ignoredList;
            }
        }

        /// <summary>
        /// Reads the file from the start with VERSION as the section in force before any title, so
        /// lines ahead of the first title are checked as version lines. Any exception is logged
        /// with the current line and rethrown, which stops the import; the reader is closed either
        /// way.
        /// </summary>
        public void LoadFrom3DnFile(string filePath, List<ReadFileError> errLog)
        {
            StreamReader sr = new StreamReader(filePath);
            lineNumber = 0;
            NeutralFileSectionTitle neutralFileSection = NeutralFileSectionTitle.Version;
            // The helpers append to ErrorLog, so pointing it at the caller's list puts every
            // warning and error where the caller can read them.
            ErrorLog = errLog;
            try
            {
                string lineI;
                while ((lineI = sr.ReadLine()) != null)
                {
                    lineNumber++;
                    // The comment marker is tested before trimming, so only a '*' in the very
                    // first column marks a comment line.
                    if (lineI.Length == 0 || lineI[0] == '*')
                    {
                        continue;
                    }
                    // The untrimmed text is kept for error reports, and parsing continues on the
                    // trimmed copy.
                    currentLine = lineI;
                    lineI = lineI.Trim();
                    // A recognised title only switches the section and is not passed to any
                    // handler; its data starts on the next line.
                    NeutralFileSectionTitle neutralFileSectionTitle = GetSectionTitle(lineI);
                    if (neutralFileSectionTitle != NeutralFileSectionTitle.NotFound)
                    {
                        neutralFileSection = neutralFileSectionTitle;
                        continue;
                    }
                    // Block readers consume lines past this one and return the title that stopped
                    // them, which becomes the section for the lines that follow.
                    neutralFileSection = ProcessNeutralFileSection(neutralFileSection, lineI, sr);
                }
                // Runs only after the whole file has been read without an exception.
                ResetUserDefinedProfTable();
            }
            catch (Exception e)
            {
                // The recorded line is currentLine, which the readers that fetch their own lines
                // keep updated, so the entry names the line being parsed when the exception was
                // raised.
                errLog.Add(new ReadFileError(lineNumber, currentLine, e.Message, ReadFileError.ErrorTypes.Error));
                throw;
            }
            finally
            {
                sr.Close();
            }
        }

        /// <summary>
        /// Matches the whole line against SectionTitles exactly and case-sensitively, with no
        /// trimming or underscore handling, unlike GetSectionTitle. The index of the match is cast
        /// to the enum. Only ReadLevels uses it, to find the end of its block.
        /// </summary>
        private static bool IsLineNeutralFileSectionTitle(string lineI, out NeutralFileSectionTitle neutralFileSectionTitle)
        {
            neutralFileSectionTitle = NeutralFileSectionTitle.NotFound;
            for (int j = 0; j < SectionTitles.Length; j++)
            {
                if (lineI != SectionTitles[j]) continue;
                neutralFileSectionTitle = (NeutralFileSectionTitle)j;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sets the end offsets from up to three ';'-separated numbers in x, y, z order; missing
        /// trailing parts leave those offsets as they were. For example, "10;-5" sets X to 10 and Y
        /// to -5 and leaves Z unchanged.
        /// </summary>
        private static void ProcessMemberBdxyzLine(LinearMember linearMember, string value)
        {
            string[] memberVal = value.Split(';');
            if (memberVal.Length > 0)
                linearMember.EndOffsetX = Convert.ToDouble(memberVal[0]);
            if (memberVal.Length > 1)
                linearMember.EndOffsetY = Convert.ToDouble(memberVal[1]);
            if (memberVal.Length > 2)
                linearMember.EndOffsetZ = Convert.ToDouble(memberVal[2]);
        }

        /// <summary>
        /// Handles only ARCPREC, stored as an integer count of segments per full circle. Any other
        /// key returns false, so the caller falls back to the general member keys.
        /// </summary>
        private static bool ProcessPolyMemberLInes(PolyMember polyMember, string valueLabel, string value)
        {
            bool returnVal = true;
            switch (valueLabel)
            {
                case "ARCPREC":
                    polyMember.NumSegmentsPerCircle = Convert.ToInt32(value);
                    break;
                default:
                    returnVal = false;
                    break;
            }
            return returnVal;
        }

        /// <summary>
        /// Covers the keys that linear and curved members share: MROT is read as a rotation value,
        /// and XYOFF as a pair of section offsets.
        /// </summary>
        private static bool ProcessExtrusionMemberLines(MemberExtrusion extrusionMember, string valueLabel, string value)
        {
            bool returnVal = true;
            switch (valueLabel)
            {
                case "MROT":
                    extrusionMember.SectionRotation = Convert.ToDouble(value);
                    break;
                case "XYOFF":
                    ProcessMemberXyOffsetLine(extrusionMember, value);
                    break;
                default:
                    returnVal = false;
                    break;
            }
            return returnVal;
        }

        /// <summary>
        /// Handles keys that apply only to panels. TOS is passed to SetVerticalAlign as an integer
        /// code, and PNLTYPE is kept as raw text.
        /// </summary>
        private static bool ProcessPanelMemberLines(PanelMember panMember, string valueLabel, string value)
        {
            bool returnVal = true;
            switch (valueLabel)
            {
                case "THICK":
                    panMember.Thickness = Convert.ToDouble(value);
                    break;
                case "ZOFF":
                    panMember.OffsetZ = Convert.ToDouble(value);
                    break;
                case "TOS":
                    panMember.SetVerticalAlign(Convert.ToInt32(value));
                    break;
                case "PNLTYPE":
                    panMember.PanelType = value;
                    break;
                default:
                    returnVal = false;
                    break;
            }
            return returnVal;
        }

        /// <summary>
        /// Fallback for keys common to every member type, tried last. Unknown keys fall through
        /// here and are dropped, because the caller discards the result. UUID is stored
        /// upper-cased.
        /// </summary>
        private static bool ProcessGeneralMemberLines(MemberBase member, string valueLabel, string value)
        {
            bool returnVal = true;
            switch (valueLabel)
            {
                case "MID":
                    member.MemberId = Convert.ToInt32(value);
                    break;
                case "UUID":
                    member.MemberUuid = value.ToUpper();
                    break;
                case "SIZE":
                    ProcessMemberSizeLine(member, value);
                    break;
                case "GRADE":
                    member.MemberGrade = value;
                    break;
                case "TOSIDE":
                    member.SetSectionAlignment(Convert.ToInt32(value));
                    break;
                case "ASSID":
                    member.AssemblyId = Convert.ToInt32(value);
                    break;
                case "USERATT":
                    member.SetUserAttributes(value);
                    break;
                default:
                    returnVal = false;
                    break;
            }
            return returnVal;
        }

        /// <summary>
        /// Start-side counterpart of ProcessMemberBdxyzLine: up to three ';'-separated numbers set
        /// the start offsets in x, y, z order.
        /// </summary>
        private static void ProcessMemberAdxyzLine(LinearMember linearMember, string value)
        {
            string[] memberVal = value.Split(';');
            if (memberVal.Length > 0)
                linearMember.StartOffsetX = Convert.ToDouble(memberVal[0]);
            if (memberVal.Length > 1)
                linearMember.StartOffsetY = Convert.ToDouble(memberVal[1]);
            if (memberVal.Length > 2)
                linearMember.StartOffsetZ = Convert.ToDouble(memberVal[2]);
        }

        /// <summary>
        /// Reads "x;y" into the section offsets; a value with only one part sets X alone.
        /// </summary>
        private static void ProcessMemberXyOffsetLine(MemberExtrusion extrusionMember, string value)
        {
            string[] memberVal = value.Split(';');
            if (memberVal.Length > 0)
                extrusionMember.SectionOffsetX = Convert.ToDouble(memberVal[0]);
            if (memberVal.Length > 1)
                extrusionMember.SectionOffsetY = Convert.ToDouble(memberVal[1]);
        }

        /// <summary>
        /// Splits at the first ';' into a code and a size. For example, "A1;B2" gives Code3Dp "A1"
        /// and MemberSize "B2". A value with no ';' becomes the whole size, and the code falls back
        /// to "00000".
        /// </summary>
        private static void ProcessMemberSizeLine(MemberBase member, string value)
        {
            int sepIndex;
            if ((sepIndex = value.IndexOf(';')) < 0)
            {
                member.MemberSize = value;
                member.Code3Dp = "00000";
                return;
            }
            member.MemberSize = value.Substring(sepIndex + 1);
            member.Code3Dp = value.Substring(0, sepIndex);
        }

        /// <summary>
        /// Creates one member object and returns it through every typed view that applies, leaving
        /// the rest null. Linear fills the base, extrusion and linear views; Panel fills base,
        /// polygon and panel; PolyMember fills base, extrusion, polygon and curved. Any other type
        /// leaves all six null. ProcessMemberDataLine uses these nulls to choose which key handlers
        /// run.
        /// </summary>
        private static void CreateMemberBaseInstances(MemberBase.MemberTypes memType, out MemberBase member,
                                                             out IMemPoly memPoly, out MemberExtrusion extrusionMember,
                                                             out PolyMember polyMember, out LinearMember linearMember,
                                                             out PanelMember panMember)
        {
            linearMember = null;
            member = null;
            extrusionMember = null;
            polyMember = null;
            memPoly = null;
            panMember = null;
            switch (memType)
            {
                case MemberBase.MemberTypes.Linear:
                    linearMember = CreateNewLinearMemberInstance(out member, out extrusionMember);
                    break;
                case MemberBase.MemberTypes.Panel:
                    panMember = CreateNewPanelMemberInstance(out member, out memPoly);
                    break;
                case MemberBase.MemberTypes.PolyMember:
                    polyMember = CreateNewPolyMemberInstance(out member, out extrusionMember, out memPoly);
                    break;
            }
        }

        /// <summary>
        /// The single PolyMember object is returned as the base member, the extrusion view and the
        /// polygon view.
        /// </summary>
        private static PolyMember CreateNewPolyMemberInstance(out MemberBase member, out MemberExtrusion extrusionMember,
                                                                     out IMemPoly memPoly)
        {
            PolyMember polyMember;
            member = polyMember = new PolyMember();
            extrusionMember = polyMember;
            memPoly = polyMember;
            return polyMember;
        }

        /// <summary>
        /// A panel has a polygon view but no extrusion view, so MROT and XYOFF never reach an
        /// extrusion handler for it.
        /// </summary>
        private static PanelMember CreateNewPanelMemberInstance(out MemberBase member, out IMemPoly memPoly)
        {
            PanelMember panMember;
            member = panMember = new PanelMember();
            memPoly = panMember;
            return panMember;
        }

        /// <summary>
        /// A linear member has no polygon view, so UCS and POLY keys fall through to the general
        /// handler and are dropped for it.
        /// </summary>
        private static LinearMember CreateNewLinearMemberInstance(out MemberBase member, out MemberExtrusion extrusionMember)
        {
            LinearMember linearMember;
            member = linearMember = new LinearMember();
            extrusionMember = linearMember;
            return linearMember;
        }

        /// <summary>
        /// Dispatch order matters. Ignored sections are tested first, then the single-line sections
        /// that keep the current section, and only then the block readers, whose return value may
        /// switch to a new section.
        /// </summary>
        private NeutralFileSectionTitle ProcessNeutralFileSection(NeutralFileSectionTitle currentNeutralFileSection,
                                                                         string lineI, StreamReader sr)
        {
            if (CheckForIgnoredSections(currentNeutralFileSection) ||
                ProcessGeneralNeutralFileSections(currentNeutralFileSection, lineI, sr))
            {
                return currentNeutralFileSection;
            }
            currentNeutralFileSection = ProcessCurrentNeutralFileSection(currentNeutralFileSection, lineI, sr);
            return currentNeutralFileSection;
        }

        /// <summary>
        /// Each case hands the first data line to a reader that keeps reading until the next title.
        /// A section with no case here falls through unchanged, so its line is dropped without the
        /// warning that ignored sections get.
        /// </summary>
        private NeutralFileSectionTitle ProcessCurrentNeutralFileSection(NeutralFileSectionTitle currentNeutralFileSection, string lineI,
                                                                                StreamReader sr)
        {
            switch (currentNeutralFileSection)
            {
                case NeutralFileSectionTitle.Level:
                    currentNeutralFileSection = ReadLevels(lineI, sr);
                    break;
                case NeutralFileSectionTitle.LinearMember:
                    //Evaluate its member type now
                    currentNeutralFileSection = ReadMember(MemberBase.MemberTypes.Linear, lineI, sr);
                    break;
                case NeutralFileSectionTitle.CurvedMember:
                    //Evaluate its member type now
                    currentNeutralFileSection = ReadMember(MemberBase.MemberTypes.PolyMember, lineI, sr);
                    break;
                case NeutralFileSectionTitle.SlabPanel:
                    //Evaluate its member type now
                    currentNeutralFileSection = ReadMember(MemberBase.MemberTypes.Panel, lineI, sr);
                    break;
                case NeutralFileSectionTitle.Cut:
                    // The numeric flag selects the operation type: 1 makes a cut and 0 makes a
                    // hole.
                    currentNeutralFileSection = ReadCutAndHole(1, lineI, sr);
                    break;
                case NeutralFileSectionTitle.Hole:
                    currentNeutralFileSection = ReadCutAndHole(0, lineI, sr);
                    break;
            }
            return currentNeutralFileSection;
        }

        /// <summary>
        /// Returns true when the line belongs to a section handled one line at a time. The section
        /// stays in force because more lines of the same kind may follow.
        /// </summary>
        private bool ProcessGeneralNeutralFileSections(NeutralFileSectionTitle currentNeutralFileSection, string lineI, StreamReader sr)
        {
            bool status = true;
            switch (currentNeutralFileSection)
            {
                case NeutralFileSectionTitle.Version:
                    GetVersion(lineI);
                    break;
                case NeutralFileSectionTitle.ModelDescription:
                    GetModelInformation(lineI);
                    break;
                case NeutralFileSectionTitle.UserDefinedSections:
                    GetUserDefinedSection(lineI, sr);
                    break;
                case NeutralFileSectionTitle.JointCoordinates:
                    GetCoordinate(lineI);
                    break;
                case NeutralFileSectionTitle.GridLines:
                    GetGridLine(lineI);
                    break;
                default:
                    status = false;
                    break;
            }
            return status;
        }

        /// <summary>
        /// Contains tests the enum value, so only titles listed in IgnoredNeutralFileSections are
        /// reported; IgnoreSection issues the warning.
        /// </summary>
        private bool CheckForIgnoredSections(NeutralFileSectionTitle currentNeutralFileSection)
        {
            bool status = IgnoredNeutralFileSections.Contains(currentNeutralFileSection);
            if (status)
            {
                IgnoreSection((int)currentNeutralFileSection);
            }
            return status;
        }

        /// <summary>
        /// Expects exactly four space-separated tokens, "id x y z". Any other count, or a number
        /// that fails to convert, is logged and the line is skipped without stopping the import.
        /// For example, "5 0 1000 250" adds point (0, 1000, 250) under id 5.
        /// </summary>
        private void GetCoordinate(string lineI)
        {
            string[] strs = lineI.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (strs.Length != 4)
            {
                ErrorLog.Add(new ReadFileError(lineNumber, lineI, Localization.GetText("albl_Expecting_ID_X_Y_Z"), ReadFileError.ErrorTypes.Error));
                return;
            }
            try
            {
                AddPoint(new Point(Convert.ToDouble(strs[1]), Convert.ToDouble(strs[2]), Convert.ToDouble(strs[3])), Convert.ToInt32(strs[0]));
            }
            catch (Exception)
            {
                ErrorLog.Add(new ReadFileError(lineNumber, lineI, Localization.GetText("albl_Format_error"), ReadFileError.ErrorTypes.Error));
            }
        }

        /// <summary>
        /// Expects "name startId endId". Fewer than three tokens throws and ends the import. An end
        /// token with a '/' after its first character is logged as a curved grid and skipped. For
        /// example, "A 1 2" adds grid line A between points 1 and 2.
        /// </summary>
        private void GetGridLine(string lineI)
        {
            string[] strs = lineI.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (strs.Length < 3)
                throw new InvalidDataException(Localization.GetText("albl_Grid_line_format_error"));
            // The start id is converted before the curved-grid test, so a bad start id throws even
            // on a line that would otherwise be skipped.
            int ptStrtId = Convert.ToInt32(strs[1]);
            if (strs[2].IndexOf('/') > 0)
            {
                ErrorLog.Add(new ReadFileError(lineNumber, lineI, Localization.GetText("albl_Curved_grid_ignored"), ReadFileError.ErrorTypes.Warning));
                return;
            }
            int ptEndId = Convert.ToInt32(strs[2]);
            AddGridLine(new GridLine(strs[0], GetPoint(ptStrtId), GetPoint(ptEndId)));
        }

        /// <summary>
        /// The helper returns true on failure, so a line without '=' is logged there and then
        /// ignored here.
        /// </summary>
        private void GetModelInformation(string lineI)
        {
            if (GetEqualsSeparatedValues(lineI, out string keyName, out string keyValue)) return;
            GetModelInformation(keyName, keyValue);
        }

        /// <summary>
        /// Keys must match exactly, in upper case, as listed; any other key is ignored without a
        /// log entry.
        /// </summary>
        private void GetModelInformation(string keyName, string keyValue)
        {
            switch (keyName)
            {
                case "NAME":
                    ModelName = keyValue;
                    break;
                case "DESC":
                    ModelDescription = keyValue;
                    break;
                case "CLIENT":
                    ModelClient = keyValue;
                    break;
                case "CONTRACT NO":
                    ModelContractNo = keyValue;
                    break;
                case "LOCATION":
                    ModelLocation = keyValue;
                    break;
                case "DESIGNER":
                    ModelDesigner = keyValue;
                    break;
                case "MODEL UNIT":
                    ModelUnit = keyValue;
                    break;
                case "COUNTRY":
                    ModelCountry = keyValue;
                    break;
            }
        }

        /// <summary>
        /// Splits at the first '=' only and trims both sides, so a value may itself contain '='.
        /// For example, "NAME = A=B" gives key NAME and value "A=B". With no '=' present, it
        /// returns true and leaves both outputs empty.
        /// </summary>
        private bool GetEqualsSeparatedValues(string lineI, out string keyName, out string keyValue)
        {
            keyName = string.Empty;
            keyValue = string.Empty;
            if (CheckForMissingEqualsSymbol(lineI)) return true;
            int equalsIndex = lineI.IndexOf('=');
            keyName = lineI.Substring(0, equalsIndex).Trim();
            keyValue = lineI.Substring(equalsIndex + 1).Trim();
            return false;
        }

        /// <summary>
        /// Logs the missing '=' as an error at the current line number and returns true so the
        /// caller can stop.
        /// </summary>
        private bool CheckForMissingEqualsSymbol(string lineI)
        {
            int equalsPos = lineI.IndexOf('=');
            if (equalsPos < 0)
            {
                ErrorLog.Add(new ReadFileError(lineNumber, lineI, Localization.GetText("albl_Missing_symbol") + " =", ReadFileError.ErrorTypes.Error));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Compares titles after turning '_' into spaces and upper-casing both sides, so
        /// "linear_member" matches LINEAR MEMBER. The line is not trimmed here, so a raw line
        /// passed by a block reader is recognised only when it has no surrounding spaces.
        /// </summary>
        private NeutralFileSectionTitle GetSectionTitle(string line)
        {
            string baseFileSectionTitle = line.Replace('_', ' ');
            baseFileSectionTitle = baseFileSectionTitle.ToUpper();
            for (int j = 0; j < SectionTitles.Length; j++)
            {
                if (string.CompareOrdinal(baseFileSectionTitle, SectionTitles[j].Replace('_', ' ').ToUpper()) == 0)
                {
                    return (NeutralFileSectionTitle)j;
                }
            }
            return NeutralFileSectionTitle.NotFound;
        }

        /// <summary>
        /// Splits the line at its first two commas into a quoted name, a shape keyword and the
        /// parameters, so any later commas stay in the parameter string. For example, '"S1",
        /// SHAPE=RECT, D=300,B=150' gives name S1, keyword RECT and parameters ' D=300,B=150'. A
        /// line with fewer than two commas makes Substring throw, which ends the import.
        /// </summary>
        private void GetUserDefinedSection(string lineI, StreamReader sr)
        {
            string profileName = string.Empty;
            int commaPos = lineI.IndexOf(',');
            string fN = lineI.Substring(0, commaPos);
            string currentUserDefSection = fN.Trim('"');
            string userDefinedSectionBase = lineI.Substring(commaPos + 1);
            commaPos = userDefinedSectionBase.IndexOf(',');
            string shapKW = userDefinedSectionBase.Substring(0, commaPos);
            string pStr = userDefinedSectionBase.Substring(commaPos + 1);
            // Anything up to an '=' in the keyword part is dropped, so both "SHAPE=RECT" and
            // "RECT" give RECT.
            int equalsPos = shapKW.IndexOf('=');
            if (equalsPos > 0)
                shapKW = shapKW.Substring(equalsPos + 1);
            shapKW = shapKW.Trim();
            if (string.CompareOrdinal(shapKW.ToUpper(), "POLYGON") == 0) //For polygon shapes, use existing userdefined profiles
            {
                // Polygon sections are not built from their parameters. Instead, the name,
                // prefixed with '$' and paired with the code "00000", is looked up in the customer
                // profile table, and a failed lookup is only logged.
                if (CustomerProfTable != null)
                    profileName = CustomerProfTable.GetTsProfileName("$" + currentUserDefSection, "00000",
                                                    out _, out _, out _);
                if (string.IsNullOrEmpty(profileName))
                {
                    ErrorLog.Add(new ReadFileError(lineNumber, lineI, Localization.GetText("albl_POLYGON_section_cannot_be_mapped"), ReadFileError.ErrorTypes.Error));
                }
                // A trailing ';' marks a continuation, so following lines are read and discarded
                // until one does not end with ';' or the file ends.
                while (lineI[lineI.Length - 1] == ';')
                {
                    lineI = sr.ReadLine();
                    if (lineI == null)
                        return;
                }
                return;
            }
            // When UserProfile cannot build a section, the error is logged and a fixed rectangular
            // placeholder is added under the same name, so the name is still added.
            try
            {
                AdduserDefinedSection(new UserProfile(currentUserDefSection, shapKW, pStr));
            }
            catch (Exception)
            {
                ErrorLog.Add(new ReadFileError(lineNumber, lineI, Localization.GetText("albl_Cannot_convert_section_Dummy_section_added"), ReadFileError.ErrorTypes.Error));
                AdduserDefinedSection(new UserProfile(currentUserDefSection, "rect", "D=200,B=100"));
            }
        }

        /// <summary>
        /// A version line must start with a number followed by a space; otherwise the import stops.
        /// The rest of the line is searched case-sensitively: Update File sets IsUpdateFile, and
        /// Archive rejects the file. Every non-title line in the VERSION section passes through
        /// here.
        /// </summary>
        private void GetVersion(string lineText)
        {
            string line = lineText.Trim();
            int vPos = line.IndexOf(' ');
            if (vPos < 0 || !double.TryParse(line.Substring(0, vPos), out _))
            {
                throw new InvalidDataException(Localization.GetText("albl_Invalid_file_format_missing_version_number"));
            }

            // The > 0 tests hold whenever the text appears, because the leading number occupies
            // position 0.
            isArchive = line.IndexOf("Archive", StringComparison.Ordinal) > 0;
            IsUpdateFile = line.IndexOf("Update File", StringComparison.Ordinal) > 0;
            if (isArchive)
            {
                throw new InvalidDataException(Localization.GetText("albl_Cannot_import_3Design_Archive_file_Please_export_the_model_in_neutral_file_format"));
            }
        }

        /// <summary>
        /// Skips the warning when the latest error entry already names this title, so a run of
        /// lines in one ignored section yields a single warning instead of one per line.
        /// </summary>
        private void IgnoreSection(int titleId)
        {
            if (ErrorLog.Count == 0 || ErrorLog[ErrorLog.Count - 1].LineContent != SectionTitles[titleId])
                ErrorLog.Add(new ReadFileError(lineNumber, SectionTitles[titleId], Localization.GetText("albl_Section_ignored"), ReadFileError.ErrorTypes.Warning));
        }

        /// <summary>
        /// Collects key=value lines into one cut or hole until a section title or end of file, then
        /// attaches it to the member found by ParentMemberId. An invalid result is dropped without
        /// a log entry, and at end of file the return value is NotFound.
        /// </summary>
        private NeutralFileSectionTitle ReadCutAndHole(int cut1Hole0, string lineI, StreamReader reader)
        {
            CutHole cutOrHole = new CutHole(cut1Hole0 == 1 ? MemberOperationsBase.MemberOperationType.Cut
                                                           : MemberOperationsBase.MemberOperationType.Hole);
            NeutralFileSectionTitle neutralFileSection = GetSectionTitle(lineI);
            while (neutralFileSection == NeutralFileSectionTitle.NotFound)
            {
                // Only lines with exactly one '=' are used; all other lines are skipped.
                string[] kv = lineI.Split('=');
                if (kv.Length == 2)
                {
                    string value = kv[1].Trim();
                    string key = kv[0].Trim();
                    ProcessCutAndHoleData(key, cutOrHole, value, kv);
                }
                lineI = ReadNextLine(reader);
                if (lineI == null) break;
                neutralFileSection = GetSectionTitle(lineI);
            }
            if (cutOrHole.IsValid())
            {
                MemberBase member = SearchMember(cutOrHole.ParentMemberId);
                if (member == null)
                {
                    // currentLine now holds the title or final line that closed the block, so the
                    // error entry points there rather than at the PARENT line.
                    ErrorLog.Add(new ReadFileError(lineNumber, currentLine, Localization.GetText("albl_Cannot_find_parent_member"), ReadFileError.ErrorTypes.Error));
                }
                else
                {
                    member.AddMemberOperation(cutOrHole);
                }
            }
            return neutralFileSection;
        }

        /// <summary>
        /// Unknown keys are ignored. UCS and PROFILE take the raw right-hand side, because ReadUCS
        /// and ReadPolyline split on spaces and drop empty parts themselves. UCS needs three point
        /// ids.
        /// </summary>
        private void ProcessCutAndHoleData(string key, CutHole cutOrHole, string value, string[] kv)
        {
            switch (key)
            {
                case "OWNER_CONID":
                    cutOrHole.OwnerConnectionId = Convert.ToInt32(value);
                    break;
                case "PARENT":
                    CutHole.ProcessParentLine(cutOrHole, value);
                    break;
                case "DEPTH":
                    cutOrHole.Depth = Convert.ToDouble(value);
                    break;
                case "UCS":
                    Point[] pts2 = ReadUCS(kv[1]);
                    cutOrHole.SetUcs3P(pts2[0], pts2[1], pts2[2]);
                    break;
                case "PROFILE":
                    ReadPolyline(kv[1], cutOrHole);
                    break;
                case "NUMHOLE":
                    CutHole.ProcessNumHoleLine(cutOrHole, value);
                    break;
                case "PITCH":
                    CutHole.ProcessPitchLine(cutOrHole, value);
                    break;
                case "CUT_AGAINST_MEM":
                    CutHole.ProcessCutAgainstMemberLine(cutOrHole, value);
                    break;
            }
        }

        /// <summary>
        /// The first data line must be a level count from 1 to 450. Each later line with two or
        /// more tokens adds a level named by its first token, with the number in its last token.
        /// Lines past the count are skipped until a title ends the block. For example, "2", "L1 0",
        /// "L2 3000" add L1 at 0 and L2 at 3000. Reaching end of file here throws, so LEVEL cannot
        /// be the last section.
        /// </summary>
        private NeutralFileSectionTitle ReadLevels(string firstLine, StreamReader sr)
        {
            int numberOfLevels = -1;
            int numCurrLev = 0;
            for (string line = firstLine; line != null; line = ReadNextLine(sr))
            {
                if (line.Length == 0 || line[0] == '*') continue;
                currentLine = line;
                // This title check uses the exact match, so a title written in another case or
                // with underscores in place of spaces does not end the block here.
                if (IsLineNeutralFileSectionTitle(line, out NeutralFileSectionTitle neutralFileSectionTitle))
                    return neutralFileSectionTitle;
                string[] keys = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // The count line has a single token, so it sets the count but adds no level.
                if (numberOfLevels == -1)
                    numberOfLevels = GetNumberOfLevels(keys);

                if (numberOfLevels < 1) continue;
                if (numCurrLev >= numberOfLevels) continue;
                if (keys.Length >= 2)
                {
                    string levelKey = keys[0];
                    // Tokens between the first and the last are ignored.
                    double levelValue = Convert.ToDouble(keys[keys.Length - 1]);
                    AddLevel(levelKey, levelValue);
                    numCurrLev++;
                }
            }
            //Premature end of file
            {
                throw new InvalidDataException(Localization.GetText("Premature end of file"));
            }
        }

        /// <summary>
        /// Throws unless the line is a single integer from 1 to 450, which ends the import.
        /// </summary>
        private int GetNumberOfLevels(string[] strings)
        {
            if(strings.Length != 1)
            {
                throw new InvalidDataException(Localization.GetText("albl_Expecting_number_of_levels_here"));
            }
            int numberOfLevels = Convert.ToInt32(strings[0]);
            if (numberOfLevels < 1 || numberOfLevels > 450)
                throw new ArgumentOutOfRangeException(Localization.GetText("albl_Number_of_levels_out_of_range"));
            return numberOfLevels;
        }

        /// <summary>
        /// Reads a single member whose block runs from the line after its section title to the next
        /// title, so each member needs its own title line. Lines with text on both sides of '=' are
        /// dispatched by key. At a title, the member is added if IsValid or a format error is
        /// logged, and the title is returned as the new section. End of file does the same and
        /// returns MaxId.
        /// </summary>
        private NeutralFileSectionTitle ReadMember(MemberBase.MemberTypes memType, string lineI, StreamReader sr)
        {
            CreateMemberBaseInstances(memType, out MemberBase member, out IMemPoly memPoly, out MemberExtrusion extrusionMember,
                                      out PolyMember polyMember, out LinearMember linearMember, out PanelMember panMember);
            
            while (lineI != null)
            {
                string[] keys = lineI.Split(new[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                // A single piece means no '=', or an '=' with nothing on one side; such a line is
                // either a title or skipped.
                if (keys.Length == 1)
                {
                    NeutralFileSectionTitle neutralFileSection = GetSectionTitle(lineI);
                    if (neutralFileSection != NeutralFileSectionTitle.NotFound)
                    {
                        if (member != null && member.IsValid)
                        {
                            AddMember(member);
                        }
                        else
                        {
                            ErrorLog.Add(new ReadFileError(lineNumber, lineI, Localization.GetText("albl_Member_format_error"), ReadFileError.ErrorTypes.Error));
                        }
                        return neutralFileSection;
                    }
                }
                else
                {
                    ProcessMemberDataLine(keys, member, extrusionMember, linearMember, polyMember, memPoly, panMember);
                }
                lineI = GetNextLine(sr);
            }
            //for the last item
            if (member != null && member.IsValid)
            {
                AddMember(member);
            }
            else
            {
                ErrorLog.Add(new ReadFileError(lineNumber, null, Localization.GetText("albl_Premature_end_of_file"), ReadFileError.ErrorTypes.Error));
            }
            // The file is exhausted, so the main loop ends at its next read whatever section this
            // sets.
            return NeutralFileSectionTitle.MaxId;
        }

        /// <summary>
        /// Returns the next line that is non-empty and does not start with '*', or null at end of
        /// file. Every physical line read, skipped ones included, advances lineNumber and replaces
        /// currentLine.
        /// </summary>
        private string GetNextLine(StreamReader sr)
        {
            string lineToReturn;
            do
            {
                lineToReturn = sr.ReadLine();
                if (lineToReturn == null)
                    break;
                lineNumber++;
                currentLine = lineToReturn;
            } while (lineToReturn.Length <= 0 || lineToReturn[0] == '*');
            return lineToReturn;
        }

        /// <summary>
        /// Keys for linear members only, tried first. TAPER is kept as raw text.
        /// </summary>
        private bool ProcessLinearMemberLines(LinearMember linearMember, string valueLabel, string value)
        {
            bool returnVal = true;
            switch (valueLabel)
            {
                case "ADXYZ":
                    ProcessMemberAdxyzLine(linearMember, value);
                    break;
                case "BDXYZ":
                    ProcessMemberBdxyzLine(linearMember, value);
                    break;
                case "START/END":
                    ProcessMemberStartEndLine(linearMember, value);
                    break;
                case "TAPER":
                    linearMember.TaperString = value;
                    break;
                default:
                    returnVal = false;
                    break;
            }
            return returnVal;
        }

        /// <summary>
        /// Handlers are tried from most specific to general, and the first that accepts the key
        /// wins, so a key listed in two handlers goes to the earlier one. A null view skips its
        /// handler, which limits each key to the member types that have that view.
        /// </summary>
        private void ProcessMemberDataLine(string[] keys, MemberBase member, MemberExtrusion extrusionMember, LinearMember linearMember,
                                                  PolyMember polyMember, IMemPoly memPoly, PanelMember panMember)
        {
            string key = keys[0].Trim();
            string value = keys[1].Trim();
            bool recognized = linearMember != null && ProcessLinearMemberLines(linearMember, key, value);
            recognized = recognized || (panMember != null && ProcessPanelMemberLines(panMember, key, value));
            recognized = recognized || (extrusionMember != null && ProcessExtrusionMemberLines(extrusionMember, key, value));
            recognized = recognized || (memPoly != null && ProcessMemPolyLines(memPoly, key, value));
            recognized = recognized || (polyMember != null && ProcessPolyMemberLInes(polyMember, key, value));
            if (!recognized)
                ProcessGeneralMemberLines(member, key, value);
        }

        /// <summary>
        /// Polygon keys for panels and curved members: UCS sets the local system from three point
        /// ids, and POLY adds the outline vertices.
        /// </summary>
        private bool ProcessMemPolyLines(IMemPoly memPoly, string valueLabel, string value)
        {
            bool returnVal = true;
            switch (valueLabel)
            {
                case "UCS":
                    ProcessMemberUCSLine(memPoly, value);
                    break;
                case "POLY":
                    ReadPolyline(value, memPoly);
                    break;
                default:
                    returnVal = false;
                    break;
            }
            return returnVal;
        }

        /// <summary>
        /// The WORLD keyword, in any case, is rejected with an exception that ends the import; only
        /// three point ids are accepted.
        /// </summary>
        private void ProcessMemberUCSLine(IMemPoly memPoly, string value)
        {
            if (string.Compare(value, "WORLD", StringComparison.OrdinalIgnoreCase) == 0)
            {
                throw new InvalidDataException(Localization.GetText("albl_Invalid_UCS_keyword_c") + " WORLD");
            }
            Point[] pts = ReadUCS(value);
            memPoly.SetUcs3P(pts[0], pts[1], pts[2]);
        }

        /// <summary>
        /// Expects "startId endId" separated by spaces. For example, "3 8" sets the start at point
        /// 3 and the end at point 8, and records 3 as the start node number. Fewer than two ids
        /// throws.
        /// </summary>
        private void ProcessMemberStartEndLine(LinearMember linearMember, string value)
        {
            string[] endPointsStr = value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            linearMember.MemberStart = GetPoint(Convert.ToInt32(endPointsStr[0]));
            linearMember.StartNodeNumber = Convert.ToInt32(endPointsStr[0]);
            linearMember.MemberEnd = GetPoint(Convert.ToInt32(endPointsStr[1]));
        }

        /// <summary>
        /// Skips blank lines and lines starting with '*' as GetNextLine does, counting every line
        /// read, and returns null at end of file.
        /// </summary>
        private string ReadNextLine(StreamReader sr)
        {
            string line;
            do
            {
                line = sr.ReadLine();
                if (line == null)
                    return null;
                lineNumber++;
                currentLine = line;
            } while (string.IsNullOrEmpty(line) || line[0] == '*');
            return line;
        }

        /// <summary>
        /// Each token is a point id with an optional trailing letter. 'A' marks the centre of a
        /// counter-clockwise arc, 'C' of a clockwise one, and any other letter gives a plain point. For
        /// example, "12A" gives point 12 as an arc centre, and "7" gives point 7 as a plain point.
        /// </summary>
        private void ReadPolyline(string polyStr, IMemPoly memPoly)
        {
            // Vertices are added in token order, each point looked up through GetPoint.
            string[] pointList = polyStr.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            for (int pt = 0; pt < pointList.Length; pt++)
            {
                // A digit in the last position means no letter was given and the whole token is
                // the id. Otherwise the last character is cut off before conversion, so a token
                // that is only a letter fails to convert and throws.
                char arcCode = pointList[pt][pointList[pt].Length - 1];
                int pointId = Convert.ToInt32(char.IsDigit(arcCode) ? pointList[pt] : pointList[pt].Substring(0, pointList[pt].Length - 1));
                memPoly.AddPolyVertex(GetPoint(pointId), arcCode == 'C' ? Polygon3Dn.ArcStatus.Cw :
                    arcCode == 'A' ? Polygon3Dn.ArcStatus.Ccw : Polygon3Dn.ArcStatus.NotArc);
            }
        }

        /// <summary>
        /// Converts the first three space-separated ids to points, in order, for SetUcs3P. Extra
        /// ids are ignored, and fewer than three throw.
        /// </summary>
        private Point[] ReadUCS(string ucs3DpString)
        {
            Point[] pts = new Point[3];
            string[] ptUCS = ucs3DpString.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            pts[0] = GetPoint(Convert.ToInt32(ptUCS[0]));
            pts[1] = GetPoint(Convert.ToInt32(ptUCS[1]));
            pts[2] = GetPoint(Convert.ToInt32(ptUCS[2]));
            return pts;
        }

        /// <summary>
        /// The values are the indices of SectionTitles; titles with no member here are read and dropped.
        /// NotFound marks a line that is not a section title. MaxId is returned only when a member
        /// block reaches the end of file.
        /// </summary>
        private enum NeutralFileSectionTitle
        {
            Version,
            ModelDescription,
            Parameters,
            DesignGroups,
            Layers,
            JointCoordinates,
            GridLines,
            Level,
            Dimensions,
            LinearMember,
            CurvedMember,
            SlabPanel,
            /// <summary>
            /// Cut and every later member are pinned to their array index, because several titles
            /// before them have no enum member.
            /// </summary>
            Cut = 13,
            Hole = 14,
            UserDefinedSections = 35,
            EffectiveLength = 38,
            ForceFilter = 39,
            Lines = 41,
            UserDefinedAnalysisProperties = 45,
            LocalMacro = 46,
            ExternalAnalysisBegin = 47,
            Arcs = 48,
            Polyline = 49,
            Parameterization = 50,
            IconPage = 51,
            HelpPage = 52,
            EndPage = 53,
            ProfileOverride = 55,
            MaxId,
            NotFound
        }
    }
}
