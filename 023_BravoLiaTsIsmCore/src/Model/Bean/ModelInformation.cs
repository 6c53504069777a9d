/*
 * Carries the repository path, model names, flow case and the request and availability flags for
 * one synchronization run. Callers read the flags to choose which steps to run.
 */
using BravoLia.TsIsmCore.Util;

namespace BravoLia.TsIsmCore.Model.Bean
{
    public class ModelInformation
    {
        /// <summary>
        /// Physical management, load sync, phase sync and the UI start on. Node sync, end
        /// reactions, filter and UDA start off. Every flag not listed, such as rebar sync, the
        /// iModel requests and the availability flags, keeps the bool default of false. The log
        /// message and environment string stay null, and FlowCase keeps the enum's default value.
        /// </summary>
        public ModelInformation()
        {
            this.RepositoryPath = string.Empty;
            this.ModelName = string.Empty;
            this.AnalysisModelName = string.Empty;
            this.IsPhysicalManagement = true;
            this.IsLoadSynchronizationRequested = true;
            this.IsPhaseSynchronizationRequested = true;
            this.IsNodeSynchronizationRequested = false;
            this.EnableUI = true;
            this.IsEndReactionRequested = false;
            this.IsFilterActive = false;
            this.IsUdaRequested = false;
        }

        public string RepositoryPath { get; set; }
        public string ModelName { get; set; }
        public string AnalysisModelName { get; set; }

        public FlowCaseEnum FlowCase { get; set; }

        public bool IsFilterActive { get; set; }
        public bool EnableUI { get; set; }
        public string HistoryLogMessage { get; set; }
        public string CurrentEnvironmentString { get; set; }

        public bool IsLoadSynchronizationRequested { get; set; }
        public bool IsRebarSynchronizationRequested { get; set; }
        public bool IsPhaseSynchronizationRequested { get; set; }
        public bool IsNodeSynchronizationRequested { get; set; }
        public bool IsUdaRequested { get; set; }
        public bool IsEndReactionRequested { get; set; }

        public bool IsIModelCreationRequested { get; set; }
        public bool IsIModelPublicationRequested { get; set; }

        /// <summary>
        /// Only the empty string counts as no analysis model. A null name compares unequal to it,
        /// so it still reports available.
        /// </summary>
        public bool IsAnalysisModelAvailable
        {
            get { return AnalysisModelName != string.Empty; }
        }

        public bool IsPhysicalManagement { get; set; }
        /// <summary>
        /// There is no separate field: this property inverts IsPhysicalManagement. Setting it to
        /// true stores false there, so the two flags can never agree.
        /// </summary>
        public bool IsAnalyticalManagement
        {
            get { return !IsPhysicalManagement; }
            set { IsPhysicalManagement = !value; }
        }

        public bool IsIsmInstalled { get; set; }

        public bool IsConnectClientAvailable { get; set; }

        public bool IsProjectWiseAvailable { get; set; }
    }
}
