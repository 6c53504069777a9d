using System.Linq;
using System.Windows.Forms;
using Tekla.Structures.Catalogs;
using Tekla.Structures.Dialog.UIControls;
using Tekla.Structures.Drawing;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Model.Operations;
using Tekla.Structures.Model.UI;

namespace Tekla.Structures.India.Common
{
    /// <summary>
    /// Functions to determine existence of Tekla built files in the Tekla Install directories
    /// </summary>
    public static class TSFileAccess
    {
        /// <summary>
        /// Copies the Attribute files to the current model folder
        /// </summary>
        /// <param name="model">Current Model</param>
        /// <param name="filename">The copy file name</param>
        /// <param name="fileAtModel">The file named with complete path from current model folder</param>
        /// <param name="isAttrFolder">Indicator to tell that its attributes folder else the main folder</param>
        /// <returns>True/False of existance of the file</returns>
        public static bool CopyAttributeFileToModel(Tekla.Structures.Model.Model model, string filename, out string fileAtModel, bool isAttrFolder = false)
        {
            string modelPath = model.GetInfo().ModelPath;
            // With isAttrFolder the file goes to the model's attributes subfolder, which must
            // already exist since File.Copy creates no folders.
            if (isAttrFolder)
                modelPath = System.IO.Path.Combine(modelPath, "attributes\\");
            fileAtModel = System.IO.Path.Combine(modelPath, filename);
            // A copy already in the model wins and is never overwritten.
            if (!System.IO.File.Exists(fileAtModel))
            {
                string programPath = "";
                TeklaStructuresSettings.GetAdvancedOption("XSDATADIR", ref programPath);
                // Only the common system folder under XSDATADIR is searched; a missing source
                // returns false.
                string file2Open = System.IO.Path.Combine(programPath, "environments\\common\\system\\" + filename);
                if (!System.IO.File.Exists(file2Open))
                    return false;
                // Copy errors, such as a locked target or a missing folder, propagate as
                // exceptions.
                System.IO.File.Copy(file2Open, fileAtModel);
            }
            return System.IO.File.Exists(fileAtModel);
        }

        /// <summary>
        /// Copy template file to current model directory
        /// </summary>
        /// <param name="model">Current Model</param>
        /// <param name="filename">The copy file name</param>
        /// <param name="fileAtModel">The file named with complete path from current model folder</param>
        /// <returns>True/False of existance of the file</returns>
        public static bool CopyTemplateFileIntoModel(Tekla.Structures.Model.Model model, string filename, out string fileAtModel)
        {
            string modelPath = model.GetInfo().ModelPath;
            fileAtModel = System.IO.Path.Combine(modelPath, filename);
            // As with attribute files, an existing model copy is kept.
            if (!System.IO.File.Exists(fileAtModel))
            {
                string filePath = "";
                TeklaStructuresSettings.GetAdvancedOption("XS_TPLED_INI", ref filePath);
                // With XS_TPLED_INI unset nothing is copied, and the result depends only on
                // whether the model already has the file.
                if (filePath != "")
                {
                    // Sources are resolved relative to the XS_TPLED_INI value: first one level up,
                    // then three levels up under common\template.
                    string file2Open = System.IO.Path.Combine(filePath, "..\\" + filename);
                    if (!System.IO.File.Exists(file2Open))
                    {
                        file2Open = System.IO.Path.Combine(filePath, "..\\..\\..\\common\\template\\" + filename);
                        if (!System.IO.File.Exists(file2Open))
                            return false;
                        System.IO.File.Copy(file2Open, fileAtModel);
                    }
                    else
                        System.IO.File.Copy(file2Open, fileAtModel);
                }
            }
            return System.IO.File.Exists(fileAtModel);
        }

        /// <summary>
        /// Copy file from search path to model
        /// </summary>
        /// <param name="model">Current model</param>
        /// <param name="filename">File name</param>
        /// <param name="subFolder">Subfolder to which file is to be copied</param>
        /// <param name="copiedFile">Name of the copied file</param>
        /// <returns></returns>
        public static bool CopyFileFromSearchToModel(Tekla.Structures.Model.Model model, string filename, string subFolder, out string copiedFile)
        {
            string modelPath = model.GetInfo().ModelPath;
            copiedFile = System.IO.Path.Combine(modelPath, subFolder, filename);
            // An existing copy returns true without searching.
            if (System.IO.File.Exists(copiedFile))
                return true;

            // Searches the standard property file directories; subFolder must already exist in the
            // model, as File.Copy creates no folders.
            System.IO.FileInfo info = EnvironmentFiles.GetAttributeFile(
            EnvironmentFiles.GetStandardPropertyFileDirectories(), filename);
            // No match, or a match without a path, returns false.
            if (info != null && !string.IsNullOrEmpty(info.FullName))
            {
                System.IO.File.Copy(info.FullName, copiedFile);
            }
            else
                return false;

            return System.IO.File.Exists(copiedFile);
        }
    }
}
