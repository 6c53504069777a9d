using System;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;

namespace Tekla.Structures.India.Common
{
    /// <summary>
    /// Base of plug-in data classes whose fields carry a StructuresFieldDefaultValue.
    /// </summary>
    public abstract class PluginDataBase
    {
        /// <summary>
        /// Gives each field that is still unset (Default.IsDefaultValue: int.MinValue, its double,
        /// or "") the value of its StructuresFieldDefaultValue, converted to the field's type.
        /// Fields without the attribute, and fields already set, keep their values. With
        /// isTraceRequired each value given is traced with the plug-in's name.
        /// </summary>
        public void ProcessDefaults(object plugin, bool isTraceRequired = true)
        {
            foreach (FieldInfo field in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                StructuresFieldDefaultValueAttribute attribute = (StructuresFieldDefaultValueAttribute)Attribute.GetCustomAttribute(
                    field, typeof(StructuresFieldDefaultValueAttribute));
                if (attribute == null || !IsUnset(field.GetValue(this)))
                    continue;
                field.SetValue(this, Convert.ChangeType(attribute.Value, field.FieldType, CultureInfo.InvariantCulture));
                if (isTraceRequired)
                    Trace.WriteLine(plugin.GetType().Name + ": " + field.Name + " = " + field.GetValue(this));
            }
        }

        private static bool IsUnset(object value)
        {
            if (value is int)
                return Default.IsDefaultValue((int)value);
            if (value is double)
                return Default.IsDefaultValue((double)value);
            return value == null || (value is string && Default.IsDefaultValue((string)value));
        }
    }
}
