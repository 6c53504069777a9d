/*
 * Turns the raw dialog values of StructuresData into typed settings exposed as properties. Integer
 * codes become enums, the three mark switches become Booleans, and everything else is copied. The
 * constructor copies all values first and calls CheckDefaultSetting last. That way each Check
 * method sees the copied values and asks the parent plugin's IsDefaultValue whether to substitute
 * a fallback such as 0, "standard", "concrete" or String.Empty. The parent plugin reference must
 * be set before those checks run, since every check goes through it. SetInputObjects is separate
 * and only clears IsInputValid when the given input list is null or empty.
 */
using System;
using System.Collections.Generic;
using static RebarGroupMarking.CreateMarking;
using Tekla.Structures.Datatype;
using Tekla.Structures.Drawing;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Plugins;
using DrawingObject = Tekla.Structures.Drawing.DrawingObject;
using ModelObject = Tekla.Structures.Model.ModelObject;
using Boolean = System.Boolean;
using String = System.String;

namespace RebarGroupMarking
{
    /// <summary>
    /// An instance is built once from a StructuresData and a parent plugin. The parent is kept only
    /// for its IsDefaultValue checks.
    /// </summary>
    public class StructuresDataPlugin
    {
        /// <summary>
        /// Used only to call IsDefaultValue. It is readonly and is assigned in the constructor
        /// before CheckDefaultSetting runs.
        /// </summary>
        private readonly RebarGroupMarking plugin;

        /// <summary>
        /// Order matters here. IsInputValid starts true and can later be cleared by
        /// SetInputObjects. The plugin is assigned before any check uses it. CheckDefaultSetting
        /// runs last so that it sees every copied value.
        /// </summary>
        public StructuresDataPlugin(RebarGroupMarking parentPlugin, StructuresData data)
        {
            IsInputValid = true;
            plugin = parentPlugin;
            // Creates a Model handle exposed through the Model property; nothing else in this
            // class uses it.
            Model = new Model();
            // Geometry values and their enum codes are handled in one helper before the mark tabs
            // are copied.
            FillGeometryTabPageProperties(data);
            TextMark1 = data.TextMark1;
            TextExtraMark1 = data.TextExtraMark1;
            // A dialog value of 1 switches mark 1 off; 0, which is the field's initial value, and
            // any other number switch it on. The same rule applies to marks 2 and 3 below.
            CreateMark1 = data.CreateMark1 != 1 ? true : false;
            // Copied as a raw integer with no enum mapping; CheckMark1TabPage resets it to 0 if it
            // is reported as default.
            CreateExtraMark1 = data.CreateExtraMark1;
            Mark1Items1 = data.Mark1Items1;
            Mark1Items2 = data.Mark1Items2;
            ExtraMark1Items1 = data.ExtraMark1Items1;
            ExtraMark1Items2 = data.ExtraMark1Items2;

            TextMark2 = data.TextMark2;
            TextExtraMark2 = data.TextExtraMark2;
            CreateMark2 = data.CreateMark2 != 1 ? true : false;
            CreateExtraMark2 = data.CreateExtraMark2;
            Mark2Items1 = data.Mark2Items1;
            Mark2Items2 = data.Mark2Items2;
            ExtraMark2Items1 = data.ExtraMark2Items1;
            ExtraMark2Items2 = data.ExtraMark2Items2;

            TextMark3 = data.TextMark3;
            TextExtraMark3 = data.TextExtraMark3;
            CreateMark3 = data.CreateMark3 != 1 ? true : false;
            CreateExtraMark3 = data.CreateExtraMark3;
            Mark3Items1 = data.Mark3Items1;
            Mark3Items2 = data.Mark3Items2;
            ExtraMark3Items1 = data.ExtraMark3Items1;
            ExtraMark3Items2 = data.ExtraMark3Items2;
            // Mark3Dist is renamed to Mark3Distance here. Both it and RowDistance get their
            // fallbacks in CheckMark3TabPage.
            Mark3Distance = data.Mark3Dist;
            RowDistance = data.RowDistance;

            // The lineType and lineColor values without a suffix feed the distribution line; the
            // ones ending in 2 feed the leader line.
            LineTypeDistribution = data.LineType;
            LineColorDistribution = data.LineColor;
            LineTypeLeader = data.LineType2;
            LineColorLeader = data.LineColor2;
            // For example, a stored 3 gives LinesDecreaseFromPointP1, while 0 or 7 fall through to
            // MainLineOnly.
            switch (data.MarkPointsType)
            {
                case 1:
                    MarkPointsType = MarkPointsType.LinesDecreaseToPointP2;
                    break;

                case 2:
                    MarkPointsType = MarkPointsType.LinesIncreaseToPointP2;
                    break;

                case 3:
                    MarkPointsType = MarkPointsType.LinesDecreaseFromPointP1;
                    break;

                case 4:
                    MarkPointsType = MarkPointsType.LinesIncreaseFromPointP1;
                    break;

                default:
                    MarkPointsType = MarkPointsType.MainLineOnly;
                    break;
            }

            // aPropertyLS is not one of the geometry values, so it is checked separately in
            // CheckDefaultSetting.
            PropertyALineSymbol = data.PropertyALS;
            // Fields without a suffix fill the Visualized set, and those ending in 2 fill the
            // NotVisualized set below. Both sets use GetSmallLineOption to map their image list
            // code.
            SymbolFileVisualized = data.SymbolFile;
            PointSymbolVisualized = data.PointSymbol;
            SymbolColorVisualized = data.SymbolColor;
            SymbolHeightVisualized = data.SymbolHeight;
            LineLengthBigVisualized = data.LineLengthBig;
            LineLengthSmallVisualized = data.LineLengthSmall;
            SmallLineOptionVisualized = GetSmallLineOption(data.ImageListBox61);
            SmallLineColorVisualized = data.SmallLineColor;
            SmallLineTypeVisualized = data.SmallLineType;

            SymbolFileNotVisualized = data.SymbolFile2;
            PointSymbolNotVisualized = data.PointSymbol2;
            SymbolColorNotVisualized = data.SymbolColor2;
            SymbolHeightNotVisualized = data.SymbolHeight2;
            LineLengthBigNotVisualized = data.LineLengthBig2;
            LineLengthSmallNotVisualized = data.LineLengthSmall2;
            SmallLineOptionNotVisualized = GetSmallLineOption(data.ImageListBox62);
            SmallLineColorNotVisualized = data.SmallLineColor2;
            SmallLineTypeNotVisualized = data.SmallLineType2;
            // FirstAndLast is stored once here, but only CheckNotVisualisedRebars gives it a
            // fallback.
            FirstAndLast = data.FirstAndLast;
            // Must stay last: it replaces default values with fallbacks, and any copy placed after
            // it would overwrite those fallbacks.
            CheckDefaultSetting();
        }

