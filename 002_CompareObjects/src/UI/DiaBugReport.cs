/*
 * Dialog that gathers environment details into an editable report and emails it over SMTP. The
 * mail settings start from defaults in the backing fields. Leave handlers copy non-empty text from
 * the address, host and port boxes into the matching properties, which BtnSendClick reads when it
 * builds the message. OnLoad localizes the form, wires those handlers and fills the subject, body
 * and To box through SetupDialogFromInfo. Sending attaches a copy of the application's log and the
 * body text saved as RTF, starts an asynchronous send, then closes the form.
 */
#region

using System;
using System.IO;
using System.Net.Mail;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using BraceDimensions.Tools;
using CompareObjects.Tools;
using Tekla.Structures;
using Tekla.Structures.Dialog;

#endregion

namespace CompareObjects.UI
{
    public partial class DiaBugReport : ApplicationFormBase
    {
        /// <summary>
        /// The default recipient comes from TxAdvancedOptions.XsSupportEmailAddress and is shown in
        /// the To box when the form loads.
        /// </summary>
        private string _toEmailAddress = TxAdvancedOptions.XsSupportEmailAddress;
        private string _localizationXmlName = String.Empty;
        private string _smtpHost = "mail.bugreport.example";
        /// <summary>
        /// Port 25 is the standard SMTP port. The host and port boxes start empty, so these
        /// defaults stay unless the user types a value.
        /// </summary>
        private int _smtpPort = 25;
        /// <summary>
        /// Built from the Windows user name and domain name. If the result is not a valid address,
        /// MailAddress throws FormatException at send time, and BtnSendClick reports it in a
        /// message box.
        /// </summary>
        private string _fromEmailAddress = Environment.UserName + "@" + Environment.UserDomainName;

        public string FromEmailAddress
        {
            get
            {
                return _fromEmailAddress;
            }

            set
            {
                _fromEmailAddress = value;
            }
        }

        public string ToEmailAddress
        {
            get
            {
                return _toEmailAddress;
            }

            set
            {
                _toEmailAddress = value;
            }
        }

        public string SmtpHost
        {
            get
            {

                return _smtpHost;
            }

            set
            {
                _smtpHost = value;
            }
        }

        public int SmtpPort
        {
            get
            {
                return _smtpPort;
            }

            set
            {
                _smtpPort = value;
            }
        }

        public string LocalizationXmlName
        {
            get
            {
                return _localizationXmlName;
            }

            set
            {
                _localizationXmlName = value;
            }
        }

        public DiaBugReport()
        {
            InitializeComponent();

            InitializeForm();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
      
            InitializeForm();

            if (!string.IsNullOrEmpty(LocalizationXmlName))
            {
                TxLocalization.Initialize(LocalizationXmlName);
            }

            TxLocalization.Initialize(LocalizationXmlName);
            TxLocalization.LocalizeForm(this);

            tbx_ToField.Leave += ToAddressChanged;
            tbx_FromField.Leave += FromAddressChanged;

            // Host and port take effect only when focus leaves their boxes, because the send reads
            // the properties, not the boxes.
            tbx_SMTPHost.Leave += SmtpHostChanged;
            tbx_Port.Leave += SmtpPortChanged;

            SetupDialogFromInfo();
        }

        private void SetupDialogFromInfo()
        {
            string bodyData = string.Empty;
            string subjectData = string.Empty;

      
            // Needs an entry assembly. FullName includes its version and culture.
            subjectData += "Extension Bug Report:  " + Assembly.GetEntryAssembly().GetName().FullName;
    
            bodyData += "Add Comments Here:  ";
            for (int i = 0; i < 5; i++)
            {
                bodyData += Environment.NewLine;
            }

            bodyData += "______________________________________" + Environment.NewLine;
            bodyData += "Time:  " + DateTime.Now.ToString("d/M/yyyy HH:mm");
            bodyData += Environment.NewLine;
            // Because the call is made from this class, the timestamp comes from this form's own
            // assembly file.
            bodyData += "Extension Info:  " + RetrieveLinkerTimestamp();
            bodyData += Environment.NewLine;
            bodyData += "Tekla Structures Version:  " + TeklaStructuresInfo.GetCurrentProgramVersion();
            bodyData += Environment.NewLine;
            bodyData += "Tekla Structures Configuration:  " + ModuleManager.Configuration;
            bodyData += Environment.NewLine;
            bodyData += "Extension Version:  " + Assembly.GetEntryAssembly().GetName().Version;
            bodyData += Environment.NewLine;
            bodyData += "Extension Name:  " + Assembly.GetEntryAssembly().GetName().Name;
            bodyData += Environment.NewLine;

            // Adds one line for each assembly that the entry assembly references, each line giving
            // the referenced name with its version.
            foreach (var thisAssemblyName in Assembly.GetEntryAssembly().GetReferencedAssemblies())
            {
                bodyData += "Extension Internal Name:  " + thisAssemblyName;
                bodyData += Environment.NewLine;
            }

            

            bodyData += Environment.NewLine;

            tbx_Body.Text = bodyData;

            tbx_SubjectField.Text = subjectData;

            // Only the To box is filled from a property. The From, host and port boxes stay empty,
            // and their properties keep their values until the user edits them.
            tbx_ToField.Text = ToEmailAddress;
        }

