/*
 * Looks up an assessment record for one wound. GetForWound sends the wound id through the data
 * portal. DataPortal_Execute runs the SQLGetLastWoundAssessment resource query and builds a
 * WoundAssessmentInfo from the first row returned. Both fields are registered, so the id travels
 * out and the result travels back. If the query returns no rows, the result is null.
 */
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Objects.Business.Common;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Utils;
using System;
using System.Data;
using Permissions = DortaRex.GalsaNex.Objects.Business.Security;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable()]
    [Core.Offline.OfflineClass(ForceRemoteCall = true)]
    public class GetLastWoundAssessmentCommand : CommandBase
    {
        #region Constructors
        private GetLastWoundAssessmentCommand() { }
        #endregion

        #region Properties
        private Guid _woundId;
        /// <summary>
        /// Stays null when the query returns no row, so callers of GetForWound must handle a null
        /// result.
        /// </summary>
        private WoundAssessmentInfo _lastWoundAssessment;
        #endregion

        #region Public API
        public static WoundAssessmentInfo GetForWound(Guid woundId)
        {
            var result = DataPortal.Execute(new GetLastWoundAssessmentCommand() { _woundId = woundId });
            return result._lastWoundAssessment;
        }
        #endregion

        #region Serialization
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_woundId", ref _woundId, getState);
            GetOrSet(info, "_lastWoundAssessment", ref _lastWoundAssessment, getState);
        }
        #endregion

        protected override void DataPortal_Execute()
        {
            string cmdText = Properties.Resources.SQLGetLastWoundAssessment;

            using (var cnn = DBMgr.GetDBConnection())
            {
                using (IDbCommand cmd = cnn.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = cmdText;
                    Database.BuildCommandParameters(cmd, "@WoundId", _woundId);
                    // Set to null before reading so the command never hands back an earlier value
                    // when the reader has no rows.
                    _lastWoundAssessment = null;
                    using (var dr = new Core.Data.SafeDataReader(cmd.ExecuteReader()))
                    {
                        // Only the first row is read; any further rows are ignored.
                        if (!dr.IsClosed && dr.Read())
                        {
                            _lastWoundAssessment = new WoundAssessmentInfo(dr);
                        }
                    }
                }
            }
        }
    }
}
