namespace BravoLia.TsIsmCore.Util
{
    /// <summary>
    /// This is zero-based, so an unset value reads as I, not UNKNOWN.
    /// </summary>
    public enum SectionShapesEnum
    {
        I=0, C, U, L, T, HOLLOWED_ROUND, SOLID_ROUND, HOLLOWED_RECT, SOLID_RECT, UNKNOWN
    };
}
