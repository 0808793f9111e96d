using System;
using System.Linq.Expressions;

namespace DortaRex.GalsaNex.Objects.Utils
{
    /// <summary>
    /// The name of the field or property an expression reads, e.g. GetMemberName(() => _id) is
    /// "_id".
    /// </summary>
    public static class MemberInfoGetter
    {
        public static string GetMemberName<T>(Expression<Func<T>> memberExpression)
        {
            Expression body = memberExpression.Body;
            if (body is UnaryExpression unary)
                body = unary.Operand;
            var member = body as MemberExpression;
            if (member == null)
                throw new ArgumentException("The expression does not read a field or property.", nameof(memberExpression));
            return member.Member.Name;
        }
    }
}
