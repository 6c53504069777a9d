/*
 * Keeps a Tekla Structures model and an ISM repository file in step, in four directions: building
 * a new repository from the model, building model data from a repository, pushing model changes
 * into an existing repository, and pulling repository changes back into the model. Every operation
 * follows the same path: prepare the static GuidMapper (reset it or read it from a .map file
 * beside the repository), make sure an analysis model is available, set the environment, convert
 * through the ISM data handler, then save the mapping. The mapping must be ready before conversion
 * and saved afterwards. A temporary analysis model is deleted only when this class inserted it
 * itself.
 */
using BravoLia.TsIsmCore.Data.Handler;
using BravoLia.TsIsmCore.Data.Handler.Impl;
using BravoLia.TsIsmCore.Model.Bean;
using BravoLia.TsIsmCore.Settings;
using BravoLia.TsIsmCore.Util.Tracker;
using System;
using System.Linq;
using Bentley.Structural.Ism.Api_5_0;
using System.IO;
using Tekla.Structures.Analysis;
using Tekla.Structures.Model;

namespace BravoLia.TsIsmCore.Model
{
    public class TsIsmSynchronizer
    {
        /// <summary>
        /// Returns whatever IsmDataHandler.CreateRepository reports. Saving the mapping, removing
        /// the temporary analysis model and creating the iModel all sit inside the success branch,
        /// so a false result skips them all.
        /// </summary>
        public bool CreateRepository(ModelInformation modelInformation)
        {
            bool isSucceed = false;
            IDataHandler dataHandler = null;

            // Reset guid mapping
            GuidMapper.ResetMapping();

            // Create dummy analysis model for connection tests if needed
            AnalysisModel dummyAnalysisModel = null;
            bool mustDeleteAfter = false;
            // The temporary model's name is written into modelInformation so that the following
            // conversion steps find an analysis model through it.
            if (!modelInformation.IsAnalysisModelAvailable)
            {
                CreateDummyAnalysisModel(out dummyAnalysisModel, out mustDeleteAfter);
                modelInformation.AnalysisModelName = dummyAnalysisModel.AnalysisModelName;
            }

            // Set the environment caches
            EnvironmentHandler.SetEnvironment(modelInformation.CurrentEnvironmentString);

            // Generate the model
            dataHandler = DataHandlerFactory.GetDataHandler(DataHandlerType.Ism);
            // The ISM model is built from the current application data only after the environment
            // is set on the line above.
            IIsmModel ismModel = dataHandler.CreateModelOfAppData(modelInformation);

            // Create ISM repository on disk
            isSucceed = IsmDataHandler.CreateRepository(modelInformation, ismModel);

            // Save guid mapping file if success
            if (isSucceed)
            {
                // The .map path depends on the repository path and on the name of the open Tekla
                // model, so the same repository gets a separate mapping file for each model.
                string mappingFilePath = GetMappingFileFullPathFromRepositoryFileFullPath(modelInformation.RepositoryPath);
                GuidMapper.SaveMappingFile(mappingFilePath);

                // Delete the dummy model that was created to use the connection
                if (dummyAnalysisModel != null)
                {
                    if (mustDeleteAfter)
                    {
                        dummyAnalysisModel.Delete();
                        // The name is cleared so modelInformation no longer names the deleted
                        // analysis model.
                        modelInformation.AnalysisModelName = string.Empty;
                    }
                }

                // Create iModel if necessary
                if (modelInformation.IsIModelCreationRequested)
                {
                    IsmDataHandler.CreateIModel(modelInformation);
                    // Publication is only considered once an iModel has been created, so a
                    // publication request without a creation request has no effect.
                    if (modelInformation.IsIModelPublicationRequested)
                    {
                        IsmDataHandler.PublishIModel(modelInformation);
                    }
                }
            }

            return isSucceed;
        }

