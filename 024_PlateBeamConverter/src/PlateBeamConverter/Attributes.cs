using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Tekla.Structures.Dialog;
using Tekla.Structures.Dialog.UIControls;
using Tekla.Structures.Model;
using Tekla.Structures.Model.Operations;
using PlateBeamConverter.Properties;
using ModelObjectSelector = Tekla.Structures.Model.UI.ModelObjectSelector;

namespace PlateBeamConverter
{
    /// <summary>
    /// The main window: one tab per profile type with its picture and a name, part prefix and start
    /// number for each plate, a tab of the common settings, the stay-on-top strip, the save/load bar
    /// and Start/Cancel. Every field carries the name of its ProfileProperties field as attribute
    /// name. Start converts the members selected in the model into plates in place.
    /// </summary>
    public class Attributes : ApplicationFormBase
    {
        /// <summary>The open window, whose status line ShowMessage writes to; null when none is open.</summary>
        private static Attributes openWindow;

        private readonly Label statusLabel = new Label { Dock = DockStyle.Bottom, Height = 20 };

        /// <summary>Text boxes whose starting value is a translated text (the plate names).</summary>
        private readonly Dictionary<TextBox, string> defaultTexts = new Dictionary<TextBox, string>();

        /// <summary>Plates of each profile tab: its text, then the plate's text, which is also its default name, and its field prefix.</summary>
        private static readonly string[][][] ProfileTabs =
        {
            new[] { new[] { "albl_I_profile" }, new[] { "albl_Top_flange", "ITop" }, new[] { "albl_Web", "IWeb" }, new[] { "albl_Botton_flange", "IBotton" } },
            new[] { new[] { "albl_C_profile" }, new[] { "albl_Top_flange", "CTop" }, new[] { "albl_Web", "CWeb" }, new[] { "albl_Botton_flange", "CBotton" } },
            new[] { new[] { "albl_Rectangular_profile" }, new[] { "albl_Top_flange", "RTop" }, new[] { "albl_Left", "RLeft" }, new[] { "albl_Right", "RRight" }, new[] { "albl_Botton", "RBotton" } },
            new[] { new[] { "albl_L_profile" }, new[] { "albl_Long", "LLong" }, new[] { "albl_Short", "LShort" } },
            new[] { new[] { "albl_T_profile" }, new[] { "albl_Top", "TTop" }, new[] { "albl_Web", "TWeb" } },
            new[] { new[] { "albl_Box_girder" }, new[] { "albl_Top_flange", "BTop" }, new[] { "albl_Left", "BLeft" }, new[] { "albl_Right", "BRight" }, new[] { "albl_Botton", "BBotton" } }
        };

        private static readonly Image[] ProfilePictures =
        {
            Resources.IProfile, Resources.CProfile, Resources.RectProfile, Resources.LProfile, Resources.TProfile, Resources.BoxGirderProfile
        };

        public Attributes()
        {
            Text = "albl_Plate_beam_converter";
            ClientSize = new Size(560, 440);
            BackgroundImage = Resources.Background;
            var tabs = new TabControl { Dock = DockStyle.Fill };
            for (int i = 0; i < ProfileTabs.Length; i++)
            {
                TabPage page = new TabPage(ProfileTabs[i][0][0]);
                page.Controls.Add(new PictureBox { Image = ProfilePictures[i], Location = new Point(390, 30), Size = new Size(150, 150), SizeMode = PictureBoxSizeMode.Zoom });
                AddLabel(page, "albl_Name", 110, 8);
                AddLabel(page, "albl_Prefix", 232, 8);
                AddLabel(page, "albl_Start_number", 304, 8);
                for (int row = 1; row < ProfileTabs[i].Length; row++)
                {
                    string[] plate = ProfileTabs[i][row];
                    int y = 6 + 28 * row;
                    AddLabel(page, plate[0], 8, y);
                    defaultTexts[AddField(page, plate[1] + "Name", 110, y, 100)] = plate[0];
                    AddField(page, plate[1] + "PartMarkPrefix", 232, y, 50).Text = "P";
                    AddField(page, plate[1] + "PartStartNumber", 304, y, 50).Text = "1";
                }
                tabs.TabPages.Add(page);
            }
            tabs.TabPages.Add(GeneralPage());
            Controls.Add(tabs);

            Controls.Add(new CustomSaveLoad { Dock = DockStyle.Top });
            Controls.Add(new CustomPanel());
            Controls.Add(statusLabel);
            var startCancel = new CustomStartCancel();
            startCancel.OkButtonClick += delegate { ConvertSelectedMembers(); };
            startCancel.CancelButtonClick += delegate { Close(); };
            Controls.Add(startCancel);

            PlateBeamConverterTools.WorkingModel = new Model();
            PlateBeamConverterTools.WorkingModelObjectSelector = new ModelObjectSelector();
            openWindow = this;
            FormClosed += delegate { if (openWindow == this) openWindow = null; };
            Load += delegate
            {
                LocalizationTools.LocalizeForm(this);
                foreach (var box in defaultTexts)
                {
                    box.Key.Text = LocalizationTools.Localization.GetText(box.Value);
                }
                InitializeForm();
            };
        }