        #region Properties
        public Int32 CreateExtraMark1 { get; protected set; }

        public Int32 CreateExtraMark2 { get; protected set; }

        public Int32 CreateExtraMark3 { get; protected set; }

        public Boolean CreateMark1 { get; protected set; }

        public Boolean CreateMark2 { get; protected set; }

        public Boolean CreateMark3 { get; protected set; }

        public String ExtraMark1Items1 { get; set; }

        public String ExtraMark1Items2 { get; set; }

        public String ExtraMark2Items1 { get; set; }

        public String ExtraMark2Items2 { get; set; }

        public String ExtraMark3Items1 { get; set; }

        public String ExtraMark3Items2 { get; set; }

        public Int32 FirstAndLast { get; protected set; }

        /// <summary>
        /// True after construction; SetInputObjects sets it to false when no input definitions are
        /// given.
        /// </summary>
        public Boolean IsInputValid { get; protected set; }

        public Int32 LineColorDistribution { get; set; }

        public Int32 LineColorLeader { get; protected set; }

        public Double LineLengthBigNotVisualized { get; set; }

        public Double LineLengthBigVisualized { get; set; }

        public Double LineLengthSmallNotVisualized { get; set; }

        public Double LineLengthSmallVisualized { get; set; }

        public Int32 LineTypeDistribution { get; set; }

        public Int32 LineTypeLeader { get; set; }

        public String Mark1Items1 { get; set; }

        public String Mark1Items2 { get; set; }

        public String Mark2Items1 { get; set; }

        public String Mark2Items2 { get; set; }

        public Double Mark3Distance { get; set; }

        public String Mark3Items1 { get; set; }

        public String Mark3Items2 { get; set; }

        public MarkDirection MarkDirection { get; set; }

