/*
 * Turns the integer-coded and numeric settings of a StructuresData object into typed settings for
 * a drawing plugin, fills in fallback values where the parent plugin reports a value as default,
 * and resolves the plugin's picked drawing inputs into two reinforcement objects. The constructor
 * maps each code to an enum, copies the remaining values, then calls CheckDefaultSetting, which
 * relies on the parent plugin already being stored. SetInputObjects is called separately; any
 * failure there clears IsInputValid instead of throwing, so callers should check that flag before
 * using FirstReinforcement or SecondReinforcement.
 */
namespace CrankingOfOverlappingRebars
{
    using System.Collections.Generic;

    using Tekla.Structures.Drawing;
    using Tekla.Structures.Drawing.Tools;
    using Tekla.Structures.Model;
    using ModelObject = Tekla.Structures.Model.ModelObject;
    using InputDefinition =
        Tekla.Structures.Plugins.DrawingPluginBase.InputDefinition;

    public class StructuresDataPlugin
    {
        #region Fields

        private List<InputDefinition> input;
        /// <summary>
        /// Used by CheckDefaultSetting to ask the parent plugin whether a setting still holds its
        /// default marker value.
        /// </summary>
        private CrankingOfOverlappingRebars plugin;
        #endregion Fields

        #region Constructors

        public StructuresDataPlugin(CrankingOfOverlappingRebars parrentPlugin,
            StructuresData data)
        {
            // Starts true; only SetInputObjects can clear it, and nothing in this class sets it
            // back to true.
            IsInputValid = true;
            plugin = parrentPlugin;
            // Each instance opens its own Model connection.
            Model = new Model();

            // Only code 1 selects a hook on the second bar; every other value, including
            // unexpected codes, falls back to HookAtFirst.
            if (data.RebarWithHook == 1)
            {
                RebarWithHookTypes =
                    CrackingConstants.RebarWithHookTypes.HookAtSecond;
            }
            else
            {
                RebarWithHookTypes =
                    CrackingConstants.RebarWithHookTypes.HookAtFirst;
            }

            // Code 1 means center-to-center; any other value means out-to-out.
            if (data.VerticalDistanceType == 1)
            {
                VerticalDistanceType =
                    CrackingConstants.VerticalDistanceType.CenterToCenter;
            }
            else
            {
                VerticalDistanceType =
                    CrackingConstants.VerticalDistanceType.OutToOut;
            }

            // Codes 1 to 9 map one-to-one onto the variants below, for example 6 gives
            // NthRebarLeft; 0 or any code outside 1 to 9 gives AllRebarsLeft.
            if (data.HookingType == 1)
            {
                HookingTypeTypes =
                    CrackingConstants.HookingTypeTypes.AllRebarsRight;
            }
            else if (data.HookingType == 2)
            {
                HookingTypeTypes =
                    CrackingConstants.HookingTypeTypes.FirstNRebarsLeft;
            }
            else if (data.HookingType == 3)
            {
                HookingTypeTypes =
                    CrackingConstants.HookingTypeTypes.FirstNRebarsRight;
            }
            else if (data.HookingType == 4)
            {
                HookingTypeTypes =
                    CrackingConstants.HookingTypeTypes.LastNRebarsLeft;
            }
            else if (data.HookingType == 5)
            {
                HookingTypeTypes =
                    CrackingConstants.HookingTypeTypes.LastNRebarsRight;
            }
            else if (data.HookingType == 6)
            {
                HookingTypeTypes =
                    CrackingConstants.HookingTypeTypes.NthRebarLeft;
            }
            else if (data.HookingType == 7)
            {
                HookingTypeTypes =
                    CrackingConstants.HookingTypeTypes.NthRebarRight;
            }
            else if (data.HookingType == 8)
            {
                HookingTypeTypes =
                    CrackingConstants.HookingTypeTypes.NToMRebarLeft;
            }
            else if (data.HookingType == 9)
            {
                HookingTypeTypes =
                    CrackingConstants.HookingTypeTypes.NToMRebarRight;
            }
            else
            {
                HookingTypeTypes =
                    CrackingConstants.HookingTypeTypes.AllRebarsLeft;
            }

            // Copied raw here; CheckDefaultSetting may replace these values afterwards.
            HookAngle = data.HookAngle;
            HookHeight = data.HookHeight;
            SpaceBetweenRebars = data.SpaceBetweenRebars;
            ParameterN = data.ParameterN;
            ParameterM = data.ParameterM;
            DistanceTolerance = data.DistanceTolerance;

            // The mapping is inverted: code 1 hides the cranking length, and any other value shows
            // it.
            if (data.ShowCrankingLength == 1)
            {
                ShowCrankingLength = false;
            }
            else
            {
                ShowCrankingLength = true;
            }

            PrefixText = data.PrefixText;
            PostfixText = data.PostfixText;
            LengthUnit = data.LengthUnit;
            LengthPrecision = data.LengthPrecision;
            LengthFormat = data.LengthFormat;
            TextProperties = data.TextProperties;
            // Must run last, because it reads and overwrites the values copied above.
            CheckDefaultSetting();
        }

