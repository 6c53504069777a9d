namespace RebarGroupDimension
{
    using Tekla.Structures;
    using Tekla.Structures.Dialog;
    
	
	public partial class RebarGroupDimensionForm : PluginFormBase
    {

private void InitializeComponentPart2()
{
	System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RebarGroupDimensionForm));
	this.structuresExtender.SetBindPropertyName(this.checkBoxOrientation, null);
	this.structuresExtender.SetIsFilter(this.checkBoxOrientation, true);
	this.checkBoxOrientation.Location = new System.Drawing.Point(374, 32);
	this.checkBoxOrientation.Name = "checkBoxOrientation";
	this.checkBoxOrientation.Size = new System.Drawing.Size(15, 14);
	this.checkBoxOrientation.TabIndex = 117;
	this.checkBoxOrientation.UseVisualStyleBackColor = true;
	// 
	// labelOrietnationTypesRadialImageListComboBox.cs
	// 
	this.structuresExtender.SetAttributeName(this.labelOrietnationTypesRadialImageListComboBox, "dirrection_rad");
	this.structuresExtender.SetAttributeTypeName(this.labelOrietnationTypesRadialImageListComboBox, "Integer");
	this.labelOrietnationTypesRadialImageListComboBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
	this.labelOrietnationTypesRadialImageListComboBox.BackColor = System.Drawing.Color.Transparent;
	this.labelOrietnationTypesRadialImageListComboBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
	this.structuresExtender.SetBindPropertyName(this.labelOrietnationTypesRadialImageListComboBox, "SelectedIndex");
	this.labelOrietnationTypesRadialImageListComboBox.DefaultValue = "";
	this.labelOrietnationTypesRadialImageListComboBox.HoverColor = System.Drawing.Color.DodgerBlue;
	this.labelOrietnationTypesRadialImageListComboBox.ImageList = this.labelTypeRadialImageList;
	this.labelOrietnationTypesRadialImageListComboBox.Location = new System.Drawing.Point(395, 33);
	this.labelOrietnationTypesRadialImageListComboBox.MaximumSize = new System.Drawing.Size(110, 82);
	this.labelOrietnationTypesRadialImageListComboBox.MinimumSize = new System.Drawing.Size(130, 82);
	this.labelOrietnationTypesRadialImageListComboBox.Name = "labelOrietnationTypesRadialImageListComboBox";
	this.labelOrietnationTypesRadialImageListComboBox.SelectedIndex = 0;
	this.labelOrietnationTypesRadialImageListComboBox.SelectedItem = ((object)(resources.GetObject("labelOrietnationTypesRadialImageListComboBox.SelectedItem")));
	this.labelOrietnationTypesRadialImageListComboBox.Size = new System.Drawing.Size(130, 82);
	this.labelOrietnationTypesRadialImageListComboBox.TabIndex = 116;
	this.labelOrietnationTypesRadialImageListComboBox.ToolTipText = "";
	this.labelOrietnationTypesRadialImageListComboBox.ImageListComboBoxSelectedIndexChanged += new System.EventHandler(this.LabelOrietnationTypesRadialImageListComboBoxImageListComboBoxSelectedIndexChanged);
	// 
	// labelTypeRadialImageList
	// 
	this.labelTypeRadialImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("labelTypeRadialImageList.ImageStream")));
	this.labelTypeRadialImageList.TransparentColor = System.Drawing.Color.Transparent;
	this.labelTypeRadialImageList.Images.SetKeyName(0, "LabelTypeRadial1.bmp");
	this.labelTypeRadialImageList.Images.SetKeyName(1, "LabelTypeRadial2.bmp");
	this.labelTypeRadialImageList.Images.SetKeyName(2, "LabelTypeRadial3.bmp");
	this.labelTypeRadialImageList.Images.SetKeyName(3, "LabelTypeRadial4.bmp");
	this.labelTypeRadialImageList.Images.SetKeyName(4, "LabelTypeRadial5.bmp");
	this.labelTypeRadialImageList.Images.SetKeyName(5, "LabelTypeRadial6.bmp");
	this.labelTypeRadialImageList.Images.SetKeyName(6, "LabelTypeRadial7.bmp");
	this.labelTypeRadialImageList.Images.SetKeyName(7, "LabelTypeRadial8.bmp");
	this.labelTypeRadialImageList.Images.SetKeyName(8, "LabelTypeRadial9.bmp");
	this.labelTypeRadialImageList.Images.SetKeyName(9, "LabelTypeRadial10.bmp");
	this.labelTypeRadialImageList.Images.SetKeyName(10, "LabelTypeRadial11.bmp");
	this.labelTypeRadialImageList.Images.SetKeyName(11, "LabelTypeRadial12.bmp");
	// 
	// labelOrietnationTypesNormalImageListComboBox.cs
	// 
	this.structuresExtender.SetAttributeName(this.labelOrietnationTypesNormalImageListComboBox, "dirrection_normal");
	this.structuresExtender.SetAttributeTypeName(this.labelOrietnationTypesNormalImageListComboBox, "Integer");
	this.labelOrietnationTypesNormalImageListComboBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
	this.labelOrietnationTypesNormalImageListComboBox.BackColor = System.Drawing.Color.Transparent;
	this.labelOrietnationTypesNormalImageListComboBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
	this.structuresExtender.SetBindPropertyName(this.labelOrietnationTypesNormalImageListComboBox, "SelectedIndex");
	this.labelOrietnationTypesNormalImageListComboBox.DefaultValue = "";
	this.labelOrietnationTypesNormalImageListComboBox.HoverColor = System.Drawing.Color.DodgerBlue;
	this.labelOrietnationTypesNormalImageListComboBox.ImageList = this.labelTypeNormalImageList;
	this.labelOrietnationTypesNormalImageListComboBox.Location = new System.Drawing.Point(395, 34);
	this.labelOrietnationTypesNormalImageListComboBox.MaximumSize = new System.Drawing.Size(5000, 5000);
	this.labelOrietnationTypesNormalImageListComboBox.MinimumSize = new System.Drawing.Size(130, 82);
	this.labelOrietnationTypesNormalImageListComboBox.Name = "labelOrietnationTypesNormalImageListComboBox";
	this.labelOrietnationTypesNormalImageListComboBox.SelectedIndex = 0;
	this.labelOrietnationTypesNormalImageListComboBox.SelectedItem = ((object)(resources.GetObject("labelOrietnationTypesNormalImageListComboBox.SelectedItem")));
	this.labelOrietnationTypesNormalImageListComboBox.Size = new System.Drawing.Size(130, 82);
	this.labelOrietnationTypesNormalImageListComboBox.TabIndex = 115;
	this.labelOrietnationTypesNormalImageListComboBox.ToolTipText = "";
	this.labelOrietnationTypesNormalImageListComboBox.ImageListComboBoxSelectedIndexChanged += new System.EventHandler(this.LabelOrietnationTypesNormalImageListComboBoxImageListComboBoxSelectedIndexChanged);
	// 
	// labelTypeNormalImageList
	// 
	this.labelTypeNormalImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("labelTypeNormalImageList.ImageStream")));
	this.labelTypeNormalImageList.TransparentColor = System.Drawing.Color.Transparent;
	this.labelTypeNormalImageList.Images.SetKeyName(0, "LabelTypeNormal1.bmp");
	this.labelTypeNormalImageList.Images.SetKeyName(1, "LabelTypeNormal2.bmp");
	this.labelTypeNormalImageList.Images.SetKeyName(2, "LabelTypeNormal3.bmp");
	this.labelTypeNormalImageList.Images.SetKeyName(3, "LabelTypeNormal4.bmp");
	// 
	// comboBoxCCdistance
	// 
	this.structuresExtender.SetAttributeName(this.comboBoxCCdistance, "dim_rebar_pos");
	this.structuresExtender.SetAttributeTypeName(this.comboBoxCCdistance, "Integer");
	this.structuresExtender.SetBindPropertyName(this.comboBoxCCdistance, "SelectedIndex");
	this.comboBoxCCdistance.FormattingEnabled = true;
	this.comboBoxCCdistance.Location = new System.Drawing.Point(338, 176);
	this.comboBoxCCdistance.Name = "comboBoxCCdistance";
	this.comboBoxCCdistance.Size = new System.Drawing.Size(52, 21);
	this.comboBoxCCdistance.TabIndex = 114;
	// 
	// checkBoxCCDistance
	// 
	this.structuresExtender.SetAttributeName(this.checkBoxCCDistance, "dim_rebar_pos");
	this.structuresExtender.SetAttributeTypeName(this.checkBoxCCDistance, null);
	this.checkBoxCCDistance.AutoSize = true;
	this.structuresExtender.SetBindPropertyName(this.checkBoxCCDistance, null);
	this.structuresExtender.SetIsFilter(this.checkBoxCCDistance, true);
	this.checkBoxCCDistance.Location = new System.Drawing.Point(321, 179);
	this.checkBoxCCDistance.Name = "checkBoxCCDistance";
	this.checkBoxCCDistance.Size = new System.Drawing.Size(15, 14);
	this.checkBoxCCDistance.TabIndex = 113;
	this.checkBoxCCDistance.UseVisualStyleBackColor = true;
	// 
	// labelCCDistance
	// 
	this.structuresExtender.SetAttributeName(this.labelCCDistance, null);
	this.structuresExtender.SetAttributeTypeName(this.labelCCDistance, null);
	this.labelCCDistance.AutoSize = true;
	this.structuresExtender.SetBindPropertyName(this.labelCCDistance, null);
	this.labelCCDistance.Location = new System.Drawing.Point(42, 179);
	this.labelCCDistance.Name = "labelCCDistance";
	this.labelCCDistance.Size = new System.Drawing.Size(177, 13);
	this.labelCCDistance.TabIndex = 112;
	this.labelCCDistance.Text = "albl_Dimension_Each_CC_Distance";
	// 
	// textBoxVLinesGroupNumber
	// 
	this.structuresExtender.SetAttributeName(this.textBoxVLinesGroupNumber, "group_nr");
	this.structuresExtender.SetAttributeTypeName(this.textBoxVLinesGroupNumber, "String");
	this.structuresExtender.SetBindPropertyName(this.textBoxVLinesGroupNumber, null);
	this.textBoxVLinesGroupNumber.Location = new System.Drawing.Point(664, 96);
	this.textBoxVLinesGroupNumber.Name = "textBoxVLinesGroupNumber";
	this.textBoxVLinesGroupNumber.Size = new System.Drawing.Size(61, 20);
	this.textBoxVLinesGroupNumber.TabIndex = 111;
	// 
	// checkBoxVLinesGroupNr
	// 
	this.structuresExtender.SetAttributeName(this.checkBoxVLinesGroupNr, "group_nr");
	this.structuresExtender.SetAttributeTypeName(this.checkBoxVLinesGroupNr, null);
	this.checkBoxVLinesGroupNr.AutoSize = true;
	this.structuresExtender.SetBindPropertyName(this.checkBoxVLinesGroupNr, null);
	this.structuresExtender.SetIsFilter(this.checkBoxVLinesGroupNr, true);
	this.checkBoxVLinesGroupNr.Location = new System.Drawing.Point(646, 99);
	this.checkBoxVLinesGroupNr.Name = "checkBoxVLinesGroupNr";
	this.checkBoxVLinesGroupNr.Size = new System.Drawing.Size(15, 14);
	this.checkBoxVLinesGroupNr.TabIndex = 110;
	this.checkBoxVLinesGroupNr.UseVisualStyleBackColor = true;
	// 
	// labelVLineGroupNr
	// 
	this.structuresExtender.SetAttributeName(this.labelVLineGroupNr, null);
	this.structuresExtender.SetAttributeTypeName(this.labelVLineGroupNr, null);
	this.labelVLineGroupNr.AutoSize = true;
	this.structuresExtender.SetBindPropertyName(this.labelVLineGroupNr, null);
	this.labelVLineGroupNr.Location = new System.Drawing.Point(562, 99);
	this.labelVLineGroupNr.Name = "labelVLineGroupNr";
	this.labelVLineGroupNr.Size = new System.Drawing.Size(73, 13);
	this.labelVLineGroupNr.TabIndex = 109;
	this.labelVLineGroupNr.Text = "albl_Group_nr";
	// 
	// checkBoxVLines
	// 
	this.structuresExtender.SetAttributeName(this.checkBoxVLines, "vLine_type");
	this.structuresExtender.SetAttributeTypeName(this.checkBoxVLines, null);
	this.checkBoxVLines.AutoSize = true;
	this.structuresExtender.SetBindPropertyName(this.checkBoxVLines, null);
	this.structuresExtender.SetIsFilter(this.checkBoxVLines, true);
	this.checkBoxVLines.Location = new System.Drawing.Point(546, 35);
	this.checkBoxVLines.Name = "checkBoxVLines";
	this.checkBoxVLines.Size = new System.Drawing.Size(15, 14);
	this.checkBoxVLines.TabIndex = 108;
	this.checkBoxVLines.UseVisualStyleBackColor = true;
	// 
	// vLinesImageListComboBox.cs
	// 
	this.structuresExtender.SetAttributeName(this.vLinesImageListComboBox, "vLine_type");
	this.structuresExtender.SetAttributeTypeName(this.vLinesImageListComboBox, "Integer");
	this.vLinesImageListComboBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
	this.vLinesImageListComboBox.BackColor = System.Drawing.Color.Transparent;
	this.vLinesImageListComboBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
	this.structuresExtender.SetBindPropertyName(this.vLinesImageListComboBox, "SelectedIndex");
	this.vLinesImageListComboBox.DefaultValue = "";
	this.vLinesImageListComboBox.HoverColor = System.Drawing.Color.DodgerBlue;
	this.vLinesImageListComboBox.ImageList = this.vLinesImage;
	this.vLinesImageListComboBox.Location = new System.Drawing.Point(565, 32);
	this.vLinesImageListComboBox.MaximumSize = new System.Drawing.Size(5000, 5000);
	this.vLinesImageListComboBox.MinimumSize = new System.Drawing.Size(160, 52);
	this.vLinesImageListComboBox.Name = "vLinesImageListComboBox";
	this.vLinesImageListComboBox.SelectedIndex = 0;
	this.vLinesImageListComboBox.SelectedItem = ((object)(resources.GetObject("vLinesImageListComboBox.SelectedItem")));
	this.vLinesImageListComboBox.Size = new System.Drawing.Size(160, 52);
	this.vLinesImageListComboBox.TabIndex = 107;
	this.vLinesImageListComboBox.ToolTipText = "";
	this.vLinesImageListComboBox.ImageListComboBoxSelectedIndexChanged += new System.EventHandler(this.VLinesImageListComboBoxImageListComboBoxSelectedIndexChanged);
	// 
	// vLinesImage
	// 
	this.vLinesImage.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("vLinesImage.ImageStream")));
	this.vLinesImage.TransparentColor = System.Drawing.Color.Transparent;
	this.vLinesImage.Images.SetKeyName(0, "VLines1_Full.bmp");
	this.vLinesImage.Images.SetKeyName(1, "VLines1_Border.bmp");
	this.vLinesImage.Images.SetKeyName(2, "VLines2_Full.bmp");
	this.vLinesImage.Images.SetKeyName(3, "VLines2_Border.bmp");
	this.vLinesImage.Images.SetKeyName(4, "VLines3_Full.bmp");
	this.vLinesImage.Images.SetKeyName(5, "VLines3_Border.bmp");
	// 
	// labelDimensionProperties
	// 
	this.structuresExtender.SetAttributeName(this.labelDimensionProperties, null);
	this.structuresExtender.SetAttributeTypeName(this.labelDimensionProperties, null);
	this.labelDimensionProperties.AutoSize = true;
	this.structuresExtender.SetBindPropertyName(this.labelDimensionProperties, null);
	this.labelDimensionProperties.Location = new System.Drawing.Point(41, 203);
	this.labelDimensionProperties.Name = "labelDimensionProperties";
	this.labelDimensionProperties.Size = new System.Drawing.Size(146, 13);
	this.labelDimensionProperties.TabIndex = 106;
	this.labelDimensionProperties.Text = "albl_Dimension_prop_distrline";
	// 
	// labelAngle
	// 
	this.structuresExtender.SetAttributeName(this.labelAngle, null);
	this.structuresExtender.SetAttributeTypeName(this.labelAngle, null);
	this.labelAngle.AutoSize = true;
	this.structuresExtender.SetBindPropertyName(this.labelAngle, null);
	this.labelAngle.Location = new System.Drawing.Point(397, 122);
	this.labelAngle.Name = "labelAngle";
	this.labelAngle.Size = new System.Drawing.Size(56, 13);
	this.labelAngle.TabIndex = 105;
	this.labelAngle.Text = "albl_Angle";
	// 
	// labelAnnotationType
	// 
	this.structuresExtender.SetAttributeName(this.labelAnnotationType, null);
	this.structuresExtender.SetAttributeTypeName(this.labelAnnotationType, null);
	this.labelAnnotationType.AutoSize = true;
	this.structuresExtender.SetBindPropertyName(this.labelAnnotationType, null);
	this.labelAnnotationType.Location = new System.Drawing.Point(41, 12);
	this.labelAnnotationType.Name = "labelAnnotationType";
	this.labelAnnotationType.Size = new System.Drawing.Size(106, 13);
	this.labelAnnotationType.TabIndex = 104;
	this.labelAnnotationType.Text = "albl_Annotation_type";
	// 
	// placePosNrComboBox
	// 
	this.structuresExtender.SetAttributeName(this.placePosNrComboBox, "place_pos_nr");
	this.structuresExtender.SetAttributeTypeName(this.placePosNrComboBox, "Integer");
	this.structuresExtender.SetBindPropertyName(this.placePosNrComboBox, "SelectedIndex");
	this.placePosNrComboBox.FormattingEnabled = true;
	this.placePosNrComboBox.Location = new System.Drawing.Point(548, 374);
	this.placePosNrComboBox.Name = "placePosNrComboBox";
	this.placePosNrComboBox.Size = new System.Drawing.Size(119, 21);
	this.placePosNrComboBox.TabIndex = 102;
	// 
	// cBoxMarkPrecision
	// 
	this.structuresExtender.SetAttributeName(this.cBoxMarkPrecision, null);
	this.structuresExtender.SetAttributeTypeName(this.cBoxMarkPrecision, null);
	this.structuresExtender.SetBindPropertyName(this.cBoxMarkPrecision, null);
	this.cBoxMarkPrecision.FormattingEnabled = true;
	this.cBoxMarkPrecision.Items.AddRange(new object[] {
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
	this.cBoxMarkPrecision.Location = new System.Drawing.Point(670, 289);
	this.cBoxMarkPrecision.Name = "cBoxMarkPrecision";
	this.cBoxMarkPrecision.Size = new System.Drawing.Size(63, 21);
	this.cBoxMarkPrecision.TabIndex = 101;
	this.cBoxMarkPrecision.Visible = false;
	this.cBoxMarkPrecision.SelectedIndexChanged += new System.EventHandler(this.ComboBoxMark1PrecisionSelectedIndexChanged);
	// 
	// lblMark1Precision
	// 
	this.structuresExtender.SetAttributeName(this.lblMark1Precision, null);
	this.structuresExtender.SetAttributeTypeName(this.lblMark1Precision, null);
	this.lblMark1Precision.AutoSize = true;
	this.structuresExtender.SetBindPropertyName(this.lblMark1Precision, null);
	this.lblMark1Precision.Location = new System.Drawing.Point(584, 292);
	this.lblMark1Precision.Name = "lblMark1Precision";
	this.lblMark1Precision.Size = new System.Drawing.Size(72, 13);
	this.lblMark1Precision.TabIndex = 100;
	this.lblMark1Precision.Text = "albl_Precision";
	this.lblMark1Precision.Visible = false;
	// 
	// cBoxMarkFormat
	// 
	this.structuresExtender.SetAttributeName(this.cBoxMarkFormat, null);
	this.structuresExtender.SetAttributeTypeName(this.cBoxMarkFormat, null);
	this.structuresExtender.SetBindPropertyName(this.cBoxMarkFormat, null);
	this.cBoxMarkFormat.FormattingEnabled = true;
	this.cBoxMarkFormat.Items.AddRange(new object[] {
						"###",
						"###[.#]",
						"###.#",
						"###[.##]",
						"###.##",
						"###[.###]",
						"###.###",
						"### #/#"});
	this.cBoxMarkFormat.Location = new System.Drawing.Point(500, 320);
	this.cBoxMarkFormat.Name = "cBoxMarkFormat";
	this.cBoxMarkFormat.Size = new System.Drawing.Size(74, 21);
	this.cBoxMarkFormat.TabIndex = 99;
	this.cBoxMarkFormat.Visible = false;
	this.cBoxMarkFormat.SelectedIndexChanged += new System.EventHandler(this.ComboBoxMark1FormatSelectedIndexChanged);
	// 
	// lblMark1Format
	// 
	this.structuresExtender.SetAttributeName(this.lblMark1Format, null);
	this.structuresExtender.SetAttributeTypeName(this.lblMark1Format, null);
	this.lblMark1Format.AutoSize = true;
	this.structuresExtender.SetBindPropertyName(this.lblMark1Format, null);
	this.lblMark1Format.Location = new System.Drawing.Point(428, 323);
	this.lblMark1Format.Name = "lblMark1Format";
	this.lblMark1Format.Size = new System.Drawing.Size(61, 13);
	this.lblMark1Format.TabIndex = 98;
	this.lblMark1Format.Text = "albl_Format";
	this.lblMark1Format.Visible = false;
	// 
	// cBoxMarkUnits
	// 
	this.structuresExtender.SetAttributeName(this.cBoxMarkUnits, null);
	this.structuresExtender.SetAttributeTypeName(this.cBoxMarkUnits, null);
	this.structuresExtender.SetBindPropertyName(this.cBoxMarkUnits, null);
	this.cBoxMarkUnits.FormattingEnabled = true;
	this.cBoxMarkUnits.Items.AddRange(new object[] {
						"albl_Automatic",
						"albl_mm",
						"albl_cm",
						"albl_m",
						"albl_foot_inch",
						"albl_inch"});
	this.cBoxMarkUnits.Location = new System.Drawing.Point(500, 289);
	this.cBoxMarkUnits.Name = "cBoxMarkUnits";
	this.cBoxMarkUnits.Size = new System.Drawing.Size(74, 21);
	this.cBoxMarkUnits.TabIndex = 97;
	this.cBoxMarkUnits.Visible = false;
	this.cBoxMarkUnits.SelectedIndexChanged += new System.EventHandler(this.ComboBoxMark1UnitsSelectedIndexChanged);
	// 
	// lblMark1Units
	// 
	this.structuresExtender.SetAttributeName(this.lblMark1Units, null);
	this.structuresExtender.SetAttributeTypeName(this.lblMark1Units, null);
	this.lblMark1Units.AutoSize = true;
	this.structuresExtender.SetBindPropertyName(this.lblMark1Units, null);
	this.lblMark1Units.Location = new System.Drawing.Point(428, 292);
	this.lblMark1Units.Name = "lblMark1Units";
	this.lblMark1Units.Size = new System.Drawing.Size(53, 13);
	this.lblMark1Units.TabIndex = 96;
	this.lblMark1Units.Text = "albl_Units";
	this.lblMark1Units.Visible = false;
	// 
	// chBoxMarkItemsFirstPart
	// 
	this.structuresExtender.SetAttributeName(this.chBoxMarkItemsFirstPart, "markItems");
	this.structuresExtender.SetAttributeTypeName(this.chBoxMarkItemsFirstPart, null);
	this.chBoxMarkItemsFirstPart.AutoSize = true;
	this.structuresExtender.SetBindPropertyName(this.chBoxMarkItemsFirstPart, null);
	this.structuresExtender.SetIsFilter(this.chBoxMarkItemsFirstPart, true);
	this.chBoxMarkItemsFirstPart.Location = new System.Drawing.Point(630, 162);
	this.chBoxMarkItemsFirstPart.Name = "chBoxMarkItemsFirstPart";
	this.chBoxMarkItemsFirstPart.Size = new System.Drawing.Size(15, 14);
	this.chBoxMarkItemsFirstPart.TabIndex = 95;
	this.chBoxMarkItemsFirstPart.UseVisualStyleBackColor = true;
	this.chBoxMarkItemsFirstPart.Visible = false;
	// 
	// chBoxMarkItemsSecondPart
	// 
	this.structuresExtender.SetAttributeName(this.chBoxMarkItemsSecondPart, "markItems1");
	this.structuresExtender.SetAttributeTypeName(this.chBoxMarkItemsSecondPart, null);
	this.chBoxMarkItemsSecondPart.AutoSize = true;
	this.structuresExtender.SetBindPropertyName(this.chBoxMarkItemsSecondPart, null);
	this.chBoxMarkItemsSecondPart.Checked = true;
	this.chBoxMarkItemsSecondPart.CheckState = System.Windows.Forms.CheckState.Checked;
	this.structuresExtender.SetIsFilter(this.chBoxMarkItemsSecondPart, true);
	this.chBoxMarkItemsSecondPart.Location = new System.Drawing.Point(630, 185);
	this.chBoxMarkItemsSecondPart.Name = "chBoxMarkItemsSecondPart";
	this.chBoxMarkItemsSecondPart.Size = new System.Drawing.Size(15, 14);
	this.chBoxMarkItemsSecondPart.TabIndex = 95;
	this.chBoxMarkItemsSecondPart.UseVisualStyleBackColor = true;
	this.chBoxMarkItemsSecondPart.Visible = false;
	// 
	// chBoxMarkItemsThirdPart
	// 
	this.structuresExtender.SetAttributeName(this.chBoxMarkItemsThirdPart, "markItems2");
	this.structuresExtender.SetAttributeTypeName(this.chBoxMarkItemsThirdPart, null);
	this.chBoxMarkItemsThirdPart.AutoSize = true;
	this.structuresExtender.SetBindPropertyName(this.chBoxMarkItemsThirdPart, null);
	this.chBoxMarkItemsThirdPart.Checked = true;
	this.chBoxMarkItemsThirdPart.CheckState = System.Windows.Forms.CheckState.Checked;
	this.structuresExtender.SetIsFilter(this.chBoxMarkItemsThirdPart, true);
	this.chBoxMarkItemsThirdPart.Location = new System.Drawing.Point(630, 206);
	this.chBoxMarkItemsThirdPart.Name = "chBoxMarkItemsThirdPart";
	this.chBoxMarkItemsThirdPart.Size = new System.Drawing.Size(15, 14);
	this.chBoxMarkItemsThirdPart.TabIndex = 95;
	this.chBoxMarkItemsThirdPart.UseVisualStyleBackColor = true;
	this.chBoxMarkItemsThirdPart.Visible = false;
	// 
	// tBoxMarkItemsFirstPart
	// 
	this.structuresExtender.SetAttributeName(this.tBoxMarkItemsFirstPart, "markItems");
	this.structuresExtender.SetAttributeTypeName(this.tBoxMarkItemsFirstPart, "String");
	this.structuresExtender.SetBindPropertyName(this.tBoxMarkItemsFirstPart, "Text");
	this.tBoxMarkItemsFirstPart.Location = new System.Drawing.Point(646, 159);
	this.tBoxMarkItemsFirstPart.Name = "tBoxMarkItemsFirstPart";
	this.tBoxMarkItemsFirstPart.Size = new System.Drawing.Size(30, 20);
	this.tBoxMarkItemsFirstPart.TabIndex = 85;
	this.tBoxMarkItemsFirstPart.Visible = false;
	// 
	// tBoxMarkItemsSecondPart
	// 
	this.structuresExtender.SetAttributeName(this.tBoxMarkItemsSecondPart, "markItems1");
	this.structuresExtender.SetAttributeTypeName(this.tBoxMarkItemsSecondPart, "String");
	this.structuresExtender.SetBindPropertyName(this.tBoxMarkItemsSecondPart, "Text");
	this.tBoxMarkItemsSecondPart.Location = new System.Drawing.Point(646, 182);
	this.tBoxMarkItemsSecondPart.Name = "tBoxMarkItemsSecondPart";
	this.tBoxMarkItemsSecondPart.Size = new System.Drawing.Size(30, 20);
	this.tBoxMarkItemsSecondPart.TabIndex = 85;
	this.tBoxMarkItemsSecondPart.Visible = false;
	// 
	// tBoxMarkItemsThirdPart
	// 
	this.structuresExtender.SetAttributeName(this.tBoxMarkItemsThirdPart, "markItems2");
	this.structuresExtender.SetAttributeTypeName(this.tBoxMarkItemsThirdPart, "String");
	this.structuresExtender.SetBindPropertyName(this.tBoxMarkItemsThirdPart, "Text");
	this.tBoxMarkItemsThirdPart.Location = new System.Drawing.Point(646, 203);
	this.tBoxMarkItemsThirdPart.Name = "tBoxMarkItemsThirdPart";
	this.tBoxMarkItemsThirdPart.Size = new System.Drawing.Size(30, 20);
	this.tBoxMarkItemsThirdPart.TabIndex = 85;
	this.tBoxMarkItemsThirdPart.Visible = false;
	// 
	// listBoxMarkRight
	// 
	this.structuresExtender.SetAttributeName(this.listBoxMarkRight, null);
	this.structuresExtender.SetAttributeTypeName(this.listBoxMarkRight, null);
	this.structuresExtender.SetBindPropertyName(this.listBoxMarkRight, null);
	this.listBoxMarkRight.FormattingEnabled = true;
	this.listBoxMarkRight.Location = new System.Drawing.Point(235, 259);
	this.listBoxMarkRight.Name = "listBoxMarkRight";
	this.listBoxMarkRight.Size = new System.Drawing.Size(120, 82);
	this.listBoxMarkRight.TabIndex = 79;
	this.listBoxMarkRight.SelectedIndexChanged += new System.EventHandler(this.ListBoxMarkRightSelectedIndexChanged);
	// 
	// listBoxMarkLeft
	// 
	this.structuresExtender.SetAttributeName(this.listBoxMarkLeft, null);
	this.structuresExtender.SetAttributeTypeName(this.listBoxMarkLeft, null);
	this.structuresExtender.SetBindPropertyName(this.listBoxMarkLeft, null);
	this.listBoxMarkLeft.FormattingEnabled = true;
	this.listBoxMarkLeft.Location = new System.Drawing.Point(70, 259);
	this.listBoxMarkLeft.Name = "listBoxMarkLeft";
	this.listBoxMarkLeft.Size = new System.Drawing.Size(120, 82);
	this.listBoxMarkLeft.TabIndex = 78;
	// 
	// labelElementsInMark
	// 
	this.structuresExtender.SetAttributeName(this.labelElementsInMark, null);
	this.structuresExtender.SetAttributeTypeName(this.labelElementsInMark, null);
	this.labelElementsInMark.AutoSize = true;
	this.structuresExtender.SetBindPropertyName(this.labelElementsInMark, null);
	this.labelElementsInMark.Location = new System.Drawing.Point(232, 242);
	this.labelElementsInMark.Name = "labelElementsInMark";
	this.labelElementsInMark.Size = new System.Drawing.Size(115, 13);
	this.labelElementsInMark.TabIndex = 77;
	this.labelElementsInMark.Text = "albl_Elements_in_mark";
	// 
	// labelAvailableElements
	// 
	this.structuresExtender.SetAttributeName(this.labelAvailableElements, null);
	this.structuresExtender.SetAttributeTypeName(this.labelAvailableElements, null);
	this.labelAvailableElements.AutoSize = true;
	this.structuresExtender.SetBindPropertyName(this.labelAvailableElements, null);
	this.labelAvailableElements.Location = new System.Drawing.Point(70, 242);
	this.labelAvailableElements.Name = "labelAvailableElements";
	this.labelAvailableElements.Size = new System.Drawing.Size(120, 13);
	this.labelAvailableElements.TabIndex = 76;
	this.labelAvailableElements.Text = "albl_Available_elements";
	// 
	// labeMark1
	// 
	this.structuresExtender.SetAttributeName(this.labeMark1, null);
	this.structuresExtender.SetAttributeTypeName(this.labeMark1, null);
	this.labeMark1.AutoSize = true;
	this.structuresExtender.SetBindPropertyName(this.labeMark1, null);
	this.labeMark1.Location = new System.Drawing.Point(7, 259);
	this.labeMark1.Name = "labeMark1";
	this.labeMark1.Size = new System.Drawing.Size(65, 13);
	this.labeMark1.TabIndex = 75;
	this.labeMark1.Text = "albl_Mark_1";
	// 
	// labelTextProperties
	// 
	this.structuresExtender.SetAttributeName(this.labelTextProperties, null);
	this.structuresExtender.SetAttributeTypeName(this.labelTextProperties, null);
	this.labelTextProperties.AutoSize = true;
	this.structuresExtender.SetBindPropertyName(this.labelTextProperties, null);
	this.labelTextProperties.Location = new System.Drawing.Point(431, 242);
	this.labelTextProperties.Name = "labelTextProperties";
	this.labelTextProperties.Size = new System.Drawing.Size(102, 13);
	this.labelTextProperties.TabIndex = 74;
	this.labelTextProperties.Text = "albl_Text_properties";
	// 
	// cBoxMarkText
	// 
	this.structuresExtender.SetAttributeName(this.cBoxMarkText, "note_props");
	this.structuresExtender.SetAttributeTypeName(this.cBoxMarkText, "String");
	this.structuresExtender.SetBindPropertyName(this.cBoxMarkText, "Text");
	this.cBoxMarkText.FormattingEnabled = true;
	this.cBoxMarkText.Location = new System.Drawing.Point(434, 259);
	this.cBoxMarkText.Name = "cBoxMarkText";
	this.cBoxMarkText.Size = new System.Drawing.Size(140, 21);
	this.cBoxMarkText.TabIndex = 73;
	// 
	// chBoxTextAttributes
	// 
	this.structuresExtender.SetAttributeName(this.chBoxTextAttributes, "note_props");
	this.structuresExtender.SetAttributeTypeName(this.chBoxTextAttributes, null);
	this.chBoxTextAttributes.AutoSize = true;
	this.structuresExtender.SetBindPropertyName(this.chBoxTextAttributes, null);
	this.structuresExtender.SetIsFilter(this.chBoxTextAttributes, true);
	this.chBoxTextAttributes.Location = new System.Drawing.Point(418, 262);
	this.chBoxTextAttributes.Name = "chBoxTextAttributes";
	this.chBoxTextAttributes.Size = new System.Drawing.Size(15, 14);
	this.chBoxTextAttributes.TabIndex = 72;
	this.chBoxTextAttributes.UseVisualStyleBackColor = true;
	// 
	// annotationTypeImageListComboBox.cs
	// 
	this.structuresExtender.SetAttributeName(this.annotationTypeImageListComboBox, "annotation_type");
	this.structuresExtender.SetAttributeTypeName(this.annotationTypeImageListComboBox, "Integer");
	this.annotationTypeImageListComboBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
	this.annotationTypeImageListComboBox.BackColor = System.Drawing.Color.Transparent;
	this.annotationTypeImageListComboBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
	this.structuresExtender.SetBindPropertyName(this.annotationTypeImageListComboBox, "SelectedIndex");
	this.annotationTypeImageListComboBox.DefaultValue = "";
	this.annotationTypeImageListComboBox.HoverColor = System.Drawing.Color.DodgerBlue;
	this.annotationTypeImageListComboBox.ImageList = this.annotationTypesImageList;
	this.annotationTypeImageListComboBox.Location = new System.Drawing.Point(42, 34);
	this.annotationTypeImageListComboBox.MaximumSize = new System.Drawing.Size(333, 91);
	this.annotationTypeImageListComboBox.MinimumSize = new System.Drawing.Size(274, 99);
	this.annotationTypeImageListComboBox.Name = "annotationTypeImageListComboBox";
	this.annotationTypeImageListComboBox.SelectedIndex = 0;
	this.annotationTypeImageListComboBox.SelectedItem = ((object)(resources.GetObject("annotationTypeImageListComboBox.SelectedItem")));
	this.annotationTypeImageListComboBox.Size = new System.Drawing.Size(274, 99);
	this.annotationTypeImageListComboBox.TabIndex = 26;
	this.annotationTypeImageListComboBox.ToolTipText = "";
	this.annotationTypeImageListComboBox.ImageListComboBoxSelectedIndexChanged += new System.EventHandler(this.AnnotationTypeImageListComboBoxImageListComboBoxSelectedIndexChanged);
	// 
	// annotationTypesImageList
	// 
	this.annotationTypesImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("annotationTypesImageList.ImageStream")));
	this.annotationTypesImageList.TransparentColor = System.Drawing.Color.Transparent;
	this.annotationTypesImageList.Images.SetKeyName(0, "AnnotationType1.bmp");
	this.annotationTypesImageList.Images.SetKeyName(1, "AnnotationType2.bmp");
	this.annotationTypesImageList.Images.SetKeyName(2, "AnnotationType3.bmp");
	this.annotationTypesImageList.Images.SetKeyName(3, "AnnotationType4.bmp");
	this.annotationTypesImageList.Images.SetKeyName(4, "AnnotationType5.bmp");
	this.annotationTypesImageList.Images.SetKeyName(5, "AnnotationType6.bmp");
	this.annotationTypesImageList.Images.SetKeyName(6, "AnnotationType7.bmp");
	this.annotationTypesImageList.Images.SetKeyName(7, "AnnotationType8.bmp");
	this.annotationTypesImageList.Images.SetKeyName(8, "AnnotationType9.bmp");
	this.annotationTypesImageList.Images.SetKeyName(9, "AnnotationType10.bmp");
	this.annotationTypesImageList.Images.SetKeyName(10, "AnnotationType11.bmp");
	// 
	// checkBoxVlinesOrientation
	// 
	this.structuresExtender.SetAttributeName(this.checkBoxVlinesOrientation, "dirrection_normal");
	this.structuresExtender.SetAttributeTypeName(this.checkBoxVlinesOrientation, null);
	this.checkBoxVlinesOrientation.AutoSize = true;
	this.structuresExtender.SetBindPropertyName(this.checkBoxVlinesOrientation, null);
	this.structuresExtender.SetIsFilter(this.checkBoxVlinesOrientation, true);
	this.checkBoxVlinesOrientation.Location = new System.Drawing.Point(374, 33);
	this.checkBoxVlinesOrientation.Name = "checkBoxVlinesOrientation";
	this.checkBoxVlinesOrientation.Size = new System.Drawing.Size(15, 14);
	this.checkBoxVlinesOrientation.TabIndex = 25;
	this.checkBoxVlinesOrientation.UseVisualStyleBackColor = true;
	// 
	// checkBoxAngle
	// 
	this.structuresExtender.SetAttributeName(this.checkBoxAngle, "note_angle");
	this.structuresExtender.SetAttributeTypeName(this.checkBoxAngle, null);
	this.checkBoxAngle.AutoSize = true;
	this.structuresExtender.SetBindPropertyName(this.checkBoxAngle, null);
	this.structuresExtender.SetIsFilter(this.checkBoxAngle, true);
	this.checkBoxAngle.Location = new System.Drawing.Point(463, 122);
	this.checkBoxAngle.Name = "checkBoxAngle";
	this.checkBoxAngle.Size = new System.Drawing.Size(15, 14);
	this.checkBoxAngle.TabIndex = 23;
	this.checkBoxAngle.UseVisualStyleBackColor = true;
	// 
	// textBoxNoteAngle
	// 
	this.structuresExtender.SetAttributeName(this.textBoxNoteAngle, "note_angle");
	this.structuresExtender.SetAttributeTypeName(this.textBoxNoteAngle, "String");
	this.structuresExtender.SetBindPropertyName(this.textBoxNoteAngle, null);
	this.textBoxNoteAngle.Location = new System.Drawing.Point(481, 119);
	this.textBoxNoteAngle.Name = "textBoxNoteAngle";
	this.textBoxNoteAngle.Size = new System.Drawing.Size(44, 20);
	this.textBoxNoteAngle.TabIndex = 22;
	// 
	// checkBoxRebarPos
	// 
	this.structuresExtender.SetAttributeName(this.checkBoxRebarPos, "place_pos_nr");
	this.structuresExtender.SetAttributeTypeName(this.checkBoxRebarPos, null);
	this.checkBoxRebarPos.AutoSize = true;
	this.structuresExtender.SetBindPropertyName(this.checkBoxRebarPos, null);
	this.structuresExtender.SetIsFilter(this.checkBoxRebarPos, true);
	this.checkBoxRebarPos.Location = new System.Drawing.Point(530, 377);
	this.checkBoxRebarPos.Name = "checkBoxRebarPos";
	this.checkBoxRebarPos.Size = new System.Drawing.Size(15, 14);
	this.checkBoxRebarPos.TabIndex = 19;
	this.checkBoxRebarPos.UseVisualStyleBackColor = true;
	// 
	// comboBoxPosSettings
	// 
	this.structuresExtender.SetAttributeName(this.comboBoxPosSettings, "pos_props");
	this.structuresExtender.SetAttributeTypeName(this.comboBoxPosSettings, "String");
	this.structuresExtender.SetBindPropertyName(this.comboBoxPosSettings, "Text");
	this.comboBoxPosSettings.FormattingEnabled = true;
	this.comboBoxPosSettings.Location = new System.Drawing.Point(434, 349);
	this.comboBoxPosSettings.Name = "comboBoxPosSettings";
	this.comboBoxPosSettings.Size = new System.Drawing.Size(140, 21);
	this.comboBoxPosSettings.TabIndex = 12;
	// 
	// comboBoxDimSettings
	// 
	this.structuresExtender.SetAttributeName(this.comboBoxDimSettings, "dim_line_props");
	this.structuresExtender.SetAttributeTypeName(this.comboBoxDimSettings, "String");
	this.structuresExtender.SetBindPropertyName(this.comboBoxDimSettings, "Text");
	this.comboBoxDimSettings.FormattingEnabled = true;
	this.comboBoxDimSettings.Location = new System.Drawing.Point(214, 200);
	this.comboBoxDimSettings.Name = "comboBoxDimSettings";
	this.comboBoxDimSettings.Size = new System.Drawing.Size(175, 21);
	this.comboBoxDimSettings.TabIndex = 10;
	// 
	// checkBoxPosProperties
	// 
	this.structuresExtender.SetAttributeName(this.checkBoxPosProperties, "pos_props");
	this.structuresExtender.SetAttributeTypeName(this.checkBoxPosProperties, null);
	this.checkBoxPosProperties.AutoSize = true;
	this.structuresExtender.SetBindPropertyName(this.checkBoxPosProperties, null);
	this.structuresExtender.SetIsFilter(this.checkBoxPosProperties, true);
	this.checkBoxPosProperties.Location = new System.Drawing.Point(416, 352);
	this.checkBoxPosProperties.Name = "checkBoxPosProperties";
	this.checkBoxPosProperties.Size = new System.Drawing.Size(15, 14);
	this.checkBoxPosProperties.TabIndex = 9;
	this.checkBoxPosProperties.UseVisualStyleBackColor = true;
	// 
	// checkBoxDimensionProperties
	// 
	this.structuresExtender.SetAttributeName(this.checkBoxDimensionProperties, "dim_line_props");
	this.structuresExtender.SetAttributeTypeName(this.checkBoxDimensionProperties, null);
	this.checkBoxDimensionProperties.AutoSize = true;
	this.structuresExtender.SetBindPropertyName(this.checkBoxDimensionProperties, null);
	this.structuresExtender.SetIsFilter(this.checkBoxDimensionProperties, true);
	this.checkBoxDimensionProperties.Location = new System.Drawing.Point(196, 203);
	this.checkBoxDimensionProperties.Name = "checkBoxDimensionProperties";
	this.checkBoxDimensionProperties.Size = new System.Drawing.Size(15, 14);
	this.checkBoxDimensionProperties.TabIndex = 7;
	this.checkBoxDimensionProperties.UseVisualStyleBackColor = true;
	// 
	// checkBoxAnnotationType
	// 
	this.structuresExtender.SetAttributeName(this.checkBoxAnnotationType, "annotation_type");
	this.structuresExtender.SetAttributeTypeName(this.checkBoxAnnotationType, null);
	this.checkBoxAnnotationType.AutoSize = true;
	this.structuresExtender.SetBindPropertyName(this.checkBoxAnnotationType, null);
	this.structuresExtender.SetIsFilter(this.checkBoxAnnotationType, true);
	this.checkBoxAnnotationType.Location = new System.Drawing.Point(21, 36);
	this.checkBoxAnnotationType.Name = "checkBoxAnnotationType";
	this.checkBoxAnnotationType.Size = new System.Drawing.Size(15, 14);
	this.checkBoxAnnotationType.TabIndex = 5;
	this.checkBoxAnnotationType.UseVisualStyleBackColor = true;
	// 
	// extraMarks
	// 
	this.structuresExtender.SetAttributeName(this.extraMarks, null);
	this.structuresExtender.SetAttributeTypeName(this.extraMarks, null);
	this.structuresExtender.SetBindPropertyName(this.extraMarks, null);
	this.extraMarks.Controls.Add(this.extraMarksBehindPictureBox);
	this.extraMarks.Controls.Add(this.extraMarksInFrontPictureBox);
	this.extraMarks.Controls.Add(this.labelParamC2);
	this.extraMarks.Controls.Add(this.label2);
	this.extraMarks.Controls.Add(this.label3);
	this.extraMarks.Controls.Add(this.extraMarksBehindImageListComboBox);
	this.extraMarks.Controls.Add(this.extraMarksInFrontImageListComboBox);
	this.extraMarks.Controls.Add(this.butDownExtraMarkBehind);
	this.extraMarks.Controls.Add(this.butUpExtraMarkBehind);
	this.extraMarks.Controls.Add(this.butRemoveExtraMarkBehind);
	this.extraMarks.Controls.Add(this.butAddExtraMarkBehind);
	this.extraMarks.Controls.Add(this.butDownExtraMarkFront);
	this.extraMarks.Controls.Add(this.butUpExtraMarkFront);
	this.extraMarks.Controls.Add(this.butRemoveExtraMarkFront);
	this.extraMarks.Controls.Add(this.butAddExtraMarkFront);
	this.extraMarks.Controls.Add(this.listBoxExtraMarksBehindRight);
	this.extraMarks.Controls.Add(this.listBoxExtraMarksBehindLeft);
	this.extraMarks.Controls.Add(this.listBoxExtraMarksFrontRight);
	this.extraMarks.Controls.Add(this.listBoxExtraMarksFrontLeft);
	this.extraMarks.Controls.Add(this.extraMarksFronElementsLabel);
	this.extraMarks.Controls.Add(this.extraMarksFrontAvailableElementsLabel);
	this.extraMarks.Controls.Add(this.checkBox3);
	this.extraMarks.Controls.Add(this.extraMarksParamaterC2_ComboBox);
	this.extraMarks.Controls.Add(this.extraMarksParamaterC2_CheckBox);
	this.extraMarks.Controls.Add(this.checkBox2);
	this.extraMarks.Controls.Add(this.extraMarksParamaterC1_ComboBox);
	this.extraMarks.Controls.Add(this.extraMarksParamaterC1_CheckBox);
	this.extraMarks.Controls.Add(this.labelparamC1);
	this.extraMarks.Controls.Add(this.extraMarksParamaterB_ComboBox);
	this.extraMarks.Controls.Add(this.extraMarksParamaterB_CheckBox);
	this.extraMarks.Controls.Add(this.labelParamB);
	this.extraMarks.Controls.Add(this.extraMarksParamaterA_ChomboBox);
	this.extraMarks.Controls.Add(this.extraMarksParamaterA_CheckBox);
	this.extraMarks.Controls.Add(this.labelParamA);
	this.extraMarks.Controls.Add(this.cBoxExtraMarkBehindLength1);
	this.extraMarks.Controls.Add(this.cBoxExtraMarkBehindLength2);
	this.extraMarks.Controls.Add(this.cBoxExtraMarkBehindPrecission);
	this.extraMarks.Controls.Add(this.lbExtraMarkBehindPrecision);
	this.extraMarks.Controls.Add(this.cBoxExtraMarkBehindFormat);
	this.extraMarks.Controls.Add(this.lbExtraMarkBehindFormat);
	this.extraMarks.Controls.Add(this.cBoxExtraMarkBehindUnits);
	this.extraMarks.Controls.Add(this.lbExtraMarkBehindUnit);
	this.extraMarks.Controls.Add(this.checkBoxExtraMarksBehind);
	this.extraMarks.Controls.Add(this.textBoxExtraMarksBehindTextBox);
	this.extraMarks.Controls.Add(this.extraMarksBehindPosPropComboBox);
	this.extraMarks.Controls.Add(this.extraMarksBehindPosPropCheckBox);
	this.extraMarks.Controls.Add(this.extraMarksBehindPosPlaceCheckBox);
	this.extraMarks.Controls.Add(this.extraMarksBehindPosPlaceComboBox);
	this.extraMarks.Controls.Add(this.extraMarksBehindTextPropComboBox);
	this.extraMarks.Controls.Add(this.extraMarksBehindTextPropCheckBox);
	this.extraMarks.Controls.Add(this.extramarksBehindTextPropertiesLabel);
	this.extraMarks.Controls.Add(this.extraMarksBehindCheckBox);
	this.extraMarks.Controls.Add(this.extraMarksBehindActiveComboBox);
	this.extraMarks.Controls.Add(this.cBoxExtraMarkFrontLength1);
	this.extraMarks.Controls.Add(this.cBoxExtraMarkFrontLength2);
	this.extraMarks.Controls.Add(this.cBoxExtraMarkFrontPrecission);
	this.extraMarks.Controls.Add(this.lbExtraMarkFrontPrecision);
	this.extraMarks.Controls.Add(this.cBoxExtraMarkFrontFormat);
	this.extraMarks.Controls.Add(this.lbExtraMarkFrontFormat);
	this.extraMarks.Controls.Add(this.cBoxExtraMarkFrontUnits);
	this.extraMarks.Controls.Add(this.lbExtraMarkFrontUnit);
	this.extraMarks.Controls.Add(this.labelTextPos);
	this.extraMarks.Controls.Add(this.checkBoxExtraMarksFront);
	this.extraMarks.Controls.Add(this.textBoxExtraMarksFrontTextBox);
	this.extraMarks.Controls.Add(this.extraMarksFrontPosPropComboBox);
	this.extraMarks.Controls.Add(this.extraMarksFrontPosPropCheckBox);
	this.extraMarks.Controls.Add(this.extraMarksFrontPosPlaceCheckBox);
	this.extraMarks.Controls.Add(this.extraMarksFrontPosPlaceComboBox);
	this.extraMarks.Controls.Add(this.label1);
	this.extraMarks.Controls.Add(this.extraMarksFrontTextPropComboBox);
	this.extraMarks.Controls.Add(this.extraMarksFrontTextPropCheckBox);
	this.extraMarks.Controls.Add(this.extramarksFrontTextPropertiesLabel);
	this.extraMarks.Controls.Add(this.extraMarksFrontCheckBox);
	this.extraMarks.Controls.Add(this.extraMarksFrontActiveComboBox);
	this.extraMarks.Controls.Add(this.labelMarksBehindDimline);
	this.extraMarks.Controls.Add(this.labelMarksInFrontDimline);
	this.extraMarks.Controls.Add(this.extraMarksBetweenPictureBox);
	this.extraMarks.Location = new System.Drawing.Point(4, 22);
	this.extraMarks.Name = "extraMarks";
	this.extraMarks.Size = new System.Drawing.Size(742, 488);
	this.extraMarks.TabIndex = 5;
	this.extraMarks.Text = "albl_Extra_marks";
	this.extraMarks.UseVisualStyleBackColor = true;
	// 
	// extraMarksBehindPictureBox
	// 
	this.structuresExtender.SetAttributeName(this.extraMarksBehindPictureBox, null);
	this.structuresExtender.SetAttributeTypeName(this.extraMarksBehindPictureBox, null);
	this.structuresExtender.SetBindPropertyName(this.extraMarksBehindPictureBox, null);
	this.extraMarksBehindPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("extraMarksBehindPictureBox.Image")));
	this.extraMarksBehindPictureBox.Location = new System.Drawing.Point(343, 195);
	this.extraMarksBehindPictureBox.Name = "extraMarksBehindPictureBox";
	this.extraMarksBehindPictureBox.Size = new System.Drawing.Size(236, 27);
	this.extraMarksBehindPictureBox.TabIndex = 311;
	this.extraMarksBehindPictureBox.TabStop = false;
	// 
	// extraMarksInFrontPictureBox
	// 
	this.structuresExtender.SetAttributeName(this.extraMarksInFrontPictureBox, null);
	this.structuresExtender.SetAttributeTypeName(this.extraMarksInFrontPictureBox, null);
	this.structuresExtender.SetBindPropertyName(this.extraMarksInFrontPictureBox, null);
	this.extraMarksInFrontPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("extraMarksInFrontPictureBox.Image")));
	this.extraMarksInFrontPictureBox.InitialImage = null;
	this.extraMarksInFrontPictureBox.Location = new System.Drawing.Point(343, 12);
	this.extraMarksInFrontPictureBox.Name = "extraMarksInFrontPictureBox";
	this.extraMarksInFrontPictureBox.Size = new System.Drawing.Size(236, 29);
	this.extraMarksInFrontPictureBox.TabIndex = 310;
	this.extraMarksInFrontPictureBox.TabStop = false;
	// 
	// labelParamC2
	// 
	this.structuresExtender.SetAttributeName(this.labelParamC2, null);
	this.structuresExtender.SetAttributeTypeName(this.labelParamC2, null);
	this.labelParamC2.AutoSize = true;
	this.structuresExtender.SetBindPropertyName(this.labelParamC2, null);
	this.labelParamC2.Location = new System.Drawing.Point(604, 400);
	this.labelParamC2.Name = "labelParamC2";
	this.labelParamC2.Size = new System.Drawing.Size(19, 13);
	this.labelParamC2.TabIndex = 309;
	this.labelParamC2.Text = "c2";
	// 
	// label2
	// 
	this.structuresExtender.SetAttributeName(this.label2, null);
	this.structuresExtender.SetAttributeTypeName(this.label2, null);
	this.label2.AutoSize = true;
	this.structuresExtender.SetBindPropertyName(this.label2, null);
	this.label2.Location = new System.Drawing.Point(193, 219);
	this.label2.Name = "label2";
	this.label2.Size = new System.Drawing.Size(115, 13);
	this.label2.TabIndex = 308;
	this.label2.Text = "albl_Elements_in_mark";
	// 
	// label3
	// 
	this.structuresExtender.SetAttributeName(this.label3, null);
	this.structuresExtender.SetAttributeTypeName(this.label3, null);
	this.label3.AutoSize = true;
	this.structuresExtender.SetBindPropertyName(this.label3, null);
	this.label3.Location = new System.Drawing.Point(31, 219);
	this.label3.Name = "label3";
	this.label3.Size = new System.Drawing.Size(120, 13);
	this.label3.TabIndex = 307;
	this.label3.Text = "albl_Available_elements";
	// 
	// extraMarksBehindImageListComboBox
	// 
	this.structuresExtender.SetAttributeName(this.extraMarksBehindImageListComboBox, "em_b_markType");
	this.structuresExtender.SetAttributeTypeName(this.extraMarksBehindImageListComboBox, "Integer");
	this.extraMarksBehindImageListComboBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
	this.extraMarksBehindImageListComboBox.BackColor = System.Drawing.Color.Transparent;
	this.extraMarksBehindImageListComboBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
	this.structuresExtender.SetBindPropertyName(this.extraMarksBehindImageListComboBox, "SelectedIndex");
	this.extraMarksBehindImageListComboBox.DefaultValue = "";
	this.extraMarksBehindImageListComboBox.HoverColor = System.Drawing.Color.DodgerBlue;
	this.extraMarksBehindImageListComboBox.ImageList = this.extraMarksBehindImageList;
	this.extraMarksBehindImageListComboBox.Location = new System.Drawing.Point(426, 392);
	this.extraMarksBehindImageListComboBox.MaximumSize = new System.Drawing.Size(5000, 5000);
	this.extraMarksBehindImageListComboBox.MinimumSize = new System.Drawing.Size(144, 76);
	this.extraMarksBehindImageListComboBox.Name = "extraMarksBehindImageListComboBox";
	this.extraMarksBehindImageListComboBox.SelectedIndex = 0;
	this.extraMarksBehindImageListComboBox.SelectedItem = ((object)(resources.GetObject("extraMarksBehindImageListComboBox.SelectedItem")));
	this.extraMarksBehindImageListComboBox.Size = new System.Drawing.Size(144, 76);
	this.extraMarksBehindImageListComboBox.TabIndex = 303;
	this.extraMarksBehindImageListComboBox.ToolTipText = "";
	// 
	// extraMarksBehindImageList
	// 
	this.extraMarksBehindImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("extraMarksBehindImageList.ImageStream")));
	this.extraMarksBehindImageList.TransparentColor = System.Drawing.Color.Transparent;
	this.extraMarksBehindImageList.Images.SetKeyName(0, "CB_ExtraMarksBehind1.png");
	this.extraMarksBehindImageList.Images.SetKeyName(1, "CB_ExtraMarksBehind2.png");
	this.extraMarksBehindImageList.Images.SetKeyName(2, "CB_ExtraMarksBehind3.png");
	this.extraMarksBehindImageList.Images.SetKeyName(3, "CB_ExtraMarksBehind4.png");
	this.extraMarksBehindImageList.Images.SetKeyName(4, "CB_ExtraMarksBehind5.png");
	this.extraMarksBehindImageList.Images.SetKeyName(5, "CB_ExtraMarksBehind6.png");
	// 
	// extraMarksInFrontImageListComboBox
	// 
	this.structuresExtender.SetAttributeName(this.extraMarksInFrontImageListComboBox, "em_f_markType");
	this.structuresExtender.SetAttributeTypeName(this.extraMarksInFrontImageListComboBox, "Integer");
	this.extraMarksInFrontImageListComboBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
	this.extraMarksInFrontImageListComboBox.BackColor = System.Drawing.Color.Transparent;
	this.extraMarksInFrontImageListComboBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
	this.structuresExtender.SetBindPropertyName(this.extraMarksInFrontImageListComboBox, "SelectedIndex");
	this.extraMarksInFrontImageListComboBox.DefaultValue = "";
	this.extraMarksInFrontImageListComboBox.HoverColor = System.Drawing.Color.DodgerBlue;
	this.extraMarksInFrontImageListComboBox.ImageList = this.extraMarksInFrontImageList;
	this.extraMarksInFrontImageListComboBox.Location = new System.Drawing.Point(185, 392);
	this.extraMarksInFrontImageListComboBox.MaximumSize = new System.Drawing.Size(5000, 5000);
	this.extraMarksInFrontImageListComboBox.MinimumSize = new System.Drawing.Size(144, 76);
	this.extraMarksInFrontImageListComboBox.Name = "extraMarksInFrontImageListComboBox";
	this.extraMarksInFrontImageListComboBox.SelectedIndex = 0;
	this.extraMarksInFrontImageListComboBox.SelectedItem = ((object)(resources.GetObject("extraMarksInFrontImageListComboBox.SelectedItem")));
	this.extraMarksInFrontImageListComboBox.Size = new System.Drawing.Size(144, 76);
	this.extraMarksInFrontImageListComboBox.TabIndex = 302;
	this.extraMarksInFrontImageListComboBox.ToolTipText = "";
	// 
	// extraMarksInFrontImageList
	// 
	this.extraMarksInFrontImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("extraMarksInFrontImageList.ImageStream")));
	this.extraMarksInFrontImageList.TransparentColor = System.Drawing.Color.Transparent;
	this.extraMarksInFrontImageList.Images.SetKeyName(0, "CB_ExtraMarksFront1.png");
	this.extraMarksInFrontImageList.Images.SetKeyName(1, "CB_ExtraMarksFront2.png");
	this.extraMarksInFrontImageList.Images.SetKeyName(2, "CB_ExtraMarksFront3.png");
	this.extraMarksInFrontImageList.Images.SetKeyName(3, "CB_ExtraMarksFront4.png");
	this.extraMarksInFrontImageList.Images.SetKeyName(4, "CB_ExtraMarksFront5.png");
	this.extraMarksInFrontImageList.Images.SetKeyName(5, "CB_ExtraMarksFront6.png");
	// 
	// butDownExtraMarkBehind
	// 
	this.structuresExtender.SetAttributeName(this.butDownExtraMarkBehind, null);
	this.structuresExtender.SetAttributeTypeName(this.butDownExtraMarkBehind, null);
	this.structuresExtender.SetBindPropertyName(this.butDownExtraMarkBehind, null);
	this.butDownExtraMarkBehind.Image = ((System.Drawing.Image)(resources.GetObject("butDownExtraMarkBehind.Image")));
	this.butDownExtraMarkBehind.Location = new System.Drawing.Point(327, 292);
	this.butDownExtraMarkBehind.Name = "butDownExtraMarkBehind";
	this.butDownExtraMarkBehind.Size = new System.Drawing.Size(27, 23);
	this.butDownExtraMarkBehind.TabIndex = 301;
	this.butDownExtraMarkBehind.UseVisualStyleBackColor = true;
	this.butDownExtraMarkBehind.Click += new System.EventHandler(this.ButtonDownExtraMarkBehindClick);
	// 
	// butUpExtraMarkBehind
	// 
	this.structuresExtender.SetAttributeName(this.butUpExtraMarkBehind, null);
	this.structuresExtender.SetAttributeTypeName(this.butUpExtraMarkBehind, null);
	this.structuresExtender.SetBindPropertyName(this.butUpExtraMarkBehind, null);
	this.butUpExtraMarkBehind.Image = ((System.Drawing.Image)(resources.GetObject("butUpExtraMarkBehind.Image")));
	this.butUpExtraMarkBehind.Location = new System.Drawing.Point(327, 262);
	this.butUpExtraMarkBehind.Name = "butUpExtraMarkBehind";
	this.butUpExtraMarkBehind.Size = new System.Drawing.Size(27, 23);
	this.butUpExtraMarkBehind.TabIndex = 300;
	this.butUpExtraMarkBehind.UseVisualStyleBackColor = true;
	this.butUpExtraMarkBehind.Click += new System.EventHandler(this.ButtonUpExtraMarkBehindClick);
	// 
	// butRemoveExtraMarkBehind
	// 
	this.structuresExtender.SetAttributeName(this.butRemoveExtraMarkBehind, null);
	this.structuresExtender.SetAttributeTypeName(this.butRemoveExtraMarkBehind, null);
	this.structuresExtender.SetBindPropertyName(this.butRemoveExtraMarkBehind, null);
	this.butRemoveExtraMarkBehind.Image = ((System.Drawing.Image)(resources.GetObject("butRemoveExtraMarkBehind.Image")));
	this.butRemoveExtraMarkBehind.Location = new System.Drawing.Point(157, 292);
	this.butRemoveExtraMarkBehind.Name = "butRemoveExtraMarkBehind";
}

    }

}
