using System;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.India.Common;
using Tekla.Structures.Model;
using System.Collections;

namespace ChairBars
{
    /// <summary>
    /// One chair bar: its bent shape in 3D and its rectangular footprint in the plane of XAxis and
    /// YAxis. The footprint corners, BlockLength and BlockWidth are fixed in the constructor and
    /// are not recomputed if the properties are changed later.
    /// </summary>
    public class ChairBar
    {
        /// <summary>
        /// Chair Bar's insertion point
        /// </summary>
        public Point InsertionPoint { get; set; }

        /// <summary>
        /// Chair Bar's Reference Positions, Left, Center, OR End
        /// </summary>
        public RefPositions RefPosition { get; set; }
        
        /// <summary>
        /// Chair Bar's Height
        /// </summary>
        public double Height { get; set; }
        
        /// <summary>
        /// Chair Bar's Width
        /// </summary>
        public double Width { get; set; }
        
        /// <summary>
        /// Chair Bar's Length
        /// </summary>
        public double Length { get; set; }
        
        /// <summary>
        /// Chair Bar's XAxis
        /// </summary>
        public Vector XAxis { get; set; }
        
        /// <summary>
        /// Chair Bar's Y Axis
        /// </summary>
        public Vector YAxis { get; set; }
        
        /// <summary>
        /// Chair Bar's Z Axis
        /// </summary>
        public Vector ZAxis { get; set; }
        
        /// <summary>
        /// Chair Bar's Shape: 0, 1, 2
        /// </summary>
        public int ChairBarShape { get; set; }

        /// <summary>
        /// Chair Bar's Rebar Properties
        /// </summary>
        public RebarProperties RebarProperties { get; set; }

        /// <summary>
        /// Slab's Reference
        /// </summary>
        public Part Slab { get; set; }

        /// <summary>
        /// Footprint corners. "Bot" and "Top" differ along XAxis, while "Left" and "Right" differ
        /// along YAxis.
        /// </summary>
        public Point BotLeftPoint { get; set; }
        public Point TopLeftPoint { get; set; }
        public Point TopRightPoint { get; set; }
        public Point BotRightPoint { get; set; }

        /// <summary>
        /// BlockLength is measured along XAxis and BlockWidth along YAxis. For Length 300 and Width
        /// 200, shape 0 gives 600 by 200 and shapes 1 and 2 give 300 by 200. Any other shape number
        /// leaves all corners at the origin and gives 0 by 0.
        /// </summary>
        public double BlockLength { get; set; }
        public double BlockWidth { get; set; }

        /// <summary>
        /// Creates a Block and sets all parameters
        /// </summary>
        /// <param name="insertionPoint"></param>
        /// <param name="refPosition"></param>
        /// <param name="chairBarShape"></param>
        /// <param name="height"></param>
        /// <param name="width"></param>
        /// <param name="length"></param>
        /// <param name="xAxis"></param>
        /// <param name="yAxis"></param>
        /// <param name="zAxis"></param>
        /// <param name="rebarProperties"></param>
        public ChairBar(Point insertionPoint, RefPositions refPosition, int chairBarShape, double height,
            double width, double length,
            Vector xAxis, Vector yAxis, Vector zAxis, RebarProperties rebarProperties)
        {
            // Set Input Properties
            this.InsertionPoint = new Point(insertionPoint);
            this.RefPosition = refPosition;
            this.ChairBarShape = chairBarShape;
            this.Height = height;
            this.Width = width;
            this.Length = length;
            // The axes are stored as given, and only copies of them are scaled in this class.
            this.XAxis = xAxis;
            this.YAxis = yAxis;
            this.ZAxis = zAxis;
            this.RebarProperties = new RebarProperties();
            this.RebarProperties = rebarProperties;

            // Set bounding box
            this.BotLeftPoint = new Point();
            // These placeholders keep the corners non-null when the shape number is not 0, 1 or 2,
            // so the distance calls below still have points to measure.
            this.TopLeftPoint = new Point();
            this.TopRightPoint = new Point();
            this.BotRightPoint = new Point();

            // Set Bounding Box
            SetBoundingBox();

            // Set Block Length and Block Width
            this.BlockLength = Distance.PointToPoint(this.BotLeftPoint, this.TopLeftPoint);
            // This must follow SetBoundingBox, which replaces the corner points these distances
            // read.
            this.BlockWidth = Distance.PointToPoint(this.BotLeftPoint, this.BotRightPoint);
        }

