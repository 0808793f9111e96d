/*
 * Predicate that decides whether an item passes a given filter object.
 */
namespace DortaRex.GalsaNex.Core {
    public delegate bool FilterProvider(object item, object filter);
}
