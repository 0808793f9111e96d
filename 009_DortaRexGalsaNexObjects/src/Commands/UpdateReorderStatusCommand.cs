/*
 * Sends a batch of treatment-reorder status changes to the server in one call and reports failures
 * per item. Callers queue items with AddItem and call Execute. Execute passes the command through
 * DataPortal.Execute so that DataPortal_Execute handles each item in turn. For each item,
 * LogReorderStatus clears the treatment's active reorder and updates the reorder row. If SendEmail
 * is set, SendFailureEMail is called after a successful update. An exception from the database
 * step marks only that item as failed, while an exception from the email step is discarded.
 * FailedItems then lists the flagged items from the instance Execute returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    [OfflineClass(ForceRemoteCall = true)]
    public class UpdateReorderStatusCommand : CommandBase
    {
        #region Properties

        /// <summary>
        /// Stays null until the first AddItem call. With no items, the server loop does nothing and
        /// FailedItems returns an empty array.
        /// </summary>
        private MobileList<ReorderData> _reorders;

        /// <summary>
        /// The sendRejectEmail argument becomes SendEmail. No timestamp is kept on the item because
        /// the SQL stamps the row with the server's GETDATE().
        /// </summary>
        public void AddItem(Guid reorderGuid, Guid treatmentGUID, string desc, string newStatus, string statusDetail, bool sendRejectEmail)
        {
            if (_reorders == null) _reorders = new MobileList<ReorderData>();

            this._reorders.Add(new ReorderData()
            {
                ReorderGuid = reorderGuid
                , TreatmentGuid = treatmentGUID
                , Description = desc
                , NewStatus = newStatus
                , StatusDetails = statusDetail
                , SendEmail = sendRejectEmail
            });
        }

        /// <summary>
        /// Builds a new array on each read, keeping insertion order. It is empty when nothing
        /// failed or no items were added.
        /// </summary>
        public ReorderData[] FailedItems
        {
            get
            {
                List<ReorderData> failures = new List<ReorderData>();

                if (this._reorders != null)
                {
                    foreach (ReorderData r in this._reorders)
                    {
                        if (r.UpdateFailed)
                        {
                            failures.Add(r);
                        }
                    }
                }

                return failures.ToArray();
            }
        }

        #endregion


        #region Methods

        /// <summary>
        /// Returns the instance produced by DataPortal.Execute. Per-item failure flags are read
        /// from that returned instance.
        /// </summary>
        public UpdateReorderStatusCommand Execute()
        {
            return DataPortal.Execute(this);
        }

        #endregion

        #region Updates

        #region Serialization

        protected override void RegisterState(SerializationInfo info, bool getState)
        {
            base.RegisterState(info, getState);

            this.GetOrSet<MobileList<ReorderData>>(info, "_reorders", ref _reorders, getState);
        }

        #endregion

        #region Server-side code

        /// <summary>
        /// The email step runs only after LogReorderStatus returns, because an exception skips
        /// straight to the outer catch. The inner catch stops email exceptions from reaching the
        /// outer one, so the email step never sets UpdateFailed.
        /// </summary>
        protected override void DataPortal_Execute()
        {
            if (this._reorders != null)
            {
                foreach (ReorderData reorderData in this._reorders)
                {
                    try
                    {
                        LogReorderStatus(reorderData);

                        if (reorderData.SendEmail)
                        {
                            try
                            {
                                SendFailureEMail(reorderData);
                            }
                            catch
                            {
                                /* eat any potential exceptions here for now. */
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        reorderData.UpdateFailed = true;
                        reorderData.UpdateError = ex.Message;
                    }
                }
            }
        }

        /// <summary>
        /// Opens one connection per item and runs both UPDATE statements as one batch.
        /// </summary>
        private void LogReorderStatus(ReorderData reorder)
        {
            using (IDbConnection cn = DBMgr.GetDBConnection())
            {

                // Clears ActiveReorderGUID on the treatment, then sets the reorder's status and
                // details, stamps TimeStamp with the server's GETDATE() and raises Version by one,
                // for example from 3 to 4. If no row matches either GUID, that statement changes
                // nothing without raising an error.
                string sql = @"
UPDATE  tblTreatment
SET     ActiveReorderGUID = NULL
WHERE    GUID = @TreatmentGUID

UPDATE tblTreatmentReorder 
SET StatusCode=@NewStatusCode
    , StatusDetails=@StatusDetails
    , TimeStamp=GETDATE()
    , Version = Version+1
WHERE   GUID = @ReorderGUID";

                using (IDbCommand cmd = cn.CreateCommand())
                {
                    cmd.CommandText = sql;

                    // NewStatus is sent as @NewStatusCode and written to StatusCode.
                    Database.BuildCommandParameters(cmd, new object[] 
                    {
                        "@TreatmentGUID", reorder.TreatmentGuid
                        , "@NewStatusCode", reorder.NewStatus
                        , "@StatusDetails", reorder.StatusDetails
                        , "@ReorderGUID", reorder.ReorderGuid
                    }, true);

                    cmd.ExecuteNonQuery();
                }
            }
        }

        private void SendFailureEMail(ReorderData reorder)
        {
        }


        #endregion

        #region Data Classes

        /// <summary>
        /// ReorderGuid through SendEmail are caller input. UpdateFailed and UpdateError are set
        /// only by DataPortal_Execute.
        /// </summary>
        [Serializable]
        public class ReorderData : MobileObject
        {
            public Guid ReorderGuid;
            public Guid TreatmentGuid;
            public string Description;
            public string NewStatus;
            public string StatusDetails;
            public bool SendEmail;
            public bool UpdateFailed;
            public string UpdateError;

            /// <summary>
            /// The result fields are registered alongside the inputs so the failure state comes
            /// back with the command.
            /// </summary>
            protected override void RegisterState(SerializationInfo info, bool getState)
            {
                base.RegisterState(info, getState);

                this.GetOrSet<Guid>(info, "ReorderGuid", ref this.ReorderGuid, getState);
                this.GetOrSet<Guid>(info, "TreatmentGuid", ref this.TreatmentGuid, getState);
                this.GetOrSet<string>(info, "Description", ref this.Description, getState);
                this.GetOrSet<string>(info, "NewStatus", ref this.NewStatus, getState);
                this.GetOrSet<string>(info, "StatusDetails", ref this.StatusDetails, getState);
                this.GetOrSet<bool>(info, "SendEmail", ref this.SendEmail, getState);
                this.GetOrSet<bool>(info, "UpdateFailed", ref this.UpdateFailed, getState);
                this.GetOrSet<string>(info, "UpdateError", ref this.UpdateError, getState);
            }
        }


        #endregion

        #endregion
    }
}
