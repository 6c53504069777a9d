// Stand-in for the host API (see stubs/README.md): the rebar catalog button; its bars (grade and
// size) come from the stand-in's catalog/rebars.txt. The bending radius is not in that file: it is
// kept as the dialog sets it.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Tekla.Structures.Internal;

namespace Tekla.Structures.Dialog.UIControls
{
    public class ReinforcementCatalog : CatalogButton
    {
        public string SelectedRebarGrade { get; set; } = "";
        public string SelectedRebarSize { get; set; } = "";
        public double SelectedRebarBendingRadius { get; set; }

        /// <summary>"grade size" a line, the chosen one taken apart again.</summary>
        protected override string Selected
        {
            get => SelectedRebarGrade + " " + SelectedRebarSize;
            set
            {
                string[] words = value.Split(' ');
                SelectedRebarGrade = words[0];
                SelectedRebarSize = words.Length > 1 ? words[1] : "";
            }
        }

        protected override List<string> CatalogNames()
        {
            string path = Path.Combine(Path.GetDirectoryName(new System.Uri(typeof(CatalogButton).Assembly.CodeBase).LocalPath), "catalog", "rebars.txt");
            return File.ReadAllLines(path).Where(l => l.Trim().Length > 0 && !l.StartsWith("#"))
                .Select(l => string.Join(" ", l.Split(new[] { ' ', '\t' }, System.StringSplitOptions.RemoveEmptyEntries).Take(2))).ToList();
        }
    }
}
