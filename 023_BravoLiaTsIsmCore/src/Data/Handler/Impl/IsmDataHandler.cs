/*
 * Wraps one shared ISM API instance to write an application model into an ISM repository, read a
 * model back, push changes into it or pull changes from it, and to export and publish i-model
 * files. Each repository operation reads the repository path, the UI switch and the sync flags
 * from a ModelInformation and sets the application name. Reads and updates then get a filter DLL
 * path, filter class name and initializer from one of three filter-data methods before calling the
 * API. The EnableUI flag picks the UI or non-UI variant of each API call. Separate helpers query
 * and drive a desktop CONNECT client, each through its own client object.
 */
namespace BravoLia.TsIsmCore.Data.Handler.Impl
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;

    using BravoLia.TsIsmCore.Model.Bean;
    using Bentley.Structural.Ism.Api_5_0;
    using Bentley.Connect.Client.API.V1;

    using Microsoft.Win32;

    /// <summary>
    /// Holds no instance state; every member is static and all shared state lives in the api field.
    /// </summary>
    public class IsmDataHandler
    {
        /// <summary>
        /// Created once, when the type is first initialized, and reused by every method here; an
        /// exception from GetIsmApi surfaces as a TypeInitializationException on first use of any
        /// member of the class.
        /// </summary>
        private static IIsmApi api = IsmEntryPoint.GetIsmApi();

        /// <summary>
        /// Returns the same shared instance so callers can make API calls this class does not wrap;
        /// settings changed through it, such as the application name, affect later calls made here.
        /// </summary>
        public static IIsmApi Api
        {
            get { return api; }
        }

        #region Save

        /// <summary>
        /// Writes appModel to a new repository at RepositoryPath. With EnableUI the API's dialog
        /// flow runs and its bool result is returned. Without UI, true is returned whenever
        /// CreateRepositoryWithoutUi returns, and any exception it throws propagates to the caller.
        /// </summary>
        public static bool CreateRepository(ModelInformation modelInformation, IIsmModel appModel)
        {
            bool result = false;

            // HistoryLogMessage is passed only on the non-UI path; the UI call gets the
            // "ISM_PLUGIN" string in that position instead.
            string saveMessage = modelInformation.HistoryLogMessage;

            string repositoryPath = modelInformation.RepositoryPath;
            // Set before every repository call in this class, so the name is in place even if a
            // caller changed it through Api.
            api.SetApplicationName("ISM_PLUGIN");
            if (  modelInformation.EnableUI )
            {
                result = api.CreateRepositoryWithUi(repositoryPath, appModel, "ISM_PLUGIN");
            }
            else
            {
              api.CreateRepositoryWithoutUi(repositoryPath, appModel, saveMessage);
              result = true;
            }

            return result;
        }

        /// <summary>
        /// Exports two files next to the repository: an .imodel through WriteDgnDbIModel and an
        /// .i.dgn through WriteIModel. Both names come from RemoveIsmExtensions, so
        /// "C:\m\Tower.ism.dgn" gives "C:\m\Tower.imodel" and "C:\m\Tower.i.dgn". A path without
        /// ".ism.dgn" keeps its full name, so "Tower.dgn" gives "Tower.dgn.imodel". Unlike the
        /// repository methods, this one does not set an application name, and exceptions from
        /// either write propagate.
        /// </summary>
        public static void CreateIModel(ModelInformation modelInformation)
        {
           string repositoryPath = modelInformation.RepositoryPath;
           string imodelFilePath = RemoveIsmExtensions(repositoryPath) + ".imodel";
           string ridFilePath    = RemoveIsmExtensions(repositoryPath) + ".i.dgn";

           // The .imodel is written first; if this call throws, the .i.dgn below is not written.
           api.WriteDgnDbIModel(repositoryPath, imodelFilePath, new List<string>());
           // The null is cast to DateTime? so the literal matches the nullable parameter type.
           api.WriteIModel(repositoryPath, ridFilePath, true, true, string.Empty, (DateTime?)null);

        }

        /// <summary>
        /// Publishes the .imodel file at the same derived path that CreateIModel writes to. No
        /// failure reaches the caller. Every exception in the try, including the two client-state
        /// checks, ends in a message box, and the method then returns normally.
        /// </summary>
        public static void PublishIModel(ModelInformation modelInformation)
        {
            string repositoryPath = modelInformation.RepositoryPath;
            string imodelFilePath = RemoveIsmExtensions(repositoryPath) + ".imodel";
            string ridFilePath    = RemoveIsmExtensions(repositoryPath) + ".i.dgn";

            // Publish the file to CONNECTION
            try
            {
                ConnectClientAPI otherConnectClientAPIClient = new ConnectClientAPI();
                // Both checks throw into the local catch, so they share its single message-box
                // report. Because of the else-if, login state is asked for only when the client is
                // running.
                if (!otherConnectClientAPIClient.IsRunning())
                {
                    throw new Exception("CONNECTION Client is not running, i-model was not published to CONNECT");
                }
                else if (!otherConnectClientAPIClient.IsLoggedIn())
                {
                    throw new Exception("You are not singed in into CONNECTION Client, i-model was not published to it");
                }

                // The first argument is only the file-name part, e.g. "Tower.imodel" for
                // "C:\m\Tower.imodel", and the full path follows it.
                string publishIModelFileName = Path.GetFileName(imodelFilePath);
                otherConnectClientAPIClient.PublishFileAsync(publishIModelFileName, imodelFilePath, null, System.Guid.Empty, true);
            }
            catch (Exception publishEx)
            {
                // Shows the exception text, including the two messages thrown above, with an
                // information icon; nothing is logged or rethrown.
                MessageBox.Show(publishEx.Message, "i-model", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

        }

        #endregion

        #region Read

        /// <summary>
        /// Reads a model from RepositoryPath through a filter chosen from the flags. Analytical
        /// management uses the acquire variant, which ignores IsLoadSynchronizationRequested.
        /// Otherwise the model filter, which depends only on IsPhaseSynchronizationRequested, is
        /// used. The UI variant also receives "ISM_PLUGIN".
        /// </summary>
        public static IIsmModel GetModelFromRepository(ModelInformation modelInformation)
        {
            string repositoryPath = modelInformation.RepositoryPath;

            // Declared unassigned; each filter-data method assigns all three out parameters on
            // every path, which the compiler requires before they are passed on.
            string filterDllPath, filterClassName, filterInitializer;
            api.SetApplicationName("ISM_PLUGIN");
            if (modelInformation.IsAnalyticalManagement)
            {
                GetIsmAcquireAnalysisFilterData(modelInformation, out filterDllPath, out filterClassName, out filterInitializer);
            }
            else
            {
                GetIsmFilterData(modelInformation, out filterDllPath, out filterClassName, out filterInitializer);
            }

            // Whatever the API returns or throws passes to the caller unchanged on both branches.
            if (modelInformation.EnableUI) 
            {
                IIsmModel new_mod = api.ReadRepositoryWithUi(repositoryPath, filterDllPath, filterClassName, filterInitializer, "ISM_PLUGIN");
                return new_mod;
            }

            IIsmModel new_model = api.ReadRepositoryWithoutUi(repositoryPath, filterDllPath, filterClassName, filterInitializer);
            return new_model;
        }

        #endregion

        #region Update

        /// <summary>
        /// Pushes appModel's changes into an existing repository. Unlike reading, the analytical
        /// case here uses GetIsmAnalysisFilterData, whose class choice also depends on
        /// IsLoadSynchronizationRequested. The non-UI path records the change at
        /// IsmChangeMagnitude.Medium with HistoryLogMessage and returns true once the call returns.
        /// The UI path returns the API's result and does not pass the message.
        /// </summary>
        public static bool UpdateRepository(ModelInformation modelInformation, IIsmModel appModel)
        {
            bool result = false;

            string repositoryPath = modelInformation.RepositoryPath;

            string saveMessage = modelInformation.HistoryLogMessage;

            string filterDllPath, filterClassName, filterInitializer;
            api.SetApplicationName("ISM_PLUGIN");
            if (modelInformation.IsAnalyticalManagement)
            {
                GetIsmAnalysisFilterData(modelInformation, out filterDllPath, out filterClassName, out filterInitializer);
            }
            else
            {
                GetIsmFilterData(modelInformation, out filterDllPath, out filterClassName, out filterInitializer);
            }

            if (modelInformation.EnableUI)
            {
                result = api.UpdateRepositoryWithUi(repositoryPath, appModel, filterDllPath, filterClassName, filterInitializer, "ISM_PLUGIN");
            }
            else
            {
                // The magnitude is fixed at Medium; ModelInformation offers no way to choose
                // another.
                api.UpdateRepositoryWithoutUi(repositoryPath, appModel, filterDllPath, filterClassName, filterInitializer, IsmChangeMagnitude.Medium, saveMessage);
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Pulls repository changes into appModel and returns the API's update info. The filter
        /// choice matches GetModelFromRepository, so the load flag plays no part in the analytical
        /// class. The history message goes only to the UI call, the reverse of CreateRepository and
        /// UpdateRepository, where it reaches only the non-UI call.
        /// </summary>
        public static IIsmUpdateApplicationInfo RequestUpdateFromRepository(ModelInformation modelInformation, IIsmModel appModel)
        {
            string repositoryPath = modelInformation.RepositoryPath;

            string historyLogMessage = modelInformation.HistoryLogMessage;
            api.SetApplicationName("ISM_PLUGIN");
            string filterDllPath, filterClassName, filterInitializer;
            if (modelInformation.IsAnalyticalManagement)
            {
                GetIsmAcquireAnalysisFilterData(modelInformation, out filterDllPath, out filterClassName, out filterInitializer);
            }
            else
            {
                GetIsmFilterData(modelInformation, out filterDllPath, out filterClassName, out filterInitializer);
            }

            if (modelInformation.EnableUI)
            {
                IIsmUpdateApplicationInfo updateApplicationInfo = api.UpdateApplicationWithUi(repositoryPath, appModel, filterDllPath, filterClassName, filterInitializer, historyLogMessage);
                return updateApplicationInfo;
            }
            
            // The non-UI call takes no history message, and its result is returned the same way as
            // the UI result.
            var notUseUpdateApplicationInfo = api.UpdateApplicationWithoutUi(repositoryPath, appModel, filterDllPath, filterClassName, filterInitializer);
            return notUseUpdateApplicationInfo;
        }

        #endregion
        
        #region Get and Set ISM Filters Data

        /// <summary>
        /// Resolves the filter for non-analytical models. The DLL folder comes from the FiltersPath
        /// value under the plugin's key in HKEY_LOCAL_MACHINE. If the key or the value is missing,
        /// the folder stays empty and filterDllPath is the bare relative name "TsIsmFilter.dll".
        /// </summary>
        public static void GetIsmFilterData(ModelInformation modelInformation, out string filterDllPath, out string filterClassName, out string filterInitializer)
        {
            #region Filter DLL Path - First Search (ADMIN)

            string tsIsmPluginFiltersPath = string.Empty;

            // OpenSubKey(string) opens the key read-only, so nothing is written to the registry,
            // and it returns null when the key is absent.
            RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Tekla\Structures\Plugins\AnalysisDotNet\TS2016_ISM_LINK_PLUGIN");
            if ( rk == null )
            {
                RegistryKey rkDefault = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Tekla\Structures\Plugins\AnalysisDotNet\TS2016_ISM_LINK_PLUGIN");
                if ( rkDefault != null && rkDefault.GetValue("FiltersPath") != null )
                {
                    tsIsmPluginFiltersPath = rkDefault.GetValue("FiltersPath") as string;
                    rkDefault.Close();
                }
            }
            else
            {
                // If the value exists but is not a string, the as cast yields null, and
                // Path.Combine below then throws ArgumentNullException.
                if ( rk.GetValue("FiltersPath") != null )
                {
                    tsIsmPluginFiltersPath = rk.GetValue("FiltersPath") as string;
                }
                // The key is closed whether or not the value was found.
                rk.Close();
            }
            #endregion

            // Path.Combine adds a separator when needed, so a FiltersPath of "C:\Filters" gives
            // "C:\Filters\TsIsmFilter.dll".
            filterDllPath = Path.Combine(tsIsmPluginFiltersPath, "TsIsmFilter.dll");
            // Only the phase flag matters here; it selects the variant with stories, and every
            // other flag is ignored.
            if ( modelInformation.IsPhaseSynchronizationRequested )
            {
                filterClassName = "BravoLia.TsIsmFilter.IsmModelDataFilterWithStories";
            }
            else
            {
                filterClassName = "BravoLia.TsIsmFilter.IsmModelDataFilter";
            }
               
            // Every filter class chosen in all three filter-data methods uses this same
            // initializer name.
            filterInitializer = "Initialize";
        }

        /// <summary>
        /// Called only from UpdateRepository for analytical models. It does the same registry
        /// lookup as GetIsmFilterData. Then a binary tree over five flags, tested in the fixed
        /// order node, phase, load, end reaction, rebar, picks one of 32 class names.
        /// </summary>
        public static void GetIsmAnalysisFilterData(ModelInformation modelInformation, out string filterDllPath, out string filterClassName, out string filterInitializer)
        {
            #region Filter DLL Path

            string tsIsmPluginFiltersPath = string.Empty;

            RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Tekla\Structures\Plugins\AnalysisDotNet\TS2016_ISM_LINK_PLUGIN");
            if ( rk == null )
            {
                RegistryKey rkDefault = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Tekla\Structures\Plugins\AnalysisDotNet\TS2016_ISM_LINK_PLUGIN");
                if ( rkDefault != null && rkDefault.GetValue("FiltersPath") != null )
                {
                    tsIsmPluginFiltersPath = rkDefault.GetValue("FiltersPath") as string;
                    rkDefault.Close();
                }
            }
            else
            {
                if ( rk.GetValue("FiltersPath") != null )
                {
                    tsIsmPluginFiltersPath = rk.GetValue("FiltersPath") as string;
                }
                rk.Close();
            }

             filterDllPath = Path.Combine(tsIsmPluginFiltersPath, "TsIsmFilter.dll"); 
            
            #endregion


            // Each name is built from the flags that are set. Nodes, stories and loads form a
            // "With...And..." part, followed by "AndResults" for end reactions and "AndRebars" for
            // rebars. For example, node=true, phase=false, load=true, endReaction=false,
            // rebar=true gives "IsmAnalysisDataFilterWithNodesAndLoadsAndRebars". Every leaf
            // assigns filterClassName, so adding a flag means splitting every leaf in two.
            if ( modelInformation.IsNodeSynchronizationRequested )
            {
                if ( modelInformation.IsPhaseSynchronizationRequested )
                {
                    if ( modelInformation.IsLoadSynchronizationRequested )
                    {
                        if ( modelInformation.IsEndReactionRequested )
                        {
                            if ( modelInformation.IsRebarSynchronizationRequested )
                            {
                                filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterWithNodesAndStoriesAndLoadsAndResultsAndRebars";
                            }
                            else
                            {
                                filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterWithNodesAndStoriesAndLoadsAndResults";
                            }
                        }
                        else
                        {
                            if ( modelInformation.IsRebarSynchronizationRequested )
                            {
                                filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterWithNodesAndStoriesAndLoadsAndRebars";
                            }
                            else
                            {
                                filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterWithNodesAndStoriesAndLoads";
                            }
                        }
                    }
                    else
                    {
                        if ( modelInformation.IsEndReactionRequested )
                        {
                            if ( modelInformation.IsRebarSynchronizationRequested )
                            {
                                filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterWithNodesAndStoriesAndResultsAndRebars";
                            }
                            else
                            {
                                filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterWithNodesAndStoriesAndResults";
                            }
                        }
                        else
                        {
                            if ( modelInformation.IsRebarSynchronizationRequested )
                            {
                                filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterWithNodesAndStoriesAndRebars";
                            }
                            else
                            {
                                filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterWithNodesAndStories";
                            }
                        }
                    }
                }
                else
                {
                    if ( modelInformation.IsLoadSynchronizationRequested )
                    {
                        if ( modelInformation.IsEndReactionRequested )
                        {
                            if ( modelInformation.IsRebarSynchronizationRequested )
                            {
                                filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterWithNodesAndLoadsAndResultsAndRebars";
                            }
                            else
                            {
                                filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterWithNodesAndLoadsAndResults";
                            }
                        }
                        else
                        {
                            if ( modelInformation.IsRebarSynchronizationRequested )
                            {
                                filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterWithNodesAndLoadsAndRebars";
                            }
                            else
                            {
                                filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterWithNodesAndLoads";
                            }
                        }
                    }
                    else
                    {
                        if ( modelInformation.IsEndReactionRequested )
                        {
                            if ( modelInformation.IsRebarSynchronizationRequested )
                            {
                                filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterWithNodesAndResultsAndRebars";
                            }
                            else
                            {
                                filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterWithNodesAndResults";
                            }
                        }
                        else
                        {
                            if ( modelInformation.IsRebarSynchronizationRequested )
                            {
                                filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterWithNodesAndRebars";
                            }
                            else
                            {
                                filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterWithNodes";
                            }
                        }
                    }
                }
            }
            else
            {
                // Without nodes, loads come before stories in the name ("WithLoadsAndStories"),
                // while with nodes the order is "WithNodesAndStoriesAndLoads". Each string is
                // passed as is together with the DLL path, so its exact spelling matters.
                if ( modelInformation.IsPhaseSynchronizationRequested )
                {
                    if ( modelInformation.IsLoadSynchronizationRequested )
                    {
                        if ( modelInformation.IsEndReactionRequested )
                        {
                            if ( modelInformation.IsRebarSynchronizationRequested )
                            {
                                filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterWithLoadsAndStoriesAndResultsAndRebars";
                            }
                            else
                            {
                                filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterWithLoadsAndStoriesAndResults";
                            }
                        }
                        else
                        {
                            if ( modelInformation.IsRebarSynchronizationRequested )
                            {
                                filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterWithLoadsAndStoriesAndRebars";
                            }
                            else
                            {
                                filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterWithLoadsAndStories";
                            }
                        }
                    }
                    else
                    {
                        if ( modelInformation.IsEndReactionRequested )
                        {
                            if ( modelInformation.IsRebarSynchronizationRequested )
                            {
                                filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterWithStoriesAndResultsAndRebars";
                            }
                            else
                            {
                                filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterWithStoriesAndResults";
                            }
                        }
                        else
                        {
                            if ( modelInformation.IsRebarSynchronizationRequested )
                            {
                                filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterWithStoriesAndRebars";
                            }
                            else
                            {
                                filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterWithStories";
                            }
                        }
                    }
                }
                else
                {
                    if ( modelInformation.IsLoadSynchronizationRequested )
                    {
                        if ( modelInformation.IsEndReactionRequested )
                        {
                            if ( modelInformation.IsRebarSynchronizationRequested )
                            {
                                filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterWithLoadsAndResultsAndRebars";
                            }
                            else
                            {
                                filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterWithLoadsAndResults";
                            }
                        }
                        else
                        {
                            if ( modelInformation.IsRebarSynchronizationRequested )
                            {
                                filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterWithLoadsAndRebars";
                            }
                            else
                            {
                                filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterWithLoads";
                            }
                        }
                    }
                    else
                    {
                        // When none of nodes, stories or loads is set, the name has no "With"
                        // part, e.g. "IsmAnalysisDataFilterAndResults" when only end reactions are
                        // requested. With no flags at all, the base "IsmAnalysisDataFilter" is
                        // used.
                        if ( modelInformation.IsEndReactionRequested )
                        {
                            if ( modelInformation.IsRebarSynchronizationRequested )
                            {
                                filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterAndResultsAndRebars";
                            }
                            else
                            {
                                filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterAndResults";
                            }
                        }
                        else
                        {
                            if ( modelInformation.IsRebarSynchronizationRequested )
                            {
                                filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterAndRebars";
                            }
                            else
                            {
                                filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilter";
                            }
                        }
                    }
                }
            }
            filterInitializer = "Initialize";
        }

        /// <summary>
        /// Used when reading from or requesting updates for analytical models. It does the same
        /// registry lookup, but never consults IsLoadSynchronizationRequested, so four flags pick
        /// among 16 names, each also found in the five-flag table without "Loads". For example,
        /// node=false, phase=true, endReaction=true, rebar=false gives
        /// "IsmAnalysisDataFilterWithStoriesAndResults" whatever the load flag says.
        /// </summary>
        public static void GetIsmAcquireAnalysisFilterData(ModelInformation modelInformation, out string filterDllPath, out string filterClassName, out string filterInitializer)
        {
            #region Filter DLL Path

            string tsIsmPluginFiltersPath = string.Empty;

            RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Tekla\Structures\Plugins\AnalysisDotNet\TS2016_ISM_LINK_PLUGIN");
            if ( rk == null )
            {
                RegistryKey rkDefault = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Tekla\Structures\Plugins\AnalysisDotNet\TS2016_ISM_LINK_PLUGIN");
                if ( rkDefault != null && rkDefault.GetValue("FiltersPath") != null )
                {
                    tsIsmPluginFiltersPath = rkDefault.GetValue("FiltersPath") as string;
                    rkDefault.Close();
                }
            }
            else
            {
                if ( rk.GetValue("FiltersPath") != null )
                {
                    tsIsmPluginFiltersPath = rk.GetValue("FiltersPath") as string;
                }
                rk.Close();
            }

            filterDllPath = Path.Combine(tsIsmPluginFiltersPath, "TsIsmFilter.dll"); 
            
            #endregion

            // Same nesting order as GetIsmAnalysisFilterData, with the load level removed.
            if (modelInformation.IsNodeSynchronizationRequested)
            {
                if (modelInformation.IsPhaseSynchronizationRequested)
                {
                    if (modelInformation.IsEndReactionRequested)
                    {
                        if (modelInformation.IsRebarSynchronizationRequested)
                        {
                            filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterWithNodesAndStoriesAndResultsAndRebars";
                        }
                        else
                        {
                            filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterWithNodesAndStoriesAndResults";
                        }
                    }
                    else
                    {
                        if (modelInformation.IsRebarSynchronizationRequested)
                        {
                            filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterWithNodesAndStoriesAndRebars";
                        }
                        else
                        {
                            filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterWithNodesAndStories";
                        }
                    }
                }
                else
                {
                    if (modelInformation.IsEndReactionRequested)
                    {
                        if (modelInformation.IsRebarSynchronizationRequested)
                        {
                            filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterWithNodesAndResultsAndRebars";
                        }
                        else
                        {
                            filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterWithNodesAndResults";
                        }
                    }
                    else
                    {
                        if (modelInformation.IsRebarSynchronizationRequested)
                        {
                            filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterWithNodesAndRebars";
                        }
                        else
                        {
                            filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterWithNodes";
                        }
                    }
                }
            }
            else
            {
                if (modelInformation.IsPhaseSynchronizationRequested)
                {
                    if (modelInformation.IsEndReactionRequested)
                    {
                        if (modelInformation.IsRebarSynchronizationRequested)
                        {
                            filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterWithStoriesAndResultsAndRebars";
                        }
                        else
                        {
                            filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterWithStoriesAndResults";
                        }
                    }
                    else
                    {
                        if (modelInformation.IsRebarSynchronizationRequested)
                        {
                            filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterWithStoriesAndRebars";
                        }
                        else
                        {
                            filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterWithStories";
                        }
                    }
                }
                else
                {
                    if (modelInformation.IsEndReactionRequested)
                    {
                        if (modelInformation.IsRebarSynchronizationRequested)
                        {
                            filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterAndResultsAndRebars";
                        }
                        else
                        {
                            filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterAndResults";
                        }
                    }
                    else
                    {
                        if (modelInformation.IsRebarSynchronizationRequested)
                        {
                            filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilterAndRebars";
                        }
                        else
                        {
                            filterClassName = "BravoLia.TsIsmFilter.IsmAnalysisDataFilter";
                        }
                    }
                }
            }

            filterInitializer = "Initialize";
        }

        #endregion

        #region Publish

        /// <summary>
        /// Each CONNECT helper below builds its own client object and none share state, so each
        /// answer reflects the client at the moment of the call.
        /// </summary>
        public static bool IsConnectClientAvailable()
        {
            ConnectClientAPI otherConnectClientAPIClient = new ConnectClientAPI();
            // Reports only whether the desktop client API is installed, not whether the client is
            // running or signed in.
            return otherConnectClientAPIClient.IsDesktopClientApiInstalled();
        }

        public static bool IsConnectClientRunning()
        {
            ConnectClientAPI otherConnectClientAPIClient = new ConnectClientAPI();
            return otherConnectClientAPIClient.IsRunning();
        }


        public static bool IsConnectClientLoggedIn()
        {
            ConnectClientAPI otherConnectClientAPIClient = new ConnectClientAPI();
            return otherConnectClientAPIClient.IsLoggedIn();
        }

        /// <summary>
        /// Starts the client only when it is installed and not already running; otherwise it
        /// returns without action or error. It reports nothing about whether the start succeeded.
        /// </summary>
        public static void StartConnectionClient()
        {
            ConnectClientAPI otherConnectClientAPIClient = new ConnectClientAPI();

            if (otherConnectClientAPIClient.IsDesktopClientApiInstalled() && !otherConnectClientAPIClient.IsRunning())
            {
                otherConnectClientAPIClient.StartClientApp(true);
            }
        }

        /// <summary>
        /// Opens the client's login window with mainWindowHandle passed in, but only when the
        /// client is installed and running; otherwise nothing happens. A login prompt for a stopped
        /// client therefore needs StartConnectionClient to run first.
        /// </summary>
        public static void ShowConnectionClientLoginWindow(IntPtr mainWindowHandle)
        {
            ConnectClientAPI otherConnectClientAPIClient = new ConnectClientAPI();

            if (otherConnectClientAPIClient.IsDesktopClientApiInstalled() && otherConnectClientAPIClient.IsRunning())
            {
                otherConnectClientAPIClient.ShowLoginWindow(mainWindowHandle);
            }
        }

        #endregion

        #region Project Wise Link

        /// <summary>
        /// Answers through the shared api instance's ProjectWiseApi member; no application name is
        /// set first.
        /// </summary>
        public static bool IsProjectWiseIntegrationAvailable()
        {
            return api.ProjectWiseApi.IsIntegrationAvailable();
        }

        #endregion

        #region IModel Utilities

        /// <summary>
        /// Removes every occurrence of ".ism.dgn", not just a trailing one, and the match is
        /// case-sensitive, so "Tower.ISM.DGN" comes back unchanged. A null fileName throws
        /// NullReferenceException.
        /// </summary>
        private static string RemoveIsmExtensions(string fileName)
        {
            string result = fileName.Replace(".ism.dgn", string.Empty);
            return result;
        }

        #endregion
    }
}