        /// <summary>
        /// The repository is read before any temporary analysis model is made. Unlike
        /// CreateRepository, there is no success check: the mapping is always saved and the
        /// temporary model is always removed once CreateAppDataFromModel returns.
        /// </summary>
        public void CreateNewFromRepository(ModelInformation modelInformation)
        {
            // Reset guid mapping
            GuidMapper.ResetMapping();

            AnalysisModel dummyAnalysisModel = null;
            bool mustDeleteAfter = false;

            // Get model from repository
            Tracker.Instance.Track(TrackInfo.StepGetModelFromRepository, 1); // Track this request
            // Records a single occurrence of the repository-read step with the tracker.
            IIsmModel ismModel = IsmDataHandler.GetModelFromRepository(modelInformation);

            IDataHandler dataHandler = null;

            // Create dummy analysis model if needed
            if (!modelInformation.IsAnalysisModelAvailable)
            {
                CreateDummyAnalysisModel(out dummyAnalysisModel, out mustDeleteAfter);
                modelInformation.AnalysisModelName = dummyAnalysisModel.AnalysisModelName;
            }

            // Set the environment caches
            EnvironmentHandler.SetEnvironment(modelInformation.CurrentEnvironmentString);

            // Create model
            dataHandler = DataHandlerFactory.GetDataHandler(DataHandlerType.Ism);
            dataHandler.CreateAppDataFromModel(ismModel, modelInformation);

            // Save guid mapping file
            string mappingFilePath = GetMappingFileFullPathFromRepositoryFileFullPath(modelInformation.RepositoryPath);
            GuidMapper.SaveMappingFile(mappingFilePath);

            // Delete the dummy model if needed
            if (dummyAnalysisModel != null)
            {
                if (mustDeleteAfter)
                {
                    dummyAnalysisModel.Delete();
                    modelInformation.AnalysisModelName = string.Empty;
                }
            }
        }

        /// <summary>
        /// Reads the mapping from an earlier run before converting, instead of resetting it. Only a
        /// true result from IsmDataHandler.UpdateRepository saves the mapping and deletes the
        /// temporary analysis model.
        /// </summary>
        public bool UpdateRepository(ModelInformation modelInformation)
        {
            // Get guid mapping
            string mappingFilePath = GetMappingFileFullPathFromRepositoryFileFullPath(modelInformation.RepositoryPath);
            GuidMapper.ReadMappingFile(mappingFilePath);

            // Create dummy analysis model for connection tests if needed
            AnalysisModel dummyAnalysisModel = null;
            bool mustDeleteAfter = false;
            if (!modelInformation.IsAnalysisModelAvailable)
            {
                CreateDummyAnalysisModel(out dummyAnalysisModel, out mustDeleteAfter);
                modelInformation.AnalysisModelName = dummyAnalysisModel.AnalysisModelName;
            }

            // Set the environment caches
            EnvironmentHandler.SetEnvironment(modelInformation.CurrentEnvironmentString);

            // Generate the model
            IDataHandler dataHandler = DataHandlerFactory.GetDataHandler(DataHandlerType.Ism);
            IIsmModel ismModel = dataHandler.CreateModelOfAppData(modelInformation);

            // Update ISM repository on disk
            bool isSucceed = IsmDataHandler.UpdateRepository(modelInformation, ismModel);

            // Save guid mapping file if success
            if (isSucceed)
            {
                // The mapping is written back to the path it was read from at the start.
                GuidMapper.SaveMappingFile(mappingFilePath);

                // Delete the dummy model that was created to use the connection
                if (dummyAnalysisModel != null)
                {
                    if (mustDeleteAfter)
                    {
                        dummyAnalysisModel.Delete();
                        modelInformation.AnalysisModelName = string.Empty;
                    }
                }
            }

            return isSucceed;
        }

