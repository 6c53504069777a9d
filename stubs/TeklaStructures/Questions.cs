// Stand-in for the host program (see stubs/README.md): the user's answers to the message boxes a
// plug-in shows while it asks for input. Each box takes the next picks.txt line, "answer yes" or
// "answer no" (any DialogResult name); with no answer left, or a pick of another kind, the user
// closes the box (Cancel) and the input is interrupted as a picker's would be.
using System;
using System.Linq;
using System.Windows.Forms;
using Tekla.Structures;

namespace TeklaStructures
{
    public static class Questions
    {
        /// <summary>Runs ask (the plug-in's DefineInput), answering the message boxes it shows.</summary>
        public static T Answer<T>(Func<T> ask)
        {
            // With no display no message box can show: nothing to answer.
            if (Environment.GetEnvironmentVariable("DISPLAY") == null) return ask();
            Exception interrupt = null;
            var timer = new Timer { Interval = 20 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                if (box == null) return;
                try
                {
                    string line = ModelFolder.NextPick();
                    if (!line.StartsWith("answer ", StringComparison.OrdinalIgnoreCase))
                        throw new ApplicationException("User interrupt: the next pick is '" + line + "', not answer");
                    box.DialogResult = (DialogResult)Enum.Parse(typeof(DialogResult), line.Substring(7).Trim(), true);
                }
                catch (Exception x)
                {
                    interrupt = interrupt ?? x;
                    box.DialogResult = DialogResult.Cancel;
                }
            };
            timer.Start();
            try
            {
                T result = ask();
                if (interrupt != null) throw interrupt;
                return result;
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
        }
    }
}
