// Stand-in for the ISM SDK's map filter: the base of the filters that read and update calls load by
// class name. It keeps the registered object types, and of each type the registered property names
// (all of its properties when none is registered for it), and always those that identify the object
// (a table section's catalogue name).
using System.Collections.Generic;
using System.Linq;

namespace Bentley.Structural.Ism.Api_5_0
{
    public class IsmModelFilterByMap
    {
        private readonly HashSet<IsmObjectType> keeperTypes = new HashSet<IsmObjectType>();
        private readonly Dictionary<IsmObjectType, HashSet<string>> keeperProperties = new Dictionary<IsmObjectType, HashSet<string>>();

        public void AddKeeperObjectType(IsmObjectType objectType)
        {
            keeperTypes.Add(objectType);
        }

        public void AddKeeperProperty(IsmObjectType objectType, string propertyName)
        {
            HashSet<string> names;
            if (!keeperProperties.TryGetValue(objectType, out names))
                keeperProperties[objectType] = names = new HashSet<string>();
            names.Add(propertyName);
        }

        internal bool Registers(IsmObjectType objectType)
        {
            return keeperTypes.Contains(objectType);
        }

        internal bool Keeps(IsmObjectType objectType, string propertyName)
        {
            HashSet<string> names;
            return !keeperProperties.TryGetValue(objectType, out names) || names.Contains(propertyName);
        }

        public virtual void Initialize(string initializer)
        {
        }

        public virtual bool KeepObject(IIsmObject ismObject)
        {
            return keeperTypes.Contains(ismObject.IsmType);
        }

        /// <summary>Asks KeepObject of every object first, then removes the rejected ones and the
        /// unregistered properties of the others.</summary>
        public virtual void FilterModel(IIsmModel ismModel)
        {
            IsmModel model = (IsmModel)ismModel;
            foreach (IsmObject rejected in model.Objects.Where(o => !KeepObject(o)).ToList())
                model.Remove(rejected);
            foreach (IsmObject kept in model.Objects)
            {
                HashSet<string> names;
                if (keeperProperties.TryGetValue(kept.IsmType, out names))
                    kept.KeepOnly(names);
            }
        }
    }
}
