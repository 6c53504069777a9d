/*
 * Lets the user fill in a package's send details and writes them back to the PackageDetails it was
 * given. The Load handler fills the combo boxes from the stored history lists and copies the
 * package into the controls. The Send click copies the controls back into the package, adds new
 * entries to the history, and saves the settings only if something was added. The response date is
 * kept as DateTime.MinValue when unset, and both handlers use that value as the "no date" marker.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PackagingTool
{
    public partial class SendPackageForm : Form
    {
        private PackagingBusinessLogic _packagingLogic;
        /// <summary>
        /// The caller's package object is read on load and changed in place on Send, so the caller
        /// sees the edits once the dialog returns OK.
        /// </summary>
        private PackageDetails _package;
        private PackagingSettings _settings;

        public SendPackageForm(PackagingBusinessLogic packagingLogic, PackageDetails package)
        {
            InitializeComponent();

            SendButton.Text = Localizer.GetString("albl_Send");
            CancelButton1.Text = Localizer.GetString("albl_Cancel");

            RecipientsHelpLabel.Text = Localizer.GetString("albl_In_the_Recipients_box__you_can_enter_email_addresses_etc");
            RecipientsLabel.Text = Localizer.GetString("albl_Recipients");
            ResponseReqdLabel.Text = Localizer.GetString("albl_Response_Required");
            NotesLabel.Text = Localizer.GetString("albl_Notes");
            PurposeLabel.Text = Localizer.GetString("albl_Purpose");
            CreatedByLabel.Text = Localizer.GetString("albl_Created_By");
            ResponseReqdByLabel.Text = Localizer.GetString("albl_Response_Required_By");

            this.Text = Localizer.GetString("albl_Send_Package");

            ContentsTableLabel.Text = Localizer.GetString("albl_Generate_Contents_Table");
            ContentsTableHintLabel.Text = Localizer.GetString("albl__Include_a_full_table_of_contents_in_the_coversheet_etc");
            DrawingsTableLabel.Text = Localizer.GetString("albl_Generate_Drawings_Table");
            DrawingsTableHintLabel.Text = Localizer.GetString("albl__Include_a_table_of_drawing_details_in_the_coversheet_etc");

            _packagingLogic = packagingLogic;
            _package = package;
            _settings = packagingLogic.Settings;
        }

        /// <summary>
        /// The designer gives this button DialogResult.OK, so the dialog closes with OK after this
        /// handler runs.
        /// </summary>
        private void SendButton_Click(object sender, EventArgs e)
        {
            _package.Recipients = RecipientsTextBox.Text;
            _package.CreatedBy = CreatedByCombo.Text;
            _package.Purpose = PurposeCombo.Text;
            _package.Notes = NotesTextBox.Text;
            _package.ResponseReqd = ResponseReqdCheckBox.Checked;

            _package.GenerateContentsTable = ContentsTableCheckBox.Checked;
            _package.GenerateDrawingsTable = DrawingsTableCheckBox.Checked;


            // A date is kept only when a response is required and the picker's own checkbox is
            // ticked. Otherwise new DateTime(), which equals DateTime.MinValue, is stored so that
            // Load treats it as no date.
            if (ResponseReqdByDate.Enabled && ResponseReqdByDate.Checked)
            {
                _package.ResponseReqdByDate = ResponseReqdByDate.Value;
            }
            else
            {
                _package.ResponseReqdByDate = new DateTime();
            }

            // Each Add call runs on its own line, so all three run even when an earlier one
            // returns true.
            bool purposeAdded = _settings.AddPurpose(_package.Purpose);
            bool createdByAdded = _settings.AddCreatedBy(_package.CreatedBy);
            bool contactsAdded = _settings.AddContacts(_package.Recipients);

            if (purposeAdded || createdByAdded || contactsAdded)
            {
                _packagingLogic.SaveSettings(_settings);
            }
        }

        /// <summary>
        /// Clearing the response flag also unticks the date, so a disabled picker never holds a
        /// date that Send would ignore anyway.
        /// </summary>
        private void ResponseReqdCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!ResponseReqdCheckBox.Checked)
            {
                ResponseReqdByDate.Checked = false;
            }

            ResponseReqdByDate.Enabled = ResponseReqdCheckBox.Checked;
        }

        private void SendPackageForm_Load(object sender, EventArgs e)
        {
            if (_settings.PurposeList != null && _settings.PurposeList.Count > 0)
            {
                PurposeCombo.Items.AddRange(_settings.PurposeList.ToArray());
            }

            if (_settings.CreatedByList != null && _settings.CreatedByList.Count > 0)
            {
                CreatedByCombo.Items.AddRange(_settings.CreatedByList.ToArray());
            }

            RecipientsTextBox.Text = _package.Recipients;
            CreatedByCombo.Text = _package.CreatedBy;
            PurposeCombo.Text = _package.Purpose;
            NotesTextBox.Text = _package.Notes;
            // Setting this fires ResponseReqdCheckBox_CheckedChanged, but the picker's Checked and
            // Enabled states are set again below.
            ResponseReqdCheckBox.Checked = _package.ResponseReqd;

            ContentsTableCheckBox.Checked = _package.GenerateContentsTable;
            DrawingsTableCheckBox.Checked = _package.GenerateDrawingsTable;

            // New dates default to tomorrow.
            DateTime defaultDate = DateTime.Today.AddDays(1);

            if (_package.ResponseReqdByDate != DateTime.MinValue)
            {
                ResponseReqdByDate.Value = _package.ResponseReqdByDate;
                ResponseReqdByDate.Checked = true;
            }
            else
            {
                ResponseReqdByDate.Value = defaultDate;
                ResponseReqdByDate.Checked = false;
            }

            // MinDate is the earlier of the shown value and tomorrow, so a stored past date stays
            // valid. For example, a date three days ago becomes the minimum, while tomorrow stays
            // the minimum for a date next week.
            ResponseReqdByDate.MinDate = ResponseReqdByDate.Value < defaultDate
                ? ResponseReqdByDate.Value
                : defaultDate;

            ResponseReqdByDate.Enabled = ResponseReqdCheckBox.Checked;
        }

        private void ContactsButton_Click(object sender, EventArgs e)
        {
            // The dialog is disposed explicitly below, because a form shown with ShowDialog is not
            // disposed when it closes.
            var contactsForm = new ContactsForm(_packagingLogic);

            if (contactsForm.ShowDialog(this) == DialogResult.OK)
            {
                // A separator is added only when text is already present. For example, "a@x" plus
                // "b@y" gives "a@x; b@y", and an empty box gets just "b@y".
                if (!string.IsNullOrEmpty(RecipientsTextBox.Text))
                {
                    RecipientsTextBox.Text += "; ";
                }

                RecipientsTextBox.Text += contactsForm.SelectedEmailAddresses;
            }

            contactsForm.Dispose();
        }
    }
}
