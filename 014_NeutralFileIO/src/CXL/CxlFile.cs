namespace NeutralFileIO.CXL {
    using System;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("Designer", Namespace="", IsNullable=false)]
    public class CXLFile {
        
        private VersionInfo versionField;
        
        private ModelDescription modelDescriptionField;
        
        private JointCoords jointCoordsField;
        
        private PolygonSections polygonSectionsField;
        
        private Levels levelsField;
        
        private Grids gridsField;
        
        private UserDefinedSections userDefinedSectionsField;
        
        private Members membersField;
        
        private ShearWalls fastrakShearWallsField;
        
        private Slabs fastrakSlabsField;
        
        private Supports supportsField;

        private Trusses trussesField;
        
        private Groups groupsField;
        
        private WestokMacros westokMacrosField;
        
        private NeutralFileIO.CXL.WebOpenings.Openings webOpeningsField;
        
        private DeletedItems deletedItemsField;
        
        private NeutralFileIO.CXL.AnalysisResults.Results analysisResultsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Version", typeof(VersionInfo), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public VersionInfo Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ModelDescription", typeof(ModelDescription), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ModelDescription ModelDescription {
            get {
                return this.modelDescriptionField;
            }
            set {
                this.modelDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("JointCoords", typeof(JointCoords), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public JointCoords JointCoords {
            get {
                return this.jointCoordsField;
            }
            set {
                this.jointCoordsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PolygonSections", typeof(PolygonSections), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PolygonSections FastrakPolygonSections {
            get {
                return this.polygonSectionsField;
            }
            set {
                this.polygonSectionsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Levels", typeof(Levels), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Levels FastrakLevels {
            get {
                return this.levelsField;
            }
            set {
                this.levelsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Grids", typeof(Grids), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Grids Grids {
            get {
                return this.gridsField;
            }
            set {
                this.gridsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("UserDefinedSections", typeof(UserDefinedSections), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public UserDefinedSections UserDefinedSections {
            get {
                return this.userDefinedSectionsField;
            }
            set {
                this.userDefinedSectionsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Members", typeof(Members), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Members FastrakMembers {
            get {
                return this.membersField;
            }
            set {
                this.membersField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ShearWalls", typeof(ShearWalls), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ShearWalls FastrakShearWalls {
            get {
                return this.fastrakShearWallsField;
            }
            set {
                this.fastrakShearWallsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Slabs", typeof(Slabs), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Slabs FastrakSlabs {
            get {
                return this.fastrakSlabsField;
            }
            set {
                this.fastrakSlabsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Supports", typeof(Supports), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Supports FastrakSupports {
            get {
                return this.supportsField;
            }
            set {
                this.supportsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Groups", typeof(Groups), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Groups FastrakGroups {
            get {
                return this.groupsField;
            }
            set {
                this.groupsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Trusses", typeof(Trusses), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Trusses FastrakTrusses
        {
            get
            {
                return this.trussesField;
            }
            set
            {
                this.trussesField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("WestokMacros", typeof(WestokMacros), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public WestokMacros WestokMacros {
            get {
                return this.westokMacrosField;
            }
            set {
                this.westokMacrosField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("WebOpenings", typeof(NeutralFileIO.CXL.WebOpenings.Openings), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public NeutralFileIO.CXL.WebOpenings.Openings WebOpenings {
            get {
                return this.webOpeningsField;
            }
            set {
                this.webOpeningsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DeletedItems", typeof(DeletedItems), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DeletedItems DeletedItems {
            get {
                return this.deletedItemsField;
            }
            set {
                this.deletedItemsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AnalysisResults", typeof(NeutralFileIO.CXL.AnalysisResults.Results), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public NeutralFileIO.CXL.AnalysisResults.Results AnalysisResults {
            get {
                return this.analysisResultsField;
            }
            set {
                this.analysisResultsField = value;
            }
        }
    }
}
