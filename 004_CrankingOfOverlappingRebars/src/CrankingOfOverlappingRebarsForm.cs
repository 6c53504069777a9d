/*
 * Builds the plugin's settings dialog and keeps its controls' enabled state in step with the
 * user's choices. The constructor lays out the controls, fills the text-properties list, sets the
 * icon and localizes every label before the dialog is shown. The two selection-changed handlers
 * and the key-press handler are wired to controls in InitializeComponent and only toggle Enabled
 * flags or move focus; they never read or write model data.
 */
using System.Collections.Generic;
using System.IO;
using Tekla.Structures.Dialog;
using System;
using System.Windows.Forms;
using Tekla.Structures.Model.UI;
using Tekla.Structures.Geometry3d;
using T3D = Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Boolean = System.Boolean;
using Object = System.Object;
using String = System.String;
using Tekla.Structures;
using Tekla.Structures.Datatype;
using Tekla.Structures.Dialog.UIControls;
using Tekla.Structures.Model.Operations;
using TSD = Tekla.Structures.Dialog;

namespace CrankingOfOverlappingRebars
{
	public partial class CrankingOfOverlappingRebarsForm : TSD.PluginFormBase
	{
		public CrankingOfOverlappingRebarsForm()
		{
			InitializeComponent();
			// Runs after InitializeComponent because it fills comboBoxTextProperties, which must
			// already exist.
			LoadAttributes();
			String pathString = string.Empty;
			TeklaStructuresSettings.GetAdvancedOption("DAK_BMPPATH", ref pathString);
			String strPath = Path.Combine(pathString, "ts-ext.ico");
			// The icon is replaced only when ts-ext.ico is found in the DAK_BMPPATH folder;
			// otherwise the default form icon stays.
			if (File.Exists(strPath))
			{
				this.Icon = new System.Drawing.Icon(strPath);
			}
            

            //set the dialog to read from the file at startup 
            String dirPath = String.Empty;
            Dialogs.SetSettings(string.Empty);
            this.Localization.Language = (string)Settings.GetValue("language");
            TeklaStructuresSettings.GetAdvancedOption("XSDATADIR", ref dirPath);
            dirPath = Path.Combine(dirPath, @"environments\common\extensions\CrankingOfOverlappingRebars\CrankingOfOverlappingRebars.ail");
            this.Localization.LoadFile(dirPath);
            // Localize must follow LoadFile so the albl_ keys in control texts are resolved from
            // the loaded file.
            this.Localization.Localize(this);
			// Selects every tab from last to first, so the loop leaves index 0 selected.
			for (int i = (tabControl.TabCount - 1); i > -1; i--)
			{
				tabControl.SelectedIndex = i;
			}
		}
		

		private void CrankingOfOverlappingRebarsFormHelpRequested(object sender, HelpEventArgs hlpevent)
		{
			TSD.HelpViewer.DisplayHelpTopic("ext_crankingofoverlappingrebars");
		}
		
		private void ComboBoxCrankingLength_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 0 is the "albl_Yes" item; any other index, including -1 for no selection,
			// disables the mark formatting controls.
			if(comboBoxCrankingLength.SelectedIndex==0)
			{
				textBoxPrefixText.Enabled = true;
                textBoxPostfixText.Enabled = true;
                comboBoxUnits.Enabled = true;
                comboBoxPrecision.Enabled = true;
                comboBoxFormat.Enabled = true;
                comboBoxTextProperties.Enabled = true;
			}
			else
			{
				textBoxPrefixText.Enabled = false;
                textBoxPostfixText.Enabled = false;
                comboBoxUnits.Enabled = false;
                comboBoxPrecision.Enabled = false;
                comboBoxFormat.Enabled = false;
                comboBoxTextProperties.Enabled = false;
			}
		}
		
		#region Public Method
		private void LoadAttributes()
		{
            List<string> tribonHoles = EnvironmentFiles.GetStandardPropertyFileDirectories();
            List<string> allHoles = EnvironmentFiles.GetMultiDirectoryFileList(tribonHoles, "drtxt");
            // Moves "standard" to the front, e.g. [a, standard, b] becomes [standard, a, b], so
            // index 0 picks it by default.
            if (allHoles.Contains("standard"))
            {
                allHoles.Remove("standard");
                allHoles.Insert(0, "standard");
            }
            comboBoxTextProperties.Items.Clear();
            foreach (string hole in allHoles)
            {
                this.comboBoxTextProperties.Items.Add(hole);
            }
            // Check if the list of values has any items
            if (this.comboBoxTextProperties.Items.Count > 0)
            {
                this.comboBoxTextProperties.SelectedIndex = 0;
            }
            else
            {
                // With no files found, the list stays empty and its text is cleared.
                this.comboBoxTextProperties.Text = string.Empty;
            }
		}
		#endregion
		
		private void Form_KeyPress(Object sender, KeyPressEventArgs e)
		{
			// KeyPreview is set on the form, so a tab character reaches this handler first and
			// moves focus forward, wrapping past the last control.
			if (e.KeyChar == (char)'\t')
                this.SelectNextControl(this.ActiveControl, true, true, true, true);
		}
		
		private bool IsControlWithThisNameExists(Control control, List<Control> listControl)
		{
		    bool isControlWithThisNameExists = false;
	            foreach(Control listControl1 in listControl)
	            {
	                // Matches by Name rather than by reference, so a different control with the
	                // same name also counts as found.
	                if (listControl1.Name == control.Name)
	                {
	                    isControlWithThisNameExists = true;
	                    break;
	                }
	            }
	            return isControlWithThisNameExists;
		}
		
        private void SetControlsEnabled(System.Windows.Forms.Control.ControlCollection controls, Boolean enabledControls, params Control[] notEnabledControls)
        {
            List<Control> notEnabledControlsList = new List<Control>();
            notEnabledControlsList.AddRange(notEnabledControls);
            foreach (Control control in controls)
            {
            	// Only the direct children in the passed collection are changed; controls inside
            	// nested containers are not visited. The type tests are exact, so subclasses of
            	// Label or PictureBox are not skipped.
            	if (!IsControlWithThisNameExists(control, notEnabledControlsList) && control.GetType() != typeof(Label) && control.GetType() != typeof(PictureBox))
                {
                    control.Enabled = enabledControls;
                }
            }
        }
		
        private void HookTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both boxes are disabled first so that switching from index 8 or 9 back to index 0 or
            // 1 leaves neither enabled.
            this.parameterNTextBox.Enabled = false;
            this.parameterMTextBox.Enabled = false;

            // Indices 2–7 are the "first/last N" and "N-th rebar" items, which need only N; 8 and
            // 9 are the "from N-th until M-th" items.
            if (hookTypeComboBox.SelectedIndex == 2 ||
                hookTypeComboBox.SelectedIndex == 3 ||
                hookTypeComboBox.SelectedIndex == 4 ||
                hookTypeComboBox.SelectedIndex == 5 ||
                hookTypeComboBox.SelectedIndex == 6 ||
                hookTypeComboBox.SelectedIndex == 7)
            {
                this.parameterNTextBox.Enabled = true;
            }
            else if (hookTypeComboBox.SelectedIndex == 8 ||
                     hookTypeComboBox.SelectedIndex == 9)
            {
                this.parameterNTextBox.Enabled = true;
                this.parameterMTextBox.Enabled = true;
            }
        }
	}
}
