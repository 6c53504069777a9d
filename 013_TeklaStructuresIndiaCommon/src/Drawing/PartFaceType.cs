namespace Tekla.Structures.India.Common.Drawing
{
    /// <summary>
    /// A face of a part, in the part's own axes: Front and Back across local Z, Top and Bottom
    /// across local Y, LeftSide and RightSide across local X.
    /// </summary>
    public enum PartFaceType
    {
        Front,
        Back,
        Top,
        Bottom,
        LeftSide,
        RightSide
    }
}
