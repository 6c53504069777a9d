using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Tekla.Structures.Dialog;
using Tekla.Structures.Dialog.UIControls;

namespace ReinforcementStirrups
{
	public class StirrupsAroundFourBarsFrom : PluginFormBase
	{
		public StirrupsAroundFourBarsFrom()
        {
			this.InitializeComponent();
			InitializeDistanceUnitDecimals();
            saveLoad.HelpKeyword = "ext_stirrups_around_four_bars";
            this.Icon = Tekla.Structures.Dialog.Properties.Resources.ts_icon;
		}

		private void okApplyModifyGetOnOffCancel_ApplyClicked(object sender, EventArgs e)
		{
			this.Apply();
		}

		private void okApplyModifyGetOnOffCancel_CancelClicked(object sender, EventArgs e)
		{
			this.Close();
		}

		private void okApplyModifyGetOnOffCancel_GetClicked(object sender, EventArgs e)
		{
			this.Get();
		}

		private void okApplyModifyGetOnOffCancel_ModifyClicked(object sender, EventArgs e)
		{
			this.Modify();
		}

		private void okApplyModifyGetOnOffCancel_OkClicked(object sender, EventArgs e)
		{
			this.Apply();
			this.Close();
		}

		private void okApplyModifyGetOnOffCancel_OnOffClicked(object sender, EventArgs e)
		{
			this.ToggleSelection();
		}

		private void reinforcementCatalogBtn_SelectClicked(object sender, EventArgs e)
		{
			reinforcementCatalogBtn.SelectedRebarSize = this.GetAttributeValue<string>(sizeText);
			reinforcementCatalogBtn.SelectedRebarGrade = this.GetAttributeValue<string>(gradeText);
			reinforcementCatalogBtn.SelectedRebarBendingRadius = this.GetAttributeValue<double>(bendingRadiusText);
		}

		private void reinforcementCatalogBtn_SelectionDone(object sender, EventArgs e)
		{
			this.SetAttributeValue(sizeText, reinforcementCatalogBtn.SelectedRebarSize);
			this.SetAttributeValue(gradeText, reinforcementCatalogBtn.SelectedRebarGrade);
			this.SetAttributeValue(bendingRadiusText, reinforcementCatalogBtn.SelectedRebarBendingRadius);
		}

		private void onPlaneOffsetTypeCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			bool userDefined = onPlaneOffsetTypeCombo.SelectedIndex != 0;

			onPlaneOffsetCheck.Enabled = userDefined;
			onPlaneOffsetText.Enabled = userDefined;
			startOffsetCheck.Enabled = userDefined;
			startOffsetText.Enabled = userDefined;
			endOffsetCheck.Enabled = userDefined;
			endOffsetText.Enabled = userDefined;
		}

