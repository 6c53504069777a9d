/*
 * Exposes two entry points, each registered under a method name, that turn a link name into a
 * NeutralFileIOType and show an export or import form for that type. Each form is built on the
 * first successful call and kept in a static field. Later calls reuse that form and change its
 * type only when the type differs. A name that does not match returns 0 and shows nothing; a match
 * returns 1.
 */
using System;
using Tekla.Structures.Plugins;
using NeutralFileIO.NeutralFileExport;
using NeutralFileIO.NeutralFileImport;
using NeutralFileIO.Data.Enums;

namespace NeutralFileIO
{
	public class PluginMethods
	{
		/// <summary>
		/// Shared by every Export call for as long as the class is loaded, so settings left on the
		/// form carry over to the next call.
		/// </summary>
		private static ExportForm exportForm;
		private static ImportForm importForm;

		[Tekla.Technology.Akit.MethodAttribute("NeutralFileIO.Export")]
		public static int Export(string linkName)
		{
			NeutralFileIOType linkType;
			if (GetLinkTypeFromString(linkName, out linkType))
			{
				// Only the first call builds the form; later calls switch its type just when a
				// different link is requested, and otherwise show it as it was.
				if (null == exportForm)
					exportForm = new ExportForm(linkType, true);
				else if (exportForm.ExportSettings.FileIOType != linkType)
					exportForm.SetExportType(linkType);

				exportForm.ShowHideForm(true);
				return 1;
			}
			return 0;
		}

		[Tekla.Technology.Akit.MethodAttribute("NeutralFileIO.Import")]
		public static int Import(string linkName)
		{
			NeutralFileIOType linkType;
			if (GetLinkTypeFromString(linkName, out linkType))
			{
				// Same reuse rule as the export form: build once, and after that only update the
				// import type when it changes.
				if (null == importForm)
					importForm = new ImportForm(linkType, true);
				else if (importForm.ImportType != linkType)
					importForm.SetImportType(linkType);

				importForm.ShowHideForm(true);
				return 1;
			}
			return 0;
		}

		private static bool GetLinkTypeFromString(string linkName, out NeutralFileIOType linkType)
		{
			bool success = false;
			linkType = NeutralFileIOType.NotSet;
			// IsDefined compares names case-sensitively, so only exact member names reach the
			// case-insensitive TryParse; a null name makes IsDefined throw.
			if (Enum.IsDefined(typeof(NeutralFileIOType), linkName))
			{
				if (Enum.TryParse(linkName, true, out linkType))
				{
					success = true;
				}
			}
			return success;
		}
	}
}
