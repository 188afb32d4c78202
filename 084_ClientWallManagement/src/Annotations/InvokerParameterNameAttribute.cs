/*
 * Marker attribute for method parameters; carries no data or behavior.
 */
using System;

namespace Client.WallManagement.Annotations
{
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class InvokerParameterNameAttribute : Attribute
    {
    }
}
