/*
 * Provides an upper-casing text box that suggests material names from the catalog as autocomplete
 * entries. It writes its text into the owning form's attributes when Enter is pressed or focus
 * leaves. Suggestions are loaded when the control is created, and only if the connection to Tekla
 * Structures succeeds.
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
    public class MaterialTextBox : TextBox
    {
        public MaterialTextBox()
        {
            InitializeComponent();
            // Both properties are static, so each new box replaces the Model and CatalogHandler
            // shared by every MaterialTextBox.
            Model = new Model();
            CatalogHandler = new CatalogHandler();
        }

        public static Model Model { get; set; }

        public static CatalogHandler CatalogHandler { get; set; }
        
        /// <summary>
        /// Wait until all child controls are created then starts loading the materials
        /// </summary>
        protected override void OnCreateControl()
        {
            // Suggestions are loaded once, when the window handle is created. Without a
            // connection, the box has no suggestions.
            LoadMaterials();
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
        /// Adds the materials to the autocompleting material list
        /// </summary>
        private AutoCompleteStringCollection AddMaterialsToAutoCompleteMaterialsSource()
        {
            var autoCompleteMaterialList = new AutoCompleteStringCollection();
            // Every material in the catalog contributes its name, in the order the enumerator
            // returns them.
            MaterialItemEnumerator materialEnumerator = CatalogHandler.GetMaterialItems();
            materialEnumerator.Reset();
            while (materialEnumerator.MoveNext())
            {
                MaterialItem currentMaterialItem = materialEnumerator.Current;
                autoCompleteMaterialList.Add(currentMaterialItem.MaterialName);
            }
            return autoCompleteMaterialList;
        }

        /// <summary>
        /// Loads the materials from the material catalog
        /// </summary>
        private void LoadMaterials()
        {
            if (TeklaStructures.Connect())
            {
                this.AutoCompleteCustomSource = AddMaterialsToAutoCompleteMaterialsSource();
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
            // MaterialTextBox
            // 
            this.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
