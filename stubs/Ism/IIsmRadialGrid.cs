// Stand-in for the ISM SDK's radial grid: circular lines (a radius) and radial lines (an angle) about its origin.
using System.Collections.Generic;
using System.Linq;

namespace Bentley.Structural.Ism.Api_5_0
{
    public interface IIsmRadialGrid : IIsmGrid
    {
        IIsmPoint3D Origin { get; set; }
        IIsmPoint3D RAxis { get; }
        IIsmPoint3D SAxis { get; }
        string ShortId { get; }
        void SetRAxisSAxis(IIsmPoint3D rAxis, IIsmPoint3D sAxis);
        IList<IIsmCircularGridLine> CircularGridLines { get; }
        IList<IIsmCircularGridLine> CircularGridLinesInOrder { get; }
        IList<IIsmRadialGridLine> RadialGridLines { get; }
        IList<IIsmRadialGridLine> RadialGridLinesInOrder { get; }
        IIsmCircularGridLine AddCircularGridLine(string id = null);
        IIsmRadialGridLine AddRadialGridLine(string id = null);
        void CopyGridLineShadowIds(double radiusTolerance, double angleTolerance);
    }

    internal sealed class IsmRadialGrid : IsmObject, IIsmRadialGrid
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.ekRadialGrid; } }
        public IList<IIsmGridLine> GridLines { get { return GetObjects<IIsmGridLine>("GridLines"); } }
        public IIsmPoint3D Origin { get { return Get<IIsmPoint3D>("Origin"); } set { Set("Origin", value); } }
        public IIsmPoint3D RAxis { get { return Get<IIsmPoint3D>("RAxis"); } }
        public IIsmPoint3D SAxis { get { return Get<IIsmPoint3D>("SAxis"); } }
        public void SetRAxisSAxis(IIsmPoint3D rAxis, IIsmPoint3D sAxis) { Set("RAxis", rAxis); Set("SAxis", sAxis); }
        public IList<IIsmCircularGridLine> CircularGridLines { get { return GridLines.OfType<IIsmCircularGridLine>().ToList(); } }
        public IList<IIsmCircularGridLine> CircularGridLinesInOrder { get { return CircularGridLines.OrderBy(l => l.Radius ?? 0).ToList(); } }
        public IList<IIsmRadialGridLine> RadialGridLines { get { return GridLines.OfType<IIsmRadialGridLine>().ToList(); } }
        public IList<IIsmRadialGridLine> RadialGridLinesInOrder { get { return RadialGridLines.OrderBy(l => l.Angle ?? 0).ToList(); } }
        public IIsmCircularGridLine AddCircularGridLine(string id = null) { return AddLine(new IsmCircularGridLine(), id); }
        public IIsmRadialGridLine AddRadialGridLine(string id = null) { return AddLine(new IsmRadialGridLine(), id); }

        /// <summary>Each line takes the id of the shadow grid's line of the same radius or angle (within the tolerances).</summary>
        public void CopyGridLineShadowIds(double radiusTolerance, double angleTolerance)
        {
            IIsmRadialGrid shadow = Shadow() as IIsmRadialGrid;
            if (shadow == null) return;
            foreach (IsmObject line in GridLines.Cast<IsmObject>().ToList())
            {
                IIsmCircularGridLine circle = line as IIsmCircularGridLine;
                IIsmRadialGridLine radial = line as IIsmRadialGridLine;
                IIsmGridLine match = circle != null
                    ? (IIsmGridLine)shadow.CircularGridLines.FirstOrDefault(s => System.Math.Abs((s.Radius ?? 0) - (circle.Radius ?? 0)) <= radiusTolerance)
                    : shadow.RadialGridLines.FirstOrDefault(s => System.Math.Abs((s.Angle ?? 0) - (radial.Angle ?? 0)) <= angleTolerance);
                if (match != null) IsmCartesianGrid.TakeLineId(line, match.Id);
            }
        }

        private T AddLine<T>(T line, string id) where T : IsmObject
        {
            Owner.Add(line, id).Properties["Grid"] = new IsmRef(Id);
            AddLink("GridLines", line.Id);
            return line;
        }
    }
}
