using System;
using System.Linq.Expressions;

namespace Ralvenor.Libraries.Helpers
{
    public static class PropertyNameHelper
    {
        public static string GetPropertyName<T>(Expression<Func<T, object>> expression)
        {
            var me = expression.Body as MemberExpression;
            if (me == null)
            {
                var ue = (UnaryExpression)expression.Body;
                me = ue.Operand as MemberExpression;
            }

            return me.Member.Name;
        }
    }
}
