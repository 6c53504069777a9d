using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace PackagingTool
{
    /// <summary>
    /// Shows the tool's name and version.
    /// </summary>
    public class AboutForm : Form
    {
        public AboutForm()
        {
            Text = Localizer.GetString("albl_About");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 130);

            PictureBox picture = new PictureBox { Location = new Point(12, 12), Size = new Size(48, 48), SizeMode = PictureBoxSizeMode.Zoom, Image = Properties.Resources.Package };
            Label nameLabel = new Label { Location = new Point(72, 14), Size = new Size(236, 22), Font = new Font(Font.FontFamily, 12f, FontStyle.Bold), Text = Localizer.GetString("albl_Packaging_Tool") };
            Label versionLabel = new Label { Name = "VersionLabel", Location = new Point(72, 42), Size = new Size(236, 20), Text = Localizer.GetString("albl_Version") + " " + Assembly.GetExecutingAssembly().GetName().Version };
            Button okButton = new Button { Location = new Point(228, 94), Size = new Size(80, 25), Text = Localizer.GetString("albl_OK"), DialogResult = DialogResult.OK };
            Controls.AddRange(new Control[] { picture, nameLabel, versionLabel, okButton });
            AcceptButton = CancelButton = okButton;
        }
    }
}
