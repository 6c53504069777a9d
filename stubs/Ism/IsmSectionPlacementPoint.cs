// Stand-in for the ISM SDK's placement points of a section (where the member's location line runs).
namespace Bentley.Structural.Ism.Api_5_0
{
    public enum IsmSectionPlacementPoint
    {
        CENTROID, CENTROID_OFFSET, TOP_LEFT, TOP_MIDDLE, TOP_MIDDLE_OFFSET, TOP_RIGHT, LEFT_MIDDLE, LEFT_MIDDLE_OFFSET,
        RIGHT_MIDDLE, BOTTOM_LEFT, BOTTOM_MIDDLE, BOTTOM_MIDDLE_OFFSET, BOTTOM_RIGHT
    }

    public enum IsmPlacementSurface { BOTTOM, CENTER, TOP }

    public enum IsmSurfaceMemberSystemKind { NONE, SLAB, HOLLOWCORESLAB, PRESTRESSEDSLAB, STEELPLATEDECK }
}
