namespace BraceDimensions.Tools
{
    using System;
    using System.Diagnostics;
    using System.IO;

    /// <summary>
    /// Trace listener writing the application log to %AppData%\&lt;App&gt;\&lt;App&gt;_log.txt, App being the running
    /// program. Every line written is also raised through WriteLineOccured, which the status bar shows. The last one
    /// created is Instance.
    /// </summary>
    public class LogListener : TraceListener
    {
        private static LogListener _instance;
        private StreamWriter _writer;

        public LogListener()
        {
            var appName = (System.Reflection.Assembly.GetEntryAssembly() ?? typeof(LogListener).Assembly).GetName().Name;
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), appName);
            Directory.CreateDirectory(folder);
            LogFile = Path.Combine(folder, appName + "_log.txt");
            _writer = new StreamWriter(LogFile, true) { AutoFlush = true };
            _instance = this;
        }

        public static LogListener Instance
        {
            get { return _instance ?? new LogListener(); }
        }

        public string LogFile { get; private set; }

        public event EventHandler<StringArg> WriteLineOccured;

        public override void Write(string message)
        {
            if (_writer != null) _writer.Write(message);
        }

        public override void WriteLine(string message)
        {
            if (_writer != null) _writer.WriteLine(message);
            if (WriteLineOccured != null) WriteLineOccured(this, new StringArg(message));
        }

        public void CloseLog()
        {
            if (_writer == null) return;
            _writer.Close();
            _writer = null;
        }

        /// <summary>
        /// Opens the log file in the program the system associates with it.
        /// </summary>
        public void OpenFileInSeperateProcess()
        {
            Process.Start(LogFile);
        }
    }
}
