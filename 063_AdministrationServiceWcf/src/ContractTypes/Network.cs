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
    public partial class Network : Target
    {
        private object[] itemsField;

        private ItemsChoiceType23[] itemsElementNameField;

        private string nameField;

        private string layoutField;

        private string encodingField;

        private LineEndingMode lineEndingField;

        private bool lineEndingFieldSpecified;

        private string maxMessageSizeField;

        private bool newLineField;

        private bool newLineFieldSpecified;

        private string addressField;

        private string connectionCacheSizeField;

        private bool keepConnectionField;

        private bool keepConnectionFieldSpecified;

        private string maxConnectionsField;

        private string maxQueueSizeField;

        private NLogTargetsNetworkTargetConnectionsOverflowAction onConnectionOverflowField;

        private bool onConnectionOverflowFieldSpecified;

        private NLogTargetsNetworkTargetOverflowAction onOverflowField;

        private bool onOverflowFieldSpecified;

        private SystemSecurityAuthenticationSslProtocols sslProtocolsField;

        private bool sslProtocolsFieldSpecified;

        private string keepAliveTimeSecondsField;

        private bool optimizeBufferReuseField;

        private bool optimizeBufferReuseFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("address", typeof(Layout))]
        [System.Xml.Serialization.XmlElementAttribute("connectionCacheSize", typeof(string), DataType = "integer")]
        [System.Xml.Serialization.XmlElementAttribute("encoding", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("keepAliveTimeSeconds", typeof(string), DataType = "integer")]
        [System.Xml.Serialization.XmlElementAttribute("keepConnection", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("layout", typeof(Layout))]
        [System.Xml.Serialization.XmlElementAttribute("lineEnding", typeof(LineEndingMode))]
        [System.Xml.Serialization.XmlElementAttribute("maxConnections", typeof(string), DataType = "integer")]
        [System.Xml.Serialization.XmlElementAttribute("maxMessageSize", typeof(string), DataType = "integer")]
        [System.Xml.Serialization.XmlElementAttribute("maxQueueSize", typeof(string), DataType = "integer")]
        [System.Xml.Serialization.XmlElementAttribute("name", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("newLine", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("onConnectionOverflow", typeof(NLogTargetsNetworkTargetConnectionsOverflowAction))]
        [System.Xml.Serialization.XmlElementAttribute("onOverflow", typeof(NLogTargetsNetworkTargetOverflowAction))]
        [System.Xml.Serialization.XmlElementAttribute("optimizeBufferReuse", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("sslProtocols", typeof(SystemSecurityAuthenticationSslProtocols))]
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
        public ItemsChoiceType23[] ItemsElementName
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
        public string layout
        {
            get
            {
                return this.layoutField;
            }
            set
            {
                this.layoutField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string encoding
        {
            get
            {
                return this.encodingField;
            }
            set
            {
                this.encodingField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public LineEndingMode lineEnding
        {
            get
            {
                return this.lineEndingField;
            }
            set
            {
                this.lineEndingField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lineEndingSpecified
        {
            get
            {
                return this.lineEndingFieldSpecified;
            }
            set
            {
                this.lineEndingFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string maxMessageSize
        {
            get
            {
                return this.maxMessageSizeField;
            }
            set
            {
                this.maxMessageSizeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool newLine
        {
            get
            {
                return this.newLineField;
            }
            set
            {
                this.newLineField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool newLineSpecified
        {
            get
            {
                return this.newLineFieldSpecified;
            }
            set
            {
                this.newLineFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string address
        {
            get
            {
                return this.addressField;
            }
            set
            {
                this.addressField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string connectionCacheSize
        {
            get
            {
                return this.connectionCacheSizeField;
            }
            set
            {
                this.connectionCacheSizeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool keepConnection
        {
            get
            {
                return this.keepConnectionField;
            }
            set
            {
                this.keepConnectionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool keepConnectionSpecified
        {
            get
            {
                return this.keepConnectionFieldSpecified;
            }
            set
            {
                this.keepConnectionFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string maxConnections
        {
            get
            {
                return this.maxConnectionsField;
            }
            set
            {
                this.maxConnectionsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string maxQueueSize
        {
            get
            {
                return this.maxQueueSizeField;
            }
            set
            {
                this.maxQueueSizeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public NLogTargetsNetworkTargetConnectionsOverflowAction onConnectionOverflow
        {
            get
            {
                return this.onConnectionOverflowField;
            }
            set
            {
                this.onConnectionOverflowField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool onConnectionOverflowSpecified
        {
            get
            {
                return this.onConnectionOverflowFieldSpecified;
            }
            set
            {
                this.onConnectionOverflowFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public NLogTargetsNetworkTargetOverflowAction onOverflow
        {
            get
            {
                return this.onOverflowField;
            }
            set
            {
                this.onOverflowField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool onOverflowSpecified
        {
            get
            {
                return this.onOverflowFieldSpecified;
            }
            set
            {
                this.onOverflowFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public SystemSecurityAuthenticationSslProtocols sslProtocols
        {
            get
            {
                return this.sslProtocolsField;
            }
            set
            {
                this.sslProtocolsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sslProtocolsSpecified
        {
            get
            {
                return this.sslProtocolsFieldSpecified;
            }
            set
            {
                this.sslProtocolsFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string keepAliveTimeSeconds
        {
            get
            {
                return this.keepAliveTimeSecondsField;
            }
            set
            {
                this.keepAliveTimeSecondsField = value;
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
