/*
 * Provides a bar with a file combo box, a save button and a help button that save and load a
 * form's attribute values as XML files and open help. OnLoad hooks the parent form's Load event;
 * when that fires, the combo is filled with files from the standard property file directories
 * whose names end in the form's type name, and an existing "standard" entry is selected and, for
 * forms that are not plugin forms, applied at once. Save and load take different paths for plugin
 * forms and application forms. Each button first raises its Clicked event and then, if no
 * exception occurred, its completed event.
 */
namespace Tekla.Structures.Dialog.UIControls
{
    #region Using Directives
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using Tekla.Structures.Dialog;
    using Tekla.Structures.Internal;
    using Tekla.Structures.Model;
    #endregion
    
    /// <summary>
    /// Standard Save/Load -component
    /// </summary>
    public sealed class CustomSaveLoad : UserControl
    {
        #region Public Enums
        /// <summary>
        /// Enum for help file type situations.
        /// </summary>
        public enum HelpFileTypeEnum
        {
            General,
            UserDefined
        }
        #endregion

        private string _fileExtension = String.Empty;
        private string _helpUrl = String.Empty;
        private string _helpKeyword = String.Empty;

        /// <summary>
        /// Initialize a new CustomSaveLoad.
        /// </summary>
        public CustomSaveLoad()
        {
            InitializeComponent();
            InitializeAttributeFileDirectories();
            this.Dock = DockStyle.Top;
            // Model is static, so each new instance replaces the Model shared by every instance,
            // which SaveValuesToXml uses for the model path.
            Model = new Model();
            // Alpha 0 makes the borders of the save and help buttons fully transparent.
            this.InvisibleBorderForCustomButtons();
        }

        /// <summary>
        /// Event that is raised after attribute values are applied from a xml
        /// </summary>
        public event EventHandler AttributesLoaded;

        /// <summary>
        /// Event that is raised after attribute values are saved into a xml
        /// </summary>
        public event EventHandler AttributesSaved;

        /// <summary>
        /// Event that is raised after help is opened
        /// </summary>
        public event EventHandler HelpOpened;

        /// <summary>
        /// Event that is raised when save/load user control's Load-button have been clicked
        /// </summary>
        public event EventHandler AttributesLoadClicked;

        /// <summary>
        /// Event that is raised when save/load user control's Save-button have been clicked
        /// </summary>
        public event EventHandler AttributesSaveClicked;

        /// <summary>
        /// Event that is raised when save/load user control's Help-button have been clicked
        /// </summary>
        public event EventHandler HelpOpenClicked;

        /// <summary>
        /// Gets or sets the value of the Model-object that is returned by CustomSaveLoad.Model
        /// </summary>
        public static Model Model { get; set; }

        /// <summary>
        /// SaveLoadText tells the edited text of the SaveLoadControl.
        /// Note! This is for internal use only, do not use this property in your code.
        /// </summary>
        public string SaveLoadText
        {
            get
            {
                // This is the typed text, which need not match any entry in the list.
                return comboBoxFileList.Text;
            }
        }

        /// <summary>
        /// Gets/sets the help url of SaveLoadControl.
        /// </summary>
        public string HelpUrl
        {
            get
            {
                return _helpUrl;
            }
            set
            {
                _helpUrl = value;
            }
        }

        /// <summary>
        /// Gets/sets the help keyword used with the specific help file.
        /// </summary>
        public string HelpKeyword
        {
            get
            {
                return _helpKeyword;
            }
            set
            {
                _helpKeyword = value;
            }
        }

        /// <summary>
        /// Gets/sets the used help file type.
        /// </summary>
        public HelpFileTypeEnum HelpFileType { get; set; }

        /// <summary>
        /// User needs to set this field if he uses user defined help file type.
        /// This is not mandatory if he uses General help fill type.
        /// </summary>
        public string UserDefinedHelpFilePath { get; set; }
        

        #region Private Properties
        /// <summary>
        /// Filled once in the constructor and read on each list refresh; OnLoadClicked fetches its
        /// own fresh list instead.
        /// </summary>
        private List<string> AttributeFileDirectories { get; set; }

        private string FileExtension
        {
            get
            {
                return _fileExtension;
            }
            set
            {
                // Dots are trimmed from both ends, so ".A.B.xml" is stored as "A.B.xml".
                _fileExtension = value.Trim(new char[] { '.' });
            }
        }
        #endregion

