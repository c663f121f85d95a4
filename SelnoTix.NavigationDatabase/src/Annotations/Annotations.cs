using System;

namespace NavigationDatabase.Annotations
{
    /// <summary>Marks the method that raises PropertyChanged (code-analysis hint only).</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
    {
    }
}
