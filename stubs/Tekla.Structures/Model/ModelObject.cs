// Stand-in for the host API (see stubs/README.md): an object of the model. Insert, Modify, Delete
// and Select work on the open model's store; coordinates are given in the current work plane and
// kept in global coordinates.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Internal;

namespace Tekla.Structures.Model
{
    public abstract class ModelObject : Object
    {
        public enum ModelObjectEnum
        {
            UNKNOWN, BEAM, POLYBEAM, CONTOURPLATE, BOOLEANPART, FITTING, CUTPLANE, SURFACE_TREATMENT, WELD,
            ASSEMBLY, SINGLEREBAR, REBARGROUP, REBARMESH, REBARSTRAND, BOLT_ARRAY, BOLT_CIRCLE, BOLT_XYLIST,
            COMPONENT, CONNECTION, DETAIL, SEAM, REBAR_SPLICE, CUSTOM_PART, GRID, LOAD_POINT, LOAD_LINE, LOAD_AREA, LOAD_UNIFORM, LOAD_GROUP, CIRCLEREBAR
        }

        /// <summary>User-defined attributes, by name.</summary>
        [JsonProperty] internal Dictionary<string, object> UserProperties = new Dictionary<string, object>();

        /// <summary>The id of the object this one belongs to (a cut's part, a bar's host), 0 when none.</summary>
        [JsonProperty] internal int FatherId;

        /// <summary>The number of the object's phase.</summary>
        [JsonProperty] internal int PhaseNumber = 1;

        public bool GetPhase(out Phase phase)
        {
            ModelObject stored = LoadGlobal(Identifier.ID);
            int number = stored != null ? stored.PhaseNumber : PhaseNumber;
            phase = Phase.Stored(number) ?? new Phase(number);
            return true;
        }

        public bool SetPhase(Phase phase)
        {
            PhaseNumber = phase.PhaseNumber;
            ModelObject stored = LoadGlobal(Identifier.ID);
            if (stored == null) return true;
            stored.PhaseNumber = phase.PhaseNumber;
            ModelFolder.Store.Put(Identifier.ID, stored);
            return true;
        }

        internal virtual ModelObjectEnum Kind => ModelObjectEnum.UNKNOWN;

        /// <summary>The component (custom part or component) that the object belongs to, through its fathers; null when none.</summary>
        public ModelObject GetFatherComponent()
        {
            ModelObject father = FatherId != 0 ? Load(FatherId) : null;
            return father == null || father is CustomPart || father is Component ? father : father.GetFatherComponent();
        }

        /// <summary>Called before the object is stored: take the ids of referenced objects.</summary>
        internal virtual void BeforeStore() { }

        internal string Label => GetType().Name + " " + Identifier.ID;

        /// <summary>The text given by SetLabel.</summary>
        [JsonProperty] internal string LabelText;

        public bool SetLabel(string label) { LabelText = label; return true; }

        static Matrix ToGlobal => WorkPlaneHandler.Current.TransformationMatrixToGlobal;
        static Matrix ToLocal => WorkPlaneHandler.Current.TransformationMatrixToLocal;

        /// <summary>The stored object with the id, in the current work plane; null when unknown.</summary>
        internal static ModelObject Load(int id)
        {
            ModelObject o = ModelFolder.Store.Get(id) as ModelObject;
            if (o != null) Transformer.Apply(o, ToLocal);
            return o;
        }

        /// <summary>The stored object with the id, in global coordinates.</summary>
        internal static ModelObject LoadGlobal(int id) => ModelFolder.Store.Get(id) as ModelObject;

        /// <summary>A copy of this object in global coordinates.</summary>
        internal ModelObject ToGlobalCopy()
        {
            ModelObject copy = Serialization.Copy(this);
            Transformer.Apply(copy, ToGlobal);
            return copy;
        }

        public virtual bool Insert()
        {
            BeforeStore();
            ModelFolder.Store.NewId(Identifier);
            ModelObject global = ToGlobalCopy();
            ModelFolder.Store.Put(Identifier.ID, global);
            ModelFolder.Store.Changes.Add("inserted " + global.Describe());
            return true;
        }

        public virtual bool Modify()
        {
            if (!ModelFolder.Store.Contains(Identifier.ID)) return false;
            BeforeStore();
            ModelObject global = ToGlobalCopy();
            ModelFolder.Store.Put(Identifier.ID, global);
            ModelFolder.Store.Changes.Add("modified " + global.Describe());
            return true;
        }

        public virtual bool Delete()
        {
            int id = Identifier.ID;
            if (!ModelFolder.Store.Contains(id)) return false;
            foreach (ModelObject child in ModelFolder.Store.All<ModelObject>())
                if (child.FatherId == id) child.Delete();
            ModelFolder.Store.Changes.Add("deleted " + LoadGlobal(id).Describe());
            return ModelFolder.Store.Remove(id);
        }

        public virtual bool Select()
        {
            ModelObject stored = Load(Identifier.ID);
            if (stored == null || stored.GetType() != GetType()) return false;
            Serialization.Populate(this, stored);
            return true;
        }

        /// <summary>One line that names the object and its key properties (global coordinates), for the host's report.</summary>
        internal virtual string Describe() => Label;

