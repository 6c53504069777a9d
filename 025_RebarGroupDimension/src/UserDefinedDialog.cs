/*
 * A small modal text-entry form: the caller fills the box with SetText, shows the dialog, and
 * reads GetText back when the result is OK. Enter acts as the accept button and Esc as cancel, and
 * the captions are localization keys translated in the constructor.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using Tekla.Structures;
using Tekla.Structures.Dialog;
using Tekla.Structures.Dialog.UIControls;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;

namespace RebarGroupDimension
{
	// the UserDefinedDialog class inherits from 
	// the Tekla.Structures.Dialog.ApplicationFormBase class.
	public class UserDefinedDialog : ApplicationFormBase
	{
		#region Components

	    private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.TextBox attributeTextBox;
		private System.Windows.Forms.Button acceptButton;

		#endregion
		#region Constructor

		/// <summary>
		/// Localize runs after InitializeComponent so that the controls and their key texts already
		/// exist when they are translated.
		/// </summary>
		public UserDefinedDialog(RebarGroupDimensionForm parent, Localization localization)
		{
			//
			// Required by the Windows Form Designer
			//
			InitializeComponent();

			//
			// Localization
			//
			// Here we pass a reference to the Localization object to the method which will
			// localize string of our dialog.
			//
			localization.Localize(this);			
		}
		#endregion
		
		#region public methods

		public string GetText()
		{
			return this.attributeTextBox.Text;
		}

		public void SetText(string text)
		{
			this.attributeTextBox.Text = text;
		}

		#endregion

		#region Event handlers
		/// <summary>
		/// The designer gives this button DialogResult.Cancel. WinForms applies that before raising
		/// Click, so the OK set by this handler is the result the form closes with.
		/// </summary>
		private void AcceptButtonClick(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.OK; 
		}

		/// <summary>
		/// Focus is set once the form is shown so typing can start straight away.
		/// </summary>
		private void UserDefinedDialogShown(object sender, System.EventArgs e)
		{
			this.attributeTextBox.Focus();
		}


		#endregion

		// Clean up any resources being used.
		protected override void Dispose( bool disposing ) 
	    {
	        if( disposing ) 
	            if (components != null) 
	                components.Dispose(); 
			base.Dispose( disposing );
		}


		/// <summary>
		/// InitializeComponent() method is generated automatically.
		/// It should be always located in the bottom of the code.
		/// </summary>
		#region InitializeComponent
		#region Windows Form Designer generated code
		private void InitializeComponent() 
		{
			this.label1 = new System.Windows.Forms.Label();
			this.acceptButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.attributeTextBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.structuresExtender.SetAttributeName(this.label1, null);
			this.structuresExtender.SetAttributeTypeName(this.label1, null);
			this.label1.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.label1, null);
			this.label1.Location = new System.Drawing.Point(10, 14);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(89, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "albl_Set_attribute";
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
			this.acceptButton.TabIndex = 2;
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
			this.cancelButton.Location = new System.Drawing.Point(108, 56);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(92, 23);
			this.cancelButton.TabIndex = 3;
			this.cancelButton.Text = "albl_Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// attributeTextBox
			// 
			this.structuresExtender.SetAttributeName(this.attributeTextBox, null);
			this.structuresExtender.SetAttributeTypeName(this.attributeTextBox, null);
			this.structuresExtender.SetBindPropertyName(this.attributeTextBox, null);
			this.attributeTextBox.Location = new System.Drawing.Point(13, 30);
			this.attributeTextBox.Name = "attributeTextBox";
			this.attributeTextBox.Size = new System.Drawing.Size(187, 20);
			this.attributeTextBox.TabIndex = 1;
			// 
			// UserDefinedDialog
			// 
			this.AcceptButton = this.acceptButton;
			this.structuresExtender.SetAttributeName(this, null);
			this.structuresExtender.SetAttributeTypeName(this, null);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.structuresExtender.SetBindPropertyName(this, null);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(212, 85);
			this.Controls.Add(this.attributeTextBox);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.acceptButton);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UserDefinedDialog";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "albl_User_defined";
			this.Shown += new System.EventHandler(this.UserDefinedDialogShown);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#endregion
	}
}
