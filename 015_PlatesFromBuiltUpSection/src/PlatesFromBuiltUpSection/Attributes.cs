using System;
using System.Drawing;
using System.Windows.Forms;
using Tekla.Structures.Dialog;
using Tekla.Structures.Dialog.UIControls;
using Tekla.Structures.Model.Operations;
using PlatesFromBuiltUpSection.Properties;

namespace PlatesFromBuiltUpSection
{
    /// <summary>
    /// The dialog of the "Plates from built up section" plug-in: one tab per profile type with its
    /// picture and a name, part prefix and start number for each plate, and a tab of the common
    /// settings. Every field carries the attribute name of its StructuresField in
    /// PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData.
    /// </summary>
    public class Attributes : PluginFormBase
    {
        /// <summary>The open dialog, whose status line ShowMessage writes to; null when none is open.</summary>
        private static Attributes openDialog;

        private readonly Label statusLabel = new Label { Dock = DockStyle.Bottom, Height = 20 };

        /// <summary>Plates of each profile tab: its text, then the name, prefix and start number attributes.</summary>
        private static readonly string[][][] ProfileTabs =
        {
            new[] { new[] { "albl_I_profile" }, new[] { "albl_Top_flange", "ITopFlangeName", "ITopFlangePrefix", "ITopFlangeStartNo" }, new[] { "albl_Web", "IWebName", "IWebPrefix", "IWebStartNo" }, new[] { "albl_Botton_flange", "IButtonFlangeName", "IButtonFlangePrefix", "IButtonStartNo" } },
            new[] { new[] { "albl_C_profile" }, new[] { "albl_Top_flange", "CTopName", "CTopPartPrefix", "CTopPartStartNo" }, new[] { "albl_Web", "CWebName", "CWebPartPrefix", "CWebPartStartNo" }, new[] { "albl_Botton_flange", "CButtonName", "CButtonPartPrefix", "CButtonPartStartNo" } },
            new[] { new[] { "albl_Rectangular_profile" }, new[] { "albl_Top_flange", "RTopName", "RTopPartPrefix", "RTopStartNo" }, new[] { "albl_Left", "RLeftName", "RLeftPartPrefix", "RLeftPartStartNo" }, new[] { "albl_Right", "RRightName", "RRightPartPrefix", "RRightPartStartNo" }, new[] { "albl_Botton", "RBottonName", "RBottonPartPrefix", "RBottonPartStartNo" } },
            new[] { new[] { "albl_L_profile" }, new[] { "albl_Long", "LLongName", "LLongPartPrefix", "LLongPartStartNo" }, new[] { "albl_Short", "LShortName", "LShortPartPrefix", "LShortPartStartNo" } },
            new[] { new[] { "albl_T_profile" }, new[] { "albl_Top", "TTopName", "TTopPartPrefix", "TTopPartStartNo" }, new[] { "albl_Web", "TWebName", "TWebPartPrefix", "TWebPartStartNo" } },
            new[] { new[] { "albl_Box_girder" }, new[] { "albl_Top_flange", "BTopName", "BTopPartPrefix", "BTopPartNumber" }, new[] { "albl_Left", "BLeftName", "BLeftPartPrefix", "BLeftPartNumber" }, new[] { "albl_Right", "BRightName", "BRightPartPrefix", "BRightPartNumber" }, new[] { "albl_Botton", "BBottonName", "BBottonPartPrefix", "BBottonPartNumber" } }
        };

        private static readonly Image[] ProfilePictures =
        {
            Resources.IProfile, Resources.CProfile, Resources.RectProfile, Resources.LProfile, Resources.TProfile, Resources.BoxGirderProfile
        };

        public Attributes()
        {
            Text = "albl_Plates_from_built_up_section";
            ClientSize = new Size(560, 420);
            BackgroundImage = Resources.Background;
            var tabs = new TabControl { Dock = DockStyle.Fill };
            for (int i = 0; i < ProfileTabs.Length; i++)
            {
                TabPage page = new TabPage(ProfileTabs[i][0][0]);
                page.Controls.Add(new PictureBox { Image = ProfilePictures[i], Location = new Point(390, 30), Size = new Size(150, 150), SizeMode = PictureBoxSizeMode.Zoom });
                AddLabel(page, "albl_Name", 130, 8);
                AddLabel(page, "albl_Prefix", 252, 8);
                AddLabel(page, "albl_Start_number", 324, 8);
                for (int row = 1; row < ProfileTabs[i].Length; row++)
                {
                    string[] plate = ProfileTabs[i][row];
                    int y = 6 + 28 * row;
                    AddLabel(page, plate[0], 28, y);
                    AddField(page, new TextBox(), plate[1], null, 130, y, 100);
                    AddField(page, new TextBox(), plate[2], null, 252, y, 50);
                    AddField(page, new TextBox(), plate[3], null, 324, y, 50);
                }
                tabs.TabPages.Add(page);
            }
            tabs.TabPages.Add(GeneralPage());
            Controls.Add(tabs);

            var saveLoad = new CustomSaveLoad { Dock = DockStyle.Top };
            Controls.Add(saveLoad);
            Controls.Add(statusLabel);
            Controls.Add(ButtonRow());

            openDialog = this;
            FormClosed += delegate { if (openDialog == this) openDialog = null; };
            // Outside the host (started by Program.Main) nothing translates the dialog for it.
            if (!Program.IsPlugin)
            {
                Load += delegate { LocalizationTools.Localization.Localize(this); };
            }
        }

