// Stand-in for the host (see stubs/README.md): the in-memory object store of the open model,
// saved to model.json as plain JSON (one entry per object, "$type" naming the API type).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Tekla.Structures.Internal
{
    internal class Store
    {
        readonly string file;
        readonly SortedDictionary<int, JObject> objects = new SortedDictionary<int, JObject>();
        int nextId = 1;
        internal readonly List<string> Changes = new List<string>();

        internal Store(string file)
        {
            this.file = file;
            if (file == null || !File.Exists(file)) return;
            JObject root = JObject.Parse(File.ReadAllText(file));
            foreach (JObject o in root["Objects"] ?? new JArray())
                objects[(int)o["Identifier"]["ID"]] = o;
            nextId = Math.Max((int?)root["NextId"] ?? 1, objects.Count == 0 ? 1 : objects.Keys.Max() + 1);
        }

        internal bool Contains(int id) => objects.ContainsKey(id);

        internal HashSet<int> Ids() => new HashSet<int>(objects.Keys);

        /// <summary>Gives the identifier a new id and GUID.</summary>
        internal void NewId(Identifier identifier)
        {
            identifier.ID = nextId++;
            identifier.GUID = Guid.NewGuid();
        }

        internal void Put(int id, object global) => objects[id] = Serialization.ToJson(global);

        internal bool Remove(int id) => objects.Remove(id);

        /// <summary>A fresh copy of the stored object, in global coordinates; null when unknown.</summary>
        internal object Get(int id) => objects.TryGetValue(id, out JObject o) ? Serialization.FromJson(o) : null;

        internal IEnumerable<object> All() => objects.Keys.ToList().Select(Get).Where(o => o != null);

        internal IEnumerable<T> All<T>() => All().OfType<T>();

        internal void Save()
        {
            if (file == null) return;
            var root = new JObject { ["NextId"] = nextId, ["Objects"] = new JArray(objects.Values) };
            File.WriteAllText(file, root.ToString(Formatting.Indented));
        }
    }
}
