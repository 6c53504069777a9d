namespace NeutralFileIO.CXL {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Xml.Schema;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class Truss {
        
        private string trussIdField;
        
        private string trussNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TrussName {
            get {
                return this.trussNameField;
            }
            set {
                this.trussNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TrussId {
            get {
                return this.trussIdField;
            }
            set {
                this.trussIdField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class Trusses
    {

        private Truss[] trussItemField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TrussItem", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Truss[] TrussItem
        {
            get
            {
                return this.trussItemField;
            }
            set
            {
                this.trussItemField = value;
            }
        }
    }
}
