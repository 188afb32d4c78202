namespace Administration.Service.Wcf.ContractTypes {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.3.1+1def00d3dadab9de9c7860fdb1ffec35dcade63e")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nlog-project.org/schemas/NLog.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.nlog-project.org/schemas/NLog.xsd", IsNullable = true)]
    public class JsonLayout : Layout {
        
        private object[] items1Field;
        
        private Items1ChoiceType5[] items1ElementNameField;
        
        private string excludePropertiesField;
        
        private bool includeAllPropertiesField;
        
        private bool includeAllPropertiesFieldSpecified;
        
        private bool includeGdcField;
        
        private bool includeGdcFieldSpecified;
        
        private bool includeMdcField;
        
        private bool includeMdcFieldSpecified;
        
        private bool includeMdlcField;
        
        private bool includeMdlcFieldSpecified;
        
        private string maxRecursionLimitField;
        
        private bool renderEmptyObjectField;
        
        private bool renderEmptyObjectFieldSpecified;
        
        private bool suppressSpacesField;
        
        private bool suppressSpacesFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("attribute", typeof(NLogLayoutsJsonAttribute))]
        [System.Xml.Serialization.XmlElementAttribute("excludeProperties", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("includeAllProperties", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("includeGdc", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("includeMdc", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("includeMdlc", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("maxRecursionLimit", typeof(string), DataType="integer")]
        [System.Xml.Serialization.XmlElementAttribute("renderEmptyObject", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("suppressSpaces", typeof(bool))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("Items1ElementName")]
        public object[] Items1 {
            get {
                return this.items1Field;
            }
            set {
                this.items1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Items1ElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Items1ChoiceType5[] Items1ElementName {
            get {
                return this.items1ElementNameField;
            }
            set {
                this.items1ElementNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string excludeProperties {
            get {
                return this.excludePropertiesField;
            }
            set {
                this.excludePropertiesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool includeAllProperties {
            get {
                return this.includeAllPropertiesField;
            }
            set {
                this.includeAllPropertiesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool includeAllPropertiesSpecified {
            get {
                return this.includeAllPropertiesFieldSpecified;
            }
            set {
                this.includeAllPropertiesFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool includeGdc {
            get {
                return this.includeGdcField;
            }
            set {
                this.includeGdcField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool includeGdcSpecified {
            get {
                return this.includeGdcFieldSpecified;
            }
            set {
                this.includeGdcFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool includeMdc {
            get {
                return this.includeMdcField;
            }
            set {
                this.includeMdcField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool includeMdcSpecified {
            get {
                return this.includeMdcFieldSpecified;
            }
            set {
                this.includeMdcFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool includeMdlc {
            get {
                return this.includeMdlcField;
            }
            set {
                this.includeMdlcField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool includeMdlcSpecified {
            get {
                return this.includeMdlcFieldSpecified;
            }
            set {
                this.includeMdlcFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string maxRecursionLimit {
            get {
                return this.maxRecursionLimitField;
            }
            set {
                this.maxRecursionLimitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool renderEmptyObject {
            get {
                return this.renderEmptyObjectField;
            }
            set {
                this.renderEmptyObjectField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool renderEmptyObjectSpecified {
            get {
                return this.renderEmptyObjectFieldSpecified;
            }
            set {
                this.renderEmptyObjectFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool suppressSpaces {
            get {
                return this.suppressSpacesField;
            }
            set {
                this.suppressSpacesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool suppressSpacesSpecified {
            get {
                return this.suppressSpacesFieldSpecified;
            }
            set {
                this.suppressSpacesFieldSpecified = value;
            }
        }
    }
}
