using System;
using System.Drawing;
using System.Windows.Forms;

namespace Veltefen.Tracker
{
    /// <summary>
    /// The window a sync's REACHOUT section opens: features[0] is "2" (show), then the title and the
    /// message.
    /// </summary>
    static class ReachOut
    {
        static Form window;

        internal static bool WindowOpened { get; private set; }

        internal static void LoadReachOutWindow(object features)
        {
            string[] parts = (string[])features;
            try
            {
                window = new Form();
                window.Text = parts.Length > 1 ? parts[1] : "";
                window.ClientSize = new Size(400, 160);
                window.StartPosition = FormStartPosition.CenterScreen;
                Label message = new Label();
                message.Text = parts.Length > 2 ? parts[2] : "";
                message.Dock = DockStyle.Fill;
                window.Controls.Add(message);
                WindowOpened = true;
                Application.Run(window);
            }
            catch (Exception ex)
            {
                FileHandler.LogError("ReachOut", ex.Message);
            }
            finally
            {
                WindowOpened = false;
                window = null;
            }
        }

        internal static void CloseWindow()
        {
            Form open = window;
            if (open != null && open.IsHandleCreated)
                open.BeginInvoke(new Action(open.Close));
        }
    }
}
