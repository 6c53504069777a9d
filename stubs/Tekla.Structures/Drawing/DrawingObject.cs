// Stand-in for the host API (see stubs/README.md): an object placed in a view; its points are in
// the view's own coordinates. It can be inserted only into a view of the open model.
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json;

namespace Tekla.Structures.Drawing
{
    public abstract class DrawingObject : DatabaseObject
    {
        /// <summary>The id of the view that holds the object (for a view: its sheet), 0 when none.</summary>
        [JsonProperty] internal int ViewId;

        ViewBase view;

        protected DrawingObject() { }
        protected DrawingObject(ViewBase view) { this.view = view; }

        public ViewBase GetView() => view ?? (view = Load(ViewId) as ViewBase);

        /// <summary>User-defined attributes, by name, as invariant text (kept when the object is inserted or modified).</summary>
        [JsonProperty] internal Dictionary<string, string> UserProperties = new Dictionary<string, string>();

        public bool SetUserProperty(string name, string value) { UserProperties[name] = value; return Store(); }
        public bool SetUserProperty(string name, int value) => SetUserProperty(name, value.ToString(CultureInfo.InvariantCulture));

        /// <summary>False (the value unchanged) when the object has no such property.</summary>
        public bool GetUserProperty(string name, ref string value)
        {
            if (!Sync().UserProperties.TryGetValue(name, out string v)) return false;
            value = v;
            return true;
        }

        public bool GetUserProperty(string name, ref double value)
        {
            if (!Sync().UserProperties.TryGetValue(name, out string v) || !double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out double d)) return false;
            value = d;
            return true;
        }

        public bool GetUserProperty(string name, ref int value)
        {
            if (!Sync().UserProperties.TryGetValue(name, out string v) || !int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) return false;
            value = i;
            return true;
        }

        DrawingObject Sync() => Load(Identifier.ID) as DrawingObject ?? this;

        bool Store()
        {
            if (Load(Identifier.ID) is DrawingObject stored) { stored.UserProperties = UserProperties; ModelFolder.Store.Put(Identifier.ID, stored); }
            return true;
        }

        public override bool Insert()
        {
            ViewBase v = GetView();
            if (v != null && !Stored(v)) return false;
            ViewId = v == null ? 0 : v.Identifier.ID;
            return base.Insert();
        }

        /// <summary>The scale of the view that holds the object (1 outside a view with a scale).</summary>
        internal double ViewScale => GetView() is View v ? v.Attributes.Scale : 1;

        internal override string Describe() => base.Describe() + " view=" + ViewId;
    }
}
