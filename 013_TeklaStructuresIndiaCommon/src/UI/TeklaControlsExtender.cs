using System.Drawing;
using System.Windows.Forms;

namespace Tekla.Structures.India.Common.UI
{
    /// <summary>
    /// The common look of the extensions' forms.
    /// </summary>
    public static class TeklaControlsExtender
    {
        /// <summary>
        /// Gives the form the extensions' icon, shipped in this library's resources.
        /// </summary>
        public static void SetTeklaExtensionIcon(Form form)
        {
            using (System.IO.Stream stream = typeof(TeklaControlsExtender).Assembly.GetManifestResourceStream("Tekla.Structures.India.Common.TeklaExtension.ico"))
            {
                form.Icon = new Icon(stream);
            }
        }
    }
}
