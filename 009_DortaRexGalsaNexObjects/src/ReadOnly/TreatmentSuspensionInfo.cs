/*
 * Holds one treatment suspension row, read only, with its key, start and end times, reason,
 * contact name and suspension time. It is built only by the internal constructor from a
 * SafeDataReader row, which TreatmentSuspensionList supplies. Columns are read by name, so the
 * query feeding it must return GUID, StartDateTime, EndDateTime, Reason, ContactName and
 * SuspensionDateTime. RegisterState carries all six fields for the mobile serializer.
 */
using System;
using System.Data;
using System.Text;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using System.Data.SqlTypes;

using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable()]
    public class TreatmentSuspensionInfo : ReadOnlyBase<TreatmentSuspensionInfo>
    {
        #region Fields
        private Guid _guid;
        private DateTime _startDateTime;
        private DateTime _endDateTime;
        private string _reason;
        private string _contactName;
        private DateTime _suspensionDateTime;
        #endregion

        #region Constructors

        /// <summary>
        /// Private, so code outside this class can create instances only from a reader row.
        /// </summary>
        private TreatmentSuspensionInfo()
        { /* require use of factory method */ }

        #endregion

        #region Data Access

        /// <summary>
        /// Reads columns by name, so each of these six columns must be in the result set, or the
        /// read fails. ContactName is not a table column; it comes from the list's join.
        /// </summary>
        internal TreatmentSuspensionInfo(SafeDataReader dr)
        {
            _guid = dr.GetGuid("GUID");
            _startDateTime = dr.GetDateTime("StartDateTime");
            _endDateTime = dr.GetDateTime("EndDateTime");
            _reason = dr.GetString("Reason");
            _contactName = dr.GetString("ContactName");
            _suspensionDateTime = dr.GetDateTime("SuspensionDateTime");
        }

        #endregion

        #region Properties

        /// <summary>
        /// The identity given to the base class is the suspension GUID.
        /// </summary>
        protected override object GetIdValue()
        {
            return _guid;
        }

        public Guid Guid
        {
            get { return _guid; }
        }

        public DateTime StartDateTime
        {
            get { return _startDateTime; }
        }

        public DateTime EndDateTime
        {
            get { return _endDateTime; }
        }

        public string Reason
        {
            get { return _reason; }
        }

        public string ContactName
        {
            get { return _contactName; }
        }

        public DateTime SuspensionDateTime
        {
            get { return _suspensionDateTime; }
        }

        #endregion

        #region MobileObject Members

        /// <summary>
        /// Each field is registered by ref under its own name. A new field needs a matching line
        /// here to travel with the object.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_startDateTime", ref _startDateTime, getState);
            GetOrSet(info, "_endDateTime", ref _endDateTime, getState);
            GetOrSet(info, "_reason", ref _reason, getState);
            GetOrSet(info, "_contactName", ref _contactName, getState);
            GetOrSet(info, "_suspensionDateTime", ref _suspensionDateTime, getState);
        }

        #endregion
    }
}
