namespace Administration.Service.Wcf.ContractTypes
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.3.1+1def00d3dadab9de9c7860fdb1ffec35dcade63e")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FastUTC))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FastLocal))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AccurateUTC))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AccurateLocal))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nlog-project.org/schemas/NLog.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.nlog-project.org/schemas/NLog.xsd", IsNullable = true)]
    public abstract class TimeSource
    {
    }
}
