/*
 * Wizard page where the user enters a title and description for the package being created. The
 * constructor swaps the designer text for localized strings. On its first activation the page
 * prefills both boxes from the source package, if there is one. Next is offered only while the
 * title box has text. Clicking Next copies both box values into the shared PackageDetails, which
 * the later wizard pages receive.
 */
using Wizard.UI;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace PackagingTool
{
    public class WelcomePage : ExternalWizardPage
    {
        private PackagingBusinessLogic _packagingLogic;
        private PackageDetails _package;
        private IContainer components;
        private Label TitleLabel;
        private Label SubtitleLabel;
        private Label PromptLabel;
        private TextBox PackageTitleTextBox;
        private TextBox PackageDescriptionTextBox;
        private Label PackageTitleLabel;
        private Label PackageDescriptionLabel;
        private Label RequiredFieldLabel;
        /// <summary>
        /// Stays true until the first SetActive, so the source-package values are loaded once and
        /// later activations keep what the user typed.
        /// </summary>
        private bool _firstSetActive = true;

        public WelcomePage(PackagingBusinessLogic packagingLogic, PackageDetails package)
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the labels exist only after it runs and
            // their designer text would otherwise replace these localized values.
            TitleLabel.Text = Localizer.GetString("albl_Package_Creation_Wizard");
            SubtitleLabel.Text = Localizer.GetString("albl_The_Package_Creation_Wizard_will_guide_you_through_the_steps_required_to_create_a_new_package_");
            PromptLabel.Text = Localizer.GetString("albl_Enter_a_package_title_description_and_click_Next_to_continue_");
            PackageTitleLabel.Text = Localizer.GetString("albl_Package_Title__");
            PackageDescriptionLabel.Text = Localizer.GetString("albl_Package_Description");
            RequiredFieldLabel.Text = Localizer.GetString("albl___Required_field");

            _packagingLogic = packagingLogic;
            _package = package;
        }

        private void EnableWizardButtons()
        {
            // A title of only spaces is not empty here, so it still enables Next.
            if (String.IsNullOrEmpty(PackageTitleTextBox.Text))
            {
                // With no buttons enabled the page cannot advance while the required title is
                // blank.
                SetWizardButtons(WizardButtons.None);
            }
            else
            {
                SetWizardButtons(WizardButtons.Next);
            }
        }

        private void WelcomePage_SetActive(object sender, CancelEventArgs e)
        {
            if (_firstSetActive)
            {
                // Update UI control values
                if (_package.SourcePackage != null)
            {
                    PackageTitleTextBox.Text = _package.SourcePackage.Title;
                    PackageDescriptionTextBox.Text = _package.SourcePackage.Description;
                }
                // Cleared even when there is no source package, so later activations never
                // prefill.
                _firstSetActive = false;            
            }
            // Runs on every activation because the prefilled title may already satisfy the
            // required-field check.
            EnableWizardButtons();
        }

        private void WelcomePage_WizardNext(object sender, WizardPageEventArgs e)
        {
            // This event handler gets called whenever the user clicks the Next button on this page.
            _package.Title = PackageTitleTextBox.Text;
            // Description may be empty; only the title gates Next.
            _package.Description = PackageDescriptionTextBox.Text;
        }

        private void PackageTitleTextBox_TextChanged(object sender, EventArgs e)
        {
            // This event handler gets called whenever the Package Title textbox is changed.
            EnableWizardButtons();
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
            this.TitleLabel = new Label();
            this.SubtitleLabel = new Label();
            this.PromptLabel = new Label();
            this.PackageTitleTextBox = new TextBox();
            this.PackageDescriptionTextBox = new TextBox();
            this.PackageTitleLabel = new Label();
            this.PackageDescriptionLabel = new Label();
            this.RequiredFieldLabel = new Label();
            this.SuspendLayout();
            // 
            // Sidebar
            // 
            this.Sidebar.BackgroundImage = PackagingTool.Properties.Resources.WizardSidebar;
            this.Sidebar.Size = new Size(165, 400);
            // 
            // TitleLabel
            // 
            this.TitleLabel.AutoSize = true;
            this.TitleLabel.Font = new Font("Microsoft Sans Serif", 18F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.TitleLabel.Location = new Point(175, 5);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new Size(284, 29);
            this.TitleLabel.TabIndex = 1;
            this.TitleLabel.Text = "Package Creation Wizard";
            // 
            // SubtitleLabel
            // 
            this.SubtitleLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.SubtitleLabel.AutoEllipsis = true;
            this.SubtitleLabel.Location = new Point(175, 50);
            this.SubtitleLabel.Name = "SubtitleLabel";
            this.SubtitleLabel.Size = new Size(385, 40);
            this.SubtitleLabel.TabIndex = 2;
            this.SubtitleLabel.Text = "The Package Creation Wizard will guide you through the steps required to create a new package.";
            // 
            // PromptLabel
            // 
            this.PromptLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.PromptLabel.AutoSize = true;
            this.PromptLabel.Location = new Point(175, 375);
            this.PromptLabel.Name = "PromptLabel";
            this.PromptLabel.Size = new Size(291, 13);
            this.PromptLabel.TabIndex = 8;
            this.PromptLabel.Text = "Enter a package title/description and click Next to continue.";
            // 
            // PackageTitleTextBox
            // 
            this.PackageTitleTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.PackageTitleTextBox.Location = new Point(320, 125);
            this.PackageTitleTextBox.Name = "PackageTitleTextBox";
            this.PackageTitleTextBox.Size = new Size(140, 20);
            this.PackageTitleTextBox.TabIndex = 4;
            this.PackageTitleTextBox.TextChanged += new EventHandler(this.PackageTitleTextBox_TextChanged);
            // 
            // PackageDescriptionTextBox
            // 
            this.PackageDescriptionTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.PackageDescriptionTextBox.Location = new Point(320, 152);
            this.PackageDescriptionTextBox.Name = "PackageDescriptionTextBox";
            this.PackageDescriptionTextBox.Size = new Size(240, 20);
            this.PackageDescriptionTextBox.TabIndex = 6;
            // 
            // PackageTitleLabel
            // 
            this.PackageTitleLabel.AutoSize = true;
            this.PackageTitleLabel.Location = new Point(175, 128);
            this.PackageTitleLabel.Name = "PackageTitleLabel";
            this.PackageTitleLabel.Size = new Size(80, 13);
            this.PackageTitleLabel.TabIndex = 3;
            this.PackageTitleLabel.Text = "Package Title *";
            // 
            // PackageDescriptionLabel
            // 
            this.PackageDescriptionLabel.AutoSize = true;
            this.PackageDescriptionLabel.Location = new Point(175, 155);
            this.PackageDescriptionLabel.Name = "PackageDescriptionLabel";
            this.PackageDescriptionLabel.Size = new Size(106, 13);
            this.PackageDescriptionLabel.TabIndex = 5;
            this.PackageDescriptionLabel.Text = "Package Description";
            // 
            // RequiredFieldLabel
            // 
            this.RequiredFieldLabel.AutoSize = true;
            this.RequiredFieldLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            this.RequiredFieldLabel.Location = new Point(175, 300);
            this.RequiredFieldLabel.Name = "RequiredFieldLabel";
            this.RequiredFieldLabel.Size = new Size(79, 13);
            this.RequiredFieldLabel.TabIndex = 7;
            this.RequiredFieldLabel.Text = "* Required field";
            // 
            // WelcomePage
            // 
            this.Controls.Add(this.PackageDescriptionLabel);
            this.Controls.Add(this.PackageTitleLabel);
            this.Controls.Add(this.PackageDescriptionTextBox);
            this.Controls.Add(this.PackageTitleTextBox);
            this.Controls.Add(this.RequiredFieldLabel);
            this.Controls.Add(this.SubtitleLabel);
            this.Controls.Add(this.PromptLabel);
            this.Controls.Add(this.TitleLabel);
            this.Name = "WelcomePage";
            this.Size = new Size(600, 400);
            this.SetActive += new CancelEventHandler(this.WelcomePage_SetActive);
            this.WizardNext += new WizardPageEventHandler(this.WelcomePage_WizardNext);
            this.Controls.SetChildIndex(this.TitleLabel, 0);
            this.Controls.SetChildIndex(this.PromptLabel, 0);
            this.Controls.SetChildIndex(this.SubtitleLabel, 0);
            this.Controls.SetChildIndex(this.RequiredFieldLabel, 0);
            this.Controls.SetChildIndex(this.PackageTitleTextBox, 0);
            this.Controls.SetChildIndex(this.PackageDescriptionTextBox, 0);
            this.Controls.SetChildIndex(this.PackageTitleLabel, 0);
            this.Controls.SetChildIndex(this.PackageDescriptionLabel, 0);
            this.Controls.SetChildIndex(this.Sidebar, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
