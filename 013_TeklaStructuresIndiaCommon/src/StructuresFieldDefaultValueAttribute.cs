using System;

namespace Tekla.Structures.India.Common
{
    /// <summary>
    /// The value that PluginDataBase.ProcessDefaults gives a plug-in data field left unset.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class StructuresFieldDefaultValueAttribute : Attribute
    {
        public StructuresFieldDefaultValueAttribute(object value)
        {
            Value = value;
        }

        public object Value { get; private set; }
    }
}
