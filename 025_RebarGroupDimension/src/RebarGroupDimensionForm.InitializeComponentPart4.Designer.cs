namespace RebarGroupDimension
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    using Tekla.Structures.Dialog;

    public partial class RebarGroupDimensionForm : PluginFormBase
    {
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(RebarGroupDimensionForm));
            this.firstMarkSpacingPictureBox.Name = "firstMarkSpacingPictureBox";
            this.firstMarkSpacingPictureBox.Size = new System.Drawing.Size(135, 73);
            this.firstMarkSpacingPictureBox.TabIndex = 35;
            this.firstMarkSpacingPictureBox.TabStop = false;

            // 
            // textBoxFirstLineSpacingBelow
            // 
            this.structuresExtender.SetAttributeName(this.textBoxFirstLineSpacingBelow, "first_spacing_bel");
            this.structuresExtender.SetAttributeTypeName(this.textBoxFirstLineSpacingBelow, "Distance");
            this.structuresExtender.SetBindPropertyName(this.textBoxFirstLineSpacingBelow, null);
            this.textBoxFirstLineSpacingBelow.Location = new System.Drawing.Point(271, 82);
            this.textBoxFirstLineSpacingBelow.Name = "textBoxFirstLineSpacingBelow";
            this.textBoxFirstLineSpacingBelow.Size = new System.Drawing.Size(100, 20);
            this.textBoxFirstLineSpacingBelow.TabIndex = 34;

            // 
            // checkBoxFirstLineSpacingBelow
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxFirstLineSpacingBelow, "first_spacing_bel");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxFirstLineSpacingBelow, null);
            this.checkBoxFirstLineSpacingBelow.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxFirstLineSpacingBelow, null);
            this.structuresExtender.SetIsFilter(this.checkBoxFirstLineSpacingBelow, true);
            this.checkBoxFirstLineSpacingBelow.Location = new System.Drawing.Point(255, 85);
            this.checkBoxFirstLineSpacingBelow.Name = "checkBoxFirstLineSpacingBelow";
            this.checkBoxFirstLineSpacingBelow.Size = new System.Drawing.Size(15, 14);
            this.checkBoxFirstLineSpacingBelow.TabIndex = 33;
            this.checkBoxFirstLineSpacingBelow.UseVisualStyleBackColor = true;

            // 
            // labelRebarGroupTolerance
            // 
            this.structuresExtender.SetAttributeName(this.labelRebarGroupTolerance, null);
            this.structuresExtender.SetAttributeTypeName(this.labelRebarGroupTolerance, null);
            this.labelRebarGroupTolerance.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelRebarGroupTolerance, null);
            this.labelRebarGroupTolerance.Location = new System.Drawing.Point(58, 247);
            this.labelRebarGroupTolerance.Name = "labelRebarGroupTolerance";
            this.labelRebarGroupTolerance.Size = new System.Drawing.Size(141, 13);
            this.labelRebarGroupTolerance.TabIndex = 32;
            this.labelRebarGroupTolerance.Text = "albl_Rebar_group_tolerance";

            // 
            // labelTextOffset
            // 
            this.structuresExtender.SetAttributeName(this.labelTextOffset, null);
            this.structuresExtender.SetAttributeTypeName(this.labelTextOffset, null);
            this.labelTextOffset.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelTextOffset, null);
            this.labelTextOffset.Location = new System.Drawing.Point(58, 212);
            this.labelTextOffset.Name = "labelTextOffset";
            this.labelTextOffset.Size = new System.Drawing.Size(120, 13);
            this.labelTextOffset.TabIndex = 31;
            this.labelTextOffset.Text = "albl_Text_offset_dimline";

            // 
            // labelNextLineSpacing
            // 
            this.structuresExtender.SetAttributeName(this.labelNextLineSpacing, null);
            this.structuresExtender.SetAttributeTypeName(this.labelNextLineSpacing, null);
            this.labelNextLineSpacing.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelNextLineSpacing, null);
            this.labelNextLineSpacing.Location = new System.Drawing.Point(61, 135);
            this.labelNextLineSpacing.Name = "labelNextLineSpacing";
            this.labelNextLineSpacing.Size = new System.Drawing.Size(123, 13);
            this.labelNextLineSpacing.TabIndex = 30;
            this.labelNextLineSpacing.Text = "albl_Next_mark_spacing";

            // 
            // labelFirstLineSpacing
            // 
            this.structuresExtender.SetAttributeName(this.labelFirstLineSpacing, null);
            this.structuresExtender.SetAttributeTypeName(this.labelFirstLineSpacing, null);
            this.labelFirstLineSpacing.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelFirstLineSpacing, null);
            this.labelFirstLineSpacing.Location = new System.Drawing.Point(61, 28);
            this.labelFirstLineSpacing.Name = "labelFirstLineSpacing";
            this.labelFirstLineSpacing.Size = new System.Drawing.Size(120, 13);
            this.labelFirstLineSpacing.TabIndex = 29;
            this.labelFirstLineSpacing.Text = "albl_First_mark_spacing";

            // 
            // labelExtrema
            // 
            this.structuresExtender.SetAttributeName(this.labelExtrema, null);
            this.structuresExtender.SetAttributeTypeName(this.labelExtrema, null);
            this.labelExtrema.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelExtrema, null);
            this.labelExtrema.Location = new System.Drawing.Point(547, 28);
            this.labelExtrema.Name = "labelExtrema";
            this.labelExtrema.Size = new System.Drawing.Size(91, 13);
            this.labelExtrema.TabIndex = 28;
            this.labelExtrema.Text = "albl_Part_extrema";

            // 
            // checkBoxPartExtrema
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxPartExtrema, "extrema_type");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxPartExtrema, null);
            this.checkBoxPartExtrema.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxPartExtrema, null);
            this.structuresExtender.SetIsFilter(this.checkBoxPartExtrema, true);
            this.checkBoxPartExtrema.Location = new System.Drawing.Point(526, 28);
            this.checkBoxPartExtrema.Name = "checkBoxPartExtrema";
            this.checkBoxPartExtrema.Size = new System.Drawing.Size(15, 14);
            this.checkBoxPartExtrema.TabIndex = 27;
            this.checkBoxPartExtrema.UseVisualStyleBackColor = true;

            // 
            // extremaTypesImageListComboBox
            // 
            this.structuresExtender.SetAttributeName(this.extremaTypesImageListComboBox, "extrema_type");
            this.structuresExtender.SetAttributeTypeName(this.extremaTypesImageListComboBox, "Integer");
            this.extremaTypesImageListComboBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.extremaTypesImageListComboBox.BackColor = System.Drawing.Color.Transparent;
            this.extremaTypesImageListComboBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.structuresExtender.SetBindPropertyName(this.extremaTypesImageListComboBox, "SelectedIndex");
            this.extremaTypesImageListComboBox.DefaultValue = "";
            this.extremaTypesImageListComboBox.HoverColor = System.Drawing.Color.DodgerBlue;
            this.extremaTypesImageListComboBox.ImageList = this.extremaTypesImageList;
            this.extremaTypesImageListComboBox.Location = new System.Drawing.Point(527, 49);
            this.extremaTypesImageListComboBox.MaximumSize = new System.Drawing.Size(5000, 5000);
            this.extremaTypesImageListComboBox.MinimumSize = new System.Drawing.Size(138, 74);
            this.extremaTypesImageListComboBox.Name = "extremaTypesImageListComboBox";
            this.extremaTypesImageListComboBox.SelectedIndex = 0;
            this.extremaTypesImageListComboBox.SelectedItem =
                ((object)(resources.GetObject("extremaTypesImageListComboBox.SelectedItem")));
            this.extremaTypesImageListComboBox.Size = new System.Drawing.Size(138, 74);
            this.extremaTypesImageListComboBox.TabIndex = 26;
            this.extremaTypesImageListComboBox.ToolTipText = "";

            // 
            // extremaTypesImageList
            // 
            this.extremaTypesImageList.ImageStream =
                ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("extremaTypesImageList.ImageStream")));
            this.extremaTypesImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.extremaTypesImageList.Images.SetKeyName(0, "ExtremaGroupAxis.bmp");
            this.extremaTypesImageList.Images.SetKeyName(1, "ExtremaGroupIntersect.bmp");
            this.extremaTypesImageList.Images.SetKeyName(2, "ExtremaGroupIntersectHoles.bmp");

            // 
            // textBoxTextOffset
            // 
            this.structuresExtender.SetAttributeName(this.textBoxTextOffset, "text_offset_dimline");
            this.structuresExtender.SetAttributeTypeName(this.textBoxTextOffset, "Distance");
            this.structuresExtender.SetBindPropertyName(this.textBoxTextOffset, null);
            this.textBoxTextOffset.Location = new System.Drawing.Point(271, 211);
            this.textBoxTextOffset.Name = "textBoxTextOffset";
            this.textBoxTextOffset.Size = new System.Drawing.Size(100, 20);
            this.textBoxTextOffset.TabIndex = 25;

            // 
            // checkBoxTextOffsetDimline
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxTextOffsetDimline, "text_offset_dimline");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxTextOffsetDimline, null);
            this.checkBoxTextOffsetDimline.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxTextOffsetDimline, null);
            this.structuresExtender.SetIsFilter(this.checkBoxTextOffsetDimline, true);
            this.checkBoxTextOffsetDimline.Location = new System.Drawing.Point(255, 214);
            this.checkBoxTextOffsetDimline.Name = "checkBoxTextOffsetDimline";
            this.checkBoxTextOffsetDimline.Size = new System.Drawing.Size(15, 14);
            this.checkBoxTextOffsetDimline.TabIndex = 24;
            this.checkBoxTextOffsetDimline.UseVisualStyleBackColor = true;

            // 
            // checkBoxRebarGroupTolerance
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxRebarGroupTolerance, "delta_tolerance");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxRebarGroupTolerance, null);
            this.checkBoxRebarGroupTolerance.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxRebarGroupTolerance, null);
            this.structuresExtender.SetIsFilter(this.checkBoxRebarGroupTolerance, true);
            this.checkBoxRebarGroupTolerance.Location = new System.Drawing.Point(255, 248);
            this.checkBoxRebarGroupTolerance.Name = "checkBoxRebarGroupTolerance";
            this.checkBoxRebarGroupTolerance.Size = new System.Drawing.Size(15, 14);
            this.checkBoxRebarGroupTolerance.TabIndex = 23;
            this.checkBoxRebarGroupTolerance.UseVisualStyleBackColor = true;

            // 
            // comboBoxDimSpacingType
            // 
            this.structuresExtender.SetAttributeName(this.comboBoxDimSpacingType, "dim_spacing_type");
            this.structuresExtender.SetAttributeTypeName(this.comboBoxDimSpacingType, "Integer");
            this.structuresExtender.SetBindPropertyName(this.comboBoxDimSpacingType, "SelectedIndex");
            this.comboBoxDimSpacingType.FormattingEnabled = true;
            this.comboBoxDimSpacingType.Items.AddRange(
                new object[] { "albl_Free_space_below_text", "albl_Dimension_line_spacing" });
            this.comboBoxDimSpacingType.Location = new System.Drawing.Point(61, 173);
            this.comboBoxDimSpacingType.Name = "comboBoxDimSpacingType";
            this.comboBoxDimSpacingType.Size = new System.Drawing.Size(182, 21);
            this.comboBoxDimSpacingType.TabIndex = 19;

            // 
            // checkBoxDimSpacingValue
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxDimSpacingValue, "dim_spacing_val");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxDimSpacingValue, null);
            this.checkBoxDimSpacingValue.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxDimSpacingValue, null);
            this.structuresExtender.SetIsFilter(this.checkBoxDimSpacingValue, true);
            this.checkBoxDimSpacingValue.Location = new System.Drawing.Point(255, 175);
            this.checkBoxDimSpacingValue.Name = "checkBoxDimSpacingValue";
            this.checkBoxDimSpacingValue.Size = new System.Drawing.Size(15, 14);
            this.checkBoxDimSpacingValue.TabIndex = 18;
            this.checkBoxDimSpacingValue.UseVisualStyleBackColor = true;

            // 
            // textBoxRebarGroupTolerance
            // 
            this.structuresExtender.SetAttributeName(this.textBoxRebarGroupTolerance, "delta_tolerance");
            this.structuresExtender.SetAttributeTypeName(this.textBoxRebarGroupTolerance, "Distance");
            this.structuresExtender.SetBindPropertyName(this.textBoxRebarGroupTolerance, null);
            this.textBoxRebarGroupTolerance.Location = new System.Drawing.Point(271, 245);
            this.textBoxRebarGroupTolerance.Name = "textBoxRebarGroupTolerance";
            this.textBoxRebarGroupTolerance.Size = new System.Drawing.Size(100, 20);
            this.textBoxRebarGroupTolerance.TabIndex = 17;

            // 
            // textBoxDimSpacingValue
            // 
            this.structuresExtender.SetAttributeName(this.textBoxDimSpacingValue, "dim_spacing_val");
            this.structuresExtender.SetAttributeTypeName(this.textBoxDimSpacingValue, "Distance");
            this.structuresExtender.SetBindPropertyName(this.textBoxDimSpacingValue, null);
            this.textBoxDimSpacingValue.Location = new System.Drawing.Point(271, 173);
            this.textBoxDimSpacingValue.Name = "textBoxDimSpacingValue";
            this.textBoxDimSpacingValue.Size = new System.Drawing.Size(100, 20);
            this.textBoxDimSpacingValue.TabIndex = 15;

            // 
            // checkBoxDimSpacingType
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxDimSpacingType, "dim_spacing_type");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxDimSpacingType, null);
            this.checkBoxDimSpacingType.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxDimSpacingType, null);
            this.structuresExtender.SetIsFilter(this.checkBoxDimSpacingType, true);
            this.checkBoxDimSpacingType.Location = new System.Drawing.Point(40, 176);
            this.checkBoxDimSpacingType.Name = "checkBoxDimSpacingType";
            this.checkBoxDimSpacingType.Size = new System.Drawing.Size(15, 14);
            this.checkBoxDimSpacingType.TabIndex = 14;
            this.checkBoxDimSpacingType.UseVisualStyleBackColor = true;

            // 
            // textBoxNextLineSpacing
            // 
            this.structuresExtender.SetAttributeName(this.textBoxNextLineSpacing, "next_spacing");
            this.structuresExtender.SetAttributeTypeName(this.textBoxNextLineSpacing, "Distance");
            this.structuresExtender.SetBindPropertyName(this.textBoxNextLineSpacing, null);
            this.textBoxNextLineSpacing.Location = new System.Drawing.Point(271, 131);
            this.textBoxNextLineSpacing.Name = "textBoxNextLineSpacing";
            this.textBoxNextLineSpacing.Size = new System.Drawing.Size(100, 20);
            this.textBoxNextLineSpacing.TabIndex = 13;

            // 
            // checkBoxNextLineSpacing
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxNextLineSpacing, "next_spacing");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxNextLineSpacing, null);
            this.checkBoxNextLineSpacing.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxNextLineSpacing, null);
            this.structuresExtender.SetIsFilter(this.checkBoxNextLineSpacing, true);
            this.checkBoxNextLineSpacing.Location = new System.Drawing.Point(255, 134);
            this.checkBoxNextLineSpacing.Name = "checkBoxNextLineSpacing";
            this.checkBoxNextLineSpacing.Size = new System.Drawing.Size(15, 14);
            this.checkBoxNextLineSpacing.TabIndex = 12;
            this.checkBoxNextLineSpacing.UseVisualStyleBackColor = true;

            // 
            // textBoxFirstLineSpacingAbove
            // 
            this.structuresExtender.SetAttributeName(this.textBoxFirstLineSpacingAbove, "first_spacing");
            this.structuresExtender.SetAttributeTypeName(this.textBoxFirstLineSpacingAbove, "Distance");
            this.structuresExtender.SetBindPropertyName(this.textBoxFirstLineSpacingAbove, null);
            this.textBoxFirstLineSpacingAbove.Location = new System.Drawing.Point(271, 56);
            this.textBoxFirstLineSpacingAbove.Name = "textBoxFirstLineSpacingAbove";
            this.textBoxFirstLineSpacingAbove.Size = new System.Drawing.Size(100, 20);
            this.textBoxFirstLineSpacingAbove.TabIndex = 11;

            // 
            // checkBoxFirstLineSpacingAbove
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxFirstLineSpacingAbove, "first_spacing");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxFirstLineSpacingAbove, null);
            this.checkBoxFirstLineSpacingAbove.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxFirstLineSpacingAbove, null);
            this.structuresExtender.SetIsFilter(this.checkBoxFirstLineSpacingAbove, true);
            this.checkBoxFirstLineSpacingAbove.Location = new System.Drawing.Point(255, 59);
            this.checkBoxFirstLineSpacingAbove.Name = "checkBoxFirstLineSpacingAbove";
            this.checkBoxFirstLineSpacingAbove.Size = new System.Drawing.Size(15, 14);
            this.checkBoxFirstLineSpacingAbove.TabIndex = 10;
            this.checkBoxFirstLineSpacingAbove.UseVisualStyleBackColor = true;

            // 
            // rebarLines
            // 
            this.structuresExtender.SetAttributeName(this.rebarLines, null);
            this.structuresExtender.SetAttributeTypeName(this.rebarLines, null);
            this.structuresExtender.SetBindPropertyName(this.rebarLines, null);
            this.rebarLines.Controls.Add(this.checkBoxVisibleLineInGroups);
            this.rebarLines.Controls.Add(this.labelLinesToC);
            this.rebarLines.Controls.Add(this.labelLinesToG);
            this.rebarLines.Controls.Add(this.checkBoxSymbolNumberC);
            this.rebarLines.Controls.Add(this.checkBoxSymbolHeightC);
            this.rebarLines.Controls.Add(this.checkBoxSymbolColorC);
            this.rebarLines.Controls.Add(this.checkBoxSymbolFileC);
            this.rebarLines.Controls.Add(this.checkBoxLineTypeC);
            this.rebarLines.Controls.Add(this.checkBoxBoxLineColorC);
            this.rebarLines.Controls.Add(this.checkBoxSymbolNumberG);
            this.rebarLines.Controls.Add(this.checkBoxSymbolHeightG);
            this.rebarLines.Controls.Add(this.checkBoxSymbolColorG);
            this.rebarLines.Controls.Add(this.checkBoxSymbolFileG);
            this.rebarLines.Controls.Add(this.checkBoxLineTypeG);
            this.rebarLines.Controls.Add(this.checkBoxBoxLineColorG);
            this.rebarLines.Controls.Add(this.checkBoxSymbolNumberR);
            this.rebarLines.Controls.Add(this.checkBoxSymbolHeightR);
            this.rebarLines.Controls.Add(this.checkBoxSymbolColorR);
            this.rebarLines.Controls.Add(this.checkBoxSymbolFileR);
            this.rebarLines.Controls.Add(this.checkBoxLineTypeR);
            this.rebarLines.Controls.Add(this.boxLineColorR);
            this.rebarLines.Controls.Add(this.checkBoxSymbolHeightRnv);
            this.rebarLines.Controls.Add(this.checkBoxSymbolColorRnv);
            this.rebarLines.Controls.Add(this.checkBoxSymbolNumberRnv);
            this.rebarLines.Controls.Add(this.checkBoxSymbolFileRnv);
            this.rebarLines.Controls.Add(this.checkBoxBoxLineTypeRnv);
            this.rebarLines.Controls.Add(this.checkBoxLineColorRnv);
            this.rebarLines.Controls.Add(this.checkBoxLineDistancesC);
            this.rebarLines.Controls.Add(this.checkBoxLineDistancesG);
            this.rebarLines.Controls.Add(this.checkBoxLineDistancesRnv);
            this.rebarLines.Controls.Add(this.checkBoxLineDistancesR);
            this.rebarLines.Controls.Add(this.checkBoxUnderDistanceC);
            this.rebarLines.Controls.Add(this.checkBoxOverDistanceC);
            this.rebarLines.Controls.Add(this.checkBoxUnderDistanceG);
            this.rebarLines.Controls.Add(this.checkBoxOverDistanceG);
            this.rebarLines.Controls.Add(this.checkBoxUnderDistanceR);
            this.rebarLines.Controls.Add(this.checkBoxOverDistanceR);
            this.rebarLines.Controls.Add(this.checkBoxUnderDistanceRnv);
            this.rebarLines.Controls.Add(this.checkBoxOverDistanceRnv);
            this.rebarLines.Controls.Add(this.linesSymbolsRnvImageListComboBox);
            this.rebarLines.Controls.Add(this.labelLinesToRnv);
            this.rebarLines.Controls.Add(this.rebarLineImageListComboBoxNotVisualized);
            this.rebarLines.Controls.Add(this.comboBoxSymbolSymbolRebarNotVisualized);
            this.rebarLines.Controls.Add(this.comboBoxSymbolFileRebarNotVisualized);
            this.rebarLines.Controls.Add(this.textBoxSymbolHeightRebarNotVisualized);
            this.rebarLines.Controls.Add(this.comboBoxLineColorRebarNotVisualized);
            this.rebarLines.Controls.Add(this.comboBoxSymbolColorRebarNotVisualized);
            this.rebarLines.Controls.Add(this.textBoxUnderDistanceNotVisualized);
            this.rebarLines.Controls.Add(this.textBoxOverviewDistanceNotVisualized);
            this.rebarLines.Controls.Add(this.labelLinesToR);
            this.rebarLines.Controls.Add(this.visibilityLinesToGroupsImageListComboBox);
            this.rebarLines.Controls.Add(this.concreteLineImageListComboBox);
            this.rebarLines.Controls.Add(this.groupLineImageListComboBox);
            this.rebarLines.Controls.Add(this.rebarLineImageListComboBox);
            this.rebarLines.Controls.Add(this.linesSymbolsCImageListComboBox);
            this.rebarLines.Controls.Add(this.linesSymbolsGImageListComboBox);
            this.rebarLines.Controls.Add(this.linesSymbolsRImageListComboBox);
            this.rebarLines.Controls.Add(this.comboBoxSymbolSymbolConcrete);
            this.rebarLines.Controls.Add(this.comboBoxSymbolFileConcrete);
            this.rebarLines.Controls.Add(this.comboBoxSymbolSymbolGroup);
            this.rebarLines.Controls.Add(this.comboBoxSymbolFileGroup);
            this.rebarLines.Controls.Add(this.comboBoxSymbolSymbolRebar);
            this.rebarLines.Controls.Add(this.comboBoxSymbolFileRebar);
            this.rebarLines.Controls.Add(this.labelSymbols);
            this.rebarLines.Controls.Add(this.labelLines);
            this.rebarLines.Controls.Add(this.textBoxUnderDistanceC);
            this.rebarLines.Controls.Add(this.textBoxUnderDistanceG);
            this.rebarLines.Controls.Add(this.textBoxOverDistanceC);
            this.rebarLines.Controls.Add(this.textBoxOverDistanceG);
            this.rebarLines.Controls.Add(this.comboBoxLineColorConcrete);
            this.rebarLines.Controls.Add(this.comboBoxLineColorGroup);
            this.rebarLines.Controls.Add(this.textBoxSymbolHeightConcrete);
            this.rebarLines.Controls.Add(this.textBoxSymbolHeightGroup);
            this.rebarLines.Controls.Add(this.comboBoxSymbolColorConcrete);
            this.rebarLines.Controls.Add(this.comboBoxSymbolColorGroup);
            this.rebarLines.Controls.Add(this.textBoxUnderDistanceR);
            this.rebarLines.Controls.Add(this.textBoxOverDistanceR);
            this.rebarLines.Controls.Add(this.textBoxSymbolHeightRebar);
            this.rebarLines.Controls.Add(this.comboBoxLineColorRebar);
            this.rebarLines.Controls.Add(this.comboBoxSymbolColorRebar);
            this.rebarLines.Controls.Add(this.pictureBoxRebalLines);
            this.rebarLines.Location = new System.Drawing.Point(4, 22);
            this.rebarLines.Name = "rebarLines";
            this.rebarLines.Padding = new System.Windows.Forms.Padding(3);
            this.rebarLines.Size = new System.Drawing.Size(742, 488);
            this.rebarLines.TabIndex = 4;
            this.rebarLines.Text = "albl_Rebar_lines";
            this.rebarLines.UseVisualStyleBackColor = true;

            // 
            // checkBoxVisibleLineInGroups
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxVisibleLineInGroups, "cb4");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxVisibleLineInGroups, null);
            this.checkBoxVisibleLineInGroups.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxVisibleLineInGroups, null);
            this.structuresExtender.SetIsFilter(this.checkBoxVisibleLineInGroups, true);
            this.checkBoxVisibleLineInGroups.Location = new System.Drawing.Point(246, 307);
            this.checkBoxVisibleLineInGroups.Name = "checkBoxVisibleLineInGroups";
            this.checkBoxVisibleLineInGroups.Size = new System.Drawing.Size(15, 14);
            this.checkBoxVisibleLineInGroups.TabIndex = 99;
            this.checkBoxVisibleLineInGroups.UseVisualStyleBackColor = true;

            // 
            // labelLinesToC
            // 
            this.structuresExtender.SetAttributeName(this.labelLinesToC, null);
            this.structuresExtender.SetAttributeTypeName(this.labelLinesToC, null);
            this.labelLinesToC.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelLinesToC, null);
            this.labelLinesToC.Location = new System.Drawing.Point(591, 227);
            this.labelLinesToC.Name = "labelLinesToC";
            this.labelLinesToC.Size = new System.Drawing.Size(83, 13);
            this.labelLinesToC.TabIndex = 98;
            this.labelLinesToC.Text = "albl_Part_edges";

            // 
            // labelLinesToG
            // 
            this.structuresExtender.SetAttributeName(this.labelLinesToG, null);
            this.structuresExtender.SetAttributeTypeName(this.labelLinesToG, null);
            this.labelLinesToG.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelLinesToG, null);
            this.labelLinesToG.Location = new System.Drawing.Point(428, 227);
            this.labelLinesToG.Name = "labelLinesToG";
            this.labelLinesToG.Size = new System.Drawing.Size(117, 13);
            this.labelLinesToG.TabIndex = 97;
            this.labelLinesToG.Text = "albl_Group_end_rebars";

            // 
            // checkBoxSymbolNumberC
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxSymbolNumberC, "symbol_symbol_C");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxSymbolNumberC, null);
            this.checkBoxSymbolNumberC.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxSymbolNumberC, null);
            this.structuresExtender.SetIsFilter(this.checkBoxSymbolNumberC, true);
            this.checkBoxSymbolNumberC.Location = new System.Drawing.Point(671, 354);
            this.checkBoxSymbolNumberC.Name = "checkBoxSymbolNumberC";
            this.checkBoxSymbolNumberC.Size = new System.Drawing.Size(15, 14);
            this.checkBoxSymbolNumberC.TabIndex = 96;
            this.checkBoxSymbolNumberC.UseVisualStyleBackColor = true;

            // 
            // checkBoxSymbolHeightC
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxSymbolHeightC, "symbol_height_C");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxSymbolHeightC, null);
            this.checkBoxSymbolHeightC.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxSymbolHeightC, null);
            this.structuresExtender.SetIsFilter(this.checkBoxSymbolHeightC, true);
            this.checkBoxSymbolHeightC.Location = new System.Drawing.Point(577, 412);
            this.checkBoxSymbolHeightC.Name = "checkBoxSymbolHeightC";
            this.checkBoxSymbolHeightC.Size = new System.Drawing.Size(15, 14);
            this.checkBoxSymbolHeightC.TabIndex = 95;
            this.checkBoxSymbolHeightC.UseVisualStyleBackColor = true;

            // 
            // checkBoxSymbolColorC
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxSymbolColorC, "symbol_colour_C");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxSymbolColorC, null);
            this.checkBoxSymbolColorC.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxSymbolColorC, null);
            this.structuresExtender.SetIsFilter(this.checkBoxSymbolColorC, true);
            this.checkBoxSymbolColorC.Location = new System.Drawing.Point(577, 385);
            this.checkBoxSymbolColorC.Name = "checkBoxSymbolColorC";
            this.checkBoxSymbolColorC.Size = new System.Drawing.Size(15, 14);
            this.checkBoxSymbolColorC.TabIndex = 94;
            this.checkBoxSymbolColorC.UseVisualStyleBackColor = true;

            // 
            // checkBoxSymbolFileC
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxSymbolFileC, "symbol_file_C");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxSymbolFileC, null);
            this.checkBoxSymbolFileC.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxSymbolFileC, null);
            this.structuresExtender.SetIsFilter(this.checkBoxSymbolFileC, true);
            this.checkBoxSymbolFileC.Location = new System.Drawing.Point(577, 354);
            this.checkBoxSymbolFileC.Name = "checkBoxSymbolFileC";
            this.checkBoxSymbolFileC.Size = new System.Drawing.Size(15, 14);
            this.checkBoxSymbolFileC.TabIndex = 93;
            this.checkBoxSymbolFileC.UseVisualStyleBackColor = true;

            // 
            // checkBoxLineTypeC
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxLineTypeC, "line_type_C");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxLineTypeC, null);
            this.checkBoxLineTypeC.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxLineTypeC, null);
            this.structuresExtender.SetIsFilter(this.checkBoxLineTypeC, true);
            this.checkBoxLineTypeC.Location = new System.Drawing.Point(577, 281);
            this.checkBoxLineTypeC.Name = "checkBoxLineTypeC";
            this.checkBoxLineTypeC.Size = new System.Drawing.Size(15, 14);
            this.checkBoxLineTypeC.TabIndex = 92;
            this.checkBoxLineTypeC.UseVisualStyleBackColor = true;

            // 
            // checkBoxBoxLineColorC
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxBoxLineColorC, "dimline_colour_C");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxBoxLineColorC, null);
            this.checkBoxBoxLineColorC.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxBoxLineColorC, null);
            this.structuresExtender.SetIsFilter(this.checkBoxBoxLineColorC, true);
            this.checkBoxBoxLineColorC.Location = new System.Drawing.Point(577, 251);
            this.checkBoxBoxLineColorC.Name = "checkBoxBoxLineColorC";
            this.checkBoxBoxLineColorC.Size = new System.Drawing.Size(15, 14);
            this.checkBoxBoxLineColorC.TabIndex = 91;
            this.checkBoxBoxLineColorC.UseVisualStyleBackColor = true;

            // 
            // checkBoxSymbolNumberG
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxSymbolNumberG, "symbol_symbol_G");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxSymbolNumberG, null);
            this.checkBoxSymbolNumberG.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxSymbolNumberG, null);
            this.structuresExtender.SetIsFilter(this.checkBoxSymbolNumberG, true);
            this.checkBoxSymbolNumberG.Location = new System.Drawing.Point(507, 354);
            this.checkBoxSymbolNumberG.Name = "checkBoxSymbolNumberG";
            this.checkBoxSymbolNumberG.Size = new System.Drawing.Size(15, 14);
            this.checkBoxSymbolNumberG.TabIndex = 90;
            this.checkBoxSymbolNumberG.UseVisualStyleBackColor = true;

            // 
            // checkBoxSymbolHeightG
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxSymbolHeightG, "symbol_height_G");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxSymbolHeightG, null);
            this.checkBoxSymbolHeightG.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxSymbolHeightG, null);
            this.structuresExtender.SetIsFilter(this.checkBoxSymbolHeightG, true);
            this.checkBoxSymbolHeightG.Location = new System.Drawing.Point(413, 412);
            this.checkBoxSymbolHeightG.Name = "checkBoxSymbolHeightG";
            this.checkBoxSymbolHeightG.Size = new System.Drawing.Size(15, 14);
            this.checkBoxSymbolHeightG.TabIndex = 89;
            this.checkBoxSymbolHeightG.UseVisualStyleBackColor = true;

            // 
            // checkBoxSymbolColorG
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxSymbolColorG, "symbol_colour_G");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxSymbolColorG, null);
            this.checkBoxSymbolColorG.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxSymbolColorG, null);
            this.structuresExtender.SetIsFilter(this.checkBoxSymbolColorG, true);
            this.checkBoxSymbolColorG.Location = new System.Drawing.Point(413, 385);
            this.checkBoxSymbolColorG.Name = "checkBoxSymbolColorG";
            this.checkBoxSymbolColorG.Size = new System.Drawing.Size(15, 14);
            this.checkBoxSymbolColorG.TabIndex = 88;
            this.checkBoxSymbolColorG.UseVisualStyleBackColor = true;

            // 
            // checkBoxSymbolFileG
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxSymbolFileG, "symbol_file_G");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxSymbolFileG, null);
            this.checkBoxSymbolFileG.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxSymbolFileG, null);
            this.structuresExtender.SetIsFilter(this.checkBoxSymbolFileG, true);
            this.checkBoxSymbolFileG.Location = new System.Drawing.Point(413, 354);
            this.checkBoxSymbolFileG.Name = "checkBoxSymbolFileG";
            this.checkBoxSymbolFileG.Size = new System.Drawing.Size(15, 14);
            this.checkBoxSymbolFileG.TabIndex = 87;
            this.checkBoxSymbolFileG.UseVisualStyleBackColor = true;

            // 
            // checkBoxLineTypeG
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxLineTypeG, "line_type_G");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxLineTypeG, null);
            this.checkBoxLineTypeG.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxLineTypeG, null);
            this.structuresExtender.SetIsFilter(this.checkBoxLineTypeG, true);
            this.checkBoxLineTypeG.Location = new System.Drawing.Point(413, 281);
            this.checkBoxLineTypeG.Name = "checkBoxLineTypeG";
            this.checkBoxLineTypeG.Size = new System.Drawing.Size(15, 14);
            this.checkBoxLineTypeG.TabIndex = 86;
            this.checkBoxLineTypeG.UseVisualStyleBackColor = true;

            // 
            // checkBoxBoxLineColorG
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxBoxLineColorG, "dimline_colour_G");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxBoxLineColorG, null);
            this.checkBoxBoxLineColorG.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxBoxLineColorG, null);
            this.structuresExtender.SetIsFilter(this.checkBoxBoxLineColorG, true);
            this.checkBoxBoxLineColorG.Location = new System.Drawing.Point(413, 251);
            this.checkBoxBoxLineColorG.Name = "checkBoxBoxLineColorG";
            this.checkBoxBoxLineColorG.Size = new System.Drawing.Size(15, 14);
            this.checkBoxBoxLineColorG.TabIndex = 85;
            this.checkBoxBoxLineColorG.UseVisualStyleBackColor = true;

            // 
            // checkBoxSymbolNumberR
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxSymbolNumberR, "symbol_symbol_R");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxSymbolNumberR, null);
            this.checkBoxSymbolNumberR.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxSymbolNumberR, null);
            this.structuresExtender.SetIsFilter(this.checkBoxSymbolNumberR, true);
            this.checkBoxSymbolNumberR.Location = new System.Drawing.Point(341, 354);
            this.checkBoxSymbolNumberR.Name = "checkBoxSymbolNumberR";
            this.checkBoxSymbolNumberR.Size = new System.Drawing.Size(15, 14);
            this.checkBoxSymbolNumberR.TabIndex = 84;
            this.checkBoxSymbolNumberR.UseVisualStyleBackColor = true;

            // 
            // checkBoxSymbolHeightR
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxSymbolHeightR, "symbol_height_R");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxSymbolHeightR, null);
            this.checkBoxSymbolHeightR.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxSymbolHeightR, null);
            this.structuresExtender.SetIsFilter(this.checkBoxSymbolHeightR, true);
            this.checkBoxSymbolHeightR.Location = new System.Drawing.Point(246, 412);
            this.checkBoxSymbolHeightR.Name = "checkBoxSymbolHeightR";
            this.checkBoxSymbolHeightR.Size = new System.Drawing.Size(15, 14);
            this.checkBoxSymbolHeightR.TabIndex = 83;
            this.checkBoxSymbolHeightR.UseVisualStyleBackColor = true;

            // 
            // checkBoxSymbolColorR
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxSymbolColorR, "symbol_colour_R");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxSymbolColorR, null);
            this.checkBoxSymbolColorR.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxSymbolColorR, null);
            this.structuresExtender.SetIsFilter(this.checkBoxSymbolColorR, true);
            this.checkBoxSymbolColorR.Location = new System.Drawing.Point(246, 385);
            this.checkBoxSymbolColorR.Name = "checkBoxSymbolColorR";
            this.checkBoxSymbolColorR.Size = new System.Drawing.Size(15, 14);
            this.checkBoxSymbolColorR.TabIndex = 82;
            this.checkBoxSymbolColorR.UseVisualStyleBackColor = true;

            // 
            // checkBoxSymbolFileR
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxSymbolFileR, "symbol_file_R");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxSymbolFileR, null);
            this.checkBoxSymbolFileR.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxSymbolFileR, null);
            this.structuresExtender.SetIsFilter(this.checkBoxSymbolFileR, true);
            this.checkBoxSymbolFileR.Location = new System.Drawing.Point(246, 354);
            this.checkBoxSymbolFileR.Name = "checkBoxSymbolFileR";
            this.checkBoxSymbolFileR.Size = new System.Drawing.Size(15, 14);
            this.checkBoxSymbolFileR.TabIndex = 81;
            this.checkBoxSymbolFileR.UseVisualStyleBackColor = true;

            // 
            // checkBoxLineTypeR
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxLineTypeR, "line_type_R");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxLineTypeR, null);
            this.checkBoxLineTypeR.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxLineTypeR, null);
            this.structuresExtender.SetIsFilter(this.checkBoxLineTypeR, true);
            this.checkBoxLineTypeR.Location = new System.Drawing.Point(246, 281);
            this.checkBoxLineTypeR.Name = "checkBoxLineTypeR";
            this.checkBoxLineTypeR.Size = new System.Drawing.Size(15, 14);
            this.checkBoxLineTypeR.TabIndex = 80;
            this.checkBoxLineTypeR.UseVisualStyleBackColor = true;

            // 
            // boxLineColorR
            // 
            this.structuresExtender.SetAttributeName(this.boxLineColorR, "dimline_colour_R");
            this.structuresExtender.SetAttributeTypeName(this.boxLineColorR, null);
            this.boxLineColorR.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.boxLineColorR, null);
            this.structuresExtender.SetIsFilter(this.boxLineColorR, true);
            this.boxLineColorR.Location = new System.Drawing.Point(246, 251);
            this.boxLineColorR.Name = "boxLineColorR";
            this.boxLineColorR.Size = new System.Drawing.Size(15, 14);
            this.boxLineColorR.TabIndex = 79;
            this.boxLineColorR.UseVisualStyleBackColor = true;

            // 
            // checkBoxSymbolHeightRnv
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxSymbolHeightRnv, "sym_height_R_nv");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxSymbolHeightRnv, null);
            this.checkBoxSymbolHeightRnv.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxSymbolHeightRnv, null);
            this.structuresExtender.SetIsFilter(this.checkBoxSymbolHeightRnv, true);
            this.checkBoxSymbolHeightRnv.Location = new System.Drawing.Point(80, 412);
            this.checkBoxSymbolHeightRnv.Name = "checkBoxSymbolHeightRnv";
            this.checkBoxSymbolHeightRnv.Size = new System.Drawing.Size(15, 14);
            this.checkBoxSymbolHeightRnv.TabIndex = 78;
            this.checkBoxSymbolHeightRnv.UseVisualStyleBackColor = true;

            // 
            // checkBoxSymbolColorRnv
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxSymbolColorRnv, "symbol_col_R_nv");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxSymbolColorRnv, null);
            this.checkBoxSymbolColorRnv.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxSymbolColorRnv, null);
            this.structuresExtender.SetIsFilter(this.checkBoxSymbolColorRnv, true);
            this.checkBoxSymbolColorRnv.Location = new System.Drawing.Point(80, 385);
            this.checkBoxSymbolColorRnv.Name = "checkBoxSymbolColorRnv";
            this.checkBoxSymbolColorRnv.Size = new System.Drawing.Size(15, 14);
            this.checkBoxSymbolColorRnv.TabIndex = 77;
            this.checkBoxSymbolColorRnv.UseVisualStyleBackColor = true;

            // 
            // checkBoxSymbolNumberRnv
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxSymbolNumberRnv, "symbol_sym_R_nv");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxSymbolNumberRnv, null);
            this.checkBoxSymbolNumberRnv.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxSymbolNumberRnv, null);
            this.structuresExtender.SetIsFilter(this.checkBoxSymbolNumberRnv, true);
            this.checkBoxSymbolNumberRnv.Location = new System.Drawing.Point(176, 355);
            this.checkBoxSymbolNumberRnv.Name = "checkBoxSymbolNumberRnv";
            this.checkBoxSymbolNumberRnv.Size = new System.Drawing.Size(15, 14);
            this.checkBoxSymbolNumberRnv.TabIndex = 76;
            this.checkBoxSymbolNumberRnv.UseVisualStyleBackColor = true;

            // 
            // checkBoxSymbolFileRnv
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxSymbolFileRnv, "symbol_file_R_nv");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxSymbolFileRnv, null);
            this.checkBoxSymbolFileRnv.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxSymbolFileRnv, null);
            this.structuresExtender.SetIsFilter(this.checkBoxSymbolFileRnv, true);
            this.checkBoxSymbolFileRnv.Location = new System.Drawing.Point(80, 354);
            this.checkBoxSymbolFileRnv.Name = "checkBoxSymbolFileRnv";
            this.checkBoxSymbolFileRnv.Size = new System.Drawing.Size(15, 14);
            this.checkBoxSymbolFileRnv.TabIndex = 75;
            this.checkBoxSymbolFileRnv.UseVisualStyleBackColor = true;

            // 
            // checkBoxBoxLineTypeRnv
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxBoxLineTypeRnv, "line_type_R_nv");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxBoxLineTypeRnv, null);
            this.checkBoxBoxLineTypeRnv.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxBoxLineTypeRnv, null);
            this.structuresExtender.SetIsFilter(this.checkBoxBoxLineTypeRnv, true);
            this.checkBoxBoxLineTypeRnv.Location = new System.Drawing.Point(80, 281);
            this.checkBoxBoxLineTypeRnv.Name = "checkBoxBoxLineTypeRnv";
            this.checkBoxBoxLineTypeRnv.Size = new System.Drawing.Size(15, 14);
            this.checkBoxBoxLineTypeRnv.TabIndex = 74;
            this.checkBoxBoxLineTypeRnv.UseVisualStyleBackColor = true;

            // 
            // checkBoxLineColorRnv
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxLineColorRnv, "dimline_col_R_nv");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxLineColorRnv, null);
            this.checkBoxLineColorRnv.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxLineColorRnv, null);
            this.structuresExtender.SetIsFilter(this.checkBoxLineColorRnv, true);
            this.checkBoxLineColorRnv.Location = new System.Drawing.Point(80, 251);
            this.checkBoxLineColorRnv.Name = "checkBoxLineColorRnv";
            this.checkBoxLineColorRnv.Size = new System.Drawing.Size(15, 14);
            this.checkBoxLineColorRnv.TabIndex = 73;
            this.checkBoxLineColorRnv.UseVisualStyleBackColor = true;

            // 
            // checkBoxLineDistancesC
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxLineDistancesC, "cb3");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxLineDistancesC, null);
            this.checkBoxLineDistancesC.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxLineDistancesC, null);
            this.structuresExtender.SetIsFilter(this.checkBoxLineDistancesC, true);
            this.checkBoxLineDistancesC.Location = new System.Drawing.Point(556, 199);
            this.checkBoxLineDistancesC.Name = "checkBoxLineDistancesC";
            this.checkBoxLineDistancesC.Size = new System.Drawing.Size(15, 14);
            this.checkBoxLineDistancesC.TabIndex = 72;
            this.checkBoxLineDistancesC.UseVisualStyleBackColor = true;

            // 
            // checkBoxLineDistancesG
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxLineDistancesG, "cb2");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxLineDistancesG, null);
            this.checkBoxLineDistancesG.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxLineDistancesG, null);
            this.structuresExtender.SetIsFilter(this.checkBoxLineDistancesG, true);
            this.checkBoxLineDistancesG.Location = new System.Drawing.Point(436, 199);
            this.checkBoxLineDistancesG.Name = "checkBoxLineDistancesG";
            this.checkBoxLineDistancesG.Size = new System.Drawing.Size(15, 14);
            this.checkBoxLineDistancesG.TabIndex = 71;
            this.checkBoxLineDistancesG.UseVisualStyleBackColor = true;

            // 
            // checkBoxLineDistancesRnv
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxLineDistancesRnv, "cb1_nv");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxLineDistancesRnv, null);
            this.checkBoxLineDistancesRnv.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxLineDistancesRnv, null);
            this.structuresExtender.SetIsFilter(this.checkBoxLineDistancesRnv, true);
            this.checkBoxLineDistancesRnv.Location = new System.Drawing.Point(108, 199);
            this.checkBoxLineDistancesRnv.Name = "checkBoxLineDistancesRnv";
            this.checkBoxLineDistancesRnv.Size = new System.Drawing.Size(15, 14);
            this.checkBoxLineDistancesRnv.TabIndex = 70;
            this.checkBoxLineDistancesRnv.UseVisualStyleBackColor = true;

            // 
            // checkBoxLineDistancesR
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxLineDistancesR, "cb1");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxLineDistancesR, null);
            this.checkBoxLineDistancesR.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxLineDistancesR, null);
            this.structuresExtender.SetIsFilter(this.checkBoxLineDistancesR, true);
            this.checkBoxLineDistancesR.Location = new System.Drawing.Point(303, 199);
            this.checkBoxLineDistancesR.Name = "checkBoxLineDistancesR";
            this.checkBoxLineDistancesR.Size = new System.Drawing.Size(15, 14);
            this.checkBoxLineDistancesR.TabIndex = 69;
            this.checkBoxLineDistancesR.UseVisualStyleBackColor = true;

            // 
            // checkBoxUnderDistanceC
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxUnderDistanceC, "under_distance_C");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxUnderDistanceC, null);
            this.checkBoxUnderDistanceC.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxUnderDistanceC, null);
            this.structuresExtender.SetIsFilter(this.checkBoxUnderDistanceC, true);
            this.checkBoxUnderDistanceC.Location = new System.Drawing.Point(613, 172);
            this.checkBoxUnderDistanceC.Name = "checkBoxUnderDistanceC";
            this.checkBoxUnderDistanceC.Size = new System.Drawing.Size(15, 14);
            this.checkBoxUnderDistanceC.TabIndex = 68;
            this.checkBoxUnderDistanceC.UseVisualStyleBackColor = true;

            // 
            // checkBoxOverDistanceC
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxOverDistanceC, "over_distance_C");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxOverDistanceC, null);
            this.checkBoxOverDistanceC.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxOverDistanceC, null);
            this.structuresExtender.SetIsFilter(this.checkBoxOverDistanceC, true);
            this.checkBoxOverDistanceC.Location = new System.Drawing.Point(613, 146);
            this.checkBoxOverDistanceC.Name = "checkBoxOverDistanceC";
            this.checkBoxOverDistanceC.Size = new System.Drawing.Size(15, 14);
            this.checkBoxOverDistanceC.TabIndex = 67;
            this.checkBoxOverDistanceC.UseVisualStyleBackColor = true;

            // 
            // checkBoxUnderDistanceG
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxUnderDistanceG, "under_distance_G");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxUnderDistanceG, null);
            this.checkBoxUnderDistanceG.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxUnderDistanceG, null);
            this.structuresExtender.SetIsFilter(this.checkBoxUnderDistanceG, true);
            this.checkBoxUnderDistanceG.Location = new System.Drawing.Point(484, 172);
            this.checkBoxUnderDistanceG.Name = "checkBoxUnderDistanceG";
            this.checkBoxUnderDistanceG.Size = new System.Drawing.Size(15, 14);
            this.checkBoxUnderDistanceG.TabIndex = 66;
            this.checkBoxUnderDistanceG.UseVisualStyleBackColor = true;

            // 
            // checkBoxOverDistanceG
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxOverDistanceG, "over_distance_G");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxOverDistanceG, null);
            this.checkBoxOverDistanceG.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxOverDistanceG, null);
            this.structuresExtender.SetIsFilter(this.checkBoxOverDistanceG, true);
            this.checkBoxOverDistanceG.Location = new System.Drawing.Point(484, 146);
            this.checkBoxOverDistanceG.Name = "checkBoxOverDistanceG";
            this.checkBoxOverDistanceG.Size = new System.Drawing.Size(15, 14);
            this.checkBoxOverDistanceG.TabIndex = 65;
            this.checkBoxOverDistanceG.UseVisualStyleBackColor = true;

            // 
            // checkBoxUnderDistanceR
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxUnderDistanceR, "under_distance_R");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxUnderDistanceR, null);
            this.checkBoxUnderDistanceR.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxUnderDistanceR, null);
            this.structuresExtender.SetIsFilter(this.checkBoxUnderDistanceR, true);
            this.checkBoxUnderDistanceR.Location = new System.Drawing.Point(246, 174);
            this.checkBoxUnderDistanceR.Name = "checkBoxUnderDistanceR";
            this.checkBoxUnderDistanceR.Size = new System.Drawing.Size(15, 14);
            this.checkBoxUnderDistanceR.TabIndex = 64;
            this.checkBoxUnderDistanceR.UseVisualStyleBackColor = true;

            // 
            // checkBoxOverDistanceR
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxOverDistanceR, "over_distance_R");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxOverDistanceR, null);
            this.checkBoxOverDistanceR.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxOverDistanceR, null);
            this.structuresExtender.SetIsFilter(this.checkBoxOverDistanceR, true);
            this.checkBoxOverDistanceR.Location = new System.Drawing.Point(246, 147);
            this.checkBoxOverDistanceR.Name = "checkBoxOverDistanceR";
            this.checkBoxOverDistanceR.Size = new System.Drawing.Size(15, 14);
            this.checkBoxOverDistanceR.TabIndex = 63;
            this.checkBoxOverDistanceR.UseVisualStyleBackColor = true;

            // 
            // checkBoxUnderDistanceRnv
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxUnderDistanceRnv, "under_dist_R_nv");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxUnderDistanceRnv, null);
            this.checkBoxUnderDistanceRnv.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxUnderDistanceRnv, null);
            this.structuresExtender.SetIsFilter(this.checkBoxUnderDistanceRnv, true);
            this.checkBoxUnderDistanceRnv.Location = new System.Drawing.Point(45, 173);
            this.checkBoxUnderDistanceRnv.Name = "checkBoxUnderDistanceRnv";
            this.checkBoxUnderDistanceRnv.Size = new System.Drawing.Size(15, 14);
            this.checkBoxUnderDistanceRnv.TabIndex = 62;
            this.checkBoxUnderDistanceRnv.UseVisualStyleBackColor = true;

            // 
            // checkBoxOverDistanceRnv
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxOverDistanceRnv, "over_dist_R_nv");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxOverDistanceRnv, null);
            this.checkBoxOverDistanceRnv.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxOverDistanceRnv, null);
            this.structuresExtender.SetIsFilter(this.checkBoxOverDistanceRnv, true);
            this.checkBoxOverDistanceRnv.Location = new System.Drawing.Point(45, 146);
            this.checkBoxOverDistanceRnv.Name = "checkBoxOverDistanceRnv";
            this.checkBoxOverDistanceRnv.Size = new System.Drawing.Size(15, 14);
            this.checkBoxOverDistanceRnv.TabIndex = 61;
            this.checkBoxOverDistanceRnv.UseVisualStyleBackColor = true;

            // 
            // linesSymbolsRnvImageListComboBox
            // 
            this.structuresExtender.SetAttributeName(this.linesSymbolsRnvImageListComboBox, "cb1_nv");
            this.structuresExtender.SetAttributeTypeName(this.linesSymbolsRnvImageListComboBox, "Integer");
            this.linesSymbolsRnvImageListComboBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.linesSymbolsRnvImageListComboBox.BackColor = System.Drawing.Color.Transparent;
            this.linesSymbolsRnvImageListComboBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.structuresExtender.SetBindPropertyName(this.linesSymbolsRnvImageListComboBox, "SelectedIndex");
            this.linesSymbolsRnvImageListComboBox.DefaultValue = "";
            this.linesSymbolsRnvImageListComboBox.HoverColor = System.Drawing.Color.DodgerBlue;
            this.linesSymbolsRnvImageListComboBox.ImageList = this.linesAndSymbolsToRebarsImageList;
            this.linesSymbolsRnvImageListComboBox.Location = new System.Drawing.Point(108, 102);
            this.linesSymbolsRnvImageListComboBox.MaximumSize = new System.Drawing.Size(109, 90);
            this.linesSymbolsRnvImageListComboBox.MinimumSize = new System.Drawing.Size(129, 96);
            this.linesSymbolsRnvImageListComboBox.Name = "linesSymbolsRnvImageListComboBox";
            this.linesSymbolsRnvImageListComboBox.SelectedIndex = 0;
            this.linesSymbolsRnvImageListComboBox.SelectedItem =
                ((object)(resources.GetObject("linesSymbolsRnvImageListComboBox.SelectedItem")));
            this.linesSymbolsRnvImageListComboBox.Size = new System.Drawing.Size(129, 96);
            this.linesSymbolsRnvImageListComboBox.TabIndex = 60;
            this.linesSymbolsRnvImageListComboBox.ToolTipText = "";
            this.linesSymbolsRnvImageListComboBox.ImageListComboBoxSelectedIndexChanged +=
                new EventHandler(this.NotVisibleImageListComboBoxImageListComboBoxSelectedIndexChanged);

            // 
            // linesAndSymbolsToRebarsImageList
            // 
            this.linesAndSymbolsToRebarsImageList.ImageStream =
                ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("linesAndSymbolsToRebarsImageList.ImageStream")));
            this.linesAndSymbolsToRebarsImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.linesAndSymbolsToRebarsImageList.Images.SetKeyName(0, "CB1_Empty.bmp");
            this.linesAndSymbolsToRebarsImageList.Images.SetKeyName(1, "CB1_FromLineL.bmp");
            this.linesAndSymbolsToRebarsImageList.Images.SetKeyName(2, "CB1_FromLineLS.bmp");
            this.linesAndSymbolsToRebarsImageList.Images.SetKeyName(3, "CB1_FromConcreteL.bmp");
            this.linesAndSymbolsToRebarsImageList.Images.SetKeyName(4, "CB1_FromConcreteLS.bmp");
            this.linesAndSymbolsToRebarsImageList.Images.SetKeyName(5, "CB1_FromRebarL.bmp");
            this.linesAndSymbolsToRebarsImageList.Images.SetKeyName(6, "CB1_FromRebarLS.bmp");
            this.linesAndSymbolsToRebarsImageList.Images.SetKeyName(7, "CB1_OnlySymbols.bmp");

            // 
            // labelLinesToRnv
            // 
            this.structuresExtender.SetAttributeName(this.labelLinesToRnv, null);
            this.structuresExtender.SetAttributeTypeName(this.labelLinesToRnv, null);
            this.labelLinesToRnv.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelLinesToRnv, null);
            this.labelLinesToRnv.Location = new System.Drawing.Point(95, 227);
            this.labelLinesToRnv.Name = "labelLinesToRnv";
            this.labelLinesToRnv.Size = new System.Drawing.Size(133, 13);
            this.labelLinesToRnv.TabIndex = 59;
            this.labelLinesToRnv.Text = "albl_Not_visualized_rebars";

            // 
            // rebarLineImageListComboBoxNotVisualized
            // 
            this.structuresExtender.SetAttributeName(this.rebarLineImageListComboBoxNotVisualized, "line_type_R_nv");
            this.structuresExtender.SetAttributeTypeName(this.rebarLineImageListComboBoxNotVisualized, "Integer");
        }
    }
}
