using System.Collections.Generic;
using Tekla.Structures.Drawing;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Line = Tekla.Structures.Geometry3d.Line;

namespace RebarGroupMarking
{
    /// <summary>A picked rebar group: the model group and its drawing object.</summary>
    public class RebGroup
    {
        public RebarGroup RebarGroup { get; set; }
        public ReinforcementGroup ReinforcementGroup { get; set; }
    }

    /// <summary>A picked single bar: the model bar and its drawing object.</summary>
    public class RebarSingle
    {
        public SingleRebar SingleRebar { get; set; }
        public ReinforcementSingle ReinforcementSingle { get; set; }
    }

    /// <summary>A picked bar set: the model set, its single bars and its drawing object.</summary>
    public class RebarSetGroup
    {
        public RebarSet RebarSet { get; set; }
        public List<Reinforcement> SingleRebarList { get; set; }
        public ReinforcementSetGroup ReinforcementSetGroup { get; set; }
    }

    /// <summary>The drawing object a mark belongs to, with the bars of a set (empty otherwise).</summary>
    public struct RebarStruct
    {
        public ReinforcementBase ReinforcementBase;
        public List<Reinforcement> ReinforcementList;
    }

    /// <summary>A crossing of a bar with the distribution line: the symbol point and its short line.</summary>
    public class LineAndSymbol
    {
        public Point Point { get; set; }
        public bool Visible { get; set; }
        public LineSegment LineSegment { get; set; }
        public bool DrawSymbol { get; set; }
    }

    /// <summary>The running offsets while the symbols are drawn one after another.</summary>
    public struct DrawSymbolParams
    {
        public double DistanceA;
        public double MoveSummary;
        public Line LastGoodLine;
        public int Orientation;
    }

    /// <summary>Which of the D1, D2, E, H and V properties hold a usable value.</summary>
    public class LineProperties
    {
        public bool ExistD1Property { get; set; }
        public bool ExistD2Property { get; set; }
        public bool ExistEProperty { get; set; }
        public bool ExistHProperty { get; set; }
        public bool ExistVProperty { get; set; }
        public bool OriginD1 { get; set; }
    }

    /// <summary>The distances between the picked and computed points that bound the properties.</summary>
    public class LineDistances
    {
        public double DistanceP1P2 { get; set; }
        public double DistanceP2P3 { get; set; }
        public double DistanceP1P3 { get; set; }
        public double DistanceP2E { get; set; }
    }

    /// <summary>The crossings of one group or set with what is needed to make their symbols.</summary>
    public struct IntersectParams
    {
        public Vector RebarVector;
        public int RebarCount;
        public ReinforcementGroup DrawingGroup;
        public Solid RebarSolid;
        public List<Point> ResultRebarPointList;
        public List<Point> Result;
    }

    /// <summary>The group, bar or set whose crossings are counted, and the line they are taken on.</summary>
    public class MainIntersectParams
    {
        public Reinforcement RebarGroup { get; set; }
        public ReinforcementBase Reinforcement { get; set; }
        public Point Origin { get; set; }
        public List<Reinforcement> RebarList { get; set; }
        public Vector Vector { get; set; }
        public RebarSet RebarSet { get; set; }
    }
}
