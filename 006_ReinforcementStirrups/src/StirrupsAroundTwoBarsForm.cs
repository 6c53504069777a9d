/*
 * Forwards the button bar's events to the base plugin dialog's Apply, Modify, Get and
 * ToggleSelection calls, and keeps the rebar catalog button in step with the size, grade and
 * bending radius fields. The designer half of the class binds each text box and combo to a plugin
 * attribute, with a filter check box per attribute; this half only reacts to control events. Two
 * handlers enable or disable dependent controls from a combo's selected index.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Tekla.Structures;
using Tekla.Structures.Datatype;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using Tekla.Structures.Dialog;
using TSD = Tekla.Structures.Dialog.UIControls;

namespace ReinforcementStirrups
{
    public partial class StirrupsAroundTwoBarsForm : PluginFormBase
    {
        #region Constructor
        public StirrupsAroundTwoBarsForm()
        {
            InitializeComponent();
            InitializeDistanceUnitDecimals();

            // The HelpRequested handler at the end of the class reads this same keyword, so F1 and
            // the save/load bar's help open one topic.
            this.saveLoad.HelpKeyword = "ext_stirrups_around_two_bars";
            this.Icon = Tekla.Structures.Dialog.Properties.Resources.ts_icon;
        }
        #endregion

        #region Events
        private void okApplyModifyGetOnOffCancel_ApplyClicked(object sender, EventArgs e)
        {
            Apply();
        }

        private void okApplyModifyGetOnOffCancel_CancelClicked(object sender, EventArgs e)
        {
            this.Close();
        }

        private void okApplyModifyGetOnOffCancel_GetClicked(object sender, EventArgs e)
        {
            Get();
        }

        private void okApplyModifyGetOnOffCancel_ModifyClicked(object sender, EventArgs e)
        {
            Modify();
        }

        private void okApplyModifyGetOnOffCancel_OkClicked(object sender, EventArgs e)
        {
            // OK applies the values and then closes; Cancel closes without applying anything.
            Apply();
            this.Close();
        }

        private void okApplyModifyGetOnOffCancel_OnOffClicked(object sender, EventArgs e)
        {
            ToggleSelection();
        }

        /// <summary>
        /// Copies the values now in the bound text boxes into the catalog button, so the catalog
        /// opens on the rebar the dialog already holds.
        /// </summary>
        private void reinforcementCatalogBtn_SelectClicked(object sender, EventArgs e)
        {
            //Update selected rebar texts based on attribute values
            this.reinforcementCatalogBtn.SelectedRebarSize = GetAttributeValue<string>(this.sizeText);
            this.reinforcementCatalogBtn.SelectedRebarGrade = GetAttributeValue<string>(this.gradeText);
            this.reinforcementCatalogBtn.SelectedRebarBendingRadius = GetAttributeValue<double>(this.bendingRadiusText);
        }

        /// <summary>
        /// The reverse step: once the user picks in the catalog, its size, grade and bending radius
        /// are written back into the attribute-bound text boxes.
        /// </summary>
        private void reinforcementCatalogBtn_SelectionDone(object sender, EventArgs e)
        {
            //Update attribute values based on selected rebar texts
            SetAttributeValue(this.sizeText, this.reinforcementCatalogBtn.SelectedRebarSize);
            SetAttributeValue(this.gradeText, this.reinforcementCatalogBtn.SelectedRebarGrade);
            SetAttributeValue(this.bendingRadiusText, this.reinforcementCatalogBtn.SelectedRebarBendingRadius);
        }

        private void onPlaneOffsetTypeCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            int onPlaneType = this.onPlaneOffsetTypeCombo.SelectedIndex;

            // Index 0 is the "Auto" item. It disables the on-plane, start and end offset controls
            // together with their filter check boxes. Index 1, "User defined", enables them all
            // again.
            if (onPlaneType == 0)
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

        /// <summary>
        /// Both the mouse wheel event and the selection event call UpdateFlipSide, so a change made
        /// either way updates the flip-side controls.
        /// </summary>
        private void stirrupTypeCombo_ImageListComboBoxMouseWheel(object sender, MouseEventArgs e)
        {
            UpdateFlipSide();
        }

        private void stirrupTypeCombo_ImageListComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateFlipSide();
        }

        private void UpdateFlipSide()
        {
            int position = this.stirrupTypeCombo.SelectedIndex;

            // Position 0 is the first image, 2BarStirrups_Type1. The flip-side combo and its check
            // box are editable only when another stirrup type is shown.
            if (position == 0)
            {
                this.flipSideCheck.Enabled = false;
                this.flipSideCombo.Enabled = false;
            }
            else
            {
                this.flipSideCheck.Enabled = true;
                this.flipSideCombo.Enabled = true;
            }
        }
        #endregion

        private void StirrupsAroundTwoBarsForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpViewer.DisplayHelpTopic(this.saveLoad.HelpKeyword);
        }
    }
}
