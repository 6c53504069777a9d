namespace ChairBars
{
    partial class ChairBarsForm : Tekla.Structures.Dialog.PluginFormBase
    {
        private System.ComponentModel.IContainer components = null;
        private Tekla.Structures.Dialog.UIControls.SaveLoad saveLoad;
        private Tekla.Structures.Dialog.UIControls.OkApplyModifyGetOnOffCancel okApplyModifyGetOnOffCancel;
        private System.Windows.Forms.GroupBox rebarGroup;
        private System.Windows.Forms.GroupBox chairBarGroup;
        private System.Windows.Forms.GroupBox arrangementGroup;
        private System.Windows.Forms.ComboBox chairBarShapeCombo;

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
        /// Adds a row to the group: the attribute's filter box, which carries its label, and the control
        /// bound to the attribute.
        /// </summary>
        private void AddAttribute(System.Windows.Forms.GroupBox group, System.Windows.Forms.Control control, string label,
            string attributeName, string attributeTypeName, string bindPropertyName)
        {
            int row = group.Controls.Count / 2;
            System.Windows.Forms.CheckBox check = new System.Windows.Forms.CheckBox();
            this.structuresExtender.SetAttributeName(check, attributeName);
            this.structuresExtender.SetAttributeTypeName(check, null);
            this.structuresExtender.SetBindPropertyName(check, null);
            this.structuresExtender.SetIsFilter(check, true);
            check.Location = new System.Drawing.Point(12, 22 + row * 26);
            check.Name = char.ToLowerInvariant(attributeName[0]) + attributeName.Substring(1) + "Check";
            check.Size = new System.Drawing.Size(150, 17);
            check.Text = label;
            check.UseVisualStyleBackColor = true;
            this.structuresExtender.SetAttributeName(control, attributeName);
            this.structuresExtender.SetAttributeTypeName(control, attributeTypeName);
            this.structuresExtender.SetBindPropertyName(control, bindPropertyName);
            control.Location = new System.Drawing.Point(165, 20 + row * 26);
            control.Name = char.ToLowerInvariant(attributeName[0]) + attributeName.Substring(1) + (control is System.Windows.Forms.TextBox ? "Text" : "Combo");
            control.Size = new System.Drawing.Size(110, 20);
            group.Controls.Add(check);
            group.Controls.Add(control);
        }

        private void AddText(System.Windows.Forms.GroupBox group, string label, string attributeName, string attributeTypeName)
        {
            AddAttribute(group, new System.Windows.Forms.TextBox(), label, attributeName, attributeTypeName, "Text");
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.saveLoad = new Tekla.Structures.Dialog.UIControls.SaveLoad();
            this.okApplyModifyGetOnOffCancel = new Tekla.Structures.Dialog.UIControls.OkApplyModifyGetOnOffCancel();
            this.rebarGroup = new System.Windows.Forms.GroupBox();
            this.chairBarGroup = new System.Windows.Forms.GroupBox();
            this.arrangementGroup = new System.Windows.Forms.GroupBox();
            this.chairBarShapeCombo = new System.Windows.Forms.ComboBox();
            this.rebarGroup.SuspendLayout();
            this.chairBarGroup.SuspendLayout();
            this.arrangementGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // saveLoad
            // 
            this.structuresExtender.SetAttributeName(this.saveLoad, null);
            this.structuresExtender.SetAttributeTypeName(this.saveLoad, null);
            this.structuresExtender.SetBindPropertyName(this.saveLoad, null);
            this.saveLoad.Dock = System.Windows.Forms.DockStyle.Top;
            this.saveLoad.HelpFileType = Tekla.Structures.Dialog.UIControls.SaveLoad.HelpFileTypeEnum.General;
            this.saveLoad.HelpKeyword = "";
            this.saveLoad.Location = new System.Drawing.Point(0, 0);
            this.saveLoad.Name = "saveLoad";
            this.saveLoad.SaveAsText = "";
            this.saveLoad.Size = new System.Drawing.Size(590, 43);
            this.saveLoad.TabIndex = 0;
            // 
            // rebarGroup
            // 
            this.structuresExtender.SetAttributeName(this.rebarGroup, null);
            this.structuresExtender.SetAttributeTypeName(this.rebarGroup, null);
            this.structuresExtender.SetBindPropertyName(this.rebarGroup, null);
            this.rebarGroup.Location = new System.Drawing.Point(8, 50);
            this.rebarGroup.Name = "rebarGroup";
            this.rebarGroup.Size = new System.Drawing.Size(285, 204);
            this.rebarGroup.TabIndex = 1;
            this.rebarGroup.TabStop = false;
            this.rebarGroup.Text = "albl_Rebar";
            AddText(this.rebarGroup, "albl_Prefix", "RebarPrefix", "String");
            AddText(this.rebarGroup, "albl_Start_number", "RebarStartNo", "Integer");
            AddText(this.rebarGroup, "albl_Name", "RebarName", "String");
            AddText(this.rebarGroup, "albl_Size", "RebarSize", "String");
            AddText(this.rebarGroup, "albl_Grade", "RebarGrade", "String");
            AddText(this.rebarGroup, "albl_Bending_radius", "BendingRadius", "Distance");
            AddText(this.rebarGroup, "albl_Class", "RebarClass", "Integer");
            // 
            // chairBarShapeCombo
            // 
            this.chairBarShapeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.chairBarShapeCombo.FormattingEnabled = true;
            this.chairBarShapeCombo.Items.AddRange(new object[] {
            "C",
            "S",
            "N"});
            // 
            // chairBarGroup
            // 
            this.structuresExtender.SetAttributeName(this.chairBarGroup, null);
            this.structuresExtender.SetAttributeTypeName(this.chairBarGroup, null);
            this.structuresExtender.SetBindPropertyName(this.chairBarGroup, null);
            this.chairBarGroup.Location = new System.Drawing.Point(299, 50);
            this.chairBarGroup.Name = "chairBarGroup";
            this.chairBarGroup.Size = new System.Drawing.Size(285, 152);
            this.chairBarGroup.TabIndex = 2;
            this.chairBarGroup.TabStop = false;
            this.chairBarGroup.Text = "albl_Chair_bar";
            AddAttribute(this.chairBarGroup, this.chairBarShapeCombo, "albl_Shape", "ChairBarShape", "Integer", "SelectedIndex");
            AddText(this.chairBarGroup, "albl_Height", "ChairBarHeight", "Distance");
            AddText(this.chairBarGroup, "albl_Width", "ChairBarWidth", "Distance");
            AddText(this.chairBarGroup, "albl_Length", "ChairBarLen", "Distance");
            AddText(this.chairBarGroup, "albl_Offset_from_top_bar", "ChairBarOffset", "Distance");
            // 
            // arrangementGroup
            // 
            this.structuresExtender.SetAttributeName(this.arrangementGroup, null);
            this.structuresExtender.SetAttributeTypeName(this.arrangementGroup, null);
            this.structuresExtender.SetBindPropertyName(this.arrangementGroup, null);
            this.arrangementGroup.Location = new System.Drawing.Point(8, 260);
            this.arrangementGroup.Name = "arrangementGroup";
            this.arrangementGroup.Size = new System.Drawing.Size(285, 126);
            this.arrangementGroup.TabIndex = 3;
            this.arrangementGroup.TabStop = false;
            this.arrangementGroup.Text = "albl_Arrangement";
            AddText(this.arrangementGroup, "albl_Slab_offset", "SlabOffset", "Distance");
            AddText(this.arrangementGroup, "albl_Opening_offset", "OpeningOffset", "Distance");
            AddText(this.arrangementGroup, "albl_X_spacing", "XSpacing", "Distance");
            AddText(this.arrangementGroup, "albl_Y_spacing", "YSpacing", "Distance");
            // 
            // okApplyModifyGetOnOffCancel
            // 
            this.structuresExtender.SetAttributeName(this.okApplyModifyGetOnOffCancel, null);
            this.structuresExtender.SetAttributeTypeName(this.okApplyModifyGetOnOffCancel, null);
            this.structuresExtender.SetBindPropertyName(this.okApplyModifyGetOnOffCancel, null);
            this.okApplyModifyGetOnOffCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.okApplyModifyGetOnOffCancel.Location = new System.Drawing.Point(0, 394);
            this.okApplyModifyGetOnOffCancel.Name = "okApplyModifyGetOnOffCancel";
            this.okApplyModifyGetOnOffCancel.Size = new System.Drawing.Size(590, 29);
            this.okApplyModifyGetOnOffCancel.TabIndex = 4;
            this.okApplyModifyGetOnOffCancel.OkClicked += new System.EventHandler(this.okApplyModifyGetOnOffCancel_OkClicked);
            this.okApplyModifyGetOnOffCancel.ApplyClicked += new System.EventHandler(this.okApplyModifyGetOnOffCancel_ApplyClicked);
            this.okApplyModifyGetOnOffCancel.ModifyClicked += new System.EventHandler(this.okApplyModifyGetOnOffCancel_ModifyClicked);
            this.okApplyModifyGetOnOffCancel.GetClicked += new System.EventHandler(this.okApplyModifyGetOnOffCancel_GetClicked);
            this.okApplyModifyGetOnOffCancel.OnOffClicked += new System.EventHandler(this.okApplyModifyGetOnOffCancel_OnOffClicked);
            this.okApplyModifyGetOnOffCancel.CancelClicked += new System.EventHandler(this.okApplyModifyGetOnOffCancel_CancelClicked);
            // 
            // ChairBarsForm
            // 
            this.structuresExtender.SetAttributeName(this, null);
            this.structuresExtender.SetAttributeTypeName(this, null);
            this.structuresExtender.SetBindPropertyName(this, null);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(590, 423);
            this.Controls.Add(this.arrangementGroup);
            this.Controls.Add(this.chairBarGroup);
            this.Controls.Add(this.rebarGroup);
            this.Controls.Add(this.okApplyModifyGetOnOffCancel);
            this.Controls.Add(this.saveLoad);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "ChairBarsForm";
            this.Text = "albl_Chair_Bars";
            this.rebarGroup.ResumeLayout(false);
            this.rebarGroup.PerformLayout();
            this.chairBarGroup.ResumeLayout(false);
            this.chairBarGroup.PerformLayout();
            this.arrangementGroup.ResumeLayout(false);
            this.arrangementGroup.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
