namespace Administration.Service.Wcf.ContractTypes
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.3.1+1def00d3dadab9de9c7860fdb1ffec35dcade63e")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "NLog.Layouts.XmlElement", Namespace = "http://www.nlog-project.org/schemas/NLog.xsd")]
    [System.Xml.Serialization.XmlRootAttribute("NLog.Layouts.XmlElement", Namespace = "http://www.nlog-project.org/schemas/NLog.xsd", IsNullable = true)]
    public class NLogLayoutsXmlElement
    {
        private object[] itemsField;

        private ItemsChoiceType4[] itemsElementNameField;

        private bool encodeField;

        private bool encodeFieldSpecified;

        private string nameField;

        private string valueField;

        private bool includeEmptyValueField;

        private bool includeEmptyValueFieldSpecified;

        private bool indentXmlField;

        private bool indentXmlFieldSpecified;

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

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("attribute", typeof(NLogLayoutsXmlAttribute))]
        [System.Xml.Serialization.XmlElementAttribute("element", typeof(NLogLayoutsXmlElement))]
        [System.Xml.Serialization.XmlElementAttribute("encode", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("excludeProperties", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("includeAllProperties", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("includeEmptyValue", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("includeMdc", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("includeMdlc", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("indentXml", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("maxRecursionLimit", typeof(string), DataType = "integer")]
        [System.Xml.Serialization.XmlElementAttribute("name", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("propertiesCollectionItemName", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("propertiesElementKeyAttribute", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("propertiesElementName", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("propertiesElementValueAttribute", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("value", typeof(Layout))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items
        {
            get => this.itemsField;
            set => this.itemsField = value;
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType4[] ItemsElementName
        {
            get => this.itemsElementNameField;
            set => this.itemsElementNameField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool encode
        {
            get => this.encodeField;
            set => this.encodeField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool encodeSpecified
        {
            get => this.encodeFieldSpecified;
            set => this.encodeFieldSpecified = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name
        {
            get => this.nameField;
            set => this.nameField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string value
        {
            get => this.valueField;
            set => this.valueField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool includeEmptyValue
        {
            get => this.includeEmptyValueField;
            set => this.includeEmptyValueField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool includeEmptyValueSpecified
        {
            get => this.includeEmptyValueFieldSpecified;
            set => this.includeEmptyValueFieldSpecified = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool indentXml
        {
            get => this.indentXmlField;
            set => this.indentXmlField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool indentXmlSpecified
        {
            get => this.indentXmlFieldSpecified;
            set => this.indentXmlFieldSpecified = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string excludeProperties
        {
            get => this.excludePropertiesField;
            set => this.excludePropertiesField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool includeAllProperties
        {
            get => this.includeAllPropertiesField;
            set => this.includeAllPropertiesField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool includeAllPropertiesSpecified
        {
            get => this.includeAllPropertiesFieldSpecified;
            set => this.includeAllPropertiesFieldSpecified = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool includeMdc
        {
            get => this.includeMdcField;
            set => this.includeMdcField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool includeMdcSpecified
        {
            get => this.includeMdcFieldSpecified;
            set => this.includeMdcFieldSpecified = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool includeMdlc
        {
            get => this.includeMdlcField;
            set => this.includeMdlcField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool includeMdlcSpecified
        {
            get => this.includeMdlcFieldSpecified;
            set => this.includeMdlcFieldSpecified = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string maxRecursionLimit
        {
            get => this.maxRecursionLimitField;
            set => this.maxRecursionLimitField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string propertiesCollectionItemName
        {
            get => this.propertiesCollectionItemNameField;
            set => this.propertiesCollectionItemNameField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string propertiesElementKeyAttribute
        {
            get => this.propertiesElementKeyAttributeField;
            set => this.propertiesElementKeyAttributeField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string propertiesElementName
        {
            get => this.propertiesElementNameField;
            set => this.propertiesElementNameField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string propertiesElementValueAttribute
        {
            get => this.propertiesElementValueAttributeField;
            set => this.propertiesElementValueAttributeField = value;
        }
    }
}