        public MarkEndingType MarkEndingType { get; set; }

        public MarkMainType MarkMainType { get; protected set; }

        public MarkPointsType MarkPointsType { get; protected set; }

        public MarkPosition MarksPosition { get; set; }

        public MarkSubType MarkSubType { get; protected set; }

        public Model Model { get; protected set; }

        public Int32 PointSymbolNotVisualized { get; protected set; }

        public Int32 PointSymbolVisualized { get; protected set; }

        public Double PropertyA { get; set; }

        public Double PropertyA1 { get; set; }

        public Double PropertyA2 { get; set; }

        public Double PropertyALineSymbol { get; set; }

        public Double PropertyB { get; set; }

        public Double PropertyB1 { get; set; }

        public Double PropertyB2 { get; set; }

        public Double PropertyC { get; set; }

        public Double PropertyD1 { get; set; }

        public Double PropertyD2 { get; set; }

        public Double PropertyE { get; set; }

        public Double PropertyH { get; set; }

        public Double PropertyV { get; set; }

        public Double RowDistance { get; set; }

        public ModelObject SelectedObject { get; protected set; }

        public Int32 SmallLineColorNotVisualized { get; protected set; }

        public Int32 SmallLineColorVisualized { get; protected set; }

        public SmallLineOption SmallLineOptionNotVisualized { get; protected set; }

        public SmallLineOption SmallLineOptionVisualized { get; protected set; }

        public Int32 SmallLineTypeNotVisualized { get; protected set; }

        public Int32 SmallLineTypeVisualized { get; protected set; }

        public Int32 SymbolColorNotVisualized { get; protected set; }

        public Int32 SymbolColorVisualized { get; protected set; }

        public String SymbolFileNotVisualized { get; protected set; }

        public String SymbolFileVisualized { get; protected set; }

        public Double SymbolHeightNotVisualized { get; set; }

        public Double SymbolHeightVisualized { get; set; }

        public String TextExtraMark1 { get; protected set; }

        public String TextExtraMark2 { get; protected set; }

        public String TextExtraMark3 { get; protected set; }

        public String TextMark1 { get; protected set; }

        public String TextMark2 { get; set; }

        public String TextMark3 { get; set; }

        #endregion Properties

        #region Checker Plugin Values
        /// <summary>
        /// Runs the checks in this order: geometry, mark 1, mark 2 and mark 3, then the four line
        /// settings and the A line symbol value, then both rebar symbol sets. Each check replaces a
        /// value only when the parent plugin reports it as default; every other value is kept.
        /// </summary>
        public void CheckDefaultSetting()
        {
            CheckGeometryTabPage();
            CheckMark1TabPage();
            CheckMark2TabPage();
            CheckMark3TabPage();

            if (plugin.IsDefaultValue(LineTypeDistribution))
            {
                LineTypeDistribution = 0;
            }

            if (plugin.IsDefaultValue(LineColorDistribution))
            {
                LineColorDistribution = 0;
            }

            if (plugin.IsDefaultValue(LineTypeLeader))
            {
                LineTypeLeader = 0;
            }

            if (plugin.IsDefaultValue(LineColorLeader))
            {
                LineColorLeader = 0;
            }

            // PropertyALineSymbol falls back to 0 like the geometry values, even though it is not
            // part of CheckGeometryTabPage.
            if (plugin.IsDefaultValue(PropertyALineSymbol))
            {
                PropertyALineSymbol = 0;
            }

            CheckVisualisedRebars();
            CheckNotVisualisedRebars();
        }

        /// <summary>
        /// Each of the twelve Double geometry values falls back to 0. The enums set in
        /// FillGeometryTabPageProperties need no fallback, because their switches already map every
        /// code.
        /// </summary>
        public void CheckGeometryTabPage()
        {
            if (plugin.IsDefaultValue(PropertyA1))
            {
                PropertyA1 = 0;
            }

            if (plugin.IsDefaultValue(PropertyA2))
            {
                PropertyA2 = 0;
            }

            if (plugin.IsDefaultValue(PropertyB))
            {
                PropertyB = 0;
            }

            if (plugin.IsDefaultValue(PropertyD1))
            {
                PropertyD1 = 0;
            }

            if (plugin.IsDefaultValue(PropertyD2))
            {
                PropertyD2 = 0;
            }

            if (plugin.IsDefaultValue(PropertyH))
            {
                PropertyH = 0;
            }

            if (plugin.IsDefaultValue(PropertyV))
            {
                PropertyV = 0;
            }

            if (plugin.IsDefaultValue(PropertyE))
            {
                PropertyE = 0;
            }

            if (plugin.IsDefaultValue(PropertyB1))
            {
                PropertyB1 = 0;
            }

            if (plugin.IsDefaultValue(PropertyB2))
            {
                PropertyB2 = 0;
            }

            if (plugin.IsDefaultValue(PropertyA))
            {
                PropertyA = 0;
            }

            if (plugin.IsDefaultValue(PropertyC))
            {
                PropertyC = 0;
            }
        }

