using Tekla.Structures.Datatype;

namespace DrawingDimensionTool_RuleCreator
{
    /// <summary>
    /// Defines names and data types for the PropertyGroup elements in the .rul file.
    /// </summary>
    public class RuleData
    {
        /// <summary>
        /// Starts as an empty string rather than null, so reading the name before it is set never
        /// yields null. The setter still accepts null.
        /// </summary>
        private string _ruleName = "";
        /// <summary>
        /// Description/classification
        /// </summary>
        public string RuleName
        {
            get { return _ruleName; }
            set { _ruleName = value; }
        }

        private Constants.WhatIsDimensioned _whatIsDimensioned = Constants.WhatIsDimensioned.Filter;
        /// <summary>
        /// Object group type to dimension
        /// </summary>
        public Constants.WhatIsDimensioned WhatIsDimensioned
        {
            get { return _whatIsDimensioned; }
            set { _whatIsDimensioned = value; }
        }

        /// <summary>
        /// Paired with the Filter default of WhatIsDimensioned, so a new rule dimensions through
        /// the filter named "standard".
        /// </summary>
        private string _drawingViewFilterName = "standard";
        /// <summary>
        /// Name of the object group type to dimension
        /// </summary>
        public string DrawingViewFilterName
        {
            get { return _drawingViewFilterName; }
            set { _drawingViewFilterName = value; }
        }

        /// <summary>
        /// Starts false and nothing in this class checks DrawingViewFilterName. The caller must set
        /// this after validating the name, or it stays false.
        /// </summary>
        private bool _isDrawingViewFilterNameValid;
        /// <summary>
        /// Is the Object group name valid or not
        /// </summary>
        public bool IsDrawingViewFilterNameValid
        {
            get { return _isDrawingViewFilterNameValid; }
            set { _isDrawingViewFilterNameValid = value; }
        }

        /// <summary>
        /// Enum fields with no initializer start at the enum member whose value is zero. This
        /// applies to every enum field below that has no explicit default.
        /// </summary>
        private Constants.CastUnitAreaSelection _castUnitAreaSelection;
        /// <summary>
        /// Main part type to dimension, unused
        /// </summary>
        public Constants.CastUnitAreaSelection CastUnitAreaSelection
        {
            get { return _castUnitAreaSelection; }
            set { _castUnitAreaSelection = value; }
        }

        /// <summary>
        /// The field initializer creates an empty list for every instance, so DimensionLinePlacing
        /// is non-null unless a caller assigns null through the setter. Horizontal and vertical
        /// entries can sit in the same list, and nothing here stops duplicates.
        /// </summary>
        private System.Collections.Generic.List<Constants.DimensionLinePlacing>
            _dimensionLinePlacing = new System.Collections.Generic.List<Constants.DimensionLinePlacing>();
        /// <summary>
        /// Dimension placement on the drawing, can have both horizontal and vertical placement options
        /// </summary>
        public System.Collections.Generic.List<Constants.DimensionLinePlacing> DimensionLinePlacing
        {
            get { return _dimensionLinePlacing; }
            // The setter stores the caller's list reference. Later changes to that list show up in
            // this rule.
            set { _dimensionLinePlacing = value; }
        }

        private bool _dimensionLinkingTopLeft;
        /// <summary>
        /// Linked dimension positioning at the top left corner
        /// </summary>
        public bool DimensionLinkingTopLeft
        {
            get { return _dimensionLinkingTopLeft; }
            set { _dimensionLinkingTopLeft = value; }
        }

        private bool _dimensionLinkingTopRight;
        /// <summary>
        /// Linked dimension positioning at the top right corner
        /// </summary>
        public bool DimensionLinkingTopRight
        {
            get { return _dimensionLinkingTopRight; }
            set { _dimensionLinkingTopRight = value; }
        }

        private bool _dimensionLinkingBottomLeft;
        /// <summary>
        /// Linked dimension positioning at the bottom left corner
        /// </summary>
        public bool DimensionLinkingBottomLeft
        {
            get { return _dimensionLinkingBottomLeft; }
            set { _dimensionLinkingBottomLeft = value; }
        }

        private bool _dimensionLinkingBottomRight;
        /// <summary>
        /// Linked dimension positioning at the bottom right corner
        /// </summary>
        public bool DimensionLinkingBottomRight
        {
            get { return _dimensionLinkingBottomRight; }
            set { _dimensionLinkingBottomRight = value; }
        }

        private Constants.DimensionLineOrientation
            _dimensionLineOrientation;
        /// <summary>
        /// Orientate dimension lines along the x,y-axis or in a skewed angle?
        /// </summary>
        public Constants.DimensionLineOrientation DimensionLineOrientation
        {
            get { return _dimensionLineOrientation; }
            set { _dimensionLineOrientation = value; }
        }

