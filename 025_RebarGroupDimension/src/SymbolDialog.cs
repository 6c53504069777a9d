/*
 * Modal picker for a drawing symbol. LoadAttributes fills a file list from the symbol libraries
 * and a number list from 0 to 255. GetText returns the choice as file.number, and SetText splits
 * such a string back into the two boxes.
 */
using System;
using Tekla.Structures.Dialog;
using System.Windows.Forms;
using Tekla.Structures.Drawing;

namespace RebarGroupDimension
{
    public class SymbolDialog : ApplicationFormBase
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button acceptButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cBoxSymbolFile;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cBoxSymbolNumber;

        public SymbolDialog(RebarGroupDimensionForm parent, Localization localization)
        {
            this.InitializeComponent();
            // Runs after InitializeComponent, so the albl_ texts set there already exist to be
            // localized, and before LoadAttributes fills the lists.
            localization.Localize(this);
            this.LoadAttributes();
        }

        public string GetText()
        {
            string text = this.cBoxSymbolFile.Text;
            text += "." + this.cBoxSymbolNumber.Text;
            return text;
        }

        public void LoadAttributes()
        {
            StringList symbols = SymbolLibrary.GetSymbolLibraries(true);
            this.cBoxSymbolFile.Items.Clear();
            foreach (var symbol in symbols)
            {
                this.cBoxSymbolFile.Items.Add(symbol);
            }
            // With no libraries found, the file box is left empty and GetText then returns a
            // string that starts with the dot.
            if (this.cBoxSymbolFile.Items.Count > 0)
            {
                this.cBoxSymbolFile.SelectedIndex = 0;
            }
            else
            {
                this.cBoxSymbolFile.Text = string.Empty;
            }

            object[] o = new object[256];
            for (int i = 0; i < o.Length; i++)
            {
                o[i] = i;
            }
            this.cBoxSymbolNumber.Items.Clear();
            this.cBoxSymbolNumber.Items.AddRange(o);
            this.cBoxSymbolNumber.SelectedIndex = 0;
        }
    
        public void SetText(string text)
        {
            // Expects text in the form GetText produces: the part before the first dot goes to the
            // file box and the part after it to the number box.
            string[] values = text.Split(new char[] { '.' });
            this.cBoxSymbolFile.Text = values[0];
            this.cBoxSymbolNumber.Text = values[1];
        }

        private void AcceptButtonClick(object sender, EventArgs e)
        {
            // AcceptButton points at this button, so pressing Enter also reaches this handler and
            // closes the dialog with OK.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.acceptButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cBoxSymbolFile = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cBoxSymbolNumber = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // acceptButton
            // 
            this.structuresExtender.SetAttributeName(this.acceptButton, null);
            this.structuresExtender.SetAttributeTypeName(this.acceptButton, null);
            this.structuresExtender.SetBindPropertyName(this.acceptButton, null);
            this.acceptButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.acceptButton.Location = new System.Drawing.Point(13, 56);
            this.acceptButton.Name = "acceptButton";
            this.acceptButton.Size = new System.Drawing.Size(92, 23);
            this.acceptButton.TabIndex = 1;
            this.acceptButton.Text = "albl_OK";
            this.acceptButton.UseVisualStyleBackColor = true;
            this.acceptButton.Click += new System.EventHandler(this.AcceptButtonClick);
            // 
            // cancelButton
            // 
            this.structuresExtender.SetAttributeName(this.cancelButton, null);
            this.structuresExtender.SetAttributeTypeName(this.cancelButton, null);
            this.structuresExtender.SetBindPropertyName(this.cancelButton, null);
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(136, 56);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(92, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "albl_Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.structuresExtender.SetAttributeName(this.label1, null);
            this.structuresExtender.SetAttributeTypeName(this.label1, null);
            this.label1.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.label1, null);
            this.label1.Location = new System.Drawing.Point(10, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 13);
            this.label1.TabIndex = 62;
            this.label1.Text = "albl_File";
            // 
            // cBoxSymbolFile
            // 
            this.structuresExtender.SetAttributeName(this.cBoxSymbolFile, null);
            this.structuresExtender.SetAttributeTypeName(this.cBoxSymbolFile, null);
            this.structuresExtender.SetBindPropertyName(this.cBoxSymbolFile, null);
            this.cBoxSymbolFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBoxSymbolFile.FormattingEnabled = true;
            this.cBoxSymbolFile.Location = new System.Drawing.Point(13, 29);
            this.cBoxSymbolFile.Name = "cBoxSymbolFile";
            this.cBoxSymbolFile.Size = new System.Drawing.Size(129, 21);
            this.cBoxSymbolFile.TabIndex = 63;
            // 
            // label2
            // 
            this.structuresExtender.SetAttributeName(this.label2, null);
            this.structuresExtender.SetAttributeTypeName(this.label2, null);
            this.label2.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.label2, null);
            this.label2.Location = new System.Drawing.Point(160, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 13);
            this.label2.TabIndex = 76;
            this.label2.Text = "albl_Number";
            // 
            // cBoxSymbolNumber
            // 
            this.structuresExtender.SetAttributeName(this.cBoxSymbolNumber, null);
            this.structuresExtender.SetAttributeTypeName(this.cBoxSymbolNumber, null);
            this.structuresExtender.SetBindPropertyName(this.cBoxSymbolNumber, null);
            this.cBoxSymbolNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBoxSymbolNumber.FormattingEnabled = true;
            this.cBoxSymbolNumber.Location = new System.Drawing.Point(163, 29);
            this.cBoxSymbolNumber.Name = "cBoxSymbolNumber";
            this.cBoxSymbolNumber.Size = new System.Drawing.Size(65, 21);
            this.cBoxSymbolNumber.TabIndex = 75;
            // 
            // SymbolDialog
            // 
            this.AcceptButton = this.acceptButton;
            this.structuresExtender.SetAttributeName(this, null);
            this.structuresExtender.SetAttributeTypeName(this, null);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.structuresExtender.SetBindPropertyName(this, null);
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(240, 92);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cBoxSymbolNumber);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cBoxSymbolFile);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.acceptButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SymbolDialog";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "albl_Symbol_define";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
