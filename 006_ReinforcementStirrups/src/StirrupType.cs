namespace ReinforcementStirrups
{
    /// <summary>
    /// The stirrup type number that the plug-ins hand to StirrupsPlacer.CreateStirrups: the four-bar
    /// dialog's type index (0-2), the two-bar dialog's index plus 10, the three-bar type plus 20, and
    /// 20 for many bars.
    /// </summary>
    public enum StirrupType
    {
        OUTSIDE = 0,
        MIDDLE = 1,
        INSIDE = 2,
        TOPVIEWHORIZONTAL = 10,
        TOPVIEWVERTICAL = 11,
        SIDEVIEWHORIZONTAL = 20
    }

    /// <summary>
    /// The side of the inclined two-bar link; the dialog's FlipBarSide index (0 No, 1 Yes).
    /// </summary>
    public enum HorizontalLinkFlipSide
    {
        LEFT = 0
    }
}
