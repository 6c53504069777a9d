// Stand-in for the ISM SDK's entry interface: models, repositories (files) and the filters loaded by
// class name from a filter assembly. The dialogs of the ...WithUi calls are not shown: they do what the
// ...WithoutUi calls do.
using System.Collections.Generic;

namespace Bentley.Structural.Ism.Api_5_0
{
    public interface IIsmApi
    {
        IIsmGeometryApi GeometryApi { get; }
        IIsmProjectWiseApi ProjectWiseApi { get; }
        void GetApiUnits(out IsmLengthUnit length, out IsmForceUnit force, out IsmMassUnit mass, out IsmAngleUnit angle, out IsmTemperatureUnit temperature);
        void WriteIModel(string repositoryPath, string iModelPath, bool overwrite, bool includeGraphics, string description, System.DateTime? date);
        void WriteDgnDbIModel(string repositoryPath, string iModelPath, List<string> options);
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

    /// <summary>The ProjectWise integration: not installed with the stand-in.</summary>
    public interface IIsmProjectWiseApi
    {
        bool IsIntegrationAvailable();
    }

    public enum IsmUserUnits { ekMillimeter }
    public enum IsmLengthUnit { LENGTH_UNIT_METER, LENGTH_UNIT_CENTIMETER, LENGTH_UNIT_MILLIMETER, LENGTH_UNIT_FEET, LENGTH_UNIT_INCHES, LENGTH_UNIT_YARD }
    public enum IsmForceUnit { FORCE_UNIT_NEWTON }
    public enum IsmAngleUnit { ANGLE_UNIT_RADIAN }
    public enum IsmTemperatureUnit { TEMPERATURE_UNIT_CELSIUS }
    public enum IsmMassUnit { MASS_UNIT_KILOGRAM }

    public enum IsmChangeMagnitude { Low, Medium, High }
}
