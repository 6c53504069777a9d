/*
 * Describes a wall member by its base line from Start to End plus a height and thickness; the
 * constructor fixes the member type as Wall.
 */
using NeutralFileIO.Tools;
using Tekla.Structures.Dialog;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;

namespace NeutralFileIO.Data
{
    public class Shearwall : MemberExtrusion
    {
        public Shearwall(Point point1, Point point2) : base(MemberTypes.Wall) {
            Start = point1;
            End = point2;
        }

        public double Height { get; set; }
        
        public double Thickness { get; set; }
        
        public Point Start { get; set; }
        public Point End { get; set; }
    }
}
