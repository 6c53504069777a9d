/*
 * Lets the user send a bug report by SMTP with the application log and a generated references file
 * attached. The constructor copies the field defaults into the text boxes, and each box's
 * LostFocus handler writes an edited value back once focus leaves it. Pressing OK builds the
 * attachments under the application data folder and sends the message, closing the dialog only if
 * nothing threw; otherwise the error text is shown and the dialog stays open.
 */
using System;
using System.IO;
using System.Net.Mail;
using System.Reflection;
using System.Windows;
using System.Windows.Documents;
using DevExpress.Xpf.Core;


namespace BraceDimensions.View {
	public partial class DiaBugReport : DXWindow {

		private string _toEmailAddress = BraceDimensions.Tools.TxAdvancedOptions.XsSupportEmailAddress;

		private string _smtpHost = "mail.example";

		private int _smtpPort = 25;

		/// <summary>
		/// Default sender from the logon name and domain, e.g. user in domain DOMAIN gives
		/// user@DOMAIN.
		/// </summary>
		private string _fromEmailAddress = Environment.UserName + "@" + Environment.UserDomainName;

		private FlowDocument _emailBody = new FlowDocument( new Paragraph( new Run( AppStrings.EmailDefaultText ) ) );

		public string FromEmailAddress {
			get {
				return _fromEmailAddress;
			}
			set {
				_fromEmailAddress = value;
			}
		}

		public string ToEmailAddress {
			get {
				return _toEmailAddress;
			}
			set {
				_toEmailAddress = value;
			}
		}

		public string SmtpHost {
			get {
				return _smtpHost;
			}
			set {
				_smtpHost = value;
			}
		}

		public int SmtpPort {
			get {
				return _smtpPort;
			}
			set {
				_smtpPort = value;
			}
		}

		public FlowDocument EmailBody {
			get {
				return _emailBody;
			}
			set {
				_emailBody = value;
			}
		}

		public DiaBugReport() {
			InitializeComponent();
			// Set DataContext
			DataContext = this;
			// The boxes are filled once here; later edits flow only from box to field, through the
			// LostFocus handlers.
			TbxFromAddress.Text = FromEmailAddress;
			TbxToAddress.Text = ToEmailAddress;
			TbxSmtpHost.Text = SmtpHost;
			TbxSmtpPort.Text = SmtpPort.ToString();
			TbxEmailBody.Document = EmailBody;
			TbxToAddress.LostFocus += ToAddressChanged;
			TbxFromAddress.LostFocus += FromAddressChanged;
			TbxSmtpHost.LostFocus += SmtpHostChanged;
			TbxSmtpPort.LostFocus += SmtpPortChanged;
			TbxEmailBody.LostFocus += BodyContentChanged;
		}

		private void OkButton_Click( object sender, RoutedEventArgs e ) {
			try {
				SendSmtpEmail();
			}
			catch( Exception ex ) {
				// Returns before Close so the user can correct the host, port or addresses and try
				// again.
				MessageBox.Show( ex.Message );
				return;
			}
			Close();
		}

