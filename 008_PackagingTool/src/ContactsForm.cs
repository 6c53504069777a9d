using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PackagingTool
{
    /// <summary>
    /// Edits the saved contacts (name, description, individual or distribution list, e-mail
    /// addresses). OK saves the list to the settings file, and SelectedEmailAddresses then holds
    /// the addresses of the contacts ticked in the Select column, separated by "; ".
    /// </summary>
    public class ContactsForm : Form
    {
        private PackagingBusinessLogic _packagingLogic;
        private DataGridView ContactsGrid;

        public ContactsForm(PackagingBusinessLogic packagingLogic)
        {
            _packagingLogic = packagingLogic;
            SelectedEmailAddresses = String.Empty;

            Text = Localizer.GetString("albl_Contacts");
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new Size(640, 320);

            ContactsGrid = new DataGridView { Name = "ContactsGrid", Dock = DockStyle.Fill, AllowUserToAddRows = true, AllowUserToDeleteRows = true, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            ContactsGrid.Columns.Add(new DataGridViewCheckBoxColumn { Name = "SelectColumn", HeaderText = Localizer.GetString("albl_Select"), FillWeight = 30 });
            ContactsGrid.Columns.Add("NameColumn", Localizer.GetString("albl_Name"));
            ContactsGrid.Columns.Add("DescriptionColumn", Localizer.GetString("albl_Description"));
            DataGridViewComboBoxColumn typeColumn = new DataGridViewComboBoxColumn { Name = "TypeColumn", HeaderText = Localizer.GetString("albl_Type"), ValueType = typeof(ContactType) };
            typeColumn.Items.AddRange(ContactType.IndividualContact, ContactType.DistributionList);
            ContactsGrid.Columns.Add(typeColumn);
            ContactsGrid.Columns.Add("EmailAddressColumn", Localizer.GetString("albl_Email_Address"));

            foreach (PackagingContact contact in _packagingLogic.Settings.ContactList)
            {
                ContactsGrid.Rows.Add(false, contact.Name, contact.Description, contact.Type, contact.EmailAddress);
            }

            FlowLayoutPanel buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            Button cancelButton = new Button { Text = Localizer.GetString("albl_Cancel"), DialogResult = DialogResult.Cancel };
            Button okButton = new Button { Name = "OkButton", Text = Localizer.GetString("albl_OK") };
            okButton.Click += new EventHandler(OkButton_Click);
            buttonPanel.Controls.Add(cancelButton);
            buttonPanel.Controls.Add(okButton);
            Controls.Add(ContactsGrid);
            Controls.Add(buttonPanel);
            CancelButton = cancelButton;
        }

        public String SelectedEmailAddresses { get; private set; }

        private void OkButton_Click(object sender, EventArgs e)
        {
            ContactsGrid.EndEdit();

            List<PackagingContact> contacts = new List<PackagingContact>();
            List<String> selected = new List<String>();
            foreach (DataGridViewRow row in ContactsGrid.Rows)
            {
                if (row.IsNewRow)
                    continue;

                PackagingContact contact = new PackagingContact();
                contact.Name = Convert.ToString(row.Cells["NameColumn"].Value);
                contact.Description = Convert.ToString(row.Cells["DescriptionColumn"].Value);
                contact.Type = row.Cells["TypeColumn"].Value is ContactType ? (ContactType)row.Cells["TypeColumn"].Value : ContactType.IndividualContact;
                contact.EmailAddress = Convert.ToString(row.Cells["EmailAddressColumn"].Value);
                contacts.Add(contact);

                if (Convert.ToBoolean(row.Cells["SelectColumn"].Value) && !String.IsNullOrEmpty(contact.EmailAddress))
                    selected.Add(contact.EmailAddress);
            }

            _packagingLogic.Settings.ContactList = contacts;
            _packagingLogic.SaveSettings(_packagingLogic.Settings);
            SelectedEmailAddresses = String.Join("; ", selected.ToArray());

            DialogResult = DialogResult.OK;
        }
    }
}
