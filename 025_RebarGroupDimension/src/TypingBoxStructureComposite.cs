// System
using System;
using System.Collections.Generic;

// Tekla

using TSG = Tekla.Structures.Geometry3d;
using TSM = Tekla.Structures.Model;
using TSMUI = Tekla.Structures.Model.UI;
using TSP = Tekla.Structures.Plugins;
using TDA = Tekla.Structures.Datatype;
using TSDR = Tekla.Structures.Drawing;

namespace RebarGroupDimension
{
	/// <summary>
	/// A container of child components laid out in one row (Horizontal) or one column (Vertical).
	/// Sizing, placing, drawing, direction, view and moves are all passed down to each child, so
	/// nested boxes form a tree. CountSize must run before CountInsertionPoints or
	/// CountBoundingBoxPoints, because those read the Width and Height values it computes for the
	/// box and its children.
	/// </summary>
	public class TypingBoxStructureComposite : TypingStructureComponent
	{
		#region Fields

		/// <summary>
		/// Begin by default. Middle centres children across the layout direction in
		/// CountInsertionPoints, and every other value takes the equal-height branch there.
		/// </summary>
		private TypingStructureComponent.AlignType alignment;
		/// <summary>
		/// GetChildren hands out this same list, so changes made through it change the layout.
		/// </summary>
		private readonly List<TypingStructureComponent> childItems;

		#endregion

		#region Constructors

		public TypingBoxStructureComposite(TypingStructureComponent.OrientationType orientation)
		{
			this.Orientation = orientation;
			this.childItems = new List<TypingStructureComponent>();
			this.BoundingBoxColor = TSDR.DrawingColors.Brown;
			this.alignment = TypingStructureComponent.AlignType.Begin;
		}

		#endregion

		#region Properties

		public TypingStructureComponent.AlignType Alignment
		{
			get { return this.alignment; }
			set { this.alignment = value; }
		}

		/// <summary>
		/// Built fresh on each read from the current InsertionPoint, Direction, Width and Height
		/// through GetCenterPoint.
		/// </summary>
		public TSG.Point CenterPoint
		{
			get
			{
				TSG.Point centerPoint = new TSG.Point();
				GetCenterPoint(ref centerPoint);
				
				return centerPoint;
			}
		}

		/// <summary>
		/// For each child, the smallest and largest X and Y of its BoundingPoints, compared through
		/// cs_net_lib.Compare, become one 2D box with Z dropped. A child with no bounding points
		/// gives a box running from double.MaxValue down to double.MinValue.
		/// </summary>
		public List<TSG.AABB> ChildBoundingBoxes
		{
			get
			{
				List<TSG.AABB> childBoxes = new List<TSG.AABB>();

				double minX;
				double maxX;
				double minY;
				double maxY;

				foreach(TypingStructureComponent item in this.childItems)
				{
					minX = double.MaxValue;
					maxX = double.MinValue;
					minY = double.MaxValue;
					maxY = double.MinValue;

					foreach(TSG.Point itemPoint in item.BoundingPoints)
					{
						if (cs_net_lib.Compare.LT(itemPoint.X, minX))
						{
							minX = itemPoint.X;
						}

						if (cs_net_lib.Compare.GT(itemPoint.X, maxX))
						{
							maxX = itemPoint.X;
						}

						if (cs_net_lib.Compare.LT(itemPoint.Y, minY))
						{
							minY = itemPoint.Y;
						}

						if (cs_net_lib.Compare.GT(itemPoint.Y, maxY))
						{
							maxY = itemPoint.Y;
						}
					}

					childBoxes.Add(new TSG.AABB(new TSG.Point(minX, minY), new TSG.Point(maxX, maxY)));
				}

				return childBoxes;
			}
		}
		
		public TypingStructureComponent.OrientationType Orientation
		{
			get;
			set;
		}
		
		public double SpaceBetweenItems
		{
			get;
			set;
		}

		#endregion
		
		#region Public Methods

		public void AddItem(TypingStructureComponent item)
		{
			this.childItems.Add(item);
		}

