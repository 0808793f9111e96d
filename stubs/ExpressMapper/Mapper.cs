// Stand-in for the ExpressMapper object mapper (no registry serves it): maps one object onto a new
// object of another type, property by property of the same name, with the conversions and
// after-actions that the callers register.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ExpressMapper
{
    public static class Mapper
    {
        private static readonly Dictionary<Tuple<Type, Type>, Func<object, object>> _customs = new Dictionary<Tuple<Type, Type>, Func<object, object>>();
        private static readonly Dictionary<Tuple<Type, Type>, List<Action<object, object>>> _afters = new Dictionary<Tuple<Type, Type>, List<Action<object, object>>>();

        /// <summary>
        /// Converts every TSrc value met, at the top or in a property, to TDst with the function.
        /// </summary>
        public static void RegisterCustom<TSrc, TDst>(Func<TSrc, TDst> convert)
        {
            lock (_customs)
                _customs[Tuple.Create(typeof(TSrc), typeof(TDst))] = src => convert((TSrc)src);
        }

        public static MemberConfiguration<TSrc, TDst> Register<TSrc, TDst>()
        {
            return new MemberConfiguration<TSrc, TDst>();
        }

        public static TDst Map<TSrc, TDst>(TSrc src)
        {
            return (TDst)Map(src, typeof(TDst));
        }

        internal static void AddAfter(Type src, Type dst, Action<object, object> action)
        {
            lock (_afters)
            {
                var key = Tuple.Create(src, dst);
                if (!_afters.ContainsKey(key))
                    _afters[key] = new List<Action<object, object>>();
                _afters[key].Add(action);
            }
        }

        private static object Map(object src, Type dstType)
        {
            if (src == null)
                return dstType.IsValueType ? Activator.CreateInstance(dstType) : null;
            var srcType = src.GetType();
            Func<object, object> custom;
            lock (_customs)
                _customs.TryGetValue(Tuple.Create(srcType, Nullable.GetUnderlyingType(dstType) ?? dstType), out custom);
            if (custom != null)
                return custom(src);

            var plainDst = Nullable.GetUnderlyingType(dstType) ?? dstType;
            if (plainDst.IsEnum)
                return srcType.IsEnum && Enum.IsDefined(plainDst, src.ToString()) ? Enum.Parse(plainDst, src.ToString()) : Enum.ToObject(plainDst, Convert.ToInt64(src));
            if (plainDst.IsPrimitive || plainDst == typeof(string) || plainDst == typeof(decimal))
                return plainDst.IsInstanceOfType(src) ? src : Convert.ChangeType(src, plainDst);
            if (plainDst.IsValueType && plainDst.IsInstanceOfType(src))
                return src;

            var element = ElementType(dstType);
            if (element != null && src is IEnumerable items)
            {
                var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
                foreach (var item in items)
                    list.Add(Map(item, element));
                if (dstType.IsArray)
                {
                    var array = Array.CreateInstance(element, list.Count);
                    list.CopyTo(array, 0);
                    return array;
                }
                return list;
            }

            // A type that cannot be made new takes the source itself where it fits.
            if (dstType.IsAbstract || dstType.IsInterface || dstType.GetConstructor(Type.EmptyTypes) == null)
                return dstType.IsInstanceOfType(src) ? src : null;
            var dst = Activator.CreateInstance(dstType);
            foreach (var to in dstType.GetProperties().Where(p => p.CanWrite && p.GetIndexParameters().Length == 0))
            {
                var from = srcType.GetProperty(to.Name);
                if (from == null || !from.CanRead || from.GetIndexParameters().Length > 0)
                    continue;
                var value = from.GetValue(src);
                if (value == null && to.PropertyType.IsValueType && Nullable.GetUnderlyingType(to.PropertyType) == null)
                    continue;
                to.SetValue(dst, Map(value, to.PropertyType));
            }

            List<Action<object, object>> afters;
            lock (_afters)
                _afters.TryGetValue(Tuple.Create(srcType, dstType), out afters);
            afters?.ForEach(after => after(src, dst));
            return dst;
        }

        /// <summary>
        /// The element type of an array or of a generic collection type; null for anything else.
        /// </summary>
        private static Type ElementType(Type type)
        {
            if (type == typeof(string))
                return null;
            if (type.IsArray)
                return type.GetElementType();
            if (type.IsGenericType && type.GetGenericArguments().Length == 1 && typeof(IEnumerable).IsAssignableFrom(type))
                return type.GetGenericArguments()[0];
            return null;
        }
    }

    /// <summary>
    /// The registration of one source and destination pair.
    /// </summary>
    public class MemberConfiguration<TSrc, TDst>
    {
        /// <summary>
        /// Runs the action on the source and the new destination after each mapping of the pair.
        /// </summary>
        public MemberConfiguration<TSrc, TDst> After(Action<TSrc, TDst> action)
        {
            Mapper.AddAfter(typeof(TSrc), typeof(TDst), (src, dst) => action((TSrc)src, (TDst)dst));
            return this;
        }
    }
}
