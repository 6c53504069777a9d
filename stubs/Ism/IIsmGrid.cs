// Stand-in for the ISM SDK's cartesian grid and its grid lines (a line is a coordinate along the R or S axis).
using System.Collections.Generic;

namespace Bentley.Structural.Ism.Api_5_0
{
    public interface IIsmGrid : IIsmObject
    {
        IList<IIsmGridLine> GridLines { get; }
    }

    public interface IIsmGridLine : IIsmObject
    {
        IIsmGrid Grid { get; }
        string Name { get; set; }
        void RemoveFromModel();
    }

    public interface IIsmCartesianGrid : IIsmGrid
    {
        IIsmPoint3D Origin { get; set; }
        IIsmCartesianGridLine AddRGridLine(string id = null);
        IIsmCartesianGridLine AddSGridLine(string id = null);
        IIsmPoint3D RAxis { get; }
        IIsmPoint3D SAxis { get; }
        void SetRAxisSAxis(IIsmPoint3D rAxis, IIsmPoint3D sAxis);
        IList<IIsmCartesianGridLine> RGridLinesInOrder { get; }
        IList<IIsmCartesianGridLine> SGridLinesInOrder { get; }
        void CopyGridLineShadowIds(double tolerance);
    }

    public interface IIsmCartesianGridLine : IIsmGridLine
    {
        new IIsmCartesianGrid Grid { get; }
        double? Coordinate { get; set; }
        IsmGridLineKind GridLineKind { get; set; }
        double? MinimumExtent { get; set; }
        double? MaximumExtent { get; set; }
    }

    public enum IsmGridLineKind { IsmGridLineAxialKind, IsmGridLineRAxisKind, IsmGridLineSAxisKind }

    internal sealed class IsmCartesianGrid : IsmObject, IIsmCartesianGrid
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.ekCartesianGrid; } }
        public IList<IIsmGridLine> GridLines { get { return GetObjects<IIsmGridLine>("GridLines"); } }
        public IIsmPoint3D Origin { get { return Get<IIsmPoint3D>("Origin"); } set { Set("Origin", value); } }
        public IIsmCartesianGridLine AddRGridLine(string id = null) { return AddLine(id, IsmGridLineKind.IsmGridLineRAxisKind); }
        public IIsmPoint3D RAxis { get { return Get<IIsmPoint3D>("RAxis"); } }
        public IIsmPoint3D SAxis { get { return Get<IIsmPoint3D>("SAxis"); } }
        public void SetRAxisSAxis(IIsmPoint3D rAxis, IIsmPoint3D sAxis) { Set("RAxis", rAxis); Set("SAxis", sAxis); }
        public IList<IIsmCartesianGridLine> RGridLinesInOrder { get { return LinesInOrder(IsmGridLineKind.IsmGridLineRAxisKind); } }
        public IList<IIsmCartesianGridLine> SGridLinesInOrder { get { return LinesInOrder(IsmGridLineKind.IsmGridLineSAxisKind); } }

        private IList<IIsmCartesianGridLine> LinesInOrder(IsmGridLineKind kind)
        {
            return System.Linq.Enumerable.ToList(System.Linq.Enumerable.OrderBy(System.Linq.Enumerable.Where(System.Linq.Enumerable.OfType<IIsmCartesianGridLine>(GridLines), l => l.GridLineKind == kind), l => l.Coordinate ?? 0));
        }
        public IIsmCartesianGridLine AddSGridLine(string id = null) { return AddLine(id, IsmGridLineKind.IsmGridLineSAxisKind); }

        /// <summary>Each line takes the id of the shadow grid's line of the same kind and coordinate (within the tolerance).</summary>
        public void CopyGridLineShadowIds(double tolerance)
        {
            IIsmCartesianGrid shadow = Shadow() as IIsmCartesianGrid;
            if (shadow == null) return;
            foreach (IsmObject line in GridLines)
            {
                IIsmCartesianGridLine mine = (IIsmCartesianGridLine)line;
                IIsmGridLine match = System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.OfType<IIsmCartesianGridLine>(shadow.GridLines),
                    s => s.GridLineKind == mine.GridLineKind && System.Math.Abs((s.Coordinate ?? 0) - (mine.Coordinate ?? 0)) <= tolerance);
                if (match != null) TakeLineId(line, match.Id);
            }
        }

        /// <summary>Gives a line of the grid the id of its shadow line, unless another object has that id.</summary>
        internal static void TakeLineId(IsmObject line, string id)
        {
            if (line.Id == id || line.Owner.FindObject(id) != null) return;
            IsmObject grid = (IsmObject)line.Owner.FindObject(((IsmRef)line.Properties["Grid"]).Ids[0]);
            IsmRef links = (IsmRef)grid.Properties["GridLines"];
            grid.Properties["GridLines"] = new IsmRef(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(links.Ids, l => l == line.Id ? id : l)));
            line.Id = id;
        }

        private IIsmCartesianGridLine AddLine(string id, IsmGridLineKind kind)
        {
            IsmCartesianGridLine line = Owner.Add(new IsmCartesianGridLine(), id);
            line.Properties["Grid"] = new IsmRef(Id);
            line.GridLineKind = kind;
            AddLink("GridLines", line.Id);
            return line;
        }
    }

    internal sealed class IsmCartesianGridLine : IsmObject, IIsmCartesianGridLine
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.ekCartesianGridLine; } }
        public IIsmCartesianGrid Grid { get { return GetObject<IIsmCartesianGrid>("Grid"); } }
        IIsmGrid IIsmGridLine.Grid { get { return Grid; } }
        public string Name { get { return Get<string>("Name"); } set { Set("Name", value); } }
        public double? Coordinate { get { return Get<double?>("Coordinate"); } set { Set("Coordinate", value); } }
        public IsmGridLineKind GridLineKind { get { return Get<IsmGridLineKind>("GridLineKind"); } set { Set("GridLineKind", value); } }
        public double? MinimumExtent { get { return Get<double?>("MinimumExtent"); } set { Set("MinimumExtent", value); } }
        public double? MaximumExtent { get { return Get<double?>("MaximumExtent"); } set { Set("MaximumExtent", value); } }
    }
}
