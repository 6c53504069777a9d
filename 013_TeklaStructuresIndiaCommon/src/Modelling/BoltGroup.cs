using System;
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.India.Common.Localization;
using Tekla.Structures.Model.UI;
using Point = Tekla.Structures.Geometry3d.Point;
using BoltTypeEnum = Tekla.Structures.Model.BoltGroup.BoltTypeEnum;
using BoltThreadInMaterialEnum = Tekla.Structures.Model.BoltGroup.BoltThreadInMaterialEnum;

// ReSharper disable once CheckNamespace
namespace Tekla.Structures.India.Common.Modelling
{
    /// <summary>
    /// Base class for BoltGroups
    /// </summary>
    public abstract class BoltGroup
    {


        /// <summary>
        ///  Gets and sets Part to be bolted
        /// </summary>
        public Part PartToBeBolted { get; set; }
        /// <summary>
        ///  Gets and sets Part to bolt to
        /// </summary>
        public Part PartToBoltTo { get; set; }
        /// <summary>
        ///  Gets and sets Other Parts to bolt
        /// </summary>
        public List<Part> OtherPartsToBolt { get; set; }
        /// <summary>
        ///  Gets and sets First position on work plane
        /// </summary>
        public Point FirstPosition { get; set; }
        /// <summary>
        ///  Gets and sets Second position on work plane
        /// </summary>
        public Point SecondPosition { get; set; }
        /// <summary>
        ///  Gets and sets Bolt Size
        /// </summary>
        public double BoltSize { get; set; }
        /// <summary>
        ///  Gets and sets Tolerance
        /// </summary>
        public double Tolerance { get; set; }
        /// <summary>
        ///  Gets and sets Bolt Standard
        /// </summary>
        public string BoltStandard { get; set; }
        /// <summary>
        ///  Gets and sets Bolt Type
        /// </summary>
        public BoltTypeEnum BoltType { get; set; }
        /// <summary>
        ///  Gets and sets Cut Length
        /// </summary>
        ///<value>cutlength</value>
        public double CutLength { get; set; }
        /// <summary>
        ///  Gets and sets Length
        /// </summary>
        public double Length { get; set; }
        /// <summary>
        ///  Gets and sets Extra length
        /// </summary>
        public double ExtraLength { get; set; }
        /// <summary>
        ///  Gets and sets Thread in material of Bolt
        /// </summary>
        public BoltThreadInMaterialEnum ThreadInMaterial { get; set; }
        /// <summary>
        ///  Gets and sets Position in Depth on work plane
        /// </summary>
        public Position.DepthEnum DepthEnum { get; set; }
        /// <summary>
        ///  Gets and sets Position in Plane on work plane
        /// </summary>
        public Position.PlaneEnum PlaneEnum { get; set; }
        /// <summary>
        ///  Gets and sets Position in Rotation on work plane
        /// </summary>
        public Position.RotationEnum RotationEnum { get; set; }
        /// <summary>
        ///  Gets and sets Insert Bolt
        /// </summary>
        public bool Bolt { get; set; }
        /// <summary>
        ///  Gets and sets Insert First Washer
        /// </summary>
        public bool Washer1 { get; set; }
        /// <summary>
        ///  Gets and sets Insert Second Washer
        /// </summary>
        public bool Washer2 { get; set; }
        /// <summary>
        ///  Gets and sets Insert Third Washer
        /// </summary>
        public bool Washer3 { get; set; }
        /// <summary>
        ///  Gets and sets Insert First Nut
        /// </summary>
        public bool Nut1 { get; set; }
        /// <summary>
        ///  Gets and sets Insert Second Nut
        /// </summary>
        public bool Nut2 { get; set; }
        /// <summary>
        ///  Gets and sets Insert First Hole
        /// </summary>
        public bool Hole1 { get; set; }
        /// <summary>
        ///  Gets and sets Insert Second Hole
        /// </summary>
        public bool Hole2 { get; set; }
        /// <summary>
        ///  Gets and sets Insert Third Hole
        /// </summary>
        public bool Hole3 { get; set; }
        /// <summary>
        ///  Gets and sets Insert Fourth Hole
        /// </summary>
        public bool Hole4 { get; set; }
        /// <summary>
        ///  Gets and sets Insert Fifth Hole
        /// </summary>
        public bool Hole5 { get; set; }



