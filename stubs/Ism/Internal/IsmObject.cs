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

        /// <summary>Drops every property whose name is not in the list.</summary>
        internal void KeepOnly(ICollection<string> names)
        {
            foreach (string name in Properties.Keys.Where(n => !names.Contains(n)).ToList())
                Properties.Remove(name);
        }

        internal bool Links(string id)
        {
            return Properties.Values.OfType<IsmRef>().Any(r => r.Ids.Contains(id));
        }
    }
}
