using System;
using System.Collections.Generic;
using System.Linq;
using Tekla.BIM.Toolkit;

namespace Tekla.BIM.Formatting
{
	/// <summary>
	/// TimeSpan formatting class.
	/// </summary>
	public sealed class TimeSpanFormatter : Formatter<TimeSpan>
	{
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="TimeSpanFormatter"/> class.
		/// </summary>
		public TimeSpanFormatter()
			: this(null, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TimeSpanFormatter"/> class.
		/// </summary>
		/// <param name="formatString">The format string. First line in Microsoft Help if you need reference.</param>
		/// <param name="formatProvider">The format provider.</param>
		public TimeSpanFormatter(string formatString, IFormatProvider formatProvider)
			: base(formatString, formatProvider)
		{
		}
		#endregion

		#region Static Properties
		/// <summary>
		/// Name prefix.
		/// </summary>
		public static readonly string NamePrefix = "TimeSpanFormatter.";

		/// <summary>
		/// Default instance.
		/// </summary>
		public static readonly TimeSpanFormatter Default = new TimeSpanFormatter();
		#endregion

		#region Static Methods
		/// <summary>
		/// Reads settings.
		/// </summary>
		/// <param name="settings">Settings.</param>
		/// <returns>
		/// Time span formatters dictionary.
		/// </returns>
		/// <exception cref="System.ArgumentNullException">settings</exception>
		public static IDictionary<string, TimeSpanFormatter> ReadSettings(IDictionary<string, string> settings)
		{
			if (settings == null)
			{
				throw new ArgumentNullException("settings");
			}

			// The prefix is put back in front of each name so the readers look only at the keys of
			// that one formatter. For example, the name "Short" is read under
			// "TimeSpanFormatter.Short".
			var formatters =
				from formatterName in ReadFormatterNames(NamePrefix, settings)
				let nameWithPrefix = NamePrefix + formatterName
				select new
				{
					name = formatterName,
					formatter = new TimeSpanFormatter(
						ReadFormatString(nameWithPrefix, settings),
						ReadFormatProvider(nameWithPrefix, settings))
				};
			// Keys of the result are the bare names without the prefix. Duplicate names make
			// ToDictionary throw ArgumentException.
			return formatters.ToDictionary(e => e.name, e => e.formatter);
		}

		/// <summary>
		/// Writes settings.
		/// </summary>
		/// <param name="formatters">Formatters.</param>
		/// <param name="settings">Settings.</param>
		public static void WriteSettings(IDictionary<string, TimeSpanFormatter> formatters, IDictionary<string, string> settings)
		{
			if (formatters == null)
			{
				throw new ArgumentNullException("formatters");
			}
			if (settings == null)
			{
				throw new ArgumentNullException("settings");
			}

			// Writes use the same prefixed name that ReadSettings builds. A time span has no unit,
			// so only the format string and the provider are stored.
			formatters.ForEach(
				(string name, TimeSpanFormatter formatter) =>
				{
					var nameWithPrefix = NamePrefix + name;
					formatter.WriteFormatString(nameWithPrefix, settings);
					formatter.WriteFormatProvider(nameWithPrefix, settings);
				});
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Returns a System.String that represents the specified TimeSpan, using the formatting settings.
		/// </summary>
		/// <param name="value">TimeSpan.</param>
		/// <returns>
		/// A System.String that represents the specified TimeSpan, using the formatting settings.
		/// </returns>
		public override string ToString(TimeSpan value)
		{
			// A null format string makes TimeSpan use its constant "c" format, such as
			// "1.02:03:04".
			return value.ToString(FormatString, FormatProvider);
		}

		/// <summary>
		/// Converts a string to its TimeSpan equivalent.
		/// A return value indicates whether the conversion succeeded or failed.
		/// </summary>
		/// <param name="text">Text.</param>
		/// <param name="value">When this method returns, contains the TimeSpan equivalent of text if the conversion succeeded,
		/// or Zero if the conversion failed. This parameter is passed uninitialized; any value originally supplied
		/// in result will be overwritten.</param>
		/// <returns>
		/// true if text was converted successfully; otherwise, false.
		/// </returns>
		public override bool TryParse(string text, out TimeSpan value)
		{
			// With no format string, any text TimeSpan.TryParse accepts for the provider is taken.
			// With one, the text must match it exactly. Null text is parsed as an empty string,
			// which fails and leaves value at TimeSpan.Zero instead of throwing.
			if (FormatString == null)
			{
				return TimeSpan.TryParse(text ?? string.Empty, FormatProvider, out value);
			}
			else
			{
				return TimeSpan.TryParseExact(text ?? string.Empty, FormatString, FormatProvider, out value);
			}
		}
		#endregion
	}
}
