/*
 * Declares marker attributes that contain no logic: each class only fixes, through AttributeUsage,
 * which code elements it may decorate, and a few keep a constructor argument in a read-only
 * property. Nothing in this code reads them back; they exist as metadata that analysis tools can
 * inspect on annotated members. Every AttributeUsage here leaves Inherited at its default of true
 * and, except where stated, AllowMultiple at false, so a member can carry each attribute at most
 * once.
 */
using System;

namespace Client.Domain.Annotations
{
    /// <summary>
    /// Indicates string, which is used as a invoker method parameter name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class InvokerParameterNameAttribute : Attribute
    {
        /// <summary>
        /// The explicit parameterless constructor is the only one, so the attribute is applied with
        /// no arguments.
        /// </summary>
        public InvokerParameterNameAttribute()
        {
        }
    }

    /// <summary>
    /// Targets every kind of element, unlike the narrower attributes elsewhere in this namespace.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class LocalizationRequiredAttribute : Attribute
    {
        /// <summary>
        /// Applying the attribute without arguments chains to the other constructor with true, so a
        /// bare LocalizationRequired means Required is true.
        /// </summary>
        public LocalizationRequiredAttribute() : this(true)
        {
        }

        public LocalizationRequiredAttribute(bool required)
        {
            Required = required;
        }

        /// <summary>
        /// Get-only, so Required is fixed by the constructor and cannot change after the attribute
        /// is created.
        /// </summary>
        public bool Required { get; }
    }

    /// <summary>
    /// Indicates that the attributed class cannot be an operand of equality operator.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface)]
    public sealed class CannotApplyEqualityOperatorAttribute : Attribute
    {
    }

    /// <summary>
    /// AllowMultiple is true, so one class may carry several of these. The class marks itself with
    /// BaseTypeRequired(typeof(Attribute)), recording as metadata that classes bearing it are meant
    /// to derive from Attribute; the compiler itself does not check this.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    [BaseTypeRequired(typeof(Attribute))]
    public sealed class BaseTypeRequiredAttribute : Attribute
    {
        /// <summary>
        /// Creates a base type required attribute specifying a type
        /// required as a base of the attributed interface.
        /// </summary>
        /// <param name="baseType">
        /// Type of the base interface or class required
        /// to inherit in order to use the attributed interface.
        /// </param>
        public BaseTypeRequiredAttribute([NotNull] Type baseType)
        {
            // The type is stored unchanged; the NotNull mark is not checked at run time.
            BaseType = baseType;
        }

