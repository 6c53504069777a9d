namespace BraceDimensions.Tools
{
    using System;

    /// <summary>
    /// Event data carrying one line of text (a log line or a status message).
    /// </summary>
    public class StringArg : EventArgs
    {
        public StringArg(string stringValue)
        {
            StringValue = stringValue;
        }

        public string StringValue { get; private set; }
    }
}