        /// <summary>
        /// Shows a message in the open window's status line and on the host's prompt line. An empty
        /// message clears the status line only.
        /// </summary>
        public static void ShowMessage(string message)
        {
            if (openWindow != null)
            {
                openWindow.statusLabel.Text = message;
            }
            if (!string.IsNullOrEmpty(message))
            {
                Operation.DisplayPrompt(message);
            }
        }

        /// <summary>
        /// Converts each selected beam and polybeam (once, by GUID) with the window's settings, then
        /// writes the error report of this run.
        /// </summary>
        private void ConvertSelectedMembers()
        {
            Utility.MessageList.Clear();
            ProfileProperties properties = GetProfileProperties();
            List<ModelObject> members;
            PlateBeamConverterTools.EliminateDuplicatesAndNotBeamsOrPolyBeams(
                PlateBeamConverterTools.WorkingModelObjectSelector.GetSelectedObjects(), out members);
            foreach (ModelObject member in members)
            {
                if (member is Beam)
                {
                    PlateBeamConverterTools.CreateBuiltUpSectionPlatesMainMethod((Beam)member, properties);
                }
                else if (member is PolyBeam)
                {
                    PlateBeamConverterTools.CreateBuiltUpSectionPlatesMainMethod((PolyBeam)member, properties);
                }
            }
            if (Utility.CreateErrorReport())
            {
                ShowMessage(LocalizationTools.Localization.GetText("albl_Some_errors_occurred_Please_see_the_log"));
            }
        }

        /// <summary>The window's values in the ProfileProperties field of the same name.</summary>
        private ProfileProperties GetProfileProperties()
        {
            object properties = new ProfileProperties();
            Dictionary<string, string> values = GetValues();
            foreach (var field in typeof(ProfileProperties).GetFields())
            {
                string value;
                if (values.TryGetValue(field.Name, out value))
                {
                    field.SetValue(properties, field.FieldType == typeof(int) ? (object)Parsers.ParseInt(value) : value);
                }
            }
            return (ProfileProperties)properties;
        }

        /// <summary>Assembly numbering, profile prefix and dimension order, welds, and what is copied from the original member.</summary>
        private TabPage GeneralPage()
        {
            TabPage page = new TabPage("albl_General");
            string[] yesNo = { "albl_Yes", "albl_No" };
            int y = 8;
            AddRow(page, "albl_Assembly_prefix", "AssemblyMarkPrefix", ref y).Text = "A";
            AddRow(page, "albl_Assembly_start_number", "AssemblyStartNumber", ref y).Text = "1";
            AddRow(page, "albl_Profile_prefix", "ProfilePrefix", ref y).Text = "PL";
            AddRow(page, "albl_Plate_dimension_order", "PlateDimensionOrder", ref y, "albl_Width_thickness", "albl_Thickness_width");
            AddRow(page, "albl_Weld_web_to_flanges", "WeldYesNo", ref y, yesNo).SelectedIndex = 1;
            AddRow(page, "albl_Weld_attributes", "WeldAttributes", ref y).Text = "standard";
            AddRow(page, "albl_Copy_part_mark", "PartMarkYexNo", ref y, yesNo);
            AddRow(page, "albl_Copy_assembly_mark", "AssemblyMarkYesNo", ref y, yesNo);
            AddRow(page, "albl_Copy_GUID", "GuidYesNo", ref y, yesNo);
            AddRow(page, "albl_Copy_all_UDAs", "AllUdaYesNo", ref y, yesNo);
            return page;
        }

        private TextBox AddRow(TabPage page, string text, string attribute, ref int y)
        {
            AddLabel(page, text, 8, y);
            TextBox box = AddField(page, attribute, 230, y, 150);
            y += 28;
            return box;
        }

        /// <summary>A list of the items, bound by SelectedIndex (the first one chosen).</summary>
        private ComboBox AddRow(TabPage page, string text, string attribute, ref int y, params string[] items)
        {
            AddLabel(page, text, 8, y);
            var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(230, y), Width = 150 };
            combo.Items.AddRange(items);
            combo.SelectedIndex = 0;
            structuresExtender.SetAttributeName(combo, attribute);
            structuresExtender.SetBindPropertyName(combo, "SelectedIndex");
            page.Controls.Add(combo);
            y += 28;
            return combo;
        }

        private static void AddLabel(Control parent, string text, int x, int y)
        {
            parent.Controls.Add(new Label { Text = text, Location = new Point(x, y + 3), AutoSize = true });
        }

        private TextBox AddField(Control parent, string attribute, int x, int y, int width)
        {
            var box = new TextBox { Location = new Point(x, y), Width = width };
            structuresExtender.SetAttributeName(box, attribute);
            parent.Controls.Add(box);
            return box;
        }
    }
}
