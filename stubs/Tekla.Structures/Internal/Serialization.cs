// Stand-in for the host (see stubs/README.md): JSON form of the API objects. Public fields and
// auto-properties are written; references to other model objects are not (they are kept as ids),
// except members marked [JsonProperty]. "$type" names a type by its name under Tekla.Structures.
using System;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace Tekla.Structures.Internal
{
    internal static class Serialization
    {
        internal static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto,
            SerializationBinder = new Binder(),
            ContractResolver = new Resolver(),
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            Converters = { new Newtonsoft.Json.Converters.StringEnumConverter() },
        };

        static readonly JsonSerializer Serializer = JsonSerializer.Create(Settings);

        internal static JObject ToJson(object o)
        {
            JObject j = JObject.FromObject(o, Serializer);
            j.AddFirst(new JProperty("$type", Binder.Name(o.GetType())));
            return j;
        }

        internal static object FromJson(JObject j) => j.ToObject<object>(Serializer);

        internal static T Copy<T>(T o) => (T)FromJson(ToJson(o));

        /// <summary>Copies every stored member of the source into the target (same type).</summary>
        internal static void Populate(object target, object source)
        {
            JObject j = JObject.FromObject(source, Serializer);
            using (JsonReader r = j.CreateReader()) Serializer.Populate(r, target);
        }

        class Binder : ISerializationBinder
        {
            static readonly Assembly Api = typeof(Binder).Assembly;

            internal static string Name(Type t) =>
                t.Assembly == Api && t.FullName.StartsWith("Tekla.Structures.") ? t.FullName.Substring(17) : t.AssemblyQualifiedName;

            public Type BindToType(string assemblyName, string typeName) =>
                Api.GetType("Tekla.Structures." + typeName) ?? Type.GetType(typeName, true);

            public void BindToName(Type serializedType, out string assemblyName, out string typeName)
            {
                assemblyName = null;
                typeName = Name(serializedType);
            }
        }

        class Resolver : DefaultContractResolver
        {
            protected override System.Collections.Generic.List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
                return base.GetSerializableMembers(objectType).Where(m =>
                {
                    if (m.GetCustomAttribute<JsonPropertyAttribute>() != null) return true;
                    Type t = m is FieldInfo f ? f.FieldType : ((PropertyInfo)m).PropertyType;
                    if (typeof(Model.ModelObject).IsAssignableFrom(t) && m.DeclaringType != typeof(Model.ModelObject)) return false;
                    if (m is PropertyInfo p)
                    {
                        // Only auto-properties: a computed property shows another member.
                        for (Type d = p.DeclaringType; d != null; d = d.BaseType)
                            if (d.GetField("<" + p.Name + ">k__BackingField", all) != null) return p.CanWrite;
                        return false;
                    }
                    return true;
                }).ToList();
            }
        }
    }
}
