// Stand-in for the Wizard.UI library: the buttons a page offers (SetWizardButtons).
using System;

namespace Wizard.UI
{
    [Flags]
    public enum WizardButtons
    {
        None = 0,
        Back = 1,
        Next = 2,
        Finish = 4
    }
}
