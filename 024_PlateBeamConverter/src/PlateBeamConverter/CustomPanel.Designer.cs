namespace PlateBeamConverter
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    partial class CustomPanel : UserControl
    {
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
            this.components = new System.ComponentModel.Container();
            this.toolTipStayOnTopOn = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipStayOnTopOff = new System.Windows.Forms.ToolTip(this.components);
            this.supportPanel = new System.Windows.Forms.Panel();
            this.stayOnTopButton = new CustomButton.CustomButton();
            this.supportPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // supportPanel
            // 
            this.supportPanel.BackgroundImage = global::PlateBeamConverter.Properties.Resources.Background;
            this.supportPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.supportPanel.Controls.Add(this.stayOnTopButton);
            this.supportPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.supportPanel.Location = new System.Drawing.Point(0, 0);
            this.supportPanel.Margin = new System.Windows.Forms.Padding(0);
            this.supportPanel.Name = "supportPanel";
            this.supportPanel.Size = new System.Drawing.Size(371, 30);
            this.supportPanel.TabIndex = 0;
            // 
            // stayOnTopButton
            // 
            this.stayOnTopButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.stayOnTopButton.DownImage = null;
            this.stayOnTopButton.FlatAppearance.BorderSize = 0;
            this.stayOnTopButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.stayOnTopButton.HoverImage = null;
            this.stayOnTopButton.Image = global::PlateBeamConverter.Properties.Resources.TopMostOff;
            this.stayOnTopButton.Location = new System.Drawing.Point(339, 0);
            this.stayOnTopButton.Margin = new System.Windows.Forms.Padding(0);
            this.stayOnTopButton.Name = "stayOnTopButton";
            this.stayOnTopButton.NormalImage = null;
            this.stayOnTopButton.Size = new System.Drawing.Size(28, 30);
            this.stayOnTopButton.TabIndex = 0;
            this.stayOnTopButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.stayOnTopButton.UseVisualStyleBackColor = false;
            this.stayOnTopButton.Click += new System.EventHandler(this.StayOnTopButtonClick);
            // 
            // CustomPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.supportPanel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CustomPanel";
            this.Size = new System.Drawing.Size(371, 30);
            this.Load += new System.EventHandler(this.CustomPanelLoad);
            this.supportPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Form parentForm;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel supportPanel;
        private CustomButton.CustomButton stayOnTopButton;
        private System.Windows.Forms.ToolTip toolTipStayOnTopOn;
        private System.Windows.Forms.ToolTip toolTipStayOnTopOff;
    }
}
