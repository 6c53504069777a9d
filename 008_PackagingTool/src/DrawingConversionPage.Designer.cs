using System.Windows.Forms;

namespace PackagingTool
{
    public partial class DrawingConversionPage
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Tekla Structures generated code. Do not edit. The Dialog Editor will overwrite any changes.

        private void InitializeComponent()
        {
            this.ProgressTextBox = new System.Windows.Forms.TextBox();
            this.BackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // Banner
            // 
            this.Banner.Size = new System.Drawing.Size(600, 64);
            this.Banner.Subtitle = "Please wait while the selected drawings are converted to your chosen format for pa" +
                "ckaging.";
            this.Banner.Title = "Drawing Conversion";
            // 
            // ProgressTextBox
            // 
            this.ProgressTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ProgressTextBox.Location = new System.Drawing.Point(20, 80);
            this.ProgressTextBox.Multiline = true;
            this.ProgressTextBox.Name = "ProgressTextBox";
            this.ProgressTextBox.ReadOnly = true;
            this.ProgressTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.ProgressTextBox.Size = new System.Drawing.Size(560, 300);
            this.ProgressTextBox.TabIndex = 1;
            // 
            // BackgroundWorker
            // 
            this.BackgroundWorker.WorkerReportsProgress = true;
            this.BackgroundWorker.WorkerSupportsCancellation = true;
            this.BackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker_DoWork);
            this.BackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorker_ProgressChanged);
            this.BackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorker_RunWorkerCompleted);
            // 
            // DrawingConversionPage
            // 
            this.Controls.Add(this.ProgressTextBox);
            this.Name = "DrawingConversionPage";
            this.Size = new System.Drawing.Size(600, 400);
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.DrawingConversionPage_SetActive);
            this.QueryCancel += new System.ComponentModel.CancelEventHandler(this.DrawingConversionPage_QueryCancel);
            this.Controls.SetChildIndex(this.ProgressTextBox, 0);
            this.Controls.SetChildIndex(this.Banner, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private TextBox ProgressTextBox;
        private System.ComponentModel.BackgroundWorker BackgroundWorker;
    }
}
