/*
 * Copies a profile conversion record's polygon rotation and centre offsets onto a Tekla model
 * Position. Depth and plane are both set to MIDDLE, so Cx and Cy apply as offsets from the part's
 * middle.
 */
using NeutralFileIO.MaterialsAndProfiles;
using Tekla.Structures.Catalogs;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using Tekla.Structures.Datatype;
using Tekla.Structures.Dialog;

namespace NeutralFileIO.Tools
{
    public class OrionTools
    {
        public static void SetPolygonShapePositionData(
            NeutralFileIO.MaterialsAndProfiles.ProfTable.ProfData conversionData,
            Tekla.Structures.Model.Position newPosition)
        {
            newPosition.RotationOffset = conversionData.PolygonRotation;
            newPosition.Depth = Tekla.Structures.Model.Position.DepthEnum.MIDDLE;
            newPosition.DepthOffset = conversionData.Cx;
            newPosition.Plane = Tekla.Structures.Model.Position.PlaneEnum.MIDDLE;
            newPosition.PlaneOffset = conversionData.Cy;
        }
    }
}
