namespace Administration.Service.Wcf.ContractTypes
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.3.1+1def00d3dadab9de9c7860fdb1ffec35dcade63e")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nlog-project.org/schemas/NLog.xsd", IncludeInSchema = false)]
    public enum ItemsChoiceType25
    {
        /// <remarks/>
        formatMessage,

        /// <remarks/>
        layout,

        /// <remarks/>
        name,

        /// <remarks/>
        optimizeBufferReuse,
    }
}
