namespace Shared.Licensing.Interface
{
    using System.ComponentModel;

    /// <summary>
    /// An Enumeration of the dongle types.
    /// </summary>
    public enum DongleType
    {
        /// <summary>
        /// Unknown Dongle.
        /// </summary>
        [Description("Unknown")]
        UnknownDongle,

        /// <summary>
        /// Green Dongle.
        /// </summary>
        [Description("GREEN")]
        GreenDongle,

        /// <summary>
        /// Red Dongle.
        /// </summary>
        [Description("RED")]
        RedDongle,

        /// <summary>
        /// Wallcontrol 10 Standard Dongle.
        /// </summary>
        [Description("WallControl 10 Standard")]
        WallControlTenStandardDongle,

        /// <summary>
        /// Wallcontrol 10 Enterprise Dongle.
        /// </summary>
        [Description("WallControl 10 Pro")]
        WallControlTenEnterpriseDongle,

        /// <summary>
        /// Wallcontrol 10 VMS1 Dongle.
        /// </summary>
        [Description("WallControl 10 VMS1")]
        WallControlTenVms1Dongle,

        /// <summary>
        /// Wallcontrol 10 VMS2 Dongle.
        /// </summary>
        [Description("WallControl 10 VMS2")]
        WallControlTenVms2Dongle,

        /// <summary>
        /// Wallcontrol 10 VMS3 Dongle.
        /// </summary>
        [Description("WallControl 10 VMS3")]
        WallControlTenVms3Dongle,

        /// <summary>
        /// Wallcontrol 10 Basic Dongle.
        /// </summary>
        [Description("WallControl 10 Basic")]
        WallControlTenBasicDongle,

        /// <summary>
        /// HealthSuite Evaluation Dongle.
        /// </summary>
        HealthSuiteEvaluation,

        /// <summary>
        /// HealthSuite Dongle.
        /// </summary>
        HealthSuite,

        /// <summary>
        /// Zentevik HealthSuite Dongle.
        /// </summary>
        ZentevikHealthSuite,

        /// <summary>
        /// BlueApex Dongle.
        /// </summary>
        BlueApex,

        /// <summary>
        /// Insight Dongle.
        /// </summary>
        Insight,

        /// <summary>
        /// Master Demo Beta Dongle.
        /// </summary>
        MasterDemoBeta,

        /// <summary>
        /// MC0242 Dongle.
        /// </summary>
        MC0242,

        /// <summary>
        /// WMV SQX Dongle.
        /// </summary>
        WMV_SQX,

        /// <summary>
        /// SQX Basic Duo Dongle.
        /// </summary>
        SqxBasicDuo,

        /// <summary>
        /// Pro 1520 SR Trio Dongle.
        /// </summary>
        Pro1520SrTrio,

        /// <summary>
        /// Pro Up To Ten Dongle.
        /// </summary>
        ProUpToTen,

        /// <summary>
        /// Pro Up To Fourteen Dongle.
        /// </summary>
        ProUpToFourteen,

        /// <summary>
        /// Pro Up To Twenty Four Dongle.
        /// </summary>
        ProUpToTwentyFour,

        /// <summary>
        /// F18 Dongle.
        /// </summary>
        F18,
        W10,
        HaspEntHe,
        HaspEntHeMax,

        /// <summary>
        /// Pro Dongle.
        /// </summary>
        [Description("Pro")]
        Pro,

        /// <summary>
        /// Connect8 Lite Dongle.
        /// </summary>
        [Description("Connect8 Lite")]
        Connect8Lite,

        /// <summary>
        /// x17 Dongle.
        /// </summary>
        [Description("x17")]
        x17,

        /// <summary>
        /// No Dongle.
        /// </summary>
        [Description("None")]
        None,

        /// <summary>
        /// Demo Dongle.
        /// </summary>
        [Description("Demo")]
        Demo,

        /// <summary>
        /// Wallcontrol 10 Basic Dongle, under the name that the web API's checks use.
        /// </summary>
        [Description("WallControl 10 Basic")]
        Basic = WallControlTenBasicDongle
    }
}
