/*
 * Stores one address-book entry with a name, description, contact type and email text. A new entry
 * is an individual contact with empty strings, and AddContacts in PackagingSettings creates these
 * from parsed addresses.
 */
using System;

namespace PackagingTool
{
    [Serializable]
    public class PackagingContact
    {
        public PackagingContact()
        {
            this.Name = String.Empty;
            this.Description = String.Empty;
            this.Type = ContactType.IndividualContact;
            this.EmailAddress = String.Empty;
        }

        public string Name{ get; set; }

        public string Description{ get; set; }

        public ContactType Type{ get; set; }

        public string EmailAddress { get; set; }
    }
}
