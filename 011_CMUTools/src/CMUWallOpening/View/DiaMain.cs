/*
 * Dialog for the CMU wall opening plugin. Each opening dimension has a text box bound to a
 * distance attribute and a checkbox bound to the same attribute as a filter, laid out around a
 * dimension picture. On load the form is localized, the six button events and the help link are
 * wired, and Get runs before the base load so the controls show current values. The button
 * handlers pass through to the base class Apply, Modify, Get and ToggleSelection, and F1 opens the
 * help topic.
 */
using System;
using System.Windows.Forms;
using Tekla.Structures.Dialog;
using Tekla.Structures.Dialog.UIControls;
using CMUTools.Tools;

namespace CMUTools.CMUWallOpening.View
{
    public partial class DiaMain : PluginFormBase
    {
        #region Constructor & Onload
        public DiaMain()
        {
            InitializeComponent();
            // KeyPreview lets the form itself see F1 even while a child control has focus.
            this.KeyPreview = true;
            this.KeyDown += KeyDownDelegate;
            

        }
        
        protected override void OnLoad(EventArgs e)
        {
            // Localization is initialized for the CMUTools set before LocalizeForm translates the
            // form's texts.
            TxLocalization.Initialize("CMUTools");
            // Localize this form
            TxLocalization.LocalizeForm(this);

            SetEvents();
            InitializeHelpLink();            

            Get();

            
            base.OnLoad(e);
        }


        #endregion


        private void KeyDownDelegate(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                HelpViewer.DisplayHelpTopic("ext_cmu_wall_opening");
            }
        }
        //Initialize user controls for the form: Standard dialog buttons and save/load controls
        #region User controls
        private void InitializeHelpLink()
        {
            saveLoad1.HelpFileType = SaveLoad.HelpFileTypeEnum.CommandHelpFile;
            saveLoad1.HelpUrl = string.Empty;
            saveLoad1.HelpKeyword = "ext_cmu_tools";
            // The save/load control gets the same F1 handler as the form.
            saveLoad1.KeyDown += KeyDownDelegate;
        }
       
        /// <summary>
        /// Set button events
        /// OK, Apply, Modify, Get, On/Off, Cancel
        /// </summary>
        private void SetEvents()
        {
            okApplyModifyGetOnOffCancel1.OkClicked += OkClicked;
            okApplyModifyGetOnOffCancel1.ApplyClicked += ApplyClicked;
            okApplyModifyGetOnOffCancel1.ModifyClicked += ModifyClicked;
            okApplyModifyGetOnOffCancel1.GetClicked += GetClicked;
            okApplyModifyGetOnOffCancel1.OnOffClicked += OnOffClicked;
            okApplyModifyGetOnOffCancel1.CancelClicked += CancelClicked;
        }

        private void OkClicked(object sender, EventArgs e)
        {
            // OK applies the values and then closes, while Cancel only closes.
            Apply();
            Close();
        }

        private void ApplyClicked(object sender, EventArgs e)
        {
            Apply();
        }

        private void ModifyClicked(object sender, EventArgs e)
        {
            Modify();
           
        }

        private void GetClicked(object sender, EventArgs e)
        {
            Get();
        }
        
        private void OnOffClicked(object sender, EventArgs e)
        {
            ToggleSelection();
        }

        private void CancelClicked(object sender, EventArgs e)
        {
            Close();
        }
        #endregion
    }
}