		/// <summary>
		/// Builds the box's four corners, starting at InsertionPoint, going Width along the
		/// orientation direction and Height against its on-screen perpendicular. Each corner is
		/// projected, relative to GetCenterPoint(), onto boundingBoxVector and its perpendicular,
		/// and the projection extents replace boundingBox as a Z=0 box in that local frame. If the
		/// centre is the rectangle's middle and the vector matches the orientation, a 100 by 20 box
		/// gives (-50,-10) to (50,10). Any null input leaves boundingBox unchanged.
		/// </summary>
		public void CountBoundingBoxInVector(TSG.Vector boundingBoxVector, ref TSG.AABB boundingBox)
		{
			if (this.GetDirectionByOrientation(this.Orientation) != null && this.InsertionPoint != null && boundingBoxVector != null && boundingBox != null)
			{
				List<TSG.Point> points = new List<TSG.Point>();

				TSG.Vector senseVector = 
					this.GetPerpendicularVectorWithSenceToPlacingOnScreen(this.GetDirectionByOrientation(this.Orientation));
				
				TSG.Vector boundingPerpVector =
					this.GetPerpendicularVectorWithSenceToPlacingOnScreen(boundingBoxVector);
				
				TSG.Point center = this.GetCenterPoint();
				TSG.Point firstPoint = this.InsertionPoint;
				TSG.Point secondPoint =
					this.InsertionPoint +
					this.GetDirectionByOrientation(this.Orientation).GetNormal() * this.Width;
				TSG.Point thirdPoint = secondPoint - senseVector.GetNormal() * this.Height;
				TSG.Point fourthPoint = this.InsertionPoint - senseVector.GetNormal() * this.Height;

				points.Add(firstPoint);
				points.Add(secondPoint);
				points.Add(thirdPoint);
				points.Add(fourthPoint);

				double minX = double.MaxValue;
				double maxX = double.MinValue;
				double minY = double.MaxValue;
				double maxY = double.MinValue;
				
				double projectionX;
				double projectionY;
				
				foreach (TSG.Point point in points)
				{
					projectionX = boundingBoxVector.GetNormal().Dot(new TSG.Vector(point - center));
					projectionY = boundingPerpVector.GetNormal().Dot(new TSG.Vector(point - center));

					if (projectionX < minX)
					{
						minX = projectionX;
					}
					
					if (projectionX > maxX)
					{
						maxX = projectionX;
					}

					if (projectionY < minY)
					{
						minY = projectionY;
					}

					if (projectionY > maxY)
					{
						maxY = projectionY;
					}
				}

				TSG.Point firstBoundingPoint = new TSG.Point(minX, minY, 0);
				TSG.Point secondBoundingPoint = new TSG.Point(maxX, maxY, 0);
				
				boundingBox = new TSG.AABB(
					firstBoundingPoint,
					secondBoundingPoint);
			}
		}

		public override void CountBoundingBoxInWholeStructure()
		{
			base.CountBoundingBoxInWholeStructure();

			foreach(TypingStructureComponent item in this.childItems)
			{
				item.CountBoundingBoxInWholeStructure();
			}
		}

		/// <summary>
		/// Builds the rectangle in a local plane with x along Direction and y along its on-screen
		/// perpendicular: corners at the origin, Width along x, then Height down negative y. The
		/// corners go to setPlane in the order first, second, fourth, third, but are stored in
		/// BoundingPoints as first, second, third, fourth so the list walks the outline. Nothing
		/// changes while InsertionPoint is null.
		/// </summary>
		public void CountBoundingBoxPoints()
		{
			if (this.InsertionPoint != null)
			{
				cs_net_lib.SetPlane setPlane = new cs_net_lib.SetPlane(new TSM.Model());

				TSG.CoordinateSystem planeCoords = new TSG.CoordinateSystem(
					this.InsertionPoint,
					this.Direction,
					this.GetPerpendicularVectorWithSenceToPlacingOnScreen(this.Direction));

				setPlane.Begin(planeCoords);

				TSG.Point firstPoint = new TSG.Point();
				TSG.Point secondPoint = firstPoint + new TSG.Vector(1, 0, 0) * this.Width;
				TSG.Point thirdPoint = secondPoint - new TSG.Vector(0, 1, 0) * this.Height;
				TSG.Point fourthPoint = firstPoint - new TSG.Vector(0, 1, 0) * this.Height;
				
				setPlane.AddPoints(new[] { firstPoint, secondPoint, fourthPoint, thirdPoint });
				setPlane.End();
				
				this.BoundingPoints.Clear();
				this.BoundingPoints.Add(firstPoint);
				this.BoundingPoints.Add(secondPoint);
				this.BoundingPoints.Add(thirdPoint);
				this.BoundingPoints.Add(fourthPoint);
			}
		}
		
