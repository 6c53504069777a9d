// Stand-in for the ISM SDK's entry interface: models, repositories (files) and the filters loaded by
// class name from a filter assembly. The dialogs of the ...WithUi calls are not shown: they do what the
// ...WithoutUi calls do.
using System.Collections.Generic;

namespace Bentley.Structural.Ism.Api_5_0
{
    public interface IIsmApi
    {
        IIsmGeometryApi GeometryApi { get; }
        void SetApplicationName(string applicationName);
        void SetUserUnits(IsmUserUnits units);
        IIsmModel CreateModel();
        bool CreateRepositoryWithUi(string repositoryPath, IIsmModel model, string applicationName);
        void CreateRepositoryWithoutUi(string repositoryPath, IIsmModel model, string historyMessage);
        IIsmModel ReadRepositoryWithUi(string repositoryPath, string filterDllPath, string filterClassName, string filterInitializer, string applicationName);
        IIsmModel ReadRepositoryWithoutUi(string repositoryPath, string filterDllPath, string filterClassName, string filterInitializer);
        bool UpdateRepositoryWithUi(string repositoryPath, IIsmModel model, string filterDllPath, string filterClassName, string filterInitializer, string applicationName);
        void UpdateRepositoryWithoutUi(string repositoryPath, IIsmModel model, string filterDllPath, string filterClassName, string filterInitializer, IsmChangeMagnitude changeMagnitude, string historyMessage);
        IIsmUpdateApplicationInfo UpdateApplicationWithUi(string repositoryPath, IIsmModel model, string filterDllPath, string filterClassName, string filterInitializer, string historyMessage);
        IIsmUpdateApplicationInfo UpdateApplicationWithoutUi(string repositoryPath, IIsmModel model, string filterDllPath, string filterClassName, string filterInitializer);
    }

    /// <summary>What a repository changed against the application's model.</summary>
    public interface IIsmUpdateApplicationInfo
    {
        IIsmModel OriginalModel { get; }
        IIsmModel UpdatedModel { get; }
        IList<IIsmObject> AddedObjects { get; }
        IList<IIsmObject> RemovedObjects { get; }
        IList<IIsmObject> ModifiedObjects { get; }
    }

    public enum IsmUserUnits { ekMillimeter }

    public enum IsmChangeMagnitude { Low, Medium, High }
}
