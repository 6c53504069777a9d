using System;
using System.Drawing;
using System.Windows.Forms;

namespace PackagingTool
{
    /// <summary>
    /// Shows a package's coversheet PDF in a browser control, as the package view previews files.
    /// </summary>
    public class ViewCoversheetForm : Form
    {
        public ViewCoversheetForm(String pdfPath)
        {
            Text = Localizer.GetString("albl_Coversheet") + " - " + pdfPath;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new Size(700, 800);

            WebBrowser browser = new WebBrowser { Dock = DockStyle.Fill, AllowWebBrowserDrop = false };
            Button closeButton = new Button { Dock = DockStyle.Bottom, Text = Localizer.GetString("albl_Close"), DialogResult = DialogResult.Cancel };
            Controls.Add(browser);
            Controls.Add(closeButton);
            CancelButton = closeButton;

            browser.Navigate(pdfPath);
        }
    }
}
