// Stand-in for the host API (see stubs/README.md): a small window with a progress bar (0 to 100)
// and a message. It may be updated and closed from a worker thread.
using System;
using System.Windows.Forms;

namespace Tekla.Structures.Dialog
{
    public class TeklaProgressBar : Form
    {
        readonly ProgressBar bar = new ProgressBar { Dock = DockStyle.Bottom, Maximum = 100 };
        int value;

        public TeklaProgressBar(string message)
        {
            Text = message;
            Width = 320;
            Height = 80;
            Controls.Add(new Label { Text = message, Dock = DockStyle.Fill });
            Controls.Add(bar);
        }

        public int Value
        {
            get => value;
            set
            {
                this.value = Math.Max(0, Math.Min(100, value));
                if (!IsHandleCreated) bar.Value = this.value;
                else BeginInvoke((Action)(() => bar.Value = this.value));
            }
        }

        public new void Close()
        {
            if (InvokeRequired) BeginInvoke((Action)base.Close);
            else base.Close();
        }
    }
}
