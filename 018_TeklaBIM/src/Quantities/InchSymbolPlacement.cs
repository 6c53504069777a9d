namespace Tekla.BIM.Quantities
{
    /// <summary>
    /// Where the inch mark goes in fractional output: 3"1/2 or 3 1/2".
    /// </summary>
    public enum InchSymbolPlacement
    {
        BeforeFractions,
        AfterFractions
    }
}