        /// <summary>
        /// Gets the Block Bounding Box
        /// </summary>
        /// <returns></returns>
        public Polygon GetBoundingBox()
        {
            // The corners run BL, TL, TR, BR, a closed loop around the footprint. The polygon
            // holds the same Point objects as this block, so moving its points moves the block's
            // corners.
            Polygon bounding = new Polygon()
            {
                Points = 
                {
                    this.BotLeftPoint, this.TopLeftPoint, this.TopRightPoint, this.BotRightPoint
                }
            };

            return bounding;
        }
        /// <summary>
        /// Sets bounding box based on shape of block
        /// </summary>
        private void SetBoundingBox()
        {
            // For shape one block
            if (this.ChairBarShape == 0)
                SetBoundingBoxShape1();
            // For shape two block
            else if (this.ChairBarShape == 1)
                SetBoundingBoxShape2();
            // For shape three block
            else if (ChairBarShape == 2)
                SetBoundingBoxShape3();
        }
        /// <summary>
        /// Sets the bounding box for Chair Bar Shape 1 with all parameters
        /// </summary>
        private void SetBoundingBoxShape1()
        {
            Vector Xpositive = new Vector(this.XAxis);
            Vector Ypositive = new Vector(this.YAxis);
            Vector Xnegative = new Vector(this.XAxis * -1);
            Vector Ynegative = new Vector(this.YAxis * -1);

            // Shape 0 reaches the full Length on both sides of the insertion point along XAxis,
            // because its two feet point in opposite directions. With Length 300 the footprint
            // spans 600.
            Xpositive.Normalize(Length);
            Ypositive.Normalize(Width / 2);
            Xnegative.Normalize(Length);
            Ynegative.Normalize(Width / 2);

            // Set Point at Bottom Left
            BotLeftPoint = new Point(InsertionPoint);
            // Only XAxis and YAxis offsets are applied, so the footprint lies in the plane of the
            // insertion point and Height plays no part.
            BotLeftPoint = BotLeftPoint + Xnegative;
            BotLeftPoint = BotLeftPoint + Ynegative;

            // Set point at Top Left
            TopLeftPoint = new Point(InsertionPoint);
            TopLeftPoint = TopLeftPoint + Xpositive;
            TopLeftPoint = TopLeftPoint + Ynegative;

            // Set Point at Top Right
            TopRightPoint = new Point(InsertionPoint);
            TopRightPoint = TopRightPoint + Xpositive;
            TopRightPoint = TopRightPoint + Ypositive;

            // Set Point at bottom right
            BotRightPoint = new Point(InsertionPoint);
            BotRightPoint = BotRightPoint + Xnegative;
            BotRightPoint = BotRightPoint + Ypositive;
        }
        /// <summary>
        /// Sets the bounding box for Chair Bar Shape 2 with all parameters
        /// </summary>
        private void SetBoundingBoxShape2()
        {
            Vector Xpositive = new Vector(this.XAxis);
            Vector Ypositive = new Vector(this.YAxis);
            Vector Xnegative = new Vector(this.XAxis * -1);
            Vector Ynegative = new Vector(this.YAxis * -1);

            // Shapes 1 and 2 are centred on the insertion point, half the Length each way. With
            // Length 300 that is 150 on each side.
            Xpositive.Normalize(Length / 2);
            Ypositive.Normalize(Width / 2);
            Xnegative.Normalize(Length / 2);
            Ynegative.Normalize(Width / 2);

            // Set Point at Bottom Left
            BotLeftPoint = new Point(InsertionPoint);
            BotLeftPoint = BotLeftPoint + Xnegative;
            BotLeftPoint = BotLeftPoint + Ynegative;

            // Set point at Top Left
            TopLeftPoint = new Point(InsertionPoint);
            TopLeftPoint = TopLeftPoint + Xpositive;
            TopLeftPoint = TopLeftPoint + Ynegative;

            // Set Point at Top Right
            TopRightPoint = new Point(InsertionPoint);
            TopRightPoint = TopRightPoint + Xpositive;
            TopRightPoint = TopRightPoint + Ypositive;

            // Set Point at bottom right
            BotRightPoint = new Point(InsertionPoint);
            BotRightPoint = BotRightPoint + Xnegative;
            BotRightPoint = BotRightPoint + Ypositive;
        }

