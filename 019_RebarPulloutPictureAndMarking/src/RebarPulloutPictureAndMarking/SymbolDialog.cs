/*
 * Lets the user pick a drawing symbol as a library name plus a symbol number, and passes that
 * choice in and out as one "file.number" string. The constructor builds the controls, localizes
 * them and then fills both lists through LoadAttributes, so the lists are populated before a
 * caller uses SetText. GetText joins the two combo texts with a dot, and SetText splits such a
 * string back.
 */
using System;
using System.Windows.Forms;
using Tekla.Structures.Drawing;
using Tekla.Structures.Dialog;

namespace RebarPulloutPictureAndMarking
{
	/// <summary>
	/// Dialog for choosing a symbol file and symbol number.
	/// </summary>
	public class SymbolDialog : Tekla.Structures.Dialog.ApplicationFormBase
	{
		private System.ComponentModel.IContainer components;
		#region Custom code

		public SymbolDialog(RebarPulloutPictureAndMarkingForm parent, Tekla.Structures.Dialog.Localization localization) : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			localization.Localize(this);

			this.LoadAttributes();
		}

		#region SymbolDialog functions

		public string GetText()
		{
			string text = symbolFile.Text;
			// For library "abc" and number 7 the result is "abc.7".
			text += "."+symbolNumber.Text;
			return text;
		}

		public void LoadAttributes()
		{
			Tekla.Structures.Drawing.StringList libraries = Tekla.Structures.Drawing.SymbolLibrary.GetSymbolLibraries(true);
			this.symbolFile.Items.Clear();
			foreach (string library in libraries)
			{
				this.symbolFile.Items.Add((Object)library);
			}

			// With no libraries found, the file text is cleared instead of selecting an item.
			if (this.symbolFile.Items.Count > 0)
				this.symbolFile.SelectedIndex = 0;
			else
				this.symbolFile.Text = String.Empty;

			// Symbol numbers 0 through 255 are offered, and index 0 is preselected so a number is
			// chosen by default.
			object[] items = new object[256];
			for (int i = 0; i < items.Length; i++)
				items[i] = i;
			this.symbolNumber.Items.Clear();
			this.symbolNumber.Items.AddRange(items);
			this.symbolNumber.SelectedIndex = 0;
		}

		public void SetText(string text)
		{
			// Only the first two parts are used: "abc.7" sets file "abc" and number "7", while a
			// string without a dot changes only the file.
			string[] symbol = text.Split('.');
			this.symbolFile.Text = symbol[0];
			if (symbol.Length > 1)
				this.symbolNumber.Text = symbol[1];
		}

		#endregion

		private void AcceptButtonClick(object sender, System.EventArgs e)
		{
			// Setting DialogResult on a modal form closes it with OK.
			this.DialogResult = DialogResult.OK;
		}

		#endregion

		#region Dispose

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.acceptButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.fileLabel = new System.Windows.Forms.Label();
            this.symbolFile = new System.Windows.Forms.ComboBox();
            this.numberLabel = new System.Windows.Forms.Label();
            this.symbolNumber = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // acceptButton
            // 
            structuresExtender.SetAttributeName(this.acceptButton, null);
            structuresExtender.SetAttributeTypeName(this.acceptButton, null);
            structuresExtender.SetBindPropertyName(this.acceptButton, null);
            this.acceptButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.acceptButton.Location = new System.Drawing.Point(13, 56);
            this.acceptButton.Name = "acceptButton";
            this.acceptButton.Size = new System.Drawing.Size(92, 23);
            this.acceptButton.TabIndex = 3;
            this.acceptButton.Text = "albl_OK";
            this.acceptButton.UseVisualStyleBackColor = true;
            this.acceptButton.Click += new System.EventHandler(this.AcceptButtonClick);
            // 
            // cancelButton
            // 
            structuresExtender.SetAttributeName(this.cancelButton, null);
            structuresExtender.SetAttributeTypeName(this.cancelButton, null);
            structuresExtender.SetBindPropertyName(this.cancelButton, null);
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(136, 56);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(92, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "albl_Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // fileLabel
            // 
            structuresExtender.SetAttributeName(this.fileLabel, null);
            structuresExtender.SetAttributeTypeName(this.fileLabel, null);
            this.fileLabel.AutoSize = true;
            structuresExtender.SetBindPropertyName(this.fileLabel, null);
            this.fileLabel.Location = new System.Drawing.Point(10, 11);
            this.fileLabel.Name = "fileLabel";
            this.fileLabel.Size = new System.Drawing.Size(45, 13);
            this.fileLabel.TabIndex = 62;
            this.fileLabel.Text = "albl_File";
            // 
            // symbolFile
            // 
            structuresExtender.SetAttributeName(this.symbolFile, null);
            structuresExtender.SetAttributeTypeName(this.symbolFile, null);
            structuresExtender.SetBindPropertyName(this.symbolFile, null);
            this.symbolFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.symbolFile.FormattingEnabled = true;
            this.symbolFile.Location = new System.Drawing.Point(13, 29);
            this.symbolFile.Name = "symbolFile";
            this.symbolFile.Size = new System.Drawing.Size(129, 21);
            this.symbolFile.TabIndex = 1;
            // 
            // numberLabel
            // 
            structuresExtender.SetAttributeName(this.numberLabel, null);
            structuresExtender.SetAttributeTypeName(this.numberLabel, null);
            this.numberLabel.AutoSize = true;
            structuresExtender.SetBindPropertyName(this.numberLabel, null);
            this.numberLabel.Location = new System.Drawing.Point(160, 11);
            this.numberLabel.Name = "numberLabel";
            this.numberLabel.Size = new System.Drawing.Size(66, 13);
            this.numberLabel.TabIndex = 76;
            this.numberLabel.Text = "albl_Number";
            // 
            // symbolNumber
            // 
            structuresExtender.SetAttributeName(this.symbolNumber, null);
            structuresExtender.SetAttributeTypeName(this.symbolNumber, null);
            structuresExtender.SetBindPropertyName(this.symbolNumber, null);
            this.symbolNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.symbolNumber.FormattingEnabled = true;
            this.symbolNumber.Location = new System.Drawing.Point(163, 29);
            this.symbolNumber.Name = "symbolNumber";
            this.symbolNumber.Size = new System.Drawing.Size(65, 21);
            this.symbolNumber.TabIndex = 2;
            // 
            // SymbolDialog
            // 
            this.AcceptButton = this.acceptButton;
            structuresExtender.SetAttributeName(this, null);
            structuresExtender.SetAttributeTypeName(this, null);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            structuresExtender.SetBindPropertyName(this, null);
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(240, 92);
            this.Controls.Add(this.numberLabel);
            this.Controls.Add(this.symbolNumber);
            this.Controls.Add(this.fileLabel);
            this.Controls.Add(this.symbolFile);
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

		private System.Windows.Forms.Button acceptButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Label fileLabel;
		private System.Windows.Forms.ComboBox symbolFile;
		private System.Windows.Forms.Label numberLabel;
		private System.Windows.Forms.ComboBox symbolNumber;
	}
}
