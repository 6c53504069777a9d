// Stand-in for the host API (see stubs/README.md): the profile catalog button; its names come from
// the stand-in's catalog/profiles.txt.
using System.Collections.Generic;
using Tekla.Structures.Internal;

namespace Tekla.Structures.Dialog.UIControls
{
    public class ProfileCatalog : CatalogButton
    {
        public string SelectedProfile { get => Selected; set => Selected = value ?? ""; }

        protected override List<string> CatalogNames() => Names("profiles.txt");
    }
}
