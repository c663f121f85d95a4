using System;

namespace SelnoTix.Domain.ASDesignPatterns
{
    /// <summary>
    /// Marks a manager that holds the data of one user, so one instance is made per user.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class UserSpecificAttribute : Attribute
    {
    }
}