		/// <summary>
		/// Lays children end to end from InsertionPoint along the orientation direction. Each next
		/// child starts after the previous child's size in that direction plus SpaceBetweenItems.
		/// Nothing happens without both a View and an InsertionPoint.
		/// </summary>
		public override void CountInsertionPoints()
		{
			if ((this.View != null) && this.InsertionPoint != null)
			{
				TSG.Vector senseVector = this.GetPerpendicularVectorWithSenceToPlacingOnScreen(this.GetDirectionByOrientation(this.Orientation));
				cs_net_lib.SetPlane setPlane = new cs_net_lib.SetPlane(new TSM.Model());

				TSG.CoordinateSystem planeCoords = new TSG.CoordinateSystem(
					this.InsertionPoint,
					this.GetDirectionByOrientation(this.Orientation),
					senseVector);
				
				setPlane.Begin(planeCoords);

				TSG.Point positionPoint = this.InsertionPoint;
				TSG.Point movingPoint = positionPoint;

				double maxPerpendicularSize = 0;
				if (this.alignment == TypingStructureComponent.AlignType.Middle)
				{
					foreach (TypingStructureComponent child in this.childItems)
					{
						double tempPerpendicularSize = child.GetPerpendicularDimensionInOrientation(this.Orientation);

						if (tempPerpendicularSize > maxPerpendicularSize)
						{
							maxPerpendicularSize = tempPerpendicularSize;
						}
					}

					foreach (TypingStructureComponent child in this.childItems)
					{
						TSG.Point tempPositionPoint = movingPoint;
						double tempPerpendicularSize = child.GetPerpendicularDimensionInOrientation(this.Orientation);
						// Centres the child across the row: with a largest perpendicular size of
						// 30 and this child's size of 10, the child moves 10 along the
						// perpendicular direction.
						double perpSpace = (maxPerpendicularSize - tempPerpendicularSize) / 2;
						
						tempPositionPoint = tempPositionPoint + this.GetPerpendicularDirectionByOrientation(this.Orientation).GetNormal() * perpSpace;
						
						child.InsertionPoint = tempPositionPoint;
						child.CountInsertionPoints();

						double offsetX = child.GetDimenionInOrientation(this.Orientation) + this.SpaceBetweenItems;

						movingPoint = movingPoint + this.GetDirectionByOrientation(this.Orientation).GetNormal() * offsetX;
					}
				}
				else if (this.childItems.Count > 0)
				{
					double maxHeight = this.childItems[0].Height;

					if (this.childItems.Count > 1)
					{
						for (int i = 1; i < this.childItems.Count; i++)
						{
							maxHeight = Math.Max(maxHeight, this.childItems[i].Height);
						}
					}

					foreach (TypingStructureComponent child in this.childItems)
					{
						double height = child.Height;

						// Each child is placed as if it were as tall as the tallest sibling, then
						// its own Height is restored so later sizing still sees its real value.
						child.Height = maxHeight;
						child.InsertionPoint = movingPoint;
						child.CountInsertionPoints();

						child.Height = height;

						double offsetX = child.GetDimenionInOrientation(this.Orientation) + this.SpaceBetweenItems;

						movingPoint = movingPoint + this.GetDirectionByOrientation(this.Orientation).GetNormal() * offsetX;
					}
				}

				setPlane.End();
			}
		}

		/// <summary>
		/// Children are sized first, then their sizes are summed along the orientation and
		/// maximised across it, with SpaceBetweenItems added once per gap. Horizontal children of
		/// 40 by 10 and 60 by 25 with spacing 5 give Width 105 and Height 25. An empty box, or an
		/// orientation that is neither Horizontal nor Vertical, ends at 0 by 0.
		/// </summary>
		public override void CountSize()
		{
			this.Height = 0;
			this.Width = 0;
			
			foreach(TypingStructureComponent item in this.childItems)
			{
				item.CountSize();
				
				if(this.Orientation == TypingStructureComponent.OrientationType.Horizontal)
				{
					this.Width += item.Width;
					this.Height = Math.Max(this.Height, item.Height);
				}
				else if(this.Orientation == TypingStructureComponent.OrientationType.Vertical)
				{
					this.Width = Math.Max(this.Width, item.Width);
					this.Height += item.Height;
				}
			}
			
			int itemsCount = this.childItems.Count;
			
			if(itemsCount > 1)
			{
				if(this.Orientation == TypingStructureComponent.OrientationType.Horizontal)
				{
					this.Width += (this.SpaceBetweenItems * (this.childItems.Count - 1));
				}
				else if(this.Orientation == TypingStructureComponent.OrientationType.Vertical)
				{
					this.Height += (this.SpaceBetweenItems * (this.childItems.Count - 1));
				}
			}
		}
		/// <summary>
		/// Only the children draw; the box itself appears only through
		/// DrawBoundingBoxInWholeStructure.
		/// </summary>
		public override void Draw()
		{
			foreach(TypingStructureComponent item in this.childItems)
			{
				item.Draw();
			}
		}

