/*
 * Read-only pair of a result Guid and the time it was collected, built from one data reader row
 * and serialized field by field.
 */
using System;
using DortaRex.GalsaNex.Objects.Properties;
using System.Data.SqlClient;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable]
    public class LabCollectedWithoutResult : ReadOnlyBase<LabCollectedWithoutResult>
    {
        private Guid _id;
        private DateTime _collectedTime;

        private LabCollectedWithoutResult() { }

        public LabCollectedWithoutResult(SafeDataReader dr)
        {
            // Reads the GUID and AdministeredTime columns, so the reader must carry those names;
            // AdministeredTime is exposed as CollectedTime.
            _id = dr.GetGuid("GUID");
            _collectedTime = dr.GetDateTime("AdministeredTime");
        }

        public Guid Id
        {
            get { return _id; }
        }

        public DateTime CollectedTime
        {
            get { return _collectedTime; }
        }

        /// <summary>
        /// The identity is the GUID read from the row.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        /// <summary>
        /// Both fields are registered so the item makes a full round trip through mobile
        /// serialization.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_id", ref _id, getState);
            GetOrSet(info, "_collectedTime", ref _collectedTime, getState);
        }
    }
}
