/*
 * Exposes an identifier and lets callers flag objects as new or saved.
 */
namespace DortaRex.GalsaNex.Core {
    public interface IValmenexBusinessBase {
        object IdValue { get; }
        void MarkOld();
        void MarkNew();
    }
}
