using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Tekla.Structures.Dialog;
using Tekla.Structures.Dialog.UIControls;
using Tekla.Structures.Model;
using Tekla.Structures.Drawing;
using T3D = Tekla.Structures.Geometry3d;
using Microsoft.Office.Interop.Excel;


using Tekla.Structures.India.Common.UI;

namespace Tekla.India.ExcelTable
{
    public partial class ExcelTableForm : PluginFormBase
    {
        public ExcelTableForm()
        {
            // Must run first, because the combo boxes filled below are created here.
            InitializeComponent();

            // Get the Excel file names 
            List<string> appFilesPlusExtnX = EnvironmentFiles.GetMultiDirectoryFileList(EnvironmentFiles.GetStandardPropertyFileDirectories(), "xls");
            // Despite the names, this list holds the "xlsx" results, and the list above holds the
            // "xls" results.
            List<string> appFilesPlusExtnXLS = EnvironmentFiles.GetMultiDirectoryFileList(EnvironmentFiles.GetStandardPropertyFileDirectories(), "xlsx");

            // Add ".xls" extension
            for (int i = 0; i < appFilesPlusExtnX.Count; i++)
            {
                // The searched extension is appended so each item, and the ExcelFile value bound
                // to the combo's Text, carries it: "Book" becomes "Book.xls".
                appFilesPlusExtnX[i] += ".xls";
            }
            // Add ".xlsx" extension
            for (int i = 0; i < appFilesPlusExtnXLS.Count; i++)
            {
                appFilesPlusExtnXLS[i] += ".xlsx";
            }
            // Add to Excel file name combo box
            if (appFilesPlusExtnX.Count > 0)
            {
                // Old-format files are listed before new-format ones, with no sorting or
                // deduplication, so a name found in both formats appears twice.
                this.excelFileCombo.Items.AddRange(appFilesPlusExtnX.ToArray());
            }
            if (appFilesPlusExtnXLS.Count > 0)
            {
                this.excelFileCombo.Items.AddRange(appFilesPlusExtnXLS.ToArray());
            }

            // Get Text Properties File Names
            List<string> appPropertiesFiles = EnvironmentFiles.GetMultiDirectoryFileList(EnvironmentFiles.GetStandardPropertyFileDirectories(), "drtxt");
            // Get Rectangle Properties File Names
            List<string> appPropertiesFiles2 = EnvironmentFiles.GetMultiDirectoryFileList(EnvironmentFiles.GetStandardPropertyFileDirectories(), "grt");
            // Add to Text Properties File Names combo box
            if (appPropertiesFiles.Count > 0)
            {
                // Style names are listed without an appended extension and are saved as text
                // through TextAttrName.
                this.textPropertiesCombo.Items.AddRange(appPropertiesFiles.ToArray());
            }
            // Add to Rectangle Properties File Names combo box
            if (appPropertiesFiles2.Count > 0)
            {
                this.rectPropertiesCombo.Items.AddRange(appPropertiesFiles2.ToArray());
            }
            // Add items to Horizontal Alignment combo box
            this.horAlignmentCombo.Items.Add("Left");
            // Order matters here: HorAlignment is stored as the SelectedIndex, so Left is 0 and
            // Right is 1.
            this.horAlignmentCombo.Items.Add("Right");
            // Set help category
            SaveLoadSaveAs.HelpKeyword = "ext_drawing_excel_import";

            // Set the icon for extension forms
            TeklaControlsExtender.SetTeklaExtensionIcon(this);
        }

        private void OkApplyModifyGetOnOffCancel_OkClicked(object sender, EventArgs e)
        {
            // Apply runs before Close so the values are taken while the form is still open.
            this.Apply();
            this.Close();
        }

        private void OkApplyModifyGetOnOffCancel_ApplyClicked(object sender, EventArgs e)
        {
            this.Apply();
        }

        private void OkApplyModifyGetOnOffCancel_CancelClicked(object sender, EventArgs e)
        {
            this.Close();
        }

        private void OkApplyModifyGetOnOffCancel_GetClicked(object sender, EventArgs e)
        {
            this.Get();
        }

        private void OkApplyModifyGetOnOffCancel_ModifyClicked(object sender, EventArgs e)
        {
            // Modify values of all the selected objects with the values currently specified in this form.
            this.Modify();
        }

        private void OkApplyModifyGetOnOffCancel_OnOffClicked(object sender, EventArgs e)
        {
            // Toggle the preselection of the object in the model based on the currently specified values in the plugin dialog box.
            this.ToggleSelection();
        }


        /// <summary>
        /// This method is for the help content. The user will select or press F1 to 
        /// get help and this event handler displays the help topic.
        /// </summary>
        /// <param name="sender">default</param>
        /// <param name="hlpevent">default</param>
        private void ExcelTableForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            // Shows the topic named by the keyword set in the constructor.
            HelpViewer.DisplayHelpTopic(SaveLoadSaveAs.HelpKeyword);
        }
    }
}
