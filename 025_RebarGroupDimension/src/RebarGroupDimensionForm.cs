/*
 * Builds a localized Tekla Structures plugin form: the constructor sets the icon, loads a
 * localization file, fills the option combo boxes and, when a model connection exists, loads
 * stored attributes. AddMarkProperty lets the user pick mark elements, shows each one in a list
 * box and hands a coded entry to AddTextToTBox, which joins entries in a text box with the ";;;"
 * separator and then calls SetMarkItemsProperty. Static helpers collect attribute file names from
 * the model folder and the folders named by three advanced options, and map a colour combo box
 * index to a DrawingColors value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Tekla.Structures.Dialog;
using Tekla.Structures.Dialog.UIControls;
using Tekla.Structures.Drawing;
using TSDE = Tekla.Structures.Datatype;
using TSM = Tekla.Structures.Model;
using cs_net_lib;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using Color = System.Drawing.Color;
using Tekla.Structures;

namespace RebarGroupDimension
{
    public partial class RebarGroupDimensionForm : PluginFormBase
    {
        /// <summary>
        /// Fallback returned by GetTeklaColourByComboboxIndex, cast straight to DrawingColors
        /// whenever the name lookup does not give a defined value.
        /// </summary>
        private const int DefaultDrawingColorCode = 153;

        /// <summary>
        /// Returns bare file names, without folder or extension, of every file with the given
        /// extension, searched first in the model's own attributes folder and then in the
        /// XS_PROJECT, XS_FIRM and XS_SYSTEM folders in that order. Because duplicates are dropped,
        /// a name keeps the position of the folder where it was first found.
        /// </summary>
        public static List<string> GetAttributeFilesByWildcard(
          TSM.Model model, string extension)
        {
            List<string> result = new List<string>();
            // The model must be open, since the search starts from the folder reported by GetInfo.
            string modelPath = model.GetInfo().ModelPath;
            string attributeFolder = Path.Combine(modelPath, "attributes");
            AddAttributeFilesFromOneFolder(extension, attributeFolder, ref result);
            // Each pass reads one advanced option: i = 0 reads XS_PROJECT, 1 reads XS_FIRM and 2
            // reads XS_SYSTEM.
            for (int i = 0; i < 3; ++i)
            {
                // Reset on each pass so a value read on an earlier pass is never searched again
                // under a later option.
                string option = string.Empty;
                if (i == 0)
                    TeklaStructuresSettings.GetAdvancedOption("XS_PROJECT", ref option);
                else if (i == 1)
                    TeklaStructuresSettings.GetAdvancedOption("XS_FIRM", ref option);
                else if (i == 2)
                    TeklaStructuresSettings.GetAdvancedOption("XS_SYSTEM", ref option);
                // An option that is unset or only whitespace adds no folders.
                if (!string.IsNullOrWhiteSpace(option))
                {
                    // An option may list several folders separated by ';'; empty pieces such as
                    // those from "a;;b" or a trailing ';' are removed before searching.
                    string[] strArray = option.Split(new char[1] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string attributeFolder1 in strArray)
                        AddAttributeFilesFromOneFolder(extension, attributeFolder1, ref result);
                }
            }
            return result;
        }

        /// <summary>
        /// Adds each matching file name to result only when that name is not already in the list,
        /// so earlier folders take precedence. A missing folder is skipped silently, and any
        /// exception while enumerating is written as a trace warning without removing names already
        /// added.
        /// </summary>
        private static void AddAttributeFilesFromOneFolder(
          string extension, string attributeFolder, ref List<string> result)
        {
            if (!Directory.Exists(attributeFolder))
                return;
            try
            {
                // The search pattern is a prefix of the real test: "*" plus the extension can also
                // match longer extensions on Windows, so each hit is checked again below.
                foreach (string file in Directory.EnumerateFiles(attributeFolder, "*" + extension))
                {
                    string withoutExtension = Path.GetFileNameWithoutExtension(file);
                    // This is an exact, case-sensitive string comparison; a file whose extension
                    // differs only in letter case is not added.
                    if (Path.GetExtension(file) == extension && !result.Contains(withoutExtension))
                        result.Add(withoutExtension);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed so one unreadable folder does not stop the
                // search of the remaining folders.
                System.Diagnostics.Trace.TraceWarning(string.Format("AddAttributeFilesFromOneFolder: {0}", (object)ex.Message));
            }
        }

        /// <summary>
        /// Order matters here: the localization file has to be loaded before Localize runs, and the
        /// combo boxes are filled before the second Localize call.
        /// </summary>
        public RebarGroupDimensionForm()
        {
            this.InitializeComponent();
            string option = string.Empty;
            // The icon is taken from DAK_BMPPATH only when the file is there; otherwise the form
            // keeps its designer icon.
            TeklaStructuresSettings.GetAdvancedOption("DAK_BMPPATH", ref option);
            string path = Path.Combine(option, "ts-ext.ico");
            if (File.Exists(path))
                this.Icon = new Icon(path);
            string advancedOption1 = string.Empty;
            // Dialog settings are reset to an empty name before the language and localization file
            // are applied.
            Tekla.Structures.Dialog.Dialogs.SetSettings(string.Empty);
            this.Localization.Language = (string)TSDE.Settings.GetValue("language");
            TeklaStructuresSettings.GetAdvancedOption("XSDATADIR", ref advancedOption1);
            // The localization file is looked up under the XSDATADIR environment folder at a fixed
            // relative path.
            string advancedOption2 = Path.Combine(advancedOption1, "environments\\common\\extensions\\RebarGroupDimension\\RebarGroupDimension.ail");
            this.Localization.LoadFile(advancedOption2);
            this.Localization.Localize((Control)this);
            this.InitializeSymbolColorComboBoxes();
            this.InitializeLineColorComboBoxes();
            this.InitializeSymbolFileComboboxes();
            this.InitializeFrameColorComboBoxes();
            this.InitializePlacePositionAssemblyNumberComboBox();
            this.InitializeRebarPositionsToDimlineComboBox();
            this.InitializeIrregularSpacesComboBox();
            // Second pass over the form, after the Initialize calls have filled the combo boxes.
            this.Localization.Localize((Control)this);
            // Length used for mark item parameters; it is set here rather than in the field
            // declaration.
            this.markItemParameterLength = 80;
            // Stored attributes are loaded, and the label suffix added, only when a model
            // connection exists; without one the form keeps the defaults set above.
            if (this.GetConnectionStatus())
            {
                this.LoadAttributes();
                this.AfterLocalization();
            }
            // The Load handler is attached last, so it runs only when the form is later loaded,
            // after all the work above.
            this.Load += new EventHandler(this.StirrupDimensionFormLoad);
            // Single-element array whose only entry, ";;;", joins the coded entries in the mark
            // text boxes.
            this.separator = new string[1];
            this.separator[0] = ";;;";
        }

        /// <summary>
        /// The timer is started only once the form is first shown, after the base class has raised
        /// the Shown event.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.timer.Start();
        }

        /// <summary>
        /// Appends ".:" to the label after the constructor's Localize calls, so translation cannot
        /// overwrite the suffix.
        /// </summary>
        private void AfterLocalization()
        {
            this.labelVLineGroupNr.Text += ".:";
        }

        /// <summary>
        /// Appends one element to a mark. Codes outside 14–17, other than PulloutPicture and
        /// Template, are added straight away with their translated name. Code 17 opens a
        /// SymbolDialog, and the remaining cases open a UserDefinedDialog whose title depends on
        /// the code or type.
        /// </summary>
        private void AddMarkProperty(
          ListBox listBox,
          TextBox textBox,
          cs_net_lib.Drawings.DrawingMark.AttributeTypes index,
          int markNumber)
        {
            // The numeric code of the chosen enum value decides every branch below and is the
            // first part of the entry written to the text box.
            int codeValue = cs_net_lib.Drawings.GetCodeValue((Enum)index);
            if ((codeValue < 14 || codeValue > 17)
                && index != cs_net_lib.Drawings.DrawingMark.AttributeTypes.PulloutPicture
                && index != cs_net_lib.Drawings.DrawingMark.AttributeTypes.Template)
            {
                // For this direct branch the list box shows the translated name of the element,
                // not its code.
                string text1 = this.Localization.GetText(cs_net_lib.Drawings.GetTranslationValue((Enum)index));
                listBox.Items.Add((object)text1);
                // Codes 4, 18 and 19 get four ".0" parts, so for example code 18 is written as
                // "18.0.0.0.0".
                if (codeValue == 4 || codeValue > 17 && codeValue < 20)
                {
                    this.AddTextToTBox(textBox, codeValue.ToString() + ".0.0.0.0", markNumber);
                    return;
                }
                if (codeValue > 8 && codeValue < 14)
                {
                    this.AddTextToTBox(textBox, codeValue.ToString() + ".0.0.0", markNumber);
                    return;
                }
                this.AddTextToTBox(textBox, codeValue.ToString(), markNumber);
                return;
            }
            // Symbol entries are written as "17." followed by the dialog text. Cancelling or
            // leaving the text empty adds nothing to either control.
            if (codeValue == 17)
            {
                SymbolDialog symbolDialog = new SymbolDialog(this, this.Localization);
                if (symbolDialog.ShowDialog((IWin32Window)this) == DialogResult.OK && symbolDialog.GetText() != string.Empty)
                {
                    listBox.Items.Add((object)symbolDialog.GetText());
                    this.AddTextToTBox(textBox, codeValue.ToString() + "." + symbolDialog.GetText(), markNumber);
                }
            }
            else
            {
                // Titles are set for codes 15 and 14 and for UDA and Template. Any other type
                // reaching this branch keeps the dialog's own title.
                UserDefinedDialog userDefinedDialog = new UserDefinedDialog(this, this.Localization);
                if (codeValue == 15)
                    userDefinedDialog.Text = this.Localization.GetText("albl_Text");
                else if (codeValue == 14)
                    userDefinedDialog.Text = this.Localization.GetText("albl_cc_separator");
                else if (index == cs_net_lib.Drawings.DrawingMark.AttributeTypes.UDA)
                    userDefinedDialog.Text = this.Localization.GetText("albl_User_defined");
                else if (index == cs_net_lib.Drawings.DrawingMark.AttributeTypes.Template)
                    userDefinedDialog.Text = this.Localization.GetText("albl_Template_attribute");
                // Nothing is added when the dialog is not confirmed with OK or its text is empty.
                if (userDefinedDialog.ShowDialog((IWin32Window)this) != DialogResult.OK || !(userDefinedDialog.GetText() != string.Empty))
                    return;
                // Unlike the direct branch, the list box shows the text typed by the user, and the
                // entry is the code, a dot and that text; code 15 with "abc" becomes "15.abc".
                listBox.Items.Add((object)userDefinedDialog.GetText());
                this.AddTextToTBox(textBox, codeValue.ToString() + "." + userDefinedDialog.GetText(), markNumber);
            }
        }

        /// <summary>
        /// Appends one coded entry to a mark text box and then calls SetMarkItemsProperty with the
        /// new content.
        /// </summary>
        private void AddTextToTBox(TextBox textBox, string text, int markNumber)
        {
            // An empty box is first passed to SetTextBox for this mark number, and the empty check
            // below is made only after that call.
            if (textBox.Text == null || textBox.Text == string.Empty)
                this.SetTextBox(textBox, markNumber);
            if (textBox.Text != string.Empty)
                textBox.Text = textBox.Text + this.separator[0] + text;
            else
                textBox.Text = text;
            // Runs on every append, so it sees the full text including the entry just added.
            this.SetMarkItemsProperty(textBox, markNumber);
        }

        /// <summary>
        /// Fourteen fixed RGB colours held in a set order; they are listed here directly and are
        /// not read from DrawingColors.
        /// </summary>
        private Color[] symbolColorComboboxColors = new Color[14]
        {
            Color.FromArgb(231, 231, 231),
            Color.Black,
            Color.Red,
            Color.FromArgb(0, byte.MaxValue, 0),
            Color.FromArgb(0, 0, byte.MaxValue),
            Color.FromArgb(0, byte.MaxValue, byte.MaxValue),
            Color.FromArgb(224, 224, 0),
            Color.FromArgb(byte.MaxValue, 0, byte.MaxValue),
            Color.FromArgb(128, 64, 64),
            Color.FromArgb(0, 143, 0),
            Color.FromArgb(51, 51, 153),
            Color.FromArgb(0, 128, 128),
            Color.FromArgb(byte.MaxValue, 102, 0),
            Color.FromArgb(150, 150, 150)
        };
        /// <summary>
        /// Item size in pixels, 47 wide and 5 high, for the colour combo boxes.
        /// </summary>
        private Size colorComboboxItemSize = new Size(47, 5);
        /// <summary>
        /// Left at zero until the constructor sets it to 80.
        /// </summary>
        private int markItemParameterLength;
        private string[] separator;
        /// <summary>
        /// The four mark item strings start empty rather than null.
        /// </summary>
        private string extraMarkBehindItems = string.Empty;
        private string extraMarkOnFrontItems = string.Empty;
        private string markItems = string.Empty;
        private string numberMarkItems = string.Empty;

        /// <summary>
        /// Designer-managed container and controls; their layout and event wiring live in
        /// InitializeComponent.
        /// </summary>
        private IContainer components;
        private OkApplyModifyGetOnOffCancel okApplyModifyGetOnOffCancel;
        private SaveLoad saveLoadSaveAs;
        private TabControl tabControl;
        private TabPage parametersTabPage;
        private CheckBox checkBoxAnnotationType;
        private ComboBox comboBoxPosSettings;
        private ComboBox comboBoxDimSettings;
        private CheckBox checkBoxPosProperties;
        private CheckBox checkBoxDimensionProperties;
        private TabPage advancedSettingTabPage;
        private HelpProvider helpProvider;
        private CheckBox checkBoxRebarPos;
        private TabPage rebarLines;
        private ComboBox comboBoxSymbolColorRebar;
        private ComboBox comboBoxLineColorRebar;
        private TextBox textBoxUnderDistanceR;
        private TextBox textBoxOverDistanceR;
        private TextBox textBoxSymbolHeightRebar;
        private ComboBox comboBoxLineColorConcrete;
        private ComboBox comboBoxLineColorGroup;
        private TextBox textBoxSymbolHeightConcrete;
        private TextBox textBoxSymbolHeightGroup;
        private ComboBox comboBoxSymbolColorConcrete;
        private ComboBox comboBoxSymbolColorGroup;
        private TextBox textBoxUnderDistanceC;
        private TextBox textBoxUnderDistanceG;
        private TextBox textBoxOverDistanceC;
        private TextBox textBoxOverDistanceG;
        private Label labelSymbols;
        private Label labelLines;
        private ComboBox comboBoxSymbolSymbolRebar;
        private ComboBox comboBoxSymbolFileRebar;
        private ComboBox comboBoxSymbolSymbolConcrete;
        private ComboBox comboBoxSymbolFileConcrete;
        private ComboBox comboBoxSymbolSymbolGroup;
        private ComboBox comboBoxSymbolFileGroup;
        private ComboBox comboBoxDimSpacingType;
        private CheckBox checkBoxDimSpacingValue;
        private TextBox textBoxRebarGroupTolerance;
        private TextBox textBoxDimSpacingValue;
        private CheckBox checkBoxDimSpacingType;
        private TextBox textBoxNextLineSpacing;
        private CheckBox checkBoxNextLineSpacing;
        private TextBox textBoxFirstLineSpacingAbove;
        private CheckBox checkBoxFirstLineSpacingAbove;
        private CheckBox checkBoxRebarGroupTolerance;
        private TextBox textBoxNoteAngle;
        private CheckBox checkBoxAngle;
        private TextBox textBoxTextOffset;
        private CheckBox checkBoxTextOffsetDimline;
        private CheckBox checkBoxVlinesOrientation;
        private ImageListComboBox annotationTypeImageListComboBox;
        private ImageList annotationTypesImageList;
        private ImageListComboBox linesSymbolsRImageListComboBox;
        private ImageList linesAndSymbolsToRebarsImageList;
        private ImageListComboBox linesSymbolsGImageListComboBox;
        private ImageList linesAndSymbolsToGroupImageList;
        private ImageListComboBox linesSymbolsCImageListComboBox;
        private ImageList linesAndSymbolsToConcreteImageList;
        private ImageListComboBox groupLineImageListComboBox;
        private ImageList lineTypeImageList;
        private ImageListComboBox rebarLineImageListComboBox;
        private ImageListComboBox concreteLineImageListComboBox;
        private ImageListComboBox visibilityLinesToGroupsImageListComboBox;
        private ImageList visibilityLinesToGroupsImageList;
        private ComboBox cBoxMarkPrecision;
        private Label lblMark1Precision;
        private ComboBox cBoxMarkFormat;
        private Label lblMark1Format;
        private ComboBox cBoxMarkUnits;
        private Label lblMark1Units;
        private CheckBox chBoxMarkItemsFirstPart;
        private CheckBox chBoxMarkItemsSecondPart;
        private CheckBox chBoxMarkItemsThirdPart;
        private TextBox tBoxMarkItemsFirstPart;
        private TextBox tBoxMarkItemsSecondPart;
        private TextBox tBoxMarkItemsThirdPart;
        private ListBox listBoxMarkRight;
        private ListBox listBoxMarkLeft;
        private Label labelElementsInMark;
        private Label labelAvailableElements;
        private Label labeMark1;
        private Label labelTextProperties;
        private ComboBox cBoxMarkText;
        private CheckBox chBoxTextAttributes;
        private ComboBox placePosNrComboBox;
        private Label labelDimensionProperties;
        private Label labelAngle;
        private Label labelAnnotationType;
        private Timer timer;
        private CheckBox checkBoxVLines;
        private ImageListComboBox vLinesImageListComboBox;
        private ImageList vLinesImage;
        private CheckBox checkBoxVLinesGroupNr;
        private Label labelVLineGroupNr;
        private TextBox textBoxVLinesGroupNumber;
        private CheckBox checkBoxCCDistance;
        private Label labelCCDistance;
        private ComboBox comboBoxCCdistance;
        private ImageListComboBox labelOrietnationTypesNormalImageListComboBox;
        private ImageList labelTypeNormalImageList;
        private ImageList labelTypeRadialImageList;
        private ImageListComboBox labelOrietnationTypesRadialImageListComboBox;
        private CheckBox checkBoxOrientation;
        private Label labelark2Frame;
        private CheckBox checkBoxPosFrameColor;
        private CheckBox checkBoxPositionFrame;
        private ComboBox comboBoxPositionNumberFrameColour;
        private ImageListComboBox comboBoxPositionNumberFrameType;
        private ImageList positionNumberFrameTypeImageList;
        private ImageList extremaTypesImageList;
        private Label labelExtrema;
        private CheckBox checkBoxPartExtrema;
        private ImageListComboBox extremaTypesImageListComboBox;
        private ComboBox cBoxMarkLength1;
        private CheckBox checkBoxConsideredIG;
        private ComboBox comboBoxConsiderIrregularSpaces;
        private Label labelConsiderSpacing;
        private Label labelLinesToR;
        private TextBox textBoxUnderDistanceNotVisualized;
        private TextBox textBoxOverviewDistanceNotVisualized;
        private Label labelLinesToRnv;
        private ImageListComboBox rebarLineImageListComboBoxNotVisualized;
        private ComboBox comboBoxSymbolSymbolRebarNotVisualized;
        private ComboBox comboBoxSymbolFileRebarNotVisualized;
        private TextBox textBoxSymbolHeightRebarNotVisualized;
        private ComboBox comboBoxLineColorRebarNotVisualized;
        private ComboBox comboBoxSymbolColorRebarNotVisualized;
        private ImageListComboBox linesSymbolsRnvImageListComboBox;
        private PictureBox pictureBoxRebalLines;
        private CheckBox checkBoxLineDistancesR;
        private CheckBox checkBoxUnderDistanceC;
        private CheckBox checkBoxOverDistanceC;
        private CheckBox checkBoxUnderDistanceG;
        private CheckBox checkBoxOverDistanceG;
        private CheckBox checkBoxUnderDistanceR;
        private CheckBox checkBoxOverDistanceR;
        private CheckBox checkBoxUnderDistanceRnv;
        private CheckBox checkBoxOverDistanceRnv;
        private CheckBox checkBoxLineDistancesC;
        private CheckBox checkBoxLineDistancesG;
        private CheckBox checkBoxLineDistancesRnv;
        private CheckBox checkBoxSymbolHeightRnv;
        private CheckBox checkBoxSymbolColorRnv;
        private CheckBox checkBoxSymbolNumberRnv;
        private CheckBox checkBoxSymbolFileRnv;
        private CheckBox checkBoxBoxLineTypeRnv;
        private CheckBox checkBoxLineColorRnv;
        private CheckBox checkBoxSymbolNumberG;
        private CheckBox checkBoxSymbolHeightG;
        private CheckBox checkBoxSymbolColorG;
        private CheckBox checkBoxSymbolFileG;
        private CheckBox checkBoxLineTypeG;
        private CheckBox checkBoxBoxLineColorG;
        private CheckBox checkBoxSymbolNumberR;
        private CheckBox checkBoxSymbolHeightR;
        private CheckBox checkBoxSymbolColorR;
        private CheckBox checkBoxSymbolFileR;
        private CheckBox checkBoxLineTypeR;
        private CheckBox boxLineColorR;
        private Label labelLinesToC;
        private Label labelLinesToG;
        private CheckBox checkBoxSymbolNumberC;
        private CheckBox checkBoxSymbolHeightC;
        private CheckBox checkBoxSymbolColorC;
        private CheckBox checkBoxSymbolFileC;
        private CheckBox checkBoxLineTypeC;
        private CheckBox checkBoxBoxLineColorC;
        private Label labelRebarGroupTolerance;
        private Label labelTextOffset;
        private Label labelNextLineSpacing;
        private Label labelFirstLineSpacing;
        private CheckBox checkBoxVisibleLineInGroups;
        private Button butAddMark;
        private Button butRemoveMark;
        private Button butUpMark1;
        private Button butDownMark1;
        private ComboBox cBoxMarkLength2;
        private ComboBox cBoxNumberMarkLength2;
        private ComboBox cBoxNumberMarkLength1;
        private ComboBox cBoxNumberMarkPrecision;
        private Label lblNumberMark1Precision;
        private ComboBox cBoxNumberMarkFormat;
        private Label lblNumberMark1Format;
        private ComboBox cBoxNumberMarkUnits;
        private Label lblNumberMark1Units;
        private CheckBox checkBox1;
        private TextBox tBoxNumberMarkItemsFirstPart;
        private Button buttonDownNumberMark;
        private Button buttonUpNumberMark;
        private Button buttonRemoveNumberMark;
        private Button buttonAddNumberMark;
        private ListBox listBoxNumberMarkRight;
        private ListBox listBoxNumberMarkLeft;
        private Label labelMark2;
        private Label labelMark2Position;
        private TabPage extraMarks;
        private Button butDownExtraMarkBehind;
        private Button butUpExtraMarkBehind;
        private Button butRemoveExtraMarkBehind;
        private Button butAddExtraMarkBehind;
        private Button butDownExtraMarkFront;
        private Button butUpExtraMarkFront;
        private Button butRemoveExtraMarkFront;
        private Button butAddExtraMarkFront;
        private ListBox listBoxExtraMarksBehindRight;
        private ListBox listBoxExtraMarksBehindLeft;
        private ListBox listBoxExtraMarksFrontRight;
        private ListBox listBoxExtraMarksFrontLeft;
        private Label extraMarksFronElementsLabel;
        private Label extraMarksFrontAvailableElementsLabel;
        private CheckBox checkBox3;
        private TextBox extraMarksParamaterC2_ComboBox;
        private CheckBox extraMarksParamaterC2_CheckBox;
        private CheckBox checkBox2;
        private TextBox extraMarksParamaterC1_ComboBox;
        private CheckBox extraMarksParamaterC1_CheckBox;
        private Label labelparamC1;
        private TextBox extraMarksParamaterB_ComboBox;
        private CheckBox extraMarksParamaterB_CheckBox;
        private Label labelParamB;
        private TextBox extraMarksParamaterA_ChomboBox;
        private CheckBox extraMarksParamaterA_CheckBox;
        private Label labelParamA;
        private ComboBox cBoxExtraMarkBehindLength1;
        private ComboBox cBoxExtraMarkBehindLength2;
        private ComboBox cBoxExtraMarkBehindPrecission;
        private Label lbExtraMarkBehindPrecision;
        private ComboBox cBoxExtraMarkBehindFormat;
        private Label lbExtraMarkBehindFormat;
        private ComboBox cBoxExtraMarkBehindUnits;
        private Label lbExtraMarkBehindUnit;
        private CheckBox checkBoxExtraMarksBehind;
        private TextBox textBoxExtraMarksBehindTextBox;
        private ComboBox extraMarksBehindPosPropComboBox;
        private CheckBox extraMarksBehindPosPropCheckBox;
        private CheckBox extraMarksBehindPosPlaceCheckBox;
        private ComboBox extraMarksBehindPosPlaceComboBox;
        private ComboBox extraMarksBehindTextPropComboBox;
        private CheckBox extraMarksBehindTextPropCheckBox;
        private Label extramarksBehindTextPropertiesLabel;
        private CheckBox extraMarksBehindCheckBox;
        private ComboBox extraMarksBehindActiveComboBox;
        private ComboBox cBoxExtraMarkFrontLength1;
        private ComboBox cBoxExtraMarkFrontLength2;
        private ComboBox cBoxExtraMarkFrontPrecission;
        private Label lbExtraMarkFrontPrecision;
        private ComboBox cBoxExtraMarkFrontFormat;
        private Label lbExtraMarkFrontFormat;
        private ComboBox cBoxExtraMarkFrontUnits;
        private Label lbExtraMarkFrontUnit;
        private Label labelTextPos;
        private CheckBox checkBoxExtraMarksFront;
        private TextBox textBoxExtraMarksFrontTextBox;
        private ComboBox extraMarksFrontPosPropComboBox;
        private CheckBox extraMarksFrontPosPropCheckBox;
        private CheckBox extraMarksFrontPosPlaceCheckBox;
        private ComboBox extraMarksFrontPosPlaceComboBox;
        private Label label1;
        private ComboBox extraMarksFrontTextPropComboBox;
        private CheckBox extraMarksFrontTextPropCheckBox;
        private Label extramarksFrontTextPropertiesLabel;
        private CheckBox extraMarksFrontCheckBox;
        private ComboBox extraMarksFrontActiveComboBox;
        private Label labelMarksBehindDimline;
        private Label labelMarksInFrontDimline;
        private ImageListComboBox extraMarksBehindImageListComboBox;
        private ImageList extraMarksBehindImageList;
        private ImageListComboBox extraMarksInFrontImageListComboBox;
        private ImageList extraMarksInFrontImageList;
        private Label label2;
        private Label label3;
        private Label labelParamC2;
        private PictureBox extraMarksBetweenPictureBox;
        private PictureBox extraMarksBehindPictureBox;
        private PictureBox extraMarksInFrontPictureBox;
        private TextBox textBoxFirstLineSpacingBelow;
        private CheckBox checkBoxFirstLineSpacingBelow;
        private PictureBox firstMarkSpacingPictureBox;

        /// <summary>
        /// Reads the colour name stored at the given index of symbolColorComboboxColorNames, finds
        /// that name among the DrawingColors enum names, and returns the enum value at the same
        /// position. The enum names and values arrays share one order, so an index found in one is
        /// valid in the other. If that value is not defined, the DefaultDrawingColorCode fallback
        /// is returned.
        /// </summary>
        public static Tekla.Structures.Drawing.DrawingColors GetTeklaColourByComboboxIndex(int colourComboboxSelectedIndex)
        {
            // Starts from the fallback so the method returns it unless the lookup below replaces
            // it.
            DrawingColors colors = (DrawingColors)DefaultDrawingColorCode;
            Array values = Enum.GetValues(typeof(DrawingColors));
            string[] names = Enum.GetNames(typeof(DrawingColors));
            // The name lookup runs twice, once inside the IsDefined check and again for the
            // assignment, and both times yields the same index.
            if (Enum.IsDefined(typeof(DrawingColors), values.GetValue(Array.FindIndex(names, (Predicate<string>)(colorName => colorName.Equals(RebarGroupDimensionForm.symbolColorComboboxColorNames[colourComboboxSelectedIndex]))))))
                colors = (DrawingColors)values.GetValue(Array.FindIndex(names, (Predicate<string>)(colorName => colorName.Equals(RebarGroupDimensionForm.symbolColorComboboxColorNames[colourComboboxSelectedIndex]))));
            // Either the matched enum value or the fallback cast from DefaultDrawingColorCode.
            return colors;
        }
    }
}
