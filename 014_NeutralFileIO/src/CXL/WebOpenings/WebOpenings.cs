namespace NeutralFileIO.CXL.WebOpenings {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class Openings {
        
        private Beam[] webOpeningBeamField;
        
        [System.Xml.Serialization.XmlElementAttribute("WOBeam", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Beam[] WoWebOpeningBeams {
            get {
                return this.webOpeningBeamField;
            }
            set {
                this.webOpeningBeamField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class Stiffener {

        private string sideField;

        private double thicknessField;

        private double widthField;

        private double lengthField;

        private double offsetField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Side {
            get {
                return this.sideField;
            }
            set {
                this.sideField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Thick {
            get {
                return this.thicknessField;
            }
            set {
                this.thicknessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Offset {
            get {
                return this.offsetField;
            }
            set {
                this.offsetField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class Stiffeners {
        
        private string stiffTypeField;

        private double fieldTw;

        private double thicknessField;
        
        private double lengthField;

        private Stiffener topStiffenerField;

        private Stiffener btmStiffenerField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string StiffType {
            get {
                return this.stiffTypeField;
            }
            set {
                this.stiffTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double tw {
            get {
                return this.fieldTw;
            }
            set {
                this.fieldTw = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Thick {
            get {
                return this.thicknessField;
            }
            set {
                this.thicknessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("TopStiff", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Stiffener TopStiffener {
            get {
                return this.topStiffenerField;
            }
            set {
                this.topStiffenerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("BottomStiff", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Stiffener BottomStiffener {
            get {
                return this.btmStiffenerField;
            }
            set {
                this.btmStiffenerField = value;
            }
        }
    }
}

namespace NeutralFileIO.CXL.WebOpenings {
    using System.Xml.Serialization;

    public class Beam {

        [XmlAttribute]
        public string BeamId { get; set; }

        [XmlAttribute]
        public string Mark { get; set; }

        [XmlElement("Opening")]
        public Opening[] WebOpenings { get; set; }
    }

    public class Opening {

        public string Type { get; set; }

        public double DistAlong { get; set; }

        public double DistDown { get; set; }

        public double Depth { get; set; }

        public double Breadth { get; set; }

        public Stiffeners Stiffeners { get; set; }
    }
}
