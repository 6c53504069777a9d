using System;

namespace Clipper
{
	internal class ClipperException : Exception
	{
		private string m_description;

		/// <summary>
		/// Construction stores the description and passes it on as the exception message.
		/// </summary>
		public ClipperException(string description) : base(description)
		{
			m_description = description;
		}
	} //end ClipperException
}
