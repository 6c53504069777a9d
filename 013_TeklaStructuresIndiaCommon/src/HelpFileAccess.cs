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
    /// Class provide functions to access helpfile
    /// </summary>
    public static class HelpFileAccess
    {
        /// <summary>
        /// Sets the help file topic based on the help file name
        /// </summary>
        /// <param name="formBase">Tekla form base</param>
        /// <param name="ctrlSaveLoad">Save load control</param>
        /// <param name="ctrlHelpProvider">Help provider</param>
        /// <param name="helpFileName">Name of the help file</param>
        /// <param name="topicName">Topic name</param>
        public static void SetHelpFileTopic(Tekla.Structures.Dialog.FormBase formBase, SaveLoad ctrlSaveLoad, 
			HelpProvider ctrlHelpProvider, string helpFileName, string topicName)
		{
			string programPath = "";
			// If XS_DIR is not set, programPath stays empty and the help path becomes relative:
			// nt\help\enu\ plus the file name.
			TeklaStructuresSettings.GetAdvancedOption("XS_DIR", ref programPath);
			// A rooted helpFileName replaces the whole combined path, as Path.Combine discards
			// earlier parts. No check is made that the file exists.
			string helpFile = System.IO.Path.Combine(programPath, "nt\\help\\enu\\", helpFileName);
			ctrlHelpProvider.HelpNamespace = helpFile;
			ctrlHelpProvider.SetHelpKeyword(formBase, topicName);
			ctrlHelpProvider.SetHelpNavigator(formBase, HelpNavigator.Topic);
            // The SaveLoad control's help button is pointed at the same file and topic as F1 on
            // the form.
            ctrlSaveLoad.HelpUrl = helpFile;
            ctrlSaveLoad.HelpKeyword = topicName;
		}

        /// <summary>
        /// Sets the help file topic based on the help file name
        /// </summary>
        /// <param name="formBase"> Tekla form base</param>
        /// <param name="ctrlHelpProvider">Help provider</param>
        /// <param name="helpFileName">Name of the help file</param>
        /// <param name="topicName">Topic name</param>
        public static void SetHelpFileTopic(System.Windows.Forms.Form formBase, HelpProvider ctrlHelpProvider, string helpFileName, string topicName)
        {
            // Same linking as the overload above, for forms without a SaveLoad control.
            string programPath = "";
            TeklaStructuresSettings.GetAdvancedOption("XS_DIR", ref programPath);
            string helpFile = System.IO.Path.Combine(programPath, "nt\\help\\enu\\", helpFileName);
            ctrlHelpProvider.HelpNamespace = helpFile;
            ctrlHelpProvider.SetHelpKeyword(formBase, topicName);
            ctrlHelpProvider.SetHelpNavigator(formBase, HelpNavigator.Topic);
        }
    }
}
