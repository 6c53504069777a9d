/*
 * Builds, stores, reopens and sends transmittal packages for the open Tekla Structures model,
 * using the model and drawing APIs, the file system and zip archives. The constructor connects to
 * the running application, reads its folder options, writes two export macros and loads saved
 * settings. The forms then call the other methods to fill grid rows, collect drawings and model
 * objects, convert drawings, make NC files and reports, and write a PDF coversheet. A package is a
 * folder under PackagesRootFolder holding a header XML, with a .tsp zip of that folder beside it.
 * Temporary unzip folders share that root but carry a prefix, so package listing skips them.
 */
using System;
using Boolean = System.Boolean;
using Object = System.Object;

using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Runtime.InteropServices;

using Ionic.Zip;
using UtilLib;

using TS = Tekla.Structures;
using Tekla.Structures.Dialog;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using Tekla.Structures.Model.Operations;
using Tekla.Structures.Drawing;

using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.IO;
using MigraDoc.DocumentObjectModel.Shapes;
using MigraDoc.Rendering;

namespace PackagingTool
{
    public class PackagingBusinessLogic
    {
        #region Private Constants

        /// <summary>
        /// Name of the serialized PackageDetails file in every package folder. IsPackageFolder
        /// treats a folder as a package only when this file is present.
        /// </summary>
        private const String HeaderFileName = "header.xml";
        /// <summary>
        /// Shown in grid cells and on the coversheet in place of a date that still holds
        /// DateTime.MinValue, which is how an unset date is recorded.
        /// </summary>
        private const String NoDateString = "--";
        /// <summary>
        /// Prefix of the folders UnzipPackageToTempFolder creates under the packages root.
        /// LoadAllPackageDetails skips any folder whose name starts with it.
        /// </summary>
        private const String TempFolderPrefix = "__";
        /// <summary>
        /// Extension searched for by GetNcSettingsFileNames.
        /// </summary>
        private const String NcSettingsFileExt = "ncfs";
        /// <summary>
        /// Subfolder of the model folder that is searched first for NC settings and selection
        /// filter files.
        /// </summary>
        private const String AttributesSubFolder = "Attributes";
        /// <summary>
        /// Extension given to the executable's file name to form the name of the per-user settings
        /// file.
        /// </summary>
        private const String SettingsFileExt = "settings";
        /// <summary>
        /// Extension searched for by GetFilterFileNames.
        /// </summary>
        private const String FilterFileExt = "SObjGrp";
        private const String DrgFilterPrefix = "drg_";     // used to filter out system filters for the NC files
        private const String DivFilterPrefix = "----";     // used to filter out system filters for the NC files
        /// <summary>
        /// Extension searched for by GetReportFileNames.
        /// </summary>
        private const String ReportFileExt = "rpt";
        /// <summary>
        /// Extension GenerateReport adds to the output path when the report name has none.
        /// </summary>
        private const String ReportOutputFileExt = "xsr";

        #endregion

        #region Private Fields

        /// <summary>
        /// Localized name of the subfolder of the model folder that holds all packages. It is set
        /// only when the constructor finds a connection; otherwise it stays null.
        /// </summary>
        private readonly String PackagesSubFolder;
        /// <summary>
        /// Localized coversheet PDF name, the same in every package folder. GetFilesInPackage
        /// leaves it out of the file list, and the send and update methods look for it by this
        /// name.
        /// </summary>
        private readonly String CoversheetFileName;
        /// <summary>
        /// Per-user folder keyed by the running program version, where the settings file is kept.
        /// The constructor creates it if it does not exist.
        /// </summary>
        private readonly String AppDataFolder;
        /// <summary>
        /// Program version text, used only to build AppDataFolder.
        /// </summary>
        private readonly String TeklaStructuresVersion;

        /// <summary>
        /// Connection to the open model, used for model info, object lookups by identifier and
        /// whole-model enumeration.
        /// </summary>
        private Model _model = new Model();
        /// <summary>
        /// Connection to the drawing side, used to list, open and close drawings.
        /// </summary>
        private DrawingHandler _drawingHandler = new DrawingHandler();

        /// <summary>
        /// Event registration for exit and model load. It exists only when the constructor found a
        /// connection.
        /// </summary>
        private Events _events;
        /// <summary>
        /// Lock taken by both event handlers, so the unregister-then-exit sequence runs for one
        /// event at a time.
        /// </summary>
        private Object _eventsLock;
        /// <summary>
        /// Guards UnregisterEvents so that UnRegister is called at most once, even when both
        /// handlers fire or the form calls it as well.
        /// </summary>
        private Boolean _eventsRegistered = false;

