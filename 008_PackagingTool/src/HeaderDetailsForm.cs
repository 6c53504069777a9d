using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace PackagingTool
{
    /// <summary>
    /// Lists the header details of the package held in the row's Tag: each plain value of the
    /// PackageDetails, one line each, read-only.
    /// </summary>
    public class HeaderDetailsForm : Form
    {
        public HeaderDetailsForm(DataGridViewRow packageRow)
        {
            PackageDetails package = (PackageDetails)packageRow.Tag;

            Text = Localizer.GetString("albl_Header_Details") + " - " + package.PackageName;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new Size(560, 420);

            ListView detailsListView = new ListView { Name = "DetailsListView", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HeaderStyle = ColumnHeaderStyle.Nonclickable };
            detailsListView.Columns.Add(Localizer.GetString("albl_Name"), 180);
            detailsListView.Columns.Add(Localizer.GetString("albl_Value"), 360);
            foreach (PropertyInfo property in typeof(PackageDetails).GetProperties())
            {
                // Lists and other objects are shown in the package view itself; only plain values
                // are listed here.
                if (property.GetIndexParameters().Length > 0 || (typeof(IEnumerable).IsAssignableFrom(property.PropertyType) && property.PropertyType != typeof(String)))
                    continue;
                if (!property.PropertyType.IsValueType && property.PropertyType != typeof(String))
                    continue;

                object value = property.GetValue(package, null);
                detailsListView.Items.Add(new ListViewItem(new String[] { property.Name, value is DateTime && (DateTime)value == DateTime.MinValue ? "--" : Convert.ToString(value) }));
            }

            Button closeButton = new Button { Dock = DockStyle.Bottom, Text = Localizer.GetString("albl_Close"), DialogResult = DialogResult.Cancel };
            Controls.Add(detailsListView);
            Controls.Add(closeButton);
            CancelButton = closeButton;
        }
    }
}
