/*
 * Reports processing steps to a progress window and to the debug log. The progress window, the
 * running progress value and the default window location are static, so every Tracker, including
 * Instance, drives the same window. The first Track call creates and shows the window.
 * SetTotalObjectsNumber and Init reset the progress only once that window exists, and
 * ProcessComplete marks it done.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using BravoLia.TsIsmCore.View;
using log4net;


namespace BravoLia.TsIsmCore.Util.Tracker
{
    public class Tracker
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof (Tracker));
        private static Tracker theTracker = null;
        private static ProgressSyncView progressSyncView = null;
        private static int progressCurrentValue = 0;

        /// <summary>
        /// Location used when the window is created; setting DefaultLocation also passes the value
        /// to a window that is already open.
        /// </summary>
        private static Point defaultLocation = new Point();
        
        public static Tracker Instance
        {
            get
            {
                if (theTracker == null)
                {
                    theTracker = new Tracker();
                }
                return theTracker;
            }
        }

        public static Point DefaultLocation
        {
            get { return defaultLocation; }
            set
            {
                defaultLocation = value;
                if (progressSyncView != null)
                {
                    progressSyncView.setDefaultLocation(defaultLocation);
                }
            }
        }

        public void Track(string step)
        {
            Track(step, 0);
        }

        public void Track(string step, int progressWeight)
        {
            Track(step, progressWeight, -1);
        }

        public void Track(string step, int progressWeight, int numberOfObjects)
        {
            Logger.Debug("************************************************** TRACKER Track " + step);
            string message = step;
            // -1 means no object count, so the message is the step alone; otherwise step "Export"
            // with 12 objects reads "Export. 12 " followed by TrackInfo's postfix and a period.
            if (numberOfObjects != -1)
            {
                message += ". " + numberOfObjects + " " + TrackInfo.StepPostfixForProcessedObjects + ".";
            }
            if (progressSyncView == null)
            {
                CreateProgressSyncView();
            }
            // Weights accumulate across calls until the next reset: weights 10 and then 5 leave
            // the progress at 15, whatever maximum SetTotalObjectsNumber set.
            if (progressSyncView != null)
            {
                progressCurrentValue = progressCurrentValue + progressWeight;
                progressSyncView.logAdd(message);
                progressSyncView.setProgressCurrent(progressCurrentValue);
            }
        }

        public void Init()
        {
            SetTotalObjectsNumber(1);
        }
        public void ProcessComplete()
        {
            Logger.Debug("************************************************** TRACKER ProcessComplete");
            if (progressSyncView != null)
            {
                progressSyncView.setProgressComplete();
            }
        }

        public void SetTotalObjectsNumber(int progressMaximum)
        {
            Logger.Debug("************************************************** TRACKER setTotalObjectsNumber");
            // Before the first Track call there is no window, so this call neither resets the
            // value nor sets the maximum.
            if (progressSyncView != null)
            {
                progressCurrentValue = 0;
                progressSyncView.Init(progressMaximum);
            }
        }

        private void CreateProgressSyncView()
        {
            // The window is shown on the calling thread (the main window's), whose message loop
            // serves it once the processing hands the thread back: Mono's X11 driver reads the
            // events of every window on whichever thread pumps, so a second UI thread races the
            // first and ends the program.
            CreateProgressWindowAndShow(defaultLocation);
        }

        private void CreateProgressWindowAndShow(Object data)
        {
            progressSyncView = new ProgressSyncView((Point)data);
            progressSyncView.Show();

        }
    }
}