        /// <summary>
        /// Default constructor
        /// </summary>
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
        // ReSharper disable once RedundantBaseQualifier
        protected BoltGroup(Part partToBeBolted, Part partToBoltTo, Point firstPosition, Point secondPosition,
                           double boltSize, bool bolt = true, double tolerance = 0.0, double cutLength = 0.0,
                           double extralength = 0.0, string boltStandard = "8.8XOX", BoltTypeEnum boltType = BoltTypeEnum.BOLT_TYPE_WORKSHOP,
                           BoltThreadInMaterialEnum threadInMaterial = BoltThreadInMaterialEnum.BOLT_THREAD_IN_MATERIAL_YES, Position.DepthEnum depthEnum = Position.DepthEnum.MIDDLE, Position.PlaneEnum planeEnum=Position.PlaneEnum.MIDDLE, Position.RotationEnum rotationEnum=Position.RotationEnum.FRONT,
                           bool washer1 = true, bool washer2 = true, bool washer3 = true, bool nut1 = true, bool nut2 = true, bool hole1 = true, bool hole2 = true, bool hole3 = true, bool hole4 = true, bool hole5 = true)
        {
            // OtherPartsToBolt starts as an empty list, so callers can add to it without a null
            // check. Every washer, nut, hole and bolt flag defaults to true. Length is set by no
            // constructor and stays 0 unless assigned.
            this.PartToBeBolted = partToBeBolted;
            this.PartToBoltTo = partToBoltTo;
            this.OtherPartsToBolt = new List<Part>();
            this.FirstPosition = firstPosition;
            this.SecondPosition = secondPosition;
            this.BoltSize = boltSize;
            this.Tolerance = tolerance;
            this.BoltStandard = boltStandard;
            this.BoltType = boltType;
            this.CutLength = cutLength;
            this.ExtraLength = extralength;
            this.ThreadInMaterial = threadInMaterial;
            this.DepthEnum = depthEnum;
            this.PlaneEnum = planeEnum;
            this.RotationEnum = rotationEnum;
            this.Bolt = bolt;
            this.Washer1 = washer1;
            this.Washer2 = washer2;
            this.Washer3 = washer3;
            this.Nut1 = nut1;
            this.Nut2 = nut2;
            this.Hole1 = hole1;
            this.Hole2 = hole2;
            this.Hole3 = hole3;
            this.Hole4 = hole4;
            this.Hole5 = hole5;
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="partToBeBolted"></param>
        /// <param name="partToBoltTo"></param>
        /// <param name="otherPartsToBolt"></param>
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
        protected BoltGroup(Part partToBeBolted, Part partToBoltTo, List<Part> otherPartsToBolt,
                            Point firstPosition, Point secondPosition, double boltSize,
                            bool bolt = true, double tolerance = 0.0, double cutLength = 0.0,
                            double extralength = 0.0, string boltStandard = "8.8XOX", BoltTypeEnum boltType = BoltTypeEnum.BOLT_TYPE_WORKSHOP,
                            BoltThreadInMaterialEnum threadInMaterial = BoltThreadInMaterialEnum.BOLT_THREAD_IN_MATERIAL_YES, Position.DepthEnum depthEnum = Position.DepthEnum.MIDDLE, Position.PlaneEnum planeEnum =Position.PlaneEnum.MIDDLE, Position.RotationEnum rotationEnum=Position.RotationEnum.FRONT,
                            bool washer1 = true, bool washer2 = true, bool washer3 = true, bool nut1 = true, bool nut2 = true, bool hole1 = true, bool hole2 = true, bool hole3 = true, bool hole4 = true, bool hole5 = true)
        {
            this.PartToBeBolted = partToBeBolted;
            this.PartToBoltTo = partToBoltTo;
            // Keeps the caller's list itself, so later changes to that list show here. A null
            // argument is stored as null.
            this.OtherPartsToBolt = otherPartsToBolt;
            this.FirstPosition = firstPosition;
            this.SecondPosition = secondPosition;
            this.BoltSize = boltSize;
            this.Tolerance = tolerance;
            this.BoltStandard = boltStandard;
            this.BoltType = boltType;
            this.CutLength = cutLength;
            this.ExtraLength = extralength;
            this.ThreadInMaterial = threadInMaterial;
            this.DepthEnum = depthEnum;
            this.PlaneEnum = planeEnum;
            this.RotationEnum = rotationEnum;
            this.Bolt = bolt;
            this.Washer1 = washer1;
            this.Washer2 = washer2;
            this.Washer3 = washer3;
            this.Nut1 = nut1;
            this.Nut2 = nut2;
            this.Hole1 = hole1;
            this.Hole2 = hole2;
            this.Hole3 = hole3;
            this.Hole4 = hole4;
            this.Hole5 = hole5;
        }

        /// <summary>
        /// Default constructor
        /// </summary>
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
        protected BoltGroup(Part partToBeBolted, Part partToBoltTo, List<Part> otherPartsToBolt,
                    Point firstPosition, Point secondPosition, double boltSize,double tolerance = 0.0, double cutLength = 0.0,
                    double extralength = 0.0, string boltStandard = "8.8XOX", BoltTypeEnum boltType = BoltTypeEnum.BOLT_TYPE_WORKSHOP,
                    BoltThreadInMaterialEnum threadInMaterial = BoltThreadInMaterialEnum.BOLT_THREAD_IN_MATERIAL_YES, 
                    Position.DepthEnum depthEnum = Position.DepthEnum.MIDDLE, Position.PlaneEnum planeEnum =Position.PlaneEnum.MIDDLE, Position.RotationEnum rotationEnum=Position.RotationEnum.FRONT,string boltModificationString="",
                     bool hole1 = true, bool hole2 = true, bool hole3 = true, bool hole4 = true, bool hole5 = true)
        {
            // Bolt, Washer1 to Washer3, Nut1 and Nut2 are not set from parameters here. They come
            // only from the modification string.
            this.PartToBeBolted = partToBeBolted;
            this.PartToBoltTo = partToBoltTo;
            this.OtherPartsToBolt = otherPartsToBolt;
            this.FirstPosition = firstPosition;
            this.SecondPosition = secondPosition;
            this.BoltSize = boltSize;
            this.Tolerance = tolerance;
            this.BoltStandard = boltStandard;
            this.BoltType = boltType;
            this.CutLength = cutLength;
            this.ExtraLength = extralength;
            this.ThreadInMaterial = threadInMaterial;
            this.DepthEnum = depthEnum;
            this.PlaneEnum = planeEnum;
            this.RotationEnum = rotationEnum;
            this.Hole1 = hole1;
            this.Hole2 = hole2;
            this.Hole3 = hole3;
            this.Hole4 = hole4;
            this.Hole5 = hole5;

            // With a null or empty string these flags keep their default of false, so no bolt,
            // washer or nut is requested.
            ReadFromBoltModificationString(boltModificationString);
        }
        

        // bolt modification string structure:

        // 1st character: Plate washer 
        // 2nd character: two characters: space.   
        // 3rd character: Down washer

        // 4th character: two characters: space.   
        // 5th character: Up washer

        // 6th character: two characters: space.   
        // 7th character: Down nut

        // 8th character: two characters: space.   
        // 9th character: Up nut

        // 10th character: two characters: space.   
        // 11th character: Bolt (if a bolt is included in the connection)

        private bool ReadFromBoltModificationString(string boltModificationString)
        {
            // Null and empty strings are rejected before indexing. The return value is not used by
            // the constructor.
            if (boltModificationString == null) return false;
            if (boltModificationString == string.Empty) return false;

            // Only the even positions 0 to 10 are read, so the string needs at least 11 characters
            // or indexing throws. Odd positions are separators and are not checked.
            char[] str = boltModificationString.ToCharArray();

            // Only the character '1' turns a flag on, and any other character turns it off. For
            // example, "1 0 1 1 1 1" gives Washer1 true, Washer2 false, and Washer3, Nut1, Nut2
            // and Bolt true.
            if (str[0] == '1')
            {
                Washer1 = true;
            }
            else
            {
                Washer1 = false;
            }

            if (str[2] == '1')
            {
                Washer2 = true;
            }
            else
            {
                Washer2 = false;
            }

            if (str[4] == '1')
            {
                Washer3 = true;
            }
            else
            {
                Washer3 = false;
            }

            if (str[6] == '1')
            {
                Nut1 = true;
            }
            else
            {
                Nut1 = false;
            }

            if (str[8] == '1')
            {
                Nut2 = true;
            }
            else
            {
                Nut2 = false;
            }

            if (str[10] == '1')
            {
                Bolt = true;
            }
            else
            {
                Bolt = false;
            }

            // Returns true once all six flags have been assigned from the string.
            return true;
        }
       
    }
}
