// Stand-in for the host API (see stubs/README.md): the id of a model or drawing object.
using System;

namespace Tekla.Structures
{
    public class Identifier
    {
        public int ID;
        public Guid GUID;

        public Identifier() { }
        public Identifier(int id) { ID = id; }
        public Identifier(Guid guid) { GUID = guid; }
        public Identifier(string guid) { Guid.TryParse(guid, out GUID); }

        public bool IsValid() => ID > 0;
        public override bool Equals(object obj) => obj is Identifier o && o.ID == ID;
        public override int GetHashCode() => ID;
        public override string ToString() => ID.ToString();
    }
}
