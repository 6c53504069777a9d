using System;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;

using Wizard.UI;

using Tekla.Structures.Drawing;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;

namespace PackagingTool
{
	/// <summary>
	/// Wizard page that converts the selected drawings to the chosen format, or copies them
	/// from the source package, into the temporary folder used for the generation of the package.
	/// </summary>
	public partial class DrawingConversionPage : InternalWizardPage
	{
		private PackagingBusinessLogic _packagingLogic;
		private PackageDetails _package;
		private List<DataGridViewRow> _selectedRows;

		/// <summary>
		/// The only constructor 
		/// </summary>
		public DrawingConversionPage(PackagingBusinessLogic packagingLogic, PackageDetails package, List<DataGridViewRow> selectedRows)
			: base()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			Banner.Subtitle = Localizer.GetString("albl_Please_wait_while_the_selected_drawings_are_converted_to_your_chosen_format_for_packaging_");
			Banner.Title = Localizer.GetString("albl_Drawing_Conversion");

			_packagingLogic = packagingLogic;
			_package = package;
			_selectedRows = selectedRows;
		}

		private void ReportProgress(string message)
		{
			// The percentage is always 0; only the message travels, in UserState, and the handler
			// casts it straight to string.
			BackgroundWorker.ReportProgress(0, message);
		}

		/// <summary>
		/// This function takes the data in the specified datalist and converts the drawings to the 
		/// specified format, copying them to a temporary folder used for the generation of the package
		/// </summary>
		private void ConvertDrawings(BackgroundWorker worker)
		{
			int errorCount = 0;

			foreach (DataGridViewRow row in _selectedRows)
			{
				// Cancellation is checked only between rows, so the row in progress always
				// finishes before the loop stops.
				if (worker.CancellationPending)
				{
					break;
				}

				// Get the drawing selected
				Tekla.Structures.Drawing.Drawing drawing = null;
				PackagedFile item = null;

				string fileMark = string.Empty;


				if (row.Tag is Tekla.Structures.Drawing.Drawing)
				{
					drawing = (Tekla.Structures.Drawing.Drawing)row.Tag;
					fileMark = _packagingLogic.GetDrawingIdent(drawing, 
						row.Cells["RevisionColumn"].Value.ToString());

					ReportProgress(string.Format(Localizer.GetString("albl_Converting__0_____"), fileMark));
				}
				else
				{
					item = (PackagedFile)row.Tag;

					ReportProgress(string.Format(Localizer.GetString("albl_Copying__0__from_source_package____"), Path.GetFileNameWithoutExtension(item.PackagedName)));
				}

				try
				{
					string convertedDrawing = string.Empty;

					if (drawing != null)
					{
						// Convert the drawing
						convertedDrawing = _packagingLogic.ConvertDrawing(drawing,
							_package.DrawingType, _package.EmbedFontsInPdfs, _package.DrawingsFolder, fileMark);

						ReportProgress(string.Format(Localizer.GetString("albl_____Created__0_"), Path.GetFileName(convertedDrawing)));
					}
					else
					{
						// Copy the package file 
						string sourceFile = Path.Combine(_package.SourcePackage.PackageFolder, item.PackagedName);
						convertedDrawing = Path.Combine(_package.DrawingsFolder, Path.GetFileName(sourceFile));

						// Overwrite is on, so running the step again replaces files left in the
						// drawings folder.
						File.Copy(sourceFile, convertedDrawing, true);

						FileInfo fi = new FileInfo(convertedDrawing);

						fi.CreationTime = item.CreatedDate;

						// DateTime.MinValue marks a file with no modified date, so the write time
						// falls back to the creation date.
						if (item.ModifiedDate != DateTime.MinValue)
						{
							fi.LastWriteTime = fi.LastAccessTime = item.ModifiedDate;
						}
						else
						{
							fi.LastWriteTime = fi.LastAccessTime = item.CreatedDate;
						}

						ReportProgress(string.Format(Localizer.GetString("albl_____Copied__0_"), Path.GetFileName(convertedDrawing)));
					}

					PackagedFile packagedDrawing = new PackagedFile(convertedDrawing, string.Empty, PackagedFileType.Drawing);

					// The package dates come from the grid cell tags, not from the file that was
					// just written.
					packagedDrawing.CreatedDate = (DateTime)row.Cells["CreatedColumn"].Tag;
					packagedDrawing.ModifiedDate = (DateTime)row.Cells["ModifiedColumn"].Tag;

					packagedDrawing.Attributes.Add(new PackagedFileAttribute("DrawingMark", row.Cells["MarkColumn"].Value.ToString()));
					packagedDrawing.Attributes.Add(new PackagedFileAttribute("DrawingName", row.Cells["NameColumn"].Value.ToString()));
					packagedDrawing.Attributes.Add(new PackagedFileAttribute("DrawingType", row.Cells["TypeColumn"].Value.ToString()));
					packagedDrawing.Attributes.Add(new PackagedFileAttribute("DrawingRevision", row.Cells["RevisionColumn"].Value.ToString()));
					packagedDrawing.Attributes.Add(new PackagedFileAttribute("DrawingSize", row.Cells["SizeColumn"].Value.ToString()));
					packagedDrawing.Attributes.Add(new PackagedFileAttribute("DrawingIsIssued", row.Cells["IssueColumn"].Value.ToString()));
					packagedDrawing.Attributes.Add(new PackagedFileAttribute("DrawingIsLocked", row.Cells["LockColumn"].Value.ToString()));
					packagedDrawing.Attributes.Add(new PackagedFileAttribute("DrawingIsFrozen", row.Cells["FreezeColumn"].Value.ToString()));
					packagedDrawing.Attributes.Add(new PackagedFileAttribute("DrawingIsMaster", row.Cells["MasterColumn"].Value.ToString()));
					packagedDrawing.Attributes.Add(new PackagedFileAttribute("DrawingUpToDateStatus", row.Cells["UpToDateColumn"].Value.ToString()));
					packagedDrawing.Attributes.Add(new PackagedFileAttribute("DrawingTitle1", row.Cells["Title1Column"].Value.ToString()));
					packagedDrawing.Attributes.Add(new PackagedFileAttribute("DrawingTitle2", row.Cells["Title2Column"].Value.ToString()));
					packagedDrawing.Attributes.Add(new PackagedFileAttribute("DrawingTitle3", row.Cells["Title3Column"].Value.ToString()));

					// See if the item was previously packaged
					if ((bool)row.Cells["PreviouslyPackagedColumn"].Value)
					{
						// Yes, have we modified it?
						if ((bool)row.Cells["ModifiedSinceColumn"].Value)
						{
							// Yes, so this must be a modified drawing
							packagedDrawing.Status = PackagedStatus.Modified;
						}
						else
						{
							// No, so this must have been packaged previously and be unmodified
							packagedDrawing.Status = PackagedStatus.Identical;
						}
					}
					else
					{
						packagedDrawing.Status = PackagedStatus.New;
					}

					_package.PackagedFiles.Add(packagedDrawing);
				}
				catch (Exception ex)
				{
					// A failing row is counted and logged but never added to PackagedFiles; the
					// remaining rows still run.
					errorCount++;
					ReportProgress("*** " + ex.Message);
				}

				// A blank line separates each row's messages in the log, even after an error.
				ReportProgress(string.Empty);
			}

			// On cancel this summary is skipped and DoWork writes the cancellation message
			// instead.
			if (!worker.CancellationPending)
			{
				// The first number is every selected row, failed ones included, so 10 rows with 2
				// errors reports 10 with 2 errors.
				ReportProgress(string.Format(Localizer.GetString("albl_Packaged__0__drawing_s___with__1__error_s_"), _selectedRows.Count, errorCount));
			}
		}