        /// <summary>
        /// Mark texts fall back to "standard" and the item lists to String.Empty. CreateMark1 is
        /// not checked here, since the constructor has already turned it into a Boolean.
        /// </summary>
        public void CheckMark1TabPage()
        {
            if (plugin.IsDefaultValue(TextMark1))
            {
                TextMark1 = "standard";
            }

            if (plugin.IsDefaultValue(TextExtraMark1))
            {
                TextExtraMark1 = "standard";
            }

            if (plugin.IsDefaultValue(CreateExtraMark1))
            {
                CreateExtraMark1 = 0;
            }

            if (plugin.IsDefaultValue(Mark1Items1))
            {
                Mark1Items1 = String.Empty;
            }

            if (plugin.IsDefaultValue(Mark1Items2))
            {
                Mark1Items2 = String.Empty;
            }

            if (plugin.IsDefaultValue(ExtraMark1Items1))
            {
                ExtraMark1Items1 = String.Empty;
            }

            if (plugin.IsDefaultValue(ExtraMark1Items2))
            {
                ExtraMark1Items2 = String.Empty;
            }
        }

        /// <summary>
        /// Applies the same fallbacks as CheckMark1TabPage to the mark 2 fields.
        /// </summary>
        public void CheckMark2TabPage()
        {
            if (plugin.IsDefaultValue(TextMark2))
            {
                TextMark2 = "standard";
            }

            if (plugin.IsDefaultValue(TextExtraMark2))
            {
                TextExtraMark2 = "standard";
            }

            if (plugin.IsDefaultValue(CreateExtraMark2))
            {
                CreateExtraMark2 = 0;
            }

            if (plugin.IsDefaultValue(Mark2Items1))
            {
                Mark2Items1 = String.Empty;
            }

            if (plugin.IsDefaultValue(Mark2Items2))
            {
                Mark2Items2 = String.Empty;
            }

            if (plugin.IsDefaultValue(ExtraMark2Items1))
            {
                ExtraMark2Items1 = String.Empty;
            }

            if (plugin.IsDefaultValue(ExtraMark2Items2))
            {
                ExtraMark2Items2 = String.Empty;
            }
        }

        /// <summary>
        /// Applies the same fallbacks as for mark 1, plus checks for the two spacing values that
        /// only mark 3 carries.
        /// </summary>
        public void CheckMark3TabPage()
        {
            if (plugin.IsDefaultValue(TextMark3))
            {
                TextMark3 = "standard";
            }

            if (plugin.IsDefaultValue(TextExtraMark3))
            {
                TextExtraMark3 = "standard";
            }

            if (plugin.IsDefaultValue(CreateExtraMark3))
            {
                CreateExtraMark3 = 0;
            }

            if (plugin.IsDefaultValue(Mark3Items1))
            {
                Mark3Items1 = String.Empty;
            }

            if (plugin.IsDefaultValue(Mark3Items2))
            {
                Mark3Items2 = String.Empty;
            }

            if (plugin.IsDefaultValue(ExtraMark3Items1))
            {
                ExtraMark3Items1 = String.Empty;
            }

            if (plugin.IsDefaultValue(ExtraMark3Items2))
            {
                ExtraMark3Items2 = String.Empty;
            }

            if (plugin.IsDefaultValue(Mark3Distance))
            {
                Mark3Distance = 0;
            }

            // RowDistance is the only value here with a non-zero fallback: a default value becomes
            // 1.5.
            if (plugin.IsDefaultValue(RowDistance))
            {
                RowDistance = 1.5;
            }
        }

