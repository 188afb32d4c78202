namespace Client.ServiceReference.WebAPI.DesktopServer
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum DisplayControlState
    {

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"NotSupported")]
        NotSupported = 0,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"SupportedAndNotConfigured")]
        SupportedAndNotConfigured = 1,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"SupportedConfiguredAndConnected")]
        SupportedConfiguredAndConnected = 2,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"SupportedConfiguredAndNotConnected")]
        SupportedConfiguredAndNotConnected = 3,
    }
}
