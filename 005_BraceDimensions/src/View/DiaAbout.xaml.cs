using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Documents;
using System.Windows.Input;
using DevExpress.Xpf.Core;
using Tekla.Structures;

namespace BraceDimensions.View {

	public partial class DiaAbout : DXWindow {

		/// <summary>
		/// The four sections are shown in this order, one paragraph each, by
		/// PopulateDisclaimerInformation.
		/// </summary>
		private const string Sec1 = "LICENSE IN RESPECT OF TEKLA STRUCTURES EXTENSIONS,\u00A0or simply EXTENSIONS (defined herein as “Software”)Extensions are tools which are not part of Tekla Structures product (Copyright (c) 1992-2016\u00A0Brimeto Solutions USA Inc), e.g. extensions may include custom components, Open API applications and macros. By this license Brimeto Solutions Inc (Brimeto) is granting you a right to use, copy, modify, and distribute this Software provided that the restricted warranty and limitation of liability notice below appear in all related copies and documentation.";
		private const string Sec2 = "NO WARRANTIES:THIS SOFTWARE AND ANY RELATED DOCUMENTATION IS PROVIDED \"AS IS.\" ALL EXPRESS AND IMPLIED WARRANTIES AND CONDITIONS ARE DISCLAIMED, INCLUDING, WITHOUT LIMITATION, ANY IMPLIED WARRANTIES AND CONDITIONS OF MERCHANTABILITY, SATISFACTORY QUALITY, FITNESS FOR A PARTICULAR PURPOSE, PROVISION OF SUPPORT SERVICES AND NON-INFRINGEMENT. BRIMETO ASSUMES NO RISK AS TO THE QUALITY AND PERFORMANCE OF THE SOFTWARE. SHOULD THE SOFTWARE PROVE DEFECTIVE IN ANY RESPECT, NOR ANY COST OR LIABILITY FOR SERVICING, REPAIR OR CORRECTION. NO USE OF ANY CODE IS AUTHORIZED HEREUNDER EXCEPT SUBJECT TO THIS DISCLAIMER.";
		private const string Sec3 = "LIMITATION OF LIABILITY:TO THE MAXIMUM EXTENT PERMITTED BY APPLICABLE LAW, IN NO EVENT, SHALL BRIMETO BE LIABLE FOR ANY SPECIAL, INCIDENTAL, INDIRECT, OR CONSEQUENTIAL DAMAGES WHATSOEVER (INCLUDING, WITHOUT LIMITATION, DAMAGES FOR LOSS OF BUSINESS PROFITS, BUSINESS INTERRUPTION, LOSS OF BUSINESS INFORMATION, OR ANY OTHER PECUNIARY LOSS) ARISING OUT OF THE USE OF OR INABILITY TO USE THE SOFTWARE EVEN IF BRIMETO HAS BEEN ADVISED OF THE POSSIBILITY OF SUCH DAMAGES.";
		private const string Sec4 = "INDEMNITY:YOU SHALL BE SOLELY RESPONSIBLE FOR DAMAGES ARISING, DIRECTLY OR INDIRECTLY, OUT OF YOUR UTILIZATION OF RIGHTS UNDER THIS LICENSE. YOU WILL DEFEND, INDEMNIFY AND HOLD HARMLESS BRIMETO FROM AND AGAINST ANY LOSS, LIABILITY, DAMAGES, COSTS OR EXPENSES (INCLUDING THE PAYMENT OF REASONABLE ATTORNEYS FEES) ARISING OUT OF YOUR USE, MODIFICATION, REPRODUCTION AND DISTRIBUTION OF THE SOFWARE OR OUT OF ANY REPRESENTATION OR WARRANTY MADE BY YOU.";

		public DiaAbout() {
			InitializeComponent();
			PopulateTextAboutBoxes();
			PopulateReferencesDataGrid();
			PopulateDisclaimerInformation();
		}

