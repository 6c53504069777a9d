using System.Collections.Generic;
using NeutralFileIO.Data;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;

namespace NeutralFileIO.Tools
{
    /// <summary>
    /// Westok (cellular) beams: the member names a Westok macro, whose cells are cut as circular
    /// holes along the beam, the first at S1 from the start and the others a pitch apart.
    /// </summary>
    internal static class WestokTools
    {
        /// <summary>The macro named by the member, or null when it names none.</summary>
        internal static WestokData GetWestokData(RawModel importModel, LinearMember linearMember, ref string memberSize)
        {
            if (string.IsNullOrEmpty(linearMember.WestokMacroName))
                return null;
            return importModel.GetMacroByName(linearMember.WestokMacroName) as WestokData;
        }

        /// <summary>Holes are cut in straight parts and in parts curved in their major axis.</summary>
        internal static bool AllowWestokHoles(Part part, bool comparisonsOnly, List<Point> memberPoints)
        {
            if (comparisonsOnly || part == null)
                return false;
            Point arcPoint = memberPoints.Count > 2 ? memberPoints[2] : null;
            return arcPoint == null || GeometryTools.PointInMajorAxis(part, arcPoint);
        }

        internal static void AddWestokHoles(RawModel importModel, LinearMember linearMember, List<Point> memberPoints, WestokData westokData, List<ReadFileError> errLog)
        {
            var part = (Part)linearMember.TsPart;
            CoordinateSystem coordinateSystem = part.GetCoordinateSystem();
            Matrix memberToGlobal = MatrixFactory.FromCoordinateSystem(coordinateSystem);
            Matrix globalToMember = MatrixFactory.ToCoordinateSystem(coordinateSystem);
            double maxY;
            double centreHeight = GeometryTools.GetHoleCenterHeight(importModel, part, memberToGlobal, globalToMember, out maxY);
            for (int cell = 0; cell < westokData.NumberOfCells; cell++)
            {
                var holeCenter = new Point(westokData.S1 + cell * westokData.Pitch, centreHeight, 0);
                Beam cutPart = WebOpeningTools.InsertCircularCutPart(holeCenter, memberToGlobal, westokData.Diameter);
                var cut = new BooleanPart { Father = part };
                cut.SetOperativePart(cutPart);
                cut.Insert();
                cutPart.Delete();
            }
        }
    }
}
