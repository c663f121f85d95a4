/*
 * Turns a member-selecting lambda into a "Type.Member" string, e.g. Person with p => p.Age gives
 * "Person.Age".
 */
using System;
using System.Linq.Expressions;

namespace AS.WPF
{
    public static class PropertyNameHelper
    {
        public static string GetClassAndPropertyName<T, TReturn>(Expression<Func<T, TReturn>> expression)
        {
            // Throws InvalidCastException unless the body is a plain member access.
            var body = (MemberExpression)expression.Body;
            return typeof(T).Name + "." + body.Member.Name;
        }
    }
}
