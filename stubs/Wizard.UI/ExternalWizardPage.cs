// Stand-in for the Wizard.UI library: the first or last page of the wizard, with a picture
// (the sidebar) down its left side.
using System.Windows.Forms;

namespace Wizard.UI
{
    public class ExternalWizardPage : WizardPage
    {
        protected Panel Sidebar = new Panel { Dock = DockStyle.Left, Width = 165, BackgroundImageLayout = ImageLayout.Stretch };

        public ExternalWizardPage()
        {
            Controls.Add(Sidebar);
        }
    }
}
