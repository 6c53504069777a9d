using System.IO;
using System.Linq;
using NeutralFileIO.Data.Enums;
using NeutralFileIO.NeutralFileExport;
using Tekla.Structures;
using Tekla.Structures.Dialog;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NeutralFileIO.Tests
{
    public class NeutralFileIOTests
    {
        static string ExampleModel()
        {
            string dir = Path.Combine(Path.GetTempPath(), "014_" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string example = Path.Combine(Path.GetDirectoryName(new System.Uri(typeof(NeutralFileIOTests).Assembly.CodeBase).LocalPath), "../../../../014_NeutralFileIO/example/model.json");
            File.Copy(example, Path.Combine(dir, "model.json"));
            ModelFolder.Open(dir);
            return dir;
        }

        [Fact]
        public void ExportToTsdCxlWritesMembersSlabAndNodes()
        {
            string dir = ExampleModel();
            var settings = new ExportSettings { FileIOType = NeutralFileIOType.ExportToTSDCxl, ExportFile = Path.Combine(dir, "model.cxl") };
            // What the export dialog's worker calls (the class is internal to the part).
            var start = typeof(ExportSettings).Assembly.GetType("NeutralFileIO.NeutralFileExport.NeutralFileExportLogic").GetMethod("StartModelExport");
            var args = new object[] { new Localization(), settings, 0, 0, 0, Path.Combine(dir, "model_log.txt") };
            Assert.False((bool)start.Invoke(null, args));
            Assert.Equal(2, args[2]);
            Assert.Equal(1, args[3]);
            string cxl = File.ReadAllText(settings.ExportFile);
            Assert.Contains("<Designer>", cxl);
            Assert.Contains("<SectionSize>IPE300</SectionSize>", cxl);
        }
    }
}