        #region Private Methods
        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c> if managed resources should be disposed; otherwise, <c>false</c>.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unhooks the handler added in OnLoad so the form's Load event no longer refers to
                // this control.
                Form parentForm = FindForm();
                if (parentForm != null)
                    parentForm.Load -= OnParentLoaded;

                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// OnLoad-method, raises LoadLocalization
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The file list is built only when the parent form's Load fires; if no form is found
            // here, this path never fills the list.
            Form parentForm = FindForm();
            if (parentForm != null)
                parentForm.Load += OnParentLoaded;

            // Localization is skipped at design time.
            if (!DesignMode)
                LocalizeForm.Localization.Localize(this);
        }

        /// <summary>
        /// Directory and file name are joined with no separator in between, so a match needs
        /// directory strings that end in one. Every hit overwrites path, so the last directory in
        /// the list holding the file wins, and the result is empty if none do.
        /// </summary>
        private static string GetAttributeFilePath(List<string> attributeFileList, string fileName)
        {
            #region Gets the attribute file path
            // Attribute file name is not null or empty
            // Try to find the attribute file from the target directories
            string path = String.Empty;
            foreach (string dir in attributeFileList)
            {
                try
                {
                    if (System.IO.Directory.Exists(dir) && System.IO.File.Exists(dir + fileName))
                    {
                        path = dir + fileName;
                    }
                }
                catch (Exception ex)
                {
                    // An access error in one directory shows an INFO dialog and the loop carries
                    // on with the next directory.
                    string unableToAccessDirectory = LocalizeForm.Localization.GetText("albl_The_file_path_not_found");
                    ErrorDialog.Show(String.Format("{0} {1}", unableToAccessDirectory, fileName), ex.Message, ErrorDialog.Severity.INFO);
                }
            } 
            #endregion

            return path;
        }

        private void InitializeAttributeFileDirectories()
        {
            AttributeFileDirectories = EnvironmentFiles.GetStandardPropertyFileDirectories();
        }

        private void ComboBoxFileListUpdate()
        {           
            // Until the control sits on a form nothing is listed.
            if (ParentForm != null)
            {
                #region Get file list using FileExtension
                // Determines the file extension from the parent form's type name
                FileExtension = "." + ParentForm.GetType().FullName + ".xml";

                // The list is cleared before refilling so repeated refreshes do not duplicate
                // entries.
                List<string> fileList = EnvironmentFiles.GetMultiDirectoryFileList(AttributeFileDirectories, FileExtension);

                // Empty comboBoxFileList before updating
                comboBoxFileList.Items.Clear();

                foreach (string s in fileList)
                    comboBoxFileList.Items.Add(s);

                // Sort comboBoxFileList
                comboBoxFileList.Sorted = true;
                comboBoxFileList.Update();

                #endregion
            }
        }

        private void LoadStandardFileAndApplyValues(FormBase form, string fileName)
        {
            #region Checks if it's a standard file or/and a drawing

            // If is drawing then use LoadValues-method
            if (form != null)
            {
                string typeName = form.GetType().FullName;
                if (typeName != null)
                {
                    // For "PlateBeamConverter.MainForm" the first segment "PlateBeamConverter" is
                    // passed to the drawing plugin check.
                    string[] tempArray = typeName.Split('.');
                    string dllName = tempArray.Length > 0 ? tempArray[0] : string.Empty;
                    // Drawing plugins use LoadValues and all other forms use ApplyValues, both
                    // given the bare file name.
                    if (Plugins.IsDrawingPlugin(dllName))
                        form.LoadValues(fileName);
                    else
                        form.ApplyValues(fileName);
                }
            }

            #endregion
        }

