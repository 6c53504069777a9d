/*
 * Splits one address string of the form "Name <address>" into a trimmed address and a trimmed
 * display name. Text without a usable angle-bracket pair is taken whole as the address, and a null
 * or empty input leaves both parts empty.
 */
using System;

namespace PackagingTool
{
    public class EmailAddress
    {
        public EmailAddress(string addressString)
        {
            Address = string.Empty;
            DisplayName = string.Empty;

            if (string.IsNullOrEmpty(addressString) == false)
            {
                int angleBracketStart = addressString.IndexOf("<");
                int angleBracketEnd = addressString.IndexOf(">");

                // The pair counts only when "<" exists and the first ">" comes after it. For "Ann
                // <id>" the start is 4 and the end is 7, so the address length is 7-4-1=2, giving
                // "id", and the name is "Ann".
                if (angleBracketStart >= 0 && angleBracketEnd > angleBracketStart)
                {
                    int addressLength = angleBracketEnd - angleBracketStart - 1;
                    // "<>" gives a length of zero and leaves Address empty.
                    if (addressLength > 0)
                    {
                        Address = addressString.Substring(angleBracketStart + 1, addressLength).Trim();
                    }

                    // A "<" at index 0 means there is no text before it, so DisplayName stays
                    // empty.
                    if (angleBracketStart > 0)
                    {
                        DisplayName = addressString.Substring(0, angleBracketStart).Trim();
                    }
                }
                else
                {
                    Address = addressString.Trim();
                }
            }
        }

        public String Address { get; private set; }

        public String DisplayName { get; private set; }
    }
}
