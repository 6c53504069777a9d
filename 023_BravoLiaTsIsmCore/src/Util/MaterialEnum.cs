/*
 * Numbered from 1, so UNKNOWN is 1, CONCRETE is 3, and the default 0 matches no member.
 */
namespace BravoLia.TsIsmCore.Util
{
    public enum MaterialEnum
    {
        UNKNOWN = 1, STEEL, CONCRETE
    };
}
