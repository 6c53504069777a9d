namespace CrankingOfOverlappingRebars
{
    partial class CrankingOfReinforcingBarsUI
    {
        private void InitializeComponent()
        {
            this.dimensionLabel = new System.Windows.Forms.Label();
            this.dimensionBox = new System.Windows.Forms.TextBox();
            this.dimensionFormatComboBox = new System.Windows.Forms.ComboBox();
            this.dimensionFormatLabel = new System.Windows.Forms.Label();
            this.dimensionPrecisionComboBox = new System.Windows.Forms.ComboBox();
            this.dimensionPrecisionLabel = new System.Windows.Forms.Label();
            this.dimensionUnitComboBox = new System.Windows.Forms.ComboBox();
            this.dimensionUnitLabel = new System.Windows.Forms.Label();
            this.numberOfRowsUpDown = new System.Windows.Forms.NumericUpDown();
            this.rowSpacingUpDown = new System.Windows.Forms.NumericUpDown();
            this.numberOfRowsLabel = new System.Windows.Forms.Label();
            this.rowSpacingLabel = new System.Windows.Forms.Label();
            this.invisibleGumUpDown = new System.Windows.Forms.NumericUpDown();
            this.invisibleGumLabel = new System.Windows.Forms.Label();
            this.crankingSetupComboBox = new System.Windows.Forms.ComboBox();
            this.crankingSetupLabel = new System.Windows.Forms.Label();
            this.reinforcingBarsUISaveButton = new System.Windows.Forms.Button();
            this.reinforcingBarsUILoadButton = new System.Windows.Forms.Button();
            this.reinforcingBarsUICloseButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numberOfRowsUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rowSpacingUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.invisibleGumUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // dimensionLabel
            // 
            this.dimensionLabel.Location = new System.Drawing.Point(0, 0);
            this.dimensionLabel.Name = "dimensionLabel";
            this.dimensionLabel.Size = new System.Drawing.Size(100, 13);
            this.dimensionLabel.TabIndex = 0;
            // 
            // dimensionBox
            // 
            this.dimensionBox.Location = new System.Drawing.Point(0, 0);
            this.dimensionBox.Name = "dimensionBox";
            this.dimensionBox.Size = new System.Drawing.Size(100, 20);
            this.dimensionBox.TabIndex = 1;
            // 
            // dimensionFormatComboBox
            // 
            this.dimensionFormatComboBox.FormattingEnabled = true;
            this.dimensionFormatComboBox.Location = new System.Drawing.Point(0, 0);
            this.dimensionFormatComboBox.Name = "dimensionFormatComboBox";
            this.dimensionFormatComboBox.Size = new System.Drawing.Size(121, 21);
            this.dimensionFormatComboBox.TabIndex = 2;
            // 
            // dimensionFormatLabel
            // 
            this.dimensionFormatLabel.Location = new System.Drawing.Point(0, 0);
            this.dimensionFormatLabel.Name = "dimensionFormatLabel";
            this.dimensionFormatLabel.Size = new System.Drawing.Size(100, 13);
            this.dimensionFormatLabel.TabIndex = 3;
            // 
            // dimensionPrecisionComboBox
            // 
            this.dimensionPrecisionComboBox.FormattingEnabled = true;
            this.dimensionPrecisionComboBox.Location = new System.Drawing.Point(0, 0);
            this.dimensionPrecisionComboBox.Name = "dimensionPrecisionComboBox";
            this.dimensionPrecisionComboBox.Size = new System.Drawing.Size(121, 21);
            this.dimensionPrecisionComboBox.TabIndex = 4;
            // 
            // dimensionPrecisionLabel
            // 
            this.dimensionPrecisionLabel.Location = new System.Drawing.Point(0, 0);
            this.dimensionPrecisionLabel.Name = "dimensionPrecisionLabel";
            this.dimensionPrecisionLabel.Size = new System.Drawing.Size(100, 13);
            this.dimensionPrecisionLabel.TabIndex = 5;
            // 
            // dimensionUnitComboBox
            // 
            this.dimensionUnitComboBox.FormattingEnabled = true;
            this.dimensionUnitComboBox.Location = new System.Drawing.Point(0, 0);
            this.dimensionUnitComboBox.Name = "dimensionUnitComboBox";
            this.dimensionUnitComboBox.Size = new System.Drawing.Size(121, 21);
            this.dimensionUnitComboBox.TabIndex = 6;
            // 
            // dimensionUnitLabel
            // 
            this.dimensionUnitLabel.Location = new System.Drawing.Point(0, 0);
            this.dimensionUnitLabel.Name = "dimensionUnitLabel";
            this.dimensionUnitLabel.Size = new System.Drawing.Size(100, 13);
            this.dimensionUnitLabel.TabIndex = 7;
            // 
            // numberOfRowsUpDown
            // 
            this.numberOfRowsUpDown.Location = new System.Drawing.Point(0, 0);
            this.numberOfRowsUpDown.Name = "numberOfRowsUpDown";
            this.numberOfRowsUpDown.Size = new System.Drawing.Size(120, 20);
            this.numberOfRowsUpDown.TabIndex = 8;
            // 
            // rowSpacingUpDown
            // 
            this.rowSpacingUpDown.Location = new System.Drawing.Point(0, 0);
            this.rowSpacingUpDown.Name = "rowSpacingUpDown";
            this.rowSpacingUpDown.Size = new System.Drawing.Size(120, 20);
            this.rowSpacingUpDown.TabIndex = 9;
            // 
            // numberOfRowsLabel
            // 
            this.numberOfRowsLabel.Location = new System.Drawing.Point(0, 0);
            this.numberOfRowsLabel.Name = "numberOfRowsLabel";
            this.numberOfRowsLabel.Size = new System.Drawing.Size(100, 13);
            this.numberOfRowsLabel.TabIndex = 10;
            // 
            // rowSpacingLabel
            // 
            this.rowSpacingLabel.Location = new System.Drawing.Point(0, 0);
            this.rowSpacingLabel.Name = "rowSpacingLabel";
            this.rowSpacingLabel.Size = new System.Drawing.Size(100, 13);
            this.rowSpacingLabel.TabIndex = 11;
            // 
            // invisibleGumUpDown
            // 
            this.invisibleGumUpDown.Location = new System.Drawing.Point(0, 0);
            this.invisibleGumUpDown.Name = "invisibleGumUpDown";
            this.invisibleGumUpDown.Size = new System.Drawing.Size(120, 20);
            this.invisibleGumUpDown.TabIndex = 12;
            // 
            // invisibleGumLabel
            // 
            this.invisibleGumLabel.Location = new System.Drawing.Point(0, 0);
            this.invisibleGumLabel.Name = "invisibleGumLabel";
            this.invisibleGumLabel.Size = new System.Drawing.Size(100, 13);
            this.invisibleGumLabel.TabIndex = 13;
            // 
            // crankingSetupComboBox
            // 
            this.crankingSetupComboBox.FormattingEnabled = true;
            this.crankingSetupComboBox.Location = new System.Drawing.Point(0, 0);
            this.crankingSetupComboBox.Name = "crankingSetupComboBox";
            this.crankingSetupComboBox.Size = new System.Drawing.Size(121, 21);
            this.crankingSetupComboBox.TabIndex = 14;
            // 
            // crankingSetupLabel
            // 
            this.crankingSetupLabel.Location = new System.Drawing.Point(0, 0);
            this.crankingSetupLabel.Name = "crankingSetupLabel";
            this.crankingSetupLabel.Size = new System.Drawing.Size(100, 13);
            this.crankingSetupLabel.TabIndex = 15;
            // 
            // reinforcingBarsUISaveButton
            // 
            this.reinforcingBarsUISaveButton.Location = new System.Drawing.Point(0, 0);
            this.reinforcingBarsUISaveButton.Name = "reinforcingBarsUISaveButton";
            this.reinforcingBarsUISaveButton.Size = new System.Drawing.Size(75, 23);
            this.reinforcingBarsUISaveButton.TabIndex = 16;
            this.reinforcingBarsUISaveButton.UseVisualStyleBackColor = true;
            this.reinforcingBarsUISaveButton.Click += new System.EventHandler(this.reinforcingBarsUISaveButton_Click);
            // 
            // reinforcingBarsUILoadButton
            // 
            this.reinforcingBarsUILoadButton.Location = new System.Drawing.Point(0, 0);
            this.reinforcingBarsUILoadButton.Name = "reinforcingBarsUILoadButton";
            this.reinforcingBarsUILoadButton.Size = new System.Drawing.Size(75, 23);
            this.reinforcingBarsUILoadButton.TabIndex = 17;
            this.reinforcingBarsUILoadButton.UseVisualStyleBackColor = true;
            this.reinforcingBarsUILoadButton.Click += new System.EventHandler(this.reinforcingBarsUILoadButton_Click);
            // 
            // reinforcingBarsUICloseButton
            // 
            this.reinforcingBarsUICloseButton.Location = new System.Drawing.Point(0, 0);
            this.reinforcingBarsUICloseButton.Name = "reinforcingBarsUICloseButton";
            this.reinforcingBarsUICloseButton.Size = new System.Drawing.Size(75, 23);
            this.reinforcingBarsUICloseButton.TabIndex = 18;
            this.reinforcingBarsUICloseButton.UseVisualStyleBackColor = true;
            this.reinforcingBarsUICloseButton.Click += new System.EventHandler(this.reinforcingBarsUICloseButton_Click);
            // 
            // CrankingOfReinforcingBarsUI
            // 
            this.ClientSize = new System.Drawing.Size(284, 351);
            this.Controls.Add(this.reinforcingBarsUICloseButton);
            this.Controls.Add(this.reinforcingBarsUILoadButton);
            this.Controls.Add(this.reinforcingBarsUISaveButton);
            this.Controls.Add(this.crankingSetupLabel);
            this.Controls.Add(this.crankingSetupComboBox);
            this.Controls.Add(this.invisibleGumLabel);
            this.Controls.Add(this.invisibleGumUpDown);
            this.Controls.Add(this.rowSpacingLabel);
            this.Controls.Add(this.numberOfRowsLabel);
            this.Controls.Add(this.rowSpacingUpDown);
            this.Controls.Add(this.numberOfRowsUpDown);
            this.Controls.Add(this.dimensionUnitLabel);
            this.Controls.Add(this.dimensionUnitComboBox);
            this.Controls.Add(this.dimensionPrecisionLabel);
            this.Controls.Add(this.dimensionPrecisionComboBox);
            this.Controls.Add(this.dimensionFormatLabel);
            this.Controls.Add(this.dimensionFormatComboBox);
            this.Controls.Add(this.dimensionBox);
            this.Controls.Add(this.dimensionLabel);
            this.Name = "CrankingOfReinforcingBarsUI";
            ((System.ComponentModel.ISupportInitialize)(this.numberOfRowsUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rowSpacingUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.invisibleGumUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region Control Definitions

        private System.Windows.Forms.Label dimensionLabel;
        private System.Windows.Forms.ComboBox dimensionUnitComboBox;
        private System.Windows.Forms.Label dimensionUnitLabel;
        private System.Windows.Forms.ComboBox dimensionPrecisionComboBox;
        private System.Windows.Forms.Label dimensionPrecisionLabel;
        private System.Windows.Forms.ComboBox dimensionFormatComboBox;
        private System.Windows.Forms.Label dimensionFormatLabel;
        private System.Windows.Forms.TextBox dimensionBox;
        private System.Windows.Forms.NumericUpDown numberOfRowsUpDown;
        private System.Windows.Forms.NumericUpDown rowSpacingUpDown;
        private System.Windows.Forms.Label numberOfRowsLabel;
        private System.Windows.Forms.Label rowSpacingLabel;
        private System.Windows.Forms.NumericUpDown invisibleGumUpDown;
        private System.Windows.Forms.Label invisibleGumLabel;
        private System.Windows.Forms.ComboBox crankingSetupComboBox;
        private System.Windows.Forms.Label crankingSetupLabel;
        private System.Windows.Forms.Button reinforcingBarsUISaveButton;
        private System.Windows.Forms.Button reinforcingBarsUILoadButton;
        private System.Windows.Forms.Button reinforcingBarsUICloseButton;

        #endregion
    }
}
