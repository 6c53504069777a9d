/*
 * Wraps a Tekla contour plate: the caller fills Contour, then Insert builds the plate from it,
 * stores it as Part and applies the position, profile, attributes and label held in
 * PartAttributes.
 */
using System;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.India.Common.Localization;
using Tekla.Structures.Model.UI;
using Point = Tekla.Structures.Geometry3d.Point;

// ReSharper disable once CheckNamespace
namespace Tekla.Structures.India.Common.Modelling
{
    /// <summary>
    /// Base class for end plate modelling
    /// </summary>
    public class ContourPlateBase : PlateBase, IContourPlate
    {
        /**********PROPERTIES*******/
        public string ProfileString { get; set; }
        public Contour Contour { get; set; }

        /// <summary>
        /// Uses the given profile unchanged and leaves Thickness at zero.
        /// </summary>
        public ContourPlateBase(PartAttributes partAttributes, string profileString)
            : base(0.0, partAttributes)
        {
            ProfileString = profileString;
            Thickness = 0.0;
        }

        /// <summary>
        /// Appends the thickness in Tekla number format to the prefix, e.g. "PL" and 12 give
        /// "PL12".
        /// </summary>
        public ContourPlateBase(PartAttributes partAttributes, string prefix, double thk) : base(thk, partAttributes)
        {
            Thickness = thk;
            ProfileString = prefix + Thickness.ToString(Units.GetTsNumberFormatInfo());
        }

        /// <summary>
        /// Overrides the plate default so that the stored ProfileString, not "PLT" plus thickness,
        /// is written to Part.
        /// </summary>
        public override void SetAttributes()
        {
            Part.Profile.ProfileString = ProfileString;
            PartAttributes.AssignPartAttributes(Part);
        }

        #region IContourPlate Members

        /// <summary>
        /// Contour must be set first, since it is copied onto the new plate; Part is set before
        /// insertion, and the result is that of ContourPlate.Insert.
        /// </summary>
        public bool Insert()
        {
            ContourPlate cp = new ContourPlate();
            cp.Contour = this.Contour;
            this.Part = cp;
            cp.Position = this.PartAttributes.Position;
            cp.Profile.ProfileString = ProfileString;
            PartAttributes.AssignPartAttributes(cp);
            cp.SetLabel(PartAttributes.Label);
            return cp.Insert();
        }

        /// <summary>
        /// Not Implemented
        /// </summary>
        /// <param name="label"></param>
        public void SetLabel(string label)
        {
            throw new NotImplementedException();
        }

        #endregion

        /// <summary>
        /// Not Implemented
        /// </summary>
        /// <returns></returns>
        public Contour GetPlateContour()
        {
            throw new NotImplementedException();
        }
    }
}
