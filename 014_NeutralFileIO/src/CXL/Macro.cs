namespace NeutralFileIO.CXL {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class WestokMacro {
        
        private double diameterField;

        private string lowerCodeField;

        private string lowerSectionField;

        private string macroIdField;

        private int numCellsField;

        private double pitchField;
        
        private double fieldS1;
        
        private double setbackLField;
        
        private double setbackRField;

        private string upperCodeField;

        private string upperSectionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumCells {
            get {
                return this.numCellsField;
            }
            set {
                this.numCellsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Diameter {
            get {
                return this.diameterField;
            }
            set {
                this.diameterField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Pitch {
            get {
                return this.pitchField;
            }
            set {
                this.pitchField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UpperSection {
            get {
                return this.upperSectionField;
            }
            set {
                this.upperSectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UpperCode {
            get {
                return this.upperCodeField;
            }
            set {
                this.upperCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LowerSection {
            get {
                return this.lowerSectionField;
            }
            set {
                this.lowerSectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LowerCode {
            get {
                return this.lowerCodeField;
            }
            set {
                this.lowerCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double SetbackR {
            get {
                return this.setbackRField;
            }
            set {
                this.setbackRField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double SetbackL {
            get {
                return this.setbackLField;
            }
            set {
                this.setbackLField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double S1 {
            get {
                return this.fieldS1;
            }
            set {
                this.fieldS1 = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MacroId {
            get {
                return this.macroIdField;
            }
            set {
                this.macroIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class WestokMacros {
        
        private WestokMacro[] macrosField;
        
        [System.Xml.Serialization.XmlElementAttribute("WestokMacro", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public WestokMacro[] Macros {
            get {
                return this.macrosField;
            }
            set {
                this.macrosField = value;
            }
        }
    }
}
