// Stand-in for the host API (see stubs/README.md): the shape catalog button; its names come from
// the stand-in's catalog/shapes.txt.
using System.Collections.Generic;
using Tekla.Structures.Internal;

namespace Tekla.Structures.Dialog.UIControls
{
    public class ShapeCatalog : CatalogButton
    {
        public string SelectedShape { get => Selected; set => Selected = value ?? ""; }

        protected override List<string> CatalogNames() => Names("shapes.txt");
    }
}