        /// <summary>
        /// Sets the bounding box for Chair Bar Shape 3 with all parameters
        /// </summary>
        private void SetBoundingBoxShape3()
        {
            Vector Xpositive = new Vector(this.XAxis);
            Vector Ypositive = new Vector(this.YAxis);
            Vector Xnegative = new Vector(this.XAxis * -1);
            Vector Ynegative = new Vector(this.YAxis * -1);

            // This is the same half-Length footprint as shape 1. The half-diameter overhang at
            // shape 2's free ends is not included in it.
            Xpositive.Normalize(Length / 2);
            Ypositive.Normalize(Width / 2);
            Xnegative.Normalize(Length / 2);
            Ynegative.Normalize(Width / 2);

            // Set Point at Bottom Left
            BotLeftPoint = new Point(InsertionPoint);
            BotLeftPoint = BotLeftPoint + Xnegative;
            BotLeftPoint = BotLeftPoint + Ynegative;

            // Set point at Top Left
            TopLeftPoint = new Point(InsertionPoint);
            TopLeftPoint = TopLeftPoint + Xpositive;
            TopLeftPoint = TopLeftPoint + Ynegative;

            // Set Point at Top Right
            TopRightPoint = new Point(InsertionPoint);
            TopRightPoint = TopRightPoint + Xpositive;
            TopRightPoint = TopRightPoint + Ypositive;

            // Set Point at bottom right
            BotRightPoint = new Point(InsertionPoint);
            BotRightPoint = BotRightPoint + Xnegative;
            BotRightPoint = BotRightPoint + Ypositive;
        }

        /// <summary>
        /// Inserts the block in model based on shapes
        /// </summary>
        /// <param name="isYes"></param>
        public void Insert(int isYes)
        {
            // A shape number outside 0 to 2 leaves this list empty, and it is still passed on to
            // DefineRebar.
            ArrayList arr = new ArrayList();
            if (ChairBarShape == 0)
            {
                arr = GetChairBarShape1();
            }
            else if (ChairBarShape == 1)
            {
                arr = GetChairBarShape2();
            }
            else if (ChairBarShape == 2)
            {
                arr = GetChairBarShape3();
            }

            DefineRebar(arr, isYes);
        }

