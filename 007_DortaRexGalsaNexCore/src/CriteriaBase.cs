/*
 * Holds query criteria for one business object type: an optional filter expression, flags for
 * remote or local fetching, and a timeout. It can turn the filter into an NHibernate WHERE clause.
 * The filter's compiled string is hashed when the filter is set and checked again on every read,
 * so a filter changed after it was assigned is rejected. The target type is stored by its
 * assembly-qualified name so it can go through mobile serialization, and it is resolved back to a
 * Type only when first needed.
 */
using System;
using System.Collections.Generic;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Core.Util;

namespace DortaRex.GalsaNex.Core {
    [Serializable]
    public abstract class CriteriaBase : MobileObject
    {
        /// <summary>
        /// This field is read only through the Filter getter, which compares the filter's current
        /// compiled form against _filterHash.
        /// </summary>
        private IFilterExpression _filter;
        /// <summary>
        /// The Type itself is not serialized; after deserialization, ObjectType rebuilds it from
        /// _objectTypeName.
        /// </summary>
        [NonMobileSerialized]
        private Type _objectType;

        private string _objectTypeName;
        private int _filterHash;
        private bool _forceRemote;
        private int _timeout;
        private bool _preferFetchLocal;

        protected CriteriaBase() { }

        protected CriteriaBase(Type type)
        {
            _objectType = type; 
            _objectTypeName = type.AssemblyQualifiedName;
        }

        public IFilterExpression Filter
        {
            get
            {
                // A null filter hashes to 0, the same value the setter stores for null, so an
                // unset filter passes the check.
                var hash = _filter != null ?
                               Hash.GetStringHashInt(_filter.CompileToString()) : 0;
                if (_filterHash != hash)
                {
                    throw new Exception("The filter was changed. Please re-initialize it.");
                }
                return _filter;
            }

            set
            {
                _filter = value;
                _filterHash = _filter != null ?
                               Hash.GetStringHashInt((_filter.CompileToString())) : 0;
            }
        }

        public bool ForceRemote
        {
            get { return _forceRemote; }
            set { _forceRemote = value; }
        }

        public Type ObjectType
        {
            // The type is resolved once with Type.GetType and then cached in _objectType.
            get { return _objectType ?? (_objectType = Type.GetType(_objectTypeName)); }
        }

        public bool PreferFetchLocal
        {
            get { return _preferFetchLocal; }
            set { _preferFetchLocal = value; }
        }

        public int Timeout
        {
            get { return _timeout; }
            set { _timeout = value; }
        }

        public string GetWhereStatement(out IList<IFilterParameter> parameters)
        {
            parameters = new List<IFilterParameter>();
            // Each read of Filter repeats the hash check. With no filter the result is empty;
            // otherwise it starts with " WHERE " so it can be appended straight after a FROM
            // clause.
            return Filter != null ? " WHERE " + Filter.CompileToNHibernateQuery(parameters) : string.Empty;
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            // The "cb." prefix keeps these keys apart from entries of the same name in subclasses.
            using (info.Prefix = new SerializationInfo.PrefixValue("cb."))
            {
                GetOrSet(info, "_filter", ref _filter, getState);
                GetOrSet(info, "_objectTypeName", ref _objectTypeName, getState);
                GetOrSet(info, "_filterHash", ref _filterHash, getState);
                GetOrSet(info, "_forceRemote", ref _forceRemote, getState);
                GetOrSet(info, "_preferFetchLocal", ref _preferFetchLocal, getState);
                GetOrSet(info, "_timeout", ref _timeout, getState);
            }
        }
    }
}
