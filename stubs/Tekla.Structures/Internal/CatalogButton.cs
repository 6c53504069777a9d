// Stand-in for the host (see stubs/README.md): the button behind the catalog controls. A click
// raises SelectClicked (the dialog sets the current value), shows the catalog's names in a list
// with that value chosen, and on OK takes the chosen name and raises SelectionDone.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Tekla.Structures.Internal
{
    public abstract class CatalogButton : Button
    {
        public event EventHandler SelectClicked, SelectionDone;

        protected virtual string Selected { get; set; } = "";

        /// <summary>The first word of each line of the stand-in's catalog/&lt;file&gt;.</summary>
        protected internal static List<string> Names(string file)
        {
            string path = Path.Combine(Path.GetDirectoryName(new Uri(typeof(CatalogButton).Assembly.CodeBase).LocalPath), "catalog", file);
            if (!File.Exists(path)) return new List<string>();
            return File.ReadAllLines(path).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#"))
                .Select(l => l.Split(' ', '\t')[0]).ToList();
        }

        protected abstract List<string> CatalogNames();

        protected CatalogButton() { Text = "Select..."; AutoSize = true; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            SelectClicked?.Invoke(this, e);
            using (var form = new Form { Text = Text, Width = 260, Height = 320, StartPosition = FormStartPosition.CenterParent })
            {
                var list = new ListBox { Dock = DockStyle.Fill };
                list.Items.AddRange(CatalogNames().ToArray<object>());
                list.SelectedItem = Selected;
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                list.DoubleClick += (s, a) => form.DialogResult = DialogResult.OK;
                form.Controls.Add(list);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                if (form.ShowDialog(FindForm()) != DialogResult.OK || list.SelectedItem == null) return;
                Selected = (string)list.SelectedItem;
            }
            SelectionDone?.Invoke(this, e);
        }
    }
}
