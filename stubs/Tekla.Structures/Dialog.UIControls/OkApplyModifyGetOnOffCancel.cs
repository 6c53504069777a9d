// Stand-in for the host API (see stubs/README.md): the row of standard dialog buttons; each
// button raises its event, the dialog decides what it does.
using System;
using System.Windows.Forms;

namespace Tekla.Structures.Dialog.UIControls
{
    public class OkApplyModifyGetOnOffCancel : UserControl
    {
        public event EventHandler OkClicked, ApplyClicked, ModifyClicked, GetClicked, OnOffClicked, CancelClicked;

        public OkApplyModifyGetOnOffCancel()
        {
            var row = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
            Add(row, "OK", e => OkClicked?.Invoke(this, e));
            Add(row, "Apply", e => ApplyClicked?.Invoke(this, e));
            Add(row, "Modify", e => ModifyClicked?.Invoke(this, e));
            Add(row, "Get", e => GetClicked?.Invoke(this, e));
            Add(row, "On/Off", e => OnOffClicked?.Invoke(this, e));
            Add(row, "Cancel", e => CancelClicked?.Invoke(this, e));
            Controls.Add(row);
        }

        static void Add(FlowLayoutPanel row, string text, Action<EventArgs> click)
        {
            var button = new Button { Text = text, Name = text, AutoSize = true };
            button.Click += (s, e) => click(e);
            row.Controls.Add(button);
        }
    }
}
