/*
 * Holds the fixed label texts that the About dialog, the bug report subject and the generated
 * references file put in front of each value, plus a translation helper.
 */
using BraceDimensions.Tools;

namespace BraceDimensions.View {

	public static class AppStrings {

		/// <summary>
		/// Each prefix ends in two spaces to set the following value apart; PrefixAbout has one and
		/// PrefixReferences none.
		/// </summary>
		public const string PrefixAppName = "Extension Name:  ";
		public const string PrefixLastBuild = "Last Build:  ";
		public const string PrefixTSVersion = "Tekla Structures Version:  ";
		public const string PrefixTSLicense = "Tekla Structures License:  ";
		public const string PrefixTSConfig = "Tekla Configuration:  ";
		public const string PrefixLanguage = "Language:  ";
		public const string PrefixAsmVersion = "Extension Version:  ";
		public const string PrefixAsmName = "Extension Internal Name:  ";
		public const string PrefixProdName = "Extension Name:  ";
		public const string PrefixCopyright = "Copyright:  ";
		public const string PrefixCompanyName = "Company:  ";
		public const string PrefixAutoBugReport = "Extension Bug Report:  ";
		public const string PrefixTime = "Time:  ";
		public const string PrefixAppInfo = "Extension Info:  ";
		public const string PrefixComments = "Add Comments Here:  ";
		public const string PrefixAbout = "About: ";
		public const string PrefixReferences = "Referenced Assemblies:";
		public const string ContactInfo = "Contact Information: Extension Support";
		public const string CompanyName = "Brimeto Solutions USA Inc.";
		public const string EmailDefaultText = "Application log and references list attached (text files)";

		/// <summary>
		/// Passes the text to TxLocalization.GetTranslated and returns its result unchanged.
		/// </summary>
		public static string GetLocalized( string rawText ) {
			return TxLocalization.GetTranslated( rawText );
		}

	}

}
