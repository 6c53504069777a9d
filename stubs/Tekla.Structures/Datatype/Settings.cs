// Stand-in for the host API (see stubs/README.md): the host's settings, read from the open model's
// options.txt ("language" defaults to enu).
namespace Tekla.Structures.Datatype
{
    public static class Settings
    {
        public static object GetValue(string name)
        {
            string v = ModelFolder.Option(name);
            if (v == null && name == "language") return "enu";
            return v;
        }

        public static bool TryGetValue(string name, out object value)
        {
            value = GetValue(name);
            return value != null;
        }
    }
}
