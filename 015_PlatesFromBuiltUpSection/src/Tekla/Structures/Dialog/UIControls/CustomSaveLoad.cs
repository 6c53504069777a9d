using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CustomButton;
using Tekla.Structures.Dialog;
using Tekla.Structures.Model;

namespace Tekla.Structures.Dialog.UIControls
{
    using LocalizeForm;
    using Tekla.Structures.Internal;

    /// <summary>
    /// The CustomSaveLoad control provides means to save and load attribute files in given directories.
    /// </summary>
    public sealed partial class CustomSaveLoad : UserControl
    {
        #region Fields

        /// <summary>
        /// Static, so every CustomSaveLoad instance in the process shares one model handle, and
        /// each new control overwrites it.
        /// </summary>
        private static Tekla.Structures.Model.Model _currentTrimbleModel;

        #endregion
        #region Constructor and destructor

        /// <summary>
        /// Initializes a new instance of the CustomSaveLoad class.
        /// </summary>
        public CustomSaveLoad()
        {
            InitializeComponent();
            InitializeAttributeFileDirectories();

            this.Dock = DockStyle.Top;
            // Replaces the shared handle; SaveValuesToXml reads the model path from it.
            Model = new Tekla.Structures.Model.Model();
            // Needs the buttons created by InitializeComponent, so it must stay after that call.
            InvisibleBorderForCustomButtons();
        }

        /// <summary>
        /// Unregisters local event handlers.
        /// </summary>
        /// <param name="disposing">True if disposing.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Form parentForm = this.FindForm();
                if (parentForm != null)
                {
                    // Undoes the subscription made in OnLoad, so a disposed control no longer
                    // fills its list when the form loads.
                    parentForm.Load -= new EventHandler(OnParentLoaded);
                }

                // Components doesn't get disposed automatically...
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Events

        /// <summary>
        /// Raises the AttributesLoaded event.
        /// </summary>
        public event EventHandler AttributesLoaded;

        /// <summary>
        /// Raises the AttributesSaved event
        /// </summary>
        public event EventHandler AttributesSaved;

        /// <summary>
        /// Raises the HelpOpened event.
        /// </summary>
        public event EventHandler HelpOpened;

        /// <summary>
        /// Raises the AttributesLoadClicked event.
        /// </summary>
        public event EventHandler AttributesLoadClicked;

        /// <summary>
        /// Raises the AttributesSaveClicked event
        /// </summary>
        public event EventHandler AttributesSaveClicked;

        /// <summary>
        /// Raises the HelpOpenClicked event.
        /// </summary>
        public event EventHandler HelpOpenClicked;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the current model handler.
        /// </summary>
        public static Tekla.Structures.Model.Model Model
        {
            get { return _currentTrimbleModel; }
            set { _currentTrimbleModel = value; }
        }

        /// <summary>
        /// Gets the attribute file name combo box text property.
        /// </summary>
        public string SaveLoadText
        {
            get { return comboBoxFileList.Text; }           
        }

        /// <summary>
        /// Gets or sets the help url.
        /// </summary>
        public string HelpUrl
        {
            get { return _helpUrl; }
            set { _helpUrl = value; }
        }

        /// <summary>
        /// Gets or sets the help keyword.
        /// </summary>
        public string HelpKeyword
        {
            get { return _helpKeyword; }
            set { _helpKeyword = value; }
        }

        /// <summary>
        /// Gets or sets the help file type.
        /// </summary>
        public HelpFileTypeEnum HelpFileType { get; set; }

        /// <summary>
        /// Gets or sets the the user defined help file path.
        /// </summary>
        public string UserDefinedHelpFilePath { get; set; }

        #endregion

        #region Enums

        /// <summary>
        /// Defines the possible help file types.
        /// </summary>
        public enum HelpFileTypeEnum
        {
            /// <summary>
            /// Defines the general help.
            /// </summary>
            General,

