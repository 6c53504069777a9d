namespace NeutralFileIO.CXL.AnalysisResults
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class Results
    {
        private LoadCase[] loadcasesField;

        private NeutralFileIO.CXL.AnalysisResults.BaseForces.Base[] baseForcesField;

        private NeutralFileIO.CXL.AnalysisResults.BeamEndForces.Beam[] beamEndForcesField;

        private NeutralFileIO.CXL.AnalysisResults.BraceForces.Brace[] braceForcesField;

        private string versionField;

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Case", IsNullable = false)]
        public LoadCase[] Loadcases
        {
            get
            {
                return this.loadcasesField;
            }
            set
            {
                this.loadcasesField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("BFBase", IsNullable = false)]
        public NeutralFileIO.CXL.AnalysisResults.BaseForces.Base[] BaseForces
        {
            get
            {
                return this.baseForcesField;
            }
            set
            {
                this.baseForcesField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("BEFBeam", IsNullable = false)]
        public NeutralFileIO.CXL.AnalysisResults.BeamEndForces.Beam[] BeamEndForces
        {
            get
            {
                return this.beamEndForcesField;
            }
            set
            {
                this.beamEndForcesField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("BrFBrace", IsNullable = false)]
        public NeutralFileIO.CXL.AnalysisResults.BraceForces.Brace[] BraceForces
        {
            get
            {
                return this.braceForcesField;
            }
            set
            {
                this.braceForcesField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Version
        {
            get
            {
                return this.versionField;
            }
            set
            {
                this.versionField = value;
            }
        }
    }

}
