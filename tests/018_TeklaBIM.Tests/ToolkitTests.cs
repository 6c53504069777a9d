using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Threading;
using Tekla.BIM.Formatting;
using Tekla.BIM.Quantities;
using Tekla.BIM.Toolkit;
using Xunit;

namespace TeklaBIM.Tests
{
    public class ToolkitTests
    {
        private class Log : IEventLogWriter
        {
            public readonly List<string> Lines = new List<string>();

            public void WriteLine(object sender, string format, params object[] args)
            {
                lock (this.Lines) this.Lines.Add(string.Format(format, args));
            }
        }

        private class Beam : BindingSource
        {
            private string name;
            private int count;

            public string Name { get { return this.name; } set { this.SetValue(ref this.name, value); } }

            public int Count { get { return this.count; } set { this.SetValueAsync(ref this.count, value); } }
        }

        [Fact]
        public void AssemblyDirectoryCreatesTheExportedTypesThatItCan()
        {
            var folder = Path.Combine(Path.GetTempPath(), "bim-plugins-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.Copy(typeof(Length).Assembly.Location, Path.Combine(folder, "Tekla.BIM.dll"));
            File.WriteAllText(Path.Combine(folder, "broken.dll"), "not an assembly");
            File.WriteAllText(Path.Combine(folder, "skipped.dll"), "filtered out");
            var log = new Log();

            var directory = new AssemblyDirectory(folder + Path.DirectorySeparatorChar, "*.dll", path => !path.EndsWith("skipped.dll"));
            var formatters = directory.CreateInstances<Formatter>(log).ToList();

            Assert.Equal(folder, directory.DirectoryPath);
            Assert.Equal(new[] { "AreaFormatter", "DateTimeFormatter", "DoubleFormatter", "Int32Formatter", "LengthFormatter", "MassFormatter", "TimeSpanFormatter", "VolumeFormatter" }, formatters.Select(f => f.GetType().Name));
            Assert.Contains(log.Lines, l => l.StartsWith("Failed to load assembly") && l.Contains("broken.dll"));
            Assert.Equal(4, log.Lines.Count(l => l.StartsWith("Failed to create an instance")));
            Assert.Empty(new AssemblyDirectory(Path.Combine(folder, "missing")).GetAssemblyFiles(log));
            Assert.Contains(log.Lines, l => l.StartsWith("Failed to enumerate files"));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void BindingSourceRaisesAtOnceOrAfterSuppression()
        {
            var beam = new Beam();
            var raised = new List<string>();
            beam.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);

            beam.Name = "B1";
            beam.Name = "B1";
            Assert.Equal(new[] { "Name" }, raised);

            using (beam.SuppressNotifications())
            {
                beam.Name = "B2";
                beam.Name = "B3";
                Assert.Single(raised);
            }

            Assert.Equal(new[] { "Name", "Name" }, raised);
        }

        [Fact]
        public void AsyncChangesArriveOnceBatched()
        {
            var beam = new Beam();
            var raised = new List<string>();
            var done = new ManualResetEventSlim();
            beam.PropertyChanged += (sender, e) => { lock (raised) raised.Add(e.PropertyName); done.Set(); };

            beam.Count = 1;
            beam.Count = 2;
            Assert.Empty(raised);

            Assert.True(done.Wait(5000));
            Thread.Sleep(200);
            Assert.Equal(new[] { "Count" }, raised);
            Assert.Equal(2, beam.Count);
        }

        [Fact]
        public void CollectionBindingSourceFollowsItsSource()
        {
            var items = new ObservableCollection<int> { 1 };
            var source = new CollectionBindingSource<int>();
            var actions = new List<NotifyCollectionChangedAction>();
            source.CollectionChanged += (sender, e) => actions.Add(e.Action);

            source.ItemsSource = items;
            items.Add(2);
            Assert.Equal(new[] { 1, 2 }, source);
            using (source.SuppressNotifications())
            {
                items.Add(3);
                items.Remove(1);
            }

            source.ItemsSource = null;
            items.Add(4);
            Assert.Equal(4, actions.Count);
            Assert.All(actions, a => Assert.Equal(NotifyCollectionChangedAction.Reset, a));
            Assert.Empty(source);
        }

        [Fact]
        public void InterningAndReferenceComparisonKeepOneInstancePerText()
        {
            var first = new string('a', 3);
            var second = new string('a', 3);
            var interning = new StringInterning();

            Assert.Same(first, interning.Intern(first));
            Assert.Same(first, interning.Intern(second));
            interning.Clear();
            Assert.Same(second, interning.Intern(second));

            var set = new HashSet<object>(new ObjectReferenceComparer()) { first, second, first };
            Assert.Equal(2, set.Count);
        }
    }
}