        /// <summary>
        /// Defines the rebar for the slab.
        /// </summary>
        /// <param name="chairBarShape">shapes points</param>
        /// <param name="isYes"></param>
        private void DefineRebar(ArrayList chairBarShape, int isYes)
        {
            // The rebar follows the given points exactly, with no hooks and every offset zero. Its
            // Father is Slab, so SetSlab must be called before Insert.
            SingleRebar rebar = new SingleRebar();

            rebar.Class = this.RebarProperties.RebarClass;
            rebar.Size = this.RebarProperties.RebarSize;
            rebar.Grade = this.RebarProperties.RebarGrade;
            rebar.Name = this.RebarProperties.RebarName;
            rebar.NumberingSeries = new NumberingSeries(this.RebarProperties.RebarPrefix, this.RebarProperties.RebarStartNo);
            rebar.RadiusValues = this.RebarProperties.BendingRadious;
            Polygon p = new Polygon();
            p.Points = chairBarShape;
            rebar.Polygon = p;
            rebar.EndHook.Shape = RebarHookData.RebarHookShapeEnum.NO_HOOK;
            rebar.EndPointOffsetType = Reinforcement.RebarOffsetTypeEnum.OFFSET_TYPE_LEG_LENGTH;
            rebar.EndPointOffsetValue = 0.0;
            rebar.Father = this.Slab;
            rebar.FromPlaneOffset = 0.0;
            rebar.OnPlaneOffsets = new ArrayList { 0.0 };
            rebar.StartHook.Shape = RebarHookData.RebarHookShapeEnum.NO_HOOK;
            rebar.StartPointOffsetType = Reinforcement.RebarOffsetTypeEnum.OFFSET_TYPE_LEG_LENGTH;
            rebar.StartPointOffsetValue = 0.0;
            rebar.Insert();
        }
        /// <summary>
        /// gets the chair bar for shape 1
        /// </summary>
        /// <returns></returns>
        private ArrayList GetChairBarShape1()
        {
            // Chair Bar insertion point bottom horizontal bar's left point
            Vector halfWidth = new Vector(this.YAxis);
            // The top segment spans Width across YAxis and is centred on the insertion point:
            // Point1 is at -Width/2 and Point2 at +Width/2. The name halfWidth is reused below for
            // the Height and Length vectors.
            halfWidth.Normalize(Width / 2);

            LineSegment bottomHorizontalLine = new LineSegment()
            {
                Point2 = this.InsertionPoint + halfWidth,
            };
            halfWidth *= -1;
            bottomHorizontalLine.Point1 = this.InsertionPoint + halfWidth;

            // Chair Bar insertion point bottom horizontal bar's right point
            halfWidth = new Vector(this.ZAxis);
            halfWidth.Normalize(this.Height);
            // The legs drop Height opposite to ZAxis, so the segment through the insertion point
            // is the highest part when ZAxis points up.
            halfWidth *= -1;

            Point bottomRightTop = bottomHorizontalLine.Point1 + halfWidth;
            Point bottomLeftTop = bottomHorizontalLine.Point2 + halfWidth;

            halfWidth = new Vector(this.XAxis);
            halfWidth.Normalize(this.Length);

            // The two feet run Length in opposite XAxis directions, which is why shape 0's
            // footprint is twice Length long.
            Point topRight = bottomRightTop + halfWidth;
            halfWidth *= -1;
            Point topLeft = bottomLeftTop + halfWidth;

            // The point order traces one continuous bar: right foot, right leg, top segment, left
            // leg, left foot.
            ArrayList returnChairBarShape = new ArrayList()
            {
                topRight,
                bottomRightTop,
                bottomHorizontalLine.Point1,
                bottomHorizontalLine.Point2,
                bottomLeftTop,
                topLeft,
            };

            return returnChairBarShape;
        }
        /// <summary>
        /// gets the chair bar for shape 2
        /// </summary>
        /// <returns></returns>
        private ArrayList GetChairBarShape2()
        {
            Vector yVector = new Vector(this.YAxis);
            yVector.Normalize(Width / 2);

            LineSegment bottomLine = new LineSegment()
            {
                Point2 = this.InsertionPoint + yVector,
            };

            yVector *= -1;
            bottomLine.Point1 = this.InsertionPoint + yVector;

            // The top segment is first moved back Length/2 along XAxis, and then both feet run
            // Length forward. The bar therefore spans from -Length/2 to +Length/2 around the
            // insertion point.
            Vector xVector = new Vector(this.XAxis * -1);
            xVector.Normalize(this.Length / 2);

            bottomLine.Point1 += xVector;
            bottomLine.Point2 += xVector;

            xVector = new Vector(this.ZAxis);
            xVector.Normalize(this.Height);

            xVector *= -1;

            Point Bleft = bottomLine.Point1 + xVector;
            Point Bright = bottomLine.Point2 + xVector;

            xVector = new Vector(this.XAxis);
            xVector.Normalize(Length);

            Point topLeft = Bleft + xVector;
            Point topRight = Bright + xVector;

            // The point order traces one continuous bar: first foot, leg, top segment, leg, second
            // foot.
            ArrayList arr = new ArrayList()
            {
                topLeft,
                Bleft,
                bottomLine.Point1,
                bottomLine.Point2,  
                Bright,
                topRight
            }; 

            return arr;
        }
        /// <summary>
        /// gets the chair bar for shape 3
        /// </summary>
        /// <returns></returns>
        private ArrayList GetChairBarShape3()
        {
            Vector yVector = new Vector(this.YAxis);
            yVector.Normalize(Width / 2);

            LineSegment bottomLine = new LineSegment()
            {
                Point2 = this.InsertionPoint + yVector,
            };

            yVector *= -1;
            bottomLine.Point1 = this.InsertionPoint + yVector;

            // Both start as copies of the top segment. They become the two feet, dropped by Height
            // and moved Length/2 along +XAxis and -XAxis respectively.
            LineSegment topLeftLine = new LineSegment(bottomLine.Point1, bottomLine.Point2);
            LineSegment topRightLine = new LineSegment(bottomLine.Point1, bottomLine.Point2);

            yVector = new Vector(this.ZAxis * -1);
            yVector.Normalize(Height);

            topLeftLine.Point1 += yVector;
            topLeftLine.Point2 += yVector;

            topRightLine.Point1 += yVector;
            topRightLine.Point2 += yVector;

            // In this shape the feet run across YAxis, one at +Length/2 and one at -Length/2 along
            // XAxis, and the legs slope along XAxis.
            yVector = new Vector(this.XAxis);
            yVector.Normalize(Length / 2);
            topLeftLine.Point1 += yVector;
            topLeftLine.Point2 += yVector;

            yVector *= -1;
            topRightLine.Point1 += yVector;
            topRightLine.Point2 += yVector;

            double rebarDiameter = Tekla.Structures.India.Common.Profile.GetRebarDiameter(this.RebarProperties.RebarGrade, this.RebarProperties.RebarSize);

            ArrayList returnChairBarShape = new ArrayList();

            yVector = new Vector(this.YAxis);
            yVector.Normalize(rebarDiameter / 2);

            // Each free end is pushed half a bar diameter further out along YAxis, the first point
            // to +Width/2 + d/2 and the last to -Width/2 - d/2. With Width 200 and diameter 12
            // they end at +106 and -106.
            returnChairBarShape.Add(topLeftLine.Point2 + yVector);
            returnChairBarShape.Add(topLeftLine.Point1);
            returnChairBarShape.Add(bottomLine.Point1);
            returnChairBarShape.Add(bottomLine.Point2);
            returnChairBarShape.Add(topRightLine.Point2);
            yVector *= -1;
            returnChairBarShape.Add(topRightLine.Point1 + yVector);

            return returnChairBarShape;
        }
        /// <summary>
        /// Sets slab reference
        /// </summary>
        /// <param name="slab"></param>
        public void SetSlab(Part slab)
        {
            this.Slab = slab;
        }
    }
}
