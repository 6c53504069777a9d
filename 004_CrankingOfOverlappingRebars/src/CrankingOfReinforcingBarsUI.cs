/*
 * Edits the cranking settings through a shared settings property map. The constructor restores
 * saved window bounds and the title. FillForm binds the dimension combo boxes to option lists,
 * then copies saved values from the map into the fields and from the fields into the controls.
 * Save copies the controls into the fields and writes each field back into the map as a string.
 * Load repeats the map-to-fields-to-controls path, and Close opens a new main form.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Tekla.Structures.Drawing;
using cs_net_lib;
using Tekla.Structures.Geometry3d;

namespace CrankingOfOverlappingRebars
{
    /// <summary>
    /// CrankingOfReinforcingBarsUI is create user interface form for create cranking on overlapping rebars.
    /// </summary>
    public partial class CrankingOfReinforcingBarsUI : BearingsUIClass
    {
        #region Fields
        /// <summary>
        /// Each enum field is stored as a combo box index through its integer value, so the enum
        /// order must match the order of the bound option list.
        /// </summary>
        private CrackingConstants.DimensionFormats dimensionFormat;
        private CrackingConstants.DimensionPrecisions dimensionPrecision;
        private CrackingConstants.DimensionUnits dimensionUnit;
        private int numberOfRows;
        private double rowSpacing;
        /// <summary>
        /// Holds half of the value shown in invisibleGumUpDown: a stored 5 is displayed as 10.
        /// </summary>
        private double invisibleGumGap;
        /// <summary>
        /// Holds the SelectedIndex of crankingSetupComboBox.
        /// </summary>
        private int crankingSetupRadioBtnId;
        private object location;
        #endregion

        #region Constructor
        public CrankingOfReinforcingBarsUI()
        {
            // Must run first, because FinishForm and the bounds assignment below work on the
            // controls created here.
            InitializeComponent();
            this.FinishForm(this);

            // The key is the type name plus ".bounds", and the value must be "x;y;width;height".
            // int.Parse throws on a non-numeric part, and fewer than four parts throws an index
            // error.
            string rect = this.GetType().Name + ".bounds";
            if (Tools.DataEntities.Settings.Properties.ContainsKey(rect))
            {
                string[] bounds = Tools.DataEntities.Settings.Properties[rect].Split(';');
                this.Bounds = new System.Drawing.Rectangle(int.Parse(bounds[0]), int.Parse(bounds[1]),
                                                        int.Parse(bounds[2]), int.Parse(bounds[3]));
            }

            string formtxt = Tools.DataEntities.Settings.Properties["CrankingOfReinforcingBarsTitle"];
            // The title changes only when a non-empty text is stored; otherwise the designer text
            // stays.
            if (!string.IsNullOrEmpty(formtxt))
            {
                this.Text = formtxt;
            }

            this.invisibleGumUpDown.SetDefault();
        }
        #endregion

        #region FillForm()
        /// <summary>
        /// Fills the attributes and dropdown lists that are in the UI form.
        /// </summary>
        public void FillForm()
        {
            // Fields are read before the data sources are bound. The fixed indexes 0, 0 and 1 set
            // next are then overwritten by SetDefaultValues. On a first run with no keys, every
            // field is still zero, so precision ends at index 0, not 1.
            SetDefaultsFromXml();
            dimensionUnitComboBox.DataSource = Tools.DataEntities.DimensionUnitOptions;
            dimensionFormatComboBox.DataSource = Tools.DataEntities.DimensionFormatOptions;
            dimensionPrecisionComboBox.DataSource = Tools.DataEntities.DimensionPrecisionOptions;

            dimensionFormatComboBox.SelectedIndex = 0;
            dimensionUnitComboBox.SelectedIndex = 0;
            dimensionPrecisionComboBox.SelectedIndex = 1;

            SetDefaultValues();
        }

        /// <summary>
        /// Recovers the values of the user interface from the last selections as the global xml file
        /// </summary>
        private void SetDefaultsFromXml()
        {
            // Each setting is read only when its key exists, and a missing key leaves the field
            // unchanged. Enum.Parse expects the enum name that Save writes with ToString.
            // int.Parse and double.Parse use the current culture, as ToString does on Save.
            if (Tools.DataEntities.Settings.Properties.ContainsKey(CrackingConstants.DimensionFormatsPropertyName))
                dimensionFormat = (CrackingConstants.DimensionFormats)Enum.Parse(typeof(CrackingConstants.DimensionFormats),
                    Tools.DataEntities.Settings.Properties[CrackingConstants.DimensionFormatsPropertyName]);
            if (Tools.DataEntities.Settings.Properties.ContainsKey(CrackingConstants.DimensionPrecisionsPropertyName))
                dimensionPrecision = (CrackingConstants.DimensionPrecisions)Enum.Parse(typeof(CrackingConstants.DimensionPrecisions),
                    Tools.DataEntities.Settings.Properties[CrackingConstants.DimensionPrecisionsPropertyName]);
            if (Tools.DataEntities.Settings.Properties.ContainsKey(CrackingConstants.DimensionUnitsPropertyName))
                dimensionUnit = (CrackingConstants.DimensionUnits)Enum.Parse(typeof(CrackingConstants.DimensionUnits),
                    Tools.DataEntities.Settings.Properties[CrackingConstants.DimensionUnitsPropertyName]);
            if (Tools.DataEntities.Settings.Properties.ContainsKey(CrackingConstants.NumberOfRowsPropertyName))
                numberOfRows = int.Parse(Tools.DataEntities.Settings.Properties[CrackingConstants.NumberOfRowsPropertyName]);
            if (Tools.DataEntities.Settings.Properties.ContainsKey(CrackingConstants.RowSpacingPropertyName))
                rowSpacing = double.Parse(Tools.DataEntities.Settings.Properties[CrackingConstants.RowSpacingPropertyName]);
            if (Tools.DataEntities.Settings.Properties.ContainsKey(CrackingConstants.InvisibleGumGapPropertyName))
                invisibleGumGap = double.Parse(Tools.DataEntities.Settings.Properties[CrackingConstants.InvisibleGumGapPropertyName]);
            if (Tools.DataEntities.Settings.Properties.ContainsKey(CrackingConstants.CrankingSetupRadioBtnName))
                crankingSetupRadioBtnId = int.Parse(Tools.DataEntities.Settings.Properties[CrackingConstants.CrankingSetupRadioBtnName]);
        }

        /// <summary>
        /// Set default values to dialog windows if it is possible
        /// </summary>
        private void SetDefaultValues()
        {
            // Each index must lie within the bound list's count, or the SelectedIndex setter
            // throws ArgumentOutOfRangeException.
            dimensionFormatComboBox.SelectedIndex = (int)dimensionFormat;
            dimensionPrecisionComboBox.SelectedIndex = (int)dimensionPrecision;
            dimensionUnitComboBox.SelectedIndex = (int)dimensionUnit;
            // NumericUpDown throws ArgumentOutOfRangeException if a value lies outside its Minimum
            // and Maximum. For example, a stored gap of 7.5 is displayed as 15, so 15 must be in
            // range.
            numberOfRowsUpDown.Value = numberOfRows;
            rowSpacingUpDown.Value = (decimal)rowSpacing;
            invisibleGumUpDown.Value = (decimal)(invisibleGumGap * 2);
            crankingSetupComboBox.SelectedIndex = crankingSetupRadioBtnId;
        }
        #endregion

        #region Event Listeners - Control.Click - FORM S43.F

        /// <summary>
        /// Return to the MainUIForm. the previously detailView form is closed
        /// </summary>
        private void reinforcingBarsUICloseButton_Click(object sender, EventArgs e)
        {
            // Each click creates and shows a new MainUIForm instance after closing this form.
            this.Close();
            (new MainUIForm()).Show();
        }

        /// <summary>
        /// Set the values of the global variables of each of the attributes that are in the detailView form. 
        /// </summary>
        private void SetGlobalVars()
        {
            // Reverses SetDefaultValues. A shown gap of 10 is divided by 2 and stored as 5.
            dimensionFormat = (CrackingConstants.DimensionFormats)dimensionFormatComboBox.SelectedIndex;
            dimensionPrecision = (CrackingConstants.DimensionPrecisions)dimensionPrecisionComboBox.SelectedIndex;
            dimensionUnit = (CrackingConstants.DimensionUnits)dimensionUnitComboBox.SelectedIndex;
            numberOfRows = (int)numberOfRowsUpDown.Value;
            rowSpacing = (double)rowSpacingUpDown.Value;
            invisibleGumGap = (double)invisibleGumUpDown.Value/2;
            crankingSetupRadioBtnId = crankingSetupComboBox.SelectedIndex;
        }

        /// <summary>
        /// Save the values of the attributes that are in the UI form by means of an xml file in the Tekla application folder.
        /// </summary>
        private void reinforcingBarsUISaveButton_Click(object sender, EventArgs e)
        {
            // Runs first, so the map receives the current control values rather than stale field
            // values.
            SetGlobalVars();

            Tools.DataEntities.Settings.Properties[CrackingConstants.DimensionFormatsPropertyName] = dimensionFormat.ToString();
            Tools.DataEntities.Settings.Properties[CrackingConstants.DimensionPrecisionsPropertyName] = dimensionPrecision.ToString();
            Tools.DataEntities.Settings.Properties[CrackingConstants.DimensionUnitsPropertyName] = dimensionUnit.ToString();
            Tools.DataEntities.Settings.Properties[CrackingConstants.NumberOfRowsPropertyName] = numberOfRows.ToString();
            Tools.DataEntities.Settings.Properties[CrackingConstants.RowSpacingPropertyName] = rowSpacing.ToString();
            // Stores the halved gap, so a reload doubles it back to the shown value.
            Tools.DataEntities.Settings.Properties[CrackingConstants.InvisibleGumGapPropertyName] = invisibleGumGap.ToString();
            Tools.DataEntities.Settings.Properties[CrackingConstants.CrankingSetupRadioBtnName] = crankingSetupRadioBtnId.ToString();
        }

        /// <summary>
        /// Recovers the values of the attributes that are in the UI form since the option load the file global.xml
        /// </summary>
        private void reinforcingBarsUILoadButton_Click(object sender, EventArgs e)
        {

            // Reads the map and then pushes the values into the controls, replacing any unsaved
            // edits in the form.
            SetDefaultsFromXml();
            SetDefaultValues();
        }
        #endregion
    }
}
