namespace PlateBeamConverter
{
  using System.Collections.Generic;
  using System.IO;
  using System.Resources;
  using System.Windows.Forms;
  using Tekla.Structures.Model;

  /// <summary>
  /// Describes a Utility, probably a static utility class with a few generic methods.
  /// </summary>
  public class Utility
  {
    //The application name
    private const string ApplicationName = "PlateBeamConverter";

    /// <summary>
    /// Property to store the name of the report file with dialog input check messages
    /// </summary>
    public static string ReportName
    {
      get
      {
        return reportName;
      }

      private set
      {
        reportName = value;
      }
    }

    /// <summary>
    /// Property to store dialog input check messages in a list
    /// </summary>
    public static List<string> MessageList
    {
      get
      {
        return messageList;
      }

      set
      {
        messageList = value;
      }
    }

    /// <summary>
    /// Starts empty. The setter may replace it with null, which CreateErrorReport treats as nothing
    /// to report.
    /// </summary>
    private static List<string> messageList = new List<string>();
    private static string reportName = string.Empty;

    /// <summary>
    /// Method that takes the list with dialog input check messages and save it into an external text file in the Tekla model folder
    /// </summary>
    /// <returns>The name of the text file with the list of dialog input check messages</returns>
    public static bool CreateErrorReport()
    {
      bool reportCreated = false;

      // With no messages, no file is touched and false is returned.
      if (MessageList != null && MessageList.Count > 0)
      {
        try
        {
          // Set before the write, so after a failed write this still holds the attempted path.
          ReportName = PlateBeamConverterTools.WorkingModel.GetInfo().ModelPath + "\\" + ApplicationName + "_ErrorReport.txt";
          // An existing report at this path is overwritten, not appended to.
          StreamWriter w = new StreamWriter(ReportName);
          w.WriteLine(ApplicationName + ":");
          w.WriteLine();
          foreach (string errorMessage in MessageList)
          {
            w.WriteLine(errorMessage);
          }

          w.Flush();
          w.Close();

          // Reached only after the writer is closed. Any exception above leaves the result false.
          reportCreated = true;
        }
        catch
        {
        }
      }

      return reportCreated;
    }
  }
}