        /// <summary>
        /// Builds an ISM model of the current data so the repository can work out what changed,
        /// then applies the returned update to the application data.
        /// </summary>
        public bool UpdateFromRepository(ModelInformation modelInformation)
        {
            // Get guid mapping
            string mappingFilePath = GetMappingFileFullPathFromRepositoryFileFullPath(modelInformation.RepositoryPath);
            GuidMapper.ReadMappingFile(mappingFilePath);

            // Create dummy analysis model if needed
            AnalysisModel dummyAnalysisModel = null;
            bool mustDeleteAfter = false;
            if (!modelInformation.IsAnalysisModelAvailable)
            {
                CreateDummyAnalysisModel(out dummyAnalysisModel, out mustDeleteAfter);
                modelInformation.AnalysisModelName = dummyAnalysisModel.AnalysisModelName;
            }

            // Set the environment caches
            EnvironmentHandler.SetEnvironment(modelInformation.CurrentEnvironmentString);

            // Generate the model
            IDataHandler dataHandler = DataHandlerFactory.GetDataHandler(DataHandlerType.Ism);
            IIsmModel ismModel = dataHandler.CreateModelOfAppData(modelInformation);

            // Get update from repository
            IIsmUpdateApplicationInfo ismUpdate = IsmDataHandler.RequestUpdateFromRepository(modelInformation, ismModel);

            // Check failure
            if (ismUpdate == null)
            {
                // A null update ends the call here, before the mapping is saved and before any
                // temporary analysis model is deleted.
                return false;
            }

            // Apply repository changes to the model
            dataHandler.UpdateAppDataFromIsmChange(ismUpdate, modelInformation);

            // Save guid mapping file
            GuidMapper.SaveMappingFile(mappingFilePath);

            // Delete the dummy model if needed
            if (dummyAnalysisModel != null)
            {
                if (mustDeleteAfter)
                {
                    dummyAnalysisModel.Delete();
                    modelInformation.AnalysisModelName = string.Empty;
                }
            }

            // Reaching this line means the update was applied and the mapping was saved.
            return true;
        }

        /// <summary>
        /// Example: repository "D:\proj\frame.ism" with an open model named "Tower" gives directory
        /// "D:\proj", name "frame.ism" and extension ".ism". The base name becomes "frame", so the
        /// result is "D:\proj\frameTower.map".
        /// </summary>
        private string GetMappingFileFullPathFromRepositoryFileFullPath(string repositoryFilePath)
        {
            FileInfo repositoryFile = new FileInfo(repositoryFilePath);
            string repositoryDir = repositoryFile.DirectoryName;
            string repositoryFullName = repositoryFile.Name;
            string repositoryExtension = repositoryFile.Extension;
            // Replace removes the extension text wherever it appears in the file name, not only at
            // its end.
            string repositoryNameWithoutExt = repositoryFullName.Replace(repositoryExtension, string.Empty);

            // A new Model instance talks to the model currently open in Tekla Structures, which
            // supplies the name part of the mapping file.
            Tekla.Structures.Model.Model model = new Tekla.Structures.Model.Model();
            ModelInfo modelInfo = model.GetInfo();
            string modelName = modelInfo.ModelName;

            string mappingFilePath = Path.Combine(repositoryDir, repositoryNameWithoutExt + modelName + ".map");
            return mappingFilePath;
        }

        /// <summary>
        /// Looks for an analysis model called "ISM temporary model". If Select throws, it is taken
        /// to be absent, so it is inserted, selected, and flagged for deletion. An existing one is
        /// reused and kept, with mustDeleteAfter false.
        /// </summary>
        private void CreateDummyAnalysisModel(out AnalysisModel dummyAnalysisModel, out bool mustDeleteAfter)
        {
            dummyAnalysisModel = new AnalysisModel();
            dummyAnalysisModel.AnalysisModelName = @"ISM temporary model";
            // Member axis location is set before the Select or Insert below, so a newly inserted
            // model is created with this setting.
            dummyAnalysisModel.MemberAxislocation = AnalysisModel.AxisLocationEnum.AXIS_LOCATION_EVERY;

            try
            {
                dummyAnalysisModel.Select();
                mustDeleteAfter = false;
            }
            catch
            {
                // Insert is followed by a second Select so that the new model is the selected one
                // when this method returns.
                dummyAnalysisModel.Insert();
                dummyAnalysisModel.Select();
                mustDeleteAfter = true;
            }
        }
    }
}
