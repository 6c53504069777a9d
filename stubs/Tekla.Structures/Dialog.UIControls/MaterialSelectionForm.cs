// Stand-in for the host API (see stubs/README.md): the material catalog's selection window, listing
// the given materials.
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Catalogs;
using Tekla.Structures.Internal;

namespace Tekla.Structures.Dialog.UIControls
{
    public class MaterialSelectionForm : CatalogSelectionForm
    {
        public MaterialSelectionForm(List<MaterialItem> materials, string selected = "")
            : base("Select material", materials.Select(m => m.MaterialName), selected) { }

        public string SelectedMaterial => Selected;
    }
}
