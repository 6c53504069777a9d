using System.Xml;
using System.Xml.Serialization;

namespace NeutralFileIO.CXL
{
	// The CXL elements that CxlFile.cs names and the generated models above leave out, in the same
	// shape: a list element holding one element per item, ids and names as attributes.

	public class VersionInfo
	{
		public string ProductName { get; set; }

		public string ProductVersion { get; set; }
	}

	public class ModelDescription
	{
	}

	public class Supports
	{
	}

	public class Groups
	{
	}

	public class PolygonSections
	{
		[XmlElement("ShapeItem")]
		public ShapeItem[] ShapeItems { get; set; }
	}

	public class ShapeItem
	{
		[XmlAttribute]
		public string ShapeName { get; set; }

		public PolygonVertices PolygonVertices { get; set; }
	}

	public class PolygonVertices
	{
		[XmlElement("PolygonVertex")]
		public PolygonVertex[] PolygonVertexList { get; set; }
	}

	public class PolygonVertex
	{
		public double X { get; set; }

		public double Y { get; set; }

		public int ArcFlag { get; set; }
	}

	public class Levels
	{
		[XmlElement("Level")]
		public Level[] LevelsList { get; set; }
	}

	public class UserDefinedSections
	{
		[XmlElement("SectionItem")]
		public SectionItem[] SectionItem { get; set; }
	}

	public class SectionItem
	{
		[XmlAttribute]
		public string SectionName { get; set; }

		public string ProfileType { get; set; }

		public SectionParameters Parameters { get; set; }
	}

	public class SectionParameters
	{
		[XmlAnyElement]
		public XmlElement[] ParameterList { get; set; }
	}

	public class Members
	{
		[XmlElement("Member")]
		public Member[] MemberList { get; set; }
	}

	public class Member
	{
		[XmlAttribute]
		public string MemberId { get; set; }

		public string SectionSize { get; set; }

		public string Code { get; set; }

		public string MaterialGrade { get; set; }

		public int StartNode { get; set; }

		public int EndNode { get; set; }

		public string ArcNode { get; set; }

		public string ArcRadius { get; set; }

		[XmlIgnore]
		public bool HasArcPoint { get { return !string.IsNullOrEmpty(ArcNode); } }

		public int HorizontalAlignment { get; set; }

		public int VerticalAlignment { get; set; }

		public double HorizontalOffset { get; set; }

		public double VerticalOffset { get; set; }

		public double Rotation { get; set; }

		public string GravityOnly { get; set; }

		public int TrussId { get; set; }

		public string WestokMacroName { get; set; }

		[XmlElement("EndReleases")]
		public MemberEndReleases[] EndReleases { get; set; }

		public Attributes MemberAttributes { get; set; }
	}

	/// <summary>One end release record; Orion reads the default (both ends fixed).</summary>
	public class MemberEndReleases
	{
	}

	public class ShearWalls
	{
		[XmlElement("ShearWall")]
		public ShearWall[] ShearWallList { get; set; }
	}

	public class ShearWall
	{
		[XmlAttribute]
		public string WallId { get; set; }

		public int StartNode { get; set; }

		public int EndNode { get; set; }

		public string MaterialGrade { get; set; }

		public double Height { get; set; }

		public double Thickness { get; set; }

		public int HorizontalAlignment { get; set; }

		public Attributes WallAttributes { get; set; }
	}

	public class Slabs
	{
		[XmlElement("Slab")]
		public Slab[] SlabList { get; set; }
	}

	public class Slab
	{
		[XmlAttribute]
		public string SlabId { get; set; }

		public string Grade { get; set; }

		/// <summary>Node ids, each with an optional flag letter: "12 15A 18C 21".</summary>
		public string Polygon { get; set; }

		public double Depth { get; set; }

		public double SpanDir { get; set; }

		public double VerticalOffset { get; set; }

		public int VerticalAlignment { get; set; }

		public Attributes SlabAttributes { get; set; }
	}
}
