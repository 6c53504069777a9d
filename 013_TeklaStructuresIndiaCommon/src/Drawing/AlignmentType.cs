namespace Tekla.Structures.India.Common.Drawing
{
    /// <summary>
    /// How a part runs in a view: Horizontal parts are cut at the view's left and right edges,
    /// Vertical ones at its bottom and top edges.
    /// </summary>
    public enum AlignmentType
    {
        Horizontal,
        Vertical
    }
}
