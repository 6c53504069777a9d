// Stand-in machinery for the ISM SDK: the base of every object the stand-in's model holds. Its
// properties live in a bag under the API member's name, which is the name a filter keeps or drops.
using System.Collections.Generic;
using System.Linq;

namespace Bentley.Structural.Ism.Api_5_0
{
    /// <summary>A link to another object of the same model, kept by id.</summary>
    internal sealed class IsmRef
    {
        public readonly string[] Ids;
        public IsmRef(params string[] ids) { Ids = ids; }
    }

    internal abstract class IsmObject : IIsmObject
    {
        internal readonly Dictionary<string, object> Properties = new Dictionary<string, object>();
        internal IsmModel Owner;

        public string Id { get; internal set; }
        public abstract IsmObjectType IsmType { get; }
        public IIsmModel Model { get { return Owner; } }
        public string ShortId { get { return Id.Length > 8 ? Id.Substring(0, 8) : Id; } }

        /// <summary>The stand-in supports no named commands: it says so when asked, and refuses any other.</summary>
        public object Command(string command, object argument)
        {
            if (command == "Api2.SupportsCommand") return false;
            throw new System.NotSupportedException(command);
        }

        /// <summary>The object of the same id in the shadow model (the repository as last read), if any.</summary>
        internal IsmObject Shadow()
        {
            return Owner == null || Owner.ShadowModel == null ? null : Owner.ShadowModel.FindObject(Id) as IsmObject;
        }

        public void CopyShadowProperty(string name)
        {
            IsmObject shadow = Shadow();
            object value;
            if (shadow != null && shadow.Properties.TryGetValue(name, out value)) Properties[name] = value;
        }

        /// <summary>Copies every property of the shadow object that this one lacks.</summary>
        public void CopyAllShadowProperties()
        {
            IsmObject shadow = Shadow();
            if (shadow == null) return;
            foreach (KeyValuePair<string, object> property in shadow.Properties)
                if (!Properties.ContainsKey(property.Key)) Properties[property.Key] = property.Value;
        }

        /// <summary>A user property, kept under "Custom." and its name.</summary>
        public void SetCustomProperty(string name, object value)
        {
            Set("Custom." + name, value);
        }

        /// <summary>Takes the object out of its model; links to it are left out when read.</summary>
        public void RemoveFromModel()
        {
            if (Owner != null) Owner.Remove(this);
        }

        /// <summary>The stand-in keeps objects as they are given, which is its standard form.</summary>
        public void PutInStandardForm()
        {
        }

        protected T Get<T>(string name)
        {
            object value;
            return Properties.TryGetValue(name, out value) && value is T ? (T)value : default(T);
        }

        protected void Set(string name, object value)
        {
            if (value == null) Properties.Remove(name); else Properties[name] = value;
        }

        protected T GetObject<T>(string name) where T : class
        {
            return GetObjects<T>(name).FirstOrDefault();
        }

        protected IList<T> GetObjects<T>(string name) where T : class
        {
            IsmRef link = Get<IsmRef>(name);
            if (link == null || Owner == null) return new List<T>();
            return link.Ids.Select(id => Owner.FindObject(id) as T).Where(o => o != null).ToList();
        }

        protected void SetObject(string name, IIsmObject value)
        {
            Set(name, value == null ? null : new IsmRef(value.Id));
        }

        protected void AddLink(string name, string id)
        {
            IsmRef link = Get<IsmRef>(name);
            Set(name, new IsmRef((link == null ? new string[0] : link.Ids).Concat(new[] { id }).ToArray()));
        }

        /// <summary>The properties that say which object this is (e.g. a catalogue section's name), which no filter drops.</summary>
        internal virtual string[] Identity { get { return new string[0]; } }

        /// <summary>Drops every property whose name is not in the list, except those of the object's identity.</summary>
        internal void KeepOnly(ICollection<string> names)
        {
            foreach (string name in Properties.Keys.Where(n => !names.Contains(n) && !Identity.Contains(n)).ToList())
                Properties.Remove(name);
        }

        internal bool Links(string id)
        {
            return Properties.Values.OfType<IsmRef>().Any(r => r.Ids.Contains(id));
        }
    }
}
