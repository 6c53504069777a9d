using System.Collections.Generic;
using Tekla.Structures.Drawing;
using Tekla.Structures.Geometry3d;

namespace RebarGroupDimension
{
    /// <summary>
    /// A piece of a label laid out in a view: a box of Width by Height whose top left corner is
    /// InsertionPoint, running along Direction, the box hanging below it on the screen. Boxes
    /// (TypingBoxStructureComposite) lay their children out; leaves draw a text or a symbol.
    /// Sizes are in view units.
    /// </summary>
    public abstract class TypingStructureComponent
    {
        public enum OrientationType
        {
            Horizontal,
            Vertical,
        }

        public enum AlignType
        {
            Begin,
            Middle,
        }

        protected TypingStructureComponent()
        {
            this.BoundingPoints = new List<Point>();
            this.BoundingBoxColor = DrawingColors.Black;
            this.Direction = new Vector(1, 0, 0);
        }

        public Point InsertionPoint { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        /// <summary>The four corners, from InsertionPoint around the box.</summary>
        public List<Point> BoundingPoints { get; set; }

        public DrawingColors BoundingBoxColor { get; set; }

        public View View { get; set; }

        public Vector Direction { get; set; }

        /// <summary>Along Direction for a row, down the screen (against the up side) for a column.</summary>
        public Vector GetDirectionByOrientation(OrientationType orientation)
        {
            return orientation == OrientationType.Horizontal
                ? new Vector(this.Direction)
                : this.GetPerpendicularVectorWithSenceToPlacingOnScreen(this.Direction) * -1.0;
        }

        public Vector GetPerpendicularDirectionByOrientation(OrientationType orientation)
        {
            return this.GetDirectionByOrientation(orientation == OrientationType.Horizontal ? OrientationType.Vertical : OrientationType.Horizontal);
        }

        public double GetDimenionInOrientation(OrientationType orientation)
        {
            return orientation == OrientationType.Horizontal ? this.Width : this.Height;
        }

        public double GetPerpendicularDimensionInOrientation(OrientationType orientation)
        {
            return orientation == OrientationType.Horizontal ? this.Height : this.Width;
        }

        /// <summary>The perpendicular of the vector that points up the screen (see Tools).</summary>
        public Vector GetPerpendicularVectorWithSenceToPlacingOnScreen(Vector vector)
        {
            return Tools.GetPerpendicularVectorWithSenceToPlacingOnScreen(new Vector(vector));
        }

        /// <summary>The middle of the box.</summary>
        public Point GetCenterPoint()
        {
            var down = this.GetDirectionByOrientation(OrientationType.Vertical).GetNormal();
            return this.InsertionPoint + (Point)(new Vector(this.Direction).GetNormal() * (this.Width * 0.5)) + (Point)(down * (this.Height * 0.5));
        }

        public virtual void CountBoundingBoxInWholeStructure()
        {
            this.BoundingPoints.Clear();
            if (this.InsertionPoint != null)
            {
                var along = new Vector(this.Direction).GetNormal() * this.Width;
                var down = this.GetDirectionByOrientation(OrientationType.Vertical).GetNormal() * this.Height;
                this.BoundingPoints.Add(new Point(this.InsertionPoint));
                this.BoundingPoints.Add(this.InsertionPoint + (Point)along);
                this.BoundingPoints.Add(this.InsertionPoint + (Point)along + (Point)down);
                this.BoundingPoints.Add(this.InsertionPoint + (Point)down);
            }
        }

        /// <summary>A leaf has nothing inside to place.</summary>
        public virtual void CountInsertionPoints()
        {
        }

        public abstract void CountSize();

        public abstract void Draw();

        public virtual void DrawBoundingBoxInWholeStructure()
        {
            this.DrawBoundingBox(this.BoundingBoxColor);
        }

        public void DrawBoundingBox(DrawingColors color)
        {
            if (this.BoundingPoints.Count == 4)
            {
                Tools.DrawBoundingBox(this.View, this.BoundingPoints[0], this.BoundingPoints[1], this.BoundingPoints[2], this.BoundingPoints[3], color);
            }
        }

        public virtual void MoveInsertionPoint(Vector moveVector)
        {
            if (moveVector != null && this.InsertionPoint != null)
            {
                this.InsertionPoint = this.InsertionPoint + (Point)moveVector;
            }
        }

        /// <summary>Readies the drawing attributes once the layout is done.</summary>
        public virtual void Prepare()
        {
        }

        public virtual void SetDirection(Vector direction)
        {
            this.Direction = direction;
        }

        public virtual void SetView(View view)
        {
            this.View = view;
        }

        /// <summary>The angle of Direction in degrees, counterclockwise from the view's X axis.</summary>
        protected double GetAngle()
        {
            return System.Math.Atan2(this.Direction.Y, this.Direction.X) * cs_net_lib.Constants.RAD_TO_DEG;
        }
    }
}
