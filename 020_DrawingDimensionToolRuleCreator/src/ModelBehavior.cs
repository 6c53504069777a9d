namespace DrawingDimensionTool_RuleCreator
{
    /// <summary>
    /// Which options the form's choices leave available, read from the rule the RuleManager
    /// holds. The form enables its controls by these flags, and RuleManager writes by them.
    /// </summary>
    public class ModelBehavior
    {
        private readonly RuleManager _ruleManager;

        public ModelBehavior(RuleManager ruleManager)
        {
            _ruleManager = ruleManager;
        }

        private RuleData Rule
        {
            get { return _ruleManager.RuleData; }
        }

        public bool FilterOptionAvailable
        {
            get { return Rule.WhatIsDimensioned == Constants.WhatIsDimensioned.Filter; }
        }

        public bool HolesOrRecessesOptionAvailable
        {
            get { return Rule.WhatIsDimensioned == Constants.WhatIsDimensioned.Holes || Rule.WhatIsDimensioned == Constants.WhatIsDimensioned.Recesses; }
        }

        public bool EdgeShapeOrFilterOptionAvailable
        {
            get { return Rule.WhatIsDimensioned == Constants.WhatIsDimensioned.EdgeShape || FilterOptionAvailable; }
        }

        public bool OverallDimensionsOptionNotAvailable
        {
            get { return Rule.WhatIsDimensioned != Constants.WhatIsDimensioned.OverallDimensions; }
        }

        /// <summary>
        /// The combine option that applies (holes for holes and recesses, objects otherwise) is
        /// other than "No".
        /// </summary>
        public bool CombineOnOneLineOptionNoNotSelected
        {
            get
            {
                return HolesOrRecessesOptionAvailable
                    ? Rule.CombineOnOneLineHoles != Constants.CombineOnOneLineHoles.No
                    : Rule.CombineOnOneLineObjects != Constants.CombineOnOneLineObjects.No;
            }
        }

        /// <summary>
        /// Combining in X and Y is chosen, so its tolerance and preferred direction apply.
        /// </summary>
        public bool CombineSettingsAvailable
        {
            get { return CombineOnOneLineOptionNoNotSelected && Rule.CombineXY; }
        }
    }
}
