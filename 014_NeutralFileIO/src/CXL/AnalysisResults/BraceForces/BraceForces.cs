namespace NeutralFileIO.CXL.AnalysisResults.BraceForces
{
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
	public class Brace
	{

		private LoadCase[] fieldBrFCases;

		private string braceIdField;

		private string markField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("BrFCase")]
		public LoadCase[] BrFCases
		{
			get
			{
				return this.fieldBrFCases;
			}
			set
			{
				this.fieldBrFCases = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string BraceId
		{
			get
			{
				return this.braceIdField;
			}
			set
			{
				this.braceIdField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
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
	public class LoadCase
	{

		private double fieldN;

		private string caseNoField;

		/// <remarks/>
		public double N
		{
			get
			{
				return this.fieldN;
			}
			set
			{
				this.fieldN = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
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
	}
}
