// Stand-in for the host API (see stubs/README.md): the dialog of a model plug-in. Apply hands all
// bound values to the host (which runs the plug-in with them), Modify the values whose filter box
// is checked (the host runs the selected instances again), Get loads the selected instance's values.
using Tekla.Structures.Internal;

namespace Tekla.Structures.Dialog
{
    public class PluginFormBase : FormBase
    {
        /// <summary>The [Plugin] name, set by the host when it shows the dialog.</summary>
        public string PluginName { get; set; }

        public override string AttributeFileName => PluginName ?? base.AttributeFileName;

        public bool Apply() => DialogHost.Apply?.Invoke(this, GetValues()) ?? false;

        public bool Modify() => DialogHost.Modify?.Invoke(this, GetValues(true)) ?? false;

        public bool Get()
        {
            var values = DialogHost.Get?.Invoke(this);
            if (values == null) return false;
            SetValues(values);
            return true;
        }
    }
}
