/*
 * Wraps a Tekla beam built from a plate-like profile: the caller sets StartPoint and EndPoint,
 * then Insert creates the beam, records it as Part and applies the position, profile, attributes
 * and label from PartAttributes.
 */
using System;
using System.Globalization;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.India.Common.Localization;
using Tekla.Structures.Model.UI;
using Point = Tekla.Structures.Geometry3d.Point;



namespace Tekla.Structures.India.Common.Modelling
{
    /// <summary>
    /// Base class for Beam modelling
    /// </summary>
    public class BeamPlateBase : PlateBase, IBeam
    {
        /**********PROPERTIES*******/
        public string ProfileString { get; set; }
        public double Width { get; set; }

        /// <summary>
        /// Takes the profile as given, and Width and Thickness stay zero, so they carry no size
        /// information for this instance.
        /// </summary>
        public BeamPlateBase(PartAttributes partAttributes, string profileString)
            : base(0.0, partAttributes)
        {
            ProfileString = profileString;
            Width = 0.0;
            Thickness = 0.0;            
        }

        /// <summary>
        /// Builds the profile from its parts in Tekla number format, e.g. prefix "PL", thk 10 and
        /// wid 200 give "PL10*200".
        /// </summary>
        public BeamPlateBase(PartAttributes partAttributes, string prefix, double thk, double wid) : base(thk, partAttributes)
        {
            Thickness = thk;
            Width = wid;
            NumberFormatInfo nf = Units.GetTsNumberFormatInfo();
            ProfileString = prefix + Thickness.ToString(nf) + "*" + Width.ToString(nf);
        }

        /// <summary>
        /// Uses ProfileString rather than the "PLT" plus thickness profile that
        /// PlateBase.SetAttributes would write.
        /// </summary>
        public override void SetAttributes()
        {
            Part.Profile.ProfileString = ProfileString;
            PartAttributes.AssignPartAttributes(Part);
        }
        

        #region IBeam Members

        /// <summary>
        /// Part is assigned before the model insert, so later SetAttributes or SetTag calls act on
        /// this beam, and the return value is whatever Beam.Insert reports.
        /// </summary>
        public bool Insert()
        {
            var beam = new Beam(StartPoint, EndPoint);
            this.Part = beam;
            beam.Position = this.PartAttributes.Position;
            beam.Profile.ProfileString = ProfileString;
            PartAttributes.AssignPartAttributes(beam);
            beam.SetLabel(PartAttributes.Label);
            return beam.Insert();
        }

        /// <summary>
        /// /Not Implemented
        /// </summary>
        /// <param name="label"></param>
        public void SetLabel(string label)
        {
            throw new NotImplementedException();
        }

        public Point StartPoint
        {
            get;
            set;
        }

        public Point EndPoint
        {
            get;
            set;
        }

        #endregion
    }
}
