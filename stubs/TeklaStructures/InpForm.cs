// Stand-in for the host program (see stubs/README.md): a plain WinForms dialog generated from an
// inline .inp definition, one labelled field per attribute(...); labels come from the .ail files
// beside the plug-in.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Tekla.Structures.Dialog;

namespace TeklaStructures
{
    public static class InpForm
    {
        public class Attribute
        {
            public string Name, Label, Type, Default;
            public List<string> Options = new List<string>();
        }

        public static List<Attribute> Parse(string inp)
        {
            var list = new List<Attribute>();
            foreach (Match m in Regex.Matches(inp, @"attribute\(\s*""([^""]*)""\s*,\s*""([^""]*)""\s*,\s*(\w+)[^)]*\)\s*\{(.*?)\}", RegexOptions.Singleline))
            {
                var a = new Attribute { Name = m.Groups[1].Value, Label = m.Groups[2].Value, Type = m.Groups[3].Value };
                foreach (Match v in Regex.Matches(m.Groups[4].Value, @"value\(\s*""([^""]*)""\s*,\s*(\d+)\s*\)"))
                {
                    a.Options.Add(v.Groups[1].Value);
                    if (v.Groups[2].Value == "1")
                        a.Default = a.Type == "option" ? (a.Options.Count - 1).ToString() : v.Groups[1].Value;
                }
                list.Add(a);
            }
            return list;
        }

        /// <summary>Builds the dialog with the given values; null when it is not accepted.</summary>
        public static Form Build(string inp, Dictionary<string, string> values, string folder, out Func<Dictionary<string, string>> read)
        {
            var texts = new Localization();
            foreach (string ail in Directory.GetFiles(folder, "*.ail")) texts.LoadAilFile(ail);
            Match title = Regex.Match(inp, @"plugin\(\s*\d+\s*,\s*""([^""]*)""");
            var form = new Form { Text = texts.GetText(title.Success ? title.Groups[1].Value : ""), AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
            var table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill, Padding = new Padding(8) };
            foreach (Match p in Regex.Matches(inp, @"picture\(\s*""([^""]*)"""))
            {
                string file = Path.Combine(folder, p.Groups[1].Value.Replace('\\', Path.DirectorySeparatorChar) + ".bmp");
                if (File.Exists(file)) table.Controls.Add(new PictureBox { Image = Image.FromFile(file), SizeMode = PictureBoxSizeMode.AutoSize }, 0, table.RowCount++);
            }
            var fields = new Dictionary<string, Control>();
            foreach (Attribute a in Parse(inp))
            {
                values.TryGetValue(a.Name, out string v);
                Control field;
                if (a.Type == "option")
                {
                    var box = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
                    box.Items.AddRange(a.Options.Select(texts.GetText).ToArray());
                    if (int.TryParse(v, out int index) && index >= 0 && index < box.Items.Count) box.SelectedIndex = index;
                    field = box;
                }
                else field = new TextBox { Text = v ?? "", Width = 200 };
                field.Name = a.Name;
                fields[a.Name] = field;
                table.Controls.Add(new Label { Text = a.Label.Length > 0 ? texts.GetText(a.Label) : a.Name, AutoSize = true, Anchor = AnchorStyles.Left }, 0, table.RowCount);
                table.Controls.Add(field, 1, table.RowCount++);
            }
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            table.Controls.Add(ok, 0, table.RowCount);
            table.Controls.Add(cancel, 1, table.RowCount++);
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            form.Controls.Add(table);
            read = () =>
            {
                var result = new Dictionary<string, string>(values);
                foreach (var f in fields)
                    result[f.Key] = f.Value is ComboBox c ? c.SelectedIndex.ToString() : f.Value.Text;
                return result;
            };
            return form;
        }

        public static Dictionary<string, string> Show(string inp, Dictionary<string, string> values, string folder)
        {
            using (Form form = Build(inp, values, folder, out var read))
                return form.ShowDialog() == DialogResult.OK ? read() : null;
        }
    }
}
