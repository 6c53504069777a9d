using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Xml;
using System.Xml.Schema;

namespace NeutralFileIO.CXL
{
	public class Attributes : IXmlSerializable
	{
		public Attributes()
		{
			AttributeList = new Dictionary<string, string>();
		}

		public Dictionary<string, string> AttributeList { get; set; }

		public void WriteXml(XmlWriter writer)
		{
			foreach (KeyValuePair<string, string> i in AttributeList)
			{
				writer.WriteElementString(i.Key, i.Value);
			}
		}

		public void ReadXml(XmlReader reader)
		{
			AttributeList = new Dictionary<string, string>();
			reader.MoveToContent();
			bool firstpass = true;
			if (!reader.IsEmptyElement)
			{
				while (reader.NodeType != XmlNodeType.EndElement)
				{
					if (firstpass && !reader.IsEmptyElement)
					{
						reader.Read(); //to move on to the subsequant elements
						firstpass = false;
					}
					if (reader.IsStartElement())
					{
						if (!reader.IsEmptyElement)
						{
							string key = reader.Name;
							string value = reader.ReadString(); //Read the text inside the element
							if (!AttributeList.ContainsKey(key))
							{
								AttributeList.Add(key, value);
							}
							reader.ReadEndElement();
						}
						else
						{
							reader.Read(); //Read the empty element, ignore as it has no use
						}
					}
				}
				reader.ReadEndElement(); //Read the EndOfElement
			}
			else
			{
				reader.Read();//Read the empty element (parent element), ignore
			}
		}

		public XmlSchema GetSchema()
		{
			return null;
		}

	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
	public class DeletedItems
	{

		private string[] uuidFields;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("UUID", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string[] UUIDs
		{
			get
			{
				return this.uuidFields;
			}
			set
			{
				this.uuidFields = value;
			}
		}
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
	public class GridLine
	{

		private int endNodeField;

		private string gridRefField;

		private int startNodeField;

		private int arcNodeField;

		private string gridIdField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int StartNode
		{
			get
			{
				return this.startNodeField;
			}
			set
			{
				this.startNodeField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int EndNode
		{
			get
			{
				return this.endNodeField;
			}
			set
			{
				this.endNodeField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int ArcNode
		{
			get
			{
				return this.arcNodeField;
			}
			set
			{
				this.arcNodeField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string GridRef
		{
			get
			{
				return this.gridRefField;
			}
			set
			{
				this.gridRefField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string GridId
		{
			get
			{
				if (this.gridIdField == null)
				{
					Guid guid = Guid.NewGuid();
					this.gridIdField = guid.ToString();
				}
				return this.gridIdField;
			}
			set
			{
				this.gridIdField = value;
			}
		}
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
	public class Grids
	{

		private GridLine[] gridLinesField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("GridLine", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public GridLine[] GridLines
		{
			get
			{
				return this.gridLinesField;
			}
			set
			{
				this.gridLinesField = value;
			}
		}
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
	public class JointCoord : IEquatable<object>
	{
		private int idField;

		private double fieldX;

		private double fieldY;

		private double fieldZ;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public double X
		{
			get
			{
				return this.fieldX;
			}
			set
			{
				this.fieldX = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public double Y
		{
			get
			{
				return this.fieldY;
			}
			set
			{
				this.fieldY = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public double Z
		{
			get
			{
				return this.fieldZ;
			}
			set
			{
				this.fieldZ = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int Id
		{
			get
			{
				return this.idField;
			}
			set
			{
				this.idField = value;
			}
		}

		public override bool Equals(object obj)
		{
			var otherCoord = obj as JointCoord;//null if not JointCoord

			if (ReferenceEquals(this, otherCoord))
			{
				return true;
			}
			else if (obj is JointCoord)
			{
				if (Math.Abs(fieldX - otherCoord.fieldX) < 1.001 && Math.Abs(fieldY - otherCoord.fieldY) < 1.001 && Math.Abs(fieldZ - otherCoord.fieldZ) < 1.001)
				//there are some points in xml results a little bit apart from each other, corrected by nearest decimal number
					return true;
			}
			else
			{
				throw new ArgumentException("Object is not a Person.");
			}
			return false;
		}

		public override int GetHashCode()
		{
			// Equals compares within a tolerance, so nearby coordinates must share one hash code
			return 0;
		}
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
	public class JointCoords
	{

		private JointCoord[] coordsField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("Coord", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public JointCoord[] Coords
		{
			get
			{
				return this.coordsField;
			}
			set
			{
				this.coordsField = value;
			}
		}
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
	public class Level
	{
		private int floorFlagField;

		private string nameField;

		private string levelIdField;

		private double fieldZLevel;

		private bool hasMembers;

		private bool extraLevel;

		[XmlIgnore]
		public bool HasMembers
		{
			get
			{
				return this.hasMembers;
			}
			set
			{
				this.hasMembers = value;
			}
		}

		[XmlIgnore]
		public bool ExtraLevel
		{
			get
			{
				return this.extraLevel;
			}
			set
			{
				this.extraLevel = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Name
		{
			get
			{
				return this.nameField;
			}
			set
			{
				this.nameField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string LevelId
		{
			get
			{
				return this.levelIdField;
			}
			set
			{
				this.levelIdField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public double ZLevel
		{
			get
			{
				return this.fieldZLevel;
			}
			set
			{
				this.fieldZLevel = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int Floor
		{
			get
			{
				return this.floorFlagField;
			}
			set
			{
				this.floorFlagField = value;
			}
		}
	}
}
