/*
 * Backs the options dialog, where the user edits one working setting, TempSetting, through a
 * window that is its own data context. Picking a saved name copies that setting's values into
 * TempSetting. Save and delete build a fresh SavedSetting from TempSetting under the name typed in
 * the combo box and pass it to SavedSettingDatabase. On load the dialog fills TempSetting from the
 * default-named setting. On every close it writes TempSetting back under the default name, which
 * the main window reloads afterwards. The four list properties supply names from TxSettings for
 * the dialog's pickers.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using BraceDimensions.ModelLogic;
using BraceDimensions.Tools;
using BraceDimensions.ViewModel;
using DevExpress.Xpf.Bars;
using Tekla.Structures.Dialog;
using Tekla.Structures.Dialog.UIControls;

namespace BraceDimensions.View
{
    /// <summary>
    /// Interaction logic for DiaOptions.xaml
    /// </summary>
    public partial class DiaOptions
    {
        #region Fields & Properties

        /// <summary>
        /// The one object the dialog's controls edit. FillDialogFromProxy only overwrites its
        /// properties and never replaces the object, so bindings to it stay attached when another
        /// saved setting is loaded.
        /// </summary>
        private SavedSetting _tempSetting = new SavedSetting();

        public SavedSetting TempSetting 
        { 
            get { return _tempSetting; } 
            set { _tempSetting = value; } 
        }

        #region FilterFiles

        private List<string> _allSelectionFilters;

        /// <summary>
        /// The list is looked up on first read and cached for this dialog instance; a null result
        /// is looked up again on the next read. The three lists below work the same way, each with
        /// its own key.
        /// </summary>
        public List<string> AllSelectionFilters
        {
            get
            {
                if (_allSelectionFilters != null)
                    return _allSelectionFilters;

                _allSelectionFilters = TxSettings.GetTeklaSettingFiles("SObjGrp");
                return _allSelectionFilters;
            }
        }

        private List<string> _allDimensionSettings;

        public List<string> AllDimensionSettings
        {
            get
            {
                if (_allDimensionSettings != null)
                    return _allDimensionSettings;

                _allDimensionSettings = TxSettings.GetTeklaSettingFiles("dim");
                return _allDimensionSettings;
            }
        }

        private List<string> _allLineSettings;

        public List<string> AllLineSettings
        {
            get
            {
                if (_allLineSettings != null)
                    return _allLineSettings;

                _allLineSettings = TxSettings.GetTeklaSettingFiles("gln");
                return _allLineSettings;
            }
        }

        private List<string> _allSymbolSettings;

        public List<string> AllSymbolSettings
        {
            get
            {
                if (_allSymbolSettings != null)
                    return _allSymbolSettings;

                _allSymbolSettings = TxSettings.GetTeklaSettingFiles("sbl");
                return _allSymbolSettings;
            }
        }

        #endregion

        #endregion

        public DiaOptions()
        {
            InitializeComponent();
            // Binding to the window itself lets the XAML reach TempSetting and the four setting
            // lists directly.
            DataContext = this;
            Loaded += OnLoaded;
            Closing += OnClosing;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Attaches the key handler, then fills TempSetting from the default setting and
            // selects it in the combo box.
            KeyDown += MainWindowKeyDown;
            LoadDefaultSavedSetting();
        }

        private void OnClosing(object sender, CancelEventArgs e)
        {
            // Runs on every close, however the dialog is dismissed. The values left in TempSetting
            // become the default-named setting and its file is written.
            SavedSettingDatabase.Instance.SaveSetting(GetProxyFromDialog(Constants.DefaultSettingFileName));
        }

        private void MainWindowKeyDown(object sender, KeyEventArgs e)
        {
            // Ignores keys that arrive before loading finishes; F1 shows help and F3 opens the log
            // file.
            if (!IsLoaded) return;
            switch (e.Key)
            {
                case Key.F1:
                    BtnHelpItemClick(null, null);
                    break;
                case Key.F3:
                    LogListener.Instance.OpenFileInSeperateProcess();
                    break;
            }
        }


        private void BtnHelpItemClick(object sender, ItemClickEventArgs e)
        {
            HelpViewer.DisplayHelpTopic(Constants.HelpFilePath);
        }

        private void BtnSaveSettingItemClick(object sender, RoutedEventArgs e)
        {
            // The name comes from the combo box text, so a new name adds an entry and an existing
            // name replaces that entry.
            SaveCurrentSettings(CbxExistingSettings.Text);
        }

        private void BtnDeleteClickDelegate(object sender, RoutedEventArgs e)
        {
            // Only the name decides what is removed, because SavedSetting equality compares
            // SaveName alone.
            DeleteCurrentSetting(CbxExistingSettings.Text);
        }

        private void SelectedSavedSettingIndexCngDel(object sender, RoutedEventArgs e)
        {
            // A name that is not in the database is ignored, and TempSetting stays as it was.
            SelectedSavedSettingChanged(CbxExistingSettings.Text);
        }


        #region OptionsFormHandling

        private void LoadDefaultSavedSetting()
        {
            var defaultSaveSetting = LoadDefaultSettings();
            if (defaultSaveSetting != null) CbxExistingSettings.SelectedItem = defaultSaveSetting;
        }

        private SavedSetting GetProxyFromDialog(string settingName)
        {
            // Builds a new object rather than handing out TempSetting, so later edits in the
            // dialog do not change a setting already held in the database's collection.
            return new SavedSetting
            {
                SaveName = settingName,
                AnglePartsFilter = TempSetting.AnglePartsFilter,
                TeePartsFilter = TempSetting.TeePartsFilter,
                Style1Attributes = TempSetting.Style1Attributes,
                Style2Attributes = TempSetting.Style2Attributes,
                Style3Attributes = TempSetting.Style3Attributes,
                Style4Attributes = TempSetting.Style4Attributes,
                FixedPlacement = TempSetting.FixedPlacement,
            };
        }

        private void FillDialogFromProxy(SavedSetting settingProxy)
        {
            // SaveName is not copied; only the option values move into the existing TempSetting.
            TempSetting.AnglePartsFilter = settingProxy.AnglePartsFilter;
            TempSetting.TeePartsFilter = settingProxy.TeePartsFilter;
            TempSetting.Style1Attributes = settingProxy.Style1Attributes;
            TempSetting.Style2Attributes = settingProxy.Style2Attributes;
            TempSetting.Style3Attributes = settingProxy.Style3Attributes;
            TempSetting.Style4Attributes = settingProxy.Style4Attributes;
            TempSetting.FixedPlacement = settingProxy.FixedPlacement;
        }

        public SavedSetting LoadDefaultSettings()
        {
            SavedSetting defaultSettings;
            // When saved settings exist, the default-named one is used, or else the first in the
            // collection. When none exist, a blank setting carrying the default name is used, so
            // the dialog always has something to fill from.
            if (SavedSettingDatabase.Instance.SavedSettingCollection.Any())
            {
                defaultSettings = SavedSettingDatabase.Instance.GetSettingByName(Constants.DefaultSettingFileName) ?? SavedSettingDatabase.Instance.SavedSettingCollection[0];
            }
            else
            {
                defaultSettings = new SavedSetting { SaveName = Constants.DefaultSettingFileName };
            }

            if (defaultSettings == null) return defaultSettings;
            FillDialogFromProxy(defaultSettings);
            return defaultSettings;
        }

        public void SelectedSavedSettingChanged(string settingName)
        {
            var savedItem = SavedSettingDatabase.Instance.GetSettingByName(settingName);
            if (savedItem == null) return;
            FillDialogFromProxy(savedItem);
        }

        public void DeleteCurrentSetting(string settingName)
        {
            var currentItem = GetProxyFromDialog(settingName);
            if (currentItem != null)
                SavedSettingDatabase.Instance.RemoveSetting(currentItem);
        }

        public void SaveCurrentSettings(string settingName)
        {
            // SaveSetting updates the in-memory collection and also writes the setting's file.
            var newItem = GetProxyFromDialog(settingName);
            if (newItem != null)
                SavedSettingDatabase.Instance.SaveSetting(newItem);
        }

        #endregion
    }
}
