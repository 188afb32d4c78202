namespace Administration.Service.Wcf.ContractTypes
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.3.1+1def00d3dadab9de9c7860fdb1ffec35dcade63e")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "NLog.Targets.NetworkTargetOverflowAction", Namespace = "http://www.nlog-project.org/schemas/NLog.xsd")]
    [System.Xml.Serialization.XmlRootAttribute("NLog.Targets.NetworkTargetOverflowAction", Namespace = "http://www.nlog-project.org/schemas/NLog.xsd", IsNullable = false)]
    public enum NLogTargetsNetworkTargetOverflowAction
    {
        /// <remarks/>
        Error,

        /// <remarks/>
        Split,

        /// <remarks/>
        Discard,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.3.1+1def00d3dadab9de9c7860fdb1ffec35dcade63e")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "NLog.Targets.NetworkTargetConnectionsOverflowAction", Namespace = "http://www.nlog-project.org/schemas/NLog.xsd")]
    [System.Xml.Serialization.XmlRootAttribute("NLog.Targets.NetworkTargetConnectionsOverflowAction", Namespace = "http://www.nlog-project.org/schemas/NLog.xsd", IsNullable = false)]
    public enum NLogTargetsNetworkTargetConnectionsOverflowAction
    {
        /// <remarks/>
        AllowNewConnnection,

        /// <remarks/>
        DiscardMessage,

        /// <remarks/>
        Block,
    }
}
