// Stand-in for the Wizard.UI library: an inner page of the wizard, with a banner (title and
// subtitle) across its top.
using System.Drawing;
using System.Windows.Forms;

namespace Wizard.UI
{
    public class InternalWizardPage : WizardPage
    {
        protected WizardBanner Banner = new WizardBanner();

        public InternalWizardPage()
        {
            Controls.Add(Banner);
        }
    }

    public class WizardBanner : Control
    {
        readonly Label title = new Label { Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold), Location = new Point(10, 8), AutoSize = true };
        readonly Label subtitle = new Label { Location = new Point(24, 30), AutoSize = true };

        public WizardBanner()
        {
            Dock = DockStyle.Top;
            Height = 64;
            BackColor = SystemColors.Window;
            Controls.Add(title);
            Controls.Add(subtitle);
        }

        public string Title { get => title.Text; set => title.Text = value; }

        public string Subtitle { get => subtitle.Text; set => subtitle.Text = value; }
    }
}
