/*
 * Declares the part of the Windows Firewall COM type library that the firewall code uses. This
 * covers enums for action, protocol and direction, plus interfaces for the manager, policies,
 * profile, rules collection and rule. Each interface carries ComImport, Guid and TypeIdentifier,
 * so it is matched by identity to the real COM interface, and each member keeps its DispId.
 * Members not needed here are replaced by _VtblGap methods that reserve the vtable slots they
 * would occupy, which keeps the declared members at their true positions.
 */
using System;
using System.Collections;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace NetFwTypeLib
{
    /// <summary>
    /// BLOCK is 0, ALLOW is 1 and MAX is 2. FirewallSupport sets ALLOW on every rule it creates.
    /// </summary>
    [TypeIdentifier("58fbcf7c-e7a9-467c-80b3-fc65e8fcca08", "NetFwTypeLib.NET_FW_ACTION_")]
    public enum NET_FW_ACTION_
    {
        NET_FW_ACTION_BLOCK,
        NET_FW_ACTION_ALLOW,
        NET_FW_ACTION_MAX
    }

    /// <summary>
    /// LocalPolicy is declared with no gap before it, so it takes the first declared slot of this
    /// interface.
    /// </summary>
    [ComImport, Guid("F7898AF5-CAC4-4632-A2EC-DA06E5111AF2"), TypeIdentifier]
    public interface INetFwMgr
    {
        INetFwPolicy LocalPolicy
        {
            [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)][DispId(1)]
            get;
        }
    }

    /// <summary>
    /// TCP is 6 and UDP is 0x11 (17), the IP protocol numbers, while ANY is 0x100 (256), outside
    /// the range of IP protocol numbers.
    /// </summary>
    public enum NET_FW_IP_PROTOCOL_
    {
        NET_FW_IP_PROTOCOL_TCP = 6,
        NET_FW_IP_PROTOCOL_UDP = 0x11,
        NET_FW_IP_PROTOCOL_ANY = 0x100
    }

    /// <summary>
    /// COM interop does not place inherited members in a derived interface's vtable. For that
    /// reason Name and Enabled are declared again here, in their slot order.
    /// </summary>
    [ComImport, Guid("9C27C8DA-189B-4DDE-89F7-8B39A316782C"), TypeIdentifier]
    public interface INetFwRule2 : INetFwRule
    {
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            set;
        }

        /// <summary>
        /// Reserves two slots between Name and ApplicationName.
        /// </summary>
        void _VtblGap1_2();

        string ApplicationName
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)][return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            set;
        }

        void _VtblGap2_2();

        int Protocol
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            set;
        }

        string LocalPorts
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)][return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
            set;
        }

        /// <summary>
        /// Reserves eight slots between LocalPorts and Direction.
        /// </summary>
        void _VtblGap3_8();

        NET_FW_RULE_DIRECTION_ Direction
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
            set;
        }

        void _VtblGap4_2();

        string InterfaceTypes
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(13)][return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
            set;
        }

        bool Enabled
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
            set;
        }

        void _VtblGap5_2();

        /// <summary>
        /// A bit mask of profiles; FirewallSupport writes int.MaxValue to set every bit.
        /// </summary>
        int Profiles
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
            set;
        }

        void _VtblGap6_2();

        NET_FW_ACTION_ Action
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)]
            set;
        }
    }

    [ComImport, Guid("D46D2478-9AC9-4008-9DC7-5563CE5536CC"), TypeIdentifier]
    public interface INetFwPolicy
    {
        INetFwProfile CurrentProfile
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Extending IEnumerable lets FirewallSupport enumerate the rules with LINQ OfType. The single
    /// gap before Add reserves one slot.
    /// </summary>
    [ComImport, Guid("9C4C6277-5027-441E-AFAE-CA1F542DA009"), TypeIdentifier]
    public interface INetFwRules : IEnumerable
    {
        void _VtblGap1_1();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] INetFwRule rule);
        /// <summary>
        /// Removes by rule name, passed as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Remove([In, MarshalAs(UnmanagedType.BStr)] string Name);
    }

    /// <summary>
    /// IN starts at 1, so OUT is 2 and MAX is 3.
    /// </summary>
    public enum NET_FW_RULE_DIRECTION_
    {
        NET_FW_RULE_DIR_IN = 1,
        NET_FW_RULE_DIR_OUT,
        NET_FW_RULE_DIR_MAX
    }

    /// <summary>
    /// Declares only Name and Enabled, with the same DispIds as in INetFwRule2. FirewallSupport
    /// uses this view for lookup and for switching rules on and off.
    /// </summary>
    [ComImport, Guid("AF230D27-BABA-4E42-ACED-F524F22CFCE2"), TypeIdentifier]
    public interface INetFwRule
    {
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            set;
        }

        bool Enabled
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
            set;
        }
    }

    /// <summary>
    /// Eleven slots are reserved ahead of Rules, the only member used here.
    /// </summary>
    [ComImport, Guid("98325047-C671-4174-8D81-DEFCD3F03186"), TypeIdentifier]
    public interface INetFwPolicy2
    {
        void _VtblGap1_11();

        INetFwRules Rules
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(7)][return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// FirewallEnabled is settable, but FirewallSupport only reads it.
    /// </summary>
    [ComImport, Guid("174A0DDA-E9F9-449D-993B-21AB667CA456"), TypeIdentifier]
    public interface INetFwProfile
    {
        bool FirewallEnabled
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            set;
        }
    }
}