		private void StirrupsAroundFourBarsFrom_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			HelpViewer.DisplayHelpTopic(saveLoad.HelpKeyword);
		}

		protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StirrupsAroundFourBarsFrom));
			this.tabControl = new System.Windows.Forms.TabControl();
			this.pictureTabPage = new System.Windows.Forms.TabPage();
			this.offsetsGroupBox = new System.Windows.Forms.GroupBox();
			this.endOffsetText = new System.Windows.Forms.TextBox();
			this.endOffsetCheck = new System.Windows.Forms.CheckBox();
			this.startOffsetText = new System.Windows.Forms.TextBox();
			this.startOffsetCheck = new System.Windows.Forms.CheckBox();
			this.onPlaneOffsetTypeCombo = new System.Windows.Forms.ComboBox();
			this.onPlaneOffsetTypeCheck = new System.Windows.Forms.CheckBox();
			this.onPlaneOffsetCheck = new System.Windows.Forms.CheckBox();
			this.onPlaneOffsetText = new System.Windows.Forms.TextBox();
			this.stirrupTypeCheck = new System.Windows.Forms.CheckBox();
			this.stirrupTypeCombo = new Tekla.Structures.Dialog.UIControls.ImageListComboBox();
			this.stirrupTypesImageList = new System.Windows.Forms.ImageList(this.components);
			this.reinforcingTabPage = new System.Windows.Forms.TabPage();
			this.hooksGroup = new System.Windows.Forms.GroupBox();
			this.hookShapeEndCheck = new System.Windows.Forms.CheckBox();
			this.hookLengthEndCheck = new System.Windows.Forms.CheckBox();
			this.hookLengthEndText = new System.Windows.Forms.TextBox();
			this.hookLengthStartText = new System.Windows.Forms.TextBox();
			this.hookLengthStartCheck = new System.Windows.Forms.CheckBox();
			this.hookRadiusEndCheck = new System.Windows.Forms.CheckBox();
			this.hookRadiusEndText = new System.Windows.Forms.TextBox();
			this.hookRadiusStartText = new System.Windows.Forms.TextBox();
			this.hookRadiusStartCheck = new System.Windows.Forms.CheckBox();
			this.hookAngleEndCheck = new System.Windows.Forms.CheckBox();
			this.hookAngleEndText = new System.Windows.Forms.TextBox();
			this.hookShapeEndCombo = new Tekla.Structures.Dialog.UIControls.ImageListComboBox();
			this.hooksImageList = new System.Windows.Forms.ImageList(this.components);
			this.hookShapeStartCombo = new Tekla.Structures.Dialog.UIControls.ImageListComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.hookAngleStartText = new System.Windows.Forms.TextBox();
			this.hookAngleStartCheck = new System.Windows.Forms.CheckBox();
			this.hookShapeStartCheck = new System.Windows.Forms.CheckBox();
			this.rebarGroup = new System.Windows.Forms.GroupBox();
			this.classCheck = new System.Windows.Forms.CheckBox();
			this.classText = new System.Windows.Forms.TextBox();
			this.reinforcementCatalogBtn = new Tekla.Structures.Dialog.UIControls.ReinforcementCatalog();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.bendingRadiusCheck = new System.Windows.Forms.CheckBox();
			this.bendingRadiusText = new System.Windows.Forms.TextBox();
			this.gradeCheck = new System.Windows.Forms.CheckBox();
			this.gradeText = new System.Windows.Forms.TextBox();
			this.sizeCheck = new System.Windows.Forms.CheckBox();
			this.sizeText = new System.Windows.Forms.TextBox();
			this.nameCheck = new System.Windows.Forms.CheckBox();
			this.nameText = new System.Windows.Forms.TextBox();
			this.startNoCheck = new System.Windows.Forms.CheckBox();
			this.startNoText = new System.Windows.Forms.TextBox();
			this.prefixCheck = new System.Windows.Forms.CheckBox();
			this.prefixText = new System.Windows.Forms.TextBox();
			this.saveLoad = new Tekla.Structures.Dialog.UIControls.SaveLoad();
			this.okApplyModifyGetOnOffCancel = new Tekla.Structures.Dialog.UIControls.OkApplyModifyGetOnOffCancel();
			this.tabControl.SuspendLayout();
			this.pictureTabPage.SuspendLayout();
			this.offsetsGroupBox.SuspendLayout();
			this.reinforcingTabPage.SuspendLayout();
			this.hooksGroup.SuspendLayout();
			this.rebarGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.structuresExtender.SetAttributeName(this.tabControl, null);
			this.structuresExtender.SetAttributeTypeName(this.tabControl, null);
			this.structuresExtender.SetBindPropertyName(this.tabControl, null);
			this.tabControl.Controls.Add(this.pictureTabPage);
			this.tabControl.Controls.Add(this.reinforcingTabPage);
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(0, 43);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(525, 411);
			this.tabControl.TabIndex = 5;
			// 
			// pictureTabPage
			// 
			this.structuresExtender.SetAttributeName(this.pictureTabPage, null);
			this.structuresExtender.SetAttributeTypeName(this.pictureTabPage, null);
			this.structuresExtender.SetBindPropertyName(this.pictureTabPage, null);
			this.pictureTabPage.Controls.Add(this.offsetsGroupBox);
			this.pictureTabPage.Controls.Add(this.stirrupTypeCheck);
			this.pictureTabPage.Controls.Add(this.stirrupTypeCombo);
			this.pictureTabPage.Location = new System.Drawing.Point(4, 22);
			this.pictureTabPage.Name = "pictureTabPage";
			this.pictureTabPage.Size = new System.Drawing.Size(517, 385);
			this.pictureTabPage.TabIndex = 1;
			this.pictureTabPage.Text = "Parameters";
			this.pictureTabPage.UseVisualStyleBackColor = true;
			// 
			// offsetsGroupBox
			// 
			this.offsetsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.structuresExtender.SetAttributeName(this.offsetsGroupBox, null);
			this.structuresExtender.SetAttributeTypeName(this.offsetsGroupBox, null);
			this.structuresExtender.SetBindPropertyName(this.offsetsGroupBox, null);
			this.offsetsGroupBox.Controls.Add(this.endOffsetText);
			this.offsetsGroupBox.Controls.Add(this.endOffsetCheck);
			this.offsetsGroupBox.Controls.Add(this.startOffsetText);
			this.offsetsGroupBox.Controls.Add(this.startOffsetCheck);
			this.offsetsGroupBox.Controls.Add(this.onPlaneOffsetTypeCombo);
			this.offsetsGroupBox.Controls.Add(this.onPlaneOffsetTypeCheck);
			this.offsetsGroupBox.Controls.Add(this.onPlaneOffsetCheck);
			this.offsetsGroupBox.Controls.Add(this.onPlaneOffsetText);
			this.offsetsGroupBox.Location = new System.Drawing.Point(9, 227);
			this.offsetsGroupBox.Name = "offsetsGroupBox";
			this.offsetsGroupBox.Size = new System.Drawing.Size(499, 141);
			this.offsetsGroupBox.TabIndex = 38;
			this.offsetsGroupBox.TabStop = false;
			this.offsetsGroupBox.Text = "Offsets";
			// 
			// endOffsetText
			// 
			this.structuresExtender.SetAttributeName(this.endOffsetText, "EndOffset");
			this.structuresExtender.SetAttributeTypeName(this.endOffsetText, "Distance");
			this.structuresExtender.SetBindPropertyName(this.endOffsetText, "Text");
			this.endOffsetText.Location = new System.Drawing.Point(146, 106);
			this.endOffsetText.Name = "endOffsetText";
			this.endOffsetText.Size = new System.Drawing.Size(128, 20);
			this.endOffsetText.TabIndex = 48;
			// 
			// endOffsetCheck
			// 
			this.structuresExtender.SetAttributeName(this.endOffsetCheck, "EndOffset");
			this.structuresExtender.SetAttributeTypeName(this.endOffsetCheck, null);
			this.endOffsetCheck.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.endOffsetCheck, null);
			this.structuresExtender.SetIsFilter(this.endOffsetCheck, true);
			this.endOffsetCheck.Location = new System.Drawing.Point(27, 108);
			this.endOffsetCheck.Name = "endOffsetCheck";
			this.endOffsetCheck.Size = new System.Drawing.Size(45, 17);
			this.endOffsetCheck.TabIndex = 47;
			this.endOffsetCheck.Text = "End";
			this.endOffsetCheck.UseVisualStyleBackColor = true;
			// 
			// startOffsetText
			// 
			this.structuresExtender.SetAttributeName(this.startOffsetText, "StartOffset");
			this.structuresExtender.SetAttributeTypeName(this.startOffsetText, "Distance");
			this.structuresExtender.SetBindPropertyName(this.startOffsetText, "Text");
			this.startOffsetText.Location = new System.Drawing.Point(146, 80);
			this.startOffsetText.Name = "startOffsetText";
			this.startOffsetText.Size = new System.Drawing.Size(128, 20);
			this.startOffsetText.TabIndex = 46;
			// 
			// startOffsetCheck
			// 
			this.structuresExtender.SetAttributeName(this.startOffsetCheck, "StartOffset");
			this.structuresExtender.SetAttributeTypeName(this.startOffsetCheck, null);
			this.startOffsetCheck.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.startOffsetCheck, null);
			this.structuresExtender.SetIsFilter(this.startOffsetCheck, true);
			this.startOffsetCheck.Location = new System.Drawing.Point(27, 82);
			this.startOffsetCheck.Name = "startOffsetCheck";
			this.startOffsetCheck.Size = new System.Drawing.Size(48, 17);
			this.startOffsetCheck.TabIndex = 45;
			this.startOffsetCheck.Text = "Start";
			this.startOffsetCheck.UseVisualStyleBackColor = true;
			// 
			// onPlaneOffsetTypeCombo
			// 
			this.structuresExtender.SetAttributeName(this.onPlaneOffsetTypeCombo, "OnPlaneOffsetType");
			this.structuresExtender.SetAttributeTypeName(this.onPlaneOffsetTypeCombo, "Integer");
			this.structuresExtender.SetBindPropertyName(this.onPlaneOffsetTypeCombo, "SelectedIndex");
			this.onPlaneOffsetTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.onPlaneOffsetTypeCombo.FormattingEnabled = true;
			this.onPlaneOffsetTypeCombo.Items.AddRange(new object[] {
            "Auto",
            "User defined"});
			this.onPlaneOffsetTypeCombo.Location = new System.Drawing.Point(146, 27);
			this.onPlaneOffsetTypeCombo.Name = "onPlaneOffsetTypeCombo";
			this.onPlaneOffsetTypeCombo.Size = new System.Drawing.Size(125, 21);
			this.onPlaneOffsetTypeCombo.TabIndex = 15;
			this.onPlaneOffsetTypeCombo.SelectedIndexChanged += new System.EventHandler(this.onPlaneOffsetTypeCombo_SelectedIndexChanged);
			// 
			// onPlaneOffsetTypeCheck
			// 
			this.structuresExtender.SetAttributeName(this.onPlaneOffsetTypeCheck, "OnPlaneOffsetType");
			this.structuresExtender.SetAttributeTypeName(this.onPlaneOffsetTypeCheck, null);
			this.onPlaneOffsetTypeCheck.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.onPlaneOffsetTypeCheck, null);
			this.structuresExtender.SetIsFilter(this.onPlaneOffsetTypeCheck, true);
			this.onPlaneOffsetTypeCheck.Location = new System.Drawing.Point(27, 27);
			this.onPlaneOffsetTypeCheck.Name = "onPlaneOffsetTypeCheck";
			this.onPlaneOffsetTypeCheck.Size = new System.Drawing.Size(50, 17);
			this.onPlaneOffsetTypeCheck.TabIndex = 14;
			this.onPlaneOffsetTypeCheck.Text = "Type";
			this.onPlaneOffsetTypeCheck.UseVisualStyleBackColor = true;
			// 
			// onPlaneOffsetCheck
			// 
			this.structuresExtender.SetAttributeName(this.onPlaneOffsetCheck, "OnPlaneOffsets");
			this.structuresExtender.SetAttributeTypeName(this.onPlaneOffsetCheck, null);
			this.onPlaneOffsetCheck.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.onPlaneOffsetCheck, null);
			this.structuresExtender.SetIsFilter(this.onPlaneOffsetCheck, true);
			this.onPlaneOffsetCheck.Location = new System.Drawing.Point(27, 56);
			this.onPlaneOffsetCheck.Name = "onPlaneOffsetCheck";
			this.onPlaneOffsetCheck.Size = new System.Drawing.Size(69, 17);
			this.onPlaneOffsetCheck.TabIndex = 13;
			this.onPlaneOffsetCheck.Text = "On plane";
			this.onPlaneOffsetCheck.UseVisualStyleBackColor = true;
			// 
			// onPlaneOffsetText
			// 
			this.structuresExtender.SetAttributeName(this.onPlaneOffsetText, "OnPlaneOffsets");
			this.structuresExtender.SetAttributeTypeName(this.onPlaneOffsetText, "DistanceList");
			this.structuresExtender.SetBindPropertyName(this.onPlaneOffsetText, "Text");
			this.onPlaneOffsetText.Location = new System.Drawing.Point(146, 54);
			this.onPlaneOffsetText.Name = "onPlaneOffsetText";
			this.onPlaneOffsetText.Size = new System.Drawing.Size(321, 20);
			this.onPlaneOffsetText.TabIndex = 12;
			// 
			// stirrupTypeCheck
			// 
			this.structuresExtender.SetAttributeName(this.stirrupTypeCheck, "StirrupType");
			this.structuresExtender.SetAttributeTypeName(this.stirrupTypeCheck, null);
			this.stirrupTypeCheck.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.stirrupTypeCheck, null);
			this.structuresExtender.SetIsFilter(this.stirrupTypeCheck, true);
			this.stirrupTypeCheck.Location = new System.Drawing.Point(26, 24);
			this.stirrupTypeCheck.Name = "stirrupTypeCheck";
			this.stirrupTypeCheck.Size = new System.Drawing.Size(79, 17);
			this.stirrupTypeCheck.TabIndex = 37;
			this.stirrupTypeCheck.Text = "Stirrup type";
			this.stirrupTypeCheck.UseVisualStyleBackColor = true;
			// 
			// stirrupTypeCombo
			// 
			this.structuresExtender.SetAttributeName(this.stirrupTypeCombo, "StirrupType");
			this.structuresExtender.SetAttributeTypeName(this.stirrupTypeCombo, "Integer");
			this.stirrupTypeCombo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.stirrupTypeCombo.BackColor = System.Drawing.Color.Transparent;
			this.stirrupTypeCombo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.structuresExtender.SetBindPropertyName(this.stirrupTypeCombo, "SelectedIndex");
			this.stirrupTypeCombo.DefaultValue = "";
			this.stirrupTypeCombo.HoverColor = System.Drawing.Color.DodgerBlue;
			this.stirrupTypeCombo.ImageList = this.stirrupTypesImageList;
			this.stirrupTypeCombo.Location = new System.Drawing.Point(131, 24);
			this.stirrupTypeCombo.MaximumSize = new System.Drawing.Size(5000, 5000);
			this.stirrupTypeCombo.MinimumSize = new System.Drawing.Size(228, 195);
			this.stirrupTypeCombo.Name = "stirrupTypeCombo";
			this.stirrupTypeCombo.SelectedIndex = 0;
			this.stirrupTypeCombo.SelectedItem = ((object)(resources.GetObject("stirrupTypeCombo.SelectedItem")));
			this.stirrupTypeCombo.Size = new System.Drawing.Size(228, 195);
			this.stirrupTypeCombo.TabIndex = 36;
			this.stirrupTypeCombo.ToolTipText = "";
			// 
			// stirrupTypesImageList
			// 
			this.stirrupTypesImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("stirrupTypesImageList.ImageStream")));
			this.stirrupTypesImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.stirrupTypesImageList.Images.SetKeyName(0, "4BarStirrups_Type1.bmp");
			this.stirrupTypesImageList.Images.SetKeyName(1, "4BarStirrups_Type2.bmp");
			this.stirrupTypesImageList.Images.SetKeyName(2, "4BarStirrups_Type3.bmp");
			// 
			// reinforcingTabPage
			// 
			this.structuresExtender.SetAttributeName(this.reinforcingTabPage, null);
			this.structuresExtender.SetAttributeTypeName(this.reinforcingTabPage, null);
			this.structuresExtender.SetBindPropertyName(this.reinforcingTabPage, null);
			this.reinforcingTabPage.Controls.Add(this.hooksGroup);
			this.reinforcingTabPage.Controls.Add(this.rebarGroup);
			this.reinforcingTabPage.Location = new System.Drawing.Point(4, 22);
			this.reinforcingTabPage.Name = "reinforcingTabPage";
			this.reinforcingTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.reinforcingTabPage.Size = new System.Drawing.Size(517, 385);
			this.reinforcingTabPage.TabIndex = 0;
			this.reinforcingTabPage.Text = "Reinforcement";
			this.reinforcingTabPage.UseVisualStyleBackColor = true;
			// 
			// hooksGroup
			// 
			this.structuresExtender.SetAttributeName(this.hooksGroup, null);
			this.structuresExtender.SetAttributeTypeName(this.hooksGroup, null);
			this.structuresExtender.SetBindPropertyName(this.hooksGroup, null);
			this.hooksGroup.Controls.Add(this.hookShapeEndCheck);
			this.hooksGroup.Controls.Add(this.hookLengthEndCheck);
			this.hooksGroup.Controls.Add(this.hookLengthEndText);
			this.hooksGroup.Controls.Add(this.hookLengthStartText);
			this.hooksGroup.Controls.Add(this.hookLengthStartCheck);
			this.hooksGroup.Controls.Add(this.hookRadiusEndCheck);
			this.hooksGroup.Controls.Add(this.hookRadiusEndText);
			this.hooksGroup.Controls.Add(this.hookRadiusStartText);
			this.hooksGroup.Controls.Add(this.hookRadiusStartCheck);
			this.hooksGroup.Controls.Add(this.hookAngleEndCheck);
			this.hooksGroup.Controls.Add(this.hookAngleEndText);
			this.hooksGroup.Controls.Add(this.hookShapeEndCombo);
			this.hooksGroup.Controls.Add(this.hookShapeStartCombo);
			this.hooksGroup.Controls.Add(this.label2);
			this.hooksGroup.Controls.Add(this.label1);
			this.hooksGroup.Controls.Add(this.hookAngleStartText);
			this.hooksGroup.Controls.Add(this.hookAngleStartCheck);
			this.hooksGroup.Controls.Add(this.hookShapeStartCheck);
			this.hooksGroup.Location = new System.Drawing.Point(9, 210);
			this.hooksGroup.Name = "hooksGroup";
			this.hooksGroup.Size = new System.Drawing.Size(499, 166);
			this.hooksGroup.TabIndex = 4;
			this.hooksGroup.TabStop = false;
			this.hooksGroup.Text = "Hooks";
			// 
			// hookShapeEndCheck
			// 
			this.structuresExtender.SetAttributeName(this.hookShapeEndCheck, "HookShapeEnd");
			this.structuresExtender.SetAttributeTypeName(this.hookShapeEndCheck, null);
			this.hookShapeEndCheck.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.hookShapeEndCheck, null);
			this.structuresExtender.SetIsFilter(this.hookShapeEndCheck, true);
			this.hookShapeEndCheck.Location = new System.Drawing.Point(256, 48);
			this.hookShapeEndCheck.Name = "hookShapeEndCheck";
			this.hookShapeEndCheck.Size = new System.Drawing.Size(15, 14);
			this.hookShapeEndCheck.TabIndex = 47;
			this.hookShapeEndCheck.UseVisualStyleBackColor = true;
			// 
			// hookLengthEndCheck
			// 
			this.structuresExtender.SetAttributeName(this.hookLengthEndCheck, "HookLengthEnd");
			this.structuresExtender.SetAttributeTypeName(this.hookLengthEndCheck, null);
			this.hookLengthEndCheck.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.hookLengthEndCheck, null);
			this.structuresExtender.SetIsFilter(this.hookLengthEndCheck, true);
			this.hookLengthEndCheck.Location = new System.Drawing.Point(256, 128);
			this.hookLengthEndCheck.Name = "hookLengthEndCheck";
			this.hookLengthEndCheck.Size = new System.Drawing.Size(15, 14);
			this.hookLengthEndCheck.TabIndex = 46;
			this.hookLengthEndCheck.UseVisualStyleBackColor = true;
			// 
			// hookLengthEndText
			// 
			this.structuresExtender.SetAttributeName(this.hookLengthEndText, "HookLengthEnd");
			this.structuresExtender.SetAttributeTypeName(this.hookLengthEndText, "Distance");
			this.structuresExtender.SetBindPropertyName(this.hookLengthEndText, "Text");
			this.hookLengthEndText.Location = new System.Drawing.Point(276, 126);
			this.hookLengthEndText.Name = "hookLengthEndText";
			this.hookLengthEndText.Size = new System.Drawing.Size(128, 20);
			this.hookLengthEndText.TabIndex = 45;
			// 
			// hookLengthStartText
			// 
			this.structuresExtender.SetAttributeName(this.hookLengthStartText, "HookLengthStart");
			this.structuresExtender.SetAttributeTypeName(this.hookLengthStartText, "Distance");
			this.structuresExtender.SetBindPropertyName(this.hookLengthStartText, "Text");
			this.hookLengthStartText.Location = new System.Drawing.Point(100, 126);
			this.hookLengthStartText.Name = "hookLengthStartText";
			this.hookLengthStartText.Size = new System.Drawing.Size(128, 20);
			this.hookLengthStartText.TabIndex = 44;
			// 
			// hookLengthStartCheck
			// 
			this.structuresExtender.SetAttributeName(this.hookLengthStartCheck, "HookLengthStart");
			this.structuresExtender.SetAttributeTypeName(this.hookLengthStartCheck, null);
			this.hookLengthStartCheck.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.hookLengthStartCheck, null);
			this.structuresExtender.SetIsFilter(this.hookLengthStartCheck, true);
			this.hookLengthStartCheck.Location = new System.Drawing.Point(27, 128);
			this.hookLengthStartCheck.Name = "hookLengthStartCheck";
			this.hookLengthStartCheck.Size = new System.Drawing.Size(59, 17);
			this.hookLengthStartCheck.TabIndex = 43;
			this.hookLengthStartCheck.Text = "Length";
			this.hookLengthStartCheck.UseVisualStyleBackColor = true;
			// 
			// hookRadiusEndCheck
			// 
			this.structuresExtender.SetAttributeName(this.hookRadiusEndCheck, "HookRadiusEnd");
			this.structuresExtender.SetAttributeTypeName(this.hookRadiusEndCheck, null);
			this.hookRadiusEndCheck.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.hookRadiusEndCheck, null);
			this.structuresExtender.SetIsFilter(this.hookRadiusEndCheck, true);
			this.hookRadiusEndCheck.Location = new System.Drawing.Point(256, 102);
			this.hookRadiusEndCheck.Name = "hookRadiusEndCheck";
			this.hookRadiusEndCheck.Size = new System.Drawing.Size(15, 14);
			this.hookRadiusEndCheck.TabIndex = 42;
			this.hookRadiusEndCheck.UseVisualStyleBackColor = true;
			// 
			// hookRadiusEndText
			// 
			this.structuresExtender.SetAttributeName(this.hookRadiusEndText, "HookRadiusEnd");
			this.structuresExtender.SetAttributeTypeName(this.hookRadiusEndText, "Distance");
			this.structuresExtender.SetBindPropertyName(this.hookRadiusEndText, "Text");
			this.hookRadiusEndText.Location = new System.Drawing.Point(276, 100);
			this.hookRadiusEndText.Name = "hookRadiusEndText";
			this.hookRadiusEndText.Size = new System.Drawing.Size(128, 20);
			this.hookRadiusEndText.TabIndex = 41;
			// 
			// hookRadiusStartText
			// 
			this.structuresExtender.SetAttributeName(this.hookRadiusStartText, "HookRadiusStart");
			this.structuresExtender.SetAttributeTypeName(this.hookRadiusStartText, "Distance");
			this.structuresExtender.SetBindPropertyName(this.hookRadiusStartText, "Text");
			this.hookRadiusStartText.Location = new System.Drawing.Point(100, 100);
			this.hookRadiusStartText.Name = "hookRadiusStartText";
			this.hookRadiusStartText.Size = new System.Drawing.Size(128, 20);
			this.hookRadiusStartText.TabIndex = 40;
			// 
			// hookRadiusStartCheck
			// 
			this.structuresExtender.SetAttributeName(this.hookRadiusStartCheck, "HookRadiusStart");
			this.structuresExtender.SetAttributeTypeName(this.hookRadiusStartCheck, null);
			this.hookRadiusStartCheck.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.hookRadiusStartCheck, null);
			this.structuresExtender.SetIsFilter(this.hookRadiusStartCheck, true);
			this.hookRadiusStartCheck.Location = new System.Drawing.Point(27, 102);
			this.hookRadiusStartCheck.Name = "hookRadiusStartCheck";
			this.hookRadiusStartCheck.Size = new System.Drawing.Size(59, 17);
			this.hookRadiusStartCheck.TabIndex = 39;
			this.hookRadiusStartCheck.Text = "Radius";
			this.hookRadiusStartCheck.UseVisualStyleBackColor = true;
			// 
			// hookAngleEndCheck
			// 
			this.structuresExtender.SetAttributeName(this.hookAngleEndCheck, "HookAngleEnd");
			this.structuresExtender.SetAttributeTypeName(this.hookAngleEndCheck, null);
			this.hookAngleEndCheck.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.hookAngleEndCheck, null);
			this.structuresExtender.SetIsFilter(this.hookAngleEndCheck, true);
			this.hookAngleEndCheck.Location = new System.Drawing.Point(256, 76);
			this.hookAngleEndCheck.Name = "hookAngleEndCheck";
			this.hookAngleEndCheck.Size = new System.Drawing.Size(15, 14);
			this.hookAngleEndCheck.TabIndex = 38;
			this.hookAngleEndCheck.UseVisualStyleBackColor = true;
			// 
			// hookAngleEndText
			// 
			this.structuresExtender.SetAttributeName(this.hookAngleEndText, "HookAngleEnd");
			this.structuresExtender.SetAttributeTypeName(this.hookAngleEndText, "Double");
			this.structuresExtender.SetBindPropertyName(this.hookAngleEndText, "Text");
			this.hookAngleEndText.Location = new System.Drawing.Point(276, 74);
			this.hookAngleEndText.Name = "hookAngleEndText";
			this.hookAngleEndText.Size = new System.Drawing.Size(128, 20);
			this.hookAngleEndText.TabIndex = 37;
			// 
			// hookShapeEndCombo
			// 
			this.structuresExtender.SetAttributeName(this.hookShapeEndCombo, "HookShapeEnd");
			this.structuresExtender.SetAttributeTypeName(this.hookShapeEndCombo, "Integer");
			this.hookShapeEndCombo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.hookShapeEndCombo.BackColor = System.Drawing.Color.Transparent;
			this.hookShapeEndCombo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.structuresExtender.SetBindPropertyName(this.hookShapeEndCombo, "SelectedIndex");
			this.hookShapeEndCombo.DefaultValue = "";
			this.hookShapeEndCombo.HoverColor = System.Drawing.Color.DodgerBlue;
			this.hookShapeEndCombo.ImageList = this.hooksImageList;
			this.hookShapeEndCombo.Location = new System.Drawing.Point(276, 42);
			this.hookShapeEndCombo.MaximumSize = new System.Drawing.Size(5000, 5000);
			this.hookShapeEndCombo.MinimumSize = new System.Drawing.Size(60, 26);
			this.hookShapeEndCombo.Name = "hookShapeEndCombo";
			this.hookShapeEndCombo.SelectedIndex = 0;
			this.hookShapeEndCombo.SelectedItem = ((object)(resources.GetObject("hookShapeEndCombo.SelectedItem")));
			this.hookShapeEndCombo.Size = new System.Drawing.Size(60, 26);
			this.hookShapeEndCombo.TabIndex = 36;
			this.hookShapeEndCombo.ToolTipText = "";
			// 
			// hooksImageList
			// 
			this.hooksImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("hooksImageList.ImageStream")));
			this.hooksImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.hooksImageList.Images.SetKeyName(0, "HK00.png");
			this.hooksImageList.Images.SetKeyName(1, "HK11.png");
			this.hooksImageList.Images.SetKeyName(2, "HK22.png");
			this.hooksImageList.Images.SetKeyName(3, "HK33.png");
			this.hooksImageList.Images.SetKeyName(4, "HK44.png");
			// 
			// hookShapeStartCombo
			// 
			this.structuresExtender.SetAttributeName(this.hookShapeStartCombo, "HookShapeStart");
			this.structuresExtender.SetAttributeTypeName(this.hookShapeStartCombo, "Integer");
			this.hookShapeStartCombo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.hookShapeStartCombo.BackColor = System.Drawing.Color.Transparent;
			this.hookShapeStartCombo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.structuresExtender.SetBindPropertyName(this.hookShapeStartCombo, "SelectedIndex");
			this.hookShapeStartCombo.DefaultValue = "";
			this.hookShapeStartCombo.HoverColor = System.Drawing.Color.DodgerBlue;
			this.hookShapeStartCombo.ImageList = this.hooksImageList;
			this.hookShapeStartCombo.Location = new System.Drawing.Point(100, 42);
			this.hookShapeStartCombo.MaximumSize = new System.Drawing.Size(5000, 5000);
			this.hookShapeStartCombo.MinimumSize = new System.Drawing.Size(60, 26);
			this.hookShapeStartCombo.Name = "hookShapeStartCombo";
			this.hookShapeStartCombo.SelectedIndex = 0;
			this.hookShapeStartCombo.SelectedItem = ((object)(resources.GetObject("hookShapeStartCombo.SelectedItem")));
			this.hookShapeStartCombo.Size = new System.Drawing.Size(60, 26);
			this.hookShapeStartCombo.TabIndex = 35;
			this.hookShapeStartCombo.ToolTipText = "";
			// 
			// label2
			// 
			this.structuresExtender.SetAttributeName(this.label2, null);
			this.structuresExtender.SetAttributeTypeName(this.label2, null);
			this.label2.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.label2, null);
			this.label2.Location = new System.Drawing.Point(273, 18);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(26, 13);
			this.label2.TabIndex = 6;
			this.label2.Text = "End";
			// 
			// label1
			// 
			this.structuresExtender.SetAttributeName(this.label1, null);
			this.structuresExtender.SetAttributeTypeName(this.label1, null);
			this.label1.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.label1, null);
			this.label1.Location = new System.Drawing.Point(100, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(29, 13);
			this.label1.TabIndex = 5;
			this.label1.Text = "Start";
			// 
			// hookAngleStartText
			// 
			this.structuresExtender.SetAttributeName(this.hookAngleStartText, "HookAngleStart");
			this.structuresExtender.SetAttributeTypeName(this.hookAngleStartText, "Double");
			this.structuresExtender.SetBindPropertyName(this.hookAngleStartText, "Text");
			this.hookAngleStartText.Location = new System.Drawing.Point(100, 74);
			this.hookAngleStartText.Name = "hookAngleStartText";
			this.hookAngleStartText.Size = new System.Drawing.Size(128, 20);
			this.hookAngleStartText.TabIndex = 4;
			// 
			// hookAngleStartCheck
			// 
			this.structuresExtender.SetAttributeName(this.hookAngleStartCheck, "HookAngleStart");
			this.structuresExtender.SetAttributeTypeName(this.hookAngleStartCheck, null);
			this.hookAngleStartCheck.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.hookAngleStartCheck, null);
			this.structuresExtender.SetIsFilter(this.hookAngleStartCheck, true);
			this.hookAngleStartCheck.Location = new System.Drawing.Point(27, 76);
			this.hookAngleStartCheck.Name = "hookAngleStartCheck";
			this.hookAngleStartCheck.Size = new System.Drawing.Size(53, 17);
			this.hookAngleStartCheck.TabIndex = 3;
			this.hookAngleStartCheck.Text = "Angle";
			this.hookAngleStartCheck.UseVisualStyleBackColor = true;
			// 
			// hookShapeStartCheck
			// 
			this.structuresExtender.SetAttributeName(this.hookShapeStartCheck, "HookShapeStart");
			this.structuresExtender.SetAttributeTypeName(this.hookShapeStartCheck, null);
			this.hookShapeStartCheck.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.hookShapeStartCheck, null);
			this.structuresExtender.SetIsFilter(this.hookShapeStartCheck, true);
			this.hookShapeStartCheck.Location = new System.Drawing.Point(27, 45);
			this.hookShapeStartCheck.Name = "hookShapeStartCheck";
			this.hookShapeStartCheck.Size = new System.Drawing.Size(57, 17);
			this.hookShapeStartCheck.TabIndex = 2;
			this.hookShapeStartCheck.Text = "Shape";
			this.hookShapeStartCheck.UseVisualStyleBackColor = true;
			// 
			// rebarGroup
			// 
			this.rebarGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.structuresExtender.SetAttributeName(this.rebarGroup, null);
			this.structuresExtender.SetAttributeTypeName(this.rebarGroup, null);
			this.structuresExtender.SetBindPropertyName(this.rebarGroup, null);
			this.rebarGroup.Controls.Add(this.classCheck);
			this.rebarGroup.Controls.Add(this.classText);
			this.rebarGroup.Controls.Add(this.reinforcementCatalogBtn);
			this.rebarGroup.Controls.Add(this.groupBox1);
			this.rebarGroup.Controls.Add(this.bendingRadiusCheck);
			this.rebarGroup.Controls.Add(this.bendingRadiusText);
			this.rebarGroup.Controls.Add(this.gradeCheck);
			this.rebarGroup.Controls.Add(this.gradeText);
			this.rebarGroup.Controls.Add(this.sizeCheck);
			this.rebarGroup.Controls.Add(this.sizeText);
			this.rebarGroup.Controls.Add(this.nameCheck);
			this.rebarGroup.Controls.Add(this.nameText);
			this.rebarGroup.Controls.Add(this.startNoCheck);
			this.rebarGroup.Controls.Add(this.startNoText);
			this.rebarGroup.Controls.Add(this.prefixCheck);
			this.rebarGroup.Controls.Add(this.prefixText);
			this.rebarGroup.Location = new System.Drawing.Point(9, 15);
			this.rebarGroup.Name = "rebarGroup";
			this.rebarGroup.Size = new System.Drawing.Size(499, 187);
			this.rebarGroup.TabIndex = 3;
			this.rebarGroup.TabStop = false;
			this.rebarGroup.Text = "Rebar";
			// 
			// classCheck
			// 
			this.structuresExtender.SetAttributeName(this.classCheck, "StirrupClass");
			this.structuresExtender.SetAttributeTypeName(this.classCheck, null);
			this.classCheck.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.classCheck, null);
			this.structuresExtender.SetIsFilter(this.classCheck, true);
			this.classCheck.Location = new System.Drawing.Point(27, 155);
			this.classCheck.Name = "classCheck";
			this.classCheck.Size = new System.Drawing.Size(51, 17);
			this.classCheck.TabIndex = 15;
			this.classCheck.Text = "Class";
			this.classCheck.UseVisualStyleBackColor = true;
			// 
			// classText
			// 
			this.structuresExtender.SetAttributeName(this.classText, "StirrupClass");
			this.structuresExtender.SetAttributeTypeName(this.classText, "Integer");
			this.structuresExtender.SetBindPropertyName(this.classText, "Text");
			this.classText.Location = new System.Drawing.Point(146, 153);
			this.classText.Name = "classText";
			this.classText.Size = new System.Drawing.Size(241, 20);
			this.classText.TabIndex = 14;
			// 
			// reinforcementCatalogBtn
			// 
			this.structuresExtender.SetAttributeName(this.reinforcementCatalogBtn, null);
			this.structuresExtender.SetAttributeTypeName(this.reinforcementCatalogBtn, null);
			this.reinforcementCatalogBtn.BackColor = System.Drawing.Color.Transparent;
			this.structuresExtender.SetBindPropertyName(this.reinforcementCatalogBtn, null);
			this.reinforcementCatalogBtn.Location = new System.Drawing.Point(399, 100);
			this.reinforcementCatalogBtn.Name = "reinforcementCatalogBtn";
			this.reinforcementCatalogBtn.SelectedRebarBendingRadius = 0D;
			this.reinforcementCatalogBtn.SelectedRebarGrade = "";
			this.reinforcementCatalogBtn.SelectedRebarSize = "";
			this.reinforcementCatalogBtn.Size = new System.Drawing.Size(68, 23);
			this.reinforcementCatalogBtn.TabIndex = 13;
			this.reinforcementCatalogBtn.SelectClicked += new System.EventHandler(this.reinforcementCatalogBtn_SelectClicked);
			this.reinforcementCatalogBtn.SelectionDone += new System.EventHandler(this.reinforcementCatalogBtn_SelectionDone);
			// 
			// groupBox1
			// 
			this.structuresExtender.SetAttributeName(this.groupBox1, null);
			this.structuresExtender.SetAttributeTypeName(this.groupBox1, null);
			this.structuresExtender.SetBindPropertyName(this.groupBox1, null);
			this.groupBox1.Location = new System.Drawing.Point(392, 68);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(2, 82);
			this.groupBox1.TabIndex = 12;
			this.groupBox1.TabStop = false;
			// 
			// bendingRadiusCheck
			// 
			this.structuresExtender.SetAttributeName(this.bendingRadiusCheck, "BendingRadius");
			this.structuresExtender.SetAttributeTypeName(this.bendingRadiusCheck, null);
			this.bendingRadiusCheck.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.bendingRadiusCheck, null);
			this.structuresExtender.SetIsFilter(this.bendingRadiusCheck, true);
			this.bendingRadiusCheck.Location = new System.Drawing.Point(27, 129);
			this.bendingRadiusCheck.Name = "bendingRadiusCheck";
			this.bendingRadiusCheck.Size = new System.Drawing.Size(96, 17);
			this.bendingRadiusCheck.TabIndex = 11;
			this.bendingRadiusCheck.Text = "Bending radius";
			this.bendingRadiusCheck.UseVisualStyleBackColor = true;
			// 
			// bendingRadiusText
			// 
			this.structuresExtender.SetAttributeName(this.bendingRadiusText, "BendingRadius");
			this.structuresExtender.SetAttributeTypeName(this.bendingRadiusText, "Distance");
			this.structuresExtender.SetBindPropertyName(this.bendingRadiusText, "Text");
			this.bendingRadiusText.Location = new System.Drawing.Point(146, 127);
			this.bendingRadiusText.Name = "bendingRadiusText";
			this.bendingRadiusText.Size = new System.Drawing.Size(241, 20);
			this.bendingRadiusText.TabIndex = 10;
			// 
			// gradeCheck
			// 
			this.structuresExtender.SetAttributeName(this.gradeCheck, "StirrupGrade");
			this.structuresExtender.SetAttributeTypeName(this.gradeCheck, null);
			this.gradeCheck.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.gradeCheck, null);
			this.structuresExtender.SetIsFilter(this.gradeCheck, true);
			this.gradeCheck.Location = new System.Drawing.Point(27, 103);
			this.gradeCheck.Name = "gradeCheck";
			this.gradeCheck.Size = new System.Drawing.Size(55, 17);
			this.gradeCheck.TabIndex = 9;
			this.gradeCheck.Text = "Grade";
			this.gradeCheck.UseVisualStyleBackColor = true;
			// 
			// gradeText
			// 
			this.structuresExtender.SetAttributeName(this.gradeText, "StirrupGrade");
			this.structuresExtender.SetAttributeTypeName(this.gradeText, "String");
			this.structuresExtender.SetBindPropertyName(this.gradeText, "Text");
			this.gradeText.Location = new System.Drawing.Point(146, 101);
			this.gradeText.Name = "gradeText";
			this.gradeText.Size = new System.Drawing.Size(241, 20);
			this.gradeText.TabIndex = 8;
			// 
			// sizeCheck
			// 
			this.structuresExtender.SetAttributeName(this.sizeCheck, "StirrupSize");
			this.structuresExtender.SetAttributeTypeName(this.sizeCheck, null);
			this.sizeCheck.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.sizeCheck, null);
			this.structuresExtender.SetIsFilter(this.sizeCheck, true);
			this.sizeCheck.Location = new System.Drawing.Point(27, 77);
			this.sizeCheck.Name = "sizeCheck";
			this.sizeCheck.Size = new System.Drawing.Size(46, 17);
			this.sizeCheck.TabIndex = 7;
			this.sizeCheck.Text = "Size";
			this.sizeCheck.UseVisualStyleBackColor = true;
			// 
			// sizeText
			// 
			this.structuresExtender.SetAttributeName(this.sizeText, "StirrupSize");
			this.structuresExtender.SetAttributeTypeName(this.sizeText, "String");
			this.structuresExtender.SetBindPropertyName(this.sizeText, "Text");
			this.sizeText.Location = new System.Drawing.Point(146, 75);
			this.sizeText.Name = "sizeText";
			this.sizeText.Size = new System.Drawing.Size(241, 20);
			this.sizeText.TabIndex = 6;
			// 
			// nameCheck
			// 
			this.structuresExtender.SetAttributeName(this.nameCheck, "StirrupName");
			this.structuresExtender.SetAttributeTypeName(this.nameCheck, null);
			this.nameCheck.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.nameCheck, null);
			this.structuresExtender.SetIsFilter(this.nameCheck, true);
			this.nameCheck.Location = new System.Drawing.Point(27, 51);
			this.nameCheck.Name = "nameCheck";
			this.nameCheck.Size = new System.Drawing.Size(54, 17);
			this.nameCheck.TabIndex = 5;
			this.nameCheck.Text = "Name";
			this.nameCheck.UseVisualStyleBackColor = true;
			// 
			// nameText
			// 
			this.structuresExtender.SetAttributeName(this.nameText, "StirrupName");
			this.structuresExtender.SetAttributeTypeName(this.nameText, "String");
			this.structuresExtender.SetBindPropertyName(this.nameText, "Text");
			this.nameText.Location = new System.Drawing.Point(146, 49);
			this.nameText.Name = "nameText";
			this.nameText.Size = new System.Drawing.Size(241, 20);
			this.nameText.TabIndex = 4;
			// 
			// startNoCheck
			// 
			this.structuresExtender.SetAttributeName(this.startNoCheck, "StirrupStartNo");
			this.structuresExtender.SetAttributeTypeName(this.startNoCheck, null);
			this.startNoCheck.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.startNoCheck, null);
			this.structuresExtender.SetIsFilter(this.startNoCheck, true);
			this.startNoCheck.Location = new System.Drawing.Point(271, 25);
			this.startNoCheck.Name = "startNoCheck";
			this.startNoCheck.Size = new System.Drawing.Size(65, 17);
			this.startNoCheck.TabIndex = 3;
			this.startNoCheck.Text = "Start No";
			this.startNoCheck.UseVisualStyleBackColor = true;
			// 
			// startNoText
			// 
			this.structuresExtender.SetAttributeName(this.startNoText, "StirrupStartNo");
			this.structuresExtender.SetAttributeTypeName(this.startNoText, "Integer");
			this.structuresExtender.SetBindPropertyName(this.startNoText, "Text");
			this.startNoText.Location = new System.Drawing.Point(339, 23);
			this.startNoText.Name = "startNoText";
			this.startNoText.Size = new System.Drawing.Size(48, 20);
			this.startNoText.TabIndex = 2;
			// 
			// prefixCheck
			// 
			this.structuresExtender.SetAttributeName(this.prefixCheck, "StirrupPrefix");
			this.structuresExtender.SetAttributeTypeName(this.prefixCheck, null);
			this.prefixCheck.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.prefixCheck, null);
			this.structuresExtender.SetIsFilter(this.prefixCheck, true);
			this.prefixCheck.Location = new System.Drawing.Point(27, 25);
			this.prefixCheck.Name = "prefixCheck";
			this.prefixCheck.Size = new System.Drawing.Size(52, 17);
			this.prefixCheck.TabIndex = 1;
			this.prefixCheck.Text = "Prefix";
			this.prefixCheck.UseVisualStyleBackColor = true;
			// 
			// prefixText
			// 
			this.structuresExtender.SetAttributeName(this.prefixText, "StirrupPrefix");
			this.structuresExtender.SetAttributeTypeName(this.prefixText, "String");
			this.structuresExtender.SetBindPropertyName(this.prefixText, "Text");
			this.prefixText.Location = new System.Drawing.Point(146, 23);
			this.prefixText.Name = "prefixText";
			this.prefixText.Size = new System.Drawing.Size(100, 20);
			this.prefixText.TabIndex = 0;
			// 
			// saveLoad
			// 
			this.structuresExtender.SetAttributeName(this.saveLoad, null);
			this.structuresExtender.SetAttributeTypeName(this.saveLoad, null);
			this.saveLoad.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.structuresExtender.SetBindPropertyName(this.saveLoad, null);
			this.saveLoad.Dock = System.Windows.Forms.DockStyle.Top;
			this.saveLoad.HelpFileType = Tekla.Structures.Dialog.UIControls.SaveLoad.HelpFileTypeEnum.General;
			this.saveLoad.HelpKeyword = "";
			this.saveLoad.HelpUrl = "";
			this.saveLoad.Location = new System.Drawing.Point(0, 0);
			this.saveLoad.Name = "saveLoad";
			this.saveLoad.SaveAsText = "";
			this.saveLoad.Size = new System.Drawing.Size(525, 43);
			this.saveLoad.TabIndex = 4;
			this.saveLoad.UserDefinedHelpFilePath = null;
			// 
			// okApplyModifyGetOnOffCancel
			// 
			this.structuresExtender.SetAttributeName(this.okApplyModifyGetOnOffCancel, null);
			this.structuresExtender.SetAttributeTypeName(this.okApplyModifyGetOnOffCancel, null);
			this.structuresExtender.SetBindPropertyName(this.okApplyModifyGetOnOffCancel, null);
			this.okApplyModifyGetOnOffCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.okApplyModifyGetOnOffCancel.Location = new System.Drawing.Point(0, 454);
			this.okApplyModifyGetOnOffCancel.Name = "okApplyModifyGetOnOffCancel";
			this.okApplyModifyGetOnOffCancel.Size = new System.Drawing.Size(525, 29);
			this.okApplyModifyGetOnOffCancel.TabIndex = 3;
			this.okApplyModifyGetOnOffCancel.OkClicked += new System.EventHandler(this.okApplyModifyGetOnOffCancel_OkClicked);
			this.okApplyModifyGetOnOffCancel.ApplyClicked += new System.EventHandler(this.okApplyModifyGetOnOffCancel_ApplyClicked);
			this.okApplyModifyGetOnOffCancel.ModifyClicked += new System.EventHandler(this.okApplyModifyGetOnOffCancel_ModifyClicked);
			this.okApplyModifyGetOnOffCancel.GetClicked += new System.EventHandler(this.okApplyModifyGetOnOffCancel_GetClicked);
			this.okApplyModifyGetOnOffCancel.OnOffClicked += new System.EventHandler(this.okApplyModifyGetOnOffCancel_OnOffClicked);
			this.okApplyModifyGetOnOffCancel.CancelClicked += new System.EventHandler(this.okApplyModifyGetOnOffCancel_CancelClicked);
			// 
			// StirrupsAroundFourBarsFrom
			// 
			this.structuresExtender.SetAttributeName(this, null);
			this.structuresExtender.SetAttributeTypeName(this, null);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.structuresExtender.SetBindPropertyName(this, null);
			this.ClientSize = new System.Drawing.Size(525, 483);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.saveLoad);
			this.Controls.Add(this.okApplyModifyGetOnOffCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.Name = "StirrupsAroundFourBarsFrom";
			this.Text = "Stirrups around four bars";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.StirrupsAroundFourBarsFrom_HelpRequested);
			this.tabControl.ResumeLayout(false);
			this.pictureTabPage.ResumeLayout(false);
			this.pictureTabPage.PerformLayout();
			this.offsetsGroupBox.ResumeLayout(false);
			this.offsetsGroupBox.PerformLayout();
			this.reinforcingTabPage.ResumeLayout(false);
			this.hooksGroup.ResumeLayout(false);
			this.hooksGroup.PerformLayout();
			this.rebarGroup.ResumeLayout(false);
			this.rebarGroup.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		private System.ComponentModel.IContainer components;
		private OkApplyModifyGetOnOffCancel okApplyModifyGetOnOffCancel;
		private SaveLoad saveLoad;
		private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage reinforcingTabPage;
        private ImageList hooksImageList;
        private System.Windows.Forms.TabPage pictureTabPage;
        private System.Windows.Forms.CheckBox stirrupTypeCheck;
        private ImageListComboBox stirrupTypeCombo;
        private ImageList stirrupTypesImageList;
        private GroupBox hooksGroup;
        private CheckBox hookShapeEndCheck;
        private CheckBox hookLengthEndCheck;
        private TextBox hookLengthEndText;
        private TextBox hookLengthStartText;
        private CheckBox hookLengthStartCheck;
        private CheckBox hookRadiusEndCheck;
        private TextBox hookRadiusEndText;
        private TextBox hookRadiusStartText;
        private CheckBox hookRadiusStartCheck;
        private CheckBox hookAngleEndCheck;
        private TextBox hookAngleEndText;
        private ImageListComboBox hookShapeEndCombo;
        private ImageListComboBox hookShapeStartCombo;
        private Label label2;
        private Label label1;
        private TextBox hookAngleStartText;
        private CheckBox hookAngleStartCheck;
        private CheckBox hookShapeStartCheck;
        private GroupBox rebarGroup;
        private CheckBox classCheck;
        private TextBox classText;
        private ReinforcementCatalog reinforcementCatalogBtn;
        private GroupBox groupBox1;
        private CheckBox bendingRadiusCheck;
        private TextBox bendingRadiusText;
        private CheckBox gradeCheck;
        private TextBox gradeText;
        private CheckBox sizeCheck;
        private TextBox sizeText;
        private CheckBox nameCheck;
        private TextBox nameText;
        private CheckBox startNoCheck;
        private TextBox startNoText;
        private CheckBox prefixCheck;
        private TextBox prefixText;
		private GroupBox offsetsGroupBox;
		private TextBox endOffsetText;
		private CheckBox endOffsetCheck;
		private TextBox startOffsetText;
		private CheckBox startOffsetCheck;
		private ComboBox onPlaneOffsetTypeCombo;
		private CheckBox onPlaneOffsetTypeCheck;
		private CheckBox onPlaneOffsetCheck;
		private TextBox onPlaneOffsetText;
	}
}
