/*
 * Holds user settings kept between runs: the purpose and created-by pick lists, the contact list,
 * a multi-line sender address and the wizard window size. The Add methods only append, and they
 * skip blank items and duplicates. SenderAddress reaches XML only through XmlSenderAddress, which
 * encodes line breaks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;

namespace PackagingTool
{
    [Serializable]
    public class PackagingSettings
    {
        public PackagingSettings()
        {
            this.PurposeList = new List<string>();
            this.CreatedByList = new List<string>();
            this.ContactList = new List<PackagingContact>();
            this.SenderAddress = String.Empty;
            this.WizardSize = new Size(0, 0);
        }

        public List<String> PurposeList { get; set; }

        public List<String> CreatedByList { get; set; }

        public List<PackagingContact> ContactList { get; set; }

        [XmlIgnore]
        public String SenderAddress { get; set; }

        /// <summary>
        /// On Windows, "Line1\r\nLine2" is saved as "Line1|Line2". Any "|" already in the text
        /// reads back as a line break.
        /// </summary>
        public string XmlSenderAddress
        {
            get
            {
                return this.SenderAddress.Replace(Environment.NewLine, @"|");
            }
            set
            {
                this.SenderAddress = value.Replace(@"|", Environment.NewLine);
            }
        }

        /// <summary>
        /// A size of (0,0) is the value before any size has been stored.
        /// </summary>
        public Size WizardSize { get; set; }

        public bool AddPurpose(String purpose)
        {
            return AddItemToList(this.PurposeList, purpose);
        }

        public bool AddCreatedBy(String createdBy)
        {
            return AddItemToList(this.CreatedByList, createdBy);
        }

        /// <summary>
        /// The item is trimmed before the check. List.Contains compares case-sensitively, so
        /// "Review" and "review" can both be kept. Returns true only when the item was appended.
        /// </summary>
        private bool AddItemToList(List<String> list, String item)
        {
            String itemToAdd = item.Trim();

            if (string.IsNullOrEmpty(itemToAdd) == false && list.Contains(itemToAdd) == false)
            {
                list.Add(itemToAdd);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Parses the input into addresses and checks each non-empty one against every contact.
        /// Each contact's stored email text is parsed too, so an entry holding several addresses
        /// matches on any of them, ignoring case. Unmatched addresses become individual contacts
        /// named by their display name, or by the address when no name is given. New contacts join
        /// ContactList at once, so an address repeated in the same input is added only once.
        /// Returns true if at least one contact was added.
        /// </summary>
        public bool AddContacts(String addresses)
        {
            var anyAdded = false;

            if (string.IsNullOrEmpty(addresses) == false)
            {
                var parsed = PackagingBusinessLogic.ParseEmailAddresses(addresses);
                foreach (var address in parsed)
                {
                    if (string.IsNullOrEmpty(address.Address) == false)
                    {
                        var found = false;

                        foreach (var contact in this.ContactList)
                        {
                            if (string.IsNullOrEmpty(contact.EmailAddress) == false)
                            {
                                var otherParsed = PackagingBusinessLogic.ParseEmailAddresses(contact.EmailAddress);

                                foreach (var otherAddress in otherParsed)
                                {
                                    if (string.IsNullOrEmpty(otherAddress.Address) == false)
                                    {
                                        if (String.Compare(otherAddress.Address, address.Address, true) == 0)
                                        {
                                            found = true;
                                            // This break leaves only the loop over one contact's
                                            // addresses; the check after that loop stops the scan
                                            // of remaining contacts.
                                            break;
                                        }
                                    }
                                }

                                if (found) break;
                            }
                        }

                        if (!found)
                        {
                            var contact = new PackagingContact();
                            contact.Type = ContactType.IndividualContact;
                            contact.Name = string.IsNullOrEmpty(address.DisplayName) ? address.Address : address.DisplayName;
                            contact.EmailAddress = address.Address;
                            this.ContactList.Add(contact);
                            anyAdded = true;
                        }
                    }
                }
            }

            return anyAdded;
        }
    }
}
