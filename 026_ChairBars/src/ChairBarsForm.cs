using System;
using Tekla.Structures.Dialog;
using Tekla.Structures.India.Common.UI;

namespace ChairBars
{
    /// <summary>
    /// Chair Bars dialog: one control per ChairBarsData attribute, each with its filter box.
    /// </summary>
    public partial class ChairBarsForm : PluginFormBase
    {
        #region Constructor
        public ChairBarsForm()
        {
            InitializeComponent();
            TeklaControlsExtender.SetTeklaExtensionIcon(this);
        }
        #endregion

        #region Events
        private void okApplyModifyGetOnOffCancel_OkClicked(object sender, EventArgs e)
        {
            Apply();
            this.Close();
        }

        private void okApplyModifyGetOnOffCancel_ApplyClicked(object sender, EventArgs e)
        {
            Apply();
        }

        private void okApplyModifyGetOnOffCancel_ModifyClicked(object sender, EventArgs e)
        {
            Modify();
        }

        private void okApplyModifyGetOnOffCancel_GetClicked(object sender, EventArgs e)
        {
            Get();
        }

        private void okApplyModifyGetOnOffCancel_OnOffClicked(object sender, EventArgs e)
        {
            ToggleSelection();
        }

        private void okApplyModifyGetOnOffCancel_CancelClicked(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
    }
}
