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
    public partial class NLogViewer : Target
    {
        private object[] itemsField;

        private ItemsChoiceType24[] itemsElementNameField;

        private string nameField;

        private string encodingField;

        private string layoutField;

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

        private NLogTargetsNetworkTargetConnectionsOverflowAction onConnectionOverflowField;

        private bool onConnectionOverflowFieldSpecified;

        private NLogTargetsNetworkTargetOverflowAction onOverflowField;

        private bool onOverflowFieldSpecified;

        private SystemSecurityAuthenticationSslProtocols sslProtocolsField;

        private bool sslProtocolsFieldSpecified;

        private string maxQueueSizeField;

        private string keepAliveTimeSecondsField;

        private string ndlcItemSeparatorField;

        private bool includeSourceInfoField;

        private bool includeSourceInfoFieldSpecified;

        private string loggerNameField;

        private bool includeNLogDataField;

        private bool includeNLogDataFieldSpecified;

        private bool includeNdlcField;

        private bool includeNdlcFieldSpecified;

        private bool includeNdcField;

        private bool includeNdcFieldSpecified;

        private bool includeMdlcField;

        private bool includeMdlcFieldSpecified;

        private bool includeMdcField;

        private bool includeMdcFieldSpecified;

        private bool includeCallSiteField;

        private bool includeCallSiteFieldSpecified;

        private bool includeAllPropertiesField;

        private bool includeAllPropertiesFieldSpecified;

        private string appInfoField;

        private string ndcItemSeparatorField;

        private bool optimizeBufferReuseField;

        private bool optimizeBufferReuseFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("address", typeof(Layout))]
        [System.Xml.Serialization.XmlElementAttribute("appInfo", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("connectionCacheSize", typeof(string), DataType = "integer")]
        [System.Xml.Serialization.XmlElementAttribute("encoding", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("includeAllProperties", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("includeCallSite", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("includeMdc", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("includeMdlc", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("includeNLogData", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("includeNdc", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("includeNdlc", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("includeSourceInfo", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("keepAliveTimeSeconds", typeof(string), DataType = "integer")]
        [System.Xml.Serialization.XmlElementAttribute("keepConnection", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("layout", typeof(Layout))]
        [System.Xml.Serialization.XmlElementAttribute("lineEnding", typeof(LineEndingMode))]
        [System.Xml.Serialization.XmlElementAttribute("loggerName", typeof(Layout))]
        [System.Xml.Serialization.XmlElementAttribute("maxConnections", typeof(string), DataType = "integer")]
        [System.Xml.Serialization.XmlElementAttribute("maxMessageSize", typeof(string), DataType = "integer")]
        [System.Xml.Serialization.XmlElementAttribute("maxQueueSize", typeof(string), DataType = "integer")]
        [System.Xml.Serialization.XmlElementAttribute("name", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("ndcItemSeparator", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("ndlcItemSeparator", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("newLine", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("onConnectionOverflow", typeof(NLogTargetsNetworkTargetConnectionsOverflowAction))]
        [System.Xml.Serialization.XmlElementAttribute("onOverflow", typeof(NLogTargetsNetworkTargetOverflowAction))]
        [System.Xml.Serialization.XmlElementAttribute("optimizeBufferReuse", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("parameter", typeof(NLogTargetsNLogViewerParameterInfo))]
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
        public ItemsChoiceType24[] ItemsElementName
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
        public string ndlcItemSeparator
        {
            get
            {
                return this.ndlcItemSeparatorField;
            }
            set
            {
                this.ndlcItemSeparatorField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool includeSourceInfo
        {
            get
            {
                return this.includeSourceInfoField;
            }
            set
            {
                this.includeSourceInfoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool includeSourceInfoSpecified
        {
            get
            {
                return this.includeSourceInfoFieldSpecified;
            }
            set
            {
                this.includeSourceInfoFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string loggerName
        {
            get
            {
                return this.loggerNameField;
            }
            set
            {
                this.loggerNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool includeNLogData
        {
            get
            {
                return this.includeNLogDataField;
            }
            set
            {
                this.includeNLogDataField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool includeNLogDataSpecified
        {
            get
            {
                return this.includeNLogDataFieldSpecified;
            }
            set
            {
                this.includeNLogDataFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool includeNdlc
        {
            get
            {
                return this.includeNdlcField;
            }
            set
            {
                this.includeNdlcField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool includeNdlcSpecified
        {
            get
            {
                return this.includeNdlcFieldSpecified;
            }
            set
            {
                this.includeNdlcFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool includeNdc
        {
            get
            {
                return this.includeNdcField;
            }
            set
            {
                this.includeNdcField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool includeNdcSpecified
        {
            get
            {
                return this.includeNdcFieldSpecified;
            }
            set
            {
                this.includeNdcFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool includeMdlc
        {
            get
            {
                return this.includeMdlcField;
            }
            set
            {
                this.includeMdlcField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool includeMdlcSpecified
        {
            get
            {
                return this.includeMdlcFieldSpecified;
            }
            set
            {
                this.includeMdlcFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool includeMdc
        {
            get
            {
                return this.includeMdcField;
            }
            set
            {
                this.includeMdcField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool includeMdcSpecified
        {
            get
            {
                return this.includeMdcFieldSpecified;
            }
            set
            {
                this.includeMdcFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool includeCallSite
        {
            get
            {
                return this.includeCallSiteField;
            }
            set
            {
                this.includeCallSiteField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool includeCallSiteSpecified
        {
            get
            {
                return this.includeCallSiteFieldSpecified;
            }
            set
            {
                this.includeCallSiteFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool includeAllProperties
        {
            get
            {
                return this.includeAllPropertiesField;
            }
            set
            {
                this.includeAllPropertiesField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool includeAllPropertiesSpecified
        {
            get
            {
                return this.includeAllPropertiesFieldSpecified;
            }
            set
            {
                this.includeAllPropertiesFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string appInfo
        {
            get
            {
                return this.appInfoField;
            }
            set
            {
                this.appInfoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ndcItemSeparator
        {
            get
            {
                return this.ndcItemSeparatorField;
            }
            set
            {
                this.ndcItemSeparatorField = value;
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
