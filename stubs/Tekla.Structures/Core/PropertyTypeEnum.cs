// Stand-in for the host API (see stubs/README.md): the value types of a user-defined attribute.
namespace Tekla.Structures
{
    public enum PropertyTypeEnum
    {
        TYPE_INT,
        TYPE_DOUBLE,
        TYPE_STRING
    }
}