        /// <summary>
        /// Shows a message in the open dialog's status line and on the host's prompt line. An empty
        /// message clears the status line only.
        /// </summary>
        public static void ShowMessage(string message)
        {
            if (openDialog != null)
            {
                openDialog.statusLabel.Text = message;
            }
            if (!string.IsNullOrEmpty(message))
            {
                Operation.DisplayPrompt(message);
            }
        }

        /// <summary>Assembly numbering, profile prefix and dimension order, welds, and what is copied from the original part.</summary>
        private TabPage GeneralPage()
        {
            TabPage page = new TabPage("albl_General");
            string[] yesNo = { "albl_Yes", "albl_No" };
            int y = 8;
            AddRow(page, "albl_Assembly_prefix", new TextBox(), "assemblyMarkPrefix", ref y);
            AddRow(page, "albl_Assembly_start_number", new TextBox(), "assemblyStartNumber", ref y);
            AddRow(page, "albl_Profile_prefix", new TextBox(), "profilePrefix", ref y);
            AddRow(page, "albl_Plate_dimension_order", Combo("albl_Width_thickness", "albl_Thickness_width"), "PlateDimensionOrder", ref y);
            AddRow(page, "albl_Weld_web_to_flanges", Combo(yesNo), "weld", ref y);
            AddRow(page, "albl_Weld_attributes", new TextBox(), "weldsAttributes", ref y);
            AddRow(page, "albl_Copy_part_mark", Combo(yesNo), "partMark", ref y);
            AddRow(page, "albl_Copy_assembly_mark", Combo(yesNo), "AssemblyMark", ref y);
            AddRow(page, "albl_Copy_GUID", Combo(yesNo), "Guid", ref y);
            AddRow(page, "albl_Copy_all_UDAs", Combo(yesNo), "AllUda", ref y);
            return page;
        }

        private static ComboBox Combo(params string[] items)
        {
            var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            combo.Items.AddRange(items);
            return combo;
        }

        private void AddRow(TabPage page, string text, Control control, string attribute, ref int y)
        {
            AddLabel(page, text, 28, y);
            AddField(page, control, attribute, control is ComboBox ? "SelectedIndex" : null, 230, y, 150);
            y += 28;
        }

        private static void AddLabel(Control parent, string text, int x, int y)
        {
            parent.Controls.Add(new Label { Text = text, Location = new Point(x, y + 3), AutoSize = true });
        }

        /// <summary>Binds the control to the attribute, with its filter box for Modify just left of it.</summary>
        private void AddField(Control parent, Control control, string attribute, string bindProperty, int x, int y, int width)
        {
            control.Location = new Point(x, y);
            control.Width = width;
            structuresExtender.SetAttributeName(control, attribute);
            if (bindProperty != null)
            {
                structuresExtender.SetBindPropertyName(control, bindProperty);
            }
            parent.Controls.Add(control);
            var filter = new CheckBox { Location = new Point(x - 18, y + 2), Size = new Size(16, 16), Checked = true };
            structuresExtender.SetAttributeName(filter, attribute);
            structuresExtender.SetIsFilter(filter, true);
            parent.Controls.Add(filter);
        }

        /// <summary>OK, Apply, Modify, Get, On/Off and Cancel as image buttons.</summary>
        private Control ButtonRow()
        {
            var row = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, BackgroundImage = Resources.FlipedBackground };
            row.Controls.Add(ImageButton("albl_OK", Resources.OkButtonNormal, Resources.OkButtonHover, Resources.OkButtonDown, delegate { Apply(); Close(); }));
            row.Controls.Add(ImageButton("albl_Apply", Resources.ApplyButtonNormal, Resources.ApplyButtonHover, Resources.ApplyButtonDown, delegate { Apply(); }));
            row.Controls.Add(ImageButton("albl_Modify", Resources.MofifyButtonNormal, Resources.MofifyButtonHover, Resources.MofifyButtonDown, delegate { Modify(); }));
            row.Controls.Add(ImageButton("albl_Get", Resources.GetButtonNormal, Resources.GetButtonHover, Resources.GetButtonDown, delegate { Get(); }));
            row.Controls.Add(ImageButton("albl_On_Off", Resources.OnButtonNormal, Resources.OnButtonHover, Resources.OnButtonDown, delegate { ToggleSelection(); }));
            row.Controls.Add(ImageButton("albl_Cancel", Resources.CancelButtonNormal, Resources.CancelButtonHover, Resources.CancelButtonDown, delegate { Close(); }));
            return row;
        }

        private static CustomButton.CustomButton ImageButton(string text, Image normal, Image hover, Image down, EventHandler click)
        {
            var button = new CustomButton.CustomButton
            {
                Text = text, Image = normal, NormalImage = normal, HoverImage = hover, DownImage = down,
                ImageAlign = ContentAlignment.MiddleCenter, TextImageRelation = TextImageRelation.Overlay,
                FlatStyle = FlatStyle.Flat, Size = new Size(80, 26)
            };
            button.FlatAppearance.BorderSize = 0;
            button.Click += click;
            return button;
        }
    }
}
