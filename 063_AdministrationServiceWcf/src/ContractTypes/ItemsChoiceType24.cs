namespace Administration.Service.Wcf.ContractTypes
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.3.1+1def00d3dadab9de9c7860fdb1ffec35dcade63e")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nlog-project.org/schemas/NLog.xsd", IncludeInSchema = false)]
    public enum ItemsChoiceType24
    {
        /// <remarks/>
        address,

        /// <remarks/>
        appInfo,

        /// <remarks/>
        connectionCacheSize,

        /// <remarks/>
        encoding,

        /// <remarks/>
        includeAllProperties,

        /// <remarks/>
        includeCallSite,

        /// <remarks/>
        includeMdc,

        /// <remarks/>
        includeMdlc,

        /// <remarks/>
        includeNLogData,

        /// <remarks/>
        includeNdc,

        /// <remarks/>
        includeNdlc,

        /// <remarks/>
        includeSourceInfo,

        /// <remarks/>
        keepAliveTimeSeconds,

        /// <remarks/>
        keepConnection,

        /// <remarks/>
        layout,

        /// <remarks/>
        lineEnding,

        /// <remarks/>
        loggerName,

        /// <remarks/>
        maxConnections,

        /// <remarks/>
        maxMessageSize,

        /// <remarks/>
        maxQueueSize,

        /// <remarks/>
        name,

        /// <remarks/>
        ndcItemSeparator,

        /// <remarks/>
        ndlcItemSeparator,

        /// <remarks/>
        newLine,

        /// <remarks/>
        onConnectionOverflow,

        /// <remarks/>
        onOverflow,

        /// <remarks/>
        optimizeBufferReuse,

        /// <remarks/>
        parameter,

        /// <remarks/>
        sslProtocols,
    }
}