        #endregion Constructors

        #region Enums

        public enum DirectionTypes
        {
            Top,
            Bottom
        }

        #endregion Enums

        #region Properties
        public double DistanceTolerance { get; set; }

        public ReinforcementBase FirstReinforcement { get; set; }

        public double HookAngle { get; set; }

        public double HookHeight { get; set; }

        public CrackingConstants.HookingTypeTypes HookingTypeTypes { get; set; }

        public bool IsInputValid { get; protected set; }

        public int LengthFormat { get; set; }

        public int LengthPrecision { get; set; }

        public int LengthUnit { get; set; }

        public Model Model { get; protected set; }

        public int ParameterM { get; set; }

        public int ParameterN { get; set; }

        public string PostfixText { get; set; }

        public string PrefixText { get; set; }

        public CrackingConstants.RebarWithHookTypes RebarWithHookTypes { get; set; }

        public ReinforcementBase SecondReinforcement { get; set; }

        public Tekla.Structures.Model.ModelObject SelectedObject { get; protected set; }

        public bool ShowCrankingLength { get; set; }

        public double SpaceBetweenRebars { get; set; }
        public string TextProperties { get; set; }

        public CrackingConstants.VerticalDistanceType VerticalDistanceType
        {
            get;
            set;
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Requires exactly two inputs, each resolving to a ReinforcementBase; a null list, three
        /// inputs, or an input resolving to another kind of drawing object all leave IsInputValid
        /// false.
        /// </summary>
        public void SetInputObjects(List<InputDefinition> inputPlugin)
        {
            try
            {
                input = inputPlugin;

                if (input == null || input.Count != 2)
                {
                    IsInputValid = false;
                }
                else
                {
                    var reinf1 = InputDefinitionFactory.GetDrawingObject(input[0]);
                    // The as cast yields null for drawing objects that are not reinforcement,
                    // which the null check below turns into invalid input.
                    FirstReinforcement = reinf1 as ReinforcementBase;

                    var reinf2 = InputDefinitionFactory.GetDrawingObject(input[1]);
                    SecondReinforcement = reinf2 as ReinforcementBase;

                    if (FirstReinforcement == null ||
                        SecondReinforcement == null)
                    {
                        IsInputValid = false;
                    }
                }
            }
            catch
            {
                // Any exception while resolving the inputs is swallowed, and the input is marked
                // invalid.
                IsInputValid = false;
            }
        }

        /// <summary>
        /// Replaces settings the parent plugin reports as default with fallbacks: hook angle 45,
        /// hook height 10, bar spacing 10, distance tolerance 10, and unit, format and precision 0.
        /// </summary>
        private void CheckDefaultSetting()
        {
            // N and M are reset to 0 first so that the range checks further down raise them to 1.
            if (plugin.IsDefaultValue(ParameterM))
            {
                ParameterM = 0;
            }

            if (plugin.IsDefaultValue(ParameterN))
            {
                ParameterN = 0;
            }

            if (plugin.IsDefaultValue(HookAngle))
            {
                HookAngle = 45;
            }

            if (plugin.IsDefaultValue(HookHeight))
            {
                HookHeight = 10;
            }

            if (plugin.IsDefaultValue(SpaceBetweenRebars))
            {
                SpaceBetweenRebars = 10;
            }

            // Runs after the default reset, so a default or non-positive N ends as 1, for example
            // -3 becomes 1; after construction both N and M are at least 1.
            if (ParameterN <= 0)
            {
                ParameterN = 1;
            }

            if (ParameterM <= 0)
            {
                ParameterM = 1;
            }

            if (plugin.IsDefaultValue(DistanceTolerance))
            {
                DistanceTolerance = 10;
            }

            if (plugin.IsDefaultValue(LengthUnit))
            {
                LengthUnit = 0;
            }

            if (plugin.IsDefaultValue(LengthFormat))
            {
                LengthFormat = 0;
            }

            if (plugin.IsDefaultValue(LengthPrecision))
            {
                LengthPrecision = 0;
            }

            // Null and empty text properties are treated alike and replaced by the "standard"
            // setting name.
            if (string.IsNullOrEmpty(TextProperties))
            {
                TextProperties = "standard";
            }
        }

        #endregion Methods
    }
}
