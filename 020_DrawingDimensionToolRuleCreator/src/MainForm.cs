using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Tekla.Structures.Datatype;
using Tekla.Structures.Dialog;
using Tekla.Structures.Dialog.UIControls;
using Tekla.Structures.Model;

namespace DrawingDimensionTool_RuleCreator
{
    /// <summary>
    /// The rule editor's window: one control per RuleData setting (named after the setting), the
    /// advanced settings behind the ">>" button, and New, Load and Save of the rule files in the
    /// environment folders. Rules are saved in the first environment folder, where the
    /// dimensioning tool looks first.
    /// </summary>
    public class MainForm : Form
    {
        private static readonly string[] CastUnitAreaInfoTexts =
        {
            Constants.WholeCastUnitInfoText, Constants.UpperHalfOfCastUnitInfoText, Constants.LowerHalfOfCastUnitInfoText,
            Constants.RightHalfOfCastUnitInfoText, Constants.LeftHalfOfCastUnitInfoText
        };

        private readonly RuleManager _ruleManager;
        private readonly ModelBehavior _modelBehavior;
        private readonly Localization _localization = new Localization();
        private readonly string _startRuleName;
        private readonly Dictionary<Control, PropertyInfo> _bindings = new Dictionary<Control, PropertyInfo>();
        private readonly Dictionary<Control, Func<bool>> _enabledWhen = new Dictionary<Control, Func<bool>>();
        private readonly List<ComboBox> _dimensionPropertyComboBoxes = new List<ComboBox>();
        private readonly List<ComboBox> _viewFilterComboBoxes = new List<ComboBox>();
        private bool _showing;
        private ComboBox _ruleNameComboBox;
        private ComboBox _holesOptionComboBox;
        private ComboBox _filterComboBox;
        private Label _infoLabel;
        private Button _advancedButton;
        private List<Control> _advancedControls;

        public RuleManager RuleManager
        {
            get { return _ruleManager; }
        }

        public ModelBehavior ModelBehavior
        {
            get { return _modelBehavior; }
        }

        public MainForm(string ruleName)
        {
            _ruleManager = new RuleManager(this);
            _ruleManager.RuleData = new RuleData(true);
            _modelBehavior = new ModelBehavior(_ruleManager);
            _localization.Language = (string)Settings.GetValue("language");
            _localization.LoadFile(Path.Combine(Path.GetDirectoryName(typeof(MainForm).Assembly.Location), "DrawingDimensionTool_RuleCreator.ail"));
            _startRuleName = ruleName;
            InitializeComponent();
            ShowRule();
        }

        /// <summary>
        /// Needs an open model; lists the files of the environment folders and loads the rule the
        /// program was started with.
        /// </summary>
        public bool Initialize()
        {
            if (!new Model().GetConnectionStatus())
            {
                ShowMessage(Constants.TeklaStructuresModelIsNotOpen, Constants.InitializationFailed);
                return false;
            }
            FillFileLists();
            if (_startRuleName.Length > 0)
            {
                _ruleNameComboBox.Text = _startRuleName;
                LoadButton_Click(this, EventArgs.Empty);
            }
            return true;
        }

        public bool LoadRule(string ruleName)
        {
            RuleData ruleData = new RuleData();
            List<string> folders = EnvironmentFiles.GetStandardPropertyFileDirectories();
            string folder = folders.FirstOrDefault(f => File.Exists(Path.Combine(f, ruleName + Constants.DimensioningRuleFileExtension))) ?? folders[0];
            if (!_ruleManager.LoadRuleFromFile(ruleName, Constants.DimensioningRuleFileExtension, folder, ruleData))
            {
                return false;
            }
            _ruleManager.RuleData = ruleData;
            ShowRule();
            return true;
        }

        public bool SaveRule(string ruleName)
        {
            _ruleManager.RuleData.RuleName = ruleName;
            bool saved = _ruleManager.SaveRuleToFile(ruleName, Constants.DimensioningRuleFileExtension,
                EnvironmentFiles.GetStandardPropertyFileDirectories()[0], _ruleManager.RuleData);
            FillFileLists();
            return saved;
        }

        private void NewButton_Click(object sender, EventArgs e)
        {
            _ruleManager.RuleData = new RuleData(true);
            ShowRule();
        }