        /// <summary>
        /// 300.0 is given in the Distance constructor's unit. Skewed edges shorter than this are
        /// dimensioned along a global axis instead.
        /// </summary>
        private Distance _skewSectionMinimumLength = new Distance(300.0);
        /// <summary>
        /// Minimum length required for a skewed dimension line, shorter edges are dimensioned along a global axis
        /// </summary>
        public Distance SkewSectionMinimumLength
        {
            get { return _skewSectionMinimumLength; }
            set { _skewSectionMinimumLength = value; }
        }

        /// <summary>
        /// No explicit default, so the horizontal start point is the zero member of
        /// StartPointHorizontal. The vertical start point below is set to Bottom explicitly.
        /// </summary>
        private Constants.StartPointHorizontal
            _startPointHorizontal;
        /// <summary>
        /// Left, center or right to start the horizontal dimension
        /// </summary>
        public Constants.StartPointHorizontal StartPointHorizontal
        {
            get { return _startPointHorizontal; }
            set { _startPointHorizontal = value; }
        }

        private Constants.StartPointVertical _startPointVertical
            = Constants.StartPointVertical.Bottom;
        /// <summary>
        /// Bottom, middle or top to start the vertical dimension
        /// </summary>
        public Constants.StartPointVertical StartPointVertical
        {
            get { return _startPointVertical; }
            set { _startPointVertical = value; }
        }

        /// <summary>
        /// This class never copies horizontal settings into the vertical ones. The flag only
        /// records the choice, and the caller has to apply it.
        /// </summary>
        private bool _verticalEqualsHorizontal = true;
        /// <summary>
        /// Vertical is derived from horizontal
        /// </summary>
        public bool VerticalEqualsHorizontal
        {
            get { return _verticalEqualsHorizontal; }
            set { _verticalEqualsHorizontal = value; }
        }

        private bool _closeLinesHorizontal = true;
        /// <summary>
        /// Seperate close lines from the other lines and puts them on the other markings
        /// </summary>
        public bool CloseLinesHorizontal
        {
            get { return _closeLinesHorizontal; }
            set { _closeLinesHorizontal = value; }
        }

        private bool _closeLinesVertical = true;
        /// <summary>
        /// Seperate close lines from the other lines and puts them on the other markings
        /// </summary>
        public bool CloseLinesVertical
        {
            get { return _closeLinesVertical; }
            set { _closeLinesVertical = value; }
        }

        private Constants.DimensionToHorizontal
            _dimensionToHorizontal = Constants.DimensionToHorizontal.Both;
        /// <summary>
        /// Create horizontal dimensions to the: red line, the blue line or both
        /// </summary>
        public Constants.DimensionToHorizontal DimensionToHorizontal
        {
            get { return _dimensionToHorizontal; }
            set { _dimensionToHorizontal = value; }
        }

        private Constants.DimensionToVertical
            _dimensionToVertical = Constants.DimensionToVertical.Both;
        /// <summary>
        /// Create vertical dimensions to the: red line, the blue line or both
        /// </summary>
        public Constants.DimensionToVertical DimensionToVertical
        {
            get { return _dimensionToVertical; }
            set { _dimensionToVertical = value; }
        }

        private Constants.RoundHoles
            _roundHolesHorizontal;
        /// <summary>
        /// Return holes' outer edges or, if it exists, the bounding rectangle
        /// </summary>
        public Constants.RoundHoles RoundHolesHorizontal
        {
            get { return _roundHolesHorizontal; }
            set { _roundHolesHorizontal = value; }
        }

        private Constants.RoundHoles _roundHolesVertical;
        /// <summary>
        /// Return holes' outer edges or, if it exists, the bounding rectangle
        /// </summary>
        public Constants.RoundHoles RoundHolesVertical
        {
            get { return _roundHolesVertical; }
            set { _roundHolesVertical = value; }
        }

        private string _dimensionPropertyFileNameHorizontal = "standard";
        /// <summary>
        /// Name of the dimension prperty type applied when creating horizontal classic dimensions
        /// </summary>
        public string DimensionPropertyFileNameHorizontal
        {
            get { return _dimensionPropertyFileNameHorizontal; }
            set { _dimensionPropertyFileNameHorizontal = value; }
        }

        private string _dimensionPropertyFileNameVertical = "standard";
        /// <summary>
        /// Name of the dimension prperty type applied when creating vertical classic dimensions
        /// </summary>
        public string DimensionPropertyFileNameVertical
        {
            get { return _dimensionPropertyFileNameVertical; }
            set { _dimensionPropertyFileNameVertical = value; }
        }

        private bool _displayTagsHorizontal = true;
        /// <summary>
        /// Display line starting and ending tags
        /// </summary>
        public bool DisplayTagsHorizontal
        {
            get { return _displayTagsHorizontal; }
            set { _displayTagsHorizontal = value; }
        }

        /// <summary>
        /// Unlike DisplayTagsHorizontal, which starts true, vertical tags start false. A new rule
        /// therefore shows tags on horizontal lines only.
        /// </summary>
        private bool _displayTagsVertical;
        /// <summary>
        /// Display line starting and ending tags
        /// </summary>
        public bool DisplayTagsVertical
        {
            get { return _displayTagsVertical; }
            set { _displayTagsVertical = value; }
        }

