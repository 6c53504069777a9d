/*
 * Describes one package: its metadata, package type, drawings, packaged and deleted file lists,
 * and NC and report options, all saved with XmlSerializer. Runtime-only values such as the folder,
 * file path, size, drawing objects and source package are marked XmlIgnore. Each DateTime is
 * written through a string property in a fixed invariant format, so the saved text does not depend
 * on culture. The helper methods derive paths and names from PackageFolder, PackageName,
 * ModelName, Type and CreationDate, so those must be set before they are called.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;
using Tekla.Structures.Drawing;


namespace PackagingTool
{
    [Serializable]
    public class PackageDetails
    {
        public PackageDetails()
        {
            // Subfolder names are localized when the object is constructed. Localizer.LoadStrings
            // must run first, or the identifiers themselves become the folder names. When a
            // package is read from XML, its saved names replace these defaults.
            DrawingsSubFolderName = Localizer.GetString("albl_Drawings");
            ReportsSubFolderName = Localizer.GetString("albl_Reports");
            PackageID = string.Empty;
            ModelName = string.Empty;
            PackageName = string.Empty;
            Title = string.Empty;
            Description = string.Empty;
            Purpose = string.Empty;
            Notes = string.Empty;
            Recipients = string.Empty;
            CreatedBy = string.Empty;
            ResponseReqd = false;
            ResponseRecd = false;
            Type = PackageType.Zip;
            SizeInBytes = 0;
            // new DateTime() is DateTime.MinValue, which still round-trips through the Xml date
            // properties.
            CreationDate = new DateTime();
            SentDate = new DateTime();
            ResponseReqdByDate = new DateTime();
            PackageFolder = string.Empty;
            PackageFile = string.Empty;
            Drawings = new List<Drawing>();
            DrawingType = DrawingType.PDF;
            PackagedFiles = new List<PackagedFile>();
            DeletedFiles = new List<PackagedFile>();
            SourcePackage = null;
            SourcePackageName = string.Empty;
            SelectionFilter = string.Empty;
            NcDetails = new NcGenerationDetails();
            ReportDetails = new ReportGenerationDetails();
            GenerateContentsTable = true;
            GenerateDrawingsTable = true;
            EmbedFontsInPdfs = false;

        }

        #region Public Properties

        public String PackageID { get; set; }

        public String ModelName { get; set; }

        public String PackageName { get; set; }

        public String Title { get; set; }

        public String Description { get; set; }

        public String Purpose { get; set; }

        public String Notes { get; set; }

        public String Recipients { get; set; }

        public String CreatedBy { get; set; }

        public bool ResponseReqd { get; set; }

        public bool ResponseRecd { get; set; }

        public PackageType Type { get; set; }

        [XmlIgnore]
        public double SizeInMB { get { return this.SizeInBytes / 1024f / 1024f; } }

        [XmlIgnore]
        public Int64 SizeInBytes { get; set; }

        [XmlIgnore]
        public DateTime CreationDate { get; set; }
        /// <summary>
        /// Uses seven fractional-second digits, the full tick resolution, so a saved creation time
        /// reads back to the same tick. ParseExact throws FormatException for text in any other
        /// layout.
        /// </summary>
        public string XmlCreationDate
        {
            get
            {
                return this.CreationDate.ToString("dd/MM/yyyy HH:mm:ss.fffffff", CultureInfo.InvariantCulture);
            }
            set
            {
                this.CreationDate = DateTime.ParseExact(value, "dd/MM/yyyy HH:mm:ss.fffffff", CultureInfo.InvariantCulture);
            }
        }

        [XmlIgnore]
        public DateTime SentDate { get; set; }
        public string XmlSentDate
        {
            get
            {
                return this.SentDate.ToString("dd/MM/yyyy HH:mm:ss.fffffff", CultureInfo.InvariantCulture);
            }
            set
            {
                this.SentDate = DateTime.ParseExact(value, "dd/MM/yyyy HH:mm:ss.fffffff", CultureInfo.InvariantCulture);
            }
        }

        [XmlIgnore]
        public DateTime ResponseReqdByDate { get; set; }
        /// <summary>
        /// Only the date is stored, so any time of day is lost on save and reads back as midnight.
        /// </summary>
        public string XmlResponseReqdByDate
        {
            get
            {
                return this.ResponseReqdByDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
            }
            set
            {
                this.ResponseReqdByDate = DateTime.ParseExact(value, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            }
        }

        [XmlIgnore]
        public String PackageFolder { get; set; }

        [XmlIgnore]
        public String PackageFile { get; set; }

        [XmlIgnore]
        public List<Drawing> Drawings { get; set; }

        public DrawingType DrawingType { get; set; }

        /// <summary>
        /// Both folder paths are recomputed on every read from PackageFolder and the subfolder
        /// name, so they follow changes to either.
        /// </summary>
        [XmlIgnore]
        public String DrawingsFolder { get { return Path.Combine(this.PackageFolder, this.DrawingsSubFolderName); } }

        [XmlIgnore]
        public String ReportsFolder { get { return Path.Combine(this.PackageFolder, this.ReportsSubFolderName); } }

        public String DrawingsSubFolderName { get; set; }

        public String ReportsSubFolderName { get; set; }

        public List<PackagedFile> PackagedFiles { get; set; }

        public List<PackagedFile> DeletedFiles { get; set; }

        [XmlIgnore]
        public PackageDetails SourcePackage { get; set; }

        public String SourcePackageName { get; set; }

        public String SelectionFilter { get; set; }

        public NcGenerationDetails NcDetails { get; set; }

        public ReportGenerationDetails ReportDetails { get; set; }

        public bool GenerateContentsTable { get; set; }

        public bool GenerateDrawingsTable { get; set; }

        public bool EmbedFontsInPdfs { get; set; }


        #endregion


        #region Public Methods

        /// <summary>
        /// Creates PackageFolder, including any missing parent folders, only when it does not
        /// exist, then returns it. An empty PackageFolder makes CreateDirectory throw.
        /// </summary>
        public String CreatePackageFolder()
        {
            if (!Directory.Exists(this.PackageFolder))
            {
                Directory.CreateDirectory(this.PackageFolder);
            }

            return this.PackageFolder;
        }

        /// <summary>
        /// The file is placed in the parent of PackageFolder, next to the folder. A folder
        /// "...\Out\Job" with PackageName "Job" and a Zip type gives "...\Out\Job.tsp". Every other
        /// type uses ".tbp".
        /// </summary>
        public String MakePackageFileName()
        {
            return Path.Combine(Path.GetDirectoryName(this.PackageFolder),
                                this.PackageName + ((this.Type == PackageType.Zip) ? ".tsp" : ".tbp"));
        }

        public String MakePackageName()
        {
            // A model named "Hall" gives "Hall-" followed by eight date digits, a dash and six
            // 24-hour time digits. The invariant culture keeps these digits fixed whatever the
            // user's locale.
            return this.ModelName + this.CreationDate.ToString("-yyyyMMdd-HHmmss", CultureInfo.InvariantCulture);
        }

        #endregion

    }
}
