/*
 * Records one file in a package: its packaged name, source path, type, timestamps, size, status
 * and a list of name/value attributes. The path-based constructor fills timestamps and size from
 * disk. The copy constructor rebuilds every attribute as a new object, so editing the copy's
 * attributes leaves the source untouched. Dates reach XML only through invariant-format string
 * properties, as in PackageDetails.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;

namespace PackagingTool
{
    [Serializable]
    public class PackagedFile
    {
        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create instances when
        /// reading.
        /// </summary>
        public PackagedFile()
        {
            this.PackagedName = String.Empty;
            this.OriginalName = String.Empty;
            this.FileType = PackagedFileType.Other;
            this.CreatedDate = new DateTime();
            this.ModifiedDate = new DateTime();
            this.SizeInBytes = 0;
            this.Attributes = new List<PackagedFileAttribute>();
            this.Status = PackagedStatus.New;
        }

        public PackagedFile(String packagedName, String originalName, PackagedFileType fileType)
        {
            this.PackagedName = packagedName;
            this.OriginalName = originalName;
            this.FileType = fileType;
            this.CreatedDate = new DateTime();
            this.ModifiedDate = new DateTime();
            this.SizeInBytes = 0;
            this.Attributes = new List<PackagedFileAttribute>();
            this.Status = PackagedStatus.New;

            FileInfo fileInfo = null;

            // OriginalName is checked first and PackagedName only when the original is missing. If
            // neither file exists, the dates stay MinValue and the size stays zero.
            if (string.IsNullOrEmpty(this.OriginalName) == false && File.Exists(this.OriginalName))
            {
                fileInfo = new FileInfo(this.OriginalName);
            }
            else if (string.IsNullOrEmpty(this.PackagedName) == false && File.Exists(this.PackagedName))
            {
                fileInfo = new FileInfo(this.PackagedName);
            }

            if (fileInfo != null)
            {
                // FileInfo reports these times in local time.
                this.CreatedDate = fileInfo.CreationTime;
                this.ModifiedDate = fileInfo.LastWriteTime;
                this.SizeInBytes = fileInfo.Length;
            }
        }

        /// <summary>
        /// Both other and other.Attributes must be non-null, or this constructor throws.
        /// </summary>
        public PackagedFile(PackagedFile other)
        {
            this.PackagedName = other.PackagedName;
            this.OriginalName = other.OriginalName;
            this.FileType = other.FileType;
            this.CreatedDate = other.CreatedDate;
            this.ModifiedDate = other.ModifiedDate;
            this.SizeInBytes = other.SizeInBytes;
            this.Status = other.Status;

            this.Attributes = new List<PackagedFileAttribute>();
            foreach (PackagedFileAttribute a in other.Attributes)
            {
                this.Attributes.Add(new PackagedFileAttribute(a.Name, a.Value));
            }
        }

        #region Public Properties

        public String PackagedName { get; set; }

        public String OriginalName { get; set; }

        public PackagedFileType FileType { get; set; }

        [XmlIgnore]
        public DateTime CreatedDate { get; set; }

        [XmlIgnore]
        public DateTime ModifiedDate { get; set; }

        public Int64 SizeInBytes { get; set; }

        public List<PackagedFileAttribute> Attributes { get; set; }

        public PackagedStatus Status { get; set; }

        #endregion


        #region Xml Data Transformations

        public string XmlCreatedDate
        {
            get
            {
                return this.CreatedDate.ToString("dd/MM/yyyy HH:mm:ss.fffffff", CultureInfo.InvariantCulture);
            }
            set
            {
                this.CreatedDate = DateTime.ParseExact(value, "dd/MM/yyyy HH:mm:ss.fffffff", CultureInfo.InvariantCulture);
            }
        }

        public string XmlModifiedDate
        {
            get
            {
                return this.ModifiedDate.ToString("dd/MM/yyyy HH:mm:ss.fffffff", CultureInfo.InvariantCulture);
            }
            set
            {
                this.ModifiedDate = DateTime.ParseExact(value, "dd/MM/yyyy HH:mm:ss.fffffff", CultureInfo.InvariantCulture);
            }
        }

        #endregion


        #region Public Methods

        public String GetAttribute(String name)
        {
            // Names match case-insensitively and the first match wins. A missing name yields an
            // empty string rather than null.
            var found = this.Attributes.Find(attrib => { return String.Compare(attrib.Name, name, true) == 0; });

            return (found != null) ? found.Value : String.Empty;
        }

        /// <summary>
        /// bool.TryParse accepts "true" or "false" in any case, with surrounding whitespace. A
        /// missing, empty or unparsable value returns false.
        /// </summary>
        public bool GetAttributeAsBool(String name)
        {
            var value = GetAttribute(name);

            bool parsed;
            if (string.IsNullOrEmpty(value) == false && bool.TryParse(value, out parsed))
            {
                return parsed;
            }

            else
            {
                return false;
            }
        }

        #endregion

    }
}
