using System;
using System.IO;
using System.Linq;
using PackagingTool;
using Tekla.Structures;
using Tekla.Structures.Drawing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PackagingTool.Tests
{
    public class PackagingToolTests : IDisposable
    {
        static readonly string Example = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../008_PackagingTool/example"));
        readonly string model = Path.Combine(Path.GetTempPath(), "pack-" + Guid.NewGuid().ToString("N"));
        readonly PackagingBusinessLogic logic;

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
            ModelFolder.Open(model);
            logic = new PackagingBusinessLogic();
        }

        public void Dispose()
        {
            ModelFolder.Open(null);
            Directory.Delete(model, true);
        }

        Drawing DrawingNamed(string mark) => logic.LoadDrawingsList().Keys.First(d => d.Mark == mark);

        [Fact]
        public void CreateConvertZipAndSendAPackage()
        {
            PackageDetails package = logic.CreatePackage();
            package.Title = "Steel for level 4";
            package.Recipients = "site@example.com; office@example.com";
            Drawing plan = DrawingNamed("[G1]");
            string folder = Path.Combine(package.PackageFolder, package.DrawingsSubFolderName);
            Directory.CreateDirectory(folder);

            string pdf = logic.ConvertDrawing(plan, DrawingType.PDF, false, folder, logic.GetDrawingIdent(plan, logic.GetDrawingRevision(plan)));
            package.PackagedFiles.Add(new PackagedFile { PackagedName = pdf, FileType = PackagedFileType.Drawing });
            logic.CreateCoversheet(package);
            logic.CreatePackageFile(package);
            logic.SendPackage(package);

            Assert.Equal(Path.Combine(folder, "G1-Plan-G-A.pdf"), pdf);
            Assert.StartsWith("%PDF", File.ReadAllText(pdf));
            Assert.True(File.Exists(Path.Combine(package.PackageFolder, "coversheet.pdf")));
            Assert.Equal(package.PackageName, logic.LoadAllPackageDetails().Single().PackageName);
            string message = Directory.GetDirectories(Path.Combine(model, "outbox")).Single();
            Assert.Contains("To: site@example.com; office@example.com", File.ReadAllText(Path.Combine(message, "message.txt")));
            Assert.True(File.Exists(Path.Combine(message, package.PackageName + ".tsp")));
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

        [Fact]
        public void DeletingAPackageRemovesItsFolderAndFile()
        {
            PackageDetails package = logic.CreatePackage();
            logic.CreatePackageFile(package);
            logic.DeletePackage(package);
            Assert.False(Directory.Exists(package.PackageFolder));
            Assert.False(File.Exists(package.PackageFile));
        }

        [Fact]
        public void DeleteDialogTellsTheChosenMode()
        {
            using (DeletePackageForm form = new DeletePackageForm())
            {
                Assert.Equal(PackageDeletionMode.SelectedOnly, form.DeletionMode);
                ((System.Windows.Forms.RadioButton)form.Controls["SelectedAndEarlierRadioButton"]).Checked = true;
                Assert.Equal(PackageDeletionMode.SelectedAndEarlier, form.DeletionMode);
            }
        }
    }
}
