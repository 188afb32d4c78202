/*
 * Declares Windows Firewall COM interfaces and enums as embedded interop types. ComImport with a
 * Guid marks each interface as a COM interface, and TypeIdentifier lets the runtime treat these
 * declarations as the same types as those in the firewall type library. Only the members in use
 * are declared, and methods named _VtblGap reserve the skipped vtable slots so that each declared
 * member keeps its slot. The chain runs from INetFwMgr through its local policy to the current
 * profile, and from INetFwPolicy2 to its rule collection, where INetFwRule2 rules are added or
 * removed by name.
 */
namespace NetFwTypeLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The entry point of the first chain: LocalPolicy leads to INetFwPolicy, whose CurrentProfile
    /// exposes FirewallEnabled.
    /// </summary>
    [ComImport, Guid("F7898AF5-CAC4-4632-A2EC-DA06E5111AF2"), TypeIdentifier]
    public interface INetFwMgr
    {
        /// <summary>
        /// DispId gives the dispatch id. MethodImpl with InternalCall and Runtime marks each
        /// accessor as carried out through COM interop rather than by a managed body.
        /// </summary>
        [DispId(1)]
        INetFwPolicy LocalPolicy { [return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][DispId(1)] get; }
    }

    [ComImport, Guid("D46D2478-9AC9-4008-9DC7-5563CE5536CC"), TypeIdentifier]
    public interface INetFwPolicy
    {
        [DispId(1)]
        INetFwProfile CurrentProfile { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [ComImport, Guid("174A0DDA-E9F9-449D-993B-21AB667CA456"), TypeIdentifier]
    public interface INetFwProfile
    {
        /// <summary>
        /// FirewallEnabled can be both read and written, so setting it changes the profile's state
        /// through COM.
        /// </summary>
        [DispId(2)]
        bool FirewallEnabled { [DispId(2)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; [DispId(2)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
    }

    [ComImport, Guid("98325047-C671-4174-8D81-DEFCD3F03186"), TypeIdentifier]
    public interface INetFwPolicy2
    {
        /// <summary>
        /// CurrentProfileTypes comes back as a plain int.
        /// </summary>
        [DispId(1)]
        int CurrentProfileTypes { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][DispId(1)] get; }

        /// <summary>
        /// In a _VtblGap name, the number after the last underscore is the slot count, so this
        /// reserves ten slots before Rules. Renaming, reordering or deleting it would bind Rules to
        /// the wrong COM method.
        /// </summary>
        void _VtblGap1_10();
        [DispId(7)]
        NetFwTypeLib.INetFwRules Rules { [DispId(7)][return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
    }

    /// <summary>
    /// Deriving from IEnumerable lets callers iterate the rule collection with foreach.
    /// </summary>
    [ComImport, TypeIdentifier, Guid("9C4C6277-5027-441E-AFAE-CA1F542DA009")]
    public interface INetFwRules : System.Collections.IEnumerable
    {
        /// <summary>
        /// Reserves one slot ahead of Add, keeping Add and Remove at their COM positions.
        /// </summary>
        void _VtblGap1_1();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] NetFwTypeLib.INetFwRule rule);
        /// <summary>
        /// Removes a rule by its Name, which is marshalled as a BSTR.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Remove([In, MarshalAs(UnmanagedType.BStr)] string Name);
    }

    /// <summary>
    /// The base rule shape: a Name and an Enabled flag.
    /// </summary>
    [ComImport, Guid("AF230D27-BABA-4E42-ACED-F524F22CFCE2"), TypeIdentifier]
    public interface INetFwRule
    {
        [DispId(1)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)][DispId(1)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: MarshalAs(UnmanagedType.BStr), In][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1)] set; }

        [DispId(14)]
        bool Enabled { [param: In][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(14)] set; [DispId(14)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
    }

    /// <summary>
    /// A ComImport interface does not take on its base interface's vtable slots, so INetFwRule2
    /// redeclares Name and Enabled with new at its own positions.
    /// </summary>
    [ComImport, Guid("9C27C8DA-189B-4DDE-89F7-8B39A316782C"), TypeIdentifier]
    public interface INetFwRule2 : NetFwTypeLib.INetFwRule
    {
        [DispId(1)]
        new string Name { [return: MarshalAs(UnmanagedType.BStr)][DispId(1)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: MarshalAs(UnmanagedType.BStr), In][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1)] set; }
        /// <summary>
        /// Reserves two slots between Name and ApplicationName; the gap members further down
        /// reserve two, two, eight, two, two and two slots in turn.
        /// </summary>
        void _VtblGap1_2();
        [DispId(3)]
        string ApplicationName { [DispId(3)][return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: MarshalAs(UnmanagedType.BStr), In][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(3)] set; }
        void _VtblGap2_2();
        /// <summary>
        /// Protocol is a plain int, so a NET_FW_IP_PROTOCOL_ member needs a cast; for example, TCP
        /// gives 6.
        /// </summary>
        [DispId(5)]
        int Protocol { [DispId(5)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][param: In] [DispId(5)] set; }
        /// <summary>
        /// LocalPorts is marshalled as a BSTR string, not as a number.
        /// </summary>
        [DispId(6)]
        string LocalPorts { [DispId(6)][return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: MarshalAs(UnmanagedType.BStr), In][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(6)] set; }
        void _VtblGap3_8();
        [DispId(11)]
        NetFwTypeLib.NET_FW_RULE_DIRECTION_ Direction { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(11)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)][param: In] set; }
        void _VtblGap4_2();
        [DispId(13)]
        string InterfaceTypes { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(13)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(13)][param: MarshalAs(UnmanagedType.BStr), In] set; }
        [DispId(14)]
        new bool Enabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(14)] get; [param: In][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(14)] set; }
        void _VtblGap5_2();
        /// <summary>
        /// Profiles is a plain int, like Protocol.
        /// </summary>
        [DispId(16)]
        int Profiles { [DispId(16)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][param: In] [DispId(16)] set; }
        void _VtblGap6_2();
        [DispId(18)]
        NetFwTypeLib.NET_FW_ACTION_ Action { [DispId(18)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(18)][param: In] set; }
    }

    /// <summary>
    /// The members have implicit values: BLOCK is 0, ALLOW is 1, MAX is 2. The TypeIdentifier scope
    /// and name tie this enum to the library's own enum.
    /// </summary>
    [TypeIdentifier("58fbcf7c-e7a9-467c-80b3-fc65e8fcca08", "NetFwTypeLib.NET_FW_ACTION_")]
    public enum NET_FW_ACTION_
    {
        NET_FW_ACTION_BLOCK,
        NET_FW_ACTION_ALLOW,
        NET_FW_ACTION_MAX
    }

    /// <summary>
    /// Explicit values, two of them written in hex: TCP is 6, UDP is 0x11 (17), ANY is 0x100 (256).
    /// </summary>
    [TypeIdentifier("58fbcf7c-e7a9-467c-80b3-fc65e8fcca08", "NetFwTypeLib.NET_FW_IP_PROTOCOL_")]
    public enum NET_FW_IP_PROTOCOL_
    {
        NET_FW_IP_PROTOCOL_TCP = 6,
        NET_FW_IP_PROTOCOL_UDP = 0x11,
        NET_FW_IP_PROTOCOL_ANY = 0x100
    }

    /// <summary>
    /// The values start at 1, not 0: IN is 1, OUT is 2, MAX is 3.
    /// </summary>
    [TypeIdentifier("58fbcf7c-e7a9-467c-80b3-fc65e8fcca08", "NetFwTypeLib.NET_FW_RULE_DIRECTION_")]
    public enum NET_FW_RULE_DIRECTION_
    {
        NET_FW_RULE_DIR_IN = 1,
        NET_FW_RULE_DIR_OUT = 2,
        NET_FW_RULE_DIR_MAX = 3
    }
}
