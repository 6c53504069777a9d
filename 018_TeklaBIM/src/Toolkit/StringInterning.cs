using System;
using System.Collections.Generic;

namespace Tekla.BIM.Toolkit
{
	/// <summary>
	/// String interning implementation via hash table
	/// </summary>
	public class StringInterning
	{
		private readonly Dictionary<string, string> strings = new Dictionary<string, string>();

		/// <summary>
		/// Gets the count.
		/// </summary>
		/// <value>
		/// The count.
		/// </value>
		internal int Count
		{
			get
			{
				return this.strings.Count;
			}
		}

		/// <summary>
		/// Interns (as in string pool) the given string
		/// </summary>
		/// <param name="stringToIntern">String to intern</param>
		/// <returns>The pooled instance equal to the given string.</returns>
		public string Intern(string stringToIntern)
		{
			if (stringToIntern == null)
			{
				throw new ArgumentNullException();
			}

			string result;
			// The first instance stored for a given text is returned to every later caller, so
			// equal strings share one reference.
			if (this.strings.TryGetValue(stringToIntern, out result))
			{
				return result;
			}

			// Key and value are the same instance, so the lookup above hands back this exact
			// object.
			this.strings.Add(stringToIntern, stringToIntern);
			return stringToIntern;
		}

		/// <summary>
		/// Clears the container
		/// </summary>
		public void Clear()
		{
			// Strings returned earlier stay valid. After clearing, equal text gets a new pooled
			// instance instead of the old one.
			this.strings.Clear();
		}
	}
}
