// ReSharper disable All
namespace Client.WallController.Annotations
{
    /// <summary>
    /// ASP.NET MVC attribute. If applied to a parameter, indicates that the parameter
    /// is an MVC view component view.
    /// Use this attribute for custom wrappers similar to
    /// <c>System.Web.Mvc.Controller.View(String, String)</c>.
    /// </summary>
    [global::System.AttributeUsage(global::System.AttributeTargets.Method | global::System.AttributeTargets.Parameter)]
    public sealed class AspMvcViewComponentViewAttribute : global::System.Attribute
    { }

    /// <summary>
    /// ASP.NET MVC attribute. If applied to a parameter, indicates that the parameter is an MVC action. 
    /// Use this attribute for custom wrappers similar to
    /// <c>System.Web.Mvc.Html.ChildActionExtensions.RenderAction(HtmlHelper, String)</c>.
    /// </summary>
    [global::System.AttributeUsage(
        global::System.AttributeTargets.Property | global::System.AttributeTargets.Parameter)]
    public sealed class AspMvcActionSelectorAttribute : global::System.Attribute
    { }

    /// <summary>
    /// Designates a property, field or parameter as HTML element attributes.
    /// Should be used to provide IntelliSense inside the string.
    /// </summary>
    [global::System.AttributeUsage(
        global::System.AttributeTargets.Property | global::System.AttributeTargets.Field |
        global::System.AttributeTargets.Parameter)]
    public sealed class HtmlElementAttributesAttribute : global::System.Attribute
    {
        /// <summary>
        /// The parameterless form leaves Name at null, so the attribute can be applied with or
        /// without an element name, and code reading Name must allow for the null case.
        /// </summary>
        public HtmlElementAttributesAttribute() { }

        /// <summary>
        /// Specifies the element name.
        /// </summary>
        /// <param name="name">The element name</param>
        public HtmlElementAttributesAttribute(string name)
        {
            // Name has a private setter and is assigned only here, so it is fixed once the
            // attribute instance is built; the string is stored as given, with no check for null
            // or empty.
            this.Name = name;
        }

        /// <summary>
        /// The HTML element name.
        /// </summary>
        public string Name { get; private set; }
    }

    /// <summary>
    /// Designates a property, field or local variable as HTML markup with attribute and attribute value support.
    /// Should be used to provide IntelliSense inside the string.
    /// </summary>
    [global::System.AttributeUsage(
        global::System.AttributeTargets.Property | global::System.AttributeTargets.Field |
        global::System.AttributeTargets.Parameter)]
    public sealed class HtmlAttributeValueAttribute : global::System.Attribute
    {
        /// <summary>
        /// Designates a property, field or local variable as HTML markup with attribute value support.
        /// </summary>
        /// <param name="name">The attribute name</param>
        public HtmlAttributeValueAttribute([NotNull] string name)
        {
            // The [NotNull] marker on the parameter is metadata only and runs no code, so nothing
            // here rejects a null argument; Name can still end up null despite its own [NotNull]
            // marking.
            this.Name = name;
        }

        /// <summary>
        /// The HTML attribute name
        /// </summary>
        [NotNull]
        public string Name { get; private set; }
    }

    /// <summary>
    /// Razor attribute. Indicates that the marked parameter or method is a Razor section.
    /// Use this attribute for custom wrappers similar to
    /// <c>System.Web.WebPages.WebPageBase.RenderSection(String)</c>.
    /// </summary>
    [global::System.AttributeUsage(global::System.AttributeTargets.Method | global::System.AttributeTargets.Parameter)]
    public sealed class RazorSectionAttribute : global::System.Attribute
    { }

