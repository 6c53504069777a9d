namespace SurfaceGenerationBetweenPolybeam
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Tekla.Structures.Dialog;
    using Tekla.Structures.Dialog.UIControls;
    using SurfaceGenerationBetweenPolybeam.Properties;

    /// <summary>
    /// The dialog of the "Surface generation between polybeams" plug-in: one row per StructuresField
    /// of TrianglesGenerationPlugin.TrianglesGenerationData, each with its filter box for Modify.
    /// The material comes from the catalog through MaterialTextBox and its catalog button.
    /// </summary>
    public class Attributes : PluginFormBase
    {
        private const int RowHeight = 26;

        public Attributes()
        {
            Text = "albl_Surface_generation_between_polybeams";
            ClientSize = new Size(480, 560);
            var rows = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
            rows.Controls.Add(new PictureBox { Image = Resources.picture, Location = new Point(330, 8), Size = new Size(140, 140), SizeMode = PictureBoxSizeMode.Zoom });
            int y = 8;
            AddRow(rows, "albl_Attribute_file", new TextBox(), "attributeFile", ref y);
            AddRow(rows, "albl_Plate_thickness", new TextBox(), "profile", ref y);
            AddRow(rows, "albl_Part_prefix", new TextBox(), "partPrefix", ref y);
            AddRow(rows, "albl_Part_start_number", new TextBox(), "partNo", ref y);
            AddRow(rows, "albl_Assembly_prefix", new TextBox(), "assemblyPrefix", ref y);
            AddRow(rows, "albl_Assembly_start_number", new TextBox(), "assemblyNo", ref y);
            var material = new MaterialTextBox();
            var materialCatalog = new CustomMaterialCatalogButton { LinkedMaterialTextbox = material, Location = new Point(300, y) };
            rows.Controls.Add(materialCatalog);
            AddRow(rows, "albl_Material", material, "material", ref y);
            AddRow(rows, "albl_Name", new TextBox(), "name", ref y);
            AddRow(rows, "albl_Class", new TextBox(), "classPart", ref y);
            var offsetType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            offsetType.Items.AddRange(new object[] { "albl_Standard", "albl_Middle", "albl_Front", "albl_Behind" });
            offsetType.SelectedIndex = (int)TrianglesGenerationTools.OffsetType.Standard;
            AddRow(rows, "albl_Offset_type", offsetType, "offsetType", ref y);
            AddRow(rows, "albl_Offset", new TextBox(), "offsetValue", ref y);
            AddRow(rows, "albl_Join_plates", new TextBox(), "joinPlates", ref y);
            AddRow(rows, "albl_Create_plates_profile", new TextBox(), "createPlatesProfile", ref y);
            AddRow(rows, "albl_Number_of_extra_points", new TextBox(), "numberExtraPoints", ref y);
            AddRow(rows, "albl_Method_of_extra_points", new TextBox(), "methodExtraPoints", ref y);
            AddRow(rows, "albl_Smoothness_of_spline", new TextBox(), "smoothnessSpline", ref y);
            AddRow(rows, "albl_Coplanar_distance", new TextBox(), "coplanarDistance", ref y);
            Controls.Add(rows);

            Controls.Add(new CustomSaveLoad());
            var buttons = new OkApplyModifyGetOnOffCancel { Dock = DockStyle.Bottom, Height = 32 };
            buttons.OkClicked += delegate { Apply(); Close(); };
            buttons.ApplyClicked += delegate { Apply(); };
            buttons.ModifyClicked += delegate { Modify(); };
            buttons.GetClicked += delegate { Get(); };
            buttons.OnOffClicked += delegate { ToggleSelection(); };
            buttons.CancelClicked += delegate { Close(); };
            Controls.Add(buttons);
        }

        /// <summary>A label, then the control bound to the attribute, with its filter box just left of it.</summary>
        private void AddRow(Control parent, string text, Control control, string attribute, ref int y)
        {
            parent.Controls.Add(new Label { Text = text, Location = new Point(28, y + 3), AutoSize = true });
            control.Name = attribute;
            control.Location = new Point(200, y);
            control.Width = 100;
            structuresExtender.SetAttributeName(control, attribute);
            if (control is ComboBox)
            {
                structuresExtender.SetBindPropertyName(control, "SelectedIndex");
            }
            parent.Controls.Add(control);
            var filter = new CheckBox { Location = new Point(182, y + 2), Size = new Size(16, 16), Checked = true };
            structuresExtender.SetAttributeName(filter, attribute);
            structuresExtender.SetIsFilter(filter, true);
            parent.Controls.Add(filter);
            y += RowHeight;
        }
    }
}