		public override void DrawBoundingBoxInWholeStructure()
		{
			// Without a View nothing is drawn, including the children's boxes. Otherwise the
			// children's boxes are drawn after this box's own outline in BoundingBoxColor, which
			// the constructor sets to brown.
			if(this.View != null && this.BoundingPoints != null)
			{
				this.DrawBoundingBox(this.BoundingBoxColor);
				
				foreach(TypingStructureComponent item in childItems)
				{
					item.DrawBoundingBoxInWholeStructure();
				}
			}
		}

		public List<TypingStructureComponent> GetChildren()
		{
			return this.childItems;
		}

		public void MoveCenterPointToInsertionPoint()
		{
			this.MoveCenterPointToPoint(this.InsertionPoint);
		}

		/// <summary>
		/// Shifts the whole subtree by the vector from the current centre to destinationPoint; a
		/// null destination is ignored.
		/// </summary>
		public void MoveCenterPointToPoint(TSG.Point destinationPoint)
		{
			if (destinationPoint != null)
			{
				TSG.Point oldPoint = this.CenterPoint;
				TSG.Point resultPoint = destinationPoint - oldPoint;

				TSG.Vector moveVector = new TSG.Vector(resultPoint);

				this.MoveInsertionPoint(moveVector);
			}
		}

		public override void MoveInsertionPoint(TSG.Vector moveVector)
		{
			// A null InsertionPoint stops the move for the children as well.
			if(moveVector != null && this.InsertionPoint != null)
			{
				this.InsertionPoint = this.InsertionPoint + moveVector;

				foreach (TypingStructureComponent child in this.childItems)
				{
					child.MoveInsertionPoint(moveVector);
				}
			}
		}
		
		/// <summary>
		/// Moves only this box's InsertionPoint back along the orientation direction by half its
		/// size there, for example 40 for an 80-wide row. The children keep their points until
		/// CountInsertionPoints runs again.
		/// </summary>
		public void PlaceToLeftMiddlePoint()
		{
			if(this.InsertionPoint != null)
			{
				TSG.Vector orientVector = this.GetDirectionByOrientation(this.Orientation).GetNormal();
				
				double size = this.GetDimenionInOrientation(this.Orientation) * 0.5;
				
				TSG.Point decreasedPoint = this.InsertionPoint - orientVector * size;
				
				TSG.Vector newVector = new TSG.Vector(decreasedPoint - this.InsertionPoint);
				
				this.InsertionPoint = this.InsertionPoint + newVector;
			}
		}

		public override void Prepare()
		{
			foreach (TypingStructureComponent child in this.childItems)
			{
				child.Prepare();
			}
		}

		public override void SetDirection(TSG.Vector direction)
		{
			base.SetDirection(direction);

			foreach (TypingStructureComponent child in this.childItems)
			{
				child.SetDirection(direction);
			}
		}
		
		public override void SetView(TSDR.View view)
		{
			// Set directly rather than through the base, then pushed to each child.
			this.View = view;
			
			foreach(TypingStructureComponent item in this.childItems)
			{
				item.SetView(view);
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Sets the given point to half the Width and half the Height, at Z 0, in the plane built
		/// on InsertionPoint and Direction, giving 50, 10 for a 100 by 20 box. The perpendicular
		/// here comes from Tools.GetPerpendicularVector, not from the on-screen sense vector used
		/// elsewhere in this class, and the point is registered with setPlane before Begin.
		/// </summary>
		private void GetCenterPoint(ref TSG.Point centerPoint)
		{
			cs_net_lib.SetPlane setPlane = new cs_net_lib.SetPlane(new TSM.Model());
			
			TSG.CoordinateSystem planeCoords = new TSG.CoordinateSystem(
				this.InsertionPoint,
				this.Direction,
				Tools.GetPerpendicularVector(this.Direction));

			setPlane.AddPoints(new[] { centerPoint });

			setPlane.Begin(planeCoords);

			centerPoint.X = this.Width * 0.5;
			centerPoint.Y = this.Height * 0.5;
			centerPoint.Z = 0;
			
			setPlane.End();
		}

		#endregion
	}
}
