// Stand-in machinery for the ISM SDK: the API object behind IsmEntryPoint.GetIsmApi.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Bentley.Structural.Ism.Api_5_0
{
    internal sealed class IsmApi : IIsmApi
    {
        private readonly IsmGeometryApi geometryApi = new IsmGeometryApi();

        public IIsmGeometryApi GeometryApi { get { return geometryApi; } }
        public IIsmProjectWiseApi ProjectWiseApi { get { return new NoProjectWise(); } }

        /// <summary>Repositories keep SI units: metres, newtons, kilograms, radians and degrees Celsius.</summary>
        public void GetApiUnits(out IsmLengthUnit length, out IsmForceUnit force, out IsmMassUnit mass, out IsmAngleUnit angle, out IsmTemperatureUnit temperature)
        {
            length = IsmLengthUnit.LENGTH_UNIT_METER;
            force = IsmForceUnit.FORCE_UNIT_NEWTON;
            mass = IsmMassUnit.MASS_UNIT_KILOGRAM;
            angle = IsmAngleUnit.ANGLE_UNIT_RADIAN;
            temperature = IsmTemperatureUnit.TEMPERATURE_UNIT_CELSIUS;
        }

        /// <summary>iModels are made by the maker's bridges, which the stand-in does not have.</summary>
        public void WriteIModel(string repositoryPath, string iModelPath, bool overwrite, bool includeGraphics, string description, System.DateTime? date)
        {
            throw new System.NotSupportedException("the ISM stand-in writes no iModel");
        }

        public void WriteDgnDbIModel(string repositoryPath, string iModelPath, List<string> options)
        {
            throw new System.NotSupportedException("the ISM stand-in writes no iModel");
        }

        private sealed class NoProjectWise : IIsmProjectWiseApi
        {
            public bool IsIntegrationAvailable() { return false; }
        }
        public string ApplicationName { get; private set; }
        public IsmUserUnits UserUnits { get; private set; }

        public void SetApplicationName(string applicationName) { ApplicationName = applicationName; }
        public void SetUserUnits(IsmUserUnits units) { UserUnits = units; }
        public IIsmModel CreateModel() { return new IsmModel(); }

        public bool CreateRepositoryWithUi(string repositoryPath, IIsmModel model, string applicationName)
        {
            CreateRepositoryWithoutUi(repositoryPath, model, string.Empty);
            return true;
        }

        public void CreateRepositoryWithoutUi(string repositoryPath, IIsmModel model, string historyMessage)
        {
            IsmRepository.Write(repositoryPath, model, historyMessage);
        }

        public IIsmModel ReadRepositoryWithUi(string repositoryPath, string filterDllPath, string filterClassName, string filterInitializer, string applicationName)
        {
            return ReadRepositoryWithoutUi(repositoryPath, filterDllPath, filterClassName, filterInitializer);
        }

        public IIsmModel ReadRepositoryWithoutUi(string repositoryPath, string filterDllPath, string filterClassName, string filterInitializer)
        {
            IsmModel read = IsmRepository.Read(repositoryPath, filterDllPath, filterClassName, filterInitializer);
            IsmRepository.Synchronized(repositoryPath);
            return read;
        }

        public bool UpdateRepositoryWithUi(string repositoryPath, IIsmModel model, string filterDllPath, string filterClassName, string filterInitializer, string applicationName)
        {
            UpdateRepositoryWithoutUi(repositoryPath, model, filterDllPath, filterClassName, filterInitializer, IsmChangeMagnitude.Medium, string.Empty);
            return true;
        }

        /// <summary>The filter names what the application owns: the repository's objects of the types
        /// it keeps take the application's kept properties, or go when the application no longer has
        /// them; the application's new objects are added; every other object stays as it was.</summary>
        public void UpdateRepositoryWithoutUi(string repositoryPath, IIsmModel model, string filterDllPath, string filterClassName, string filterInitializer, IsmChangeMagnitude changeMagnitude, string historyMessage)
        {
            IsmModel repository = IsmRepository.Read(repositoryPath, null, null, null);
            IsmModelFilterByMap filter = IsmRepository.LoadFilter(filterDllPath, filterClassName, filterInitializer);
            IsmModel application = IsmRepository.Copy(model);
            if (filter != null) filter.FilterModel(application);
            foreach (IsmObject stored in repository.Objects.Where(o => filter == null || filter.Registers(o.IsmType)).ToList())
            {
                IsmObject sent = (IsmObject)application.FindObject(stored.Id);
                if (sent == null)
                {
                    repository.Remove(stored);
                    continue;
                }
                foreach (string name in stored.Properties.Keys.Where(n => filter == null || filter.Keeps(stored.IsmType, n)).ToList())
                    stored.Properties.Remove(name);
                foreach (KeyValuePair<string, object> property in sent.Properties) stored.Properties[property.Key] = property.Value;
                if (stored is IsmSurfaceRegion) ((IsmSurfaceRegion)stored).Boundary = ((IsmSurfaceRegion)sent).Boundary;
            }
            foreach (IsmObject added in application.Objects.Where(o => repository.FindObject(o.Id) == null).ToList())
            {
                application.Remove(added);
                repository.Add(added, added.Id);
            }
            IsmRepository.Write(repositoryPath, repository, historyMessage);
        }

        public IIsmUpdateApplicationInfo UpdateApplicationWithUi(string repositoryPath, IIsmModel model, string filterDllPath, string filterClassName, string filterInitializer, string historyMessage)
        {
            return UpdateApplicationWithoutUi(repositoryPath, model, filterDllPath, filterClassName, filterInitializer);
        }

        /// <summary>Compares the filtered repository with the application's model filtered the same way.</summary>
        public IIsmUpdateApplicationInfo UpdateApplicationWithoutUi(string repositoryPath, IIsmModel model, string filterDllPath, string filterClassName, string filterInitializer)
        {
            IsmModel updated = IsmRepository.Read(repositoryPath, filterDllPath, filterClassName, filterInitializer);
            IsmModelFilterByMap filter = IsmRepository.LoadFilter(filterDllPath, filterClassName, filterInitializer);
            IsmModel original = (IsmModel)model;
            IsmModel sent = IsmRepository.Copy(model);
            if (filter != null) filter.FilterModel(sent);
            UpdateInfo info = new UpdateInfo { OriginalModel = original, UpdatedModel = updated };
            foreach (IsmObject now in updated.Objects)
            {
                IsmObject before = (IsmObject)sent.FindObject(now.Id);
                if (before == null) info.AddedObjects.Add(now);
                else if (!XNode.DeepEquals(IsmRepository.ToXml(before), IsmRepository.ToXml(now))) info.ModifiedObjects.Add(now);
            }
            foreach (IsmObject gone in original.Objects.Where(o => (filter == null || filter.Registers(o.IsmType)) && updated.FindObject(o.Id) == null))
                info.RemovedObjects.Add(gone);
            IsmRepository.Synchronized(repositoryPath);
            return info;
        }

        private sealed class UpdateInfo : IIsmUpdateApplicationInfo
        {
            private readonly List<IIsmObject> added = new List<IIsmObject>(), removed = new List<IIsmObject>(), modified = new List<IIsmObject>();
            public IIsmModel OriginalModel { get; set; }
            public IIsmModel UpdatedModel { get; set; }
            public IList<IIsmObject> AddedObjects { get { return added; } }
            public IList<IIsmObject> RemovedObjects { get { return removed; } }
            public IList<IIsmObject> ModifiedObjects { get { return modified; } }
        }
    }
}
