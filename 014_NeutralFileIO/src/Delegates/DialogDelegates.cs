/*
 * Callback type that presents a MessagesObject and returns the resulting DialogResult.
 */
using System.Windows.Forms;
using NeutralFileIO.Data;

namespace NeutralFileIO.Delegates
{
    public delegate DialogResult DialogResultMessagesObject(MessagesObject messagesObject);
}
