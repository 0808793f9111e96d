/*
 * Read-only key and value pair, both untyped, for named values.
 */
using System;

namespace DortaRex.GalsaNex.Core {
    public interface IValmenexHibernateNamedValue {
        Object Key { get; }
        Object Value { get; }
    }
}
