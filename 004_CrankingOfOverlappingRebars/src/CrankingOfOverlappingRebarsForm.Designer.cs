using Tekla.Structures.Plugins;
using System;
using System.Windows.Forms;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model.UI;
using Tekla.Structures.Model;
using Tekla.Structures.Model.Operations;

namespace CrankingOfOverlappingRebars
{ 
	public partial class CrankingOfOverlappingRebarsForm : Tekla.Structures.Dialog.PluginFormBase
	{
		/// <summary>
		/// Apply stores the values without closing, so the dialog stays open for more changes.
		/// </summary>
		private void OkApplyModifyGetOnOffCancel_ApplyClicked(object sender, EventArgs e)
		{
			Apply();
		}

		private void OkApplyModifyGetOnOffCancel_CancelClicked(object sender, EventArgs e)
		{
			Close();
		}

		private void OkApplyModifyGetOnOffCancel_GetClicked(object sender, EventArgs e)
		{
			Get();
		}

		private void OkApplyModifyGetOnOffCancel_ModifyClicked(object sender, EventArgs e)
		{
			Modify();
		}

		/// <summary>
		/// Apply runs before Close so the values are stored while the form and its controls still
		/// exist.
		/// </summary>
		private void OkApplyModifyGetOnOffCancel_OkClicked(object sender, EventArgs e)
		{
			Apply();
			Close();
		}

