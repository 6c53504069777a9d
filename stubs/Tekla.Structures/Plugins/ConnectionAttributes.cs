// Stand-in for the host API (see stubs/README.md): the attributes that tell the host how a
// connection takes its secondaries, its up direction and its position.
using System;

namespace Tekla.Structures.Plugins
{
    public enum AutoDirectionTypeEnum { AUTODIR_NA }
    public enum PositionTypeEnum { POSITION_UNDEFINED }

    [AttributeUsage(AttributeTargets.Class)]
    public class SecondaryTypeAttribute : Attribute
    {
        public SecondaryTypeAttribute(ConnectionBase.SecondaryType type) { Type = type; }
        public ConnectionBase.SecondaryType Type { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AutoDirectionTypeAttribute : Attribute
    {
        public AutoDirectionTypeAttribute(AutoDirectionTypeEnum type) { Type = type; }
        public AutoDirectionTypeEnum Type { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class PositionTypeAttribute : Attribute
    {
        public PositionTypeAttribute(PositionTypeEnum type) { Type = type; }
        public PositionTypeEnum Type { get; }
    }
}
