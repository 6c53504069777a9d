/*
 * Hidden dialog that only starts the pick-and-place sequence: loading it calls ModifyPlugin, which
 * runs PlacePlugins on a new thread, and the form hides itself whenever it becomes visible.
 * PlacePlugins builds a fresh StirrupsPluginPlacer, has the user pick main bars and then stirrups,
 * and places the component from those picks.
 */
using System.Windows.Forms;
using global::ReinforcementStirrups;
using Tekla.Structures.Dialog;

namespace ReinforcementStirrups
{
    public class StirrupsPluginPlacerForm : PluginFormBase
    {
        private System.ComponentModel.IContainer components = null;
        private Tekla.Structures.Dialog.UIControls.SaveLoad saveLoad;
        private Tekla.Structures.Dialog.UIControls.OkApplyModifyGetOnOffCancel okApplyModifyGetOnOffCancel;
        private System.Windows.Forms.ComboBox pluginTypeCombo;
        private System.Windows.Forms.CheckBox pluginTypeCheck;

        public StirrupsPluginPlacerForm()
        {
            this.InitializeComponent();
            InitializeDistanceUnitDecimals();
            this.Icon = Tekla.Structures.Dialog.Properties.Resources.ts_icon;
        }

        private void StirrupsPluginPlacerForm_Load(object sender, System.EventArgs e)
        {
            this.ModifyPlugin();
        }

        /// <summary>
        /// Hiding as soon as it shows keeps the dialog out of sight while picking goes on.
        /// </summary>
        private void StirrupsPluginPlacerForm_VisibleChanged(object sender, System.EventArgs e)
        {
            if (this.Visible)
            {
                this.Hide();
            }
        }

        /// <summary>
        /// Call components to place bar placement plugins for all bars with for the one selected.
        /// </summary>
        public void ModifyPlugin()
        {
            // The pick sequence runs on its own thread, so this call returns right away.
            var newThread = new System.Threading.Thread(StirrupsPluginPlacerForm.PlacePlugins);
            newThread.Start();
        }

        /// <summary>
        /// Any exception ends the sequence without a message.
        /// </summary>
        public static void PlacePlugins()
        {
            try
            {
                var placer = new ReinforcementStirrups.StirrupsPluginPlacer(new StirrupsPluginPlacerData());
                placer.PickMainBars();
                placer.PickStirrups();
                placer.PlacePlugins(null);
            }
            catch (System.Exception)
            {
                // user cancelled operation.
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// All controls are hidden; the combo stores its SelectedIndex, 0 to 3, in the integer
        /// PluginType attribute.
        /// </summary>
        private void InitializeComponent()
        {
            this.saveLoad = new Tekla.Structures.Dialog.UIControls.SaveLoad();
            this.okApplyModifyGetOnOffCancel = new Tekla.Structures.Dialog.UIControls.OkApplyModifyGetOnOffCancel();
            this.pluginTypeCombo = new System.Windows.Forms.ComboBox();
            this.pluginTypeCheck = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // saveLoad
            // 
            this.structuresExtender.SetAttributeName(this.saveLoad, null);
            this.structuresExtender.SetAttributeTypeName(this.saveLoad, null);
            this.saveLoad.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.structuresExtender.SetBindPropertyName(this.saveLoad, null);
            this.saveLoad.Dock = System.Windows.Forms.DockStyle.Top;
            this.saveLoad.HelpFileType = Tekla.Structures.Dialog.UIControls.SaveLoad.HelpFileTypeEnum.General;
            this.saveLoad.HelpKeyword = "";
            this.saveLoad.HelpUrl = "";
            this.saveLoad.Location = new System.Drawing.Point(0, 0);
            this.saveLoad.Name = "saveLoad";
            this.saveLoad.SaveAsText = "";
            this.saveLoad.Size = new System.Drawing.Size(526, 43);
            this.saveLoad.TabIndex = 5;
            this.saveLoad.UserDefinedHelpFilePath = null;
            this.saveLoad.Visible = false;
            // 
            // okApplyModifyGetOnOffCancel
            // 
            this.structuresExtender.SetAttributeName(this.okApplyModifyGetOnOffCancel, null);
            this.structuresExtender.SetAttributeTypeName(this.okApplyModifyGetOnOffCancel, null);
            this.structuresExtender.SetBindPropertyName(this.okApplyModifyGetOnOffCancel, null);
            this.okApplyModifyGetOnOffCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.okApplyModifyGetOnOffCancel.Location = new System.Drawing.Point(0, 99);
            this.okApplyModifyGetOnOffCancel.Name = "okApplyModifyGetOnOffCancel";
            this.okApplyModifyGetOnOffCancel.Size = new System.Drawing.Size(526, 29);
            this.okApplyModifyGetOnOffCancel.TabIndex = 6;
            this.okApplyModifyGetOnOffCancel.Visible = false;
            // 
            // pluginTypeCombo
            // 
            this.structuresExtender.SetAttributeName(this.pluginTypeCombo, "PluginType");
            this.structuresExtender.SetAttributeTypeName(this.pluginTypeCombo, "Integer");
            this.structuresExtender.SetBindPropertyName(this.pluginTypeCombo, "SelectedIndex");
            this.pluginTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pluginTypeCombo.FormattingEnabled = true;
            this.pluginTypeCombo.Items.AddRange(new object[] {
            "Two main bars",
            "Three main bars",
            "Four main bars",
            "Muliple main bars"});
            this.pluginTypeCombo.Location = new System.Drawing.Point(133, 60);
            this.pluginTypeCombo.Name = "pluginTypeCombo";
            this.pluginTypeCombo.Size = new System.Drawing.Size(162, 21);
            this.pluginTypeCombo.TabIndex = 17;
            this.pluginTypeCombo.Visible = false;
            // 
            // pluginTypeCheck
            // 
            this.structuresExtender.SetAttributeName(this.pluginTypeCheck, "PluginType");
            this.structuresExtender.SetAttributeTypeName(this.pluginTypeCheck, null);
            this.pluginTypeCheck.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.pluginTypeCheck, null);
            this.structuresExtender.SetIsFilter(this.pluginTypeCheck, true);
            this.pluginTypeCheck.Location = new System.Drawing.Point(14, 60);
            this.pluginTypeCheck.Name = "pluginTypeCheck";
            this.pluginTypeCheck.Size = new System.Drawing.Size(50, 17);
            this.pluginTypeCheck.TabIndex = 16;
            this.pluginTypeCheck.Text = "Type";
            this.pluginTypeCheck.UseVisualStyleBackColor = true;
            this.pluginTypeCheck.Visible = false;
            // 
            // StirrupsPluginPlacerForm
            // 
            this.structuresExtender.SetAttributeName(this, null);
            this.structuresExtender.SetAttributeTypeName(this, null);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.structuresExtender.SetBindPropertyName(this, null);
            this.ClientSize = new System.Drawing.Size(526, 128);
            this.Controls.Add(this.pluginTypeCombo);
            this.Controls.Add(this.pluginTypeCheck);
            this.Controls.Add(this.okApplyModifyGetOnOffCancel);
            this.Controls.Add(this.saveLoad);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "StirrupsPluginPlacerForm";
            this.Text = "StirrupsPluginPlacerForm";
            this.Load += new System.EventHandler(this.StirrupsPluginPlacerForm_Load);
            this.VisibleChanged += new System.EventHandler(this.StirrupsPluginPlacerForm_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
