// Stand-in for the host API (see stubs/README.md): the save/load bar of a dialog. It saves the
// dialog's bound values to, and loads them from, attributes/<dialog>.<set name> in the model
// folder (name=value lines; "standard" is the set the host starts from). Help opens nothing.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Tekla.Structures.Dialog.UIControls
{
    public class SaveLoad : UserControl
    {
        public enum HelpFileTypeEnum { Default, General, CommandHelpFile }

        public HelpFileTypeEnum HelpFileType { get; set; }
        public string HelpUrl { get; set; } = "";
        public string HelpKeyword { get; set; } = "";
        public string UserDefinedHelpFilePath { get; set; } = "";
        public string SaveAsText { get => saveAs.Text; set => saveAs.Text = value; }

        /// <summary>The name of the set chosen to load.</summary>
        public string SaveLoadText { get => sets.Text; set => sets.Text = value; }

        /// <summary>Raised after a set has been loaded into the dialog.</summary>
        public event EventHandler AttributesLoaded;

        /// <summary>Raised when a set is about to be saved (before the dialog's values are read).</summary>
        public event EventHandler AttributesSaveClicked;

        readonly ComboBox sets = new ComboBox { Width = 150 };
        readonly TextBox saveAs = new TextBox { Width = 150 };

        public SaveLoad()
        {
            var row = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
            var save = new Button { Text = "Save", AutoSize = true };
            var load = new Button { Text = "Load", AutoSize = true };
            var saveAsButton = new Button { Text = "Save as", AutoSize = true };
            save.Click += (s, e) => SaveSet(sets.Text);
            load.Click += (s, e) => LoadSet(sets.Text);
            saveAsButton.Click += (s, e) => SaveSet(saveAs.Text);
            sets.DropDown += (s, e) => ListSets();
            row.Controls.AddRange(new Control[] { save, load, sets, saveAsButton, saveAs });
            Controls.Add(row);
        }

        FormBase Dialog => FindForm() as FormBase;

        string File(string set) => ModelFolder.AttributesFolder == null || Dialog == null || string.IsNullOrWhiteSpace(set) ? null
            : Path.Combine(ModelFolder.AttributesFolder, Dialog.AttributeFileName + "." + set.Trim());

        void ListSets()
        {
            sets.Items.Clear();
            string any = File("x");
            if (any != null && Directory.Exists(ModelFolder.AttributesFolder))
                sets.Items.AddRange(Directory.GetFiles(ModelFolder.AttributesFolder, Dialog.AttributeFileName + ".*")
                    .Select(f => Path.GetExtension(f).TrimStart('.')).ToArray<object>());
        }

        /// <summary>Saves the dialog's values as the named set; false without a model folder or name.</summary>
        public bool SaveSet(string set)
        {
            string file = File(set);
            if (file == null) return false;
            AttributesSaveClicked?.Invoke(this, EventArgs.Empty);
            Dialog.SaveValues(file);
            sets.Text = set.Trim();
            return true;
        }

        /// <summary>Loads the named set into the dialog; false when it does not exist. (Not "Load": that is the control's Load event.)</summary>
        public bool LoadSet(string set)
        {
            string file = File(set);
            if (file == null || !System.IO.File.Exists(file)) return false;
            Dialog.LoadValues(file);
            AttributesLoaded?.Invoke(this, EventArgs.Empty);
            return true;
        }
    }
}
