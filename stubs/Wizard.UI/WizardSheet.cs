// Stand-in for the Wizard.UI library: the wizard's form. It shows one page at a time from Pages,
// starting with the first, and moves between them with Back and Next (to the page the handler
// names, else the one beside it); Finish closes it with OK, Cancel (unless QueryCancel cancels)
// with Cancel.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Wizard.UI
{
    public class WizardSheet : Form
    {
        protected Button backButton = new Button { Name = "backButton", Text = "< Back" };
        protected Button nextButton = new Button { Name = "nextButton", Text = "Next >" };
        protected Button finishButton = new Button { Name = "finishButton", Text = "Finish", Visible = false };
        protected Button cancelButton = new Button { Name = "cancelButton", Text = "Cancel" };

        readonly Panel pagePanel = new Panel { Dock = DockStyle.Fill };
        readonly FlowLayoutPanel buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(6) };
        readonly Stack<WizardPage> history = new Stack<WizardPage>();
        WizardPage current;

        public WizardSheet()
        {
            buttonPanel.Controls.AddRange(new Control[] { cancelButton, finishButton, nextButton, backButton });
            Controls.Add(pagePanel);
            Controls.Add(buttonPanel);
            backButton.Click += (s, e) => Move(false);
            nextButton.Click += (s, e) => Move(true);
            finishButton.Click += (s, e) => Finish();
            cancelButton.Click += (s, e) => Close();
        }

        public IList<WizardPage> Pages { get; } = new List<WizardPage>();

        protected override void OnLoad(System.EventArgs e)
        {
            Size largest = new Size(Pages.Max(p => p.Width), Pages.Max(p => p.Height));
            ClientSize = new Size(largest.Width, largest.Height + buttonPanel.Height);
            base.OnLoad(e);
            ShowPage(Pages[0]);
        }

        void ShowPage(WizardPage page)
        {
            if (current != null) pagePanel.Controls.Remove(current);
            current = page;
            page.Dock = DockStyle.Fill;
            pagePanel.Controls.Add(page);
            page.OnSetActive(new CancelEventArgs());
        }

        void Move(bool forward)
        {
            var e = new WizardPageEventArgs();
            if (forward) current.OnWizardNext(e); else current.OnWizardBack(e);
            if (e.Cancel) return;
            WizardPage target = e.NewPage != null ? Pages.First(p => p.Name == e.NewPage)
                : forward ? Pages.ElementAtOrDefault(Pages.IndexOf(current) + 1)
                : history.Count > 0 ? history.Peek() : Pages.ElementAtOrDefault(Pages.IndexOf(current) - 1);
            if (target == null) return;
            if (forward) history.Push(current);
            else if (history.Count > 0 && history.Peek() == target) history.Pop();
            ShowPage(target);
        }

        void Finish()
        {
            var e = new CancelEventArgs();
            current.OnWizardFinish(e);
            if (e.Cancel) return;
            DialogResult = DialogResult.OK;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK && current != null)
            {
                var query = new CancelEventArgs();
                current.OnQueryCancel(query);
                e.Cancel = query.Cancel;
                if (!e.Cancel) DialogResult = DialogResult.Cancel;
            }
            base.OnFormClosing(e);
        }

        internal void SetWizardButtons(WizardButtons buttons)
        {
            backButton.Enabled = (buttons & WizardButtons.Back) != 0;
            nextButton.Enabled = (buttons & WizardButtons.Next) != 0;
            finishButton.Visible = (buttons & WizardButtons.Finish) != 0;
            nextButton.Visible = !finishButton.Visible;
        }

        internal void EnableCancelButton(bool enable) => cancelButton.Enabled = enable;
    }
}
