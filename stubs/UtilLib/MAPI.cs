// Stand-in for UtilLib's MAPI (the default mail client's compose window, through Simple MAPI).
// There is no mail client here: SendMailPopup writes the message into a new folder of the outbox,
// the folder named by the environment variable MAIL_OUTBOX (default: <temp>/outbox): message.txt
// (To, Subject, the body) beside a copy of each attachment. Nothing leaves this machine.
using System;
using System.Collections.Generic;
using System.IO;

namespace UtilLib
{
    public class MAPI
    {
        readonly List<string> recipients = new List<string>();
        readonly List<string> attachments = new List<string>();

        public void AddRecipientTo(string address) => recipients.Add(address);

        public void AddAttachment(string file) => attachments.Add(file);

        /// <summary>Writes the message to the outbox; 0 (success) or 1 when an attachment is missing.</summary>
        public int SendMailPopup(string subject, string body)
        {
            if (attachments.Exists(a => !File.Exists(a))) return 1;
            string outbox = Environment.GetEnvironmentVariable("MAIL_OUTBOX");
            if (string.IsNullOrEmpty(outbox)) outbox = Path.Combine(Path.GetTempPath(), "outbox");
            string folder = Path.Combine(outbox, DateTime.Now.ToString("yyyyMMdd-HHmmss-fff"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "message.txt"),
                "To: " + string.Join("; ", recipients) + Environment.NewLine + "Subject: " + subject + Environment.NewLine + Environment.NewLine + body + Environment.NewLine);
            foreach (string a in attachments) File.Copy(a, Path.Combine(folder, Path.GetFileName(a)), true);
            return 0;
        }
    }
}
