#pragma warning disable 108

namespace NeutralFileIO.NeutralFileExport
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using Data;
    using Data.Enums;
    using Tekla.Structures.Dialog;
    using Controls = Tekla.Structures.Dialog.UIControls;
    using Delegates;

    /// <summary>
    /// Windows Form that is used when Running the NeutralFile
    /// App in the context of Tekla Structures.
    /// </summary>
    public class ExportForm : ApplicationFormBase
    {
        /// <summary>
        /// Decides whether Exit and the window's close box hide the form for reuse or really close
        /// it.
        /// </summary>
        private readonly bool runningAsDll;

        /// <summary>
        /// The same ExportSettings instance is read by the worker thread during an export. It must
        /// only be changed while the controls are disabled or no export is running.
        /// </summary>
        private readonly ExportSettings exportSettings = new ExportSettings();

        /// <summary>
        /// The three counts are written by the worker thread through out parameters. They are read
        /// only in RunWorkerCompleted, after the worker has finished.
        /// </summary>
        private int exportedMembers = 0;

        private int exportedSlabs = 0;

        private int exportedShearWalls = 0;

        /// <summary>
        /// Holds the return value of StartModelExport. When true, the member, panel and wall counts
        /// are not written to the report.
        /// </summary>
        private bool exceptionOccurred = false;

        /// <summary>
        /// True while the user is editing the profile conversion box. Typed text is then stored but
        /// the box is not replaced by its shortened form.
        /// </summary>
        private bool dontEllipseProfileConversionFileText = false;

        private bool dontEllipseMaterialConversionFileText = false;

        private VoidStringBool writeToQuickReportDelegate;

        private VoidString statusMessageDelegate;

        private DialogResultMessagesObject showWindowsFormMessageBoxDelegate;

        private VoidintInt progressUpdateDelegate;

        private string helpUrl = "ext_Export_to_Fastrak";

        /// <summary>
        /// True while the export box shows the shortened path, so the next click expands it. False
        /// while the full path is shown for editing, so Leave knows to read it back.
        /// </summary>
        private bool showFullPathOnClick = true;

        /// <summary>
        /// Initializes a new instance of the ExportForm class.
        /// </summary>
        /// <param name="neutralFileIOType">The type of export desired</param>
        /// <param name="asDll"> Indicates whether the program is running
        ///  as a Dll within Tekla Structures,
        ///  True is running as a Dll, false is not running as a Dll </param>
        public ExportForm(NeutralFileIOType neutralFileIOType, bool asDll)
        {
            this.runningAsDll = asDll;
            this.ExportFormConstructor(neutralFileIOType);
        }

        /// <summary>
        /// Gets an ExportSettings object
        /// </summary>
        public ExportSettings ExportSettings
        {
            get
            {
                return this.exportSettings;
            }
        }

        /// <summary>
        /// Initializes the form's data
        /// </summary>
        public void InitializeFormData()
        {
            this.logFilePath1.Text = string.Empty;
            this.LogFileLabel.Visible = false;
            this.logFilePath1.Visible = false;
            this._statusLabel.Text = string.Empty;
            // Passing an empty string asks for the default export path. The box gets the full path
            // here, which ExportFormLoad later reads back through ValidateFileLocation.
            this.ExportSettings.ExportFile = NeutralFileExportLogic.GetExportFilePath(string.Empty);
            this.exportFileLocation.Text = string.Copy(this.ExportSettings.ExportFile);
        }

        /// <summary>
        /// Sets the type of export being done with this dialog
        /// </summary>
        /// <param name="newType">The newly desired type</param>
        public void SetExportType(NeutralFileIOType newType)
        {
            // Order matters: the type must be stored before the type specific values and help
            // topic are chosen from it.
            this.ExportSettings.FileIOType = newType;
            this.SetNeutralFileTypeSpecificValues();
            this.SetHelpFile();
            this.LocalizeForm();
            this.InitializeFormData();

            this.quickReportList.Items.Clear();

            // Reset the progress bar to 0 for each export
            this.toolStripProgressBar1.Value = 0;
        }

        /// <summary>
        /// Shows or hides the form
        /// </summary>
        /// <param name="show">Show if true, Hide otherwise</param>
        public void ShowHideForm(bool show)
        {
            if (show)
            {
                this.Show();
            }
            else
            {
                this.Hide();
            }
        }

        /// <summary>
        /// Sets values more specific to the type being exported to
        /// Like the Help File location and Window Text.
        /// </summary>
        protected void SetNeutralFileTypeSpecificValues()
        {
            // ExportFileExtension, ExportFileFilter and DefaultMessageHeader are static on
            // NeutralFileExportLogic. They hold the values for whichever type was set last, for
            // every caller.
            if (this.ExportSettings.FileIOType != NeutralFileIOType.ExportTo3Dn)
            {
                NeutralFileExportLogic.ExportFileExtension = ".cxl";
                NeutralFileExportLogic.ExportFileFilter = "GARVANEX Neutral XML File(*.cxl)|*.cxl|All files (*.*)|*.*";
                switch (this.ExportSettings.FileIOType)
                {
                    case NeutralFileIOType.ExportToFastrakCxl:
                        this.Text = this.Localization.GetText("albl_Export_To_Fastrak");
                        NeutralFileExportLogic.DefaultMessageHeader = this.Localization.GetText("albl_Fastrak_Export");
                        break;
                    case NeutralFileIOType.ExportToTSDCxl:
                        this.Text = this.Localization.GetText("albl_Export_To_Tekla_Structural_Designer");
                        NeutralFileExportLogic.DefaultMessageHeader =
                            this.Localization.GetText("albl_Tekla_Structural_Designer_Export");
                        break;
                    case NeutralFileIOType.ExportToOrionCxl:
                        this.Text = this.Localization.GetText("albl_Export_To_Orion");
                        NeutralFileExportLogic.DefaultMessageHeader = this.Localization.GetText("albl_Orion_Export");
                        break;
                    // Any other cxl type gets the generic CXL title and header.
                    default:
                        this.Text = this.Localization.GetText("albl_CXL_File_Export");
                        NeutralFileExportLogic.DefaultMessageHeader = this.Localization.GetText("albl_CXL_Export");
                        break;
                }
            }
            else // for .3dn
            {
                NeutralFileExportLogic.DefaultMessageHeader = this.Localization.GetText("albl_NeutralFile_Export");
                NeutralFileExportLogic.ExportFileExtension = ".3dn";
                NeutralFileExportLogic.ExportFileFilter = "3Design Neutral File(*.3dn)|*.3dn|All files (*.*)|*.*";
                // The designer sets the cxl tooltip; only the 3dn branch replaces it.
                this.toolTip1.SetToolTip(this.exportFileLocation, this.Localization.GetText("albl_3dnExport_File_tooltip"));
                this.Text = this.Localization.GetText("albl_Export_Neutral_File_3dn_ basic_info_only");
            }
        }

        /// <summary>
        /// Sets up the help file to use for the current exporter
        /// </summary>
        protected void SetHelpFile()
        {
            switch (this.ExportSettings.FileIOType)
            {
                case NeutralFileIOType.ExportToOrionCxl:
                    this.helpUrl = "ext_Export_to_Orion";
                    break;
                case NeutralFileIOType.ExportToFastrakCxl:
                    this.helpUrl = "ext_Export_to_Fastrak";
                    break;
                // Tekla Structural Designer and every type not listed, including 3dn, share this
                // topic.
                default:
                    this.helpUrl = "int_exporting_to_Tekla_Structural_designer";
                    break;
            }
        }

        /// <summary>
        /// Initializes the delegates and events used by this form
        /// </summary>
        protected void DefineDelegatesAndEvents()
        {
            // The delegates are assigned before the events below are subscribed. A callback raised
            // right away then never passes a null delegate to Invoke.
            this.statusMessageDelegate = this.UpdateStatus;
            this.writeToQuickReportDelegate = this.WriteToQuickReportList;
            this.progressUpdateDelegate = this.UpdateProgressBar;
            this.showWindowsFormMessageBoxDelegate = this.ShowWindowsFormMessageBox;

            // These are static events, and each call adds one more handler. This must run once per
            // form, or every message, report line and progress step would be handled twice. Only
            // the constructor calls it.
            NeutralFileExportLogic.OnUpdateStatus += this.UpdateStatusCallback;
            NeutralFileExportLogic.OnShowWindowsFormsMessageBox += this.ShowWindowsFormsMessageBoxCallback;
            NeutralFileExportLogic.OnAddInfo += this.AddInfoCallback;
            NeutralFileIOLogic.OnAddInfo += this.AddInfoCallback;
            Tools.MessageHandler.OnShowMessage += this.UpdateStatusCallback;
            Tools.MessageHandler.OnStepProgress += this.UpdateProgressBarCallback;
        }

        /// <summary>
        /// Localizes the form and its tooltips
        /// </summary>
        protected void LocalizeForm()
        {
            string language;    // can have en-EN, fr-FR, de-DE, fi-FI, en-US, nl-NL
            string modelLanguageXmlPath;

            NeutralFileIOLogic.GetLocalizationSettings(
                "NeutralFileIO",
                this.GetConnectionStatus(),
                out language,
                out modelLanguageXmlPath);

            // If the language file is missing, the form keeps its designer texts, which are the
            // albl_ keys themselves. The MessageHandler below still gets this Localization.
            if (File.Exists(modelLanguageXmlPath))
            {
                this.Localization.Language = language;
                this.Localization.LoadFile(modelLanguageXmlPath);
                this.Localization.Localize(this);

                // you might also want to localize your tooltips
                foreach (Control childCtrl in this.Controls)
                {
                    this.Localization.LocalizeToolTip(childCtrl, this.toolTip1);
                }
            }

            // Don't forget to set value to MessageHandler to get the
            // localized messaged from 3dDevice and IciciDll
            Tools.MessageHandler.Localization = this.Localization;
        }

        /// <summary>
        /// Get around the Fact that something outside the main thread
        /// is trying to change the form, which is not allowed
        /// </summary>
        /// <param name="msg">The message to display in the status bar. </param>
        private void UpdateStatusCallback(string msg)
        {
            // Invoke runs the delegate on the thread that owns the form and blocks the worker
            // until it returns. That keeps status updates in step with the export.
            this.Invoke(this.statusMessageDelegate, msg);
        }

        /// <summary>
        /// Does Construction of the ExportForm
        /// </summary>
        /// <param name="neutralFileIOType">
        /// The type of export currently being done.
        /// </param>
        private void ExportFormConstructor(NeutralFileIOType neutralFileIOType)
        {      
            this.InitializeForm(); // both constructor and this because of Inheritance constraints

            this.InitializeComponent();
            this.LocalizeForm();

            this.SetExportType(neutralFileIOType);

            this.DefineDelegatesAndEvents();

            // The designer sets TopMost. It is cleared while the form is built and set again in
            // ExportFormLoad, so the form stays on top only once it is loaded.
            this.TopMost = false;
        }

        /// <summary>
        /// Get around the Fact that something outside the main thread
        /// is trying to change the form, which is not allowed
        /// </summary>
        /// <param name="myMessage"> MessageObject containing 
        /// information that would normally be passed into MessageBox.Show
        /// </param>
        /// <returns>The Result of the MessageBox execution</returns>
        private DialogResult ShowWindowsFormsMessageBoxCallback(MessagesObject myMessage)
        {
            // The worker waits here until the user answers the message box. The DialogResult comes
            // back boxed as object and is unboxed below.
            object result = this.Invoke(
                        this.showWindowsFormMessageBoxDelegate,
                        myMessage);

            return (DialogResult)result;
        }
        
        /// <summary>
        /// Overload function for putting information into the Information portion
        /// of the form
        /// </summary>
        /// <param name="msg">The Message to show</param>
        private void AddInfoCallback(string msg)
        {
            // Report lines from the logic classes are always appended; the list is never reset
            // from here.
            this.Invoke(this.writeToQuickReportDelegate, msg, false);
        }

        /// <summary>
        /// Get around the Fact that something outside the main thread
        /// is trying to change the form, which is not allowed
        /// </summary>
        /// <param name="maxVal">The max value of the progressbar</param>
        /// <param name="val">The current Value of the progressbar</param>
        private void UpdateProgressBarCallback(int maxVal, int val)
        {
            this.Invoke(this.progressUpdateDelegate, maxVal, val);
        }

        /// <summary>
        /// Updates the status bar with the given message.
        /// </summary>
        /// <param name="msg">The message to display in the status bar. </param>
        private void UpdateStatus(string msg)
        {
            this._statusLabel.Visible = true;
            // msg is a localization key, not display text.
            this._statusLabel.Text = this.Localization.GetText(msg);
            // Repaints at once instead of waiting for the next paint message.
            this.Update();
        }

        /// <summary>
        /// Writes the passed string to the Quick Report List.
        /// </summary>
        /// <param name="msg">The string to display. </param>
        /// <param name="resetText">
        /// if true the list will be reset.
        /// </param>
        private void WriteToQuickReportList(string msg, bool resetText)
        {
            if (resetText)
            {
                this.quickReportList.Items.Clear();
            }
            
            this.quickReportList.Items.Add(this.Localization.GetText(msg));
            
            // Selecting the last item scrolls the list so the newest line is visible.
            this.quickReportList.SelectedIndex = this.quickReportList.Items.Count - 1;
        }

        /// <summary>
        /// Displays a run-time for the user with buttons
        /// according to the enum passed in
        /// </summary>
        /// <param name="myMessage">
        /// MessageObject containing all necessary information
        /// for the desired message
        /// </param>
        /// <returns> The DialogResult of the message box,
        /// what command the user selected from it</returns>
        private DialogResult ShowWindowsFormMessageBox(MessagesObject myMessage)
        {
            return MessageBox.Show(
                this,
                myMessage.MessageString,
                myMessage.HeaderString,
                myMessage.MessageButton);
        }

        /// <summary>
        /// Updates the progressBar
        /// </summary>
        /// <param name="maxVal">The value of the maximum the bar should try to reach</param>
        /// <param name="val">
        /// The value at which the bar should currently be at. This should be between
        /// 0 and maxVal, though doesn't have to be.
        /// </param>
        private void UpdateProgressBar(int maxVal, int val)
        {
            // Step is set to val, so val is an increment added to the current value, not an
            // absolute position. For example, with Maximum 200, three calls with val 50 leave the
            // bar at 150. PerformStep clamps at Maximum. Lowering Maximum below the current value
            // pulls the value down to it.
            this.toolStripProgressBar1.Maximum = maxVal;
            this.toolStripProgressBar1.Step = val;
            this.toolStripProgressBar1.PerformStep();
        }

        /// <summary>
        /// Switches all of the fields of the form on and off
        /// </summary>
        /// <param name="controlsEnabled">
        /// A value of true switches them all on,
        /// a value of false switches them all off.
        /// </param>
        private void SwitchAllUserControls(bool controlsEnabled)
        {
            // Disabling Export All, Export Selected and Preview is what keeps RunWorkerAsync from
            // being called again while the worker is busy, which would throw. RunWorkerCompleted
            // switches them back on.
            this.Browse.Enabled = controlsEnabled;
            this.ExportAllBtn.Enabled = controlsEnabled;
            this.ExportSelectedBtn.Enabled = controlsEnabled;
            this.cnvPreview.Enabled = controlsEnabled;
            this.browseCNV.Enabled = controlsEnabled;
            this.cnvFile.Enabled = controlsEnabled;
            this.MatCnvFile.Enabled = controlsEnabled;
            this.logFilePath1.Enabled = controlsEnabled;
            this.exportFileLocation.Enabled = controlsEnabled;
            this.ExitForm.Enabled = controlsEnabled;             
        }

        /// <summary>
        /// Writes the results of the export to the ListBox
        /// </summary>
        /// <param name="listBox1">ListBox to write to</param>
        /// <param name="clearBox">If true, clear ListBox</param>
        private void WriteResultsToListBox(ListBox listBox1, bool clearBox)
        {
            if (clearBox)
            {
                listBox1.Items.Clear();
            }

            // The list is not cleared here, so lines the export wrote to the report stay above
            // these counts.
            listBox1.Items.Add(this.Localization.GetText("albl_The_neutral_file_was_created_successfully"));
            listBox1.Items.Add(
                string.Format(
                    "  {0} {1}",
                    this.Localization.GetText("albl_No_of_members_p"),
                    this.exportedMembers));
            listBox1.Items.Add(
                string.Format(
                    "  {0} {1}",
                    this.Localization.GetText("albl_No_of_panels_p"),
                    this.exportedSlabs));
            listBox1.Items.Add(
                string.Format(
                    "  {0} {1}",
                    this.Localization.GetText("albl_No_of_shear_walls_p"),
                    this.exportedShearWalls));
            // The blank line separates this summary from whatever is added next.
            listBox1.Items.Add("  ");

            // Scroll Box to bottom in case the user has more than the maximum
            // amount of lines able to be displayed in the box
            listBox1.SelectedIndex = listBox1.Items.Count - 1;
        }

        /// <summary>
        /// Enables the query and OK buttons on the dialog if true, otherwise
        /// disables them
        /// </summary>
        /// <param name="enableExport">If true, enable parts of UI enabling export</param>
        private void EnableDialogExportFunctionality(bool enableExport)
        {
            // The export buttons depend only on the export path being non-empty. Whether the path
            // is valid is checked later, in GetDirectoryOk.
            if (enableExport)
            {
                this.ExportSelectedBtn.Enabled = true;
                this.ExportAllBtn.Enabled = true;
                this.cnvPreview.Enabled = true;
                // The log path is only refreshed when a usable export path exists. The link itself
                // stays hidden until an export finishes.
                this.SetLogfilePath();
            }
            else
            {
                this.ExportSelectedBtn.Enabled = false;
                this.ExportAllBtn.Enabled = false;
                this.cnvPreview.Enabled = false;
            }

            this.LogFileLabel.Visible = false;
            this.logFilePath1.Visible = false;

            // clear export information from window(status line and quickReport)
            this.quickReportList.Items.Clear();
            this._statusLabel.Visible = false;
        }

        /// <summary>
        /// Clears export information from window(status line and quickReport)
        /// </summary>
        private void ClearInfoText()
        {
            this.toolStripProgressBar1.Value = 0;
            this._statusLabel.Text = string.Empty;
            this.quickReportList.Items.Clear();
            this._statusLabel.Visible = true;
            this.quickReportList.Text = string.Empty;
        }

        /// <summary>
        /// Shows the Log file link in the main window,
        /// if the file exists, otherwise clears and hides the Logfile link.
        /// </summary>
        private void ShowLogFileLinkIfFileExists()
        {
            // This only shows the link and never hides it. Hiding is done by InitializeFormData
            // and EnableDialogExportFunctionality.
            if (NeutralFileIOLogic.ValidFilePath(this.logFilePath1.Text))
            {
                this.LogFileLabel.Visible = true;
                this.logFilePath1.Visible = true;
            }
        }

        /// <summary>
        /// Sets the path of the log file to the current
        /// neutral file export location.
        /// </summary>
        private void SetLogfilePath()
        {
            this.logFilePath1.Text = NeutralFileExportLogic.GetLogFilePath(this.ExportSettings.ExportFile);
        }

        #region Events that dialog listens to

        /// <summary>
        /// Executed when User tries to Get Help
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="helpevent">any Help Event Data</param>
        private void DialogHelpRequested(object sender, HelpEventArgs helpevent)
        {
            HelpViewer.DisplayHelpTopic(this.helpUrl);
        }

        /// <summary>
        /// Closes the form if the Exit button is clicked. If running as a Dll,
        /// just hide it. 
        /// </summary>
        /// <param name="sender">The sender of the Event</param>
        /// <param name="e">Any Events that happened to produce this result</param>
        private void ExitFormClicked(object sender, EventArgs e)
        {
            // Only requests cancellation. CancelAsync sets CancellationPending, and it does not
            // throw when no export is running because the designer enables
            // WorkerSupportsCancellation.
            this.StopAndCleanUpExport();

            // As a DLL inside Tekla Structures the form is kept and reused, so it is hidden
            // instead of closed.
            if (this.runningAsDll)
            {
                this.ShowHideForm(false);
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// Checks if TeklaStructures is running when form loads
        /// </summary>
        /// <param name="sender">Sender of event</param>
        /// <param name="e">Event Args</param>
        private void ExportFormLoad(object sender, EventArgs e)
        {
            // should check try not to start multiple timers at the same time
            if (Tekla.Structures.TeklaStructures.IsRunning &&
                this.TeklaStructuresStatus.Enabled == false)
            {
                // The timer has no Interval set in the designer, so it ticks at the WinForms
                // default of 100 ms. The Enabled check keeps a repeated Load from starting it
                // twice.
                this.TeklaStructuresStatus.Start();
            }

            // Set again here because the static values in NeutralFileExportLogic are shared and
            // may have been set for another type since construction.
            this.SetNeutralFileTypeSpecificValues();

            this.TopMost = true;

            // At this point the box still holds the full default path from InitializeFormData.
            // This stores it and shortens the display.
            this.ValidateFileLocation();

            // Shows the file version of the assembly holding this form in the status strip.
            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(Assembly.GetAssembly(typeof(ExportForm)).Location);
            this.toolStripStatusLabel1.Text = fvi.FileVersion;
        }

        /// <summary>
        /// Occurs when a neutral2exchange form is closing.
        /// </summary>
        /// <param name="sender">The sender of the event. </param>
        /// <param name="e">
        /// Event args containing data about
        /// the event.
        /// </param>
        private void Form1FormClosing(object sender, FormClosingEventArgs e)
        {
            this.StopAndCleanUpExport();

            // Only a user close is turned into a hide when running as a DLL. Other close reasons
            // close the form.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (this.runningAsDll)
                {
                    e.Cancel = true;
                    this.ShowHideForm(false); 
                }
            }
        }

        /// <summary>
        /// Cancel asynchronous operation if form is closed during export
        /// </summary>
        private void StopAndCleanUpExport()
        {
            this.exportNeutralFileWorker.CancelAsync();
        }

        /// <summary>
        /// Exports all the members and other stuff from the model when the Export button is clicked
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">Any Events that happened to produce this result</param>
        private void ExportAllClicked(object sender, EventArgs e)
        {
            // Enter can press this button while the export box is still being edited, so the
            // typed path is read before it is shortened or the box is disabled.
            if (!this.showFullPathOnClick)
            {
                this.ValidateFileLocation();
            }

            // Returns false when the user declines to create a missing directory, and no export
            // starts.
            if (this.GetDirectoryOk())
            {
                this.ClearInfoText();
                // ProfilesOnly is not set here. It relies on RunWorkerCompleted having reset it
                // after any earlier preview.
                this.ExportSettings.SelectedPartsOnly = false;
                this.exportFileLocation.Text =
                    NeutralFileIOLogic.GetEllipsisPath(
                        this.exportFileLocation.Font,
                        new Size(this.exportFileLocation.Width, this.exportFileLocation.Height),
                        this.ExportSettings.ExportFile);

                this.SwitchAllUserControls(false);
                this.exportNeutralFileWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Gives access to open a file when the browse button is clicked
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">Any Events that happened to produce this result</param>
        private void BrowseButtonClicked(object sender, EventArgs e)
        {
            this.ExportSettings.ExportFile = NeutralFileExportLogic.BrowseForExportFile(
                this,
                this.ExportSettings.ExportFile);

            this.exportFileLocation.Text =
                NeutralFileIOLogic.GetEllipsisPath(
                    this.exportFileLocation.Font,
                    new Size(this.exportFileLocation.Width, this.exportFileLocation.Height),
                    this.ExportSettings.ExportFile);
            // A blank result disables the export buttons, so an export never starts without a
            // path.
            this.EnableDialogExportFunctionality(!string.IsNullOrEmpty(this.ExportSettings.ExportFile));
        }

        /// <summary>
        /// Gives access to open a file when the browse button is clicked
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">Any Events that happened to produce this result</param>
        private void BrowseForConversionFileButtonClicked(object sender, EventArgs e)
        {
            this.ExportSettings.ConversionFile = NeutralFileIOLogic.BrowseForConversionFile(
                this,
                this.Localization,
                this.ExportSettings.ConversionFile,
                this.ExportSettings.ExportFile);

            this.cnvFile.Text = NeutralFileIOLogic.GetEllipsisPath(
                    this.cnvFile.Font,
                    new Size(this.cnvFile.Width, this.cnvFile.Height),
                    this.ExportSettings.ConversionFile);
        }

        /// <summary>
        /// Exports the Selected members and other stuff from the model when the Export button is clicked
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">Any Events that happened to produce this result</param>
        private void ExportSelectedButtonClicked(object sender, EventArgs e)
        {
            if (this.GetDirectoryOk())
            {
                this.ClearInfoText();
                this.ExportSettings.SelectedPartsOnly = true;
                this.exportFileLocation.Text =
                    NeutralFileIOLogic.GetEllipsisPath(
                        this.exportFileLocation.Font,
                        new Size(this.exportFileLocation.Width, this.exportFileLocation.Height),
                        this.ExportSettings.ExportFile);

                this.SwitchAllUserControls(false);
                this.exportNeutralFileWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Gets the directory. If the directory doesn't exist the user is asked
        /// if the directory should be created. If they agree to this the directory
        /// is created
        /// </summary>
        /// <returns>A bool. True if the directory exists, false otherwise</returns>
        private bool GetDirectoryOk()
        {
            bool directoryOk = false;
            string directoryResult;
            string fileResult;
            NeutralFileIOLogic.GetDirectoryAndFilenameFromString(this.ExportSettings.ExportFile, out directoryResult, out fileResult);

            // A bare file name with no directory is completed by GetExportFilePath and accepted
            // without asking.
            if (string.IsNullOrEmpty(directoryResult))
            {
                this.ExportSettings.ExportFile = NeutralFileExportLogic.GetExportFilePath(this.ExportSettings.ExportFile);
                directoryOk = true;
            }
            else if (!Directory.Exists(directoryResult))
            {
                DialogResult createDirResult;
                createDirResult = MessageBox.Show(
                    this.Localization.GetText("albl_Directory_does_not_exist_Create_q"),
                    NeutralFileExportLogic.DefaultMessageHeader,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);

                if (createDirResult == DialogResult.Yes)
                {
                    // The directory is created only after the user answers Yes.
                    Directory.CreateDirectory(directoryResult);
                    directoryOk = true; // Directory has been created
                }
            }
            else
            {
                directoryOk = true;
            }

            return directoryOk;
        }

        #region LinkLabels

        /// <summary>
        /// Displays the logfile when its link is clicked
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">Any Events that happened to produce this result</param>
        private void LogFilePathLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            NeutralFileExportLogic.DisplayLogfile(this.logFilePath1.Text, this.Localization);
        }

        #endregion

        /// <summary>
        /// Gives access to open a file when the browse button is clicked
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">Any Events that happened to produce this result</param>
        private void BrowseforMaterialConversionFileButtonClicked(object sender, EventArgs e)
        {
            this.ExportSettings.MaterialConversionFile = NeutralFileIOLogic.BrowseForConversionFile(
                this,
                this.Localization,
                this.ExportSettings.MaterialConversionFile,
                this.ExportSettings.ExportFile);

            this.MatCnvFile.Text = NeutralFileIOLogic.GetEllipsisPath(
                this.MatCnvFile.Font,
                new Size(this.MatCnvFile.Width, this.MatCnvFile.Height),
                this.ExportSettings.MaterialConversionFile);
        }

        /// <summary>
        /// Gives access to user with preview button
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">Any Events that happened to produce this result</param>
        private void PreviewConversionClick(object sender, EventArgs e)
        {
            // The preview keeps SelectedPartsOnly from the last Export All or Export Selected.
            if (this.GetDirectoryOk())
            {
                this.ClearInfoText();
                // Makes the worker run a profile conversion preview only. RunWorkerCompleted
                // resets the flag.
                this.ExportSettings.ProfilesOnly = true;
                this.exportFileLocation.Text =
                    NeutralFileIOLogic.GetEllipsisPath(
                        this.exportFileLocation.Font,
                        new Size(this.exportFileLocation.Width, this.exportFileLocation.Height),
                        this.ExportSettings.ExportFile);

                this.SwitchAllUserControls(false);
                this.exportNeutralFileWorker.RunWorkerAsync();
            }
        }

        #region ListBoxItemChecking

        /// <summary>
        /// Adds green color to the not exported report entries and red for missing 
        /// profile and material entries
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">Any Events that happened to produce this result</param>
        private void LstBoxDrawItem(object sender, DrawItemEventArgs e)
        {
            // The list raises DrawItem with index -1 when it is empty, and nothing is drawn then.
            if (e.Index >= 0)
            {
                e.DrawBackground();

                Brush myBrush = Brushes.Black;

                // The markers are compared as localized text, so they match only lines localized
                // in the same language. A line holding both markers is drawn red, because red is
                // tested first.
                if (((ListBox)sender).Items[e.Index].ToString().Contains(
                    this.Localization.GetText("albl_s_NO_MATCH_s")))
                {
                    myBrush = Brushes.Red;
                }
                else if (((ListBox)sender).Items[e.Index].ToString().Contains(
                    this.Localization.GetText("albl_a_Westoks_not_exported_a")))
                {
                    myBrush = Brushes.Green;
                }

                e.Graphics.DrawString(((ListBox)sender).Items[e.Index].ToString(), e.Font, myBrush, e.Bounds, StringFormat.GenericDefault);
                e.DrawFocusRectangle();
            }
        }

        #endregion

        #region NeutralFileWorker

        /// <summary>
        /// Export the model
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">Any Events that happened to produce this result</param>
        private void ExportNeutralFileWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. The counts and the flag are only valid after
            // RunWorkerCompleted is raised.
            this.exceptionOccurred = NeutralFileExportLogic.StartModelExport(
                this.Localization,
                this.ExportSettings,
                out this.exportedMembers,
                out this.exportedSlabs,
                out this.exportedShearWalls,
                this.logFilePath1.Text);
        }

        /// <summary>
        /// The export is finished
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">Any Events that happened to produce this result</param>
        private void ExportNeutralFileWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // After a preview there are no counts to report and no log link to show.
            if (!this.ExportSettings.ProfilesOnly)
            {
                if (!this.exceptionOccurred)
                {
                    this.WriteResultsToListBox(this.quickReportList, false);
                }

                this.ShowLogFileLinkIfFileExists();
            }

            // Reset so the next Export All or Export Selected does a full export, since neither
            // sets this flag itself.
            this.ExportSettings.ProfilesOnly = false;

            // for some reason this wasn't hitting max with a range of 5000.
            // This is done to guarantee that the progressbar will be full at the end
            this.toolStripProgressBar1.Maximum = 100;
            this.toolStripProgressBar1.Value = 100;

            this.SwitchAllUserControls(true);
        }
        #endregion

        /// <summary>
        /// Closes the window in case user has closed Tekla Structures Wihout
        /// closing the Plugin window
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">Any Events that happened to produce this result</param>
        private void TeklaStructuresStatusTick(object sender, EventArgs e)
        {
            // Checks whether TS is running.
            if (!Tekla.Structures.TeklaStructures.IsRunning)
            {
                // Polled by the timer started in ExportFormLoad.
                this.Close();
            }
        }

        #region Resize

        /// <summary>
        /// Resizes the file Location in the setting page when the size of the textbox changes.
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">Any Events that happened to produce this result</param>
        private void ExportFileLocationResize(object sender, EventArgs e)
        {
            this.exportFileLocation.Text = NeutralFileIOLogic.GetEllipsisPath(
                this.exportFileLocation.Font,
                new Size(this.exportFileLocation.Width, this.exportFileLocation.Height),
                this.ExportSettings.ExportFile);
        }

        /// <summary>
        /// Resizes the file Location in the setting page when the size of the textbox changes.
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">Any Events that happened to produce this result</param>
        private void ConversionFileLocationResize(object sender, EventArgs e)
        {
            this.cnvFile.Text = NeutralFileIOLogic.GetEllipsisPath(
                this.cnvFile.Font,
                new Size(this.cnvFile.Width, this.cnvFile.Height),
                this.ExportSettings.ConversionFile);
        }

        /// <summary>
        /// Resizes the file Location in the setting page when the size of the textbox changes.
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">Any Events that happened to produce this result</param>
        private void MaterialConversionFileLocationResize(object sender, EventArgs e)
        {
            this.MatCnvFile.Text = NeutralFileIOLogic.GetEllipsisPath(
                this.MatCnvFile.Font,
                new Size(this.MatCnvFile.Width, this.MatCnvFile.Height),
                this.ExportSettings.MaterialConversionFile);
        }

        #endregion

        /// <summary>
        /// Checks the user file name to see if it's valid or not
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">Any Events that happened to produce this result</param>
        private void ExportFileLocationLeave(object sender, EventArgs e)
        {
            // Only validates after a click expanded the box to the full path. Leaving without
            // clicking keeps the stored path untouched.
            if (!this.showFullPathOnClick)
            {
                this.ValidateFileLocation();
            }
        }

        /// <summary>
        /// Does the Export button enable things? Truncates the text after choosing a file while it is out of focus
        /// </summary>
        private void ValidateFileLocation()
        {
            // The box text is taken as the export path. This is only correct while the box shows
            // the full path, at load and on Leave after a click. Reading the shortened text would
            // store a path with "..".
            this.ExportSettings.ExportFile = string.Copy(this.exportFileLocation.Text);
            this.exportFileLocation.Text = NeutralFileIOLogic.GetEllipsisPath(
                this.exportFileLocation.Font,
                new Size(this.exportFileLocation.Width, this.exportFileLocation.Height),
                this.ExportSettings.ExportFile);

            this.EnableDialogExportFunctionality(!string.IsNullOrEmpty(this.ExportSettings.ExportFile));
            // The box shows the shortened path again, so the next click must expand it.
            this.showFullPathOnClick = true;
        }

        /// <summary>
        /// Truncate Text after choosing a file while it is out of focus
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">Any Events that happened to produce this result</param>
        private void ConversionFileLeave(object sender, EventArgs e)
        {
            this.dontEllipseProfileConversionFileText = false;
            this.cnvFile.Text = NeutralFileIOLogic.GetEllipsisPath(
                this.cnvFile.Font,
                new Size(this.cnvFile.Width, this.cnvFile.Height),
                this.ExportSettings.ConversionFile);
        }

        /// <summary>
        /// Truncate Text after choosing a file while it is out of focus
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">Any Events that happened to produce this result</param>
        private void MaterialConversionFileLeave(object sender, EventArgs e)
        {
            this.dontEllipseMaterialConversionFileText = false;
            this.MatCnvFile.Text = NeutralFileIOLogic.GetEllipsisPath(
                this.MatCnvFile.Font,
                new Size(this.MatCnvFile.Width, this.MatCnvFile.Height),
                this.ExportSettings.MaterialConversionFile);
        }

        /// <summary>
        /// Does the Export button enable things? Prints out the text before the text box is clicked for edit
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">Any Events that happened to produce this result</param>
        private void ExportFileLocationMouseClick(object sender, MouseEventArgs e)
        {
            // Only the first click expands the path. Later clicks must not overwrite what the user
            // is typing.
            if (this.showFullPathOnClick)
            {
                this.exportFileLocation.Text = string.Copy(this.ExportSettings.ExportFile);
                this.showFullPathOnClick = false;
            }
        }

        /// <summary>
        /// Prints out the text before the text box is clicked for edit
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">Any Events that happened to produce this result</param>
        private void ConversionFileMouseClick(object sender, MouseEventArgs e)
        {
            this.dontEllipseProfileConversionFileText = true;
            string conversionFile = this.ExportSettings.ConversionFile;
            // With no conversion file chosen yet, the box keeps its current text.
            if (null != conversionFile)
            {
                this.cnvFile.Text = string.Copy(conversionFile);
            }
        }

        /// <summary>
        /// Prints out the material conversion text before the text box is clicked for edit
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">Any Events that happened to produce this result</param>
        private void MaterialConversionFileMouseClick(object sender, MouseEventArgs e)
        {
            this.dontEllipseMaterialConversionFileText = true;
            string materialConversionFile = this.ExportSettings.MaterialConversionFile;
            if (null != materialConversionFile)
            {
                this.MatCnvFile.Text = string.Copy(materialConversionFile);
            }
        }

        /// <summary>
        /// Checks the integrity of the profile conversion file
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">Any Events that happened to produce this result</param>
        private void ConversionFileTextChanged(object sender, EventArgs e)
        {
            Size displayBoxSize = new Size(this.cnvFile.Width, this.cnvFile.Height);
            string fileString = this.ExportSettings.ConversionFile;
            string ellipsPath = NeutralFileIOLogic.GetEllipsisPath(
                this.cnvFile.Font,
                displayBoxSize,
                fileString);
            // Any text containing ".." is treated as the shortened display form and never stored.
            // A typed path with ".." leaves ConversionFile unchanged.
            if (!this.cnvFile.Text.Contains("..") || string.CompareOrdinal(this.cnvFile.Text, ellipsPath) == 0)
            {
                if (!this.cnvFile.Text.Contains(".."))
                {
                    this.ExportSettings.ConversionFile = string.Copy(this.cnvFile.Text);
                    // While the user is editing, the typed text is stored but left in the box, so
                    // typing is not interrupted.
                    if (!this.dontEllipseProfileConversionFileText)
                    {
                        this.cnvFile.Text = ellipsPath;
                    }
                }
            }
        }

        /// <summary>
        ///  Checks the integrity of the material conversion file
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">Any Events that happened to produce this result</param>
        private void MaterialConversionFileTextChanged(object sender, EventArgs e)
        {
            Size displayBoxSize = new Size(this.MatCnvFile.Width, this.MatCnvFile.Height);
            string fileString = this.ExportSettings.MaterialConversionFile;
            string ellipsPath = NeutralFileIOLogic.GetEllipsisPath(
                this.MatCnvFile.Font,
                displayBoxSize,
                fileString);
            // Same rule as the profile box: text containing ".." is never stored as
            // MaterialConversionFile.
            if (!this.MatCnvFile.Text.Contains("..") || string.CompareOrdinal(this.MatCnvFile.Text, ellipsPath) == 0)
            {
                if (!this.MatCnvFile.Text.Contains(".."))
                {
                    this.ExportSettings.MaterialConversionFile = string.Copy(this.MatCnvFile.Text);
                    // Not shortened while the user is editing the box.
                    if (!this.dontEllipseMaterialConversionFileText)
                    {
                        this.MatCnvFile.Text = ellipsPath;
                    }
                }
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// This reference is used by a Tooltip regarding the Export Profiles Dialog box
        /// </summary>
        private ToolTip toolTip1;

        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Button browseCNV;

        private System.Windows.Forms.TextBox cnvFile;

        private System.Windows.Forms.Label label3;

        private System.Windows.Forms.Button Browse;

        private System.Windows.Forms.TextBox exportFileLocation;
        private System.Windows.Forms.Label label1;

        private Button ExportAllBtn;

        private Button ExitForm;

        private Button ExportSelectedBtn;

        private ListBox quickReportList;

        private LinkLabel logFilePath1;

        private Label LogFileLabel;

        private System.Windows.Forms.Label label4;

        private System.ComponentModel.BackgroundWorker exportNeutralFileWorker;

        private System.Windows.Forms.StatusStrip statusStrip1;

        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;

        private System.Windows.Forms.ToolStripStatusLabel _statusLabel;

        private System.Windows.Forms.Button browseMatCNV;

        private System.Windows.Forms.TextBox MatCnvFile;

        private System.Windows.Forms.Label label6;

        private System.Windows.Forms.Timer TeklaStructuresStatus;
        private System.Windows.Forms.Button cnvPreview;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;



        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True to dispose of the components</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportForm));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.Browse = new System.Windows.Forms.Button();
            this.ExportAllBtn = new System.Windows.Forms.Button();
            this.ExportSelectedBtn = new System.Windows.Forms.Button();
            this.browseCNV = new System.Windows.Forms.Button();
            this.browseMatCNV = new System.Windows.Forms.Button();
            this.MatCnvFile = new System.Windows.Forms.TextBox();
            this.cnvFile = new System.Windows.Forms.TextBox();
            this.cnvPreview = new System.Windows.Forms.Button();
            this.exportFileLocation = new System.Windows.Forms.TextBox();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.LogFileLabel = new System.Windows.Forms.Label();
            this.logFilePath1 = new System.Windows.Forms.LinkLabel();
            this.quickReportList = new System.Windows.Forms.ListBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ExitForm = new System.Windows.Forms.Button();
            this.exportNeutralFileWorker = new System.ComponentModel.BackgroundWorker();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this._statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.TeklaStructuresStatus = new System.Windows.Forms.Timer(this.components);
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 500000000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ReshowDelay = 100;
            // 
            // Browse
            // 
            this.Browse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.structuresExtender.SetAttributeName(this.Browse, null);
            this.structuresExtender.SetAttributeTypeName(this.Browse, null);
            this.Browse.AutoSize = true;
            this.Browse.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.structuresExtender.SetBindPropertyName(this.Browse, null);
            this.Browse.Location = new System.Drawing.Point(436, 10);
            this.Browse.Name = "Browse";
            this.Browse.Size = new System.Drawing.Size(26, 23);
            this.Browse.TabIndex = 1;
            this.Browse.Text = "...";
            this.toolTip1.SetToolTip(this.Browse, "albl_Export_File_Browse_tooltip");
            this.Browse.UseVisualStyleBackColor = true;
            this.Browse.Click += new System.EventHandler(this.BrowseButtonClicked);
            // 
            // ExportAllBtn
            // 
            this.ExportAllBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.structuresExtender.SetAttributeName(this.ExportAllBtn, null);
            this.structuresExtender.SetAttributeTypeName(this.ExportAllBtn, null);
            this.structuresExtender.SetBindPropertyName(this.ExportAllBtn, null);
            this.ExportAllBtn.Enabled = false;
            this.ExportAllBtn.Location = new System.Drawing.Point(115, 341);
            this.ExportAllBtn.Name = "ExportAllBtn";
            this.ExportAllBtn.Size = new System.Drawing.Size(96, 23);
            this.ExportAllBtn.TabIndex = 8;
            this.ExportAllBtn.Text = "albl_ExportModel";
            this.toolTip1.SetToolTip(this.ExportAllBtn, "albl_Neutral_File_ExportAllBtn_tooltip");
            this.ExportAllBtn.UseVisualStyleBackColor = true;
            this.ExportAllBtn.Click += new System.EventHandler(this.ExportAllClicked);
            // 
            // ExportSelectedBtn
            // 
            this.ExportSelectedBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.structuresExtender.SetAttributeName(this.ExportSelectedBtn, null);
            this.structuresExtender.SetAttributeTypeName(this.ExportSelectedBtn, null);
            this.structuresExtender.SetBindPropertyName(this.ExportSelectedBtn, null);
            this.ExportSelectedBtn.Enabled = false;
            this.ExportSelectedBtn.Location = new System.Drawing.Point(12, 341);
            this.ExportSelectedBtn.Name = "ExportSelectedBtn";
            this.ExportSelectedBtn.Size = new System.Drawing.Size(96, 23);
            this.ExportSelectedBtn.TabIndex = 7;
            this.ExportSelectedBtn.Text = "albl_ExportSelected";
            this.toolTip1.SetToolTip(this.ExportSelectedBtn, "albl_Neutral_File_ExportSelectedBtn_tooltip");
            this.ExportSelectedBtn.UseVisualStyleBackColor = true;
            this.ExportSelectedBtn.Click += new System.EventHandler(this.ExportSelectedButtonClicked);
            // 
            // browseCNV
            // 
            this.browseCNV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.structuresExtender.SetAttributeName(this.browseCNV, null);
            this.structuresExtender.SetAttributeTypeName(this.browseCNV, null);
            this.browseCNV.AutoSize = true;
            this.browseCNV.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.structuresExtender.SetBindPropertyName(this.browseCNV, null);
            this.helpProvider1.SetHelpString(this.browseCNV, "");
            this.browseCNV.Location = new System.Drawing.Point(436, 39);
            this.browseCNV.Name = "browseCNV";
            this.helpProvider1.SetShowHelp(this.browseCNV, true);
            this.browseCNV.Size = new System.Drawing.Size(26, 23);
            this.browseCNV.TabIndex = 3;
            this.browseCNV.Text = "...";
            this.toolTip1.SetToolTip(this.browseCNV, "albl_Profile_conversion_Tooltip");
            this.browseCNV.UseVisualStyleBackColor = true;
            this.browseCNV.Click += new System.EventHandler(this.BrowseForConversionFileButtonClicked);
            // 
            // browseMatCNV
            // 
            this.browseMatCNV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.structuresExtender.SetAttributeName(this.browseMatCNV, null);
            this.structuresExtender.SetAttributeTypeName(this.browseMatCNV, null);
            this.browseMatCNV.AutoSize = true;
            this.browseMatCNV.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.structuresExtender.SetBindPropertyName(this.browseMatCNV, null);
            this.helpProvider1.SetHelpString(this.browseMatCNV, "");
            this.browseMatCNV.Location = new System.Drawing.Point(436, 68);
            this.browseMatCNV.Name = "browseMatCNV";
            this.helpProvider1.SetShowHelp(this.browseMatCNV, true);
            this.browseMatCNV.Size = new System.Drawing.Size(26, 23);
            this.browseMatCNV.TabIndex = 5;
            this.browseMatCNV.Text = "...";
            this.toolTip1.SetToolTip(this.browseMatCNV, "albl_Material_conversion_Browse_tooltip");
            this.browseMatCNV.UseVisualStyleBackColor = true;
            this.browseMatCNV.Click += new System.EventHandler(this.BrowseforMaterialConversionFileButtonClicked);
            // 
            // MatCnvFile
            // 
            this.MatCnvFile.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.structuresExtender.SetAttributeName(this.MatCnvFile, null);
            this.structuresExtender.SetAttributeTypeName(this.MatCnvFile, null);
            this.structuresExtender.SetBindPropertyName(this.MatCnvFile, null);
            this.MatCnvFile.Location = new System.Drawing.Point(174, 70);
            this.MatCnvFile.Name = "MatCnvFile";
            this.MatCnvFile.Size = new System.Drawing.Size(253, 20);
            this.MatCnvFile.TabIndex = 4;
            this.toolTip1.SetToolTip(this.MatCnvFile, "albl_Material_conversion_tooltip");
            this.MatCnvFile.WordWrap = false;
            this.MatCnvFile.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MaterialConversionFileMouseClick);
            this.MatCnvFile.TextChanged += new System.EventHandler(this.MaterialConversionFileTextChanged);
            this.MatCnvFile.Leave += new System.EventHandler(this.MaterialConversionFileLeave);
            this.MatCnvFile.Resize += new System.EventHandler(this.MaterialConversionFileLocationResize);
            // 
            // cnvFile
            // 
            this.cnvFile.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.structuresExtender.SetAttributeName(this.cnvFile, null);
            this.structuresExtender.SetAttributeTypeName(this.cnvFile, null);
            this.structuresExtender.SetBindPropertyName(this.cnvFile, null);
            this.cnvFile.Location = new System.Drawing.Point(174, 41);
            this.cnvFile.Name = "cnvFile";
            this.cnvFile.Size = new System.Drawing.Size(253, 20);
            this.cnvFile.TabIndex = 2;
            this.toolTip1.SetToolTip(this.cnvFile, "albl_Profile_conversion_Tooltip");
            this.cnvFile.WordWrap = false;
            this.cnvFile.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ConversionFileMouseClick);
            this.cnvFile.TextChanged += new System.EventHandler(this.ConversionFileTextChanged);
            this.cnvFile.Leave += new System.EventHandler(this.ConversionFileLeave);
            this.cnvFile.Resize += new System.EventHandler(this.ConversionFileLocationResize);
            // 
            // cnvPreview
            // 
            this.cnvPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.structuresExtender.SetAttributeName(this.cnvPreview, null);
            this.structuresExtender.SetAttributeTypeName(this.cnvPreview, null);
            this.structuresExtender.SetBindPropertyName(this.cnvPreview, null);
            this.cnvPreview.Enabled = false;
            this.cnvPreview.Location = new System.Drawing.Point(343, 97);
            this.cnvPreview.Name = "cnvPreview";
            this.cnvPreview.Size = new System.Drawing.Size(119, 23);
            this.cnvPreview.TabIndex = 6;
            this.cnvPreview.Text = "albl_PreviewConversions";
            this.toolTip1.SetToolTip(this.cnvPreview, "albl_Neutral_File_Export_Preview_Conversion_tooltip");
            this.cnvPreview.UseVisualStyleBackColor = true;
            this.cnvPreview.Click += new System.EventHandler(this.PreviewConversionClick);
            // 
            // exportFileLocation
            // 
            this.exportFileLocation.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.structuresExtender.SetAttributeName(this.exportFileLocation, null);
            this.structuresExtender.SetAttributeTypeName(this.exportFileLocation, null);
            this.structuresExtender.SetBindPropertyName(this.exportFileLocation, null);
            this.exportFileLocation.Location = new System.Drawing.Point(174, 12);
            this.exportFileLocation.Name = "exportFileLocation";
            this.exportFileLocation.Size = new System.Drawing.Size(253, 20);
            this.exportFileLocation.TabIndex = 0;
            this.toolTip1.SetToolTip(this.exportFileLocation, "albl_cxlExport_File_tooltip");
            this.exportFileLocation.WordWrap = false;
            this.exportFileLocation.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ExportFileLocationMouseClick);
            this.exportFileLocation.Leave += new System.EventHandler(this.ExportFileLocationLeave);
            this.exportFileLocation.Resize += new System.EventHandler(this.ExportFileLocationResize);
            // 
            // tabPage1
            // 
            this.structuresExtender.SetAttributeName(this.tabPage1, null);
            this.structuresExtender.SetAttributeTypeName(this.tabPage1, null);
            this.structuresExtender.SetBindPropertyName(this.tabPage1, null);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(489, 321);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "albl_Settings";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.structuresExtender.SetAttributeName(this.label6, null);
            this.structuresExtender.SetAttributeTypeName(this.label6, null);
            this.label6.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.label6, null);
            this.label6.Location = new System.Drawing.Point(12, 73);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(143, 13);
            this.label6.TabIndex = 43;
            this.label6.Text = "albl_Material_conversion_file";
            // 
            // label4
            // 
            this.structuresExtender.SetAttributeName(this.label4, null);
            this.structuresExtender.SetAttributeTypeName(this.label4, null);
            this.label4.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.label4, null);
            this.label4.Location = new System.Drawing.Point(12, 97);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(111, 13);
            this.label4.TabIndex = 36;
            this.label4.Text = "albl_Conversion_Note";
            // 
            // LogFileLabel
            // 
            this.LogFileLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.structuresExtender.SetAttributeName(this.LogFileLabel, null);
            this.structuresExtender.SetAttributeTypeName(this.LogFileLabel, null);
            this.LogFileLabel.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.LogFileLabel, null);
            this.LogFileLabel.Location = new System.Drawing.Point(12, 323);
            this.LogFileLabel.Name = "LogFileLabel";
            this.LogFileLabel.Size = new System.Drawing.Size(63, 13);
            this.LogFileLabel.TabIndex = 35;
            this.LogFileLabel.Text = "albl_LogFile";
            // 
            // logFilePath1
            // 
            this.logFilePath1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.structuresExtender.SetAttributeName(this.logFilePath1, null);
            this.structuresExtender.SetAttributeTypeName(this.logFilePath1, null);
            this.logFilePath1.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.logFilePath1, null);
            this.logFilePath1.Location = new System.Drawing.Point(135, 323);
            this.logFilePath1.Name = "logFilePath1";
            this.logFilePath1.Size = new System.Drawing.Size(65, 13);
            this.logFilePath1.TabIndex = 34;
            this.logFilePath1.TabStop = true;
            this.logFilePath1.Text = "logFilePath1";
            this.logFilePath1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LogFilePathLinkClicked);
            // 
            // quickReportList
            // 
            this.quickReportList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.structuresExtender.SetAttributeName(this.quickReportList, null);
            this.structuresExtender.SetAttributeTypeName(this.quickReportList, null);
            this.structuresExtender.SetBindPropertyName(this.quickReportList, null);
            this.quickReportList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.quickReportList.Font = new System.Drawing.Font("Lucida Console", 8.25F);
            this.quickReportList.HorizontalScrollbar = true;
            this.quickReportList.Location = new System.Drawing.Point(12, 150);
            this.quickReportList.Name = "quickReportList";
            this.quickReportList.Size = new System.Drawing.Size(450, 160);
            this.quickReportList.TabIndex = 10;
            this.quickReportList.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.LstBoxDrawItem);
            // 
            // label3
            // 
            this.structuresExtender.SetAttributeName(this.label3, null);
            this.structuresExtender.SetAttributeTypeName(this.label3, null);
            this.label3.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.label3, null);
            this.label3.Location = new System.Drawing.Point(12, 44);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(135, 13);
            this.label3.TabIndex = 29;
            this.label3.Text = "albl_Profile_conversion_file";
            // 
            // label2
            // 
            this.structuresExtender.SetAttributeName(this.label2, null);
            this.structuresExtender.SetAttributeTypeName(this.label2, null);
            this.label2.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.label2, null);
            this.label2.Location = new System.Drawing.Point(12, 133);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 13);
            this.label2.TabIndex = 25;
            this.label2.Text = "albl_Quick_report";
            // 
            // label1
            // 
            this.structuresExtender.SetAttributeName(this.label1, null);
            this.structuresExtender.SetAttributeTypeName(this.label1, null);
            this.label1.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.label1, null);
            this.label1.Location = new System.Drawing.Point(12, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(78, 13);
            this.label1.TabIndex = 20;
            this.label1.Text = "albl_Export_file";
            // 
            // ExitForm
            // 
            this.ExitForm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.structuresExtender.SetAttributeName(this.ExitForm, null);
            this.structuresExtender.SetAttributeTypeName(this.ExitForm, null);
            this.structuresExtender.SetBindPropertyName(this.ExitForm, null);
            this.ExitForm.Location = new System.Drawing.Point(366, 341);
            this.ExitForm.Name = "ExitForm";
            this.ExitForm.Size = new System.Drawing.Size(96, 23);
            this.ExitForm.TabIndex = 9;
            this.ExitForm.Text = "albl_Close";
            this.ExitForm.UseVisualStyleBackColor = true;
            this.ExitForm.Click += new System.EventHandler(this.ExitFormClicked);
            // 
            // exportNeutralFileWorker
            // 
            this.exportNeutralFileWorker.WorkerReportsProgress = true;
            this.exportNeutralFileWorker.WorkerSupportsCancellation = true;
            this.exportNeutralFileWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ExportNeutralFileWorkerDoWork);
            this.exportNeutralFileWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.ExportNeutralFileWorkerRunWorkerCompleted);
            // 
            // statusStrip1
            // 
            this.structuresExtender.SetAttributeName(this.statusStrip1, null);
            this.structuresExtender.SetAttributeTypeName(this.statusStrip1, null);
            this.structuresExtender.SetBindPropertyName(this.statusStrip1, null);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar1,
            this._statusLabel,
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 367);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(474, 22);
            this.statusStrip1.TabIndex = 37;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 16);
            // 
            // _statusLabel
            // 
            this._statusLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._statusLabel.Name = "_statusLabel";
            this._statusLabel.Size = new System.Drawing.Size(239, 17);
            this._statusLabel.Spring = true;
            this._statusLabel.Text = "toolStripStatusLabel1";
            this._statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(118, 17);
            this.toolStripStatusLabel1.Text = "toolStripStatusLabel1";
            // 
            // TeklaStructuresStatus
            // 
            this.TeklaStructuresStatus.Tick += new System.EventHandler(this.TeklaStructuresStatusTick);
            // 
            // ExportForm
            // 
            this.AcceptButton = this.ExportAllBtn;
            this.structuresExtender.SetAttributeName(this, null);
            this.structuresExtender.SetAttributeTypeName(this, null);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.structuresExtender.SetBindPropertyName(this, null);
            this.ClientSize = new System.Drawing.Size(474, 389);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.ExportAllBtn);
            this.Controls.Add(this.ExitForm);
            this.Controls.Add(this.ExportSelectedBtn);
            this.Controls.Add(this.cnvPreview);
            this.Controls.Add(this.browseMatCNV);
            this.Controls.Add(this.MatCnvFile);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.LogFileLabel);
            this.Controls.Add(this.logFilePath1);
            this.Controls.Add(this.quickReportList);
            this.Controls.Add(this.browseCNV);
            this.Controls.Add(this.cnvFile);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.Browse);
            this.Controls.Add(this.exportFileLocation);
            this.Controls.Add(this.label1);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(490, 347);
            this.Name = "ExportForm";
            this.Text = "albl_Export_Neutral_File_CXL_from_Tekla_Structures";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1FormClosing);
            this.Load += new System.EventHandler(this.ExportFormLoad);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DialogHelpRequested);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