        /// <summary>
        /// Folder where the export macros leave their output. ConvertDrawing waits for the
        /// intermediate file here and scans it for image files.
        /// </summary>
        private String _plotFilesDirectory = null;
        /// <summary>
        /// Raw macro folder option, which may hold several folders separated by semicolons.
        /// </summary>
        private String _macroDirectory = null;
        /// <summary>
        /// The project, firm and system folder options can each be a semicolon-separated list.
        /// SearchTeklaFolders splits them.
        /// </summary>
        private String _projectDirectory = null;
        private String _firmDirectory = null; 
        private String _systemDirectory = null;
        private String _settingsFile = null;
        /// <summary>
        /// The two template folders are searched only when SearchTeklaFolders is asked to include
        /// templates, as report lookup does.
        /// </summary>
        private String _templateDirectory = null;
        private String _templateSystemDirectory = null;

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public PackagingBusinessLogic()
        {
            // All setup below depends on a live model and drawing connection. Without one, the
            // readonly names, paths and Settings stay null, and callers must check
            // CheckConnectionStatus before using them.
            if (CheckConnectionStatus())
            {
                _eventsLock = new Object();

                _events = new Events();
                // Closing the application or loading another model would leave this tool working
                // on a stale model, so either event unregisters and ends the WinForms message
                // loop.
                _events.TeklaStructuresExit += delegate()
                {
                    lock (_eventsLock)
                    {
                        UnregisterEvents();
                        System.Windows.Forms.Application.Exit();
                    }
                };

                _events.ModelLoad += delegate()
                {
                    lock (_eventsLock)
                    {
                        UnregisterEvents();
                        System.Windows.Forms.Application.Exit();
                    }
                };

                // Registration must follow the handler subscriptions so that both events are
                // delivered. The flag is set only after Register returns.
                _events.Register();
                _eventsRegistered = true;

                // The strings must be loaded before the localized folder and coversheet names
                // below are read.
                Localizer.LoadStrings();
                PackagesSubFolder = Localizer.GetString("albl_Packages");
                CoversheetFileName = Localizer.GetString("albl_coversheet") + ".pdf";

                // Determine the paths etc for the current model
                ModelName = Path.GetFileNameWithoutExtension(_model.GetInfo().ModelName);
                // The packages root is the localized Packages subfolder of the model folder, for
                // example <model folder>\<localized Packages name>.
                ModelPath = _model.GetInfo().ModelPath;
                PackagesRootFolder = Path.Combine(ModelPath, PackagesSubFolder);

                // Get some settings from the Tekla Structures environment
                TS.TeklaStructuresSettings.GetAdvancedOption("XS_DRAWING_PLOT_FILE_DIRECTORY", ref _plotFilesDirectory);

                // A value such as ".\PlotFiles" has its first two characters removed and is joined
                // to the model path, giving <model folder>\PlotFiles. An absolute path is kept as
                // it stands.
                if (_plotFilesDirectory.StartsWith(@".\"))
                {
                    // we need to convert the relative path to an absolute path
                    _plotFilesDirectory = _plotFilesDirectory.Remove(0, 2);
                    _plotFilesDirectory = Path.Combine(ModelPath, _plotFilesDirectory);
                }
                else if (String.IsNullOrEmpty(_plotFilesDirectory))
                {
                    // if no output folder is specified, use the model folder
                    _plotFilesDirectory = ModelPath;
                }

                // The macro folder option is read here only to decide where to write the macros
                // that ConvertDrawing runs.
                TS.TeklaStructuresSettings.GetAdvancedOption("XS_MACRO_DIRECTORY", ref _macroDirectory);

                // Copy the macros used to export the drawings to the drawings macro folder
                String[] macroFolders = _macroDirectory.Split( new Char[] {';'} );
                // The macros go to the drawings subfolder of the first listed folder.
                // ConvertDrawing runs them through the relative path ..\drawings\, so the two
                // places must stay in step.
                if (macroFolders.Length > 0)
                {
                    // destFolder ends with a separator, so the file names below can be appended by
                    // plain string concatenation.
                    String destFolder = Path.Combine(macroFolders[0], "drawings\\");
                    // The macro sources are rewritten on every start from embedded resources, so
                    // edits made on disk do not last.
                    File.WriteAllText(destFolder + "PackagingTool_ExportToDXF.cs", Properties.Resources.ExportToDXF);
                    File.WriteAllText(destFolder + "PackagingTool_ExportToDWG.cs", Properties.Resources.ExportToDWG);
                }

                // These folder options feed SearchTeklaFolders, whose search order follows the
                // array it builds.
                TS.TeklaStructuresSettings.GetAdvancedOption("XS_PROJECT", ref _projectDirectory);
                TS.TeklaStructuresSettings.GetAdvancedOption("XS_FIRM", ref _firmDirectory);
                TS.TeklaStructuresSettings.GetAdvancedOption("XS_SYSTEM", ref _systemDirectory);

                TS.TeklaStructuresSettings.GetAdvancedOption("XS_TEMPLATE_DIRECTORY", ref _templateDirectory);
                TS.TeklaStructuresSettings.GetAdvancedOption("XS_TEMPLATE_DIRECTORY_SYSTEM", ref _templateSystemDirectory);

                // Save the settings file in the current user's file area
                TeklaStructuresVersion = TS.TeklaStructuresInfo.GetCurrentProgramVersion();
                // The path is under the user's local application data and includes the program
                // version, so each version keeps its own settings.
                AppDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Tekla Structures\\" + TeklaStructuresVersion + "\\Runtime\\Packaging Tool");
                if (!Directory.Exists(AppDataFolder))
                {
                    Directory.CreateDirectory(AppDataFolder);
                }
                // The settings file takes the executable's file name with the settings extension,
                // inside AppDataFolder.
                _settingsFile = Path.Combine(AppDataFolder, Path.GetFileName(Path.ChangeExtension(System.Windows.Forms.Application.ExecutablePath, SettingsFileExt)));

                // Load any previously saved settings
                Settings = LoadSettings();
            }
        }

        #region Public Properties

        /// <summary>
        /// File name of the model without its extension, copied into each new package by
        /// CreatePackage.
        /// </summary>
        public String ModelName { get; set; }
        public String ModelPath { get; set; }
        /// <summary>
        /// Folder that holds every package folder, every .tsp file and the temporary unzip folders.
        /// </summary>
        public String PackagesRootFolder { get; set; }
        /// <summary>
        /// Settings loaded at construction. CreateCoversheet reads the sender address from here,
        /// and SaveSettings takes the settings to write as an argument.
        /// </summary>
        public PackagingSettings Settings { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Ensures that a connection to Tekla can be made.
        /// </summary>
        /// <returns>True if Tekla Model and Drawings component are connected.</returns>
        public Boolean CheckConnectionStatus()
        {
            // True only when the model connection is up, a model is open (its name is not empty)
            // and the drawing connection is up. The model info is fetched only once the first test
            // passes.
            return _model.GetConnectionStatus() && !String.IsNullOrEmpty(_model.GetInfo().ModelName) && _drawingHandler.GetConnectionStatus();
        }

        /// <summary>
        /// Unregisters the Tekla events
        /// </summary>
        public void UnregisterEvents()
        {
            // The flag is cleared even when UnRegister throws, which is swallowed, so a later call
            // does not try again.
            if (_eventsRegistered)
            {
                try
                {
                    _events.UnRegister();
                }
                catch { }

                _eventsRegistered = false;
            }
        }

        /// <summary>
        /// Writes the package header to HeaderFileName, in the package folder
        /// </summary>
        public void WritePackageHeader(PackageDetails package)
        {
            // CreatePackageFolder's return value is used as the folder, so the header is written
            // there even if PackageFolder has not been set yet.
            String packageFolder = package.CreatePackageFolder();
            String headerFile = Path.Combine(packageFolder, HeaderFileName);

            // XmlSerializer cannot write a Dictionary, so the NC settings are flattened into
            // "key|value" strings in XmlSettings before serializing, and ReadPackageHeader
            // rebuilds them. For example, key Output and value Dstv become the string
            // "Output|Dstv".
            XmlSerializer writer = new XmlSerializer(typeof(PackageDetails));
            using (StreamWriter sw = new StreamWriter(headerFile))
            {
                // Before serializing create the XML list within the NcDetails object
                package.NcDetails.XmlSettings.Clear();
                foreach (KeyValuePair<String, String> setting in package.NcDetails.Settings)
                {
                    package.NcDetails.XmlSettings.Add(setting.Key + "|" + setting.Value);
                }

                // The whole PackageDetails object is written, including the freshly rebuilt
                // XmlSettings list.
                writer.Serialize(sw, package);
            }
        }

        /// <summary>
        /// Deserializes the package header and assigns a value to PackageFolder
        /// </summary>
        /// <param name="packageFolder">The folder from where to read the package header file</param>
        /// <returns>PackageDetails object</returns>
        public PackageDetails ReadPackageHeader(String packageFolder)
        {
            // The header file must exist; IsPackageFolder checks for it before
            // LoadAllPackageDetails calls this method.
            String headerFile = Path.Combine(packageFolder, HeaderFileName);

            XmlSerializer reader = new XmlSerializer(typeof(PackageDetails));
            using (StreamReader sr = new StreamReader(headerFile))
            {
                // PackageFolder and PackageFile are set from the folder being read rather than
                // from the saved header, so a package folder that has been moved still points to
                // itself.
                PackageDetails package = (PackageDetails)reader.Deserialize(sr);

                package.PackageFolder = packageFolder;
                package.PackageFile = package.MakePackageFileName();
                // The size is taken from the .tsp on disk when it exists. When it does not,
                // whatever size the header held is kept.
                if (File.Exists(package.PackageFile))
                {
                    FileInfo info = new FileInfo(package.PackageFile);
                    package.SizeInBytes = info.Length;
                }

                // After deserializing create the dictionary within the NcDetails object
                package.NcDetails.Settings.Clear();
                // Rebuilds the dictionary from the flattened list. An entry whose key or value
                // held a '|' splits into more than two parts and is skipped; "A|B" gives key A and
                // value B.
                foreach (String setting in package.NcDetails.XmlSettings)
                {
                    String[] pair = setting.Split(new Char[] { '|' });
                    if (pair.Length == 2)
                    {
                        package.NcDetails.Settings.Add(pair[0], pair[1]);
                    }
                }

                return package;
            }
        }

        /// <summary>
        /// Saves the package settings to the application data folder
        /// </summary>
        public void SaveSettings(PackagingSettings settings)
        {
            // The settings file is overwritten in full each time.
            XmlSerializer writer = new XmlSerializer(typeof(PackagingSettings));
            using (StreamWriter sw = new StreamWriter(_settingsFile))
            {
                writer.Serialize(sw, settings);
            }
        }

        /// <summary>
        /// Loads the package settings from the application data folder
        /// </summary>
        public PackagingSettings LoadSettings()
        {
            PackagingSettings settings = null;

            // When no settings file exists yet, as on first run, a new default PackagingSettings
            // object is returned.
            if (File.Exists(_settingsFile))
            {
                XmlSerializer reader = new XmlSerializer(typeof(PackagingSettings));
                using (StreamReader sr = new StreamReader(_settingsFile))
                {
                    settings = (PackagingSettings)reader.Deserialize(sr);
                }
            }
            else
            {
                settings = new PackagingSettings();
            }

            return settings;
        }

        /// <summary>
        /// Checks if a particular folder is a valid package folder
        /// </summary>
        /// <returns>True if folder is a valid package folder</returns>
        public Boolean IsPackageFolder(String folder)
        {
            // A folder counts as a package exactly when it holds the header file; its contents are
            // not otherwise checked.
            String headerFile = Path.Combine(folder, HeaderFileName);
            return File.Exists(headerFile);
        }

        /// <summary>
        /// Determines the path to the coversheet PDF file for a particular package
        /// </summary>
        /// <returns>Path to the coversheet file, or empty string if none exists</returns>
        public String GetCoversheetFileName(PackageDetails package)
        {
            // Returns an empty string rather than a path when the PDF does not exist, so callers
            // test with String.IsNullOrEmpty.
            String coversheetFile = Path.Combine(package.PackageFolder, CoversheetFileName);
            if (!File.Exists(coversheetFile))
                return String.Empty;

            return coversheetFile;
        }

        /// <summary>
        /// Sets each of the cell values in the particular row of the datagridview
        /// </summary>
        /// <param name="package">Package object</param>
        /// <param name="row">Row in the grid</param>
        public void PopulatePackageRow(PackageDetails package, DataGridViewRow row)
        {
            // The row's Tag holds the PackageDetails object, which SetResponseStatus and
            // ToggleResponseRecd cast back from the row.
            row.Tag = package;
            row.Cells["PackageID"].Value = package.PackageID;
            row.Cells["PackageName"].Value = package.PackageName;
            row.Cells["SourcePackage"].Value = package.SourcePackageName;
            row.Cells["PackageTitle"].Value = package.Title;
            row.Cells["PackageDescription"].Value = package.Description;
            row.Cells["Recipients"].Value = package.Recipients;
            // The displayed size is formatted to at most two decimals, while the cell's Tag keeps
            // the byte count for code that needs the raw number.
            row.Cells["PackageSize"].Value = package.SizeInMB.ToString("0.##") + " " + Localizer.GetString("albl_MB");
            row.Cells["PackageSize"].Tag = package.SizeInBytes;
            row.Cells["CreatedBy"].Value = package.CreatedBy;
            row.Cells["Purpose"].Value = package.Purpose;
            // The "g" format is the general short date and short time of the current culture. The
            // raw DateTime goes into the Tag.
            row.Cells["PackageCreated"].Value = package.CreationDate.ToString("g");
            row.Cells["PackageCreated"].Tag = package.CreationDate;
            // The sent and response dates show NoDateString while they still hold
            // DateTime.MinValue.
            row.Cells["PackageSent"].Value = package.SentDate != DateTime.MinValue ? package.SentDate.ToString("g") : NoDateString;
            row.Cells["PackageSent"].Tag = package.SentDate;
            row.Cells["ResponseReqdBy"].Value = package.ResponseReqdByDate != DateTime.MinValue ? package.ResponseReqdByDate.ToShortDateString() : NoDateString;
            row.Cells["ResponseReqdBy"].Tag = package.ResponseReqdByDate;
            row.Cells["ResponseRecd"].Value = package.ResponseRecd;

            // The status cell depends on the flags just written, so it is filled last.
            SetResponseStatus(row);
        }

        /// <summary>
        /// Sets each of the cell values in the particular row of the datagridview
        /// </summary>
        /// <param name="file">PackagedFile object</param>
        /// <param name="row">Row in the grid</param>
        public void PopulateFileRow(PackagedFile file, PackageDetails package, DataGridViewRow row)
        {
            // The later of the modified and created dates is shown, so a file whose creation time
            // is newer, as after a copy, shows that time.
            DateTime modifiedDate = (file.ModifiedDate > file.CreatedDate) ? file.ModifiedDate : file.CreatedDate;
            // Size in kilobytes, rounded half away from zero, with a minimum of 1 for any
            // non-empty file. For example, 1536 bytes gives 1.5 and then 2; 100 bytes gives about
            // 0.098, which rounds to 0 and is raised to 1; 0 bytes gives 0.
            long kB = (file.SizeInBytes > 0) ? (long)Math.Max(Math.Round((Double)(file.SizeInBytes / 1024.0f), MidpointRounding.AwayFromZero), 1) : 0;
            // The type is the extension without its dot, in upper case, so "a.pdf" gives "PDF". A
            // name with no extension gives an empty type.
            String type = Path.HasExtension(file.PackagedName) ? Path.GetExtension(file.PackagedName).Remove(0, 1).ToUpper() : String.Empty;

            // This builds the same relative form as GetPathRelativeToPackageFolder, but for the
            // file's folder. For example, <package>\Drawings gives ".\Drawings", and the package
            // folder itself gives ".\".
            String folder = Path.GetDirectoryName(file.PackagedName);
            if (folder.StartsWith(package.PackageFolder, StringComparison.InvariantCultureIgnoreCase))
                folder = folder.Remove(0, package.PackageFolder.Length);

            if (!folder.StartsWith(Path.DirectorySeparatorChar.ToString()))
                folder= Path.DirectorySeparatorChar + folder;

            folder = "." + folder;

            row.Tag = file;
            row.Cells["NameColumn"].Value = Path.GetFileName(file.PackagedName);
            // TrimStart with an empty array removes leading white space from the formatted text.
            row.Cells["TypeColumn"].Value = String.Format(Localizer.GetString("albl__0__File"), type).TrimStart(new Char[0]);
            row.Cells["SizeColumn"].Value = kB.ToString() + " " + Localizer.GetString("albl_KB");
            // The Tag keeps the rounded kilobyte value as a long, while the cell shows it with a
            // unit.
            row.Cells["SizeColumn"].Tag = kB;
            row.Cells["LastChangedColumn"].Value = modifiedDate.ToString("g");
            row.Cells["LastChangedColumn"].Tag = modifiedDate;
            row.Cells["FolderColumn"].Value = folder;
        }

        /// <summary>
        /// Gets a path to a file, relative to the package folder
        /// </summary>
        /// <returns>Relative path</returns>
        public String GetPathRelativeToPackageFolder(String path, PackageDetails package)
        {
            String relativePath = path;
            // The prefix is compared without case and removed. A path outside the package folder
            // is kept whole and still gets the ".\" prefix. For example, C:\P\Pkg\Dwg\a.pdf with
            // package folder C:\P\Pkg gives ".\Dwg\a.pdf".
            if (path.StartsWith(package.PackageFolder, StringComparison.InvariantCultureIgnoreCase))
                relativePath = path.Remove(0, package.PackageFolder.Length);

            if (!relativePath.StartsWith(Path.DirectorySeparatorChar.ToString()))
                relativePath = Path.DirectorySeparatorChar + relativePath;

            relativePath = "." + relativePath;
            return relativePath;
        }

        /// <summary>
        /// Sets the response status on the particular grid row
        /// </summary>
        public void SetResponseStatus(DataGridViewRow row)
        {
            // The Tag must already hold a PackageDetails object, as PopulatePackageRow leaves it.
            PackageDetails package = (PackageDetails)row.Tag;

            // The checks run in priority order: not required, then received, then overdue, then
            // awaiting. A received package is never shown as overdue, and a package with no due
            // date, still MinValue, can only be awaiting.
            if (!package.ResponseReqd)
            {
                row.Cells["ResponseStatus"].Value = Localizer.GetString("albl_Not_Required");
                // Each branch stores the enum value in the Tag next to the localized text, so code
                // reading the cell does not depend on the language.
                row.Cells["ResponseStatus"].Tag = ResponseStatusValue.NotRequired;
            }
            else if (package.ResponseRecd)
            {
                row.Cells["ResponseStatus"].Value = Localizer.GetString("albl_Received");
                row.Cells["ResponseStatus"].Tag = ResponseStatusValue.Received;
            }
            else if (package.ResponseReqdByDate != DateTime.MinValue && DateTime.Now > package.ResponseReqdByDate)
            {
                row.Cells["ResponseStatus"].Value = Localizer.GetString("albl_Overdue");
                row.Cells["ResponseStatus"].Tag = ResponseStatusValue.Overdue;
            }
            else
            {
                row.Cells["ResponseStatus"].Value = Localizer.GetString("albl_Awaiting");
                row.Cells["ResponseStatus"].Tag = ResponseStatusValue.Awaiting;
            }
        }

        /// <summary>
        /// Toggles the bit in the package to record that a response has been received
        /// </summary>
        public void ToggleResponseRecd(DataGridViewRow row)
        {
            // Only the in-memory object and the check-box cell change here. The header file on
            // disk is untouched until the header is written again.
            PackageDetails package = (PackageDetails)row.Tag;
            package.ResponseRecd = !package.ResponseRecd;
            
            // The status cell is not refreshed here, so callers must call SetResponseStatus
            // afterwards to keep the two cells consistent.
            row.Cells["ResponseRecd"].Value = package.ResponseRecd;
        }

        /// <summary>
        /// Gets a list of all valid package details for the current model.
        /// </summary>
        public List<PackageDetails> LoadAllPackageDetails()
        {
            List<PackageDetails> list = new List<PackageDetails>();

            // When the root folder does not exist yet, as before any package has been made, the
            // list is empty.
            if (Directory.Exists(PackagesRootFolder))
            {
                // Only direct subfolders are checked. The .tsp files in the root are ignored, and
                // each package's details come from its folder's header.
                foreach (string folder in Directory.GetDirectories(PackagesRootFolder, "*", SearchOption.TopDirectoryOnly))
                {
                    // skip the temp folders
                    if (Path.GetFileName(folder).StartsWith(TempFolderPrefix))
                        continue;

                    // Folders without a header file are left out of the list.
                    if (IsPackageFolder(folder))
                    {
                        PackageDetails package = ReadPackageHeader(folder);
                        list.Add(package);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Gets the list of files contained within a package
        /// </summary>
        /// <returns>List of files</returns>
        public List<String> GetFilesInPackage(PackageDetails package)
        {
            List<String> list = new List<String>();
            
            // The search covers all subfolders, so files in nested folders such as drawings or NC
            // output are included with full paths.
            foreach (string file in Directory.GetFiles(package.PackageFolder, "*.*", SearchOption.AllDirectories))
            {
                // exclude the header and coversheet files
                if (String.Compare(Path.GetFileName(file), HeaderFileName, true) == 0)
                    continue;
                if (String.Compare(Path.GetFileName(file), CoversheetFileName, true) == 0)
                    continue;

                list.Add(file);
            }

            return list;
        }

        /// <summary>
        /// Unzips the package to a temporary folder
        /// </summary>
        public String UnzipPackageToTempFolder(String packageFile)
        {
            // The temporary folder is named after the package file, for example <root>\__MyPackage
            // for MyPackage.tsp. The prefix keeps it out of LoadAllPackageDetails.
            String tempFolderName = Path.Combine(PackagesRootFolder, TempFolderPrefix + Path.GetFileNameWithoutExtension(packageFile));
            // Any earlier extraction with the same name is removed first, so the folder holds only
            // this archive's contents.
            if (Directory.Exists(tempFolderName))
                Directory.Delete(tempFolderName, true);

            Directory.CreateDirectory(tempFolderName);
            using (ZipFile zipFile = ZipFile.Read(packageFile))
            {
                // Entries are extracted and any existing file is overwritten without prompting.
                // The caller gets the folder path and owns its removal.
                zipFile.ExtractAll(tempFolderName, ExtractExistingFileAction.OverwriteSilently);
            }

            return tempFolderName;
        }

        /// <summary>
        /// Shows an error message for the owner form
        /// </summary>
        public void ShowErrorMessage(IWin32Window owner, String message)
        {
            MessageBox.Show(owner, message, Localizer.GetString("albl_Packaging_Tool"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Creates the package folder in the packages root folder, given the PackageName and SourcePackageName fields.
        /// </summary>
        public PackageDetails CreatePackage()
        {
            // The PackageID is a new GUID, so every package gets a unique ID even when names
            // repeat.
            PackageDetails package = new PackageDetails();

            // provide values for some of the fields of the PackageDetails object..
            package.PackageID = Guid.NewGuid().ToString();
            package.CreationDate = DateTime.Now;
            package.ModelName = ModelName;
            package.PackageName = package.MakePackageName();
            package.PackageFolder = Path.Combine(PackagesRootFolder, package.PackageName);
            package.PackageFile = Path.Combine(PackagesRootFolder, package.PackageName + ".tsp");

            package.CreatePackageFolder();

            return package;
        }

        /// <summary>
        /// Deletes the package folder and tsp file from the packages root folder
        /// </summary>
        public void DeletePackage(PackageDetails package)
        {
            // Delete package folder
            if (!String.IsNullOrEmpty(package.PackageFolder) && Directory.Exists(package.PackageFolder))
                Directory.Delete(package.PackageFolder, true);

            // Delete the tsp file
            if (!String.IsNullOrEmpty(package.PackageFile) && File.Exists(package.PackageFile))
                File.Delete(package.PackageFile);
        }

        /// <summary>
        /// Sends an email message with the attached coversheet and package files contained in the PackageDetails object.
        /// </summary>
        public void SendPackage(PackageDetails package)
        {
            // Recipients, attachments and the message text are all added to this one mail object,
            // which SendMailPopup then shows.
            MAPI mapi = new MAPI();

            if (!String.IsNullOrEmpty(package.Recipients))
            {
                // Recipients are split on semicolons by ParseEmailAddresses. An entry whose
                // Address is empty is skipped.
                foreach (EmailAddress email in ParseEmailAddresses(package.Recipients))
                {
                    if (!String.IsNullOrEmpty(email.Address))
                    {
                        mapi.AddRecipientTo(email.Address);
                    }
                }
            }

            // The coversheet is attached only if it has been generated into the package folder.
            if (File.Exists(Path.Combine(package.PackageFolder, CoversheetFileName)))
            {
                mapi.AddAttachment(Path.Combine(package.PackageFolder, CoversheetFileName));
            }
            
            {
                // The footnote is chosen by package type and appended after a blank line below the
                // description.
                String footNote = package.Type == PackageType.Zip 
                    ? Localizer.GetString("albl_Note__Tekla_Structures_Package___tsp__files_are_in_standard_zip_format_and_can_be_opened_with_the_TS_Packaging_Tool_or_any_third_party_zip_files_tool_") 
                    : Localizer.GetString("albl_Note__BIMsight___tbp__files_can_be_opened_with_Tekla_BIMsight__which_can_be_downloaded_from_www_teklabimsight_com_");

                // The package archive is attached in every case, so it must already exist;
                // CreatePackageFile makes it.
                mapi.AddAttachment(package.PackageFile);
                mapi.SendMailPopup(package.Title, package.Description + Environment.NewLine + Environment.NewLine + footNote);
            }
        }

        /// <summary>
        /// Zips the package folder into the package file (tsp). Uses the method that overwrites the header file too.
        /// </summary>
        public void CreatePackageFile(PackageDetails package, EventHandler<SaveProgressEventArgs> saveProgressEvent)
        {
            // The header is written into the folder first, so the archive holds the current header
            // along with the files.
            WritePackageHeader(package);

            using (ZipFile zipFile = new ZipFile())
            {
                // The optional handler is attached before AddDirectory and Save, so it receives
                // progress for the whole save.
                if (saveProgressEvent != null)
                    zipFile.SaveProgress += saveProgressEvent;

                // The folder's contents are added to the archive and saved to the .tsp path,
                // replacing any earlier file there.
                zipFile.AddDirectory(package.PackageFolder);
                zipFile.Save( package.PackageFile );
            }

            // Set the file size
            FileInfo info = new FileInfo(package.PackageFile);
            package.SizeInBytes = info.Length;
        }
        /// <summary>
        /// Overload for callers that need no progress reporting.
        /// </summary>
        public void CreatePackageFile(PackageDetails package)
        {
            CreatePackageFile(package, null);
        }

        /// <summary>
        /// Overwrites the package header file
        /// </summary>
        public void UpdatePackageHeader(PackageDetails package)
        {
            // The header in the folder is refreshed, and then only that file and the coversheet
            // are replaced inside the existing archive. The other entries are not repacked. The
            // .tsp must already exist for ZipFile.Read.
            WritePackageHeader(package);

            using (ZipFile zipFile = ZipFile.Read(package.PackageFile))
            {
                if (File.Exists(Path.Combine(package.PackageFolder, CoversheetFileName)))
                {
                    // The empty directory path places the entry at the archive root, where
                    // AddDirectory put the folder's top-level files.
                    zipFile.UpdateFile(Path.Combine(package.PackageFolder, CoversheetFileName), String.Empty);
                }

                zipFile.UpdateFile(Path.Combine(package.PackageFolder, HeaderFileName), String.Empty);
                // Save with no argument writes the changes back to the file the archive was read
                // from.
                zipFile.Save();
            }
        }

        /// <summary>
        /// Gets a list of all drawings defined in the current model
        /// </summary>
        /// <returns>Dictionary keyed by the Drawing object and valued by the Assembly Pos/Part Pos values, that help identify the drawing</returns>
        public Dictionary<Drawing, String> LoadDrawingsList()
        {
            // Keyed by the Drawing object. The value is the assembly position for assembly and
            // cast unit drawings, the part position for single-part drawings, and empty for every
            // other type or when the identifier is invalid.
            Dictionary<Drawing, String> list = new Dictionary<Drawing, String>();

            // Each drawing is looked up in the model by its identifier to read the position
            // through a report property. The cost therefore grows with the number of drawings.
            DrawingEnumerator enumerator = _drawingHandler.GetDrawings();
            while (enumerator.MoveNext())
            {
                String assemblyPos = String.Empty;
                // The type checks send each drawing to the identifier property its class has.
                // GetDrawingsForSelectedParts matches the stored values against the same kinds of
                // drawing.
                if (enumerator.Current is AssemblyDrawing)
                {
                    AssemblyDrawing drawing = (AssemblyDrawing)enumerator.Current;
                    if (drawing.AssemblyIdentifier.IsValid())
                        _model.SelectModelObject(drawing.AssemblyIdentifier).GetReportProperty("ASSEMBLY_POS", ref assemblyPos);
                }
                else if (enumerator.Current is CastUnitDrawing)
                {
                    CastUnitDrawing drawing = (CastUnitDrawing)enumerator.Current;
                    if (drawing.CastUnitIdentifier.IsValid())
                        _model.SelectModelObject(drawing.CastUnitIdentifier).GetReportProperty("ASSEMBLY_POS", ref assemblyPos);
                }
                else if (enumerator.Current is SinglePartDrawing)
                {
                    SinglePartDrawing drawing = (SinglePartDrawing)enumerator.Current;
                    if (drawing.PartIdentifier.IsValid())
                        _model.SelectModelObject(drawing.PartIdentifier).GetReportProperty("PART_POS", ref assemblyPos);
                }

                list.Add(enumerator.Current, assemblyPos);
            }

            return list;
        }

        /// <summary>
        /// Gets the drawing that is currently loaded in the drawing editor.
        /// </summary>
        public Drawing GetActiveDrawing()
        {
            // Returns whatever drawing the drawing editor currently has open.
            return _drawingHandler.GetActiveDrawing();
        }

        /// <summary>
        /// Sets each of the cell values in the particular row of the grid
        /// </summary>
        public void PopulateDrawingRow(Drawing drawing, PackageDetails sourcePackage, DataGridViewRow row)
        {
            // Every flag starts false and is raised below only when the source package holds a
            // matching drawing file.
            row.Cells["SelectColumn"].Value = false;
            // The type letter from GetDrawingTypeCharacter is both displayed and used, together
            // with name and mark, to match the drawing to packaged files.
            row.Cells["TypeColumn"].Value = GetDrawingTypeCharacter(drawing);
            row.Cells["NameColumn"].Value = drawing.Name;
            row.Cells["MarkColumn"].Value = drawing.Mark;
            row.Cells["CreatedColumn"].Value = drawing.CreationDate.ToShortDateString();
            row.Cells["CreatedColumn"].Tag = drawing.CreationDate;
            row.Cells["ModifiedColumn"].Value = drawing.ModificationDate != DateTime.MinValue ? drawing.ModificationDate.ToShortDateString() : NoDateString;
            row.Cells["ModifiedColumn"].Tag = drawing.ModificationDate;
            row.Cells["PreviouslyPackagedColumn"].Value = false;
            row.Cells["ModifiedSinceColumn"].Value = false;
            row.Cells["DeletedSinceColumn"].Value = false;
            row.Cells["RevisionColumn"].Value = GetDrawingRevision(drawing);
            // Sheet size shown as whole numbers, width by height; a sheet of 841.0 by 594.0 gives
            // "841x594".
            row.Cells["SizeColumn"].Value = drawing.GetSheet().Width.ToString("F0") + "x" + drawing.GetSheet().Height.ToString("F0");
            row.Cells["IssueColumn"].Value = drawing.IsIssued;
            row.Cells["LockColumn"].Value = drawing.IsLocked;
            row.Cells["FreezeColumn"].Value = drawing.IsFrozen;
            row.Cells["MasterColumn"].Value = drawing.IsMasterDrawing;
            // The status enum is shown as localized text from GetDrawingUpToDateStatusText.
            row.Cells["UpToDateColumn"].Value = GetDrawingUpToDateStatusText(drawing.UpToDateStatus);
            row.Cells["Title1Column"].Value = drawing.Title1;
            row.Cells["Title2Column"].Value = drawing.Title2;
            row.Cells["Title3Column"].Value = drawing.Title3;

            // Set flags to indicate whether previously packaged, or modified since package created
            if (sourcePackage != null)
            {
                foreach (PackagedFile file in sourcePackage.PackagedFiles)
                {
                    // A packaged drawing matches when its stored mark, name and type letter all
                    // equal the drawing's current values. Renaming a drawing therefore breaks the
                    // match.
                    if (file.FileType == PackagedFileType.Drawing &&
                        file.GetAttribute("DrawingMark") == drawing.Mark &&
                        file.GetAttribute("DrawingName") == drawing.Name &&
                        file.GetAttribute("DrawingType") == GetDrawingTypeCharacter(drawing))
                    {
                        // If drawing found and up to date, then include it in the list by default
                        if (IsDrawingExportable(drawing))
                            row.Cells["SelectColumn"].Value = true;

                        row.Cells["PreviouslyPackagedColumn"].Value = true;

                        // Each side uses the later of its created and modified dates. For example,
                        // a drawing changed on the 10th against a file packaged on the 5th is
                        // flagged as modified since packaging.
                        DateTime modifiedDate = (drawing.ModificationDate > drawing.CreationDate) ? drawing.ModificationDate : drawing.CreationDate;
                        DateTime packagedDate = (file.ModifiedDate > file.CreatedDate) ? file.ModifiedDate : file.CreatedDate;
                        if (modifiedDate > packagedDate)
                        {
                            row.Cells["ModifiedSinceColumn"].Value = true;
                        }
                    }
                }
            }

            // The Tag holds the Drawing here, whereas deleted rows from PopulateDrawingRow's
            // counterpart hold a PackagedFile. Code reading the Tag must check which type it has.
            row.Tag = drawing;
        }

        /// <summary>
        /// Fills a drawing grid row for a drawing that was in the source package but no longer
        /// exists in the model. Every value comes from the attributes saved with the packaged file,
        /// the previously packaged and deleted flags are set, and the Tag holds the PackagedFile.
        /// </summary>
        public void PopulateDeletedDrawingRow(PackagedFile deletedFile, DataGridViewRow row)
        {
            row.Cells["SelectColumn"].Value = false;
            row.Cells["TypeColumn"].Value = deletedFile.GetAttribute("DrawingType");
            row.Cells["NameColumn"].Value = deletedFile.GetAttribute("DrawingName");
            row.Cells["MarkColumn"].Value = deletedFile.GetAttribute("DrawingMark");
            row.Cells["CreatedColumn"].Value = deletedFile.CreatedDate.ToShortDateString();
            row.Cells["CreatedColumn"].Tag = deletedFile.CreatedDate;
            row.Cells["ModifiedColumn"].Value = deletedFile.ModifiedDate != DateTime.MinValue ? deletedFile.ModifiedDate.ToShortDateString() : NoDateString;
            row.Cells["ModifiedColumn"].Tag = deletedFile.ModifiedDate;
            row.Cells["PreviouslyPackagedColumn"].Value = true;
            row.Cells["ModifiedSinceColumn"].Value = false;
            row.Cells["DeletedSinceColumn"].Value = true;
            row.Cells["RevisionColumn"].Value = deletedFile.GetAttribute("DrawingRevision");
            row.Cells["SizeColumn"].Value = deletedFile.GetAttribute("DrawingSize");
            // The Boolean columns are read through GetAttributeAsBool, matching how the same
            // attributes appear in the coversheet drawing table.
            row.Cells["IssueColumn"].Value = deletedFile.GetAttributeAsBool("DrawingIsIssued");
            row.Cells["LockColumn"].Value = deletedFile.GetAttributeAsBool("DrawingIsLocked");
            row.Cells["FreezeColumn"].Value = deletedFile.GetAttributeAsBool("DrawingIsFrozen");
            row.Cells["MasterColumn"].Value = deletedFile.GetAttributeAsBool("DrawingIsMaster");
            row.Cells["UpToDateColumn"].Value = deletedFile.GetAttribute("DrawingUpToDateStatus");
            row.Cells["Title1Column"].Value = deletedFile.GetAttribute("DrawingTitle1");
            row.Cells["Title2Column"].Value = deletedFile.GetAttribute("DrawingTitle2");
            row.Cells["Title3Column"].Value = deletedFile.GetAttribute("DrawingTitle3");

            row.Tag = deletedFile;
        }

        /// <summary>
        /// Returns the drawing files of the source package that have no current drawing with the
        /// same mark, name and type letter. These are the drawings deleted from the model since
        /// that package was made. Only the keys of the dictionary are used.
        /// </summary>
        public List<PackagedFile> FindDeletedDrawingFiles(Dictionary<Drawing, String> drawings, List<PackagedFile> sourceFiles)
        {
            List<PackagedFile> deletedFiles = new List<PackagedFile>();

            // Only files of drawing type are checked. Every other packaged file is ignored here,
            // whatever it contains.
            foreach (PackagedFile file in sourceFiles.FindAll( file => { return file.FileType == PackagedFileType.Drawing; } ))
            {
                Boolean foundMatchingFile = false;
                // Each source file is compared with every drawing, so the work grows with files
                // times drawings. The inner loop stops at the first match.
                foreach (Drawing drawing in drawings.Keys)
                {
                    if (file.GetAttribute("DrawingMark") == drawing.Mark &&
                        file.GetAttribute("DrawingName") == drawing.Name &&
                        file.GetAttribute("DrawingType") == GetDrawingTypeCharacter(drawing))
                    {
                        foundMatchingFile = true;
                        break;
                    }
                }
                if (!foundMatchingFile)
                {
                    deletedFiles.Add(file);
                }
            }

            return deletedFiles;
        }

        /// <summary>
        /// Gets the character (etc G, A, C, M, W or U) that represents the drawing type
        /// </summary>
        public String GetDrawingTypeCharacter(Drawing drawing)
        {
            // The order of the checks decides which letter is used when a drawing object matches
            // more than one type. Any type not listed gives "U". The letters are saved as the
            // DrawingType attribute and compared later, so changing them breaks matching with
            // older packages.
            if (drawing is GADrawing)
                return "G";
            else if (drawing is AssemblyDrawing)
                return "A";
            else if (drawing is CastUnitDrawing)
                return "C";
            else if (drawing is MultiDrawing)
                return "M";
            else if (drawing is SinglePartDrawing)
                return "W";
            else
                return "U";
        }

        /// <summary>
        /// Gets the up-to-date status text for the UTD enumeration
        /// </summary>
        public String GetDrawingUpToDateStatusText(DrawingUpToDateStatus status)
        {
            // Each listed status maps to its own localized string. Any other value falls back to
            // the unknown text.
            switch (status)
            {
                case DrawingUpToDateStatus.AllPartsDeleted:
                    return Localizer.GetString("albl_All_parts_deleted");
                case DrawingUpToDateStatus.CopiedViewHasChanged:
                    return Localizer.GetString("albl_Copied_view_changed");
                case DrawingUpToDateStatus.DrawingIsUpToDate:
                    return Localizer.GetString("albl_Drawing_is_up_to_date");
                case DrawingUpToDateStatus.DrawingIsUpToDateButMayNeedChecking:
                    return Localizer.GetString("albl_Drawing_is_up_to_date_but_may_need_checking");
                case DrawingUpToDateStatus.DrawingWasCloned:
                    return Localizer.GetString("albl_Drawing_was_cloned");
                case DrawingUpToDateStatus.DrawingWasSplit:
                    return Localizer.GetString("albl_Drawing_was_split");
                case DrawingUpToDateStatus.DrawingWasUpdated:
                    return Localizer.GetString("albl_Drawing_was_updated");
                case DrawingUpToDateStatus.IncludedDrawingModified:
                    return Localizer.GetString("albl_Included_drawing_modified");
                case DrawingUpToDateStatus.NumberingSeriesDecreased:
                    return Localizer.GetString("albl_Number_of_parts_in_numbering_series_decreased");
                case DrawingUpToDateStatus.NumberingSeriesIncreased:
                    return Localizer.GetString("albl_Number_of_parts_in_numbering_series_increased");
                case DrawingUpToDateStatus.OriginalPartDeleted:
                    return Localizer.GetString("albl_Original_part_deleted");
                case DrawingUpToDateStatus.PartsWereModified:
                    return Localizer.GetString("albl_Parts_were_modified");
                default:
                    return Localizer.GetString("albl_Unknown");
            }
        }

        /// <summary>
        /// Gets the revision via reflection, because Identifier property is protected.
        /// </summary>
        public String GetDrawingRevision(Drawing drawing)
        {
            String revision = String.Empty;

            Type type = drawing.GetType();
            // The property is looked up by name among non-public instance members of the drawing's
            // runtime type. The identifier it holds is the key for the report lookup below.
            PropertyInfo property = type.GetProperty("Identifier", BindingFlags.Instance | BindingFlags.NonPublic);     // tell it what to look for
            TS.Identifier identifier = (TS.Identifier)property.GetValue(drawing, null);
            // A Beam is created only to carry the drawing's identifier, because GetReportProperty
            // is called on a model object and works through its Identifier.
            Beam modelObject = new Beam();
            modelObject.Identifier = identifier;
            String reportRevision = String.Empty;
            // The revision mark is returned only when the report property lookup succeeds.
            // Otherwise the result is the empty string.
            if (modelObject.GetReportProperty("REVISION.MARK", ref reportRevision))
            {
                revision = reportRevision;
            }

            return revision;
        }

        /// <summary>
        /// Converts a drawing to a PDF, DXF or DWG file, in the specified output folder.
        /// </summary>
        /// <returns>Path to the converted drawing</returns>
        public String ConvertDrawing(Drawing drawing, DrawingType drawingType, Boolean embedFonts, String outputFolder, String outputFileName)
        {
            // The drawing is opened in the editor because the export macro works on the active
            // drawing. If it cannot be opened, the method throws before anything runs.
            if (!_drawingHandler.SetActiveDrawing(drawing, true))
            {
                throw new Exception(Localizer.GetString("albl_Failed_to_open_drawing___check_if_drawing_is_up_to_date"));
            }

            // PDF output also starts from a DXF export, which is converted to PDF further down.
            String fileType = drawingType == DrawingType.DWG ? "DWG" : "DXF";

            // Run the macro that exports the drawing as a DXF/DWG file
            String macroName = String.Format("PackagingTool_ExportTo{0}.cs", fileType);
            // The relative path reaches the drawings subfolder where the constructor wrote these
            // macros.
            if (!Operation.RunMacro("..\\drawings\\" + macroName))
            {
                throw new Exception(String.Format(Localizer.GetString("albl_Failed_to_run_macro___0_"), macroName));
            }

            // Get the file path from the 'plot output folder'
            String exportFilePath = Path.Combine( _plotFilesDirectory, "_temp." + fileType.ToLower() );

            // Wait for the file to appear ..
            int sanity;
            // The loop polls every 100 ms for up to 300 tries, about 30 seconds. DoEvents keeps
            // the UI responsive while waiting. A missing file after the wait is reported below,
            // after the drawing is closed.
            for (sanity = 0; !File.Exists(exportFilePath) && sanity < 300; sanity++)
            {
                System.Threading.Thread.Sleep(100);
                System.Windows.Forms.Application.DoEvents();
            }
            

            // Close the drawing
            if (!_drawingHandler.CloseActiveDrawing(false))
            {
                throw new Exception(Localizer.GetString("albl_Failed_to_close_drawing"));
            }

            // Sanity check - do we have the intermediate file?
            if (!File.Exists(exportFilePath))
            {
                throw new Exception(String.Format(Localizer.GetString("albl_Failed_to_generate__intermediate__file___0_"), exportFilePath));
            }

            // Make a list of all the images - if we're converting to PDF we need to change the extension to BMP
            List<String> imageFiles = new List<String>();
            // Image files in the top level of the plot folder are gathered by extension, compared
            // in lower case.
            List<String> imageExts = new List<String>(new String[] { ".bmp", ".jpg", ".gif", ".tif", ".png" });
            List<String> ourImages = Directory.GetFiles(_plotFilesDirectory, "*.*", SearchOption.TopDirectoryOnly).Where(f => imageExts.Contains(Path.GetExtension(f).ToLower())).ToList();
            if (ourImages.Count > 0)
            {
                // For DWG, every image found in the plot folder is taken along. For DXF and PDF,
                // only images whose names appear in the intermediate file's text are kept.
                if (drawingType == DrawingType.DWG)
                {
                    imageFiles.AddRange(ourImages);
                }
                else
                {
                    Boolean success = false;
                    // Encoding.Default is used both to read and to write the lines back, so the
                    // text keeps the same byte encoding on the round trip.
                    String[] lines = File.ReadAllLines(exportFilePath, Encoding.Default);
                    for (Int32 line = 0; line < lines.Length; line++)
                    {
                        foreach (String image in ourImages)
                        {
                            String imageName = Path.GetFileName(image);
                            // Image names are found without case. Each image is added to the list
                            // once, however many lines mention it.
                            Int32 index = lines[line].IndexOf( imageName, StringComparison.InvariantCultureIgnoreCase);
                            if (index >= 0)
                            {
                                if (!imageFiles.Contains(image, StringComparer.InvariantCultureIgnoreCase))
                                {
                                    imageFiles.Add(image);
                                }

                                // For PDF only, a reference to a non-BMP image is rewritten in
                                // place to the same name with .bmp, and the rest of the line is
                                // kept. For example, "logo.jpg" becomes "logo.bmp". The success
                                // flag records that at least one line changed.
                                if (drawingType == DrawingType.PDF)
                                {
                                    // Make sure the extension is BMP
                                    if (Path.GetExtension(image).ToLower() != ".bmp")
                                    {
                                        String imageNameBmp = Path.ChangeExtension(imageName, ".bmp");
                                        lines[line] = lines[line].Substring(0, index) + imageNameBmp + lines[line].Substring(index + imageName.Length);      // replace the extension
                                        success = true;
                                    }
                                }
                            }
                        }
                    }
                    // The file is converted and rewritten only if a reference was changed.
                    // Otherwise it is left as the macro produced it.
                    if (success)
                    {
                        // check if they're already BMPs - convert them if they're not
                        for (int image = 0; image < imageFiles.Count; image++)
                        {
                            if (Path.GetExtension(imageFiles[image]).ToLower() != ".bmp")
                            {
                                // A BMP copy is written beside each non-BMP image, replacing any
                                // BMP of the same name, so the rewritten references find their
                                // files.
                                using (Bitmap jpeg = new Bitmap(imageFiles[image]))
                                {
                                    String imageOutput = Path.ChangeExtension(imageFiles[image], ".bmp");
                                    if (File.Exists(imageOutput))
                                        File.Delete(imageOutput);

                                    jpeg.Save(imageOutput, ImageFormat.Bmp);
                                    // The trailing '*' marks this entry as a generated BMP, so the
                                    // PDF branch can find and delete it after conversion. The
                                    // marker is removed from the name before the file is deleted.
                                    imageFiles[image] = imageOutput + "*";      // a little hacky
                                }
                            }
                        }
                        File.WriteAllLines(exportFilePath, lines, Encoding.Default);
                    }
                } 
            }

            // The output name is the given file name plus the extension for the drawing type,
            // placed in the output folder.
            String outputPath = Path.Combine(outputFolder, outputFileName + GetExtensionForDrawingType(drawingType));

            // Run the conversion routine
            switch (drawingType)
            {
                case DrawingType.DWG:
                    // DWG and DXF are moved, not copied, so the intermediate file is gone
                    // afterwards. Each collected image is copied beside the output with its dates,
                    // unless a file of that name already exists there.
                    File.Move(exportFilePath, outputPath);
                    foreach (String imageFile in imageFiles)
                    {
                        String outputFile = Path.Combine(outputFolder, Path.GetFileName(imageFile));
                        if (!File.Exists(outputFile))
                            CopyFilePreservingDates(imageFile, outputFile);
                    }
                    break;
                case DrawingType.DXF:
                    File.Move(exportFilePath, outputPath);
                    foreach (String imageFile in imageFiles)
                    {
                        String outputFile = Path.Combine(outputFolder, Path.GetFileName(imageFile));
                        if (!File.Exists(outputFile))
                            CopyFilePreservingDates(imageFile, outputFile);
                    }
                    break;
                case DrawingType.PDF:
                default:
                    // The sheet width and height are passed to the converter along with the font
                    // embedding choice.
                    Double width = drawing.GetSheet().Width;
                    Double height = drawing.GetSheet().Height;
                    Boolean success = DwgConverter.ConvertDrawingFile(exportFilePath, outputPath, DwgConverter.OutputType.OT_PDF, 0, String.Empty, false, embedFonts, true, width, height, true);

                    // Remove all the BMP files
                    foreach (String delete in imageFiles.Where(f => f.EndsWith("*")))
                    {
                        if (File.Exists(delete.TrimEnd(new Char[] { '*' })))
                            File.Delete(delete.TrimEnd(new Char[] { '*' }));
                    }
                    // The intermediate file is deleted whether or not the conversion succeeded.
                    File.Delete(exportFilePath);

                    if (!success)
                    {
                        String errorMessage = String.Format(Localizer.GetString("albl_Failed_to_generate_PDF_file___0_"), outputPath);

                        String lastError = String.Empty;
                        // A positive return means the converter has an error text, which is added
                        // to the message on its own line.
                        if (DwgConverter.GetLastConvertError(ref lastError) > 0)
                        {
                            errorMessage = errorMessage + Environment.NewLine + String.Format(Localizer.GetString("albl_Conversion_Error___0_"), lastError);
                        }

                        throw new Exception(errorMessage);
                    }
                    break;
            }

            // Fix the file dates
            if (File.Exists(outputPath))
            {
                FileInfo info = new FileInfo(outputPath);
                info.CreationTime = drawing.CreationDate;
                if (drawing.ModificationDate != DateTime.MinValue)
                {
                    info.LastWriteTime = info.LastAccessTime = drawing.ModificationDate;
                }
                else
                {
                    info.LastWriteTime = info.LastAccessTime = drawing.CreationDate;
                }
            }

            return outputPath;
        }

        /// <summary>
        /// Returns a single string that represents the drawing, eg: 0001-P1-A-001
        /// </summary>
        public String GetDrawingIdent(Drawing drawing, String revision)
        {
            // Square brackets are removed from the mark, and mark, name and type letter are joined
            // with hyphens. A non-blank revision is trimmed and appended. For example, mark
            // "[A1]", name "P1", assembly type and revision "2" give "A1-P1-A-2".
            String ident = drawing.Mark.Replace("[", String.Empty).Replace("]", String.Empty) + "-" + drawing.Name + "-" + GetDrawingTypeCharacter(drawing);
            if ( !String.IsNullOrEmpty(revision.Trim()))
                ident = ident + "-" + revision.Trim();
            
            // If there are any characters that are invalid for file names then remove them
            ident = new String(ident.Where(c => !Path.GetInvalidFileNameChars().Contains(c)).ToArray());

            return ident;
        }

        /// <summary>
        /// Gets the extension for the specified drawing type: pdf, dxf, dwg.
        /// </summary>
        public String GetExtensionForDrawingType(DrawingType drawingType)
        {
            // Any value that is not listed falls through to .pdf together with PDF.
            switch (drawingType)
            {
                case DrawingType.PDF:
                default:
                    return ".pdf";
                case DrawingType.DXF:
                    return ".dxf";
                case DrawingType.DWG:
                    return ".dwg";
            }
        }

        /// <summary>
        /// Checks if a drawing is exportable or not based on its up-to-date status
        /// </summary>
        public Boolean IsDrawingExportable(Drawing drawing)
        {
            // Locked drawings are never exportable. Otherwise only the five listed states count,
            // so a drawing whose parts were modified or deleted is left out.
            return !drawing.IsLocked &&
                    (drawing.UpToDateStatus == DrawingUpToDateStatus.DrawingIsUpToDate ||
                     drawing.UpToDateStatus == DrawingUpToDateStatus.DrawingIsUpToDateButMayNeedChecking ||
                     drawing.UpToDateStatus == DrawingUpToDateStatus.DrawingWasUpdated ||
                     drawing.UpToDateStatus == DrawingUpToDateStatus.DrawingWasCloned ||
                     drawing.UpToDateStatus == DrawingUpToDateStatus.DrawingWasSplit);
        }

        /// <summary>
        /// Determines a list of drawings that are associated with the selected model parts.
        /// </summary>
        public List<Drawing> GetDrawingsForSelectedParts(Dictionary<Drawing, String> allDrawings, out Boolean numberingOutOfDate)
        {
            List<Drawing> drawings = new List<Drawing>();

            // The flag is set false first, because it is an out parameter and must be assigned on
            // every path.
            numberingOutOfDate = false;

            TS.Model.UI.ModelObjectSelector selector = new TS.Model.UI.ModelObjectSelector();
            ModelObjectEnumerator enumerator = selector.GetSelectedObjects();
            // Turning off instance selection keeps assembly instances out of the enumeration.
            enumerator.SelectInstances = false;

            while (enumerator.MoveNext())
            {
                String assemblyPos = String.Empty;
                String partPos = String.Empty;
                if (enumerator.Current is TS.Model.Assembly)
                {
                    // Assemblies supply only an assembly position. Parts supply both their
                    // assembly position and their own part position.
                    enumerator.Current.GetReportProperty("ASSEMBLY_POS", ref assemblyPos);
                }
                else if (enumerator.Current is TS.Model.Part)
                {
                    enumerator.Current.GetReportProperty("ASSEMBLY_POS", ref assemblyPos);
                    enumerator.Current.GetReportProperty("PART_POS", ref partPos);
                }

                // A position containing '?' is treated as not numbered. It is cleared so it
                // matches nothing, and the caller is told through numberingOutOfDate.
                if (assemblyPos.Contains("?"))
                {
                    assemblyPos = String.Empty;
                    numberingOutOfDate = true;
                }
                if (partPos.Contains("?"))
                {
                    partPos = String.Empty;
                    numberingOutOfDate = true;
                }

                if (!String.IsNullOrEmpty(assemblyPos) || !String.IsNullOrEmpty(partPos))
                {
                    // Find drawings that match these values ..
                    foreach (KeyValuePair<Drawing, String> drawing in allDrawings)
                    {
                        Drawing key = drawing.Key;
                        String value = drawing.Value;

                        if (!String.IsNullOrEmpty(value))
                        {
                            // Assembly positions match assembly and cast unit drawings, and part
                            // positions match single-part drawings. This mirrors the values stored
                            // by LoadDrawingsList, and drawings with an empty stored value are
                            // skipped.
                            if (!String.IsNullOrEmpty(assemblyPos) && (key is AssemblyDrawing || key is CastUnitDrawing) && assemblyPos == value)
                            {
                                // The Contains check keeps a drawing listed once, even when
                                // several selected objects lead to it.
                                if (!drawings.Contains(key))
                                    drawings.Add(key);
                            }
                            else if (!String.IsNullOrEmpty(partPos) && key is SinglePartDrawing && partPos == value)
                            {
                                if (!drawings.Contains(key))
                                    drawings.Add(key);
                            }
                        }
                    }
                }
            }

            return drawings;
        }

        /// <summary>
        /// Selects in the model the parts shown in the drawings: the part of each single-part drawing,
        /// and the main part of each assembly drawing with, if asked, its secondary parts. Parts whose
        /// numbering is not up to date are skipped, and numberingOutOfDate tells of them.
        /// </summary>
        /// <returns>The parts selected</returns>
        public ArrayList SelectPartsForDrawings(List<Drawing> drawings, Boolean singlePartDrawings, Boolean assemblyDrawings, Boolean secondaryParts, out Boolean numberingOutOfDate)
        {
            ArrayList parts = new ArrayList();
            numberingOutOfDate = false;

            foreach (Drawing drawing in drawings)
            {
                List<TS.Model.Part> drawingParts = new List<TS.Model.Part>();
                // Only single-part and assembly drawings contribute parts, each only when its flag
                // is set and its identifier is valid. Cast unit and other drawing types add
                // nothing.
                if (singlePartDrawings && drawing is SinglePartDrawing && ((SinglePartDrawing)drawing).PartIdentifier.IsValid())
                {
                    drawingParts.Add(_model.SelectModelObject(((SinglePartDrawing)drawing).PartIdentifier) as TS.Model.Part);
                }
                else if (assemblyDrawings && drawing is AssemblyDrawing && ((AssemblyDrawing)drawing).AssemblyIdentifier.IsValid())
                {
                    TS.Model.Assembly assembly = _model.SelectModelObject(((AssemblyDrawing)drawing).AssemblyIdentifier) as TS.Model.Assembly;
                    if (assembly != null)
                    {
                        drawingParts.Add(assembly.GetMainPart() as TS.Model.Part);
                        if (secondaryParts)
                            drawingParts.AddRange(assembly.GetSecondaries().OfType<TS.Model.Part>());
                    }
                }

                foreach (TS.Model.Part part in drawingParts)
                {
                    // Nulls from failed lookups are skipped. A part already collected from another
                    // drawing, matched by identifier ID, is skipped too.
                    if (part == null || parts.Cast<TS.Model.Part>().Any(p => p.Identifier.ID == part.Identifier.ID))
                        continue;

                    // A part with out-of-date numbering is left out of the selection and only
                    // raises the flag.
                    if (!Operation.IsNumberingUpToDate(part))
                    {
                        numberingOutOfDate = true;
                        continue;
                    }
                    parts.Add(part);
                }
            }

            // The collected parts are selected in the model before the list is returned.
            SelectModelObjects(parts);
            return parts;
        }

        /// <summary>
        /// Searches the system model, project, firm and system folders for files matching the search pattern.
        /// Duplicate file names are removed.
        /// </summary>
        public List<String> SearchTeklaFolders(String searchPattern, String modelFolder, Boolean includeTemplateFolders)
        {
            List<String> list = new List<String>();

            String[] folders;
            // The array order is the search order. A file name found in an earlier folder hides
            // later files with the same name, so the model folder (or, with templates, the
            // template folder) takes precedence over project, firm and system.
            if (includeTemplateFolders)
            {
                folders = new String[] { _templateDirectory, modelFolder, _projectDirectory, _firmDirectory, _templateSystemDirectory, _systemDirectory };
            }
            else
            {
                folders = new String[] { modelFolder, _projectDirectory, _firmDirectory, _systemDirectory };
            }

            foreach (String folder in folders)
            {
                if (!String.IsNullOrEmpty(folder))
                {
                    // Each option may list several folders separated by semicolons. Blank entries
                    // and folders that do not exist are skipped.
                    String[] subfolders = folder.Split(new Char[] { ';' });
                    foreach (String subfolder in subfolders)
                    {
                        if (!String.IsNullOrEmpty(subfolder.Trim()) && Directory.Exists(subfolder.Trim()))
                        {
                            foreach (String file in Directory.GetFiles(subfolder.Trim(), searchPattern, SearchOption.TopDirectoryOnly))
                            {
                                // Duplicates are detected by file name alone, without case, and
                                // the first full path found is kept.
                                if (!list.Exists(f => String.Compare(Path.GetFileName(f), Path.GetFileName(file), true) == 0))
                                    list.Add(file);
                            }
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Gets the list of NC settings files available, as available in the Tekla folder hierarchy
        /// </summary>
        public List<String> GetNcSettingsFileNames()
        {
            List<String> list = new List<String>();
            // NC settings are searched from the model's attributes folder, without the template
            // folders. Only names without extension are returned.
            foreach (String file in SearchTeklaFolders("*." + NcSettingsFileExt, Path.Combine(ModelPath, AttributesSubFolder), false))
            {
                list.Add(Path.GetFileNameWithoutExtension(file));
            }
            return list;
        }

        /// <summary>
        /// Gets the list of report files available, as available in the Tekla folder hierarchy
        /// </summary>
        public List<String> GetReportFileNames()
        {
            List<String> list = new List<String>();
            // Reports are searched from the model folder itself, with the template folders
            // included.
            foreach (String file in SearchTeklaFolders("*." + ReportFileExt, ModelPath, true))
            {
                list.Add(Path.GetFileNameWithoutExtension(file));
            }
            return list;
        }

        /// <summary>
        /// Gets the list of filter files available, as available in the Tekla folder hierarchy
        /// </summary>
        public List<String> GetFilterFileNames()
        {
            List<String> list = new List<String>();
            foreach (String file in SearchTeklaFolders("*." + FilterFileExt, Path.Combine(ModelPath, AttributesSubFolder), false))
            {
                String name = Path.GetFileNameWithoutExtension(file);
                // Names starting with either prefix are dropped, compared without case.
                if (!name.StartsWith(DrgFilterPrefix, StringComparison.InvariantCultureIgnoreCase) && !name.StartsWith(DivFilterPrefix, StringComparison.InvariantCultureIgnoreCase)) // just to filter out system filters
                    list.Add(name);
            }
            return list;
        }

        /// <summary>
        /// Creates the NC files for the selected objects, using the named NC settings, in the output folder
        /// </summary>
        /// <returns>List of the generated files</returns>
        public List<String> GenerateNcFiles(String settingsName, String outputFolder)
        {
            // Anything already in the output folder is deleted with the folder, so the returned
            // list holds only files from this run.
            if (Directory.Exists(outputFolder))
                Directory.Delete(outputFolder, true);

            Directory.CreateDirectory(outputFolder);
            // A trailing separator is added before the folder is passed to the NC operation.
            if (!outputFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                outputFolder = outputFolder + Path.DirectorySeparatorChar;

            if (!Operation.CreateNCFilesFromSelected(settingsName, outputFolder))
            {
                throw new Exception(String.Format(Localizer.GetString("albl_Failed_to_create_NC_files_for___0__"), settingsName));
            }

            // Only files at the top level of the output folder are returned, with full paths.
            return Directory.GetFiles(outputFolder, "*.*", SearchOption.TopDirectoryOnly).ToList();
        }

        /// <summary>
        /// Select the objects specified in the input list
        /// </summary>
        public void SelectModelObjects(ArrayList objects)
        {
            TS.Model.UI.ModelObjectSelector selection = new TS.Model.UI.ModelObjectSelector();
            // The given objects are selected through the UI selector, so the selection shows in
            // the model view.
            selection.Select(objects);
        }

        /// <summary>
        /// Get an enumerable list of the selected model objects - assembly instances should be ignored
        /// </summary>
        public ArrayList GetSelectedModelObjects()
        {
            ArrayList list = new ArrayList();

            TS.Model.UI.ModelObjectSelector selector = new TS.Model.UI.ModelObjectSelector();
            ModelObjectEnumerator enumerator = selector.GetSelectedObjects();
            // Instance selection is switched off so that assembly instances are not enumerated.
            enumerator.SelectInstances = false;
            while (enumerator.MoveNext())
            {
                list.Add(enumerator.Current);
            }

            return list;
        }

        /// <summary>
        /// Get an enumerable list of all the model objects - assembly instances should be ignored
        /// </summary>
        public ArrayList GetAllModelObjects()
        {
            ArrayList list = new ArrayList();

            // This enumerates every object in the model, so on a large model it can take time and
            // memory.
            ModelObjectEnumerator enumerator = _model.GetModelObjectSelector().GetAllObjects();
            enumerator.SelectInstances = false;
            while (enumerator.MoveNext())
            {
                list.Add(enumerator.Current);
            }

            return list;
        }

        /// <summary>
        /// Checks if the numbering of model parts is up to date
        /// </summary>
        /// <param name="selectedObjectsOnly">True - checks selected objects only, False - checks all objects</param>
        /// <returns>True if numbering is up to date</returns>
        public Boolean IsNumberingUpToDate(Boolean selectedObjectsOnly)
        {
            ArrayList objects = selectedObjectsOnly ? GetSelectedModelObjects() : GetAllModelObjects();
            // Only parts, assemblies and reinforcement are checked. The first one out of date
            // makes the result false, and an empty set gives true.
            foreach (TS.Model.ModelObject instance in objects)
            {
                if (instance is TS.Model.Part || instance is TS.Model.Assembly || instance is Reinforcement)
                {
                    if (!Operation.IsNumberingUpToDate(instance))
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Applies a selection filter, particularly useful for NC file generation. 
        /// Only selects objects of the type Part. 
        /// </summary>
        public void ApplySelectionFilter(String filterName)
        {
            ArrayList objects = new ArrayList();		//a list of objects
            TS.Model.ModelObjectSelector selector = _model.GetModelObjectSelector();		//selector object
            ModelObjectEnumerator enumerator = selector.GetObjectsByFilterName(filterName);      //enumerator to get the filtered objects
            while (enumerator.MoveNext())		//while there are still objects to check
            {
                // Objects the filter returns that are not parts are dropped before selecting.
                if (enumerator.Current is TS.Model.Part)
                {
                    objects.Add(enumerator.Current);		//add the object to the array list
                }
            }

            TS.Model.UI.ModelObjectSelector selection = new TS.Model.UI.ModelObjectSelector();
            selection.Select(objects);
        }

        /// <summary>
        /// Builds the coversheet with MigraDoc, renders it to the coversheet PDF in the package
        /// folder, and returns the document as a DDL string. The title, sender, recipients,
        /// package, dates and purpose sections always appear, and the contents and drawing tables
        /// appear only when the package asks for them, each on a new page.
        /// </summary>
        public String CreateCoversheet(PackageDetails package)
        {
            MigraDoc.DocumentObjectModel.Document doc = new MigraDoc.DocumentObjectModel.Document();
            MigraDoc.DocumentObjectModel.Section section = doc.AddSection();

            MigraDoc.DocumentObjectModel.Paragraph paragraph = null;
            MigraDoc.DocumentObjectModel.Tables.Table table = null;
            MigraDoc.DocumentObjectModel.Tables.Row row = null;

            // With 1.5 cm side margins, every table below adds up to 18 cm of column width.
            section.PageSetup.LeftMargin = Unit.FromCentimeter(1.5);
            section.PageSetup.RightMargin = Unit.FromCentimeter(1.5);

            // Add tab stop for footer
            doc.Styles["Footer"].ParagraphFormat.AddTabStop("9cm", MigraDoc.DocumentObjectModel.TabAlignment.Center);

            // Create the footer first, then any following page breaks will contain the footer (use of field requires this)
            paragraph = new Paragraph();
            paragraph.AddTab();
            paragraph.AddPageField();
            paragraph.AddText(" / ");
            paragraph.AddNumPagesField();

            // The footer goes into the section's primary footer, which repeats on every page the
            // later page breaks create.
            section.Footers.Primary.Add(paragraph);

            // Add title 
            table = CreateCoversheetTable();
            // The title table replaces the shared light shading with a dark fill and white bold
            // text.
            table.Shading.Color = new MigraDoc.DocumentObjectModel.Color(36, 64, 97);

            table.AddColumn(Unit.FromCentimeter(18));
            table.Columns[0].Format.Font.Size = Unit.FromPoint(18);
            table.Columns[0].Format.Font.Bold = true;
            table.Columns[0].Format.Font.Color = Colors.White;

            row = table.AddRow();
            row.Cells[0].AddParagraph(Localizer.GetString("albl_Transmittal_Coversheet"));

            section.Add(table);
            section.AddParagraph();

            // Add the sender address
            table = CreateCoversheetTable();

            table.AddColumn(Unit.FromCentimeter(5.5));
            table.AddColumn(Unit.FromCentimeter(12.5));
            table.Columns[0].Format.Font.Bold = true;

            row = table.AddRow();
            row.Cells[0].AddParagraph(Localizer.GetString("albl_Sender_Address"));
            // The sender address comes from the saved settings, not from the package.
            row.Cells[1].AddParagraph(Settings.SenderAddress);
            
            section.Add(table);
            section.AddParagraph();

            // Recipient Address
            table = CreateCoversheetTable();

            table.AddColumn(Unit.FromCentimeter(5.5));
            table.AddColumn(Unit.FromCentimeter(12.5));
            table.Columns[0].Format.Font.Bold = true;

            row = table.AddRow();
            row.Cells[0].AddParagraph(Localizer.GetString("albl_Recipients"));
            // Recipients are stored separated by semicolons; each is shown on its own line.
            row.Cells[1].AddParagraph(package.Recipients.Replace(";", Environment.NewLine));

            section.Add(table);
            section.AddParagraph();

            // Now add the package and drawing details
            table = CreateCoversheetTable();

            table.AddColumn(Unit.FromCentimeter(5.5));
            table.AddColumn(Unit.FromCentimeter(12.5));
            table.Columns[0].Format.Font.Bold = true;

            row = table.AddRow();
            row.Cells[0].AddParagraph(Localizer.GetString("albl_Package_Name"));
            row.Cells[1].AddParagraph(package.PackageName);
            row = table.AddRow();
            row.Cells[0].AddParagraph(Localizer.GetString("albl_Source_Package"));
            row.Cells[1].AddParagraph(package.SourcePackageName);
            row = table.AddRow();
            row.Cells[0].AddParagraph(Localizer.GetString("albl_Package_Type"));
            // The package type shown follows the same Zip-or-other test as the email footnote in
            // SendPackage.
            row.Cells[1].AddParagraph(package.Type == PackageType.Zip ? Localizer.GetString("albl_TSP_File__ZIP_Format_") : Localizer.GetString("albl_BIMsight_File"));
            row = table.AddRow();
            row.Cells[0].AddParagraph(Localizer.GetString("albl_Package_Title"));
            row.Cells[1].AddParagraph(package.Title);
            row = table.AddRow();
            row.Cells[0].AddParagraph(Localizer.GetString("albl_Package_Description"));
            row.Cells[1].AddParagraph(package.Description);

            section.Add(table);
            section.AddParagraph();
            table = CreateCoversheetTable();

            table.AddColumn(Unit.FromCentimeter(5.5));
            table.AddColumn(Unit.FromCentimeter(12.5));
            table.Columns[0].Format.Font.Bold = true;

            row = table.AddRow();
            row.Cells[0].AddParagraph(Localizer.GetString("albl_Created_By"));
            row.Cells[1].AddParagraph(package.CreatedBy);
            row = table.AddRow();
            row.Cells[0].AddParagraph(Localizer.GetString("albl_Created"));
            row.Cells[1].AddParagraph(package.CreationDate.ToString("g"));
            row = table.AddRow();
            row.Cells[0].AddParagraph(Localizer.GetString("albl_Response_Required"));
            row.Cells[1].AddParagraph(package.ResponseReqd ? Localizer.GetString("albl_Yes") : Localizer.GetString("albl_No"));
            row = table.AddRow();
            row.Cells[0].AddParagraph(Localizer.GetString("albl_Response_Required_By"));
            // An unset due date shows NoDateString.
            row.Cells[1].AddParagraph(package.ResponseReqdByDate != DateTime.MinValue ? package.ResponseReqdByDate.ToShortDateString() : NoDateString);

            section.Add(table);
            section.AddParagraph();
            table = CreateCoversheetTable();

            table.AddColumn(Unit.FromCentimeter(5.5));
            table.AddColumn(Unit.FromCentimeter(12.5));
            table.Columns[0].Format.Font.Bold = true;

            row = table.AddRow();
            row.Cells[0].AddParagraph(Localizer.GetString("albl_Purpose"));
            row.Cells[1].AddParagraph(package.Purpose);
            row = table.AddRow();
            row.Cells[0].AddParagraph(Localizer.GetString("albl_Notes"));
            row.Cells[1].AddParagraph(package.Notes);

            section.Add(table);

            if (package.GenerateContentsTable)
            {
                // List of all files
                table = CreateCoversheetTable();

                // Name | Type | Last Changed | Folder | Status
                table.AddColumn(Unit.FromCentimeter(5.5));
                // The five columns follow the header order Name, Type, Last Changed, Folder,
                // Status, and add up to 18 cm.
                table.AddColumn(Unit.FromCentimeter(2.5));
                table.AddColumn(Unit.FromCentimeter(3.5));
                table.AddColumn(Unit.FromCentimeter(4));
                table.AddColumn(Unit.FromCentimeter(2.5));

                row = table.AddRow();
                row.Format.Font.Size = Unit.FromPoint(13);
                row.Format.Font.Bold = true;
                // MergeRight of 4 spans the heading over all five columns.
                row.Cells[0].MergeRight = 4;
                row.Cells[0].AddParagraph(Localizer.GetString("albl_Package_Contents"));

                row = table.AddRow();
                row.Format.Font.Bold = true;
                row.Cells[0].AddParagraph(Localizer.GetString("albl_File_Name"));
                row.Cells[1].AddParagraph(Localizer.GetString("albl_Type"));
                row.Cells[2].AddParagraph(Localizer.GetString("albl_Last_Changed"));
                row.Cells[3].AddParagraph(Localizer.GetString("albl_Folder"));
                row.Cells[4].AddParagraph(Localizer.GetString("albl_Status"));

                // Deleted files are listed with the packaged ones, and italics mark them apart.
                List<PackagedFile> sortedFileList = new List<PackagedFile>(package.PackagedFiles);
                sortedFileList.AddRange(package.DeletedFiles);

                // Rows are sorted by folder and then by file name, both without case.
                sortedFileList.Sort(new Comparison<PackagedFile>((file1, file2) =>
                {
                    Int32 ret = String.Compare(Path.GetDirectoryName(file1.PackagedName), Path.GetDirectoryName(file2.PackagedName), true);
                    if (ret != 0)
                        return ret;

                    return String.Compare(Path.GetFileName(file1.PackagedName), Path.GetFileName(file2.PackagedName), true);
                }));

                foreach (PackagedFile item in sortedFileList)
                {
                    String type = Path.HasExtension(item.PackagedName) ? Path.GetExtension(item.PackagedName).Remove(0, 1).ToUpper() : String.Empty;
                    // Folders are shown relative to the package folder, for example ".\Drawings".
                    String folder = GetPathRelativeToPackageFolder(Path.GetDirectoryName(item.PackagedName), package);
                    DateTime modifiedDate = (item.ModifiedDate > item.CreatedDate) ? item.ModifiedDate : item.CreatedDate;

                    row = table.AddRow();
                    row.Format.Font.Size = Unit.FromPoint(9);
                    row.Format.Font.Italic = (item.Status == PackagedStatus.Deleted);
                    row.Cells[0].AddParagraph(Path.GetFileName(item.PackagedName));
                    row.Cells[1].AddParagraph(String.Format(Localizer.GetString("albl__0__File"), type).TrimStart(new Char[0]));
                    row.Cells[2].AddParagraph(modifiedDate.ToString("g"));
                    row.Cells[3].AddParagraph(folder);
                    row.Cells[4].AddParagraph(GetPackagedStatusString(item.Status));
                }

                // The page break comes before the table, so the contents start on a new page.
                section.AddPageBreak();
                section.Add(table);
            }

            if (package.GenerateDrawingsTable)
            {
                // Only drawing files are taken, from both the packaged and the deleted lists. The
                // table is skipped if there are none.
                List<PackagedFile> drgFiles = package.PackagedFiles.Where( f => f.FileType == PackagedFileType.Drawing ).ToList();
                drgFiles.AddRange(package.DeletedFiles.Where(f => f.FileType == PackagedFileType.Drawing));

                if (drgFiles.Count > 0)
                {
                    // Rows are sorted by drawing name, then mark, then type letter, all without
                    // case.
                    drgFiles.Sort(new Comparison<PackagedFile>((file1, file2) =>
                    {
                        // sort by name, mark, type 
                        Int32 ret = String.Compare(file1.GetAttribute("DrawingName"), file2.GetAttribute("DrawingName"), true);
                        if (ret == 0)
                        {
                            ret = String.Compare(file1.GetAttribute("DrawingMark"), file2.GetAttribute("DrawingMark"), true);
                        }
                        if (ret == 0)
                        {
                            ret = String.Compare(file1.GetAttribute("DrawingType"), file2.GetAttribute("DrawingType"), true);
                        }
                        return ret;
                    }));
                                       
                    // List of all drawings
                    table = CreateCoversheetTable();

                    // Fourteen columns in the order of the header row below, adding up to 18 cm.
                    table.AddColumn(Unit.FromCentimeter(2.5));
                    table.AddColumn(Unit.FromCentimeter(0.75));
                    table.AddColumn(Unit.FromCentimeter(1.5));
                    table.AddColumn(Unit.FromCentimeter(1.25));
                    table.AddColumn(Unit.FromCentimeter(1.25));
                    table.AddColumn(Unit.FromCentimeter(1.25));
                    table.AddColumn(Unit.FromCentimeter(0.75));
                    table.AddColumn(Unit.FromCentimeter(0.75));
                    table.AddColumn(Unit.FromCentimeter(0.75));
                    table.AddColumn(Unit.FromCentimeter(0.75));
                    table.AddColumn(Unit.FromCentimeter(2.0));
                    table.AddColumn(Unit.FromCentimeter(1.5));
                    table.AddColumn(Unit.FromCentimeter(1.5));
                    table.AddColumn(Unit.FromCentimeter(1.5));

                    row = table.AddRow();
                    row.Format.Font.Size = Unit.FromPoint(13);
                    row.Format.Font.Bold = true;
                    // MergeRight of 13 spans the heading over all fourteen columns.
                    row.Cells[0].MergeRight = 13;
                    row.Cells[0].AddParagraph(Localizer.GetString("albl_Drawing_Details"));

                    row = table.AddRow();
                    row.Format.Font.Size = Unit.FromPoint(7);                    
                    row.Format.Font.Bold = true;
                    row.Cells[0].AddParagraph(Localizer.GetString("albl_File_Name"));
                    row.Cells[1].AddParagraph(Localizer.GetString("albl_Typ"));
                    row.Cells[2].AddParagraph(Localizer.GetString("albl_Name"));
                    row.Cells[3].AddParagraph(Localizer.GetString("albl_Mark"));
                    row.Cells[4].AddParagraph(Localizer.GetString("albl_Rev"));
                    row.Cells[5].AddParagraph(Localizer.GetString("albl_Size"));
                    row.Cells[6].AddParagraph(Localizer.GetString("albl_Iss"));
                    row.Cells[7].AddParagraph(Localizer.GetString("albl_Lck"));
                    row.Cells[8].AddParagraph(Localizer.GetString("albl_Frz"));
                    row.Cells[9].AddParagraph(Localizer.GetString("albl_Mst"));
                    row.Cells[10].AddParagraph(Localizer.GetString("albl_Status"));
                    row.Cells[11].AddParagraph(Localizer.GetString("albl_Title1"));
                    row.Cells[12].AddParagraph(Localizer.GetString("albl_Title2"));
                    row.Cells[13].AddParagraph(Localizer.GetString("albl_Title3"));


                    foreach (PackagedFile drg in drgFiles)
                    {
                        // File Name | Type | Name | Mark | Rev | Size | Iss | Lck | Frz | Mst | Status | Title1 | Title2 | Title3

                        row = table.AddRow();
                        row.Format.Font.Size = Unit.FromPoint(6);
                        // Deleted drawings appear in italics, as in the contents table.
                        row.Format.Font.Italic = (drg.Status == PackagedStatus.Deleted);

                        row.Cells[0].AddParagraph(Path.GetFileName(drg.PackagedName));
                        row.Cells[1].AddParagraph(drg.GetAttribute("DrawingType"));
                        row.Cells[2].AddParagraph(drg.GetAttribute("DrawingName"));
                        row.Cells[3].AddParagraph(drg.GetAttribute("DrawingMark"));
                        row.Cells[4].AddParagraph(drg.GetAttribute("DrawingRevision"));
                        row.Cells[5].AddParagraph(drg.GetAttribute("DrawingSize"));
                        // The four flag columns show a short yes or no text from the stored
                        // Boolean attributes.
                        row.Cells[6].AddParagraph(drg.GetAttributeAsBool("DrawingIsIssued") ? Localizer.GetString("albl_Y") : Localizer.GetString("N"));
                        row.Cells[7].AddParagraph(drg.GetAttributeAsBool("DrawingIsLocked") ? Localizer.GetString("albl_Y") : Localizer.GetString("N"));
                        row.Cells[8].AddParagraph(drg.GetAttributeAsBool("DrawingIsFrozen") ? Localizer.GetString("albl_Y") : Localizer.GetString("N"));
                        row.Cells[9].AddParagraph(drg.GetAttributeAsBool("DrawingIsMaster") ? Localizer.GetString("albl_Y") : Localizer.GetString("N") );
                        row.Cells[10].AddParagraph(drg.GetAttribute("DrawingUpToDateStatus"));
                        row.Cells[11].AddParagraph(drg.GetAttribute("DrawingTitle1"));
                        row.Cells[12].AddParagraph(drg.GetAttribute("DrawingTitle2"));
                        row.Cells[13].AddParagraph(drg.GetAttribute("DrawingTitle3"));
                    }

                    section.AddPageBreak();
                    section.Add(table);
                }
            }

            // PDFsharp 6 reads no system fonts by itself outside Windows: the package's fail-safe
            // fonts serve unless a resolver is set (a PDF drawing conversion may have set one).
            if (PdfSharp.Fonts.GlobalFontSettings.FontResolver == null && PdfSharp.Fonts.GlobalFontSettings.FallbackFontResolver == null)
                PdfSharp.Fonts.GlobalFontSettings.FallbackFontResolver = new PdfSharp.Snippets.Font.FailsafeFontResolver();

            // Renders with Unicode text.
            PdfDocumentRenderer rend = new PdfDocumentRenderer(true);
            rend.Document = doc;
            rend.RenderDocument();
            // The PDF is saved under the localized coversheet name, which GetCoversheetFileName,
            // SendPackage and UpdatePackageHeader look for.
            rend.PdfDocument.Save(Path.Combine(package.PackageFolder, CoversheetFileName));

            // The same document is also returned as DDL text for the caller's use.
            return DdlWriter.WriteToString(doc);
        }

        public String GetPackagedStatusString(PackagedStatus status)
        {
            // Each status maps to its own localized string, and any other value gives the unknown
            // text.
            switch (status)
            {
                case PackagedStatus.New:
                    return Localizer.GetString("albl_New");
                case PackagedStatus.Identical:
                    return Localizer.GetString("albl_Identical");
                case PackagedStatus.Modified:
                    return Localizer.GetString("albl_Modified");
                case PackagedStatus.Deleted:
                    return Localizer.GetString("albl_Deleted");
                case PackagedStatus.Repackaged:
                    return Localizer.GetString("albl_Repackaged");
                default:
                    return Localizer.GetString("albl_Unknown");
            }
        }

        /// <summary>
        /// Makes a borderless table with small padding, light blue shading and 11 pt Arial, shared
        /// by every coversheet section. Callers add their own columns and can override the style,
        /// as the title table does.
        /// </summary>
        private MigraDoc.DocumentObjectModel.Tables.Table CreateCoversheetTable()
        {
            MigraDoc.DocumentObjectModel.Tables.Table table = new MigraDoc.DocumentObjectModel.Tables.Table();
            table.Borders.Visible = false;
            table.LeftPadding = table.RightPadding = Unit.FromCentimeter(0.2);
            table.TopPadding = table.BottomPadding = Unit.FromCentimeter(0.1);

            table.Shading.Color = new MigraDoc.DocumentObjectModel.Color(219, 229, 241);

            table.Format.Font.Name = "Arial";
            table.Format.Font.Size = Unit.FromPoint(11);

            return table;
        }

        #endregion

        #region Private Methods

        public static List<EmailAddress> ParseEmailAddresses(String addresses)
        {
            List<EmailAddress> emailAddresses = new List<EmailAddress>();

            if (!String.IsNullOrEmpty(addresses))
            {
                String[] parts = addresses.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length > 0)
                {
                    foreach (String part in parts)
                    {
                        if (!String.IsNullOrEmpty(part.Trim()))
                        {
                            emailAddresses.Add(new EmailAddress(part.Trim()));
                        }
                    }
                }
            }

            return emailAddresses;
        }

        /// <summary>
        /// The destination is overwritten if it exists. All three timestamps are then copied from
        /// the source, so date comparisons on the copy behave as on the original.
        /// </summary>
        public void CopyFilePreservingDates(String srcFile, String dstFile)
        {
            File.Copy(srcFile, dstFile, true);

            FileInfo srcInfo = new FileInfo(srcFile);
            FileInfo dstInfo = new FileInfo(dstFile);
            dstInfo.CreationTime = srcInfo.CreationTime;
            dstInfo.LastWriteTime = srcInfo.LastWriteTime;
            dstInfo.LastAccessTime = srcInfo.LastAccessTime;
        }

        public PackagedFile RepackageFile(PackageDetails destPackage, PackageDetails sourcePackage, PackagedFile sourceFile)
        {
            // The copy starts from the source entry. PackagedName, saved relative to its package,
            // is then made a full path under the destination package folder.
            PackagedFile packagedFile = new PackagedFile(sourceFile);
            packagedFile.PackagedName = Path.Combine(destPackage.PackageFolder, packagedFile.PackagedName);

            if (!Directory.Exists(Path.GetDirectoryName(packagedFile.PackagedName)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(packagedFile.PackagedName));
            }

            String sourcePath = String.Empty;
            // When the file the entry was first packaged from still exists, it is copied, and its
            // current dates and size replace the stored ones.
            if (!String.IsNullOrEmpty(sourceFile.OriginalName) && File.Exists(sourceFile.OriginalName))
            {
                // Need to check modified date to determine whether file is identical or modified ...
                sourcePath = sourceFile.OriginalName;     // sourcePath is path to the actual source file
                FileInfo info = new FileInfo(sourcePath);

                // Also update the file attributes for this class - these are useful for the coversheet/report
                packagedFile.CreatedDate = info.CreationTime;
                packagedFile.ModifiedDate = info.LastWriteTime;
                packagedFile.SizeInBytes = info.Length;

                DateTime modifiedDate = (packagedFile.ModifiedDate > packagedFile.CreatedDate) ? packagedFile.ModifiedDate : packagedFile.CreatedDate;
                DateTime sourceModifiedDate = (sourceFile.ModifiedDate > sourceFile.CreatedDate) ? sourceFile.ModifiedDate : sourceFile.CreatedDate;

                // The file is Modified when its later date is newer than the one saved in the
                // source entry or its size differs; otherwise it is Identical. For example, a file
                // saved at 10:00 and now written at 11:00 is Modified.
                packagedFile.Status = (modifiedDate > sourceModifiedDate || (packagedFile.SizeInBytes != sourceFile.SizeInBytes)) ? PackagedStatus.Modified : PackagedStatus.Identical;
            }
            else
            {
                // If the original file is gone, the copy is taken from the source package's own
                // folder, and the status is Identical because nothing newer exists to compare.
                sourcePath = Path.Combine(sourcePackage.PackageFolder, sourceFile.PackagedName);
                packagedFile.Status = PackagedStatus.Identical;
            }

            // Dates are kept on the copy, so the new package records the file's real dates.
            CopyFilePreservingDates(sourcePath, packagedFile.PackagedName);

            return packagedFile;
        }

        /// <summary>
        /// Returns entries for the source package's files that have no counterpart in this package,
        /// marked Deleted and given full paths under this package's folder. With no source package,
        /// the list is empty.
        /// </summary>
        public List<PackagedFile> GetDeletedFiles(PackageDetails package)
        {
            List<PackagedFile> deletedFiles = new List<PackagedFile>();

            if (package.SourcePackage != null)
            {
                foreach (PackagedFile sourceFile in package.SourcePackage.PackagedFiles)
                {
                    Boolean foundMatch = false;
                    foreach (PackagedFile packagedFile in package.PackagedFiles)
                    {
                        // The current file's path is made relative, and the leading dots and
                        // separators are removed, so ".\Dwg\a.pdf" becomes "Dwg\a.pdf". It is then
                        // compared without case with the source entry's PackagedName.
                        String path = GetPathRelativeToPackageFolder(packagedFile.PackagedName, package).TrimStart(new Char[] { '.', Path.DirectorySeparatorChar });
                        if (String.Compare(path, sourceFile.PackagedName, true) == 0)
                        {
                            foundMatch = true;
                            break;
                        }
                    }

                    if (!foundMatch)
                    {
                        PackagedFile deleted = new PackagedFile(sourceFile);
                        deleted.Status = PackagedStatus.Deleted;
                        deleted.PackagedName = Path.Combine(package.PackageFolder, deleted.PackagedName);
                        deletedFiles.Add(deleted);
                    }
                }
            }

            return deletedFiles;
        }

        /// <summary>
        /// Determines if the Tekla Structures application window is minimized
        /// </summary>
        [DllImport("user32.dll")]
        static private extern bool IsIconic(IntPtr handle);
        public Boolean IsTeklaStructuresMinimized()
        {
            // IsIconic from user32 returns true when the window is minimized. Here it is checked
            // on the main Tekla Structures window.
            return IsIconic(MainWindow.Frame.Handle);
        }

        /// <summary>
        /// Create a report from selection
        /// </summary>
        /// <returns>Path to the generated report</returns>
        public String GenerateReport(String reportName, String outputFolder, Boolean fromSelected, String title1, String title2, String title3)
        {
            // The report is written into the output folder under the report name. If that name has
            // no extension, the xsr extension is added.
            String reportPath = Path.Combine(outputFolder, reportName);
            if (!Path.HasExtension(reportPath))
                reportPath += "." + ReportOutputFileExt;

            Boolean success;
            // The report covers either the current selection or the whole model. The three titles
            // are passed to either call.
            if (fromSelected)
            {
                success = Operation.CreateReportFromSelected(reportName, reportPath, title1, title2, title3);
            }
            else
            {
                success = Operation.CreateReportFromAll(reportName, reportPath, title1, title2, title3);
            }

            if (!success)
            {
                // A failed report raises an exception with the report file name rather than
                // returning a path.
                throw new Exception(String.Format(Localizer.GetString("albl_Failed_to_generate__0_"), Path.GetFileName(reportPath)));
            }

            return reportPath;

        }
        #endregion
    }
}
