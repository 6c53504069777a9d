#region Usings

using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.India.Common.Localization;
using Tekla.Structures.Model.UI;
using Point = Tekla.Structures.Geometry3d.Point;

#endregion

namespace Tekla.Structures.India.Common.Modelling
{
    /// <summary>
    /// Plate parts whose profile is derived from a thickness rather than taken from a profile
    /// string.
    /// </summary>
    public abstract class PlateBase : PartBase
    {
        /// <summary>
        /// Prefix joined with the thickness to form the plate profile.
        /// </summary>
        public const string PlatePrefixString = "PLT";
        /// <summary>
        /// Gets thickness of plate
        /// </summary>
        public double Thickness { get; protected set; }

        /// <summary>
        /// Default constructor
        /// </summary>
        protected PlateBase()
        {
            
        }

        /// <summary>
        /// Constructor for pl/ wall panel with thickness
        /// </summary>
        /// <param name="thk">Thickness of plate</param>
        /// <param name="partAttr">Updated part Attributes</param>
        protected PlateBase(double thk, PartAttributes partAttr)
            : base(partAttr)
        {
            // Thickness drives the profile name in SetAttributes.
            this.Thickness = thk;
        }


        /// <summary>
        /// Assigns part attributes to part
        /// In addition sets the profile
        /// </summary>
        public override void SetAttributes()
        {
            // Ignores PartBase.ProfileString. With the Tekla number format, a thickness of 12
            // gives "PLT12". Part must already be set.
            this.Part.Profile.ProfileString = PlatePrefixString + this.Thickness.ToString(Units.GetTsNumberFormatInfo());
            this.PartAttributes.AssignPartAttributes(this.Part);
        }
    }
}
