/*
 * The nullability and property-change marker attributes that the annotations beside them and the
 * wall controller's tree nodes apply. Like the rest of this namespace they hold no logic.
 */
namespace Client.WallController.Annotations
{
    using System;

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property |
                    AttributeTargets.Delegate | AttributeTargets.Field | AttributeTargets.Event)]
    public sealed class NotNullAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
    {
    }
}
