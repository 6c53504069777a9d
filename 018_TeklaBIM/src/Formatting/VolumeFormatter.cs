using System;
using System.Collections.Generic;
using System.Linq;
using Tekla.BIM.Quantities;
using Tekla.BIM.Toolkit;

namespace Tekla.BIM.Formatting
{
	/// <summary>
	/// Volume formatting class.
	/// </summary>
	public sealed class VolumeFormatter : QuantityFormatter<Volume, VolumeUnit>
	{
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="VolumeFormatter"/> class.
		/// </summary>
		public VolumeFormatter()
			: this(VolumeUnit.CubicMillimeter, null, null, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="VolumeFormatter"/> class.
		/// </summary>
		/// <param name="unit">Volume unit.</param>
		/// <param name="formatString">The format string. First line in Microsoft Help if you need reference.</param>
		/// <param name="formatProvider">The format provider.</param>
		/// <param name="symbols">Volume unit symbols.</param>
		public VolumeFormatter(
			VolumeUnit unit,
			string formatString,
			IFormatProvider formatProvider,
			QuantityUnitSymbols symbols)
			: base(unit, formatString, formatProvider, symbols)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="VolumeFormatter"/> class.
		/// </summary>
		/// <param name="unit">Volume unit.</param>
		/// <param name="formatUnit">Volume unit used when formatting values.</param>
		/// <param name="formatString">The format string. First line in Microsoft Help if you need reference.</param>
		/// <param name="formatProvider">The format provider.</param>
		/// <param name="symbols">Volume unit symbols.</param>
		public VolumeFormatter(
			VolumeUnit unit,
			VolumeUnit formatUnit,
			string formatString,
			IFormatProvider formatProvider,
			QuantityUnitSymbols symbols)
			: base(unit, formatUnit, formatString, formatProvider, symbols)
		{
		}
		#endregion

		#region Static Properties
		/// <summary>
		/// Name prefix.
		/// </summary>
		public static readonly string NamePrefix = "VolumeFormatter.";

		/// <summary>
		/// Default instance.
		/// </summary>
		public static readonly VolumeFormatter Default = new VolumeFormatter();
		#endregion

		#region Static Methods
		/// <summary>
		/// Reads settings.
		/// </summary>
		/// <param name="settings">Settings.</param>
		/// <returns>
		/// Volume formatters dictionary.
		/// </returns>
		/// <exception cref="System.ArgumentNullException">settings</exception>
		public static IDictionary<string, VolumeFormatter> ReadSettings(IDictionary<string, string> settings)
		{
			if (settings == null)
			{
				throw new System.ArgumentNullException("settings");
			}

			// Each formatter reads its own prefixed keys, for example "VolumeFormatter.Net".
			// Default's units are passed to the unit readers along with each key. Default.Unit is
			// cubic millimetres.
			var formatters =
				from formatterName in ReadFormatterNames(NamePrefix, settings)
				let nameWithPrefix = NamePrefix + formatterName
				select new
				{
					name = formatterName,
					formatter = new VolumeFormatter(
						ReadUnit(nameWithPrefix, settings, Default.Unit),
						ReadFormatUnit(nameWithPrefix, settings, Default.FormatUnit),
						ReadFormatString(nameWithPrefix, settings),
						ReadFormatProvider(nameWithPrefix, settings),
						ReadSymbols(nameWithPrefix, settings))
				};
			// Keys of the result are the bare names. A name that appears twice makes ToDictionary
			// throw ArgumentException.
			return formatters.ToDictionary(e => e.name, e => e.formatter);
		}

		/// <summary>
		/// Writes settings.
		/// </summary>
		/// <param name="formatters">Formatters.</param>
		/// <param name="settings">Settings.</param>
		public static void WriteSettings(IDictionary<string, VolumeFormatter> formatters, IDictionary<string, string> settings)
		{
			if (formatters == null)
			{
				throw new System.ArgumentNullException("formatters");
			}
			if (settings == null)
			{
				throw new System.ArgumentNullException("settings");
			}

			// Keys are built with the same prefix as in ReadSettings. The same Default units are
			// passed here as on reading, so both directions see matching arguments.
			formatters.ForEach(
				(string name, VolumeFormatter formatter) =>
				{
					var nameWithPrefix = NamePrefix + name;
					formatter.WriteFormatString(nameWithPrefix, settings);
					formatter.WriteFormatProvider(nameWithPrefix, settings);
					formatter.WriteUnit(nameWithPrefix, settings, Default.Unit);
					formatter.WriteFormatUnit(nameWithPrefix, settings, Default.FormatUnit);
					formatter.WriteSymbols(nameWithPrefix, settings);
				});
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Returns a System.String that represents the specified Volume, using the formatting settings.
		/// </summary>
		/// <param name="value">Volume value.</param>
		/// <returns>
		/// A System.String that represents the specified Volume, using the formatting settings.
		/// </returns>
		public override string ToString(Volume value)
		{
			// Output uses FormatUnit, while TryParse uses Unit. When the two differ, text produced
			// here is not read back through the unit it was written in.
			return value.ToString(FormatUnit, FormatString, FormatProvider, Symbols);
		}

		/// <summary>
		/// Converts a string to its Volume equivalent.
		/// A return value indicates whether the conversion succeeded or failed.
		/// </summary>
		/// <param name="text">The string to parse.</param>
		/// <param name="value">When this method returns, contains the Volume equivalent of text if the conversion succeeded,
		/// or Zero if the conversion failed.</param>
		/// <returns>
		/// true if text was converted successfully; otherwise, false.
		/// </returns>
		public override bool TryParse(string text, out Volume value)
		{
			// Null text becomes an empty string, so parsing fails instead of throwing. The decimal
			// separator is substituted before Volume.TryParse sees the text, and Unit, not
			// FormatUnit, is passed to it.
			return Volume.TryParse(SubstituteDecimalSeparator(text ?? string.Empty), out value, Unit, FormatProvider, Symbols);
		}
		#endregion
	}
}
