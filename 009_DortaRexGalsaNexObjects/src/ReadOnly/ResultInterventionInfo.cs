/*
 * Holds one read-only pairing of a result GUID with an intervention description, built from a data
 * reader row. Its identity does not come from the data: each instance creates its own random GUID,
 * which GetIdValue returns and which RegisterState carries, so the id stays the same after
 * serialization.
 */
using System;
using System.Security.Permissions;
using System.Data;
using System.Xml.Serialization;
using System.ComponentModel;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;

using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects.Properties;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [System.Serializable()]
    public class ResultInterventionInfo : ReadOnlyBase<ResultInterventionInfo>
    {
        /// <summary>
        /// Guid.NewGuid runs in the field initializer, so two rows that share the same ResultGUID
        /// still get distinct ids.
        /// </summary>
        private Guid guid = Guid.NewGuid();
        private Guid _resultGUID;
        private string _interventionDescription = string.Empty;

        #region UI Methods

        protected override object GetIdValue()
        {
            return guid;
        }

        #endregion

        #region Public Methods
        public Guid ResultGuid { get { return _resultGUID; } }
        public string Description { get { return _interventionDescription; } }

        #endregion


        #region Constructors and Factory Methods
        private ResultInterventionInfo() { }

        /// <summary>
        /// Reads only the two named columns; any other columns in the row are ignored.
        /// </summary>
        public ResultInterventionInfo(SafeDataReader data)
        {
            _resultGUID = data.GetGuid("ResultGUID");
            _interventionDescription = data.GetString("InterventionDescription");
        }
        #endregion


        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "guid", ref guid, getState);
            GetOrSet(info, "_resultGUID", ref _resultGUID, getState);
            GetOrSet(info, "_interventionDescription", ref _interventionDescription, getState);
        }

    }

}