        /// <summary>
        /// Type of the base interface or class required
        /// to inherit in order to use the attributed interface.
        /// </summary>
        [NotNull]
        public Type BaseType { get; }
    }

    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class InstantHandleAttribute : Attribute
    {
        public InstantHandleAttribute()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class PureAttribute : Attribute
    {
        /// <summary>
        /// Allowed on methods only; its presence is the whole of its meaning, as it stores nothing.
        /// </summary>
        public PureAttribute()
        {
        }
    }

    /// <summary>
    /// Methods only, so it cannot mark a property or class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class SourceTemplateAttribute : Attribute
    {
        public SourceTemplateAttribute()
        {
        }
    }

    /// <summary>
    /// This and the following Asp and Razor markers differ only in their AttributeUsage targets:
    /// parameters, methods, classes or properties as each declares.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcMasterAttribute : Attribute
    {
        public AspMvcMasterAttribute()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcModelTypeAttribute : Attribute
    {
        public AspMvcModelTypeAttribute()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter)]
    public sealed class AspMvcPartialViewAttribute : Attribute
    {
        public AspMvcPartialViewAttribute()
        {
        }
    }

    /// <summary>
    /// One of the few markers allowed on whole classes as well as methods.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public sealed class AspMvcSuppressViewErrorAttribute : Attribute
    {
        public AspMvcSuppressViewErrorAttribute()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcDisplayTemplateAttribute : Attribute
    {
        public AspMvcDisplayTemplateAttribute()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcEditorTemplateAttribute : Attribute
    {
        public AspMvcEditorTemplateAttribute()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcTemplateAttribute : Attribute
    {
        public AspMvcTemplateAttribute()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter)]
    public sealed class AspMvcViewAttribute : Attribute
    {
        public AspMvcViewAttribute()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcViewComponentAttribute : Attribute
    {
        public AspMvcViewComponentAttribute()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter)]
    public sealed class AspMvcViewComponentViewAttribute : Attribute
    {
        public AspMvcViewComponentViewAttribute()
        {
        }
    }

    /// <summary>
    /// Allowed on properties and parameters but not on methods.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter)]
    public sealed class AspMvcActionSelectorAttribute : Attribute
    {
        public AspMvcActionSelectorAttribute()
        {
        }
    }

    /// <summary>
    /// Razor section marker, with the same method-or-parameter targets as AspMvcViewAttribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter)]
    public sealed class RazorSectionAttribute : Attribute
    {
        public RazorSectionAttribute()
        {
        }
    }

    /// <summary>
    /// Indicates how method, constructor invocation or property access
    /// over collection type affects the contents of the collection.
    /// </summary>
    /// <remarks>
    /// Use <see cref="CollectionAccessType" /> to specify the access type.
    /// </remarks>
    [AttributeUsage(
        AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property)]
    public sealed class CollectionAccessAttribute : Attribute
    {
        /// <summary>
        /// The access kind is required: with no parameterless constructor the attribute cannot be
        /// applied without naming a CollectionAccessType value.
        /// </summary>
        public CollectionAccessAttribute(CollectionAccessType collectionAccessType)
        {
            CollectionAccessType = collectionAccessType;
        }

        public CollectionAccessType CollectionAccessType { get; }
    }

    /// <summary>
    /// Indicates that the marked method is an assertion method.
    /// It should be used along with <see cref="AssertionConditionAttribute" />
    /// to specify the condition evaluated by the method.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class AssertionMethodAttribute : Attribute
    {
        /// <summary>
        /// Methods only; the condition it relies on is described by AssertionConditionAttribute on
        /// a parameter.
        /// </summary>
        public AssertionMethodAttribute()
        {
        }
    }

    /// <summary>
    /// Indicates the condition checked by the assertion method.
    /// </summary>
    /// <remarks>
    /// Use <see cref="AssertionConditionType" /> to specify the condition type.
    /// </remarks>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AssertionConditionAttribute : Attribute
    {
        /// <summary>
        /// As with CollectionAccessAttribute, the single constructor forces every use to supply the
        /// condition, which is kept in ConditionType.
        /// </summary>
        public AssertionConditionAttribute(AssertionConditionType conditionType)
        {
            ConditionType = conditionType;
        }

        public AssertionConditionType ConditionType { get; }
    }

    /// <summary>
    /// Indicates that the marked method unconditionally terminates control flow execution.
    /// For example, it could unconditionally throw exception.
    /// </summary>
    [Obsolete("Use [ContractAnnotation('=> halt')] instead")]
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class TerminatesProgramAttribute : Attribute
    {
        /// <summary>
        /// The Obsolete mark on this class makes every use of the attribute reported as obsolete,
        /// with the message pointing to ContractAnnotation.
        /// </summary>
        public TerminatesProgramAttribute()
        {
        }
    }

    /// <summary>
    /// Indicates that method is pure LINQ method, with postponed enumeration (like Enumerable.Select, .Where).
    /// This annotation allows inference of [InstantHandle] annotation for parameters of delegate type by analyzing LINQ method chains.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class LinqTunnelAttribute : Attribute
    {
        public LinqTunnelAttribute()
        {
        }
    }

    /// <summary>
    /// Indicates that IEnumerable, passed as parameter, is not enumerated.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class NoEnumerationAttribute : Attribute
    {
        /// <summary>
        /// Parameters only; the attribute records nothing beyond its presence.
        /// </summary>
        public NoEnumerationAttribute()
        {
        }
    }

    /// <summary>
    /// Indicates that parameter is regular expression pattern.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class RegexPatternAttribute : Attribute
    {
        public RegexPatternAttribute()
        {
        }
    }

    /// <summary>
    /// XAML attribute. Indicates the type that has `ItemsSource` property and should be treated
    /// as `ItemsControl`-derived type, to enable inner items `DataContext` type resolve.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class XamlItemsControlAttribute : Attribute
    {
        /// <summary>
        /// Applies to classes only; like the other parameterless markers it stores no data.
        /// </summary>
        public XamlItemsControlAttribute()
        {
        }
    }

    /// <summary>
    /// XAML attribute. Indicates the property of some `BindingBase`-derived type, that
    /// is used to bind some item of `ItemsControl`-derived type. This annotation will
    /// enable the `DataContext` type resolve for XAML bindings for such properties.
    /// </summary>
    /// <remarks>
    /// Property should have the tree ancestor of the `ItemsControl` type or
    /// marked with the <see cref="XamlItemsControlAttribute" /> attribute.
    /// </remarks>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class XamlItemBindingOfItemsControlAttribute : Attribute
    {
        /// <summary>
        /// Restricted to properties; the pairing with XamlItemsControlAttribute described above is
        /// a convention for tools and is not checked here.
        /// </summary>
        public XamlItemBindingOfItemsControlAttribute()
        {
        }
    }

    /// <summary>
    /// This and AspDataFieldsAttribute share the same targets, methods and properties, and differ
    /// only in name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
    public sealed class AspDataFieldAttribute : Attribute
    {
        public AspDataFieldAttribute()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
    public sealed class AspDataFieldsAttribute : Attribute
    {
        public AspDataFieldsAttribute()
        {
        }
    }

    /// <summary>
    /// Properties only, with no stored data, unlike AspTypePropertyAttribute below.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class AspMethodPropertyAttribute : Attribute
    {
        public AspMethodPropertyAttribute()
        {
        }
    }

    /// <summary>
    /// Properties only, and at most one per property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class AspTypePropertyAttribute : Attribute
    {
        /// <summary>
        /// Declared before the constructor but, being get-only, still settable only there.
        /// </summary>
        public bool CreateConstructorReferences { get; }

        /// <summary>
        /// The sole constructor takes the flag, so every use of this attribute must state it; there
        /// is no default.
        /// </summary>
        public AspTypePropertyAttribute(bool createConstructorReferences)
        {
            CreateConstructorReferences = createConstructorReferences;
        }
    }
}
