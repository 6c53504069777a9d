/*
 * A static event hub through which any part of the program can signal the UI: start or stop
 * progress, hide or show the main window, or post a status message. Each Send method raises its
 * event with a null sender and the given argument. It does nothing when no handler is subscribed.
 */
using System;
using BraceDimensions.Tools;

namespace BraceDimensions.ViewModel
{
    public static class GeneralEvents
    {
        public static event EventHandler<StringArg> StartProgressBar;
        public static void SendStartProgressBar(StringArg arg)
        {
            if (StartProgressBar != null)
                StartProgressBar(null, arg);
        }

        public static event EventHandler<StringArg> StopProgressBar;
        public static void SendStopProgressBar(StringArg arg)
        {
            if (StopProgressBar != null)
                StopProgressBar(null, arg);
        }

        public static event EventHandler<StringArg> HideForm;
        public static void SendHideForm(StringArg arg)
        {
            if (HideForm != null)
                HideForm(null, arg);
        }

        public static event EventHandler<StringArg> ShowForm;
        public static void SendShowForm(StringArg arg)
        {
            if (ShowForm != null)
                ShowForm(null, arg);
        }

        public static event EventHandler<StringArg> NewStatusMessage;
        public static void SendNewStatusMessage(StringArg message)
        {
            if (NewStatusMessage != null)
                NewStatusMessage(null, message);
        }

    }
}
