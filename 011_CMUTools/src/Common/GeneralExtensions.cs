using System;
using System.ComponentModel;
using Tekla.Structures;
using TeklaUsa.Usage;

namespace CMUTools.Common
{
  /// <summary>
  /// These functions assume you are coding a plugin to tekla.
  /// The name of the plugin is passed when tracking is started.
  /// </summary>
  public class GeneralExtensions
  {
    /// <summary>
    /// Returns at once; the work runs on a thread-pool thread. No completion handler reads the
    /// result, so exceptions never reach the caller.
    /// </summary>
    public static void StartTracking(string pluginName)
    {
      var worker = new BackgroundWorker();
      worker.DoWork += delegate(object o, DoWorkEventArgs e)
      {
        var xs_user_settings = TeklaStructures.Environment[@"XS_USER_SETTINGS_DIRECTORY"];
        var language = TeklaStructures.Environment.Language;
        var toolVersion = TeklaStructuresInfo.GetCurrentProgramVersion();
        Tracking.StartTracking(xs_user_settings, language, pluginName, toolVersion);
      };
      worker.RunWorkerAsync();
    }

    public static void StopTracking()
    {
      var worker = new BackgroundWorker();
      worker.DoWork += delegate(object o, DoWorkEventArgs e)
      {
        // Skips stopping when tracking never started.
        if (Tracking.IsTracking)
        {
          Tracking.StopTracking();
        }
      };
      worker.RunWorkerAsync();
    }
  }
}
