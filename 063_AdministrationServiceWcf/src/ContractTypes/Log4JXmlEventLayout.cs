namespace Administration.Service.Wcf.ContractTypes {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.3.1+1def00d3dadab9de9c7860fdb1ffec35dcade63e")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nlog-project.org/schemas/NLog.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.nlog-project.org/schemas/NLog.xsd", IsNullable = true)]
    public class Log4JXmlEventLayout : Layout {
        
        private object[] items1Field;
        
        private Items1ChoiceType7[] items1ElementNameField;
        
        private bool includeAllPropertiesField;
        
        private bool includeAllPropertiesFieldSpecified;
        
        private bool includeCallSiteField;
        
        private bool includeCallSiteFieldSpecified;
        
        private bool includeMdcField;
        
        private bool includeMdcFieldSpecified;
        
        private bool includeMdlcField;
        
        private bool includeMdlcFieldSpecified;
        
        private bool includeNdcField;
        
        private bool includeNdcFieldSpecified;
        
        private bool includeNdlcField;
        
        private bool includeNdlcFieldSpecified;
        
        private bool includeSourceInfoField;
        
        private bool includeSourceInfoFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("includeAllProperties", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("includeCallSite", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("includeMdc", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("includeMdlc", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("includeNdc", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("includeNdlc", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("includeSourceInfo", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("parameter", typeof(NLogTargetsNLogViewerParameterInfo))]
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
        public Items1ChoiceType7[] Items1ElementName {
            get {
                return this.items1ElementNameField;
            }
            set {
                this.items1ElementNameField = value;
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
        public bool includeCallSite {
            get {
                return this.includeCallSiteField;
            }
            set {
                this.includeCallSiteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool includeCallSiteSpecified {
            get {
                return this.includeCallSiteFieldSpecified;
            }
            set {
                this.includeCallSiteFieldSpecified = value;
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
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool includeNdc {
            get {
                return this.includeNdcField;
            }
            set {
                this.includeNdcField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool includeNdcSpecified {
            get {
                return this.includeNdcFieldSpecified;
            }
            set {
                this.includeNdcFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool includeNdlc {
            get {
                return this.includeNdlcField;
            }
            set {
                this.includeNdlcField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool includeNdlcSpecified {
            get {
                return this.includeNdlcFieldSpecified;
            }
            set {
                this.includeNdlcFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool includeSourceInfo {
            get {
                return this.includeSourceInfoField;
            }
            set {
                this.includeSourceInfoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool includeSourceInfoSpecified {
            get {
                return this.includeSourceInfoFieldSpecified;
            }
            set {
                this.includeSourceInfoFieldSpecified = value;
            }
        }
    }
}
