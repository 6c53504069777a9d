// Stand-in for the host API (see stubs/README.md): the dialog of an application. InitializeForm
// loads the saved standard values (attributes/<form class>.standard in the model folder), if any.
using System.IO;

namespace Tekla.Structures.Dialog
{
    public class ApplicationFormBase : FormBase
    {
        public void InitializeForm()
        {
            string file = ModelFolder.AttributesFolder == null ? null : Path.Combine(ModelFolder.AttributesFolder, AttributeFileName + ".standard");
            if (file != null && File.Exists(file)) LoadValues(file);
        }
    }
}
