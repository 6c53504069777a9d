/*
 * Provides a docked strip with a file-name combo box, a save button and a help button that saves
 * and loads attribute files for whichever form hosts it. When the parent form loads, the control
 * lists the files in the standard property directories whose names end in "." + parent form type
 * full name + ".xml". It preselects "standard" if that file is present, and loads it at once
 * unless the parent is a plugin form. Loading and saving depend on the parent form's type: plugin
 * forms get the bare name, while application forms get a full file name. On load that name is
 * looked up in the standard directories, and on save it is placed under the model's attributes
 * folder. Each action raises its "clicked" event before doing any work and its completion event
 * afterwards. Load and save errors are shown in an ignorable error dialog rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Tekla.Structures.Dialog;
using Tekla.Structures.Dialog.UIControls;
using Tekla.Structures.Dialog.UIControls.LocalizeForm;
using Tekla.Structures.Model;
using Tekla.Structures;
using Tekla.Structures.Internal;
using Localization = Tekla.Structures.Dialog.UIControls.LocalizeForm.Localization;

namespace SurfaceGenerationBetweenPolybeam
{
    /// <summary>
    /// SaveLoad methods and components for the UserControl
    /// </summary>
    public sealed class CustomSaveLoad : UserControl
    {
        #region Public properties

        /// <summary>
        /// Attributes are loaded from the file and applied to the form
        /// </summary>
        public event EventHandler AttributesLoaded;

        /// <summary>
        /// Attributes are saved to a file
        /// </summary>
        public event EventHandler AttributesSaved;

        /// <summary>
        /// Help has been opened
        /// </summary>
        public event EventHandler HelpOpened;

        /// <summary>
        /// Attributes load button has been clicked
        /// </summary>
        public event EventHandler AttributesLoadClicked;

        /// <summary>
        /// Attributes save button has been clicked
        /// </summary>
        public event EventHandler AttributesSaveClicked;

        /// <summary>
        /// Help button has been clicked
        /// </summary>
        public event EventHandler HelpOpenClicked;

        /// <summary>
        /// Tekla Structures model
        /// </summary>
        public static Model Model { get; set; }

        /// <summary>
        /// SaveLoad text
        /// </summary>
        public string SaveLoadText
        {
            get
            {
                // Returns the box's current text, whether it was typed or selected, so it need not
                // match an item in the list.
                return comboBoxFileList.Text;
            }
        }

        /// <summary>
        /// Url to the help page
        /// </summary>
        public string HelpUrl
        {
            get
            {
                return this.helpUrl;
            }
            set
            {
                this.helpUrl = value;
            }
        }

        /// <summary>
        /// Help page name
        /// </summary>
        public string HelpKeyword
        {
            get
            {
                return this.helpKeyword;
            }
            set
            {
                this.helpKeyword = value;
            }
        }

        /// <summary>
        /// Type of the help file
        /// </summary>
        public HelpFileTypeEnum HelpFileType { get; set; }

        /// <summary>
        /// User defined help file path
        /// </summary>
        public string UserDefinedHelpFilePath { get; set; }

        /// <summary>
        /// List of directories where standard attribute files could be located
        /// </summary>
        private List<string> AttributeFileDirectories { get; set; }

        /// <summary>
        /// File extension of attribute files
        /// </summary>
        private string FileExtension
        {
            get
            {
                return fileExtension;
            }
            set
            {
                // Strips leading and trailing dots, so the ".A.B.xml" built in
                // ComboBoxFileListUpdate is stored as "A.B.xml" before it is used for the
                // directory listing.
                fileExtension = value.Trim('.');
            }
        }

        #endregion

        #region Class constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public CustomSaveLoad()
        {
            InitializeComponent();
            // The directory list is read once here and reused by every list refresh. OnLoadClicked
            // fetches the directories again on its own.
            InitializeAttributeFileDirectories();
            this.Dock = DockStyle.Top;
            // Model is static, so every new instance replaces the one shared Model that
            // SaveValuesToXml reads the model path from.
            Model = new Model();
            // Must run after InitializeComponent, because it needs the button objects to exist.
            InvisibleBorderForCustomButtons();
        }

        #endregion

        #region Protected references

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removes the handler added in OnLoad. If the control is no longer on a form,
                // FindForm returns null and nothing is removed.
                Form parentForm = FindForm();
                if (parentForm != null)
                {
                    parentForm.Load -= new EventHandler(OnParentLoaded);
                }

                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// UI event handling on load
        /// </summary>
        protected override void OnLoad(EventArgs eventArgs)
        {
            base.OnLoad(eventArgs);

            Form parentForm = FindForm();
            if (parentForm != null)
            {
                // The file list is filled from OnParentLoaded, once the parent form exists to
                // supply the type name and the load/save target.
                parentForm.Load += new EventHandler(OnParentLoaded); 
            }

            if (!DesignMode)
            {
                // Localization is skipped in the designer so the design surface shows the raw
                // texts.
                Localization.Localize(this);
            }
        }

        #endregion

        #region Private references

        /// <summary>
        /// File extension
        /// </summary>
        private string fileExtension = string.Empty;

        /// <summary>
        /// Url to help page
        /// </summary>
        private string helpUrl = string.Empty;

        /// <summary>
        /// Help page name
        /// </summary>
        private string helpKeyword = string.Empty;

        #endregion

        #region Private methods

        /// <summary>
        /// Gets the full path of the file to be found
        /// </summary>
        /// <param name="attributeFileList">File search list</param>
        /// <param name="fileName">File to be found</param>
        /// <returns>Full path of the file</returns>
        private static string GetAttributeFilePath(List<string> attributeFileList, string fileName)
        {
            // Stays empty when no directory holds the file. Because the loop does not stop at a
            // match, a file found in a later directory replaces an earlier one, and the last match
            // wins.
            string path = string.Empty;
            foreach (string directory in attributeFileList)
            {
                try
                {
                    if (Directory.Exists(directory))
                    {
                        // The directory and file name are joined by plain concatenation, so a
                        // match needs the directory string to end with a path separator.
                        if (File.Exists(directory + fileName))
                        {
                            path = directory + fileName;
                        }
                    }
                }
                catch(Exception e)
                {
                    // A failure in one directory is reported as ignorable, and the search goes on
                    // with the next directory.
                    string filePathInfo = Localization.GetText("albl_The_file_path_not_found");
                    ErrorDialog.Show(string.Format("{0} {1}", filePathInfo, fileName), e.Message, ErrorDialog.Severity.Ignorable);
                }
            }
            return path;
        }

        #region UI methods

        /// <summary>
        /// The standard file directories
        /// </summary>
        private void InitializeAttributeFileDirectories()
        {
            AttributeFileDirectories = EnvironmentFiles.GetStandardPropertyFileDirectories();
        }

        /// <summary>
        /// The ComboBox list update
        /// </summary>
        private void ComboBoxFileListUpdate()
        {
            if (ParentForm != null)
            {
                // For a parent form of type "N.F", the extension becomes ".N.F.xml"; the
                // FileExtension setter then stores it as "N.F.xml".
                FileExtension = "." + ParentForm.GetType().FullName + ".xml";
                List<string> fileList = EnvironmentFiles.GetMultiDirectoryFileList(AttributeFileDirectories, FileExtension);
                // Clearing first keeps repeated refreshes, such as the one after every save, from
                // adding duplicate entries.
                comboBoxFileList.Items.Clear();
                foreach (string file in fileList)
                {
                    comboBoxFileList.Items.Add(file);
                }
                // Setting Sorted after the items are added orders the whole list alphabetically.
                comboBoxFileList.Sorted = true;
                comboBoxFileList.Update();
            }
        }

        /// <summary>
        /// Loads the standard file in the file directories
        /// </summary>
        /// <param name="form">Form</param>
        /// <param name="fileName">File name</param>
        private void LoadStandardFileAndApplyValues(FormBase form, string fileName)
        {
            if (form != null)
            {
                string fullName = form.GetType().FullName;
                if (fullName != null)
                {
                    // Only the first dotted segment of the form's type name is checked. For
                    // example, "A.B.Form" gives "A". Split always returns at least one element, so
                    // the empty fallback is reached only in theory.
                    string[] plugin = fullName.Split('.');
                    string name = plugin.Length > 0 ? plugin[0] : string.Empty;
                    if (Plugins.IsDrawingPlugin(name))
                    {
                        // Drawing plugin forms read the values with LoadValues; all other forms go
                        // through ApplyValues.
                        form.LoadValues(fileName);
                    }
                    else
                    {
                        form.ApplyValues(fileName);
                    }
                }
            }
        }

        #endregion

        #region UI events

        /// <summary>
        /// Loads the attribute file with the chosen name
        /// </summary>
        private void OnLoadClicked(object sender, EventArgs e)
        {
            // The event fires before anything is checked, even when no item is selected. The
            // sender and arguments are null.
            if (AttributesLoadClicked != null) AttributesLoadClicked(null, null);

            // Reads SelectedItem rather than Text, so a typed name that is not in the list yields
            // an empty string and nothing is loaded.
            string fileName = comboBoxFileList.SelectedItem != null ? comboBoxFileList.SelectedItem.ToString().Trim() : string.Empty;
            try
            {
                if (fileName != string.Empty)
                {
                    if (ParentForm is PluginFormBase)
                    {
                        PluginFormBase pluginForm = ParentForm as PluginFormBase;
                        LoadStandardFileAndApplyValues(pluginForm, fileName);
                    }
                    else if (ParentForm is ApplicationFormBase)
                    {
                        // For example, the name "standard" with a parent of type "N.F" becomes
                        // "standard.N.F.xml".
                        string fullFileName = fileName + "." + ParentForm.GetType().FullName + ".xml";
                        ApplicationFormBase applicationForm = ParentForm as ApplicationFormBase;
                        // When there is no connection, nothing is applied, yet AttributesLoaded
                        // below still fires.
                        if (applicationForm.GetConnectionStatus())
                        {
                            string resultFullFileName = string.Empty;

                            // Try to find the attribute file in every standard file directory
                            if (!Path.IsPathRooted(fullFileName))
                            {
                                List<string> directoryList = EnvironmentFiles.GetStandardPropertyFileDirectories();
                                resultFullFileName = GetAttributeFilePath(directoryList, fullFileName);
                            }

                            // If the name was rooted, resultFullFileName stays empty, so
                            // File.Exists fails and the not-found branch runs.
                            if (File.Exists(resultFullFileName))
                            {
                                applicationForm.ApplyValues(resultFullFileName);
                            }
                            else
                            {
                                // The missing entry is dropped from the list. The exception then
                                // reaches the catch below, which shows the "could not be read"
                                // dialog.
                                comboBoxFileList.Items.Remove(fileName);
                                throw new FileNotFoundException();
                            }
                        }

                    }

                    // Fires for any non-empty name once no exception has occurred, even if the
                    // parent form is neither plugin nor application form.
                    if (AttributesLoaded != null) AttributesLoaded(null, null);
                }
            }
            catch (Exception exception)
            {
                string savingTheFile = Localization.GetText("albl_The_file_could_not_be_read");
                ErrorDialog.Show(string.Format("{0} {1}", savingTheFile, fileName), exception.Message, ErrorDialog.Severity.Ignorable);
            }
        }

        /// <summary>
        /// Saves the attribute file that has been added to the FileList
        /// </summary>
        private void OnSaveClicked(object sender, EventArgs e)
        {
            // Like the load event, this fires before the name is checked.
            if (AttributesSaveClicked != null) AttributesSaveClicked(null, null);

            // Uses Text rather than SelectedItem, so a newly typed name can be saved as a new
            // file.
            string fileNameToSaveWith = comboBoxFileList.Text.Trim();
            try
            {
                if (fileNameToSaveWith != string.Empty)
                {
                    SaveValuesToXml(fileNameToSaveWith);

                    // The list is rebuilt so a newly created file appears. The saved name is then
                    // written back so the box keeps showing it after the items were cleared.
                    ComboBoxFileListUpdate();
                    comboBoxFileList.Text = fileNameToSaveWith;

                    if (AttributesSaved != null) AttributesSaved(null, null);
                }
            }
            catch (Exception exception)
            {
                string unableToSave = Localization.GetText("albl_Unable_to_save_to_file");
                ErrorDialog.Show(string.Format("{0} {1}", unableToSave, fileNameToSaveWith), exception.Message, ErrorDialog.Severity.Ignorable);
            }
        }

        /// <summary>
        /// Open the help from the web or local file system, depending on which Url is set
        /// </summary>
        private void OnHelpClicked(object sender, EventArgs e)
        {
            if (HelpOpenClicked != null) HelpOpenClicked(null, null);

            // A user-defined help file is used only if it actually exists. Otherwise the code
            // falls through to the URL and keyword choice.
            if (HelpFileType == HelpFileTypeEnum.UserDefined && File.Exists(UserDefinedHelpFilePath))
            {
                Process.Start(UserDefinedHelpFilePath);
            }
            else if (string.IsNullOrWhiteSpace(HelpUrl))
            {
                // With no URL set, the keyword goes to the built-in help viewer, and a null
                // keyword becomes an empty string.
                HelpViewer.DisplayHelpTopic(HelpKeyword ?? string.Empty);
            }
            else
            {
                Help.ShowHelp(this, HelpUrl, HelpKeyword);
            }

            // Fires after whichever help branch ran; it does not check that any help was shown.
            if (HelpOpened != null) HelpOpened(null, null);
        }

        /// <summary>
        /// Update
        /// </summary>
        private void OnParentLoaded(object sender, EventArgs e)
        {
            InitializeFileList();
        }

        #endregion

        #region UI initializations

        /// <summary>
        /// Initializes the form values to the UserControl
        /// </summary>
        private void InitializeFileList()
        {
            ComboBoxFileListUpdate();
            // Either casing of the item counts, but the text is always set to lowercase
            // "standard".
            if (comboBoxFileList.Items.Contains("standard") || comboBoxFileList.Items.Contains("Standard"))
            {
                comboBoxFileList.Text = "standard";
                // Plugin forms skip the immediate load here.
                if (!(ParentForm is PluginFormBase))
                {
                    OnLoadClicked(null, null);
                }
            }
            Focus();
        }

        #endregion

        /// <summary>
        /// Saves the values to an attribute file
        /// </summary>
        /// <param name="fileName">
        /// File name for the attribute file
        /// </param>
        private void SaveValuesToXml(string fileName)
        {
            // Plugin forms receive the bare name, and the form itself decides where the file goes.
            if (ParentForm is PluginFormBase)
            {
                PluginFormBase form = ParentForm as PluginFormBase;
                form.SaveValues(fileName);
            }
            else if (ParentForm is ApplicationFormBase)
            {
                string fullFileName = fileName + "." + ParentForm.GetType().FullName + ".xml";
                ApplicationFormBase applicationForm = ParentForm as ApplicationFormBase;
                if (applicationForm.GetConnectionStatus())
                {
                    // If the file path was not given
                    if (!Path.IsPathRooted(fullFileName))
                    {
                        // A relative name is placed in the model's "attributes" folder, so
                        // "standard.N.F.xml" becomes <model path>\attributes\standard.N.F.xml.
                        string modelPath = Model.GetInfo().ModelPath;
                        modelPath = Path.Combine(modelPath, "attributes\\");
                        fullFileName = Path.Combine(modelPath, fullFileName);
                    }

                    if (!string.IsNullOrEmpty(fullFileName))
                    {
                        applicationForm.SaveValues(fullFileName);
                    }
                }
            }
        }

        private void LocalizeToolTips()
        {
            // Gives the save and help buttons tooltips with the localized texts.
            string toolTipStringSave = Localization.GetText("albl_Save_attribute_file");
            toolTipForButtons.SetToolTip(saveCustomButton, toolTipStringSave);
            string toolTipStringHelp = Localization.GetText("albl_Help");
            toolTipForButtons.SetToolTip(helpCustomButton, toolTipStringHelp);
        }

        private void InvisibleBorderForCustomButtons()
        {
            // An alpha of 0 makes the flat border fully transparent on both image buttons.
            saveCustomButton.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            helpCustomButton.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
        }

        #endregion

        #region Interface strings and enumerators

        /// <summary>
        /// Items for the user to be able to choose a type of help file
        /// </summary>
        public enum HelpFileTypeEnum
        {
            /// <summary>
            /// General help
            /// </summary>
            General,

            /// <summary>
            /// User defined help
            /// </summary>
            UserDefined
        }

        #endregion

        #region Windows Forms Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TableLayoutPanel layout;
        private CustomButton helpCustomButton;
        private CustomButton saveCustomButton;
        /// <summary>
        /// Its SelectionChangeCommitted event is wired to OnLoadClicked, so picking an item from
        /// the list loads it at once.
        /// </summary>
        internal System.Windows.Forms.ComboBox comboBoxFileList;
        private ToolTip toolTipForButtons;

        /// <summary>
        /// Initializes the control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTipForButtons = new System.Windows.Forms.ToolTip(this.components);
            this.layout = new System.Windows.Forms.TableLayoutPanel();
            this.helpCustomButton = new SurfaceGenerationBetweenPolybeam.CustomButton();
            this.saveCustomButton = new SurfaceGenerationBetweenPolybeam.CustomButton();
            this.comboBoxFileList = new System.Windows.Forms.ComboBox();
            this.layout.SuspendLayout();
            this.SuspendLayout();
            // 
            // layout
            // 
            this.layout.AutoSize = true;
            this.layout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.layout.BackgroundImage = global::SurfaceGenerationBetweenPolybeam.Properties.Resources.FlipedBackground;
            this.layout.ColumnCount = 3;
            this.layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.layout.Controls.Add(this.helpCustomButton, 2, 0);
            this.layout.Controls.Add(this.saveCustomButton, 1, 0);
            this.layout.Controls.Add(this.comboBoxFileList, 0, 0);
            this.layout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layout.Location = new System.Drawing.Point(0, 0);
            this.layout.Margin = new System.Windows.Forms.Padding(0);
            this.layout.Name = "layout";
            this.layout.RowCount = 1;
            this.layout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.layout.Size = new System.Drawing.Size(480, 30);
            this.layout.TabIndex = 4;
            // 
            // helpCustomButton
            // 
            this.helpCustomButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.helpCustomButton.BackColor = System.Drawing.Color.Transparent;
            this.helpCustomButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.helpCustomButton.DownImage = global::SurfaceGenerationBetweenPolybeam.Properties.Resources.HelpButtonDown;
            this.helpCustomButton.FlatAppearance.BorderSize = 0;
            this.helpCustomButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.helpCustomButton.HoverImage = global::SurfaceGenerationBetweenPolybeam.Properties.Resources.HelpButtonHover;
            this.helpCustomButton.Image = global::SurfaceGenerationBetweenPolybeam.Properties.Resources.HelpButtonNormal;
            this.helpCustomButton.Location = new System.Drawing.Point(452, 0);
            this.helpCustomButton.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.helpCustomButton.Name = "helpCustomButton";
            this.helpCustomButton.NormalImage = global::SurfaceGenerationBetweenPolybeam.Properties.Resources.HelpButtonNormal;
            this.helpCustomButton.Size = new System.Drawing.Size(25, 30);
            this.helpCustomButton.TabIndex = 6;
            this.helpCustomButton.UseVisualStyleBackColor = false;
            this.helpCustomButton.Click += new System.EventHandler(this.OnHelpClicked);
            // 
            // saveCustomButton
            // 
            this.saveCustomButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.saveCustomButton.BackColor = System.Drawing.Color.Transparent;
            this.saveCustomButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.saveCustomButton.DownImage = global::SurfaceGenerationBetweenPolybeam.Properties.Resources.SaveButtonDown;
            this.saveCustomButton.FlatAppearance.BorderSize = 0;
            this.saveCustomButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.saveCustomButton.HoverImage = global::SurfaceGenerationBetweenPolybeam.Properties.Resources.SaveButtonHover;
            this.saveCustomButton.Image = global::SurfaceGenerationBetweenPolybeam.Properties.Resources.SaveButtonNormal;
            this.saveCustomButton.Location = new System.Drawing.Point(424, 0);
            this.saveCustomButton.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.saveCustomButton.Name = "saveCustomButton";
            this.saveCustomButton.NormalImage = global::SurfaceGenerationBetweenPolybeam.Properties.Resources.SaveButtonNormal;
            this.saveCustomButton.Size = new System.Drawing.Size(25, 30);
            this.saveCustomButton.TabIndex = 5;
            this.saveCustomButton.UseVisualStyleBackColor = false;
            this.saveCustomButton.Click += new System.EventHandler(this.OnSaveClicked);
            // 
            // comboBoxFileList
            // 
            this.comboBoxFileList.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.comboBoxFileList.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxFileList.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxFileList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxFileList.FormattingEnabled = true;
            this.comboBoxFileList.Location = new System.Drawing.Point(4, 5);
            this.comboBoxFileList.Margin = new System.Windows.Forms.Padding(4, 5, 3, 3);
            this.comboBoxFileList.Name = "comboBoxFileList";
            this.comboBoxFileList.Size = new System.Drawing.Size(414, 21);
            this.comboBoxFileList.TabIndex = 2;
            this.comboBoxFileList.SelectionChangeCommitted += new System.EventHandler(this.OnLoadClicked);
            // 
            // CustomSaveLoad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.layout);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MaximumSize = new System.Drawing.Size(7500, 500);
            this.MinimumSize = new System.Drawing.Size(200, 30);
            this.Name = "CustomSaveLoad";
            this.Size = new System.Drawing.Size(480, 30);
            this.layout.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
