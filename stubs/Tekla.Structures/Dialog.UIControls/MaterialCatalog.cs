// Stand-in for the host API (see stubs/README.md): the material catalog button; its names come from
// the stand-in's catalog/materials.txt.
using System.Collections.Generic;
using Tekla.Structures.Internal;

namespace Tekla.Structures.Dialog.UIControls
{
    public class MaterialCatalog : CatalogButton
    {
        public string SelectedMaterial { get => Selected; set => Selected = value ?? ""; }

        protected override List<string> CatalogNames() => Names("materials.txt");
    }
}
