// Stand-in for the host API (see stubs/README.md): bolts that join a part to another; the bolt
// positions are measured from FirstPosition towards SecondPosition. The parts are kept by id. A
// bolt runs across the line and across the horizontal at right angles to it; its solid (the holes)
// is a square of the bolt size where the bolt passes through the bolted parts.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Internal;

namespace Tekla.Structures.Model
{
    public abstract class BoltGroup : ModelObject
    {
        public enum BoltTypeEnum { BOLT_TYPE_SITE, BOLT_TYPE_WORKSHOP }
        public enum BoltThreadInMaterialEnum { BOLT_THREAD_IN_MATERIAL_YES, BOLT_THREAD_IN_MATERIAL_NO }

        [JsonProperty] internal int PartToBeBoltedId, PartToBoltToId;
        Part partToBeBolted, partToBoltTo;

        public Part PartToBeBolted
        {
            get => partToBeBolted ?? (PartToBeBoltedId != 0 ? Load(PartToBeBoltedId) as Part : null);
            set { partToBeBolted = value; PartToBeBoltedId = value?.Identifier.ID ?? 0; }
        }

        public Part PartToBoltTo
        {
            get => partToBoltTo ?? (PartToBoltToId != 0 ? Load(PartToBoltToId) as Part : null);
            set { partToBoltTo = value; PartToBoltToId = value?.Identifier.ID ?? 0; }
        }

        public Point FirstPosition { get; set; } = new Point();
        public Point SecondPosition { get; set; } = new Point();
        public double BoltSize { get; set; }
        public double Tolerance { get; set; }
        public string BoltStandard { get; set; } = "";
        public BoltTypeEnum BoltType { get; set; } = BoltTypeEnum.BOLT_TYPE_WORKSHOP;
        public double CutLength { get; set; }
        public double Length { get; set; }
        public double ExtraLength { get; set; }
        public BoltThreadInMaterialEnum ThreadInMaterial { get; set; }
        public Position Position { get; set; } = new Position();
        public bool Bolt { get; set; } = true;
        public bool Washer1 { get; set; } = true;
        public bool Washer2 { get; set; } = true;
        public bool Washer3 { get; set; } = true;
        public bool Nut1 { get; set; } = true;
        public bool Nut2 { get; set; } = true;
        public bool Hole1 { get; set; } = true;
        public bool Hole2 { get; set; } = true;
        public bool Hole3 { get; set; } = true;
        public bool Hole4 { get; set; } = true;
        public bool Hole5 { get; set; } = true;
        public Offset StartPointOffset { get; set; } = new Offset();
        public Offset EndPointOffset { get; set; } = new Offset();
        public double SlottedHoleX { get; set; }
        public double SlottedHoleY { get; set; }
        public bool RotateSlots { get; set; }

        internal override void BeforeStore()
        {
            if (partToBeBolted != null) PartToBeBoltedId = partToBeBolted.Identifier.ID;
            if (partToBoltTo != null) PartToBoltToId = partToBoltTo.Identifier.ID;
        }

        /// <summary>The bolt centres, in the coordinates of the group's points.</summary>
        internal virtual List<Point> Centres() => new List<Point> { new Point(FirstPosition) };

        /// <summary>The bolt centres (Point), in the current work plane.</summary>
        public System.Collections.ArrayList BoltPositions => new System.Collections.ArrayList(Centres());

        /// <summary>The unit vectors along the line, across it (horizontal; global X for a vertical line) and along the bolts.</summary>
        internal Vector[] Axes()
        {
            Vector x = new Vector(SecondPosition - FirstPosition).GetNormal();
            Vector y = new Vector(0, 0, 1).Cross(x);
            y = y.GetLength() < 1e-9 ? new Vector(1, 0, 0) : y.GetNormal();
            return new[] { x, y, x.Cross(y).GetNormal() };
        }

        /// <summary>The holes (global): where each bolt passes through the bolted parts; none when it misses them.</summary>
        internal List<Prism> Holes()
        {
            var holes = new List<Prism>();
            var global = (BoltGroup)LoadGlobal(Identifier.ID);
            if (global == null) return holes;
            Vector[] axes = global.Axes();
            var bodies = new[] { global.PartToBeBoltedId, global.PartToBoltToId }.Distinct()
                .Select(id => LoadGlobal(id) as Part).Where(p => p != null).SelectMany(p => p.Body()).ToList();
            double r = System.Math.Max(global.BoltSize, 1) / 2;
            foreach (Point c in global.Centres())
            {
                Point a = c + (Point)(axes[2] * -100000), b = c + (Point)(axes[2] * 100000);
                foreach (double[] iv in Prism.Merge(bodies.SelectMany(p => p.Inside(a, b))))
                    holes.Add(new Prism(c, axes[0], axes[1], Prism.Rectangle(-r, -r, r, r), (iv[0] - 0.5) * 200000, (iv[1] - 0.5) * 200000));
            }
            return holes;
        }

        /// <summary>A bolt group joins two stored parts.</summary>
        public override bool Insert() => PartToBeBolted != null && PartToBoltTo != null && base.Insert();

        internal override string Describe() => base.Describe() + " size=" + BoltSize.ToString(System.Globalization.CultureInfo.InvariantCulture)
            + " standard=" + BoltStandard + " type=" + BoltType + " parts=" + PartToBeBoltedId + "," + PartToBoltToId
            + " from=" + FirstPosition + " to=" + SecondPosition;
    }
}
