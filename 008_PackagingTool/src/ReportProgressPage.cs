/*
 * Wizard page that generates the reports chosen on the previous page on a BackgroundWorker and
 * shows a running log. Showing the page disables the wizard buttons, clears the log, makes sure
 * the reports folder exists and starts the worker. GenerateReports runs on the worker thread and
 * records each generated file in the package's PackagedFiles. It sends every log line through
 * ReportProgress, so that ProgressChanged appends it in the text box. When the worker ends, Back
 * is enabled, plus Next unless the run was cancelled through QueryCancel.
 */
using System;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using Wizard.UI;

namespace PackagingTool
{
    public class ReportProgressPage : InternalWizardPage
    {
        #region Fields

        private PackagingBusinessLogic _packagingLogic;
        private PackageDetails _package;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Set up in InitializeComponent to report progress and accept cancellation; without
        /// WorkerReportsProgress, the ReportProgress call would throw.
        /// </summary>
        private System.ComponentModel.BackgroundWorker BackgroundWorker;
        private System.Windows.Forms.TextBox ProgressTextBox;

        #endregion

        #region Constructors

        public ReportProgressPage(PackagingBusinessLogic packagingLogic, PackageDetails package)
        {
            this.InitializeComponent();

            base.Banner.Subtitle = Localizer.GetString("albl_Please_wait_while_the_selected_reports_are_generated_for_packaging_");
            base.Banner.Title = Localizer.GetString("albl_Report_Generation");

            _packagingLogic = packagingLogic;
            _package = package;
        }

        #endregion

        /// <summary>
        /// Passes a progress message to the UI thread through the BackgroundWorker
        /// </summary>
        /// <param name="message">The message to display</param>
        private void ReportProgress(string message)
        {
            // The percentage is always 0; only UserState carries data, and ProgressChanged casts
            // it back to a string.
            BackgroundWorker.ReportProgress(0, message);
        }

        /// <summary>
        /// Generates reports based on _package.ReportNames.
        /// Responsible for updating the [already open] form for progress of the operation.
        /// </summary>
        /// <param name="worker">The BackgroundWorker responsible for executing this
        /// method asynchronously from the UI thread</param>
        private void GenerateReports(BackgroundWorker worker)
        {
            // Counts reports whose generation threw; they still count toward the total in the
            // summary line.
            int errorCount = 0;

            ReportGenerationDetails reportDetails = _package.ReportDetails;
            foreach (string reportName in reportDetails.ReportNames)
            {
                // Checked before each report, so a cancel takes effect between reports, not in the
                // middle of one.
                if (worker.CancellationPending)
                {
                    break;
                }

                ReportProgress(String.Format(Localizer.GetString("albl_Generating___0______"), reportName)); //Starting "<report_name>" generation...

                try
                {
                    //Create reports
                    string generatedReport = _packagingLogic.GenerateReport(reportName, _package.ReportsFolder, reportDetails.UseSelectedObjects,
                        reportDetails.Title1, reportDetails.Title2, reportDetails.Title3);

                    //Add file to packaged files list
                    PackagedFile packagedFileRecord = new PackagedFile(generatedReport, String.Empty, PackagedFileType.Report);

                    //Find out if the file corresponds to an existing file in the source package
                    string relPath = _packagingLogic.GetPathRelativeToPackageFolder(generatedReport, _package).TrimStart(new char[] { '.', System.IO.Path.DirectorySeparatorChar });
                    if (_package.SourcePackage != null && _package.SourcePackage.PackagedFiles.Exists(
                        delegate(PackagedFile sourceFile)
                        {
                            return sourceFile.FileType == PackagedFileType.Report && String.Compare(sourceFile.PackagedName, relPath, true) == 0;
                        }))
                    {
                        // A report matching one in the source package is marked Repackaged;
                        // otherwise it keeps the status the PackagedFile constructor gave it.
                        packagedFileRecord.Status = PackagedStatus.Repackaged;
                    }

                    _package.PackagedFiles.Add(packagedFileRecord);

                    ReportProgress(String.Format(Localizer.GetString("albl_____Generated__0_"), Path.GetFileName(generatedReport))); //    Generated "<report_name>"
                }
                catch (Exception ex)
                {
                    // A failure is logged and the loop moves on, so one bad report doesn't stop
                    // the others.
                    errorCount++;

                    ReportProgress("*** " + ex.Message);
                }

                ReportProgress(String.Empty); //Spacer line
            }

            if (!worker.CancellationPending)
            {
                // The total is the number of requested names, not of successes: with 3 names of
                // which 1 throws, the line reports 3 reports with 1 error. It is left out whenever
                // a cancel is pending.
                ReportProgress(String.Format(Localizer.GetString("albl_Generated__0__report_s___with__1__error_s_"), reportDetails.ReportNames.Count, errorCount)); //Generated <processed> report(s), with <error_count> error(s).
            }
        }

