namespace WeldPathDrawing
{
	using System;
	using System.ComponentModel;
	using System.Resources;
	using Microsoft.Win32;
	using Tekla.Structures.Dialog;
	using Tekla.Structures.Dialog.UIControls;
	using T3D = Tekla.Structures.Model.UI;
	using Tekla.Structures.Model;
	using Tekla.Structures.Model.UI;
	using Tekla.Structures.Plugins;
    using Tz3DModel = Tekla.Structures.Geometry3d;
    using System.Windows.Forms;
    using System.Collections.Generic;

    /// <summary>
    /// Attributesclass for WeldPathDrawing.
    /// </summary>
    public partial class Attributes : ApplicationFormBase
    {
        /// <summary>
        /// BackgroundWorker with function for working on a separate thread.
        /// </summary>
        public static BackgroundWorker BackgroundWorkerForm = new BackgroundWorker();

        /// <summary>
        /// Constant in one place instead of repeating multiple times.
        /// </summary>
        public const string LocalizationName = "Weld Path Drawing";

        /// <summary>
        /// Constant to help files.
        /// </summary>
        private const string HelpFileName = "ext_weld_path_drawing";


        /// <summary>
        /// Enumerator for closeButtonSttate values.
        /// </summary>
        private enum CloseButtonState
        {
            /// <summary>
            /// This state is an "Close" action of the form.
            /// </summary>
            Close,

            /// <summary>
            /// This state is an "Cancel" action of the form.
            /// </summary>
            Cancel,
        }

        /// <summary>
        /// State of the close button on the form.
        /// </summary>
        private CloseButtonState closeButtonState = CloseButtonState.Close;

        /// <summary>
        /// List of INPUT definitions.
        /// </summary>
        private List<Tekla.Structures.Plugins.DrawingPluginBase.InputDefinition> inputDefinitionList;

        /// <summary>
        /// Flag for setting form size.
        /// </summary>
        private bool isFormCollapsed;

        /// <summary>
        /// Flag for running the plugin thru the backgroundWorker.
        /// </summary>
        private bool isRunning;

        /// <summary>
        /// Enumerator for delete pattern line combo box.
        /// </summary>
        public enum PatternLineDeleteOptions
        {
            /// <summary>
            /// Delete weld path and pattern line created with Weld Path Drawing plugin.
            /// </summary>
            Both,

            /// <summary>
            /// Delete only pattern line created with Weld Path Drawing plugin.
            /// </summary>
            PatternLinePlugin,

            /// <summary>
            /// Delete only weld path created with Weld Path Drawing plugin.
            /// </summary>
            WeldPath,

            /// <summary>
            /// If no options is selected in pattern line combobox.
            /// </summary>
            None,
        }

        /// <summary>
        /// Member variable for Weld path drawing plugin.
        /// </summary>
        private WeldPathDrawingPlugin weldPathDrawingPlugin;

        #region WinForms
        /// <summary>
        /// Constructor of Attributes class for WeldPathDrawing.
        /// </summary>
        public Attributes()
        {
            // InitializeComponent must run first, because the later calls use its controls.
            // InitializeHelpLink then overwrites the empty help keyword it sets.
            this.InitializeComponent();
            this.InitializeForm();
            this.InitializeFontSupport();
            this.InitializeHelpLink();
            FormBase.InitializeDistanceUnitDecimals();
            WeldPathDrawingTools.SetUnits();
        }

        /// <summary>
        /// Called when help is requested.
        /// </summary>
        /// <param name="hevent">System.Windows.Forms.HelpEventArgs</param>
        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            // Marking the event handled stops it reaching the parent's default help.
            HelpViewer.DisplayHelpTopic(HelpFileName);
            hevent.Handled = true;
        }