		private void SendSmtpEmail() {
			var enteredAssembly = Assembly.GetEntryAssembly();
			var assemblyName = enteredAssembly.GetName().Name;
			// Folder named after the entry assembly under application data, ending in a backslash;
			// the file names below are appended to it directly.
			var appDataPath = Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), assemblyName + "\\" );
			GenerateReferencesTextFile( appDataPath, assemblyName, enteredAssembly );
			// Path.Combine receives one already joined string, e.g.
			// folder\BraceDimensions_log.txt. If that log does not exist, SafeGetCopyOfFile throws
			// and nothing is sent.
			var logFileCopy = SafeGetCopyOfFile( new FileInfo( Path.Combine( appDataPath + assemblyName + "_log.txt" ) ) ).ToString();
			var message = new MailMessage();
			message.To.Add( ToEmailAddress );
			message.From = new MailAddress( FromEmailAddress );
			message.Sender = new MailAddress( FromEmailAddress );
			// The sender also receives a blind copy of the report.
			message.Bcc.Add( FromEmailAddress );
			// Authenticates with the current Windows user's default credentials against the host
			// and port taken from the dialog.
			var smtp = new SmtpClient {
					UseDefaultCredentials = true,
					Host = SmtpHost,
					Port = SmtpPort,
				};
			message.Priority = MailPriority.High;
			message.Subject = AppStrings.PrefixAutoBugReport + AppStrings.PrefixProdName + DiaAbout.AssemblyProduct + "(" + DateTime.Now.ToString( "d/M/yyyy HH:mm" ) + ")";
			message.SubjectEncoding = System.Text.Encoding.UTF8;
			message.IsBodyHtml = true;
			// The body is read from the rich text box as plain text, not from EmailBody.
			message.Body = StringFromRichTextBox( TbxEmailBody );
			message.Attachments.Add( new Attachment( logFileCopy ) );
			message.Attachments.Add( new Attachment( appDataPath + assemblyName + "_references.txt" ) );
			// Send returns once the server has accepted the message, and the dialog closes after that.
			try {
				smtp.Send( message );
			}
			finally {
				// Disposing the message also releases the attachment file handles, whether or not
				// Send succeeded.
				message.Dispose();
				smtp.Dispose();
			}
		}

		/// <summary>
		/// Writes build, Tekla and assembly details, then one line per referenced assembly in its
		/// full display form (name, version, culture, public key token). The file is overwritten
		/// each time, and the folder must already exist or the writer throws.
		/// </summary>
		private void GenerateReferencesTextFile( string appDataPath, string assemblyName, Assembly entryAssembly) {
			var sw = new StreamWriter( appDataPath + assemblyName + "_references.txt" );
			sw.Write( AppStrings.PrefixLastBuild + DiaAbout.RetrieveLinkerTimestamp().ToString( "d/M/yyyy HH:mm" ) + Environment.NewLine );
			sw.Write( AppStrings.PrefixTSVersion + DiaAbout.TeklaVersion + Environment.NewLine );
			sw.Write( AppStrings.PrefixTSConfig + DiaAbout.TeklaConfiguration + Environment.NewLine );
			sw.Write( AppStrings.PrefixLanguage + DiaAbout.CurrentLanguage + Environment.NewLine );
			sw.Write( AppStrings.PrefixProdName + DiaAbout.AssemblyProduct + Environment.NewLine );
			sw.Write( AppStrings.PrefixAsmVersion + DiaAbout.AssemblyVersion + " : " + DiaAbout.AssemblyFileVersion + Environment.NewLine );
			sw.Write( AppStrings.PrefixCopyright + DiaAbout.AssemblyCopyright );
			sw.Write( AppStrings.PrefixCompanyName + AppStrings.CompanyName + Environment.NewLine );
			sw.Write( AppStrings.PrefixReferences + Environment.NewLine );
			foreach( var reference in entryAssembly.GetReferencedAssemblies() ) {
				sw.Write( AppStrings.PrefixAsmName + reference );
				sw.Write( Environment.NewLine );
			}
			sw.Write( Environment.NewLine );
			sw.Close();
		}

		/// <summary>
		/// A function to safely retrieve a copy of a file.
		/// </summary>
		/// <param name="originalFile">Handle the source file that we want to get a copy of, if it does not exist it will run a runtime error.</param>
		/// <returns>a file handle for the copy of the file you want.</returns>
		private static FileInfo SafeGetCopyOfFile( FileSystemInfo originalFile) {
			// If the passed in argument was null
			if( originalFile == null )
				throw new ArgumentNullException();

			// If the orginal file does not exist
			if( originalFile.Exists == false )
				throw new ApplicationException("Can not SafeGetFile when one does not exist.");

			// Get the current users Application Data path
			// ReSharper disable once AssignNullToNotNullAttribute
			var path = Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), originalFile.Name);
			// The copy keeps the original name in the application data root, replacing any earlier
			// copy.
			try {
				// Copy the file to the new location overwriting files of the same name if needed.
				File.Copy( originalFile.FullName, path, true );
			}
			catch( UnauthorizedAccessException ) {
				// Remember to return null.
				return null;
			}

			// Return the file that points to the new location.
			return new FileInfo( path );
		}

		/// <summary>
		/// These handlers ignore an emptied box, so clearing a field keeps its previous value.
		/// </summary>
		private void FromAddressChanged( object sender, EventArgs e ) {
			if( !string.IsNullOrEmpty( TbxFromAddress.Text ) )
				FromEmailAddress = TbxFromAddress.Text;
		}

		private void ToAddressChanged( object sender, EventArgs e ) {
			if( !string.IsNullOrEmpty( TbxToAddress.Text ) )
				ToEmailAddress = TbxToAddress.Text;
		}

		private void SmtpHostChanged( object sender, EventArgs e ) {
			if( !string.IsNullOrEmpty( TbxSmtpHost.Text ) )
				SmtpHost = TbxSmtpHost.Text;
		}

		/// <summary>
		/// The port changes only when the text parses as an integer; otherwise the last valid port
		/// stays.
		/// </summary>
		private void SmtpPortChanged( object sender, EventArgs e ) {
			int port;
			if( !string.IsNullOrEmpty( TbxSmtpPort.Text ) && int.TryParse( TbxSmtpPort.Text, out port ) )
				SmtpPort = port;
		}

		private void BodyContentChanged( object sender, EventArgs e ) {
			if( TbxEmailBody.Document != null ) {
				EmailBody = TbxEmailBody.Document;
			}
		}

		private string StringFromRichTextBox( System.Windows.Controls.RichTextBox rtb ) {
			// Spans the whole document, so paragraph breaks come back as newlines.
			var textRange = new TextRange( rtb.Document.ContentStart, rtb.Document.ContentEnd );
			return textRange.Text;
		}

	}

}