            /// <summary>
            /// Defines the user defined help file.
            /// </summary>
            UserDefined
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Registers the parent form Load event handler and localizes the control.
        /// </summary>
        /// <param name="e">The event arguments.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            Form parentForm = this.FindForm();
            if (parentForm != null)
            {
                // The file list is filled later, in OnParentLoaded, when the parent form's Load
                // event fires.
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
        /// Gets or sets the attribute file directories.
        /// </summary>
        private List<string> AttributeFileDirectories { get; set; }

        /// <summary>
        /// Gets or sets the attribute file extension.
        /// </summary>
        private string FileExtension
        {
            get { return _fileExtension; }

            // Trim removes dots from both ends only, e.g. ".Ns.MainForm.xml" becomes
            // "Ns.MainForm.xml". A null value throws.
            set { _fileExtension = value.Trim('.'); }
        }

        /// <summary>
        /// Checks the directories in order and keeps the last match, so a file in a later directory
        /// wins over one in an earlier directory. Directory and name are joined by plain
        /// concatenation, so each directory must end with a separator. Returns an empty string when
        /// nothing matches. An error on one directory shows a warning, and the loop carries on.
        /// </summary>
        private static string GetAttributeFilePath(List<string> attributeFileList, string fileName)
        {
            string fileNamePath = string.Empty;

            foreach (string directory in attributeFileList)
            {
                try
                {
                    if (System.IO.Directory.Exists(directory))
                    {
                        if (System.IO.File.Exists(directory + fileName))
                        {
                            fileNamePath = directory + fileName;
                        }
                    }
                }
                catch (Exception exp)
                {
                    string warningMessage = Localization.GetText("albl_The_file_path_not_found");
                    Tekla.Structures.Dialog.ErrorDialog.Show(string.Format("{0} {1}", warningMessage, fileName), exp.Message, ErrorDialog.Severity.Warning);
                }
            }

            return fileNamePath;
        }

        /// <summary>
        /// Initializes the attribute file directories.
        /// </summary>
        private void InitializeAttributeFileDirectories()
        {            
            AttributeFileDirectories = EnvironmentFiles.GetStandardPropertyFileDirectories();
        }

        /// <summary>
        /// Collects the available attribute file names.
        /// </summary>
        private void ComboBoxFileListUpdate()
        {
            if (ParentForm != null)
            {
                // The extension is tied to the parent form's full type name, so each form lists
                // only its own files. Without a parent form the list is left as it is.
                FileExtension = "." + ParentForm.GetType().FullName + ".xml";
                var attributeFileList = EnvironmentFiles.GetMultiDirectoryFileList(AttributeFileDirectories, FileExtension);
                comboBoxFileList.Items.Clear();

                foreach (string file in attributeFileList)
                {
                    comboBoxFileList.Items.Add(file);
                }

                comboBoxFileList.Sorted = true;
                comboBoxFileList.Update();
            }
        }

        private void LoadStandardFileAndApplyValues(Tekla.Structures.Dialog.FormBase form, string fileName)
        {
            if (form != null)
            {
                // Takes the first segment of the full type name, e.g. "PlatesFromBuiltUpSection"
                // from "PlatesFromBuiltUpSection.MainForm". Drawing plugins get LoadValues, all
                // others ApplyValues.
                string[] nameSplit = form.GetType().FullName.Split('.');
                string className = nameSplit.Length > 0 ? nameSplit[0] : string.Empty;
                if (Plugins.IsDrawingPlugin(className))
                {
                    form.LoadValues(fileName);
                    return;
                }
                form.ApplyValues(fileName);
            }
        }

        /// <summary>
        /// Calls the FormBase load attribute file method.
        /// </summary>
        /// <param name="sender">Object which sent the event.</param>
        /// <param name="e">The event arguments.</param>
        private void OnLoadClicked(object sender, EventArgs e)
        {
            if (AttributesLoadClicked != null)
            {
                // Raised with null sender and arguments before any check, so it fires even when
                // nothing gets loaded.
                AttributesLoadClicked(null, null);
            }

            // Uses the selected item, not typed text; with no item selected nothing is loaded.
            string fileName = comboBoxFileList.SelectedItem != null ? comboBoxFileList.SelectedItem.ToString().Trim() : string.Empty;

            try
            {
                if (fileName != string.Empty)
                {

                    if (ParentForm is PluginFormBase)
                    {
                        PluginFormBase parentForm = ParentForm as PluginFormBase;

                        LoadStandardFileAndApplyValues(parentForm, fileName);
                    }
                    else if (ParentForm is ApplicationFormBase)
                    {
                        // E.g. "standard" on form "Ns.MainForm" becomes
                        // "standard.Ns.MainForm.xml".
                        string completeFileName = fileName + "." + ParentForm.GetType().FullName + ".xml";
                        ApplicationFormBase parentForm = ParentForm as ApplicationFormBase;                        
                        // With no connection nothing is loaded, yet AttributesLoaded below is
                        // still raised. The same holds for a parent form of neither base type.
                        if (parentForm.GetConnectionStatus())
                        {
                            string fileNamePath = string.Empty;

                            // A rooted name leaves fileNamePath empty, so the exists check below
                            // fails.
                            if (!System.IO.Path.IsPathRooted(completeFileName))
                            {
                                List<string> fileDirectoryList = EnvironmentFiles.GetStandardPropertyFileDirectories();
                                fileNamePath = GetAttributeFilePath(fileDirectoryList, completeFileName);
                            }

                            if (System.IO.File.Exists(fileNamePath))
                            {
                                parentForm.ApplyValues(fileNamePath);
                            }
                            else
                            {
                                // Drops the entry that has no file behind it. The exception is
                                // then reported by the catch block below.
                                comboBoxFileList.Items.Remove(fileName);
                                throw new System.IO.FileNotFoundException();
                            }
                        }
                    }

                    if (AttributesLoaded != null)
                    {
                        AttributesLoaded(null, null);
                    }
                }
            }
            catch (Exception exp)
            {
                string ErrorMsg = Localization.GetText("albl_The_file_could_not_be_read");
                
                Tekla.Structures.Dialog.ErrorDialog.Show(string.Format("{0} {1}", ErrorMsg, fileName), exp.Message, ErrorDialog.Severity.Warning);
            }
        }

        /// <summary>
        /// Calls the FormBase save attribute file method.
        /// </summary>
        /// <param name="sender">Object which sent the event.</param>
        /// <param name="e">The event arguments.</param>
        private void OnSaveClicked(object sender, EventArgs e)
        {
            if (AttributesSaveClicked != null)
            {
                AttributesSaveClicked(null, null);
            }

            // Saving uses the typed text, so a new name can be entered. Loading uses only the
            // selected item.
            string fileName = comboBoxFileList.Text.Trim();

            try
            {
                if (fileName != string.Empty)
                {
                    SaveValuesToXml(fileName);

                    // The list is rebuilt so the new file appears, then the name is set back so
                    // the box shows what was saved.
                    ComboBoxFileListUpdate();
                    comboBoxFileList.Text = fileName;

                    if (AttributesSaved != null)
                    {
                        AttributesSaved(null, null);
                    }
                }
            }
            catch (Exception exp)
            {
                string ErrorMsg = Localization.GetText("albl_Unable_to_save_to_file");
                Tekla.Structures.Dialog.ErrorDialog.Show(string.Format("{0} {1}", ErrorMsg, fileName), exp.Message, ErrorDialog.Severity.Warning);
            }
        }

        /// <summary>
        /// Calls the FormBase show help method.
        /// </summary>
        /// <param name="sender">Object which sent the event.</param>
        /// <param name="e">The event arguments.</param>
        private void OnHelpClicked(object sender, EventArgs e)
        {
            if (HelpOpenClicked != null)
            {
                HelpOpenClicked(null, null);
            }
            
            // A user-defined help type whose file is missing falls through to the URL and keyword
            // branches.
            if (HelpFileType == HelpFileTypeEnum.UserDefined && System.IO.File.Exists(UserDefinedHelpFilePath))
            {
                System.Diagnostics.Process.Start(UserDefinedHelpFilePath);
            }
            else if (string.IsNullOrWhiteSpace(HelpUrl))
            {
                HelpViewer.DisplayHelpTopic(HelpKeyword ?? string.Empty);
            }
            else
            {
                System.Windows.Forms.Help.ShowHelp(this, HelpUrl, HelpKeyword);
            }

            // Raised after whichever branch ran. An exception in a branch skips it.
            if (HelpOpened != null)
            {
                HelpOpened(null, null);
            }
        }

        /// <summary>
        /// Event handler for parent form Load event.
        /// </summary>
        /// <param name="sender">Object which sent the event.</param>
        /// <param name="e">The event arguments.</param>
        private void OnParentLoaded(object sender, EventArgs e)
        {
            InitializeFileList();
        }

        /// <summary>
        /// Initializes the file list.
        /// </summary>
        private void InitializeFileList()
        {
            ComboBoxFileListUpdate();
            // Items.Contains compares exactly, so only these two spellings match. Either way the
            // text is set to lower-case "standard".
            if (comboBoxFileList.Items.Contains("standard") || comboBoxFileList.Items.Contains("Standard"))
            {
                comboBoxFileList.Text = "standard";
                if (!(ParentForm is PluginFormBase))
                {
                    // If this is plugin form standard will be read automaticly                    
                    OnLoadClicked(null, null);
                }
            }

            Focus();
        }

        private void SaveValuesToXml(string fileName)
        {
            // Plugin forms get the bare name. Application forms get a full path under the model
            // folder, e.g. "<ModelPath>\attributes\standard.Ns.MainForm.xml". Loading for
            // application forms instead searches the standard property directories.
            if (ParentForm is PluginFormBase)
            {
                PluginFormBase parentForm = ParentForm as PluginFormBase;
                parentForm.SaveValues(fileName);
            }
            else if (ParentForm is ApplicationFormBase)
            {
                string completeFileName = fileName + "." + ParentForm.GetType().FullName + ".xml";
                ApplicationFormBase parentForm = ParentForm as ApplicationFormBase;
                // With no connection nothing is saved and no error is raised, so the caller still
                // refreshes the list and raises AttributesSaved.
                if (parentForm.GetConnectionStatus())
                {
                    if (!System.IO.Path.IsPathRooted(completeFileName))
                    {
                        // While using Application form, attribute files should be at Model/Attributes directory for any value to be selected
                        string attributesPath = Model.GetInfo().ModelPath;
                        attributesPath = System.IO.Path.Combine(attributesPath, @"attributes\");
                        completeFileName = System.IO.Path.Combine(attributesPath, completeFileName);                        
                    }

                    if (completeFileName.Length > 0)
                    {
                        parentForm.SaveValues(completeFileName);
                    }
                }
            }
        }

        /// <summary>
        /// Localizes the button descriptions.
        /// </summary>
        private void LocalizeToolTips()
        {
            string buttonText = String.Empty;
            buttonText = Localization.GetText("albl_Save_attribute_file");
            toolTipForButtons.SetToolTip(saveCustomButton, buttonText);

            buttonText = Localization.GetText("albl_Help");
            toolTipForButtons.SetToolTip(helpCustomButton, buttonText);
        }

        /// <summary>
        /// Makes the button borders invisible.
        /// </summary>
        private void InvisibleBorderForCustomButtons()
        {
            // Alpha 0 makes the border colour fully transparent.
            saveCustomButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
            helpCustomButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
        }

        #endregion

        #region Private fields

        /// <summary>
        /// Contains the attribute file extension.
        /// </summary>
        private string _fileExtension = string.Empty;

        private string _helpUrl = string.Empty;
        private string _helpKeyword = string.Empty;

        #endregion
    }
}
