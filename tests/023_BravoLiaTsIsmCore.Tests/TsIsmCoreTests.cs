using System;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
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
    public abstract class IsmModelTest : IDisposable
    {
        protected static readonly string Root = FindRoot();
        protected readonly string folder = Path.Combine(Path.GetTempPath(), "ism-" + Guid.NewGuid().ToString("N"));
        protected readonly string model;
        protected readonly string repository;
        protected static readonly string Data;

        static IsmModelTest()
        {
            string registry = Path.Combine(Path.GetTempPath(), "ism-registry-" + Guid.NewGuid().ToString("N"));
            const string key = "LocalMachine/software/tekla/structures/plugins/analysisdotnet/ts2016_ism_link_plugin/values.xml";
            XDocument values = XDocument.Load(Path.Combine(Root, "023_BravoLiaTsIsmCore/registry", key));
            // The data folder is copied, so that the settings a test saves (the default environment)
            // stay out of the shipped one.
            string data = Data = Path.Combine(registry, "data");
            Directory.CreateDirectory(data);
            foreach (string file in Directory.GetFiles(Path.Combine(Root, "023_BravoLiaTsIsmCore/data"))) File.Copy(file, Path.Combine(data, Path.GetFileName(file)));
            foreach (XElement value in values.Root.Elements("value"))
                value.Value = value.Value.StartsWith("023_BravoLiaTsIsmCore/data") ? data + value.Value.Substring(26) : Path.Combine(Root, value.Value);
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

        protected IsmModelTest()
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

        /// <summary>
        /// The windows' thread, as the program's main thread: the main windows and the progress view
        /// live on it, and its message loop alone pumps their X events (Mono's X11 driver allows one
        /// such thread). The tests hand it their window work.
        /// </summary>
        static readonly Control Ui = StartUi();

        static Control StartUi()
        {
            Control ui = null;
            var ready = new ManualResetEventSlim();
            var thread = new Thread(() => { ui = new Control(); ui.CreateControl(); ready.Set(); Application.Run(); }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            if (!ready.Wait(TimeSpan.FromMinutes(1))) throw new TimeoutException("The windows' thread did not start");
            return ui;
        }

        /// <summary>Does window work on the windows' thread; a minute at most, so that a fault fails the test instead of hanging the run.</summary>
        protected static void OnUi(Action work)
        {
            ExceptionDispatchInfo error = null;
            var done = new ManualResetEventSlim();
            Ui.BeginInvoke((Action)(() =>
            {
                try { work(); }
                catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
                finally { done.Set(); }
            }));
            if (!done.Wait(TimeSpan.FromMinutes(1))) throw new TimeoutException("The work on the windows' thread did not end within a minute");
            error?.Throw();
        }

        /// <summary>
        /// Runs the flow as the program does: the main window shown with the given values, Run pressed,
        /// the questions the flow asks answered from picks.txt. True when the progress view (the
        /// tracker's window) is up and reports the flow complete; Done then hides it, as the user does.
        /// </summary>
        protected bool Run(FlowCaseEnum flow, Action<ModelInformation> set = null, Action<MainForm> check = null)
        {
            var information = new ModelInformation { IsIsmInstalled = true, RepositoryPath = repository, FlowCase = flow, IsPhysicalManagement = true, IsPhaseSynchronizationRequested = true };
            set?.Invoke(information);
            bool complete = false;
            OnUi(() =>
            {
                using (var form = new MainForm(information))
                {
                    form.Show();
                    TeklaStructures.Questions.Answer(() => { Controls<Button>(form).Single(b => b.Text == "Run").PerformClick(); return true; });
                    check?.Invoke(form);
                    // One progress view, which shows the flow complete.
                    Button[] done = Application.OpenForms.OfType<ProgressSyncView>().Where(v => v.Visible).Select(v => Controls<Button>(v).Single(b => b.Text == "Done")).ToArray();
                    complete = done.Length == 1 && done[0].Enabled;
                    if (complete) done[0].PerformClick();
                }
            });
            return complete;
        }

        protected static T[] Controls<T>(Control parent) where T : Control =>
            parent.Controls.Cast<Control>().SelectMany(c => (c is T t ? new[] { t } : new T[0]).Concat(Controls<T>(c))).ToArray();

        /// <summary>Empties the model, drops the map and imports the repository.</summary>
        protected void ImportIntoAnEmptyModel(Action<ModelInformation> set)
        {
            ModelFolder.Open(null);
            File.WriteAllText(Path.Combine(model, "model.json"), "{\"NextId\": 1, \"Objects\": []}");
            File.Delete(Path.Combine(folder, "FrameTower.map"));
            ModelFolder.Open(model);
            Run(FlowCaseEnum.CREATE_NEW_FROM_REPOSITORY, set);
        }

        protected static T[] All<T>(System.Collections.IEnumerator objects)
        {
            var list = new System.Collections.Generic.List<T>();
            while (objects.MoveNext()) if (objects.Current is T o) list.Add(o);
            return list.ToArray();
        }

        protected static XElement[] Objects(string path, string type) =>
            XDocument.Load(path).Root.Elements("Object").Where(o => (string)o.Attribute("class") == type).ToArray();

        protected static string Property(XElement o, string name) =>
            (string)o.Elements("Property").FirstOrDefault(p => (string)p.Attribute("name") == name);

    }

    /// <summary>One test a flow, through the main window on the example model.</summary>
    public class TsIsmCoreTests : IsmModelTest
    {
        [Fact]
        public void CreateRepositoryWritesTheModelAndItsMap()
        {
            Assert.True(Run(FlowCaseEnum.CREATE_NEW_REPOSITORY));

            Assert.Equal(5, Objects(repository, "IsmCurveMember").Length);
            // The slab, the wall panel and the pad footing.
            Assert.Equal(3, Objects(repository, "IsmSurfaceMember").Length);
            Assert.Single(Objects(repository, "IsmStory"));
            Assert.Single(Objects(repository, "IsmCartesianGrid"));
            Assert.True(File.Exists(Path.Combine(folder, "FrameTower.map")));
        }

        [Fact]
        public void UpdateRepositoryKeepsTheMappedMember()
        {
            Assert.True(Run(FlowCaseEnum.CREATE_NEW_REPOSITORY));
            string id = Objects(repository, "IsmCurveMember").Single(o => Property(o, "Location") == "0 0 3;6 0 3").Attribute("id").Value;
            // Each member's section, a catalogue one by its standards organisation and name.
            Func<string[]> sections = () => Objects(repository, "IsmCurveMember").Select(m => XDocument.Load(repository).Root.Elements("Object")
                .Single(o => (string)o.Attribute("id") == Property(m, "Section"))).Select(o => Property(o, "StandardsOrganization") + " " + Property(o, "Name")).ToArray();
            string[] before = sections();
            var beam = new Beam { Identifier = new Identifier(5) };
            beam.Select();
            beam.EndPoint.X = 7000;
            beam.Modify();
            new Model().CommitChanges();

            Assert.True(Run(FlowCaseEnum.UPDATE_REPOSITORY));

            Assert.Equal("0 0 3;7 0 3", Property(Objects(repository, "IsmCurveMember").Single(o => o.Attribute("id").Value == id), "Location"));
            Assert.Equal(5, Objects(repository, "IsmCurveMember").Length);
            Assert.Equal(before, sections());
            Assert.Contains("EURO IPE300", before);
        }

        [Fact]
        public void UpdateFromRepositoryMovesTheModelBeam()
        {
            Assert.True(Run(FlowCaseEnum.CREATE_NEW_REPOSITORY));
            XDocument document = XDocument.Load(repository);
            XElement member = document.Root.Elements("Object").Single(o => Property(o, "Location") == "0 0 3;6 0 3");
            member.Elements("Property").Single(p => (string)p.Attribute("name") == "Location").Value = "0 0 3;8 0 3";
            document.Save(repository);

            Assert.True(Run(FlowCaseEnum.UPDATE_FROM_REPOSITORY));

            ModelFolder.Open(model);
            var beam = new Beam { Identifier = new Identifier(5) };
            Assert.True(beam.Select());
            Assert.Equal(8000, beam.EndPoint.X, 3);
        }

        [Fact]
        public void ImportCreatesTheRepositoryObjectsInAnEmptyModel()
        {
            Assert.True(Run(FlowCaseEnum.CREATE_NEW_REPOSITORY));

            ImportIntoAnEmptyModel(null);

            ModelFolder.Open(model);
            var selector = new Model().GetModelObjectSelector();
            var beams = All<Beam>(selector.GetAllObjectsWithType(ModelObject.ModelObjectEnum.BEAM));
            Assert.Equal(new[] { "500*1000", "500*300", "HEA300", "HEA300", "IPE300" }, beams.Select(b => b.Profile.ProfileString).OrderBy(p => p, StringComparer.Ordinal));
            Assert.Equal(new[] { "C30/37", "C30/37", "C30/37" }, All<ContourPlate>(selector.GetAllObjectsWithType(ModelObject.ModelObjectEnum.CONTOURPLATE)).Select(p => p.Material.MaterialString));
            Assert.Single(All<Grid>(selector.GetAllObjectsWithType(ModelObject.ModelObjectEnum.GRID)));
            Assert.Equal("[ISM Storey]", new Model().GetPhases().Cast<Phase>().Single(p => p.PhaseName == "Ground floor").PhaseComment);
            Assert.True(File.Exists(Path.Combine(folder, "FrameTower.map")));
        }
    }
}
