/*
 * Shows a small modal dialog with one text box, which callers fill with SetText and read back with
 * GetText after it closes. OK or Enter goes through AcceptButtonClick and returns DialogResult.OK,
 * while Cancel or Esc returns Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Tekla.Structures.Dialog;

namespace RebarPulloutPictureAndMarking
{
    /// <summary>
    /// A form for getting a replaceable attribute from the user
    /// </summary>
    public class UserDefinedDialog : ApplicationFormBase
    {
        private IContainer components;
        private Label setAttributeLabel;
        private Button cancelButton;
        private TextBox attributeTextBox;
        private Button acceptButton;

        public UserDefinedDialog(RebarPulloutPictureAndMarkingForm parent, Localization localization)
        {
            this.InitializeComponent();
            // Must run after InitializeComponent so that the controls it localizes already exist.
            localization.Localize(this);
        }
        
		public string GetText()
		{
			return attributeTextBox.Text;
		}
		
		public void SetText(string text)
		{
			attributeTextBox.Text = text;
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			
			base.Dispose(disposing);
		}
        
		private void AcceptButtonClick(object sender, EventArgs e)
		{
		    this.DialogResult = DialogResult.OK;
		}
		
		private void UserDefinedDialogShown(object sender, EventArgs e)
		{
			// Focus is set on Shown, once the form is visible, so the user can type straight away.
			attributeTextBox.Focus();
		}

		private void InitializeComponent()
		{
			this.setAttributeLabel = new Label();
			this.acceptButton = new Button();
			this.cancelButton = new Button();
			this.attributeTextBox = new TextBox();
			this.SuspendLayout();
			// 
			// setAttributeLabel
			// 
			this.structuresExtender.SetAttributeName(this.setAttributeLabel, null);
			this.structuresExtender.SetAttributeTypeName(this.setAttributeLabel, null);
			this.setAttributeLabel.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.setAttributeLabel, null);
			this.setAttributeLabel.Location = new Point(10, 14);
			this.setAttributeLabel.Name = "setAttributeLabel";
			this.setAttributeLabel.Size = new Size(89, 13);
			this.setAttributeLabel.TabIndex = 0;
			this.setAttributeLabel.Text = "albl_Set_attribute";
			// 
			// acceptButton
			// 
			this.structuresExtender.SetAttributeName(this.acceptButton, null);
			this.structuresExtender.SetAttributeTypeName(this.acceptButton, null);
			this.structuresExtender.SetBindPropertyName(this.acceptButton, null);
			this.acceptButton.DialogResult = DialogResult.Cancel;
			this.acceptButton.Location = new Point(13, 56);
			this.acceptButton.Name = "acceptButton";
			this.acceptButton.Size = new Size(92, 23);
			this.acceptButton.TabIndex = 2;
			this.acceptButton.Text = "albl_OK";
			this.acceptButton.UseVisualStyleBackColor = true;
			this.acceptButton.Click += new EventHandler(this.AcceptButtonClick);
			// 
			// cancelButton
			// 
			this.structuresExtender.SetAttributeName(this.cancelButton, null);
			this.structuresExtender.SetAttributeTypeName(this.cancelButton, null);
			this.structuresExtender.SetBindPropertyName(this.cancelButton, null);
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new Point(108, 56);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new Size(92, 23);
			this.cancelButton.TabIndex = 3;
			this.cancelButton.Text = "albl_Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// attributeTextBox
			// 
			this.structuresExtender.SetAttributeName(this.attributeTextBox, null);
			this.structuresExtender.SetAttributeTypeName(this.attributeTextBox, null);
			this.structuresExtender.SetBindPropertyName(this.attributeTextBox, null);
			this.attributeTextBox.Location = new Point(13, 30);
			this.attributeTextBox.Name = "attributeTextBox";
			this.attributeTextBox.Size = new Size(187, 20);
			this.attributeTextBox.TabIndex = 1;
			// 
			// UserDefinedDialog
			// 
			this.AcceptButton = this.acceptButton;
			this.structuresExtender.SetAttributeName(this, null);
			this.structuresExtender.SetAttributeTypeName(this, null);
			this.AutoScaleMode = AutoScaleMode.None;
			this.structuresExtender.SetBindPropertyName(this, null);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new Size(212, 85);
			this.Controls.Add(this.attributeTextBox);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.acceptButton);
			this.Controls.Add(this.setAttributeLabel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UserDefinedDialog";
			this.ShowIcon = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "albl_User_defined";
			this.Shown += new EventHandler(this.UserDefinedDialogShown);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
