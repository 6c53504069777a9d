// Stand-in for the Wizard.UI library: the arguments of WizardNext and WizardBack. A handler may
// cancel the move or name the page (by its Name) to go to; null goes to the page beside it.
using System.ComponentModel;

namespace Wizard.UI
{
    public class WizardPageEventArgs : CancelEventArgs
    {
        public string NewPage { get; set; }
    }

    public delegate void WizardPageEventHandler(object sender, WizardPageEventArgs e);
}
