/*
 * Memberless marker attribute, allowed once on any target and inherited.
 */
using System;
using System.Linq;

namespace PPSData.PPSData.Attributes
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public sealed class DoNotImport : Attribute
    {
    }
}
