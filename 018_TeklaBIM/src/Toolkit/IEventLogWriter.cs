namespace Tekla.BIM.Toolkit
{
	/// <summary>
	/// Receives the errors that the toolkit logs instead of throwing.
	/// </summary>
	public interface IEventLogWriter
	{
		/// <summary>
		/// Writes one formatted line.
		/// </summary>
		/// <param name="sender">The object that logs, or null.</param>
		/// <param name="format">A composite format string.</param>
		/// <param name="args">The values of the format items.</param>
		void WriteLine(object sender, string format, params object[] args);
	}
}
