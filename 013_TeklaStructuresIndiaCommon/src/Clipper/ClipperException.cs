using System;

namespace Clipper
{
	internal class ClipperException : Exception
	{
		private string m_description;

		/// <summary>
		/// Construction echoes the description to the console, then always throws a plain Exception
		/// carrying it.
		/// </summary>
		public ClipperException(string description)
		{
			m_description = description;
			Console.WriteLine(m_description);
			throw new Exception(m_description);
		}
	} //end ClipperException
}
