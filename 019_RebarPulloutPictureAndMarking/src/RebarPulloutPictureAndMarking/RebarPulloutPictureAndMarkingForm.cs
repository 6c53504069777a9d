using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Tekla.Structures;
using Tekla.Structures.Dialog;
using Tekla.Structures.Dialog.UIControls;
using Tekla.Structures.Plugins;

namespace RebarPulloutPictureAndMarking
{
    /// <summary>
    /// The plug-in's dialog: one labelled box for each StructuresData attribute, bound by its name.
    /// The mark items boxes take symbols (SymbolDialog) and user-defined attributes
    /// (UserDefinedDialog) as items "17.file.number" and "16.name", joined by ";;;".
    /// </summary>
    public class RebarPulloutPictureAndMarkingForm : PluginFormBase
    {
        private const string ItemSeparator = ";;;";
        private const int SymbolCode = 17;
        private const int UserDefinedCode = 16;

        public RebarPulloutPictureAndMarkingForm()
        {
            string path = string.Empty;
            TeklaStructuresSettings.GetAdvancedOption("XSDATADIR", ref path);
            Localization.LoadFile(Path.Combine(path, "environments\\common\\extensions\\RebarPulloutPictureAndMarking\\RebarPulloutPictureAndMarking.ail"));
            InitializeComponent();
            Localization.Localize(this);
        }

        private void InitializeComponent()
        {
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, ColumnCount = 3 };
            foreach (FieldInfo field in typeof(StructuresData).GetFields())
            {
                string name = field.GetCustomAttribute<StructuresFieldAttribute>().AttributeName;
                TextBox box = new TextBox { Name = name, Width = 160 };
                structuresExtender.SetAttributeName(box, name);
                structuresExtender.SetAttributeTypeName(box, field.FieldType == typeof(string) ? "String" : field.FieldType == typeof(int) ? "Integer" : "Distance");
                table.Controls.Add(new Label { Text = "albl_" + name, AutoSize = true, MaximumSize = new System.Drawing.Size(180, 0) });
                table.Controls.Add(box);
                if (name == "mark1Items" || name == "mark2Items")
                {
                    FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };
                    buttons.Controls.Add(ItemButton("albl_Symbol_define", box, SymbolCode));
                    buttons.Controls.Add(ItemButton("albl_User_defined", box, UserDefinedCode));
                    table.Controls.Add(buttons);
                }
                else
                {
                    table.Controls.Add(new Label());
                }
            }
            OkApplyModifyGetOnOffCancel okApplyModifyGetOnOffCancel = new OkApplyModifyGetOnOffCancel { Dock = DockStyle.Bottom, Height = 32 };
            okApplyModifyGetOnOffCancel.OkClicked += (s, e) => { Apply(); Close(); };
            okApplyModifyGetOnOffCancel.ApplyClicked += (s, e) => Apply();
            okApplyModifyGetOnOffCancel.ModifyClicked += (s, e) => Modify();
            okApplyModifyGetOnOffCancel.GetClicked += (s, e) => Get();
            okApplyModifyGetOnOffCancel.OnOffClicked += (s, e) => ToggleSelection();
            okApplyModifyGetOnOffCancel.CancelClicked += (s, e) => Close();
            Controls.Add(table);
            Controls.Add(okApplyModifyGetOnOffCancel);
            ClientSize = new System.Drawing.Size(520, 640);
            Text = "albl_RebarPulloutPictureAndMarking";
        }

        private Button ItemButton(string text, TextBox itemsBox, int code)
        {
            Button button = new Button { Text = text, AutoSize = true };
            button.Click += (s, e) => AddItem(itemsBox, code);
            return button;
        }

        /// <summary>Asks for the item's setting and adds "code.setting" to the items; Cancel or an empty setting adds nothing.</summary>
        private void AddItem(TextBox itemsBox, int code)
        {
            string setting = string.Empty;
            if (code == SymbolCode)
            {
                SymbolDialog symbolDialog = new SymbolDialog(this, Localization);
                if (symbolDialog.ShowDialog(this) == DialogResult.OK) setting = symbolDialog.GetText();
            }
            else
            {
                UserDefinedDialog userDefinedDialog = new UserDefinedDialog(this, Localization);
                if (userDefinedDialog.ShowDialog(this) == DialogResult.OK) setting = userDefinedDialog.GetText();
            }
            if (setting != string.Empty)
            {
                string items = string.Join(ItemSeparator, new[] { itemsBox.Text, code + "." + setting }.Where(t => t != string.Empty));
                SetAttributeValue(itemsBox, items);
            }
        }
    }
}
