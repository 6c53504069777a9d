namespace NeutralFileIO.Data
{

    /// <summary>
    /// Common elements for those items which can be extruded (which means
    /// they have a cross-sectional profile).
    /// </summary>
    public abstract class MemberExtrusion : MemberBase
    {
        protected MemberExtrusion(MemberBase.MemberTypes mt) : base(mt)
        {
            Flipped = false;
        }

        /// <summary>
        /// No checks beyond the base type yet, so an extrusion is valid whenever MemberBase says it
        /// is.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                if (!base.IsValid)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the member has been flipped about its local X-axis.
        /// </summary>
        public bool Flipped {get; set;}

        public double SectionRotation {get; set;}

        public double SectionOffsetX { get; set; }

        public double SectionOffsetY { get; set; }
    }

}
