using System.Xml.Serialization;

namespace NeutralFileIO.CXL.AnalysisResults.BaseForces
{
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
	public class Base
	{
		private Case[] fieldBfCases;

		private string nodeNoField;

		private string markField;

		/// <remarks/>
		[XmlElement("BFCase")]
		public Case[] BFCases
		{
			get
			{
				return this.fieldBfCases;
			}
			set
			{
				this.fieldBfCases = value;
			}
		}

		/// <remarks/>
		[XmlAttribute()]
		public string NodeNo
		{
			get
			{
				return this.nodeNoField;
			}
			set
			{
				this.nodeNoField = value;
			}
		}

		/// <remarks/>
		[XmlAttribute()]
		public string Mark
		{
			get
			{
				return this.markField;
			}
			set
			{
				this.markField = value;
			}
		}
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
	public class Case
	{

		private string caseNoField;

		private double fieldFv;

		private double fmajField;

		private double fminField;

		private double mmajField;

		private double mminField;

		/// <remarks/>
		[XmlAttribute()]
		public string CaseNo
		{
			get
			{
				return this.caseNoField;
			}
			set
			{
				this.caseNoField = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public double Fv
		{
			get
			{
				return this.fieldFv;
			}
			set
			{
				this.fieldFv = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public double Fmaj
		{
			get
			{
				return this.fmajField;
			}
			set
			{
				this.fmajField = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public double Fmin
		{
			get
			{
				return this.fminField;
			}
			set
			{
				this.fminField = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public double Mmaj
		{
			get
			{
				return this.mmajField;
			}
			set
			{
				this.mmajField = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public double Mmin
		{
			get
			{
				return this.mminField;
			}
			set
			{
				this.mminField = value;
			}
		}
	}

}
