/*
 * Provides a small image button that opens a profile selection dialog filled from the Tekla
 * profile catalog and, on OK, writes the chosen profile into a linked profile text box through the
 * host form. When the control loads, the catalog is read once and split by item type into library
 * and parametric lists. Those lists are passed to every dialog opened later. The model and catalog
 * handler are static and replaced by each new instance.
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
    public class CustomProfileCatalogButton : UserControl
    {
        /// <summary>
        /// Both lists are filled only in LoadProfileCatalog and stay empty when the connection to
        /// Tekla Structures fails.
        /// </summary>
        private readonly List<LibraryProfileItem> libraryProfiles;
        private readonly List<ParametricProfileItem> parametricProfiles;
        private IContainer components;
        private ToolTip toolTip1;
        private CustomButton profileCatalogButton;

        public CustomProfileCatalogButton()
        {
            InitializeComponent();
            Model = new Model();
            CatalogHandler = new CatalogHandler();
            libraryProfiles = new List<LibraryProfileItem>();
            parametricProfiles = new List<ParametricProfileItem>();
            InvisibleBorderForImageButtons();
        }

        public static Model Model { get; set; }
        public static CatalogHandler CatalogHandler { get; set; }

        public ProfileTextBox LinkedProfileTextbox { get; set; }

        protected override void OnLoad(System.EventArgs eventArgs)
        {
            base.OnLoad(eventArgs);
            LoadProfileCatalog();
        }

        private void MaterialCatalogButtonClick(object sender, System.EventArgs e)
        {
            OpenCatalogForm();
        }

        private void InvisibleBorderForImageButtons()
        {
            // Alpha 0 on white makes the flat border invisible, so only the button images show.
            profileCatalogButton.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
        }

        private void LocalizedButtonToolTip()
        {
            LocalizeImageButton(profileCatalogButton, "albl_Profile_catalog");
        }

        private void LocalizeImageButton(Button button, string text)
        {
            toolTip1.SetToolTip(button, Localization.GetText(text));
        }

        private void LoadProfileCatalog()
        {
            if (TeklaStructures.Connect())
            {
                var enumerator = CatalogHandler.GetProfileItems();
                enumerator.Reset();
                enumerator.SelectInstances = false;
                while (enumerator.MoveNext())
                {
                    // Each item lands in the list matching its runtime type; an item of neither
                    // type is skipped.
                    var currentLibraryProfile = enumerator.Current as LibraryProfileItem;
                    if (currentLibraryProfile != null)
                    {
                        libraryProfiles.Add(currentLibraryProfile);
                    }

                    var currentParametricProfile = enumerator.Current as ParametricProfileItem;
                    if (currentParametricProfile != null)
                    {
                        parametricProfiles.Add(currentParametricProfile);
                    }
                }
            }
        }

        private void OpenCatalogForm()
        {
            ProfileSelectionForm form;
            // With a linked box, its current text goes to the dialog; without one, the dialog
            // opens with the lists alone and its result is never written anywhere.
            if (LinkedProfileTextbox != null)
                form = new ProfileSelectionForm(libraryProfiles, parametricProfiles, LinkedProfileTextbox.Text);
            else
                form = new ProfileSelectionForm(libraryProfiles, parametricProfiles);
            form.ShowDialog();
            if (form.DialogResult == DialogResult.OK)
            {
                // Throws if the host form is not a FormBase; a control not yet placed on a form
                // gives null and skips the write.
                var parentFormBase = (FormBase)FindForm();
                if (parentFormBase != null)
                {
                    if (LinkedProfileTextbox != null)
                    {
                        parentFormBase.SetAttributeValue(LinkedProfileTextbox, form.SelectedProfile);
                    }
                }
            }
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
            profileCatalogButton = new CustomButton();
            toolTip1 = new ToolTip(components);
            SuspendLayout();
            profileCatalogButton.DownImage = Properties.Resources.OpenCatalogDown;
            profileCatalogButton.FlatAppearance.BorderSize = 0;
            profileCatalogButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
            profileCatalogButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
            profileCatalogButton.FlatStyle = FlatStyle.Flat;
            profileCatalogButton.HoverImage = Properties.Resources.OpenCatalogHover;
            profileCatalogButton.Image = Properties.Resources.OpenCatalogNormal;
            profileCatalogButton.Location = new Point(0, 0);
            profileCatalogButton.Margin = new Padding(0);
            profileCatalogButton.Name = "profileCatalogButton";
            profileCatalogButton.NormalImage = Properties.Resources.OpenCatalogNormal;
            profileCatalogButton.Size = new Size(24, 21);
            profileCatalogButton.TabIndex = 0;
            profileCatalogButton.UseVisualStyleBackColor = true;
            profileCatalogButton.Click += MaterialCatalogButtonClick;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(profileCatalogButton);
            Margin = new Padding(0);
            Name = "CustomProfileCatalogButton";
            Size = new Size(24, 21);
            ResumeLayout(false);
        }
    }
}
