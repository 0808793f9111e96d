/*
 * Criteria that also carry one identity value for a business object. They build a FROM clause from
 * the type's full name plus the inherited WHERE clause, and the identity value is serialized after
 * the base state.
 */
using System;
using System.Collections.Generic;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;

namespace DortaRex.GalsaNex.Core
{
    /// <summary>
    /// Search criteria based on a business object's identity field(s).
    /// </summary>
    [Serializable]
    public class IdentityCriteria : CriteriaBase
    {
        private object _objectId;

        private IdentityCriteria() { }

        public IdentityCriteria(Type businessObjType)
            : base(businessObjType) { }

        public IdentityCriteria(Type businessObjType, object objectId) : base(businessObjType)
        {
            // Only this constructor requires an id; the type-only constructor leaves ObjectId
            // null.
            if (objectId == null)
                throw new ArgumentNullException("objectId");
            _objectId = objectId;
        }

        /// <summary>
        /// Gets the object's identity value.
        /// </summary>
        public object ObjectId
        {
            get { return _objectId; }
        }

        public string GetFromStatement(out IList<IFilterParameter> parameters)
        {
            // For a type Shop.Order with no filter this gives "FROM Shop.Order"; with a filter, "
            // WHERE ..." is appended and parameters is filled.
            return "FROM " + ObjectType.FullName + GetWhereStatement(out parameters);
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_objectId", ref _objectId, getState);
        }
    }
}
