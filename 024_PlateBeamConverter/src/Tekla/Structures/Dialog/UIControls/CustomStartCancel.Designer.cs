namespace Tekla.Structures.Dialog.UIControls
{
    partial class CustomStartCancel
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
            if (disposing)
            {
                FindForm();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Initializes component properties, events and layouts.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.buttonsToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.generalTLP = new System.Windows.Forms.TableLayoutPanel();
            this.cancelButton = new CustomButton.CustomButton();
            this.okButton = new CustomButton.CustomButton();
            this.generalTLP.SuspendLayout();
            this.SuspendLayout();

            //
            // generalTLP
            //
            this.generalTLP.AutoSize = true;
            this.generalTLP.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.generalTLP.BackgroundImage = global::PlateBeamConverter.Properties.Resources.Background;
            this.generalTLP.ColumnCount = 3;
            this.generalTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.generalTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.generalTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.generalTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.generalTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.generalTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.generalTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.generalTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.generalTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.generalTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.generalTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.generalTLP.Controls.Add(this.cancelButton, 2, 0);
            this.generalTLP.Controls.Add(this.okButton, 0, 0);
            this.generalTLP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.generalTLP.Location = new System.Drawing.Point(0, 0);
            this.generalTLP.Name = "generalTLP";
            this.generalTLP.RowCount = 1;
            this.generalTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.generalTLP.Size = new System.Drawing.Size(207, 30);
            this.generalTLP.TabIndex = 7;

            //
            // cancelButton
            //
            this.cancelButton.BackColor = System.Drawing.Color.Transparent;
            this.cancelButton.DownImage = global::PlateBeamConverter.Properties.Resources.CancelButtonDown;
            this.cancelButton.FlatAppearance.BorderSize = 0;
            this.cancelButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.cancelButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cancelButton.HoverImage = PlateBeamConverter.Properties.Resources.CancelButtonHover;
            this.cancelButton.Image = PlateBeamConverter.Properties.Resources.CancelButtonNormal;
            this.cancelButton.Location = new System.Drawing.Point(174, 0);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.NormalImage = PlateBeamConverter.Properties.Resources.CancelButtonNormal;
            this.cancelButton.Size = new System.Drawing.Size(32, 30);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.UseVisualStyleBackColor = false;
            this.cancelButton.Click += new System.EventHandler(this.CancelClicked);

            //
            // okButton
            //
            this.okButton.BackColor = System.Drawing.Color.Transparent;
            this.okButton.DownImage = PlateBeamConverter.Properties.Resources.StartButtonDown;
            this.okButton.FlatAppearance.BorderSize = 0;
            this.okButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.okButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.okButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.okButton.HoverImage = PlateBeamConverter.Properties.Resources.StartButtonHover;
            this.okButton.Image = PlateBeamConverter.Properties.Resources.StartButtonNormal;
            this.okButton.Location = new System.Drawing.Point(3, 0);
            this.okButton.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.okButton.Name = "okButton";
            this.okButton.NormalImage = PlateBeamConverter.Properties.Resources.StartButtonNormal;
            this.okButton.Size = new System.Drawing.Size(32, 30);
            this.okButton.TabIndex = 3;
            this.okButton.UseVisualStyleBackColor = false;
            this.okButton.Click += new System.EventHandler(this.OkClicked);

            //
            // CustomStartCancel
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.generalTLP);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MaximumSize = new System.Drawing.Size(7200, 36);
            this.MinimumSize = new System.Drawing.Size(200, 30);
            this.Name = "CustomStartCancel";
            this.Size = new System.Drawing.Size(207, 30);
            this.generalTLP.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private CustomButton.CustomButton okButton;
        private CustomButton.CustomButton cancelButton;
        private System.Windows.Forms.TableLayoutPanel generalTLP;
        private System.Windows.Forms.ToolTip buttonsToolTip;
    }
}
