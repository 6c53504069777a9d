/*
 * Wizard page that collects a package's transmittal details: recipients, creator, purpose, notes,
 * whether a response is required and by when, and whether the coversheet gets contents and
 * drawings tables. The constructor fills both combo lists from the shared settings and, when the
 * package has a source package, prefills every control from it; otherwise the response date starts
 * at tomorrow and is disabled. On Next the control values are copied into the package and the
 * purpose, creator and recipients are passed to the settings, which are saved only if one of those
 * calls reports a change.
 */
using System;
using System.Windows.Forms;
using Wizard.UI;

namespace PackagingTool
{
	public partial class TransmittalDetailsPage : InternalWizardPage
	{
		private PackagingBusinessLogic _packagingLogic;
		private PackageDetails _package;
		private PackagingSettings _settings;

		public TransmittalDetailsPage(PackagingBusinessLogic packagingLogic, PackageDetails package)
		{
			// Must run first so the controls exist before the localized texts below replace their
			// designer defaults.
			InitializeComponent();

			// Localize labels
			Banner.Subtitle = Localizer.GetString("albl_Enter_the_transmittal_details_for_the_package_"); // Enter the transmittal details for the package.
			Banner.Title = Localizer.GetString("albl_Enter_Transmittal_Details"); // Enter Transmittal Details
			CreatedByLabel.Text = Localizer.GetString("albl_Created_By"); // Created By
			PurposeLabel.Text = Localizer.GetString("albl_Purpose"); // Purpose
			NotesLabel.Text = Localizer.GetString("albl_Notes"); // Notes
			ResponseReqdByLabel.Text = Localizer.GetString("albl_Response_Required_By"); // Response Required By
			ResponseReqdLabel.Text = Localizer.GetString("albl_Response_Required"); // Response Required
			RecipientsLabel.Text = Localizer.GetString("albl_Recipients"); // Recipients
			RecipientsHelpLabel.Text = Localizer.GetString("albl_In_the_Recipients_box__you_can_enter_email_addresses_separated_by_a_semi_colon_etc");
			ContentsTableLabel.Text = Localizer.GetString("albl_Generate_Contents_Table"); // Generate Contents Table
			ContentsTableHintLabel.Text = Localizer.GetString("albl__Include_a_full_table_of_contents_in_the_coversheet_etc"); // (Include a full table of contents in the coversheet)
			DrawingsTableLabel.Text = Localizer.GetString("albl_Generate_Drawings_Table"); // Generate Drawings Table
			DrawingsTableHintLabel.Text = Localizer.GetString("albl__Include_a_table_of_drawing_details_in_the_coversheet_etc"); // (Include a table of drawing details in the coversheet)

			// Set fields
			_packagingLogic = packagingLogic;
			_package = package;
			// The same settings object is updated and saved in the Next handler.
			_settings = packagingLogic.Settings;

			if (_settings.PurposeList != null && _settings.PurposeList.Count > 0)
				PurposeCombo.Items.AddRange(_settings.PurposeList.ToArray());

			if (_settings.CreatedByList != null && _settings.CreatedByList.Count > 0)
				CreatedByCombo.Items.AddRange(_settings.CreatedByList.ToArray());

			if (_package.SourcePackage != null)
			{
				RecipientsTextBox.Text = _package.SourcePackage.Recipients;
				CreatedByCombo.Text = _package.SourcePackage.CreatedBy;
				PurposeCombo.Text = _package.SourcePackage.Purpose;
				NotesTextBox.Text = _package.SourcePackage.Notes;
				ResponseReqdCheckBox.Checked = _package.SourcePackage.ResponseReqd;
				ContentsTableCheckBox.Checked = _package.SourcePackage.GenerateContentsTable;
				DrawingsTableCheckBox.Checked = _package.SourcePackage.GenerateDrawingsTable;

				// Tomorrow is both the fallback date and the normal earliest selectable date.
				DateTime defaultRespReqByDate = DateTime.Today.AddDays(1);
			
				// DateTime.MinValue means no date was set; the Next handler writes the same value
				// back when no date is chosen.
				if (_package.SourcePackage.ResponseReqdByDate != DateTime.MinValue)
				{
					ResponseReqdByDate.Value = _package.SourcePackage.ResponseReqdByDate;
					ResponseReqdByDate.Checked = true;
				}
				else
				{
					ResponseReqdByDate.Value = defaultRespReqByDate;
					ResponseReqdByDate.Checked = false;
				}

				// MinDate is the earlier of the loaded date and tomorrow, so a saved date already
				// in the past still fits the range. A date next week gives a MinDate of tomorrow.
				ResponseReqdByDate.MinDate = ResponseReqdByDate.Value < defaultRespReqByDate ? ResponseReqdByDate.Value : defaultRespReqByDate;
				ResponseReqdByDate.Enabled = ResponseReqdCheckBox.Checked;
			}
			else
			{
				ResponseReqdByDate.Value = DateTime.Today.AddDays(1);
				// With MinDate set to tomorrow, today and earlier dates cannot be picked.
				ResponseReqdByDate.MinDate = ResponseReqdByDate.Value;
				ResponseReqdByDate.Enabled = false;
			}
		}

		private void TransmittalDetailsPage_SetActive(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Runs each time the page becomes active, so Back and Next are enabled whenever it is
			// shown.
			SetWizardButtons(WizardButtons.Back | WizardButtons.Next);
		}

		private void ResponseReqdCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (!ResponseReqdCheckBox.Checked)
			{
				// Clears the picker's own checkbox so a date chosen earlier is not kept once a
				// response is no longer required.
				ResponseReqdByDate.Checked = false;
			}

			ResponseReqdByDate.Enabled = ResponseReqdCheckBox.Checked;
		}

		private void TransmittalDetailsPage_WizardNext(object sender, WizardPageEventArgs e)
		{
			_package.Recipients = RecipientsTextBox.Text;
			_package.CreatedBy = CreatedByCombo.Text;
			_package.Purpose = PurposeCombo.Text;
			_package.Notes = NotesTextBox.Text;
			_package.ResponseReqd = ResponseReqdCheckBox.Checked;
			_package.GenerateContentsTable = ContentsTableCheckBox.Checked;
			_package.GenerateDrawingsTable = DrawingsTableCheckBox.Checked;

			// A date is stored only when the picker is enabled and its own checkbox is ticked; in
			// every other case the MinValue marker is stored.
			if (ResponseReqdByDate.Enabled && ResponseReqdByDate.Checked)
				_package.ResponseReqdByDate = ResponseReqdByDate.Value;
			else
				_package.ResponseReqdByDate = DateTime.MinValue;

			
			bool purposeChanged = _settings.AddPurpose(_package.Purpose);
			bool createdByChanged = _settings.AddCreatedBy(_package.CreatedBy);
			bool contactsChanged = _settings.AddContacts(_package.Recipients); 

			// Settings are written only when at least one of the three calls returned true, not on
			// every Next.
			if (purposeChanged || createdByChanged || contactsChanged)
				_packagingLogic.SaveSettings(_settings);
		}

		private void ContactsButton_Click(object sender, EventArgs e)
		{
			ContactsForm form = new ContactsForm(_packagingLogic);

			if (form.ShowDialog(this) == DialogResult.OK)
			{
				// The "; " separator is added only when text is already present, so the first
				// address has no leading separator.
				if (!String.IsNullOrEmpty(RecipientsTextBox.Text))
					RecipientsTextBox.Text += "; ";

				RecipientsTextBox.Text += form.SelectedEmailAddresses;
			}
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
			form.Dispose();
		}
	}
}