        private Constants.MeasureFrom _measureFrom;
        /// <summary>
        /// Is the dimension created to the model, cast unit or a part
        /// </summary>
        public Constants.MeasureFrom MeasureFrom
        {
            get { return _measureFrom; }
            set { _measureFrom = value; }
        }

        private Constants.CastUnitAssemblyOptions
            _measureFromCastUnitOption;
        /// <summary>
        /// Constrain the calculations to the assembly extremes or cast unit position only
        /// </summary>
        public Constants.CastUnitAssemblyOptions MeasureFromCastUnitOption
        {
            get { return _measureFromCastUnitOption; }
            set { _measureFromCastUnitOption = value; }
        }

        /// <summary>
        /// Starts empty while MeasureFromFilterName starts as "standard". A new rule therefore
        /// carries a filter name but no part name.
        /// </summary>
        private string _measureFromPartName = string.Empty;
        /// <summary>
        /// Part name to check for when creating the dimension
        /// </summary>
        public string MeasureFromPartName
        {
            get { return _measureFromPartName; }
            set { _measureFromPartName = value; }
        }

        private string _measureFromFilterName = "standard";
        /// <summary>
        /// Part filter name to check for when creating the dimension
        /// </summary>
        public string MeasureFromFilterName
        {
            get { return _measureFromFilterName; }
            set { _measureFromFilterName = value; }
        }

        private Constants.CombineOnOneLineObjects
            _combineOnOneLineObjects;
        /// <summary>
        /// Parts settings vs. dimensions
        /// </summary>
        public Constants.CombineOnOneLineObjects CombineOnOneLineObjects
        {
            get { return _combineOnOneLineObjects; }
            set { _combineOnOneLineObjects = value; }
        }

        private Constants.CombineOnOneLineHoles
            _combineOnOneLineHoles;
        /// <summary>
        /// Bolts settings vs. dimensions
        /// </summary>
        public Constants.CombineOnOneLineHoles CombineOnOneLineHoles
        {
            get { return _combineOnOneLineHoles; }
            set { _combineOnOneLineHoles = value; }
        }

        private bool _combineXY;
        /// <summary>
        /// Whether dimensions combined along the X axis only or only along the Y as well
        /// </summary>
        public bool CombineXY
        {
            get { return _combineXY; }
            set { _combineXY = value; }
        }

        /// <summary>
        /// Line ends within 50 of each other count as close enough to combine. With 0, only ends
        /// that coincide exactly would qualify.
        /// </summary>
        private Distance _combineTolerance = new Distance(50);
        /// <summary>
        /// Offset of lines' ends from each other when being combined
        /// </summary>
        public Distance CombineTolerance
        {
            get { return _combineTolerance; }
            set { _combineTolerance = value; }
        }

        private Constants.PreferredCombiningDirection
            _preferredCombiningDirection;
        /// <summary>
        /// Unused
        /// </summary>
        public Constants.PreferredCombiningDirection PreferredCombiningDirection
        {
            get { return _preferredCombiningDirection; }
            set { _preferredCombiningDirection = value; }
        }

        /// <summary>
        /// With the default of 0, the "longer than" rule excludes no line of positive length.
        /// </summary>
        private Distance _dimensionLengthLimit = new Distance(0);
        /// <summary>
        /// Only create dimensions of longer lines than this length
        /// </summary>
        public Distance DimensionLengthLimit
        {
            get { return _dimensionLengthLimit; }
            set { _dimensionLengthLimit = value; }
        }

        private Distance _holesLimit = new Distance(0);
        /// <summary>
        /// Only create dimensions of holes closer to each other than this length
        /// </summary>
        public Distance HolesLimit
        {
            get { return _holesLimit; }
            set { _holesLimit = value; }
        }

        /// <summary>
        /// This is one of the few enum fields given an explicit default. The others fall back to
        /// their zero member.
        /// </summary>
        private Constants.ComponentObjects
            _componentObjects = Constants.ComponentObjects.ByReferencePoint;
        /// <summary>
        /// Objects assigned to a Tekla component have no influence on how the other parts are dimensioned?
        /// </summary>
        public Constants.ComponentObjects ComponentObjects
        {
            get { return _componentObjects; }
            set { _componentObjects = value; }
        }

        /// <summary>
        /// Modeless constructor (more options, but they are all defaults anyway)
        /// </summary>
        public RuleData()
        {
        }

        /// <summary>
        /// PropertyGroup collection
        /// </summary>
        /// <param name="advancedInitialization">
        /// Show additional default values in the PropertyGroup collection, Modify Rule takes this
        /// into account
        /// </param>
        public RuleData(bool advancedInitialization)
        {
            // Only the true branch adds anything. With false, the placement list stays empty,
            // exactly as after the parameterless constructor. When true, Left goes in before
            // Above, so readers of the list see the horizontal option first.
            if (advancedInitialization)
            {
                DimensionLinePlacing.Add(Constants.DimensionLinePlacing.Left);
                DimensionLinePlacing.Add(Constants.DimensionLinePlacing.Above);
            }
        }
    }
}