        private void LoadButton_Click(object sender, EventArgs e)
        {
            if (!LoadRule(_ruleNameComboBox.Text))
            {
                ShowMessage(Constants.SelectedFileCouldNotBeLoaded, Constants.PleaseCheckIfTheFileIsNotCorrupted);
            }
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            if (!SaveRule(_ruleNameComboBox.Text))
            {
                ShowMessage(Constants.SavingToFileFailed);
            }
        }

        private void AdvancedButton_Click(object sender, EventArgs e)
        {
            bool show = _advancedButton.Text == Constants.ShowAdvancedSettingsText;
            foreach (Control control in _advancedControls)
            {
                control.Visible = show;
            }
            _advancedButton.Text = show ? Constants.HideAdvancedSettingsText : Constants.ShowAdvancedSettingsText;
        }

        private void ShowMessage(params string[] keys)
        {
            MessageBox.Show(string.Join(Environment.NewLine, keys.Select(_localization.GetText)), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void FillFileLists()
        {
            List<string> folders = EnvironmentFiles.GetStandardPropertyFileDirectories();
            _showing = true;
            FillList(_ruleNameComboBox, EnvironmentFiles.GetMultiDirectoryFileList(folders, Constants.DimensioningRuleFileExtension));
            foreach (ComboBox comboBox in _dimensionPropertyComboBoxes)
            {
                FillList(comboBox, EnvironmentFiles.GetMultiDirectoryFileList(folders, Constants.DimensionPropertyFileExtension));
            }
            foreach (ComboBox comboBox in _viewFilterComboBoxes)
            {
                FillList(comboBox, EnvironmentFiles.GetMultiDirectoryFileList(folders, Constants.DrawingViewFilterFileExtension));
            }
            _showing = false;
        }

        private static void FillList(ComboBox comboBox, List<string> names)
        {
            string text = comboBox.Text;
            comboBox.Items.Clear();
            comboBox.Items.AddRange(names.ToArray());
            comboBox.Text = text;
        }

        /// <summary>
        /// A view filter selects holes when one of its entries (FilterEntryLinesCount lines from a
        /// FilterEntryMark line) holds the expected checkbox, category, property, condition and
        /// value columns, in that order.
        /// </summary>
        private static bool ViewFilterSelectsHoles(string filterName)
        {
            string file = EnvironmentFiles.GetStandardPropertyFileDirectories()
                .Select(f => Path.Combine(f, filterName + Constants.DrawingViewFilterFileExtension)).FirstOrDefault(File.Exists);
            if (file == null)
            {
                return false;
            }
            string[] lines = File.ReadAllLines(file).Select(l => l.Trim()).ToArray();
            string[] expected =
            {
                Constants.CheckboxColumnCorrectValue, Constants.CategoryColumnCorrectValue, Constants.PropertyColumnCorrectValue,
                Constants.ConditionColumnCorrectValue, Constants.ValueColumnCorrectValue
            };
            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i] != Constants.FilterEntryMark) continue;
                int found = 0;
                for (int j = i + 1; j < Math.Min(i + Constants.FilterEntryLinesCount, lines.Length) && found < expected.Length; j++)
                {
                    if (lines[j] == expected[found]) found++;
                }
                if (found == expected.Length) return true;
            }
            return false;
        }

        /// <summary>
        /// Shows the rule the RuleManager holds in the controls.
        /// </summary>
        private void ShowRule()
        {
            RuleData rule = _ruleManager.RuleData;
            _showing = true;
            foreach (KeyValuePair<Control, PropertyInfo> binding in _bindings)
            {
                object value = binding.Value.GetValue(rule);
                CheckBox checkBox = binding.Key as CheckBox;
                if (checkBox != null)
                {
                    checkBox.Checked = checkBox.Tag != null ? ((IList)value).Contains(checkBox.Tag) : (bool)value;
                }
                else if (binding.Value.PropertyType.IsEnum)
                {
                    ((ComboBox)binding.Key).SelectedItem = value.ToString();
                }
                else if (value is Distance)
                {
                    binding.Key.Text = ((Distance)value).ToString(null, CultureInfo.InvariantCulture, Distance.UnitType.Millimeter);
                }
                else
                {
                    binding.Key.Text = value.ToString();
                }
            }
            _holesOptionComboBox.SelectedIndex = (int)(rule.IsDrawingViewFilterNameValid ? Constants.HolesOptions.UseFilter : Constants.HolesOptions.AllHoles);
            _showing = false;
            UpdateControls();
        }

