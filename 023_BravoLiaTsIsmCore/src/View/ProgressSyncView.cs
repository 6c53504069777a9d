/*
 * Progress dialog for a synchronization run, with a read-only log, a progress bar and a Done
 * button. Each of the five public update methods checks InvokeRequired and, from another thread,
 * re-runs itself on the UI thread through Invoke with one of the delegates below, blocking the
 * caller until it finishes. The expected order is Init, which shows the form, sets the maximum,
 * clears the log and disables Done; then setProgressCurrent and logAdd; then setProgressComplete,
 * which fills the bar and enables Done. Closing only hides the form, so one instance serves
 * several runs.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BravoLia.TsIsmCore.Data.Handler.Impl;
using BravoLia.TsIsmCore.Model.Mapper;
using log4net;

namespace BravoLia.TsIsmCore.View
{
    /// <summary>
    /// The view class of ProgressSyncView.
    /// </summary>
    public class ProgressSyncView : Form
    {
        /// <summary>
        /// Applied in the Load handler, which fires once before the first Show; since closing only
        /// hides, later runs keep the current position unless setDefaultLocation moves it.
        /// </summary>
        Point startLocation = new Point();
        static readonly ILog logger = LogManager.GetLogger(typeof(ProgressSyncView));

        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private TextBox logTextBox;
        private ProgressBar progressBar;
        private Button doneButton;
        private Panel panel1;
        private Panel panel2;

        /// <summary>
        /// Initializes a new instance of the ProgressSyncView class.
        /// </summary>
        /// <param name="startLocation">
        /// startLocation is the start position of the dialog
        /// </param>
        public ProgressSyncView(Point startLocation)
        {
            InitializeComponent();
            this.startLocation = startLocation;
            Activate();
        }

        /// <summary>
        /// Add string to the logTextBox.
        /// </summary>
        /// <param name="str">
        /// The string which will be added to the logTextBox
        /// </param>
        public void logAdd(string str)
        {
            if (InvokeRequired)
            {
                this.Invoke(new logAddCallback(logAdd),
                    new object[] { str });
            }
            else
            {
                // BringToFront on each message keeps the dialog in view, and SelectionStart at the
                // last character puts the caret at the end of the appended text.
                BringToFront();
                logTextBox.Text += str + "\r\n";
                if (logTextBox.Text.Length > 0)
                    logTextBox.SelectionStart = logTextBox.Text.Length - 1;
            }

        }

        /// <summary>
        /// Initial the progress bar.
        /// </summary>
        /// <param name="progressMaximum">
        /// The max value of the progress bar.
        /// </param>
        public void Init(int progressMaximum)
        {
            if (InvokeRequired)
            {
                Invoke(new InitCallback(Init),
                    new object[] { progressMaximum });
            }
            else
            {
                Show();
                progressBar.Maximum = progressMaximum;
                progressBar.Value = 0;
                logTextBox.Text = string.Empty;
                doneButton.Enabled = false;
            }
        }

        /// <summary>
        /// Set progress bar used current value
        /// </summary>
        /// <param name="value">
        /// The value of the progress bar.
        /// </param>
        public void setProgressCurrent(int value)
        {
            if (InvokeRequired)
            {
                Invoke(new setProgressCurrentCallback(setProgressCurrent),
                    new object[] { value });
            }
            else
            {
                // ProgressBar throws for a Value outside Minimum to Maximum, so input is clamped:
                // with Maximum 10 and Minimum 0, 15 becomes 10, -3 becomes 0 and 4 stays 4.
                if (value >= progressBar.Maximum)
                {
                    progressBar.Value = progressBar.Maximum;
                }
                else if (value <= progressBar.Minimum)
                {
                    progressBar.Value = progressBar.Minimum;
                }
                else
                {
                    progressBar.Value = value;
                }
            }
        }
        public delegate void InitCallback(int value);

        public delegate void logAddCallback(string str);

        public delegate void setDefaultLocationDelegate(Point locationPoint);

        public delegate void setProgressCompleteCallback();

        public delegate void setProgressCurrentCallback(int value);

        public void setDefaultLocation(Point locationPoint)
        {
            if (InvokeRequired)
            {
                Invoke(new setDefaultLocationDelegate(setDefaultLocation),
                    new object[] { locationPoint });
            }
            else
            {
                Location = locationPoint;
            }
        }

        /// <summary>
        /// Set progress bar complete value.
        /// </summary>
        public void setProgressComplete()
        {
            if (InvokeRequired)
            {
                Invoke(new setProgressCompleteCallback(setProgressComplete),
                    new object[] { });
            }
            else
            {
                progressBar.Value = progressBar.Maximum;
                doneButton.Enabled = true;
            }
        }

        /// <summary>
        /// Cancelling the close and hiding keeps the form and its controls alive, so the next Init
        /// can Show it again; this covers the title-bar close as well as calls to Close.
        /// </summary>
        private void ProgressSyncView_FormClosing(object sender, FormClosingEventArgs e)
        {
            Hide();
            e.Cancel = true;
        }

        private void ProgressSyncView_Load(object sender, System.EventArgs e)
        {   
            Location = startLocation;
        }

        /// <summary>
        /// Done starts disabled, is disabled again by Init and is enabled only by
        /// setProgressComplete.
        /// </summary>
        private void DoneButton_Click(object sender, System.EventArgs e)
        {
            Hide();
        }

        /// <summary>
        /// The log box fills panel2, which is anchored on all sides, while the bar and Done are
        /// anchored to the bottom, so extra height goes to the log; the minimum size is 300 by 260.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressSyncView));
            this.logTextBox = new System.Windows.Forms.TextBox();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.doneButton = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // logTextBox
            // 
            this.logTextBox.BackColor = System.Drawing.Color.White;
            this.logTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logTextBox.Location = new System.Drawing.Point(0, 0);
            this.logTextBox.Multiline = true;
            this.logTextBox.Name = "logTextBox";
            this.logTextBox.ReadOnly = true;
            this.logTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.logTextBox.Size = new System.Drawing.Size(326, 238);
            this.logTextBox.TabIndex = 0;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(6, 247);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(323, 23);
            this.progressBar.TabIndex = 1;
            // 
            // doneButton
            // 
            this.doneButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.doneButton.Enabled = false;
            this.doneButton.Location = new System.Drawing.Point(251, 272);
            this.doneButton.Name = "doneButton";
            this.doneButton.Size = new System.Drawing.Size(75, 23);
            this.doneButton.TabIndex = 1;
            this.doneButton.Text = "Done";
            this.doneButton.UseVisualStyleBackColor = true;
            this.doneButton.Click += new System.EventHandler(this.DoneButton_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.doneButton);
            this.panel1.Controls.Add(this.progressBar);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(332, 302);
            this.panel1.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this.logTextBox);
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(326, 238);
            this.panel2.TabIndex = 2;
            // 
            // ProgressSyncView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(332, 302);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(300, 260);
            this.Name = "ProgressSyncView";
            this.Text = "Synchronization Progress";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProgressSyncView_FormClosing);
            this.Load += new System.EventHandler(this.ProgressSyncView_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
