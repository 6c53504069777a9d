using System;
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Model.Operations;
using Tekla.Structures.Model.UI;
using Point = Tekla.Structures.Geometry3d.Point;
using BoltTypeEnum = Tekla.Structures.Model.BoltGroup.BoltTypeEnum;
using BoltThreadInMaterialEnum = Tekla.Structures.Model.BoltGroup.BoltThreadInMaterialEnum;

namespace Tekla.Structures.India.Common.Modelling
{
    /// <summary>
    /// Bolt list class
    /// </summary>
    public class BoltXY : BoltGroup, IModelObject
    {
        /// <summary>
        /// X offsets of the bolts, paired by index with YList.
        /// </summary>
        private List<double> XList { get; set; }

        /// <summary>
        /// Y offsets of the bolts. This list must have at least as many entries as XList.
        /// </summary>
        private List<double> YList { get; set; }

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="xList"></param>
        /// <param name="yList"></param>
        /// <param name="partToBeBolted"></param>
        /// <param name="partToBoltTo"></param>
        /// <param name="firstPosition"></param>
        /// <param name="secondPosition"></param>
        /// <param name="boltSize"></param>
        /// <param name="bolt"></param>
        /// <param name="tolerance"></param>
        /// <param name="cutLength"></param>
        /// <param name="extralength"></param>
        /// <param name="boltStandard"></param>
        /// <param name="boltType"></param>
        /// <param name="threadInMaterial"></param>
        /// <param name="depthEnum"></param>
        /// <param name="planeEnum"></param>
        /// <param name="rotationEnum"></param>
        /// <param name="washer1"></param>
        /// <param name="washer2"></param>
        /// <param name="washer3"></param>
        /// <param name="nut1"></param>
        /// <param name="nut2"></param>
        /// <param name="hole1"></param>
        /// <param name="hole2"></param>
        /// <param name="hole3"></param>
        /// <param name="hole4"></param>
        /// <param name="hole5"></param>
        public BoltXY(List<double> xList, List<double> yList,
                      Part partToBeBolted, Part partToBoltTo,
                      Point firstPosition, Point secondPosition, double boltSize,
                      bool bolt = true, double tolerance = 0.0, double cutLength = 0.0, double extralength = 0.0, string boltStandard = "7968",
                      BoltTypeEnum boltType = BoltTypeEnum.BOLT_TYPE_WORKSHOP, BoltThreadInMaterialEnum threadInMaterial = BoltThreadInMaterialEnum.BOLT_THREAD_IN_MATERIAL_YES, Position.DepthEnum depthEnum = Position.DepthEnum.MIDDLE, Position.PlaneEnum planeEnum=Position.PlaneEnum.MIDDLE, Position.RotationEnum rotationEnum=Position.RotationEnum.FRONT,
                      bool washer1 = true, bool washer2 = true, bool washer3 = true, bool nut1 = true, bool nut2 = true, bool hole1 = true, bool hole2 = true, bool hole3 = true, bool hole4 = true, bool hole5 = true)
            : base(partToBeBolted, partToBoltTo, firstPosition, secondPosition, boltSize, bolt, tolerance, cutLength,
                extralength, boltStandard, boltType, threadInMaterial, depthEnum, planeEnum, rotationEnum, washer1, washer2, washer3, nut1, nut2, hole1, hole2, hole3, hole4, hole5)
        {
            // Both lists are stored as given, not copied, so changes made before Insert affect the
            // inserted bolts.
            this.XList = xList;
            this.YList = yList;
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="xList"></param>
        /// <param name="yList"></param>
        /// <param name="partToBeBolted"></param>
        /// <param name="partToBoltTo"></param>
        /// <param name="otherPartsToBolt"></param>
        /// <param name="firstPosition"></param>
        /// <param name="secondPosition"></param>
        /// <param name="boltSize"></param>
        /// <param name="tolerance"></param>
        /// <param name="cutLength"></param>
        /// <param name="extralength"></param>
        /// <param name="boltStandard"></param>
        /// <param name="boltType"></param>
        /// <param name="threadInMaterial"></param>
        /// <param name="depthEnum"></param>
        /// <param name="planeEnum"></param>
        /// <param name="rotationEnum"></param>
        /// <param name="boltModificationString"></param>
        /// <param name="hole1"></param>
        /// <param name="hole2"></param>
        /// <param name="hole3"></param>
        /// <param name="hole4"></param>
        /// <param name="hole5"></param>
        public BoltXY(List<double> xList, List<double> yList,
                      Part partToBeBolted, Part partToBoltTo, List<Part> otherPartsToBolt,
                      Point firstPosition, Point secondPosition, double boltSize,string boltModificationString,
                      double tolerance = 0.0, double cutLength = 0.0, double extralength = 0.0, string boltStandard = "7968",
                      BoltTypeEnum boltType = BoltTypeEnum.BOLT_TYPE_WORKSHOP, BoltThreadInMaterialEnum threadInMaterial = BoltThreadInMaterialEnum.BOLT_THREAD_IN_MATERIAL_YES, Position.DepthEnum depthEnum = Position.DepthEnum.MIDDLE, Position.PlaneEnum planeEnum=Position.PlaneEnum.MIDDLE, Position.RotationEnum rotationEnum=Position.RotationEnum.FRONT,
                     bool hole1 = true, bool hole2 = true, bool hole3 = true, bool hole4 = true, bool hole5 = true)
            : base(partToBeBolted, partToBoltTo, otherPartsToBolt, firstPosition, secondPosition, boltSize,
                tolerance, cutLength, extralength, boltStandard, boltType, threadInMaterial, depthEnum, planeEnum, rotationEnum,boltModificationString, hole1, hole2, hole3, hole4, hole5)
        {
            // The flags for bolt, washers and nuts come from boltModificationString through the
            // base constructor.
            this.XList = xList;
            this.YList = yList;
        }

        /// <summary>
        ///  Constructor To Insert one bolt
        /// </summary>
        /// <param name="singleBoltPoint"></param>
        /// <param name="partToBeBolted"></param>
        /// <param name="partToBoltTo"></param>
        /// <param name="firstPosition"></param>
        /// <param name="secondPosition"></param>
        /// <param name="boltSize"></param>
        /// <param name="bolt"></param>
        /// <param name="tolerance"></param>
        /// <param name="cutLength"></param>
        /// <param name="extralength"></param>
        /// <param name="boltStandard"></param>
        /// <param name="boltType"></param>
        /// <param name="threadInMaterial"></param>
        /// <param name="depthEnum"></param>
        /// <param name="planeEnum"></param>
        /// <param name="rotationEnum"></param>
        /// <param name="washer1"></param>
        /// <param name="washer2"></param>
        /// <param name="washer3"></param>
        /// <param name="nut1"></param>
        /// <param name="nut2"></param>
        /// <param name="hole1"></param>
        /// <param name="hole2"></param>
        /// <param name="hole3"></param>
        /// <param name="hole4"></param>
        /// <param name="hole5"></param>
        public BoltXY(Point singleBoltPoint,
                      Part partToBeBolted, Part partToBoltTo,
                      Point firstPosition, Point secondPosition,
                      double boltSize, bool bolt = true, double tolerance = 0.0, double cutLength = 0.0, double extralength = 0.0, string boltStandard = "7968",
                      BoltTypeEnum boltType = BoltTypeEnum.BOLT_TYPE_WORKSHOP, BoltThreadInMaterialEnum threadInMaterial = BoltThreadInMaterialEnum.BOLT_THREAD_IN_MATERIAL_YES, Position.DepthEnum depthEnum = Position.DepthEnum.MIDDLE, Position.PlaneEnum planeEnum=Position.PlaneEnum.MIDDLE, Position.RotationEnum rotationEnum=Position.RotationEnum.FRONT,
                      bool washer1 = true, bool washer2 = true, bool washer3 = true, bool nut1 = true, bool nut2 = true, bool hole1 = true, bool hole2 = true, bool hole3 = true, bool hole4 = true, bool hole5 = true)
            : base(partToBeBolted, partToBoltTo, firstPosition, secondPosition, boltSize, bolt, tolerance, cutLength,
                extralength, boltStandard, boltType, threadInMaterial, depthEnum, planeEnum, rotationEnum,
                washer1, washer2, washer3, nut1, nut2, hole1, hole2, hole3, hole4, hole5)
        {
            // Only X and Y of the point are used, and its Z is ignored.
            this.XList = new List<double> { singleBoltPoint.X };
            this.YList = new List<double> { singleBoltPoint.Y };
        }

        /// <summary>
        /// Constructor To Insert single bolt at a specific x distance
        /// </summary>
        /// <param name="xDist"></param>
        /// <param name="partToBeBolted"></param>
        /// <param name="partToBoltTo"></param>
        /// <param name="firstPosition"></param>
        /// <param name="secondPosition"></param>
        /// <param name="boltSize"></param>
        /// <param name="tolerance"></param>
        /// <param name="cutLength"></param>
        /// <param name="extralength"></param>
        /// <param name="boltStandard"></param>
        /// <param name="boltType"></param>
        /// <param name="threadInMaterial"></param>
        /// <param name="depthEnum"></param>
        /// <param name="planeEnum"></param>
        /// <param name="rotationEnum"></param>
        public BoltXY(double xDist,
                      Part partToBeBolted, Part partToBoltTo,
                      Point firstPosition, Point secondPosition,
                      double boltSize, double tolerance = 0.0, double cutLength = 0.0, double extralength = 0.0, string boltStandard = "8.8XOX",
                      BoltTypeEnum boltType = BoltTypeEnum.BOLT_TYPE_WORKSHOP, BoltThreadInMaterialEnum threadInMaterial = BoltThreadInMaterialEnum.BOLT_THREAD_IN_MATERIAL_YES, Position.DepthEnum depthEnum = Position.DepthEnum.MIDDLE, Position.PlaneEnum planeEnum=Position.PlaneEnum.MIDDLE, Position.RotationEnum rotationEnum=Position.RotationEnum.FRONT)
            : base(partToBeBolted, partToBoltTo, firstPosition, secondPosition, boltSize, false, tolerance, cutLength,
                extralength, boltStandard, boltType, threadInMaterial, depthEnum, planeEnum, rotationEnum,
                false, false, false, false, false, false, false, false, false, false)
        {
            // A single bolt at xDist with a Y offset of 0. The base call passes false for the bolt
            // and for every washer, nut and hole flag.
            this.XList = new List<double> { xDist };
            this.YList = new List<double> { 0.0 };
        }


        #region IModelObject Members

        /// <summary>
        /// Inserts the Bolt
        /// </summary>
        /// <returns></returns>
        /// 
        public bool Insert()
        {

            // Both parts are required. This returns false without showing the error prompt.
            if (this.PartToBeBolted == null || this.PartToBoltTo == null)
                return false;
            // A new model object is built on every call, so calling Insert twice adds two bolt
            // groups.
            BoltXYList boltXyList = new BoltXYList();
            boltXyList.PartToBeBolted = this.PartToBeBolted;
            boltXyList.PartToBoltTo = this.PartToBoltTo;
            boltXyList.FirstPosition = this.FirstPosition;
            boltXyList.SecondPosition = this.SecondPosition;
            boltXyList.BoltSize = this.BoltSize;
            boltXyList.Tolerance = this.Tolerance;
            boltXyList.BoltStandard = this.BoltStandard;
            boltXyList.BoltType = this.BoltType;
            boltXyList.CutLength = this.CutLength;
            // Length is copied even though no constructor sets it, so it is 0 unless assigned
            // beforehand.
            boltXyList.Length = this.Length;
            boltXyList.ExtraLength = this.ExtraLength;
            boltXyList.ThreadInMaterial = this.ThreadInMaterial;
            boltXyList.Position.Depth = this.DepthEnum;
            boltXyList.Position.Plane = this.PlaneEnum;
            boltXyList.Position.Rotation = this.RotationEnum;
            boltXyList.Bolt = this.Bolt;
            boltXyList.Washer1 = this.Washer1;
            boltXyList.Washer2 = this.Washer2;
            boltXyList.Washer3 = this.Washer3;
            boltXyList.Nut1 = this.Nut1;
            boltXyList.Nut2 = this.Nut2;
            boltXyList.Hole1 = this.Hole1;
            boltXyList.Hole2 = this.Hole2;
            boltXyList.Hole3 = this.Hole3;
            boltXyList.Hole4 = this.Hole4;
            boltXyList.Hole5 = this.Hole5;


            // Coordinates must be added before insertion. Null lists end here with the error
            // prompt.
            if (!this.SetXyDistance(ref boltXyList))
            {
                this.CallBoltError();
                return false;
            }

            // Both failure paths show the same prompt, so the message does not tell which step
            // failed.
            if (!boltXyList.Insert())
            {
                this.CallBoltError();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Not Implemented
        /// </summary>
        /// <param name="label"></param>
        public void SetLabel(string label)
        {
            throw new System.NotImplementedException();

        }
        #endregion

        /// <summary>
        /// Sets Bolt Distance to Bolt List
        /// </summary>
        /// <param name="boltXyList"></param>
        /// <returns></returns>
        private bool SetXyDistance(ref BoltXYList boltXyList)
        {
            // Null lists fail. Empty lists pass and add no distances.
            if (this.XList == null || this.YList == null)
            {
                return false;
            }

            // XList sets the count. Extra YList entries are ignored, and a shorter YList throws.
            for (int i = 0; i < this.XList.Count; i++)
            {
                boltXyList.AddBoltDistX(this.XList[i]);
                boltXyList.AddBoltDistY(this.YList[i]);
            }
            return true;
        }

        private void CallBoltError()
        {
            // Fixed English text shown as the Tekla Structures prompt; it does not go through
            // LocalizationTools.
            Operation.DisplayPrompt("BoltXYList Insert failed!");
        }
    }
}
