// Stands in for YAXLib's YAXDontSerializeAttribute: marks a field or property that the YAXLib
// serializer leaves out.
using System;

namespace YAXLib
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class YAXDontSerializeAttribute : Attribute
    {
    }
}
