namespace Tekla.India.ExcelTable
{
    partial class ExcelTableForm
    {
        private System.ComponentModel.IContainer components = null;

        private Tekla.Structures.Dialog.UIControls.OkApplyModifyGetOnOffCancel OkApplyModifyGetOnOffCancel;
        private Tekla.Structures.Dialog.UIControls.SaveLoad SaveLoadSaveAs;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage parametersTabPage;
        private System.Windows.Forms.CheckBox excelFileCheck;
        private System.Windows.Forms.ComboBox excelFileCombo;
        private System.Windows.Forms.TextBox scaleFactorText;
        private System.Windows.Forms.CheckBox scaleFactorCheck;
        private System.Windows.Forms.ComboBox horAlignmentCombo;
        private System.Windows.Forms.CheckBox horAlignmentCheck;
        private System.Windows.Forms.CheckBox textPropertiesCheck;
        private System.Windows.Forms.ComboBox textPropertiesCombo;
        private System.Windows.Forms.CheckBox rectPropertiesCheck;
        private System.Windows.Forms.ComboBox rectPropertiesCombo;
        private System.Windows.Forms.HelpProvider helpProvider1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            OkApplyModifyGetOnOffCancel = new Tekla.Structures.Dialog.UIControls.OkApplyModifyGetOnOffCancel();
            SaveLoadSaveAs = new Tekla.Structures.Dialog.UIControls.SaveLoad();
            tabControl1 = new System.Windows.Forms.TabControl();
            parametersTabPage = new System.Windows.Forms.TabPage();
            rectPropertiesCheck = new System.Windows.Forms.CheckBox();
            rectPropertiesCombo = new System.Windows.Forms.ComboBox();
            textPropertiesCheck = new System.Windows.Forms.CheckBox();
            textPropertiesCombo = new System.Windows.Forms.ComboBox();
            horAlignmentCheck = new System.Windows.Forms.CheckBox();
            horAlignmentCombo = new System.Windows.Forms.ComboBox();
            scaleFactorCheck = new System.Windows.Forms.CheckBox();
            scaleFactorText = new System.Windows.Forms.TextBox();
            excelFileCheck = new System.Windows.Forms.CheckBox();
            excelFileCombo = new System.Windows.Forms.ComboBox();
            helpProvider1 = new System.Windows.Forms.HelpProvider();
            tabControl1.SuspendLayout();
            parametersTabPage.SuspendLayout();
            SuspendLayout();
            // 
            // structuresExtender
            // 
            structuresExtender.SetAttributeName(OkApplyModifyGetOnOffCancel, null);
            structuresExtender.SetAttributeTypeName(OkApplyModifyGetOnOffCancel, null);
            structuresExtender.SetBindPropertyName(OkApplyModifyGetOnOffCancel, null);
            // 
            // OkApplyModifyGetOnOffCancel
            // 
            OkApplyModifyGetOnOffCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
            OkApplyModifyGetOnOffCancel.Location = new System.Drawing.Point(0, 279);
            OkApplyModifyGetOnOffCancel.Name = "OkApplyModifyGetOnOffCancel";
            OkApplyModifyGetOnOffCancel.Size = new System.Drawing.Size(534, 29);
            OkApplyModifyGetOnOffCancel.TabIndex = 15;
            OkApplyModifyGetOnOffCancel.OkClicked += OkApplyModifyGetOnOffCancel_OkClicked;
            OkApplyModifyGetOnOffCancel.ApplyClicked += OkApplyModifyGetOnOffCancel_ApplyClicked;
            OkApplyModifyGetOnOffCancel.ModifyClicked += OkApplyModifyGetOnOffCancel_ModifyClicked;
            OkApplyModifyGetOnOffCancel.GetClicked += OkApplyModifyGetOnOffCancel_GetClicked;
            OkApplyModifyGetOnOffCancel.OnOffClicked += OkApplyModifyGetOnOffCancel_OnOffClicked;
            OkApplyModifyGetOnOffCancel.CancelClicked += OkApplyModifyGetOnOffCancel_CancelClicked;
            // 
            // SaveLoadSaveAs
            // 
            structuresExtender.SetAttributeName(SaveLoadSaveAs, null);
            structuresExtender.SetAttributeTypeName(SaveLoadSaveAs, null);
            SaveLoadSaveAs.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            structuresExtender.SetBindPropertyName(SaveLoadSaveAs, null);
            SaveLoadSaveAs.Dock = System.Windows.Forms.DockStyle.Top;
            SaveLoadSaveAs.HelpFileType = Tekla.Structures.Dialog.UIControls.SaveLoad.HelpFileTypeEnum.General;
            SaveLoadSaveAs.HelpKeyword = "";
            SaveLoadSaveAs.HelpUrl = "";
            SaveLoadSaveAs.Location = new System.Drawing.Point(0, 0);
            SaveLoadSaveAs.Name = "SaveLoadSaveAs";
            SaveLoadSaveAs.SaveAsText = "";
            SaveLoadSaveAs.Size = new System.Drawing.Size(534, 43);
            SaveLoadSaveAs.TabIndex = 16;
            SaveLoadSaveAs.UserDefinedHelpFilePath = null;
            // 
            // tabControl1
            // 
            structuresExtender.SetAttributeName(tabControl1, null);
            structuresExtender.SetAttributeTypeName(tabControl1, null);
            structuresExtender.SetBindPropertyName(tabControl1, null);
            tabControl1.Controls.Add(parametersTabPage);
            tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControl1.Location = new System.Drawing.Point(0, 43);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new System.Drawing.Size(534, 236);
            tabControl1.TabIndex = 17;
            // 
            // parametersTabPage
            // 
            structuresExtender.SetAttributeName(parametersTabPage, null);
            structuresExtender.SetAttributeTypeName(parametersTabPage, null);
            structuresExtender.SetBindPropertyName(parametersTabPage, null);
            parametersTabPage.Controls.Add(rectPropertiesCheck);
            parametersTabPage.Controls.Add(rectPropertiesCombo);
            parametersTabPage.Controls.Add(textPropertiesCheck);
            parametersTabPage.Controls.Add(textPropertiesCombo);
            parametersTabPage.Controls.Add(horAlignmentCheck);
            parametersTabPage.Controls.Add(horAlignmentCombo);
            parametersTabPage.Controls.Add(scaleFactorCheck);
            parametersTabPage.Controls.Add(scaleFactorText);
            parametersTabPage.Controls.Add(excelFileCheck);
            parametersTabPage.Controls.Add(excelFileCombo);
            parametersTabPage.Location = new System.Drawing.Point(4, 22);
            parametersTabPage.Name = "parametersTabPage";
            parametersTabPage.Padding = new System.Windows.Forms.Padding(3);
            parametersTabPage.Size = new System.Drawing.Size(526, 210);
            parametersTabPage.TabIndex = 2;
            parametersTabPage.Text = "albl_Parameters";
            parametersTabPage.UseVisualStyleBackColor = true;
            // 
            // rectPropertiesCheck
            // 
            structuresExtender.SetAttributeName(rectPropertiesCheck, "RectAttrName");
            structuresExtender.SetAttributeTypeName(rectPropertiesCheck, null);
            rectPropertiesCheck.AutoSize = true;
            structuresExtender.SetBindPropertyName(rectPropertiesCheck, null);
            structuresExtender.SetIsFilter(rectPropertiesCheck, true);
            rectPropertiesCheck.Location = new System.Drawing.Point(31, 131);
            rectPropertiesCheck.Name = "rectPropertiesCheck";
            rectPropertiesCheck.Size = new System.Drawing.Size(125, 17);
            rectPropertiesCheck.TabIndex = 9;
            rectPropertiesCheck.Text = "Rectangle Properties";
            rectPropertiesCheck.UseVisualStyleBackColor = true;
            // 
            // rectPropertiesCombo
            // 
            structuresExtender.SetAttributeName(rectPropertiesCombo, "RectAttrName");
            structuresExtender.SetAttributeTypeName(rectPropertiesCombo, "String");
            structuresExtender.SetBindPropertyName(rectPropertiesCombo, "Text");
            rectPropertiesCombo.FormattingEnabled = true;
            rectPropertiesCombo.Location = new System.Drawing.Point(209, 127);
            rectPropertiesCombo.Name = "rectPropertiesCombo";
            rectPropertiesCombo.Size = new System.Drawing.Size(182, 21);
            rectPropertiesCombo.TabIndex = 8;
            // 
            // textPropertiesCheck
            // 
            structuresExtender.SetAttributeName(textPropertiesCheck, "TextAttrName");
            structuresExtender.SetAttributeTypeName(textPropertiesCheck, null);
            textPropertiesCheck.AutoSize = true;
            structuresExtender.SetBindPropertyName(textPropertiesCheck, null);
            structuresExtender.SetIsFilter(textPropertiesCheck, true);
            textPropertiesCheck.Location = new System.Drawing.Point(31, 104);
            textPropertiesCheck.Name = "textPropertiesCheck";
            textPropertiesCheck.Size = new System.Drawing.Size(97, 17);
            textPropertiesCheck.TabIndex = 7;
            textPropertiesCheck.Text = "Text Properties";
            textPropertiesCheck.UseVisualStyleBackColor = true;
            // 
            // textPropertiesCombo
            // 
            structuresExtender.SetAttributeName(textPropertiesCombo, "TextAttrName");
            structuresExtender.SetAttributeTypeName(textPropertiesCombo, "String");
            structuresExtender.SetBindPropertyName(textPropertiesCombo, "Text");
            textPropertiesCombo.FormattingEnabled = true;
            textPropertiesCombo.Location = new System.Drawing.Point(209, 100);
            textPropertiesCombo.Name = "textPropertiesCombo";
            textPropertiesCombo.Size = new System.Drawing.Size(182, 21);
            textPropertiesCombo.TabIndex = 6;
            // 
            // horAlignmentCheck
            // 
            structuresExtender.SetAttributeName(horAlignmentCheck, "HorAlignment");
            structuresExtender.SetAttributeTypeName(horAlignmentCheck, null);
            horAlignmentCheck.AutoSize = true;
            structuresExtender.SetBindPropertyName(horAlignmentCheck, null);
            structuresExtender.SetIsFilter(horAlignmentCheck, true);
            horAlignmentCheck.Location = new System.Drawing.Point(31, 77);
            horAlignmentCheck.Name = "horAlignmentCheck";
            horAlignmentCheck.Size = new System.Drawing.Size(121, 17);
            horAlignmentCheck.TabIndex = 5;
            horAlignmentCheck.Text = "Horizontal alignment";
            horAlignmentCheck.UseVisualStyleBackColor = true;
            // 
            // horAlignmentCombo
            // 
            structuresExtender.SetAttributeName(horAlignmentCombo, "HorAlignment");
            structuresExtender.SetAttributeTypeName(horAlignmentCombo, "Integer");
            structuresExtender.SetBindPropertyName(horAlignmentCombo, "SelectedIndex");
            horAlignmentCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            horAlignmentCombo.FormattingEnabled = true;
            horAlignmentCombo.Location = new System.Drawing.Point(209, 73);
            horAlignmentCombo.Name = "horAlignmentCombo";
            horAlignmentCombo.Size = new System.Drawing.Size(182, 21);
            horAlignmentCombo.TabIndex = 4;
            // 
            // scaleFactorCheck
            // 
            structuresExtender.SetAttributeName(scaleFactorCheck, "ScaleFactor");
            structuresExtender.SetAttributeTypeName(scaleFactorCheck, null);
            scaleFactorCheck.AutoSize = true;
            structuresExtender.SetBindPropertyName(scaleFactorCheck, null);
            structuresExtender.SetIsFilter(scaleFactorCheck, true);
            scaleFactorCheck.Location = new System.Drawing.Point(31, 48);
            scaleFactorCheck.Name = "scaleFactorCheck";
            scaleFactorCheck.Size = new System.Drawing.Size(83, 17);
            scaleFactorCheck.TabIndex = 3;
            scaleFactorCheck.Text = "Scale factor";
            scaleFactorCheck.UseVisualStyleBackColor = true;
            // 
            // scaleFactorText
            // 
            structuresExtender.SetAttributeName(scaleFactorText, "ScaleFactor");
            structuresExtender.SetAttributeTypeName(scaleFactorText, "Double");
            structuresExtender.SetBindPropertyName(scaleFactorText, "Text");
            scaleFactorText.Location = new System.Drawing.Point(209, 46);
            scaleFactorText.Name = "scaleFactorText";
            scaleFactorText.Size = new System.Drawing.Size(182, 20);
            scaleFactorText.TabIndex = 2;
            // 
            // excelFileCheck
            // 
            structuresExtender.SetAttributeName(excelFileCheck, "ExcelFile");
            structuresExtender.SetAttributeTypeName(excelFileCheck, null);
            excelFileCheck.AutoSize = true;
            structuresExtender.SetBindPropertyName(excelFileCheck, null);
            structuresExtender.SetIsFilter(excelFileCheck, true);
            excelFileCheck.Location = new System.Drawing.Point(31, 20);
            excelFileCheck.Name = "excelFileCheck";
            excelFileCheck.Size = new System.Drawing.Size(68, 17);
            excelFileCheck.TabIndex = 1;
            excelFileCheck.Text = "Excel file";
            excelFileCheck.UseVisualStyleBackColor = true;
            // 
            // excelFileCombo
            // 
            structuresExtender.SetAttributeName(excelFileCombo, "ExcelFile");
            structuresExtender.SetAttributeTypeName(excelFileCombo, "String");
            structuresExtender.SetBindPropertyName(excelFileCombo, "Text");
            excelFileCombo.FormattingEnabled = true;
            excelFileCombo.Location = new System.Drawing.Point(209, 18);
            excelFileCombo.Name = "excelFileCombo";
            excelFileCombo.Size = new System.Drawing.Size(182, 21);
            excelFileCombo.TabIndex = 0;
            // 
            // ExcelTableForm
            // 
            structuresExtender.SetAttributeName(this, null);
            structuresExtender.SetAttributeTypeName(this, null);
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            structuresExtender.SetBindPropertyName(this, null);
            ClientSize = new System.Drawing.Size(534, 308);
            Controls.Add(tabControl1);
            Controls.Add(SaveLoadSaveAs);
            Controls.Add(OkApplyModifyGetOnOffCancel);
            Name = "ExcelTableForm";
            Text = "Excel Table";
            HelpRequested += new System.Windows.Forms.HelpEventHandler(ExcelTableForm_HelpRequested);
            tabControl1.ResumeLayout(false);
            parametersTabPage.ResumeLayout(false);
            parametersTabPage.PerformLayout();
            ResumeLayout(false);
        }
    }
}
