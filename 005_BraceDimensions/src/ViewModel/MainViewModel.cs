/*
 * Provides the shared view model behind the main window. It holds a status line fed by
 * GeneralEvents status messages and a TopMost flag kept in application settings. Its commands
 * build a BraceDimensionHandler and pass it the current setting to create one or all dimension
 * sets, or purge them. The current setting is the one saved under the default file name, read
 * fresh from SavedSettingDatabase on each access.
 */
using System.Windows;
using BraceDimensions.ModelLogic;
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using Debug = System.Diagnostics.Debug;

namespace BraceDimensions.ViewModel
{
    public class MainViewModel : ViewModelBase
    {
        #region Fields & Properties

        public Window ParentWindow { get; set; }

        private static MainViewModel _instance;
        public static MainViewModel Instance
        {
            get
            {
                // The static constructor has already set the instance before any static member is
                // read, so this normally just returns it.
                return _instance ?? (_instance = new MainViewModel());
            }
        }

        #endregion

        static MainViewModel()
        {
            // Runs once before the type is first used; it creates the instance and loads the
            // default setting into it.
            if (_instance != null) return;
            _instance = new MainViewModel();
            _instance.ReloadDefaultSettings();
        }

        #region Setting

        public bool TopMost
        {
            get
            {
                return Properties.Settings.Default.TopMost;
            }
            set
            {
                // Application settings are saved on every change so the flag survives restarts,
                // and bindings are then notified.
                Properties.Settings.Default.TopMost = value;
                Properties.Settings.Default.Save();
                RaisePropertyChanged("TopMost");
            }
        }

        private static SavedSetting _currentSetting;
        public SavedSetting CurrentSetting
        {
            get
            {
                // Each read queries the database for the default-named setting, or uses a blank
                // SavedSetting when none exists, and stores the result. A value assigned through
                // the setter therefore lasts only until the next read.
                var loadedSetting = SavedSettingDatabase.Instance.GetSettingByName(Constants.DefaultSettingFileName) ?? new SavedSetting();
                _currentSetting = loadedSetting;
                return loadedSetting;
            }
            set
            {
                SetProperty(ref _currentSetting, value, () => CurrentSetting);
            }
        }

        #endregion

        private string _statusText = "Interface initialized...";
        public string StatusText
        {
            get { return _statusText; }
            set { SetProperty(ref _statusText, value, () => StatusText); }
        }

        public MainViewModel()
        {
            // Each instance subscribes to the static status event, so any message sent through
            // GeneralEvents.SendNewStatusMessage replaces StatusText.
            GeneralEvents.NewStatusMessage += NewStatusMessage;
        }

        private void NewStatusMessage(object sender, Tools.StringArg e)
        {
            StatusText = e.StringValue;
        }

        [Command]
        public void CreatDim1(object offsets)
        {
            // A new handler is built for each command, and the current setting is read at call
            // time, so edits saved in the options dialog apply to the next command.
            var creator = new ModelLogic.BraceDims.BraceDimensionHandler();
            creator.CreateDim1(CurrentSetting, true);
        }

        [Command]
        public void CreatDim2(object offsets)
        {
            var creator = new ModelLogic.BraceDims.BraceDimensionHandler();
            creator.CreateDim2(CurrentSetting, true);
        }

        [Command]
        public void CreatDim3(object offsets)
        {
            var creator = new ModelLogic.BraceDims.BraceDimensionHandler();
            creator.CreateDim3(CurrentSetting, true);
        }

        [Command]
        public void CreatDim4(object offsets)
        {
            var creator = new ModelLogic.BraceDims.BraceDimensionHandler();
            creator.CreateDim4(CurrentSetting, true);
        }

        [Command]
        public void DeleteAllDims()
        {
            // Purging goes through a static method and needs no setting.
            ModelLogic.BraceDims.BraceDimensionSetBase.PurgeAllDimensions();
        }

        [Command]
        public void CreateAllDims(object offsets)
        {
            var creator = new ModelLogic.BraceDims.BraceDimensionHandler();
            creator.CreateAllDimensions(CurrentSetting);
        }

        [Command]
        public void OpenLogFile()
        {
            Tools.LogListener.Instance.OpenFileInSeperateProcess();
        }

        public void ReloadDefaultSettings()
        {
            // Can assign null when no default-named setting exists; the getter still returns a
            // blank setting in that case.
            CurrentSetting = SavedSettingDatabase.Instance.GetSettingByName(BraceDimensions.ModelLogic.Constants.DefaultSettingFileName);
        }
    }
}
