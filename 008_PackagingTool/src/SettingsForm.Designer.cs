using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PackagingTool
{
    partial class SettingsForm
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
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
            this.SaveButton = new System.Windows.Forms.Button();
            this.CancelButton1 = new System.Windows.Forms.Button();
            this.AddressGroupBox = new System.Windows.Forms.GroupBox();
            this.AddressTextBox = new System.Windows.Forms.TextBox();
            this.AddressLabel = new System.Windows.Forms.Label();
            this.ClearGroupBox = new System.Windows.Forms.GroupBox();
            this.ClearButton = new System.Windows.Forms.Button();
            this.ClearLabel = new System.Windows.Forms.Label();
            this.AddressGroupBox.SuspendLayout();
            this.ClearGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // SaveButton
            // 
            this.SaveButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.SaveButton.Location = new System.Drawing.Point(255, 420);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(100, 23);
            this.SaveButton.TabIndex = 2;
            this.SaveButton.Text = "Save";
            this.SaveButton.UseVisualStyleBackColor = true;
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // CancelButton1
            // 
            this.CancelButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton1.Location = new System.Drawing.Point(360, 420);
            this.CancelButton1.Name = "CancelButton1";
            this.CancelButton1.Size = new System.Drawing.Size(100, 23);
            this.CancelButton1.TabIndex = 3;
            this.CancelButton1.Text = "Cancel";
            this.CancelButton1.UseVisualStyleBackColor = true;
            // 
            // AddressGroupBox
            // 
            this.AddressGroupBox.Controls.Add(this.AddressTextBox);
            this.AddressGroupBox.Controls.Add(this.AddressLabel);
            this.AddressGroupBox.Location = new System.Drawing.Point(15, 15);
            this.AddressGroupBox.Name = "AddressGroupBox";
            this.AddressGroupBox.Size = new System.Drawing.Size(445, 260);
            this.AddressGroupBox.TabIndex = 0;
            this.AddressGroupBox.TabStop = false;
            this.AddressGroupBox.Text = "Address For Coversheet";
            // 
            // AddressTextBox
            // 
            this.AddressTextBox.AcceptsReturn = true;
            this.AddressTextBox.Location = new System.Drawing.Point(10, 65);
            this.AddressTextBox.Multiline = true;
            this.AddressTextBox.Name = "AddressTextBox";
            this.AddressTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.AddressTextBox.Size = new System.Drawing.Size(425, 180);
            this.AddressTextBox.TabIndex = 1;
            this.AddressTextBox.WordWrap = false;
            // 
            // AddressLabel
            // 
            this.AddressLabel.Location = new System.Drawing.Point(10, 25);
            this.AddressLabel.Name = "AddressLabel";
            this.AddressLabel.Size = new System.Drawing.Size(425, 30);
            this.AddressLabel.TabIndex = 0;
            this.AddressLabel.Text = "Enter the company name, address and tel/fax details you wish to appear on package" +
    " coversheets.";
            // 
            // ClearGroupBox
            // 
            this.ClearGroupBox.Controls.Add(this.ClearButton);
            this.ClearGroupBox.Controls.Add(this.ClearLabel);
            this.ClearGroupBox.Location = new System.Drawing.Point(15, 290);
            this.ClearGroupBox.Name = "ClearGroupBox";
            this.ClearGroupBox.Size = new System.Drawing.Size(445, 120);
            this.ClearGroupBox.TabIndex = 1;
            this.ClearGroupBox.TabStop = false;
            this.ClearGroupBox.Text = "Clear History";
            // 
            // ClearButton
            // 
            this.ClearButton.Location = new System.Drawing.Point(10, 85);
            this.ClearButton.Name = "ClearButton";
            this.ClearButton.Size = new System.Drawing.Size(150, 23);
            this.ClearButton.TabIndex = 1;
            this.ClearButton.Text = "Clear";
            this.ClearButton.UseVisualStyleBackColor = true;
            this.ClearButton.Click += new System.EventHandler(this.ClearButton_Click);
            // 
            // ClearLabel
            // 
            this.ClearLabel.Location = new System.Drawing.Point(10, 25);
            this.ClearLabel.Name = "ClearLabel";
            this.ClearLabel.Size = new System.Drawing.Size(425, 55);
            this.ClearLabel.TabIndex = 0;
            this.ClearLabel.Text = resources.GetString("ClearLabel.Text");
            // 
            // SettingsForm
            // 
            this.AcceptButton = this.SaveButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelButton1;
            this.ClientSize = new System.Drawing.Size(474, 454);
            this.Controls.Add(this.ClearGroupBox);
            this.Controls.Add(this.AddressGroupBox);
            this.Controls.Add(this.CancelButton1);
            this.Controls.Add(this.SaveButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Packaging Tool Settings";
            this.AddressGroupBox.ResumeLayout(false);
            this.AddressGroupBox.PerformLayout();
            this.ClearGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Button SaveButton;
        private Button CancelButton1;
        private GroupBox AddressGroupBox;
        private TextBox AddressTextBox;
        private Label AddressLabel;
        private GroupBox ClearGroupBox;
        private Button ClearButton;
        private Label ClearLabel;
    }
}