        public virtual CoordinateSystem GetCoordinateSystem() => new CoordinateSystem();

        public bool GetReportProperty(string name, ref string value)
        {
            object v = ReportProperty(name);
            if (v == null) return false;
            value = System.Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture);
            return true;
        }

        public bool GetReportProperty(string name, ref double value)
        {
            object v = ReportProperty(name);
            if (v == null || v is string) return false;
            value = System.Convert.ToDouble(v);
            return true;
        }

        public bool GetReportProperty(string name, ref int value)
        {
            object v = ReportProperty(name);
            if (v == null || v is string) return false;
            value = System.Convert.ToInt32(v);
            return true;
        }

        /// <summary>A report property computed from the object; user attributes as a fallback.</summary>
        internal virtual object ReportProperty(string name)
        {
            switch (name)
            {
                case "ID": return Identifier.ID;
                case "GUID": return Identifier.GUID.ToString();
                case "REVISION.MARK":
                    // An object that carries a drawing's id reports that drawing's revision.
                    if (ModelFolder.Store.Get(Identifier.ID) is Drawing.Drawing drawing) return drawing.RevisionMark;
                    break;
            }
            return UserProperties.TryGetValue(name, out object v) ? v : null;
        }

        public bool GetUserProperty(string name, ref string value) { if (!(Stored(name) is string s)) return false; value = s; return true; }
        public bool GetUserProperty(string name, ref double value) { object v = Stored(name); if (v == null || v is string) return false; value = System.Convert.ToDouble(v); return true; }
        public bool GetUserProperty(string name, ref int value) { object v = Stored(name); if (v == null || v is string) return false; value = System.Convert.ToInt32(v); return true; }
        public bool GetStringUserProperties(ref Hashtable values)
        {
            ModelObject stored = LoadGlobal(Identifier.ID);
            foreach (var p in (stored ?? this).UserProperties) if (p.Value is string s) values[p.Key] = s;
            return true;
        }

        /// <summary>The user properties whose value is a floating-point number, by name.</summary>
        public bool GetDoubleUserProperties(ref Hashtable values)
        {
            ModelObject stored = LoadGlobal(Identifier.ID);
            foreach (var p in (stored ?? this).UserProperties) if (p.Value is double d) values[p.Key] = d;
            return true;
        }

        /// <summary>The user properties whose value is a whole number, by name.</summary>
        public bool GetIntegerUserProperties(ref Hashtable values)
        {
            ModelObject stored = LoadGlobal(Identifier.ID);
            foreach (var p in (stored ?? this).UserProperties) if (p.Value is long || p.Value is int) values[p.Key] = System.Convert.ToInt32(p.Value);
            return true;
        }

        /// <summary>The text report properties of the names that have one.</summary>
        public bool GetStringReportProperties(ArrayList names, ref Hashtable values)
        {
            foreach (string name in names) { object v = ReportProperty(name); if (v is string) values[name] = v; }
            return true;
        }

        /// <summary>The numeric report properties of the names that have one.</summary>
        public bool GetDoubleReportProperties(ArrayList names, ref Hashtable values)
        {
            foreach (string name in names) { object v = ReportProperty(name); if (v != null && !(v is string)) values[name] = System.Convert.ToDouble(v); }
            return true;
        }

        /// <summary>The whole-number report properties of the names that have one.</summary>
        public bool GetIntegerReportProperties(ArrayList names, ref Hashtable values)
        {
            foreach (string name in names) { object v = ReportProperty(name); if (v is int || v is long) values[name] = System.Convert.ToInt32(v); }
            return true;
        }

        /// <summary>Every user property of the object (strings, numbers), by name.</summary>
        public bool GetAllUserProperties(ref Hashtable values)
        {
            ModelObject stored = LoadGlobal(Identifier.ID);
            foreach (var p in (stored ?? this).UserProperties) values[p.Key] = p.Value;
            return true;
        }

        public bool SetUserProperty(string name, string value) => SetStored(name, value);
        public bool SetUserProperty(string name, double value) => SetStored(name, value);
        public bool SetUserProperty(string name, int value) => SetStored(name, value);

        object Stored(string name)
        {
            ModelObject stored = LoadGlobal(Identifier.ID);
            Dictionary<string, object> props = stored != null ? stored.UserProperties : UserProperties;
            return props.TryGetValue(name, out object v) ? (v is long l ? (int)l : v) : null;
        }

        bool SetStored(string name, object value)
        {
            UserProperties[name] = value;
            ModelObject stored = LoadGlobal(Identifier.ID);
            if (stored == null) return true;
            stored.UserProperties[name] = value;
            ModelFolder.Store.Put(Identifier.ID, stored);
            return true;
        }

        /// <summary>The objects whose father is this object (an assembly's, a custom part's, a grid's planes).</summary>
        public ModelObjectEnumerator GetChildren() => new ModelObjectEnumerator(Children().Select(c => c.Identifier.ID).ToList());

        /// <summary>The objects whose father is this object, in the current work plane.</summary>
        internal IEnumerable<ModelObject> Children()
        {
            foreach (ModelObject o in ModelFolder.Store.All<ModelObject>())
                if (o.FatherId == Identifier.ID && Identifier.ID != 0) yield return Load(o.Identifier.ID);
        }
    }
}
