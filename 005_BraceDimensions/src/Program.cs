/*
 * Runs the extension as a single instance attached to the open Tekla Structures model and shows
 * its main window modally. Main chains its checks in order (named mutex, model connection dialog,
 * configuration check, Tekla connection), and any false result stops before logging or tracking
 * begin. Once running, trace output is forwarded as status messages and usage tracking is started.
 * Closing the window, exiting Tekla or loading a model all lead to ShutDown, which stops tracking,
 * closes the log and ends the process.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using BraceDimensions.Tools;
using BraceDimensions.View;
using BraceDimensions.ViewModel;
using Tekla.Structures;
using TeklaUsa.Usage;

namespace BraceDimensions {

	public static class Program {

		const string DisplayApplicationName = "Brace Dimensions";
		const string UnauthorizedMessage = "This extension requires Engineering configuration or above to run.";

		private static LogListener _mainLog;

		/// <summary>
		/// Mutex name from the assembly name plus major.minor version, e.g. assembly
		/// BraceDimensions at version 2.3 gives "BraceDimensions_2.3", so only builds sharing
		/// major.minor block each other.
		/// </summary>
		private static String ApplicationName {
			get {
				var asm = Assembly.GetExecutingAssembly();
				return String.Format("{0}_{1}.{2}", asm.GetName().Name, asm.GetName().Version.Major, asm.GetName().Version.Minor);
			}
		}

		[STAThread]
		public static void Main() {
			try {
				bool uniqueMutexCreated;
				// The mutex is requested as initially owned; uniqueMutexCreated is false when
				// another process already holds that name, so a second instance skips everything
				// and exits.
				using( new System.Threading.Mutex( true, ApplicationName, out uniqueMutexCreated ) ) {
					if( uniqueMutexCreated && TxModel.ConnectWithDialog() && CheckTeklaConfiguration() && TeklaStructures.Connect() ) {
						_mainLog = new LogListener();
						_mainLog.WriteLineOccured += ListerWriteLineOccured;
						Trace.Listeners.Add( _mainLog );
						PrintSystmInformation();
						TeklaStructures.Connect();
						TeklaStructures.Closed += TeklaStructuresExited;
						// Loading a different model is handled like Tekla exiting and ends this
						// process.
						TeklaStructures.Model.Loaded += TeklaStructuresExited;
						StartTracking();
						Window dwWindow = new MainWindow();
						dwWindow.Closed += MainWindowClosed;
						// ShutDown calls Environment.Exit from the Closed handler, so nothing
						// after ShowDialog runs.
						dwWindow.ShowDialog();
					}
				}
			}
			catch( Exception e ) {
				// Tracking may not have started when the failure came early; StopTracking checks
				// IsTracking first, so calling it here is harmless.
				StopTracking();
				var exceptionDetails = String.Concat( e.Message, Environment.NewLine, e.InnerException, Environment.NewLine, e.StackTrace );
				Trace.WriteLine( exceptionDetails );
				MessageBox.Show( exceptionDetails );
			}
		}

		private static void PrintSystmInformation() {
			Trace.WriteLine( "System Info:" );
			var userName = Environment.UserName;
			Trace.WriteLine( string.Format( "User logged on: {0}", userName ) );
			Trace.WriteLine( string.Format( "Machine Name: {0}", Environment.MachineName ) );
			Trace.WriteLine( string.Format( "Is 64 bit OS: {0}", Environment.Is64BitOperatingSystem ) );
			Trace.WriteLine( string.Format( "OS Version: {0}", Environment.OSVersion ) );
			Trace.WriteLine( string.Format( "Processor Count: {0}\n", Environment.ProcessorCount ) );
		}

		/// <summary>
		/// Shows the refusal message and returns false for the construction modeling, project
		/// management and viewer configurations; every other configuration passes.
		/// </summary>
		private static bool CheckTeklaConfiguration() {
			switch( ModuleManager.Configuration ) {
				case ModuleManager.ProgramConfigurationEnum.CONFIGURATION_CONSTRUCTION_MODELING:
					MessageBox.Show( UnauthorizedMessage );
					return false;
				case ModuleManager.ProgramConfigurationEnum.CONFIGURATION_PROJECT_MANAGEMENT:
					MessageBox.Show( UnauthorizedMessage );
					return false;
				case ModuleManager.ProgramConfigurationEnum.CONFIGURATION_VIEWER:
					MessageBox.Show( UnauthorizedMessage );
					return false;
				default:
					return true;
			}
		}

		private static void TeklaStructuresExited( object sender, EventArgs e ) {
			ShutDown();
		}

		private static void MainWindowClosed( object sender, EventArgs eventArgs ) {
			TeklaStructures.Disconnect();
			ShutDown();
		}

		private static void ShutDown() {
			StopTracking();
			if( _mainLog != null ) {
				_mainLog.CloseLog();
			}
			Environment.Exit( 0 );
		}

		private static void ListerWriteLineOccured( object sender, StringArg e ) {
			GeneralEvents.SendNewStatusMessage( e );
		}

		static void StartTracking() {
			var xsSettingsDirectory = TeklaStructures.Environment[ "XS_USER_SETTINGS_DIRECTORY" ];
			var language = TeklaStructures.Environment.Language;
			var currentProgramVersion = TeklaStructuresInfo.GetCurrentProgramVersion();
			Tracking.StartTracking( xsSettingsDirectory, language, DisplayApplicationName, currentProgramVersion, null );
		}

		static void StopTracking() {
			if( Tracking.IsTracking ) {
				Tracking.StopTracking();
			}
		}

	}

}
