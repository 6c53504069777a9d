/*
 * A dialog that imports a neutral model file into the open Tekla Structures model, with optional
 * profile and material conversion files and a preview of their conversions. An import button reads
 * the checkboxes, creates a TeklaModelImport, disables the controls and starts
 * importNeutralFileWorker as a comparison run. When that run completes and ModelComparisionCheck
 * accepts it, the run type becomes the matching import and the same worker runs again. Background
 * code reports status, progress, report lines and message boxes through static events on
 * NeutralFileImportLogic, MessageHandler and NeutralFileIOLogic, and the callbacks marshal them
 * onto the UI thread with Invoke. The path text boxes show a shortened path, while the importFile,
 * conversionFile and materialConversionFile fields hold the full paths.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NeutralFileIO.Data;
using NeutralFileIO.Data.Enums;
using NeutralFileIO.Delegates;
using NeutralFileIO.Tools;
using Tekla.Structures;
using Tekla.Structures.Dialog;

namespace NeutralFileIO.NeutralFileImport
{
	public class ImportForm : ApplicationFormBase
	{
		#region Fields...
		/// <summary>
		/// When true, the close button and a user close hide the form instead of closing it, so the
		/// same instance can be shown again.
		/// </summary>
		private readonly bool runningAsDll;

		/// <summary>
		/// Copied from Chk_BxDelGrids by GetDialogData before each run and read on the worker
		/// thread.
		/// </summary>
		private bool deleteGrids;
		/// <summary>
		/// While true, MatConversionFileTextChanged stores typed text without shortening it again.
		/// MouseClick sets it and Leave clears it.
		/// </summary>
		private bool dontEllipseMaterialConversionFileText;
		/// <summary>
		/// Same role as the material flag, but for the profile conversion box cnvFile.
		/// </summary>
		private bool dontEllipseProfileConversionFileText;
		/// <summary>
		/// Set on the worker thread from ImportNewModel and read in the completed handler to decide
		/// whether the run goes on.
		/// </summary>
		private bool exceptionOccurred;
		/// <summary>
		/// Starts each button press as a Comparison value. The completed handler promotes it to the
		/// matching Import value for the second pass.
		/// </summary>
		private ImportRunType importRunType;
		/// <summary>
		/// The delegate fields are the UI-thread targets passed to Invoke by the callbacks.
		/// DefineDelegatesAndEvents must assign them before any event can fire.
		/// </summary>
		private VoidintInt progressUpdateDelegate;
		private VoidBool showHideFormDelegate;
		private DialogResultMessagesObject showWindowsFormMessageBoxDelegate;
		private VoidString statusMessageDelegate;
		/// <summary>
		/// Created anew for each button press and reused unchanged across the comparison and import
		/// passes. WriteResultsToListBox reads its counters afterwards.
		/// </summary>
		private TeklaModelImport teklaModelImport;
		/// <summary>
		/// Reset to false by GetDialogData; ModelComparisionCheck may set it through ref before the
		/// import pass uses it.
		/// </summary>
		private bool updateSectionAndGrade;
		private VoidStringBool writeToQuickReportDelegate;
		#endregion
		#region Constructor...
		/// <summary>
		/// asDll is stored before the shared setup runs, because the closing handlers consult it.
		/// </summary>
		public ImportForm(NeutralFileIOType neutralFileIOType, bool asDll)
		{
			runningAsDll = asDll;
			ImportFormConstructor(neutralFileIOType);
		}
		#endregion
		#region Properties...
		/// <summary>
		/// The setter only stores the value; SetImportType is the path that also refreshes texts,
		/// help topic and logic settings.
		/// </summary>
		public NeutralFileIOType ImportType
		{
			get { return importType; }
			set { importType = value; }
		}
		#endregion
		#region Methods...
		/// <summary>
		/// Forgets the chosen import file and hides the log link. It does not disable the import
		/// buttons.
		/// </summary>
		public void InitializeFormData()
		{
			LogFileLabel.Visible = false;
			logFilePath1.Visible = false;
			importFile = string.Empty;
			_statusLabel.Text = string.Empty;
			logFilePath1.Text = string.Empty;
			importFileLocation.Text = string.Empty;
		}

		/// <summary>
		/// Must run on the UI thread, because it shows a modal box owned by this form; worker code
		/// reaches it through ShowWindowsFormsMessageBoxCallback.
		/// </summary>
		public DialogResult ShowWindowsFormMessageBox(MessagesObject myMessage)
		{
			//so you can invoke me from another thread.
			return MessageBox.Show(this, myMessage.MessageString, myMessage.HeaderString, myMessage.MessageButton);
		}

		public void ShowHideForm(bool show)
		{
			if (show)
				Show();
			else
				Hide();
		}

		/// <summary>
		/// Order matters: the logic layer gets the type first, LocalizeForm loads the texts, and
		/// only then can SetDialogTextByImportType look up the localized titles and tooltips.
		/// </summary>
		public void SetImportType(NeutralFileIOType newType)
		{
			ImportType = newType;
			NeutralFileImportLogic.SetImportTypeSpecificValues(ImportType);

			LocalizeForm();
			InitializeFormData();
			SetDialogTextByImportType();

			quickReportList.Items.Clear();
			toolStripProgressBar1.Value = 0;
		}

		/// <summary>
		/// Prepares the progress bar, report list and status label for a new run.
		/// </summary>
		protected void ClearInfoText()
		{
			toolStripProgressBar1.Value = 0;
			quickReportList.Items.Clear();
			_statusLabel.Visible = true;
			_statusLabel.Text = string.Empty;
			quickReportList.Text = string.Empty;
		}

		/// <summary>
		/// Each call adds another subscription to these static events, so calling it twice would
		/// deliver each message twice.
		/// </summary>
		protected void DefineDelegatesAndEvents()
		{
			statusMessageDelegate = UpdateStatus;
			writeToQuickReportDelegate = WriteToQuickReportList;
			progressUpdateDelegate = UpdateProgressBar;
			showHideFormDelegate = ShowHideForm;
			showWindowsFormMessageBoxDelegate = ShowWindowsFormMessageBox;

			NeutralFileImportLogic.OnUpdateStatus += UpdateStatusCallback;
			NeutralFileImportLogic.OnUpdateProgress += UpdateProgressBarCallback;
			NeutralFileImportLogic.OnShowWindowsFormsMessageBox += ShowWindowsFormsMessageBoxCallback;
			NeutralFileImportLogic.OnAddInfo += AddInfoCallback;
			NeutralFileImportLogic.OnNewInfo += NewInfoCallback;
			NeutralFileImportLogic.OnShowHideParent += ShowHideFormCallback;

			MessageHandler.OnShowMessage += UpdateStatusCallback;
			MessageHandler.OnStepProgress += UpdateProgressBarCallback;
			NeutralFileIOLogic.OnAddInfo += AddInfoCallback;
		}

		/// <summary>
		/// Both branches hide the log link, clear the report and hide the status. Only when
		/// enabling is the log path derived from the current importFile.
		/// </summary>
		protected void EnableDialogImportFunctionality(bool enableImport)
		{
			if (enableImport)
			{
				ImportAtOrigin.Enabled = true;
				ImportAtLocation.Enabled = true;
				cnvPreview.Enabled = true;
				SetLogFilePath();
			}
			else
			{
				ImportAtOrigin.Enabled = false;
				ImportAtLocation.Enabled = false;
				cnvPreview.Enabled = false;
			}
			LogFileLabel.Visible = false;
			logFilePath1.Visible = false;
			quickReportList.Items.Clear();
			_statusLabel.Visible = false;
		}

		protected void LocalizeForm()
		{
			// The language and localization file come from the logic layer and depend on the Tekla
			// connection status.
			NeutralFileIOLogic.GetLocalizationSettings("NeutralFileIO", GetConnectionStatus(), out var language, out var localizationFile);

			// Utilize .xml localization file for localization... 
			if (File.Exists(localizationFile))
			{
				// Only runs when the XML file exists; otherwise the form keeps its raw key texts.
				Localization.Language = language;
				Localization.LoadFile(localizationFile);
				Localization.Localize(this);

				// Only top-level controls get their tooltips localized here.
				foreach (Control myControl in Controls)
				{
					Localization.LocalizeToolTip(myControl, toolTip1);
				}
			}
			// Assigned even when no file was loaded, so MessageHandler always shares this form's
			// Localization object.
			MessageHandler.Localization = Localization;
		}

		protected void SetDialogTextByImportType()
		{
			// Any type not listed falls into the default case and gets the generic CXL title and
			// tooltips.
			switch (ImportType)
			{
				case NeutralFileIOType.Import3Dn:
					Text = Localization.GetText("albl_Import_From_3dp");
					toolTip1.SetToolTip(Browse, Localization.GetText("albl_3dp_Import_File_Browse_tooltip"));
					toolTip1.SetToolTip(importFileLocation, Localization.GetText("albl_Import3dnFile_tooltip"));
					break;
				case NeutralFileIOType.ImportFastrak:
					Text = Localization.GetText("albl_Import_From_Fastrak");
					toolTip1.SetToolTip(Browse, Localization.GetText("albl_Import_File_Browse_tooltip"));
					toolTip1.SetToolTip(importFileLocation, Localization.GetText("albl_ImportFile_tooltip"));
					break;
				case NeutralFileIOType.ImportFromTSD:
					Text = Localization.GetText("albl_Import_From_Tekla_Structural_Designer");
					toolTip1.SetToolTip(Browse, Localization.GetText("albl_cxl_Import_File_Browse_tooltip"));
					toolTip1.SetToolTip(importFileLocation, Localization.GetText("albl_cxl_file_Import"));
					break;
				case NeutralFileIOType.ImportOrion:
					Text = Localization.GetText("albl_Import_From_Orion");
					toolTip1.SetToolTip(Browse, Localization.GetText("albl_cxl_Import_File_Browse_tooltip"));
					toolTip1.SetToolTip(importFileLocation, Localization.GetText("albl_ImportcxlFile_tooltip"));
					break;
				default:
					Text = Localization.GetText("albl_cxl_file_Import");
					toolTip1.SetToolTip(Browse, Localization.GetText("albl_cxl_Import_File_Browse_tooltip"));
					toolTip1.SetToolTip(importFileLocation, Localization.GetText("albl_ImportcxlFile_tooltip"));
					break;
			}

			SetHelpFile();
		}

		protected void SetHelpFile()
		{
			// A type with no case here keeps the previous helpUrl, which starts as the Fastrak
			// topic.
			switch (ImportType)
			{
				case NeutralFileIOType.Import3Dn:
					helpUrl = "ext_Import_From_3D";
					break;
				case NeutralFileIOType.ImportFromTSD:
					helpUrl = "int_importing_from_tekla_structural_designer";
					break;
				case NeutralFileIOType.ImportFastrak:
					helpUrl = "ext_import_from_fastrak";
					break;
				case NeutralFileIOType.ImportOrion:
					helpUrl = "ext_Import_From_Orion";
					break;
			}
		}

		protected void SetLogFilePath()
		{
			// The log path is derived from importFile, so it must be recomputed whenever the
			// import file changes.
			logFilePath1.Text = NeutralFileImportLogic.GetLogFilePath(importFile);
		}

		protected void ShowLogFileLinkIfFileExists()
		{
			// The link is shown only when the logic layer accepts the path, so a run that wrote no
			// log leaves it hidden.
			if (NeutralFileIOLogic.ValidFilePath(logFilePath1.Text))
			{
				LogFileLabel.Visible = true;
				logFilePath1.Visible = true;
			}
		}

		/// <summary>
		/// val is a step added on every call, not an absolute position. For example, maxVal 10 and
		/// val 1 called five times leaves the bar at 5 of 10, which is why runs reset Value to 0
		/// first.
		/// </summary>
		protected void UpdateProgressBar(int maxVal, int val)
		{
			toolStripProgressBar1.Maximum = maxVal;
			toolStripProgressBar1.Step = val;
			toolStripProgressBar1.PerformStep();
		}

		protected void UpdateStatus(string msg)
		{
			_statusLabel.Visible = true;
			// msg is treated as a localization key. Update() repaints at once, so the text appears
			// even while the UI thread stays busy.
			_statusLabel.Text = Localization.GetText(msg);
			Update();
		}

		protected void WriteToQuickReportList(string msg, bool resetText)
		{
			if (resetText)
				quickReportList.Items.Clear();

			// The message is localized, then selected as the last item so the list scrolls to it.
			quickReportList.Items.Add(Localization.GetText(msg));
			quickReportList.SelectedIndex = quickReportList.Items.Count - 1;
		}
		//  MessageHandler and NeutralFileImportLogic "OnAddInfo" and "OnNewInfo" event handlers...
		private void AddInfoCallback(string msg)
		{
			// Invoke blocks the calling worker until the line is added on the UI thread; false
			// appends rather than clearing.
			Invoke(writeToQuickReportDelegate, msg, false);
		}

		private void BrowseForMaterialConversionFile(object sender, EventArgs e)
		{
			// The current paths are passed in, and the returned full path is kept in the field
			// while the box shows a shortened form.
			materialConversionFile = NeutralFileIOLogic.BrowseForConversionFile(this, Localization, materialConversionFile, importFile);
			MatConversionFile.Text = NeutralFileIOLogic.GetEllipsisPath(MatConversionFile.Font, new Size(MatConversionFile.Width, MatConversionFile.Height), materialConversionFile);
		}
		//  Browse button, "Browse..."
		private void BrowseClick(object sender, EventArgs e)
		{
			// The import controls are enabled only for a non-empty path to an existing file.
			importFile = NeutralFileImportLogic.BrowseForImportFile(this, importFile);
			importFileLocation.Text = NeutralFileIOLogic.GetEllipsisPath(importFileLocation.Font, new Size(importFileLocation.Width, importFileLocation.Height), importFile);
			EnableDialogImportFunctionality(!string.IsNullOrEmpty(importFile) && File.Exists(importFile));
		}

		private void ConversionFileLocationResize(object sender, EventArgs e)
		{
			// Re-shortens the path to fit the new width of the box.
			cnvFile.Text = NeutralFileIOLogic.GetEllipsisPath(cnvFile.Font, new Size(cnvFile.Width, cnvFile.Height), conversionFile);
		}
		//  Dialog, "HelpRequested" delegate...
		private void DialogHelpRequested(object sender, HelpEventArgs helpEvent)
		{
			HelpViewer.DisplayHelpTopic(helpUrl);
		}
		//  ExitForm button, "ExitForm", and the Dialog "CancelButtonClicked" methods...
		private void ExitFormClicked(object sender, EventArgs e)
		{
			// Workers are asked to cancel before the form is hidden or closed.
			StopAndCleanUpImport();

			if (runningAsDll)
				ShowHideForm(false);
			else
				Close();
		}

		private void GetDialogData()
		{
			// The checkbox state is copied into fields, because the worker thread reads the fields
			// rather than the controls.
			deleteGrids = Chk_BxDelGrids.Checked;
			importGrids = Chk_BxImportGrids.Checked;
			updateSectionAndGrade = false;
		}
		//  Button, "ImportAtLocation"...
		private void ImportAtLocationButtonClicked(object sender, EventArgs e)
		{
			ClearInfoText();
			GetDialogData();

			teklaModelImport = new TeklaModelImport();
			// The first pass is always a comparison. Disabling the controls keeps a second click
			// from calling RunWorkerAsync on a busy worker, which would throw.
			importRunType = ImportRunType.ComparisonAtLocation;
			SwitchAllUserControls(false);
			importNeutralFileWorker.RunWorkerAsync();
		}
		//  User control buttons, "ImportAtOriginClick"...
		private void ImportAtOriginClick(object sender, EventArgs e)
		{
			ClearInfoText();
			GetDialogData();

			teklaModelImport = new TeklaModelImport();
			// Same flow as the location button, but the promoted run type becomes ImportAtOrigin.
			importRunType = ImportRunType.ComparisonAtOrigin;
			importFileLocation.Text = NeutralFileIOLogic.GetEllipsisPath(importFileLocation.Font, new Size(importFileLocation.Width, importFileLocation.Height), importFile);
			SwitchAllUserControls(false);
			importNeutralFileWorker.RunWorkerAsync();
		}

		private void ImportFileLocationResize(object sender, EventArgs e)
		{
			// Re-shortens the stored full import path for the new width.
			importFileLocation.Text = NeutralFileIOLogic.GetEllipsisPath(importFileLocation.Font, new Size(importFileLocation.Width, importFileLocation.Height), importFile);
		}

		private void ImportFormConstructor(NeutralFileIOType neutralFileIOType)
		{
			// ImportType is set before anything reads it, and InitializeComponent creates the
			// controls that LocalizeForm and SetImportType then use.
			ImportType = neutralFileIOType;
			InitializeForm();
			InitializeComponent();
			LocalizeForm();
			SetImportType(neutralFileIOType);
			// Subscribed last, after the controls and delegates' targets all exist.
			DefineDelegatesAndEvents();
			TopMost = false; // True was causing issues with other popups underneath, setting false fixes this. TopMost is set to true on Load.
		}

		private void ImportFormFormClosing(object sender, FormClosingEventArgs e)
		{
			StopAndCleanUpImport();

			// Only a close with reason UserClosing in DLL mode is turned into a hide; every other
			// close proceeds.
			if (e.CloseReason == CloseReason.UserClosing && runningAsDll)
			{
				e.Cancel = true;
				ShowHideForm(false);
			}
		}

		private void StopAndCleanUpImport()
		{
			// CancelAsync only sets CancellationPending. The import worker checks it only after
			// ImportNewModel returns, and the preview worker never checks it.
			importNeutralFileWorker.CancelAsync();
			materialAndProfileConversionWorker.CancelAsync();
			General.CleanUpTempMacro();
		}
		//  Methods, "ImportFormLoad"...
		private void ImportFormLoad(object sender, EventArgs e)
		{
			// The timer that watches for Tekla Structures exiting is started once, and only if the
			// application is running.
			if (TeklaStructures.IsRunning && !TeklaStructuresStatus.Enabled)
				TeklaStructuresStatus.Start();

			FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetAssembly(typeof(ImportForm)).Location);
			// Shows the file version of the assembly that contains this form.
			toolStripStatusLabel1.Text = fileVersionInfo.FileVersion;
			TopMost = true;
		}
		//  BackgroundWorkers, "ImportNeutralFileWorkerDoWork"...
		private void ImportNeutralFileWorkerDoWork(object sender, DoWorkEventArgs e)
		{
			exceptionOccurred = NeutralFileImportLogic.ImportNewModel(importRunType, ImportType, teklaModelImport, conversionFile, materialConversionFile, importFile, updateSectionAndGrade,
				deleteGrids, importGrids, logFilePath1.Text);
			// Passing the pending cancel on lets the completed handler see e.Cancelled and stop
			// before an import pass.
			e.Cancel = importNeutralFileWorker.CancellationPending;
		}

		private void ImportNeutralFileWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Example: ComparisonAtOrigin with no error and an accepted check becomes
			// ImportAtOrigin and reruns. That second completion takes the first case, writes the
			// counts, shows the log link and re-enables the controls.
			bool cleanupAndExit = false;

			switch (importRunType)
			{
				case ImportRunType.ImportAtOrigin:
				case ImportRunType.ImportAtLocation:
					if (!exceptionOccurred)
						WriteResultsToListBox(quickReportList, false);

					ShowLogFileLinkIfFileExists();
					cleanupAndExit = true;
					break;

				default:
					// An error or a cancel ends the comparison without importing.
					if (exceptionOccurred || e.Cancelled)
					{
						ShowLogFileLinkIfFileExists();
						cleanupAndExit = true;
					}
					else
					{
						// Shows the comparison to the user through this form; a false result ends
						// the run with nothing imported.
						if (NeutralFileImportLogic.ModelComparisionCheck(this, ref updateSectionAndGrade, ComparisonTools.GuidToComparisonData))
						{
							if (importRunType == ImportRunType.ComparisonAtOrigin)
								importRunType = ImportRunType.ImportAtOrigin;

							if (importRunType == ImportRunType.ComparisonAtLocation)
								importRunType = ImportRunType.ImportAtLocation;

							// Reset because UpdateProgressBar adds steps to the current value.
							toolStripProgressBar1.Value = 0;
							importNeutralFileWorker.RunWorkerAsync();
						}
						else
						{
							cleanupAndExit = true;
						}
					}
					break;
			}

			if (cleanupAndExit)
			{
				// Controls stay disabled across both passes and are enabled again only here.
				SwitchAllUserControls(true);
				toolStripProgressBar1.Maximum = 100;
				toolStripProgressBar1.Value = 100;
			}
		}

		private void LogFilePathLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The link text holds the full log path.
			NeutralFileImportLogic.DisplayLogFile(logFilePath1.Text);
		}

		private void MatConversionFileLeave(object sender, EventArgs e)
		{
			// Clearing the flag first makes the shortened text set here, and any later change,
			// re-shortened by TextChanged.
			dontEllipseMaterialConversionFileText = false;	// set this before the "GetEllipsisPath" method
			MatConversionFile.Text = NeutralFileIOLogic.GetEllipsisPath(MatConversionFile.Font, new Size(MatConversionFile.Width, MatConversionFile.Height), materialConversionFile);
		}

		//  Text fields - Leave, MouseClick and TextChanged events...
		private void MatConversionFileMouseClick(object sender, MouseEventArgs e)
		{
			// Setting the flag first makes the TextChanged raised by the next line store the full
			// path without shortening it again.
			dontEllipseMaterialConversionFileText = true;	// set this before text is changed
			MatConversionFile.Text = string.Copy(materialConversionFile);
		}

		private void MatConversionFileTextChanged(object sender, EventArgs e)
		{
			//  Keep non-file text that the user enters...
			if (!MatConversionFile.Text.Contains("..") || (string.CompareOrdinal(MatConversionFile.Text,
				NeutralFileIOLogic.GetEllipsisPath(MatConversionFile.Font, new Size(MatConversionFile.Width, MatConversionFile.Height), materialConversionFile)) == 0))
			{
				// Any text containing ".." leaves the stored path unchanged, because shortened
				// paths contain it. For example, typing "C:\m.cnv" is stored as the new path,
				// while a displayed shortened form is never stored.
				if (!MatConversionFile.Text.Contains(".."))
				{
					materialConversionFile = string.Copy(MatConversionFile.Text);

					if (!dontEllipseMaterialConversionFileText)
						MatConversionFile.Text = NeutralFileIOLogic.GetEllipsisPath(MatConversionFile.Font, new Size(MatConversionFile.Width, MatConversionFile.Height), materialConversionFile);
				}
			}
		}
		//  Methods, "MaterialAndProfileConversionWorkerDoWork"...
		private void MaterialAndProfileConversionWorkerDoWork(object sender, DoWorkEventArgs e)
		{
			try
			{
				// Capacity 100 is only an initial size; the list grows as needed.
				var readErrors = new List<ReadFileError>(100);
				var outputFileExtension = Path.GetExtension(importFile);

				// The extension of the import file is passed as the output file extension.
				var myRawModel = NeutralFileImportLogic.GetImportModel(importFile, ImportType, outputFileExtension, conversionFile, materialConversionFile, readErrors);

				var numMembers = myRawModel.NumberOfMembers;
				// Localization is set on the model before the comparisons.
				myRawModel.Localization = Localization;
				// Profiles are compared before material grades, both over the same member count.
				NeutralFileImportLogic.CompareProfileNames(numMembers, myRawModel, conversionFile, importFile);
				NeutralFileImportLogic.CompareMaterialGrades(numMembers, myRawModel, materialConversionFile, importFile);
			}
			catch (Exception ex)
			{
				// Errors become a message box, and the completed handler still runs and re-enables
				// the controls.
				NeutralFileImportLogic.ShowMessageBox(Localization.GetText("albl_Error_p") + " " + ex.Message, Localization.GetText("albl_NeutralFile_Import"), MessageBoxButtons.OK);
			}
		}

		private void MaterialAndProfileConversionWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Fills the bar and re-enables the controls whether or not the preview succeeded.
			toolStripProgressBar1.Maximum = 100;
			toolStripProgressBar1.Value = 100;
			SwitchAllUserControls(true);
		}

		private void MaterialConversionFileLocationResize(object sender, EventArgs e)
		{
			// Re-shortens the material path for the new width.
			MatConversionFile.Text = NeutralFileIOLogic.GetEllipsisPath(MatConversionFile.Font, new Size(MatConversionFile.Width, MatConversionFile.Height), materialConversionFile);
		}

		private void NewInfoCallback(string msg)
		{
			// true clears the report before the line is added, starting a new block of output.
			Invoke(writeToQuickReportDelegate, msg, true);
		}
		//  NeutralFileImportLogic "OnShowHideParent" and "OnShowWindowsForms" event handlers.
		private void ShowHideFormCallback(bool showForm)
		{
			// Lets worker code show or hide the form on the UI thread.
			Invoke(showHideFormDelegate, showForm);
		}

		/// <summary>
		/// Invoke returns object, so the user's DialogResult is cast back for the waiting worker.
		/// </summary>
		private DialogResult ShowWindowsFormsMessageBoxCallback(MessagesObject myMessage)
		{
			//now you can invoke me from another thread.
			return (DialogResult)Invoke(showWindowsFormMessageBoxDelegate, myMessage);
		}

		private void SwitchAllUserControls(bool controlsEnabled)
		{
			// Disables or enables every input, including the close button, so a run cannot be
			// restarted or closed from the form while a worker is busy.
			Browse.Enabled = controlsEnabled;
			ImportAtLocation.Enabled = controlsEnabled;
			ImportAtOrigin.Enabled = controlsEnabled;
			cnvPreview.Enabled = controlsEnabled;
			browseCNV.Enabled = controlsEnabled;
			browseMatCNV.Enabled = controlsEnabled;
			cnvFile.Enabled = controlsEnabled;
			MatConversionFile.Enabled = controlsEnabled;
			logFilePath1.Enabled = controlsEnabled;
			importFileLocation.Enabled = controlsEnabled;
			Chk_BxImportGrids.Enabled = controlsEnabled;
			Chk_BxDelGrids.Enabled = controlsEnabled;
			ExitForm.Enabled = controlsEnabled;
		}
		//  Timer, "TeklaStructuresStatusTick"...
		private void TeklaStructuresStatusTick(object sender, EventArgs e)
		{
			// Closes the dialog once Tekla Structures is no longer running.
			if (!TeklaStructures.IsRunning)
				Close();
		}

		private void UpdateProgressBarCallback(int maxVal, int val)
		{
			// Marshals the progress step onto the UI thread, blocking the caller until it is
			// applied.
			Invoke(progressUpdateDelegate, maxVal, val);
		}

		private void UpdateStatusCallback(string msg)
		{
			// Marshals status text onto the UI thread for UpdateStatus.
			Invoke(statusMessageDelegate, msg);
		}

		//  Write the "Import" final results, plus the "Conversion" results to the list box...
		private void WriteResultsToListBox(ListBox listBox1, bool clearBox)
		{
			if (clearBox)
				listBox1.Items.Clear();

			//  Get the import results (if any) from the TeklaModelImport
			if (teklaModelImport != null)
			{
				//  Write the import results...
				listBox1.Items.Add(Localization.GetText("albl_neutral_file_import_completed"));
				listBox1.Items.Add("  " + Localization.GetText("albl_No_of_grid_lines_p") + " "
												+ teklaModelImport.ImportedGridLines);
				listBox1.Items.Add("  " + Localization.GetText("albl_No_of_levels_p") + " "
						+ teklaModelImport.ImportedLevels);
				listBox1.Items.Add("  " + Localization.GetText("albl_No_of_members_p") + " "
				                   + teklaModelImport.ImportedMembers);
				listBox1.Items.Add("  " + Localization.GetText("albl_No_of_poly_beams_p") + " "
				                   + teklaModelImport.ImportedPolyBeams);
				listBox1.Items.Add("  " + Localization.GetText("albl_No_of_panels_p") + " "
				                   + teklaModelImport.ImportedPanels);
				listBox1.Items.Add("  " + Localization.GetText("albl_No_of_Deleted_Items_p") + " "
				                   + teklaModelImport.DeletedItems);
				// A blank spacer line, then the last line is selected so the list scrolls to the
				// end.
				listBox1.Items.Add("  ");
				listBox1.SelectedIndex = listBox1.Items.Count - 1;
			}
		}
		#endregion
		#region Click methods...
		private void BrowseConversionFileClick(object sender, EventArgs e)
		{
			// Same pattern as the material browse: keep the full path and show a shortened one.
			conversionFile = NeutralFileIOLogic.BrowseForConversionFile(this, Localization, conversionFile, importFile);
			cnvFile.Text = NeutralFileIOLogic.GetEllipsisPath(cnvFile.Font, new Size(cnvFile.Width, cnvFile.Height), conversionFile);
		}

		private void ConversionFileLeave(object sender, EventArgs e)
		{
			// Cleared first so the display, and any later text change, is shortened again.
			dontEllipseProfileConversionFileText = false;   // set this before the "GetEllipsisPath" method
			cnvFile.Text = NeutralFileIOLogic.GetEllipsisPath(cnvFile.Font, new Size(cnvFile.Width, cnvFile.Height), conversionFile);
		}

		private void ConversionFileMouseClick(object sender, MouseEventArgs e)
		{
			// Flag first, so the TextChanged raised by the next line keeps the full path visible.
			dontEllipseProfileConversionFileText = true;    // set this before text is changed
			cnvFile.Text = string.Copy(conversionFile);      //  Without Copy sets reference directly...
		}

		private void ConversionFileTextChanged(object sender, EventArgs e)
		{
			//  Keep non-file text that the user enters...
			if (!cnvFile.Text.Contains("..") || (string.CompareOrdinal(cnvFile.Text,
				NeutralFileIOLogic.GetEllipsisPath(cnvFile.Font, new Size(cnvFile.Width, cnvFile.Height), conversionFile)) == 0))
			{
				// Profile-box version of the material rule: text without ".." becomes the stored
				// path, and text containing ".." is ignored.
				if (!cnvFile.Text.Contains(".."))
				{
					conversionFile = string.Copy(cnvFile.Text);

					if (!dontEllipseProfileConversionFileText)
						cnvFile.Text = NeutralFileIOLogic.GetEllipsisPath(cnvFile.Font, new Size(cnvFile.Width, cnvFile.Height), conversionFile);
				}
			}
		}
		//  User control buttons, "ConversionFilePreviewClick"...
		private void ConversionFilePreviewClick(object sender, EventArgs e)
		{
			// Controls are disabled before the worker starts;
			// MaterialAndProfileConversionWorkerRunWorkerCompleted re-enables them.
			ClearInfoText();
			SwitchAllUserControls(false);

			//  Read the session state of the checkboxes...
			GetDialogData();

			//  If name is too long it might not have the suffix extension on it...
			importFileLocation.Text = NeutralFileIOLogic.GetEllipsisPath(importFileLocation.Font, new Size(importFileLocation.Width, importFileLocation.Height), importFile);

			// DoWork reads importFile, conversion paths and ImportType on the worker thread.
			materialAndProfileConversionWorker.RunWorkerAsync();
		}

		private void ImportFileLocationLeave(object sender, EventArgs e)
		{
			// Text differing from the shortened stored path means the user edited or replaced it,
			// so the text becomes the new importFile.
			if (string.CompareOrdinal(importFileLocation.Text, NeutralFileIOLogic.GetEllipsisPath(importFileLocation.Font, new Size(importFileLocation.Width, importFileLocation.Height), importFile)) != 0)
				importFile = string.Copy(importFileLocation.Text);		// set this before the "GetEllipsisPath" method
			importFileLocation.Text = NeutralFileIOLogic.GetEllipsisPath(importFileLocation.Font, new Size(importFileLocation.Width, importFileLocation.Height), importFile);
			//  Enable the Import buttons and set text fields...
			EnableDialogImportFunctionality(!string.IsNullOrEmpty(importFile) && File.Exists(importFile));
			// Re-arms the swap to the full path for the next click after leaving.
			showFullPathOnClick = true;
		}
		//  Import file location text box...
		private void ImportFileLocationMouseClick(object sender, MouseEventArgs e)
		{
			// Only the first click after leaving shows the full path, so later clicks do not
			// overwrite text being edited.
			if (showFullPathOnClick)
			{
				importFileLocation.Text = string.Copy(importFile);		// set this before text is changed
				showFullPathOnClick = false;
			}
		}

		//  Draw the "No Match" lines in red text...
		private void LstBoxDrawItem(object sender, DrawItemEventArgs e)
		{
			// Index is -1 when there is nothing to draw. With OwnerDrawFixed, all item painting
			// happens here, and lines containing the localized NO MATCH text are drawn red.
			if (e.Index >= 0)
			{
				e.DrawBackground();

				var fgBrush = Brushes.Black;
				if (((ListBox)sender).Items[e.Index].ToString().Contains(Localization.GetText("albl_s_NO_MATCH_s")))
					fgBrush = Brushes.Red;

				e.Graphics.DrawString(((ListBox)sender).Items[e.Index].ToString(), e.Font, fgBrush, e.Bounds, StringFormat.GenericDefault);
				e.DrawFocusRectangle();
			}
		}
		#endregion
		#region Dialog designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Designer layout. The albl_ strings are localization keys that LocalizeForm and
		/// SetDialogTextByImportType replace at run time.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportForm));
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.Browse = new System.Windows.Forms.Button();
			this.ImportAtLocation = new System.Windows.Forms.Button();
			this.ImportAtOrigin = new System.Windows.Forms.Button();
			this.cnvPreview = new System.Windows.Forms.Button();
			this.browseCNV = new System.Windows.Forms.Button();
			this.cnvFile = new System.Windows.Forms.TextBox();
			this.importFileLocation = new System.Windows.Forms.TextBox();
			this.browseMatCNV = new System.Windows.Forms.Button();
			this.MatConversionFile = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.LogFileLabel = new System.Windows.Forms.Label();
			this.logFilePath1 = new System.Windows.Forms.LinkLabel();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.Chk_BxImportGrids = new System.Windows.Forms.CheckBox();
			this.Chk_BxDelGrids = new System.Windows.Forms.CheckBox();
			this.ExitForm = new System.Windows.Forms.Button();
			this.importNeutralFileWorker = new System.ComponentModel.BackgroundWorker();
			this.materialAndProfileConversionWorker = new System.ComponentModel.BackgroundWorker();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
			this._statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.TeklaStructuresStatus = new System.Windows.Forms.Timer(this.components);
			this.quickReportList = new System.Windows.Forms.ListBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolTip1
			// 
			this.toolTip1.AutomaticDelay = 200;
			this.toolTip1.AutoPopDelay = 500000000;
			this.toolTip1.InitialDelay = 200;
			this.toolTip1.IsBalloon = true;
			this.toolTip1.ReshowDelay = 40;
			// 
			// Browse
			// 
			this.Browse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.structuresExtender.SetAttributeName(this.Browse, null);
			this.structuresExtender.SetAttributeTypeName(this.Browse, null);
			this.Browse.AutoSize = true;
			this.Browse.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.structuresExtender.SetBindPropertyName(this.Browse, null);
			this.Browse.Location = new System.Drawing.Point(438, 10);
			this.Browse.Name = "Browse";
			this.Browse.Size = new System.Drawing.Size(26, 23);
			this.Browse.TabIndex = 1;
			this.Browse.Text = "...";
			this.toolTip1.SetToolTip(this.Browse, "albl_Import_File_Browse_tooltip");
			this.Browse.UseVisualStyleBackColor = true;
			this.Browse.Click += new System.EventHandler(this.BrowseClick);
			// 
			// ImportAtLocation
			// 
			this.ImportAtLocation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.structuresExtender.SetAttributeName(this.ImportAtLocation, null);
			this.structuresExtender.SetAttributeTypeName(this.ImportAtLocation, null);
			this.structuresExtender.SetBindPropertyName(this.ImportAtLocation, null);
			this.ImportAtLocation.Enabled = false;
			this.ImportAtLocation.Location = new System.Drawing.Point(128, 339);
			this.ImportAtLocation.Name = "ImportAtLocation";
			this.ImportAtLocation.Size = new System.Drawing.Size(110, 23);
			this.ImportAtLocation.TabIndex = 10;
			this.ImportAtLocation.Text = "albl_Import_at_location";
			this.toolTip1.SetToolTip(this.ImportAtLocation, "albl_Import_At_Location_tooltip");
			this.ImportAtLocation.UseVisualStyleBackColor = true;
			this.ImportAtLocation.Click += new System.EventHandler(this.ImportAtLocationButtonClicked);
			// 
			// ImportAtOrigin
			// 
			this.ImportAtOrigin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.structuresExtender.SetAttributeName(this.ImportAtOrigin, null);
			this.structuresExtender.SetAttributeTypeName(this.ImportAtOrigin, null);
			this.structuresExtender.SetBindPropertyName(this.ImportAtOrigin, null);
			this.ImportAtOrigin.Enabled = false;
			this.ImportAtOrigin.Location = new System.Drawing.Point(12, 339);
			this.ImportAtOrigin.Name = "ImportAtOrigin";
			this.ImportAtOrigin.Size = new System.Drawing.Size(110, 23);
			this.ImportAtOrigin.TabIndex = 9;
			this.ImportAtOrigin.Text = "albl_Import_at_Origin";
			this.toolTip1.SetToolTip(this.ImportAtOrigin, "albl_Import_At_Origin_tooltip");
			this.ImportAtOrigin.UseVisualStyleBackColor = true;
			this.ImportAtOrigin.Click += new System.EventHandler(this.ImportAtOriginClick);
			// 
			// cnvPreview
			// 
			this.cnvPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.structuresExtender.SetAttributeName(this.cnvPreview, null);
			this.structuresExtender.SetAttributeTypeName(this.cnvPreview, null);
			this.structuresExtender.SetBindPropertyName(this.cnvPreview, null);
			this.cnvPreview.Enabled = false;
			this.cnvPreview.Location = new System.Drawing.Point(345, 97);
			this.cnvPreview.Name = "cnvPreview";
			this.cnvPreview.Size = new System.Drawing.Size(119, 23);
			this.cnvPreview.TabIndex = 6;
			this.cnvPreview.Text = "albl_PreviewConversions";
			this.toolTip1.SetToolTip(this.cnvPreview, "albl_Neutral_File_Import_Preview_Conversion_tooltip");
			this.cnvPreview.UseVisualStyleBackColor = true;
			this.cnvPreview.Click += new System.EventHandler(this.ConversionFilePreviewClick);
			// 
			// browseCNV
			// 
			this.browseCNV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.structuresExtender.SetAttributeName(this.browseCNV, null);
			this.structuresExtender.SetAttributeTypeName(this.browseCNV, null);
			this.browseCNV.AutoSize = true;
			this.browseCNV.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.structuresExtender.SetBindPropertyName(this.browseCNV, null);
			this.browseCNV.Location = new System.Drawing.Point(438, 39);
			this.browseCNV.Name = "browseCNV";
			this.browseCNV.Size = new System.Drawing.Size(26, 23);
			this.browseCNV.TabIndex = 3;
			this.browseCNV.Text = "...";
			this.toolTip1.SetToolTip(this.browseCNV, "albl_Profile_conversion_Browse_Tooltip");
			this.browseCNV.UseVisualStyleBackColor = true;
			this.browseCNV.Click += new System.EventHandler(this.BrowseConversionFileClick);
			// 
			// cnvFile
			// 
			this.cnvFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.structuresExtender.SetAttributeName(this.cnvFile, null);
			this.structuresExtender.SetAttributeTypeName(this.cnvFile, null);
			this.structuresExtender.SetBindPropertyName(this.cnvFile, null);
			this.cnvFile.Location = new System.Drawing.Point(174, 41);
			this.cnvFile.Name = "cnvFile";
			this.cnvFile.Size = new System.Drawing.Size(255, 20);
			this.cnvFile.TabIndex = 2;
			this.toolTip1.SetToolTip(this.cnvFile, "albl_Profile_conversion_Tooltip");
			this.cnvFile.WordWrap = false;
			this.cnvFile.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ConversionFileMouseClick);
			this.cnvFile.TextChanged += new System.EventHandler(this.ConversionFileTextChanged);
			this.cnvFile.Leave += new System.EventHandler(this.ConversionFileLeave);
			this.cnvFile.Resize += new System.EventHandler(this.ConversionFileLocationResize);
			// 
			// importFileLocation
			// 
			this.importFileLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.structuresExtender.SetAttributeName(this.importFileLocation, null);
			this.structuresExtender.SetAttributeTypeName(this.importFileLocation, null);
			this.structuresExtender.SetBindPropertyName(this.importFileLocation, null);
			this.importFileLocation.Location = new System.Drawing.Point(174, 12);
			this.importFileLocation.Name = "importFileLocation";
			this.importFileLocation.Size = new System.Drawing.Size(255, 20);
			this.importFileLocation.TabIndex = 0;
			this.toolTip1.SetToolTip(this.importFileLocation, "albl_ImportFile_tooltip");
			this.importFileLocation.WordWrap = false;
			this.importFileLocation.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ImportFileLocationMouseClick);
			this.importFileLocation.Leave += new System.EventHandler(this.ImportFileLocationLeave);
			this.importFileLocation.Resize += new System.EventHandler(this.ImportFileLocationResize);
			// 
			// browseMatCNV
			// 
			this.browseMatCNV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.structuresExtender.SetAttributeName(this.browseMatCNV, null);
			this.structuresExtender.SetAttributeTypeName(this.browseMatCNV, null);
			this.browseMatCNV.AutoSize = true;
			this.browseMatCNV.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.structuresExtender.SetBindPropertyName(this.browseMatCNV, null);
			this.browseMatCNV.Location = new System.Drawing.Point(438, 68);
			this.browseMatCNV.Name = "browseMatCNV";
			this.browseMatCNV.Size = new System.Drawing.Size(26, 23);
			this.browseMatCNV.TabIndex = 5;
			this.browseMatCNV.Text = "...";
			this.toolTip1.SetToolTip(this.browseMatCNV, "albl_Material_conversion_Browse_tooltip");
			this.browseMatCNV.UseVisualStyleBackColor = true;
			this.browseMatCNV.Click += new System.EventHandler(this.BrowseForMaterialConversionFile);
			// 
			// MatConversionFile
			// 
			this.MatConversionFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.structuresExtender.SetAttributeName(this.MatConversionFile, null);
			this.structuresExtender.SetAttributeTypeName(this.MatConversionFile, null);
			this.structuresExtender.SetBindPropertyName(this.MatConversionFile, null);
			this.MatConversionFile.Location = new System.Drawing.Point(174, 70);
			this.MatConversionFile.Name = "MatConversionFile";
			this.MatConversionFile.Size = new System.Drawing.Size(255, 20);
			this.MatConversionFile.TabIndex = 4;
			this.toolTip1.SetToolTip(this.MatConversionFile, "albl_Material_conversion_tooltip");
			this.MatConversionFile.WordWrap = false;
			this.MatConversionFile.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MatConversionFileMouseClick);
			this.MatConversionFile.TextChanged += new System.EventHandler(this.MatConversionFileTextChanged);
			this.MatConversionFile.Leave += new System.EventHandler(this.MatConversionFileLeave);
			this.MatConversionFile.Resize += new System.EventHandler(this.MaterialConversionFileLocationResize);
			// 
			// label6
			// 
			this.structuresExtender.SetAttributeName(this.label6, null);
			this.structuresExtender.SetAttributeTypeName(this.label6, null);
			this.label6.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.label6, null);
			this.label6.Location = new System.Drawing.Point(13, 73);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(143, 13);
			this.label6.TabIndex = 9;
			this.label6.Text = "albl_Material_conversion_file";
			// 
			// label4
			// 
			this.structuresExtender.SetAttributeName(this.label4, null);
			this.structuresExtender.SetAttributeTypeName(this.label4, null);
			this.label4.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.label4, null);
			this.label4.Location = new System.Drawing.Point(13, 97);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(111, 13);
			this.label4.TabIndex = 10;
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
			this.LogFileLabel.TabIndex = 15;
			this.LogFileLabel.Text = "albl_LogFile";
			// 
			// logFilePath1
			// 
			this.logFilePath1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.structuresExtender.SetAttributeName(this.logFilePath1, null);
			this.structuresExtender.SetAttributeTypeName(this.logFilePath1, null);
			this.logFilePath1.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.logFilePath1, null);
			this.logFilePath1.Location = new System.Drawing.Point(143, 323);
			this.logFilePath1.Name = "logFilePath1";
			this.logFilePath1.Size = new System.Drawing.Size(65, 13);
			this.logFilePath1.TabIndex = 16;
			this.logFilePath1.TabStop = true;
			this.logFilePath1.Text = "logFilePath1";
			this.logFilePath1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LogFilePathLinkClicked);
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
			this.label3.TabIndex = 8;
			this.label3.Text = "albl_Profile_conversion_file";
			// 
			// label2
			// 
			this.structuresExtender.SetAttributeName(this.label2, null);
			this.structuresExtender.SetAttributeTypeName(this.label2, null);
			this.label2.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.label2, null);
			this.label2.Location = new System.Drawing.Point(13, 133);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(90, 13);
			this.label2.TabIndex = 11;
			this.label2.Text = "albl_Quick_report";
			// 
			// label1
			// 
			this.structuresExtender.SetAttributeName(this.label1, null);
			this.structuresExtender.SetAttributeTypeName(this.label1, null);
			this.label1.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.label1, null);
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 13);
			this.label1.TabIndex = 7;
			this.label1.Text = "albl_Import_File";
			// 
			// Chk_BxImportGrids
			// 
			this.Chk_BxImportGrids.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.structuresExtender.SetAttributeName(this.Chk_BxImportGrids, null);
			this.structuresExtender.SetAttributeTypeName(this.Chk_BxImportGrids, null);
			this.Chk_BxImportGrids.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.Chk_BxImportGrids, null);
			this.Chk_BxImportGrids.Checked = true;
			this.Chk_BxImportGrids.CheckState = System.Windows.Forms.CheckState.Checked;
			this.Chk_BxImportGrids.Location = new System.Drawing.Point(275, 303);
			this.Chk_BxImportGrids.Name = "Chk_BxImportGrids";
			this.Chk_BxImportGrids.Size = new System.Drawing.Size(187, 17);
			this.Chk_BxImportGrids.TabIndex = 8;
			this.Chk_BxImportGrids.Text = "albl_Import_Grids_from_Import_file";
			this.Chk_BxImportGrids.UseVisualStyleBackColor = true;
			// 
			// Chk_BxDelGrids
			// 
			this.Chk_BxDelGrids.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.structuresExtender.SetAttributeName(this.Chk_BxDelGrids, null);
			this.structuresExtender.SetAttributeTypeName(this.Chk_BxDelGrids, null);
			this.Chk_BxDelGrids.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.Chk_BxDelGrids, null);
			this.Chk_BxDelGrids.Checked = true;
			this.Chk_BxDelGrids.CheckState = System.Windows.Forms.CheckState.Checked;
			this.Chk_BxDelGrids.Location = new System.Drawing.Point(12, 303);
			this.Chk_BxDelGrids.Name = "Chk_BxDelGrids";
			this.Chk_BxDelGrids.Size = new System.Drawing.Size(196, 17);
			this.Chk_BxDelGrids.TabIndex = 7;
			this.Chk_BxDelGrids.Text = "albl_Delete_Tekla_Structures_Grids";
			this.Chk_BxDelGrids.UseVisualStyleBackColor = true;
			// 
			// ExitForm
			// 
			this.ExitForm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.structuresExtender.SetAttributeName(this.ExitForm, null);
			this.structuresExtender.SetAttributeTypeName(this.ExitForm, null);
			this.structuresExtender.SetBindPropertyName(this.ExitForm, null);
			this.ExitForm.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ExitForm.Location = new System.Drawing.Point(361, 339);
			this.ExitForm.Name = "ExitForm";
			this.ExitForm.Size = new System.Drawing.Size(110, 23);
			this.ExitForm.TabIndex = 11;
			this.ExitForm.Text = "albl_Close";
			this.ExitForm.UseVisualStyleBackColor = true;
			this.ExitForm.Click += new System.EventHandler(this.ExitFormClicked);
			// 
			// importNeutralFileWorker
			// 
			this.importNeutralFileWorker.WorkerReportsProgress = true;
			this.importNeutralFileWorker.WorkerSupportsCancellation = true;
			this.importNeutralFileWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ImportNeutralFileWorkerDoWork);
			this.importNeutralFileWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.ImportNeutralFileWorkerRunWorkerCompleted);
			// 
			// materialAndProfileConversionWorker
			// 
			this.materialAndProfileConversionWorker.WorkerReportsProgress = true;
			this.materialAndProfileConversionWorker.WorkerSupportsCancellation = true;
			this.materialAndProfileConversionWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.MaterialAndProfileConversionWorkerDoWork);
			this.materialAndProfileConversionWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.MaterialAndProfileConversionWorkerRunWorkerCompleted);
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
			this.statusStrip1.Size = new System.Drawing.Size(476, 22);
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
			this._statusLabel.Size = new System.Drawing.Size(241, 17);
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
			// quickReportList
			// 
			this.quickReportList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.structuresExtender.SetAttributeName(this.quickReportList, null);
			this.structuresExtender.SetAttributeTypeName(this.quickReportList, null);
			this.structuresExtender.SetBindPropertyName(this.quickReportList, null);
			this.quickReportList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.quickReportList.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.quickReportList.HorizontalScrollbar = true;
			this.quickReportList.Location = new System.Drawing.Point(12, 150);
			this.quickReportList.Name = "quickReportList";
			this.quickReportList.Size = new System.Drawing.Size(452, 134);
			this.quickReportList.TabIndex = 13;
			this.quickReportList.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.LstBoxDrawItem);
			// 
			// groupBox1
			// 
			this.structuresExtender.SetAttributeName(this.groupBox1, null);
			this.structuresExtender.SetAttributeTypeName(this.groupBox1, null);
			this.structuresExtender.SetBindPropertyName(this.groupBox1, null);
			this.groupBox1.Location = new System.Drawing.Point(8, 216);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(315, 92);
			this.groupBox1.TabIndex = 5;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Not currently visible to user";
			this.groupBox1.Visible = false;
			// 
			// ImportForm
			// 
			this.structuresExtender.SetAttributeName(this, null);
			this.structuresExtender.SetAttributeTypeName(this, null);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.structuresExtender.SetBindPropertyName(this, null);
			this.CancelButton = this.ExitForm;
			this.ClientSize = new System.Drawing.Size(476, 389);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.ImportAtLocation);
			this.Controls.Add(this.ExitForm);
			this.Controls.Add(this.ImportAtOrigin);
			this.Controls.Add(this.browseMatCNV);
			this.Controls.Add(this.MatConversionFile);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.LogFileLabel);
			this.Controls.Add(this.logFilePath1);
			this.Controls.Add(this.quickReportList);
			this.Controls.Add(this.cnvPreview);
			this.Controls.Add(this.browseCNV);
			this.Controls.Add(this.cnvFile);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.Browse);
			this.Controls.Add(this.importFileLocation);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.Chk_BxImportGrids);
			this.Controls.Add(this.Chk_BxDelGrids);
			this.DoubleBuffered = true;
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(490, 347);
			this.Name = "ImportForm";
			this.Text = "albl_Import_Neutral_File_3DN_or_CXL_into_Tekla_Structures";
			this.TopMost = true;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ImportFormFormClosing);
			this.Load += new System.EventHandler(this.ImportFormLoad);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DialogHelpRequested);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

        #endregion
        #region Fields
        private IContainer components;
        private ToolTip toolTip1;
        /// <summary>
        /// Full profile conversion path; cnvFile shows a shortened form of it.
        /// </summary>
        private string conversionFile = string.Empty;
        private Button cnvPreview;
        private Button browseCNV;
        private TextBox cnvFile;
        private Label label3;
        private Label label2;
        private Button Browse;
        private TextBox importFileLocation;
        private Label label1;
        private Button ImportAtLocation;
        private Button ExitForm;
        private Button ImportAtOrigin;
        private LinkLabel logFilePath1;
        
        private Label LogFileLabel;
        private Label label4;
        private CheckBox Chk_BxImportGrids;
        private CheckBox Chk_BxDelGrids;
        /// <summary>
        /// Runs the comparison and import passes, one after another, on this single worker.
        /// </summary>
        private BackgroundWorker importNeutralFileWorker;
        /// <summary>
        /// Runs the conversion preview and is also cancelled by StopAndCleanUpImport.
        /// </summary>
        private BackgroundWorker materialAndProfileConversionWorker;
        private StatusStrip statusStrip1;
        private ToolStripProgressBar toolStripProgressBar1;
        private ToolStripStatusLabel _statusLabel;
        private Button browseMatCNV;
        private TextBox MatConversionFile;
        private Label label6;
        /// <summary>
        /// Polls whether Tekla Structures is still running once ImportFormLoad starts it.
        /// </summary>
        private Timer TeklaStructuresStatus;
        /// <summary>
        /// Owner-drawn report list written to by the callbacks and WriteResultsToListBox.
        /// </summary>
        private ListBox quickReportList;
        private GroupBox groupBox1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        #endregion
        /// <summary>
        /// Full import file path; importFileLocation shows a shortened form of it until clicked.
        /// </summary>
        private string importFile = string.Empty;
        /// <summary>
        /// Defaults to true, matching the checkbox's initial checked state.
        /// </summary>
        private bool importGrids = true;
        /// <summary>
        /// The Fastrak default pairs with the initial helpUrl below, until the constructor sets the
        /// real type.
        /// </summary>
        private NeutralFileIOType importType = NeutralFileIOType.ImportFastrak;
        private string materialConversionFile = string.Empty;
        /// <summary>
        /// True when the next click in the import box should swap in the full path.
        /// </summary>
        private bool showFullPathOnClick = true;
        private string helpUrl = "ext_import_from_fastrak";
    }
}