    /// <summary>
    /// Adds to annotated element information about ways to interact with underlying collection.
    /// Currently used by ReSharper to avoid false-positive unused element warning if collection is written into but
    /// never read from.
    /// </summary>
    [global::System.AttributeUsage(
        global::System.AttributeTargets.Constructor | global::System.AttributeTargets.Method | 
        global::System.AttributeTargets.Property)]
    public sealed class CollectionAccessAttribute : global::System.Attribute
    {
        /// <summary>
        /// Marks an element as being able to use it's underlying collection taking in account provided access type.
        /// </summary>
        /// <param name="collectionAccessType">Specifies the access type the annotated element makes of the underlying collection..</param>
        public CollectionAccessAttribute(CollectionAccessType collectionAccessType)
        {
            // Stores the enum value unchecked; since C# enums accept any value of their underlying
            // type, a cast number outside the declared members is kept as passed.
            this.CollectionAccessType = collectionAccessType;
        }

        /// <summary>
        /// Specifies the access type the annotated element makes of the underlying collection.
        /// </summary>
        public CollectionAccessType CollectionAccessType { get; private set; }
    }

    /// <summary>
    /// Indicates that the marked method is assertion method, i.e. it halts execution when it fails.
    /// </summary>
    [global::System.AttributeUsage(global::System.AttributeTargets.Method)]
    public sealed class AssertionMethodAttribute : global::System.Attribute
    { }

    /// <summary>
    /// Indicates the condition parameter of the assertion method.
    /// The method itself should be marked by <see cref="AssertionMethodAttribute"/> attribute.
    /// </summary>
    [global::System.AttributeUsage(global::System.AttributeTargets.Parameter)]
    public sealed class AssertionConditionAttribute : global::System.Attribute
    {
        /// <param name="conditionType">Specifies condition type</param>
        public AssertionConditionAttribute(AssertionConditionType conditionType)
        {
            // The condition type is captured once and exposed read-only; there is no parameterless
            // constructor, so every use of this attribute must name a condition type.
            this.ConditionType = conditionType;
        }

        /// <summary>
        /// Specifies condition type
        /// </summary>
        public AssertionConditionType ConditionType { get; private set; }
    }

    /// <summary>
    /// Indicates that the marked method unconditionally terminates control flow execution.
    /// For example, it could unconditionally throw exception.
    /// </summary>
    [global::System.Obsolete("Use [ContractAnnotation('=> halt')] instead")]
    [global::System.AttributeUsage(global::System.AttributeTargets.Method)]
    public sealed class TerminatesProgramAttribute : global::System.Attribute
    { }

    /// <summary>
    /// Indicates that method is pure LINQ method, with postponed enumeration (like Enumerable.Select, .Where).
    /// This annotation allows inference of [InstantHandle] annotation for parameters of delegate type by analyzing LINQ method chains.
    /// </summary>
    [global::System.AttributeUsage(
        global::System.AttributeTargets.Method)]
    public sealed class LinqTunnelAttribute : global::System.Attribute
    { }

    /// <summary>
    /// Indicates that IEnumerable passed as a parameter is not enumerated.
    /// </summary>
    [global::System.AttributeUsage(global::System.AttributeTargets.Parameter)]
    public sealed class NoEnumerationAttribute : global::System.Attribute
    { }

    /// <summary>
    /// Indicates that parameter is regular expression pattern.
    /// </summary>
    [global::System.AttributeUsage(global::System.AttributeTargets.Parameter)]
    public sealed class RegexPatternAttribute : global::System.Attribute
    { }

    /// <summary>
    /// XAML attribute. Indicates the type that has ItemsSource property and should be treated 
    /// as ItemsControl-derived type, to enable inner items <see cref="XamlItemBindingOfItemsControlAttribute"/> completion.
    /// </summary>
    [global::System.AttributeUsage(global::System.AttributeTargets.Class)]
    public sealed class XamlItemsControlAttribute : global::System.Attribute
    { }

