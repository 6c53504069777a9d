using System;
using System.Windows.Forms;

namespace Clip
{
    static class Program
    {
        /// <summary>
        /// Reads the environment (MainForm's texts come from Env.Localization), connects to the
        /// running model and shows the clip palette.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Env.GetEnvInformation();
            if (!Tekla.Structures.TeklaStructures.Connect())
                return;
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }
    }
}
