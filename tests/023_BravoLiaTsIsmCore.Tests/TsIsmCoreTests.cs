using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using BravoLia.TsIsmCore.Model.Bean;
using BravoLia.TsIsmCore.Util;
using BravoLia.TsIsmCore.View;
using Tekla.Structures;
using Tekla.Structures.Model;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TsIsmCore.Tests
{
    /// <summary>
    /// Runs the link's flows through its main window on a copy of the example model. The registry
    /// values shipped with the part (its folder "registry") are copied with their paths made
    /// absolute, and MONO_REGISTRY_PATH points the process at the copy.
    /// </summary>
    public class TsIsmCoreTests : IDisposable
    {
        static readonly string Root = FindRoot();
        readonly string folder = Path.Combine(Path.GetTempPath(), "ism-" + Guid.NewGuid().ToString("N"));
        readonly string model;
        readonly string repository;

        static TsIsmCoreTests()
        {
            string registry = Path.Combine(Path.GetTempPath(), "ism-registry-" + Guid.NewGuid().ToString("N"));
            const string key = "LocalMachine/software/tekla/structures/plugins/analysisdotnet/ts2016_ism_link_plugin/values.xml";
            XDocument values = XDocument.Load(Path.Combine(Root, "023_BravoLiaTsIsmCore/registry", key));
            foreach (XElement value in values.Root.Elements("value")) value.Value = Path.Combine(Root, value.Value);
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(registry, key)));
            values.Save(Path.Combine(registry, key));
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registry);
        }

        static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "Program.sln"))) dir = Path.GetDirectoryName(dir);
            return dir;
        }

        public TsIsmCoreTests()
        {
            model = Path.Combine(folder, "Tower");
            Directory.CreateDirectory(model);
            File.Copy(Path.Combine(Root, "023_BravoLiaTsIsmCore/example/model.json"), Path.Combine(model, "model.json"));
            repository = Path.Combine(folder, "Frame.ism");
            Environment.CurrentDirectory = folder;
            ModelFolder.Open(model);
        }

        public void Dispose()
        {
            ModelFolder.Open(null);
            Directory.Delete(folder, true);
        }

        bool Run(FlowCaseEnum flow, Action<ModelInformation> set = null)
        {
            var information = new ModelInformation { IsIsmInstalled = true, RepositoryPath = repository, FlowCase = flow, IsPhysicalManagement = true, IsPhaseSynchronizationRequested = true };
            set?.Invoke(information);
            using (var form = new MainForm(information)) return form.Synchronize();
        }

        static XElement[] Objects(string path, string type) =>
            XDocument.Load(path).Root.Elements("Object").Where(o => (string)o.Attribute("class") == type).ToArray();

        static string Property(XElement o, string name) =>
            (string)o.Elements("Property").FirstOrDefault(p => (string)p.Attribute("name") == name);

        [Fact]
        public void CreateRepositoryWritesTheModelAndItsMap()
        {
            Assert.True(Run(FlowCaseEnum.CREATE_NEW_REPOSITORY));

            Assert.Equal(4, Objects(repository, "IsmCurveMember").Length);
            Assert.Single(Objects(repository, "IsmSurfaceMember"));
            Assert.Single(Objects(repository, "IsmStory"));
            Assert.Single(Objects(repository, "IsmCartesianGrid"));
            Assert.True(File.Exists(Path.Combine(folder, "FrameTower.map")));
        }
    }
}
