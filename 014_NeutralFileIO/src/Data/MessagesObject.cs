/*
 * Carries a message box caption, text and button set; the constructor starts with empty strings
 * and an OK button.
 */
using System.Windows.Forms;

namespace NeutralFileIO.Data
{
    public class MessagesObject
    {
        public MessagesObject() 
        {
            HeaderString = string.Empty;
            MessageButton = MessageBoxButtons.OK;
            MessageString = string.Empty;
        }

        public string HeaderString {get; set;}

        public MessageBoxButtons MessageButton {get; set;}

        public string MessageString {get; set;}
    }
}