		/// <summary>
		/// Start the background worker to do the work of converting the drawings to the specified format
		/// </summary>
		private void DrawingConversionPage_SetActive(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// All buttons stay off until RunWorkerCompleted enables them again, so the user cannot
			// leave mid-run except by cancelling.
			SetWizardButtons(WizardButtons.None);

			// This clears the log from an earlier run when the page is reached again through Back.
			ProgressTextBox.Text = string.Empty;

			// Create the drawing folder used for the temp storage of converted drawings
			if (!Directory.Exists(_package.DrawingsFolder))
			{
				// The folder must exist before the worker starts, because both conversion and
				// copying write into it.
				Directory.CreateDirectory(_package.DrawingsFolder);
			}

			BackgroundWorker.RunWorkerAsync();
		}

		/// <summary>
		/// Perform the process in a background operation
		/// </summary>
		private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			// Remember the selected objects
			ArrayList selectedObjects = _packagingLogic.GetSelectedModelObjects();

			// Do the work 
			ConvertDrawings(sender as BackgroundWorker);

			// Restore any marking selected
			if (selectedObjects.Count > 0)
			{
				// This runs before the cancellation check, so the model selection is put back even
				// when the user cancels.
				_packagingLogic.SelectModelObjects(selectedObjects);
			}

			// Check if the operation was cancelled - exit if so
			if ((sender as BackgroundWorker).CancellationPending)
			{
				ReportProgress(string.Empty);

				ReportProgress("*** " + Localizer.GetString("albl_Drawing_conversion_cancelled__Click_Back_to_return_to_the_Drawing_Selection_page_"));

				// Setting Cancel makes RunWorkerCompleted see Cancelled, which leaves only Back
				// enabled.
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Report progress to the dialog
		/// </summary>
		private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// ProgressChanged runs on the UI thread that started the worker, so the text box can
			// be touched here but never from ConvertDrawings.
			string message = (string)e.UserState;

			ProgressTextBox.AppendText(message + Environment.NewLine);
		}

		/// <summary>
		/// Set the Wizard buttons depending on the completion status of the background worker
		/// </summary>
		private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				ProgressTextBox.AppendText("*** " + e.Error.Message + Environment.NewLine);
				SetWizardButtons(WizardButtons.Back);
			}
			else if (e.Cancelled)
			{
				SetWizardButtons(WizardButtons.Back);
			}
			else
			{
				SetWizardButtons(WizardButtons.Back | WizardButtons.Next);
			}
		}

		/// <summary>
		/// Cancel the background worker if necessary
		/// </summary>
		private void DrawingConversionPage_QueryCancel(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (BackgroundWorker.IsBusy)
			{
				BackgroundWorker.CancelAsync();

				// CancelAsync only raises a flag, so the wizard stays open; once the worker has
				// stopped, a second cancel closes it.
				e.Cancel = true;
			}
			else
			{
				e.Cancel = false;
			}
		}
	}
}
