using System;
using System.Linq.Expressions;

namespace FenvaRex.Mobile.Core
{
    /// <summary>
    /// Names of observed properties, taken from the expressions that read them.
    /// </summary>
    public static class ObservableProperties
    {
        /// <summary>
        /// The name of the member the expression reads: () => OrderPrice gives "OrderPrice".
        /// </summary>
        public static string RetriveMemberName<T>(Expression<Func<T>> member) =>
            (member.Body is UnaryExpression unary ? unary.Operand : member.Body) is MemberExpression memberExpression
                ? memberExpression.Member.Name
                : throw new ArgumentException("The expression reads no member.", nameof(member));
    }
}