        /// <summary>
        /// Fallbacks for the not-visualised set are symbol file "concrete", color 3 and height 2,
        /// with every other checked number set to 0. SmallLineOptionNotVisualized is not checked,
        /// because GetSmallLineOption always returns a value.
        /// </summary>
        public void CheckNotVisualisedRebars()
        {
            if (plugin.IsDefaultValue(SymbolFileNotVisualized))
            {
                SymbolFileNotVisualized = "concrete";
            }

            if (plugin.IsDefaultValue(PointSymbolNotVisualized))
            {
                PointSymbolNotVisualized = 0;
            }

            if (plugin.IsDefaultValue(SymbolColorNotVisualized))
            {
                SymbolColorNotVisualized = 3;
            }

            if (plugin.IsDefaultValue(SymbolHeightNotVisualized))
            {
                SymbolHeightNotVisualized = 2;
            }

            if (plugin.IsDefaultValue(LineLengthBigNotVisualized))
            {
                LineLengthBigNotVisualized = 0;
            }

            if (plugin.IsDefaultValue(LineLengthSmallNotVisualized))
            {
                LineLengthSmallNotVisualized = 0;
            }

            if (plugin.IsDefaultValue(SmallLineColorNotVisualized))
            {
                SmallLineColorNotVisualized = 0;
            }

            if (plugin.IsDefaultValue(SmallLineTypeNotVisualized))
            {
                SmallLineTypeNotVisualized = 0;
            }

            // FirstAndLast is checked only here, not in CheckVisualisedRebars.
            if (plugin.IsDefaultValue(FirstAndLast))
            {
                FirstAndLast = 0;
            }
        }

        /// <summary>
        /// Mirrors CheckNotVisualisedRebars for the visualised set, with the same "concrete", 3 and
        /// 2 fallbacks, but leaves FirstAndLast alone.
        /// </summary>
        public void CheckVisualisedRebars()
        {
            if (plugin.IsDefaultValue(SymbolFileVisualized))
            {
                SymbolFileVisualized = "concrete";
            }

            if (plugin.IsDefaultValue(PointSymbolVisualized))
            {
                PointSymbolVisualized = 0;
            }

            if (plugin.IsDefaultValue(SymbolColorVisualized))
            {
                SymbolColorVisualized = 3;
            }

            if (plugin.IsDefaultValue(SymbolHeightVisualized))
            {
                SymbolHeightVisualized = 2;
            }

            if (plugin.IsDefaultValue(LineLengthBigVisualized))
            {
                LineLengthBigVisualized = 0;
            }

            if (plugin.IsDefaultValue(LineLengthSmallVisualized))
            {
                LineLengthSmallVisualized = 0;
            }

            if (plugin.IsDefaultValue(SmallLineColorVisualized))
            {
                SmallLineColorVisualized = 0;
            }

            if (plugin.IsDefaultValue(SmallLineTypeVisualized))
            {
                SmallLineTypeVisualized = 0;
            }
        }

        /// <summary>
        /// Only validates the input list and does not keep it. A null or empty list sets
        /// IsInputValid to false, and so does any exception raised while checking. A non-empty list
        /// leaves the flag unchanged, so this method never turns false back to true.
        /// </summary>
        public void SetInputObjects(List<DrawingPluginBase.InputDefinition> inputPlugin)
        {
            try
            {
                List<DrawingPluginBase.InputDefinition> input = inputPlugin;

                if (input == null || input.Count == 0)
                {
                    IsInputValid = false;
                }
            }
            catch
            {
                IsInputValid = false;
            }
        }

        #endregion Checker Plugin Values

        #region Private Methods

