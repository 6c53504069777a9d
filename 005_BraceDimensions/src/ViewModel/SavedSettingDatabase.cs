/*
 * Stores named option sets as XML files with the .bdl extension. SavedSetting holds one set of
 * part filters, style attribute names and a placement flag. Two settings count as equal when their
 * SaveName matches, so lookup, replacement and removal in the collection all work by name.
 * SavedSettingDatabase is a singleton whose static collection is loaded on first read by scanning
 * the standard property directories. Its save methods write each setting to the current model's
 * attributes folder as its name plus the extension, and loading logs and skips any file that fails
 * to parse.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using BraceDimensions.ModelLogic;
using BraceDimensions.Tools;
using DevExpress.Mvvm;
using Tekla.Structures.Dialog.UIControls;
using Tekla.Structures.Model;

namespace BraceDimensions.ViewModel
{
    #region SavedSetting

    /// <summary>
    /// Each .bdl file holds one serialized setting under a root element named BraceDimensions.
    /// </summary>
    [XmlRoot("BraceDimensions")]
    [XmlType("SavedSetting")]
    public class SavedSetting : BindableBase, IComparable, IEquatable<SavedSetting>
    {
        /// <summary>
        /// A new setting starts with fixed placement and empty style attribute names; its name and
        /// both filters stay null until assigned.
        /// </summary>
        private bool _fixedPlacement = true;
        private string _style1Attributes = string.Empty;
        private string _style2Attributes = string.Empty;
        private string _style3Attributes = string.Empty;
        private string _style4Attributes = string.Empty;
        private string _saveName;
        private string _teePartsFilter;
        private string _anglePartsFilter;

        [XmlElement("SaveName")]
        public string SaveName
        {
            get
            {
                return _saveName;
            }
            set
            {
                // SetProperty raises PropertyChanged when the value changes, which keeps the
                // options dialog's bound controls current when FillDialogFromProxy copies values
                // in.
                SetProperty(ref _saveName, value, () => SaveName);
            }
        }

        [XmlElement("FixedPlacement")]
        public bool FixedPlacement
        {
            get
            {
                return _fixedPlacement;
            }
            set
            {
                SetProperty(ref _fixedPlacement, value, () => FixedPlacement);
            }
        }

        [XmlElement("AnglePartsFilter")]
        public string AnglePartsFilter
        {
            get
            {
                return _anglePartsFilter;
            }
            set
            {
                SetProperty(ref _anglePartsFilter, value, () => AnglePartsFilter);
            }
        }


        [XmlElement("TeePartsFilter")]
        public string TeePartsFilter
        {
            get
            {
                return _teePartsFilter;
            }
            set
            {
                SetProperty(ref _teePartsFilter, value, () => TeePartsFilter);
            }
        }


        [XmlElement("Style1Attributes")]
        public string Style1Attributes
        {
            get
            {
                return _style1Attributes;
            }
            set
            {
                SetProperty(ref _style1Attributes, value, () => Style1Attributes);
            }
        }

        [XmlElement("Style2Attributes")]
        public string Style2Attributes
        {
            get
            {
                return _style2Attributes;
            }
            set
            {
                SetProperty(ref _style2Attributes, value, () => Style2Attributes);
            }
        }

        [XmlElement("Style3Attributes")]
        public string Style3Attributes
        {
            get
            {
                return _style3Attributes;
            }
            set
            {
                SetProperty(ref _style3Attributes, value, () => Style3Attributes);
            }
        }

        [XmlElement("Style4Attributes")]
        public string Style4Attributes
        {
            get
            {
                return _style4Attributes;
            }
            set
            {
                SetProperty(ref _style4Attributes, value, () => Style4Attributes);
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public SavedSetting()
        {
        }

        /// <summary>
        /// Sorting
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public Int32 CompareTo(object obj)
        {
            // Gives no real ordering: another SavedSetting with a different name yields 1 and one
            // with the same name yields 0. Any other object yields -1.
            var other = obj as SavedSetting;
            if (other == null)
                return -1;
            return SaveName != other.SaveName ? 1 : 0;
        }

        /// <summary>
        /// IEquatable
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(SavedSetting other)
        {
            // Contains, IndexOf and Remove on the collection rely on this name-only equality. Two
            // settings both named A but with different filters count as equal.
            return SaveName == other.SaveName;
        }

        public override string ToString()
        {
            // The setting is shown by its name wherever it is turned into text.
            return SaveName;
        }
    }

    #endregion

    #region SavedSettingDatabase

    public class SavedSettingDatabase : BindableBase
    {
        /// <summary>
        /// Saved files use this extension and are written into this subfolder of the model folder.
        /// </summary>
        private const string Extension = ".bdl";
        private const string ModelSaveSubFolderName = "attributes";

        #region Fields & Properties

        /// <summary>
        /// The field is static, so every user of the database shares one loaded list; it stays null
        /// until the first read or save.
        /// </summary>
        private static ObservableCollection<SavedSetting> _savedSettingFiles;
        private static SavedSettingDatabase _instance;

        public static SavedSettingDatabase Instance
        {
            get
            {
                return _instance ?? (_instance = new SavedSettingDatabase());
            }
        }

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        static SavedSettingDatabase()
        {
            // Creates the single instance before any static member is used.
            if (_instance != null) return;
            _instance = new SavedSettingDatabase();
        }

         /// <summary>
        /// Properties
        /// </summary>
        public ObservableCollection<SavedSetting> SavedSettingCollection
        {
            get
            {
                // The first read loads all files, and later reads return the same collection, so
                // changes from SaveSetting and RemoveSetting are seen by every caller.
                if (_savedSettingFiles != null) return _savedSettingFiles;
                DeserializeObjects();

                return _savedSettingFiles;
            }
            set
            {
                SetProperty(ref _savedSettingFiles, value, () => SavedSettingCollection);
            }
        }

        private static List<FileInfo> AllSavedFiles
        {
            get
            {
                var collItems = new List<FileInfo>();
                // Searches each standard property directory and all of its subfolders, skipping
                // directories that do not exist.
                foreach (var teklaFilePath in EnvironmentFiles.GetStandardPropertyFileDirectories())
                {
                    var dirInfo = new DirectoryInfo(teklaFilePath);
                    if (!dirInfo.Exists)
                        continue;
                    foreach (var fileInfo in dirInfo.GetFiles(string.Format("*{0}", Extension), SearchOption.AllDirectories))
                    {
                        var fileName = fileInfo.Name;
                        // Keeps only the first file found for each file name, so a directory
                        // listed earlier wins: if two directories both hold A.bdl, only the first
                        // copy is loaded. The comparison is case-sensitive.
                        if (!collItems.Where(f => f.Name == fileName).Any())
                        {
                            collItems.Add(fileInfo);
                        }
                    }
                }
                return collItems;
            }
        }

        #region Getter methods

        public SavedSetting GetSettingByName(string name)
        {
            return SavedSettingCollection.FirstOrDefault(sett => sett.SaveName == name);
        }

        #endregion

        #region Deserialization / Serialization

        private static bool DeserializeObjects()
        {
            try
            {
                // A new collection replaces the old one rather than clearing it.
                _savedSettingFiles = new ObservableCollection<SavedSetting>();
                foreach (var fileInfo in AllSavedFiles)
                {
                    try
                    {
                        var singleSettting = ClassXmlSerializer.DeserializeFromXml<SavedSetting>(fileInfo);
                        // A null result from the serializer is skipped, just as a file that fails
                        // to parse is.
                        if (singleSettting == null) continue;
                        _savedSettingFiles.Add(singleSettting);
                    }
                    catch (Exception e)
                    {
                        Trace.WriteLine(string.Format("Failed to deserialize single file {0}", fileInfo.FullName));
                        Trace.WriteLine(e.InnerException + e.Message + e.StackTrace);
                    }
                }
                return true;
            }
            catch (Exception)
            {
                Trace.WriteLine("Error: Unable to deserialize saved files");
                // A failure outside the per-file handling, such as while scanning directories,
                // leaves an empty collection and returns false.
                _savedSettingFiles = new ObservableCollection<SavedSetting>();
                return false;
            }
        }

        public static bool SerializeObjects()
        {
            // Returns false without writing anything when the settings were never loaded.
            if (_savedSettingFiles == null) return false;
            try
            {
                foreach (var currentSave in _savedSettingFiles)
                {
                    var fileName = string.Empty;
                    try
                    {
                        // The path is built from the current model's folder for each setting, so a
                        // setting named A goes to A.bdl in the model's attributes folder. A
                        // failure on one file is logged, and the remaining files are still
                        // written.
                        fileName = System.IO.Path.Combine(new Model().GetInfo().ModelPath, ModelSaveSubFolderName, currentSave.SaveName + Extension);
                        ClassXmlSerializer.SerializeToXml(currentSave, new FileInfo(fileName));
                    }
                    catch (Exception e)
                    {
                        Trace.WriteLine(string.Format("Failed to serialize single file {0}", fileName));
                        Trace.WriteLine(e.InnerException + e.Message + e.StackTrace);
                    }
                }
                return true;
            }
            catch (Exception)
            {
                Trace.WriteLine("Error: Unable to save Sort Options...");
                return false;
            }
        }

        #endregion

        #region Setter Methods

        public void SaveSetting(SavedSetting newItem)
        {
            if (newItem == null)
                throw new ArgumentNullException();
            // Loads from disk first; otherwise the collection would still be null here, and the
            // new item would not join the settings already on disk.
            if (_savedSettingFiles == null)
                DeserializeObjects();
            // Matching is by name: an entry with the same SaveName is replaced at its position,
            // otherwise the setting is appended.
            if (_savedSettingFiles.Contains(newItem))
            {
                _savedSettingFiles[_savedSettingFiles.IndexOf(newItem)] = newItem;
            }
            else
            {
                _savedSettingFiles.Add(newItem);
            }
            // The file is written at once, so every save, including the one made when the options
            // dialog closes, creates or overwrites a file in the current model's attributes
            // folder.
            var fileName = System.IO.Path.Combine(new Model().GetInfo().ModelPath, ModelSaveSubFolderName, newItem.SaveName + Extension);
            ClassXmlSerializer.SerializeToXml(newItem, new FileInfo(fileName));
        }

        public bool RemoveSetting(SavedSetting item)
        {
            if (item == null)
                throw new ArgumentNullException();
            // Returns false when nothing has been loaded yet or no entry has this name. Removal
            // changes only the in-memory collection.
            return _savedSettingFiles != null && _savedSettingFiles.Contains(item) && _savedSettingFiles.Remove(item);
        }

        #endregion
    }

    #endregion
}
