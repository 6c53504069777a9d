using System.Collections.Generic;
using System.Windows.Forms;


namespace NeutralFileIO.Tools
{
    /// <summary>
    /// This class is used to handle all the messages that need to be displayed to the 
    /// user. If messags are issued inside the CIS component then there is a limit to the 
    /// number of messages that can be buffered (and hence out of date). To get around this
    /// a StreamWriter performs direct IO with the massge file which is then read on the 
    /// Tekla interface.
    /// It is not possible to register a delegate for events between TEst or other Application
    /// in a dll (Or it cannot be passed to a .dll). As a result we use this class for 
    /// owner driven events. The Tekla application subscribes to events here and those events
    /// are issued.
    /// </summary>
    public class MessageHandler
    {
        #region Class Properties --------------------------------------------------

        /// <summary>
        /// Raised by DisplayMessage and UpdateProgress. It stays null until the host subscribes, so
        /// every raise checks for null first.
        /// </summary>
        public static event VoidString OnShowMessage;                   //Register for event notification to display a message
        /// <summary>
        /// Handlers receive the total step count first and the steps done so far second.
        /// </summary>
        public static event VoidintInt OnStepProgress;                  //Register for an event to show the progress bar

        /// <summary>
        /// The total number of steps needed to complete the whole operation
        /// </summary>
        public static int TotalProgressBarSteps { get; set; }

        /// <summary>
        /// Used to provide localize functionality to message handling between dll and application. 
        /// As both must share the same object. While this is horrible as it is needed everywhere in 
        /// Orion a quick fix is to reference it here and when the main application also references 
        /// it as public static our Orion application names are looked up in the first Dictionary 
        /// first.
        /// </summary>
        public static Tekla.Structures.Dialog.Localization Localization { get; set; }

        #endregion

        #region Class Methods ------------------------------------------------    

        /// <summary>
        /// Runs before any member is first used, so TotalProgressBarSteps starts at 100 and
        /// Localization is never null unless a caller assigns null.
        /// </summary>
        static MessageHandler()
        {
            TotalProgressBarSteps = 100;
            Localization = new Tekla.Structures.Dialog.Localization();
        }

        /// <summary>
        /// Only message string
        /// </summary>
        public static void DisplayMessage(string message)
        {
            // With no subscriber the message is dropped without error.
            if (OnShowMessage != null)
            {
                OnShowMessage(message);
            }
        }

        /// <summary>
        /// Text plus blue bar with total steps and steps done so far
        /// </summary>
        public static void UpdateProgress(string message, int numSteps)
        {

            // The text is raised before the progress step, so the host can show the message before
            // the bar moves.
            if (OnShowMessage != null)
            {
                OnShowMessage(message);
            }

            if (OnStepProgress != null)
            {
                OnStepProgress(TotalProgressBarSteps, numSteps);
            }
        }

        /// <summary>
        /// Moves the bar without sending any text; the total passed is always the current
        /// TotalProgressBarSteps.
        /// </summary>
        public static void StepProgress(int numSteps)
        {
            if (OnStepProgress != null)
            {
                OnStepProgress(TotalProgressBarSteps, numSteps);
            }
        }

        #endregion
    }
}