        #region Event Handlers

        private void ReportProgressPage_SetActive(object sender, CancelEventArgs e)
        {
            // Buttons stay disabled until RunWorkerCompleted enables them again.
            base.SetWizardButtons(WizardButtons.None);
            // Clears the log left from an earlier run when the page is shown again.
            ProgressTextBox.Text = String.Empty;

            //Create the reports folder
            if (!Directory.Exists(_package.ReportsFolder))
            {
                // The previous page deletes this folder on each Next, so it has to be created
                // again before the worker writes into it.
                Directory.CreateDirectory(_package.ReportsFolder);
            }

            //Start the generation process
            BackgroundWorker.RunWorkerAsync();
        }

        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            //Call GenerateReports method and pass our BackgroundWorker as an argument
            GenerateReports(sender as BackgroundWorker);

            // Set by CancelAsync in QueryCancel; setting e.Cancel makes RunWorkerCompleted see
            // Cancelled as true.
            if ((sender as BackgroundWorker).CancellationPending)
            {
                ReportProgress(String.Empty); //Print a spacer line
                ReportProgress("*** " + Localizer.GetString("albl_Report_generation_cancelled__Click_Back_to_return_to_the_Report_Generation_page_"));
                e.Cancel = true;
            }
        }

        private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            string message = (string)e.UserState;
            // Runs on the UI thread, which is why the text box can be updated here instead of in
            // GenerateReports.
            ProgressTextBox.AppendText(message + Environment.NewLine);
        }

        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                base.SetWizardButtons(WizardButtons.Back); //Allow the user to step backwards if they cancelled
            }
            else
            {
                base.SetWizardButtons(WizardButtons.Back | WizardButtons.Next); //Enable Next/Back buttons to allow the user to continue or recheck their items
            }
        }

        private void ReportProgressPage_QueryCancel(object sender, CancelEventArgs e)
        {
            // While the worker runs, the first cancel only requests a stop; once it has finished
            // IsBusy is false and a later cancel goes through.
            if (BackgroundWorker.IsBusy)
            {
                BackgroundWorker.CancelAsync();
                e.Cancel = true; //Stop the Cancel process until the background worker is done cancelling
            }
            else
            {
                e.Cancel = false;
            }
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.BackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.ProgressTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // Banner
            // 
            this.Banner.Size = new System.Drawing.Size(600, 64);
            this.Banner.Subtitle = "Please wait while the selected reports are generated for packaging.";
            this.Banner.Title = "Report Generation";
            // 
            // BackgroundWorker
            // 
            this.BackgroundWorker.WorkerReportsProgress = true;
            this.BackgroundWorker.WorkerSupportsCancellation = true;
            this.BackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker_DoWork);
            this.BackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorker_ProgressChanged);
            this.BackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorker_RunWorkerCompleted);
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
            this.ProgressTextBox.TabIndex = 3;
            // 
            // ReportProgressPage
            // 
            this.Controls.Add(this.ProgressTextBox);
            this.Name = "ReportProgressPage";
            this.Size = new System.Drawing.Size(600, 400);
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.ReportProgressPage_SetActive);
            this.QueryCancel += new System.ComponentModel.CancelEventHandler(this.ReportProgressPage_QueryCancel);
            this.Controls.SetChildIndex(this.Banner, 0);
            this.Controls.SetChildIndex(this.ProgressTextBox, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
