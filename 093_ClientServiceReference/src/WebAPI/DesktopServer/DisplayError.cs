namespace Client.ServiceReference.WebAPI.DesktopServer
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum DisplayError
    {

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"None")]
        None = 0,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"InitialisationError")]
        InitialisationError = 1,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"ConnectionFailed")]
        ConnectionFailed = 2,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"DuplicateConnection")]
        DuplicateConnection = 3,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"OperationFailedForOneOrMoreDisplays")]
        OperationFailedForOneOrMoreDisplays = 4,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"OperationNotSupportedForAnyDisplay")]
        OperationNotSupportedForAnyDisplay = 5,
    }
}
