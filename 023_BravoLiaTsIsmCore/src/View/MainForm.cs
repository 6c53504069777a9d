using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BravoLia.TsIsmCore.Model;
using BravoLia.TsIsmCore.Model.Bean;
using BravoLia.TsIsmCore.Settings;
using BravoLia.TsIsmCore.Util;
using BravoLia.TsIsmCore.Util.Tracker;
using Microsoft.Win32;
using Tekla.Structures.Dialog;

namespace BravoLia.TsIsmCore.View
{
    /// <summary>
    /// The link's main window: the repository, the analysis model, the flow case, the request flags
    /// and the environment; Run starts the flow through TsIsmSynchronizer and lists its messages.
    /// </summary>
    public class MainForm : PluginFormBase
    {
        private readonly ModelInformation modelInformation;
        private readonly TextBox repositoryPath = new TextBox { Width = 360 };
        private readonly TextBox analysisModelName = new TextBox { Width = 360 };
        private readonly TextBox historyMessage = new TextBox { Width = 360 };
        private readonly ComboBox flowCase = new ComboBox { Width = 360, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox environment = new ComboBox { Width = 360, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly CheckedListBox flags = new CheckedListBox { Width = 360, Height = 170, CheckOnClick = true };
        private readonly ListBox messages = new ListBox { Width = 460, Height = 150, HorizontalScrollbar = true };
        private readonly Button run = new Button { Text = "Run", Width = 80 };
        private readonly Button setDefault = new Button { Text = "Set as default", Width = 120 };

        private static readonly string[] FlagNames =
        {
            "IsPhysicalManagement", "IsLoadSynchronizationRequested", "IsRebarSynchronizationRequested", "IsPhaseSynchronizationRequested",
            "IsNodeSynchronizationRequested", "IsUdaRequested", "IsEndReactionRequested", "IsFilterActive", "EnableUI",
            "IsIModelCreationRequested", "IsIModelPublicationRequested"
        };

        public MainForm() : this(new ModelInformation { IsIsmInstalled = Bentley.Structural.Ism.Api_5_0.IsmEntryPoint.IsIsmInstalled() })
        {
        }

        public MainForm(ModelInformation modelInformation)
        {
            this.modelInformation = modelInformation;
            Text = TsIsmConstants.FormTitle;
            ClientSize = new Size(480, 610);

            ConfigureLog();
            EnvironmentHandler.InitEnvironment();
            UserDefinedAttributeHandler.Initialize();

            flowCase.Items.AddRange(Enum.GetNames(typeof(FlowCaseEnum)));
            flowCase.SelectedIndex = 0;
            if (Enum.IsDefined(typeof(FlowCaseEnum), modelInformation.FlowCase)) flowCase.SelectedItem = modelInformation.FlowCase.ToString();
            foreach (Settings.Environment env in EnvironmentHandler.GetAvailableEnvironments()) environment.Items.Add(env.Name);
            Settings.Environment defaultEnvironment = EnvironmentHandler.GetDefaultEnvironment();
            if (defaultEnvironment != null) environment.SelectedItem = defaultEnvironment.Name;
            foreach (string flag in FlagNames) flags.Items.Add(flag, (bool)typeof(ModelInformation).GetProperty(flag).GetValue(modelInformation));
            repositoryPath.Text = modelInformation.RepositoryPath ?? string.Empty;
            analysisModelName.Text = modelInformation.AnalysisModelName ?? string.Empty;
            run.Enabled = modelInformation.IsIsmInstalled;

            var layout = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true, Padding = new Padding(8) };
            layout.Controls.AddRange(new Control[]
            {
                new Label { Text = "Repository", AutoSize = true }, repositoryPath,
                new Label { Text = "Analysis model", AutoSize = true }, analysisModelName,
                new Label { Text = "Flow", AutoSize = true }, flowCase,
                new Label { Text = "Environment", AutoSize = true }, environment, setDefault,
                new Label { Text = "History message", AutoSize = true }, historyMessage,
                flags, run, messages
            });
            Controls.Add(layout);
            run.Click += (sender, e) => Synchronize();
            setDefault.Click += (sender, e) => EnvironmentHandler.SetAsDefaultEnvironment(environment.SelectedItem as string);
        }

        /// <summary>
        /// Copies the window's values into the model information and runs the chosen flow. Returns
        /// what the flow returned (an import returns true once it ends).
        /// </summary>
        public bool Synchronize()
        {
            modelInformation.RepositoryPath = repositoryPath.Text;
            modelInformation.AnalysisModelName = analysisModelName.Text;
            modelInformation.HistoryLogMessage = historyMessage.Text;
            modelInformation.FlowCase = (FlowCaseEnum)Enum.Parse(typeof(FlowCaseEnum), (string)flowCase.SelectedItem);
            modelInformation.CurrentEnvironmentString = environment.SelectedItem as string;
            for (int i = 0; i < FlagNames.Length; i++)
                typeof(ModelInformation).GetProperty(FlagNames[i]).SetValue(modelInformation, flags.GetItemChecked(i));

            ConversionMessageCenter.ResetMessages();
            TsIsmSynchronizer synchronizer = new TsIsmSynchronizer();
            bool result = true;
            switch (modelInformation.FlowCase)
            {
                case FlowCaseEnum.CREATE_NEW_REPOSITORY: result = synchronizer.CreateRepository(modelInformation); break;
                case FlowCaseEnum.CREATE_NEW_FROM_REPOSITORY: synchronizer.CreateNewFromRepository(modelInformation); break;
                case FlowCaseEnum.UPDATE_REPOSITORY: result = synchronizer.UpdateRepository(modelInformation); break;
                case FlowCaseEnum.UPDATE_FROM_REPOSITORY: result = synchronizer.UpdateFromRepository(modelInformation); break;
            }
            Tracker.Instance.ProcessComplete();

            messages.Items.Clear();
            foreach (string message in ConversionMessageCenter.GetMessagesByUseCase(ConversionMessageUseCase.CREATION).Select(m => m.ToString())
                .Concat(ConversionMessageCenter.GetWarningMessages()).Concat(ConversionMessageCenter.GetMaterialMappingMessages())
                .Concat(ConversionMessageCenter.GetSectionMappingMessages()))
                messages.Items.Add(message);
            return result;
        }

        /// <summary>Configures log4net from the file the registry value LoggerConfigFile names.</summary>
        private static void ConfigureLog()
        {
            RegistryKey key = Registry.LocalMachine.OpenSubKey(TsIsmConstants.RegistryKey, false);
            if (key == null) return;
            string configFile = key.GetValue(TsIsmConstants.LoggerConfigFile) as string;
            string logPath = key.GetValue(TsIsmConstants.LoggerFilePath) as string;
            key.Close();
            if (!string.IsNullOrEmpty(configFile) && File.Exists(configFile)) log4net.Config.XmlConfigurator.Configure(new FileInfo(configFile));
            if (!string.IsNullOrEmpty(logPath)) LogUtils.ChangeLogFilePath(logPath);
        }
    }
}
