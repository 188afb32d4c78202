/*
 * Flags for what implicit use covers; Default and Itself share the value 1, and WithMembers is 1 |
 * 2 = 3.
 */
using System;

namespace DesktopServer.Domain.Annotations
{
    [Flags]
    public enum ImplicitUseTargetFlags
    {
        Default = 1,

        Itself = 1,

        Members = 2,

        WithMembers = Itself | Members
    }
}
