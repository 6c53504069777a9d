/*
 * Holds two small data types: proxy settings whose password field keeps only what
 * Common.EncryptPassword returns and is read back through Common.DecryptPassword, and a generic
 * pair whose two items can be replaced after construction.
 */
using System;
using System.Xml.Serialization;
using System.Security.Cryptography.X509Certificates;


namespace Veltefen.Tracker
{
    [global::System.Serializable()]
    public class TBProxy
    {
        string password = "";
        public string Address
        {
            get;
            set;
        }
        public string Username
        {
            get;
            set;
        }

        /// <summary>
        /// XML serialization goes through this public property, so the getter's result is what gets
        /// written, and a loaded value passes through the setter again.
        /// </summary>
        public string Password
        {
            set
            {
                password = Common.EncryptPassword(value); //Common Library
            }
            get
            {
                return Common.DecryptPassword(password);  //Common Library
            }
        }

        public TBProxy()
        {
            Address = String.Empty;
            Username = String.Empty;
            // Assigning through the property, not the field, means even the empty default is
            // stored as the setter's output.
            Password = String.Empty;
        }
    }

    class TBTuple<T1, T2>
    {
        public T1 Item1
        {
            get;
            set;
        }
        public T2 Item2
        {
            get;
            set;
        }
        public TBTuple(T1 item1, T2 item2)
        {
            this.Item1 = item1;
            this.Item2 = item2;
        }
    }
}