        /// <summary>
        /// Takes the controls' values into the rule and enables the controls that still apply.
        /// </summary>
        private void Control_Changed(object sender, EventArgs e)
        {
            if (_showing) return;
            RuleData rule = _ruleManager.RuleData;
            foreach (KeyValuePair<Control, PropertyInfo> binding in _bindings)
            {
                Type type = binding.Value.PropertyType;
                CheckBox checkBox = binding.Key as CheckBox;
                if (checkBox != null && checkBox.Tag != null)
                {
                    Constants.DimensionLinePlacing placing = (Constants.DimensionLinePlacing)checkBox.Tag;
                    rule.DimensionLinePlacing.Remove(placing);
                    if (checkBox.Checked) rule.DimensionLinePlacing.Add(placing);
                }
                else if (checkBox != null)
                {
                    binding.Value.SetValue(rule, checkBox.Checked);
                }
                else if (type.IsEnum)
                {
                    binding.Value.SetValue(rule, Enum.Parse(type, (string)((ComboBox)binding.Key).SelectedItem));
                }
                else if (type == typeof(Distance))
                {
                    Distance distance;
                    if (Distance.TryParse(binding.Key.Text, out distance)) binding.Value.SetValue(rule, distance);
                }
                else
                {
                    binding.Value.SetValue(rule, binding.Key.Text);
                }
            }
            rule.IsDrawingViewFilterNameValid = _holesOptionComboBox.SelectedIndex == (int)Constants.HolesOptions.UseFilter
                && ViewFilterSelectsHoles(rule.DrawingViewFilterName);
            UpdateControls();
        }

        private void UpdateControls()
        {
            RuleData rule = _ruleManager.RuleData;
            foreach (KeyValuePair<Control, Func<bool>> enabled in _enabledWhen)
            {
                enabled.Key.Enabled = enabled.Value();
            }
            _infoLabel.Text = _localization.GetText(CastUnitAreaInfoTexts[(int)rule.CastUnitAreaSelection]);
            string allText = _localization.GetText(rule.WhatIsDimensioned == Constants.WhatIsDimensioned.Recesses ? Constants.AllRecesses : Constants.AllHoles);
            if ((string)_holesOptionComboBox.Items[0] != allText)
            {
                _showing = true;
                int index = _holesOptionComboBox.SelectedIndex;
                _holesOptionComboBox.Items[0] = allText;
                _holesOptionComboBox.SelectedIndex = index;
                _showing = false;
            }
            bool filterRejected = _modelBehavior.HolesOrRecessesOptionAvailable
                && _holesOptionComboBox.SelectedIndex == (int)Constants.HolesOptions.UseFilter && !rule.IsDrawingViewFilterNameValid;
            _filterComboBox.BackColor = filterRejected ? Color.MistyRose : SystemColors.Window;
        }

        /// <summary>
        /// Binds a control to the RuleData property of the same name; enums give a drop-down list.
        /// </summary>
        private T Bind<T>(T control, string property, Func<bool> enabledWhen = null) where T : Control
        {
            PropertyInfo propertyInfo = typeof(RuleData).GetProperty(property);
            control.Name = property;
            ComboBox comboBox = control as ComboBox;
            CheckBox checkBox = control as CheckBox;
            if (comboBox != null && propertyInfo.PropertyType.IsEnum)
            {
                comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox.Items.AddRange(Enum.GetNames(propertyInfo.PropertyType));
            }
            if (comboBox != null) comboBox.SelectedIndexChanged += Control_Changed;
            if (checkBox != null)
            {
                checkBox.AutoSize = true;
                checkBox.CheckedChanged += Control_Changed;
            }
            else
            {
                control.Width = 160;
                control.TextChanged += Control_Changed;
            }
            _bindings.Add(control, propertyInfo);
            if (enabledWhen != null) _enabledWhen.Add(control, enabledWhen);
            return control;
        }

