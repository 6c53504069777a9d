using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Tekla.Structures;
using Tekla.Structures.Dialog;
using Tekla.Structures.Dialog.UIControls;
using Tekla.Structures.Plugins;

namespace RebarGroupMarking
{
    /// <summary>
    /// The plug-in's dialog: a tab page for each group of StructuresData attributes (geometry, the
    /// three marks, lines, bars), one labelled box for each attribute, bound by its name.
    /// The mark items boxes take a pull-out picture (PulloutDialog) as the item "8.settings",
    /// joined to the others by ";;;".
    /// </summary>
    public class RebarGroupMarkingForm : PluginFormBase
    {
        private const string ItemSeparator = ";;;";
        private const int PulloutPictureCode = 8;

        public RebarGroupMarkingForm()
        {
            string path = string.Empty;
            TeklaStructuresSettings.GetAdvancedOption("XSDATADIR", ref path);
            Localization.LoadFile(Path.Combine(path, "environments\\common\\extensions\\RebarGroupMarking\\RebarGroupMarking.ail"));
            InitializeComponent();
            Localization.Localize(this);
        }

        private void InitializeComponent()
        {
            // The tab pages of StructuresData, each starting at its first attribute.
            string[][] pages = { new[] { "MarkMainType", "albl_Geometry" }, new[] { "textMark1", "albl_Mark_1" }, new[] { "textMark2", "albl_Mark_2" },
                new[] { "textMark3", "albl_Mark_3" }, new[] { "lineType", "albl_Lines" }, new[] { "symbolFile", "albl_Rebars" } };
            TabControl tabs = new TabControl { Dock = DockStyle.Fill };
            TableLayoutPanel page = null;
            foreach (FieldInfo field in typeof(StructuresData).GetFields())
            {
                string name = field.GetCustomAttribute<StructuresFieldAttribute>().AttributeName;
                string[] pageStart = pages.FirstOrDefault(p => p[0] == name);
                if (pageStart != null)
                {
                    page = new TableLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, ColumnCount = 2 };
                    TabPage tabPage = new TabPage(pageStart[1]);
                    tabPage.Controls.Add(page);
                    tabs.TabPages.Add(tabPage);
                }
                TextBox box = new TextBox { Name = name, Width = 160 };
                structuresExtender.SetAttributeName(box, name);
                structuresExtender.SetAttributeTypeName(box, field.FieldType == typeof(string) ? "String" : field.FieldType == typeof(int) ? "Integer" : "Distance");
                page.Controls.Add(new Label { Text = "albl_" + name, AutoSize = true, MaximumSize = new System.Drawing.Size(300, 0) });
                if (name.StartsWith("mark") && name.EndsWith("Items"))
                {
                    Button button = new Button { Text = "albl_Pullout_picture", AutoSize = true };
                    button.Click += (s, e) => AddPulloutPicture(box);
                    FlowLayoutPanel row = new FlowLayoutPanel { AutoSize = true };
                    row.Controls.Add(box);
                    row.Controls.Add(button);
                    page.Controls.Add(row);
                }
                else
                {
                    page.Controls.Add(box);
                }
            }
            OkApplyModifyGetOnOffCancel okApplyModifyGetOnOffCancel = new OkApplyModifyGetOnOffCancel { Dock = DockStyle.Bottom, Height = 32 };
            okApplyModifyGetOnOffCancel.OkClicked += (s, e) => { Apply(); Close(); };
            okApplyModifyGetOnOffCancel.ApplyClicked += (s, e) => Apply();
            okApplyModifyGetOnOffCancel.ModifyClicked += (s, e) => Modify();
            okApplyModifyGetOnOffCancel.GetClicked += (s, e) => Get();
            okApplyModifyGetOnOffCancel.OnOffClicked += (s, e) => ToggleSelection();
            okApplyModifyGetOnOffCancel.CancelClicked += (s, e) => Close();
            Controls.Add(tabs);
            Controls.Add(okApplyModifyGetOnOffCancel);
            ClientSize = new System.Drawing.Size(560, 640);
            Text = "albl_RebarGroupMarking";
        }

        /// <summary>Adds the pull-out picture item the dialog sets up; Cancel adds nothing.</summary>
        private void AddPulloutPicture(TextBox itemsBox)
        {
            PulloutDialog pulloutDialog = new PulloutDialog(this, Localization);
            if (pulloutDialog.ShowDialog(this) == DialogResult.OK)
            {
                string item = PulloutPictureCode + pulloutDialog.GetText();
                SetAttributeValue(itemsBox, string.Join(ItemSeparator, new[] { itemsBox.Text, item }.Where(t => t != string.Empty)));
            }
        }
    }
}
