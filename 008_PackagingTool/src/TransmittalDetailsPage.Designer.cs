namespace PackagingTool
{
	partial class TransmittalDetailsPage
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

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransmittalDetailsPage));
			this.CreatedByLabel = new System.Windows.Forms.Label();
			this.PurposeCombo = new System.Windows.Forms.ComboBox();
			this.PurposeLabel = new System.Windows.Forms.Label();
			this.NotesTextBox = new System.Windows.Forms.TextBox();
			this.NotesLabel = new System.Windows.Forms.Label();
			this.ResponseReqdByDate = new System.Windows.Forms.DateTimePicker();
			this.ResponseReqdByLabel = new System.Windows.Forms.Label();
			this.ResponseReqdLabel = new System.Windows.Forms.Label();
			this.ResponseReqdCheckBox = new System.Windows.Forms.CheckBox();
			this.RecipientsTextBox = new System.Windows.Forms.TextBox();
			this.RecipientsLabel = new System.Windows.Forms.Label();
			this.ContactsButton = new System.Windows.Forms.Button();
			this.RecipientsHelpLabel = new System.Windows.Forms.Label();
			this.CreatedByCombo = new System.Windows.Forms.ComboBox();
			this.ContentsTableLabel = new System.Windows.Forms.Label();
			this.ContentsTableCheckBox = new System.Windows.Forms.CheckBox();
			this.ContentsTableHintLabel = new System.Windows.Forms.Label();
			this.DrawingsTableLabel = new System.Windows.Forms.Label();
			this.DrawingsTableCheckBox = new System.Windows.Forms.CheckBox();
			this.DrawingsTableHintLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// Banner
			// 
			this.Banner.Size = new System.Drawing.Size(750, 64);
			this.Banner.Subtitle = "Enter the transmittal details for the package.";
			this.Banner.Title = "Enter Transmittal Details";
			// 
			// CreatedByLabel
			// 
			this.CreatedByLabel.AutoSize = true;
			this.CreatedByLabel.Location = new System.Drawing.Point(15, 223);
			this.CreatedByLabel.Name = "CreatedByLabel";
			this.CreatedByLabel.Size = new System.Drawing.Size(59, 13);
			this.CreatedByLabel.TabIndex = 5;
			this.CreatedByLabel.Text = "Created By";
			// 
			// PurposeCombo
			// 
			this.PurposeCombo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.PurposeCombo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.PurposeCombo.FormattingEnabled = true;
			this.PurposeCombo.Location = new System.Drawing.Point(185, 250);
			this.PurposeCombo.Name = "PurposeCombo";
			this.PurposeCombo.Size = new System.Drawing.Size(300, 21);
			this.PurposeCombo.Sorted = true;
			this.PurposeCombo.TabIndex = 8;
			// 
			// PurposeLabel
			// 
			this.PurposeLabel.AutoSize = true;
			this.PurposeLabel.Location = new System.Drawing.Point(15, 253);
			this.PurposeLabel.Name = "PurposeLabel";
			this.PurposeLabel.Size = new System.Drawing.Size(46, 13);
			this.PurposeLabel.TabIndex = 7;
			this.PurposeLabel.Text = "Purpose";
			// 
			// NotesTextBox
			// 
			this.NotesTextBox.Location = new System.Drawing.Point(185, 280);
			this.NotesTextBox.Multiline = true;
			this.NotesTextBox.Name = "NotesTextBox";
			this.NotesTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.NotesTextBox.Size = new System.Drawing.Size(550, 60);
			this.NotesTextBox.TabIndex = 10;
			// 
			// NotesLabel
			// 
			this.NotesLabel.AutoSize = true;
			this.NotesLabel.Location = new System.Drawing.Point(15, 283);
			this.NotesLabel.Name = "NotesLabel";
			this.NotesLabel.Size = new System.Drawing.Size(35, 13);
			this.NotesLabel.TabIndex = 9;
			this.NotesLabel.Text = "Notes";
			// 
			// ResponseReqdByDate
			// 
			this.ResponseReqdByDate.Checked = false;
			this.ResponseReqdByDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.ResponseReqdByDate.Location = new System.Drawing.Point(185, 380);
			this.ResponseReqdByDate.Name = "ResponseReqdByDate";
			this.ResponseReqdByDate.ShowCheckBox = true;
			this.ResponseReqdByDate.Size = new System.Drawing.Size(200, 20);
			this.ResponseReqdByDate.TabIndex = 14;
			// 
			// ResponseReqdByLabel
			// 
			this.ResponseReqdByLabel.AutoSize = true;
			this.ResponseReqdByLabel.Location = new System.Drawing.Point(15, 383);
			this.ResponseReqdByLabel.Name = "ResponseReqdByLabel";
			this.ResponseReqdByLabel.Size = new System.Drawing.Size(116, 13);
			this.ResponseReqdByLabel.TabIndex = 13;
			this.ResponseReqdByLabel.Text = "Response Required By";
			// 
			// ResponseReqdLabel
			// 
			this.ResponseReqdLabel.AutoSize = true;
			this.ResponseReqdLabel.Location = new System.Drawing.Point(15, 353);
			this.ResponseReqdLabel.Name = "ResponseReqdLabel";
			this.ResponseReqdLabel.Size = new System.Drawing.Size(101, 13);
			this.ResponseReqdLabel.TabIndex = 11;
			this.ResponseReqdLabel.Text = "Response Required";
			// 
			// ResponseReqdCheckBox
			// 
			this.ResponseReqdCheckBox.AutoSize = true;
			this.ResponseReqdCheckBox.Location = new System.Drawing.Point(188, 353);
			this.ResponseReqdCheckBox.Name = "ResponseReqdCheckBox";
			this.ResponseReqdCheckBox.Size = new System.Drawing.Size(15, 14);
			this.ResponseReqdCheckBox.TabIndex = 12;
			this.ResponseReqdCheckBox.UseVisualStyleBackColor = true;
			this.ResponseReqdCheckBox.CheckedChanged += new System.EventHandler(this.ResponseReqdCheckBox_CheckedChanged);
			// 
			// RecipientsTextBox
			// 
			this.RecipientsTextBox.Location = new System.Drawing.Point(185, 150);
			this.RecipientsTextBox.Multiline = true;
			this.RecipientsTextBox.Name = "RecipientsTextBox";
			this.RecipientsTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.RecipientsTextBox.Size = new System.Drawing.Size(515, 60);
			this.RecipientsTextBox.TabIndex = 3;
			// 
			// RecipientsLabel
			// 
			this.RecipientsLabel.AutoSize = true;
			this.RecipientsLabel.Location = new System.Drawing.Point(15, 153);
			this.RecipientsLabel.Name = "RecipientsLabel";
			this.RecipientsLabel.Size = new System.Drawing.Size(57, 13);
			this.RecipientsLabel.TabIndex = 2;
			this.RecipientsLabel.Text = "Recipients";
			// 
			// ContactsButton
			// 
			this.ContactsButton.Location = new System.Drawing.Point(705, 150);
			this.ContactsButton.Name = "ContactsButton";
			this.ContactsButton.Size = new System.Drawing.Size(30, 23);
			this.ContactsButton.TabIndex = 4;
			this.ContactsButton.Text = "...";
			this.ContactsButton.UseVisualStyleBackColor = true;
			this.ContactsButton.Click += new System.EventHandler(this.ContactsButton_Click);
			// 
			// RecipientsHelpLabel
			// 
			this.RecipientsHelpLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.RecipientsHelpLabel.AutoEllipsis = true;
			this.RecipientsHelpLabel.Location = new System.Drawing.Point(15, 80);
			this.RecipientsHelpLabel.Name = "RecipientsHelpLabel";
			this.RecipientsHelpLabel.Size = new System.Drawing.Size(720, 60);
			this.RecipientsHelpLabel.TabIndex = 1;
			this.RecipientsHelpLabel.Text = resources.GetString("RecipientsHelpLabel.Text");
			// 
			// CreatedByCombo
			// 
			this.CreatedByCombo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.CreatedByCombo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.CreatedByCombo.FormattingEnabled = true;
			this.CreatedByCombo.Location = new System.Drawing.Point(185, 220);
			this.CreatedByCombo.Name = "CreatedByCombo";
			this.CreatedByCombo.Size = new System.Drawing.Size(300, 21);
			this.CreatedByCombo.Sorted = true;
			this.CreatedByCombo.TabIndex = 6;
			// 
			// ContentsTableLabel
			// 
			this.ContentsTableLabel.AutoSize = true;
			this.ContentsTableLabel.Location = new System.Drawing.Point(15, 413);
			this.ContentsTableLabel.Name = "ContentsTableLabel";
			this.ContentsTableLabel.Size = new System.Drawing.Size(126, 13);
			this.ContentsTableLabel.TabIndex = 15;
			this.ContentsTableLabel.Text = "Generate Contents Table";
			// 
			// ContentsTableCheckBox
			// 
			this.ContentsTableCheckBox.AutoSize = true;
			this.ContentsTableCheckBox.Checked = true;
			this.ContentsTableCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ContentsTableCheckBox.Location = new System.Drawing.Point(188, 413);
			this.ContentsTableCheckBox.Name = "ContentsTableCheckBox";
			this.ContentsTableCheckBox.Size = new System.Drawing.Size(15, 14);
			this.ContentsTableCheckBox.TabIndex = 16;
			this.ContentsTableCheckBox.UseVisualStyleBackColor = true;
			// 
			// ContentsTableHintLabel
			// 
			this.ContentsTableHintLabel.AutoSize = true;
			this.ContentsTableHintLabel.Location = new System.Drawing.Point(230, 413);
			this.ContentsTableHintLabel.Name = "ContentsTableHintLabel";
			this.ContentsTableHintLabel.Size = new System.Drawing.Size(240, 13);
			this.ContentsTableHintLabel.TabIndex = 17;
			this.ContentsTableHintLabel.Text = "(Include a full table of contents in the coversheet)";
			// 
			// DrawingsTableLabel
			// 
			this.DrawingsTableLabel.AutoSize = true;
			this.DrawingsTableLabel.Location = new System.Drawing.Point(15, 443);
			this.DrawingsTableLabel.Name = "DrawingsTableLabel";
			this.DrawingsTableLabel.Size = new System.Drawing.Size(128, 13);
			this.DrawingsTableLabel.TabIndex = 18;
			this.DrawingsTableLabel.Text = "Generate Drawings Table";
			// 
			// DrawingsTableCheckBox
			// 
			this.DrawingsTableCheckBox.AutoSize = true;
			this.DrawingsTableCheckBox.Checked = true;
			this.DrawingsTableCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.DrawingsTableCheckBox.Location = new System.Drawing.Point(188, 443);
			this.DrawingsTableCheckBox.Name = "DrawingsTableCheckBox";
			this.DrawingsTableCheckBox.Size = new System.Drawing.Size(15, 14);
			this.DrawingsTableCheckBox.TabIndex = 19;
			this.DrawingsTableCheckBox.UseVisualStyleBackColor = true;
			// 
			// DrawingsTableHintLabel
			// 
			this.DrawingsTableHintLabel.AutoSize = true;
			this.DrawingsTableHintLabel.Location = new System.Drawing.Point(230, 443);
			this.DrawingsTableHintLabel.Name = "DrawingsTableHintLabel";
			this.DrawingsTableHintLabel.Size = new System.Drawing.Size(253, 13);
			this.DrawingsTableHintLabel.TabIndex = 20;
			this.DrawingsTableHintLabel.Text = "(Include a table of drawing details in the coversheet)";
			// 
			// TransmittalDetailsPage
			// 
			this.Controls.Add(this.DrawingsTableHintLabel);
			this.Controls.Add(this.DrawingsTableCheckBox);
			this.Controls.Add(this.DrawingsTableLabel);
			this.Controls.Add(this.ContentsTableHintLabel);
			this.Controls.Add(this.ContentsTableCheckBox);
			this.Controls.Add(this.CreatedByCombo);
			this.Controls.Add(this.RecipientsHelpLabel);
			this.Controls.Add(this.ContentsTableLabel);
			this.Controls.Add(this.RecipientsTextBox);
			this.Controls.Add(this.RecipientsLabel);
			this.Controls.Add(this.ResponseReqdLabel);
			this.Controls.Add(this.ResponseReqdCheckBox);
			this.Controls.Add(this.ContactsButton);
			this.Controls.Add(this.NotesTextBox);
			this.Controls.Add(this.PurposeCombo);
			this.Controls.Add(this.NotesLabel);
			this.Controls.Add(this.PurposeLabel);
			this.Controls.Add(this.CreatedByLabel);
			this.Controls.Add(this.ResponseReqdByDate);
			this.Controls.Add(this.ResponseReqdByLabel);
			this.Name = "TransmittalDetailsPage";
			this.Size = new System.Drawing.Size(750, 500);
			this.SetActive += new System.ComponentModel.CancelEventHandler(this.TransmittalDetailsPage_SetActive);
			this.WizardNext += new Wizard.UI.WizardPageEventHandler(this.TransmittalDetailsPage_WizardNext);
			this.Controls.SetChildIndex(this.ResponseReqdByLabel, 0);
			this.Controls.SetChildIndex(this.ResponseReqdByDate, 0);
			this.Controls.SetChildIndex(this.CreatedByLabel, 0);
			this.Controls.SetChildIndex(this.PurposeLabel, 0);
			this.Controls.SetChildIndex(this.NotesLabel, 0);
			this.Controls.SetChildIndex(this.PurposeCombo, 0);
			this.Controls.SetChildIndex(this.NotesTextBox, 0);
			this.Controls.SetChildIndex(this.ContactsButton, 0);
			this.Controls.SetChildIndex(this.ResponseReqdCheckBox, 0);
			this.Controls.SetChildIndex(this.ResponseReqdLabel, 0);
			this.Controls.SetChildIndex(this.RecipientsLabel, 0);
			this.Controls.SetChildIndex(this.RecipientsTextBox, 0);
			this.Controls.SetChildIndex(this.ContentsTableLabel, 0);
			this.Controls.SetChildIndex(this.RecipientsHelpLabel, 0);
			this.Controls.SetChildIndex(this.CreatedByCombo, 0);
			this.Controls.SetChildIndex(this.ContentsTableCheckBox, 0);
			this.Controls.SetChildIndex(this.ContentsTableHintLabel, 0);
			this.Controls.SetChildIndex(this.DrawingsTableLabel, 0);
			this.Controls.SetChildIndex(this.DrawingsTableCheckBox, 0);
			this.Controls.SetChildIndex(this.DrawingsTableHintLabel, 0);
			this.Controls.SetChildIndex(this.Banner, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label CreatedByLabel;
		private System.Windows.Forms.ComboBox PurposeCombo;
		private System.Windows.Forms.Label PurposeLabel;
		private System.Windows.Forms.TextBox NotesTextBox;
		private System.Windows.Forms.Label NotesLabel;
		private System.Windows.Forms.DateTimePicker ResponseReqdByDate;
		private System.Windows.Forms.Label ResponseReqdByLabel;
		private System.Windows.Forms.Label ResponseReqdLabel;
		private System.Windows.Forms.CheckBox ResponseReqdCheckBox;
		private System.Windows.Forms.TextBox RecipientsTextBox;
		private System.Windows.Forms.Label RecipientsLabel;
		private System.Windows.Forms.Button ContactsButton;
		private System.Windows.Forms.Label RecipientsHelpLabel;
		private System.Windows.Forms.ComboBox CreatedByCombo;
		private System.Windows.Forms.Label ContentsTableLabel;
		private System.Windows.Forms.CheckBox ContentsTableCheckBox;
		private System.Windows.Forms.Label ContentsTableHintLabel;
		private System.Windows.Forms.Label DrawingsTableLabel;
		private System.Windows.Forms.CheckBox DrawingsTableCheckBox;
		private System.Windows.Forms.Label DrawingsTableHintLabel;
	}
}
