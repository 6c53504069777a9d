/*
 * Builds the rebar group dimension dialog: it creates every control, binds paired filter
 * checkboxes and inputs to the same plugin attribute names, and wires events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Tekla.Structures;
using Tekla.Structures.Dialog;
using Tekla.Structures.Dialog.UIControls;
using Tekla.Structures.Drawing;

namespace RebarGroupDimension
{
    public partial class RebarGroupDimensionForm : PluginFormBase
    {
        #region Initialization


        /// <summary>
        /// Every control is created before layout is suspended, so later parts can reference any
        /// field; setup then continues in InitializeComponentPart2 through Part5.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RebarGroupDimensionForm));
            this.okApplyModifyGetOnOffCancel = new Tekla.Structures.Dialog.UIControls.OkApplyModifyGetOnOffCancel();
            this.saveLoadSaveAs = new Tekla.Structures.Dialog.UIControls.SaveLoad();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.parametersTabPage = new System.Windows.Forms.TabPage();
            this.labelMark2Position = new System.Windows.Forms.Label();
            this.labelMark2 = new System.Windows.Forms.Label();
            this.cBoxNumberMarkLength2 = new System.Windows.Forms.ComboBox();
            this.cBoxNumberMarkLength1 = new System.Windows.Forms.ComboBox();
            this.cBoxNumberMarkPrecision = new System.Windows.Forms.ComboBox();
            this.lblNumberMark1Precision = new System.Windows.Forms.Label();
            this.cBoxNumberMarkFormat = new System.Windows.Forms.ComboBox();
            this.lblNumberMark1Format = new System.Windows.Forms.Label();
            this.cBoxNumberMarkUnits = new System.Windows.Forms.ComboBox();
            this.lblNumberMark1Units = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.tBoxNumberMarkItemsFirstPart = new System.Windows.Forms.TextBox();
            this.buttonDownNumberMark = new System.Windows.Forms.Button();
            this.buttonUpNumberMark = new System.Windows.Forms.Button();
            this.buttonRemoveNumberMark = new System.Windows.Forms.Button();
            this.buttonAddNumberMark = new System.Windows.Forms.Button();
            this.listBoxNumberMarkRight = new System.Windows.Forms.ListBox();
            this.listBoxNumberMarkLeft = new System.Windows.Forms.ListBox();
            this.cBoxMarkLength2 = new System.Windows.Forms.ComboBox();
            this.butDownMark1 = new System.Windows.Forms.Button();
            this.butUpMark1 = new System.Windows.Forms.Button();
            this.butRemoveMark = new System.Windows.Forms.Button();
            this.butAddMark = new System.Windows.Forms.Button();
            this.checkBoxConsideredIG = new System.Windows.Forms.CheckBox();
            this.comboBoxConsiderIrregularSpaces = new System.Windows.Forms.ComboBox();
            this.labelConsiderSpacing = new System.Windows.Forms.Label();
            this.cBoxMarkLength1 = new System.Windows.Forms.ComboBox();
            this.comboBoxPositionNumberFrameType = new Tekla.Structures.Dialog.UIControls.ImageListComboBox();
            this.positionNumberFrameTypeImageList = new System.Windows.Forms.ImageList(this.components);
            this.comboBoxPositionNumberFrameColour = new System.Windows.Forms.ComboBox();
            this.labelark2Frame = new System.Windows.Forms.Label();
            this.checkBoxPosFrameColor = new System.Windows.Forms.CheckBox();
            this.checkBoxPositionFrame = new System.Windows.Forms.CheckBox();
            this.checkBoxOrientation = new System.Windows.Forms.CheckBox();
            this.labelOrietnationTypesRadialImageListComboBox = new Tekla.Structures.Dialog.UIControls.ImageListComboBox();
            this.labelTypeRadialImageList = new System.Windows.Forms.ImageList(this.components);
            this.labelOrietnationTypesNormalImageListComboBox = new Tekla.Structures.Dialog.UIControls.ImageListComboBox();
            this.labelTypeNormalImageList = new System.Windows.Forms.ImageList(this.components);
            this.comboBoxCCdistance = new System.Windows.Forms.ComboBox();
            this.checkBoxCCDistance = new System.Windows.Forms.CheckBox();
            this.labelCCDistance = new System.Windows.Forms.Label();
            this.textBoxVLinesGroupNumber = new System.Windows.Forms.TextBox();
            this.checkBoxVLinesGroupNr = new System.Windows.Forms.CheckBox();
            this.labelVLineGroupNr = new System.Windows.Forms.Label();
            this.checkBoxVLines = new System.Windows.Forms.CheckBox();
            this.vLinesImageListComboBox = new Tekla.Structures.Dialog.UIControls.ImageListComboBox();
            this.vLinesImage = new System.Windows.Forms.ImageList(this.components);
            this.labelDimensionProperties = new System.Windows.Forms.Label();
            this.labelAngle = new System.Windows.Forms.Label();
            this.labelAnnotationType = new System.Windows.Forms.Label();
            this.placePosNrComboBox = new System.Windows.Forms.ComboBox();
            this.cBoxMarkPrecision = new System.Windows.Forms.ComboBox();
            this.lblMark1Precision = new System.Windows.Forms.Label();
            this.cBoxMarkFormat = new System.Windows.Forms.ComboBox();
            this.lblMark1Format = new System.Windows.Forms.Label();
            this.cBoxMarkUnits = new System.Windows.Forms.ComboBox();
            this.lblMark1Units = new System.Windows.Forms.Label();
            this.chBoxMarkItemsFirstPart = new System.Windows.Forms.CheckBox();
            this.chBoxMarkItemsSecondPart = new System.Windows.Forms.CheckBox();
            this.chBoxMarkItemsThirdPart = new System.Windows.Forms.CheckBox();
            this.tBoxMarkItemsFirstPart = new System.Windows.Forms.TextBox();
            this.tBoxMarkItemsSecondPart = new System.Windows.Forms.TextBox();
            this.tBoxMarkItemsThirdPart = new System.Windows.Forms.TextBox();
            this.listBoxMarkRight = new System.Windows.Forms.ListBox();
            this.listBoxMarkLeft = new System.Windows.Forms.ListBox();
            this.labelElementsInMark = new System.Windows.Forms.Label();
            this.labelAvailableElements = new System.Windows.Forms.Label();
            this.labeMark1 = new System.Windows.Forms.Label();
            this.labelTextProperties = new System.Windows.Forms.Label();
            this.cBoxMarkText = new System.Windows.Forms.ComboBox();
            this.chBoxTextAttributes = new System.Windows.Forms.CheckBox();
            this.annotationTypeImageListComboBox = new Tekla.Structures.Dialog.UIControls.ImageListComboBox();
            this.annotationTypesImageList = new System.Windows.Forms.ImageList(this.components);
            this.checkBoxVlinesOrientation = new System.Windows.Forms.CheckBox();
            this.checkBoxAngle = new System.Windows.Forms.CheckBox();
            this.textBoxNoteAngle = new System.Windows.Forms.TextBox();
            this.checkBoxRebarPos = new System.Windows.Forms.CheckBox();
            this.comboBoxPosSettings = new System.Windows.Forms.ComboBox();
            this.comboBoxDimSettings = new System.Windows.Forms.ComboBox();
            this.checkBoxPosProperties = new System.Windows.Forms.CheckBox();
            this.checkBoxDimensionProperties = new System.Windows.Forms.CheckBox();
            this.checkBoxAnnotationType = new System.Windows.Forms.CheckBox();
            this.extraMarks = new System.Windows.Forms.TabPage();
            this.extraMarksBehindPictureBox = new System.Windows.Forms.PictureBox();
            this.extraMarksInFrontPictureBox = new System.Windows.Forms.PictureBox();
            this.labelParamC2 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.extraMarksBehindImageListComboBox = new Tekla.Structures.Dialog.UIControls.ImageListComboBox();
            this.extraMarksBehindImageList = new System.Windows.Forms.ImageList(this.components);
            this.extraMarksInFrontImageListComboBox = new Tekla.Structures.Dialog.UIControls.ImageListComboBox();
            this.extraMarksInFrontImageList = new System.Windows.Forms.ImageList(this.components);
            this.butDownExtraMarkBehind = new System.Windows.Forms.Button();
            this.butUpExtraMarkBehind = new System.Windows.Forms.Button();
            this.butRemoveExtraMarkBehind = new System.Windows.Forms.Button();
            this.butAddExtraMarkBehind = new System.Windows.Forms.Button();
            this.butDownExtraMarkFront = new System.Windows.Forms.Button();
            this.butUpExtraMarkFront = new System.Windows.Forms.Button();
            this.butRemoveExtraMarkFront = new System.Windows.Forms.Button();
            this.butAddExtraMarkFront = new System.Windows.Forms.Button();
            this.listBoxExtraMarksBehindRight = new System.Windows.Forms.ListBox();
            this.listBoxExtraMarksBehindLeft = new System.Windows.Forms.ListBox();
            this.listBoxExtraMarksFrontRight = new System.Windows.Forms.ListBox();
            this.listBoxExtraMarksFrontLeft = new System.Windows.Forms.ListBox();
            this.extraMarksFronElementsLabel = new System.Windows.Forms.Label();
            this.extraMarksFrontAvailableElementsLabel = new System.Windows.Forms.Label();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.extraMarksParamaterC2_ComboBox = new System.Windows.Forms.TextBox();
            this.extraMarksParamaterC2_CheckBox = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.extraMarksParamaterC1_ComboBox = new System.Windows.Forms.TextBox();
            this.extraMarksParamaterC1_CheckBox = new System.Windows.Forms.CheckBox();
            this.labelparamC1 = new System.Windows.Forms.Label();
            this.extraMarksParamaterB_ComboBox = new System.Windows.Forms.TextBox();
            this.extraMarksParamaterB_CheckBox = new System.Windows.Forms.CheckBox();
            this.labelParamB = new System.Windows.Forms.Label();
            this.extraMarksParamaterA_ChomboBox = new System.Windows.Forms.TextBox();
            this.extraMarksParamaterA_CheckBox = new System.Windows.Forms.CheckBox();
            this.labelParamA = new System.Windows.Forms.Label();
            this.cBoxExtraMarkBehindLength1 = new System.Windows.Forms.ComboBox();
            this.cBoxExtraMarkBehindLength2 = new System.Windows.Forms.ComboBox();
            this.cBoxExtraMarkBehindPrecission = new System.Windows.Forms.ComboBox();
            this.lbExtraMarkBehindPrecision = new System.Windows.Forms.Label();
            this.cBoxExtraMarkBehindFormat = new System.Windows.Forms.ComboBox();
            this.lbExtraMarkBehindFormat = new System.Windows.Forms.Label();
            this.cBoxExtraMarkBehindUnits = new System.Windows.Forms.ComboBox();
            this.lbExtraMarkBehindUnit = new System.Windows.Forms.Label();
            this.checkBoxExtraMarksBehind = new System.Windows.Forms.CheckBox();
            this.textBoxExtraMarksBehindTextBox = new System.Windows.Forms.TextBox();
            this.extraMarksBehindPosPropComboBox = new System.Windows.Forms.ComboBox();
            this.extraMarksBehindPosPropCheckBox = new System.Windows.Forms.CheckBox();
            this.extraMarksBehindPosPlaceCheckBox = new System.Windows.Forms.CheckBox();
            this.extraMarksBehindPosPlaceComboBox = new System.Windows.Forms.ComboBox();
            this.extraMarksBehindTextPropComboBox = new System.Windows.Forms.ComboBox();
            this.extraMarksBehindTextPropCheckBox = new System.Windows.Forms.CheckBox();
            this.extramarksBehindTextPropertiesLabel = new System.Windows.Forms.Label();
            this.extraMarksBehindCheckBox = new System.Windows.Forms.CheckBox();
            this.extraMarksBehindActiveComboBox = new System.Windows.Forms.ComboBox();
            this.cBoxExtraMarkFrontLength1 = new System.Windows.Forms.ComboBox();
            this.cBoxExtraMarkFrontLength2 = new System.Windows.Forms.ComboBox();
            this.cBoxExtraMarkFrontPrecission = new System.Windows.Forms.ComboBox();
            this.lbExtraMarkFrontPrecision = new System.Windows.Forms.Label();
            this.cBoxExtraMarkFrontFormat = new System.Windows.Forms.ComboBox();
            this.lbExtraMarkFrontFormat = new System.Windows.Forms.Label();
            this.cBoxExtraMarkFrontUnits = new System.Windows.Forms.ComboBox();
            this.lbExtraMarkFrontUnit = new System.Windows.Forms.Label();
            this.labelTextPos = new System.Windows.Forms.Label();
            this.checkBoxExtraMarksFront = new System.Windows.Forms.CheckBox();
            this.textBoxExtraMarksFrontTextBox = new System.Windows.Forms.TextBox();
            this.extraMarksFrontPosPropComboBox = new System.Windows.Forms.ComboBox();
            this.extraMarksFrontPosPropCheckBox = new System.Windows.Forms.CheckBox();
            this.extraMarksFrontPosPlaceCheckBox = new System.Windows.Forms.CheckBox();
            this.extraMarksFrontPosPlaceComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.extraMarksFrontTextPropComboBox = new System.Windows.Forms.ComboBox();
            this.extraMarksFrontTextPropCheckBox = new System.Windows.Forms.CheckBox();
            this.extramarksFrontTextPropertiesLabel = new System.Windows.Forms.Label();
            this.extraMarksFrontCheckBox = new System.Windows.Forms.CheckBox();
            this.extraMarksFrontActiveComboBox = new System.Windows.Forms.ComboBox();
            this.labelMarksBehindDimline = new System.Windows.Forms.Label();
            this.labelMarksInFrontDimline = new System.Windows.Forms.Label();
            this.extraMarksBetweenPictureBox = new System.Windows.Forms.PictureBox();
            this.advancedSettingTabPage = new System.Windows.Forms.TabPage();
            this.firstMarkSpacingPictureBox = new System.Windows.Forms.PictureBox();
            this.textBoxFirstLineSpacingBelow = new System.Windows.Forms.TextBox();
            this.checkBoxFirstLineSpacingBelow = new System.Windows.Forms.CheckBox();
            this.labelRebarGroupTolerance = new System.Windows.Forms.Label();
            this.labelTextOffset = new System.Windows.Forms.Label();
            this.labelNextLineSpacing = new System.Windows.Forms.Label();
            this.labelFirstLineSpacing = new System.Windows.Forms.Label();
            this.labelExtrema = new System.Windows.Forms.Label();
            this.checkBoxPartExtrema = new System.Windows.Forms.CheckBox();
            this.extremaTypesImageListComboBox = new Tekla.Structures.Dialog.UIControls.ImageListComboBox();
            this.extremaTypesImageList = new System.Windows.Forms.ImageList(this.components);
            this.textBoxTextOffset = new System.Windows.Forms.TextBox();
            this.checkBoxTextOffsetDimline = new System.Windows.Forms.CheckBox();
            this.checkBoxRebarGroupTolerance = new System.Windows.Forms.CheckBox();
            this.comboBoxDimSpacingType = new System.Windows.Forms.ComboBox();
            this.checkBoxDimSpacingValue = new System.Windows.Forms.CheckBox();
            this.textBoxRebarGroupTolerance = new System.Windows.Forms.TextBox();
            this.textBoxDimSpacingValue = new System.Windows.Forms.TextBox();
            this.checkBoxDimSpacingType = new System.Windows.Forms.CheckBox();
            this.textBoxNextLineSpacing = new System.Windows.Forms.TextBox();
            this.checkBoxNextLineSpacing = new System.Windows.Forms.CheckBox();
            this.textBoxFirstLineSpacingAbove = new System.Windows.Forms.TextBox();
            this.checkBoxFirstLineSpacingAbove = new System.Windows.Forms.CheckBox();
            this.rebarLines = new System.Windows.Forms.TabPage();
            this.checkBoxVisibleLineInGroups = new System.Windows.Forms.CheckBox();
            this.labelLinesToC = new System.Windows.Forms.Label();
            this.labelLinesToG = new System.Windows.Forms.Label();
            this.checkBoxSymbolNumberC = new System.Windows.Forms.CheckBox();
            this.checkBoxSymbolHeightC = new System.Windows.Forms.CheckBox();
            this.checkBoxSymbolColorC = new System.Windows.Forms.CheckBox();
            this.checkBoxSymbolFileC = new System.Windows.Forms.CheckBox();
            this.checkBoxLineTypeC = new System.Windows.Forms.CheckBox();
            this.checkBoxBoxLineColorC = new System.Windows.Forms.CheckBox();
            this.checkBoxSymbolNumberG = new System.Windows.Forms.CheckBox();
            this.checkBoxSymbolHeightG = new System.Windows.Forms.CheckBox();
            this.checkBoxSymbolColorG = new System.Windows.Forms.CheckBox();
            this.checkBoxSymbolFileG = new System.Windows.Forms.CheckBox();
            this.checkBoxLineTypeG = new System.Windows.Forms.CheckBox();
            this.checkBoxBoxLineColorG = new System.Windows.Forms.CheckBox();
            this.checkBoxSymbolNumberR = new System.Windows.Forms.CheckBox();
            this.checkBoxSymbolHeightR = new System.Windows.Forms.CheckBox();
            this.checkBoxSymbolColorR = new System.Windows.Forms.CheckBox();
            this.checkBoxSymbolFileR = new System.Windows.Forms.CheckBox();
            this.checkBoxLineTypeR = new System.Windows.Forms.CheckBox();
            this.boxLineColorR = new System.Windows.Forms.CheckBox();
            this.checkBoxSymbolHeightRnv = new System.Windows.Forms.CheckBox();
            this.checkBoxSymbolColorRnv = new System.Windows.Forms.CheckBox();
            this.checkBoxSymbolNumberRnv = new System.Windows.Forms.CheckBox();
            this.checkBoxSymbolFileRnv = new System.Windows.Forms.CheckBox();
            this.checkBoxBoxLineTypeRnv = new System.Windows.Forms.CheckBox();
            this.checkBoxLineColorRnv = new System.Windows.Forms.CheckBox();
            this.checkBoxLineDistancesC = new System.Windows.Forms.CheckBox();
            this.checkBoxLineDistancesG = new System.Windows.Forms.CheckBox();
            this.checkBoxLineDistancesRnv = new System.Windows.Forms.CheckBox();
            this.checkBoxLineDistancesR = new System.Windows.Forms.CheckBox();
            this.checkBoxUnderDistanceC = new System.Windows.Forms.CheckBox();
            this.checkBoxOverDistanceC = new System.Windows.Forms.CheckBox();
            this.checkBoxUnderDistanceG = new System.Windows.Forms.CheckBox();
            this.checkBoxOverDistanceG = new System.Windows.Forms.CheckBox();
            this.checkBoxUnderDistanceR = new System.Windows.Forms.CheckBox();
            this.checkBoxOverDistanceR = new System.Windows.Forms.CheckBox();
            this.checkBoxUnderDistanceRnv = new System.Windows.Forms.CheckBox();
            this.checkBoxOverDistanceRnv = new System.Windows.Forms.CheckBox();
            this.linesSymbolsRnvImageListComboBox = new Tekla.Structures.Dialog.UIControls.ImageListComboBox();
            this.linesAndSymbolsToRebarsImageList = new System.Windows.Forms.ImageList(this.components);
            this.labelLinesToRnv = new System.Windows.Forms.Label();
            this.rebarLineImageListComboBoxNotVisualized = new Tekla.Structures.Dialog.UIControls.ImageListComboBox();
            this.lineTypeImageList = new System.Windows.Forms.ImageList(this.components);
            this.comboBoxSymbolSymbolRebarNotVisualized = new System.Windows.Forms.ComboBox();
            this.comboBoxSymbolFileRebarNotVisualized = new System.Windows.Forms.ComboBox();
            this.textBoxSymbolHeightRebarNotVisualized = new System.Windows.Forms.TextBox();
            this.comboBoxLineColorRebarNotVisualized = new System.Windows.Forms.ComboBox();
            this.comboBoxSymbolColorRebarNotVisualized = new System.Windows.Forms.ComboBox();
            this.textBoxUnderDistanceNotVisualized = new System.Windows.Forms.TextBox();
            this.textBoxOverviewDistanceNotVisualized = new System.Windows.Forms.TextBox();
            this.labelLinesToR = new System.Windows.Forms.Label();
            this.visibilityLinesToGroupsImageListComboBox = new Tekla.Structures.Dialog.UIControls.ImageListComboBox();
            this.visibilityLinesToGroupsImageList = new System.Windows.Forms.ImageList(this.components);
            this.concreteLineImageListComboBox = new Tekla.Structures.Dialog.UIControls.ImageListComboBox();
            this.groupLineImageListComboBox = new Tekla.Structures.Dialog.UIControls.ImageListComboBox();
            this.rebarLineImageListComboBox = new Tekla.Structures.Dialog.UIControls.ImageListComboBox();
            this.linesSymbolsCImageListComboBox = new Tekla.Structures.Dialog.UIControls.ImageListComboBox();
            this.linesAndSymbolsToConcreteImageList = new System.Windows.Forms.ImageList(this.components);
            this.linesSymbolsGImageListComboBox = new Tekla.Structures.Dialog.UIControls.ImageListComboBox();
            this.linesAndSymbolsToGroupImageList = new System.Windows.Forms.ImageList(this.components);
            this.linesSymbolsRImageListComboBox = new Tekla.Structures.Dialog.UIControls.ImageListComboBox();
            this.comboBoxSymbolSymbolConcrete = new System.Windows.Forms.ComboBox();
            this.comboBoxSymbolFileConcrete = new System.Windows.Forms.ComboBox();
            this.comboBoxSymbolSymbolGroup = new System.Windows.Forms.ComboBox();
            this.comboBoxSymbolFileGroup = new System.Windows.Forms.ComboBox();
            this.comboBoxSymbolSymbolRebar = new System.Windows.Forms.ComboBox();
            this.comboBoxSymbolFileRebar = new System.Windows.Forms.ComboBox();
            this.labelSymbols = new System.Windows.Forms.Label();
            this.labelLines = new System.Windows.Forms.Label();
            this.textBoxUnderDistanceC = new System.Windows.Forms.TextBox();
            this.textBoxUnderDistanceG = new System.Windows.Forms.TextBox();
            this.textBoxOverDistanceC = new System.Windows.Forms.TextBox();
            this.textBoxOverDistanceG = new System.Windows.Forms.TextBox();
            this.comboBoxLineColorConcrete = new System.Windows.Forms.ComboBox();
            this.comboBoxLineColorGroup = new System.Windows.Forms.ComboBox();
            this.textBoxSymbolHeightConcrete = new System.Windows.Forms.TextBox();
            this.textBoxSymbolHeightGroup = new System.Windows.Forms.TextBox();
            this.comboBoxSymbolColorConcrete = new System.Windows.Forms.ComboBox();
            this.comboBoxSymbolColorGroup = new System.Windows.Forms.ComboBox();
            this.textBoxUnderDistanceR = new System.Windows.Forms.TextBox();
            this.textBoxOverDistanceR = new System.Windows.Forms.TextBox();
            this.textBoxSymbolHeightRebar = new System.Windows.Forms.TextBox();
            this.comboBoxLineColorRebar = new System.Windows.Forms.ComboBox();
            this.comboBoxSymbolColorRebar = new System.Windows.Forms.ComboBox();
            this.pictureBoxRebalLines = new System.Windows.Forms.PictureBox();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.tabControl.SuspendLayout();
            this.parametersTabPage.SuspendLayout();
            this.extraMarks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.extraMarksBehindPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extraMarksInFrontPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extraMarksBetweenPictureBox)).BeginInit();
            this.advancedSettingTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.firstMarkSpacingPictureBox)).BeginInit();
            this.rebarLines.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRebalLines)).BeginInit();
            this.SuspendLayout();
            // 
            // okApplyModifyGetOnOffCancel
            // 
            this.structuresExtender.SetAttributeName(this.okApplyModifyGetOnOffCancel, null);
            this.structuresExtender.SetAttributeTypeName(this.okApplyModifyGetOnOffCancel, null);
            this.structuresExtender.SetBindPropertyName(this.okApplyModifyGetOnOffCancel, null);
            this.okApplyModifyGetOnOffCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.okApplyModifyGetOnOffCancel.Location = new System.Drawing.Point(0, 557);
            this.okApplyModifyGetOnOffCancel.Name = "okApplyModifyGetOnOffCancel";
            this.okApplyModifyGetOnOffCancel.Size = new System.Drawing.Size(750, 29);
            this.okApplyModifyGetOnOffCancel.TabIndex = 15;
            this.okApplyModifyGetOnOffCancel.OkClicked += new System.EventHandler(this.OkApplyModifyGetOnOffCancelOkClicked);
            this.okApplyModifyGetOnOffCancel.ApplyClicked += new System.EventHandler(this.OkApplyModifyGetOnOffCancelApplyClicked);
            this.okApplyModifyGetOnOffCancel.ModifyClicked += new System.EventHandler(this.OkApplyModifyGetOnOffCancelModifyClicked);
            this.okApplyModifyGetOnOffCancel.GetClicked += new System.EventHandler(this.OkApplyModifyGetOnOffCancelGetClicked);
            this.okApplyModifyGetOnOffCancel.OnOffClicked += new System.EventHandler(this.OkApplyModifyGetOnOffCancelOnOffClicked);
            this.okApplyModifyGetOnOffCancel.CancelClicked += new System.EventHandler(this.OkApplyModifyGetOnOffCancelCancelClicked);
            // 
            // saveLoadSaveAs
            // 
            this.structuresExtender.SetAttributeName(this.saveLoadSaveAs, null);
            this.structuresExtender.SetAttributeTypeName(this.saveLoadSaveAs, null);
            this.saveLoadSaveAs.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.structuresExtender.SetBindPropertyName(this.saveLoadSaveAs, null);
            this.saveLoadSaveAs.Dock = System.Windows.Forms.DockStyle.Top;
            this.saveLoadSaveAs.HelpFileType = Tekla.Structures.Dialog.UIControls.SaveLoad.HelpFileTypeEnum.General;
            this.saveLoadSaveAs.HelpKeyword = "ext_rebargroupdimension";
            this.saveLoadSaveAs.HelpUrl = "";
            this.saveLoadSaveAs.Location = new System.Drawing.Point(0, 0);
            this.saveLoadSaveAs.Name = "saveLoadSaveAs";
            this.saveLoadSaveAs.SaveAsText = "";
            this.saveLoadSaveAs.Size = new System.Drawing.Size(750, 43);
            this.saveLoadSaveAs.TabIndex = 16;
            this.saveLoadSaveAs.UserDefinedHelpFilePath = null;
            this.saveLoadSaveAs.AttributesLoaded += new System.EventHandler(this.SaveLoadSaveAsAttributesLoaded);
            // 
            // tabControl
            // 
            this.structuresExtender.SetAttributeName(this.tabControl, null);
            this.structuresExtender.SetAttributeTypeName(this.tabControl, null);
            this.structuresExtender.SetBindPropertyName(this.tabControl, null);
            this.tabControl.Controls.Add(this.parametersTabPage);
            this.tabControl.Controls.Add(this.extraMarks);
            this.tabControl.Controls.Add(this.advancedSettingTabPage);
            this.tabControl.Controls.Add(this.rebarLines);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 43);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(750, 514);
            this.tabControl.TabIndex = 17;
            // 
            // parametersTabPage
            // 
            this.structuresExtender.SetAttributeName(this.parametersTabPage, null);
            this.structuresExtender.SetAttributeTypeName(this.parametersTabPage, null);
            this.structuresExtender.SetBindPropertyName(this.parametersTabPage, null);
            this.parametersTabPage.Controls.Add(this.labelMark2Position);
            this.parametersTabPage.Controls.Add(this.labelMark2);
            this.parametersTabPage.Controls.Add(this.cBoxNumberMarkLength2);
            this.parametersTabPage.Controls.Add(this.cBoxNumberMarkLength1);
            this.parametersTabPage.Controls.Add(this.cBoxNumberMarkPrecision);
            this.parametersTabPage.Controls.Add(this.lblNumberMark1Precision);
            this.parametersTabPage.Controls.Add(this.cBoxNumberMarkFormat);
            this.parametersTabPage.Controls.Add(this.lblNumberMark1Format);
            this.parametersTabPage.Controls.Add(this.cBoxNumberMarkUnits);
            this.parametersTabPage.Controls.Add(this.lblNumberMark1Units);
            this.parametersTabPage.Controls.Add(this.checkBox1);
            this.parametersTabPage.Controls.Add(this.tBoxNumberMarkItemsFirstPart);
            this.parametersTabPage.Controls.Add(this.buttonDownNumberMark);
            this.parametersTabPage.Controls.Add(this.buttonUpNumberMark);
            this.parametersTabPage.Controls.Add(this.buttonRemoveNumberMark);
            this.parametersTabPage.Controls.Add(this.buttonAddNumberMark);
            this.parametersTabPage.Controls.Add(this.listBoxNumberMarkRight);
            this.parametersTabPage.Controls.Add(this.listBoxNumberMarkLeft);
            this.parametersTabPage.Controls.Add(this.cBoxMarkLength2);
            this.parametersTabPage.Controls.Add(this.butDownMark1);
            this.parametersTabPage.Controls.Add(this.butUpMark1);
            this.parametersTabPage.Controls.Add(this.butRemoveMark);
            this.parametersTabPage.Controls.Add(this.butAddMark);
            this.parametersTabPage.Controls.Add(this.checkBoxConsideredIG);
            this.parametersTabPage.Controls.Add(this.comboBoxConsiderIrregularSpaces);
            this.parametersTabPage.Controls.Add(this.labelConsiderSpacing);
            this.parametersTabPage.Controls.Add(this.cBoxMarkLength1);
            this.parametersTabPage.Controls.Add(this.comboBoxPositionNumberFrameType);
            this.parametersTabPage.Controls.Add(this.comboBoxPositionNumberFrameColour);
            this.parametersTabPage.Controls.Add(this.labelark2Frame);
            this.parametersTabPage.Controls.Add(this.checkBoxPosFrameColor);
            this.parametersTabPage.Controls.Add(this.checkBoxPositionFrame);
            this.parametersTabPage.Controls.Add(this.checkBoxOrientation);
            this.parametersTabPage.Controls.Add(this.labelOrietnationTypesRadialImageListComboBox);
            this.parametersTabPage.Controls.Add(this.labelOrietnationTypesNormalImageListComboBox);
            this.parametersTabPage.Controls.Add(this.comboBoxCCdistance);
            this.parametersTabPage.Controls.Add(this.checkBoxCCDistance);
            this.parametersTabPage.Controls.Add(this.labelCCDistance);
            this.parametersTabPage.Controls.Add(this.textBoxVLinesGroupNumber);
            this.parametersTabPage.Controls.Add(this.checkBoxVLinesGroupNr);
            this.parametersTabPage.Controls.Add(this.labelVLineGroupNr);
            this.parametersTabPage.Controls.Add(this.checkBoxVLines);
            this.parametersTabPage.Controls.Add(this.vLinesImageListComboBox);
            this.parametersTabPage.Controls.Add(this.labelDimensionProperties);
            this.parametersTabPage.Controls.Add(this.labelAngle);
            this.parametersTabPage.Controls.Add(this.labelAnnotationType);
            this.parametersTabPage.Controls.Add(this.placePosNrComboBox);
            this.parametersTabPage.Controls.Add(this.cBoxMarkPrecision);
            this.parametersTabPage.Controls.Add(this.lblMark1Precision);
            this.parametersTabPage.Controls.Add(this.cBoxMarkFormat);
            this.parametersTabPage.Controls.Add(this.lblMark1Format);
            this.parametersTabPage.Controls.Add(this.cBoxMarkUnits);
            this.parametersTabPage.Controls.Add(this.lblMark1Units);
            this.parametersTabPage.Controls.Add(this.chBoxMarkItemsFirstPart);
            this.parametersTabPage.Controls.Add(this.chBoxMarkItemsSecondPart);
            this.parametersTabPage.Controls.Add(this.chBoxMarkItemsThirdPart);
            this.parametersTabPage.Controls.Add(this.tBoxMarkItemsFirstPart);
            this.parametersTabPage.Controls.Add(this.tBoxMarkItemsSecondPart);
            this.parametersTabPage.Controls.Add(this.tBoxMarkItemsThirdPart);
            this.parametersTabPage.Controls.Add(this.listBoxMarkRight);
            this.parametersTabPage.Controls.Add(this.listBoxMarkLeft);
            this.parametersTabPage.Controls.Add(this.labelElementsInMark);
            this.parametersTabPage.Controls.Add(this.labelAvailableElements);
            this.parametersTabPage.Controls.Add(this.labeMark1);
            this.parametersTabPage.Controls.Add(this.labelTextProperties);
            this.parametersTabPage.Controls.Add(this.cBoxMarkText);
            this.parametersTabPage.Controls.Add(this.chBoxTextAttributes);
            this.parametersTabPage.Controls.Add(this.annotationTypeImageListComboBox);
            this.parametersTabPage.Controls.Add(this.checkBoxVlinesOrientation);
            this.parametersTabPage.Controls.Add(this.checkBoxAngle);
            this.parametersTabPage.Controls.Add(this.textBoxNoteAngle);
            this.parametersTabPage.Controls.Add(this.checkBoxRebarPos);
            this.parametersTabPage.Controls.Add(this.comboBoxPosSettings);
            this.parametersTabPage.Controls.Add(this.comboBoxDimSettings);
            this.parametersTabPage.Controls.Add(this.checkBoxPosProperties);
            this.parametersTabPage.Controls.Add(this.checkBoxDimensionProperties);
            this.parametersTabPage.Controls.Add(this.checkBoxAnnotationType);
            this.parametersTabPage.Location = new System.Drawing.Point(4, 22);
            this.parametersTabPage.Name = "parametersTabPage";
            this.parametersTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.parametersTabPage.Size = new System.Drawing.Size(742, 488);
            this.parametersTabPage.TabIndex = 2;
            this.parametersTabPage.Text = "albl_Parameters";
            this.parametersTabPage.UseVisualStyleBackColor = true;
            // 
            // labelMark2Position
            // 
            this.structuresExtender.SetAttributeName(this.labelMark2Position, null);
            this.structuresExtender.SetAttributeTypeName(this.labelMark2Position, null);
            this.labelMark2Position.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelMark2Position, null);
            this.labelMark2Position.Location = new System.Drawing.Point(415, 377);
            this.labelMark2Position.Name = "labelMark2Position";
            this.labelMark2Position.Size = new System.Drawing.Size(107, 13);
            this.labelMark2Position.TabIndex = 183;
            this.labelMark2Position.Text = "albl_Mark_2_position";
            // 
            // labelMark2
            // 
            this.structuresExtender.SetAttributeName(this.labelMark2, null);
            this.structuresExtender.SetAttributeTypeName(this.labelMark2, null);
            this.labelMark2.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelMark2, null);
            this.labelMark2.Location = new System.Drawing.Point(7, 351);
            this.labelMark2.Name = "labelMark2";
            this.labelMark2.Size = new System.Drawing.Size(65, 13);
            this.labelMark2.TabIndex = 182;
            this.labelMark2.Text = "albl_Mark_2";
            // 
            // cBoxNumberMarkLength2
            // 
            this.structuresExtender.SetAttributeName(this.cBoxNumberMarkLength2, null);
            this.structuresExtender.SetAttributeTypeName(this.cBoxNumberMarkLength2, null);
            this.structuresExtender.SetBindPropertyName(this.cBoxNumberMarkLength2, null);
            this.cBoxNumberMarkLength2.FormattingEnabled = true;
            this.cBoxNumberMarkLength2.Items.AddRange(new object[] {
            "albl_Values_A_B_C",
            "albl_Along_rebar_axis"});
            this.cBoxNumberMarkLength2.Location = new System.Drawing.Point(612, 457);
            this.cBoxNumberMarkLength2.Name = "cBoxNumberMarkLength2";
            this.cBoxNumberMarkLength2.Size = new System.Drawing.Size(121, 21);
            this.cBoxNumberMarkLength2.TabIndex = 181;
            this.cBoxNumberMarkLength2.Visible = false;
            this.cBoxNumberMarkLength2.SelectedIndexChanged += new System.EventHandler(this.ComboBoxNumberMarkLength2SelectedIndexChanged);
            // 
            // cBoxNumberMarkLength1
            // 
            this.structuresExtender.SetAttributeName(this.cBoxNumberMarkLength1, null);
            this.structuresExtender.SetAttributeTypeName(this.cBoxNumberMarkLength1, null);
            this.structuresExtender.SetBindPropertyName(this.cBoxNumberMarkLength1, null);
            this.cBoxNumberMarkLength1.FormattingEnabled = true;
            this.cBoxNumberMarkLength1.Items.AddRange(new object[] {
            "albl_Sum_values_A_B_C",
            "albl_Sum_segm_rebar_axis",
            "albl_Length_template_ed"});
            this.cBoxNumberMarkLength1.Location = new System.Drawing.Point(612, 457);
            this.cBoxNumberMarkLength1.Name = "cBoxNumberMarkLength1";
            this.cBoxNumberMarkLength1.Size = new System.Drawing.Size(121, 21);
            this.cBoxNumberMarkLength1.TabIndex = 180;
            this.cBoxNumberMarkLength1.Visible = false;
            this.cBoxNumberMarkLength1.SelectedIndexChanged += new System.EventHandler(this.ComboBoxNumberMarkLength1SelectedIndexChanged);
            // 
            // cBoxNumberMarkPrecision
            // 
            this.structuresExtender.SetAttributeName(this.cBoxNumberMarkPrecision, null);
            this.structuresExtender.SetAttributeTypeName(this.cBoxNumberMarkPrecision, null);
            this.structuresExtender.SetBindPropertyName(this.cBoxNumberMarkPrecision, null);
            this.cBoxNumberMarkPrecision.FormattingEnabled = true;
            this.cBoxNumberMarkPrecision.Items.AddRange(new object[] {
            "0.00",
            "0.50",
            "0.33",
            "0.25",
            "1/8",
            "1/16",
            "1/32",
            "1/10",
            "1/100",
            "1/1000"});
            this.cBoxNumberMarkPrecision.Location = new System.Drawing.Point(670, 426);
            this.cBoxNumberMarkPrecision.Name = "cBoxNumberMarkPrecision";
            this.cBoxNumberMarkPrecision.Size = new System.Drawing.Size(63, 21);
            this.cBoxNumberMarkPrecision.TabIndex = 179;
            this.cBoxNumberMarkPrecision.Visible = false;
            this.cBoxNumberMarkPrecision.SelectedIndexChanged += new System.EventHandler(this.ComboBoxNumberMarkPrecisionSelectedIndexChanged);
            // 
            // lblNumberMark1Precision
            // 
            this.structuresExtender.SetAttributeName(this.lblNumberMark1Precision, null);
            this.structuresExtender.SetAttributeTypeName(this.lblNumberMark1Precision, null);
            this.lblNumberMark1Precision.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.lblNumberMark1Precision, null);
            this.lblNumberMark1Precision.Location = new System.Drawing.Point(584, 429);
            this.lblNumberMark1Precision.Name = "lblNumberMark1Precision";
            this.lblNumberMark1Precision.Size = new System.Drawing.Size(72, 13);
            this.lblNumberMark1Precision.TabIndex = 178;
            this.lblNumberMark1Precision.Text = "albl_Precision";
            this.lblNumberMark1Precision.Visible = false;
            // 
            // cBoxNumberMarkFormat
            // 
            this.structuresExtender.SetAttributeName(this.cBoxNumberMarkFormat, null);
            this.structuresExtender.SetAttributeTypeName(this.cBoxNumberMarkFormat, null);
            this.structuresExtender.SetBindPropertyName(this.cBoxNumberMarkFormat, null);
            this.cBoxNumberMarkFormat.FormattingEnabled = true;
            this.cBoxNumberMarkFormat.Items.AddRange(new object[] {
            "###",
            "###[.#]",
            "###.#",
            "###[.##]",
            "###.##",
            "###[.###]",
            "###.###",
            "### #/#"});
            this.cBoxNumberMarkFormat.Location = new System.Drawing.Point(498, 457);
            this.cBoxNumberMarkFormat.Name = "cBoxNumberMarkFormat";
            this.cBoxNumberMarkFormat.Size = new System.Drawing.Size(74, 21);
            this.cBoxNumberMarkFormat.TabIndex = 177;
            this.cBoxNumberMarkFormat.Visible = false;
            this.cBoxNumberMarkFormat.SelectedIndexChanged += new System.EventHandler(this.ComboBoxNumberMarkFormatSelectedIndexChanged);
            // 
            // lblNumberMark1Format
            // 
            this.structuresExtender.SetAttributeName(this.lblNumberMark1Format, null);
            this.structuresExtender.SetAttributeTypeName(this.lblNumberMark1Format, null);
            this.lblNumberMark1Format.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.lblNumberMark1Format, null);
            this.lblNumberMark1Format.Location = new System.Drawing.Point(428, 460);
            this.lblNumberMark1Format.Name = "lblNumberMark1Format";
            this.lblNumberMark1Format.Size = new System.Drawing.Size(61, 13);
            this.lblNumberMark1Format.TabIndex = 176;
            this.lblNumberMark1Format.Text = "albl_Format";
            this.lblNumberMark1Format.Visible = false;
            // 
            // cBoxNumberMarkUnits
            // 
            this.structuresExtender.SetAttributeName(this.cBoxNumberMarkUnits, null);
            this.structuresExtender.SetAttributeTypeName(this.cBoxNumberMarkUnits, null);
            this.structuresExtender.SetBindPropertyName(this.cBoxNumberMarkUnits, null);
            this.cBoxNumberMarkUnits.FormattingEnabled = true;
            this.cBoxNumberMarkUnits.Items.AddRange(new object[] {
            "albl_Automatic",
            "albl_mm",
            "albl_cm",
            "albl_m",
            "albl_foot_inch",
            "albl_inch"});
            this.cBoxNumberMarkUnits.Location = new System.Drawing.Point(498, 426);
            this.cBoxNumberMarkUnits.Name = "cBoxNumberMarkUnits";
            this.cBoxNumberMarkUnits.Size = new System.Drawing.Size(74, 21);
            this.cBoxNumberMarkUnits.TabIndex = 175;
            this.cBoxNumberMarkUnits.Visible = false;
            this.cBoxNumberMarkUnits.SelectedIndexChanged += new System.EventHandler(this.ComboBoxNumberMarkUnitsSelectedIndexChanged);
            // 
            // lblNumberMark1Units
            // 
            this.structuresExtender.SetAttributeName(this.lblNumberMark1Units, null);
            this.structuresExtender.SetAttributeTypeName(this.lblNumberMark1Units, null);
            this.lblNumberMark1Units.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.lblNumberMark1Units, null);
            this.lblNumberMark1Units.Location = new System.Drawing.Point(428, 429);
            this.lblNumberMark1Units.Name = "lblNumberMark1Units";
            this.lblNumberMark1Units.Size = new System.Drawing.Size(53, 13);
            this.lblNumberMark1Units.TabIndex = 174;
            this.lblNumberMark1Units.Text = "albl_Units";
            this.lblNumberMark1Units.Visible = false;
            // 
            // checkBox1
            // 
            this.structuresExtender.SetAttributeName(this.checkBox1, "mark2Items");
            this.structuresExtender.SetAttributeTypeName(this.checkBox1, null);
            this.checkBox1.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBox1, null);
            this.structuresExtender.SetIsFilter(this.checkBox1, true);
            this.checkBox1.Location = new System.Drawing.Point(689, 162);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(15, 14);
            this.checkBox1.TabIndex = 173;
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.Visible = false;
            // 
            // tBoxNumberMarkItemsFirstPart
            // 
            this.structuresExtender.SetAttributeName(this.tBoxNumberMarkItemsFirstPart, "mark2Items");
            this.structuresExtender.SetAttributeTypeName(this.tBoxNumberMarkItemsFirstPart, "String");
            this.structuresExtender.SetBindPropertyName(this.tBoxNumberMarkItemsFirstPart, "Text");
            this.tBoxNumberMarkItemsFirstPart.Location = new System.Drawing.Point(705, 159);
            this.tBoxNumberMarkItemsFirstPart.Name = "tBoxNumberMarkItemsFirstPart";
            this.tBoxNumberMarkItemsFirstPart.Size = new System.Drawing.Size(30, 20);
            this.tBoxNumberMarkItemsFirstPart.TabIndex = 172;
            this.tBoxNumberMarkItemsFirstPart.Visible = false;
            // 
            // buttonDownNumberMark
            // 
            this.structuresExtender.SetAttributeName(this.buttonDownNumberMark, null);
            this.structuresExtender.SetAttributeTypeName(this.buttonDownNumberMark, null);
            this.structuresExtender.SetBindPropertyName(this.buttonDownNumberMark, null);
            this.buttonDownNumberMark.Image = ((System.Drawing.Image)(resources.GetObject("buttonDownNumberMark.Image")));
            this.buttonDownNumberMark.Location = new System.Drawing.Point(364, 394);
            this.buttonDownNumberMark.Name = "buttonDownNumberMark";
            this.buttonDownNumberMark.Size = new System.Drawing.Size(27, 23);
            this.buttonDownNumberMark.TabIndex = 171;
            this.buttonDownNumberMark.UseVisualStyleBackColor = true;
            this.buttonDownNumberMark.Click += new System.EventHandler(this.ButtonDownNumberMarkClick);
            // 
            // buttonUpNumberMark
            // 
            this.structuresExtender.SetAttributeName(this.buttonUpNumberMark, null);
            this.structuresExtender.SetAttributeTypeName(this.buttonUpNumberMark, null);
            this.structuresExtender.SetBindPropertyName(this.buttonUpNumberMark, null);
            this.buttonUpNumberMark.Image = ((System.Drawing.Image)(resources.GetObject("buttonUpNumberMark.Image")));
            this.buttonUpNumberMark.Location = new System.Drawing.Point(364, 365);
            this.buttonUpNumberMark.Name = "buttonUpNumberMark";
            this.buttonUpNumberMark.Size = new System.Drawing.Size(27, 23);
            this.buttonUpNumberMark.TabIndex = 170;
            this.buttonUpNumberMark.UseVisualStyleBackColor = true;
            this.buttonUpNumberMark.Click += new System.EventHandler(this.ButtonUpNumberMarkClick);
            // 
            // buttonRemoveNumberMark
            // 
            this.structuresExtender.SetAttributeName(this.buttonRemoveNumberMark, null);
            this.structuresExtender.SetAttributeTypeName(this.buttonRemoveNumberMark, null);
            this.structuresExtender.SetBindPropertyName(this.buttonRemoveNumberMark, null);
            this.buttonRemoveNumberMark.Image = ((System.Drawing.Image)(resources.GetObject("buttonRemoveNumberMark.Image")));
            this.buttonRemoveNumberMark.Location = new System.Drawing.Point(199, 394);
            this.buttonRemoveNumberMark.Name = "buttonRemoveNumberMark";
            this.buttonRemoveNumberMark.Size = new System.Drawing.Size(27, 23);
            this.buttonRemoveNumberMark.TabIndex = 169;
            this.buttonRemoveNumberMark.UseVisualStyleBackColor = true;
            this.buttonRemoveNumberMark.Click += new System.EventHandler(this.ButtonRemoveNumberMarkClick);
            // 
            // buttonAddNumberMark
            // 
            this.structuresExtender.SetAttributeName(this.buttonAddNumberMark, null);
            this.structuresExtender.SetAttributeTypeName(this.buttonAddNumberMark, null);
            this.structuresExtender.SetBindPropertyName(this.buttonAddNumberMark, null);
            this.buttonAddNumberMark.Image = ((System.Drawing.Image)(resources.GetObject("buttonAddNumberMark.Image")));
            this.buttonAddNumberMark.Location = new System.Drawing.Point(199, 365);
            this.buttonAddNumberMark.Name = "buttonAddNumberMark";
            this.buttonAddNumberMark.Size = new System.Drawing.Size(27, 23);
            this.buttonAddNumberMark.TabIndex = 168;
            this.buttonAddNumberMark.UseVisualStyleBackColor = true;
            this.buttonAddNumberMark.Click += new System.EventHandler(this.ButtonAddNumberMarkClick);
            // 
            // listBoxNumberMarkRight
            // 
            this.structuresExtender.SetAttributeName(this.listBoxNumberMarkRight, null);
            this.structuresExtender.SetAttributeTypeName(this.listBoxNumberMarkRight, null);
            this.structuresExtender.SetBindPropertyName(this.listBoxNumberMarkRight, null);
            this.listBoxNumberMarkRight.FormattingEnabled = true;
            this.listBoxNumberMarkRight.Location = new System.Drawing.Point(235, 351);
            this.listBoxNumberMarkRight.Name = "listBoxNumberMarkRight";
            this.listBoxNumberMarkRight.Size = new System.Drawing.Size(120, 82);
            this.listBoxNumberMarkRight.TabIndex = 167;
            this.listBoxNumberMarkRight.SelectedIndexChanged += new System.EventHandler(this.ListBoxNumberMarkRightSelectedIndexChanged);
            // 
            // listBoxNumberMarkLeft
            // 
            this.structuresExtender.SetAttributeName(this.listBoxNumberMarkLeft, null);
            this.structuresExtender.SetAttributeTypeName(this.listBoxNumberMarkLeft, null);
            this.structuresExtender.SetBindPropertyName(this.listBoxNumberMarkLeft, null);
            this.listBoxNumberMarkLeft.FormattingEnabled = true;
            this.listBoxNumberMarkLeft.Location = new System.Drawing.Point(70, 351);
            this.listBoxNumberMarkLeft.Name = "listBoxNumberMarkLeft";
            this.listBoxNumberMarkLeft.Size = new System.Drawing.Size(120, 82);
            this.listBoxNumberMarkLeft.TabIndex = 166;
            // 
            // cBoxMarkLength2
            // 
            this.structuresExtender.SetAttributeName(this.cBoxMarkLength2, null);
            this.structuresExtender.SetAttributeTypeName(this.cBoxMarkLength2, null);
            this.structuresExtender.SetBindPropertyName(this.cBoxMarkLength2, null);
            this.cBoxMarkLength2.FormattingEnabled = true;
            this.cBoxMarkLength2.Items.AddRange(new object[] {
            "albl_Values_A_B_C",
            "albl_Along_rebar_axis"});
            this.cBoxMarkLength2.Location = new System.Drawing.Point(612, 320);
            this.cBoxMarkLength2.Name = "cBoxMarkLength2";
            this.cBoxMarkLength2.Size = new System.Drawing.Size(121, 21);
            this.cBoxMarkLength2.TabIndex = 165;
            this.cBoxMarkLength2.Visible = false;
            this.cBoxMarkLength2.SelectedIndexChanged += new System.EventHandler(this.CBoxMarkLength2SelectedIndexChanged);
            // 
            // butDownMark1
            // 
            this.structuresExtender.SetAttributeName(this.butDownMark1, null);
            this.structuresExtender.SetAttributeTypeName(this.butDownMark1, null);
            this.structuresExtender.SetBindPropertyName(this.butDownMark1, null);
            this.butDownMark1.Image = ((System.Drawing.Image)(resources.GetObject("butDownMark1.Image")));
            this.butDownMark1.Location = new System.Drawing.Point(364, 301);
            this.butDownMark1.Name = "butDownMark1";
            this.butDownMark1.Size = new System.Drawing.Size(27, 23);
            this.butDownMark1.TabIndex = 160;
            this.butDownMark1.UseVisualStyleBackColor = true;
            this.butDownMark1.Click += new System.EventHandler(this.ButDownMark1Click);
            // 
            // butUpMark1
            // 
            this.structuresExtender.SetAttributeName(this.butUpMark1, null);
            this.structuresExtender.SetAttributeTypeName(this.butUpMark1, null);
            this.structuresExtender.SetBindPropertyName(this.butUpMark1, null);
            this.butUpMark1.Image = ((System.Drawing.Image)(resources.GetObject("butUpMark1.Image")));
            this.butUpMark1.Location = new System.Drawing.Point(364, 273);
            this.butUpMark1.Name = "butUpMark1";
            this.butUpMark1.Size = new System.Drawing.Size(27, 23);
            this.butUpMark1.TabIndex = 159;
            this.butUpMark1.UseVisualStyleBackColor = true;
            this.butUpMark1.Click += new System.EventHandler(this.ButtonUpMarkClick);
            // 
            // butRemoveMark
            // 
            this.structuresExtender.SetAttributeName(this.butRemoveMark, null);
            this.structuresExtender.SetAttributeTypeName(this.butRemoveMark, null);
            this.structuresExtender.SetBindPropertyName(this.butRemoveMark, null);
            this.butRemoveMark.Image = ((System.Drawing.Image)(resources.GetObject("butRemoveMark.Image")));
            this.butRemoveMark.Location = new System.Drawing.Point(199, 304);
            this.butRemoveMark.Name = "butRemoveMark";
            this.butRemoveMark.Size = new System.Drawing.Size(27, 23);
            this.butRemoveMark.TabIndex = 158;
            this.butRemoveMark.UseVisualStyleBackColor = true;
            this.butRemoveMark.Click += new System.EventHandler(this.ButRemoveMarkClick);
            // 
            // butAddMark
            // 
            this.structuresExtender.SetAttributeName(this.butAddMark, null);
            this.structuresExtender.SetAttributeTypeName(this.butAddMark, null);
            this.structuresExtender.SetBindPropertyName(this.butAddMark, null);
            this.butAddMark.Image = ((System.Drawing.Image)(resources.GetObject("butAddMark.Image")));
            this.butAddMark.Location = new System.Drawing.Point(199, 272);
            this.butAddMark.Name = "butAddMark";
            this.butAddMark.Size = new System.Drawing.Size(27, 23);
            this.butAddMark.TabIndex = 157;
            this.butAddMark.UseVisualStyleBackColor = true;
            this.butAddMark.Click += new System.EventHandler(this.ButAddMarkClick);
            // 
            // checkBoxConsideredIG
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxConsideredIG, "irr_spaces");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxConsideredIG, null);
            this.checkBoxConsideredIG.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxConsideredIG, null);
            this.structuresExtender.SetIsFilter(this.checkBoxConsideredIG, true);
            this.checkBoxConsideredIG.Location = new System.Drawing.Point(321, 156);
            this.checkBoxConsideredIG.Name = "checkBoxConsideredIG";
            this.checkBoxConsideredIG.Size = new System.Drawing.Size(15, 14);
            this.checkBoxConsideredIG.TabIndex = 126;
            this.checkBoxConsideredIG.UseVisualStyleBackColor = true;
            // 
            // comboBoxConsiderIrregularSpaces
            // 
            this.structuresExtender.SetAttributeName(this.comboBoxConsiderIrregularSpaces, "irr_spaces");
            this.structuresExtender.SetAttributeTypeName(this.comboBoxConsiderIrregularSpaces, "Integer");
            this.structuresExtender.SetBindPropertyName(this.comboBoxConsiderIrregularSpaces, "SelectedIndex");
            this.comboBoxConsiderIrregularSpaces.FormattingEnabled = true;
            this.comboBoxConsiderIrregularSpaces.Location = new System.Drawing.Point(338, 153);
            this.comboBoxConsiderIrregularSpaces.Name = "comboBoxConsiderIrregularSpaces";
            this.comboBoxConsiderIrregularSpaces.Size = new System.Drawing.Size(52, 21);
            this.comboBoxConsiderIrregularSpaces.TabIndex = 125;
            // 
            // labelConsiderSpacing
            // 
            this.structuresExtender.SetAttributeName(this.labelConsiderSpacing, null);
            this.structuresExtender.SetAttributeTypeName(this.labelConsiderSpacing, null);
            this.labelConsiderSpacing.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelConsiderSpacing, null);
            this.labelConsiderSpacing.Location = new System.Drawing.Point(41, 154);
            this.labelConsiderSpacing.Name = "labelConsiderSpacing";
            this.labelConsiderSpacing.Size = new System.Drawing.Size(255, 13);
            this.labelConsiderSpacing.TabIndex = 124;
            this.labelConsiderSpacing.Text = "albl_Consider_irregular_spaces_as_separate_groups";
            // 
            // cBoxMarkLength1
            // 
            this.structuresExtender.SetAttributeName(this.cBoxMarkLength1, null);
            this.structuresExtender.SetAttributeTypeName(this.cBoxMarkLength1, null);
            this.structuresExtender.SetBindPropertyName(this.cBoxMarkLength1, null);
            this.cBoxMarkLength1.FormattingEnabled = true;
            this.cBoxMarkLength1.Items.AddRange(new object[] {
            "albl_Sum_values_A_B_C",
            "albl_Sum_segm_rebar_axis",
            "albl_Length_template_ed"});
            this.cBoxMarkLength1.Location = new System.Drawing.Point(612, 320);
            this.cBoxMarkLength1.Name = "cBoxMarkLength1";
            this.cBoxMarkLength1.Size = new System.Drawing.Size(121, 21);
            this.cBoxMarkLength1.TabIndex = 123;
            this.cBoxMarkLength1.Visible = false;
            this.cBoxMarkLength1.SelectedIndexChanged += new System.EventHandler(this.CBoxMarkLength1SelectedIndexChanged);
            // 
            // comboBoxPositionNumberFrameType
            // 
            this.structuresExtender.SetAttributeName(this.comboBoxPositionNumberFrameType, "pos_frame_type");
            this.structuresExtender.SetAttributeTypeName(this.comboBoxPositionNumberFrameType, "Integer");
            this.comboBoxPositionNumberFrameType.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.comboBoxPositionNumberFrameType.BackColor = System.Drawing.Color.Transparent;
            this.comboBoxPositionNumberFrameType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.structuresExtender.SetBindPropertyName(this.comboBoxPositionNumberFrameType, "SelectedIndex");
            this.comboBoxPositionNumberFrameType.DefaultValue = "";
            this.comboBoxPositionNumberFrameType.HoverColor = System.Drawing.Color.DodgerBlue;
            this.comboBoxPositionNumberFrameType.ImageList = this.positionNumberFrameTypeImageList;
            this.comboBoxPositionNumberFrameType.Location = new System.Drawing.Point(548, 398);
            this.comboBoxPositionNumberFrameType.MaximumSize = new System.Drawing.Size(53, 16);
            this.comboBoxPositionNumberFrameType.MinimumSize = new System.Drawing.Size(73, 22);
            this.comboBoxPositionNumberFrameType.Name = "comboBoxPositionNumberFrameType";
            this.comboBoxPositionNumberFrameType.SelectedIndex = 0;
            this.comboBoxPositionNumberFrameType.SelectedItem = ((object)(resources.GetObject("comboBoxPositionNumberFrameType.SelectedItem")));
            this.comboBoxPositionNumberFrameType.Size = new System.Drawing.Size(73, 22);
            this.comboBoxPositionNumberFrameType.TabIndex = 122;
            this.comboBoxPositionNumberFrameType.ToolTipText = "";
            // 
            // positionNumberFrameTypeImageList
            // 
            this.positionNumberFrameTypeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("positionNumberFrameTypeImageList.ImageStream")));
            this.positionNumberFrameTypeImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.positionNumberFrameTypeImageList.Images.SetKeyName(0, "PosFrameCircle.bmp");
            this.positionNumberFrameTypeImageList.Images.SetKeyName(1, "PosFrameEllipse.bmp");
            this.positionNumberFrameTypeImageList.Images.SetKeyName(2, "PosFrameRectangle.bmp");
            // 
            // comboBoxPositionNumberFrameColour
            // 
            this.structuresExtender.SetAttributeName(this.comboBoxPositionNumberFrameColour, "pos_frame_col");
            this.structuresExtender.SetAttributeTypeName(this.comboBoxPositionNumberFrameColour, "Integer");
            this.structuresExtender.SetBindPropertyName(this.comboBoxPositionNumberFrameColour, "SelectedIndex");
            this.comboBoxPositionNumberFrameColour.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPositionNumberFrameColour.FormattingEnabled = true;
            this.comboBoxPositionNumberFrameColour.Location = new System.Drawing.Point(644, 399);
            this.comboBoxPositionNumberFrameColour.MaxDropDownItems = 10;
            this.comboBoxPositionNumberFrameColour.Name = "comboBoxPositionNumberFrameColour";
            this.comboBoxPositionNumberFrameColour.Size = new System.Drawing.Size(91, 21);
            this.comboBoxPositionNumberFrameColour.TabIndex = 121;
            this.comboBoxPositionNumberFrameColour.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBox_Symbol_Color_DrawItem);
            // 
            // labelark2Frame
            // 
            this.structuresExtender.SetAttributeName(this.labelark2Frame, null);
            this.structuresExtender.SetAttributeTypeName(this.labelark2Frame, null);
            this.labelark2Frame.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelark2Frame, null);
            this.labelark2Frame.Location = new System.Drawing.Point(415, 401);
            this.labelark2Frame.Name = "labelark2Frame";
            this.labelark2Frame.Size = new System.Drawing.Size(97, 13);
            this.labelark2Frame.TabIndex = 120;
            this.labelark2Frame.Text = "albl_Mark_2_frame";
            // 
            // checkBoxPosFrameColor
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxPosFrameColor, "pos_frame_col");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxPosFrameColor, null);
            this.checkBoxPosFrameColor.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxPosFrameColor, null);
            this.structuresExtender.SetIsFilter(this.checkBoxPosFrameColor, true);
            this.checkBoxPosFrameColor.Location = new System.Drawing.Point(626, 403);
            this.checkBoxPosFrameColor.Name = "checkBoxPosFrameColor";
            this.checkBoxPosFrameColor.Size = new System.Drawing.Size(15, 14);
            this.checkBoxPosFrameColor.TabIndex = 119;
            this.checkBoxPosFrameColor.UseVisualStyleBackColor = true;
            // 
            // checkBoxPositionFrame
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxPositionFrame, "pos_frame_type");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxPositionFrame, null);
            this.checkBoxPositionFrame.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxPositionFrame, null);
            this.structuresExtender.SetIsFilter(this.checkBoxPositionFrame, true);
            this.checkBoxPositionFrame.Location = new System.Drawing.Point(530, 401);
            this.checkBoxPositionFrame.Name = "checkBoxPositionFrame";
            this.checkBoxPositionFrame.Size = new System.Drawing.Size(15, 14);
            this.checkBoxPositionFrame.TabIndex = 118;
            this.checkBoxPositionFrame.UseVisualStyleBackColor = true;
            // 
            // checkBoxOrientation
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxOrientation, "dirrection_rad");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxOrientation, null);
            this.checkBoxOrientation.AutoSize = true;
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
        }

        #endregion
    }
}
