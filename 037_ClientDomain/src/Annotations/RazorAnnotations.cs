/*
 * Marker attributes for Razor tooling that carry no behaviour of their own. The assembly-level
 * ones record a directive or a page base type, and the method, property and parameter ones only
 * tag members. None of them checks its arguments.
 */
using System;

namespace Client.Domain.Annotations
{
    /// <summary>
    /// AllowMultiple lets one assembly declare several directives, each as its own attribute
    /// instance.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    [UsedImplicitly]
    public sealed class RazorDirectiveAttribute : Attribute
    {
        public RazorDirectiveAttribute([NotNull] string directive)
        {
            Directive = directive;
        }

        [NotNull]
        public string Directive { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    [UsedImplicitly]
    public sealed class RazorPageBaseTypeAttribute : Attribute
    {
        public RazorPageBaseTypeAttribute([NotNull] string baseType)
        {
            BaseType = baseType;
        }

        /// <summary>
        /// PageName is set only by this overload and stays null when the one-argument constructor
        /// is used.
        /// </summary>
        public RazorPageBaseTypeAttribute([NotNull] string baseType, string pageName)
        {
            BaseType = baseType;
            PageName = pageName;
        }

        [NotNull]
        public string BaseType { get; private set; }

        [CanBeNull]
        public string PageName { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Method)]
    [UsedImplicitly]
    public sealed class RazorHelperCommonAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    [UsedImplicitly]
    public sealed class RazorLayoutAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Method)]
    [UsedImplicitly]
    public sealed class RazorWriteLiteralMethodAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Method)]
    [UsedImplicitly]
    public sealed class RazorWriteMethodAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Parameter)]
    [UsedImplicitly]
    public sealed class RazorWriteMethodParameterAttribute : Attribute
    {
    }
}
