using System;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Geometry3d;

namespace NeutralFileIO.Data
{
    /// <summary>
    /// Base class for members.
    /// </summary>
    public abstract class MemberBase
    {
        /// <summary>
        /// Packed alignment: the units digit holds the Halign value and the tens digit the Valign
        /// value, so 0 means both Undefined.
        /// </summary>
        private int alignmentXy = 0;
        private readonly MemberBase.MemberTypes memberType;
        private readonly Dictionary<string, string> userAttributes;
        private List<MemberOperationsBase> memberOperations = null;

        /// <summary>
        /// Every new member gets a fresh uppercase GUID string and grade S275; MemberId stays 0
        /// until set, which LinearMember.IsValid rejects.
        /// </summary>
        protected MemberBase(MemberBase.MemberTypes mt)
        {
            // Apply the default value.
            MemberId = 0;
            MemberUuid = Guid.NewGuid().ToString().ToUpper(); ;
            MemberGrade = "S275";
            MemberSize = string.Empty;
            Code3Dp = "00000";
            WestokMacroName = string.Empty;
            memberType = mt;
            TsPart = null;
            userAttributes = new Dictionary<string, string>();
        }

        public enum MemberTypes
        {
            Linear,
            PolyMember,
            Panel,
            Wall
        }

        /// <summary>
        /// Gets or sets a value indicating whether the property HorizontalAlignment is the constant value Left, a value indicating whether 
        /// it is the constant value Middle, or a value indicating whether it is the constant value Right.
        /// </summary>
        public enum Halign
        {
            Undefined,
            Left,
            Middle,
            Right,
            Default
        }

        /// <summary>
        /// Gets or sets a value indicating whether the property VerticalAlignment is the constant value Top, a value indicating whether it is the 
        /// constant value Middle, or a value indicating whether it is the constant value Bottom.
        /// </summary>
        public enum Valign { Undefined, Top, Middle, Bottom, Default }

        /// <summary>
        /// Gets or sets a unique identifier.
        /// </summary>
        public int MemberId { get; set; }

        public string MemberUuid { get; set; }

        /// <summary>
        /// Gets or sets the grade of a member.
        /// </summary>
        public string MemberGrade { get; set; }

        /// <summary>
        /// Gets or sets the size of a member.
        /// </summary>
        public string MemberSize { get; set; }

        /// <summary>
        /// Gets or sets the 3Dp code of a member.
        /// </summary>
        public string Code3Dp { get; set; }

        /// <summary>
        /// The base type places no conditions on validity; derived types add their own checks on
        /// top of this.
        /// </summary>
        public virtual bool IsValid
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets or sets the horizontal alignment of the section profile on the part.
        /// </summary>
        public Halign HorizontalAlignment
        {
            get
            {
                // The value is cast without a range check, so a raw packed value from
                // SetSectionAlignment can yield an undefined enum value.
                int ha = alignmentXy % 10;
                return (Halign)ha;
            }

            set
            {
                Halign ha = value;
                // Keeps the tens digit and replaces the units digit, e.g. 33 set to Left (1)
                // becomes 31.
                alignmentXy = ((alignmentXy / 10) * 10) + (int)ha;
            }
        }

        /// <summary>
        /// Gets or sets the vertical alignment of the section profile on the part.
        /// </summary>
        public Valign VerticalAlignment
        {
            get
            {
                int ha = alignmentXy / 10;
                return (Valign)ha;
            }

            set
            {
                Valign ha = value;
                // Keeps the units digit and replaces the tens digit, e.g. 31 set to Top (1)
                // becomes 11.
                alignmentXy = alignmentXy % 10 + ((int)ha * 10);
            }
        }

        /// <summary>
        /// Gets the member type.
        /// </summary>
        public MemberBase.MemberTypes MemberType
        {
            get { return memberType; }
        }

