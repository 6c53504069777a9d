/*
 * Drives the CMU Wall plugin dialog, whose controls are bound by attribute name to the plugin's
 * values, each with a filter check box. OnLoad localizes the form, fills the combo boxes, wires
 * the button and selection events, loads the values with Get, and then syncs which controls are
 * visible. Two combo boxes choose profile mode (index 0) or shape mode (index 1) for the block and
 * end parts. The closure picker shows or hides the whole end-part section. The catalog pickers
 * read their starting value from the matching text box and write the chosen value back.
 */
using System;
using System.Windows.Forms;
using Tekla.Structures.Dialog.UIControls;

namespace CMUTools.CMUWall.View
{
    /// <summary>
    /// Dialog class for CMU Wall plugin. Uses the .Designer file.
    /// </summary>
    public partial class DiaMain : Tekla.Structures.Dialog.PluginFormBase
    {

        #region Private methods

        /// <summary>
        /// Construct the form
        /// </summary>
        public DiaMain()
        {
            InitializeComponent();
            // With KeyPreview on, the form receives F1 before the focused child control does, so
            // help opens from any field.
            KeyPreview = true;
            this.KeyDown += new KeyEventHandler(KeyDownDelegate);
        }

        /// <summary>
        /// Load event
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // Initialization must run before LocalizeForm, which replaces the albl_ placeholder
            // texts on tabs, group boxes and check boxes.
            CMUTools.Tools.TxLocalization.Initialize("CMUTools");
            CMUTools.Tools.TxLocalization.LocalizeForm(this);
            // Items must exist before Get runs, because the combo boxes are bound by SelectedIndex
            // and an index past the item count cannot be set.
            GetComboboxLists();
            // Events are wired before Get, so any loaded index that differs from the current one
            // runs the visibility handlers.
            SetEvents();
            InitializeHelpLink();
            Get();
            // Called explicitly because SelectedIndexChanged does not fire when Get leaves an
            // index unchanged, such as a saved 0 after the default 0.
            SetToggleSwitches();
            // The base load runs last, after the controls are filled and bound.
            base.OnLoad(e);
        }

        /// <summary>
        /// F1 key delegate
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void KeyDownDelegate(object sender, KeyEventArgs e)
        {
            // This opens the "ext_cmu_wall" help topic, while the save/load bar's help keyword is
            // set to "ext_cmu_tools".
            if (e.KeyCode == Keys.F1)
                Tekla.Structures.Dialog.HelpViewer.DisplayHelpTopic("ext_cmu_wall");
        }

        /// <summary>
        /// Add enum values to combobox
        /// </summary>
        private void GetComboboxLists()
        {
            //Type Switch
            cb_TypeSwitch.Items.AddRange(CMUTools.Common.EnumHelper.GetEnumList(typeof(CMUTools.Common.TypeSwitch)));
            // The default is index 0, profile mode. It is set before the events are wired, so no
            // handler runs here.
            cb_TypeSwitch.SelectedIndex = 0;

            //Alt Row Toggle
            ilcb_AltRowOption.SelectedIndex = 0;

            //Closure options
            ilcb_EndClosureOpt.SelectedIndex = 0;

            //End Part Type Switch
            cb_TypeSwitchEnd.Items.AddRange(CMUTools.Common.EnumHelper.GetEnumList(typeof(CMUTools.Common.TypeSwitch)));
            // The end-part combo box gets the same TypeSwitch list, so its indices mean the same
            // as the main combo box's.
            cb_TypeSwitchEnd.SelectedIndex = 0;
        }

        /// <summary>
        /// Set helplink and connect keydown event
        /// </summary>
        private void InitializeHelpLink()
        {
            this.saveLoad1.HelpFileType = Tekla.Structures.Dialog.UIControls.SaveLoad.HelpFileTypeEnum.General;
            this.saveLoad1.HelpUrl = string.Empty;
            this.saveLoad1.HelpKeyword = "ext_cmu_tools";
            // The save/load bar gets the F1 handler too.
            this.saveLoad1.KeyDown += new KeyEventHandler(KeyDownDelegate);
        }