		private void PopulateTextAboutBoxes() {
			// Build time formatted as day/month/year without leading zeros and 24-hour time, the
			// same format the bug report uses.
			LastBuildInfo.Text = AppStrings.PrefixLastBuild + RetrieveLinkerTimestamp().ToString( "d/M/yyyy HH:mm" );
			VersionInfo.Text = AppStrings.PrefixTSVersion + TeklaVersion;
			LicenseInfo.Text = AppStrings.PrefixTSConfig + TeklaConfiguration;
			LanguageInfo.Text = AppStrings.PrefixLanguage + CurrentLanguage;
			ProductNameInfo.Text = AppStrings.PrefixProdName + AssemblyProduct;
			// Shows the identity version and the file version attribute separated by a colon; the
			// file version part is empty when that attribute is absent.
			AssemblyVersionInfo.Text = AppStrings.PrefixAsmVersion + AssemblyVersion + " : " + AssemblyFileVersion;
			CopyrightInfo.Text = AppStrings.PrefixCopyright + AssemblyCopyright;
			CompanyInfo.Text = AppStrings.PrefixCompanyName + AppStrings.CompanyName;
			ContactInfo.Text = AppStrings.ContactInfo;
		}

		private void PopulateReferencesDataGrid() {
			// Uses the entry assembly, the executable that started the process, not necessarily
			// the assembly holding this class.
			Assembly entryAssembly = Assembly.GetEntryAssembly();
			var rListing = new List<AssemblyName>();
			foreach( var rName in entryAssembly.GetReferencedAssemblies() ) {
				rListing.Add( rName );
			}
			ReferenceDataGrid.ItemsSource = rListing;
			// Sorted by Name descending, so names run from Z to A in the grid.
			ReferenceDataGrid.Items.SortDescriptions.Add( new SortDescription( "Name", ListSortDirection.Descending ) );
		}

		private void PopulateDisclaimerInformation() {
			// A new document is built on each call and replaces whatever the box held.
			var flow = new FlowDocument();
			var para1 = new Paragraph();
			var para2 = new Paragraph();
			var para3 = new Paragraph();
			var para4 = new Paragraph();
			para1.Inlines.Add( Sec1 );
			para2.Inlines.Add( Sec2 );
			para3.Inlines.Add( Sec3 );
			para4.Inlines.Add( Sec4 );
			flow.Blocks.Add( para1 );
			flow.Blocks.Add( para2 );
			flow.Blocks.Add( para3 );
			flow.Blocks.Add( para4 );
			LiabilityDisclaimerBox.Document = flow;
		}

		#region Tekla Assembly Info Querying

		public static String TeklaVersion {
			get {
				return TeklaStructuresInfo.GetCurrentProgramVersion();
			}
		}

		public static String TeklaConfiguration {
			get {
				return ModuleManager.Configuration.ToString();
			}
		}

		public static String CurrentLanguage {
			get {
				return Thread.CurrentThread.CurrentCulture.ThreeLetterWindowsLanguageName;
			}
		}

		public static String ApplicationName {
			get {
				return Assembly.GetEntryAssembly().GetName().Name;
			}
		}

		public static String AssemblyTitle {
			get {
				// Falls back to the file name of the code base when there is no title attribute or
				// its title is empty, e.g. a code base ending in /Tool.dll gives Tool.
				object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes( typeof( AssemblyTitleAttribute ), false );
				if( attributes.Length > 0 ) {
					var titleAttribute = (AssemblyTitleAttribute)attributes[ 0 ];
					if( titleAttribute.Title != "" ) {
						return titleAttribute.Title;
					}
				}
				return Path.GetFileNameWithoutExtension( Assembly.GetExecutingAssembly().CodeBase );
			}
		}

		public static String AssemblyVersion {
			get {
				return Assembly.GetExecutingAssembly().GetName().Version.ToString();
			}
		}

