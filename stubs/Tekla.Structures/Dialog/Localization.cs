// Stand-in for the host API (see stubs/README.md): texts of a localization (.ail) file. The file
// has a section per language ("[enu]") and key=text lines. A key that the loaded files lack is looked
// up in the host's message files (the .ail and .xml files in the XS_MESSAGES folder and below);
// GetText gives the key itself when none has a text for it.
using System;
using System.Collections.Generic;
using System.IO;

namespace Tekla.Structures.Dialog
{
    public class Localization
    {
        readonly Dictionary<string, Dictionary<string, string>> languages =
            new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

        public string Language { get; set; } = "enu";

        public Localization() { }
        public Localization(string file, string language) { Language = language; LoadAilFile(file); }

        /// <summary>Loads a .ail file; a file that does not exist adds nothing.</summary>
        public void LoadFile(string file) { if (File.Exists(file)) LoadAilFile(file); }

        /// <summary>Replaces the text of the control and of all controls inside it (text boxes aside), a combo box's text items, a grid's column headers and a menu's items, by their translation.</summary>
        public void Localize(System.Windows.Forms.Control control)
        {
            if (!(control is System.Windows.Forms.TextBoxBase) && !string.IsNullOrEmpty(control.Text)) control.Text = GetText(control.Text);
            if (control is System.Windows.Forms.ComboBox combo)
                for (int i = 0; i < combo.Items.Count; i++)
                    if (combo.Items[i] is string item) combo.Items[i] = GetText(item);
            if (control is System.Windows.Forms.DataGridView grid)
                foreach (System.Windows.Forms.DataGridViewColumn column in grid.Columns) column.HeaderText = GetText(column.HeaderText);
            if (control is System.Windows.Forms.ToolStrip strip) Localize(strip.Items);
            foreach (System.Windows.Forms.Control inner in control.Controls) Localize(inner);
        }

        /// <summary>Menu and status items, with their drop-down items.</summary>
        void Localize(System.Windows.Forms.ToolStripItemCollection items)
        {
            foreach (System.Windows.Forms.ToolStripItem item in items)
            {
                if (!string.IsNullOrEmpty(item.Text)) item.Text = GetText(item.Text);
                if (item is System.Windows.Forms.ToolStripDropDownItem menu) Localize(menu.DropDownItems);
            }
        }

        /// <summary>Replaces the tooltip of the control, and of all controls inside it, by its translation.</summary>
        public void LocalizeToolTip(System.Windows.Forms.Control control, System.Windows.Forms.ToolTip toolTip)
        {
            string tip = toolTip.GetToolTip(control);
            if (!string.IsNullOrEmpty(tip)) toolTip.SetToolTip(control, GetText(tip));
            foreach (System.Windows.Forms.Control inner in control.Controls) LocalizeToolTip(inner, toolTip);
        }

        public void LoadAilFile(string file)
        {
            Dictionary<string, string> section = null;
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    string name = line.Substring(1, line.Length - 2).Trim();
                    if (!languages.TryGetValue(name, out section)) languages[name] = section = new Dictionary<string, string>();
                    continue;
                }
                int eq = line.IndexOf('=');
                if (eq <= 0) continue;
                if (section == null) languages["enu"] = section = new Dictionary<string, string>();
                string text = line.Substring(eq + 1).Trim();
                // A text in quotes keeps its spaces at either end.
                if (text.Length > 1 && text[0] == '"' && text[text.Length - 1] == '"') text = text.Substring(1, text.Length - 2);
                section[line.Substring(0, eq).Trim()] = text;
            }
        }

        public string GetText(string key) => key == null ? null : Find(key, Language) ?? HostMessages().Find(key, Language) ?? key;

        string Find(string key, string language)
        {
            if (languages.TryGetValue(language ?? "", out var texts) && texts.TryGetValue(key, out string text)) return text;
            foreach (var other in languages.Values)
                if (other.TryGetValue(key, out text)) return text;
            return null;
        }

        /// <summary>The host's message files: the .ail and .xml files in the open model's XS_MESSAGES folder and below, read once a folder.</summary>
        static Localization hostMessages = new Localization();
        static string hostMessagesFolder;

        static Localization HostMessages()
        {
            string folder = ModelFolder.Option("XS_MESSAGES");
            if (folder == hostMessagesFolder) return hostMessages;
            var messages = new Localization();
            if (Directory.Exists(folder))
                foreach (string file in Directory.GetFiles(folder, "*.*", SearchOption.AllDirectories))
                    if (file.EndsWith(".ail", StringComparison.OrdinalIgnoreCase) || file.EndsWith(".xml", StringComparison.OrdinalIgnoreCase)) messages.LoadAilFile(file);
            hostMessages = messages;
            hostMessagesFolder = folder;
            return messages;
        }
    }
}
