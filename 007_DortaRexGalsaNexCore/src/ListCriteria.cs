using System;
using System.Collections.Generic;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;

namespace DortaRex.GalsaNex.Core
{
    /// <summary>
    /// Criteria for a list: a filter and a sort order over the list's item class.
    /// </summary>
    [Serializable]
    public class ListCriteria : CriteriaBase
    {
        private ISortingExpression _sorting;

        protected ListCriteria() { }

        public ListCriteria(Type listType) : base(listType) { }

        public ISortingExpression Sorting
        {
            get { return _sorting; }
            set { _sorting = value; }
        }

        /// <summary>
        /// The class of the list's items: the last type argument of the list's generic base.
        /// </summary>
        public Type ItemType
        {
            get
            {
                for (Type t = ObjectType; t != null; t = t.BaseType)
                    if (t.IsGenericType)
                    {
                        Type[] args = t.GetGenericArguments();
                        return args[args.Length - 1];
                    }
                return ObjectType;
            }
        }

        /// <summary>
        /// The HQL "FROM item-class WHERE filter ORDER BY sorting" of this criteria.
        /// </summary>
        public string GetFromStatement(out IList<IFilterParameter> parameters)
        {
            string hql = "FROM " + ItemType.FullName + GetWhereStatement(out parameters);
            string orderBy = _sorting == null ? string.Empty : _sorting.CompileToString();
            return orderBy.Length > 0 ? hql + " ORDER BY " + orderBy : hql;
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_sorting", ref _sorting, getState);
        }
    }
}