        /// <summary>
        /// Maps the geometry tab codes to enums and copies the twelve Double values. Each switch
        /// sends unknown codes, including 0, to its default branch, so no code raises an error.
        /// </summary>
        private void FillGeometryTabPageProperties(StructuresData data)
        {
            GetMarkMainType(data.MarkMainType);
            // For example, MarkSubType 4 gives DefinedByHPropertyAndVProperty, while 5 gives
            // DefaultLine.
            switch (data.MarkSubType)
            {
                case 1:
                    MarkSubType = MarkSubType.DefinedByEProperty;
                    break;

                case 2:
                    MarkSubType = MarkSubType.DefinedByHPropertyOrVProperty;
                    break;

                case 3:
                    MarkSubType = MarkSubType.DefinedByVPropertyOrEProperty;
                    break;

                case 4:
                    MarkSubType = MarkSubType.DefinedByHPropertyAndVProperty;
                    break;

                default:
                    MarkSubType = MarkSubType.DefaultLine;
                    break;
            }

            switch (data.MarkEndingType)
            {
                case 1:
                    MarkEndingType = MarkEndingType.DefinedByNumber;
                    break;

                case 2:
                    MarkEndingType = MarkEndingType.DefinedByAngle;
                    break;

                default:
                    MarkEndingType = MarkEndingType.NormalEnding;
                    break;
            }

            PropertyA1 = data.PropertyA1;
            PropertyA2 = data.PropertyA2;
            PropertyB = data.PropertyB;
            PropertyD1 = data.PropertyD1;
            PropertyD2 = data.PropertyD2;
            PropertyH = data.PropertyH;
            PropertyV = data.PropertyV;
            PropertyE = data.PropertyE;
            PropertyB1 = data.PropertyB1;
            PropertyB2 = data.PropertyB2;
            PropertyA = data.PropertyA;
            PropertyC = data.PropertyC;
            // Codes 1 and 2 choose a fixed side; every other code, including the initial 0, leaves
            // the direction on Auto.
            switch (data.MarkDirection)
            {
                case 1:
                    MarkDirection = MarkDirection.Right;
                    break;

                case 2:
                    MarkDirection = MarkDirection.Left;
                    break;

                default:
                    MarkDirection = MarkDirection.Auto;
                    break;
            }

            // The property is named MarksPosition but its enum is MarkPosition. Codes 1 to 3
            // choose a place at P2, and anything else gives Automatically.
            switch (data.MarksPosition)
            {
                case 1:
                    MarksPosition = MarkPosition.AtLeftSideP2;
                    break;

                case 2:
                    MarksPosition = MarkPosition.AtRightSideP2;
                    break;

                case 3:
                    MarksPosition = MarkPosition.InTheMiddleP2;
                    break;

                default:
                    MarksPosition = MarkPosition.Automatically;
                    break;
            }
        }

        /// <summary>
        /// Sets MarkMainType directly instead of returning it. Codes 1 to 5 select a line form, and
        /// any other value, such as 0 or -1, gives ParallelLine.
        /// </summary>
        private void GetMarkMainType(Int32 markType)
        {
            switch (markType)
            {
                case 1:
                    MarkMainType = MarkMainType.PerpendicularLine;
                    break;

                case 2:
                    MarkMainType = MarkMainType.ParallelWithXAxis;
                    break;

                case 3:
                    MarkMainType = MarkMainType.ParallelWithYAxis;
                    break;

                case 4:
                    MarkMainType = MarkMainType.LineWithAngles;
                    break;

                case 5:
                    MarkMainType = MarkMainType.ParallelAndPerpendicular;
                    break;

                default:
                    MarkMainType = MarkMainType.ParallelLine;
                    break;
            }
        }

        /// <summary>
        /// Shared by both rebar symbol sets. Codes 1 to 8 each map to one option, e.g. 4 gives
        /// FromPartWithSymbol, and any other value gives NoLineNoSymbol, so the result is never
        /// unset.
        /// </summary>
        private SmallLineOption GetSmallLineOption(Int32 option)
        {
            SmallLineOption returnOption;
            switch (option)
            {
                case 1:
                    returnOption = SmallLineOption.FromLineNoSymbol;
                    break;

                case 2:
                    returnOption = SmallLineOption.FromLineWithSymbol;
                    break;

                case 3:
                    returnOption = SmallLineOption.FromPartNoSymbol;
                    break;

                case 4:
                    returnOption = SmallLineOption.FromPartWithSymbol;
                    break;

                case 5:
                    returnOption = SmallLineOption.FromRebarNoSymbol;
                    break;

                case 6:
                    returnOption = SmallLineOption.FromRebarWithSymbol;
                    break;

                case 7:
                    returnOption = SmallLineOption.NoLineWithSymbol;
                    break;

                case 8:
                    returnOption = SmallLineOption.NoLineNoSymbolNoHelpLine;
                    break;

                default:
                    returnOption = SmallLineOption.NoLineNoSymbol;
                    break;
            }

            return returnOption;
        }

        #endregion Private Methods
    }
}
