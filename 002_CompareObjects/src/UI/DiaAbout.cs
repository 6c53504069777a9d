namespace CompareObjects.UI
{
    using System.Windows.Forms;
    using CompareObjects.Tools;
    using Tekla.Structures;

    /// <summary>
    /// The about box: the program's name, version and build time, the host's version and
    /// configuration, and a link to the bug report.
    /// </summary>
    public class DiaAbout : Form
    {
        public DiaAbout()
        {
            Text = "About " + ApplicationInfo.ApplicationName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(360, 150);
            MaximizeBox = false;
            MinimizeBox = false;

            var info = new Label
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(10),
                Text = ApplicationInfo.ApplicationName + " " + ApplicationInfo.AssemblyVersion + "\n"
                    + "Built: " + ApplicationInfo.RetrieveLinkerTimestamp().ToString("d/M/yyyy HH:mm") + "\n"
                    + "Tekla Structures version: " + TeklaStructuresInfo.GetCurrentProgramVersion() + "\n"
                    + "Configuration: " + ModuleManager.Configuration
            };
            var bugReport = new Button { Name = "btn_BugReport", Text = "Report a bug...", Dock = DockStyle.Bottom };
            bugReport.Click += (sender, e) => new DiaBugReport().ShowDialog(this);
            Controls.Add(info);
            Controls.Add(bugReport);
        }
    }
}
