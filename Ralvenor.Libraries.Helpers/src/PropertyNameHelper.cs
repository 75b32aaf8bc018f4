/*
 * Returns the member name from a lambda such as x => x.Id, unwrapping the object conversion that
 * value-type members get.
 */
using System;
using System.Linq.Expressions;

namespace Ralvenor.Libraries.Helpers
{
    public static class PropertyNameHelper
    {
        public static string GetPropertyName<T>(Expression<Func<T, object>> expression)
        {
            var memberExpression = expression.Body as MemberExpression;
            if (memberExpression == null)
            {
                // Other body shapes throw here or leave null for below.
                var unaryExpression = (UnaryExpression)expression.Body;
                memberExpression = unaryExpression.Operand as MemberExpression;
            }

            return memberExpression.Member.Name;
        }
    }
}