    /// <summary>
    /// XAML attribute. Indicates the property of some <see cref="XamlItemsControlAttribute"/>-derived type, 
    /// that is used to bind some item of ItemsControl-derived type. This annotation will enable the DataContext type resolve
    /// for XAML bindings for such properties.
    /// </summary>
    /// <remarks>
    /// Property should have the tree ancestor of the <c>ItemsControl</c> type or
    /// marked with the <see cref="XamlItemsControlAttribute"/> attribute.
    /// </remarks>
    [global::System.AttributeUsage(global::System.AttributeTargets.Property)]
    public sealed class XamlItemBindingOfItemsControlAttribute : global::System.Attribute
    { }

    /// <summary>
    /// ASP attribute. Indicates that tag with some TagName has some ControlType child.
    /// </summary>
    [global::System.AttributeUsage(global::System.AttributeTargets.Class, AllowMultiple = true)]
    public sealed class AspChildControlTypeAttribute : global::System.Attribute
    {
        /// <param name="tagName">TagPrefix:TagName pair, for example "Html:Button"</param>
        /// <param name="controlType">Type of child control of annotated tag</param>
        public AspChildControlTypeAttribute(string tagName, global::System.Type controlType)
        {
            // Both values are kept exactly as passed, with no check that tagName follows the
            // prefix:name form described above or that controlType is non-null.
            this.TagName = tagName;
            this.ControlType = controlType;
        }

        /// <summary>
        /// Set only by the constructor; because AllowMultiple is true, one class can carry several
        /// instances, each holding its own tag and child type pairing.
        /// </summary>
        public string TagName { get; private set; }

        /// <summary>
        /// Holds a Type object rather than a name; attribute arguments of this type must be typeof
        /// expressions, so the referenced type has to resolve when the annotated code compiles.
        /// </summary>
        public global::System.Type ControlType { get; private set; }
    }

    /// <summary>
    /// Marker with no state, allowed on methods and properties; AllowMultiple is left at its
    /// default of false, so a member can carry it at most once.
    /// </summary>
    [global::System.AttributeUsage(
        global::System.AttributeTargets.Method | global::System.AttributeTargets.Property)]
    public sealed class AspDataFieldAttribute : global::System.Attribute
    { }

    /// <summary>
    /// Has the same targets as AspDataFieldAttribute and no members; the two differ only by type,
    /// so tools reading them must tell them apart by which class is applied.
    /// </summary>
    [global::System.AttributeUsage(
        global::System.AttributeTargets.Method | global::System.AttributeTargets.Property)]
    public sealed class AspDataFieldsAttribute : global::System.Attribute
    { }

    /// <summary>
    /// Property-only marker with no members or constructor arguments.
    /// </summary>
    [global::System.AttributeUsage(global::System.AttributeTargets.Property)]
    public sealed class AspMethodPropertyAttribute : global::System.Attribute
    { }

    /// <summary>
    /// AllowMultiple lets one class carry several instances, one per required attribute name.
    /// </summary>
    [global::System.AttributeUsage(global::System.AttributeTargets.Class, AllowMultiple = true)]
    public sealed class AspRequiredAttributeAttribute : global::System.Attribute
    {
        /// <summary>
        /// A name is required at construction; no parameterless form exists, and the [NotNull]
        /// marker does not check the argument at run time.
        /// </summary>
        public AspRequiredAttributeAttribute([NotNull] string attribute)
        {
            // Stored as passed, with no validation.
            this.Attribute = attribute;
        }

        /// <summary>
        /// Unlike HtmlAttributeValueAttribute.Name, this property carries no [NotNull] marking even
        /// though its constructor parameter does.
        /// </summary>
        public string Attribute { get; private set; }
    }

    /// <summary>
    /// Property-only attribute holding a single flag.
    /// </summary>
    [global::System.AttributeUsage(global::System.AttributeTargets.Property)]
    public sealed class AspTypePropertyAttribute : global::System.Attribute
    {
        /// <summary>
        /// Declared before the constructor but still assigned only by it, so the flag is fixed per
        /// instance.
        /// </summary>
        public bool CreateConstructorReferences { get; private set; }

