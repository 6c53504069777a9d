/*
 * Lets the user pick a selection filter for the package being built in the wizard. The constructor
 * fills a sorted drop-down list with the filter file names from the business logic plus a
 * localized no-filter entry. It then preselects the filter recorded on the source package when
 * there is one. When Next is pressed, the choice is written to the shared PackageDetails and,
 * unless it is the no-filter entry, applied to the model through the business logic.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Wizard.UI;
using UtilLib;

namespace PackagingTool
{
  public class SelectionFilterPage : InternalWizardPage
  {
    /// <summary>
    /// Text of the no-filter entry, built once from a localized string; WizardNext recognises this
    /// entry by plain string equality.
    /// </summary>
    private readonly string NoFilterItem;

    private PackagingBusinessLogic _packagingLogic;
    private PackageDetails _package;

    private IContainer components;
    private Label InstructionsLabel;
    private Label FilterNameLabel;
    private ComboBox FilterNameCombo;
    private Label PromptLabel;
    private Label FilterNotFoundLabel;

    public SelectionFilterPage(PackagingBusinessLogic packagingLogic, PackageDetails package)
    {
      InitializeComponent();
      
      Banner.Subtitle = Localizer.GetString("albl_Choose_a_selection_filter_to_apply_to_the_model_");
      Banner.Title = Localizer.GetString("albl_Choose_Selection_Filter");

      InstructionsLabel.Text = Localizer.GetString("albl_Before_you_begin_to_create_your_new_package__you_can_choose_a_selection_filter_etc");
      FilterNameLabel.Text = Localizer.GetString("albl_Filter_Name_");
      PromptLabel.Text = Localizer.GetString("albl_Click_Next_to_continue__and_apply_the_specified_filter_to_the_model_");
      FilterNotFoundLabel.Text = Localizer.GetString("albl_NOTE___The_filter_that_was_previously_used_for_this_package___0___could_not_be_found_");

      _packagingLogic = packagingLogic;
      _package = package;

      NoFilterItem = "<" + Localizer.GetString("albl_No_Filter") + ">";

      FilterNameCombo.Items.AddRange(_packagingLogic.GetFilterFileNames().ToArray());
      // The combo is sorted, so Add returns the position where the entry landed after sorting.
      // Using that return value selects the no-filter entry as the default even though it need not
      // be last.
      FilterNameCombo.SelectedIndex = FilterNameCombo.Items.Add(NoFilterItem);

      FilterNotFoundLabel.Visible = false;
      if (_package.SourcePackage != null)
      {
        string existingSelectionFilter = _package.SourcePackage.SelectionFilter;
        if (!string.IsNullOrEmpty(existingSelectionFilter))
        {
          // FindStringExact matches whole item text and returns -1 when nothing matches; in that
          // case the no-filter default stays selected and the note is shown instead.
          int index = FilterNameCombo.FindStringExact(existingSelectionFilter);
          if (index >= 0)
            FilterNameCombo.SelectedIndex = index;
          else
          {
            // The localized note carries a {0} placeholder, which is filled here with the name of
            // the missing filter.
            FilterNotFoundLabel.Text = FilterNotFoundLabel.Text.Replace("{0}", existingSelectionFilter);
            FilterNotFoundLabel.Visible = true;
          }

        }
      }
    }

    private void SelectionFilterPage_SetActive(object sender, CancelEventArgs e)
    {
      // Back and Next are both enabled because the list always starts with an entry selected, so
      // there is nothing to complete first.
      SetWizardButtons(WizardButtons.Back | WizardButtons.Next);
    }

    private void SelectionFilterPage_WizardNext(object sender, WizardPageEventArgs e)
    {
      // Remember the filter that was selected (or none) because we may need it
      // later if a package ends up being exported. PackageDetails will be modified
      // as we move through the wizard, but nothing will be saved unless the
      // user completes the wizard.

      string filterFileName = FilterNameCombo.SelectedItem.ToString();

      if (filterFileName == NoFilterItem)
      {
        // An empty string records that no filter applies, and the model is left unchanged.
        _package.SelectionFilter = string.Empty;
      }
      else
      {
        _package.SelectionFilter = filterFileName;

        // The hourglass stays up until the using block disposes it, so it covers the whole time
        // the filter takes to apply.
        using (new WinHourGlass())
        {
          // Find the filter file and apply it to the model.

          _packagingLogic.ApplySelectionFilter(filterFileName);
        }
      }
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
      ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectionFilterPage));
      InstructionsLabel = new Label();
      FilterNameLabel = new Label();
      FilterNameCombo = new ComboBox();
      PromptLabel = new Label();
      FilterNotFoundLabel = new Label();
      SuspendLayout();

      Banner.Size = new Size(750, 64);
      Banner.Subtitle = "Choose a selection filter to apply to the model.";
      Banner.Title = "Choose Selection Filter";

      InstructionsLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      InstructionsLabel.AutoEllipsis = true;
      InstructionsLabel.Location = new Point(20, 80);
      InstructionsLabel.Name = "InstructionsLabel";
      InstructionsLabel.Size = new Size(700, 80);
      InstructionsLabel.TabIndex = 1;
      InstructionsLabel.Text = resources.GetString("InstructionsLabel.Text");

      FilterNameLabel.AutoSize = true;
      FilterNameLabel.Location = new Point(50, 200);
      FilterNameLabel.Name = "FilterNameLabel";
      FilterNameLabel.Size = new Size(63, 13);
      FilterNameLabel.TabIndex = 2;
      FilterNameLabel.Text = "Filter Name:";

      FilterNameCombo.DropDownStyle = ComboBoxStyle.DropDownList;
      FilterNameCombo.FormattingEnabled = true;
      FilterNameCombo.Location = new Point(150, 197);
      FilterNameCombo.Name = "FilterNameCombo";
      FilterNameCombo.Size = new Size(300, 21);
      FilterNameCombo.Sorted = true;
      FilterNameCombo.TabIndex = 3;

      PromptLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      PromptLabel.AutoSize = true;
      PromptLabel.Location = new Point(20, 465);
      PromptLabel.Name = "PromptLabel";
      PromptLabel.Size = new Size(312, 13);
      PromptLabel.TabIndex = 5;
      PromptLabel.Text = "Click Next to continue, and apply the specified filter to the model.";

      FilterNotFoundLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      FilterNotFoundLabel.AutoEllipsis = true;
      FilterNotFoundLabel.Location = new Point(50, 275);
      FilterNotFoundLabel.Name = "FilterNotFoundLabel";
      FilterNotFoundLabel.Size = new Size(670, 80);
      FilterNotFoundLabel.TabIndex = 4;
      FilterNotFoundLabel.Text = "NOTE:  The filter that was previously used for this package ({0}) could not be found.";

      Controls.Add(FilterNotFoundLabel);
      Controls.Add(FilterNameLabel);
      Controls.Add(PromptLabel);
      Controls.Add(FilterNameCombo);
      Controls.Add(InstructionsLabel);
      Name = "SelectionFilterPage";
      Size = new Size(750, 500);
      SetActive += new CancelEventHandler(SelectionFilterPage_SetActive);
      WizardNext += new WizardPageEventHandler(SelectionFilterPage_WizardNext);
      Controls.SetChildIndex(InstructionsLabel, 0);
      Controls.SetChildIndex(FilterNameCombo, 0);
      Controls.SetChildIndex(PromptLabel, 0);
      Controls.SetChildIndex(FilterNameLabel, 0);
      Controls.SetChildIndex(FilterNotFoundLabel, 0);
      Controls.SetChildIndex(Banner, 0);
      ResumeLayout(false);
      PerformLayout();
    }
  }
}
