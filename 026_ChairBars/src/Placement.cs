namespace ChairBars
{
    /// <summary>
    /// Contains Placement data for ChairBar used to avoid overlapping
    /// </summary>
    public class Placement
    {
        /// <summary>
        /// ChairBar block
        /// </summary>
        public ChairBar Block;
        /// <summary>
        /// To create a new block or not
        /// </summary>
        public bool IsCreate;
        /// <summary>
        /// is XDirShift on
        /// </summary>
        public bool IsXDirShift;
        /// <summary>
        /// is YDirShift on
        /// </summary>
        public bool IsYDirShift;
        /// <summary>
        /// is processed on the side of X Axis
        /// </summary>
        public bool IsOnSideX;
        /// <summary>
        /// is processed on the side of Y Axis
        /// </summary>
        public bool IsOnSideY;
        /// <summary>
        /// Opening Number 0, 1, 2, or 3
        /// </summary>
        public int OpeningNo;
        /// <summary>
        /// XShifing done or not
        /// </summary>
        public bool XShiftDone;
        /// <summary>
        /// YShifting done or not
        /// </summary>
        public bool YShiftDone;
        /// <summary>
        /// shifted Distance
        /// </summary>
        public double Distance;
    }
}
