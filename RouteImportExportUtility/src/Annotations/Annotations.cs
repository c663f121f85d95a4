using System;

namespace RouteImportExportUtility.Annotations
{
    /// <summary>
    /// Describes format of logging message template.
    /// <para/>
    /// Can be used on a parameter of string type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class StructuredMessageTemplateAttribute : Attribute
    {
        /// <summary>
        /// Marker with no state. AttributeUsage limits it to parameters.
        /// </summary>
        public StructuredMessageTemplateAttribute() { }
    }

    /// <summary>
    /// Indicates that the externally named parameter is a value source for the supplementary property,
    /// e.g. ValueProvider(id) implies existence of PropertyName.Id property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = true)]
    public sealed class ValueProviderAttribute : Attribute
    {
        /// <summary>
        /// Name is stored as given, and nothing here enforces the NotNull mark. AllowMultiple lets
        /// one member carry several names.
        /// </summary>
        public ValueProviderAttribute([NotNull] string name) { Name = name; }
        [NotNull] public string Name { get; }
    }

    /// <summary>
    /// Indicates that a parameter should receive name of the calling method or property on call-site.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class InvokerParameterNameAttribute : Attribute
    {

    }

    /// <summary>
    /// Indicates that a class or a constant field contains fully qualified identifiers used for localization.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class LocalizationRequiredAttribute : Attribute
    {
        /// <summary>
        /// The parameterless form means localization is required.
        /// </summary>
        public LocalizationRequiredAttribute() : this(true) { }

        public LocalizationRequiredAttribute(bool required)
        {
            Required = required;
        }

        public bool Required { get; }
    }

    /// <summary>
    /// Indicates that specified type doesn't allow applying equality operator on instances.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface)]
    public sealed class CannotApplyEqualityOperatorAttribute : Attribute
    {
        /// <summary>
        /// Marker with no state, for classes, structs and interfaces.
        /// </summary>
        public CannotApplyEqualityOperatorAttribute() { }
    }

    /// <summary>
    /// Describes a reference where the caller type is required to be derived from the provided type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    [BaseTypeRequired(typeof(Attribute))]
    public sealed class BaseTypeRequiredAttribute : Attribute
    {
        /// <summary>
        /// The BaseTypeRequired mark on this class itself requires that classes using it derive
        /// from Attribute. The type is only stored here, never checked.
        /// </summary>
        public BaseTypeRequiredAttribute([NotNull] Type baseType)
        {
            BaseType = baseType;
        }

        [NotNull] public Type BaseType { get; }
    }

    /// <summary>
    /// Indicates that a delegate parameter is handled immediately during the call.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class InstantHandleAttribute : Attribute
    {
        /// <summary>
        /// Marker with no state, for parameters only.
        /// </summary>
        public InstantHandleAttribute() {
        }
    }

    /// <summary>
    /// Indicates that method doesn't contain observable side effects.
    /// The same as <see cref="System.Diagnostics.Contracts.PureAttribute"/>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class PureAttribute : Attribute
    {
        /// <summary>
        /// Marker with no state, for methods only.
        /// </summary>
        public PureAttribute()
        {

        }
    }

    /// <summary>
    /// Indicates that a delegate parameter is expected to receive a static delegate.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public class RequireStaticDelegateAttribute : Attribute
    {
        /// <summary>
        /// IsError defaults to false and is the only setting this attribute carries.
        /// </summary>
        public bool IsError { get; set; }

        public RequireStaticDelegateAttribute()
        {
        }
    }

    /// <summary>
    /// Marks a method as a source template.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class SourceTemplateAttribute : Attribute
    {
        public SourceTemplateAttribute()
        {
        }
    }

    /// <summary>
    /// ASP.NET MVC attribute. Indicates that a parameter is an MVC area master location format.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Field | AttributeTargets.Property,
        AllowMultiple = true)]
    public sealed class AspMvcAreaMasterLocationFormatAttribute : Attribute
    {
        /// <summary>
        /// The format is stored as given. AllowMultiple lets an assembly, field or property carry
        /// several formats.
        /// </summary>
        public AspMvcAreaMasterLocationFormatAttribute([NotNull] string format)
        {
            Format = format;
        }

        [NotNull] public string Format { get; }
    }

    /// <summary>
    /// ASP.NET MVC attribute. Indicates that a parameter is an MVC area partial view location format.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Field | AttributeTargets.Property,
        AllowMultiple = true)]
    public sealed class AspMvcAreaPartialViewLocationFormatAttribute : Attribute
    {
        /// <summary>
        /// Follows the same storage rule as the area master location format.
        /// </summary>
        public AspMvcAreaPartialViewLocationFormatAttribute([NotNull] string format)
        {
            Format = format;
        }

        [NotNull]
        public string Format { get; }
    }

    /// <summary>
    /// ASP.NET MVC attribute. Indicates that a parameter is an MVC area view location format.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Field | AttributeTargets.Property,
        AllowMultiple = true)]
    public sealed class AspMvcAreaViewLocationFormatAttribute : Attribute
    {
        /// <summary>
        /// Follows the same storage rule as the area master location format.
        /// </summary>
        public AspMvcAreaViewLocationFormatAttribute([NotNull] string format)
        {
            Format = format;
        }

        [NotNull]
        public string Format { get; }
    }
}
