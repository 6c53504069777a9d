/*
 * Shows a coversheet for the package being built and creates the package file when the user
 * presses Next. Each time the page becomes active, it works out which previously packaged files
 * were dropped and loads a freshly built coversheet into a preview control with its own page
 * buttons. On Next, it rewrites the packaged-file, deleted-file and settings paths so they are
 * relative to the package folder. It then has the business logic write the package, and
 * SaveProgress drives a progress bar from the zip library's save events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Wizard.UI;
using UtilLib;

using Ionic.Zip;
using MigraDoc.Rendering.Forms;

namespace PackagingTool
{
  public class SummaryPage : InternalWizardPage
  {
    private PackagingBusinessLogic _packagingLogic;
    private PackageDetails _package;

    /// <summary>
    /// Coversheet viewer created in code rather than in InitializeComponent; its Ddl is replaced
    /// each time the page becomes active.
    /// </summary>
    private DocumentPreview _preview;

    private IContainer components;
    private Label PromptLabel;
    private ProgressBar ProgressBar;
    private Button PreviousPageButton;
    private Button NextPageButton;
    
    public SummaryPage(PackagingBusinessLogic packagingLogic, PackageDetails package)
    {
      InitializeComponent();
      
      Banner.Subtitle = Localizer.GetString("albl_All_the_steps_have_now_been_completed__and_you_are_ready_to_create_your_new_package_");
      Banner.Title = Localizer.GetString("albl_Create_New_Package");

      PromptLabel.Text = Localizer.GetString("albl_Review_the_coversheet__then_click_Next_to_create_the_package_");
      PreviousPageButton.Text = Localizer.GetString("albl_Previous_Page");
      NextPageButton.Text = Localizer.GetString("albl_Next_Page");

      ProgressBar.Visible = false;

      _preview = new DocumentPreview();
      _preview.Location = new Point(20, 110);
      _preview.Size = new Size(560, 230);
      _preview.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      _preview.Zoom = Zoom.BestFit;
      _preview.PageChanged += new PagePreviewEventHandler(_preview_PageChanged);
      Controls.Add(_preview);

      _packagingLogic = packagingLogic;
      _package = package;
    }

    private void _preview_PageChanged(object sender, EventArgs e)
    {
      EnablePageButtons();
    }

    private void SummaryPage_SetActive(object sender, CancelEventArgs e)
    {
      // SetActive runs every time the page is shown, so going Back and returning recomputes the
      // deleted files and the coversheet.
      SetWizardButtons(WizardButtons.Back | WizardButtons.Next);

      using (new WinHourGlass())
      {
        // Identify files that existed in the previously-packaged version,
        // but that are no longer packaged in this version
        _package.DeletedFiles = _packagingLogic.GetDeletedFiles(_package);
        
        // Create the coversheet.
        _preview.Ddl = _packagingLogic.CreateCoversheet(_package);
        // Button states are refreshed after the new document is loaded, since its page count can
        // differ from the coversheet shown before.
        EnablePageButtons();
      }
    }
    
    private void SummaryPage_WizardNext(object sender, WizardPageEventArgs e)
    {
      using (new WinHourGlass())
      {
        // The paths to the files and FBPs were being stored as absolute
        // paths (relative to the model folder) and so we need to modify
        // them to be relative to the package folder.

        foreach (PackagedFile file in _package.PackagedFiles)
        {
          // TrimStart drops any leading dots and separators. For example ".\Drawings\a.dwg"
          // becomes "Drawings\a.dwg", and "..\x" becomes "x".
          file.PackagedName = _packagingLogic.GetPathRelativeToPackageFolder(file.PackagedName, _package).TrimStart('.', System.IO.Path.DirectorySeparatorChar);
        }

        // Deleted-file entries get the same package-relative rewrite as packaged files.
        foreach (PackagedFile file in _package.DeletedFiles)
        {
          file.PackagedName = _packagingLogic.GetPathRelativeToPackageFolder(file.PackagedName, _package).TrimStart('.', System.IO.Path.DirectorySeparatorChar);
        }

        // The settings dictionary is replaced rather than edited in place, because a dictionary
        // cannot be modified while it is being enumerated; keys are copied as they are and only
        // the values are rewritten.
        Dictionary<string, string> oldSettings = _package.NcDetails.Settings;
        _package.NcDetails.Settings = new Dictionary<string, string>();

        foreach (KeyValuePair<string, string> pair in oldSettings)
        {
          _package.NcDetails.Settings.Add(pair.Key, _packagingLogic.GetPathRelativeToPackageFolder(pair.Value, _package).TrimStart('.', System.IO.Path.DirectorySeparatorChar));
        }

        // Writes the package archive and passes SaveProgress so that each save stage is reported
        // back to this page.
        _packagingLogic.CreatePackageFile(_package, SaveProgress);

        // Force a dialog box to pop up while we're still inside the using (new...) block
        for (int i = 0; i < 10; i++)
        {
          // Ten passes of 100 ms each pump pending window messages for about one second while the
          // hourglass is still in effect.
          Application.DoEvents();
          System.Threading.Thread.Sleep(100);
        }
      }
    }

    private void SaveProgress(object sender, SaveProgressEventArgs e)
    {
      switch (e.EventType)
      {
        // This resets the bar and swaps the prompt for a wait message; every other event type is
        // ignored.
        case ZipProgressEventType.Saving_Started:
          PromptLabel.Text = Localizer.GetString("albl_Creating_new_package__Please_wait___");
          ProgressBar.Visible = true;
          ProgressBar.Minimum = 0;
          ProgressBar.Value = 0;
          break;

        case ZipProgressEventType.Saving_BeforeWriteEntry:
          // Maximum is set before Value so that Value stays within range. For example, with 5
          // entries the first write shows 0 + 1 = 1 of 5 and the last shows 4 + 1 = 5 of 5.
          ProgressBar.Maximum = e.EntriesTotal;
          ProgressBar.Value = e.EntriesSaved + 1;
          // Lets the label and bar repaint between entries.
          Application.DoEvents();
          break;
      }
    }

    void PreviousPageButton_Click(object sender, EventArgs e)
    {
      _preview.PrevPage();  
    }

    void NextPageButton_Click(object sender, EventArgs e)
    {
      _preview.NextPage();  
    }

    private void EnablePageButtons()
    {
      // Page numbers start at 1. With 3 pages, page 1 disables Previous and enables Next, and page
      // 3 does the reverse.
      PreviousPageButton.Enabled = (_preview.Page > 1);
      NextPageButton.Enabled = (_preview.Page < _preview.PageCount);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      PromptLabel = new Label();
      ProgressBar = new ProgressBar();
      PreviousPageButton = new Button();
      NextPageButton = new Button();
      SuspendLayout();

      Banner.Size = new Size(600, 64);
      Banner.Subtitle = "All the steps have now been completed, and you are ready to create your new package.";
      Banner.Title = "Create New Package";

      PromptLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      PromptLabel.AutoSize = true;
      PromptLabel.Location = new Point(15, 370);
      PromptLabel.Name = "PromptLabel";
      PromptLabel.Size = new Size(305, 13);
      PromptLabel.TabIndex = 3;
      PromptLabel.Text = "Review the coversheet, then click Next to create the package.";

      ProgressBar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      ProgressBar.Location = new Point(400, 360);
      ProgressBar.Name = "ProgressBar";
      ProgressBar.Size = new Size(180, 23);
      ProgressBar.TabIndex = 4;

      PreviousPageButton.Location = new Point(20, 80);
      PreviousPageButton.Name = "PreviousPageButton";
      PreviousPageButton.Size = new Size(150, 23);
      PreviousPageButton.TabIndex = 1;
      PreviousPageButton.Text = "Previous Page";
      PreviousPageButton.UseVisualStyleBackColor = true;
      PreviousPageButton.Click += new EventHandler(PreviousPageButton_Click);

      NextPageButton.Location = new Point(175, 80);
      NextPageButton.Name = "NextPageButton";
      NextPageButton.Size = new Size(150, 23);
      NextPageButton.TabIndex = 2;
      NextPageButton.Text = "Next Page";
      NextPageButton.UseVisualStyleBackColor = true;
      NextPageButton.Click += new EventHandler(NextPageButton_Click);

      Controls.Add(NextPageButton);
      Controls.Add(PreviousPageButton);
      Controls.Add(ProgressBar);
      Controls.Add(PromptLabel);
      Name = "SummaryPage";
      Size = new Size(600, 400);
      SetActive += new CancelEventHandler(SummaryPage_SetActive);
      WizardNext += new WizardPageEventHandler(SummaryPage_WizardNext);
      Controls.SetChildIndex(PromptLabel, 0);
      Controls.SetChildIndex(ProgressBar, 0);
      Controls.SetChildIndex(PreviousPageButton, 0);
      Controls.SetChildIndex(NextPageButton, 0);
      Controls.SetChildIndex(Banner, 0);
      ResumeLayout(false);
      PerformLayout();
    }
  }
}
