/*
 * Converts dimension rule settings between a RuleData object and an XML rule file whose root
 * element is named rule. SaveRuleToFile writes three sections, selection, position and settings,
 * choosing which optional elements to emit from the flags on MainForm.ModelBehavior at save time.
 * LoadRuleFromFile streams the file once and hands every node to four reader methods, each of
 * which picks out the element names it knows no matter which section holds them. Enum values
 * travel as their names, booleans as lowercase text and distances as invariant-culture millimeter
 * strings, so each writer and its reader must agree on the same format. The two combine enums
 * share one element and are translated in each direction by a pair of helper methods.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml;
using Tekla.Structures.Datatype;

namespace DrawingDimensionTool_RuleCreator
{
    public class RuleManager
    {
        // ## Private variables ##
        private MainForm _mainForm;
        /// <summary>
        /// Rule held by this manager; the load and save methods work on the RuleData passed to
        /// them, which need not be this instance.
        /// </summary>
        private RuleData _ruleData;
        // ## Public variables ##
        public MainForm MainForm
        {
            get { return _mainForm; }
            set { _mainForm = value; }
        }

        /// <summary>
        /// Exposes the manager's own rule; replacing it here does not affect a RuleData already
        /// handed to LoadRuleFromFile or SaveRuleToFile.
        /// </summary>
        public RuleData RuleData
        {
            get { return _ruleData; }
            set { _ruleData = value; }
        }

        /// <summary>
        /// Keeps the form because the save path reads its ModelBehavior flags and dereferences it,
        /// and starts with a fresh RuleData so the property is not null right after construction.
        /// </summary>
        public RuleManager(MainForm mainForm)
        {
            MainForm = mainForm;
            RuleData = new RuleData();
        }

        /// <summary>
        /// Gets the combine xml element value.
        /// </summary>
        /// <param name="holesSelected">if set to <c>true</c> [holes selected].</param>
        /// <param name="ruleData">The rule data.</param>
        /// <returns>System.String.</returns>
        string GetCombineXmlElementValue(bool holesSelected, RuleData ruleData)
        {
            // Maps one of the two combine enums to the single text written in the combine element;
            // if the chosen enum holds a value none of the cases name, the value set here is
            // returned unchanged.
            string combineOptionValue = "";
            // The flag picks which enum is saved, so a file carries only one of the two; for
            // example with holes chosen and CombineOnOneLineHoles set to OnlySameSize the element
            // gets the name of HolesSameSize.
            if (holesSelected)
            {
                switch (ruleData.CombineOnOneLineHoles)
                {
                    case Constants.CombineOnOneLineHoles.All:
                        combineOptionValue = Constants.CombineXMLElementValues.HolesAll.ToString();
                        break;
                    case Constants.CombineOnOneLineHoles.OnlySameSize:
                        combineOptionValue = Constants.CombineXMLElementValues.HolesSameSize.ToString();
                        break;
                    case Constants.CombineOnOneLineHoles.CutPartName:
                        combineOptionValue = Constants.CombineXMLElementValues.HolesCutpartName.ToString();
                        break;
                    // Both No options map to the shared None text, which is why SetCombineValue
                    // resets both enums when it reads None.
                    case Constants.CombineOnOneLineHoles.No:
                        combineOptionValue = Constants.CombineXMLElementValues.None.ToString();
                        break;
                }
            }
            else
            {
                // With holes not selected the objects enum is used, for example PositionNumber
                // becomes the name of ObjectsPositionNumber.
                switch (ruleData.CombineOnOneLineObjects)
                {
                    case Constants.CombineOnOneLineObjects.All:
                        combineOptionValue = Constants.CombineXMLElementValues.ObjectsAll.ToString();
                        break;
                    case Constants.CombineOnOneLineObjects.Name:
                        combineOptionValue = Constants.CombineXMLElementValues.ObjectsName.ToString();
                        break;
                    case Constants.CombineOnOneLineObjects.PositionNumber:
                        combineOptionValue = Constants.CombineXMLElementValues.ObjectsPositionNumber.ToString();
                        break;
                    case Constants.CombineOnOneLineObjects.No:
                        combineOptionValue = Constants.CombineXMLElementValues.None.ToString();
                        break;
                }
            }
            return combineOptionValue;
        }

        /// <summary>
        /// Sets the combine value.
        /// </summary>
        /// <param name="combine">The combine.</param>
        /// <param name="ruleData">The rule data.</param>
        void SetCombineValue(string combine, RuleData ruleData)
        {
            // Inverse of GetCombineXmlElementValue: None clears both enums to No, while every
            // other value sets only the enum its name belongs to and leaves the other as it was,
            // so reading HolesAll keeps whatever object option the RuleData already held. Text
            // matching no name changes nothing.
            if (combine == Constants.CombineXMLElementValues.None.ToString())
            {
                ruleData.CombineOnOneLineObjects = Constants.CombineOnOneLineObjects.No;
                ruleData.CombineOnOneLineHoles = Constants.CombineOnOneLineHoles.No;
            }
            else if (combine == Constants.CombineXMLElementValues.ObjectsAll.ToString())
            {
                ruleData.CombineOnOneLineObjects = Constants.CombineOnOneLineObjects.All;
            }
            else if (combine == Constants.CombineXMLElementValues.ObjectsName.ToString())
            {
                ruleData.CombineOnOneLineObjects = Constants.CombineOnOneLineObjects.Name;
            }
            else if (combine == Constants.CombineXMLElementValues.ObjectsPositionNumber.ToString())
            {
                ruleData.CombineOnOneLineObjects = Constants.CombineOnOneLineObjects.PositionNumber;
            }
            else if (combine == Constants.CombineXMLElementValues.HolesAll.ToString())
            {
                ruleData.CombineOnOneLineHoles = Constants.CombineOnOneLineHoles.All;
            }
            else if (combine == Constants.CombineXMLElementValues.HolesSameSize.ToString())
            {
                ruleData.CombineOnOneLineHoles = Constants.CombineOnOneLineHoles.OnlySameSize;
            }
            else if (combine == Constants.CombineXMLElementValues.HolesCutpartName.ToString())
            {
                ruleData.CombineOnOneLineHoles = Constants.CombineOnOneLineHoles.CutPartName;
            }
        }
        /// <summary>
        /// Reads the selection values.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="ruleData">The rule data.</param>
        void ReadSelectionValues(XmlReader reader, RuleData ruleData)
        {
            // Each reader checks the node type itself because LoadRuleFromFile passes every node
            // to all four readers in turn, and an earlier reader may already have moved off the
            // element with a ReadElementContentAs call.
            if (reader.NodeType == XmlNodeType.Element)
            {
                string value;
                switch (reader.Name)
                {
                    case "selection":
                        // GetAttribute leaves the reader on the selection element, so the next
                        // Read in the load loop steps into its children such as filterName. The
                        // type is compared by exact, case-sensitive enum name, and an unknown name
                        // leaves WhatIsDimensioned unchanged.
                        value = reader.GetAttribute("type");
                        if (value == Constants.WhatIsDimensioned.OverallDimensions.ToString())
                        {
                            ruleData.WhatIsDimensioned = Constants.WhatIsDimensioned.OverallDimensions;
                        }
                        else if (value == Constants.WhatIsDimensioned.EdgeShape.ToString())
                        {
                            ruleData.WhatIsDimensioned = Constants.WhatIsDimensioned.EdgeShape;
                        }
                        else if (value == Constants.WhatIsDimensioned.SecondaryParts.ToString())
                        {
                            ruleData.WhatIsDimensioned = Constants.WhatIsDimensioned.SecondaryParts;
                        }
                        else if (value == Constants.WhatIsDimensioned.Holes.ToString())
                        {
                            ruleData.WhatIsDimensioned = Constants.WhatIsDimensioned.Holes;
                        }
                        else if (value == Constants.WhatIsDimensioned.Recesses.ToString())
                        {
                            ruleData.WhatIsDimensioned = Constants.WhatIsDimensioned.Recesses;
                        }
                        else if (value == Constants.WhatIsDimensioned.DistanceToGrid.ToString())
                        {
                            ruleData.WhatIsDimensioned = Constants.WhatIsDimensioned.DistanceToGrid;
                        }
                        else if (value == Constants.WhatIsDimensioned.Filter.ToString())
                        {
                            ruleData.WhatIsDimensioned = Constants.WhatIsDimensioned.Filter;
                        }

                        break;
                    case "filterName":
                        // Reading a filterName marks the name as valid, which WriteSelectionValues
                        // later uses to keep writing it for holes or recesses rules.
                        ruleData.DrawingViewFilterName = reader.ReadElementContentAsString();
                        ruleData.IsDrawingViewFilterNameValid = true;

                        break;
                }
            }
        }

        /// <summary>
        /// Reads the position values.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="ruleData">The rule data.</param>
        void ReadPositionValues(XmlReader reader, RuleData ruleData)
        {
            // Position elements are matched by name alone; the surrounding position element itself
            // falls through the switch and is just stepped into.
            if (reader.NodeType == XmlNodeType.Element)
            {
                switch (reader.Name)
                {
                    case "selectionArea":
                        // ReadElementContentAsString consumes the whole element and leaves the
                        // reader on the node after its end tag; the area text must match an enum
                        // name exactly or the current value is kept.
                        string area = reader.ReadElementContentAsString();
                        if (area == Constants.CastUnitAreaSelection.Whole.ToString())
                        {
                            ruleData.CastUnitAreaSelection = Constants.CastUnitAreaSelection.Whole;
                        }
                        else if (area == Constants.CastUnitAreaSelection.UpperHalf.ToString())
                        {
                            ruleData.CastUnitAreaSelection = Constants.CastUnitAreaSelection.UpperHalf;
                        }
                        else if (area == Constants.CastUnitAreaSelection.LowerHalf.ToString())
                        {
                            ruleData.CastUnitAreaSelection = Constants.CastUnitAreaSelection.LowerHalf;
                        }
                        else if (area == Constants.CastUnitAreaSelection.RightHalf.ToString())
                        {
                            ruleData.CastUnitAreaSelection = Constants.CastUnitAreaSelection.RightHalf;
                        }
                        else if (area == Constants.CastUnitAreaSelection.LeftHalf.ToString())
                        {
                            ruleData.CastUnitAreaSelection = Constants.CastUnitAreaSelection.LeftHalf;
                        }
                        break;
                    case "placing":
                        string placingType = reader.ReadElementContentAsString();
                        // Placings are appended, not replaced, so entries already in the list
                        // stay, and an entry is added only while the list holds four or fewer;
                        // with four present a fifth is still added, after which further placing
                        // elements are read but dropped. Unknown names add nothing.
                        if (ruleData.DimensionLinePlacing.Count <= 4)
                        {
                            if (placingType == Constants.DimensionLinePlacing.Below.ToString())
                            {
                                ruleData.DimensionLinePlacing.Add(Constants.DimensionLinePlacing.Below);
                            }
                            else if (placingType == Constants.DimensionLinePlacing.Above.ToString())
                            {
                                ruleData.DimensionLinePlacing.Add(Constants.DimensionLinePlacing.Above);
                            }
                            else if (placingType == Constants.DimensionLinePlacing.Left.ToString())
                            {
                                ruleData.DimensionLinePlacing.Add(Constants.DimensionLinePlacing.Left);
                            }
                            else if (placingType == Constants.DimensionLinePlacing.Right.ToString())
                            {
                                ruleData.DimensionLinePlacing.Add(Constants.DimensionLinePlacing.Right);
                            }
                        }

                        break;
                    case "linkingTopLeft":
                        // ReadElementContentAsBoolean follows the XML Schema boolean format, which
                        // accepts true, false, 1 and 0 but not True, hence the lowercase text the
                        // writers produce; any other text throws and ends the load with false.
                        ruleData.DimensionLinkingTopLeft = reader.ReadElementContentAsBoolean();
                        break;
                    case "linkingTopRight":
                        ruleData.DimensionLinkingTopRight = reader.ReadElementContentAsBoolean();
                        break;
                    case "linkingBottomLeft":
                        ruleData.DimensionLinkingBottomLeft = reader.ReadElementContentAsBoolean();
                        break;
                    case "linkingBottomRight":
                        ruleData.DimensionLinkingBottomRight = reader.ReadElementContentAsBoolean();
                        break;
                    case "orientation":
                        string orientation = reader.ReadElementContentAsString();
                        if (orientation == Constants.DimensionLineOrientation.Global.ToString())
                        {
                            ruleData.DimensionLineOrientation = Constants.DimensionLineOrientation.Global;
                        }
                        else if (orientation == Constants.DimensionLineOrientation.Local.ToString())
                        {
                            ruleData.DimensionLineOrientation = Constants.DimensionLineOrientation.Local;
                        }
                        else if (orientation == Constants.DimensionLineOrientation.Both.ToString())
                        {
                            ruleData.DimensionLineOrientation = Constants.DimensionLineOrientation.Both;
                        }
                        break;
                    case "skewSection":
                        string skewSectionVal = reader.ReadElementContentAsString();
                        // The length is parsed with the invariant culture and millimeters, the
                        // same culture and unit WritePositionValues formats it with, so the text
                        // round-trips regardless of the machine's regional settings.
                        var skewSectionLength = Distance.Parse(skewSectionVal, CultureInfo.InvariantCulture, Distance.UnitType.Millimeter);
                        ruleData.SkewSectionMinimumLength = skewSectionLength;

                        break;
                }
            }
        }

        /// <summary>
        /// Reads the settings values.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="ruleData">The rule data.</param>
        void ReadSettingsValues(XmlReader reader, RuleData ruleData)
        {
            // Handles the start point, close-lines, dimension-to, round-holes, property-file and
            // tag elements that WriteSettingsValues writes; elements it does not name are left to
            // the other readers.
            if (reader.NodeType == XmlNodeType.Element)
            {
                switch (reader.Name)
                {
                    case "startPointHorizontal":
                        // Start points are compared by exact enum name; NearestEdge exists for
                        // both the horizontal and vertical enums and each is matched separately.
                        string horizontalPoint = reader.ReadElementContentAsString();
                        if (horizontalPoint == Constants.StartPointHorizontal.Left.ToString())
                        {
                            ruleData.StartPointHorizontal = Constants.StartPointHorizontal.Left;
                        }
                        else if (horizontalPoint == Constants.StartPointHorizontal.Right.ToString())
                        {
                            ruleData.StartPointHorizontal = Constants.StartPointHorizontal.Right;
                        }
                        else if (horizontalPoint == Constants.StartPointHorizontal.NearestEdge.ToString())
                        {
                            ruleData.StartPointHorizontal = Constants.StartPointHorizontal.NearestEdge;
                        }
                        break;
                    case "startPointVertical":
                        string verticalPoint = reader.ReadElementContentAsString();
                        if (verticalPoint == Constants.StartPointVertical.Top.ToString())
                        {
                            ruleData.StartPointVertical = Constants.StartPointVertical.Top;
                        }
                        else if (verticalPoint == Constants.StartPointVertical.Bottom.ToString())
                        {
                            ruleData.StartPointVertical = Constants.StartPointVertical.Bottom;
                        }
                        else if (verticalPoint == Constants.StartPointVertical.NearestEdge.ToString())
                        {
                            ruleData.StartPointVertical = Constants.StartPointVertical.NearestEdge;
                        }

                        break;
                    case "verticalEqualsHorizontal":
                        // When VerticalEqualsHorizontal is true the writer omits the vertical
                        // elements, so loading such a file leaves the vertical fields of the
                        // RuleData at whatever they held before.
                        ruleData.VerticalEqualsHorizontal = reader.ReadElementContentAsBoolean();
                        break;
                    case "closeLinesHorizontal":
                        ruleData.CloseLinesHorizontal = reader.ReadElementContentAsBoolean();
                        break;
                    case "closeLinesVertical":
                        ruleData.CloseLinesVertical = reader.ReadElementContentAsBoolean();
                        break;
                    case "dimensionToHorizontal":
                        string dimensionToHorizontal = reader.ReadElementContentAsString();
                        if (dimensionToHorizontal == Constants.DimensionToHorizontal.Left.ToString())
                        {
                            ruleData.DimensionToHorizontal = Constants.DimensionToHorizontal.Left;
                        }
                        else if (dimensionToHorizontal == Constants.DimensionToHorizontal.Middle.ToString())
                        {
                            ruleData.DimensionToHorizontal = Constants.DimensionToHorizontal.Middle;
                        }
                        else if (dimensionToHorizontal == Constants.DimensionToHorizontal.Right.ToString())
                        {
                            ruleData.DimensionToHorizontal = Constants.DimensionToHorizontal.Right;
                        }
                        else if (dimensionToHorizontal == Constants.DimensionToHorizontal.Both.ToString())
                        {
                            ruleData.DimensionToHorizontal = Constants.DimensionToHorizontal.Both;
                        }
                        break;
                    case "dimensionToVertical":
                        string dimensionToVertical = reader.ReadElementContentAsString();
                        if (dimensionToVertical == Constants.DimensionToVertical.Top.ToString())
                        {
                            ruleData.DimensionToVertical = Constants.DimensionToVertical.Top;
                        }
                        else if (dimensionToVertical == Constants.DimensionToVertical.Middle.ToString())
                        {
                            ruleData.DimensionToVertical = Constants.DimensionToVertical.Middle;
                        }
                        else if (dimensionToVertical == Constants.DimensionToVertical.Bottom.ToString())
                        {
                            ruleData.DimensionToVertical = Constants.DimensionToVertical.Bottom;
                        }
                        else if (dimensionToVertical == Constants.DimensionToVertical.Both.ToString())
                        {
                            ruleData.DimensionToVertical = Constants.DimensionToVertical.Both;
                        }
                        break;
                    case "roundHolesHorizontal":
                        // Round holes accept only the Diameter and Center names; other text keeps
                        // the current value.
                        string roundHolesHorizontal = reader.ReadElementContentAsString();
                        if (roundHolesHorizontal == Constants.RoundHoles.Diameter.ToString())
                        {
                            ruleData.RoundHolesHorizontal = Constants.RoundHoles.Diameter;
                        }
                        else if (roundHolesHorizontal == Constants.RoundHoles.Center.ToString())
                        {
                            ruleData.RoundHolesHorizontal = Constants.RoundHoles.Center;
                        }
                        break;
                    case "roundHolesVertical":
                        string roundHolesVertical = reader.ReadElementContentAsString();
                        if (roundHolesVertical == Constants.RoundHoles.Diameter.ToString())
                        {
                            ruleData.RoundHolesVertical = Constants.RoundHoles.Diameter;
                        }
                        else if (roundHolesVertical == Constants.RoundHoles.Center.ToString())
                        {
                            ruleData.RoundHolesVertical = Constants.RoundHoles.Center;
                        }
                        break;
                    case "dimPropertiesHorizontal":
                        // Property file names are stored as the raw element text without checking
                        // that such a file exists.
                        ruleData.DimensionPropertyFileNameHorizontal = reader.ReadElementContentAsString();
                        break;
                    case "dimPropertiesVertical":
                        ruleData.DimensionPropertyFileNameVertical = reader.ReadElementContentAsString();
                        break;
                    case "displayTagsHorizontal":
                        ruleData.DisplayTagsHorizontal = reader.ReadElementContentAsBoolean();
                        break;
                    case "displayTagsVertical":
                        ruleData.DisplayTagsVertical = reader.ReadElementContentAsBoolean();
                        break;
                }
            }
        }

        /// <summary>
        /// Reads the advanced settings values.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="ruleData">The rule data.</param>
        void ReadAdvancedSettingsValues(XmlReader reader, RuleData ruleData)
        {
            if (reader.NodeType == XmlNodeType.Element)
            {
                switch (reader.Name)
                {
                    // dimensionType is recognized but its value is not read, so the reader stays
                    // on the element and the load loop steps past it; the writer always emits
                    // Straight here.
                    case "dimensionType":
                        break;
                    case "measureFrom":
                        // Only the detail element matching the saved MeasureFrom is written, so
                        // after a load the detail fields for the other choices keep their previous
                        // values.
                        string measureFrom = reader.ReadElementContentAsString();
                        if (measureFrom == Constants.MeasureFrom.CastUnitAssembly.ToString())
                        {
                            ruleData.MeasureFrom = Constants.MeasureFrom.CastUnitAssembly;
                        }
                        else if (measureFrom == Constants.MeasureFrom.MainPart.ToString())
                        {
                            ruleData.MeasureFrom = Constants.MeasureFrom.MainPart;
                        }
                        else if (measureFrom == Constants.MeasureFrom.PartName.ToString())
                        {
                            ruleData.MeasureFrom = Constants.MeasureFrom.PartName;
                        }
                        else if (measureFrom == Constants.MeasureFrom.Filter.ToString())
                        {
                            ruleData.MeasureFrom = Constants.MeasureFrom.Filter;
                        }
                        break;
                    case "castUnitAssemblyOption":
                        string castUnitOption = reader.ReadElementContentAsString();
                        if (castUnitOption == Constants.CastUnitAssemblyOptions.OnlyConcreteSteelParts.ToString())
                        {
                            ruleData.MeasureFromCastUnitOption = Constants.CastUnitAssemblyOptions.OnlyConcreteSteelParts;
                        }
                        else if (castUnitOption == Constants.CastUnitAssemblyOptions.AllParts.ToString())
                        {
                            ruleData.MeasureFromCastUnitOption = Constants.CastUnitAssemblyOptions.AllParts;
                        }
                        else if (castUnitOption == Constants.CastUnitAssemblyOptions.AllPartsAndRebars.ToString())
                        {
                            ruleData.MeasureFromCastUnitOption = Constants.CastUnitAssemblyOptions.AllPartsAndRebars;
                        }
                        break;
                    case "partName":
                        ruleData.MeasureFromPartName = reader.ReadElementContentAsString();
                        break;
                    case "measureFromFilterName":
                        ruleData.MeasureFromFilterName = reader.ReadElementContentAsString();
                        break;
                    case "combine":
                        string combine = reader.ReadElementContentAsString();
                        // The combine text carries either a holes or an objects option, and
                        // SetCombineValue decides which enum it updates.
                        SetCombineValue(combine, ruleData);
                        break;
                    case "combineXY":
                        ruleData.CombineXY = reader.ReadElementContentAsBoolean();
                        break;
                    case "combineTolerance":
                        string combineTolerance = reader.ReadElementContentAsString();
                        // Tolerance, minimum length and holes limit all use the same
                        // invariant-culture millimeter parse as the skew section length.
                        var combineToleranceVal = Distance.Parse(combineTolerance, CultureInfo.InvariantCulture, Distance.UnitType.Millimeter);
                        ruleData.CombineTolerance = combineToleranceVal;

                        break;
                    case "preferredCombiningDirection":
                        string preferredCombiningDirection = reader.ReadElementContentAsString();
                        if (preferredCombiningDirection == Constants.PreferredCombiningDirection.X.ToString())
                        {
                            ruleData.PreferredCombiningDirection = Constants.PreferredCombiningDirection.X;
                        }
                        else if (preferredCombiningDirection == Constants.PreferredCombiningDirection.Y.ToString())
                        {
                            ruleData.PreferredCombiningDirection = Constants.PreferredCombiningDirection.Y;
                        }
                        break;
                    case "minDistanceToCreate":
                        string minDistanceToCreate = reader.ReadElementContentAsString();
                        var minDistanceToCreateVal = Distance.Parse(minDistanceToCreate, CultureInfo.InvariantCulture, Distance.UnitType.Millimeter);
                        ruleData.DimensionLengthLimit = minDistanceToCreateVal;
                        break;
                    case "minHolesToDim":
                        string minHolesToDim = reader.ReadElementContentAsString();
                        // minHolesToDim is parsed as a millimeter distance like the length
                        // settings and stored in HolesLimit, matching how WriteSettingsValues
                        // formats it.
                        var minHolesToDimVal = Distance.Parse(minHolesToDim, CultureInfo.InvariantCulture, Distance.UnitType.Millimeter);
                        ruleData.HolesLimit = minHolesToDimVal;
                        break;
                    case "componentObjects":
                        string componentObjects = reader.ReadElementContentAsString();
                        // Component objects are written only when the filter option is available,
                        // so other rules leave this field unchanged on load.
                        if (componentObjects == Constants.ComponentObjects.AsSecondaryObjects.ToString())
                        {
                            ruleData.ComponentObjects = Constants.ComponentObjects.AsSecondaryObjects;
                        }
                        else if (componentObjects == Constants.ComponentObjects.ByReferencePoint.ToString())
                        {
                            ruleData.ComponentObjects = Constants.ComponentObjects.ByReferencePoint;
                        }
                        break;
                }
            }
        }


        /// <summary>
        /// Loads the rule from file.
        /// </summary>
        /// <param name="ruleFileName">Name of the rule file.</param>
        /// <param name="ruleFileExtension">The rule file extension.</param>
        /// <param name="directory">The directory.</param>
        /// <param name="ruleData">The rule data.</param>
        /// <returns>System.Boolean.</returns>
        public bool LoadRuleFromFile(string ruleFileName, string ruleFileExtension, string directory, RuleData ruleData)
        {
            // Default reader settings keep whitespace nodes, so the indentation SaveRuleToFile
            // writes appears as whitespace nodes between elements, which every reader passes over
            // because they are not elements.
            XmlReaderSettings settings = new XmlReaderSettings();
            // The path is directory, then file name with the extension appended, for example
            // directory rules, name Beam and extension .dim give rules\Beam.dim on Windows.
            string ruleFilePath = Path.Combine(directory, ruleFileName + ruleFileExtension);
            // RuleName comes from the file name, not from the name attribute on the root, and it
            // is set before the file is opened, so it changes even when the load fails.
            ruleData.RuleName = ruleFileName;
            bool loadedSuccessfully = true;
            XmlReader reader = null;
            try
            {
                reader = XmlReader.Create(ruleFilePath, settings);
                // ReadStartElement moves to the content, checks that the root element is named
                // rule and steps past its start tag; any other root throws and the method returns
                // false.
                reader.ReadStartElement("rule");
                // One forward pass: every node is offered to all four readers, so an element is
                // recognized by name wherever it sits, which is how the elements SaveRuleToFile
                // puts under settings reach ReadAdvancedSettingsValues.
                while (reader.Read())
                {
                    ReadSelectionValues(reader, ruleData);
                    ReadPositionValues(reader, ruleData);
                    ReadSettingsValues(reader, ruleData);
                    ReadAdvancedSettingsValues(reader, ruleData);
                }
            }
            catch (Exception)
            {
                // Any exception, from a missing file to malformed XML or an unparsable boolean,
                // turns into false; fields assigned before the failure stay in the RuleData, so a
                // failed load can leave it partly updated.
                loadedSuccessfully = false;
            }
            finally
            {
                // The reader is closed on success and failure alike; it is null here only when
                // Create itself threw.
                if (reader != null) { reader.Close(); }
            }
            return loadedSuccessfully;
        }
        /// <summary>
        /// Writes the selection values.
        /// </summary>
        /// <param name="writer">The writer.</param>
        /// <param name="ruleData">The rule data.</param>
        void WriteSelectionValues(XmlWriter writer, RuleData ruleData)
        {
            // The selection element carries the type as an attribute and an optional filterName
            // child, matching ReadSelectionValues, which takes the type with GetAttribute.
            writer.WriteStartElement("selection");

            writer.WriteAttributeString("type", ruleData.WhatIsDimensioned.ToString());

            // The filter name is written whenever the filter option is available, and for holes or
            // recesses rules only if a name was marked valid, for example by an earlier load;
            // otherwise the element is left out.
            if (MainForm.ModelBehavior.FilterOptionAvailable)
            {
                writer.WriteElementString("filterName", ruleData.DrawingViewFilterName);
            }
            else if (MainForm.ModelBehavior.HolesOrRecessesOptionAvailable && ruleData.IsDrawingViewFilterNameValid)
            {
                writer.WriteElementString("filterName", ruleData.DrawingViewFilterName);
            }

            // WriteFullEndElement emits a separate end tag even when the element has no children.
            writer.WriteFullEndElement();
        }

        /// <summary>
        /// Writes the position values.
        /// </summary>
        /// <param name="writer">The writer.</param>
        /// <param name="ruleData">The rule data.</param>
        void WritePositionValues(XmlWriter writer, RuleData ruleData)
        {
            writer.WriteStartElement("position");

            writer.WriteElementString("selectionArea", ruleData.CastUnitAreaSelection.ToString());

            // Each placing becomes its own repeated placing element in list order, which
            // ReadPositionValues appends back in the same order.
            foreach (Constants.DimensionLinePlacing placing in ruleData.DimensionLinePlacing)
            {
                writer.WriteElementString("placing", placing.ToString());
            }
            // bool.ToString gives True or False; lowering it yields the true or false that
            // ReadElementContentAsBoolean accepts.
            writer.WriteElementString("linkingTopLeft", ruleData.DimensionLinkingTopLeft.ToString().ToLowerInvariant());
            writer.WriteElementString("linkingTopRight", ruleData.DimensionLinkingTopRight.ToString().ToLowerInvariant());
            writer.WriteElementString("linkingBottomLeft", ruleData.DimensionLinkingBottomLeft.ToString().ToLowerInvariant());
            writer.WriteElementString("linkingBottomRight", ruleData.DimensionLinkingBottomRight.ToString().ToLowerInvariant());

            // Without the edge-shape or filter option the orientation is forced to Global whatever
            // RuleData holds, and skewSection is written only for Local or Both; a Global
            // orientation saves no skewSection, so loading keeps the previous
            // SkewSectionMinimumLength.
            if (MainForm.ModelBehavior.EdgeShapeOrFilterOptionAvailable)
            {
                writer.WriteElementString("orientation", ruleData.DimensionLineOrientation.ToString());
                if (ruleData.DimensionLineOrientation == Constants.DimensionLineOrientation.Local || ruleData.DimensionLineOrientation == Constants.DimensionLineOrientation.Both)
                {
                    // Invariant culture and millimeters here match the Distance.Parse call in
                    // ReadPositionValues.
                    writer.WriteElementString("skewSection", ruleData.SkewSectionMinimumLength.ToString(null, CultureInfo.InvariantCulture, Distance.UnitType.Millimeter));
                }
            }
            else
            {
                writer.WriteElementString("orientation", Constants.DimensionLineOrientation.Global.ToString());
            }

            writer.WriteFullEndElement();
        }

        /// <summary>
        /// Writes the settings values.
        /// </summary>
        /// <param name="writer">The writer.</param>
        /// <param name="ruleData">The rule data.</param>
        void WriteSettingsValues(XmlWriter writer, RuleData ruleData)
        {
            // Besides its own fields this section also carries the measure-from and combine
            // elements that ReadAdvancedSettingsValues reads.
            writer.WriteStartElement("settings");

            writer.WriteElementString("startPointHorizontal", ruleData.StartPointHorizontal.ToString());
            writer.WriteElementString("startPointVertical", ruleData.StartPointVertical.ToString());
            // verticalEqualsHorizontal is written unconditionally, since several vertical elements
            // below depend on it and are left out when it is true.
            writer.WriteElementString("verticalEqualsHorizontal", ruleData.VerticalEqualsHorizontal.ToString().ToLowerInvariant());
            // The close-lines, dimension-to and round-holes elements are written only when the
            // OverallDimensionsOptionNotAvailable flag is set; otherwise they are absent and
            // loading leaves those fields unchanged.
            if (MainForm.ModelBehavior.OverallDimensionsOptionNotAvailable)
            {
                writer.WriteElementString("closeLinesHorizontal", ruleData.CloseLinesHorizontal.ToString().ToLowerInvariant());
                // Every vertical element in this block is skipped when VerticalEqualsHorizontal is
                // true, so the file then carries only the horizontal value.
                if (!ruleData.VerticalEqualsHorizontal)
                {
                    writer.WriteElementString("closeLinesVertical", ruleData.CloseLinesVertical.ToString().ToLowerInvariant());
                }
                writer.WriteElementString("dimensionToHorizontal", ruleData.DimensionToHorizontal.ToString());
                if (!ruleData.VerticalEqualsHorizontal)
                {
                    writer.WriteElementString("dimensionToVertical", ruleData.DimensionToVertical.ToString());
                }
                if (MainForm.ModelBehavior.HolesOrRecessesOptionAvailable)
                {
                    writer.WriteElementString("roundHolesHorizontal", ruleData.RoundHolesHorizontal.ToString());
                }
                // The vertical round-holes value needs both a separate vertical setting and the
                // holes-or-recesses option.
                if (!ruleData.VerticalEqualsHorizontal && MainForm.ModelBehavior.HolesOrRecessesOptionAvailable)
                {
                    writer.WriteElementString("roundHolesVertical", ruleData.RoundHolesVertical.ToString());
                }
            }
            writer.WriteElementString("dimPropertiesHorizontal", ruleData.DimensionPropertyFileNameHorizontal);
            if (!ruleData.VerticalEqualsHorizontal)
            {
                writer.WriteElementString("dimPropertiesVertical", ruleData.DimensionPropertyFileNameVertical);
            }
            writer.WriteElementString("displayTagsHorizontal", ruleData.DisplayTagsHorizontal.ToString().ToLowerInvariant());
            // Unlike the other vertical values, the vertical tag flag is written even when
            // VerticalEqualsHorizontal is true.
            writer.WriteElementString("displayTagsVertical", ruleData.DisplayTagsVertical.ToString().ToLowerInvariant());
            // dimensionType is always Straight and is not taken from RuleData.
            writer.WriteElementString("dimensionType", "Straight");

            // At most one detail element follows measureFrom, for example partName for PartName,
            // and MainPart writes none.
            writer.WriteElementString("measureFrom", ruleData.MeasureFrom.ToString());
            if (ruleData.MeasureFrom == Constants.MeasureFrom.CastUnitAssembly)
            {
                writer.WriteElementString("castUnitAssemblyOption", ruleData.MeasureFromCastUnitOption.ToString());
            }
            else if (ruleData.MeasureFrom == Constants.MeasureFrom.PartName)
            {
                writer.WriteElementString("partName", ruleData.MeasureFromPartName);
            }
            else if (ruleData.MeasureFrom == Constants.MeasureFrom.Filter)
            {
                writer.WriteElementString("measureFromFilterName", ruleData.MeasureFromFilterName);
            }

            // Which combine enum is saved depends on the holes-or-recesses flag at save time, as
            // decided in GetCombineXmlElementValue.
            writer.WriteElementString("combine", GetCombineXmlElementValue(MainForm.ModelBehavior.HolesOrRecessesOptionAvailable, ruleData));

            // combineXY is written only under CombineOnOneLineOptionNoNotSelected and tolerance
            // plus direction only under CombineSettingsAvailable; when skipped, loading leaves
            // those fields as they were.
            if (MainForm.ModelBehavior.CombineOnOneLineOptionNoNotSelected)
            {
                writer.WriteElementString("combineXY", ruleData.CombineXY.ToString().ToLowerInvariant());
            }
            if (MainForm.ModelBehavior.CombineSettingsAvailable)
            {
                writer.WriteElementString("combineTolerance", ruleData.CombineTolerance.ToString(null, CultureInfo.InvariantCulture, Distance.UnitType.Millimeter));
                writer.WriteElementString("preferredCombiningDirection", ruleData.PreferredCombiningDirection.ToString());
            }
            // The minimum length is written for every rule, with the same invariant-culture
            // millimeter format the loader parses.
            writer.WriteElementString("minDistanceToCreate", ruleData.DimensionLengthLimit.ToString(null, CultureInfo.InvariantCulture, Distance.UnitType.Millimeter));
            if (MainForm.ModelBehavior.HolesOrRecessesOptionAvailable)
            {
                writer.WriteElementString("minHolesToDim", ruleData.HolesLimit.ToString(null, CultureInfo.InvariantCulture, Distance.UnitType.Millimeter));
            }

            // componentObjects appears only when the filter option is available.
            if (MainForm.ModelBehavior.FilterOptionAvailable)
            {
                writer.WriteElementString("componentObjects", ruleData.ComponentObjects.ToString());
            }
            writer.WriteFullEndElement();
        }

        /// <summary>
        /// Saves the rule to file.
        /// </summary>
        /// <param name="ruleFileName">Name of the rule file.</param>
        /// <param name="ruleFileExtension">The rule file extension.</param>
        /// <param name="directory">The directory.</param>
        /// <param name="ruleData">The rule data.</param>
        /// <returns>System.Boolean.</returns>
        public bool SaveRuleToFile(string ruleFileName, string ruleFileExtension, string directory, RuleData ruleData)
        {
            // Indentation puts each element on its own line; the loader skips the resulting
            // whitespace nodes.
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            // Builds the path the same way LoadRuleFromFile does, so a rule saved with a name and
            // extension can be loaded back with the same arguments.
            string ruleFilePath = Path.Combine(directory, ruleFileName + ruleFileExtension);
            bool savedSuccessfully = true;
            XmlWriter writer = null;
            try
            {
                // XmlWriter.Create replaces any existing file at that path.
                writer = XmlWriter.Create(ruleFilePath, settings);
                writer.WriteStartDocument();
                writer.WriteStartElement("rule");   // Root Element
                // The name attribute is not read back; LoadRuleFromFile takes the name from the
                // file name instead.
                writer.WriteAttributeString("name", ruleData.RuleName);
                // This overload writes the attribute with the xsi prefix in the XML Schema
                // instance namespace, which also declares that namespace on the root and points at
                // DimRule.xsd; the loader's default settings perform no validation against it.
                writer.WriteAttributeString("xsi", "noNamespaceSchemaLocation", "http://www.w3.org/2001/XMLSchema-instance", "DimRule.xsd");

                // The three sections are written in this order under one root;
                // ReadAdvancedSettingsValues has no writer of its own because its elements are
                // written inside settings.
                WriteSelectionValues(writer, ruleData);
                WritePositionValues(writer, ruleData);
                WriteSettingsValues(writer, ruleData);

                writer.WriteFullEndElement();   // End of Root Element

                writer.WriteEndDocument();
                // Flush pushes buffered output to the file before the finally block closes the
                // writer.
                writer.Flush();
            }
            catch (Exception)
            {
                // Any exception, such as an unwritable path, becomes false.
                savedSuccessfully = false;
            }
            finally
            {
                // Closing in finally releases the file even after a failure; the writer is null
                // only when Create threw.
                if (writer != null) writer.Close();
            }
            return savedSuccessfully;
        }
    }
}
