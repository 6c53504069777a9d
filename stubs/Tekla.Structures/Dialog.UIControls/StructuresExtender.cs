// Stand-in for the host API (see stubs/README.md): binds dialog controls to attribute names; the
// dialog base classes move values between the bound controls and the data by these names.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Tekla.Structures.Dialog.UIControls
{
    [ProvideProperty("AttributeName", typeof(Control))]
    [ProvideProperty("AttributeTypeName", typeof(Control))]
    [ProvideProperty("BindPropertyName", typeof(Control))]
    [ProvideProperty("IsFilter", typeof(Control))]
    public class StructuresExtender : Component, IExtenderProvider
    {
        internal readonly Dictionary<Control, string> AttributeNames = new Dictionary<Control, string>();
        internal readonly Dictionary<Control, string> AttributeTypeNames = new Dictionary<Control, string>();
        internal readonly Dictionary<Control, string> BindPropertyNames = new Dictionary<Control, string>();
        internal readonly Dictionary<Control, bool> Filters = new Dictionary<Control, bool>();

        public StructuresExtender() { }
        public StructuresExtender(IContainer container) { container?.Add(this); }

        public bool CanExtend(object extendee) => extendee is Control;

        public string GetAttributeName(Control c) => AttributeNames.TryGetValue(c, out string v) ? v : null;
        public void SetAttributeName(Control c, string value) => AttributeNames[c] = value;
        public string GetAttributeTypeName(Control c) => AttributeTypeNames.TryGetValue(c, out string v) ? v : null;
        public void SetAttributeTypeName(Control c, string value) => AttributeTypeNames[c] = value;
        public string GetBindPropertyName(Control c) => BindPropertyNames.TryGetValue(c, out string v) ? v : null;
        public void SetBindPropertyName(Control c, string value) => BindPropertyNames[c] = value;
        public bool GetIsFilter(Control c) => Filters.TryGetValue(c, out bool v) && v;
        public void SetIsFilter(Control c, bool value) => Filters[c] = value;
    }
}
