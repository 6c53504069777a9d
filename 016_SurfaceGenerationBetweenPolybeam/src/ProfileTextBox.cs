/*
 * Provides an upper-casing text box that suggests profile names from the catalog as autocomplete
 * entries. It writes its text into the owning form's attributes when Enter is pressed or focus
 * leaves. The suggestions are built once the control is created, and only if the connection to
 * Tekla Structures succeeds. Library profiles contribute their full names and parametric profiles
 * their prefixes.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Tekla.Structures.Model;
using Tekla.Structures.Catalogs;
using Tekla.Structures;
using Tekla.Structures.Dialog;

namespace SurfaceGenerationBetweenPolybeam
{
    public class ProfileTextBox : TextBox
    {
        public ProfileTextBox()
        {
            InitializeComponent();
            // Both properties are static, so each new box replaces the Model and CatalogHandler
            // shared by every ProfileTextBox.
            Model = new Model();
            CatalogHandler = new CatalogHandler();
        }

        public static Model Model { get; set; }

        public static CatalogHandler CatalogHandler { get; set; }

        /// <summary>
        /// Wait until all child controls are created then starts loading the profiles
        /// </summary>
        protected override void OnCreateControl()
        {
            // Suggestions are built once, when the window handle is created. Without a connection,
            // the box has no suggestions.
            LoadProfiles();
            base.OnCreateControl();
        }

        protected override void OnKeyDown(KeyEventArgs eventArgs)
        {
            base.OnKeyDown(eventArgs);

            // Enter commits the value right away, and leaving the box commits it too.
            if (eventArgs.KeyCode == Keys.Return)
            {
                SetAttributeValue();
            }
        }

        protected override void OnLostFocus(EventArgs eventArgs)
        {
            base.OnLostFocus(eventArgs);

            SetAttributeValue();
        }

        /// <summary>
        /// Sets attribute directly when user changes value
        /// </summary>
        private void SetAttributeValue()
        {
            // A form that is not a FormBase makes this cast throw, while a box with no form gives
            // null and is skipped.
            var form = (FormBase)FindForm();
            // Empty text is not pushed, so clearing the box leaves the stored attribute unchanged.
            if (form != null && this.Text != string.Empty)
            {
                form.SetAttributeValue(this, this.Text);
            }
        }

        /// <summary>
        /// Adds the profiles to the autocompleting profile list
        /// </summary>
        private AutoCompleteStringCollection AddProfilesToAutoCompleteMaterialsSource()
        {
            var autoCompleteMaterialList = new AutoCompleteStringCollection();
            ProfileItemEnumerator profileEnumerator = CatalogHandler.GetProfileItems();
            profileEnumerator.Reset();
            // Set before enumerating, so the enumeration follows the setting chosen here.
            profileEnumerator.SelectInstances = false;
            while (profileEnumerator.MoveNext())
            {
                // Library profiles
                LibraryProfileItem libraryProfileItem = profileEnumerator.Current as LibraryProfileItem;
                // Library profiles add their full profile name.
                if (libraryProfileItem != null)
                {
                    autoCompleteMaterialList.Add(libraryProfileItem.ProfileName);
                }

                // Parametric profiles
                ParametricProfileItem parametricProfileItem = profileEnumerator.Current as ParametricProfileItem;
                // Parametric profiles add only their prefix, and the user types the dimensions
                // after it. Items of any other type add nothing.
                if (parametricProfileItem != null)
                {
                    autoCompleteMaterialList.Add(parametricProfileItem.ProfilePrefix);
                }
            }
            return autoCompleteMaterialList;
        }

        /// <summary>
        /// Loads the profiles from the profile catalog
        /// </summary>
        private void LoadProfiles()
        {
            if (TeklaStructures.Connect())
            {
                this.AutoCompleteCustomSource = AddProfilesToAutoCompleteMaterialsSource();
            }
        }

        #region Windows Forms Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Initializes the control.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ProfileTextBox
            // 
            this.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
