/*
 * Hosts the main window. It binds to the shared MainViewModel, restores and saves its position and
 * size through application settings, and minimizes or restores itself when GeneralEvents raises
 * HideForm or ShowForm. Opening the options dialog blocks until that dialog closes; the view model
 * then reloads the default setting, which the dialog saves under the default name while closing.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using BraceDimensions.ModelLogic;
using BraceDimensions.Properties;
using BraceDimensions.Tools;
using BraceDimensions.ViewModel;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using Tekla.Structures.Dialog;
using Tekla.Structures.Dialog.UIControls;

namespace BraceDimensions.View
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow
    {
        private readonly MainViewModel _viewModel;

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            // Uses the singleton, so this window and any code that reads MainViewModel.Instance
            // share the same state.
            _viewModel = MainViewModel.Instance;
            DataContext = _viewModel;

            Loaded += Onloading;
            Closing += OnClosing;
            KeyDown += MainWindowKeyDown;
            ThemeManager.ApplicationThemeName = "Office2013DarkGray";
        }

        #endregion

        #region GUI Events

        private void Onloading(object sender, RoutedEventArgs e)
        {
            // Subscribes to the static hide and show events, which other code can raise without a
            // reference to this window.
            GeneralEvents.HideForm += HideForm;
            GeneralEvents.ShowForm += ShowForm;

            // Restores the position and size that OnClosing stored in the last session.
            Top = Settings.Default.LastMainPosition.Y;
            Left = Settings.Default.LastMainPosition.X;
            Height = Settings.Default.LastMainSize.Height;
            Width = Settings.Default.LastMainSize.Width;
        }

        private void OnClosing(object sender, CancelEventArgs e)
        {
            // Window coordinates are doubles, and Convert.ToInt32 rounds halves to even, so 100.5
            // is stored as 100 and 101.5 as 102.
            Settings.Default.LastMainPosition = new System.Drawing.Point(Convert.ToInt32(Left), Convert.ToInt32(Top));
            Settings.Default.LastMainSize = new System.Drawing.Size(Convert.ToInt32(Width), Convert.ToInt32(Height));
            Settings.Default.Save();
        }

        private void MainWindowKeyDown(object sender, KeyEventArgs e)
        {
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

        private void ShowForm(object sender, StringArg e)
        {
            // Dispatcher.Invoke runs the change on the window's own thread, so the event can be
            // raised from another thread; the caller waits until the change is done.
            Dispatcher.Invoke(() =>
            {
                WindowState = WindowState.Normal;
            });
        }

        private void HideForm(object sender, StringArg e)
        {
            Dispatcher.Invoke(() =>
            {
                WindowState = WindowState.Minimized;
            });
        }

        #endregion

        #region UI Button Handling

        private void BtnHelpItemClick(object sender, ItemClickEventArgs e)
        {
            HelpViewer.DisplayHelpTopic(Constants.HelpFilePath);
        }

        private void BtnOpenOptionsClick(object sender, RoutedEventArgs e)
        {
            var diaOptions = new DiaOptions
            {
                Owner = this,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };

            // ShowDialog blocks until the options dialog closes. Its Closing handler has already
            // saved the default setting, so the reload below picks up the user's edits.
            diaOptions.ShowDialog();
            _viewModel.ReloadDefaultSettings();
        }

        private void BtnAboutClick(object sender, ItemClickEventArgs e)
        {
            var diaAbout = new DiaAbout
            {
                Owner = this,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
            
            diaAbout.ShowDialog();
        }

        private void BtnDocumentationClick(object sender, ItemClickEventArgs e)
        {
            // Documentation opens the same help topic as F1.
            BtnHelpItemClick(null, null);
        }

        #endregion
    }
}
