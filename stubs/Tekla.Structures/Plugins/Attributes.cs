// Stand-in for the host API (see stubs/README.md): the attributes by which the host finds a
// plug-in, its dialog and the data fields bound to dialog attributes.
using System;

namespace Tekla.Structures.Plugins
{
    [AttributeUsage(AttributeTargets.Class)]
    public class PluginAttribute : Attribute
    {
        public PluginAttribute(string name) { Name = name; }
        public string Name { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class PluginUserInterfaceAttribute : Attribute
    {
        public PluginUserInterfaceAttribute(string description) { Description = description; }
        /// <summary>An inline .inp definition, or the full name of the dialog's form class.</summary>
        public string Description { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class InputObjectDependencyAttribute : Attribute
    {
        public InputObjectDependencyAttribute(PluginBase.InputObjectDependency type) { Type = type; }
        public PluginBase.InputObjectDependency Type { get; }
    }

    /// <summary>The plug-in's name shown in one language (culture name).</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class PluginNameAttribute : Attribute
    {
        public PluginNameAttribute(string culture, string name) { Culture = culture; Name = name; }
        public string Culture { get; }
        public string Name { get; }
    }

    /// <summary>The plug-in's description in one language: a text or a localization key.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class PluginDescriptionAttribute : Attribute
    {
        public PluginDescriptionAttribute(string culture, string description) { Culture = culture; Description = description; }
        public string Culture { get; }
        public string Description { get; }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class StructuresFieldAttribute : Attribute
    {
        public StructuresFieldAttribute(string attributeName) { AttributeName = attributeName; }
        public string AttributeName { get; }
    }
}
