using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using Tekla.Structures.Dialog;
using Tekla.Structures.Model;

namespace Tekla.Structures.Dialog.UIControls
{
	using LocalizeForm;

	public sealed partial class CustomSaveLoad : UserControl
	{
		#region Public events, public properties
		/// <summary>
		/// Occurs when attributes are loaded
		/// </summary>
		public event EventHandler AttributesLoaded;

		/// <summary>
		/// Occurs when attributes are saved
		/// </summary>
		public event EventHandler AttributesSaved;

		/// <summary>
		/// Occurs when help is opened
		/// </summary>
		public event EventHandler HelpOpened;

		/// <summary>
		/// Occurs when attribute load button is clicked
		/// </summary>
		public event EventHandler AttributesLoadClicked;

		/// <summary>
		/// Occurs when attribute save button is clicked
		/// </summary>
		public event EventHandler AttributesSaveClicked;

		/// <summary>
		/// Occurs when Help button is clicked
		/// </summary>
		public event EventHandler HelpOpenClicked;

		/// <summary>
		/// Tekla.Structures.Model.Model object
		/// </summary>
		static public Tekla.Structures.Model.Model Model { get; set; }

		/// <summary>
		/// Returns the ComboBox actual text
		/// </summary>
		public string SaveLoadText
		{
			get { return this.comboBoxFileList.Text; }
		}

		/// <summary>
		/// Url of the Tekla Help
		/// </summary>
		public string HelpUrl
		{
			get { return this._helpUrl; }
			set { this._helpUrl = value; }
		}

		/// <summary>
		/// Search term of the Tekla Help
		/// </summary>
		public string HelpKeyword
		{
			get { return this._helpKeyword; }
			set { this._helpKeyword = value; }
		}

		/// <summary>
		/// Determines which help file that will be used for help button
		/// </summary>
		public HelpFileTypeEnum HelpFileType { get; set; }

		/// <summary>
		/// User specifed help file, path and file name
		/// </summary>
		public string UserDefinedHelpFilePath { get; set; }
		#endregion

		#region Public enums
		public enum HelpFileTypeEnum
		{
			General,
			UserDefined
		}
		#endregion

		#region Variables/Fields
		private string _fileExtension = String.Empty;
		private string _helpUrl = String.Empty;
		private string _helpKeyword = String.Empty;
		#endregion

		#region Real properties
		/// <summary>
		/// Attribute file Directory
		/// </summary>
		private List<string> AttributeFileDirectories { get; set; }

		/// <summary>
		/// Attribute file Expansion
		/// </summary>
		private string FileExtension
		{
			get { return this._fileExtension; }
			// Leading and trailing dots are trimmed, so ".Ns.MainForm.xml" is stored as
			// "Ns.MainForm.xml".
			set { this._fileExtension = value.Trim('.'); }
		}
		#endregion

		#region Constructor
		public CustomSaveLoad()
		{
			InitializeComponent();

			InitializeAttributeFileDirectories();

			this.Dock = DockStyle.Top;

			// Static, so each new instance replaces the Model shared by all of them.
			// SaveValuesToXml reads its model path.
			Model = new Tekla.Structures.Model.Model();

			InvisibleBorderForCustomButtons();
		}
		#endregion

		#region Overrides
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Form form = this.FindForm();
				if (form != null)
				{
					// Undoes the subscription made in OnLoad.
					form.Load -= new EventHandler(OnParentLoaded);
				}

				if (this.components != null)
				{
					this.components.Dispose();
				}

			}

			base.Dispose(disposing);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			Form parentForm = this.FindForm();

			if (parentForm != null)
			{
				// The file list is filled when the parent form raises Load, through
				// OnParentLoaded.
				parentForm.Load += new EventHandler(OnParentLoaded);
			}