        /// <summary>
        /// Gets a value indicating whether the member is primarily horizontal.
        /// </summary>
        public virtual bool IsHorizontal
        { 
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether the member is primarily vertical.
        /// </summary>
        public virtual bool IsVertical
        {
            get { return false; }
        }

        /// <summary>
        /// Gets or sets a value indicating the assembly ID.
        /// </summary>
        public int AssemblyId
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the Westok macro name.
        /// </summary>
        public string WestokMacroName
        { 
            get; set; 
        }

        /// <summary>
        /// Gets the collection of user attributes.
        /// </summary>
        public Dictionary<string, string> UserAttributes
        {
            get { return userAttributes; }
        }

        /// <summary>
        /// Gets or sets a Tekla specific part.
        /// </summary>
        public object TsPart
        {
            get; set;
        }

        #region Static Functions

        /// <summary>
        /// Calculates the center point and radius of an arc considering the first three points
        /// in the member points list.
        /// </summary>
        /// <param name="memberPoints">List of points defining the arc.</param>
        /// <param name="centrePoint">Calculated centre point of the arc.</param>
        /// <param name="radius">Calculated radius of the arc.</param>
        public static void GetArcData(List<Point> memberPoints, out Point centrePoint, out double radius)
        {
            // Only the first three points are used; any further points are ignored.
            if (memberPoints.Count < 3)
            {
                throw new ArgumentException("Invalid number of points to calculate arc data");
            }

            MemberBase.GetArcData(memberPoints[0], memberPoints[1], memberPoints[2], out centrePoint, out radius);
        }

        /// <summary>
        /// Calculates the center point and radius of an arc from the specified start point,
        /// end point, and test point which must lie somewhere within the arc (between start
        /// and end).
        /// </summary>
        /// <param name="startPoint">Start point of the arc.</param>
        /// <param name="endPoint">End point of the arc.</param>
        /// <param name="arcPoint">Test point which is within the arc.</param>
        /// <param name="centrePoint">Calculated centre point of the arc.</param>
        /// <param name="radius">Calculated radius of the arc.</param>
        public static void GetArcData(Point startPoint, Point endPoint, Point arcPoint, out Point centrePoint, out double radius)
        {
            // These defaults are what callers get when the bisectors do not meet, so centrePoint
            // must be checked for null.
            radius = 0.0d;
            centrePoint = null;

            Vector lineSegVec = new Vector(endPoint - startPoint);
            Vector tempVec = new Vector(arcPoint - startPoint);

            Vector normalVec = lineSegVec.Cross(tempVec);
            // The cross product of the chord with the plane normal lies in the plane of the three
            // points, at right angles to the chord.
            Vector newEdge = lineSegVec.Cross(normalVec);
            // After the flip, the local Y axis points toward the side of the chord where the arc
            // point lies.
            newEdge *= -1.0d; // Reverse vector to obtain correct results.

            CoordinateSystem startPointCoords = new CoordinateSystem(startPoint, lineSegVec, newEdge);
            Matrix worldToSeg = MatrixFactory.ToCoordinateSystem(startPointCoords);
            Matrix segToWorld = MatrixFactory.FromCoordinateSystem(startPointCoords);
            // In this local system all three points have Z of 0, which is why the midpoints and
            // perpendiculars below drop Z.
            Point segStart = worldToSeg.Transform(startPoint);
            Point segEnd = worldToSeg.Transform(endPoint);
            Point segArc = worldToSeg.Transform(arcPoint);

            Vector validationVec1 = new Vector(segEnd - segStart);
            Vector validationVec2 = new Vector(segArc - segStart);
            Point seg1MidPoint = new Point((segEnd.X + segStart.X) / 2, (segEnd.Y + segStart.Y) / 2, 0.0d);
            Point seg2MidPoint = new Point((segArc.X + segStart.X) / 2, (segArc.Y + segStart.Y) / 2, 0.0d);
            // The perpendicular bisectors of the chords start-end and start-arc meet at the
            // centre. For example, start (0,0), end (2,0) and arc (1,1) give bisectors x = 1 and
            // (0.5 - t, 0.5 + t), which meet at (1,0), so the radius is 1.
            Vector seg1Perp = new Vector(-validationVec1.Y, validationVec1.X, 0.0d);
            Vector seg2Perp = new Vector(-validationVec2.Y, validationVec2.X, 0.0d);

            // Create lines.
            Line seg1Line = new Line(seg1MidPoint, seg1Perp);
            Line seg2Line = new Line(seg2MidPoint, seg2Perp);

            Point intPoint;
            if (MemberBase.GetIntersectionPoint(seg1Line, seg2Line, out intPoint))
            {
                LineSegment rad = new LineSegment(segStart, intPoint);
                // The radius is measured from the start point, which is equidistant from all three
                // points.
                radius = rad.Length();
                centrePoint = new Point(segToWorld.Transform(intPoint));
            }
        }

        /// <summary>
        /// Calculates the intersection point of two lines.
        /// </summary>
        /// <param name="intersectLine1">First line.</param>
        /// <param name="intersectLine2">Second line.</param>
        /// <param name="point">Intersection point.</param>
        /// <returns>Returns a value indicating whether the two lines did intersect. This is false if the two
        /// lines are parallel and do not intersect.</returns>
        public static bool GetIntersectionPoint(Line intersectLine1, Line intersectLine2, out Point point)
        {
            bool didIntersect = false;
            point = null;

            LineSegment seg = Intersection.LineToLine(intersectLine1, intersectLine2);

            // No segment means the lines are parallel; a shortest segment of 0.001 or longer means
            // they pass each other without meeting.
            if (seg != null && Math.Abs(seg.Length()) < 0.001)
            {
                point = seg.Point1;
                didIntersect = true;
            }

            return didIntersect;
        }

        #endregion

        /// <summary>
        /// Stores the packed value as given: tens digit vertical, units digit horizontal.
        /// </summary>
        public void SetSectionAlignment(int sa)
        {
            alignmentXy = sa;
        }

        /// <summary>
        /// Sets user attributes.
        /// </summary>
        /// <param name="userAttrib">Semi-colon delimited parameter string containing comma-delimited parameter
        /// names (on the left) and comma-delimited parameter values (on the right).</param>
        /// <example>
        /// <code> Some_Parameter,Another_Parameter;Some Value,Another value
        /// </code>
        /// </example>
		public void SetUserAttributes(string userAttrib)
        {
            if (!string.IsNullOrEmpty(userAttrib))
            {
                // Split at the semi-colon.
                string[] arr = userAttrib.Split(';');

                // The input is ignored unless it holds exactly one semicolon, so a semicolon
                // inside a value drops the whole string. For example, "A,B;1,2" adds A=1 and B=2.
                if (arr.Length == 2)
                {
                    // We have two lists.
                    string[] r1 = arr[0].Split(',');
                    string[] r2 = arr[1].Split(',');

                    // The input is also ignored when the name and value counts differ. Names and
                    // values are not trimmed.
                    if (r1.Length == r2.Length)
                    {
                        for (int ll = 0; ll < r1.Length; ll++)
                        {
                            this.AddUserAttribute(r1[ll], r2[ll]);
                        }
                    }
                }
            }
        }

        public bool AddUserAttribute(string name, string value)
        {
            bool result = false;

            // On a duplicate name, the first value is kept and false is returned.
            if (!this.userAttributes.ContainsKey(name))
            {
                this.userAttributes.Add(name, value);
                result = true;
            }

            return result;
        }

        public int GetNumberOfOperations()
        {
            if (this.memberOperations != null)
            {
                return this.memberOperations.Count;
            }

            return 0;
        }

        public MemberOperationsBase MemberOperationI(int index)
        {
            // Returns null for an out-of-range index or when no operation has been added.
            if (this.memberOperations != null && index >= 0 && index < this.memberOperations.Count)
            {
                return this.memberOperations[index];
            }

            return null;
        }

        public void AddMemberOperation(MemberOperationsBase memberOperation)
        {
            // The list is created on the first add, so a member with no operations holds no list.
            if (this.memberOperations == null)
            {
                this.memberOperations = new List<MemberOperationsBase>(20);
            }

            this.memberOperations.Add(memberOperation);
        }
    }

}
