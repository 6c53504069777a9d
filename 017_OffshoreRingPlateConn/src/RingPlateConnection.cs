/*
 * Builds ring plates around a column where level secondary beams frame in. The constructor saves
 * the current work plane, keeps only the usable secondaries, sorts them by plan angle and sets a
 * joint work plane on the column axis at the top of the first secondary. CreateConnection then
 * builds top and bottom plates through SpiderPlate objects that receive this instance, and
 * restores the saved plane at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using point = Tekla.Structures.Geometry3d.Point;

namespace OffshoreRingPlateConn
{
    public class RingPlateConnection
    {
        /// <summary>
        /// The list must hold at least one entry, because secondaries[0] is read here and again in
        /// CheckAndSortSecondaries. The work plane is saved before it is switched, and
        /// SetToOriginalTransformationPlane restores that saved plane.
        /// </summary>
        public RingPlateConnection(OffshoreRingPlateData theData, Beam theColumn, List<Identifier> secondaries)
        {
            GreenCone = true;
            Data = theData;
            Column = theColumn;
            WorkPlaneHandler = (new Model()).GetWorkPlaneHandler();
            OriginalTransformationPlane = WorkPlaneHandler.GetCurrentTransformationPlane();
            WorkPlaneHandler.SetCurrentTransformationPlane(new TransformationPlane((new Beam { Identifier = secondaries[0] }).GetCoordinateSystem()));
            CheckAndSortSecondaries(secondaries);
        }

        internal OffshoreRingPlateData Data { get; set; }
        internal Beam Column { get; set; }
        internal List<Beam> Beams { get; set; }
        internal WorkPlaneHandler WorkPlaneHandler { get; set; }
        internal TransformationPlane OriginalTransformationPlane { get; set; }
        internal TransformationPlane JointTransformationPlane { get; set; }
        internal int WeldingLugsToDo { get; set; }
        /// <summary>
        /// Starts true and is ANDed into CreateRingPlate's final result, so clearing it turns a
        /// built ring plate into a reported failure.
        /// </summary>
        internal bool GreenCone { get; set; }

        /// <summary>
        /// Returns false when no secondary passed the filter. An Alignment of 3 or more skips the
        /// top plate and counts it as done. The bottom plate is tried only when AlignmentBot is
        /// below 3 and the first sorted beam has flange and web thickness. Because &amp;= does not
        /// short-circuit, the bottom plate is still attempted after the top one fails.
        /// </summary>
        internal bool CreateConnection()
        {
            if (Beams.Count < 1)
            {
                return false;
            }

            WeldingLugsToDo = Data.CreateWeldTabs ? 2 : 0;

            var result = 
                (Data.Alignment >= 3 || CreateRingPlate("Top")) ;
            if( Data.AlignmentBot < 3 && Utilities.HasFlangeAndWebThickness(Beams[0]))
            {
                result &= CreateRingPlate("Bot");
            }
            SetToOriginalTransformationPlane();
            return result;
        }

        internal void SetToOriginalTransformationPlane()
        {
            WorkPlaneHandler.SetCurrentTransformationPlane(OriginalTransformationPlane);
        }

        internal void SetToJointTransformationPlane()
        {
            WorkPlaneHandler.SetCurrentTransformationPlane(JointTransformationPlane);
        }

        /// <summary>
        /// For example, SplitPlate 1 with PlateHalves 2 builds only kind 2, and SplitPlate 0 with
        /// PlateHalves 2 builds only kind 1.
        /// </summary>
        private bool CreateRingPlate(string flangeTopOrBot)
        {
            var ok = true;
            var ok2 = true;

            // With SplitPlate 1 and PlateHalves 0, both SpiderPlate kinds are made. A half that is
            // not made counts as done.
            if (Data.SplitPlate == 0 || Data.PlateHalves <= 1)
            {
                var outerSpiderPlate = new SpiderPlate(this, 1, flangeTopOrBot, out ok);

                // A missing InnerSpiderPlate aborts at once, so kind 2 is not tried after kind 1
                // fails.
                if (outerSpiderPlate.InnerSpiderPlate == null)
                {
                    return false;
                }
            }

            if (Data.SplitPlate == 1 && (Data.PlateHalves == 0 || Data.PlateHalves == 2))
            {
                var outerSpiderPlate = new SpiderPlate(this, 2, flangeTopOrBot, out ok2);
                if (outerSpiderPlate.InnerSpiderPlate == null)
                {
                    return false;
                }
            }
            return ok && ok2 && GreenCone;
        }

        /// <summary>
        /// The first call sets the joint plane, so the Z-level test runs in that plane. A beam is
        /// dropped if it is null, cannot be selected, has ends more than 1.0 apart in Z, or has
        /// neither flange/web thickness nor width/height. The plane is rebuilt after sorting.
        /// </summary>
        private void CheckAndSortSecondaries(List<Identifier> secondaries)
        {
            SetJointSystemAndHeight(secondaries[0]);

            Beams = new List<Beam>();

            foreach (var id in secondaries)
            {
                if (id == null)
                {
                    continue;
                }

                var beam = new Beam { Identifier = id };

                if (!beam.Select() || Math.Abs(beam.StartPoint.Z - beam.EndPoint.Z) > 1.0)
                {
                    continue;
                }

                if (Utilities.HasFlangeAndWebThickness(beam) || Utilities.HasWidthAndHeight(beam))
                {
                    Beams.Add(beam);
                }
            }
            SortSecondariesCcw();
            SetJointSystemAndHeight(secondaries[0]);
        }

        /// <summary>
        /// The origin takes the column start's X and Y and the Z of the secondary solid's highest
        /// point. X follows the secondary axis, and Y is the negated cross product of the secondary
        /// and column X axes. The plane stays current as a side effect. A null or unselectable
        /// secondary changes nothing.
        /// </summary>
        private void SetJointSystemAndHeight(Identifier firstSecondary)
        {
            if (firstSecondary == null)
            {
                return;
            }

            var secondary = new Beam { Identifier = firstSecondary };
            if (!secondary.Select())
            {
                return;
            }
            var secondaryAxisX = secondary.GetCoordinateSystem().AxisX;
            var columnAxisX = Column.GetCoordinateSystem().AxisX;

            var secondaryAtangleBtoColumnAxy = -1 * Vector.Cross(secondaryAxisX, columnAxisX);
            Column.Select();
            var secondarySolid = secondary.GetSolid();

            var maximumSecL = secondarySolid.MaximumPoint.Z;
            var newOrigin = new Point(Column.StartPoint.X, Column.StartPoint.Y, maximumSecL);

            var cs = new CoordinateSystem(newOrigin, secondaryAxisX, secondaryAtangleBtoColumnAxy);

            WorkPlaneHandler.SetCurrentTransformationPlane(new TransformationPlane(cs));

            if (Utilities.Direction(secondary) < 0)
            {
                cs = new CoordinateSystem(new Point(0, 0, 0), new Vector(-1, 0, 0), new Vector(0, -1, 0));
                WorkPlaneHandler.SetCurrentTransformationPlane(new TransformationPlane(cs));
            }
            JointTransformationPlane = WorkPlaneHandler.GetCurrentTransformationPlane();
        }

        /// <summary>
        /// The first beam is the reference at angle 0. For example, angles 0, 1.5 and 0.7 give the
        /// order first, third, second.
        /// </summary>
        private void SortSecondariesCcw()
        {
            if (Beams == null || Beams.Count <= 1)
            {
                return;
            }

            var planeAngles = new List<double>();
            var i = 0;

            foreach (var sec in Beams)
            {
                if (i > 0)
                {
                    sec.Select();
                    planeAngles.Add(Utilities.GetPlanAngle(sec));
                }
                else
                {
                    planeAngles.Add(0.0);
                }
                i += 1;
            }

            var zipped = planeAngles.Zip(Beams, Tuple.Create);
            // OrderBy buffers the whole zipped sequence before yielding anything, so the writes
            // into Beams below do not disturb enumeration. Equal angles keep their input order.
            var sorted = zipped.OrderBy(arg => arg.Item1);

            i = 0;
            foreach (var tuple in sorted)
            {
                Beams[i] = tuple.Item2;
                i++;
            }
        }
    }
}
