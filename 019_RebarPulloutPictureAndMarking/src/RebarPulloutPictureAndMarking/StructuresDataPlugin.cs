/*
 * Turns the raw StructuresData values into typed settings and resolves the picked rebar into the
 * figures needed to draw it. The constructor maps int codes to colors, line types, directions and
 * flags. It then calls CheckDefaultSetting, which sets entries to 0 or empty when the parent
 * plugin's IsDefaultValue reports them as defaults, and sets out-of-range combo indices and
 * negative thicknesses to 0. SetInputObjects reads the view, the reinforcement drawing object and
 * a point from the drawing input. It then selects the model rebar and fills size, grade, hooks,
 * the bend radius list and the diameters. GetActualRebarRadius and the rebar-related properties
 * depend on that call having left IsInputValid true.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using cs_net_lib;
using Tekla.Structures.Drawing;
using Tekla.Structures.Drawing.Tools;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Catalogs;
using Tekla.Structures.Model;
using Tekla.Structures.Plugins;
using Model = Tekla.Structures.Model.Model;

namespace RebarPulloutPictureAndMarking
{
    /// <summary>
    /// Keeps both the checked dialog settings, which are final after construction, and the state of
    /// the selected rebar, which SetInputObjects fills in.
    /// </summary>
    internal class StructuresDataPlugin
    {
        #region Fields
        /// <summary>
        /// The parent plugin, asked through IsDefaultValue whether a setting was left at its
        /// default by CheckDefaultSetting, CheckComboBox and CheckText.
        /// </summary>
        private readonly RebarPulloutPictureAndMarking plugin;
        /// <summary>
        /// Bend radii in order along the bar: the model's RadiusValues, with the start hook radius
        /// put in front and the end hook radius appended when those hooks exist. It is assigned
        /// only by SetInputObjects on valid input and stays null before that.
        /// </summary>
        private ArrayList radiuses;
        #endregion
 
        /// <summary>
        /// Hooks start as NONE so the hook properties are non-null before any input is read. The
        /// plugin reference must be stored before CheckDefaultSetting runs at the end, because
        /// every check calls through it.
        /// </summary>
        public StructuresDataPlugin(RebarPulloutPictureAndMarking parentPlugin, StructuresData data)
        {
            this.IsInputValid = true;
            this.plugin = parentPlugin;
            this.Model = new Tekla.Structures.Model.Model();
            this.CreatedObjects = new List<DrawingObject>();
            this.MainPoint = new Point();
            this.StartHook = new RebarHookData();
            this.StartHook.Shape = RebarHookData.RebarHookShapeEnum.NONE;
            this.EndHook = new RebarHookData();
            this.EndHook.Shape = RebarHookData.RebarHookShapeEnum.NONE;
            // ShapeType code 1 gives true, and every other code gives false.
            this.ShapeType = data.ShapeType == 1 ? true : false;
            this.LineColor = DrawingColors.Black;
            // Inverted flag: 1 gives false, and any other value, 0 included, gives true.
            this.UseSameLineAsPattern = data.SameLineAsPat == 1 ? false : true;
            this.Representation = data.Representation;
            this.LocationType = data.LocationType;
            this.ThicknessBottom = data.ThicknessBottom;
            this.ThicknessTop = data.ThicknessTop;
            // Codes 1 to 7 pick a color in turn. Any other code, such as 0 or 9, ends in the final
            // else and gives black.
            if (data.LineColor == 1)
            {
                this.LineColor = DrawingColors.Blue;
            }
            else if (data.LineColor == 2)
            {
                this.LineColor = DrawingColors.Magenta;
            }
            else if (data.LineColor == 3)
            {
                this.LineColor = DrawingColors.Red;
            }
            else if (data.LineColor == 4)
            {
                this.LineColor = DrawingColors.White;
            }
            else if (data.LineColor == 5)
            {
                this.LineColor = DrawingColors.Yellow;
            }
            else if (data.LineColor == 6)
            {
                this.LineColor = DrawingColors.Green;
            }
            else if (data.LineColor == 7)
            {
                this.LineColor = DrawingColors.Cyan;
            }
            else
            {
                this.LineColor = DrawingColors.Black;
            }
            // Same pattern for line types: 1 to 7 map in turn, and any other code gives a solid
            // line.
            if (data.LineType == 1)
            {
                this.LineType = Tekla.Structures.Drawing.LineTypes.SlashedLine;
            }
            else if (data.LineType == 2)
            {
                this.LineType = Tekla.Structures.Drawing.LineTypes.DashDot;
            }
            else if (data.LineType == 3)
            {
                this.LineType = Tekla.Structures.Drawing.LineTypes.SlashDash;
            }
            else if (data.LineType == 4)
            {
                this.LineType = Tekla.Structures.Drawing.LineTypes.DashDoubleDot;
            }
            else if (data.LineType == 5)
            {
                this.LineType = Tekla.Structures.Drawing.LineTypes.DashedLine;
            }
            else if (data.LineType == 6)
            {
                this.LineType = Tekla.Structures.Drawing.LineTypes.DottedLine;
            }
            else if (data.LineType == 7)
            {
                this.LineType = Tekla.Structures.Drawing.LineTypes.UndefinedLine;
            }
            else
            {
                this.LineType = Tekla.Structures.Drawing.LineTypes.SolidLine;
            }
            // Pullout
            this.DirectionTop = (StructuresDataPlugin.DirectionTypes)((data.DirectionTop == 1) ? 1 : 0);
            // As for DirectionTop above, only code 1 yields Bottom (value 1). Every other code
            // yields Top (value 0), which is also the value of Right.
            this.DirectionMiddle = (StructuresDataPlugin.DirectionTypes)((data.DirectionMiddle == 1) ? 1 : 0);
            this.DirectionBottom = (StructuresDataPlugin.DirectionTypes)((data.DirectionBottom == 1) ? 1 : 0);
            // Mark1
            this.CreateMark1 = data.CreateMark1 == 1 ? false : true;
            this.Mark1Items = data.Mark1Items;
            this.TextMark1 = data.TextMark1;
            this.RebarPosMark1 = data.RebarPosMark1;
            this.TextMark1Rebar = data.TextMark1Rebar;
            this.AMainTypeMark1 = data.AMainTypeMark1;
            this.BMainTypeMark1 = data.BMainTypeMark1;
            this.A1Mark1 = data.A1Mark1;
            this.A2Mark1 = data.A2Mark1;
            this.BMark1 = data.BMark1;
            this.OffsetMark1Type = data.OffsetMark1Type;
            this.PositionMark1 = data.PositionMark1;
            // Mark2
            this.CreateMark2 = data.CreateMark2 == 1 ? false : true;
            this.Mark2Items = data.Mark2Items;
            this.TextMark2 = data.TextMark2;
            this.RebarPosMark2 = data.RebarPosMark2;
            this.TextMark2Rebar = data.TextMark2Rebar;
            this.AMainTypeMark2 = data.AMainTypeMark2;
            this.BMainTypeMark2 = data.BMainTypeMark2;
            this.A1Mark2 = data.A1Mark2;
            this.A2Mark2 = data.A2Mark2;
            this.BMark2 = data.BMark2;
            this.OffsetMark2Type = data.OffsetMark2Type;
            this.PositionMark2 = data.PositionMark2;
            // Segments
            this.SegCreate = data.SegCreate == 1 ? false : true;
            this.SegCreateType = data.SegCreateType;
            this.SegLocation = data.SegLocation;
            this.SegUnits = data.SegUnits;
            this.SegPrecision = data.SegPrecision;
            this.SegFormat = data.SegFormat;
            this.SegTextProp = data.SegTextProp;
            this.SegLengthsType = data.SegLengthsType;
            this.SegOffsetType = data.SegOffsetType;
            this.SegOffset1 = data.SegOffset1;
            this.SegOffset2 = data.SegOffset2;
            // Runs last so that it sees every copied value and can overwrite default or
            // out-of-range ones.
            this.CheckDefaultSetting();
        }
    
        #region Properties
        /// <summary>
        /// Starts as an empty list in the constructor.
        /// </summary>
        public List<DrawingObject> CreatedObjects { get; set; }

        /// <summary>
        /// NONE until SetInputObjects copies the end hook from the selected single rebar or group.
        /// </summary>
        public RebarHookData EndHook { get; private set; }

        /// <summary>
        /// Starts true and is cleared by SetInputObjects when the input is incomplete, no rebar can
        /// be resolved, or any step throws. Check it before using the rebar state.
        /// </summary>
        public bool IsInputValid { get; protected set; }

        /// <summary>
        /// Initialised to a new Point in the constructor, so it is not null unless reassigned.
        /// </summary>
        public Point MainPoint { get; set; }

        public Model Model { get; protected set; }

        /// <summary>
        /// The picked point, taken from the second input definition.
        /// </summary>
        public Point Point { get; protected set; }

        /// <summary>
        /// Catalog actual diameter of the first item matching size and grade. It is 0 when no
        /// catalog item matches.
        /// </summary>
        public double RebarActualDiameter { get; private set; }

        /// <summary>
        /// Half diameter chosen by Representation in SetDiameter: 0 for Representation 0, nominal/2
        /// for 1 and actual/2 for 2.
        /// </summary>
        public double RebarHalfDiameter { get; private set; }

        /// <summary>
        /// The picked drawing object, taken from the first input definition.
        /// </summary>
        public ReinforcementBase ReinforcementDrawing { get; protected set; }

        public string ReinforcementGrade { get; protected set; }

        /// <summary>
        /// The model reinforcement behind the picked object. For a reinforcement set group it is
        /// replaced by the first member, selected as a SingleRebar.
        /// </summary>
        public Reinforcement ReinforcementModel { get; protected set; }

        /// <summary>
        /// Not assigned by the constructor, so it is null until something assigns it.
        /// </summary>
        public List<Point> ReinforcementPoints { get; set; }

        public string ReinforcementSize { get; protected set; }

        public RebarHookData StartHook { get; private set; }

        public View View { get; protected set; }
        #endregion

        #region Properties (DAT)
        // Pull-out picture 
        public StructuresDataPlugin.DirectionTypes DirectionBottom { get; protected set; }

        public StructuresDataPlugin.DirectionTypes DirectionMiddle { get; protected set; }

        public StructuresDataPlugin.DirectionTypes DirectionTop { get; protected set; }

        public DrawingColors LineColor { get; protected set; }

        public LineTypes LineType { get; protected set; }

        public int LocationType { get; protected set; }

        /// <summary>
        /// In 0..2 after CheckDefaultSetting. SetDiameter reads it to choose the half diameter.
        /// </summary>
        public int Representation { get; protected set; }

        public bool ShapeType { get; protected set; }

        /// <summary>
        /// Never negative after CheckDefaultSetting, because default and negative inputs become 0.
        /// </summary>
        public double ThicknessBottom { get; protected set; }

        public double ThicknessTop { get; protected set; }

        public bool UseSameLineAsPattern { get; protected set; }

        // Mark 1
        public double A1Mark1 { get; protected set; }

        public double A2Mark1 { get; protected set; }

        public int AMainTypeMark1 { get; protected set; }

        public int BMainTypeMark1 { get; protected set; }

        public double BMark1 { get; protected set; }

        public bool CreateMark1 { get; protected set; }

        public string Mark1Items { get; protected set; }

        public int OffsetMark1Type { get; protected set; }

        public int PositionMark1 { get; protected set; }

        public int RebarPosMark1 { get; protected set; }

        public string TextMark1 { get; protected set; }

        public string TextMark1Rebar { get; protected set; }

        // Mark 2
        public double A1Mark2 { get; protected set; }

        public double A2Mark2 { get; protected set; }

        public int AMainTypeMark2 { get; protected set; }

        public int BMainTypeMark2 { get; protected set; }

        public double BMark2 { get; protected set; }

        public bool CreateMark2 { get; protected set; }

        public string Mark2Items { get; protected set; }

        public int OffsetMark2Type { get; protected set; }

        public int PositionMark2 { get; protected set; }

        public int RebarPosMark2 { get; protected set; }

        public string TextMark2 { get; protected set; }

        public string TextMark2Rebar { get; protected set; }

        // Segments

        public bool SegCreate { get; protected set; }

        public int SegCreateType { get; protected set; }

        public int SegFormat { get; protected set; }

        public int SegLengthsType { get; protected set; }

        public int SegLocation { get; protected set; }

        public double SegOffset1 { get; protected set; }

        public double SegOffset2 { get; protected set; }

        public int SegOffsetType { get; protected set; }

        public int SegPrecision { get; protected set; }

        public string SegTextProp { get; protected set; }

        public int SegUnits { get; protected set; }

        #endregion

        #region Structs
        /// <summary>
        /// Top is 0 and Bottom is 1, matching the int codes mapped in the constructor. Right shares
        /// Top's value, so it compares equal to Top.
        /// </summary>
        public enum DirectionTypes
        {
            Top,
            Bottom,
            // The name RotateRebar tests: the bends are drawn towards the view's top.
            Right = Top
        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns the bend radius at index, or the last radius when index is past the end.
        /// Example: with radiuses [30, 40, 25], index 1 gives 40 and index 7 gives 25. The list
        /// must exist and be non-empty, and index must not be negative, or the ArrayList access
        /// throws.
        /// </summary>
        public double GetActualRebarRadius(int index)
        {
            double result = (double)this.radiuses[this.radiuses.Count - 1];
            if (index < this.radiuses.Count)
            {
                result = (double)radiuses[index];
            }
            return result;
        }

        /// <summary>
        /// Reads the hooks straight from ReinforcementModel by its concrete type, checking
        /// SingleRebar, RebarGroup, RebarMesh and CircleRebarGroup in that order. For any other
        /// type, or null, it returns fresh hooks with shape NONE. It leaves the StartHook and
        /// EndHook properties unchanged.
        /// </summary>
        public void GetHooks(out RebarHookData startHook, out RebarHookData endHook)
        {
            startHook = new RebarHookData();
            startHook.Shape = RebarHookData.RebarHookShapeEnum.NONE;
            endHook = new RebarHookData();
            endHook.Shape = RebarHookData.RebarHookShapeEnum.NONE;
            if (this.ReinforcementModel is SingleRebar)
            {
                SingleRebar rebar = this.ReinforcementModel as SingleRebar;
                startHook = rebar.StartHook;
                endHook = rebar.EndHook;
            }
            else if (this.ReinforcementModel is RebarGroup)
            {
                RebarGroup rebarGroup = this.ReinforcementModel as RebarGroup;
                startHook = rebarGroup.StartHook;
                endHook = rebarGroup.EndHook;
            }
            else if (this.ReinforcementModel is RebarMesh)
            {
                RebarMesh rebarMesh = this.ReinforcementModel as RebarMesh;
                startHook = rebarMesh.StartHook;
                endHook = rebarMesh.EndHook;
            }
            else if (this.ReinforcementModel is CircleRebarGroup)
            {
                CircleRebarGroup circularRebarGroup = this.ReinforcementModel as CircleRebarGroup;
                startHook = circularRebarGroup.StartHook;
                endHook = circularRebarGroup.EndHook;
            }
        }

        /// <summary>
        /// Combo indices outside 0 to their maximum, or at a default value, become 0 through
        /// CheckComboBox. Default strings become empty through CheckText, and default numbers
        /// become 0. Only the two thicknesses also reject negatives; mark and segment offsets keep
        /// negative values.
        /// </summary>
        public void CheckDefaultSetting()
        {
            this.Representation = CheckComboBox(this.Representation, 2);
            this.LocationType = CheckComboBox(this.LocationType, 2);
            // Pull-Out Picture
            if (this.plugin.IsDefaultValue(ThicknessBottom) || Compare.LT(ThicknessBottom, 0))
            {
                // A default or negative thickness becomes 0, here and for the top thickness below.
                // Positive values pass unchanged.
                ThicknessBottom = 0;
            }
            if (this.plugin.IsDefaultValue(ThicknessTop) || Compare.LT(ThicknessTop, 0))
            {
                ThicknessTop = 0;
            }
            // Marking
            // Mark1 
            this.Mark1Items = CheckText(this.Mark1Items);
            this.TextMark1 = CheckText(this.TextMark1);
            this.RebarPosMark1 = CheckComboBox(this.RebarPosMark1, 2);
            this.TextMark1Rebar = CheckText(this.TextMark1Rebar);
            // These type indices allow 0 to 8, so for example 9 or -1 becomes 0.
            this.AMainTypeMark1 = CheckComboBox(this.AMainTypeMark1, 8);
            this.BMainTypeMark1 = CheckComboBox(this.BMainTypeMark1, 8);
            if (this.plugin.IsDefaultValue(A1Mark1))
            {
                A1Mark1 = 0;
            }
            if (this.plugin.IsDefaultValue(A2Mark1))
            {
                A2Mark1 = 0;
            }
            if (this.plugin.IsDefaultValue(BMark1))
            {
                BMark1 = 0;
            }
            // Offset type allows only 0 or 1.
            this.OffsetMark1Type = CheckComboBox(this.OffsetMark1Type, 1);
            this.PositionMark1 = CheckComboBox(this.PositionMark1, 2);
            // Mark2 
            this.Mark2Items = CheckText(this.Mark2Items);
            this.TextMark2 = CheckText(this.TextMark2);
            this.RebarPosMark2 = CheckComboBox(this.RebarPosMark2, 2);
            this.TextMark2Rebar = CheckText(this.TextMark2Rebar);
            this.AMainTypeMark2 = CheckComboBox(this.AMainTypeMark2, 8);
            this.BMainTypeMark2 = CheckComboBox(this.BMainTypeMark2, 8);
            if (this.plugin.IsDefaultValue(A1Mark2))
            {
                A1Mark2 = 0;
            }
            if (this.plugin.IsDefaultValue(A2Mark2))
            {
                A2Mark2 = 0;
            }
            if (this.plugin.IsDefaultValue(BMark2))
            {
                BMark2 = 0;
            }
            this.OffsetMark2Type = CheckComboBox(this.OffsetMark2Type, 1);
            this.PositionMark2 = CheckComboBox(this.PositionMark2, 2);
            // Segments
            this.SegCreateType = CheckComboBox(this.SegCreateType, 2);
            this.SegLocation = CheckComboBox(this.SegLocation, 6);
            this.SegUnits = CheckComboBox(this.SegUnits, 6);
            // Precision allows indices 0 to 9, format 0 to 7, and location and units 0 to 6.
            this.SegPrecision = CheckComboBox(this.SegPrecision, 9);
            this.SegFormat = CheckComboBox(this.SegFormat, 7);
            this.SegLengthsType = CheckComboBox(this.SegLengthsType, 1);
            this.SegOffsetType = CheckComboBox(this.SegOffsetType, 1);
            this.SegTextProp = CheckText(this.SegTextProp);
            if (this.plugin.IsDefaultValue(SegOffset1))
            {
                SegOffset1 = 0;
            }
            if (this.plugin.IsDefaultValue(SegOffset2))
            {
                SegOffset2 = 0;
            }
        }

        /// <summary>
        /// Expects exactly two input definitions. The first yields both the view and the picked
        /// reinforcement drawing object, and the second yields the point. Any other count, an
        /// unresolved rebar, or an exception anywhere in the sequence leaves IsInputValid false.
        /// </summary>
        public void SetInputObjects(List<DrawingPluginBase.InputDefinition> input)
        {
            try
            {
                if (input == null || input.Count != 2)
                {
                    IsInputValid = false;
                }
                else
                {
                    this.View = InputDefinitionFactory.GetView(input[0]) as View;
                    this.ReinforcementDrawing = InputDefinitionFactory.GetDrawingObject(input[0]) as ReinforcementBase;
                    this.Point = InputDefinitionFactory.GetPoint(input[1]);
                    this.IsInputValid = this.View != null && this.ReinforcementDrawing != null && this.Point != null;
                    // The model object is selected even if the check above failed. A null
                    // ReinforcementDrawing makes this access throw, and the catch then clears the
                    // flag.
                    this.ReinforcementModel = (Model.SelectModelObject(this.ReinforcementDrawing.ModelIdentifier) as Reinforcement);
                    // Both casts are tried. The single rebar, when present, takes precedence over
                    // the group in the branch below.
                    SingleRebar firstRebar = this.ReinforcementModel as SingleRebar;
                    BaseRebarGroup rebarGroup = this.ReinforcementModel as BaseRebarGroup;
                    // For a reinforcement set group, the first member identifier is selected as a
                    // SingleRebar and replaces ReinforcementModel; later members are not read.
                    // With an empty identifier list, the earlier selection stays.
                    if (ReinforcementDrawing is ReinforcementSetGroup)
                    {
                        ReinforcementSetGroup rebarSetGroup = ReinforcementDrawing as ReinforcementSetGroup;
                        List<Tekla.Structures.Identifier> ids = rebarSetGroup.GetModelIdentifiers();
                        if (ids.Count > 0)
                        {
                            firstRebar = Model.SelectModelObject(ids[0]) as SingleRebar;
                            ReinforcementModel = firstRebar;
                        }
                    }
                    // Size, grade and hooks come from the single rebar if there is one, otherwise
                    // from the group. When neither is present, the input is rejected.
                    if (firstRebar != null)
                    {
                        this.ReinforcementSize = firstRebar.Size;
                        this.ReinforcementGrade = firstRebar.Grade;
                        this.StartHook = firstRebar.StartHook;
                        this.EndHook = firstRebar.EndHook;
                    }
                    else if (rebarGroup != null)
                    {
                        this.ReinforcementSize = rebarGroup.Size;
                        this.ReinforcementGrade = rebarGroup.Grade;
                        this.StartHook = rebarGroup.StartHook;
                        this.EndHook = rebarGroup.EndHook;
                    }
                    else
                    {
                        this.IsInputValid = false;
                    }
                    // Builds the radius list only for valid input, using the hooks assigned just
                    // above.
                    if (this.IsInputValid)
                    {
                        // Copies RadiusValues into a new ArrayList, so inserting hook radii does
                        // not alter the model object's list.
                        this.radiuses = new ArrayList(this.ReinforcementModel.RadiusValues);
                        if (this.StartHook.Shape != RebarHookData.RebarHookShapeEnum.NONE)
                        {
                            // Example: RadiusValues [40, 40] with a start hook of radius 30 and an
                            // end hook of radius 25 gives [30, 40, 40, 25].
                            this.radiuses.Insert(0, this.StartHook.Radius);
                        }
                        if (this.EndHook.Shape != RebarHookData.RebarHookShapeEnum.NONE)
                        {
                            this.radiuses.Insert(this.radiuses.Count, this.EndHook.Radius);
                        }
                        // Must run after ReinforcementSize and ReinforcementGrade are set, since
                        // the catalog lookup compares against them.
                        this.SetDiameter();
                    }
                }
            }
            catch
            {
                // Any exception ends here and only clears the flag. Properties assigned before the
                // throw keep their values.
                this.IsInputValid = false;
            }
        }

        /// <summary>
        /// Returns inputIndex when it lies in 0..maximalValue and is not a default value, otherwise
        /// 0. Example: (5, 6) gives 5, (7, 6) gives 0 and (-1, 2) gives 0.
        /// </summary>
        private int CheckComboBox(int inputIndex, int maximalValue)
        {
            int result = inputIndex;
            if (this.plugin.IsDefaultValue(inputIndex) || inputIndex > maximalValue || inputIndex < 0)
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Replaces a string the plugin reports as default with an empty string. Any other text
        /// passes unchanged.
        /// </summary>
        private string CheckText(string text)
        {
            string result = text;
            if (this.plugin.IsDefaultValue(result))
            {
                result = string.Empty;
            }
            return result;
        }

        /// <summary>
        /// Scans the rebar catalog for the first item whose size and grade both equal the selected
        /// rebar's, then takes its diameters. Example with actual 20.5 and nominal 20:
        /// Representation 1 gives half diameter 10, 2 gives 10.25 and 0 gives 0. With no match,
        /// both values stay 0.
        /// </summary>
        private void SetDiameter()
        {
            CatalogHandler catalog = new CatalogHandler();
            RebarItemEnumerator rebarItems = catalog.GetRebarItems();
            this.RebarHalfDiameter = 0;
            this.RebarActualDiameter = 0;
            bool exit = false;
            // MoveNext is evaluated before exit, so after a match the enumerator advances once
            // more before the loop stops. That extra item is not used.
            while (rebarItems.MoveNext() && !exit)
            {   
                if (rebarItems.Current != null && rebarItems.Current.Size == this.ReinforcementSize && rebarItems.Current.Grade == this.ReinforcementGrade)
                {
                    this.RebarActualDiameter = rebarItems.Current.ActualDiameter;
                    if (this.Representation == 1)
                    {
                        this.RebarHalfDiameter = rebarItems.Current.NominalDiameter / 2;
                    }
                    else
                    {
                        this.RebarHalfDiameter = rebarItems.Current.ActualDiameter / 2;
                    }
                    exit = true;
                }
            }
            // Representation 0 overrides the catalog value, so the half diameter is 0 even after a
            // match. RebarActualDiameter keeps the catalog value.
            if (this.Representation == 0)
            {
                this.RebarHalfDiameter = 0;
            }
        }
        #endregion
    }
}
