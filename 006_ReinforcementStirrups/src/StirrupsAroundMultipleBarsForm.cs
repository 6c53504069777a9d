/*
 * Dialog for a stirrup plug-in. Its controls carry attribute names, and the bottom button strip
 * calls the base form's Apply, Modify, Get and ToggleSelection to move those values between the
 * dialog and the model. The reinforcement catalog button is kept in step with the size, grade and
 * bending radius text boxes in both directions. F1 help reuses the keyword set on the save/load
 * strip. The on-plane offset type selection turns the offset inputs on or off.
 */
namespace ReinforcementStirrups
{
    using Tekla.Structures.Dialog;
    using Tekla.Structures.Dialog.UIControls;

    public partial class StirrupsAroundMultipleBarsForm : Tekla.Structures.Dialog.PluginFormBase
    {
        #region Properties

        #endregion

        //====================================================
        //Method           
        //====================================================

        #region Constructor and Destructor

        public StirrupsAroundMultipleBarsForm()
        {
            // InitializeComponent must run first, because saveLoad is created there and would
            // still be null on the next line.
            InitializeComponent();

            // The HelpRequested handler reads this same keyword back, so changing it here changes
            // both help entry points.
            this.saveLoad.HelpKeyword = "ext_stirrups_around_multiple_bars";
            FormBase.InitializeDistanceUnitDecimals();

            this.Icon = Tekla.Structures.Dialog.Properties.Resources.ts_icon;

        }

        #endregion

        //====================================================
        //EventHandler      
        //====================================================

        #region Event handling methods

        private void okApplyModifyGetOnOffCancel_ApplyClicked(object sender, System.EventArgs e)
        {
            this.Apply();
        }

        private void okApplyModifyGetOnOffCancel_CancelClicked(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void okApplyModifyGetOnOffCancel_GetClicked(object sender, System.EventArgs e)
        {
            this.Get();
        }

        private void okApplyModifyGetOnOffCancel_ModifyClicked(object sender, System.EventArgs e)
        {
            this.Modify();
        }

        private void okApplyModifyGetOnOffCancel_OkClicked(object sender, System.EventArgs e)
        {
            // Values are applied before the form closes, so OK behaves like Apply followed by
            // Cancel.
            this.Apply();
            this.Close();
        }

        private void okApplyModifyGetOnOffCancel_OnOffClicked(object sender, System.EventArgs e)
        {
            this.ToggleSelection();
        }

        /// <summary>
        /// Click on reinforcement catalog button.
        /// Get rebar size and grade from UI and set to the control.
        /// </summary>
        /// <param name="sender">Button clicked.</param>
        /// <param name="e">Parameter required by the method..</param>
        private void reinforcementCatalogBtn_SelectClicked(object sender, System.EventArgs e)
        {
            // Seeds the catalog with the current dialog values before it opens, so its selection
            // starts from what the user has typed.
            reinforcementCatalogBtn.SelectedRebarSize = this.GetAttributeValue<string>(this.sizeText);
            reinforcementCatalogBtn.SelectedRebarGrade = this.GetAttributeValue<string>(this.gradeText);
            reinforcementCatalogBtn.SelectedRebarBendingRadius = this.GetAttributeValue<double>(this.bendingRadiusText);
        }

        /// <summary>
        /// Selected size value pass to UI.
        /// </summary>
        /// <param name="sender">Selected Item.</param>
        /// <param name="e">Parameter required by the method.</param>
        private void reinforcementCatalogBtn_SelectionDone(object sender, System.EventArgs e)
        {
            // Copies the catalog choice back into the three bound text boxes, reversing what the
            // SelectClicked handler did.
            this.SetAttributeValue(this.sizeText, reinforcementCatalogBtn.SelectedRebarSize);
            this.SetAttributeValue(this.gradeText, reinforcementCatalogBtn.SelectedRebarGrade);
            this.SetAttributeValue(this.bendingRadiusText, reinforcementCatalogBtn.SelectedRebarBendingRadius);
        }

        private void onPlaneOffsetTypeCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int offsetType = onPlaneOffsetTypeCombo.SelectedIndex;

            // Index 0 is "Auto" in the combo's items and disables all six offset controls. Any
            // other index enables them, including -1 when nothing is selected.
            if (offsetType == 0)
            {
                this.onPlaneOffsetCheck.Enabled = false;
                this.onPlaneOffsetText.Enabled = false;
                this.startOffsetCheck.Enabled = false;
                this.startOffsetText.Enabled = false;
                this.endOffsetCheck.Enabled = false;
                this.endOffsetText.Enabled = false;
            }
            else
            {
                this.onPlaneOffsetCheck.Enabled = true;
                this.onPlaneOffsetText.Enabled = true;
                this.startOffsetCheck.Enabled = true;
                this.startOffsetText.Enabled = true;
                this.endOffsetCheck.Enabled = true;
                this.endOffsetText.Enabled = true;
            }
        }

        private void StirrupsAroundMultipleBarsForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            Tekla.Structures.Dialog.HelpViewer.DisplayHelpTopic(this.saveLoad.HelpKeyword);
        }
        #endregion
    }
}
