/*
 * Serializable record of a processor's name, manufacturer and PID. The values are kept in three
 * private strings behind public get/set properties, so an instance can be serialized as one unit.
 */
using System;
using System.Xml.Serialization;
using System.Security.Cryptography;

namespace Veltefen.Tracker
{
    [Serializable()]
    public class CPUObj
    {
        string name;
        string manufacturer;
        string pid;

        public string Manufacturer
        {
            get { return manufacturer; }
            set { manufacturer = value; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public string PID
        {
            get { return pid; }
            set { pid = value; }
        }
    }
}