        #region Event Handlers
        private void OnLoadClicked(object sender, EventArgs e)
        {
            // Handlers receive a null sender and null arguments, so they cannot find this control
            // from them.
            if (AttributesLoadClicked != null)
                AttributesLoadClicked(null, null);

            // Only a chosen list entry loads; typed text is ignored, and an empty selection does
            // nothing and raises no completed event.
            string fileName = comboBoxFileList.SelectedItem != null ? comboBoxFileList.SelectedItem.ToString().Trim() : string.Empty;
            try
            {
                if (fileName != String.Empty)
                {
                    // If ParentForm is plugin, take the path of the fileName and apply values
                    if (ParentForm is PluginFormBase)
                    {
                        PluginFormBase form = ParentForm as PluginFormBase;
                        LoadStandardFileAndApplyValues(form, fileName);
                    }

                    // In applications, we are using Model object to construct the full path
                    // Form has to be connected to model, otherwise this does not work
                    else if (ParentForm is ApplicationFormBase)
                    {
                        // Add file extension
                        string fileFullPath = fileName + "." + ParentForm.GetType().FullName + ".xml";
                        
                        ApplicationFormBase form = ParentForm as ApplicationFormBase;
                        // When the form is not connected, nothing is applied.
                        if (form.GetConnectionStatus())
                        {
                            string fileFullPathForApplication = string.Empty;
                            // A rooted name skips the directory search.
                            if (!System.IO.Path.IsPathRooted(fileFullPath))
                            {
                                //Searching for a file from more than one directory, is precedence order
                                List<string> attributeFileList = EnvironmentFiles.GetStandardPropertyFileDirectories();

                                // Construct a file path
                                fileFullPathForApplication = GetAttributeFilePath(attributeFileList, fileFullPath);
                            }

                            // Check if the attribute file exists and then proceed
                            if (File.Exists(fileFullPathForApplication))
                            {
                                // ApplyValues receives the resolved full path, not the bare name.
                                form.ApplyValues(fileFullPathForApplication);
                            }
                            else
                            {
                                // Remove the file from comboBoxFileList
                                comboBoxFileList.Items.Remove(fileName);
                                // The stale entry has already been dropped from the list; the
                                // exception lands in the catch below, which reports it.
                                throw new FileNotFoundException();
                            }
                        }
                    }

                    if (AttributesLoaded != null)
                        AttributesLoaded(null, null);
                }
            }
            catch (Exception ex)
            {
                // Any exception from resolving, applying or the missing-file case ends here and is
                // shown as an INFO dialog with the file name.
                string unableToReadFile = LocalizeForm.Localization.GetText("albl_The_file_could_not_be_read");
                ErrorDialog.Show(String.Format("{0} {1}", unableToReadFile, fileName), ex.Message, ErrorDialog.Severity.INFO);
            }
        }

        private void OnSaveClicked(object sender, EventArgs e)
        {
            if (AttributesSaveClicked != null)
                AttributesSaveClicked(null, null);

            // Save reads Text, so a new name can be typed in.
            string fileFullPath = comboBoxFileList.Text.Trim();
            try
            {
                if (fileFullPath != String.Empty)
                {
                    // Call SaveValues with full path (no file extension) 
                    SaveValuesToXml(fileFullPath);

                    // Update combobox
                    ComboBoxFileListUpdate();
                    // The refresh rebuilds the item list, so the saved name is put back as the
                    // shown text.
                    comboBoxFileList.Text = fileFullPath;

                    if (AttributesSaved != null)
                        AttributesSaved(null, null);
                }
            }
            catch (Exception ex)
            {
                string unableToSaveToFile = LocalizeForm.Localization.GetText("albl_Unable_to_save_to_file");
                ErrorDialog.Show(String.Format("{0} {1}", unableToSaveToFile, fileFullPath), ex.Message, ErrorDialog.Severity.INFO);
            }
        }

        private void OnHelpClicked(object sender, EventArgs e)
        {
            if (HelpOpenClicked != null)
                HelpOpenClicked(null, null);

            // A user-defined help file is used only if that file exists; otherwise a blank HelpUrl
            // sends the keyword to HelpViewer, and any other HelpUrl goes to Help.ShowHelp
            // together with the keyword.
            if (HelpFileType == HelpFileTypeEnum.UserDefined && File.Exists(UserDefinedHelpFilePath))
            {
                Process.Start(UserDefinedHelpFilePath);
            }
            else if (String.IsNullOrWhiteSpace(HelpUrl))
            {
                // A null keyword is passed on as an empty string.
                HelpViewer.DisplayHelpTopic(HelpKeyword ?? String.Empty);
            }
            else
            {
                Help.ShowHelp(this, HelpUrl, HelpKeyword);
            }
            
            // HelpOpened is raised after whichever of the three routes ran.
            if (HelpOpened != null)
                HelpOpened(null, null);
        }
        #endregion

        private void OnParentLoaded(object sender, EventArgs e)
        {
            InitializeFileList();
        }

        private void InitializeFileList()
        {
            ComboBoxFileListUpdate();

            // Either spelling matches, and the lowercase form is then set as the shown text.
            if (comboBoxFileList.Items.Contains("standard") || comboBoxFileList.Items.Contains("Standard"))
            {
                comboBoxFileList.Text = "standard";
                // OnLoadClicked reads the file name from SelectedItem, not Text. Plugin forms get
                // the entry selected but not applied.
                if (!(ParentForm is PluginFormBase))
                    OnLoadClicked(null, null);
            }
            // Focus is set whether or not a standard file was found.
            Focus();
        }

