using System;
using System.Drawing;
using System.Windows.Forms;

namespace PackagingTool
{
    /// <summary>
    /// Asks which packages go with the selected one. Delete closes with DialogResult.Yes, Cancel
    /// with No; DeletionMode tells the choice.
    /// </summary>
    public class DeletePackageForm : Form
    {
        private RadioButton SelectedOnlyRadioButton;
        private RadioButton SelectedAndEarlierRadioButton;
        private RadioButton SelectedAndAllRelatedRadioButton;

        public DeletePackageForm()
        {
            Text = Localizer.GetString("albl_Delete_Package");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(380, 170);

            Label prompt = new Label { Location = new Point(12, 12), Size = new Size(356, 20), Text = Localizer.GetString("albl_Which_packages_do_you_want_to_delete_") };
            SelectedOnlyRadioButton = new RadioButton { Name = "SelectedOnlyRadioButton", Location = new Point(24, 38), Size = new Size(340, 20), Checked = true, Text = Localizer.GetString("albl_The_selected_package_only") };
            SelectedAndEarlierRadioButton = new RadioButton { Name = "SelectedAndEarlierRadioButton", Location = new Point(24, 62), Size = new Size(340, 20), Text = Localizer.GetString("albl_The_selected_package_and_earlier_related_packages") };
            SelectedAndAllRelatedRadioButton = new RadioButton { Name = "SelectedAndAllRelatedRadioButton", Location = new Point(24, 86), Size = new Size(340, 20), Text = Localizer.GetString("albl_The_selected_package_and_all_related_packages") };
            Button deleteButton = new Button { Location = new Point(200, 130), Size = new Size(80, 25), Text = Localizer.GetString("albl_Delete"), DialogResult = DialogResult.Yes };
            Button cancelButton = new Button { Location = new Point(288, 130), Size = new Size(80, 25), Text = Localizer.GetString("albl_Cancel"), DialogResult = DialogResult.No };
            Controls.AddRange(new Control[] { prompt, SelectedOnlyRadioButton, SelectedAndEarlierRadioButton, SelectedAndAllRelatedRadioButton, deleteButton, cancelButton });
            AcceptButton = deleteButton;
            CancelButton = cancelButton;
        }

        public PackageDeletionMode DeletionMode
        {
            get
            {
                if (SelectedAndAllRelatedRadioButton.Checked)
                    return PackageDeletionMode.SelectedAndAllRelated;
                if (SelectedAndEarlierRadioButton.Checked)
                    return PackageDeletionMode.SelectedAndEarlier;
                return PackageDeletionMode.SelectedOnly;
            }
        }
    }
}
