namespace Administration.Service.Wcf.ContractTypes
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.3.1+1def00d3dadab9de9c7860fdb1ffec35dcade63e")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WrapperTargetBase))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PerfCounter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OutputDebugString))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Null))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Network))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NLogViewer))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ColoredConsole))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Chainsaw))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nlog-project.org/schemas/NLog.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.nlog-project.org/schemas/NLog.xsd", IsNullable = true)]
    public abstract class Target
    {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.3.1+1def00d3dadab9de9c7860fdb1ffec35dcade63e")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BufferingWrapper))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AutoFlushWrapper))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nlog-project.org/schemas/NLog.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.nlog-project.org/schemas/NLog.xsd", IsNullable = true)]
    public abstract class WrapperTargetBase : Target
    {
    }
}