        private void SaveValuesToXml(string fileName)
        {
            if (ParentForm is PluginFormBase)
            {
                // Plugin forms get the bare name with no extension or directory.
                PluginFormBase form = ParentForm as PluginFormBase;
                form.SaveValues(fileName);
            }
            else if (ParentForm is ApplicationFormBase)
            {
                // Add file extension
                string fileFullPath = fileName + "." + ParentForm.GetType().FullName + ".xml";

                // For name "test" on type "A.B" the file becomes "test.A.B.xml". When not
                // connected, nothing is saved and no error is raised.
                ApplicationFormBase form = ParentForm as ApplicationFormBase;
                // Set path to \attributes\ in model folder if connected
                if (form.GetConnectionStatus())
                {
                    if (!System.IO.Path.IsPathRooted(fileFullPath))
                    {
                        // Get the full path
                        string modelPath = Model.GetInfo().ModelPath;
                        // The trailing separator on "attributes" makes the next Combine place the
                        // file inside that folder, giving the model path, then "attributes", then
                        // "test.A.B.xml".
                        modelPath = System.IO.Path.Combine(modelPath, "attributes\\");
                        fileFullPath = System.IO.Path.Combine(modelPath, fileFullPath);
                    }
                    // If fullpath is there, we can save the file.
                    // Note: fullpath alwayas has atleast a valid filename
                    if (fileFullPath.Length != 0)
                    {
                        form.SaveValues(fileFullPath);
                    }
                }
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTipForButtons = new System.Windows.Forms.ToolTip(this.components);
            this.layout = new System.Windows.Forms.TableLayoutPanel();
            this.helpCustomButton = new CustomButton.CustomButton();
            this.saveCustomButton = new CustomButton.CustomButton();
            this.comboBoxFileList = new System.Windows.Forms.ComboBox();
            this.layout.SuspendLayout();
            this.SuspendLayout();
            // 
            // layout
            // 
            this.layout.AutoSize = true;
            this.layout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.layout.BackgroundImage = global::PlateBeamConverter.Properties.Resources.FlipedBackground;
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
            this.helpCustomButton.DownImage = global::PlateBeamConverter.Properties.Resources.HelpButtonDown;
            this.helpCustomButton.FlatAppearance.BorderSize = 0;
            this.helpCustomButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.helpCustomButton.HoverImage = global::PlateBeamConverter.Properties.Resources.HelpButtonHover;
            this.helpCustomButton.Image = global::PlateBeamConverter.Properties.Resources.HelpButtonNormal;
            this.helpCustomButton.Location = new System.Drawing.Point(452, 0);
            this.helpCustomButton.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.helpCustomButton.Name = "helpCustomButton";
            this.helpCustomButton.NormalImage = global::PlateBeamConverter.Properties.Resources.HelpButtonNormal;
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
            this.saveCustomButton.DownImage = global::PlateBeamConverter.Properties.Resources.SaveButtonDown;
            this.saveCustomButton.FlatAppearance.BorderSize = 0;
            this.saveCustomButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.saveCustomButton.HoverImage = global::PlateBeamConverter.Properties.Resources.SaveButtonHover;
            this.saveCustomButton.Image = global::PlateBeamConverter.Properties.Resources.SaveButtonNormal;
            this.saveCustomButton.Location = new System.Drawing.Point(424, 0);
            this.saveCustomButton.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.saveCustomButton.Name = "saveCustomButton";
            this.saveCustomButton.NormalImage = global::PlateBeamConverter.Properties.Resources.SaveButtonNormal;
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

        private ToolTip toolTipForButtons;
        private IContainer components;
        private TableLayoutPanel layout;
        private CustomButton.CustomButton helpCustomButton;
        private CustomButton.CustomButton saveCustomButton;
        /// <summary>
        /// Internal, so code elsewhere in this assembly can reach the combo directly.
        /// </summary>
        internal System.Windows.Forms.ComboBox comboBoxFileList;

        private void LocalizeToolTips()
        {
            // Tooltip texts come from localization keys, one for each button.
            string save = LocalizeForm.Localization.GetText("albl_Save_attribute_file");
            toolTipForButtons.SetToolTip(saveCustomButton, save);

            string help = LocalizeForm.Localization.GetText("albl_Help");
            toolTipForButtons.SetToolTip(helpCustomButton, help);
        }

        private void InvisibleBorderForCustomButtons()
        {
            // Alpha 0 keeps both button borders invisible against the background image.
            this.saveCustomButton.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            this.helpCustomButton.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
        }
        #endregion
    }
}