		/// <summary>
		/// Flips all the filter check boxes at once.
		/// </summary>
		private void OkApplyModifyGetOnOffCancel_OnOffClicked(object sender, EventArgs e)
		{
			ToggleSelection();
		}
		#region Windows Form Designer generated code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CrankingOfOverlappingRebarsForm));
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.okApplyModifyGetOnOffCancel = new Tekla.Structures.Dialog.UIControls.OkApplyModifyGetOnOffCancel();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.settingsTabPage = new System.Windows.Forms.TabPage();
			this.checkBoxDistanceType = new System.Windows.Forms.CheckBox();
			this.imageListComboBoxVerticalDistances = new Tekla.Structures.Dialog.UIControls.ImageListComboBox();
			this.verticalDistanceImageList = new System.Windows.Forms.ImageList(this.components);
			this.distanceToleranceLabel = new System.Windows.Forms.Label();
			this.checkBoxTolerance = new System.Windows.Forms.CheckBox();
			this.textBoxTolerance = new System.Windows.Forms.TextBox();
			this.parameterMTextBox = new System.Windows.Forms.TextBox();
			this.parameterMCheckBox = new System.Windows.Forms.CheckBox();
			this.labelM = new System.Windows.Forms.Label();
			this.parameterNTextBox = new System.Windows.Forms.TextBox();
			this.parameterNCheckBox = new System.Windows.Forms.CheckBox();
			this.labelN = new System.Windows.Forms.Label();
			this.labelCreateHookAs = new System.Windows.Forms.Label();
			this.createHooksAsCheckBox = new System.Windows.Forms.CheckBox();
			this.hookTypeComboBox = new System.Windows.Forms.ComboBox();
			this.labelAddHookTo = new System.Windows.Forms.Label();
			this.checkBoxAddHookTo = new System.Windows.Forms.CheckBox();
			this.rebarWithHookComboBox = new System.Windows.Forms.ComboBox();
			this.labelAngle = new System.Windows.Forms.Label();
			this.checkBoxAngle = new System.Windows.Forms.CheckBox();
			this.textBoxAngle = new System.Windows.Forms.TextBox();
			this.checkBoxSpace = new System.Windows.Forms.CheckBox();
			this.textBoxDimensionDistance = new System.Windows.Forms.TextBox();
			this.checkBoxNoteDistance = new System.Windows.Forms.CheckBox();
			this.textBoxHookHeight = new System.Windows.Forms.TextBox();
			this.pictureBoxHooking = new System.Windows.Forms.PictureBox();
			this.markTabPage = new System.Windows.Forms.TabPage();
			this.textBoxPostfixText = new System.Windows.Forms.TextBox();
			this.textBoxPrefixText = new System.Windows.Forms.TextBox();
			this.comboBoxTextProperties = new System.Windows.Forms.ComboBox();
			this.checkBoxTextProperties = new System.Windows.Forms.CheckBox();
			this.labelTextProperties = new System.Windows.Forms.Label();
			this.checkBoxFormat = new System.Windows.Forms.CheckBox();
			this.checkBoxPrecision = new System.Windows.Forms.CheckBox();
			this.checkBoxUnits = new System.Windows.Forms.CheckBox();
			this.comboBoxFormat = new System.Windows.Forms.ComboBox();
			this.comboBoxPrecision = new System.Windows.Forms.ComboBox();
			this.comboBoxUnits = new System.Windows.Forms.ComboBox();
			this.lblMark1Precision = new System.Windows.Forms.Label();
			this.lblFormat = new System.Windows.Forms.Label();
			this.labelUnits = new System.Windows.Forms.Label();
			this.checkBoxPostfixText = new System.Windows.Forms.CheckBox();
			this.checkBoxPrefixText = new System.Windows.Forms.CheckBox();
			this.labelPostfixText = new System.Windows.Forms.Label();
			this.labelPrefixText = new System.Windows.Forms.Label();
			this.comboBoxCrankingLength = new System.Windows.Forms.ComboBox();
			this.checkCrankingLenth = new System.Windows.Forms.CheckBox();
			this.labelCrankinglength = new System.Windows.Forms.Label();
			this.saveLoad = new Tekla.Structures.Dialog.UIControls.SaveLoad();
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.tableLayoutPanel.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.settingsTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxHooking)).BeginInit();
			this.markTabPage.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel
			// 
			this.structuresExtender.SetAttributeName(this.tableLayoutPanel, null);
			this.structuresExtender.SetAttributeTypeName(this.tableLayoutPanel, null);
			this.structuresExtender.SetBindPropertyName(this.tableLayoutPanel, null);
			this.tableLayoutPanel.ColumnCount = 1;
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel.Controls.Add(this.okApplyModifyGetOnOffCancel, 0, 2);
			this.tableLayoutPanel.Controls.Add(this.tabControl, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.saveLoad, 0, 0);
			this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 3;
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.Size = new System.Drawing.Size(702, 399);
			this.tableLayoutPanel.TabIndex = 0;
			// 
			// okApplyModifyGetOnOffCancel
			// 
			this.structuresExtender.SetAttributeName(this.okApplyModifyGetOnOffCancel, null);
			this.structuresExtender.SetAttributeTypeName(this.okApplyModifyGetOnOffCancel, null);
			this.structuresExtender.SetBindPropertyName(this.okApplyModifyGetOnOffCancel, null);
			this.okApplyModifyGetOnOffCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.okApplyModifyGetOnOffCancel.Location = new System.Drawing.Point(4, 366);
			this.okApplyModifyGetOnOffCancel.Margin = new System.Windows.Forms.Padding(4);
			this.okApplyModifyGetOnOffCancel.Name = "okApplyModifyGetOnOffCancel";
			this.okApplyModifyGetOnOffCancel.Size = new System.Drawing.Size(694, 29);
			this.okApplyModifyGetOnOffCancel.TabIndex = 3;
			this.okApplyModifyGetOnOffCancel.OkClicked += new System.EventHandler(this.OkApplyModifyGetOnOffCancel_OkClicked);
			this.okApplyModifyGetOnOffCancel.ApplyClicked += new System.EventHandler(this.OkApplyModifyGetOnOffCancel_ApplyClicked);
			this.okApplyModifyGetOnOffCancel.ModifyClicked += new System.EventHandler(this.OkApplyModifyGetOnOffCancel_ModifyClicked);
			this.okApplyModifyGetOnOffCancel.GetClicked += new System.EventHandler(this.OkApplyModifyGetOnOffCancel_GetClicked);
			this.okApplyModifyGetOnOffCancel.OnOffClicked += new System.EventHandler(this.OkApplyModifyGetOnOffCancel_OnOffClicked);
			this.okApplyModifyGetOnOffCancel.CancelClicked += new System.EventHandler(this.OkApplyModifyGetOnOffCancel_CancelClicked);
			// 
			// tabControl
			// 
			this.structuresExtender.SetAttributeName(this.tabControl, null);
			this.structuresExtender.SetAttributeTypeName(this.tabControl, null);
			this.structuresExtender.SetBindPropertyName(this.tabControl, null);
			this.tabControl.Controls.Add(this.settingsTabPage);
			this.tabControl.Controls.Add(this.markTabPage);
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(3, 54);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(696, 305);
			this.tabControl.TabIndex = 2;
			// 
			// settingsTabPage
			// 
			this.structuresExtender.SetAttributeName(this.settingsTabPage, null);
			this.structuresExtender.SetAttributeTypeName(this.settingsTabPage, null);
			this.structuresExtender.SetBindPropertyName(this.settingsTabPage, null);
			this.settingsTabPage.Controls.Add(this.checkBoxDistanceType);
			this.settingsTabPage.Controls.Add(this.imageListComboBoxVerticalDistances);
			this.settingsTabPage.Controls.Add(this.distanceToleranceLabel);
			this.settingsTabPage.Controls.Add(this.checkBoxTolerance);
			this.settingsTabPage.Controls.Add(this.textBoxTolerance);
			this.settingsTabPage.Controls.Add(this.parameterMTextBox);
			this.settingsTabPage.Controls.Add(this.parameterMCheckBox);
			this.settingsTabPage.Controls.Add(this.labelM);
			this.settingsTabPage.Controls.Add(this.parameterNTextBox);
			this.settingsTabPage.Controls.Add(this.parameterNCheckBox);
			this.settingsTabPage.Controls.Add(this.labelN);
			this.settingsTabPage.Controls.Add(this.labelCreateHookAs);
			this.settingsTabPage.Controls.Add(this.createHooksAsCheckBox);
			this.settingsTabPage.Controls.Add(this.hookTypeComboBox);
			this.settingsTabPage.Controls.Add(this.labelAddHookTo);
			this.settingsTabPage.Controls.Add(this.checkBoxAddHookTo);
			this.settingsTabPage.Controls.Add(this.rebarWithHookComboBox);
			this.settingsTabPage.Controls.Add(this.labelAngle);
			this.settingsTabPage.Controls.Add(this.checkBoxAngle);
			this.settingsTabPage.Controls.Add(this.textBoxAngle);
			this.settingsTabPage.Controls.Add(this.checkBoxSpace);
			this.settingsTabPage.Controls.Add(this.textBoxDimensionDistance);
			this.settingsTabPage.Controls.Add(this.checkBoxNoteDistance);
			this.settingsTabPage.Controls.Add(this.textBoxHookHeight);
			this.settingsTabPage.Controls.Add(this.pictureBoxHooking);
			this.settingsTabPage.Location = new System.Drawing.Point(4, 22);
			this.settingsTabPage.Name = "settingsTabPage";
			this.settingsTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.settingsTabPage.Size = new System.Drawing.Size(688, 279);
			this.settingsTabPage.TabIndex = 2;
			this.settingsTabPage.Text = "albl_Settings";
			this.settingsTabPage.UseVisualStyleBackColor = true;
			// 
			// checkBoxDistanceType
			// 
			this.structuresExtender.SetAttributeName(this.checkBoxDistanceType, "vert_dist_type");
			this.structuresExtender.SetAttributeTypeName(this.checkBoxDistanceType, null);
			this.checkBoxDistanceType.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.checkBoxDistanceType, null);
			this.structuresExtender.SetIsFilter(this.checkBoxDistanceType, true);
			this.checkBoxDistanceType.Location = new System.Drawing.Point(406, 19);
			this.checkBoxDistanceType.Name = "checkBoxDistanceType";
			this.checkBoxDistanceType.Size = new System.Drawing.Size(15, 14);
			this.checkBoxDistanceType.TabIndex = 3;
			this.checkBoxDistanceType.UseVisualStyleBackColor = true;
			// 
			// imageListComboBoxVerticalDistances
			// 
			this.structuresExtender.SetAttributeName(this.imageListComboBoxVerticalDistances, "vert_dist_type");
			this.structuresExtender.SetAttributeTypeName(this.imageListComboBoxVerticalDistances, "Integer");
			this.imageListComboBoxVerticalDistances.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.imageListComboBoxVerticalDistances.BackColor = System.Drawing.Color.Transparent;
			this.imageListComboBoxVerticalDistances.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.structuresExtender.SetBindPropertyName(this.imageListComboBoxVerticalDistances, "SelectedIndex");
			this.imageListComboBoxVerticalDistances.DefaultValue = "";
			this.imageListComboBoxVerticalDistances.HoverColor = System.Drawing.Color.DodgerBlue;
			this.imageListComboBoxVerticalDistances.ImageList = this.verticalDistanceImageList;
			this.imageListComboBoxVerticalDistances.Location = new System.Drawing.Point(310, 19);
			this.imageListComboBoxVerticalDistances.MaximumSize = new System.Drawing.Size(5000, 5000);
			this.imageListComboBoxVerticalDistances.MinimumSize = new System.Drawing.Size(93, 100);
			this.imageListComboBoxVerticalDistances.Name = "imageListComboBoxVerticalDistances";
			this.imageListComboBoxVerticalDistances.SelectedIndex = 0;
			this.imageListComboBoxVerticalDistances.SelectedItem = resources.GetObject("imageListComboBoxVerticalDistances.SelectedItem");
			this.imageListComboBoxVerticalDistances.Size = new System.Drawing.Size(93, 100);
			this.imageListComboBoxVerticalDistances.TabIndex = 4;
			this.imageListComboBoxVerticalDistances.ToolTipText = "";
			// 
			// verticalDistanceImageList
			// 
			this.verticalDistanceImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("verticalDistanceImageList.ImageStream")));
			this.verticalDistanceImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.verticalDistanceImageList.Images.SetKeyName(0, "Distance_bb.bmp");
			this.verticalDistanceImageList.Images.SetKeyName(1, "Distance_cc.bmp");
			// 
			// distanceToleranceLabel
			// 
			this.structuresExtender.SetAttributeName(this.distanceToleranceLabel, null);
			this.structuresExtender.SetAttributeTypeName(this.distanceToleranceLabel, null);
			this.distanceToleranceLabel.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.distanceToleranceLabel, null);
			this.distanceToleranceLabel.Location = new System.Drawing.Point(18, 152);
			this.distanceToleranceLabel.Name = "distanceToleranceLabel";
			this.distanceToleranceLabel.Size = new System.Drawing.Size(284, 13);
			this.distanceToleranceLabel.TabIndex = 76;
			this.distanceToleranceLabel.Text = "albl_Create_hooks_if_rebar_axis_distance_is_smaller_than";
			// 
			// checkBoxTolerance
			// 
			this.structuresExtender.SetAttributeName(this.checkBoxTolerance, "dist_toler");
			this.structuresExtender.SetAttributeTypeName(this.checkBoxTolerance, null);
			this.checkBoxTolerance.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.checkBoxTolerance, null);
			this.structuresExtender.SetIsFilter(this.checkBoxTolerance, true);
			this.checkBoxTolerance.Location = new System.Drawing.Point(339, 154);
			this.checkBoxTolerance.Name = "checkBoxTolerance";
			this.checkBoxTolerance.Size = new System.Drawing.Size(15, 14);
			this.checkBoxTolerance.TabIndex = 9;
			this.checkBoxTolerance.UseVisualStyleBackColor = true;
			// 
			// textBoxTolerance
			// 
			this.structuresExtender.SetAttributeName(this.textBoxTolerance, "dist_toler");
			this.structuresExtender.SetAttributeTypeName(this.textBoxTolerance, "Distance");
			this.structuresExtender.SetBindPropertyName(this.textBoxTolerance, null);
			this.textBoxTolerance.Location = new System.Drawing.Point(359, 152);
			this.textBoxTolerance.Name = "textBoxTolerance";
			this.textBoxTolerance.Size = new System.Drawing.Size(45, 20);
			this.textBoxTolerance.TabIndex = 10;
			// 
			// parameterMTextBox
			// 
			this.structuresExtender.SetAttributeName(this.parameterMTextBox, "param_m");
			this.structuresExtender.SetAttributeTypeName(this.parameterMTextBox, "Integer");
			this.structuresExtender.SetBindPropertyName(this.parameterMTextBox, null);
			this.parameterMTextBox.Location = new System.Drawing.Point(477, 247);
			this.parameterMTextBox.Name = "parameterMTextBox";
			this.parameterMTextBox.Size = new System.Drawing.Size(35, 20);
			this.parameterMTextBox.TabIndex = 18;
			// 
			// parameterMCheckBox
			// 
			this.structuresExtender.SetAttributeName(this.parameterMCheckBox, "param_m");
			this.structuresExtender.SetAttributeTypeName(this.parameterMCheckBox, null);
			this.parameterMCheckBox.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.parameterMCheckBox, null);
			this.structuresExtender.SetIsFilter(this.parameterMCheckBox, true);
			this.parameterMCheckBox.Location = new System.Drawing.Point(456, 250);
			this.parameterMCheckBox.Name = "parameterMCheckBox";
			this.parameterMCheckBox.Size = new System.Drawing.Size(15, 14);
			this.parameterMCheckBox.TabIndex = 17;
			this.parameterMCheckBox.UseVisualStyleBackColor = true;
			// 
			// labelM
			// 
			this.structuresExtender.SetAttributeName(this.labelM, null);
			this.structuresExtender.SetAttributeTypeName(this.labelM, null);
			this.labelM.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.labelM, null);
			this.labelM.Location = new System.Drawing.Point(419, 250);
			this.labelM.Name = "labelM";
			this.labelM.Size = new System.Drawing.Size(38, 13);
			this.labelM.TabIndex = 71;
			this.labelM.Text = "albl_M";
			// 
			// parameterNTextBox
			// 
			this.structuresExtender.SetAttributeName(this.parameterNTextBox, "param_n");
			this.structuresExtender.SetAttributeTypeName(this.parameterNTextBox, "Integer");
			this.structuresExtender.SetBindPropertyName(this.parameterNTextBox, null);
			this.parameterNTextBox.Location = new System.Drawing.Point(477, 217);
			this.parameterNTextBox.Name = "parameterNTextBox";
			this.parameterNTextBox.Size = new System.Drawing.Size(35, 20);
			this.parameterNTextBox.TabIndex = 16;
			// 
			// parameterNCheckBox
			// 
			this.structuresExtender.SetAttributeName(this.parameterNCheckBox, "param_n");
			this.structuresExtender.SetAttributeTypeName(this.parameterNCheckBox, null);
			this.parameterNCheckBox.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.parameterNCheckBox, null);
			this.structuresExtender.SetIsFilter(this.parameterNCheckBox, true);
			this.parameterNCheckBox.Location = new System.Drawing.Point(456, 220);
			this.parameterNCheckBox.Name = "parameterNCheckBox";
			this.parameterNCheckBox.Size = new System.Drawing.Size(15, 14);
			this.parameterNCheckBox.TabIndex = 15;
			this.parameterNCheckBox.UseVisualStyleBackColor = true;
			// 
			// labelN
			// 
			this.structuresExtender.SetAttributeName(this.labelN, null);
			this.structuresExtender.SetAttributeTypeName(this.labelN, null);
			this.labelN.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.labelN, null);
			this.labelN.Location = new System.Drawing.Point(419, 220);
			this.labelN.Name = "labelN";
			this.labelN.Size = new System.Drawing.Size(37, 13);
			this.labelN.TabIndex = 68;
			this.labelN.Text = "albl_N";
			// 
			// labelCreateHookAs
			// 
			this.structuresExtender.SetAttributeName(this.labelCreateHookAs, null);
			this.structuresExtender.SetAttributeTypeName(this.labelCreateHookAs, null);
			this.labelCreateHookAs.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.labelCreateHookAs, null);
			this.labelCreateHookAs.Location = new System.Drawing.Point(18, 220);
			this.labelCreateHookAs.Name = "labelCreateHookAs";
			this.labelCreateHookAs.Size = new System.Drawing.Size(112, 13);
			this.labelCreateHookAs.TabIndex = 67;
			this.labelCreateHookAs.Text = "albl_Create_hooks_as";
			// 
			// createHooksAsCheckBox
			// 
			this.structuresExtender.SetAttributeName(this.createHooksAsCheckBox, "hook_type");
			this.structuresExtender.SetAttributeTypeName(this.createHooksAsCheckBox, null);
			this.createHooksAsCheckBox.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.createHooksAsCheckBox, null);
			this.structuresExtender.SetIsFilter(this.createHooksAsCheckBox, true);
			this.createHooksAsCheckBox.Location = new System.Drawing.Point(127, 220);
			this.createHooksAsCheckBox.Name = "createHooksAsCheckBox";
			this.createHooksAsCheckBox.Size = new System.Drawing.Size(15, 14);
			this.createHooksAsCheckBox.TabIndex = 13;
			this.createHooksAsCheckBox.UseVisualStyleBackColor = true;
			// 
			// hookTypeComboBox
			// 
			this.structuresExtender.SetAttributeName(this.hookTypeComboBox, "hook_type");
			this.structuresExtender.SetAttributeTypeName(this.hookTypeComboBox, "Integer");
			this.structuresExtender.SetBindPropertyName(this.hookTypeComboBox, "SelectedIndex");
			this.hookTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.hookTypeComboBox.FormattingEnabled = true;
			this.hookTypeComboBox.Items.AddRange(new object[] {
									"albl_All_rebars_at_left_side",
									"albl_All_rebars_at_right_side",
									"albl_First_N_rebars_at_left_rest_at_right",
									"albl_First_N_rebars_at_right_rest_at_left",
									"albl_Last_N_rebars_at_left_rest_at_right",
									"albl_Last_N_rebars_at_right_rest_at_left",
									"albl_N_th_rebar_at_left",
									"albl_N_th_rebar_at_right",
									"albl_From_N_th_until_M_th_rebar_at_left",
									"albl_From_N_th_until_M_th_rebar_at_right"});
			this.hookTypeComboBox.Location = new System.Drawing.Point(148, 217);
			this.hookTypeComboBox.Name = "hookTypeComboBox";
			this.hookTypeComboBox.Size = new System.Drawing.Size(249, 21);
			this.hookTypeComboBox.TabIndex = 14;
			this.hookTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.HookTypeComboBox_SelectedIndexChanged);
			// 
			// labelAddHookTo
			// 
			this.structuresExtender.SetAttributeName(this.labelAddHookTo, null);
			this.structuresExtender.SetAttributeTypeName(this.labelAddHookTo, null);
			this.labelAddHookTo.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.labelAddHookTo, null);
			this.labelAddHookTo.Location = new System.Drawing.Point(18, 185);
			this.labelAddHookTo.Name = "labelAddHookTo";
			this.labelAddHookTo.Size = new System.Drawing.Size(93, 13);
			this.labelAddHookTo.TabIndex = 64;
			this.labelAddHookTo.Text = "albl_Add_hook_to";
			// 
			// checkBoxAddHookTo
			// 
			this.structuresExtender.SetAttributeName(this.checkBoxAddHookTo, "hook_to_r");
			this.structuresExtender.SetAttributeTypeName(this.checkBoxAddHookTo, null);
			this.checkBoxAddHookTo.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.checkBoxAddHookTo, null);
			this.structuresExtender.SetIsFilter(this.checkBoxAddHookTo, true);
			this.checkBoxAddHookTo.Location = new System.Drawing.Point(127, 184);
			this.checkBoxAddHookTo.Name = "checkBoxAddHookTo";
			this.checkBoxAddHookTo.Size = new System.Drawing.Size(15, 14);
			this.checkBoxAddHookTo.TabIndex = 11;
			this.checkBoxAddHookTo.UseVisualStyleBackColor = true;
			// 
			// rebarWithHookComboBox
			// 
			this.structuresExtender.SetAttributeName(this.rebarWithHookComboBox, "hook_to_r");
			this.structuresExtender.SetAttributeTypeName(this.rebarWithHookComboBox, "Integer");
			this.structuresExtender.SetBindPropertyName(this.rebarWithHookComboBox, "SelectedIndex");
			this.rebarWithHookComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.rebarWithHookComboBox.FormattingEnabled = true;
			this.rebarWithHookComboBox.Items.AddRange(new object[] {
									"albl_First_rebar",
									"albl_Second_rebar"});
			this.rebarWithHookComboBox.Location = new System.Drawing.Point(148, 181);
			this.rebarWithHookComboBox.Name = "rebarWithHookComboBox";
			this.rebarWithHookComboBox.Size = new System.Drawing.Size(121, 21);
			this.rebarWithHookComboBox.TabIndex = 12;
			// 
			// labelAngle
			// 
			this.structuresExtender.SetAttributeName(this.labelAngle, null);
			this.structuresExtender.SetAttributeTypeName(this.labelAngle, null);
			this.labelAngle.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.labelAngle, null);
			this.labelAngle.Location = new System.Drawing.Point(18, 34);
			this.labelAngle.Name = "labelAngle";
			this.labelAngle.Size = new System.Drawing.Size(69, 13);
			this.labelAngle.TabIndex = 61;
			this.labelAngle.Text = "albl_Angle_A";
			// 
			// checkBoxAngle
			// 
			this.structuresExtender.SetAttributeName(this.checkBoxAngle, "hook_angle");
			this.structuresExtender.SetAttributeTypeName(this.checkBoxAngle, null);
			this.checkBoxAngle.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.checkBoxAngle, null);
			this.structuresExtender.SetIsFilter(this.checkBoxAngle, true);
			this.checkBoxAngle.Location = new System.Drawing.Point(101, 34);
			this.checkBoxAngle.Name = "checkBoxAngle";
			this.checkBoxAngle.Size = new System.Drawing.Size(15, 14);
			this.checkBoxAngle.TabIndex = 1;
			this.checkBoxAngle.UseVisualStyleBackColor = true;
			// 
			// textBoxAngle
			// 
			this.structuresExtender.SetAttributeName(this.textBoxAngle, "hook_angle");
			this.structuresExtender.SetAttributeTypeName(this.textBoxAngle, "Double");
			this.structuresExtender.SetBindPropertyName(this.textBoxAngle, null);
			this.textBoxAngle.Location = new System.Drawing.Point(122, 31);
			this.textBoxAngle.Name = "textBoxAngle";
			this.textBoxAngle.Size = new System.Drawing.Size(61, 20);
			this.textBoxAngle.TabIndex = 2;
			// 
			// checkBoxSpace
			// 
			this.structuresExtender.SetAttributeName(this.checkBoxSpace, "hook_space");
			this.structuresExtender.SetAttributeTypeName(this.checkBoxSpace, null);
			this.checkBoxSpace.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.checkBoxSpace, null);
			this.structuresExtender.SetIsFilter(this.checkBoxSpace, true);
			this.checkBoxSpace.Location = new System.Drawing.Point(185, 116);
			this.checkBoxSpace.Name = "checkBoxSpace";
			this.checkBoxSpace.Size = new System.Drawing.Size(15, 14);
			this.checkBoxSpace.TabIndex = 7;
			this.checkBoxSpace.UseVisualStyleBackColor = true;
			// 
			// textBoxDimensionDistance
			// 
			this.structuresExtender.SetAttributeName(this.textBoxDimensionDistance, "hook_space");
			this.structuresExtender.SetAttributeTypeName(this.textBoxDimensionDistance, "Distance");
			this.structuresExtender.SetBindPropertyName(this.textBoxDimensionDistance, null);
			this.textBoxDimensionDistance.Location = new System.Drawing.Point(206, 113);
			this.textBoxDimensionDistance.Name = "textBoxDimensionDistance";
			this.textBoxDimensionDistance.Size = new System.Drawing.Size(63, 20);
			this.textBoxDimensionDistance.TabIndex = 8;
			// 
			// checkBoxNoteDistance
			// 
			this.structuresExtender.SetAttributeName(this.checkBoxNoteDistance, "hook_height");
			this.structuresExtender.SetAttributeTypeName(this.checkBoxNoteDistance, null);
			this.checkBoxNoteDistance.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.checkBoxNoteDistance, null);
			this.structuresExtender.SetIsFilter(this.checkBoxNoteDistance, true);
			this.checkBoxNoteDistance.Location = new System.Drawing.Point(406, 64);
			this.checkBoxNoteDistance.Name = "checkBoxNoteDistance";
			this.checkBoxNoteDistance.Size = new System.Drawing.Size(15, 14);
			this.checkBoxNoteDistance.TabIndex = 5;
			this.checkBoxNoteDistance.UseVisualStyleBackColor = true;
			// 
			// textBoxHookHeight
			// 
			this.structuresExtender.SetAttributeName(this.textBoxHookHeight, "hook_height");
			this.structuresExtender.SetAttributeTypeName(this.textBoxHookHeight, "Distance");
			this.structuresExtender.SetBindPropertyName(this.textBoxHookHeight, null);
			this.textBoxHookHeight.Location = new System.Drawing.Point(427, 62);
			this.textBoxHookHeight.Name = "textBoxHookHeight";
			this.textBoxHookHeight.Size = new System.Drawing.Size(62, 20);
			this.textBoxHookHeight.TabIndex = 6;
			// 
			// pictureBoxHooking
			// 
			this.structuresExtender.SetAttributeName(this.pictureBoxHooking, null);
			this.structuresExtender.SetAttributeTypeName(this.pictureBoxHooking, null);
			this.structuresExtender.SetBindPropertyName(this.pictureBoxHooking, null);
			this.pictureBoxHooking.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxHooking.Image")));
			this.pictureBoxHooking.Location = new System.Drawing.Point(123, 22);
			this.pictureBoxHooking.Name = "pictureBoxHooking";
			this.pictureBoxHooking.Size = new System.Drawing.Size(187, 98);
			this.pictureBoxHooking.TabIndex = 54;
			this.pictureBoxHooking.TabStop = false;
			// 
			// markTabPage
			// 
			this.structuresExtender.SetAttributeName(this.markTabPage, null);
			this.structuresExtender.SetAttributeTypeName(this.markTabPage, null);
			this.structuresExtender.SetBindPropertyName(this.markTabPage, null);
			this.markTabPage.Controls.Add(this.textBoxPostfixText);
			this.markTabPage.Controls.Add(this.textBoxPrefixText);
			this.markTabPage.Controls.Add(this.comboBoxTextProperties);
			this.markTabPage.Controls.Add(this.checkBoxTextProperties);
			this.markTabPage.Controls.Add(this.labelTextProperties);
			this.markTabPage.Controls.Add(this.checkBoxFormat);
			this.markTabPage.Controls.Add(this.checkBoxPrecision);
			this.markTabPage.Controls.Add(this.checkBoxUnits);
			this.markTabPage.Controls.Add(this.comboBoxFormat);
			this.markTabPage.Controls.Add(this.comboBoxPrecision);
			this.markTabPage.Controls.Add(this.comboBoxUnits);
			this.markTabPage.Controls.Add(this.lblMark1Precision);
			this.markTabPage.Controls.Add(this.lblFormat);
			this.markTabPage.Controls.Add(this.labelUnits);
			this.markTabPage.Controls.Add(this.checkBoxPostfixText);
			this.markTabPage.Controls.Add(this.checkBoxPrefixText);
			this.markTabPage.Controls.Add(this.labelPostfixText);
			this.markTabPage.Controls.Add(this.labelPrefixText);
			this.markTabPage.Controls.Add(this.comboBoxCrankingLength);
			this.markTabPage.Controls.Add(this.checkCrankingLenth);
			this.markTabPage.Controls.Add(this.labelCrankinglength);
			this.markTabPage.Location = new System.Drawing.Point(4, 22);
			this.markTabPage.Name = "markTabPage";
			this.markTabPage.Size = new System.Drawing.Size(688, 279);
			this.markTabPage.TabIndex = 4;
			this.markTabPage.Text = "albl_Marks";
			this.markTabPage.UseVisualStyleBackColor = true;
			// 
			// textBoxPostfixText
			// 
			this.structuresExtender.SetAttributeName(this.textBoxPostfixText, "postfix_text");
			this.structuresExtender.SetAttributeTypeName(this.textBoxPostfixText, "String");
			this.structuresExtender.SetBindPropertyName(this.textBoxPostfixText, "Text");
			this.textBoxPostfixText.Location = new System.Drawing.Point(151, 75);
			this.textBoxPostfixText.Name = "textBoxPostfixText";
			this.textBoxPostfixText.Size = new System.Drawing.Size(158, 20);
			this.textBoxPostfixText.TabIndex = 6;
			// 
			// textBoxPrefixText
			// 
			this.structuresExtender.SetAttributeName(this.textBoxPrefixText, "prefix_text");
			this.structuresExtender.SetAttributeTypeName(this.textBoxPrefixText, "String");
			this.structuresExtender.SetBindPropertyName(this.textBoxPrefixText, "Text");
			this.textBoxPrefixText.Location = new System.Drawing.Point(150, 45);
			this.textBoxPrefixText.Name = "textBoxPrefixText";
			this.textBoxPrefixText.Size = new System.Drawing.Size(158, 20);
			this.textBoxPrefixText.TabIndex = 4;
			// 
			// comboBoxTextProperties
			// 
			this.structuresExtender.SetAttributeName(this.comboBoxTextProperties, "text_properties");
			this.structuresExtender.SetAttributeTypeName(this.comboBoxTextProperties, "String");
			this.structuresExtender.SetBindPropertyName(this.comboBoxTextProperties, "Text");
			this.comboBoxTextProperties.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTextProperties.FormattingEnabled = true;
			this.comboBoxTextProperties.Location = new System.Drawing.Point(150, 104);
			this.comboBoxTextProperties.Name = "comboBoxTextProperties";
			this.comboBoxTextProperties.Size = new System.Drawing.Size(159, 21);
			this.comboBoxTextProperties.TabIndex = 8;
			// 
			// checkBoxTextProperties
			// 
			this.structuresExtender.SetAttributeName(this.checkBoxTextProperties, "text_properties");
			this.structuresExtender.SetAttributeTypeName(this.checkBoxTextProperties, null);
			this.checkBoxTextProperties.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.checkBoxTextProperties, null);
			this.structuresExtender.SetIsFilter(this.checkBoxTextProperties, true);
			this.checkBoxTextProperties.Location = new System.Drawing.Point(129, 108);
			this.checkBoxTextProperties.Name = "checkBoxTextProperties";
			this.checkBoxTextProperties.Size = new System.Drawing.Size(15, 14);
			this.checkBoxTextProperties.TabIndex = 7;
			this.checkBoxTextProperties.UseVisualStyleBackColor = true;
			// 
			// labelTextProperties
			// 
			this.structuresExtender.SetAttributeName(this.labelTextProperties, null);
			this.structuresExtender.SetAttributeTypeName(this.labelTextProperties, null);
			this.labelTextProperties.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.labelTextProperties, null);
			this.labelTextProperties.Location = new System.Drawing.Point(14, 109);
			this.labelTextProperties.Name = "labelTextProperties";
			this.labelTextProperties.Size = new System.Drawing.Size(102, 13);
			this.labelTextProperties.TabIndex = 108;
			this.labelTextProperties.Text = "albl_Text_properties";
			// 
			// checkBoxFormat
			// 
			this.structuresExtender.SetAttributeName(this.checkBoxFormat, "length_format");
			this.structuresExtender.SetAttributeTypeName(this.checkBoxFormat, null);
			this.checkBoxFormat.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.checkBoxFormat, null);
			this.structuresExtender.SetIsFilter(this.checkBoxFormat, true);
			this.checkBoxFormat.Location = new System.Drawing.Point(97, 203);
			this.checkBoxFormat.Name = "checkBoxFormat";
			this.checkBoxFormat.Size = new System.Drawing.Size(15, 14);
			this.checkBoxFormat.TabIndex = 13;
			this.checkBoxFormat.UseVisualStyleBackColor = true;
			// 
			// checkBoxPrecision
			// 
			this.structuresExtender.SetAttributeName(this.checkBoxPrecision, "length_precision");
			this.structuresExtender.SetAttributeTypeName(this.checkBoxPrecision, null);
			this.checkBoxPrecision.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.checkBoxPrecision, null);
			this.structuresExtender.SetIsFilter(this.checkBoxPrecision, true);
			this.checkBoxPrecision.Location = new System.Drawing.Point(288, 175);
			this.checkBoxPrecision.Name = "checkBoxPrecision";
			this.checkBoxPrecision.Size = new System.Drawing.Size(15, 14);
			this.checkBoxPrecision.TabIndex = 11;
			this.checkBoxPrecision.UseVisualStyleBackColor = true;
			// 
			// checkBoxUnits
			// 
			this.structuresExtender.SetAttributeName(this.checkBoxUnits, "length_unit");
			this.structuresExtender.SetAttributeTypeName(this.checkBoxUnits, null);
			this.checkBoxUnits.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.checkBoxUnits, null);
			this.structuresExtender.SetIsFilter(this.checkBoxUnits, true);
			this.checkBoxUnits.Location = new System.Drawing.Point(95, 174);
			this.checkBoxUnits.Name = "checkBoxUnits";
			this.checkBoxUnits.Size = new System.Drawing.Size(15, 14);
			this.checkBoxUnits.TabIndex = 9;
			this.checkBoxUnits.UseVisualStyleBackColor = true;
			// 
			// comboBoxFormat
			// 
			this.structuresExtender.SetAttributeName(this.comboBoxFormat, "length_format");
			this.structuresExtender.SetAttributeTypeName(this.comboBoxFormat, "Integer");
			this.structuresExtender.SetBindPropertyName(this.comboBoxFormat, "SelectedIndex");
			this.comboBoxFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFormat.FormattingEnabled = true;
			this.comboBoxFormat.Items.AddRange(new object[] {
									"###",
									"###[.#]",
									"###.#",
									"###[.##]",
									"###.##",
									"###[.###]",
									"###.###",
									"### #/#"});
			this.comboBoxFormat.Location = new System.Drawing.Point(116, 200);
			this.comboBoxFormat.Name = "comboBoxFormat";
			this.comboBoxFormat.Size = new System.Drawing.Size(88, 21);
			this.comboBoxFormat.TabIndex = 14;
			// 
			// comboBoxPrecision
			// 
			this.structuresExtender.SetAttributeName(this.comboBoxPrecision, "length_precision");
			this.structuresExtender.SetAttributeTypeName(this.comboBoxPrecision, "Integer");
			this.structuresExtender.SetBindPropertyName(this.comboBoxPrecision, "SelectedIndex");
			this.comboBoxPrecision.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxPrecision.FormattingEnabled = true;
			this.comboBoxPrecision.Items.AddRange(new object[] {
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
			this.comboBoxPrecision.Location = new System.Drawing.Point(309, 172);
			this.comboBoxPrecision.Name = "comboBoxPrecision";
			this.comboBoxPrecision.Size = new System.Drawing.Size(78, 21);
			this.comboBoxPrecision.TabIndex = 12;
			// 
			// comboBoxUnits
			// 
			this.structuresExtender.SetAttributeName(this.comboBoxUnits, "length_unit");
			this.structuresExtender.SetAttributeTypeName(this.comboBoxUnits, "Integer");
			this.structuresExtender.SetBindPropertyName(this.comboBoxUnits, "SelectedIndex");
			this.comboBoxUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxUnits.FormattingEnabled = true;
			this.comboBoxUnits.Items.AddRange(new object[] {
									"albl_Automatic",
									"albl_mm",
									"albl_cm",
									"albl_m",
									"albl_foot_inch",
									"albl_inch"});
			this.comboBoxUnits.Location = new System.Drawing.Point(116, 171);
			this.comboBoxUnits.Name = "comboBoxUnits";
			this.comboBoxUnits.Size = new System.Drawing.Size(88, 21);
			this.comboBoxUnits.TabIndex = 10;
			// 
			// lblMark1Precision
			// 
			this.structuresExtender.SetAttributeName(this.lblMark1Precision, null);
			this.structuresExtender.SetAttributeTypeName(this.lblMark1Precision, null);
			this.lblMark1Precision.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.lblMark1Precision, null);
			this.lblMark1Precision.Location = new System.Drawing.Point(210, 175);
			this.lblMark1Precision.Name = "lblMark1Precision";
			this.lblMark1Precision.Size = new System.Drawing.Size(72, 13);
			this.lblMark1Precision.TabIndex = 101;
			this.lblMark1Precision.Text = "albl_Precision";
			// 
			// lblFormat
			// 
			this.structuresExtender.SetAttributeName(this.lblFormat, null);
			this.structuresExtender.SetAttributeTypeName(this.lblFormat, null);
			this.lblFormat.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.lblFormat, null);
			this.lblFormat.Location = new System.Drawing.Point(30, 203);
			this.lblFormat.Name = "lblFormat";
			this.lblFormat.Size = new System.Drawing.Size(61, 13);
			this.lblFormat.TabIndex = 99;
			this.lblFormat.Text = "albl_Format";
			// 
			// labelUnits
			// 
			this.structuresExtender.SetAttributeName(this.labelUnits, null);
			this.structuresExtender.SetAttributeTypeName(this.labelUnits, null);
			this.labelUnits.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.labelUnits, null);
			this.labelUnits.Location = new System.Drawing.Point(27, 174);
			this.labelUnits.Name = "labelUnits";
			this.labelUnits.Size = new System.Drawing.Size(53, 13);
			this.labelUnits.TabIndex = 9;
			this.labelUnits.Text = "albl_Units";
			// 
			// checkBoxPostfixText
			// 
			this.structuresExtender.SetAttributeName(this.checkBoxPostfixText, "postfix_text");
			this.structuresExtender.SetAttributeTypeName(this.checkBoxPostfixText, null);
			this.checkBoxPostfixText.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.checkBoxPostfixText, null);
			this.structuresExtender.SetIsFilter(this.checkBoxPostfixText, true);
			this.checkBoxPostfixText.Location = new System.Drawing.Point(129, 80);
			this.checkBoxPostfixText.Name = "checkBoxPostfixText";
			this.checkBoxPostfixText.Size = new System.Drawing.Size(15, 14);
			this.checkBoxPostfixText.TabIndex = 5;
			this.checkBoxPostfixText.UseVisualStyleBackColor = true;
			// 
			// checkBoxPrefixText
			// 
			this.structuresExtender.SetAttributeName(this.checkBoxPrefixText, "prefix_text");
			this.structuresExtender.SetAttributeTypeName(this.checkBoxPrefixText, null);
			this.checkBoxPrefixText.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.checkBoxPrefixText, null);
			this.structuresExtender.SetIsFilter(this.checkBoxPrefixText, true);
			this.checkBoxPrefixText.Location = new System.Drawing.Point(129, 48);
			this.checkBoxPrefixText.Name = "checkBoxPrefixText";
			this.checkBoxPrefixText.Size = new System.Drawing.Size(15, 14);
			this.checkBoxPrefixText.TabIndex = 3;
			this.checkBoxPrefixText.UseVisualStyleBackColor = true;
			// 
			// labelPostfixText
			// 
			this.structuresExtender.SetAttributeName(this.labelPostfixText, null);
			this.structuresExtender.SetAttributeTypeName(this.labelPostfixText, null);
			this.labelPostfixText.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.labelPostfixText, null);
			this.labelPostfixText.Location = new System.Drawing.Point(14, 78);
			this.labelPostfixText.Name = "labelPostfixText";
			this.labelPostfixText.Size = new System.Drawing.Size(83, 13);
			this.labelPostfixText.TabIndex = 4;
			this.labelPostfixText.Text = "albl_Postfix_text";
			// 
			// labelPrefixText
			// 
			this.structuresExtender.SetAttributeName(this.labelPrefixText, null);
			this.structuresExtender.SetAttributeTypeName(this.labelPrefixText, null);
			this.labelPrefixText.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.labelPrefixText, null);
			this.labelPrefixText.Location = new System.Drawing.Point(14, 48);
			this.labelPrefixText.Name = "labelPrefixText";
			this.labelPrefixText.Size = new System.Drawing.Size(78, 13);
			this.labelPrefixText.TabIndex = 3;
			this.labelPrefixText.Text = "albl_Prefix_text";
			// 
			// comboBoxCrankingLength
			// 
			this.structuresExtender.SetAttributeName(this.comboBoxCrankingLength, "crank_length");
			this.structuresExtender.SetAttributeTypeName(this.comboBoxCrankingLength, "Integer");
			this.structuresExtender.SetBindPropertyName(this.comboBoxCrankingLength, "SelectedIndex");
			this.comboBoxCrankingLength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCrankingLength.FormattingEnabled = true;
			this.comboBoxCrankingLength.Items.AddRange(new object[] {
									"albl_Yes",
									"albl_No"});
			this.comboBoxCrankingLength.Location = new System.Drawing.Point(242, 15);
			this.comboBoxCrankingLength.Name = "comboBoxCrankingLength";
			this.comboBoxCrankingLength.Size = new System.Drawing.Size(66, 21);
			this.comboBoxCrankingLength.TabIndex = 2;
			this.comboBoxCrankingLength.SelectedIndexChanged += new System.EventHandler(this.ComboBoxCrankingLength_SelectedIndexChanged);
			// 
			// checkCrankingLenth
			// 
			this.structuresExtender.SetAttributeName(this.checkCrankingLenth, "crank_length");
			this.structuresExtender.SetAttributeTypeName(this.checkCrankingLenth, null);
			this.checkCrankingLenth.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.checkCrankingLenth, null);
			this.structuresExtender.SetIsFilter(this.checkCrankingLenth, true);
			this.checkCrankingLenth.Location = new System.Drawing.Point(221, 18);
			this.checkCrankingLenth.Name = "checkCrankingLenth";
			this.checkCrankingLenth.Size = new System.Drawing.Size(15, 14);
			this.checkCrankingLenth.TabIndex = 1;
			this.checkCrankingLenth.UseVisualStyleBackColor = true;
			// 
			// labelCrankinglength
			// 
			this.structuresExtender.SetAttributeName(this.labelCrankinglength, null);
			this.structuresExtender.SetAttributeTypeName(this.labelCrankinglength, null);
			this.labelCrankinglength.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.labelCrankinglength, null);
			this.labelCrankinglength.Location = new System.Drawing.Point(14, 19);
			this.labelCrankinglength.Name = "labelCrankinglength";
			this.labelCrankinglength.Size = new System.Drawing.Size(168, 13);
			this.labelCrankinglength.TabIndex = 0;
			this.labelCrankinglength.Text = "albl_Show_the_length_of_overlap";
			// 
			// saveLoad
			// 
			this.structuresExtender.SetAttributeName(this.saveLoad, null);
			this.structuresExtender.SetAttributeTypeName(this.saveLoad, null);
			this.saveLoad.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.structuresExtender.SetBindPropertyName(this.saveLoad, null);
			this.saveLoad.Dock = System.Windows.Forms.DockStyle.Top;
			this.saveLoad.HelpFileType = Tekla.Structures.Dialog.UIControls.SaveLoad.HelpFileTypeEnum.General;
			this.saveLoad.HelpKeyword = "ext_crankingofoverlappingrebars";
			this.saveLoad.HelpUrl = "";
			this.saveLoad.Location = new System.Drawing.Point(4, 4);
			this.saveLoad.Margin = new System.Windows.Forms.Padding(4);
			this.saveLoad.Name = "saveLoad";
			this.saveLoad.SaveAsText = "";
			this.saveLoad.Size = new System.Drawing.Size(694, 43);
			this.saveLoad.TabIndex = 1;
			this.saveLoad.UserDefinedHelpFilePath = null;
			// 
			// CrankingOfOverlappingRebarsForm
			// 
			this.structuresExtender.SetAttributeName(this, null);
			this.structuresExtender.SetAttributeTypeName(this, null);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.structuresExtender.SetBindPropertyName(this, null);
			this.ClientSize = new System.Drawing.Size(702, 399);
			this.Controls.Add(this.tableLayoutPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximumSize = new System.Drawing.Size(718, 437);
			this.Name = "CrankingOfOverlappingRebarsForm";
			this.Text = "albl_Cranking_of_overlapping_rebars";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.CrankingOfOverlappingRebarsFormHelpRequested);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Form_KeyPress);
			this.tableLayoutPanel.ResumeLayout(false);
			this.tabControl.ResumeLayout(false);
			this.settingsTabPage.ResumeLayout(false);
			this.settingsTabPage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxHooking)).EndInit();
			this.markTabPage.ResumeLayout(false);
			this.markTabPage.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Each value control shares its attribute name with a filter check box. Keep the two names
		/// identical when renaming an attribute.
		/// </summary>
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
		private Tekla.Structures.Dialog.UIControls.SaveLoad saveLoad;
		private Tekla.Structures.Dialog.UIControls.OkApplyModifyGetOnOffCancel okApplyModifyGetOnOffCancel;
		private System.Windows.Forms.HelpProvider helpProvider;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage settingsTabPage;
		private System.Windows.Forms.Label labelAddHookTo;
		private System.Windows.Forms.CheckBox checkBoxAddHookTo;
		private System.Windows.Forms.ComboBox rebarWithHookComboBox;
		private System.Windows.Forms.Label labelAngle;
		private System.Windows.Forms.CheckBox checkBoxAngle;
		private System.Windows.Forms.TextBox textBoxAngle;
		private System.Windows.Forms.CheckBox checkBoxSpace;
		/// <summary>
		/// Holds hook_space.
		/// </summary>
		private System.Windows.Forms.TextBox textBoxDimensionDistance;
		/// <summary>
		/// This is the filter check box for hook_height.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBoxNoteDistance;
		private System.Windows.Forms.TextBox textBoxHookHeight;
		private System.Windows.Forms.PictureBox pictureBoxHooking;
		private System.Windows.Forms.Label labelCreateHookAs;
		private System.Windows.Forms.CheckBox createHooksAsCheckBox;
		/// <summary>
		/// Bound by SelectedIndex, so the item order is the stored hook_type value.
		/// HookTypeComboBox_SelectedIndexChanged relies on indexes 2 to 9.
		/// </summary>
		private System.Windows.Forms.ComboBox hookTypeComboBox;
		private System.Windows.Forms.TextBox parameterMTextBox;
		private System.Windows.Forms.CheckBox parameterMCheckBox;
		private System.Windows.Forms.Label labelM;
		private System.Windows.Forms.TextBox parameterNTextBox;
		private System.Windows.Forms.CheckBox parameterNCheckBox;
		private System.Windows.Forms.Label labelN;
		private System.Windows.Forms.TextBox textBoxTolerance;
		private System.Windows.Forms.Label distanceToleranceLabel;
		private System.Windows.Forms.CheckBox checkBoxTolerance;
		/// <summary>
		/// SelectedIndex is stored as vert_dist_type and matches image 0 or 1 in
		/// verticalDistanceImageList.
		/// </summary>
		private Tekla.Structures.Dialog.UIControls.ImageListComboBox imageListComboBoxVerticalDistances;
		private System.Windows.Forms.ImageList verticalDistanceImageList;
		private System.Windows.Forms.CheckBox checkBoxDistanceType;
		private System.Windows.Forms.TabPage markTabPage;
		private System.Windows.Forms.CheckBox checkBoxPostfixText;
		private System.Windows.Forms.CheckBox checkBoxPrefixText;
		private System.Windows.Forms.Label labelPostfixText;
		private System.Windows.Forms.Label labelPrefixText;
		/// <summary>
		/// Index 0 is Yes, and ComboBoxCrankingLength_SelectedIndexChanged enables the mark
		/// controls only for it.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxCrankingLength;
		private System.Windows.Forms.CheckBox checkCrankingLenth;
		private System.Windows.Forms.Label labelCrankinglength;
		private System.Windows.Forms.CheckBox checkBoxFormat;
		private System.Windows.Forms.CheckBox checkBoxPrecision;
		private System.Windows.Forms.CheckBox checkBoxUnits;
		/// <summary>
		/// Format, precision and unit are stored as indexes, so inserting or reordering items
		/// changes what saved settings mean.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxFormat;
		private System.Windows.Forms.ComboBox comboBoxPrecision;
		private System.Windows.Forms.ComboBox comboBoxUnits;
		private System.Windows.Forms.Label lblMark1Precision;
		private System.Windows.Forms.Label lblFormat;
		private System.Windows.Forms.Label labelUnits;
		/// <summary>
		/// Bound by Text, so the file name itself is stored, not its position in the list.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxTextProperties;
		private System.Windows.Forms.CheckBox checkBoxTextProperties;
		private System.Windows.Forms.Label labelTextProperties;
		private System.Windows.Forms.TextBox textBoxPostfixText;
		private System.Windows.Forms.TextBox textBoxPrefixText;
	}
}
