using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ionic.Zip;
using PackagingTool;
using Tekla.Structures;
using Tekla.Structures.Drawing;
using Wizard.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PackagingTool.Tests
{
    public class PackagingToolTests : IDisposable
    {
        static readonly string Example = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../008_PackagingTool/example"));
        readonly string model = Path.Combine(Path.GetTempPath(), "pack-" + Guid.NewGuid().ToString("N"));
        readonly PackagingBusinessLogic logic;
        readonly List<KeyValuePair<Type, Action<Form>>> steps = new List<KeyValuePair<Type, Action<Form>>>();
        readonly HashSet<Form> handled = new HashSet<Form>();
        readonly Timer timer = new Timer { Interval = 100 };
        MainForm main;

        public PackagingToolTests()
        {
            foreach (string file in Directory.GetFiles(Example, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(model, file.Substring(Example.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            Directory.CreateDirectory(Path.Combine(model, "macros", "drawings"));
            File.AppendAllText(Path.Combine(model, "options.txt"),
                "XSDATADIR=" + AppDomain.CurrentDomain.BaseDirectory + "\nXS_MACRO_DIRECTORY=" + Path.Combine(model, "macros") + "\n");
            Environment.SetEnvironmentVariable("MAIL_OUTBOX", Path.Combine(model, "outbox"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(model, "appdata"));
            Environment.SetEnvironmentVariable("MONO_BROWSER_ENGINE", "webkit");
            ModelFolder.Open(model);
            logic = new PackagingBusinessLogic();
            timer.Tick += (s, e) =>
            {
                if (steps.Count == 0) return;
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && steps[0].Key.IsInstanceOfType(f) && !handled.Contains(f));
                if (form == null) return;
                Action<Form> act = steps[0].Value;
                steps.RemoveAt(0);
                handled.Add(form);
                act(form);
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
            if (main != null) main.Dispose();
            ModelFolder.Open(null);
            Directory.Delete(model, true);
        }

        // The next modal form of type T that shows is handed to act (which closes it).
        void When<T>(Action<T> act) where T : Form => steps.Add(new KeyValuePair<Type, Action<Form>>(typeof(T), f => act((T)f)));

        static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        static IEnumerable<Control> All(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        static T Field<T>(object owner, string name) => (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

        DataGridView Grid => Field<DataGridView>(main, "PackagesGrid");

        void Open()
        {
            main = new MainForm();
            main.Show();
            handled.Add(main);
            Application.DoEvents();
        }

        void Click(string button) => Field<ToolStripItem>(main, button).PerformClick();

        void Select(PackageDetails package)
        {
            Grid.ClearSelection();
            Grid.Rows.Cast<DataGridViewRow>().Single(r => ((PackageDetails)r.Tag).PackageName == package.PackageName).Selected = true;
        }

        // A package as the wizard leaves it: a file, the coversheet, header.xml and the .tsp.
        PackageDetails Package(string title, int minutesAgo, string id = null)
        {
            PackageDetails package = new PackageDetails { PackageID = id ?? Guid.NewGuid().ToString(), CreationDate = DateTime.Now.AddMinutes(-minutesAgo), ModelName = logic.ModelName, Title = title, Recipients = "site@example.com" };
            package.PackageName = package.MakePackageName();
            package.PackageFolder = Path.Combine(logic.PackagesRootFolder, package.PackageName);
            package.PackageFile = package.PackageFolder + ".tsp";
            package.CreatePackageFolder();
            File.WriteAllText(Path.Combine(package.PackageFolder, "notes.txt"), title);
            package.PackagedFiles.Add(new PackagedFile { PackagedName = "notes.txt", FileType = PackagedFileType.Other });
            logic.CreateCoversheet(package);
            logic.CreatePackageFile(package);
            return package;
        }

        Drawing DrawingNamed(string mark) => logic.LoadDrawingsList().Keys.First(d => d.Mark == mark);

        // Drives the wizard page by page: each page is filled once its Next (or Finish) is ready.
        void RunWizard(string button, Dictionary<string, Action<WizardPage>> fill)
        {
            When<PackageCreationWizard>(wizard =>
            {
                Button next = Find<Button>(wizard, "nextButton"), finish = Find<Button>(wizard, "finishButton");
                WizardPage done = null;
                Timer pages = new Timer { Interval = 100 };
                pages.Tick += (s, e) =>
                {
                    WizardPage page = wizard.Pages.First(p => p.Parent != null);
                    if (page == done || !(next.Enabled || finish.Visible || page is WelcomePage)) return;
                    done = page;
                    if (fill.ContainsKey(page.Name)) fill[page.Name](page);
                    if (finish.Visible) { pages.Dispose(); finish.PerformClick(); }
                    else next.PerformClick();
                };
                pages.Start();
            });
            Click(button);
        }

        [Fact]
        public void TheWindowListsThePackagesWithTheirResponseStatus()
        {
            PackageDetails overdue = Package("Steel for level 4", 60);
            overdue.ResponseReqd = true;
            overdue.ResponseReqdByDate = DateTime.Today.AddDays(-1);
            logic.WritePackageHeader(overdue);
            Package("Anchor bolts", 30);
            Directory.CreateDirectory(Path.Combine(logic.PackagesRootFolder, "__external"));
            Open();

            Assert.Equal(2, Grid.Rows.Count);
            DataGridViewRow row = Grid.Rows.Cast<DataGridViewRow>().Single(r => ((PackageDetails)r.Tag).Title == "Steel for level 4");
            Assert.Equal(ResponseStatusValue.Overdue, row.Cells["ResponseStatus"].Tag);
            Assert.True(row.Cells["ResponseStatus"].Style.Font.Bold);
        }

        [Fact]
        public void ClickingResponseReceivedMarksItInTheHeader()
        {
            PackageDetails package = Package("Steel for level 4", 0);
            package.ResponseReqd = true;
            logic.WritePackageHeader(package);
            Open();

            typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Grid, new object[] { new DataGridViewCellEventArgs(Grid.Columns["ResponseRecd"].Index, 0) });

            Assert.True(logic.ReadPackageHeader(package.PackageFolder).ResponseRecd);
            Assert.Equal(ResponseStatusValue.Received, Grid.Rows[0].Cells["ResponseStatus"].Tag);
        }

        [Fact]
        public void ViewShowsTheFilesTheHeaderAndTheCoversheet()
        {
            PackageDetails package = Package("Steel for level 4", 0);
            Open();
            Select(package);
            string header = null, coversheet = null;
            string file = null;
            When<ViewPackageForm>(view => view.BeginInvoke((Action)(() =>
            {
                file = (string)Find<DataGridView>(view, "FilesGrid").Rows.Cast<DataGridViewRow>().Single().Cells[0].Value;
                Find<Button>(view, "ViewHeaderDetailsButton").PerformClick();
                Find<Button>(view, "ViewCoversheetButton").PerformClick();
                view.Close();
            })));
            When<HeaderDetailsForm>(form => { header = string.Join(";", Find<ListView>(form, "DetailsListView").Items.Cast<ListViewItem>().Select(i => i.Text + "=" + i.SubItems[1].Text)); form.Close(); });
            When<ViewCoversheetForm>(form => { coversheet = form.Text; form.Close(); });

            Click("ViewSelectedPackageButton");

            Assert.Equal("notes.txt", file);
            Assert.Contains("Title=Steel for level 4", header);
            Assert.EndsWith(Path.Combine(package.PackageFolder, "coversheet.pdf"), coversheet);
        }

        [Fact]
        public void ViewExternalUnzipsTheTspShowsItAndCleansUp()
        {
            PackageDetails package = Package("Steel for level 4", 0);
            string external = Path.Combine(model, "received.tsp");
            File.Copy(package.PackageFile, external);
            Open();
            string title = null;
            When<Form>(dialog =>
            {
                // Mono's file dialog: the file name box and Open.
                All(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = external;
                All(dialog).OfType<Button>().First(b => b.Text.Contains("Open")).PerformClick();
            });
            When<ViewPackageForm>(view => { title = Find<TextBox>(view, "TitleTextBox").Text; view.Close(); });

            Click("ViewExternalPackageButton");

            Assert.Equal("Steel for level 4", title);
            Assert.Equal(1, Grid.Rows.Count);
            Assert.False(Directory.Exists(Path.Combine(logic.PackagesRootFolder, "__received")));
        }

        [Fact]
        public void ExploreOpensThePackagesFolderOnTheSelectedTsp()
        {
            PackageDetails package = Package("Steel for level 4", 0);
            string bin = Path.Combine(model, "bin"), log = Path.Combine(model, "explorer.txt");
            Directory.CreateDirectory(bin);
            File.WriteAllText(Path.Combine(bin, "explorer"), "#!/bin/sh\necho \"$@\" > " + log + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "explorer")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            Open();
            Select(package);
            try
            {
                Click("ExplorePackagesFolderButton");
                for (int i = 0; i < 50 && !File.Exists(log); i++) System.Threading.Thread.Sleep(100);
            }
            finally { Environment.SetEnvironmentVariable("PATH", path); }

            Assert.Equal("/select, " + package.PackageFile, File.ReadAllText(log).Trim());
        }

        [Fact]
        public void TheWizardCreatesConvertsZipsAndSendsAPackage()
        {
            Open();
            RunWizard("CreateNewPackageButton", new Dictionary<string, Action<WizardPage>>
            {
                ["WelcomePage"] = page => Find<TextBox>(page, "PackageTitleTextBox").Text = "Steel for level 4",
                ["SelectionFilterPage"] = page => Find<ComboBox>(page, "FilterNameCombo").SelectedItem = "Beams",
                ["DrawingSelectionPage"] = page => Find<Button>(page, "AutoSelectButton").PerformClick(),
                ["NcFileGenerationPage"] = page => Find<DataGridView>(page, "SettingsGrid").Rows[0].Cells["SelectColumn"].Value = true,
                ["ReportGenerationPage"] = page => Find<CheckedListBox>(page, "ReportsCheckedListBox").SetItemChecked(0, true),
                ["TransmittalDetailsPage"] = page => Find<TextBox>(page, "RecipientsTextBox").Text = "site@example.com",
                ["FinishPage"] = page => Find<CheckBox>(page, "SendPackageCheckBox").Checked = true,
            });

            PackageDetails package = logic.LoadAllPackageDetails().Single();
            Assert.Equal(new[] { "Drawings/B1-BEAM-A.pdf", "Plates/p2.nc1", "Plates/p3.nc1", "Reports/Parts_List.xsr" },
                package.PackagedFiles.Select(f => f.PackagedName.Replace('\\', '/')).OrderBy(n => n));
            Assert.True(File.Exists(Path.Combine(package.PackageFolder, "coversheet.pdf")));
            using (ZipFile zip = ZipFile.Read(package.PackageFile))
            {
                Assert.Contains("Drawings/B1-BEAM-A.pdf", zip.EntryFileNames);
                string folder = Path.Combine(model, "unzipped");
                zip.ExtractAll(folder);
                Assert.NotEqual(DateTime.MinValue, logic.ReadPackageHeader(folder).SentDate);
            }
            string message = Directory.GetDirectories(Path.Combine(model, "outbox")).Single();
            Assert.Contains("To: site@example.com", File.ReadAllText(Path.Combine(message, "message.txt")));
            Assert.Equal(1, Grid.Rows.Count);
        }

        [Fact]
        public void TheWizardRevisesTheSelectedPackage()
        {
            Open();
            var asBefore = new Dictionary<string, Action<WizardPage>>
            {
                ["WelcomePage"] = page => Find<TextBox>(page, "PackageTitleTextBox").Text = "Steel for level 4",
                ["DrawingSelectionPage"] = page => Find<Button>(page, "AutoSelectButton").PerformClick(),
                ["NcFileGenerationPage"] = page => Find<DataGridView>(page, "SettingsGrid").Rows[0].Cells["SelectColumn"].Value = true,
                ["ReportGenerationPage"] = page => Find<CheckedListBox>(page, "ReportsCheckedListBox").SetItemChecked(0, true),
            };
            RunWizard("CreateNewPackageButton", asBefore);
            PackageDetails source = logic.LoadAllPackageDetails().Single();
            Select(source);
            System.Threading.Thread.Sleep(1000);   // package names have one-second resolution

            RunWizard("CreateNewPackageFromSelectedButton", new Dictionary<string, Action<WizardPage>>());

            PackageDetails revised = logic.LoadAllPackageDetails().Single(p => p.PackageName != source.PackageName);
            Assert.Equal(source.PackageID, revised.PackageID);
            Assert.Equal(source.PackageName, revised.SourcePackageName);
            Assert.Equal(new[] { PackagedStatus.Identical, PackagedStatus.Repackaged, PackagedStatus.Repackaged, PackagedStatus.Repackaged },
                revised.PackagedFiles.OrderBy(f => f.PackagedName).Select(f => f.Status).ToArray());
            Assert.Equal(2, Grid.Rows.Count);
        }

        [Fact]
        public void ResendSendsTheSelectedPackageToNewRecipients()
        {
            PackageDetails package = Package("Steel for level 4", 0);
            Open();
            Select(package);
            When<SendPackageForm>(form =>
            {
                Find<TextBox>(form, "RecipientsTextBox").Text = "office@example.com";
                Find<Button>(form, "SendButton").PerformClick();
            });

            Click("ResendSelectedPackageButton");

            string message = Directory.GetDirectories(Path.Combine(model, "outbox")).Single();
            Assert.Contains("To: office@example.com", File.ReadAllText(Path.Combine(message, "message.txt")));
            using (ZipFile zip = ZipFile.Read(package.PackageFile))
            {
                zip.ExtractAll(Path.Combine(model, "unzipped"));
            }
            Assert.Equal("office@example.com", logic.ReadPackageHeader(Path.Combine(model, "unzipped")).Recipients);
        }

        [Fact]
        public void DeleteRemovesTheSelectedAndEarlierRelatedPackages()
        {
            PackageDetails first = Package("Steel for level 4", 60);
            PackageDetails second = Package("Steel for level 4", 30, first.PackageID);
            PackageDetails third = Package("Steel for level 4", 0, first.PackageID);
            PackageDetails other = Package("Anchor bolts", 90);
            Open();
            Select(second);
            When<DeletePackageForm>(form =>
            {
                Find<RadioButton>(form, "SelectedAndEarlierRadioButton").Checked = true;
                Assert.Equal(PackageDeletionMode.SelectedAndEarlier, form.DeletionMode);
                form.DialogResult = DialogResult.Yes;
            });

            Click("DeletePackageButton");

            Assert.Equal(new[] { "Anchor bolts", "Steel for level 4" }, logic.LoadAllPackageDetails().Select(p => p.Title).OrderBy(t => t));
            Assert.True(Directory.Exists(third.PackageFolder) && File.Exists(third.PackageFile) && File.Exists(other.PackageFile));
            Assert.False(File.Exists(first.PackageFile) || File.Exists(second.PackageFile));
            Assert.Equal(2, Grid.Rows.Count);
        }

        [Fact]
        public void ContactsAreEditedAndSaved()
        {
            Open();
            When<ContactsForm>(form =>
            {
                DataGridView grid = Find<DataGridView>(form, "ContactsGrid");
                grid.Rows.Add(true, "Site", "Site office", ContactType.DistributionList, "a@example.com; b@example.com");
                Find<Button>(form, "OkButton").PerformClick();
            });

            Click("EditContactsButton");

            PackagingContact contact = new PackagingBusinessLogic().Settings.ContactList.Single();
            Assert.Equal(ContactType.DistributionList, contact.Type);
            Assert.Equal("a@example.com; b@example.com", contact.EmailAddress);
        }

        [Fact]
        public void SettingsSaveTheSenderAddressAndClearTheHistory()
        {
            logic.Settings.CreatedByList.Add("J. Smith");
            logic.SaveSettings(logic.Settings);
            Open();
            When<SettingsForm>(form =>
            {
                Find<TextBox>(form, "AddressTextBox").Text = "Steel Works Ltd";
                Find<Button>(form, "ClearButton").PerformClick();
                Find<Button>(form, "SaveButton").PerformClick();
            });

            Click("EditSettingsButton");

            PackagingSettings settings = new PackagingBusinessLogic().Settings;
            Assert.Equal("Steel Works Ltd", settings.SenderAddress);
            Assert.Empty(settings.CreatedByList);
        }

        [Fact]
        public void HelpShowsTheTopicAndAboutTheVersion()
        {
            Open();
            string version = null;
            When<AboutForm>(form => { version = Find<Label>(form, "VersionLabel").Text; form.Close(); });
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try { Click("HelpButton1"); }
            finally { Console.SetOut(console); }

            Click("AboutButton");

            Assert.Contains("help topic ext_Packaging_Tool", output.ToString());
            Assert.Equal("Version " + typeof(MainForm).Assembly.GetName().Version, version);
        }

        [Fact]
        public void OnlyUnlockedUpToDateDrawingsAreExportable()
        {
            Assert.True(logic.IsDrawingExportable(DrawingNamed("[B1]")));   // was updated
            Assert.False(logic.IsDrawingExportable(DrawingNamed("[p3]")));  // locked
            Assert.False(logic.IsDrawingExportable(DrawingNamed("[p2]")));  // parts were modified
        }

        [Fact]
        public void RepackagedFilesAreIdenticalModifiedOrDeleted()
        {
            PackageDetails source = logic.CreatePackage();
            string original = Path.Combine(model, "notes.txt");
            File.WriteAllText(original, "first");
            File.WriteAllText(Path.Combine(source.PackageFolder, "notes.txt"), "first");
            File.WriteAllText(Path.Combine(source.PackageFolder, "old.txt"), "old");
            FileInfo info = new FileInfo(original);
            source.PackagedFiles.Add(new PackagedFile { PackagedName = "notes.txt", OriginalName = original, CreatedDate = info.CreationTime, ModifiedDate = info.LastWriteTime, SizeInBytes = info.Length });
            source.PackagedFiles.Add(new PackagedFile { PackagedName = "old.txt", OriginalName = Path.Combine(model, "gone.txt") });
            PackageDetails revised = logic.CreatePackage();
            revised.PackageFolder += "-rev";
            revised.SourcePackage = source;

            PackagedFile same = logic.RepackageFile(revised, source, source.PackagedFiles[0]);
            File.WriteAllText(original, "second, longer");
            PackagedFile changed = logic.RepackageFile(revised, source, source.PackagedFiles[0]);
            PackagedFile copied = logic.RepackageFile(revised, source, source.PackagedFiles[1]);
            revised.PackagedFiles.Add(changed);

            Assert.Equal(PackagedStatus.Identical, same.Status);
            Assert.Equal(PackagedStatus.Modified, changed.Status);
            Assert.Equal(PackagedStatus.Identical, copied.Status);
            Assert.Equal("old", File.ReadAllText(copied.PackagedName));
            PackagedFile deleted = logic.GetDeletedFiles(revised).Single();
            Assert.Equal(PackagedStatus.Deleted, deleted.Status);
            Assert.Equal(Path.Combine(revised.PackageFolder, "old.txt"), deleted.PackagedName);
        }

        [Fact]
        public void PathsAreMadeRelativeToThePackageFolder()
        {
            PackageDetails package = logic.CreatePackage();
            char s = Path.DirectorySeparatorChar;
            Assert.Equal("." + s + "Drawings" + s + "a.pdf", logic.GetPathRelativeToPackageFolder(Path.Combine(package.PackageFolder, "Drawings", "a.pdf"), package));
            Assert.Equal("." + s + "elsewhere", logic.GetPathRelativeToPackageFolder("elsewhere", package));
        }
    }
}
