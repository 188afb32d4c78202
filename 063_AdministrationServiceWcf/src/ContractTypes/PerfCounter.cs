namespace Administration.Service.Wcf.ContractTypes
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.3.1+1def00d3dadab9de9c7860fdb1ffec35dcade63e")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nlog-project.org/schemas/NLog.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.nlog-project.org/schemas/NLog.xsd", IsNullable = true)]
    public partial class PerfCounter : Target
    {
        private object[] itemsField;

        private ItemsChoiceType26[] itemsElementNameField;

        private string nameField;

        private bool autoCreateField;

        private bool autoCreateFieldSpecified;

        private string categoryNameField;

        private string counterHelpField;

        private string counterNameField;

        private SystemDiagnosticsPerformanceCounterType counterTypeField;

        private bool counterTypeFieldSpecified;

        private string incrementValueField;

        private string instanceNameField;

        private bool optimizeBufferReuseField;

        private bool optimizeBufferReuseFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("autoCreate", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("categoryName", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("counterHelp", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("counterName", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("counterType", typeof(SystemDiagnosticsPerformanceCounterType))]
        [System.Xml.Serialization.XmlElementAttribute("incrementValue", typeof(Layout))]
        [System.Xml.Serialization.XmlElementAttribute("instanceName", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("name", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("optimizeBufferReuse", typeof(bool))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType26[] ItemsElementName
        {
            get
            {
                return this.itemsElementNameField;
            }
            set
            {
                this.itemsElementNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool autoCreate
        {
            get
            {
                return this.autoCreateField;
            }
            set
            {
                this.autoCreateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool autoCreateSpecified
        {
            get
            {
                return this.autoCreateFieldSpecified;
            }
            set
            {
                this.autoCreateFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string categoryName
        {
            get
            {
                return this.categoryNameField;
            }
            set
            {
                this.categoryNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string counterHelp
        {
            get
            {
                return this.counterHelpField;
            }
            set
            {
                this.counterHelpField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string counterName
        {
            get
            {
                return this.counterNameField;
            }
            set
            {
                this.counterNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public SystemDiagnosticsPerformanceCounterType counterType
        {
            get
            {
                return this.counterTypeField;
            }
            set
            {
                this.counterTypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool counterTypeSpecified
        {
            get
            {
                return this.counterTypeFieldSpecified;
            }
            set
            {
                this.counterTypeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string incrementValue
        {
            get
            {
                return this.incrementValueField;
            }
            set
            {
                this.incrementValueField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string instanceName
        {
            get
            {
                return this.instanceNameField;
            }
            set
            {
                this.instanceNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool optimizeBufferReuse
        {
            get
            {
                return this.optimizeBufferReuseField;
            }
            set
            {
                this.optimizeBufferReuseField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool optimizeBufferReuseSpecified
        {
            get
            {
                return this.optimizeBufferReuseFieldSpecified;
            }
            set
            {
                this.optimizeBufferReuseFieldSpecified = value;
            }
        }
    }
}
