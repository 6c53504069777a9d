// Stand-in for the Wizard.UI library: a page of a WizardSheet. The sheet raises SetActive when
// the page is shown, WizardNext/WizardBack when Next/Back is pressed, WizardFinish on Finish and
// QueryCancel on Cancel; the page sets the sheet's buttons.
using System.ComponentModel;
using System.Windows.Forms;

namespace Wizard.UI
{
    public class WizardPage : UserControl
    {
        public event CancelEventHandler SetActive;
        public event WizardPageEventHandler WizardNext;
        public event WizardPageEventHandler WizardBack;
        public event CancelEventHandler WizardFinish;
        public event CancelEventHandler QueryCancel;

        WizardSheet Sheet => FindForm() as WizardSheet;

        protected void SetWizardButtons(WizardButtons buttons) => Sheet?.SetWizardButtons(buttons);

        protected void EnableCancelButton(bool enable) => Sheet?.EnableCancelButton(enable);

        internal void OnSetActive(CancelEventArgs e) => SetActive?.Invoke(this, e);
        internal void OnWizardNext(WizardPageEventArgs e) => WizardNext?.Invoke(this, e);
        internal void OnWizardBack(WizardPageEventArgs e) => WizardBack?.Invoke(this, e);
        internal void OnWizardFinish(CancelEventArgs e) => WizardFinish?.Invoke(this, e);
        internal void OnQueryCancel(CancelEventArgs e) => QueryCancel?.Invoke(this, e);
    }
}
