using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PackagingTool
{
    partial class SendPackageForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendPackageForm));
            this.SendButton = new System.Windows.Forms.Button();
            this.CancelButton1 = new System.Windows.Forms.Button();
            this.RecipientsHelpLabel = new System.Windows.Forms.Label();
            this.RecipientsTextBox = new System.Windows.Forms.TextBox();
            this.RecipientsLabel = new System.Windows.Forms.Label();
            this.ContactsButton = new System.Windows.Forms.Button();
            this.ResponseReqdLabel = new System.Windows.Forms.Label();
            this.ResponseReqdCheckBox = new System.Windows.Forms.CheckBox();
            this.NotesTextBox = new System.Windows.Forms.TextBox();
            this.PurposeCombo = new System.Windows.Forms.ComboBox();
            this.NotesLabel = new System.Windows.Forms.Label();
            this.PurposeLabel = new System.Windows.Forms.Label();
            this.CreatedByLabel = new System.Windows.Forms.Label();
            this.ResponseReqdByDate = new System.Windows.Forms.DateTimePicker();
            this.ResponseReqdByLabel = new System.Windows.Forms.Label();
            this.CreatedByCombo = new System.Windows.Forms.ComboBox();
            this.ContentsTableHintLabel = new System.Windows.Forms.Label();
            this.ContentsTableCheckBox = new System.Windows.Forms.CheckBox();
            this.ContentsTableLabel = new System.Windows.Forms.Label();
            this.DrawingsTableHintLabel = new System.Windows.Forms.Label();
            this.DrawingsTableCheckBox = new System.Windows.Forms.CheckBox();
            this.DrawingsTableLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // SendButton
            // 
            this.SendButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
            this.SendButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.SendButton.Location = new System.Drawing.Point(526, 439);
            this.SendButton.Name = "SendButton";
            this.SendButton.Size = new System.Drawing.Size(100, 23);
            this.SendButton.TabIndex = 20;
            this.SendButton.Text = "Send";
            this.SendButton.UseVisualStyleBackColor = true;
            this.SendButton.Click += new System.EventHandler(this.SendButton_Click);
            // 
            // CancelButton1
            // 
            this.CancelButton1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
            this.CancelButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton1.Location = new System.Drawing.Point(632, 439);
            this.CancelButton1.Name = "CancelButton1";
            this.CancelButton1.Size = new System.Drawing.Size(100, 23);
            this.CancelButton1.TabIndex = 21;
            this.CancelButton1.Text = "Cancel";
            this.CancelButton1.UseVisualStyleBackColor = true;
            // 
            // RecipientsHelpLabel
            // 
            this.RecipientsHelpLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.RecipientsHelpLabel.AutoEllipsis = true;
            this.RecipientsHelpLabel.Location = new System.Drawing.Point(12, 20);
            this.RecipientsHelpLabel.Name = "RecipientsHelpLabel";
            this.RecipientsHelpLabel.Size = new System.Drawing.Size(720, 60);
            this.RecipientsHelpLabel.TabIndex = 0;
            this.RecipientsHelpLabel.Text = resources.GetString("RecipientsHelpLabel.Text");
            // 
            // RecipientsTextBox
            // 
            this.RecipientsTextBox.Location = new System.Drawing.Point(172, 90);
            this.RecipientsTextBox.Multiline = true;
            this.RecipientsTextBox.Name = "RecipientsTextBox";
            this.RecipientsTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.RecipientsTextBox.Size = new System.Drawing.Size(525, 60);
            this.RecipientsTextBox.TabIndex = 2;
            // 
            // RecipientsLabel
            // 
            this.RecipientsLabel.AutoSize = true;
            this.RecipientsLabel.Location = new System.Drawing.Point(12, 93);
            this.RecipientsLabel.Name = "RecipientsLabel";
            this.RecipientsLabel.Size = new System.Drawing.Size(57, 13);
            this.RecipientsLabel.TabIndex = 1;
            this.RecipientsLabel.Text = "Recipients";
            // 
            // ContactsButton
            // 
            this.ContactsButton.Location = new System.Drawing.Point(702, 90);
            this.ContactsButton.Name = "ContactsButton";
            this.ContactsButton.Size = new System.Drawing.Size(30, 23);
            this.ContactsButton.TabIndex = 3;
            this.ContactsButton.Text = "...";
            this.ContactsButton.UseVisualStyleBackColor = true;
            this.ContactsButton.Click += new System.EventHandler(this.ContactsButton_Click);
            // 
            // ResponseReqdLabel
            // 
            this.ResponseReqdLabel.AutoSize = true;
            this.ResponseReqdLabel.Location = new System.Drawing.Point(12, 293);
            this.ResponseReqdLabel.Name = "ResponseReqdLabel";
            this.ResponseReqdLabel.Size = new System.Drawing.Size(101, 13);
            this.ResponseReqdLabel.TabIndex = 10;
            this.ResponseReqdLabel.Text = "Response Required";
            // 
            // ResponseReqdCheckBox
            // 
            this.ResponseReqdCheckBox.AutoSize = true;
            this.ResponseReqdCheckBox.Location = new System.Drawing.Point(175, 293);
            this.ResponseReqdCheckBox.Name = "ResponseReqdCheckBox";
            this.ResponseReqdCheckBox.Size = new System.Drawing.Size(15, 14);
            this.ResponseReqdCheckBox.TabIndex = 11;
            this.ResponseReqdCheckBox.UseVisualStyleBackColor = true;
            this.ResponseReqdCheckBox.CheckedChanged += new System.EventHandler(this.ResponseReqdCheckBox_CheckedChanged);
            // 
            // NotesTextBox
            // 
            this.NotesTextBox.Location = new System.Drawing.Point(172, 220);
            this.NotesTextBox.Multiline = true;
            this.NotesTextBox.Name = "NotesTextBox";
            this.NotesTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.NotesTextBox.Size = new System.Drawing.Size(560, 60);
            this.NotesTextBox.TabIndex = 9;
            // 
            // PurposeCombo
            // 
            this.PurposeCombo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.PurposeCombo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.PurposeCombo.FormattingEnabled = true;
            this.PurposeCombo.Location = new System.Drawing.Point(172, 190);
            this.PurposeCombo.Name = "PurposeCombo";
            this.PurposeCombo.Size = new System.Drawing.Size(300, 21);
            this.PurposeCombo.Sorted = true;
            this.PurposeCombo.TabIndex = 7;
            // 
            // NotesLabel
            // 
            this.NotesLabel.AutoSize = true;
            this.NotesLabel.Location = new System.Drawing.Point(12, 223);
            this.NotesLabel.Name = "NotesLabel";
            this.NotesLabel.Size = new System.Drawing.Size(35, 13);
            this.NotesLabel.TabIndex = 8;
            this.NotesLabel.Text = "Notes";
            // 
            // PurposeLabel
            // 
            this.PurposeLabel.AutoSize = true;
            this.PurposeLabel.Location = new System.Drawing.Point(12, 193);
            this.PurposeLabel.Name = "PurposeLabel";
            this.PurposeLabel.Size = new System.Drawing.Size(46, 13);
            this.PurposeLabel.TabIndex = 6;
            this.PurposeLabel.Text = "Purpose";
            // 
            // CreatedByLabel
            // 
            this.CreatedByLabel.AutoSize = true;
            this.CreatedByLabel.Location = new System.Drawing.Point(12, 163);
            this.CreatedByLabel.Name = "CreatedByLabel";
            this.CreatedByLabel.Size = new System.Drawing.Size(59, 13);
            this.CreatedByLabel.TabIndex = 4;
            this.CreatedByLabel.Text = "Created By";
            // 
            // ResponseReqdByDate
            // 
            this.ResponseReqdByDate.Checked = false;
            this.ResponseReqdByDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ResponseReqdByDate.Location = new System.Drawing.Point(172, 320);
            this.ResponseReqdByDate.Name = "ResponseReqdByDate";
            this.ResponseReqdByDate.ShowCheckBox = true;
            this.ResponseReqdByDate.Size = new System.Drawing.Size(200, 20);
            this.ResponseReqdByDate.TabIndex = 13;
            // 
            // ResponseReqdByLabel
            // 
            this.ResponseReqdByLabel.AutoSize = true;
            this.ResponseReqdByLabel.Location = new System.Drawing.Point(12, 323);
            this.ResponseReqdByLabel.Name = "ResponseReqdByLabel";
            this.ResponseReqdByLabel.Size = new System.Drawing.Size(116, 13);
            this.ResponseReqdByLabel.TabIndex = 12;
            this.ResponseReqdByLabel.Text = "Response Required By";
            // 
            // CreatedByCombo
            // 
            this.CreatedByCombo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.CreatedByCombo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.CreatedByCombo.FormattingEnabled = true;
            this.CreatedByCombo.Location = new System.Drawing.Point(172, 160);
            this.CreatedByCombo.Name = "CreatedByCombo";
            this.CreatedByCombo.Size = new System.Drawing.Size(300, 21);
            this.CreatedByCombo.Sorted = true;
            this.CreatedByCombo.TabIndex = 5;
            // 
            // ContentsTableHintLabel
            // 
            this.ContentsTableHintLabel.AutoSize = true;
            this.ContentsTableHintLabel.Location = new System.Drawing.Point(217, 353);
            this.ContentsTableHintLabel.Name = "ContentsTableHintLabel";
            this.ContentsTableHintLabel.Size = new System.Drawing.Size(240, 13);
            this.ContentsTableHintLabel.TabIndex = 16;
            this.ContentsTableHintLabel.Text = "(Include a full table of contents in the coversheet)";
            // 
            // ContentsTableCheckBox
            // 
            this.ContentsTableCheckBox.AutoSize = true;
            this.ContentsTableCheckBox.Checked = true;
            this.ContentsTableCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ContentsTableCheckBox.Location = new System.Drawing.Point(175, 353);
            this.ContentsTableCheckBox.Name = "ContentsTableCheckBox";
            this.ContentsTableCheckBox.Size = new System.Drawing.Size(15, 14);
            this.ContentsTableCheckBox.TabIndex = 15;
            this.ContentsTableCheckBox.UseVisualStyleBackColor = true;
            // 
            // ContentsTableLabel
            // 
            this.ContentsTableLabel.AutoSize = true;
            this.ContentsTableLabel.Location = new System.Drawing.Point(12, 353);
            this.ContentsTableLabel.Name = "ContentsTableLabel";
            this.ContentsTableLabel.Size = new System.Drawing.Size(126, 13);
            this.ContentsTableLabel.TabIndex = 14;
            this.ContentsTableLabel.Text = "Generate Contents Table";
            // 
            // DrawingsTableHintLabel
            // 
            this.DrawingsTableHintLabel.AutoSize = true;
            this.DrawingsTableHintLabel.Location = new System.Drawing.Point(217, 383);
            this.DrawingsTableHintLabel.Name = "DrawingsTableHintLabel";
            this.DrawingsTableHintLabel.Size = new System.Drawing.Size(253, 13);
            this.DrawingsTableHintLabel.TabIndex = 19;
            this.DrawingsTableHintLabel.Text = "(Include a table of drawing details in the coversheet)";
            // 
            // DrawingsTableCheckBox
            // 
            this.DrawingsTableCheckBox.AutoSize = true;
            this.DrawingsTableCheckBox.Checked = true;
            this.DrawingsTableCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.DrawingsTableCheckBox.Location = new System.Drawing.Point(175, 383);
            this.DrawingsTableCheckBox.Name = "DrawingsTableCheckBox";
            this.DrawingsTableCheckBox.Size = new System.Drawing.Size(15, 14);
            this.DrawingsTableCheckBox.TabIndex = 18;
            this.DrawingsTableCheckBox.UseVisualStyleBackColor = true;
            // 
            // DrawingsTableLabel
            // 
            this.DrawingsTableLabel.AutoSize = true;
            this.DrawingsTableLabel.Location = new System.Drawing.Point(12, 383);
            this.DrawingsTableLabel.Name = "DrawingsTableLabel";
            this.DrawingsTableLabel.Size = new System.Drawing.Size(128, 13);
            this.DrawingsTableLabel.TabIndex = 17;
            this.DrawingsTableLabel.Text = "Generate Drawings Table";
            // 
            // SendPackageForm
            // 
            this.AcceptButton = this.SendButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelButton1;
            this.ClientSize = new System.Drawing.Size(744, 474);
            this.Controls.Add(this.DrawingsTableHintLabel);
            this.Controls.Add(this.DrawingsTableCheckBox);
            this.Controls.Add(this.DrawingsTableLabel);
            this.Controls.Add(this.ContentsTableHintLabel);
            this.Controls.Add(this.ContentsTableCheckBox);
            this.Controls.Add(this.ContentsTableLabel);
            this.Controls.Add(this.CreatedByCombo);
            this.Controls.Add(this.RecipientsHelpLabel);
            this.Controls.Add(this.RecipientsTextBox);
            this.Controls.Add(this.RecipientsLabel);
            this.Controls.Add(this.ContactsButton);
            this.Controls.Add(this.ResponseReqdLabel);
            this.Controls.Add(this.ResponseReqdCheckBox);
            this.Controls.Add(this.NotesTextBox);
            this.Controls.Add(this.PurposeCombo);
            this.Controls.Add(this.NotesLabel);
            this.Controls.Add(this.PurposeLabel);
            this.Controls.Add(this.CreatedByLabel);
            this.Controls.Add(this.ResponseReqdByDate);
            this.Controls.Add(this.ResponseReqdByLabel);
            this.Controls.Add(this.CancelButton1);
            this.Controls.Add(this.SendButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(750, 450);
            this.Name = "SendPackageForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Send Package";
            this.Load += new System.EventHandler(this.SendPackageForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Button SendButton;
        private Button CancelButton1;
        private Label RecipientsHelpLabel;
        private TextBox RecipientsTextBox;
        private Label RecipientsLabel;
        private Button ContactsButton;
        private Label ResponseReqdLabel;
        private CheckBox ResponseReqdCheckBox;
        private TextBox NotesTextBox;
        private ComboBox PurposeCombo;
        private Label NotesLabel;
        private Label PurposeLabel;
        private Label CreatedByLabel;
        private DateTimePicker ResponseReqdByDate;
        private Label ResponseReqdByLabel;
        private ComboBox CreatedByCombo;
        private Label ContentsTableHintLabel;
        private CheckBox ContentsTableCheckBox;
        private Label ContentsTableLabel;
        private Label DrawingsTableHintLabel;
        private CheckBox DrawingsTableCheckBox;
        private Label DrawingsTableLabel;
    }
}