        /// <summary>
        /// Filling the form button "Create" click <see cref="WeldPathDrawing.WeldPathDrawingData"/>.
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.EventArgs</param>
		private void CreateButtonClick(System.Object sender, System.EventArgs e)
		{
			WeldPathDrawingPlugin.WeldPathDrawingData data = new WeldPathDrawingPlugin.WeldPathDrawingData();
            WeldPathDrawingTools.Model = new Tekla.Structures.Model.Model();
			// The current plane is saved before switching, so it can be restored when the work
			// ends.
			TransformationPlane currentInitWcs = WeldPathDrawingTools.Model.GetWorkPlaneHandler().GetCurrentTransformationPlane();
            // Work runs in the global plane. The plane saved above is put back only in this
            // worker's RunWorkerCompleted.
            WeldPathDrawingTools.Model.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane());
            try
            {
                this.FillWithDataFromForm(ref data);
            }
            catch (Exception) { }
            
            this.createButton.Enabled = false;
            this.deleteButton.Enabled = false;
            this.toolStripProgressBar.Visible = true;
            // A new worker on every click keeps the handlers from earlier clicks from being
            // attached again and running twice.
            BackgroundWorkerForm = new BackgroundWorker
            {
                WorkerReportsProgress = true,
                WorkerSupportsCancellation = true,
            };
            BackgroundWorkerForm.DoWork += delegate
            {
                try
                {
                    this.closeButtonState = CloseButtonState.Cancel;
                    // Guards against a second run while one is in progress. The flag is cleared in
                    // RunWorkerCompleted.
                    if (this.isRunning)
                    {
                        return;
                    }

                    // The plugin is built on the worker thread from the data captured at click
                    // time.
                    this.weldPathDrawingPlugin = new WeldPathDrawingPlugin(data);
                    this.inputDefinitionList = this.weldPathDrawingPlugin.DefineInput();
                    
                    this.isRunning = true;
                    // These choices read the shared WeldPathDrawingTools.WeldPathDrawingData, not
                    // the local data. They run only when the drawing connection succeeds; any
                    // other choice runs without that check.
                    if (WeldPathDrawingTools.WeldPathDrawingData.createWeldPath == (int)WeldPathDrawingTools.weldPathCreatedWithDataOptions.Part ||
                            WeldPathDrawingTools.WeldPathDrawingData.createWeldPath == (int)WeldPathDrawingTools.weldPathCreatedWithDataOptions.View ||
                            WeldPathDrawingTools.WeldPathDrawingData.createWeldPath == (int)WeldPathDrawingTools.weldPathCreatedWithDataOptions.Drawing)
                    {
                        if (WeldPathDrawingTools.GetTeklaDrawingConnection(WeldPathDrawingTools.DrawingHandler, true))
                        {
                            this.weldPathDrawingPlugin.Run(this.inputDefinitionList);
                        }
                    }
                    else
                    {
                        this.weldPathDrawingPlugin.Run(this.inputDefinitionList);
                    }
                }
                catch
                {
                }
            };
            BackgroundWorkerForm.ProgressChanged += delegate
            {
                // ToolStripProgressBar.Value throws above its Maximum of 100, so the shared
                // percentage is clamped first. The bar shows WeldPathDrawingTools.ProgressPercent,
                // not the percentage passed to ReportProgress.
                if (WeldPathDrawingTools.ProgressPercent > 100)
                {
                    WeldPathDrawingTools.ProgressPercent = 100;
                }
                this.toolStripProgressBar.Value = WeldPathDrawingTools.ProgressPercent;
            };
            BackgroundWorkerForm.RunWorkerCompleted += delegate
            {
                if (WeldPathDrawingTools.WeldPathDrawingData.createWeldPath == (int)WeldPathDrawingTools.weldPathCreatedWithDataOptions.Part ||
                            WeldPathDrawingTools.WeldPathDrawingData.createWeldPath == (int)WeldPathDrawingTools.weldPathCreatedWithDataOptions.View ||
                            WeldPathDrawingTools.WeldPathDrawingData.createWeldPath == (int)WeldPathDrawingTools.weldPathCreatedWithDataOptions.Drawing)
                {
                    // Changes are committed to the active drawing only when a connection is
                    // available.
                    if (WeldPathDrawingTools.GetTeklaDrawingConnection(WeldPathDrawingTools.DrawingHandler, false))
                    {
                        WeldPathDrawingTools.DrawingHandler.GetActiveDrawing().CommitChanges();
                    }
                }
                WeldPathDrawingTools.ProgressPercent = 100;
                this.toolStripProgressBar.Value = WeldPathDrawingTools.ProgressPercent;
                WeldPathDrawingTools.Model.GetWorkPlaneHandler().SetCurrentTransformationPlane(currentInitWcs);
                this.createButton.Enabled = true;
                this.deleteButton.Enabled = true;
                this.toolStripProgressBar.Value = 0;
                this.toolStripProgressBar.Visible = false;
                // Restoring Close state lets CancelButtonClick close the form again.
                this.cancelButton.Text = Tekla.Structures.TeklaStructures.Environment.Localization.GetText("albl_Close");
                this.closeButtonState = CloseButtonState.Close;
                this.isRunning = false;
                // Progress counters are reset so the next run starts from zero.
                WeldPathDrawingTools.ProgressPercent = 0;
                WeldPathDrawingTools.ProgressDrawing = 0;
                WeldPathDrawingTools.ProgressView = 0;
                WeldPathDrawingTools.ProgressWeld = 0;
            };
            if (!BackgroundWorkerForm.IsBusy)
            {
                BackgroundWorkerForm.RunWorkerAsync();
                // While running, the close button cancels the worker instead of closing the form.
                this.cancelButton.Text = Tekla.Structures.TeklaStructures.Environment.Localization.GetText("albl_Cancel");

            }
        }

        /// <summary>
        /// Filling form with data from WeldPathDrawing class.
        /// </summary>
		private void FillInterfaceWithData()
		{
			// Clearing first keeps reloads from duplicating the line styles.
			this.seamVisibleSiteComboBox.Items.Clear();
			this.seamVisibleShopComboBox.Items.Clear();
			this.seamInvisibleSiteComboBox.Items.Clear();
			this.seamInvisibleShopComboBox.Items.Clear();
			this.teeVisibleSiteComboBox.Items.Clear();
			this.teeVisibleShopComboBox.Items.Clear();
			this.teeInvisibleSiteComboBox.Items.Clear();
			this.teeInvisibleShopComboBox.Items.Clear();

			List<string> weldProperties = WeldPathDrawingTools.CreateListWithComplexLine();
			if (weldProperties != null)
			{
				this.seamVisibleSiteComboBox.Items.AddRange(weldProperties.ToArray());
				this.seamVisibleShopComboBox.Items.AddRange(weldProperties.ToArray());
				this.seamInvisibleSiteComboBox.Items.AddRange(weldProperties.ToArray());
				this.seamInvisibleShopComboBox.Items.AddRange(weldProperties.ToArray());
				this.teeVisibleSiteComboBox.Items.AddRange(weldProperties.ToArray());
				this.teeVisibleShopComboBox.Items.AddRange(weldProperties.ToArray());
				this.teeInvisibleSiteComboBox.Items.AddRange(weldProperties.ToArray());
				this.teeInvisibleShopComboBox.Items.AddRange(weldProperties.ToArray());
			}
			
			// Defaults come after the items are added, so index 0 exists.
			this.SetInterfaceDefaultValues();
		}
         
        /// <summary>
        /// Filling WeldPathDrawingData class with data from form
        /// </summary>
        /// <param name="weldPathDrawingData"></param>
        private void FillWithDataFromForm(ref WeldPathDrawingPlugin.WeldPathDrawingData weldPathDrawingData)
		{
			// Indexes are stored as plain ints, so the designer order of combo items defines their
			// meaning. For example, createWeldPath is compared against
			// weldPathCreatedWithDataOptions.
			weldPathDrawingData.createWeldPath = this.createWeldPathComboBox.SelectedIndex;
			weldPathDrawingData.sizeOptions = this.sizeOptionComboBox.SelectedIndex;
            // The fallback to 1 mm applies only when the text fails to parse and the value is left
            // under 0.0001 mm. A parsed zero is kept here.
            if (!Tekla.Structures.Datatype.Distance.TryParse(this.lineSizeTextBox.Text, out weldPathDrawingData.lineSizeTextBox) && Math.Abs(weldPathDrawingData.lineSizeTextBox.Millimeters) < 0.0001)
            {
                weldPathDrawingData.lineSizeTextBox.Millimeters = 1;
            }
			weldPathDrawingData.spacingOptions = this.lineSpacingOptionsComboBox.SelectedIndex;
			// Each style combo needs a selection, because a null SelectedItem throws here. The
			// callers catch it, and the fields after the failing line keep their defaults.
			weldPathDrawingData.seamInvisibleShop = this.seamInvisibleShopComboBox.SelectedItem.ToString();
			weldPathDrawingData.seamInvisibleSite = this.seamInvisibleSiteComboBox.SelectedItem.ToString();
			weldPathDrawingData.seamVisibleShop = this.seamVisibleShopComboBox.SelectedItem.ToString();
			weldPathDrawingData.seamVisibleSite = this.seamVisibleSiteComboBox.SelectedItem.ToString();
			weldPathDrawingData.teeInvisibleShop = this.teeInvisibleShopComboBox.SelectedItem.ToString();
			weldPathDrawingData.teeInvisibleSite = this.teeInvisibleSiteComboBox.SelectedItem.ToString();
			weldPathDrawingData.teeVisibleShop = this.teeVisibleShopComboBox.SelectedItem.ToString();
			weldPathDrawingData.teeVisibleSite = this.teeVisibleSiteComboBox.SelectedItem.ToString();
		}
		
        /// <summary>
        /// Recalculation of form size.
        /// </summary>
		private void RecalculateFormSize()
		{
            // The height is the sum of the sections plus 6 * 8 = 48 px of margin. With the
            // designer sizes this is 43 + 48 + 85 + 141 + 29 + 16 + 48 = 410.
            int mindHeight = this.saveLoad1.Height + this.createWeldpathsGroupBox.Height + this.weldPathLineOptionsGroupBox.Height + this.weldSymbolGroupBox.Height + this.bottomTableLayout.Height + this.toolStripProgressBar.Height + 6 * 8;
			int maxLabelWidth, mindWidth;
            maxLabelWidth = this.sizeLabel.Size.Width;
            if (this.spacingOptionLabel.Size.Width > maxLabelWidth)
            {
                maxLabelWidth = this.spacingOptionLabel.Size.Width;
            }
            if (this.createWeldPathLabel.Size.Width > maxLabelWidth)
            {
                maxLabelWidth = this.createWeldPathLabel.Size.Width;
            }
            // With the designer sizes the widest label is 136, so the width is 2 * (136 + 139 + 50
            // + 60) = 770.
            mindWidth = 2 * (maxLabelWidth + this.lineSizeTextBox.Size.Width + this.colapseButton.Size.Width + 60);
            
            
			this.MinimumSize = new System.Drawing.Size(mindWidth, mindHeight);
			if (this.Height < mindHeight)
			{
				this.Size = new System.Drawing.Size(mindWidth, mindHeight);
			}
			
            // Maximum height equals minimum height, so the form can only be resized horizontally,
            // up to the primary monitor width.
            this.MaximumSize = new System.Drawing.Size(SystemInformation.PrimaryMonitorSize.Width, mindHeight);         
            this.Refresh();
		}
		
        /// <summary>
        /// Initialisation of default values.
        /// </summary>
		private void SetInterfaceDefaultValues()
		{
			// -1 means nothing was selected or loaded; the first entry becomes the default.
			if (this.createWeldPathComboBox.SelectedIndex == -1)
			{
				this.createWeldPathComboBox.SelectedIndex = 0;
			}
            if (this.deletePatternLineComboBox.SelectedIndex == -1)
            {
                this.deletePatternLineComboBox.SelectedIndex = 0;
            }
            // Only the exact text "0" is caught here. Other zero forms are handled in
            // LineSizeTextBoxValidating.
            if (this.lineSizeTextBox.Text == "0")
			{
				this.SetAttributeValue(this.lineSizeTextBox, "1");
			}
			if (this.lineSpacingOptionsComboBox.SelectedIndex == -1)
			{
				this.lineSpacingOptionsComboBox.SelectedIndex = 0;
			}
			
			// An empty style list leaves the combo unselected, because setting index 0 on an empty
			// combo throws.
			if (this.seamVisibleSiteComboBox.SelectedIndex == -1 && this.seamVisibleSiteComboBox.Items.Count > 0)
			{
				this.seamVisibleSiteComboBox.SelectedIndex = 0;
			}
			if (this.seamVisibleShopComboBox.SelectedIndex == -1 && this.seamVisibleShopComboBox.Items.Count > 0)
			{
				this.seamVisibleShopComboBox.SelectedIndex = 0;
			}
			if (this.seamInvisibleSiteComboBox.SelectedIndex == -1 && this.seamInvisibleSiteComboBox.Items.Count > 0)
			{
				this.seamInvisibleSiteComboBox.SelectedIndex = 0;
			}
			if (this.seamInvisibleShopComboBox.SelectedIndex == -1 && this.seamInvisibleShopComboBox.Items.Count > 0)
			{
				this.seamInvisibleShopComboBox.SelectedIndex = 0;
			}
			if (this.teeVisibleSiteComboBox.SelectedIndex == -1 && this.teeVisibleSiteComboBox.Items.Count > 0)
			{
				this.teeVisibleSiteComboBox.SelectedIndex = 0;
			}
			if (this.teeVisibleShopComboBox.SelectedIndex == -1 && this.teeVisibleShopComboBox.Items.Count > 0)
			{
				this.teeVisibleShopComboBox.SelectedIndex = 0;
			}
			if (this.teeInvisibleSiteComboBox.SelectedIndex == -1 && this.teeInvisibleSiteComboBox.Items.Count > 0)
			{
				this.teeInvisibleSiteComboBox.SelectedIndex = 0;
			}
			if (this.teeInvisibleShopComboBox.SelectedIndex == -1 && this.teeInvisibleShopComboBox.Items.Count > 0)
			{
				this.teeInvisibleShopComboBox.SelectedIndex = 0;
			}
		}
		
        /// <summary>
        /// Setting of help link.
        /// </summary>
		private void InitializeHelpLink()
		{
			this.saveLoad1.HelpFileType = SaveLoad.HelpFileTypeEnum.Default;
			this.saveLoad1.HelpUrl = String.Empty;
			this.saveLoad1.HelpKeyword = Attributes.HelpFileName;
		}
		
        /// <summary>
        /// Initialisation of font.
        /// </summary>
		private void InitializeFontSupport()
		{
			// This is just to copy the font size, in case there is no difference
			this.Font = System.Drawing.SystemFonts.MessageBoxFont;
			
			// Changes are done also in OS to be adapted to new fonts
			UserPreferenceChangedEventHandler OnUserPreferenceChanged = new UserPreferenceChangedEventHandler(this.SystemEventsUserPreferenceChanged);
			// SystemEvents is static and holds this form while subscribed. The handler is removed
			// in WeldPathDrawingFormFormClosing.
			Microsoft.Win32.SystemEvents.UserPreferenceChanged += OnUserPreferenceChanged;
		}

        /// <summary>
        /// Set dialog after form load.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event</param>
		private void WeldPathDrawingFormLoad(object sender, System.EventArgs e)
		{
			this.FillInterfaceWithData();
			WeldPathDrawingTools.LocalizeForm(this);
			// SelectionChangeCommitted fires only on user changes, so this syncs the size box with
			// the loaded size option.
			this.SizeOptionComboBoxSelectionChangeCommitted(null, null);
		}
		
        /// <summary>
        /// Sets the collapse button image and the collapsed state after the form is shown.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event</param>
		private void WeldPathDrawingFormShown(object sender, EventArgs e)
		{
			this.colapseButton.Image = global::WeldPathDrawing.Properties.Resources.Show;
			this.ColapseButtonClick(null, null);
		}
		
        /// <summary>
        /// Action after closing form. Closing and terminating further form operations.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event</param>
		private void CancelButtonClick(System.Object sender, System.EventArgs e)
		{
			// closeButtonState decides between closing the form and asking a busy worker to
			// cancel.
			if (this.closeButtonState == CloseButtonState.Close)
			{
				this.Close();
			}
			else if (BackgroundWorkerForm.IsBusy)
			{
                BackgroundWorkerForm.CancelAsync();
			}
		}
		
        /// <summary>
        /// Form size control button action (minimizing or enlargement).
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event</param>
		private void ColapseButtonClick(System.Object sender, System.EventArgs e)
		{
            // A null sender and args recurse once with non-null ones, so the state toggles twice
            // and ends where it began. From WeldPathDrawingFormShown this leaves the weld symbol
            // group hidden with the Show image. isFormCollapsed is true while the group is shown.
            if (sender == null && e == null)
            {
                ColapseButtonClick(new System.Object(), new EventArgs());
            }
            if (this.isFormCollapsed)
			{
				this.weldSymbolGroupBox.Visible = false;
				this.isFormCollapsed = false;
				this.colapseButton.Image = global::WeldPathDrawing.Properties.Resources.Show;
			}
			else
			{
				this.weldSymbolGroupBox.Visible = true;
				this.isFormCollapsed = true;
				this.colapseButton.Image = global::WeldPathDrawing.Properties.Resources.Hide;
			}
		}
		
        /// <summary>
        /// Delete pattern line existing in model and in drawing. The decision which will be deleted has 
        /// been made by (<see cref="PatternLineDeleteOptions" />)
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event</param>
        private void DeleteButtonClick(System.Object sender, System.EventArgs e)
        {
            // The item order Both, Pattern line, Weld path matches the first three enum values. A
            // SelectedIndex of -1 casts to an undefined value, not to None.
            PatternLineDeleteOptions patternLineDeleteOption = (PatternLineDeleteOptions)this.deletePatternLineComboBox.SelectedIndex;
            WeldPathDrawingPlugin.WeldPathDrawingData data = new WeldPathDrawingPlugin.WeldPathDrawingData();
            WeldPathDrawingTools.Model = new Tekla.Structures.Model.Model();
            try
            {
                this.FillWithDataFromForm(ref data);
            }
            catch (Exception) { }
            this.createButton.Enabled = false;
            this.deleteButton.Enabled = false;
            // Delete cannot be cancelled from the form; the cancel button is re-enabled on
            // completion.
            this.cancelButton.Enabled = false;
            this.toolStripProgressBar.Visible = true;

            BackgroundWorkerForm = new BackgroundWorker
            {
                WorkerReportsProgress = true,
                WorkerSupportsCancellation = true,
            };

            BackgroundWorkerForm.DoWork += delegate
            {
                this.weldPathDrawingPlugin = new WeldPathDrawingPlugin(data);
                if (WeldPathDrawingTools.WeldPathDrawingData.createWeldPath == (int)WeldPathDrawingTools.weldPathCreatedWithDataOptions.Part ||
                   WeldPathDrawingTools.WeldPathDrawingData.createWeldPath == (int)WeldPathDrawingTools.weldPathCreatedWithDataOptions.View ||
                   WeldPathDrawingTools.WeldPathDrawingData.createWeldPath == (int)WeldPathDrawingTools.weldPathCreatedWithDataOptions.Drawing)
                {
                    if (WeldPathDrawingTools.GetTeklaDrawingConnection(WeldPathDrawingTools.DrawingHandler, true))
                    {
                        WeldPathDrawingTools.DeletePath(patternLineDeleteOption);
                    }
                } else {
                    WeldPathDrawingTools.DeletePath(patternLineDeleteOption);
                }
            };

            BackgroundWorkerForm.ProgressChanged += delegate
            {
                if (WeldPathDrawingTools.ProgressPercent > 100)
                {
                    WeldPathDrawingTools.ProgressPercent = 100;
                }
                this.toolStripProgressBar.Value = WeldPathDrawingTools.ProgressPercent;
            };
            // Delete never changes the close-button state or work plane, so neither is restored
            // here.
            BackgroundWorkerForm.RunWorkerCompleted += delegate
            {
                    WeldPathDrawingTools.ProgressPercent = 100;
                    this.toolStripProgressBar.Value = WeldPathDrawingTools.ProgressPercent;
                    this.createButton.Enabled = true;
                    this.deleteButton.Enabled = true;
                    this.cancelButton.Enabled = true;
                    this.toolStripProgressBar.Value = 0;
                    this.toolStripProgressBar.Visible = false;
                    this.isRunning = false;
                    WeldPathDrawingTools.ProgressPercent = 0;
                    WeldPathDrawingTools.ProgressDrawing = 0;
                    WeldPathDrawingTools.ProgressView = 0;
                    WeldPathDrawingTools.ProgressWeld = 0;
            };
            if (!BackgroundWorkerForm.IsBusy)
            {
                BackgroundWorkerForm.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Validation of line size text box.
        /// </summary>
        /// <param name="sender">System.Windows.Forms.TextBox</param>
        /// <param name="e">System.ComponentModel.CancelEventArgs</param>
		private void LineSizeTextBoxValidating(object sender, CancelEventArgs e)
		{
			Tekla.Structures.Datatype.Distance retValue;
			// On a failed parse, validation is cancelled and Undo reverts the last edit.
			if (Tekla.Structures.Datatype.Distance.TryParse(((System.Windows.Forms.TextBox) sender).Text, out retValue))
			{
				// A zero distance becomes "1" without a unit.
				if (retValue.Millimeters == 0)
				{
					((System.Windows.Forms.TextBox) sender).Text = "1";
				}
			}
			else
			{
				//Invalid distance, do not validate
				e.Cancel = true;
				((System.Windows.Forms.TextBox) sender).Undo();
			}
		}
		
        /// <summary>
        /// Handles the attributes loaded event of the save/load control.
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.EventArgs</param>
		private void SaveLoad1AttributesLoaded(object sender, System.EventArgs e)
		{
		}
		
        /// <summary>
        /// Performs font support. Forces form to change font closely (if closely available).
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event</param>
		private void SystemEventsUserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e)
		{
			if (e.Category == UserPreferenceCategory.Window)
			{
				// Copy font size (and all other changes related to new resolutions...)
				this.Font = System.Drawing.SystemFonts.MessageBoxFont;
			}
		}

        /// <summary>
        /// Force cleaning actions before closing form.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event</param>
		private void WeldPathDrawingFormFormClosing(object sender, FormClosingEventArgs e)
		{
			// A new delegate instance still unsubscribes, because delegates with the same target
			// and method compare equal.
			Microsoft.Win32.SystemEvents.UserPreferenceChanged -= new UserPreferenceChangedEventHandler(this.SystemEventsUserPreferenceChanged);
		}
        #endregion
        #region WinFormsDesignerHelpers

        /// <summary>
        /// Change selected option for size combo box.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event</param>
		private void SizeOptionComboBoxSelectionChangeCommitted(object sender, System.EventArgs e)
		{
			// Index 0 is the same-as-weld option, so the size box is editable only for a custom
			// size.
			this.lineSizeTextBox.Enabled = (this.sizeOptionComboBox.SelectedIndex != 0); // 0 - Same as weld
		}
        #endregion WinFormsDesignerHelpers
    }
}