        /// <summary>
        /// Copies the file into the roaming AppData root under the same name, overwriting any
        /// earlier copy, and returns the copy. Throws on a null or missing file, returns null when
        /// access is denied, and lets other IO errors propagate.
        /// </summary>
        private static FileInfo SafeGetCopyOfFile(FileSystemInfo originalFile)
        {
            if (originalFile == null)
            {
                throw new ArgumentNullException();
            }
            if (!originalFile.Exists)
            {
                throw new ApplicationException("Can not SafeGetFile when one does not exist.");
            }

            string tmpFile;
            
            try
            {
                // The log from BtnSendClick sits in the application's own subfolder, so its copy
                // lands one level up and the source and target paths differ.
                var tempDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                tmpFile = Path.Combine(tempDir, originalFile.Name);
                File.Copy(originalFile.FullName, tmpFile, true);
            }
            catch (UnauthorizedAccessException)
            {
                return null;
            }

            return new FileInfo(tmpFile);
        }

        private void BtnSendClick(object sender, EventArgs e)
        {
            try
            {
                MailMessage msg = new MailMessage();

                // The recipient is the support address, or whatever the user left in the To box.
                // From and Sender are the user's address, and the Bcc sends the user a copy.
                msg.To.Add(ToEmailAddress);

                msg.From = new MailAddress(FromEmailAddress);

                msg.Sender = new MailAddress(FromEmailAddress);

                msg.Bcc.Add(FromEmailAddress);

                msg.Priority = MailPriority.High;
 
                msg.Subject = tbx_SubjectField.Text;

                msg.SubjectEncoding = Encoding.UTF8;

                msg.IsBodyHtml = false;

                // The edited report text is not the mail body. It travels as the RTF attachment
                // saved below.
                msg.Body = @"Application log and references list attached (text files)";

                string appName = Assembly.GetEntryAssembly().GetName().Name;

                string appFolderApplicationData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), appName + "\\");

                // For an application named Foo this reads %AppData%\Foo\Foo_log.txt. A missing log
                // throws, and a denied copy returns null, so ToString throws. Both land in the
                // catch below, and no mail is sent.
                string temporaryLogFilePath = SafeGetCopyOfFile(new FileInfo(Path.Combine(appFolderApplicationData + appName + @"_log.txt"))).ToString();

                msg.Attachments.Add(new Attachment(temporaryLogFilePath));
                // For an application named Foo this writes %AppData%\Foo\Fooreferences.rtf, next
                // to the log.
                tbx_Body.SaveFile(appFolderApplicationData + appName + "references.rtf");
                msg.Attachments.Add(new Attachment(appFolderApplicationData + appName + "references.rtf"));

                SmtpClient client = new SmtpClient
                                        {
                                            UseDefaultCredentials = true,
                                            Host = SmtpHost,
                                            Port = SmtpPort,
                                        };

                // SendAsync returns at once, so server-side failures arrive only through this
                // handler. Errors raised before the send starts are caught below.
                client.SendCompleted += (o, args) =>
                    {
                        if (args.Error != null)
                        {
                            MessageBox.Show("Bug report could not be sent: " + args.Error.Message);
                        }
                    };
                client.SendAsync(msg, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Bug report could not be sent: " + ex.Message);
            }

            // The form closes in every case: right after the send starts, or after a failure
            // message.
            Close();
        }

        /// <summary>
        /// An empty box is ignored, so clearing a field keeps the previous value rather than
        /// blanking it.
        /// </summary>
        private void FromAddressChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(tbx_FromField.Text))
            {
                FromEmailAddress = tbx_FromField.Text;
            }
        }

        private void ToAddressChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(tbx_ToField.Text))
            {
                ToEmailAddress = tbx_ToField.Text;
            }
        }

        private void SmtpHostChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(tbx_SMTPHost.Text))
            {
                SmtpHost = tbx_SMTPHost.Text;
            }
        }

        private void SmtpPortChanged(object sender, EventArgs e)
        {
            int port;
            // Only text that parses as an int replaces the port: "587" sets 587, while "abc" or an
            // empty box keeps the old value.
            if (!string.IsNullOrEmpty(tbx_Port.Text) && int.TryParse(tbx_Port.Text, out port))
            {
                SmtpPort = port;
            }
        }

        /// <summary>
        /// Reads the build time from the PE header of the assembly that called this method. The
        /// result is the UTC build time shifted by the whole hours of the local offset.
        /// </summary>
        public static DateTime RetrieveLinkerTimestamp()
        {
            string filePath = Assembly.GetCallingAssembly().Location;
            const int cPeHeaderOffset = 60;
            const int cLinkerTimestampOffset = 8;
            byte[] b = new byte[2048];
            Stream s = null;

            try
            {
                s = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                s.Read(b, 0, 2048);
            }
            finally
            {
                if (s != null)
                {
                    s.Close();
                }
            }
            int i = BitConverter.ToInt32(b, cPeHeaderOffset);
            int secondsSince1970 = BitConverter.ToInt32(b, i + cLinkerTimestampOffset);
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0);
            dt = dt.AddSeconds(secondsSince1970);
            dt = dt.AddHours(TimeZone.CurrentTimeZone.GetUtcOffset(dt).Hours);
            return dt;
        }
    }
}
