using ExcelToDrawing.Properties;
using System.ComponentModel;
using System.Windows.Forms;
using Tekla.Structures.Dialog.UIControls;

namespace ExcelToDrawing
{
    partial class Attributes
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Attributes));
            this.OkApplyModifyGetOnOffCancel = new Tekla.Structures.Dialog.UIControls.OkApplyModifyGetOnOffCancel();
            this.tabPage = new System.Windows.Forms.TabControl();
            this.generalTabPage = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelGeneral = new System.Windows.Forms.TableLayoutPanel();
            this.vertAlignCheck = new System.Windows.Forms.CheckBox();
            this.excelFileTextBox = new System.Windows.Forms.TextBox();
            this.horAlignmentCheck = new System.Windows.Forms.CheckBox();
            this.comboBoxVerticalAlignment = new System.Windows.Forms.ComboBox();
            this.scaleFactorCheck = new System.Windows.Forms.CheckBox();
            this.scaleFactorText = new System.Windows.Forms.TextBox();
            this.excelFileCheck = new System.Windows.Forms.CheckBox();
            this.horAlignmentCombo = new System.Windows.Forms.ComboBox();
            this.textBoxExcelPath2 = new System.Windows.Forms.TextBox();
            this.textBoxExcelPath1 = new System.Windows.Forms.TextBox();
            this.cellAndTextPropertiesTabPage = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelProperties = new System.Windows.Forms.TableLayoutPanel();
            this.textAlignGroupBox = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.textVertAlignCheckBox = new System.Windows.Forms.CheckBox();
            this.verticalAligmentComboBox = new System.Windows.Forms.ComboBox();
            this.textHorAlignCheckBox = new System.Windows.Forms.CheckBox();
            this.horizontalAligmentComboBox = new System.Windows.Forms.ComboBox();
            this.fontOptGroupBox = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelFontOpt = new System.Windows.Forms.TableLayoutPanel();
            this.FontItalicOptionComboBox = new System.Windows.Forms.ComboBox();
            this.fontBoldOptionComboBox = new System.Windows.Forms.ComboBox();
            this.fontItalicCheckBox = new System.Windows.Forms.CheckBox();
            this.comboBoxFontColor = new System.Windows.Forms.ComboBox();
            this.fontBoldCheckBox = new System.Windows.Forms.CheckBox();
            this.fontColourCheckBox = new System.Windows.Forms.CheckBox();
            this.fontNameTextBox = new System.Windows.Forms.TextBox();
            this.fontNameCheckBox = new System.Windows.Forms.CheckBox();
            this.fontSizeTextBox = new System.Windows.Forms.TextBox();
            this.fontNameOptionComboBox = new System.Windows.Forms.ComboBox();
            this.fontSizeCheckBox = new System.Windows.Forms.CheckBox();
            this.fontSizeOptionComboBox = new System.Windows.Forms.ComboBox();
            this.cellOptGroupBox = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.borderLineTypeCheckBox = new System.Windows.Forms.CheckBox();
            this.showCellComboBox = new System.Windows.Forms.ComboBox();
            this.showCellCheckBox = new System.Windows.Forms.CheckBox();
            this.cellColorCheckBox = new System.Windows.Forms.CheckBox();
            this.cellColorComboBox = new System.Windows.Forms.ComboBox();
            this.showCellBorderCheckBox = new System.Windows.Forms.CheckBox();
            this.cellBorderColorCheckBox = new System.Windows.Forms.CheckBox();
            this.showCellBorderComboBox = new System.Windows.Forms.ComboBox();
            this.cellBorderColorComboBox = new System.Windows.Forms.ComboBox();
            this.borderLineTypeComboBox = new Tekla.Structures.Dialog.UIControls.ImageListComboBox();
            this.gridLineTypeImageList = new System.Windows.Forms.ImageList(this.components);
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.customSaveLoad1 = new Tekla.Structures.Dialog.UIControls.CustomSaveLoad();
            this.customButtonEditFile = new Tekla.Structures.Dialog.UIControls.CustomButton();
            this.customButtonOpenFile = new Tekla.Structures.Dialog.UIControls.CustomButton();
            this.customButtonSelectFont = new Tekla.Structures.Dialog.UIControls.CustomButton();
            this.tabPage.SuspendLayout();
            this.generalTabPage.SuspendLayout();
            this.tableLayoutPanelGeneral.SuspendLayout();
            this.cellAndTextPropertiesTabPage.SuspendLayout();
            this.tableLayoutPanelProperties.SuspendLayout();
            this.textAlignGroupBox.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.fontOptGroupBox.SuspendLayout();
            this.tableLayoutPanelFontOpt.SuspendLayout();
            this.cellOptGroupBox.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // OkApplyModifyGetOnOffCancel
            // 
            this.structuresExtender.SetAttributeName(this.OkApplyModifyGetOnOffCancel, null);
            this.structuresExtender.SetAttributeTypeName(this.OkApplyModifyGetOnOffCancel, null);
            this.structuresExtender.SetBindPropertyName(this.OkApplyModifyGetOnOffCancel, null);
            this.OkApplyModifyGetOnOffCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.OkApplyModifyGetOnOffCancel.Location = new System.Drawing.Point(0, 483);
            this.OkApplyModifyGetOnOffCancel.Name = "OkApplyModifyGetOnOffCancel";
            this.OkApplyModifyGetOnOffCancel.Size = new System.Drawing.Size(584, 29);
            this.OkApplyModifyGetOnOffCancel.TabIndex = 2;
            this.OkApplyModifyGetOnOffCancel.OkClicked += new System.EventHandler(this.OkApplyModifyGetOnOffCancelOkClicked);
            this.OkApplyModifyGetOnOffCancel.ApplyClicked += new System.EventHandler(this.OkApplyModifyGetOnOffCancelApplyClicked);
            this.OkApplyModifyGetOnOffCancel.ModifyClicked += new System.EventHandler(this.OkApplyModifyGetOnOffCancelModifyClicked);
            this.OkApplyModifyGetOnOffCancel.GetClicked += new System.EventHandler(this.OkApplyModifyGetOnOffCancelGetClicked);
            this.OkApplyModifyGetOnOffCancel.OnOffClicked += new System.EventHandler(this.OkApplyModifyGetOnOffCancel_OnOffClicked);
            this.OkApplyModifyGetOnOffCancel.CancelClicked += new System.EventHandler(this.OkApplyModifyGetOnOffCancelCancelClicked);
            // 
            // tabPage
            // 
            this.tabPage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.structuresExtender.SetAttributeName(this.tabPage, null);
            this.structuresExtender.SetAttributeTypeName(this.tabPage, null);
            this.structuresExtender.SetBindPropertyName(this.tabPage, null);
            this.tabPage.Controls.Add(this.generalTabPage);
            this.tabPage.Controls.Add(this.cellAndTextPropertiesTabPage);
            this.tabPage.Location = new System.Drawing.Point(0, 33);
            this.tabPage.Name = "tabPage";
            this.tabPage.SelectedIndex = 0;
            this.tabPage.Size = new System.Drawing.Size(584, 448);
            this.tabPage.TabIndex = 0;
            // 
            // generalTabPage
            // 
            this.structuresExtender.SetAttributeName(this.generalTabPage, null);
            this.structuresExtender.SetAttributeTypeName(this.generalTabPage, null);
            this.generalTabPage.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.structuresExtender.SetBindPropertyName(this.generalTabPage, null);
            this.generalTabPage.Controls.Add(this.tableLayoutPanelGeneral);
            this.generalTabPage.Location = new System.Drawing.Point(4, 22);
            this.generalTabPage.Name = "generalTabPage";
            this.generalTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.generalTabPage.Size = new System.Drawing.Size(576, 422);
            this.generalTabPage.TabIndex = 2;
            this.generalTabPage.Text = "albl_General_properties";
            // 
            // tableLayoutPanelGeneral
            // 
            this.structuresExtender.SetAttributeName(this.tableLayoutPanelGeneral, null);
            this.structuresExtender.SetAttributeTypeName(this.tableLayoutPanelGeneral, null);
            this.structuresExtender.SetBindPropertyName(this.tableLayoutPanelGeneral, null);
            this.tableLayoutPanelGeneral.ColumnCount = 4;
            this.tableLayoutPanelGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelGeneral.Controls.Add(this.customButtonEditFile, 3, 0);
            this.tableLayoutPanelGeneral.Controls.Add(this.customButtonOpenFile, 2, 0);
            this.tableLayoutPanelGeneral.Controls.Add(this.vertAlignCheck, 0, 3);
            this.tableLayoutPanelGeneral.Controls.Add(this.excelFileTextBox, 1, 0);
            this.tableLayoutPanelGeneral.Controls.Add(this.horAlignmentCheck, 0, 2);
            this.tableLayoutPanelGeneral.Controls.Add(this.comboBoxVerticalAlignment, 1, 3);
            this.tableLayoutPanelGeneral.Controls.Add(this.scaleFactorCheck, 0, 1);
            this.tableLayoutPanelGeneral.Controls.Add(this.scaleFactorText, 1, 1);
            this.tableLayoutPanelGeneral.Controls.Add(this.excelFileCheck, 0, 0);
            this.tableLayoutPanelGeneral.Controls.Add(this.horAlignmentCombo, 1, 2);
            this.tableLayoutPanelGeneral.Controls.Add(this.textBoxExcelPath2, 1, 4);
            this.tableLayoutPanelGeneral.Controls.Add(this.textBoxExcelPath1, 0, 4);
            this.tableLayoutPanelGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelGeneral.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelGeneral.Name = "tableLayoutPanelGeneral";
            this.tableLayoutPanelGeneral.RowCount = 5;
            this.tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 91F));
            this.tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelGeneral.Size = new System.Drawing.Size(570, 416);
            this.tableLayoutPanelGeneral.TabIndex = 0;
            // 
            // vertAlignCheck
            // 
            this.structuresExtender.SetAttributeName(this.vertAlignCheck, "VertAlign");
            this.structuresExtender.SetAttributeTypeName(this.vertAlignCheck, null);
            this.vertAlignCheck.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.vertAlignCheck, null);
            this.structuresExtender.SetIsFilter(this.vertAlignCheck, true);
            this.vertAlignCheck.Location = new System.Drawing.Point(3, 82);
            this.vertAlignCheck.Name = "vertAlignCheck";
            this.vertAlignCheck.Size = new System.Drawing.Size(134, 17);
            this.vertAlignCheck.TabIndex = 8;
            this.vertAlignCheck.Text = "albl_Vertical_alignment";
            this.vertAlignCheck.UseVisualStyleBackColor = true;
            // 
            // excelFileTextBox
            // 
            this.structuresExtender.SetAttributeName(this.excelFileTextBox, null);
            this.structuresExtender.SetAttributeTypeName(this.excelFileTextBox, null);
            this.structuresExtender.SetBindPropertyName(this.excelFileTextBox, null);
            this.excelFileTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.excelFileTextBox.Location = new System.Drawing.Point(155, 3);
            this.excelFileTextBox.Name = "excelFileTextBox";
            this.excelFileTextBox.Size = new System.Drawing.Size(352, 20);
            this.excelFileTextBox.TabIndex = 1;
            // 
            // horAlignmentCheck
            // 
            this.structuresExtender.SetAttributeName(this.horAlignmentCheck, "HorAlign");
            this.structuresExtender.SetAttributeTypeName(this.horAlignmentCheck, null);
            this.horAlignmentCheck.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.horAlignmentCheck, null);
            this.structuresExtender.SetIsFilter(this.horAlignmentCheck, true);
            this.horAlignmentCheck.Location = new System.Drawing.Point(3, 55);
            this.horAlignmentCheck.Name = "horAlignmentCheck";
            this.horAlignmentCheck.Size = new System.Drawing.Size(146, 17);
            this.horAlignmentCheck.TabIndex = 6;
            this.horAlignmentCheck.Text = "albl_Horizontal_alignment";
            this.horAlignmentCheck.UseVisualStyleBackColor = true;
            // 
            // comboBoxVerticalAlignment
            // 
            this.structuresExtender.SetAttributeName(this.comboBoxVerticalAlignment, "VertAlign");
            this.structuresExtender.SetAttributeTypeName(this.comboBoxVerticalAlignment, "Integer");
            this.structuresExtender.SetBindPropertyName(this.comboBoxVerticalAlignment, "SelectedIndex");
            this.comboBoxVerticalAlignment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxVerticalAlignment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVerticalAlignment.FormattingEnabled = true;
            this.comboBoxVerticalAlignment.Items.AddRange(new object[] {
            "albl_Above",
            "albl_Below"});
            this.comboBoxVerticalAlignment.Location = new System.Drawing.Point(155, 82);
            this.comboBoxVerticalAlignment.Name = "comboBoxVerticalAlignment";
            this.comboBoxVerticalAlignment.Size = new System.Drawing.Size(352, 21);
            this.comboBoxVerticalAlignment.TabIndex = 9;
            // 
            // scaleFactorCheck
            // 
            this.structuresExtender.SetAttributeName(this.scaleFactorCheck, "ScaleFactor");
            this.structuresExtender.SetAttributeTypeName(this.scaleFactorCheck, null);
            this.scaleFactorCheck.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.scaleFactorCheck, null);
            this.structuresExtender.SetIsFilter(this.scaleFactorCheck, true);
            this.scaleFactorCheck.Location = new System.Drawing.Point(3, 29);
            this.scaleFactorCheck.Name = "scaleFactorCheck";
            this.scaleFactorCheck.Size = new System.Drawing.Size(108, 17);
            this.scaleFactorCheck.TabIndex = 4;
            this.scaleFactorCheck.Text = "albl_Scale_factor";
            this.scaleFactorCheck.UseVisualStyleBackColor = true;
            // 
            // scaleFactorText
            // 
            this.structuresExtender.SetAttributeName(this.scaleFactorText, "ScaleFactor");
            this.structuresExtender.SetAttributeTypeName(this.scaleFactorText, "Double");
            this.structuresExtender.SetBindPropertyName(this.scaleFactorText, "Text");
            this.scaleFactorText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scaleFactorText.Location = new System.Drawing.Point(155, 29);
            this.scaleFactorText.Name = "scaleFactorText";
            this.scaleFactorText.Size = new System.Drawing.Size(352, 20);
            this.scaleFactorText.TabIndex = 5;
            this.scaleFactorText.Enter += new System.EventHandler(this.ScaleFactorTextEnter);
            this.scaleFactorText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ScaleFactorTextKeyDown);
            this.scaleFactorText.Validating += new System.ComponentModel.CancelEventHandler(this.ScaleFactorTextValidating);
            // 
            // excelFileCheck
            // 
            this.structuresExtender.SetAttributeName(this.excelFileCheck, "ExcelFilePath1");
            this.structuresExtender.SetAttributeTypeName(this.excelFileCheck, null);
            this.excelFileCheck.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.excelFileCheck, null);
            this.structuresExtender.SetIsFilter(this.excelFileCheck, true);
            this.excelFileCheck.Location = new System.Drawing.Point(3, 3);
            this.excelFileCheck.Name = "excelFileCheck";
            this.excelFileCheck.Size = new System.Drawing.Size(93, 17);
            this.excelFileCheck.TabIndex = 0;
            this.excelFileCheck.Text = "albl_Excel_file";
            this.excelFileCheck.UseVisualStyleBackColor = true;
            // 
            // horAlignmentCombo
            // 
            this.structuresExtender.SetAttributeName(this.horAlignmentCombo, "HorAlign");
            this.structuresExtender.SetAttributeTypeName(this.horAlignmentCombo, "Integer");
            this.structuresExtender.SetBindPropertyName(this.horAlignmentCombo, "SelectedIndex");
            this.horAlignmentCombo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.horAlignmentCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.horAlignmentCombo.FormattingEnabled = true;
            this.horAlignmentCombo.Items.AddRange(new object[] {
            "albl_Left",
            "albl_Right"});
            this.horAlignmentCombo.Location = new System.Drawing.Point(155, 55);
            this.horAlignmentCombo.Name = "horAlignmentCombo";
            this.horAlignmentCombo.Size = new System.Drawing.Size(352, 21);
            this.horAlignmentCombo.TabIndex = 7;
            // 
            // textBoxExcelPath2
            // 
            this.structuresExtender.SetAttributeName(this.textBoxExcelPath2, "ExcelFilePath2");
            this.structuresExtender.SetAttributeTypeName(this.textBoxExcelPath2, "String");
            this.structuresExtender.SetBindPropertyName(this.textBoxExcelPath2, null);
            this.textBoxExcelPath2.Location = new System.Drawing.Point(155, 109);
            this.textBoxExcelPath2.Name = "textBoxExcelPath2";
            this.textBoxExcelPath2.Size = new System.Drawing.Size(292, 20);
            this.textBoxExcelPath2.TabIndex = 1;
            this.textBoxExcelPath2.Visible = false;
            // 
            // textBoxExcelPath1
            // 
            this.structuresExtender.SetAttributeName(this.textBoxExcelPath1, "ExcelFilePath1");
            this.structuresExtender.SetAttributeTypeName(this.textBoxExcelPath1, "String");
            this.structuresExtender.SetBindPropertyName(this.textBoxExcelPath1, null);
            this.textBoxExcelPath1.Location = new System.Drawing.Point(3, 109);
            this.textBoxExcelPath1.Name = "textBoxExcelPath1";
            this.textBoxExcelPath1.Size = new System.Drawing.Size(146, 20);
            this.textBoxExcelPath1.TabIndex = 10;
            this.textBoxExcelPath1.Visible = false;
            // 
            // cellAndTextPropertiesTabPage
            // 
            this.structuresExtender.SetAttributeName(this.cellAndTextPropertiesTabPage, null);
            this.structuresExtender.SetAttributeTypeName(this.cellAndTextPropertiesTabPage, null);
            this.cellAndTextPropertiesTabPage.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.structuresExtender.SetBindPropertyName(this.cellAndTextPropertiesTabPage, null);
            this.cellAndTextPropertiesTabPage.Controls.Add(this.tableLayoutPanelProperties);
            this.cellAndTextPropertiesTabPage.Location = new System.Drawing.Point(4, 22);
            this.cellAndTextPropertiesTabPage.Name = "cellAndTextPropertiesTabPage";
            this.cellAndTextPropertiesTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.cellAndTextPropertiesTabPage.Size = new System.Drawing.Size(576, 422);
            this.cellAndTextPropertiesTabPage.TabIndex = 3;
            this.cellAndTextPropertiesTabPage.Text = "albl_Cell_and_text_properties";
            // 
            // tableLayoutPanelProperties
            // 
            this.structuresExtender.SetAttributeName(this.tableLayoutPanelProperties, null);
            this.structuresExtender.SetAttributeTypeName(this.tableLayoutPanelProperties, null);
            this.structuresExtender.SetBindPropertyName(this.tableLayoutPanelProperties, null);
            this.tableLayoutPanelProperties.ColumnCount = 1;
            this.tableLayoutPanelProperties.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelProperties.Controls.Add(this.textAlignGroupBox, 0, 2);
            this.tableLayoutPanelProperties.Controls.Add(this.fontOptGroupBox, 0, 0);
            this.tableLayoutPanelProperties.Controls.Add(this.cellOptGroupBox, 0, 1);
            this.tableLayoutPanelProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelProperties.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelProperties.Name = "tableLayoutPanelProperties";
            this.tableLayoutPanelProperties.RowCount = 3;
            this.tableLayoutPanelProperties.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelProperties.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelProperties.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelProperties.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProperties.Size = new System.Drawing.Size(570, 416);
            this.tableLayoutPanelProperties.TabIndex = 0;
            // 
            // textAlignGroupBox
            // 
            this.structuresExtender.SetAttributeName(this.textAlignGroupBox, null);
            this.structuresExtender.SetAttributeTypeName(this.textAlignGroupBox, null);
            this.structuresExtender.SetBindPropertyName(this.textAlignGroupBox, null);
            this.textAlignGroupBox.Controls.Add(this.tableLayoutPanel1);
            this.textAlignGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textAlignGroupBox.Location = new System.Drawing.Point(3, 331);
            this.textAlignGroupBox.Name = "textAlignGroupBox";
            this.textAlignGroupBox.Size = new System.Drawing.Size(564, 82);
            this.textAlignGroupBox.TabIndex = 1;
            this.textAlignGroupBox.TabStop = false;
            this.textAlignGroupBox.Text = "albl_Text_alignment_options";
            // 
            // tableLayoutPanel1
            // 
            this.structuresExtender.SetAttributeName(this.tableLayoutPanel1, null);
            this.structuresExtender.SetAttributeTypeName(this.tableLayoutPanel1, null);
            this.structuresExtender.SetBindPropertyName(this.tableLayoutPanel1, null);
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.Controls.Add(this.textVertAlignCheckBox, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.verticalAligmentComboBox, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.textHorAlignCheckBox, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.horizontalAligmentComboBox, 1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(498, 62);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // textVertAlignCheckBox
            // 
            this.structuresExtender.SetAttributeName(this.textVertAlignCheckBox, "TextVertAlign");
            this.structuresExtender.SetAttributeTypeName(this.textVertAlignCheckBox, null);
            this.textVertAlignCheckBox.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.textVertAlignCheckBox, null);
            this.structuresExtender.SetIsFilter(this.textVertAlignCheckBox, true);
            this.textVertAlignCheckBox.Location = new System.Drawing.Point(3, 34);
            this.textVertAlignCheckBox.Name = "textVertAlignCheckBox";
            this.textVertAlignCheckBox.Size = new System.Drawing.Size(134, 17);
            this.textVertAlignCheckBox.TabIndex = 2;
            this.textVertAlignCheckBox.Text = "albl_Vertical_alignment";
            this.textVertAlignCheckBox.UseVisualStyleBackColor = true;
            // 
            // verticalAligmentComboBox
            // 
            this.structuresExtender.SetAttributeName(this.verticalAligmentComboBox, "TextVertAlign");
            this.structuresExtender.SetAttributeTypeName(this.verticalAligmentComboBox, "Integer");
            this.structuresExtender.SetBindPropertyName(this.verticalAligmentComboBox, "SelectedIndex");
            this.verticalAligmentComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.verticalAligmentComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.verticalAligmentComboBox.FormattingEnabled = true;
            this.verticalAligmentComboBox.Items.AddRange(new object[] {
            "albl_From_Excel",
            "albl_Top",
            "albl_Middle",
            "albl_Down"});
            this.verticalAligmentComboBox.Location = new System.Drawing.Point(153, 34);
            this.verticalAligmentComboBox.Name = "verticalAligmentComboBox";
            this.verticalAligmentComboBox.Size = new System.Drawing.Size(153, 21);
            this.verticalAligmentComboBox.TabIndex = 3;
            // 
            // textHorAlignCheckBox
            // 
            this.structuresExtender.SetAttributeName(this.textHorAlignCheckBox, "TextHorAlign");
            this.structuresExtender.SetAttributeTypeName(this.textHorAlignCheckBox, null);
            this.textHorAlignCheckBox.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.textHorAlignCheckBox, null);
            this.structuresExtender.SetIsFilter(this.textHorAlignCheckBox, true);
            this.textHorAlignCheckBox.Location = new System.Drawing.Point(3, 3);
            this.textHorAlignCheckBox.Name = "textHorAlignCheckBox";
            this.textHorAlignCheckBox.Size = new System.Drawing.Size(144, 17);
            this.textHorAlignCheckBox.TabIndex = 0;
            this.textHorAlignCheckBox.Text = "albl_Horizontal_alignment";
            this.textHorAlignCheckBox.UseVisualStyleBackColor = true;
            // 
            // horizontalAligmentComboBox
            // 
            this.structuresExtender.SetAttributeName(this.horizontalAligmentComboBox, "TextHorAlign");
            this.structuresExtender.SetAttributeTypeName(this.horizontalAligmentComboBox, "Integer");
            this.structuresExtender.SetBindPropertyName(this.horizontalAligmentComboBox, "SelectedIndex");
            this.horizontalAligmentComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.horizontalAligmentComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.horizontalAligmentComboBox.FormattingEnabled = true;
            this.horizontalAligmentComboBox.Items.AddRange(new object[] {
            "albl_From_Excel",
            "albl_Left",
            "albl_Center",
            "albl_Right"});
            this.horizontalAligmentComboBox.Location = new System.Drawing.Point(153, 3);
            this.horizontalAligmentComboBox.Name = "horizontalAligmentComboBox";
            this.horizontalAligmentComboBox.Size = new System.Drawing.Size(153, 21);
            this.horizontalAligmentComboBox.TabIndex = 1;
            // 
            // fontOptGroupBox
            // 
            this.structuresExtender.SetAttributeName(this.fontOptGroupBox, null);
            this.structuresExtender.SetAttributeTypeName(this.fontOptGroupBox, null);
            this.structuresExtender.SetBindPropertyName(this.fontOptGroupBox, null);
            this.fontOptGroupBox.Controls.Add(this.tableLayoutPanelFontOpt);
            this.fontOptGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fontOptGroupBox.Location = new System.Drawing.Point(3, 3);
            this.fontOptGroupBox.Name = "fontOptGroupBox";
            this.fontOptGroupBox.Size = new System.Drawing.Size(564, 158);
            this.fontOptGroupBox.TabIndex = 0;
            this.fontOptGroupBox.TabStop = false;
            this.fontOptGroupBox.Text = "albl_Font_options";
            // 
            // tableLayoutPanelFontOpt
            // 
            this.structuresExtender.SetAttributeName(this.tableLayoutPanelFontOpt, null);
            this.structuresExtender.SetAttributeTypeName(this.tableLayoutPanelFontOpt, null);
            this.structuresExtender.SetBindPropertyName(this.tableLayoutPanelFontOpt, null);
            this.tableLayoutPanelFontOpt.ColumnCount = 4;
            this.tableLayoutPanelFontOpt.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanelFontOpt.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelFontOpt.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelFontOpt.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelFontOpt.Controls.Add(this.FontItalicOptionComboBox, 1, 4);
            this.tableLayoutPanelFontOpt.Controls.Add(this.fontBoldOptionComboBox, 1, 3);
            this.tableLayoutPanelFontOpt.Controls.Add(this.fontItalicCheckBox, 0, 4);
            this.tableLayoutPanelFontOpt.Controls.Add(this.comboBoxFontColor, 1, 2);
            this.tableLayoutPanelFontOpt.Controls.Add(this.fontBoldCheckBox, 0, 3);
            this.tableLayoutPanelFontOpt.Controls.Add(this.customButtonSelectFont, 3, 0);
            this.tableLayoutPanelFontOpt.Controls.Add(this.fontColourCheckBox, 0, 2);
            this.tableLayoutPanelFontOpt.Controls.Add(this.fontNameTextBox, 2, 0);
            this.tableLayoutPanelFontOpt.Controls.Add(this.fontNameCheckBox, 0, 0);
            this.tableLayoutPanelFontOpt.Controls.Add(this.fontSizeTextBox, 2, 1);
            this.tableLayoutPanelFontOpt.Controls.Add(this.fontNameOptionComboBox, 1, 0);
            this.tableLayoutPanelFontOpt.Controls.Add(this.fontSizeCheckBox, 0, 1);
            this.tableLayoutPanelFontOpt.Controls.Add(this.fontSizeOptionComboBox, 1, 1);
            this.tableLayoutPanelFontOpt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelFontOpt.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanelFontOpt.Name = "tableLayoutPanelFontOpt";
            this.tableLayoutPanelFontOpt.RowCount = 5;
            this.tableLayoutPanelFontOpt.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelFontOpt.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelFontOpt.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelFontOpt.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelFontOpt.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelFontOpt.Size = new System.Drawing.Size(558, 139);
            this.tableLayoutPanelFontOpt.TabIndex = 20;
            // 
            // FontItalicOptionComboBox
            // 
            this.structuresExtender.SetAttributeName(this.FontItalicOptionComboBox, "FontItalic");
            this.structuresExtender.SetAttributeTypeName(this.FontItalicOptionComboBox, "Integer");
            this.structuresExtender.SetBindPropertyName(this.FontItalicOptionComboBox, "SelectedIndex");
            this.FontItalicOptionComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FontItalicOptionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FontItalicOptionComboBox.FormattingEnabled = true;
            this.FontItalicOptionComboBox.Items.AddRange(new object[] {
            "albl_From_Excel",
            "albl_Yes",
            "albl_No"});
            this.FontItalicOptionComboBox.Location = new System.Drawing.Point(153, 111);
            this.FontItalicOptionComboBox.Name = "FontItalicOptionComboBox";
            this.FontItalicOptionComboBox.Size = new System.Drawing.Size(183, 21);
            this.FontItalicOptionComboBox.TabIndex = 13;
            // 
            // fontBoldOptionComboBox
            // 
            this.structuresExtender.SetAttributeName(this.fontBoldOptionComboBox, "FontBold");
            this.structuresExtender.SetAttributeTypeName(this.fontBoldOptionComboBox, "Integer");
            this.structuresExtender.SetBindPropertyName(this.fontBoldOptionComboBox, "SelectedIndex");
            this.fontBoldOptionComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fontBoldOptionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fontBoldOptionComboBox.FormattingEnabled = true;
            this.fontBoldOptionComboBox.Items.AddRange(new object[] {
            "albl_From_Excel",
            "albl_Yes",
            "albl_No"});
            this.fontBoldOptionComboBox.Location = new System.Drawing.Point(153, 84);
            this.fontBoldOptionComboBox.Name = "fontBoldOptionComboBox";
            this.fontBoldOptionComboBox.Size = new System.Drawing.Size(183, 21);
            this.fontBoldOptionComboBox.TabIndex = 11;
            // 
            // fontItalicCheckBox
            // 
            this.structuresExtender.SetAttributeName(this.fontItalicCheckBox, "FontItalic");
            this.structuresExtender.SetAttributeTypeName(this.fontItalicCheckBox, null);
            this.fontItalicCheckBox.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.fontItalicCheckBox, null);
            this.structuresExtender.SetIsFilter(this.fontItalicCheckBox, true);
            this.fontItalicCheckBox.Location = new System.Drawing.Point(3, 111);
            this.fontItalicCheckBox.Name = "fontItalicCheckBox";
            this.fontItalicCheckBox.Size = new System.Drawing.Size(96, 17);
            this.fontItalicCheckBox.TabIndex = 12;
            this.fontItalicCheckBox.Text = "albl_Font_italic";
            this.fontItalicCheckBox.UseVisualStyleBackColor = true;
            // 
            // comboBoxFontColor
            // 
            this.structuresExtender.SetAttributeName(this.comboBoxFontColor, "FontColor");
            this.structuresExtender.SetAttributeTypeName(this.comboBoxFontColor, "Integer");
            this.structuresExtender.SetBindPropertyName(this.comboBoxFontColor, "SelectedIndex");
            this.comboBoxFontColor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxFontColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxFontColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFontColor.FormattingEnabled = true;
            this.comboBoxFontColor.Items.AddRange(new object[] {
            "Default",
            "Invisible",
            "Black",
            "Red",
            "Lime",
            "Blue",
            "Cyan",
            "Yellow",
            "Magenta",
            "Brown",
            "Green",
            "Dark Blue",
            "Teal",
            "Orange Red",
            "Dark Gray"});
            this.comboBoxFontColor.Location = new System.Drawing.Point(153, 57);
            this.comboBoxFontColor.Name = "comboBoxFontColor";
            this.comboBoxFontColor.Size = new System.Drawing.Size(183, 21);
            this.comboBoxFontColor.TabIndex = 9;
            this.comboBoxFontColor.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ComboBoxFontColorDrawItem);
            // 
            // fontBoldCheckBox
            // 
            this.structuresExtender.SetAttributeName(this.fontBoldCheckBox, "FontBold");
            this.structuresExtender.SetAttributeTypeName(this.fontBoldCheckBox, null);
            this.fontBoldCheckBox.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.fontBoldCheckBox, null);
            this.structuresExtender.SetIsFilter(this.fontBoldCheckBox, true);
            this.fontBoldCheckBox.Location = new System.Drawing.Point(3, 84);
            this.fontBoldCheckBox.Name = "fontBoldCheckBox";
            this.fontBoldCheckBox.Size = new System.Drawing.Size(95, 17);
            this.fontBoldCheckBox.TabIndex = 10;
            this.fontBoldCheckBox.Text = "albl_Font_bold";
            this.fontBoldCheckBox.UseVisualStyleBackColor = true;
            // 
            // fontColourCheckBox
            // 
            this.structuresExtender.SetAttributeName(this.fontColourCheckBox, "FontColor");
            this.structuresExtender.SetAttributeTypeName(this.fontColourCheckBox, null);
            this.fontColourCheckBox.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.fontColourCheckBox, null);
            this.structuresExtender.SetIsFilter(this.fontColourCheckBox, true);
            this.fontColourCheckBox.Location = new System.Drawing.Point(3, 57);
            this.fontColourCheckBox.Name = "fontColourCheckBox";
            this.fontColourCheckBox.Size = new System.Drawing.Size(104, 17);
            this.fontColourCheckBox.TabIndex = 8;
            this.fontColourCheckBox.Text = "albl_Font_colour";
            this.fontColourCheckBox.UseVisualStyleBackColor = true;
            // 
            // fontNameTextBox
            // 
            this.structuresExtender.SetAttributeName(this.fontNameTextBox, "FontName");
            this.structuresExtender.SetAttributeTypeName(this.fontNameTextBox, "String");
            this.structuresExtender.SetBindPropertyName(this.fontNameTextBox, "Text");
            this.fontNameTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fontNameTextBox.Location = new System.Drawing.Point(342, 3);
            this.fontNameTextBox.Name = "fontNameTextBox";
            this.fontNameTextBox.Size = new System.Drawing.Size(183, 20);
            this.fontNameTextBox.TabIndex = 2;
            // 
            // fontNameCheckBox
            // 
            this.structuresExtender.SetAttributeName(this.fontNameCheckBox, "FontNameOpt");
            this.structuresExtender.SetAttributeTypeName(this.fontNameCheckBox, null);
            this.fontNameCheckBox.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.fontNameCheckBox, null);
            this.structuresExtender.SetIsFilter(this.fontNameCheckBox, true);
            this.fontNameCheckBox.Location = new System.Drawing.Point(3, 3);
            this.fontNameCheckBox.Name = "fontNameCheckBox";
            this.fontNameCheckBox.Size = new System.Drawing.Size(101, 17);
            this.fontNameCheckBox.TabIndex = 0;
            this.fontNameCheckBox.Text = "albl_Font_name";
            this.fontNameCheckBox.UseVisualStyleBackColor = true;
            // 
            // fontSizeTextBox
            // 
            this.structuresExtender.SetAttributeName(this.fontSizeTextBox, "FontSize");
            this.structuresExtender.SetAttributeTypeName(this.fontSizeTextBox, "Distance");
            this.structuresExtender.SetBindPropertyName(this.fontSizeTextBox, "Text");
            this.fontSizeTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fontSizeTextBox.Location = new System.Drawing.Point(342, 30);
            this.fontSizeTextBox.Name = "fontSizeTextBox";
            this.fontSizeTextBox.Size = new System.Drawing.Size(183, 20);
            this.fontSizeTextBox.TabIndex = 6;
            this.fontSizeTextBox.Enter += new System.EventHandler(this.FontSizeTextBoxEnter);
            this.fontSizeTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FontSizeTextBoxKeyDown);
            this.fontSizeTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.FontSizeTextBoxValidating);
            // 
            // fontNameOptionComboBox
            // 
            this.structuresExtender.SetAttributeName(this.fontNameOptionComboBox, "FontNameOpt");
            this.structuresExtender.SetAttributeTypeName(this.fontNameOptionComboBox, "Integer");
            this.structuresExtender.SetBindPropertyName(this.fontNameOptionComboBox, "SelectedIndex");
            this.fontNameOptionComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fontNameOptionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fontNameOptionComboBox.FormattingEnabled = true;
            this.fontNameOptionComboBox.Items.AddRange(new object[] {
            "albl_From_Excel",
            "albl_Select"});
            this.fontNameOptionComboBox.Location = new System.Drawing.Point(153, 3);
            this.fontNameOptionComboBox.Name = "fontNameOptionComboBox";
            this.fontNameOptionComboBox.Size = new System.Drawing.Size(183, 21);
            this.fontNameOptionComboBox.TabIndex = 1;
            this.fontNameOptionComboBox.SelectedIndexChanged += new System.EventHandler(this.FontNameOptionComboBoxSelectedIndexChanged);
            // 
            // fontSizeCheckBox
            // 
            this.structuresExtender.SetAttributeName(this.fontSizeCheckBox, "FontSizeOpt");
            this.structuresExtender.SetAttributeTypeName(this.fontSizeCheckBox, null);
            this.fontSizeCheckBox.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.fontSizeCheckBox, null);
            this.structuresExtender.SetIsFilter(this.fontSizeCheckBox, true);
            this.fontSizeCheckBox.Location = new System.Drawing.Point(3, 30);
            this.fontSizeCheckBox.Name = "fontSizeCheckBox";
            this.fontSizeCheckBox.Size = new System.Drawing.Size(93, 17);
            this.fontSizeCheckBox.TabIndex = 4;
            this.fontSizeCheckBox.Text = "albl_Font_size";
            this.fontSizeCheckBox.UseVisualStyleBackColor = true;
            // 
            // fontSizeOptionComboBox
            // 
            this.structuresExtender.SetAttributeName(this.fontSizeOptionComboBox, "FontSizeOpt");
            this.structuresExtender.SetAttributeTypeName(this.fontSizeOptionComboBox, "Integer");
            this.structuresExtender.SetBindPropertyName(this.fontSizeOptionComboBox, "SelectedIndex");
            this.fontSizeOptionComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fontSizeOptionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fontSizeOptionComboBox.FormattingEnabled = true;
            this.fontSizeOptionComboBox.Items.AddRange(new object[] {
            "albl_From_Excel",
            "albl_Select"});
            this.fontSizeOptionComboBox.Location = new System.Drawing.Point(153, 30);
            this.fontSizeOptionComboBox.Name = "fontSizeOptionComboBox";
            this.fontSizeOptionComboBox.Size = new System.Drawing.Size(183, 21);
            this.fontSizeOptionComboBox.TabIndex = 5;
            this.fontSizeOptionComboBox.SelectedIndexChanged += new System.EventHandler(this.FontSizeOptionComboBoxSelectedIndexChanged);
            // 
            // cellOptGroupBox
            // 
            this.structuresExtender.SetAttributeName(this.cellOptGroupBox, null);
            this.structuresExtender.SetAttributeTypeName(this.cellOptGroupBox, null);
            this.structuresExtender.SetBindPropertyName(this.cellOptGroupBox, null);
            this.cellOptGroupBox.Controls.Add(this.tableLayoutPanel3);
            this.cellOptGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cellOptGroupBox.Location = new System.Drawing.Point(3, 167);
            this.cellOptGroupBox.Name = "cellOptGroupBox";
            this.cellOptGroupBox.Size = new System.Drawing.Size(564, 158);
            this.cellOptGroupBox.TabIndex = 0;
            this.cellOptGroupBox.TabStop = false;
            this.cellOptGroupBox.Text = "albl_Cell_options";
            // 
            // tableLayoutPanel3
            // 
            this.structuresExtender.SetAttributeName(this.tableLayoutPanel3, null);
            this.structuresExtender.SetAttributeTypeName(this.tableLayoutPanel3, null);
            this.structuresExtender.SetBindPropertyName(this.tableLayoutPanel3, null);
            this.tableLayoutPanel3.ColumnCount = 4;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel3.Controls.Add(this.borderLineTypeCheckBox, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.showCellComboBox, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.showCellCheckBox, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.cellColorCheckBox, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.cellColorComboBox, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.showCellBorderCheckBox, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.cellBorderColorCheckBox, 0, 4);
            this.tableLayoutPanel3.Controls.Add(this.showCellBorderComboBox, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.cellBorderColorComboBox, 1, 4);
            this.tableLayoutPanel3.Controls.Add(this.borderLineTypeComboBox, 1, 3);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 5;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(558, 139);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // borderLineTypeCheckBox
            // 
            this.structuresExtender.SetAttributeName(this.borderLineTypeCheckBox, "BorderLineType");
            this.structuresExtender.SetAttributeTypeName(this.borderLineTypeCheckBox, null);
            this.borderLineTypeCheckBox.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.borderLineTypeCheckBox, null);
            this.structuresExtender.SetIsFilter(this.borderLineTypeCheckBox, true);
            this.borderLineTypeCheckBox.Location = new System.Drawing.Point(3, 84);
            this.borderLineTypeCheckBox.Name = "borderLineTypeCheckBox";
            this.borderLineTypeCheckBox.Size = new System.Drawing.Size(127, 17);
            this.borderLineTypeCheckBox.TabIndex = 6;
            this.borderLineTypeCheckBox.Text = "albl_Cell_border_type";
            this.borderLineTypeCheckBox.UseVisualStyleBackColor = true;
            // 
            // showCellComboBox
            // 
            this.structuresExtender.SetAttributeName(this.showCellComboBox, "ShowCell");
            this.structuresExtender.SetAttributeTypeName(this.showCellComboBox, "Integer");
            this.structuresExtender.SetBindPropertyName(this.showCellComboBox, "SelectedIndex");
            this.showCellComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.showCellComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.showCellComboBox.FormattingEnabled = true;
            this.showCellComboBox.Items.AddRange(new object[] {
            "albl_Yes",
            "albl_No"});
            this.showCellComboBox.Location = new System.Drawing.Point(153, 3);
            this.showCellComboBox.Name = "showCellComboBox";
            this.showCellComboBox.Size = new System.Drawing.Size(183, 21);
            this.showCellComboBox.TabIndex = 1;
            this.showCellComboBox.SelectedIndexChanged += new System.EventHandler(this.ShowCellComboBoxSelectedIndexChanged);
            // 
            // showCellCheckBox
            // 
            this.structuresExtender.SetAttributeName(this.showCellCheckBox, "ShowCell");
            this.structuresExtender.SetAttributeTypeName(this.showCellCheckBox, null);
            this.showCellCheckBox.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.showCellCheckBox, null);
            this.structuresExtender.SetIsFilter(this.showCellCheckBox, true);
            this.showCellCheckBox.Location = new System.Drawing.Point(3, 3);
            this.showCellCheckBox.Name = "showCellCheckBox";
            this.showCellCheckBox.Size = new System.Drawing.Size(97, 17);
            this.showCellCheckBox.TabIndex = 0;
            this.showCellCheckBox.Text = "albl_Show_cell";
            this.showCellCheckBox.UseVisualStyleBackColor = true;
            // 
            // cellColorCheckBox
            // 
            this.structuresExtender.SetAttributeName(this.cellColorCheckBox, "CellColor");
            this.structuresExtender.SetAttributeTypeName(this.cellColorCheckBox, null);
            this.cellColorCheckBox.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.cellColorCheckBox, null);
            this.structuresExtender.SetIsFilter(this.cellColorCheckBox, true);
            this.cellColorCheckBox.Location = new System.Drawing.Point(3, 30);
            this.cellColorCheckBox.Name = "cellColorCheckBox";
            this.cellColorCheckBox.Size = new System.Drawing.Size(94, 17);
            this.cellColorCheckBox.TabIndex = 2;
            this.cellColorCheckBox.Text = "albl_Cell_color";
            this.cellColorCheckBox.UseVisualStyleBackColor = true;
            // 
            // cellColorComboBox
            // 
            this.structuresExtender.SetAttributeName(this.cellColorComboBox, "CellColor");
            this.structuresExtender.SetAttributeTypeName(this.cellColorComboBox, "Integer");
            this.structuresExtender.SetBindPropertyName(this.cellColorComboBox, "SelectedIndex");
            this.cellColorComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cellColorComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cellColorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cellColorComboBox.FormattingEnabled = true;
            this.cellColorComboBox.Items.AddRange(new object[] {
            "Default",
            "Invisible",
            "Black",
            "Red",
            "Lime",
            "Blue",
            "Cyan",
            "Yellow",
            "Magenta",
            "Brown",
            "Green",
            "Dark Blue",
            "Teal",
            "Orange Red",
            "Dark Gray"});
            this.cellColorComboBox.Location = new System.Drawing.Point(153, 30);
            this.cellColorComboBox.Name = "cellColorComboBox";
            this.cellColorComboBox.Size = new System.Drawing.Size(183, 21);
            this.cellColorComboBox.TabIndex = 3;
            this.cellColorComboBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.CellColorComboBoxDrawItem);
            // 
            // showCellBorderCheckBox
            // 
            this.structuresExtender.SetAttributeName(this.showCellBorderCheckBox, "ShowCellBorder");
            this.structuresExtender.SetAttributeTypeName(this.showCellBorderCheckBox, null);
            this.showCellBorderCheckBox.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.showCellBorderCheckBox, null);
            this.structuresExtender.SetIsFilter(this.showCellBorderCheckBox, true);
            this.showCellBorderCheckBox.Location = new System.Drawing.Point(3, 57);
            this.showCellBorderCheckBox.Name = "showCellBorderCheckBox";
            this.showCellBorderCheckBox.Size = new System.Drawing.Size(133, 17);
            this.showCellBorderCheckBox.TabIndex = 4;
            this.showCellBorderCheckBox.Text = "albl_Show_cell_border";
            this.showCellBorderCheckBox.UseVisualStyleBackColor = true;
            // 
            // cellBorderColorCheckBox
            // 
            this.structuresExtender.SetAttributeName(this.cellBorderColorCheckBox, "CellBorderColor");
            this.structuresExtender.SetAttributeTypeName(this.cellBorderColorCheckBox, null);
            this.cellBorderColorCheckBox.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.cellBorderColorCheckBox, null);
            this.structuresExtender.SetIsFilter(this.cellBorderColorCheckBox, true);
            this.cellBorderColorCheckBox.Location = new System.Drawing.Point(3, 111);
            this.cellBorderColorCheckBox.Name = "cellBorderColorCheckBox";
            this.cellBorderColorCheckBox.Size = new System.Drawing.Size(130, 17);
            this.cellBorderColorCheckBox.TabIndex = 8;
            this.cellBorderColorCheckBox.Text = "albl_Cell_border_color";
            this.cellBorderColorCheckBox.UseVisualStyleBackColor = true;
            // 
            // showCellBorderComboBox
            // 
            this.structuresExtender.SetAttributeName(this.showCellBorderComboBox, "ShowCellBorder");
            this.structuresExtender.SetAttributeTypeName(this.showCellBorderComboBox, "Integer");
            this.structuresExtender.SetBindPropertyName(this.showCellBorderComboBox, "SelectedIndex");
            this.showCellBorderComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.showCellBorderComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.showCellBorderComboBox.FormattingEnabled = true;
            this.showCellBorderComboBox.Items.AddRange(new object[] {
            "albl_From_Excel",
            "albl_No"});
            this.showCellBorderComboBox.Location = new System.Drawing.Point(153, 57);
            this.showCellBorderComboBox.Name = "showCellBorderComboBox";
            this.showCellBorderComboBox.Size = new System.Drawing.Size(183, 21);
            this.showCellBorderComboBox.TabIndex = 5;
            this.showCellBorderComboBox.SelectedIndexChanged += new System.EventHandler(this.ShowCellBorderComboBoxSelectedIndexChanged);
            // 
            // cellBorderColorComboBox
            // 
            this.structuresExtender.SetAttributeName(this.cellBorderColorComboBox, "CellBorderColor");
            this.structuresExtender.SetAttributeTypeName(this.cellBorderColorComboBox, "Integer");
            this.structuresExtender.SetBindPropertyName(this.cellBorderColorComboBox, "SelectedIndex");
            this.cellBorderColorComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cellBorderColorComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cellBorderColorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cellBorderColorComboBox.FormattingEnabled = true;
            this.cellBorderColorComboBox.Items.AddRange(new object[] {
            "Default",
            "Invisible",
            "Black",
            "Red",
            "Lime",
            "Blue",
            "Cyan",
            "Yellow",
            "Magenta",
            "Brown",
            "Green",
            "Dark Blue",
            "Teal",
            "Orange Red",
            "Dark Gray"});
            this.cellBorderColorComboBox.Location = new System.Drawing.Point(153, 111);
            this.cellBorderColorComboBox.Name = "cellBorderColorComboBox";
            this.cellBorderColorComboBox.Size = new System.Drawing.Size(183, 21);
            this.cellBorderColorComboBox.TabIndex = 9;
            this.cellBorderColorComboBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.CellBorderColorComboBoxDrawItem);
            // 
            // borderLineTypeComboBox
            // 
            this.structuresExtender.SetAttributeName(this.borderLineTypeComboBox, "BorderLineType");
            this.structuresExtender.SetAttributeTypeName(this.borderLineTypeComboBox, "Integer");
            this.borderLineTypeComboBox.AutoSize = true;
            this.borderLineTypeComboBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.borderLineTypeComboBox.BackColor = System.Drawing.Color.Transparent;
            this.borderLineTypeComboBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.structuresExtender.SetBindPropertyName(this.borderLineTypeComboBox, "SelectedIndex");
            this.borderLineTypeComboBox.DefaultValue = "";
            this.borderLineTypeComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.borderLineTypeComboBox.HoverColor = System.Drawing.Color.DodgerBlue;
            this.borderLineTypeComboBox.ImageList = this.gridLineTypeImageList;
            this.borderLineTypeComboBox.Location = new System.Drawing.Point(153, 84);
            this.borderLineTypeComboBox.MaximumSize = new System.Drawing.Size(5000, 5000);
            this.borderLineTypeComboBox.MinimumSize = new System.Drawing.Size(126, 21);
            this.borderLineTypeComboBox.Name = "borderLineTypeComboBox";
            this.borderLineTypeComboBox.SelectedIndex = 0;
            this.borderLineTypeComboBox.SelectedItem = ((object)(resources.GetObject("borderLineTypeComboBox.SelectedItem")));
            this.borderLineTypeComboBox.Size = new System.Drawing.Size(183, 21);
            this.borderLineTypeComboBox.TabIndex = 7;
            this.borderLineTypeComboBox.ToolTipText = "";
            // 
            // gridLineTypeImageList
            // 
            this.gridLineTypeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("gridLineTypeImageList.ImageStream")));
            this.gridLineTypeImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.gridLineTypeImageList.Images.SetKeyName(0, "n8_None.png");
            this.gridLineTypeImageList.Images.SetKeyName(1, "n1_SolidLine.png");
            this.gridLineTypeImageList.Images.SetKeyName(2, "n2_DashedLine.png");
            this.gridLineTypeImageList.Images.SetKeyName(3, "n3_SlashedLine.png");
            this.gridLineTypeImageList.Images.SetKeyName(4, "n4_DashDot.png");
            this.gridLineTypeImageList.Images.SetKeyName(5, "n5_DottedLine.png");
            this.gridLineTypeImageList.Images.SetKeyName(6, "n6_DashDoubleDot.png");
            this.gridLineTypeImageList.Images.SetKeyName(7, "n7_SlashDash.png");
            // 
            // customSaveLoad1
            // 
            this.structuresExtender.SetAttributeName(this.customSaveLoad1, null);
            this.structuresExtender.SetAttributeTypeName(this.customSaveLoad1, null);
            this.customSaveLoad1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.structuresExtender.SetBindPropertyName(this.customSaveLoad1, null);
            this.customSaveLoad1.Dock = System.Windows.Forms.DockStyle.Top;
            this.customSaveLoad1.HelpFileType = Tekla.Structures.Dialog.UIControls.CustomSaveLoad.HelpFileTypeEnum.General;
            this.customSaveLoad1.HelpKeyword = "";
            this.customSaveLoad1.HelpUrl = "";
            this.customSaveLoad1.Location = new System.Drawing.Point(0, 0);
            this.customSaveLoad1.Margin = new System.Windows.Forms.Padding(0);
            this.customSaveLoad1.MaximumSize = new System.Drawing.Size(7500, 500);
            this.customSaveLoad1.MinimumSize = new System.Drawing.Size(200, 30);
            this.customSaveLoad1.Name = "customSaveLoad1";
            this.customSaveLoad1.Size = new System.Drawing.Size(584, 30);
            this.customSaveLoad1.TabIndex = 0;
            this.customSaveLoad1.UserDefinedHelpFilePath = null;
            this.customSaveLoad1.AttributesLoaded += new System.EventHandler(this.CustomSaveLoad1AttributesLoaded);
            this.customSaveLoad1.AttributesLoadClicked += new System.EventHandler(this.CustomSaveLoad1AttributesLoadClicked);
            // 
            // customButtonEditFile
            // 
            this.structuresExtender.SetAttributeName(this.customButtonEditFile, null);
            this.structuresExtender.SetAttributeTypeName(this.customButtonEditFile, null);
            this.structuresExtender.SetBindPropertyName(this.customButtonEditFile, null);
            this.customButtonEditFile.DownImage = global::ExcelToDrawing.Properties.Resources.EditFileDown;
            this.customButtonEditFile.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonHighlight;
            this.customButtonEditFile.FlatAppearance.BorderSize = 0;
            this.customButtonEditFile.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.customButtonEditFile.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.customButtonEditFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.customButtonEditFile.HoverImage = global::ExcelToDrawing.Properties.Resources.EditFileHover;
            this.customButtonEditFile.Image = global::ExcelToDrawing.Properties.Resources.EditFileNormal;
            this.customButtonEditFile.Location = new System.Drawing.Point(543, 3);
            this.customButtonEditFile.Name = "customButtonEditFile";
            this.customButtonEditFile.NormalImage = global::ExcelToDrawing.Properties.Resources.EditFileNormal;
            this.customButtonEditFile.Size = new System.Drawing.Size(24, 20);
            this.customButtonEditFile.TabIndex = 3;
            this.customButtonEditFile.UseVisualStyleBackColor = true;
            this.customButtonEditFile.Click += new System.EventHandler(this.CustomButtonEditFileClick);
            // 
            // customButtonOpenFile
            // 
            this.structuresExtender.SetAttributeName(this.customButtonOpenFile, null);
            this.structuresExtender.SetAttributeTypeName(this.customButtonOpenFile, null);
            this.structuresExtender.SetBindPropertyName(this.customButtonOpenFile, null);
            this.customButtonOpenFile.DownImage = global::ExcelToDrawing.Properties.Resources.OpenFileDown;
            this.customButtonOpenFile.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonHighlight;
            this.customButtonOpenFile.FlatAppearance.BorderSize = 0;
            this.customButtonOpenFile.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.customButtonOpenFile.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.customButtonOpenFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.customButtonOpenFile.HoverImage = global::ExcelToDrawing.Properties.Resources.OpenFileHover;
            this.customButtonOpenFile.Image = global::ExcelToDrawing.Properties.Resources.OpenFileNormal;
            this.customButtonOpenFile.Location = new System.Drawing.Point(513, 3);
            this.customButtonOpenFile.Name = "customButtonOpenFile";
            this.customButtonOpenFile.NormalImage = global::ExcelToDrawing.Properties.Resources.OpenFileNormal;
            this.customButtonOpenFile.Size = new System.Drawing.Size(24, 20);
            this.customButtonOpenFile.TabIndex = 2;
            this.customButtonOpenFile.UseVisualStyleBackColor = true;
            this.customButtonOpenFile.Click += new System.EventHandler(this.CustomButtonOpenFileClick);
            // 
            // customButtonSelectFont
            // 
            this.structuresExtender.SetAttributeName(this.customButtonSelectFont, null);
            this.structuresExtender.SetAttributeTypeName(this.customButtonSelectFont, null);
            this.structuresExtender.SetBindPropertyName(this.customButtonSelectFont, null);
            this.customButtonSelectFont.DownImage = global::ExcelToDrawing.Properties.Resources.SelectDown;
            this.customButtonSelectFont.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonHighlight;
            this.customButtonSelectFont.FlatAppearance.BorderSize = 0;
            this.customButtonSelectFont.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.customButtonSelectFont.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.customButtonSelectFont.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.customButtonSelectFont.HoverImage = global::ExcelToDrawing.Properties.Resources.SelectHover;
            this.customButtonSelectFont.Image = ((System.Drawing.Image)(resources.GetObject("customButtonSelectFont.Image")));
            this.customButtonSelectFont.Location = new System.Drawing.Point(531, 3);
            this.customButtonSelectFont.Name = "customButtonSelectFont";
            this.customButtonSelectFont.NormalImage = global::ExcelToDrawing.Properties.Resources.SelectNormal;
            this.customButtonSelectFont.Size = new System.Drawing.Size(24, 20);
            this.customButtonSelectFont.TabIndex = 3;
            this.customButtonSelectFont.UseVisualStyleBackColor = true;
            this.customButtonSelectFont.Click += new System.EventHandler(this.CustomButtonSelectFontClick);
            // 
            // Attributes
            // 
            this.structuresExtender.SetAttributeName(this, null);
            this.structuresExtender.SetAttributeTypeName(this, null);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.structuresExtender.SetBindPropertyName(this, null);
            this.ClientSize = new System.Drawing.Size(584, 512);
            this.Controls.Add(this.customSaveLoad1);
            this.Controls.Add(this.tabPage);
            this.Controls.Add(this.OkApplyModifyGetOnOffCancel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1600, 800);
            this.MinimumSize = new System.Drawing.Size(600, 550);
            this.Name = "Attributes";
            this.Text = "albl_Excel_to_drawing";
            this.Shown += new System.EventHandler(this.AttributesShown);
            this.tabPage.ResumeLayout(false);
            this.generalTabPage.ResumeLayout(false);
            this.tableLayoutPanelGeneral.ResumeLayout(false);
            this.tableLayoutPanelGeneral.PerformLayout();
            this.cellAndTextPropertiesTabPage.ResumeLayout(false);
            this.tableLayoutPanelProperties.ResumeLayout(false);
            this.textAlignGroupBox.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.fontOptGroupBox.ResumeLayout(false);
            this.tableLayoutPanelFontOpt.ResumeLayout(false);
            this.tableLayoutPanelFontOpt.PerformLayout();
            this.cellOptGroupBox.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        public static ImageList ImageList = new ImageList();

        private OkApplyModifyGetOnOffCancel OkApplyModifyGetOnOffCancel;
        private TabControl tabPage;
        private TabPage generalTabPage;
        private CheckBox excelFileCheck;
        private TextBox scaleFactorText;
        private CheckBox scaleFactorCheck;
        private ComboBox horAlignmentCombo;
        private CheckBox horAlignmentCheck;

        #region others

        private HelpProvider helpProvider1;
        private TabPage cellAndTextPropertiesTabPage;
        private CheckBox fontColourCheckBox;
        private TextBox fontSizeTextBox;
        private CheckBox fontSizeCheckBox;
        private ComboBox fontSizeOptionComboBox;
        private CheckBox fontItalicCheckBox;
        private ComboBox FontItalicOptionComboBox;
        private CheckBox fontBoldCheckBox;
        private ComboBox fontBoldOptionComboBox;
        private TextBox fontNameTextBox;
        private CheckBox fontNameCheckBox;
        private ComboBox fontNameOptionComboBox;
        private CheckBox vertAlignCheck;
        private ComboBox comboBoxVerticalAlignment;
        private TextBox excelFileTextBox;
        private Tekla.Structures.Dialog.UIControls.CustomButton customButtonOpenFile;
        private CheckBox cellColorCheckBox;
        private CheckBox showCellCheckBox;
        private ComboBox showCellComboBox;
        private CheckBox textVertAlignCheckBox;
        private ComboBox verticalAligmentComboBox;
        private CheckBox textHorAlignCheckBox;
        private ComboBox horizontalAligmentComboBox;
        private GroupBox cellOptGroupBox;
        private GroupBox textAlignGroupBox;
        private GroupBox fontOptGroupBox;
        private Tekla.Structures.Dialog.UIControls.CustomButton customButtonSelectFont;
        private Tekla.Structures.Dialog.UIControls.CustomSaveLoad customSaveLoad1;
        private FontDialog fontDialog1;
        private ComboBox comboBoxFontColor;
        private ComboBox cellColorComboBox;
        private TableLayoutPanel tableLayoutPanelGeneral;
        private TableLayoutPanel tableLayoutPanelProperties;
        private TableLayoutPanel tableLayoutPanelFontOpt;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel3;
        private Tekla.Structures.Dialog.UIControls.CustomButton customButtonEditFile;
        private CheckBox borderLineTypeCheckBox;
        private CheckBox showCellBorderCheckBox;
        private CheckBox cellBorderColorCheckBox;
        private ComboBox showCellBorderComboBox;
        private ComboBox cellBorderColorComboBox;
        private ImageListComboBox borderLineTypeComboBox;
        private ImageList gridLineTypeImageList;

        #endregion

        #region buttons

        private TextBox textBoxExcelPath2;
        private TextBox textBoxExcelPath1;

        #endregion
    }
}
