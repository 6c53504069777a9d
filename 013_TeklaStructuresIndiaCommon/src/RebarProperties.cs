using System.Collections;
using Tekla.Structures.Model;

namespace Tekla.Structures.India.Common
{
    /// <summary>
    /// The properties that a bar made by a plug-in takes: numbering, name, size, grade, bending
    /// radii, class and the hooks at both ends.
    /// </summary>
    public class RebarProperties
    {
        public string RebarPrefix { get; set; }
        public int RebarStartNo { get; set; }
        public string RebarName { get; set; }
        public string RebarSize { get; set; }
        public string RebarGrade { get; set; }
        /// <summary>
        /// Bending radii, as the bar's RadiusValues.
        /// </summary>
        public ArrayList BendingRadious { get; set; }
        public int RebarClass { get; set; }
        public RebarHookData StartHook { get; set; }
        public RebarHookData EndHook { get; set; }

        public RebarProperties()
        {
            BendingRadious = new ArrayList();
            StartHook = new RebarHookData();
            EndHook = new RebarHookData();
        }

        public RebarProperties(string prefix, int startNo, string name, string size, string grade, ArrayList bendingRadius, int rebarClass,
            RebarHookData.RebarHookShapeEnum startHookShape, RebarHookData.RebarHookShapeEnum endHookShape,
            double startHookAngle, double startHookRadius, double startHookLength,
            double endHookAngle, double endHookRadius, double endHookLength)
        {
            RebarPrefix = prefix;
            RebarStartNo = startNo;
            RebarName = name;
            RebarSize = size;
            RebarGrade = grade;
            BendingRadious = bendingRadius;
            RebarClass = rebarClass;
            StartHook = new RebarHookData { Shape = startHookShape, Angle = startHookAngle, Radius = startHookRadius, Length = startHookLength };
            EndHook = new RebarHookData { Shape = endHookShape, Angle = endHookAngle, Radius = endHookRadius, Length = endHookLength };
        }
    }
}
