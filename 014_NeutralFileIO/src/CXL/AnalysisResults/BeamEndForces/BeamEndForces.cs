namespace NeutralFileIO.CXL.AnalysisResults.BeamEndForces
{
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
	public class Beam
	{

		private LoadCase[] fieldBefCase;

		private string beamIdField;

		private string markField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("BEFCase")]
		public LoadCase[] BefCase
		{
			get
			{
				return this.fieldBefCase;
			}
			set
			{
				this.fieldBefCase = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string BeamId
		{
			get
			{
				return this.beamIdField;
			}
			set
			{
				this.beamIdField = value;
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

		private BeamEndForceEnd fieldBefEnd1;

		private BeamEndForceEnd fieldBefEnd2;

		private string caseNoField;

		/// <remarks/>
		public BeamEndForceEnd BEFEnd1
		{
			get
			{
				return this.fieldBefEnd1;
			}
			set
			{
				this.fieldBefEnd1 = value;
			}
		}

		/// <remarks/>
		public BeamEndForceEnd BEFEnd2
		{
			get
			{
				return this.fieldBefEnd2;
			}
			set
			{
				this.fieldBefEnd2 = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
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

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
	public class BeamEndForceEnd
	{

		private double fieldVx;

		private double fieldVy;

		private double fieldVz;

		private double fieldMx;

		private double fieldMy;

		private double fieldMz;

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double Vx
		{
			get
			{
				return this.fieldVx;
			}
			set
			{
				this.fieldVx = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double Vy
		{
			get
			{
				return this.fieldVy;
			}
			set
			{
				this.fieldVy = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double Vz
		{
			get
			{
				return this.fieldVz;
			}
			set
			{
				this.fieldVz = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double Mx
		{
			get
			{
				return this.fieldMx;
			}
			set
			{
				this.fieldMx = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double My
		{
			get
			{
				return this.fieldMy;
			}
			set
			{
				this.fieldMy = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double Mz
		{
			get
			{
				return this.fieldMz;
			}
			set
			{
				this.fieldMz = value;
			}
		}
	}
}
