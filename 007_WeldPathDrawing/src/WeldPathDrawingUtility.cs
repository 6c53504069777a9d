namespace WeldPathDrawing
{
	using System;
	using System.Collections.Generic;
	using System.IO;

	/// <summary>
	/// Holds the messages collected during a run and writes them to one report file in the model
	/// folder.
	/// </summary>
	public static class WeldPathDrawingUtility
	{
		/// <summary>
		/// The application name, in the report's file name and first line.
		/// </summary>
		private const string ApplicationName = "WeldPathDrawing";

		/// <summary>
		/// The messages of the run: localization keys, weld ids and exception texts.
		/// </summary>
		public static List<string> ErrorMessageList = new List<string>();

		/// <summary>
		/// The path of the last report written.
		/// </summary>
		public static string ErrorReportName = string.Empty;

		/// <summary>
		/// Writes the messages, translated, to the report file when there are any.
		/// </summary>
		/// <returns>
		/// True when the report was written.
		/// </returns>
		public static bool CreateErrorReport()
		{
			bool result = false;
			if (ErrorMessageList != null && ErrorMessageList.Count > 0)
			{
				try
				{
					ErrorReportName = Path.Combine(new Tekla.Structures.Model.Model().GetInfo().ModelPath, ApplicationName + "_ErrorReport.txt");
					using (StreamWriter reportFile = new StreamWriter(ErrorReportName))
					{
						reportFile.WriteLine(ApplicationName + ":");
						reportFile.WriteLine();
						foreach (string message in ErrorMessageList)
						{
							reportFile.WriteLine(Tekla.Structures.TeklaStructures.Environment.Localization.GetText(message));
						}
					}

					result = true;
				}
				catch (Exception)
				{
				}
			}

			return result;
		}
	}
}