        private ComboBox FileList(List<ComboBox> lists, string property, Func<bool> enabledWhen = null)
        {
            ComboBox comboBox = Bind(new ComboBox(), property, enabledWhen);
            lists.Add(comboBox);
            return comboBox;
        }

        private static void AddRow(TableLayoutPanel table, string label, params Control[] controls)
        {
            table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
            foreach (Control control in controls)
            {
                table.Controls.Add(control);
            }
            if (controls.Length == 1) table.SetColumnSpan(controls[0], 2);
        }

        private static FlowLayoutPanel Flow(params Control[] controls)
        {
            FlowLayoutPanel panel = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = new Padding(0) };
            panel.Controls.AddRange(controls);
            return panel;
        }

        private void InitializeComponent()
        {
            ModelBehavior b = _modelBehavior;
            Func<RuleData> rule = () => _ruleManager.RuleData;
            Func<bool> verticalDiffers = () => !rule().VerticalEqualsHorizontal;

            Text = "Dimensioning rule";
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            HelpRequested += (sender, e) => { HelpViewer.DisplayHelpTopic(Constants.TeklaUserAssistanceHelpKeyword); e.Handled = true; };

            _ruleNameComboBox = new ComboBox { Name = "RuleName", Width = 200 };
            Button newButton = new Button { Text = "New", AutoSize = true };
            Button loadButton = new Button { Text = "Load", AutoSize = true };
            Button saveButton = new Button { Text = "Save", AutoSize = true };
            _advancedButton = new Button { Text = Constants.ShowAdvancedSettingsText, AutoSize = true };
            newButton.Click += NewButton_Click;
            loadButton.Click += LoadButton_Click;
            saveButton.Click += SaveButton_Click;
            _advancedButton.Click += AdvancedButton_Click;

            TableLayoutPanel basic = new TableLayoutPanel { AutoSize = true, ColumnCount = 3 };
            for (int i = 0; i < 3; i++)
            {
                basic.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 180));
            }
            AddRow(basic, "What is dimensioned", Bind(new ComboBox(), "WhatIsDimensioned"));
            _holesOptionComboBox = new ComboBox { Name = "HolesOption", DropDownStyle = ComboBoxStyle.DropDownList, Width = 160 };
            _holesOptionComboBox.Items.AddRange(new object[] { _localization.GetText(Constants.AllHoles), _localization.GetText(Constants.UseFilter) });
            _holesOptionComboBox.SelectedIndexChanged += Control_Changed;
            _enabledWhen.Add(_holesOptionComboBox, () => b.HolesOrRecessesOptionAvailable);
            AddRow(basic, "Holes", _holesOptionComboBox);
            _filterComboBox = FileList(_viewFilterComboBoxes, "DrawingViewFilterName",
                () => b.FilterOptionAvailable || b.HolesOrRecessesOptionAvailable && _holesOptionComboBox.SelectedIndex == (int)Constants.HolesOptions.UseFilter);
            AddRow(basic, "View filter", _filterComboBox);
            AddRow(basic, "Cast unit area", Bind(new ComboBox(), "CastUnitAreaSelection"));
            _infoLabel = new Label { AutoSize = true, MaximumSize = new Size(330, 0) };
            AddRow(basic, "", _infoLabel);
            AddRow(basic, "Placing", Flow(Enum.GetValues(typeof(Constants.DimensionLinePlacing)).Cast<object>()
                .Select(p => (Control)Bind(new CheckBox { Text = p.ToString(), Tag = p }, "DimensionLinePlacing")).ToArray()));
            AddRow(basic, "Linking", Flow(Bind(new CheckBox { Text = "Top left" }, "DimensionLinkingTopLeft"),
                Bind(new CheckBox { Text = "Top right" }, "DimensionLinkingTopRight"),
                Bind(new CheckBox { Text = "Bottom left" }, "DimensionLinkingBottomLeft"),
                Bind(new CheckBox { Text = "Bottom right" }, "DimensionLinkingBottomRight")));
            AddRow(basic, "Orientation", Bind(new ComboBox(), "DimensionLineOrientation", () => b.EdgeShapeOrFilterOptionAvailable));
            AddRow(basic, "Skew section minimum length", Bind(new TextBox(), "SkewSectionMinimumLength",
                () => b.EdgeShapeOrFilterOptionAvailable && rule().DimensionLineOrientation != Constants.DimensionLineOrientation.Global));
            AddRow(basic, "", new Label { Text = "Horizontal", AutoSize = true }, new Label { Text = "Vertical", AutoSize = true });
            AddRow(basic, "Start point", Bind(new ComboBox(), "StartPointHorizontal"), Bind(new ComboBox(), "StartPointVertical"));
            AddRow(basic, "Vertical equals horizontal", Bind(new CheckBox(), "VerticalEqualsHorizontal"));
            AddRow(basic, "Close lines", Bind(new CheckBox(), "CloseLinesHorizontal", () => b.OverallDimensionsOptionNotAvailable),
                Bind(new CheckBox(), "CloseLinesVertical", () => b.OverallDimensionsOptionNotAvailable && verticalDiffers()));
            AddRow(basic, "Dimension to", Bind(new ComboBox(), "DimensionToHorizontal", () => b.OverallDimensionsOptionNotAvailable),
                Bind(new ComboBox(), "DimensionToVertical", () => b.OverallDimensionsOptionNotAvailable && verticalDiffers()));
            AddRow(basic, "Round holes", Bind(new ComboBox(), "RoundHolesHorizontal", () => b.OverallDimensionsOptionNotAvailable && b.HolesOrRecessesOptionAvailable),
                Bind(new ComboBox(), "RoundHolesVertical", () => b.OverallDimensionsOptionNotAvailable && b.HolesOrRecessesOptionAvailable && verticalDiffers()));
            AddRow(basic, "Dimension properties", FileList(_dimensionPropertyComboBoxes, "DimensionPropertyFileNameHorizontal"),
                FileList(_dimensionPropertyComboBoxes, "DimensionPropertyFileNameVertical", verticalDiffers));
            AddRow(basic, "Display tags", Bind(new CheckBox(), "DisplayTagsHorizontal"), Bind(new CheckBox(), "DisplayTagsVertical"));

            int firstAdvanced = basic.Controls.Count;
            AddRow(basic, "Measure from", Bind(new ComboBox(), "MeasureFrom"));
            AddRow(basic, "Cast unit", Bind(new ComboBox(), "MeasureFromCastUnitOption",
                () => rule().MeasureFrom == Constants.MeasureFrom.CastUnitAssembly));
            AddRow(basic, "Part name", Bind(new TextBox(), "MeasureFromPartName", () => rule().MeasureFrom == Constants.MeasureFrom.PartName));
            AddRow(basic, "Part filter", FileList(_viewFilterComboBoxes, "MeasureFromFilterName",
                () => rule().MeasureFrom == Constants.MeasureFrom.Filter));
            AddRow(basic, "Combine on one line", Bind(new ComboBox(), "CombineOnOneLineObjects", () => !b.HolesOrRecessesOptionAvailable),
                Bind(new ComboBox(), "CombineOnOneLineHoles", () => b.HolesOrRecessesOptionAvailable));
            AddRow(basic, "Combine in X and Y", Bind(new CheckBox(), "CombineXY", () => b.CombineOnOneLineOptionNoNotSelected));
            AddRow(basic, "Combine tolerance", Bind(new TextBox(), "CombineTolerance", () => b.CombineSettingsAvailable));
            AddRow(basic, "Preferred direction", Bind(new ComboBox(), "PreferredCombiningDirection", () => b.CombineSettingsAvailable));
            AddRow(basic, "Minimum length", Bind(new TextBox(), "DimensionLengthLimit"));
            AddRow(basic, "Holes closer than", Bind(new TextBox(), "HolesLimit", () => b.HolesOrRecessesOptionAvailable));
            AddRow(basic, "Component objects", Bind(new ComboBox(), "ComponentObjects", () => b.FilterOptionAvailable));

            _advancedControls = basic.Controls.Cast<Control>().Skip(firstAdvanced).ToList();
            foreach (Control control in _advancedControls)
            {
                control.Visible = false;
            }

            FlowLayoutPanel main = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.TopDown, Padding = new Padding(6) };
            main.Controls.Add(Flow(new Label { Text = "Rule", AutoSize = true, Anchor = AnchorStyles.Left }, _ruleNameComboBox,
                newButton, loadButton, saveButton, _advancedButton));
            main.Controls.Add(basic);
            Controls.Add(main);
        }
    }
}
