/*
 * Wizard page that runs NC file generation on a BackgroundWorker and shows a line-by-line log.
 * Activation disables the wizard buttons, clears the log and starts the worker. The worker
 * optionally maps the package's drawings to model parts, generates files for each setting the
 * previous page stored in NcDetails, adds them to the package's packaged files, and re-selects the
 * model objects. Messages travel from the worker through ReportProgress to ProgressChanged, which
 * appends them on the UI thread. Completion re-enables Back, and Next only after a run that
 * neither failed nor was cancelled; a cancel request while busy becomes a worker cancellation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace PackagingTool
{
    public class NcFileProgressPage : Wizard.UI.InternalWizardPage
    {
        private PackagingBusinessLogic _packagingLogic;
        private PackageDetails _package;
        private NcGenerationDetails _ncDetails;

        #region Innards


        private System.ComponentModel.IContainer components;

        private TextBox ProgressTextBox;
        private BackgroundWorker BackgroundWorker;


        #endregion

        /// <summary>
        /// Shares NcDetails with the generation page through the same package object, so it reads
        /// whatever that page stored on Next.
        /// </summary>
        public NcFileProgressPage(PackagingBusinessLogic packagingLogic, PackageDetails package)
        {
            InitializeComponent();

            Banner.Subtitle = Localizer.GetString("albl_Please_wait_while_the_selected_NC_files_are_generated_for_packaging_");
            Banner.Title = Localizer.GetString("albl_NC_File_Generation");

            _packagingLogic = packagingLogic;
            _package = package;
            _ncDetails = package.NcDetails;
        }

        /// <summary>
        /// Percent is always 0; the message rides in UserState and needs WorkerReportsProgress,
        /// which the designer sets.
        /// </summary>
        private void ReportProgress(string message)
        {
            BackgroundWorker.ReportProgress(0, message);
        }

        /// <summary>
        /// For each setting, key as settings file name and value as output folder, generates files
        /// and records each as an NC packaged file. A failing setting adds one error and the loop
        /// moves on to the next. The summary reports the warning count as 1 when numbering was out
        /// of date, otherwise 0.
        /// </summary>
        private void GenerateNcFiles(BackgroundWorker worker, bool numberingOutOfDate)
        {
            int errors = 0;
            int filesGenerated = 0;

            foreach (KeyValuePair<string, string> setting in _ncDetails.Settings)
            {
                // Cancellation is seen only between settings, never during one generation call.
                if (worker.CancellationPending)
                {
                    break;
                }

                string ncFileSettings = setting.Key;
                string subFolder = setting.Value;

                ReportProgress(string.Format(Localizer.GetString("albl_Generating___0______"), ncFileSettings)); 

                try
                {
                    List<string> filePaths = _packagingLogic.GenerateNcFiles(ncFileSettings, subFolder);

                    if (filePaths.Count == 0)
                    {
                        ReportProgress("*** " + Localizer.GetString("albl_No_files_generated"));
                    }
                    else
                    {
                        foreach (string filePath in filePaths)
                        {
                            PackagedFile newFile = new PackagedFile(filePath, string.Empty, PackagedFileType.NC);

                            // All leading '.' and separator characters are trimmed, so ".\NC\a.nc"
                            // becomes "NC\a.nc". This matches the form compared against the source
                            // package's names.
                            string relPath = _packagingLogic.GetPathRelativeToPackageFolder(filePath, _package).TrimStart(new char[] { '.', Path.DirectorySeparatorChar });

                            // A file whose relative name matches, case-insensitively, an NC file
                            // in the source package is marked Repackaged.
                            if (_package.SourcePackage != null &&
                                _package.SourcePackage.PackagedFiles.Exists(sourceFile => sourceFile.FileType == PackagedFileType.NC && string.Compare(sourceFile.PackagedName, relPath, true) == 0))
                            {
                                newFile.Status = PackagedStatus.Repackaged;
                            }

                            _package.PackagedFiles.Add(newFile);
                            ++filesGenerated;

                            ReportProgress(string.Format(Localizer.GetString("albl_____Generated__0_"), Path.GetFileName(filePath)));
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Counts one error per failing setting, however many files it might have
                    // produced.
                    ++errors;
                    ReportProgress("*** " + ex.Message);
                }

                // Blank line separates each setting's messages in the log.
                ReportProgress(string.Empty);
            }

            // The summary is skipped after cancellation; DoWork writes the cancellation message
            // instead.
            if (!worker.CancellationPending)
            {
                ReportProgress(string.Format(Localizer.GetString("albl_Generated__0__NC_file_s___with__1__error_s__and__2__warning_s_"),
                                             filesGenerated, errors, numberingOutOfDate ? 1 : 0));
  
            }
        }

        # region StateTransitionEvents

        /// <summary>
        /// Buttons stay disabled until RunWorkerCompleted, so the user cannot leave mid-run except
        /// through a cancel request.
        /// </summary>
        private void NcFileProgressPage_SetActive(object sender, CancelEventArgs e)
        {
            SetWizardButtons(Wizard.UI.WizardButtons.None);

            ProgressTextBox.Text = string.Empty;

            BackgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the worker thread, so all UI output goes through ReportProgress.
        /// </summary>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            ArrayList selection = null;
            bool outOfDate = false;

            // Parts are mapped from drawings only when a drawing flag is set and drawings exist;
            // otherwise selection stays null and outOfDate false.
            if (_ncDetails.UseSinglePartDrawings || _ncDetails.UseAssemblyDrawings)
            {
                if (_package.Drawings.Count > 0)
                {
                    ReportProgress(Localizer.GetString("albl_Identifying_the_parts_associated_with_your_selected_drawings____"));
                    ReportProgress(string.Empty);

                    selection = _packagingLogic.SelectPartsForDrawings(_package.Drawings,
                                                                       _ncDetails.UseSinglePartDrawings,
                                                                       _ncDetails.UseAssemblyDrawings,
                                                                       _ncDetails.UseSecondaryPartsInAssemblyDrawings,
                                                                       out outOfDate);

                    // When numbering is out of date, the warning is logged and passed on to the
                    // summary count.
                    if (outOfDate)
                    {
                        ReportProgress("*** " + Localizer.GetString("albl_WARNING__Skipping_parts_whose_numbering_is_not_up_to_date____"));
                        ReportProgress(string.Empty);
                    }
                }
            }

            GenerateNcFiles(sender as BackgroundWorker, outOfDate);

            // Note: It's important to re-select the model objects in the drawing after NC file generation because this deselects them!
            if ( selection != null )
            {
                _packagingLogic.SelectModelObjects(selection);
            }

            // Setting e.Cancel makes RunWorkerCompleted see Cancelled and offer only Back.
            if ((sender as BackgroundWorker).CancellationPending)
            {
                ReportProgress(string.Empty);
                ReportProgress("*** " + Localizer.GetString("albl_NC_file_generation_cancelled__Click_Back_to_return_to_the_NC_File_Generation_page_"));
                e.Cancel = true;
            }
        }

        private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            string message = (string)e.UserState;

            // Runs on the UI thread, so the text box can be updated directly.
            ProgressTextBox.AppendText(message + Environment.NewLine);
        }

        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Error is set when DoWork threw; the message is logged and only Back is offered.
            if (e.Error != null)
            {
                ProgressTextBox.AppendText("*** " + e.Error.Message + Environment.NewLine);
                SetWizardButtons(Wizard.UI.WizardButtons.Back);
            }
            else if (e.Cancelled)
            {
                SetWizardButtons(Wizard.UI.WizardButtons.Back);
            }
            else
            {
                SetWizardButtons(Wizard.UI.WizardButtons.Next | Wizard.UI.WizardButtons.Back);
            }
        }

        /// <summary>
        /// While the worker runs, a cancel request only asks it to stop and vetoes closing the
        /// wizard; once idle, cancelling proceeds.
        /// </summary>
        private void NcFileProgressPage_QueryCancel(object sender, CancelEventArgs e)
        {
            if (BackgroundWorker.IsBusy)
            {
                BackgroundWorker.CancelAsync();
                e.Cancel = true;
            }
            else
            {
                e.Cancel = false;
            }
        }

        #endregion

        #region Wizard page stuff
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ProgressTextBox = new System.Windows.Forms.TextBox();
            this.BackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // Banner
            // 
            this.Banner.Size = new System.Drawing.Size(600, 64);
            this.Banner.Subtitle = "Please wait while the selected NC files are generated for packaging.";
            this.Banner.Title = "NC File Generation";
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
            this.ProgressTextBox.TabIndex = 2;
            // 
            // BackgroundWorker
            // 
            this.BackgroundWorker.WorkerReportsProgress = true;
            this.BackgroundWorker.WorkerSupportsCancellation = true;
            this.BackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker_DoWork);
            this.BackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorker_ProgressChanged);
            this.BackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorker_RunWorkerCompleted);
            // 
            // NcFileProgressPage
            // 
            this.Controls.Add(this.ProgressTextBox);
            this.Name = "NcFileProgressPage";
            this.Size = new System.Drawing.Size(600, 400);
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.NcFileProgressPage_SetActive);
            this.QueryCancel += new System.ComponentModel.CancelEventHandler(this.NcFileProgressPage_QueryCancel);
            this.Controls.SetChildIndex(this.Banner, 0);
            this.Controls.SetChildIndex(this.ProgressTextBox, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