        /// <summary>
        /// Set event handlers
        /// </summary>
        private void SetEvents()
        {
            this.okApplyModifyGetOnOffCancel1.OkClicked += new EventHandler(OkClicked);
            this.okApplyModifyGetOnOffCancel1.ApplyClicked += new EventHandler(ApplyClicked);
            this.okApplyModifyGetOnOffCancel1.ModifyClicked += new EventHandler(ModifyClicked);
            this.okApplyModifyGetOnOffCancel1.GetClicked += new EventHandler(GetClicked);
            this.okApplyModifyGetOnOffCancel1.OnOffClicked += new EventHandler(OnOffClicked);
            this.okApplyModifyGetOnOffCancel1.CancelClicked += new EventHandler(CancelClicked);
            this.cb_TypeSwitch.SelectedIndexChanged += new EventHandler(TypeSwitchComboboxOnSelectedIndexChanged);
            this.cb_TypeSwitchEnd.SelectedIndexChanged += new EventHandler(TypeSwitchEndComboboxSelectedIndexChanged);
            this.ilcb_EndClosureOpt.ImageListComboBoxSelectedIndexChanged += new EventHandler(EndClosureOptComboboxSelectedIndexChanged);
        }

        /// <summary>
        /// Events for showing and hiding controls based on the combobox selection
        /// </summary>
        private void EndClosureOptComboboxSelectedIndexChanged(object sender, EventArgs e)
        {
            // The image list orders the options as none, start, end and both. Any index other than
            // 1 to 3, including -1 for no selection, hides the end-part type switch and its
            // attribute group.
            switch (ilcb_EndClosureOpt.SelectedIndex)
            {
                case 1:
                case 2:
                case 3:
                    {
                        f_TypeSwitchEnd.Visible = true;
                        cb_TypeSwitchEnd.Visible = true;
                        gb_EndAttributes.Visible = true;
                        break;
                    }
                case 0:
                default:
                    {
                        f_TypeSwitchEnd.Visible = false;
                        cb_TypeSwitchEnd.Visible = false;
                        gb_EndAttributes.Visible = false;
                        break;
                    }
            }
        }

        private void TypeSwitchEndComboboxSelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the profile and shape rows inside the end attribute group are toggled. The
            // group's own visibility is left to the closure handler.
            SetClosureToggleSwitches();
        }

        private void TypeSwitchComboboxOnSelectedIndexChanged(object sender, EventArgs e)
        {
            SetToggleSwitches();
        }

        private void OkClicked(object sender, EventArgs e)
        {
            // Apply runs before Close so the values are saved while the controls still exist.
            this.Apply();
            this.Close();
        }

        private void ApplyClicked(object sender, EventArgs e)
        {
            this.Apply();
        }

        private void ModifyClicked(object sender, EventArgs e)
        {
            this.Modify();
        }

        private void GetClicked(object sender, EventArgs e)
        {
            Get();
        }

        private void OnOffClicked(object sender, EventArgs e)
        {
            // ToggleSelection is inherited from the plugin form base; this handler only forwards
            // the On/Off button.
            ToggleSelection();
        }

        private void CancelClicked(object sender, EventArgs e)
        {
            this.Close();
        }

        private void profileCatalog1_SelectClicked(object sender, EventArgs e)
        {
            // Seeding the catalog with the current text lets the picker open at the value already
            // entered.
            this.profileCatalog1.SelectedProfile = this.tb_Profile.Text;
        }

        private void profileCatalog1_SelectionDone(object sender, EventArgs e)
        {
            // SetAttributeValue writes the picked profile into the bound text box.
            this.SetAttributeValue(this.tb_Profile, this.profileCatalog1.SelectedProfile);
        }

        private void shapeCatalog1_SelectClicked(object sender, EventArgs e)
        {
            this.shapeCatalog1.SelectedShape = this.tb_Shape.Text;
        }

        private void shapeCatalog1_SelectionDone(object sender, EventArgs e)
        {
            this.SetAttributeValue(this.tb_Shape, this.shapeCatalog1.SelectedShape);
        }

        private void materialCatalog1_SelectClicked(object sender, EventArgs e)
        {
            this.materialCatalog1.SelectedMaterial = this.tb_Material.Text;
        }

        private void materialCatalog1_SelectionDone(object sender, EventArgs e)
        {
            this.SetAttributeValue(this.tb_Material, this.materialCatalog1.SelectedMaterial);
        }

        private void profileCatalog2_SelectClicked(object sender, EventArgs e)
        {
            // This is the end-part version of the same seed-and-write-back pair, tied to
            // tb_ProfileEnd.
            this.profileCatalog2.SelectedProfile = this.tb_ProfileEnd.Text;
        }

        private void profileCatalog2_SelectionDone(object sender, EventArgs e)
        {
            this.SetAttributeValue(this.tb_ProfileEnd, this.profileCatalog2.SelectedProfile);
        }

        private void shapeCatalog2_SelectClicked(object sender, EventArgs e)
        {
            this.shapeCatalog2.SelectedShape = this.tb_ShapeEnd.Text;
        }

        private void shapeCatalog2_SelectionDone(object sender, EventArgs e)
        {
            this.SetAttributeValue(this.tb_ShapeEnd, this.shapeCatalog2.SelectedShape);
        }

        private void materialCatalog2_SelectClicked(object sender, EventArgs e)
        {
            this.materialCatalog2.SelectedMaterial = this.tb_MaterialEnd.Text;
        }

        private void materialCatalog2_SelectionDone(object sender, EventArgs e)
        {
            this.SetAttributeValue(this.tb_MaterialEnd, this.materialCatalog2.SelectedMaterial);
        }

        /// <summary>
        /// Hide/Show closure profile/shape controls
        /// </summary>
        private void SetClosureToggleSwitches()
        {
            // Index 0 shows the profile row and index 1 shows the shape row. Any other index, such
            // as -1, leaves visibility as it was. Material, name and class rows are never hidden
            // here.
            switch (cb_TypeSwitchEnd.SelectedIndex)
            {
                case 0:
                {
                    f_ProfileEnd.Visible = true;
                    tb_ProfileEnd.Visible = true;
                    profileCatalog2.Visible = true;

                    f_ShapeEnd.Visible = false;
                    tb_ShapeEnd.Visible = false;
                    shapeCatalog2.Visible = false;
                    break;
                }
                case 1:
                {
                    f_ProfileEnd.Visible = false;
                    tb_ProfileEnd.Visible = false;
                    profileCatalog2.Visible = false;

                    f_ShapeEnd.Visible = true;
                    tb_ShapeEnd.Visible = true;
                    shapeCatalog2.Visible = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Hide/Show profile/shape controls
        /// </summary>
        private void SetToggleSwitches()
        {
            // Height is shown only with profile, so shape mode hides both the profile row and the
            // height row. As in the end-part method, an index outside 0 and 1 changes nothing.
            switch (cb_TypeSwitch.SelectedIndex)
            {
                case 0:
                {
                    f_Profile.Visible = true;
                    tb_Profile.Visible = true;
                    profileCatalog1.Visible = true;

                    f_Height.Visible = true;
                    tb_Height.Visible = true;

                    f_Shape.Visible = false;
                    tb_Shape.Visible = false;
                    shapeCatalog1.Visible = false;
                    break;
                }
                case 1:
                {
                    f_Profile.Visible = false;
                    tb_Profile.Visible = false;
                    profileCatalog1.Visible = false;

                    f_Height.Visible = false;
                    tb_Height.Visible = false;

                    f_Shape.Visible = true;
                    tb_Shape.Visible = true;
                    shapeCatalog1.Visible = true;
                    break;
                }
            }
            // Chained so one call from OnLoad also syncs the end-part rows to cb_TypeSwitchEnd.
            SetClosureToggleSwitches();
        }
    }
        #endregion Private methods
}
