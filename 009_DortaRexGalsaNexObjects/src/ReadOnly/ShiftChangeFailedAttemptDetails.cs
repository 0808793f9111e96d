/*
 * Holds one row describing a failed shift change count: the resident, the order description, the
 * user name, the manually entered count and the system's count. The reader constructor copies the
 * columns once through private setters. Result is a constant "FAILED" rather than stored state, so
 * it has no backing field and is not registered for serialization.
 */
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Utils;
using NHibernate.Hql.Ast.ANTLR;
using System;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable()]
    public class ShiftChangeFailedAttemptDetails : ReadOnlyBase<ShiftChangeFailedAttemptDetails>
    {
        private Guid _guid;
        private string _resident;
        private string _order;
        private Decimal _userCount;
        private Decimal _systemCount;
        private string _userName;


        private ShiftChangeFailedAttemptDetails() { }
        
        public ShiftChangeFailedAttemptDetails(SafeDataReader dr)
        {
            
            Resident = dr.GetString("Resident");
            Order = dr.GetString("Description");
            UserName = dr.GetString("UserName");
            // The ManualCount column feeds UserCount, and earlier the Description column feeds
            // Order, so column names and property names differ here.
            UserCount = dr.GetDecimal("ManualCount");
            SystemCount = dr.GetDecimal("SystemCount");
        }
       


        public string Resident { get { return _resident; } private set { _resident = value; } }
        /// <summary>
        /// Computed on every read; each instance reports "FAILED" regardless of its counts.
        /// </summary>
        public string Result { get => "FAILED"; }
        public string Order { get { return _order; } private set { _order = value; } }
        public Decimal UserCount { get { return _userCount; } private set { _userCount = value; } }
        public Decimal SystemCount { get { return _systemCount; } private set { _systemCount = value; } }
        public string UserName { get { return _userName; } private set { _userName = value; } }

        /// <summary>
        /// Returns _guid as the identity; RegisterState carries that field across serialization.
        /// </summary>
        protected override object GetIdValue()
        {
            return _guid;
        }

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_resident", ref _resident, getState);
            GetOrSet(info, "_order", ref _order, getState);
            GetOrSet(info, "_userCount", ref _userCount, getState);
            GetOrSet(info, "_systemCount", ref _systemCount, getState);
            GetOrSet(info, "_userName", ref _userName, getState);
        }
    }
}
