/*
 * Defines two internal attributes that carry nullability flags as bytes, placed in the namespace
 * C# uses for nullable annotations.
 */
namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// The single-byte constructor wraps its value in a one-element array, so readers always see
    /// NullableFlags as an array; the array constructor stores the given array as is.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.GenericParameter, AllowMultiple = false, Inherited = false)]
    internal sealed class NullableAttribute : Attribute { public readonly byte[] NullableFlags; public NullableAttribute(byte b) { NullableFlags = new byte[] { b }; } public NullableAttribute(byte[] b) { NullableFlags = b; } }
    /// <summary>
    /// Holds a single byte Flag; because AllowMultiple is false, each target carries at most one.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Method | AttributeTargets.Interface | AttributeTargets.Delegate, AllowMultiple = false, Inherited = false)]
    internal sealed class NullableContextAttribute : Attribute { public readonly byte Flag; public NullableContextAttribute(byte b) { Flag = b; } }
}
