/*
 * Gathers the fixed values shared by the dimensioning rule creator: file extensions for rule,
 * dimension property and view filter files, resource keys for messages and labels, expected values
 * for filter entries, GUI texts, and the option enums. Everything here is const or an enum, so
 * there is no shared state and no call order to keep.
 */
namespace DrawingDimensionTool_RuleCreator
{
    /// <summary>
    /// Being const, each string and int here is copied into referencing assemblies at compile time,
    /// so a changed value reaches another assembly only after that assembly is rebuilt.
    /// </summary>
    public static class Constants
    {
        #region Paths
        public const string DimensioningRuleFileExtension = ".DimRuleXml";
        public const string DimensionPropertyFileExtension = ".dim";
        public const string DrawingViewFilterFileExtension = ".vf";
        #endregion
        #region ResourceEntries
        /// <summary>
        /// The five info text keys match the members of CastUnitAreaSelection below one to one,
        /// from Whole to LeftHalf.
        /// </summary>
        public const string WholeCastUnitInfoText = "albl_WholeCastUnitInfoText";
        public const string UpperHalfOfCastUnitInfoText = "albl_UpperHalfOfCastUnitInfoText";
        public const string LowerHalfOfCastUnitInfoText = "albl_LowerHalfOfCastUnitInfoText";
        public const string RightHalfOfCastUnitInfoText = "albl_RightHalfOfCastUnitInfoText";
        public const string LeftHalfOfCastUnitInfoText = "albl_LeftHalfOfCastUnitInfoText";
        public const string SavingToFileFailed = "albl_Saving_to_file_failed";
        public const string TeklaStructuresModelIsNotOpen = "albl_Tekla_Structures_model_is_not_open";
        public const string InitializationFailed = "albl_Initialization_failed";
        public const string SelectedFileCouldNotBeLoaded = "albl_The_selected_file_could_not_be_loaded";
        public const string PleaseCheckIfTheFileIsNotCorrupted = "albl_Please_check_if_the_file_is_not_corrupted";
        /// <summary>
        /// Unlike the albl_ keys around it, this entry holds literal English text rather than a key
        /// name.
        /// </summary>
        public const string TeklaStructuresNotRunning = "Program Tekla Structures is not running.";
        #endregion
        #region FileFormats
        /// <summary>
        /// This region groups the values named as correct for the checkbox, category, property,
        /// condition and value columns, next to the section mark that the entries carry.
        /// </summary>
        public const string FilterEntryMark = "SECTION_OBJECT_GROUP";
        public const string CheckboxColumnCorrectValue = "1";
        public const string CategoryColumnCorrectValue = "co_object";
        public const string PropertyColumnCorrectValue = "proOBJECT_TYPE";
        public const string ConditionColumnCorrectValue = "==";
        public const string ValueColumnCorrectValue = "11";
        #endregion
        #region GUI
        public const string AllHoles = "albl_All_holes";
        public const string AllRecesses = "albl_All_recesses";
        public const string UseFilter = "albl_Use_filter";
        public const string TeklaUserAssistanceHelpKeyword = "ext_dimensioning_tool";
        public const string ShowAdvancedSettingsText = ">>";
        public const string HideAdvancedSettingsText = "<<";
        #endregion

        /// <summary>
        /// Sits outside the FileFormats region but is named for filter entries: it gives the count
        /// of lines in one entry as 13.
        /// </summary>
        public const int FilterEntryLinesCount = 13;

        /// <summary>
        /// With no explicit values, each enum numbers its members 0, 1, 2 and so on in declaration
        /// order, so Whole is 0 and LeftHalf is 4; inserting or reordering members shifts the
        /// number of every later member.
        /// </summary>
        public enum CastUnitAreaSelection
        {
            Whole,
            UpperHalf,
            LowerHalf,
            RightHalf,
            LeftHalf
        }

        public enum CastUnitAssemblyOptions
        {
            OnlyConcreteSteelParts,
            AllParts,
            AllPartsAndRebars
        }

        public enum CombineOnOneLineHoles
        {
            All,
            OnlySameSize,
            CutPartName,
            No
        }

        public enum CombineOnOneLineObjects
        {
            All,
            Name,
            PositionNumber,
            No
        }

        /// <summary>
        /// Members mirror CombineOnOneLineObjects and CombineOnOneLineHoles without their No
        /// choices, with a single None in front, so the Objects members are 1 to 3 and the Holes
        /// members are 4 to 6.
        /// </summary>
        public enum CombineXMLElementValues
        {
            None,
            ObjectsAll,
            ObjectsName,
            ObjectsPositionNumber,
            HolesAll,
            HolesSameSize,
            HolesCutpartName
        }

        public enum ComponentObjects
        {
            AsSecondaryObjects,
            ByReferencePoint
        }

        public enum DimensionLineOrientation
        {
            Global,
            Local,
            Both
        }

        public enum DimensionLinePlacing
        {
            Below,
            Above,
            Left,
            Right
        }

        public enum DimensionToHorizontal
        {
            Left,
            Middle,
            Right,
            Both
        }

        public enum DimensionToVertical
        {
            Top,
            Middle,
            Bottom,
            Both
        }

        /// <summary>
        /// Both members have GUI keys of matching names, AllHoles and UseFilter, in the GUI region
        /// above.
        /// </summary>
        public enum HolesOptions
        {
            AllHoles,
            UseFilter
        }

        public enum MeasureFrom
        {
            CastUnitAssembly,
            MainPart,
            PartName,
            Filter
        }

        public enum PreferredCombiningDirection
        {
            X,
            Y
        }

        public enum RoundHoles
        {
            Diameter,
            Center
        }

        public enum StartPointHorizontal
        {
            Left,
            Right,
            NearestEdge
        }

        public enum StartPointVertical
        {
            Top,
            Bottom,
            NearestEdge
        }

        /// <summary>
        /// Filter is member 6 here but member 3 in MeasureFrom, so the two types don't share
        /// numbers even where their member names match.
        /// </summary>
        public enum WhatIsDimensioned
        {
            OverallDimensions,
            EdgeShape,
            SecondaryParts,
            Holes,
            Recesses,
            DistanceToGrid,
            Filter
        }
    }
}
