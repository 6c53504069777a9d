/*
 * Final page of the packaging wizard: it shows where the new package was written and how big it
 * is, and can email it when the wizard finishes. The constructor keeps the business logic and
 * package details in fields. Each time the page is shown, the SetActive handler copies the package
 * values into read-only boxes. The Finish handler uses the same objects to send the package and
 * save its sent date.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PackagingTool
{
    public class FinishPage : Wizard.UI.ExternalWizardPage
    {
        public FinishPage(PackagingBusinessLogic packagingLogic, PackageDetails package)
        {
            // The designer method creates the labels, so it must run before the localized texts
            // below are assigned to them.
            InitializeComponent();

            // Set up the form
            TitleLabel.Text = Localizer.GetString("albl_New_Package_Created");
            // These localized strings replace the designer's default English texts.
            SubtitleLabel.Text = Localizer.GetString("albl_A_new_package_has_been_successfully_created_");
            PackageFileLabel.Text = Localizer.GetString("albl_Package_File");
            PackageFolderLabel.Text = Localizer.GetString("albl_Package_Folder");
            SendPackageCheckBox.Text = Localizer.GetString("albl_Send_the_package_via_your_default_email_application");
            SendPackageLabel.Text = Localizer.GetString("albl_Select_the_check_box_below_if_you_wish_to_automatically_create_an_email_message_with_the_package_as_an_attachment_");
            PackageSizeLabel.Text = Localizer.GetString("albl_Package_Size");

            // Nothing reads these fields until the page is shown or finished.
            _packagingLogic = packagingLogic;
            _package = package;
        }

        private PackagingBusinessLogic _packagingLogic;
        private PackageDetails _package;

        #region Event handlers

        /// <summary>
        /// This runs on every activation, so the boxes show the package as it is at that moment,
        /// not as it was at construction.
        /// </summary>
        private void FinishPage_SetActive(object sender, CancelEventArgs e)
        {
            // With Cancel disabled, Finish is the only way to leave this page.
            SetWizardButtons(Wizard.UI.WizardButtons.Finish);
            EnableCancelButton(false);

            PackageFileTextBox.Text = _package.PackageFile;
            PackageFolderTextBox.Text = _package.PackageFolder;
            // The "0.##" format keeps at most two decimals, so 3.456 becomes "3.46 MB", 2.0
            // becomes "2 MB" and 0.004 becomes "0 MB".
            PackageSizeTextBox.Text = _package.SizeInMB.ToString("0.##") + " " + Localizer.GetString("albl_MB");
        }

        /// <summary>
        /// Runs only when Finish is pressed. SentDate is set after SendPackage returns and before
        /// UpdatePackageHeader, so the saved header, in the folder and in the .tsp, includes it.
        /// If SendPackage throws, no date is recorded and the header is not rewritten.
        /// </summary>
        private void FinishPage_WizardFinish(object sender, CancelEventArgs e)
        {
            // If the box is unchecked, finishing does nothing further.
            if (SendPackageCheckBox.Checked)
            {
                _packagingLogic.SendPackage(_package);

                _package.SentDate = DateTime.Now;
                _packagingLogic.UpdatePackageHeader(_package);
            }
        }

        #endregion

        #region Designer code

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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            TitleLabel = new System.Windows.Forms.Label();
            SubtitleLabel = new System.Windows.Forms.Label();
            PackageFileTextBox = new System.Windows.Forms.TextBox();
            PackageFolderTextBox = new System.Windows.Forms.TextBox();
            PackageFileLabel = new System.Windows.Forms.Label();
            PackageFolderLabel = new System.Windows.Forms.Label();
            SendPackageCheckBox = new System.Windows.Forms.CheckBox();
            SendPackageLabel = new System.Windows.Forms.Label();
            PackageSizeTextBox = new System.Windows.Forms.TextBox();
            PackageSizeLabel = new System.Windows.Forms.Label();
            SuspendLayout();
            //
            // Sidebar
            //
            Sidebar.BackgroundImage = Properties.Resources.WizardSidebar;
            Sidebar.Size = new System.Drawing.Size(165, 400);
            //
            // TitleLabel
            //
            TitleLabel.AutoSize = true;
            TitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 18f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            TitleLabel.Location = new System.Drawing.Point(175, 5);
            TitleLabel.Name = "TitleLabel";
            TitleLabel.Size = new System.Drawing.Size(255, 29);
            TitleLabel.TabIndex = 1;
            TitleLabel.Text = "New Package Created";
            //
            // SubtitleLabel
            //
            SubtitleLabel.AutoSize = true;
            SubtitleLabel.Location = new System.Drawing.Point(175, 50);
            SubtitleLabel.Name = "SubtitleLabel";
            SubtitleLabel.Size = new System.Drawing.Size(231, 13);
            SubtitleLabel.TabIndex = 2;
            SubtitleLabel.Text = "A new package has been successfully created.";
            //
            // PackageFileTextBox
            //
            PackageFileTextBox.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            PackageFileTextBox.Location = new System.Drawing.Point(310, 125);
            PackageFileTextBox.Name = "PackageFileTextBox";
            PackageFileTextBox.ReadOnly = true;
            PackageFileTextBox.Size = new System.Drawing.Size(250, 20);
            PackageFileTextBox.TabIndex = 4;
            //
            // PackageFolderTextBox
            //
            PackageFolderTextBox.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            PackageFolderTextBox.Location = new System.Drawing.Point(310, 152);
            PackageFolderTextBox.Name = "PackageFolderTextBox";
            PackageFolderTextBox.ReadOnly = true;
            PackageFolderTextBox.Size = new System.Drawing.Size(250, 20);
            PackageFolderTextBox.TabIndex = 6;
            //
            // PackageFileLabel
            //
            PackageFileLabel.AutoSize = true;
            PackageFileLabel.Location = new System.Drawing.Point(175, 128);
            PackageFileLabel.Name = "PackageFileLabel";
            PackageFileLabel.Size = new System.Drawing.Size(69, 13);
            PackageFileLabel.TabIndex = 3;
            PackageFileLabel.Text = "Package File";
            //
            // PackageFolderLabel
            //
            PackageFolderLabel.AutoSize = true;
            PackageFolderLabel.Location = new System.Drawing.Point(175, 155);
            PackageFolderLabel.Name = "PackageFolderLabel";
            PackageFolderLabel.Size = new System.Drawing.Size(82, 13);
            PackageFolderLabel.TabIndex = 5;
            PackageFolderLabel.Text = "Package Folder";
            //
            // SendPackageCheckBox
            //
            SendPackageCheckBox.AutoSize = true;
            SendPackageCheckBox.Location = new System.Drawing.Point(200, 295);
            SendPackageCheckBox.Name = "SendPackageCheckBox";
            SendPackageCheckBox.Size = new System.Drawing.Size(270, 17);
            SendPackageCheckBox.TabIndex = 10;
            SendPackageCheckBox.Text = "Send the package via your default email application";
            SendPackageCheckBox.UseVisualStyleBackColor = true;
            //
            // SendPackageLabel
            //
            SendPackageLabel.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            SendPackageLabel.AutoEllipsis = true;
            SendPackageLabel.Location = new System.Drawing.Point(175, 240);
            SendPackageLabel.Name = "SendPackageLabel";
            SendPackageLabel.Size = new System.Drawing.Size(385, 45);
            SendPackageLabel.TabIndex = 9;
            SendPackageLabel.Text = "Place a tick in the check box below if you wish to automatically create an email message with the package as an attachment.";
            //
            // PackageSizeTextBox
            //
            PackageSizeTextBox.Location = new System.Drawing.Point(310, 179);
            PackageSizeTextBox.Name = "PackageSizeTextBox";
            PackageSizeTextBox.ReadOnly = true;
            PackageSizeTextBox.Size = new System.Drawing.Size(100, 20);
            PackageSizeTextBox.TabIndex = 8;
            //
            // PackageSizeLabel
            //
            PackageSizeLabel.AutoSize = true;
            PackageSizeLabel.Location = new System.Drawing.Point(175, 182);
            PackageSizeLabel.Name = "PackageSizeLabel";
            PackageSizeLabel.Size = new System.Drawing.Size(73, 13);
            PackageSizeLabel.TabIndex = 7;
            PackageSizeLabel.Text = "Package Size";
            //
            // FinishPage
            //
            Controls.Add(PackageSizeTextBox);
            Controls.Add(PackageSizeLabel);
            Controls.Add(SendPackageLabel);
            Controls.Add(PackageFolderTextBox);
            Controls.Add(PackageFolderLabel);
            Controls.Add(SendPackageCheckBox);
            Controls.Add(PackageFileLabel);
            Controls.Add(PackageFileTextBox);
            Controls.Add(SubtitleLabel);
            Controls.Add(TitleLabel);
            Name = "FinishPage";
            Size = new System.Drawing.Size(600, 400);
            SetActive += new CancelEventHandler(FinishPage_SetActive);
            WizardFinish += new CancelEventHandler(FinishPage_WizardFinish);
            Controls.SetChildIndex(TitleLabel, 0);
            Controls.SetChildIndex(SubtitleLabel, 0);
            Controls.SetChildIndex(PackageFileTextBox, 0);
            Controls.SetChildIndex(PackageFileLabel, 0);
            Controls.SetChildIndex(SendPackageCheckBox, 0);
            Controls.SetChildIndex(PackageFolderLabel, 0);
            Controls.SetChildIndex(PackageFolderTextBox, 0);
            Controls.SetChildIndex(SendPackageLabel, 0);
            Controls.SetChildIndex(PackageSizeLabel, 0);
            Controls.SetChildIndex(PackageSizeTextBox, 0);
            Controls.SetChildIndex(Sidebar, 0);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Each of these controls is created in InitializeComponent, which the constructor calls
        /// first.
        /// </summary>
        private Label TitleLabel;
        private Label SubtitleLabel;
        private TextBox PackageFileTextBox;
        private TextBox PackageFolderTextBox;
        private Label PackageFileLabel;
        private Label PackageFolderLabel;
        private CheckBox SendPackageCheckBox;
        private Label SendPackageLabel;
        private TextBox PackageSizeTextBox;
        private Label PackageSizeLabel;

        #endregion
    }
}
