namespace ChairBars
{
    /// <summary>
    /// Chair Bar's Reference Positions, Left, Center, OR End
    /// </summary>
    public enum RefPositions
    {
        LEFT,
        MIDDLE,
        END
    }

    /// <summary>
    /// Chair bar shapes by the shape numbers of ChairBar (ChairBarsData.ChairBarShape): SHAPE_C is
    /// shape 0 (footprint twice Length long), SHAPE_S shape 1 and SHAPE_N shape 2. SHAPE_M has no
    /// shape in ChairBar.
    /// </summary>
    public enum ChairBarShapes
    {
        SHAPE_C = 0,
        SHAPE_S = 1,
        SHAPE_N = 2,
        SHAPE_M = 3
    }
}
