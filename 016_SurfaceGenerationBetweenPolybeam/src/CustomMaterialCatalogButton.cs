/*
 * Provides a small image button that opens a material selection dialog filled from the Tekla
 * material catalog and, on OK, writes the chosen material into a linked text box through the host
 * form. The catalog is read once into a private list when the control loads, and that list is
 * handed to each dialog opened afterwards. The model and catalog handler are static, so every new
 * instance of this control replaces the ones shared by all instances.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Tekla.Structures;
using Tekla.Structures.Catalogs;
using Tekla.Structures.Dialog;
using Tekla.Structures.Dialog.UIControls;
using Tekla.Structures.Dialog.UIControls.LocalizeForm;
using Tekla.Structures.Model;
using Localization = Tekla.Structures.Dialog.UIControls.LocalizeForm.Localization;

namespace SurfaceGenerationBetweenPolybeam
{
    public class CustomMaterialCatalogButton : UserControl
    {
        /// <summary>
        /// Filled by LoadMaterialCatalog during OnLoad; stays empty if no connection to Tekla
        /// Structures is made.
        /// </summary>
        private readonly List<MaterialItem> allMaterialsList;
        private IContainer components;
        private CustomButton materialCatalogButton;
        private ToolTip toolTip1;

        public CustomMaterialCatalogButton()
        {
            InitializeComponent();
            Model = new Model();
            CatalogHandler = new CatalogHandler();
            allMaterialsList = new List<MaterialItem>();
            // Must follow InitializeComponent, which creates the button it restyles.
            InvisibleBorderForImageButtons();
        }

        public static Model Model { get; set; }
        public static CatalogHandler CatalogHandler { get; set; }

        public MaterialTextBox LinkedMaterialTextbox { get; set; }

        protected override void OnLoad(System.EventArgs eventArgs)
        {
            base.OnLoad(eventArgs);
            LoadMaterialCatalog();
        }

        private void MaterialCatalogButtonClick(object sender, System.EventArgs e)
        {
            OpenCatalogForm();
        }

        private void LocalizedButtonToolTip()
        {
            LocalizeImageButton(materialCatalogButton, "albl_Material_catalog");
        }

        private void LocalizeImageButton(Button button, string text)
        {
            toolTip1.SetToolTip(button, Localization.GetText(text));
        }

        private void LoadMaterialCatalog()
        {
            // Without a connection the catalog is not read, and dialogs are opened with an empty
            // list.
            if (TeklaStructures.Connect())
            {
                var enumerator = CatalogHandler.GetMaterialItems();
                enumerator.Reset();
                while (enumerator.MoveNext())
                {
                    var currentProfile = enumerator.Current;
                    allMaterialsList.Add(currentProfile);
                }
            }
        }

        private void OpenCatalogForm()
        {
            MaterialSelectionForm form;
            if (LinkedMaterialTextbox != null)
                form = new MaterialSelectionForm(allMaterialsList, LinkedMaterialTextbox.Text);
            else
                form = new MaterialSelectionForm(allMaterialsList);
            form.ShowDialog();
            if (form.DialogResult == DialogResult.OK)
            {
                // An explicit cast: if the control sits on no form this is null and nothing is
                // written, and on a form that is not a FormBase it throws.
                var parentFormBase = (FormBase)FindForm();
                if (parentFormBase != null)
                {
                    if (LinkedMaterialTextbox != null)
                    {
                        parentFormBase.SetAttributeValue(LinkedMaterialTextbox, form.SelectedMaterial);
                    }
                }
            }
        }

        private void InvisibleBorderForImageButtons()
        {
            // Alpha 0 makes the flat border fully transparent, so only the button images show.
            materialCatalogButton.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            materialCatalogButton = new CustomButton();
            toolTip1 = new ToolTip(components);
            SuspendLayout();
            materialCatalogButton.DownImage = Properties.Resources.OpenCatalogDown;
            materialCatalogButton.FlatAppearance.BorderSize = 0;
            materialCatalogButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
            materialCatalogButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
            materialCatalogButton.FlatStyle = FlatStyle.Flat;
            materialCatalogButton.HoverImage = Properties.Resources.OpenCatalogHover;
            materialCatalogButton.Image = Properties.Resources.OpenCatalogNormal;
            materialCatalogButton.Location = new Point(0, 0);
            materialCatalogButton.Margin = new Padding(0);
            materialCatalogButton.Name = "materialCatalogButton";
            materialCatalogButton.NormalImage = Properties.Resources.OpenCatalogNormal;
            materialCatalogButton.Size = new Size(24, 21);
            materialCatalogButton.TabIndex = 0;
            materialCatalogButton.UseVisualStyleBackColor = true;
            materialCatalogButton.Click += MaterialCatalogButtonClick;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(materialCatalogButton);
            Margin = new Padding(0);
            Name = "CustomMaterialCatalogButton";
            Size = new Size(24, 21);
            ResumeLayout(false);
        }
    }
}
