namespace Tekla.Structures.India.Common.Drawing
{
    /// <summary>
    /// A side of a view, where dimensions are placed.
    /// </summary>
    public enum Side
    {
        Top,
        Left,
        Bottom,
        Right
    }
}