			if (!this.DesignMode)
			{
				Localization.Localize(this);
			}
		}
		#endregion

		#region Private methods

		/// <summary>
		/// Gets the Attribute file path
		/// </summary>
		private static string GetAttributeFilePath(List<string> attributeFileList, string fileName)
		{
			// Stays empty when no directory holds the file. If several do, the last directory in
			// the list wins.
			string result = String.Empty;

			foreach (string attributeDir in attributeFileList)
			{
				try
				{
					if (Directory.Exists(attributeDir))
					{
						// The directory is joined by plain concatenation, so each entry must end
						// with a path separator.
						if (File.Exists(attributeDir + fileName))
						{
							result = attributeDir + fileName;
						}
					}
				}
				catch (Exception ex)
				{
					// A failure in one directory is reported and the search goes on with the next.
					string text = Localization.GetText("albl_The_file_path_not_found");
					ErrorDialog.Show(String.Format("{0} {1}", text, fileName), ex.Message, ErrorDialog.Severity.ERROR);
				}
			}

			return result;
		}

		/// <summary>
		/// Initializes the AttributeFileDirectories.
		/// </summary>
		private void InitializeAttributeFileDirectories()
		{
			this.AttributeFileDirectories = EnvironmentFiles.GetStandardPropertyFileDirectories();
		}

		/// <summary>
		/// Update the list of files in the combobox
		/// </summary>
		private void ComboBoxFileListUpdate()
		{
			if (this.ParentForm != null)
			{
				// Built from the parent form's full type name, so each dialog type lists only its
				// own files.
				this.FileExtension = "." + this.ParentForm.GetType().FullName + ".xml";

				List<string> fileList = EnvironmentFiles.GetMultiDirectoryFileList(this.AttributeFileDirectories, this.FileExtension);

				this.comboBoxFileList.Items.Clear();

				foreach (string fileName in fileList)
				{
					this.comboBoxFileList.Items.Add(fileName);
				}

				this.comboBoxFileList.Sorted = true;
				this.comboBoxFileList.Update();
			}
		}

		/// <summary>
		/// Loads the standard file and casts and applies the values.
		/// </summary>
		/// <param name="form">The form.</param>
		/// <param name="fileName">Name of the file.</param>
		private void LoadStandardFileAndApplyValues(FormBase form, string fileName)
		{
			if (form != null)
			{
				string typeFullName = form.GetType().FullName;

				if (typeFullName != null)
				{
					FormBase dialog = (FormBase)form;

					dialog.ApplyValues(fileName);
				}
			}
		}
		#endregion

		#region Eventhandler methods
		private void OnLoadClicked(object sender, EventArgs e)
		{
			if (this.AttributesLoadClicked != null)
			{
				// Handlers always get a null sender and null args.
				this.AttributesLoadClicked(null, null);
			}

			string optionSelected = this.comboBoxFileList.SelectedItem != null ? this.comboBoxFileList.SelectedItem.ToString().Trim() : String.Empty;
			try
			{
				if (optionSelected != String.Empty)
				{
					if (this.ParentForm is PluginFormBase)
					{
						PluginFormBase props = (PluginFormBase)this.ParentForm;
						LoadStandardFileAndApplyValues(props, optionSelected);
					}
					else if (this.ParentForm is ApplicationFormBase)
					{
						// For example, "standard" with form type "Ns.MainForm" gives
						// "standard.Ns.MainForm.xml".
						string fileName = optionSelected + "." + this.ParentForm.GetType().FullName + ".xml";

						ApplicationFormBase dialog = (ApplicationFormBase)this.ParentForm;
						if (dialog.GetConnectionStatus() == true)
						{
							string fileLocation = String.Empty;

							if (!(Path.IsPathRooted(fileName)))
							{
								List<string> attributeFileList = EnvironmentFiles.GetStandardPropertyFileDirectories();
								fileLocation = GetAttributeFilePath(attributeFileList, fileName);
							}

							if (File.Exists(fileLocation))
							{
								dialog.ApplyValues(fileLocation);
							}
							else
							{
								// The missing name leaves the list before the catch below shows
								// the error.
								this.comboBoxFileList.Items.Remove(optionSelected);
								throw new FileNotFoundException();
							}
						}
					}
					// Raised only for a non-empty name when nothing above has thrown.
					if (this.AttributesLoaded != null)
					{
						this.AttributesLoaded(null, null);
					}
				}
			}
			catch (Exception ex)
			{
				string text = Localization.GetText("albl_The_file_could_not_be_read");
				ErrorDialog.Show(String.Format("{0} {1}", text, optionSelected), ex.Message, ErrorDialog.Severity.ERROR);
			}
		}

		private void OnSaveClicked(object sender, EventArgs e)
		{
			if (this.AttributesSaveClicked != null)
			{
				this.AttributesSaveClicked(null, null);
			}

			// Uses Text rather than SelectedItem, so a newly typed name can be saved.
			string name = this.comboBoxFileList.Text.Trim();
			try
			{
				if (name != String.Empty)
				{
					this.SaveValuesToXml(name);

					// Updating the comboBox drop down list
					this.ComboBoxFileListUpdate();

					// Changing the ComboBox to the saved file name
					this.comboBoxFileList.Text = name;

					if (this.AttributesSaved != null)
					{
						this.AttributesSaved(null, null);
					}
				}
			}
			catch (Exception ex)
			{
				string text = Localization.GetText("albl_Unable_to save to file");
				ErrorDialog.Show(String.Format("{0} {1}", text, name), ex.Message, ErrorDialog.Severity.ERROR);
			}
		}

		private void OnHelpClicked(object sender, EventArgs e)
		{
			if (this.HelpOpenClicked != null)
			{
				this.HelpOpenClicked(null, null);
			}

			// A missing user-defined file falls back to the general help below.
			if (this.HelpFileType == HelpFileTypeEnum.UserDefined && File.Exists(this.UserDefinedHelpFilePath))
			{
				Process.Start(this.UserDefinedHelpFilePath);
			}
			else
			{
				if (String.IsNullOrWhiteSpace(this.HelpUrl))
				{
					// A null keyword is passed as an empty string.
					HelpViewer.DisplayHelpTopic((this.HelpKeyword != null) ? this.HelpKeyword : String.Empty);
				}
				else
				{
					Help.ShowHelp(this, this.HelpUrl, this.HelpKeyword);
				}
			}

			if (this.HelpOpened != null)
			{
				this.HelpOpened(null, null);
			}
		}
		#endregion

		#region Private methods
		private void OnParentLoaded(object sender, EventArgs e)
		{
			this.InitializeFileList();
		}

		/// <summary>
		/// Initializes a new file list.
		/// </summary>
		private void InitializeFileList()
		{
			this.ComboBoxFileListUpdate();

			// Adding standard or Standard to the comboBoxFileList if exits
			if (this.comboBoxFileList.Items.Contains("standard") || this.comboBoxFileList.Items.Contains("Standard"))
			{
				// Set to the lowercase name even when only "Standard" is listed.
				this.comboBoxFileList.Text = "standard";
				// Plugin forms are not loaded automatically here.
				if (!(this.ParentForm is PluginFormBase))
				{
					this.OnLoadClicked(null, null);
				}
			}

			// Used to remove focus from the combo box drop down menu option list
			this.Focus();
		}

		private void SaveValuesToXml(string fileName)
		{
			string path;
			if (this.ParentForm is PluginFormBase)
			{
				PluginFormBase props = (PluginFormBase)this.ParentForm;
				// Plugin forms get the bare name and resolve its location themselves.
				props.SaveValues(fileName);
			}
			else if (this.ParentForm is ApplicationFormBase)
			{
				string file = fileName + "." + this.ParentForm.GetType().FullName + ".xml";

				ApplicationFormBase dialog = (ApplicationFormBase)this.ParentForm;
				if (dialog.GetConnectionStatus() == true)
				{
					// File name has no path, save to model attributes folder by default
					if (!(Path.IsPathRooted(file)))
					{
						// A relative name is saved as "<model
						// folder>\attributes\standard.Ns.MainForm.xml".
						path = Model.GetInfo().ModelPath;

						path = Path.Combine(path, "attributes\\");
						file = Path.Combine(path, file);
					}

					if (file.Length > 0)
					{
						dialog.SaveValues(file);
					}
				}
			}
		}

		/// <summary>
		/// Localizes the tool tips.
		/// </summary>
		private void LocalizeToolTips()
		{
			string text = Localization.GetText("albl_Save_attribute_file");
			this.toolTipForButtons.SetToolTip(this.saveCustomButton, text);

			string text2 = Localization.GetText("albl_Help");
			this.toolTipForButtons.SetToolTip(this.helpCustomButton, text2);
		}

		/// <summary>
		/// Invisible border for custom buttons normal, hover, down and disabled
		/// </summary>
		private void InvisibleBorderForCustomButtons()
		{
			// Alpha 0 makes the border fully transparent in every button state.
			this.saveCustomButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			this.helpCustomButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
		}
		#endregion
	}
}