		public static String AssemblyFileVersion {
			get {
				var attributes = Assembly.GetExecutingAssembly().GetCustomAttributes( typeof( AssemblyFileVersionAttribute ), false );
				if( attributes.Length == 0 ) {
					return ("");
				}
				var attribute = attributes[ 0 ] as AssemblyFileVersionAttribute;
				if( attribute == null ) {
					return ("");
				}
				return (attribute.Version);
			}
		}

		public static String AssemblyDescription {
			get {
				object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes( typeof( AssemblyDescriptionAttribute ), false );
				if( attributes.Length == 0 ) {
					return "";
				}
				return ((AssemblyDescriptionAttribute)attributes[ 0 ]).Description;
			}
		}

		public static String AssemblyProduct {
			get {
				object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes( typeof( AssemblyProductAttribute ), false );
				if( attributes.Length == 0 ) {
					return "";
				}
				return ((AssemblyProductAttribute)attributes[ 0 ]).Product;
			}
		}

		public static String AssemblyCompany {
			get {
				object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes( typeof( AssemblyCompanyAttribute ), false );
				if( attributes.Length == 0 ) {
					return "";
				}
				return ((AssemblyCompanyAttribute)attributes[ 0 ]).Company;
			}
		}

		public static String AssemblyCopyright {
			get {
				object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes( typeof( AssemblyCopyrightAttribute ), false );
				if( attributes.Length == 0 ) {
					return "";
				}
				return ((AssemblyCopyrightAttribute)attributes[ 0 ]).Copyright;
			}
		}

		/// <summary>
		/// The attribute properties above read ExecutingAssembly, the assembly containing this
		/// code, while ApplicationName and ReferencedAssemblies read the entry assembly.
		/// </summary>
		public static Assembly EntryAssembly {
			get {
				return Assembly.GetEntryAssembly();
			}
		}

		public static Assembly ExecutingAssembly {
			get {
				return Assembly.GetExecutingAssembly();
			}
		}

		// ReSharper disable once RedundantNameQualifier
		public static System.Collections.Generic.List<AssemblyName> ReferencedAssemblies {
			get {
				var assemblies = new System.Collections.Generic.List<AssemblyName>();
				foreach( var name in EntryAssembly.GetReferencedAssemblies() ) {
					assemblies.Add( name );
				}
				return assemblies;
			}
		}

		#endregion

		/// <summary>
		/// Reads the first 2048 bytes of the file. The int at offset 60 is the PE header position
		/// (e_lfanew), and the link time is the 32-bit seconds-since-1970 value 8 bytes after it in
		/// the COFF header. E.g. if offset 60 holds 128, the stamp is read at 136. Both reads need
		/// the header to lie inside the buffer.
		/// </summary>
		public static DateTime RetrieveLinkerTimestamp() {
			const int peHeaderOffset = 60;
			const int linkerTimestampOffset = 8;
			// GetCallingAssembly gives the assembly of the method that called this one, so the
			// time shown belongs to the caller's file.
			var filePath = Assembly.GetCallingAssembly().Location;
			var b = new byte[ 2048 ];
			Stream s = null;

			try {
				s = new FileStream( filePath, FileMode.Open, FileAccess.Read );
				s.Read( b, 0, 2048 );
			}
			finally {
				if( s != null ) {
					s.Close();
				}
			}
			var i = BitConverter.ToInt32( b, peHeaderOffset );
			var secondsSince1970 = BitConverter.ToInt32( b, i + linkerTimestampOffset );
			var dt = new DateTime( 1970, 1, 1, 0, 0, 0 );

			// The stamp counts UTC seconds; adding the Hours part of the local UTC offset turns it
			// into local time.
			dt = dt.AddSeconds( secondsSince1970 );
			dt = dt.AddHours( TimeZone.CurrentTimeZone.GetUtcOffset( dt ).Hours );
			return dt;
		}

		/// <summary>
		/// Opens the bug report dialog modally; this method returns only after that dialog closes.
		/// </summary>
		private void CreateEmailThreadExternally( object sender, MouseButtonEventArgs e ) {
			var diaEmail = new DiaBugReport();
			diaEmail.ShowDialog();
		}

	}

}
