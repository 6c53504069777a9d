// Stand-in for the host API (see stubs/README.md): an object of the drawing database (a drawing,
// a view, an object in a view). It is kept in the open model's store beside the model objects,
// with an id from the same series; Insert, Modify, Delete and Select work on that store.
using Newtonsoft.Json;
using Tekla.Structures.Internal;

namespace Tekla.Structures.Drawing
{
    public abstract class DatabaseObject
    {
        [JsonProperty] internal Identifier Identifier { get; set; } = new Identifier();

        public Identifier GetIdentifier() => Identifier;

        /// <summary>The stored object with the id; null when unknown.</summary>
        internal static DatabaseObject Load(int id) => id == 0 ? null : ModelFolder.Store.Get(id) as DatabaseObject;

        internal static bool Stored(DatabaseObject o) => o != null && o.Identifier.ID != 0 && ModelFolder.Store.Contains(o.Identifier.ID);

        public virtual bool Insert()
        {
            ModelFolder.Store.NewId(Identifier);
            ModelFolder.Store.Put(Identifier.ID, this);
            ModelFolder.Store.Changes.Add("inserted " + Describe());
            return true;
        }

        public virtual bool Modify()
        {
            if (!Stored(this)) return false;
            ModelFolder.Store.Put(Identifier.ID, this);
            ModelFolder.Store.Changes.Add("modified " + Describe());
            return true;
        }

        public virtual bool Delete()
        {
            if (!Stored(this)) return false;
            ModelFolder.Store.Changes.Add("deleted " + Load(Identifier.ID).Describe());
            return ModelFolder.Store.Remove(Identifier.ID);
        }

        public virtual bool Select()
        {
            DatabaseObject stored = Load(Identifier.ID);
            if (stored == null || stored.GetType() != GetType()) return false;
            Serialization.Populate(this, stored);
            return true;
        }

        public bool IsSameDatabaseObject(DatabaseObject other) => other != null && Identifier.ID != 0 && other.Identifier.ID == Identifier.ID;

        /// <summary>One line that names the object and its key properties, for the host's report.</summary>
        internal virtual string Describe() => GetType().Name + " " + Identifier.ID;
    }
}
