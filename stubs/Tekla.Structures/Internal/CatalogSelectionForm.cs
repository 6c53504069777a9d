// Stand-in for the host (see stubs/README.md): the catalog's selection window behind
// MaterialSelectionForm and ProfileSelectionForm: the names in a list, the given one chosen; OK
// closes with DialogResult.OK and keeps the chosen name.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Tekla.Structures.Internal
{
    public class CatalogSelectionForm : Form
    {
        readonly ListBox list = new ListBox { Dock = DockStyle.Fill };

        protected CatalogSelectionForm(string title, IEnumerable<string> names, string selected)
        {
            Text = title;
            Width = 260;
            Height = 320;
            StartPosition = FormStartPosition.CenterParent;
            list.Items.AddRange(names.ToArray<object>());
            list.SelectedItem = selected;
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            list.DoubleClick += (s, a) => DialogResult = DialogResult.OK;
            Controls.Add(list);
            Controls.Add(ok);
            AcceptButton = ok;
        }

        /// <summary>The chosen name; the starting one when none is chosen.</summary>
        protected string Selected => (string)list.SelectedItem ?? "";
    }
}
