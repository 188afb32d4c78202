namespace Client.ServiceReference.WebAPI.DesktopServer
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum DongleType
    {

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"UnknownDongle")]
        UnknownDongle = 0,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"GreenDongle")]
        GreenDongle = 1,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"RedDongle")]
        RedDongle = 2,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"StandardDongle")]
        StandardDongle = 3,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"ProDongle")]
        ProDongle = 4,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"Vms1Dongle")]
        Vms1Dongle = 5,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"Vms2Dongle")]
        Vms2Dongle = 6,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"Vms3Dongle")]
        Vms3Dongle = 7,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"BasicDongle")]
        BasicDongle = 8,
    }
}
