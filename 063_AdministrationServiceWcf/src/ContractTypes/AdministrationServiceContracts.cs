namespace Administration.Service.Wcf.ContractTypes
{
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.3.1+1def00d3dadab9de9c7860fdb1ffec35dcade63e")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="NLog.Targets.WebServiceProtocol", Namespace="http://www.nlog-project.org/schemas/NLog.xsd")]
    [System.Xml.Serialization.XmlRootAttribute("NLog.Targets.WebServiceProtocol", Namespace="http://www.nlog-project.org/schemas/NLog.xsd", IsNullable=false)]
    public enum NLogTargetsWebServiceProtocol {
        
        Soap11,
        
        Soap12,
        
        HttpPost,
        
        HttpGet,
        
        JsonPost,
        
        XmlPost,
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.3.1+1def00d3dadab9de9c7860fdb1ffec35dcade63e")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="NLog.Targets.WebServiceProxyType", Namespace="http://www.nlog-project.org/schemas/NLog.xsd")]
    [System.Xml.Serialization.XmlRootAttribute("NLog.Targets.WebServiceProxyType", Namespace="http://www.nlog-project.org/schemas/NLog.xsd", IsNullable=false)]
    public enum NLogTargetsWebServiceProxyType {
        
        DefaultWebProxy,
        
        AutoProxy,
        
        NoProxy,
        
        ProxyAddress,
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.3.1+1def00d3dadab9de9c7860fdb1ffec35dcade63e")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="NLog.Targets.Wrappers.AsyncTargetWrapperOverflowAction", Namespace="http://www.nlog-project.org/schemas/NLog.xsd")]
    [System.Xml.Serialization.XmlRootAttribute("NLog.Targets.Wrappers.AsyncTargetWrapperOverflowAction", Namespace="http://www.nlog-project.org/schemas/NLog.xsd", IsNullable=false)]
    public enum NLogTargetsWrappersAsyncTargetWrapperOverflowAction {
        
        Grow,
        
        Discard,
        
        Block,
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.3.1+1def00d3dadab9de9c7860fdb1ffec35dcade63e")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="NLog.Targets.Wrappers.BufferingTargetWrapperOverflowAction", Namespace="http://www.nlog-project.org/schemas/NLog.xsd")]
    [System.Xml.Serialization.XmlRootAttribute("NLog.Targets.Wrappers.BufferingTargetWrapperOverflowAction", Namespace="http://www.nlog-project.org/schemas/NLog.xsd", IsNullable=false)]
    public enum NLogTargetsWrappersBufferingTargetWrapperOverflowAction {
        
        Flush,
        
        Discard,
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.3.1+1def00d3dadab9de9c7860fdb1ffec35dcade63e")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="NLog.Targets.Wrappers.LogOnProviderType", Namespace="http://www.nlog-project.org/schemas/NLog.xsd")]
    [System.Xml.Serialization.XmlRootAttribute("NLog.Targets.Wrappers.LogOnProviderType", Namespace="http://www.nlog-project.org/schemas/NLog.xsd", IsNullable=false)]
    public enum NLogTargetsWrappersLogOnProviderType {
        
        Default,
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.3.1+1def00d3dadab9de9c7860fdb1ffec35dcade63e")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="NLog.Targets.Wrappers.SecurityImpersonationLevel", Namespace="http://www.nlog-project.org/schemas/NLog.xsd")]
    [System.Xml.Serialization.XmlRootAttribute("NLog.Targets.Wrappers.SecurityImpersonationLevel", Namespace="http://www.nlog-project.org/schemas/NLog.xsd", IsNullable=false)]
    public enum NLogTargetsWrappersSecurityImpersonationLevel {
        
        Anonymous,
        
        Identification,
        
        Impersonation,
        
        Delegation,
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.3.1+1def00d3dadab9de9c7860fdb1ffec35dcade63e")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="NLog.Targets.Wrappers.SecurityLogOnType", Namespace="http://www.nlog-project.org/schemas/NLog.xsd")]
    [System.Xml.Serialization.XmlRootAttribute("NLog.Targets.Wrappers.SecurityLogOnType", Namespace="http://www.nlog-project.org/schemas/NLog.xsd", IsNullable=false)]
    public enum NLogTargetsWrappersSecurityLogOnType {
        
        Interactive,
        
        Network,
        
        Batch,
        
        Service,
        
        NetworkClearText,
        
        NewCredentials,
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.3.1+1def00d3dadab9de9c7860fdb1ffec35dcade63e")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="System.Data.CommandType", Namespace="http://www.nlog-project.org/schemas/NLog.xsd")]
    [System.Xml.Serialization.XmlRootAttribute("System.Data.CommandType", Namespace="http://www.nlog-project.org/schemas/NLog.xsd", IsNullable=false)]
    public enum SystemDataCommandType {
        
        Text,
        
        StoredProcedure,
        
        TableDirect,
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.3.1+1def00d3dadab9de9c7860fdb1ffec35dcade63e")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="System.Diagnostics.PerformanceCounterType", Namespace="http://www.nlog-project.org/schemas/NLog.xsd")]
    [System.Xml.Serialization.XmlRootAttribute("System.Diagnostics.PerformanceCounterType", Namespace="http://www.nlog-project.org/schemas/NLog.xsd", IsNullable=false)]
    public enum SystemDiagnosticsPerformanceCounterType {
        
        NumberOfItems32,
        
        NumberOfItems64,
        
        NumberOfItemsHEX32,
        
        NumberOfItemsHEX64,
        
        RateOfCountsPerSecond32,
        
        RateOfCountsPerSecond64,
        
        CountPerTimeInterval32,
        
        CountPerTimeInterval64,
        
        RawFraction,
        
        RawBase,
        
        AverageTimer32,
        
        AverageBase,
        
        AverageCount64,
        
        SampleFraction,
        
        SampleCounter,
        
        SampleBase,
        
        CounterTimer,
        
        CounterTimerInverse,
        
        Timer100Ns,
        
        Timer100NsInverse,
        
        ElapsedTime,
        
        CounterMultiTimer,
        
        CounterMultiTimerInverse,
        
        CounterMultiTimer100Ns,
        
        CounterMultiTimer100NsInverse,
        
        CounterMultiBase,
        
        CounterDelta32,
        
        CounterDelta64,
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.3.1+1def00d3dadab9de9c7860fdb1ffec35dcade63e")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="System.Net.Mail.SmtpDeliveryMethod", Namespace="http://www.nlog-project.org/schemas/NLog.xsd")]
    [System.Xml.Serialization.XmlRootAttribute("System.Net.Mail.SmtpDeliveryMethod", Namespace="http://www.nlog-project.org/schemas/NLog.xsd", IsNullable=false)]
    public enum SystemNetMailSmtpDeliveryMethod {
        
        Network,
        
        SpecifiedPickupDirectory,
        
        PickupDirectoryFromIis,
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.3.1+1def00d3dadab9de9c7860fdb1ffec35dcade63e")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="System.Security.Authentication.SslProtocols", Namespace="http://www.nlog-project.org/schemas/NLog.xsd")]
    [System.Xml.Serialization.XmlRootAttribute("System.Security.Authentication.SslProtocols", Namespace="http://www.nlog-project.org/schemas/NLog.xsd", IsNullable=false)]
    public enum SystemSecurityAuthenticationSslProtocols {
        
        None,
        
        Ssl2,
        
        Ssl3,
        
        Tls,
        
        Tls11,
        
        Tls12,
        
        Default,
    }
}
