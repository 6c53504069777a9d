/*
 * Type            : Class
 * Name            : Rectangle
 * Discription     : Use to make a rectangle with 4 points, along with orgin, 4 sides mid_point and length, width.
 *                   Using this class, can make  rectangle directly on 3D model.
 *                   Using a rectangle can make a plate.
 * */

using System;
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.India.Common.General
{
    /// <summary>
    /// Holds the four corners, the four side mid-points, the centre, the length and the width of a
    /// rectangle in the Tekla 3D model. Each constructor takes a different kind of input. It fills
    /// in the remaining points with vector arithmetic on Tekla Geometry3d points and vectors, then
    /// sets IsValid. The private helpers set corners from the side mid-points, set the mid-points
    /// from the corners, and set the centre from where the diagonals cross. The derived rectangles
    /// (offset sides, shift along Z) are built from the points of an existing instance, so that
    /// instance's points must already be set.
    /// </summary>
    public class Rectangle
    {
        public Point TopLeftPoint { get; private set; }
        public Point TopRightPoint { get; private set; }
        public Point BottomLeftPoint { get; private set; }
        public Point BottomRightPoint { get; private set; }

        /// <summary>
        /// Unlike the other points, this has a public setter; assigning it later does not move any
        /// other point.
        /// </summary>
        public Point OrginPoint { get; set; }

        /// <summary>
        /// Mid-points of the two short sides, so the line between them runs along the length
        /// through the centre.
        /// </summary>
        public Point LengthLeftPoint { get; private set; }
        public Point LengthRightPoint { get; private set; }

        /// <summary>
        /// Mid-points of the two long sides, so the line between them runs across the width through
        /// the centre.
        /// </summary>
        public Point WidthTopPoint { get; private set; }
        public Point WidthBottomPoint { get; private set; }

        #region " Constructors "

        public Rectangle(double length, double width, Point orgin)
        {
            this.OrginPoint = orgin;
            this.Length = length;
            this.Width = width;
            // Length lies along global X and width along global Y. Example: length 200, width 100,
            // origin (0,0,0) gives length end points (-100,0,0) and (100,0,0), top-left
            // (-100,50,0) and bottom-right (100,-50,0).
            LengthLeftPoint = new Point(OrginPoint.X - length / 2, OrginPoint.Y, OrginPoint.Z);
            LengthRightPoint = new Point(OrginPoint.X + length / 2, OrginPoint.Y, OrginPoint.Z);
            TopLeftPoint = new Point(LengthLeftPoint.X, LengthLeftPoint.Y + width / 2, LengthLeftPoint.Z);
            TopRightPoint = new Point(LengthRightPoint.X, LengthRightPoint.Y + width / 2, LengthRightPoint.Z);
            BottomLeftPoint = new Point(LengthLeftPoint.X, LengthLeftPoint.Y - width / 2, LengthLeftPoint.Z); ;
            BottomRightPoint = new Point(LengthRightPoint.X, LengthRightPoint.Y - width / 2, LengthRightPoint.Z); ;
            // Width mid-points are taken from the corners, so with the example above they are
            // (0,50,0) and (0,-50,0).
            SetWidthEndPoints();
            SetWidthEndPoints();
            this.IsValid = true;
        }

        public Rectangle(Point startPoint, Point endPoint, double width)
        {
            Vector positiveVector = new Tekla.Structures.Geometry3d.Vector(endPoint - startPoint);
            Vector referenceVector = new Vector(0, 0, 1);// To make a right flang vector
            // The width direction comes from Geometry.VectorRotate applied to the start-to-end
            // direction, with angle 90 and global Z as the reference vector.
            Vector wVector = Geometry.VectorRotate(positiveVector, 90, referenceVector);
            Length = Tekla.Structures.Geometry3d.Distance.PointToPoint(startPoint, endPoint);
            Width = width;
            LengthLeftPoint = startPoint;
            LengthRightPoint = endPoint;
            OrginPoint = Geometry.MidPoint(LengthLeftPoint, LengthRightPoint);

            // Normalize with a length rescales the vector, so the top mid-point lies half the
            // width from the centre.
            wVector.Normalize(Width / 2);
            WidthTopPoint = new Point(OrginPoint + wVector);

            // A negative length points the same vector the other way, giving the bottom mid-point
            // on the opposite side.
            wVector.Normalize(-Width / 2);
            WidthBottomPoint = new Point(OrginPoint + wVector);

            // Corners are derived from the four mid-points just set, so those must be assigned
            // before this call.
            SetCornerPoints();

            this.IsValid = true;
        }

        /// <summary>
        /// Length and width are the distances between opposite mid-points. Each corner is a width
        /// mid-point moved half the length along the left-to-right direction, forwards for the
        /// right corners and backwards for the left ones. The centre is then taken from the
        /// diagonals rather than from the inputs.
        /// </summary>
        private void MakeARectangleWithFourMidPoints(Point lengthLeftPoint, Point lengthRightPoint, Point widthTopPoint, Point widthBottomPoint)
        {
            try
            {
                this.LengthLeftPoint = lengthLeftPoint;
                this.LengthRightPoint = lengthRightPoint;
                this.WidthTopPoint = widthTopPoint;
                this.WidthBottomPoint = widthBottomPoint;
                double length = Tekla.Structures.Geometry3d.Distance.PointToPoint(LengthRightPoint, LengthLeftPoint);
                double width = Tekla.Structures.Geometry3d.Distance.PointToPoint(widthTopPoint, widthBottomPoint);
                this.Length = length;
                this.Width = width;
                Vector unitVector = new Vector(LengthRightPoint - LengthLeftPoint);
                unitVector.Normalize(length / 2);
                TopRightPoint = new Point(WidthTopPoint + unitVector);
                BottomRightPoint = new Point(WidthBottomPoint + unitVector);

                unitVector.Normalize(-length / 2);
                TopLeftPoint = new Point(WidthTopPoint + unitVector);
                BottomLeftPoint = new Point(WidthBottomPoint + unitVector);

                SetOrgin();
                this.IsValid = true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Same corner construction as the mid-point builder. It reads LengthLeftPoint,
        /// LengthRightPoint, WidthTopPoint and WidthBottomPoint, so all four must already be set.
        /// </summary>
        private void SetCornerPoints()
        {
            double length = Tekla.Structures.Geometry3d.Distance.PointToPoint(LengthRightPoint, LengthLeftPoint);
            Vector unitVector = new Vector(LengthRightPoint - LengthLeftPoint);
            unitVector.Normalize(length / 2);
            TopRightPoint = new Point(WidthTopPoint + unitVector);
            BottomRightPoint = new Point(WidthBottomPoint + unitVector);
            
            unitVector.Normalize(-length / 2);
            TopLeftPoint = new Point(WidthTopPoint + unitVector);
            BottomLeftPoint = new Point(WidthBottomPoint + unitVector);
        }

        /// <summary>
        /// The points are expected to be the mid-points of the left, right, top and bottom sides,
        /// not corners.
        /// </summary>
        public Rectangle(Point lengthLeftPoint, Point lengthRightPoint, Point widthTopPoint, Point widthBottomPoint)
        {
            MakeARectangleWithFourMidPoints(lengthLeftPoint, lengthRightPoint, widthTopPoint, widthBottomPoint);
        }
        
        /// <summary>
        /// This method buuild a new rectangle with 4 end values of refenre rectangle
        /// </summary>
        /// <param name="referanceRectangle">
        /// Refrence Rectangle
        /// </param>
        /// <param name="lenStart">Moving inside or outside</param>
        /// <param name="lenEnd">Moving inside or outside</param>
        /// <param name="lenTop">Moving inside or outside</param>
        /// <param name="lenBottom">Moving inside or outside</param>
    
        public Rectangle(Rectangle referanceRectangle, double lenStart, double lenEnd, double lenTop, double lenBottom)
        {
            // Unit vectors times each offset, so a zero or negative offset does not turn the next
            // one. Each mid-point also moves half the difference of the other two offsets, so it
            // stays the centre of its side.
            Vector lengthVector = new Vector(referanceRectangle.TopRightPoint - referanceRectangle.TopLeftPoint);
            // Example: lenStart 10, lenEnd 20, lenTop 0, lenBottom 0 gives a length 30 longer, the
            // same width, and top and bottom mid-points shifted 5 towards the end. Positive
            // offsets push a side outward and negative ones pull it in.
            lengthVector.Normalize();
            Vector widthVector = new Vector(referanceRectangle.WidthTopPoint - referanceRectangle.WidthBottomPoint);
            widthVector.Normalize();
            Point startPoint = new Point(referanceRectangle.LengthLeftPoint - lenStart * lengthVector + (lenTop - lenBottom) / 2 * widthVector);
            
            Point endPoint = new Point(referanceRectangle.LengthRightPoint + lenEnd * lengthVector + (lenTop - lenBottom) / 2 * widthVector);
            
            Point topPoint = new Point(referanceRectangle.WidthTopPoint + lenTop * widthVector + (lenEnd - lenStart) / 2 * lengthVector);
            
            Point bPoint = new Point(referanceRectangle.WidthBottomPoint - lenBottom * widthVector + (lenEnd - lenStart) / 2 * lengthVector);
            
            MakeARectangleWithFourMidPoints(startPoint, endPoint, topPoint, bPoint);
        }

        /// <summary>
        /// Every point moves by zOffset along global Z while length and width are copied. Width
        /// mid-points are recomputed from the moved corners rather than copied.
        /// </summary>
        public Rectangle(Rectangle rectangle, double zOffset)
        {
            Vector zVector = new Vector(0, 0, 1);
            zVector.Normalize(zOffset);
            this.Length = rectangle.Length;
            this.Width = rectangle.Width;
            this.OrginPoint = new Point(rectangle.OrginPoint + zVector);
            this.LengthLeftPoint = new Point(rectangle.LengthLeftPoint + zVector);
            this.LengthRightPoint = new Point(rectangle.LengthRightPoint + zVector);
            this.TopLeftPoint = new Point(rectangle.TopLeftPoint + zVector);
            this.TopRightPoint = new Point(rectangle.TopRightPoint + zVector);
            this.BottomLeftPoint = new Point(rectangle.BottomLeftPoint + zVector);
            this.BottomRightPoint = new Point(rectangle.BottomRightPoint + zVector);
            SetWidthEndPoints();
            IsValid = true;
        }
        /// <summary>
        /// IsValid stays false when the points fail IsRectangle. In that case every point stays
        /// unset and Length and Width keep their default of zero.
        /// </summary>
        public Rectangle(List<Point> pointsInOrder)
        {
            IsValid = false;
            if (IsRectangle(pointsInOrder))
            {
                Point p1 = pointsInOrder[0];
                Point p2 = pointsInOrder[1];
                Point p3 = pointsInOrder[2];
                Point p4 = pointsInOrder[3];
                double a = Tekla.Structures.Geometry3d.Distance.PointToPoint(p1, p2);
                double b = Tekla.Structures.Geometry3d.Distance.PointToPoint(p2, p3);

                // The points run around the perimeter, and the longer of the first two sides
                // becomes the length. Example: (0,0), (200,0), (200,100), (0,100) gives a = 200
                // and b = 100, so p1 becomes bottom-left.
                if (a > b)
                {
                    Length = a;
                    Width = b;

                    BottomLeftPoint = p1;
                    BottomRightPoint = p2;
                    TopRightPoint = p3;
                    TopLeftPoint = p4;
                }
                else if (a < b)
                {
                    Length = b;
                    Width = a;

                    BottomLeftPoint = p2;
                    BottomRightPoint = p3;
                    TopRightPoint = p4;
                    TopLeftPoint = p1;
                }
                else
                {
                    Length = b;
                    Width = a;

                    BottomLeftPoint = p2;
                    BottomRightPoint = p3;
                    TopRightPoint = p4;
                    TopLeftPoint = p1;
                }
                IsValid = true;

                // Mid-points and centre are derived from the labelled corners, so they follow the
                // length/width choice made above.
                LengthLeftPoint = Geometry.MidPoint(TopLeftPoint, BottomLeftPoint);
                LengthRightPoint = Geometry.MidPoint(TopRightPoint, BottomRightPoint);
                OrginPoint = Geometry.MidPoint(LengthLeftPoint, LengthRightPoint);
                SetWidthEndPoints();
            }
        }

        /// <summary>
        /// Any count other than four returns false. Only X and Y are used: each point's squared
        /// distance from the mean of the four is compared using exact equality. Example: (0,0),
        /// (200,0), (200,100), (0,100) has mean (100,50), and each squared distance is 12500.
        /// </summary>
        public static bool IsRectangle(List<Point> pointsInOrder)
        {
            if (pointsInOrder.Count == 4)
            {
                Point p1 = pointsInOrder[0];
                Point p2 = pointsInOrder[1];
                Point p3 = pointsInOrder[2];
                Point p4 = pointsInOrder[3];
                double meanX = (p1.X + p2.X + p3.X + p4.X)/4;
                double meanY = (p1.Y + p2.Y + p3.Y + p4.Y) / 4;
                double a1 = (Sqr(meanX - p1.X) + Sqr(meanY - p1.Y));
                double a2 = (Sqr(meanX - p2.X) + Sqr(meanY - p2.Y));
                double a3 = (Sqr(meanX - p3.X) + Sqr(meanY - p3.Y));
                double a4 = (Sqr(meanX - p4.X) + Sqr(meanY - p4.Y));
                return a1 == a2 && a1 == a3 && a1 == a4;
            }
            return false;
        }

        private static double Sqr(double value)
        {
            return value * value;
        }
        #endregion  /// Constructors

        /// <summary>
        /// Requires all four corners to be set first.
        /// </summary>
        private void SetWidthEndPoints()
        {
            WidthTopPoint = Geometry.MidPoint(TopLeftPoint, TopRightPoint);
            WidthBottomPoint = Geometry.MidPoint(BottomLeftPoint, BottomRightPoint);
        }

        /// <summary>
        /// cross point between two diagonals
        /// </summary>
        private void SetOrgin()
        {
            // The diagonals of a rectangle cross at its centre. If Intersection.LineToLine returns
            // null, OrginPoint keeps its previous value.
            Tekla.Structures.Geometry3d.Line l1 = new Tekla.Structures.Geometry3d.Line(TopLeftPoint, BottomRightPoint);
            Tekla.Structures.Geometry3d.Line l2 = new Tekla.Structures.Geometry3d.Line(BottomLeftPoint, TopRightPoint);
            LineSegment intersection = Intersection.LineToLine(l1, l2);
            if(intersection != null)
            {
                OrginPoint = intersection.Point1;
            }
        }

        /// <summary>
        /// Setting Length or Width directly does not move any point.
        /// </summary>
        public double Length { get; set; }

        public double Width { get; set; }

        /// <summary>
        /// Only the list constructor can leave this false; the other constructors set it to true
        /// once their points are built.
        /// </summary>
        public bool IsValid { get; private set; }
    }
}
