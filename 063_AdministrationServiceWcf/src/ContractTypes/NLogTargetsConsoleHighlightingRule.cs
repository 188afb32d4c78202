namespace Administration.Service.Wcf.ContractTypes
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.3.1+1def00d3dadab9de9c7860fdb1ffec35dcade63e")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "NLog.Targets.ConsoleRowHighlightingRule", Namespace = "http://www.nlog-project.org/schemas/NLog.xsd")]
    [System.Xml.Serialization.XmlRootAttribute("NLog.Targets.ConsoleRowHighlightingRule", Namespace = "http://www.nlog-project.org/schemas/NLog.xsd", IsNullable = true)]
    public class NLogTargetsConsoleRowHighlightingRule
    {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.3.1+1def00d3dadab9de9c7860fdb1ffec35dcade63e")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "NLog.Targets.ConsoleWordHighlightingRule", Namespace = "http://www.nlog-project.org/schemas/NLog.xsd")]
    [System.Xml.Serialization.XmlRootAttribute("NLog.Targets.ConsoleWordHighlightingRule", Namespace = "http://www.nlog-project.org/schemas/NLog.xsd", IsNullable = true)]
    public class NLogTargetsConsoleWordHighlightingRule
    {
    }
}
