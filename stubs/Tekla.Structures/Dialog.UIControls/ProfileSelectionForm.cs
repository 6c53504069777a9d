// Stand-in for the host API (see stubs/README.md): the profile catalog's selection window, listing
// the given library profiles and then the parametric prefixes.
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Catalogs;
using Tekla.Structures.Internal;

namespace Tekla.Structures.Dialog.UIControls
{
    public class ProfileSelectionForm : CatalogSelectionForm
    {
        public ProfileSelectionForm(List<LibraryProfileItem> libraryProfiles, List<ParametricProfileItem> parametricProfiles, string selected = "")
            : base("Select profile", libraryProfiles.Select(p => p.ProfileName).Concat(parametricProfiles.Select(p => p.ProfilePrefix)), selected) { }

        public string SelectedProfile => Selected;
    }
}
