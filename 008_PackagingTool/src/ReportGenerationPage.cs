/*
 * Wizard page where the user picks which reports to generate, whether they cover all objects or
 * only the selected ones, and up to three title strings. The constructor localizes the texts and
 * restores earlier choices from the package's source package when there is one. It then fills the
 * report list from the business logic. Going Next stores the choices in the package's
 * ReportDetails, drops previously packaged report files and the reports folder, and routes to the
 * progress page only when at least one report is checked. List entries containing the header
 * marker are kept unchecked by the ItemCheck handler and skipped by the Select All and Deselect
 * All buttons.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Wizard.UI;

namespace PackagingTool
{
    public class ReportGenerationPage : InternalWizardPage
    {
        #region Constants

        //Headers are denoted by the presence of this substring
        private const string HeaderSubstring = "----";

        #endregion

        #region Fields

        /// <summary>
        /// Supplies the report names, the numbering check used on Next, and is read by
        /// PopulateReportsList.
        /// </summary>
        private PackagingBusinessLogic _packagingLogic;
        /// <summary>
        /// Package being built; Next writes the report choices into its ReportDetails and
        /// PackagedFiles, which the progress page then reads.
        /// </summary>
        private PackageDetails _package;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label InstructionsLabel;
        private System.Windows.Forms.CheckedListBox ReportsCheckedListBox;
        private System.Windows.Forms.Label PromptLabel;
        private System.Windows.Forms.GroupBox GenerateReportsForGroupBox;
        private System.Windows.Forms.RadioButton AllObjectsRadioButton;
        private System.Windows.Forms.RadioButton SelectedObjectsRadioButton;
        private System.Windows.Forms.GroupBox ReportTitlesGroupBox;
        private System.Windows.Forms.Label Title3Label;
        private System.Windows.Forms.Label Title2Label;
        private System.Windows.Forms.Label Title1Label;
        private System.Windows.Forms.TextBox Title3TextBox;
        private System.Windows.Forms.TextBox Title2TextBox;
        private System.Windows.Forms.TextBox Title1TextBox;
        private System.Windows.Forms.Button SelectAllButton;
        private System.Windows.Forms.Button DeselectAllButton;

        #endregion

        #region Constructors

        public ReportGenerationPage(PackagingBusinessLogic packagingLogic, PackageDetails package)
        {
            this.InitializeComponent();

            // The localized strings overwrite the default English texts set in
            // InitializeComponent, so they must come after that call.
            base.Banner.Subtitle = Localizer.GetString("albl_Automatically_generate_and_package_reports__for_the_selected_objects_or_all_objects_");
            base.Banner.Title = Localizer.GetString("albl_Report_Generation");
            this.InstructionsLabel.Text = Localizer.GetString("albl_Choose_the_reports_you_wish_to_generate_by_selecting_the_boxes_in_the_reports_etc");
            this.PromptLabel.Text = Localizer.GetString("albl_Click_Next_to_continue__and_start_the_creation_process_if_reports_have_been_selected_");
            this.GenerateReportsForGroupBox.Text = Localizer.GetString("albl_Generate_Reports_For_");
            this.AllObjectsRadioButton.Text = Localizer.GetString("albl_All_objects");
            this.SelectedObjectsRadioButton.Text = Localizer.GetString("albl_Selected_objects");
            this.ReportTitlesGroupBox.Text = Localizer.GetString("albl_Report_Titles_");
            this.Title3Label.Text = Localizer.GetString("albl_Title_3_");
            this.Title2Label.Text = Localizer.GetString("albl_Title_2_");
            this.Title1Label.Text = Localizer.GetString("albl_Title_1_");
            this.SelectAllButton.Text = Localizer.GetString("albl_Select_All");
            this.DeselectAllButton.Text = Localizer.GetString("albl_Deselect_All");
            
            _packagingLogic = packagingLogic;
            _package = package;

            //Repopulate details from source package if present
            if (_package.SourcePackage != null)
            {
                ReportGenerationDetails reportDetails = _package.SourcePackage.ReportDetails;
                // The designer checks SelectedObjectsRadioButton by default, so without a source
                // package the page starts on selected objects.
                if (reportDetails.UseSelectedObjects)
                {
                    this.SelectedObjectsRadioButton.Checked = true;
                }
                else
                {
                    this.AllObjectsRadioButton.Checked = true;
                }

                this.Title1TextBox.Text = reportDetails.Title1;
                this.Title2TextBox.Text = reportDetails.Title2;
                this.Title3TextBox.Text = reportDetails.Title3;
            }
            // Must run after _packagingLogic and _package are assigned, since it reads both.
            PopulateReportsList();
        }

        #endregion

        /// <summary>
        /// Gets the list of available reports from the business object and populates the list
        /// </summary>
        private void PopulateReportsList()
        {
            ReportsCheckedListBox.Items.Clear();
            List<string> reportFileNames = _packagingLogic.GetReportFileNames();
            // Ordinal, case-insensitive order: names such as "b", "A", "C" end up as A, b, C.
            reportFileNames.Sort(delegate(string r1, string r2) { return string.Compare(r1, r2, StringComparison.OrdinalIgnoreCase); });
            ReportsCheckedListBox.Items.AddRange(reportFileNames.ToArray());

            //Check previously selected reports if available
            if (_package.SourcePackage != null)
            {
                foreach (string reportFileName in _package.SourcePackage.ReportDetails.ReportNames)
                {
                    // Stored names that are no longer in the list give -1 and are skipped.
                    // SetItemChecked raises ItemCheck, so a stored name that is a header still
                    // stays unchecked.
                    int reportIndex = ReportsCheckedListBox.FindStringExact(reportFileName);
                    if (reportIndex >= 0)
                    {
                        ReportsCheckedListBox.SetItemChecked(reportIndex, true);
                    }
                }
            }
        }

        #region Event Handlers

        private void ReportGenerationPage_WizardBack(object sender, WizardPageEventArgs e)
        {
            // Back is routed to this page by name.
            e.NewPage = "NcFileGenerationPage";
        }

        private void ReportGenerationPage_WizardNext(object sender, WizardPageEventArgs e)
        {
            //Just warn the user if they're generating reports for selected objects and the numbering was outdated
            // when they were selected
            if (ReportsCheckedListBox.CheckedItems.Count > 0 &&
                !_packagingLogic.IsNumberingUpToDate(this.SelectedObjectsRadioButton.Checked) &&
                MessageBox.Show(this, Localizer.GetString("albl_Numbering_is_not_up_to_date_for_some_of_the_objects_selected_for_your_report_s___Do_you_still_want_to_continue_"),
                    Localizer.GetString("albl_Numbering_not_Up_To_Date"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                e.Cancel = true;
                return;
            }

            ReportGenerationDetails reportDetails = _package.ReportDetails;
            // Cleared first so going Next again replaces the names instead of appending
            // duplicates.
            reportDetails.ReportNames.Clear();
            foreach (object checkedReport in ReportsCheckedListBox.CheckedItems)
            {
                reportDetails.ReportNames.Add(checkedReport.ToString());
            }
            reportDetails.UseSelectedObjects = this.SelectedObjectsRadioButton.Checked;
            reportDetails.Title1 = this.Title1TextBox.Text;
            reportDetails.Title2 = this.Title2TextBox.Text;
            reportDetails.Title3 = this.Title3TextBox.Text;

            //Clear out any existing reports
            _package.PackagedFiles.RemoveAll(delegate(PackagedFile file) { return file.FileType == PackagedFileType.Report; });
            if (Directory.Exists(_package.ReportsFolder))
            {
                Directory.Delete(_package.ReportsFolder, true);
            }

            // With no report checked the progress page is skipped entirely.
            if (ReportsCheckedListBox.CheckedItems.Count > 0)
            {
                e.NewPage = "ReportProgressPage";
            }
            else
            {
                e.NewPage = "AdditionalFilesPage";
            }
        }

        private void ReportsCheckedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            //Don't allow check on headers
            if (e.Index >= 0 && ReportsCheckedListBox.Items[e.Index].ToString().Contains(HeaderSubstring) &&
                e.NewValue == CheckState.Checked)
            {
                e.NewValue = CheckState.Unchecked;
            }
        }

        private void SelectAllButton_Click(object sender, EventArgs e)
        {
            // Headers are skipped so they are never passed to SetItemChecked; the ItemCheck
            // handler would revert them anyway.
            for (int i = 0; i < ReportsCheckedListBox.Items.Count; i++)
            {
                if (!ReportsCheckedListBox.Items[i].ToString().Contains(HeaderSubstring))
                {
                    ReportsCheckedListBox.SetItemChecked(i, true);
                }
            }
        }

        private void DeselectAllButton_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < ReportsCheckedListBox.Items.Count; i++)
            {
                if (!ReportsCheckedListBox.Items[i].ToString().Contains(HeaderSubstring))
                {
                    ReportsCheckedListBox.SetItemChecked(i, false);
                }
            }
        }

        private void ReportGenerationPage_SetActive(object sender, CancelEventArgs e)
        {
            base.SetWizardButtons(WizardButtons.Back | WizardButtons.Next);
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

        /// <summary>
        /// Designer layout; the English texts set here are replaced by the constructor's Localizer
        /// calls, and the ItemCheck, button click and wizard events are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportGenerationPage));
            this.InstructionsLabel = new System.Windows.Forms.Label();
            this.ReportsCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.PromptLabel = new System.Windows.Forms.Label();
            this.GenerateReportsForGroupBox = new System.Windows.Forms.GroupBox();
            this.AllObjectsRadioButton = new System.Windows.Forms.RadioButton();
            this.SelectedObjectsRadioButton = new System.Windows.Forms.RadioButton();
            this.ReportTitlesGroupBox = new System.Windows.Forms.GroupBox();
            this.Title3Label = new System.Windows.Forms.Label();
            this.Title2Label = new System.Windows.Forms.Label();
            this.Title1Label = new System.Windows.Forms.Label();
            this.Title3TextBox = new System.Windows.Forms.TextBox();
            this.Title2TextBox = new System.Windows.Forms.TextBox();
            this.Title1TextBox = new System.Windows.Forms.TextBox();
            this.SelectAllButton = new System.Windows.Forms.Button();
            this.DeselectAllButton = new System.Windows.Forms.Button();
            this.GenerateReportsForGroupBox.SuspendLayout();
            this.ReportTitlesGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // Banner
            // 
            this.Banner.Size = new System.Drawing.Size(750, 64);
            this.Banner.Subtitle = "Automatically generate and package reports, for the selected objects or all objects.";
            this.Banner.Title = "Report Generation";
            // 
            // InstructionsLabel
            // 
            this.InstructionsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.InstructionsLabel.AutoEllipsis = true;
            this.InstructionsLabel.Location = new System.Drawing.Point(20, 80);
            this.InstructionsLabel.Name = "InstructionsLabel";
            this.InstructionsLabel.Size = new System.Drawing.Size(700, 40);
            this.InstructionsLabel.TabIndex = 1;
            this.InstructionsLabel.Text = resources.GetString("InstructionsLabel.Text");
            // 
            // ReportsCheckedListBox
            // 
            this.ReportsCheckedListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)));
            this.ReportsCheckedListBox.CheckOnClick = true;
            this.ReportsCheckedListBox.FormattingEnabled = true;
            this.ReportsCheckedListBox.HorizontalScrollbar = true;
            this.ReportsCheckedListBox.Location = new System.Drawing.Point(20, 160);
            this.ReportsCheckedListBox.Name = "ReportsCheckedListBox";
            this.ReportsCheckedListBox.Size = new System.Drawing.Size(390, 289);
            this.ReportsCheckedListBox.TabIndex = 4;
            this.ReportsCheckedListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.ReportsCheckedListBox_ItemCheck);
            // 
            // PromptLabel
            // 
            this.PromptLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.PromptLabel.AutoSize = true;
            this.PromptLabel.Location = new System.Drawing.Point(20, 470);
            this.PromptLabel.Name = "PromptLabel";
            this.PromptLabel.Size = new System.Drawing.Size(400, 13);
            this.PromptLabel.TabIndex = 7;
            this.PromptLabel.Text = "Click Next to continue, and start the creation process if reports have been selected.";
            // 
            // GenerateReportsForGroupBox
            // 
            this.GenerateReportsForGroupBox.Controls.Add(this.AllObjectsRadioButton);
            this.GenerateReportsForGroupBox.Controls.Add(this.SelectedObjectsRadioButton);
            this.GenerateReportsForGroupBox.Location = new System.Drawing.Point(430, 160);
            this.GenerateReportsForGroupBox.Name = "GenerateReportsForGroupBox";
            this.GenerateReportsForGroupBox.Size = new System.Drawing.Size(290, 70);
            this.GenerateReportsForGroupBox.TabIndex = 5;
            this.GenerateReportsForGroupBox.TabStop = false;
            this.GenerateReportsForGroupBox.Text = "Generate Reports For:";
            // 
            // AllObjectsRadioButton
            // 
            this.AllObjectsRadioButton.AutoSize = true;
            this.AllObjectsRadioButton.Location = new System.Drawing.Point(20, 40);
            this.AllObjectsRadioButton.Name = "AllObjectsRadioButton";
            this.AllObjectsRadioButton.Size = new System.Drawing.Size(73, 17);
            this.AllObjectsRadioButton.TabIndex = 1;
            this.AllObjectsRadioButton.Text = "All objects";
            this.AllObjectsRadioButton.UseVisualStyleBackColor = true;
            // 
            // SelectedObjectsRadioButton
            // 
            this.SelectedObjectsRadioButton.AutoSize = true;
            this.SelectedObjectsRadioButton.Checked = true;
            this.SelectedObjectsRadioButton.Location = new System.Drawing.Point(20, 20);
            this.SelectedObjectsRadioButton.Name = "SelectedObjectsRadioButton";
            this.SelectedObjectsRadioButton.Size = new System.Drawing.Size(104, 17);
            this.SelectedObjectsRadioButton.TabIndex = 0;
            this.SelectedObjectsRadioButton.TabStop = true;
            this.SelectedObjectsRadioButton.Text = "Selected objects";
            this.SelectedObjectsRadioButton.UseVisualStyleBackColor = true;
            // 
            // ReportTitlesGroupBox
            // 
            this.ReportTitlesGroupBox.Controls.Add(this.Title3Label);
            this.ReportTitlesGroupBox.Controls.Add(this.Title2Label);
            this.ReportTitlesGroupBox.Controls.Add(this.Title1Label);
            this.ReportTitlesGroupBox.Controls.Add(this.Title3TextBox);
            this.ReportTitlesGroupBox.Controls.Add(this.Title2TextBox);
            this.ReportTitlesGroupBox.Controls.Add(this.Title1TextBox);
            this.ReportTitlesGroupBox.Location = new System.Drawing.Point(430, 329);
            this.ReportTitlesGroupBox.Name = "ReportTitlesGroupBox";
            this.ReportTitlesGroupBox.Size = new System.Drawing.Size(290, 120);
            this.ReportTitlesGroupBox.TabIndex = 6;
            this.ReportTitlesGroupBox.TabStop = false;
            this.ReportTitlesGroupBox.Text = "Report Titles:";
            // 
            // Title3Label
            // 
            this.Title3Label.AutoSize = true;
            this.Title3Label.Location = new System.Drawing.Point(15, 88);
            this.Title3Label.Name = "Title3Label";
            this.Title3Label.Size = new System.Drawing.Size(39, 13);
            this.Title3Label.TabIndex = 4;
            this.Title3Label.Text = "Title 3:";
            // 
            // Title2Label
            // 
            this.Title2Label.AutoSize = true;
            this.Title2Label.Location = new System.Drawing.Point(15, 58);
            this.Title2Label.Name = "Title2Label";
            this.Title2Label.Size = new System.Drawing.Size(39, 13);
            this.Title2Label.TabIndex = 2;
            this.Title2Label.Text = "Title 2:";
            // 
            // Title1Label
            // 
            this.Title1Label.AutoSize = true;
            this.Title1Label.Location = new System.Drawing.Point(15, 28);
            this.Title1Label.Name = "Title1Label";
            this.Title1Label.Size = new System.Drawing.Size(39, 13);
            this.Title1Label.TabIndex = 0;
            this.Title1Label.Text = "Title 1:";
            // 
            // Title3TextBox
            // 
            this.Title3TextBox.Location = new System.Drawing.Point(90, 85);
            this.Title3TextBox.Name = "Title3TextBox";
            this.Title3TextBox.Size = new System.Drawing.Size(180, 20);
            this.Title3TextBox.TabIndex = 5;
            // 
            // Title2TextBox
            // 
            this.Title2TextBox.Location = new System.Drawing.Point(90, 55);
            this.Title2TextBox.Name = "Title2TextBox";
            this.Title2TextBox.Size = new System.Drawing.Size(180, 20);
            this.Title2TextBox.TabIndex = 3;
            // 
            // Title1TextBox
            // 
            this.Title1TextBox.Location = new System.Drawing.Point(90, 25);
            this.Title1TextBox.Name = "Title1TextBox";
            this.Title1TextBox.Size = new System.Drawing.Size(180, 20);
            this.Title1TextBox.TabIndex = 1;
            // 
            // SelectAllButton
            // 
            this.SelectAllButton.Location = new System.Drawing.Point(20, 130);
            this.SelectAllButton.Name = "SelectAllButton";
            this.SelectAllButton.Size = new System.Drawing.Size(190, 23);
            this.SelectAllButton.TabIndex = 2;
            this.SelectAllButton.Text = "Select All";
            this.SelectAllButton.UseVisualStyleBackColor = true;
            this.SelectAllButton.Click += new System.EventHandler(this.SelectAllButton_Click);
            // 
            // DeselectAllButton
            // 
            this.DeselectAllButton.Location = new System.Drawing.Point(220, 130);
            this.DeselectAllButton.Name = "DeselectAllButton";
            this.DeselectAllButton.Size = new System.Drawing.Size(190, 23);
            this.DeselectAllButton.TabIndex = 3;
            this.DeselectAllButton.Text = "Deselect All";
            this.DeselectAllButton.UseVisualStyleBackColor = true;
            this.DeselectAllButton.Click += new System.EventHandler(this.DeselectAllButton_Click);
            // 
            // ReportGenerationPage
            // 
            this.Controls.Add(this.SelectAllButton);
            this.Controls.Add(this.PromptLabel);
            this.Controls.Add(this.ReportsCheckedListBox);
            this.Controls.Add(this.GenerateReportsForGroupBox);
            this.Controls.Add(this.InstructionsLabel);
            this.Controls.Add(this.ReportTitlesGroupBox);
            this.Controls.Add(this.DeselectAllButton);
            this.Name = "ReportGenerationPage";
            this.Size = new System.Drawing.Size(750, 500);
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.ReportGenerationPage_SetActive);
            this.WizardNext += new Wizard.UI.WizardPageEventHandler(this.ReportGenerationPage_WizardNext);
            this.WizardBack += new Wizard.UI.WizardPageEventHandler(this.ReportGenerationPage_WizardBack);
            this.Controls.SetChildIndex(this.DeselectAllButton, 0);
            this.Controls.SetChildIndex(this.ReportTitlesGroupBox, 0);
            this.Controls.SetChildIndex(this.InstructionsLabel, 0);
            this.Controls.SetChildIndex(this.GenerateReportsForGroupBox, 0);
            this.Controls.SetChildIndex(this.ReportsCheckedListBox, 0);
            this.Controls.SetChildIndex(this.PromptLabel, 0);
            this.Controls.SetChildIndex(this.SelectAllButton, 0);
            this.Controls.SetChildIndex(this.Banner, 0);
            this.GenerateReportsForGroupBox.ResumeLayout(false);
            this.GenerateReportsForGroupBox.PerformLayout();
            this.ReportTitlesGroupBox.ResumeLayout(false);
            this.ReportTitlesGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
