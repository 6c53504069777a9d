/*
 * Edits the coversheet sender address and can clear the Created By and Purpose history. The Clear
 * button only disables itself. The lists are emptied when Save is clicked, and only if that button
 * is disabled, so cancelling the dialog keeps the history. Save always writes the address and then
 * saves the settings.
 */
using System;
using System.Windows.Forms;

namespace PackagingTool
{
    public partial class SettingsForm : Form
    {
        private PackagingBusinessLogic _packagingLogic;
        private PackagingSettings _settings;

        public SettingsForm(PackagingBusinessLogic packagingLogic)
        {
            InitializeComponent();

            SaveButton.Text = Localizer.GetString("albl_Save");
            CancelButton1.Text = Localizer.GetString("albl_Cancel");
            AddressGroupBox.Text = Localizer.GetString("albl_Address_For_Coversheet");
            ClearGroupBox.Text = Localizer.GetString("albl_Clear_History");
            AddressLabel.Text = Localizer.GetString("albl_Enter_the_company_name__address_and_tel_fax_details_you_wish_to_appear_on_package_coversheets_");
            ClearLabel.Text = Localizer.GetString("albl_As_you_create_packages__details_you_enter__in_for_example_the__Created_By_etc");
            ClearButton.Text = Localizer.GetString("albl_Clear");

            this.Text = Localizer.GetString("albl_Packaging_Tool_Settings");

            _packagingLogic = packagingLogic;
            _settings = packagingLogic.Settings;

            AddressTextBox.Text = _settings.SenderAddress;
        }

        /// <summary>
        /// The disabled state is the only record of the request, and SaveButton_Click reads it.
        /// </summary>
        private void ClearButton_Click(object sender, EventArgs e)
        {
            ClearButton.Enabled = false;
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            _settings.SenderAddress = AddressTextBox.Text;

            if (!ClearButton.Enabled)
            {
                _settings.CreatedByList.Clear();
                _settings.PurposeList.Clear();
            }

            // Saving happens on every Save click, even when nothing changed.
            _packagingLogic.SaveSettings(_settings);
        }
    }
}