        /// <summary>
        /// There is no default value; every use must state the flag explicitly as true or false.
        /// </summary>
        public AspTypePropertyAttribute(bool createConstructorReferences)
        {
            this.CreateConstructorReferences = createConstructorReferences;
        }
    }

    /// <summary>
    /// Assembly-level and repeatable, so an assembly can list several namespaces, one per instance.
    /// </summary>
    [global::System.AttributeUsage(global::System.AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class RazorImportNamespaceAttribute : global::System.Attribute
    {
        /// <summary>
        /// The namespace is given as free text and is neither parsed nor checked here.
        /// </summary>
        public RazorImportNamespaceAttribute(string name)
        {
            this.Name = name;
        }

        /// <summary>
        /// Read-only outside the class; set once by the constructor.
        /// </summary>
        public string Name { get; private set; }
    }

    /// <summary>
    /// Assembly-level and repeatable, one instance per injected field.
    /// </summary>
    [global::System.AttributeUsage(global::System.AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class RazorInjectionAttribute : global::System.Attribute
    {
        /// <summary>
        /// Both arguments are plain strings, so the type is named by text rather than by a Type
        /// object; it is not resolved or checked here, and a misspelt name still compiles.
        /// </summary>
        public RazorInjectionAttribute(string type, string fieldName)
        {
            this.Type = type;
            this.FieldName = fieldName;
        }

        /// <summary>
        /// The property name Type shadows System.Type inside this class, so any use of the system
        /// type here would need its full global:: name.
        /// </summary>
        public string Type { get; private set; }

        /// <summary>
        /// Like Type, assigned only in the constructor and read-only afterwards.
        /// </summary>
        public string FieldName { get; private set; }
    }

    /// <summary>
    /// Razor attribute. Indicates that the marked method declares Razor helper.
    /// </summary>
    [global::System.AttributeUsage(
        global::System.AttributeTargets.Method)]
    public sealed class RazorHelperCommonAttribute : global::System.Attribute
    { }

    /// <summary>
    /// Property-only marker with no state; AllowMultiple is at its default of false.
    /// </summary>
    [global::System.AttributeUsage(
        global::System.AttributeTargets.Property)]
    public sealed class RazorLayoutAttribute : global::System.Attribute
    { }

    /// <summary>
    /// Razor attribute. Indicates that the marked method writes data to the output buffer literally
    /// Use this attribute for custom wrappers similar to
    /// <c>System.Web.WebPages.WebPageBase.BeginContext(String, Int32, Int32)</c>.
    /// </summary>
    [global::System.AttributeUsage(
        global::System.AttributeTargets.Method)]
    public sealed class RazorWriteLiteralMethodAttribute : global::System.Attribute
    { }

    /// <summary>
    /// Razor attribute. Indicates that the marked method writes data to the output buffer.
    /// Use this attribute for custom wrappers similar to
    /// <c>System.Web.WebPages.WebPageBase.Write(Object)</c>.
    /// </summary>
    [global::System.AttributeUsage(
        global::System.AttributeTargets.Method)]
    public sealed class RazorWriteMethodAttribute : global::System.Attribute
    { }

    /// <summary>
    /// Razor attribute. Indicates that the marked string parameter is an argument for of the method with RazorWriteMethodAttribute
    /// Use this attribute for custom wrappers similar to
    /// <c>System.Web.WebPages.WebPageBase.Write(Object)</c>.
    /// </summary>
    [global::System.AttributeUsage(global::System.AttributeTargets.Parameter)]
    public sealed class RazorWriteMethodParameterAttribute : global::System.Attribute
    { }

    /// <summary>
    /// Indicates that class and its derivatives' public members should never be reordered.
    /// It only affects reordering suggestions, provided by ReSharper, not CLR semantics.
    /// </summary>
    [global::System.AttributeUsage(global::System.AttributeTargets.All)]
    public sealed class NoReorder : global::System.Attribute
    {
    }
}
// ReSharper restore All
