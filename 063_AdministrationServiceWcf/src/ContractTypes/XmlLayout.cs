namespace Administration.Service.Wcf.ContractTypes {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.3.1+1def00d3dadab9de9c7860fdb1ffec35dcade63e")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nlog-project.org/schemas/NLog.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.nlog-project.org/schemas/NLog.xsd", IsNullable = true)]
    public class XmlLayout : Layout {
        
        private object[] items1Field;
        
        private Items1ChoiceType8[] items1ElementNameField;
        
        private string excludePropertiesField;
        
        private bool includeAllPropertiesField;
        
        private bool includeAllPropertiesFieldSpecified;
        
        private bool includeMdcField;
        
        private bool includeMdcFieldSpecified;
        
        private bool includeMdlcField;
        
        private bool includeMdlcFieldSpecified;
        
        private string maxRecursionLimitField;
        
        private string propertiesCollectionItemNameField;
        
        private string propertiesElementKeyAttributeField;
        
        private string propertiesElementNameField;
        
        private string propertiesElementValueAttributeField;
        
        private string elementNameField;
        
        private string elementValueField;
        
        private bool includeEmptyValueField;
        
        private bool includeEmptyValueFieldSpecified;
        
        private bool indentXmlField;
        
        private bool indentXmlFieldSpecified;
        
        private bool elementEncodeField;
        
        private bool elementEncodeFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("attribute", typeof(NLogLayoutsXmlAttribute))]
        [System.Xml.Serialization.XmlElementAttribute("element", typeof(NLogLayoutsXmlElement))]
        [System.Xml.Serialization.XmlElementAttribute("elementEncode", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("elementName", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("elementValue", typeof(Layout))]
        [System.Xml.Serialization.XmlElementAttribute("excludeProperties", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("includeAllProperties", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("includeEmptyValue", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("includeMdc", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("includeMdlc", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("indentXml", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("maxRecursionLimit", typeof(string), DataType="integer")]
        [System.Xml.Serialization.XmlElementAttribute("propertiesCollectionItemName", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("propertiesElementKeyAttribute", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("propertiesElementName", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("propertiesElementValueAttribute", typeof(string))]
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
        public Items1ChoiceType8[] Items1ElementName {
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
        public string propertiesCollectionItemName {
            get {
                return this.propertiesCollectionItemNameField;
            }
            set {
                this.propertiesCollectionItemNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string propertiesElementKeyAttribute {
            get {
                return this.propertiesElementKeyAttributeField;
            }
            set {
                this.propertiesElementKeyAttributeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string propertiesElementName {
            get {
                return this.propertiesElementNameField;
            }
            set {
                this.propertiesElementNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string propertiesElementValueAttribute {
            get {
                return this.propertiesElementValueAttributeField;
            }
            set {
                this.propertiesElementValueAttributeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string elementName {
            get {
                return this.elementNameField;
            }
            set {
                this.elementNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string elementValue {
            get {
                return this.elementValueField;
            }
            set {
                this.elementValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool includeEmptyValue {
            get {
                return this.includeEmptyValueField;
            }
            set {
                this.includeEmptyValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool includeEmptyValueSpecified {
            get {
                return this.includeEmptyValueFieldSpecified;
            }
            set {
                this.includeEmptyValueFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool indentXml {
            get {
                return this.indentXmlField;
            }
            set {
                this.indentXmlField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool indentXmlSpecified {
            get {
                return this.indentXmlFieldSpecified;
            }
            set {
                this.indentXmlFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool elementEncode {
            get {
                return this.elementEncodeField;
            }
            set {
                this.elementEncodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool elementEncodeSpecified {
            get {
                return this.elementEncodeFieldSpecified;
            }
            set {
                this.elementEncodeFieldSpecified = value;
            }
        }
    }
}
