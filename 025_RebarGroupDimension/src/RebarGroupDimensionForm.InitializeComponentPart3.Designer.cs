using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Tekla.Structures.Dialog;

namespace RebarGroupDimension
{
	public partial class RebarGroupDimensionForm : PluginFormBase
	{
		
		void InitializeComponentPart3()
		{
			System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(RebarGroupDimensionForm));
			//
			// butRemoveExtraMarkBehind
			//
			this.butRemoveExtraMarkBehind.Size = new System.Drawing.Size(27, 23);
			this.butRemoveExtraMarkBehind.TabIndex = 299;
			this.butRemoveExtraMarkBehind.UseVisualStyleBackColor = true;
			this.butRemoveExtraMarkBehind.Click += new System.EventHandler(this.ButtonRemoveExtraMarkBehindClick);
			// 
			// butAddExtraMarkBehind
			// 
			this.structuresExtender.SetAttributeName(this.butAddExtraMarkBehind, null);
			this.structuresExtender.SetAttributeTypeName(this.butAddExtraMarkBehind, null);
			this.structuresExtender.SetBindPropertyName(this.butAddExtraMarkBehind, null);
			this.butAddExtraMarkBehind.Image = ((System.Drawing.Image)(resources.GetObject("butAddExtraMarkBehind.Image")));
			this.butAddExtraMarkBehind.Location = new System.Drawing.Point(157, 262);
			this.butAddExtraMarkBehind.Name = "butAddExtraMarkBehind";
			this.butAddExtraMarkBehind.Size = new System.Drawing.Size(27, 23);
			this.butAddExtraMarkBehind.TabIndex = 298;
			this.butAddExtraMarkBehind.UseVisualStyleBackColor = true;
			this.butAddExtraMarkBehind.Click += new System.EventHandler(this.ButtonAddExtraMarkBehindClick);
			// 
			// butDownExtraMarkFront
			// 
			this.structuresExtender.SetAttributeName(this.butDownExtraMarkFront, null);
			this.structuresExtender.SetAttributeTypeName(this.butDownExtraMarkFront, null);
			this.structuresExtender.SetBindPropertyName(this.butDownExtraMarkFront, null);
			this.butDownExtraMarkFront.Image = ((System.Drawing.Image)(resources.GetObject("butDownExtraMarkFront.Image")));
			this.butDownExtraMarkFront.Location = new System.Drawing.Point(327, 112);
			this.butDownExtraMarkFront.Name = "butDownExtraMarkFront";
			this.butDownExtraMarkFront.Size = new System.Drawing.Size(27, 23);
			this.butDownExtraMarkFront.TabIndex = 297;
			this.butDownExtraMarkFront.UseVisualStyleBackColor = true;
			this.butDownExtraMarkFront.Click += new System.EventHandler(this.ButtonDownExtraMarkFrontClick);
			// 
			// butUpExtraMarkFront
			// 
			this.structuresExtender.SetAttributeName(this.butUpExtraMarkFront, null);
			this.structuresExtender.SetAttributeTypeName(this.butUpExtraMarkFront, null);
			this.structuresExtender.SetBindPropertyName(this.butUpExtraMarkFront, null);
			this.butUpExtraMarkFront.Image = ((System.Drawing.Image)(resources.GetObject("butUpExtraMarkFront.Image")));
			this.butUpExtraMarkFront.Location = new System.Drawing.Point(327, 83);
			this.butUpExtraMarkFront.Name = "butUpExtraMarkFront";
			this.butUpExtraMarkFront.Size = new System.Drawing.Size(27, 23);
			this.butUpExtraMarkFront.TabIndex = 296;
			this.butUpExtraMarkFront.UseVisualStyleBackColor = true;
			this.butUpExtraMarkFront.Click += new System.EventHandler(this.ButtonUpExtraMarkFrontClick);
			// 
			// butRemoveExtraMarkFront
			// 
			this.structuresExtender.SetAttributeName(this.butRemoveExtraMarkFront, null);
			this.structuresExtender.SetAttributeTypeName(this.butRemoveExtraMarkFront, null);
			this.structuresExtender.SetBindPropertyName(this.butRemoveExtraMarkFront, null);
			this.butRemoveExtraMarkFront.Image = ((System.Drawing.Image)(resources.GetObject("butRemoveExtraMarkFront.Image")));
			this.butRemoveExtraMarkFront.Location = new System.Drawing.Point(157, 113);
			this.butRemoveExtraMarkFront.Name = "butRemoveExtraMarkFront";
			this.butRemoveExtraMarkFront.Size = new System.Drawing.Size(27, 23);
			this.butRemoveExtraMarkFront.TabIndex = 295;
			this.butRemoveExtraMarkFront.UseVisualStyleBackColor = true;
			this.butRemoveExtraMarkFront.Click += new System.EventHandler(this.ButtonRemoveExtraMarkFrontClick);
			// 
			// butAddExtraMarkFront
			// 
			this.structuresExtender.SetAttributeName(this.butAddExtraMarkFront, null);
			this.structuresExtender.SetAttributeTypeName(this.butAddExtraMarkFront, null);
			this.structuresExtender.SetBindPropertyName(this.butAddExtraMarkFront, null);
			this.butAddExtraMarkFront.Image = ((System.Drawing.Image)(resources.GetObject("butAddExtraMarkFront.Image")));
			this.butAddExtraMarkFront.Location = new System.Drawing.Point(157, 83);
			this.butAddExtraMarkFront.Name = "butAddExtraMarkFront";
			this.butAddExtraMarkFront.Size = new System.Drawing.Size(27, 23);
			this.butAddExtraMarkFront.TabIndex = 294;
			this.butAddExtraMarkFront.UseVisualStyleBackColor = true;
			this.butAddExtraMarkFront.Click += new System.EventHandler(this.ButtonAddExtraMarkFrontClick);
			// 
			// listBoxExtraMarksBehindRight
			// 
			this.structuresExtender.SetAttributeName(this.listBoxExtraMarksBehindRight, null);
			this.structuresExtender.SetAttributeTypeName(this.listBoxExtraMarksBehindRight, null);
			this.structuresExtender.SetBindPropertyName(this.listBoxExtraMarksBehindRight, null);
			this.listBoxExtraMarksBehindRight.FormattingEnabled = true;
			this.listBoxExtraMarksBehindRight.Location = new System.Drawing.Point(196, 237);
			this.listBoxExtraMarksBehindRight.Name = "listBoxExtraMarksBehindRight";
			this.listBoxExtraMarksBehindRight.Size = new System.Drawing.Size(120, 108);
			this.listBoxExtraMarksBehindRight.TabIndex = 293;
			this.listBoxExtraMarksBehindRight.SelectedIndexChanged += new System.EventHandler(this.ListBoxExtraMarksBehindRightSelectedIndexChanged);
			// 
			// listBoxExtraMarksBehindLeft
			// 
			this.structuresExtender.SetAttributeName(this.listBoxExtraMarksBehindLeft, null);
			this.structuresExtender.SetAttributeTypeName(this.listBoxExtraMarksBehindLeft, null);
			this.structuresExtender.SetBindPropertyName(this.listBoxExtraMarksBehindLeft, null);
			this.listBoxExtraMarksBehindLeft.FormattingEnabled = true;
			this.listBoxExtraMarksBehindLeft.Location = new System.Drawing.Point(31, 237);
			this.listBoxExtraMarksBehindLeft.Name = "listBoxExtraMarksBehindLeft";
			this.listBoxExtraMarksBehindLeft.Size = new System.Drawing.Size(120, 108);
			this.listBoxExtraMarksBehindLeft.TabIndex = 292;
			// 
			// listBoxExtraMarksFrontRight
			// 
			this.structuresExtender.SetAttributeName(this.listBoxExtraMarksFrontRight, null);
			this.structuresExtender.SetAttributeTypeName(this.listBoxExtraMarksFrontRight, null);
			this.structuresExtender.SetBindPropertyName(this.listBoxExtraMarksFrontRight, null);
			this.listBoxExtraMarksFrontRight.FormattingEnabled = true;
			this.listBoxExtraMarksFrontRight.Location = new System.Drawing.Point(201, 61);
			this.listBoxExtraMarksFrontRight.Name = "listBoxExtraMarksFrontRight";
			this.listBoxExtraMarksFrontRight.Size = new System.Drawing.Size(120, 108);
			this.listBoxExtraMarksFrontRight.TabIndex = 291;
			this.listBoxExtraMarksFrontRight.SelectedIndexChanged += new System.EventHandler(this.ListBoxExtraMarksFrontRightSelectedIndexChanged);
			// 
			// listBoxExtraMarksFrontLeft
			// 
			this.structuresExtender.SetAttributeName(this.listBoxExtraMarksFrontLeft, null);
			this.structuresExtender.SetAttributeTypeName(this.listBoxExtraMarksFrontLeft, null);
			this.structuresExtender.SetBindPropertyName(this.listBoxExtraMarksFrontLeft, null);
			this.listBoxExtraMarksFrontLeft.FormattingEnabled = true;
			this.listBoxExtraMarksFrontLeft.Location = new System.Drawing.Point(28, 61);
			this.listBoxExtraMarksFrontLeft.Name = "listBoxExtraMarksFrontLeft";
			this.listBoxExtraMarksFrontLeft.Size = new System.Drawing.Size(120, 108);
			this.listBoxExtraMarksFrontLeft.TabIndex = 290;
			// 
			// extraMarksFronElementsLabel
			// 
			this.structuresExtender.SetAttributeName(this.extraMarksFronElementsLabel, null);
			this.structuresExtender.SetAttributeTypeName(this.extraMarksFronElementsLabel, null);
			this.extraMarksFronElementsLabel.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.extraMarksFronElementsLabel, null);
			this.extraMarksFronElementsLabel.Location = new System.Drawing.Point(200, 44);
			this.extraMarksFronElementsLabel.Name = "extraMarksFronElementsLabel";
			this.extraMarksFronElementsLabel.Size = new System.Drawing.Size(115, 13);
			this.extraMarksFronElementsLabel.TabIndex = 289;
			this.extraMarksFronElementsLabel.Text = "albl_Elements_in_mark";
			// 
			// extraMarksFrontAvailableElementsLabel
			// 
			this.structuresExtender.SetAttributeName(this.extraMarksFrontAvailableElementsLabel, null);
			this.structuresExtender.SetAttributeTypeName(this.extraMarksFrontAvailableElementsLabel, null);
			this.extraMarksFrontAvailableElementsLabel.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.extraMarksFrontAvailableElementsLabel, null);
			this.extraMarksFrontAvailableElementsLabel.Location = new System.Drawing.Point(28, 44);
			this.extraMarksFrontAvailableElementsLabel.Name = "extraMarksFrontAvailableElementsLabel";
			this.extraMarksFrontAvailableElementsLabel.Size = new System.Drawing.Size(120, 13);
			this.extraMarksFrontAvailableElementsLabel.TabIndex = 288;
			this.extraMarksFrontAvailableElementsLabel.Text = "albl_Available_elements";
			// 
			// checkBox3
			// 
			this.structuresExtender.SetAttributeName(this.checkBox3, "em_b_markType");
			this.structuresExtender.SetAttributeTypeName(this.checkBox3, null);
			this.checkBox3.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.checkBox3, null);
			this.structuresExtender.SetIsFilter(this.checkBox3, true);
			this.checkBox3.Location = new System.Drawing.Point(406, 392);
			this.checkBox3.Name = "checkBox3";
			this.checkBox3.Size = new System.Drawing.Size(15, 14);
			this.checkBox3.TabIndex = 287;
			this.checkBox3.UseVisualStyleBackColor = true;
			// 
			// extraMarksParamaterC2_ComboBox
			// 
			this.structuresExtender.SetAttributeName(this.extraMarksParamaterC2_ComboBox, "em_parameterC2");
			this.structuresExtender.SetAttributeTypeName(this.extraMarksParamaterC2_ComboBox, "Distance");
			this.structuresExtender.SetBindPropertyName(this.extraMarksParamaterC2_ComboBox, null);
			this.extraMarksParamaterC2_ComboBox.Location = new System.Drawing.Point(650, 397);
			this.extraMarksParamaterC2_ComboBox.Name = "extraMarksParamaterC2_ComboBox";
			this.extraMarksParamaterC2_ComboBox.Size = new System.Drawing.Size(60, 20);
			this.extraMarksParamaterC2_ComboBox.TabIndex = 286;
			// 
			// extraMarksParamaterC2_CheckBox
			// 
			this.structuresExtender.SetAttributeName(this.extraMarksParamaterC2_CheckBox, "em_parameterC2");
			this.structuresExtender.SetAttributeTypeName(this.extraMarksParamaterC2_CheckBox, null);
			this.extraMarksParamaterC2_CheckBox.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.extraMarksParamaterC2_CheckBox, null);
			this.structuresExtender.SetIsFilter(this.extraMarksParamaterC2_CheckBox, true);
			this.extraMarksParamaterC2_CheckBox.Location = new System.Drawing.Point(629, 400);
			this.extraMarksParamaterC2_CheckBox.Name = "extraMarksParamaterC2_CheckBox";
			this.extraMarksParamaterC2_CheckBox.Size = new System.Drawing.Size(15, 14);
			this.extraMarksParamaterC2_CheckBox.TabIndex = 285;
			this.extraMarksParamaterC2_CheckBox.UseVisualStyleBackColor = true;
			// 
			// checkBox2
			// 
			this.structuresExtender.SetAttributeName(this.checkBox2, "em_f_markType");
			this.structuresExtender.SetAttributeTypeName(this.checkBox2, null);
			this.checkBox2.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.checkBox2, null);
			this.structuresExtender.SetIsFilter(this.checkBox2, true);
			this.checkBox2.Location = new System.Drawing.Point(164, 392);
			this.checkBox2.Name = "checkBox2";
			this.checkBox2.Size = new System.Drawing.Size(15, 14);
			this.checkBox2.TabIndex = 284;
			this.checkBox2.UseVisualStyleBackColor = true;
			// 
			// extraMarksParamaterC1_ComboBox
			// 
			this.structuresExtender.SetAttributeName(this.extraMarksParamaterC1_ComboBox, "em_parameterC1");
			this.structuresExtender.SetAttributeTypeName(this.extraMarksParamaterC1_ComboBox, "Distance");
			this.structuresExtender.SetBindPropertyName(this.extraMarksParamaterC1_ComboBox, null);
			this.extraMarksParamaterC1_ComboBox.Location = new System.Drawing.Point(70, 448);
			this.extraMarksParamaterC1_ComboBox.Name = "extraMarksParamaterC1_ComboBox";
			this.extraMarksParamaterC1_ComboBox.Size = new System.Drawing.Size(60, 20);
			this.extraMarksParamaterC1_ComboBox.TabIndex = 283;
			// 
			// extraMarksParamaterC1_CheckBox
			// 
			this.structuresExtender.SetAttributeName(this.extraMarksParamaterC1_CheckBox, "em_parameterC1");
			this.structuresExtender.SetAttributeTypeName(this.extraMarksParamaterC1_CheckBox, null);
			this.extraMarksParamaterC1_CheckBox.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.extraMarksParamaterC1_CheckBox, null);
			this.structuresExtender.SetIsFilter(this.extraMarksParamaterC1_CheckBox, true);
			this.extraMarksParamaterC1_CheckBox.Location = new System.Drawing.Point(49, 451);
			this.extraMarksParamaterC1_CheckBox.Name = "extraMarksParamaterC1_CheckBox";
			this.extraMarksParamaterC1_CheckBox.Size = new System.Drawing.Size(15, 14);
			this.extraMarksParamaterC1_CheckBox.TabIndex = 282;
			this.extraMarksParamaterC1_CheckBox.UseVisualStyleBackColor = true;
			// 
			// labelparamC1
			// 
			this.structuresExtender.SetAttributeName(this.labelparamC1, null);
			this.structuresExtender.SetAttributeTypeName(this.labelparamC1, null);
			this.labelparamC1.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.labelparamC1, null);
			this.labelparamC1.Location = new System.Drawing.Point(30, 450);
			this.labelparamC1.Name = "labelparamC1";
			this.labelparamC1.Size = new System.Drawing.Size(19, 13);
			this.labelparamC1.TabIndex = 281;
			this.labelparamC1.Text = "c1";
			// 
			// extraMarksParamaterB_ComboBox
			// 
			this.structuresExtender.SetAttributeName(this.extraMarksParamaterB_ComboBox, "em_parameterB");
			this.structuresExtender.SetAttributeTypeName(this.extraMarksParamaterB_ComboBox, "Distance");
			this.structuresExtender.SetBindPropertyName(this.extraMarksParamaterB_ComboBox, null);
			this.extraMarksParamaterB_ComboBox.Location = new System.Drawing.Point(70, 422);
			this.extraMarksParamaterB_ComboBox.Name = "extraMarksParamaterB_ComboBox";
			this.extraMarksParamaterB_ComboBox.Size = new System.Drawing.Size(60, 20);
			this.extraMarksParamaterB_ComboBox.TabIndex = 280;
			// 
			// extraMarksParamaterB_CheckBox
			// 
			this.structuresExtender.SetAttributeName(this.extraMarksParamaterB_CheckBox, "em_parameterB");
			this.structuresExtender.SetAttributeTypeName(this.extraMarksParamaterB_CheckBox, null);
			this.extraMarksParamaterB_CheckBox.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.extraMarksParamaterB_CheckBox, null);
			this.structuresExtender.SetIsFilter(this.extraMarksParamaterB_CheckBox, true);
			this.extraMarksParamaterB_CheckBox.Location = new System.Drawing.Point(49, 425);
			this.extraMarksParamaterB_CheckBox.Name = "extraMarksParamaterB_CheckBox";
			this.extraMarksParamaterB_CheckBox.Size = new System.Drawing.Size(15, 14);
			this.extraMarksParamaterB_CheckBox.TabIndex = 279;
			this.extraMarksParamaterB_CheckBox.UseVisualStyleBackColor = true;
			// 
			// labelParamB
			// 
			this.structuresExtender.SetAttributeName(this.labelParamB, null);
			this.structuresExtender.SetAttributeTypeName(this.labelParamB, null);
			this.labelParamB.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.labelParamB, null);
			this.labelParamB.Location = new System.Drawing.Point(31, 424);
			this.labelParamB.Name = "labelParamB";
			this.labelParamB.Size = new System.Drawing.Size(13, 13);
			this.labelParamB.TabIndex = 278;
			this.labelParamB.Text = "b";
			// 
			// extraMarksParamaterA_ChomboBox
			// 
			this.structuresExtender.SetAttributeName(this.extraMarksParamaterA_ChomboBox, "em_parameterA");
			this.structuresExtender.SetAttributeTypeName(this.extraMarksParamaterA_ChomboBox, "Distance");
			this.structuresExtender.SetBindPropertyName(this.extraMarksParamaterA_ChomboBox, null);
			this.extraMarksParamaterA_ChomboBox.Location = new System.Drawing.Point(70, 396);
			this.extraMarksParamaterA_ChomboBox.Name = "extraMarksParamaterA_ChomboBox";
			this.extraMarksParamaterA_ChomboBox.Size = new System.Drawing.Size(60, 20);
			this.extraMarksParamaterA_ChomboBox.TabIndex = 277;
			// 
			// extraMarksParamaterA_CheckBox
			// 
			this.structuresExtender.SetAttributeName(this.extraMarksParamaterA_CheckBox, "em_parameterA");
			this.structuresExtender.SetAttributeTypeName(this.extraMarksParamaterA_CheckBox, null);
			this.extraMarksParamaterA_CheckBox.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.extraMarksParamaterA_CheckBox, null);
			this.structuresExtender.SetIsFilter(this.extraMarksParamaterA_CheckBox, true);
			this.extraMarksParamaterA_CheckBox.Location = new System.Drawing.Point(49, 399);
			this.extraMarksParamaterA_CheckBox.Name = "extraMarksParamaterA_CheckBox";
			this.extraMarksParamaterA_CheckBox.Size = new System.Drawing.Size(15, 14);
			this.extraMarksParamaterA_CheckBox.TabIndex = 276;
			this.extraMarksParamaterA_CheckBox.UseVisualStyleBackColor = true;
			// 
			// labelParamA
			// 
			this.structuresExtender.SetAttributeName(this.labelParamA, null);
			this.structuresExtender.SetAttributeTypeName(this.labelParamA, null);
			this.labelParamA.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.labelParamA, null);
			this.labelParamA.Location = new System.Drawing.Point(31, 398);
			this.labelParamA.Name = "labelParamA";
			this.labelParamA.Size = new System.Drawing.Size(13, 13);
			this.labelParamA.TabIndex = 275;
			this.labelParamA.Text = "a";
			// 
			// cBoxExtraMarkBehindLength1
			// 
			this.structuresExtender.SetAttributeName(this.cBoxExtraMarkBehindLength1, null);
			this.structuresExtender.SetAttributeTypeName(this.cBoxExtraMarkBehindLength1, null);
			this.structuresExtender.SetBindPropertyName(this.cBoxExtraMarkBehindLength1, null);
			this.cBoxExtraMarkBehindLength1.FormattingEnabled = true;
			this.cBoxExtraMarkBehindLength1.Items.AddRange(new object[] {
									"albl_Sum_values_A_B_C",
									"albl_Sum_segm_rebar_axis",
									"albl_Length_template_ed"});
			this.cBoxExtraMarkBehindLength1.Location = new System.Drawing.Point(613, 345);
			this.cBoxExtraMarkBehindLength1.Name = "cBoxExtraMarkBehindLength1";
			this.cBoxExtraMarkBehindLength1.Size = new System.Drawing.Size(121, 21);
			this.cBoxExtraMarkBehindLength1.TabIndex = 274;
			this.cBoxExtraMarkBehindLength1.Visible = false;
			this.cBoxExtraMarkBehindLength1.SelectedIndexChanged += new System.EventHandler(this.ComboBoxExtraMarkBehindLength1SelectedIndexChanged);
			// 
			// cBoxExtraMarkBehindLength2
			// 
			this.structuresExtender.SetAttributeName(this.cBoxExtraMarkBehindLength2, null);
			this.structuresExtender.SetAttributeTypeName(this.cBoxExtraMarkBehindLength2, null);
			this.structuresExtender.SetBindPropertyName(this.cBoxExtraMarkBehindLength2, null);
			this.cBoxExtraMarkBehindLength2.FormattingEnabled = true;
			this.cBoxExtraMarkBehindLength2.Items.AddRange(new object[] {
									"albl_Values_A_B_C",
									"albl_Along_rebar_axis"});
			this.cBoxExtraMarkBehindLength2.Location = new System.Drawing.Point(582, 342);
			this.cBoxExtraMarkBehindLength2.Name = "cBoxExtraMarkBehindLength2";
			this.cBoxExtraMarkBehindLength2.Size = new System.Drawing.Size(121, 21);
			this.cBoxExtraMarkBehindLength2.TabIndex = 273;
			this.cBoxExtraMarkBehindLength2.Visible = false;
			this.cBoxExtraMarkBehindLength2.SelectedIndexChanged += new System.EventHandler(this.ComboBoxExtraMarkBehindLength2_SelectedIndexChanged);
			// 
			// cBoxExtraMarkBehindPrecission
			// 
			this.structuresExtender.SetAttributeName(this.cBoxExtraMarkBehindPrecission, null);
			this.structuresExtender.SetAttributeTypeName(this.cBoxExtraMarkBehindPrecission, null);
			this.structuresExtender.SetBindPropertyName(this.cBoxExtraMarkBehindPrecission, null);
			this.cBoxExtraMarkBehindPrecission.FormattingEnabled = true;
			this.cBoxExtraMarkBehindPrecission.Items.AddRange(new object[] {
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
			this.cBoxExtraMarkBehindPrecission.Location = new System.Drawing.Point(640, 311);
			this.cBoxExtraMarkBehindPrecission.Name = "cBoxExtraMarkBehindPrecission";
			this.cBoxExtraMarkBehindPrecission.Size = new System.Drawing.Size(63, 21);
			this.cBoxExtraMarkBehindPrecission.TabIndex = 272;
			this.cBoxExtraMarkBehindPrecission.Visible = false;
			this.cBoxExtraMarkBehindPrecission.SelectedIndexChanged += new System.EventHandler(this.ComboBoxExtraMarkBehindPrecissionSelectedIndexChanged);
			// 
			// lbExtraMarkBehindPrecision
			// 
			this.structuresExtender.SetAttributeName(this.lbExtraMarkBehindPrecision, null);
			this.structuresExtender.SetAttributeTypeName(this.lbExtraMarkBehindPrecision, null);
			this.lbExtraMarkBehindPrecision.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.lbExtraMarkBehindPrecision, null);
			this.lbExtraMarkBehindPrecision.Location = new System.Drawing.Point(554, 314);
			this.lbExtraMarkBehindPrecision.Name = "lbExtraMarkBehindPrecision";
			this.lbExtraMarkBehindPrecision.Size = new System.Drawing.Size(72, 13);
			this.lbExtraMarkBehindPrecision.TabIndex = 271;
			this.lbExtraMarkBehindPrecision.Text = "albl_Precision";
			this.lbExtraMarkBehindPrecision.Visible = false;
			// 
			// cBoxExtraMarkBehindFormat
			// 
			this.structuresExtender.SetAttributeName(this.cBoxExtraMarkBehindFormat, null);
			this.structuresExtender.SetAttributeTypeName(this.cBoxExtraMarkBehindFormat, null);
			this.structuresExtender.SetBindPropertyName(this.cBoxExtraMarkBehindFormat, null);
			this.cBoxExtraMarkBehindFormat.FormattingEnabled = true;
			this.cBoxExtraMarkBehindFormat.Items.AddRange(new object[] {
									"###",
									"###[.#]",
									"###.#",
									"###[.##]",
									"###.##",
									"###[.###]",
									"###.###",
									"### #/#"});
			this.cBoxExtraMarkBehindFormat.Location = new System.Drawing.Point(468, 342);
			this.cBoxExtraMarkBehindFormat.Name = "cBoxExtraMarkBehindFormat";
			this.cBoxExtraMarkBehindFormat.Size = new System.Drawing.Size(74, 21);
			this.cBoxExtraMarkBehindFormat.TabIndex = 270;
			this.cBoxExtraMarkBehindFormat.Visible = false;
			this.cBoxExtraMarkBehindFormat.SelectedIndexChanged += new System.EventHandler(this.ComboBoxExtraMarkBehindFormat_SelectedIndexChanged);
			// 
			// lbExtraMarkBehindFormat
			// 
			this.structuresExtender.SetAttributeName(this.lbExtraMarkBehindFormat, null);
			this.structuresExtender.SetAttributeTypeName(this.lbExtraMarkBehindFormat, null);
			this.lbExtraMarkBehindFormat.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.lbExtraMarkBehindFormat, null);
			this.lbExtraMarkBehindFormat.Location = new System.Drawing.Point(398, 345);
			this.lbExtraMarkBehindFormat.Name = "lbExtraMarkBehindFormat";
			this.lbExtraMarkBehindFormat.Size = new System.Drawing.Size(61, 13);
			this.lbExtraMarkBehindFormat.TabIndex = 269;
			this.lbExtraMarkBehindFormat.Text = "albl_Format";
			this.lbExtraMarkBehindFormat.Visible = false;
			// 
			// cBoxExtraMarkBehindUnits
			// 
			this.structuresExtender.SetAttributeName(this.cBoxExtraMarkBehindUnits, null);
			this.structuresExtender.SetAttributeTypeName(this.cBoxExtraMarkBehindUnits, null);
			this.structuresExtender.SetBindPropertyName(this.cBoxExtraMarkBehindUnits, null);
			this.cBoxExtraMarkBehindUnits.FormattingEnabled = true;
			this.cBoxExtraMarkBehindUnits.Items.AddRange(new object[] {
									"albl_Automatic",
									"albl_mm",
									"albl_cm",
									"albl_m",
									"albl_foot_inch",
									"albl_inch"});
			this.cBoxExtraMarkBehindUnits.Location = new System.Drawing.Point(468, 311);
			this.cBoxExtraMarkBehindUnits.Name = "cBoxExtraMarkBehindUnits";
			this.cBoxExtraMarkBehindUnits.Size = new System.Drawing.Size(74, 21);
			this.cBoxExtraMarkBehindUnits.TabIndex = 268;
			this.cBoxExtraMarkBehindUnits.Visible = false;
			this.cBoxExtraMarkBehindUnits.SelectedIndexChanged += new System.EventHandler(this.ComboBoxExtraMarkBehindUnitsSelectedIndexChanged);
			// 
			// lbExtraMarkBehindUnit
			// 
			this.structuresExtender.SetAttributeName(this.lbExtraMarkBehindUnit, null);
			this.structuresExtender.SetAttributeTypeName(this.lbExtraMarkBehindUnit, null);
			this.lbExtraMarkBehindUnit.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.lbExtraMarkBehindUnit, null);
			this.lbExtraMarkBehindUnit.Location = new System.Drawing.Point(398, 314);
			this.lbExtraMarkBehindUnit.Name = "lbExtraMarkBehindUnit";
			this.lbExtraMarkBehindUnit.Size = new System.Drawing.Size(53, 13);
			this.lbExtraMarkBehindUnit.TabIndex = 267;
			this.lbExtraMarkBehindUnit.Text = "albl_Units";
			this.lbExtraMarkBehindUnit.Visible = false;
			// 
			// checkBoxExtraMarksBehind
			// 
			this.structuresExtender.SetAttributeName(this.checkBoxExtraMarksBehind, "em_b_Items");
			this.structuresExtender.SetAttributeTypeName(this.checkBoxExtraMarksBehind, null);
			this.checkBoxExtraMarksBehind.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.checkBoxExtraMarksBehind, null);
			this.structuresExtender.SetIsFilter(this.checkBoxExtraMarksBehind, true);
			this.checkBoxExtraMarksBehind.Location = new System.Drawing.Point(386, 274);
			this.checkBoxExtraMarksBehind.Name = "checkBoxExtraMarksBehind";
			this.checkBoxExtraMarksBehind.Size = new System.Drawing.Size(15, 14);
			this.checkBoxExtraMarksBehind.TabIndex = 266;
			this.checkBoxExtraMarksBehind.UseVisualStyleBackColor = true;
			this.checkBoxExtraMarksBehind.Visible = false;
			// 
			// textBoxExtraMarksBehindTextBox
			// 
			this.structuresExtender.SetAttributeName(this.textBoxExtraMarksBehindTextBox, "em_b_Items");
			this.structuresExtender.SetAttributeTypeName(this.textBoxExtraMarksBehindTextBox, "String");
			this.structuresExtender.SetBindPropertyName(this.textBoxExtraMarksBehindTextBox, "Text");
			this.textBoxExtraMarksBehindTextBox.Location = new System.Drawing.Point(402, 273);
			this.textBoxExtraMarksBehindTextBox.Name = "textBoxExtraMarksBehindTextBox";
			this.textBoxExtraMarksBehindTextBox.Size = new System.Drawing.Size(27, 20);
			this.textBoxExtraMarksBehindTextBox.TabIndex = 265;
			this.textBoxExtraMarksBehindTextBox.Visible = false;
			// 
			// extraMarksBehindPosPropComboBox
			// 
			this.structuresExtender.SetAttributeName(this.extraMarksBehindPosPropComboBox, "em_b_pos_props");
			this.structuresExtender.SetAttributeTypeName(this.extraMarksBehindPosPropComboBox, "String");
			this.structuresExtender.SetBindPropertyName(this.extraMarksBehindPosPropComboBox, "Text");
			this.extraMarksBehindPosPropComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.extraMarksBehindPosPropComboBox.FormattingEnabled = true;
			this.extraMarksBehindPosPropComboBox.Location = new System.Drawing.Point(577, 279);
			this.extraMarksBehindPosPropComboBox.Name = "extraMarksBehindPosPropComboBox";
			this.extraMarksBehindPosPropComboBox.Size = new System.Drawing.Size(129, 21);
			this.extraMarksBehindPosPropComboBox.TabIndex = 264;
			// 
			// extraMarksBehindPosPropCheckBox
			// 
			this.structuresExtender.SetAttributeName(this.extraMarksBehindPosPropCheckBox, "em_b_pos_props");
			this.structuresExtender.SetAttributeTypeName(this.extraMarksBehindPosPropCheckBox, null);
			this.extraMarksBehindPosPropCheckBox.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.extraMarksBehindPosPropCheckBox, null);
			this.extraMarksBehindPosPropCheckBox.Checked = true;
			this.extraMarksBehindPosPropCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.structuresExtender.SetIsFilter(this.extraMarksBehindPosPropCheckBox, true);
			this.extraMarksBehindPosPropCheckBox.Location = new System.Drawing.Point(556, 282);
			this.extraMarksBehindPosPropCheckBox.Name = "extraMarksBehindPosPropCheckBox";
			this.extraMarksBehindPosPropCheckBox.Size = new System.Drawing.Size(15, 14);
			this.extraMarksBehindPosPropCheckBox.TabIndex = 263;
			this.extraMarksBehindPosPropCheckBox.UseVisualStyleBackColor = true;
			// 
			// extraMarksBehindPosPlaceCheckBox
			// 
			this.structuresExtender.SetAttributeName(this.extraMarksBehindPosPlaceCheckBox, "em_b_place_pos");
			this.structuresExtender.SetAttributeTypeName(this.extraMarksBehindPosPlaceCheckBox, null);
			this.extraMarksBehindPosPlaceCheckBox.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.extraMarksBehindPosPlaceCheckBox, null);
			this.extraMarksBehindPosPlaceCheckBox.Checked = true;
			this.extraMarksBehindPosPlaceCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.structuresExtender.SetIsFilter(this.extraMarksBehindPosPlaceCheckBox, true);
			this.extraMarksBehindPosPlaceCheckBox.Location = new System.Drawing.Point(556, 251);
			this.extraMarksBehindPosPlaceCheckBox.Name = "extraMarksBehindPosPlaceCheckBox";
			this.extraMarksBehindPosPlaceCheckBox.Size = new System.Drawing.Size(15, 14);
			this.extraMarksBehindPosPlaceCheckBox.TabIndex = 261;
			this.extraMarksBehindPosPlaceCheckBox.UseVisualStyleBackColor = true;
			// 
			// extraMarksBehindPosPlaceComboBox
			// 
			this.structuresExtender.SetAttributeName(this.extraMarksBehindPosPlaceComboBox, "em_b_place_pos");
			this.structuresExtender.SetAttributeTypeName(this.extraMarksBehindPosPlaceComboBox, "Integer");
			this.structuresExtender.SetBindPropertyName(this.extraMarksBehindPosPlaceComboBox, "SelectedIndex");
			this.extraMarksBehindPosPlaceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.extraMarksBehindPosPlaceComboBox.FormattingEnabled = true;
			this.extraMarksBehindPosPlaceComboBox.Items.AddRange(new object[] {
									"albl_No",
									"albl_Before_main_mark",
									"albl_Behind_main_mark"});
			this.extraMarksBehindPosPlaceComboBox.Location = new System.Drawing.Point(577, 248);
			this.extraMarksBehindPosPlaceComboBox.Name = "extraMarksBehindPosPlaceComboBox";
			this.extraMarksBehindPosPlaceComboBox.Size = new System.Drawing.Size(129, 21);
			this.extraMarksBehindPosPlaceComboBox.TabIndex = 262;
			// 
			// extraMarksBehindTextPropComboBox
			// 
			this.structuresExtender.SetAttributeName(this.extraMarksBehindTextPropComboBox, "em_b_textprops");
			this.structuresExtender.SetAttributeTypeName(this.extraMarksBehindTextPropComboBox, "String");
			this.structuresExtender.SetBindPropertyName(this.extraMarksBehindTextPropComboBox, "Text");
			this.extraMarksBehindTextPropComboBox.FormattingEnabled = true;
			this.extraMarksBehindTextPropComboBox.Location = new System.Drawing.Point(402, 248);
			this.extraMarksBehindTextPropComboBox.Name = "extraMarksBehindTextPropComboBox";
			this.extraMarksBehindTextPropComboBox.Size = new System.Drawing.Size(140, 21);
			this.extraMarksBehindTextPropComboBox.TabIndex = 260;
			// 
			// extraMarksBehindTextPropCheckBox
			// 
			this.structuresExtender.SetAttributeName(this.extraMarksBehindTextPropCheckBox, "em_b_textprops");
			this.structuresExtender.SetAttributeTypeName(this.extraMarksBehindTextPropCheckBox, null);
			this.extraMarksBehindTextPropCheckBox.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.extraMarksBehindTextPropCheckBox, null);
			this.structuresExtender.SetIsFilter(this.extraMarksBehindTextPropCheckBox, true);
			this.extraMarksBehindTextPropCheckBox.Location = new System.Drawing.Point(386, 251);
			this.extraMarksBehindTextPropCheckBox.Name = "extraMarksBehindTextPropCheckBox";
			this.extraMarksBehindTextPropCheckBox.Size = new System.Drawing.Size(15, 14);
			this.extraMarksBehindTextPropCheckBox.TabIndex = 259;
			this.extraMarksBehindTextPropCheckBox.UseVisualStyleBackColor = true;
			// 
			// extramarksBehindTextPropertiesLabel
			// 
			this.structuresExtender.SetAttributeName(this.extramarksBehindTextPropertiesLabel, null);
			this.structuresExtender.SetAttributeTypeName(this.extramarksBehindTextPropertiesLabel, null);
			this.extramarksBehindTextPropertiesLabel.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.extramarksBehindTextPropertiesLabel, null);
			this.extramarksBehindTextPropertiesLabel.Location = new System.Drawing.Point(399, 232);
			this.extramarksBehindTextPropertiesLabel.Name = "extramarksBehindTextPropertiesLabel";
			this.extramarksBehindTextPropertiesLabel.Size = new System.Drawing.Size(102, 13);
			this.extramarksBehindTextPropertiesLabel.TabIndex = 258;
			this.extramarksBehindTextPropertiesLabel.Text = "albl_Text_properties";
			// 
			// extraMarksBehindCheckBox
			// 
			this.structuresExtender.SetAttributeName(this.extraMarksBehindCheckBox, "em_b_active");
			this.structuresExtender.SetAttributeTypeName(this.extraMarksBehindCheckBox, null);
			this.extraMarksBehindCheckBox.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.extraMarksBehindCheckBox, null);
			this.structuresExtender.SetIsFilter(this.extraMarksBehindCheckBox, true);
			this.extraMarksBehindCheckBox.Location = new System.Drawing.Point(260, 198);
			this.extraMarksBehindCheckBox.Name = "extraMarksBehindCheckBox";
			this.extraMarksBehindCheckBox.Size = new System.Drawing.Size(15, 14);
			this.extraMarksBehindCheckBox.TabIndex = 257;
			this.extraMarksBehindCheckBox.UseVisualStyleBackColor = true;
			// 
			// extraMarksBehindActiveComboBox
			// 
			this.structuresExtender.SetAttributeName(this.extraMarksBehindActiveComboBox, "em_b_active");
			this.structuresExtender.SetAttributeTypeName(this.extraMarksBehindActiveComboBox, "Integer");
			this.structuresExtender.SetBindPropertyName(this.extraMarksBehindActiveComboBox, "SelectedIndex");
			this.extraMarksBehindActiveComboBox.FormattingEnabled = true;
			this.extraMarksBehindActiveComboBox.Items.AddRange(new object[] {
									"albl_Yes",
									"albl_No"});
			this.extraMarksBehindActiveComboBox.Location = new System.Drawing.Point(277, 195);
			this.extraMarksBehindActiveComboBox.Name = "extraMarksBehindActiveComboBox";
			this.extraMarksBehindActiveComboBox.Size = new System.Drawing.Size(52, 21);
			this.extraMarksBehindActiveComboBox.TabIndex = 256;
			this.extraMarksBehindActiveComboBox.SelectedIndexChanged += new System.EventHandler(this.ExtraMarksBehindActiveComboBoxSelectedIndexChanged);
			// 
			// cBoxExtraMarkFrontLength1
			// 
			this.structuresExtender.SetAttributeName(this.cBoxExtraMarkFrontLength1, null);
			this.structuresExtender.SetAttributeTypeName(this.cBoxExtraMarkFrontLength1, null);
			this.structuresExtender.SetBindPropertyName(this.cBoxExtraMarkFrontLength1, null);
			this.cBoxExtraMarkFrontLength1.FormattingEnabled = true;
			this.cBoxExtraMarkFrontLength1.Items.AddRange(new object[] {
									"albl_Sum_values_A_B_C",
									"albl_Sum_segm_rebar_axis",
									"albl_Length_template_ed"});
			this.cBoxExtraMarkFrontLength1.Location = new System.Drawing.Point(601, 155);
			this.cBoxExtraMarkFrontLength1.Name = "cBoxExtraMarkFrontLength1";
			this.cBoxExtraMarkFrontLength1.Size = new System.Drawing.Size(121, 21);
			this.cBoxExtraMarkFrontLength1.TabIndex = 255;
			this.cBoxExtraMarkFrontLength1.Visible = false;
			this.cBoxExtraMarkFrontLength1.SelectedIndexChanged += new System.EventHandler(this.ComboBoxExtraMarkFrontLength1SelectedIndexChanged);
			// 
			// cBoxExtraMarkFrontLength2
			// 
			this.structuresExtender.SetAttributeName(this.cBoxExtraMarkFrontLength2, null);
			this.structuresExtender.SetAttributeTypeName(this.cBoxExtraMarkFrontLength2, null);
			this.structuresExtender.SetBindPropertyName(this.cBoxExtraMarkFrontLength2, null);
			this.cBoxExtraMarkFrontLength2.FormattingEnabled = true;
			this.cBoxExtraMarkFrontLength2.Items.AddRange(new object[] {
									"albl_Values_A_B_C",
									"albl_Along_rebar_axis"});
			this.cBoxExtraMarkFrontLength2.Location = new System.Drawing.Point(574, 163);
			this.cBoxExtraMarkFrontLength2.Name = "cBoxExtraMarkFrontLength2";
			this.cBoxExtraMarkFrontLength2.Size = new System.Drawing.Size(121, 21);
			this.cBoxExtraMarkFrontLength2.TabIndex = 254;
			this.cBoxExtraMarkFrontLength2.Visible = false;
			this.cBoxExtraMarkFrontLength2.SelectedIndexChanged += new System.EventHandler(this.ComboBoxExtraMarkFrontLength2SelectedIndexChanged);
			// 
			// cBoxExtraMarkFrontPrecission
			// 
			this.structuresExtender.SetAttributeName(this.cBoxExtraMarkFrontPrecission, null);
			this.structuresExtender.SetAttributeTypeName(this.cBoxExtraMarkFrontPrecission, null);
			this.structuresExtender.SetBindPropertyName(this.cBoxExtraMarkFrontPrecission, null);
			this.cBoxExtraMarkFrontPrecission.FormattingEnabled = true;
			this.cBoxExtraMarkFrontPrecission.Items.AddRange(new object[] {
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
			this.cBoxExtraMarkFrontPrecission.Location = new System.Drawing.Point(637, 129);
			this.cBoxExtraMarkFrontPrecission.Name = "cBoxExtraMarkFrontPrecission";
			this.cBoxExtraMarkFrontPrecission.Size = new System.Drawing.Size(63, 21);
			this.cBoxExtraMarkFrontPrecission.TabIndex = 253;
			this.cBoxExtraMarkFrontPrecission.Visible = false;
			this.cBoxExtraMarkFrontPrecission.SelectedIndexChanged += new System.EventHandler(this.ComboBoxExtraMarkFrontPrecissionSelectedIndexChanged);
			// 
			// lbExtraMarkFrontPrecision
			// 
			this.structuresExtender.SetAttributeName(this.lbExtraMarkFrontPrecision, null);
			this.structuresExtender.SetAttributeTypeName(this.lbExtraMarkFrontPrecision, null);
			this.lbExtraMarkFrontPrecision.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.lbExtraMarkFrontPrecision, null);
			this.lbExtraMarkFrontPrecision.Location = new System.Drawing.Point(551, 132);
			this.lbExtraMarkFrontPrecision.Name = "lbExtraMarkFrontPrecision";
			this.lbExtraMarkFrontPrecision.Size = new System.Drawing.Size(72, 13);
			this.lbExtraMarkFrontPrecision.TabIndex = 252;
			this.lbExtraMarkFrontPrecision.Text = "albl_Precision";
			this.lbExtraMarkFrontPrecision.Visible = false;
			// 
			// cBoxExtraMarkFrontFormat
			// 
			this.structuresExtender.SetAttributeName(this.cBoxExtraMarkFrontFormat, null);
			this.structuresExtender.SetAttributeTypeName(this.cBoxExtraMarkFrontFormat, null);
			this.structuresExtender.SetBindPropertyName(this.cBoxExtraMarkFrontFormat, null);
			this.cBoxExtraMarkFrontFormat.FormattingEnabled = true;
			this.cBoxExtraMarkFrontFormat.Items.AddRange(new object[] {
									"###",
									"###[.#]",
									"###.#",
									"###[.##]",
									"###.##",
									"###[.###]",
									"###.###",
									"### #/#"});
			this.cBoxExtraMarkFrontFormat.Location = new System.Drawing.Point(465, 155);
			this.cBoxExtraMarkFrontFormat.Name = "cBoxExtraMarkFrontFormat";
			this.cBoxExtraMarkFrontFormat.Size = new System.Drawing.Size(74, 21);
			this.cBoxExtraMarkFrontFormat.TabIndex = 251;
			this.cBoxExtraMarkFrontFormat.Visible = false;
			this.cBoxExtraMarkFrontFormat.SelectedIndexChanged += new System.EventHandler(this.ComboBoxExtraMarkFrontFormatSelectedIndexChanged);
			// 
			// lbExtraMarkFrontFormat
			// 
			this.structuresExtender.SetAttributeName(this.lbExtraMarkFrontFormat, null);
			this.structuresExtender.SetAttributeTypeName(this.lbExtraMarkFrontFormat, null);
			this.lbExtraMarkFrontFormat.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.lbExtraMarkFrontFormat, null);
			this.lbExtraMarkFrontFormat.Location = new System.Drawing.Point(395, 163);
			this.lbExtraMarkFrontFormat.Name = "lbExtraMarkFrontFormat";
			this.lbExtraMarkFrontFormat.Size = new System.Drawing.Size(61, 13);
			this.lbExtraMarkFrontFormat.TabIndex = 250;
			this.lbExtraMarkFrontFormat.Text = "albl_Format";
			this.lbExtraMarkFrontFormat.Visible = false;
			// 
			// cBoxExtraMarkFrontUnits
			// 
			this.structuresExtender.SetAttributeName(this.cBoxExtraMarkFrontUnits, null);
			this.structuresExtender.SetAttributeTypeName(this.cBoxExtraMarkFrontUnits, null);
			this.structuresExtender.SetBindPropertyName(this.cBoxExtraMarkFrontUnits, null);
			this.cBoxExtraMarkFrontUnits.FormattingEnabled = true;
			this.cBoxExtraMarkFrontUnits.Items.AddRange(new object[] {
									"albl_Automatic",
									"albl_mm",
									"albl_cm",
									"albl_m",
									"albl_foot_inch",
									"albl_inch"});
			this.cBoxExtraMarkFrontUnits.Location = new System.Drawing.Point(465, 129);
			this.cBoxExtraMarkFrontUnits.Name = "cBoxExtraMarkFrontUnits";
			this.cBoxExtraMarkFrontUnits.Size = new System.Drawing.Size(74, 21);
			this.cBoxExtraMarkFrontUnits.TabIndex = 249;
			this.cBoxExtraMarkFrontUnits.Visible = false;
			this.cBoxExtraMarkFrontUnits.SelectedIndexChanged += new System.EventHandler(this.ComboBoxExtraMarkFrontUnitsSelectedIndexChanged);
			// 
			// lbExtraMarkFrontUnit
			// 
			this.structuresExtender.SetAttributeName(this.lbExtraMarkFrontUnit, null);
			this.structuresExtender.SetAttributeTypeName(this.lbExtraMarkFrontUnit, null);
			this.lbExtraMarkFrontUnit.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.lbExtraMarkFrontUnit, null);
			this.lbExtraMarkFrontUnit.Location = new System.Drawing.Point(395, 132);
			this.lbExtraMarkFrontUnit.Name = "lbExtraMarkFrontUnit";
			this.lbExtraMarkFrontUnit.Size = new System.Drawing.Size(53, 13);
			this.lbExtraMarkFrontUnit.TabIndex = 248;
			this.lbExtraMarkFrontUnit.Text = "albl_Units";
			this.lbExtraMarkFrontUnit.Visible = false;
			// 
			// labelTextPos
			// 
			this.structuresExtender.SetAttributeName(this.labelTextPos, null);
			this.structuresExtender.SetAttributeTypeName(this.labelTextPos, null);
			this.labelTextPos.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.labelTextPos, null);
			this.labelTextPos.Location = new System.Drawing.Point(629, 47);
			this.labelTextPos.Name = "labelTextPos";
			this.labelTextPos.Size = new System.Drawing.Size(77, 13);
			this.labelTextPos.TabIndex = 247;
			this.labelTextPos.Text = "albl_Text_prop";
			// 
			// checkBoxExtraMarksFront
			// 
			this.structuresExtender.SetAttributeName(this.checkBoxExtraMarksFront, "em_f_Items");
			this.structuresExtender.SetAttributeTypeName(this.checkBoxExtraMarksFront, null);
			this.checkBoxExtraMarksFront.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.checkBoxExtraMarksFront, null);
			this.structuresExtender.SetIsFilter(this.checkBoxExtraMarksFront, true);
			this.checkBoxExtraMarksFront.Location = new System.Drawing.Point(380, 88);
			this.checkBoxExtraMarksFront.Name = "checkBoxExtraMarksFront";
			this.checkBoxExtraMarksFront.Size = new System.Drawing.Size(15, 14);
			this.checkBoxExtraMarksFront.TabIndex = 246;
			this.checkBoxExtraMarksFront.UseVisualStyleBackColor = true;
			this.checkBoxExtraMarksFront.Visible = false;
			// 
			// textBoxExtraMarksFrontTextBox
			// 
			this.structuresExtender.SetAttributeName(this.textBoxExtraMarksFrontTextBox, "em_f_Items");
			this.structuresExtender.SetAttributeTypeName(this.textBoxExtraMarksFrontTextBox, "String");
			this.structuresExtender.SetBindPropertyName(this.textBoxExtraMarksFrontTextBox, "Text");
			this.textBoxExtraMarksFrontTextBox.Location = new System.Drawing.Point(395, 89);
			this.textBoxExtraMarksFrontTextBox.Name = "textBoxExtraMarksFrontTextBox";
			this.textBoxExtraMarksFrontTextBox.Size = new System.Drawing.Size(34, 20);
			this.textBoxExtraMarksFrontTextBox.TabIndex = 245;
			this.textBoxExtraMarksFrontTextBox.Visible = false;
			// 
			// extraMarksFrontPosPropComboBox
			// 
			this.structuresExtender.SetAttributeName(this.extraMarksFrontPosPropComboBox, "em_f_pos_props");
			this.structuresExtender.SetAttributeTypeName(this.extraMarksFrontPosPropComboBox, "String");
			this.structuresExtender.SetBindPropertyName(this.extraMarksFrontPosPropComboBox, "Text");
			this.extraMarksFrontPosPropComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.extraMarksFrontPosPropComboBox.FormattingEnabled = true;
			this.extraMarksFrontPosPropComboBox.Location = new System.Drawing.Point(571, 97);
			this.extraMarksFrontPosPropComboBox.Name = "extraMarksFrontPosPropComboBox";
			this.extraMarksFrontPosPropComboBox.Size = new System.Drawing.Size(129, 21);
			this.extraMarksFrontPosPropComboBox.TabIndex = 243;
			// 
			// extraMarksFrontPosPropCheckBox
			// 
			this.structuresExtender.SetAttributeName(this.extraMarksFrontPosPropCheckBox, "em_f_pos_props");
			this.structuresExtender.SetAttributeTypeName(this.extraMarksFrontPosPropCheckBox, null);
			this.extraMarksFrontPosPropCheckBox.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.extraMarksFrontPosPropCheckBox, null);
			this.extraMarksFrontPosPropCheckBox.Checked = true;
			this.extraMarksFrontPosPropCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.structuresExtender.SetIsFilter(this.extraMarksFrontPosPropCheckBox, true);
			this.extraMarksFrontPosPropCheckBox.Location = new System.Drawing.Point(550, 100);
			this.extraMarksFrontPosPropCheckBox.Name = "extraMarksFrontPosPropCheckBox";
			this.extraMarksFrontPosPropCheckBox.Size = new System.Drawing.Size(15, 14);
			this.extraMarksFrontPosPropCheckBox.TabIndex = 242;
			this.extraMarksFrontPosPropCheckBox.UseVisualStyleBackColor = true;
			// 
			// extraMarksFrontPosPlaceCheckBox
			// 
			this.structuresExtender.SetAttributeName(this.extraMarksFrontPosPlaceCheckBox, "em_f_place_pos");
			this.structuresExtender.SetAttributeTypeName(this.extraMarksFrontPosPlaceCheckBox, null);
			this.extraMarksFrontPosPlaceCheckBox.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.extraMarksFrontPosPlaceCheckBox, null);
			this.extraMarksFrontPosPlaceCheckBox.Checked = true;
			this.extraMarksFrontPosPlaceCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.structuresExtender.SetIsFilter(this.extraMarksFrontPosPlaceCheckBox, true);
			this.extraMarksFrontPosPlaceCheckBox.Location = new System.Drawing.Point(550, 69);
			this.extraMarksFrontPosPlaceCheckBox.Name = "extraMarksFrontPosPlaceCheckBox";
			this.extraMarksFrontPosPlaceCheckBox.Size = new System.Drawing.Size(15, 14);
			this.extraMarksFrontPosPlaceCheckBox.TabIndex = 240;
			this.extraMarksFrontPosPlaceCheckBox.UseVisualStyleBackColor = true;
			// 
			// extraMarksFrontPosPlaceComboBox
			// 
			this.structuresExtender.SetAttributeName(this.extraMarksFrontPosPlaceComboBox, "em_f_place_pos");
			this.structuresExtender.SetAttributeTypeName(this.extraMarksFrontPosPlaceComboBox, "Integer");
			this.structuresExtender.SetBindPropertyName(this.extraMarksFrontPosPlaceComboBox, "SelectedIndex");
			this.extraMarksFrontPosPlaceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.extraMarksFrontPosPlaceComboBox.FormattingEnabled = true;
			this.extraMarksFrontPosPlaceComboBox.Items.AddRange(new object[] {
									"albl_No",
									"albl_Before_main_mark",
									"albl_Behind_main_mark"});
			this.extraMarksFrontPosPlaceComboBox.Location = new System.Drawing.Point(571, 66);
			this.extraMarksFrontPosPlaceComboBox.Name = "extraMarksFrontPosPlaceComboBox";
			this.extraMarksFrontPosPlaceComboBox.Size = new System.Drawing.Size(129, 21);
			this.extraMarksFrontPosPlaceComboBox.TabIndex = 241;
			// 
			// label1
			// 
			this.structuresExtender.SetAttributeName(this.label1, null);
			this.structuresExtender.SetAttributeTypeName(this.label1, null);
			this.label1.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.label1, null);
			this.label1.Location = new System.Drawing.Point(550, 47);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(81, 13);
			this.label1.TabIndex = 244;
			this.label1.Text = "albl_Rebar_pos";
			// 
			// extraMarksFrontTextPropComboBox
			// 
			this.structuresExtender.SetAttributeName(this.extraMarksFrontTextPropComboBox, "em_f_textprops");
			this.structuresExtender.SetAttributeTypeName(this.extraMarksFrontTextPropComboBox, "String");
			this.structuresExtender.SetBindPropertyName(this.extraMarksFrontTextPropComboBox, "Text");
			this.extraMarksFrontTextPropComboBox.FormattingEnabled = true;
			this.extraMarksFrontTextPropComboBox.Location = new System.Drawing.Point(396, 62);
			this.extraMarksFrontTextPropComboBox.Name = "extraMarksFrontTextPropComboBox";
			this.extraMarksFrontTextPropComboBox.Size = new System.Drawing.Size(140, 21);
			this.extraMarksFrontTextPropComboBox.TabIndex = 239;
			// 
			// extraMarksFrontTextPropCheckBox
			// 
			this.structuresExtender.SetAttributeName(this.extraMarksFrontTextPropCheckBox, "em_f_textprops");
			this.structuresExtender.SetAttributeTypeName(this.extraMarksFrontTextPropCheckBox, null);
			this.extraMarksFrontTextPropCheckBox.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.extraMarksFrontTextPropCheckBox, null);
			this.structuresExtender.SetIsFilter(this.extraMarksFrontTextPropCheckBox, true);
			this.extraMarksFrontTextPropCheckBox.Location = new System.Drawing.Point(380, 65);
			this.extraMarksFrontTextPropCheckBox.Name = "extraMarksFrontTextPropCheckBox";
			this.extraMarksFrontTextPropCheckBox.Size = new System.Drawing.Size(15, 14);
			this.extraMarksFrontTextPropCheckBox.TabIndex = 238;
			this.extraMarksFrontTextPropCheckBox.UseVisualStyleBackColor = true;
			// 
			// extramarksFrontTextPropertiesLabel
			// 
			this.structuresExtender.SetAttributeName(this.extramarksFrontTextPropertiesLabel, null);
			this.structuresExtender.SetAttributeTypeName(this.extramarksFrontTextPropertiesLabel, null);
			this.extramarksFrontTextPropertiesLabel.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.extramarksFrontTextPropertiesLabel, null);
			this.extramarksFrontTextPropertiesLabel.Location = new System.Drawing.Point(393, 45);
			this.extramarksFrontTextPropertiesLabel.Name = "extramarksFrontTextPropertiesLabel";
			this.extramarksFrontTextPropertiesLabel.Size = new System.Drawing.Size(102, 13);
			this.extramarksFrontTextPropertiesLabel.TabIndex = 237;
			this.extramarksFrontTextPropertiesLabel.Text = "albl_Text_properties";
			// 
			// extraMarksFrontCheckBox
			// 
			this.structuresExtender.SetAttributeName(this.extraMarksFrontCheckBox, "em_f_active");
			this.structuresExtender.SetAttributeTypeName(this.extraMarksFrontCheckBox, null);
			this.extraMarksFrontCheckBox.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.extraMarksFrontCheckBox, null);
			this.structuresExtender.SetIsFilter(this.extraMarksFrontCheckBox, true);
			this.extraMarksFrontCheckBox.Location = new System.Drawing.Point(260, 18);
			this.extraMarksFrontCheckBox.Name = "extraMarksFrontCheckBox";
			this.extraMarksFrontCheckBox.Size = new System.Drawing.Size(15, 14);
			this.extraMarksFrontCheckBox.TabIndex = 130;
			this.extraMarksFrontCheckBox.UseVisualStyleBackColor = true;
			// 
			// extraMarksFrontActiveComboBox
			// 
			this.structuresExtender.SetAttributeName(this.extraMarksFrontActiveComboBox, "em_f_active");
			this.structuresExtender.SetAttributeTypeName(this.extraMarksFrontActiveComboBox, "Integer");
			this.structuresExtender.SetBindPropertyName(this.extraMarksFrontActiveComboBox, "SelectedIndex");
			this.extraMarksFrontActiveComboBox.FormattingEnabled = true;
			this.extraMarksFrontActiveComboBox.Items.AddRange(new object[] {
									"albl_Yes",
									"albl_No"});
			this.extraMarksFrontActiveComboBox.Location = new System.Drawing.Point(277, 15);
			this.extraMarksFrontActiveComboBox.Name = "extraMarksFrontActiveComboBox";
			this.extraMarksFrontActiveComboBox.Size = new System.Drawing.Size(52, 21);
			this.extraMarksFrontActiveComboBox.TabIndex = 129;
			this.extraMarksFrontActiveComboBox.SelectedIndexChanged += new System.EventHandler(this.ExtraMarksFrontActiveComboBoxSelectedIndexChanged);
			// 
			// labelMarksBehindDimline
			// 
			this.structuresExtender.SetAttributeName(this.labelMarksBehindDimline, null);
			this.structuresExtender.SetAttributeTypeName(this.labelMarksBehindDimline, null);
			this.labelMarksBehindDimline.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.labelMarksBehindDimline, null);
			this.labelMarksBehindDimline.Location = new System.Drawing.Point(27, 198);
			this.labelMarksBehindDimline.Name = "labelMarksBehindDimline";
			this.labelMarksBehindDimline.Size = new System.Drawing.Size(192, 13);
			this.labelMarksBehindDimline.TabIndex = 1;
			this.labelMarksBehindDimline.Text = "albl_Marks_behind_the_dimension_line";
			// 
			// labelMarksInFrontDimline
			// 
			this.structuresExtender.SetAttributeName(this.labelMarksInFrontDimline, null);
			this.structuresExtender.SetAttributeTypeName(this.labelMarksInFrontDimline, null);
			this.labelMarksInFrontDimline.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.labelMarksInFrontDimline, null);
			this.labelMarksInFrontDimline.Location = new System.Drawing.Point(28, 18);
			this.labelMarksInFrontDimline.Name = "labelMarksInFrontDimline";
			this.labelMarksInFrontDimline.Size = new System.Drawing.Size(210, 13);
			this.labelMarksInFrontDimline.TabIndex = 0;
			this.labelMarksInFrontDimline.Text = "albl_Marks_in_front_of_the_dimension_line";
			// 
			// extraMarksBetweenPictureBox
			// 
			this.structuresExtender.SetAttributeName(this.extraMarksBetweenPictureBox, null);
			this.structuresExtender.SetAttributeTypeName(this.extraMarksBetweenPictureBox, null);
			this.structuresExtender.SetBindPropertyName(this.extraMarksBetweenPictureBox, null);
			this.extraMarksBetweenPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("extraMarksBetweenPictureBox.Image")));
			this.extraMarksBetweenPictureBox.Location = new System.Drawing.Point(272, 423);
			this.extraMarksBetweenPictureBox.Name = "extraMarksBetweenPictureBox";
			this.extraMarksBetweenPictureBox.Size = new System.Drawing.Size(255, 50);
			this.extraMarksBetweenPictureBox.TabIndex = 312;
			this.extraMarksBetweenPictureBox.TabStop = false;
			// 
			// advancedSettingTabPage
			// 
			this.structuresExtender.SetAttributeName(advancedSettingTabPage, null);
			this.structuresExtender.SetAttributeTypeName(advancedSettingTabPage, null);
			this.structuresExtender.SetBindPropertyName(advancedSettingTabPage, null);
			this.advancedSettingTabPage.Controls.Add(firstMarkSpacingPictureBox);
			this.advancedSettingTabPage.Controls.Add(this.textBoxFirstLineSpacingBelow);
			this.advancedSettingTabPage.Controls.Add(this.checkBoxFirstLineSpacingBelow);
			this.advancedSettingTabPage.Controls.Add(this.labelRebarGroupTolerance);
			this.advancedSettingTabPage.Controls.Add(this.labelTextOffset);
			this.advancedSettingTabPage.Controls.Add(this.labelNextLineSpacing);
			this.advancedSettingTabPage.Controls.Add(this.labelFirstLineSpacing);
			this.advancedSettingTabPage.Controls.Add(this.labelExtrema);
			this.advancedSettingTabPage.Controls.Add(this.checkBoxPartExtrema);
			this.advancedSettingTabPage.Controls.Add(this.extremaTypesImageListComboBox);
			this.advancedSettingTabPage.Controls.Add(this.textBoxTextOffset);
			this.advancedSettingTabPage.Controls.Add(this.checkBoxTextOffsetDimline);
			this.advancedSettingTabPage.Controls.Add(this.checkBoxRebarGroupTolerance);
			this.advancedSettingTabPage.Controls.Add(this.comboBoxDimSpacingType);
			this.advancedSettingTabPage.Controls.Add(this.checkBoxDimSpacingValue);
			this.advancedSettingTabPage.Controls.Add(this.textBoxRebarGroupTolerance);
			this.advancedSettingTabPage.Controls.Add(this.textBoxDimSpacingValue);
			this.advancedSettingTabPage.Controls.Add(this.checkBoxDimSpacingType);
			this.advancedSettingTabPage.Controls.Add(this.textBoxNextLineSpacing);
			this.advancedSettingTabPage.Controls.Add(this.checkBoxNextLineSpacing);
			this.advancedSettingTabPage.Controls.Add(this.textBoxFirstLineSpacingAbove);
			this.advancedSettingTabPage.Controls.Add(this.checkBoxFirstLineSpacingAbove);
			this.advancedSettingTabPage.Location = new System.Drawing.Point(4, 22);
			this.advancedSettingTabPage.Name = "advancedSettingTabPage";
			this.advancedSettingTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.advancedSettingTabPage.Size = new System.Drawing.Size(742, 488);
			this.advancedSettingTabPage.TabIndex = 3;
			this.advancedSettingTabPage.Text = "albl_Advanced_settings";
			this.advancedSettingTabPage.UseVisualStyleBackColor = true;
			// 
			// firstMarkSpacingPictureBox
			// 
			this.structuresExtender.SetAttributeName(firstMarkSpacingPictureBox, null);
			this.structuresExtender.SetAttributeTypeName(firstMarkSpacingPictureBox, null);
			this.structuresExtender.SetBindPropertyName(firstMarkSpacingPictureBox, null);
			firstMarkSpacingPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("firstMarkSpacingPictureBox.Image")));
			firstMarkSpacingPictureBox.Location = new System.Drawing.Point(114, 49);
		}
    }
}
