namespace CMUTools.CMUWallOpening.View
{
    partial class DiaMain
    {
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiaMain));
            this.saveLoad1 = new Tekla.Structures.Dialog.UIControls.SaveLoad();
            this.okApplyModifyGetOnOffCancel1 = new Tekla.Structures.Dialog.UIControls.OkApplyModifyGetOnOffCancel();
            this.f_PtVertOffset = new System.Windows.Forms.CheckBox();
            this.tb_PtVertOffset = new System.Windows.Forms.TextBox();
            this.f_PtHorizOffset = new System.Windows.Forms.CheckBox();
            this.tb_PtHorizOffset = new System.Windows.Forms.TextBox();
            this.f_OpeningWidth = new System.Windows.Forms.CheckBox();
            this.tb_OpeningWidth = new System.Windows.Forms.TextBox();
            this.f_RectHeight = new System.Windows.Forms.CheckBox();
            this.tb_RectHeight = new System.Windows.Forms.TextBox();
            this.f_OpeningHeight = new System.Windows.Forms.CheckBox();
            this.tb_OpeningHeight = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // saveLoad1
            // 
            this.structuresExtender.SetAttributeName(this.saveLoad1, null);
            this.structuresExtender.SetAttributeTypeName(this.saveLoad1, null);
            this.saveLoad1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.structuresExtender.SetBindPropertyName(this.saveLoad1, null);
            this.saveLoad1.Dock = System.Windows.Forms.DockStyle.Top;
            this.saveLoad1.HelpFileType = Tekla.Structures.Dialog.UIControls.SaveLoad.HelpFileTypeEnum.CommandHelpFile;
            this.saveLoad1.HelpKeyword = "";
            this.saveLoad1.HelpUrl = "";
            this.saveLoad1.Location = new System.Drawing.Point(0, 0);
            this.saveLoad1.Name = "saveLoad1";
            this.saveLoad1.SaveAsText = "";
            this.saveLoad1.Size = new System.Drawing.Size(584, 43);
            this.saveLoad1.TabIndex = 0;
            this.saveLoad1.UserDefinedHelpFilePath = null;
            // 
            // okApplyModifyGetOnOffCancel1
            // 
            this.structuresExtender.SetAttributeName(this.okApplyModifyGetOnOffCancel1, null);
            this.structuresExtender.SetAttributeTypeName(this.okApplyModifyGetOnOffCancel1, null);
            this.structuresExtender.SetBindPropertyName(this.okApplyModifyGetOnOffCancel1, null);
            this.okApplyModifyGetOnOffCancel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.okApplyModifyGetOnOffCancel1.Location = new System.Drawing.Point(0, 393);
            this.okApplyModifyGetOnOffCancel1.Name = "okApplyModifyGetOnOffCancel1";
            this.okApplyModifyGetOnOffCancel1.Size = new System.Drawing.Size(584, 29);
            this.okApplyModifyGetOnOffCancel1.TabIndex = 1;
            // 
            // f_PtVertOffset
            // 
            this.structuresExtender.SetAttributeName(this.f_PtVertOffset, "PtVertOffset");
            this.structuresExtender.SetAttributeTypeName(this.f_PtVertOffset, "Boolean");
            this.f_PtVertOffset.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.f_PtVertOffset, "Checked");
            this.f_PtVertOffset.Checked = true;
            this.f_PtVertOffset.CheckState = System.Windows.Forms.CheckState.Checked;
            this.structuresExtender.SetIsFilter(this.f_PtVertOffset, true);
            this.f_PtVertOffset.Location = new System.Drawing.Point(345, 346);
            this.f_PtVertOffset.Name = "f_PtVertOffset";
            this.f_PtVertOffset.Size = new System.Drawing.Size(15, 14);
            this.f_PtVertOffset.TabIndex = 2;
            this.f_PtVertOffset.UseVisualStyleBackColor = true;
            // 
            // tb_PtVertOffset
            // 
            this.structuresExtender.SetAttributeName(this.tb_PtVertOffset, "PtVertOffset");
            this.structuresExtender.SetAttributeTypeName(this.tb_PtVertOffset, "Distance");
            this.structuresExtender.SetBindPropertyName(this.tb_PtVertOffset, "Text");
            this.tb_PtVertOffset.Location = new System.Drawing.Point(366, 343);
            this.tb_PtVertOffset.Name = "tb_PtVertOffset";
            this.tb_PtVertOffset.Size = new System.Drawing.Size(100, 20);
            this.tb_PtVertOffset.TabIndex = 3;
            // 
            // f_PtHorizOffset
            // 
            this.structuresExtender.SetAttributeName(this.f_PtHorizOffset, "PtHorizOffset");
            this.structuresExtender.SetAttributeTypeName(this.f_PtHorizOffset, "Boolean");
            this.f_PtHorizOffset.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.f_PtHorizOffset, "Checked");
            this.f_PtHorizOffset.Checked = true;
            this.f_PtHorizOffset.CheckState = System.Windows.Forms.CheckState.Checked;
            this.structuresExtender.SetIsFilter(this.f_PtHorizOffset, true);
            this.f_PtHorizOffset.Location = new System.Drawing.Point(26, 320);
            this.f_PtHorizOffset.Name = "f_PtHorizOffset";
            this.f_PtHorizOffset.Size = new System.Drawing.Size(15, 14);
            this.f_PtHorizOffset.TabIndex = 4;
            this.f_PtHorizOffset.UseVisualStyleBackColor = true;
            // 
            // tb_PtHorizOffset
            // 
            this.structuresExtender.SetAttributeName(this.tb_PtHorizOffset, "PtHorizOffset");
            this.structuresExtender.SetAttributeTypeName(this.tb_PtHorizOffset, "Distance");
            this.structuresExtender.SetBindPropertyName(this.tb_PtHorizOffset, "Text");
            this.tb_PtHorizOffset.Location = new System.Drawing.Point(47, 317);
            this.tb_PtHorizOffset.Name = "tb_PtHorizOffset";
            this.tb_PtHorizOffset.Size = new System.Drawing.Size(100, 20);
            this.tb_PtHorizOffset.TabIndex = 5;
            // 
            // f_OpeningWidth
            // 
            this.structuresExtender.SetAttributeName(this.f_OpeningWidth, "OpeningWidth");
            this.structuresExtender.SetAttributeTypeName(this.f_OpeningWidth, "Boolean");
            this.f_OpeningWidth.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.f_OpeningWidth, "Checked");
            this.f_OpeningWidth.Checked = true;
            this.f_OpeningWidth.CheckState = System.Windows.Forms.CheckState.Checked;
            this.structuresExtender.SetIsFilter(this.f_OpeningWidth, true);
            this.f_OpeningWidth.Location = new System.Drawing.Point(208, 65);
            this.f_OpeningWidth.Name = "f_OpeningWidth";
            this.f_OpeningWidth.Size = new System.Drawing.Size(15, 14);
            this.f_OpeningWidth.TabIndex = 6;
            this.f_OpeningWidth.UseVisualStyleBackColor = true;
            // 
            // tb_OpeningWidth
            // 
            this.structuresExtender.SetAttributeName(this.tb_OpeningWidth, "OpeningWidth");
            this.structuresExtender.SetAttributeTypeName(this.tb_OpeningWidth, "Distance");
            this.structuresExtender.SetBindPropertyName(this.tb_OpeningWidth, "Text");
            this.tb_OpeningWidth.Location = new System.Drawing.Point(229, 62);
            this.tb_OpeningWidth.Name = "tb_OpeningWidth";
            this.tb_OpeningWidth.Size = new System.Drawing.Size(100, 20);
            this.tb_OpeningWidth.TabIndex = 7;
            // 
            // f_RectHeight
            // 
            this.structuresExtender.SetAttributeName(this.f_RectHeight, "RectHeight");
            this.structuresExtender.SetAttributeTypeName(this.f_RectHeight, "Boolean");
            this.f_RectHeight.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.f_RectHeight, "Checked");
            this.f_RectHeight.Checked = true;
            this.f_RectHeight.CheckState = System.Windows.Forms.CheckState.Checked;
            this.structuresExtender.SetIsFilter(this.f_RectHeight, true);
            this.f_RectHeight.Location = new System.Drawing.Point(432, 202);
            this.f_RectHeight.Name = "f_RectHeight";
            this.f_RectHeight.Size = new System.Drawing.Size(15, 14);
            this.f_RectHeight.TabIndex = 8;
            this.f_RectHeight.UseVisualStyleBackColor = true;
            // 
            // tb_RectHeight
            // 
            this.structuresExtender.SetAttributeName(this.tb_RectHeight, "RectHeight");
            this.structuresExtender.SetAttributeTypeName(this.tb_RectHeight, "Distance");
            this.structuresExtender.SetBindPropertyName(this.tb_RectHeight, "Text");
            this.tb_RectHeight.Location = new System.Drawing.Point(453, 199);
            this.tb_RectHeight.Name = "tb_RectHeight";
            this.tb_RectHeight.Size = new System.Drawing.Size(100, 20);
            this.tb_RectHeight.TabIndex = 9;
            // 
            // f_OpeningHeight
            // 
            this.structuresExtender.SetAttributeName(this.f_OpeningHeight, "OpeningHeight");
            this.structuresExtender.SetAttributeTypeName(this.f_OpeningHeight, "Boolean");
            this.f_OpeningHeight.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.f_OpeningHeight, "Checked");
            this.f_OpeningHeight.Checked = true;
            this.f_OpeningHeight.CheckState = System.Windows.Forms.CheckState.Checked;
            this.structuresExtender.SetIsFilter(this.f_OpeningHeight, true);
            this.f_OpeningHeight.Location = new System.Drawing.Point(26, 202);
            this.f_OpeningHeight.Name = "f_OpeningHeight";
            this.f_OpeningHeight.Size = new System.Drawing.Size(15, 14);
            this.f_OpeningHeight.TabIndex = 10;
            this.f_OpeningHeight.UseVisualStyleBackColor = true;
            // 
            // tb_OpeningHeight
            // 
            this.structuresExtender.SetAttributeName(this.tb_OpeningHeight, "OpeningHeight");
            this.structuresExtender.SetAttributeTypeName(this.tb_OpeningHeight, "Distance");
            this.structuresExtender.SetBindPropertyName(this.tb_OpeningHeight, "Text");
            this.tb_OpeningHeight.Location = new System.Drawing.Point(47, 199);
            this.tb_OpeningHeight.Name = "tb_OpeningHeight";
            this.tb_OpeningHeight.Size = new System.Drawing.Size(100, 20);
            this.tb_OpeningHeight.TabIndex = 11;
            // 
            // pictureBox1
            // 
            this.structuresExtender.SetAttributeName(this.pictureBox1, null);
            this.structuresExtender.SetAttributeTypeName(this.pictureBox1, null);
            this.structuresExtender.SetBindPropertyName(this.pictureBox1, null);
            this.pictureBox1.Image = global::CMUTools.Properties.Resources.OpeningDims;
            this.pictureBox1.Location = new System.Drawing.Point(153, 90);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(273, 247);
            this.pictureBox1.TabIndex = 12;
            this.pictureBox1.TabStop = false;
            // 
            // DiaMain
            // 
            this.structuresExtender.SetAttributeName(this, null);
            this.structuresExtender.SetAttributeTypeName(this, null);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.structuresExtender.SetBindPropertyName(this, null);
            this.ClientSize = new System.Drawing.Size(584, 422);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.tb_OpeningHeight);
            this.Controls.Add(this.f_OpeningHeight);
            this.Controls.Add(this.tb_RectHeight);
            this.Controls.Add(this.f_RectHeight);
            this.Controls.Add(this.tb_OpeningWidth);
            this.Controls.Add(this.f_OpeningWidth);
            this.Controls.Add(this.tb_PtHorizOffset);
            this.Controls.Add(this.f_PtHorizOffset);
            this.Controls.Add(this.tb_PtVertOffset);
            this.Controls.Add(this.f_PtVertOffset);
            this.Controls.Add(this.okApplyModifyGetOnOffCancel1);
            this.Controls.Add(this.saveLoad1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(600, 460);
            this.MinimumSize = new System.Drawing.Size(600, 460);
            this.Name = "DiaMain";
            this.Text = "albl_CMU_Wall_Opening";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Tekla.Structures.Dialog.UIControls.SaveLoad saveLoad1;
        private Tekla.Structures.Dialog.UIControls.OkApplyModifyGetOnOffCancel okApplyModifyGetOnOffCancel1;
        private System.Windows.Forms.CheckBox f_PtVertOffset;
        private System.Windows.Forms.TextBox tb_PtVertOffset;
        private System.Windows.Forms.CheckBox f_PtHorizOffset;
        private System.Windows.Forms.TextBox tb_PtHorizOffset;
        private System.Windows.Forms.CheckBox f_OpeningWidth;
        private System.Windows.Forms.TextBox tb_OpeningWidth;
        private System.Windows.Forms.CheckBox f_RectHeight;
        private System.Windows.Forms.TextBox tb_RectHeight;
        private System.Windows.Forms.CheckBox f_OpeningHeight;
        private System.Windows.Forms.TextBox tb_OpeningHeight;
        private System.Windows.Forms.PictureBox pictureBox1;


    }
}
