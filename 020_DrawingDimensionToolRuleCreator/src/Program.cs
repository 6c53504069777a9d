using System;
using System.Windows.Forms;

namespace DrawingDimensionTool_RuleCreator
{
    static class Program
    {
        /// <summary>
        /// Starts the rule editor. The optional argument is the name of the rule to edit (the
        /// dimensioning tool passes it quoted); without it a new rule is created.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            string ruleName = args.Length > 0 ? args[0].Trim('"') : "";
            MainForm mainForm = new MainForm(ruleName);
            if (mainForm.Initialize())
            {
                Application.Run(mainForm);
            }
        }
    }
}
