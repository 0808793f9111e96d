/*
 * Writes a new status code and status details onto one treatment reorder row.
 * UpdateStatusCodeAndDetails fills a command object with the reorder guid, the two status values
 * and the logged-in user's contact id, then runs it through DataPortal.Execute. It returns the
 * reorder guid taken from the executed command. DataPortal_Execute runs one guarded UPDATE, and
 * RegisterState carries the four fields across serialization.
 */
using System;
using System.Data;

using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Security;

using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Dashboard.Pharmacy
{
    [Serializable]
    [OfflineClass(CanCreate = true, CanUpdate = true, IncrementCount = false)]
    public class ReorderUpdateCommand : CommandBase
    {
        #region Properties
       
        /// <summary>
        /// The result is the same guid that was passed in, because DataPortal_Execute never changes
        /// TreatmentReorderGuid. The private setters can be used in this initializer because it
        /// runs inside the class.
        /// </summary>
        public static Guid UpdateStatusCodeAndDetails (Guid treatmentReorderGuid, string statusCode, string statusDetails)
        {
            return
                DataPortal.Execute<ReorderUpdateCommand>(
                    new ReorderUpdateCommand()
                        {
                            TreatmentReorderGuid = treatmentReorderGuid,
                            StatusCode = statusCode,
                            StatusDetails = statusDetails,
                            ContactId = UserIdentity.LoggedInUser.ContactId
                        }).TreatmentReorderGuid;
        }

       

        private Guid treatmentReorderGuid;
        public Guid TreatmentReorderGuid
        {
            get { return treatmentReorderGuid; }
            private set { treatmentReorderGuid = value; }
        }

        private int contactId;
        public int ContactId
        {
            get { return contactId; }
            private set { contactId = value; }
        }

        private string statusCode;
        public string StatusCode
        {
            get { return statusCode; }
            private set { statusCode = value; }
        }

        private string statusDetails;
        public string StatusDetails
        {
            get { return statusDetails; }
            private set { statusDetails = value; }
        }
       
        #endregion

        #region Factory Methods

        /// <summary>
        /// The public parameterless constructor is what the object initializer in
        /// UpdateStatusCodeAndDetails uses.
        /// </summary>
        public ReorderUpdateCommand()
        {

        }
       

        #endregion

        #region Server Side Code

        protected override void DataPortal_Execute()
        {
            using (var conn = DBMgr.GetDBConnection())
            {
                using (var command = conn.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    // The If guard skips the UPDATE when the guid parameter is NULL. A guid that
                    // matches no row updates nothing and raises no error.
                    command.CommandText =
                        @"
If @TreatmentReorderGuid Is Not Null
    UPDATE tblTreatmentReorder 
    SET StatusCode=@StatusCode, StatusDetails=@StatusDetails
    WHERE Guid=@TreatmentReorderGuid";

                    // Guid.Empty is bound as DBNull, so an empty guid falls into the If guard and
                    // changes nothing. StatusCode and StatusDetails are bound exactly as given.
                    Database.BuildCommandParameters(command
                        , "@TreatmentReorderGuid", this.TreatmentReorderGuid == Guid.Empty ? DBNull.Value : (object)this.TreatmentReorderGuid
                        , "@StatusCode", StatusCode
                        , "@StatusDetails", StatusDetails
                        );

                    // The affected-row count from ExecuteNonQuery is not read.
                    command.ExecuteNonQuery();
                }
                conn.Close();
            }

        }

        #endregion

        #region Serialization

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            // Base state is registered first, then each field under its own key. The same key
            // strings must be used on both sides for the values to be restored.
            base.RegisterState(info, getState);

            GetOrSet (info, "treatmentReorderGuid", ref treatmentReorderGuid, getState);
            GetOrSet (info, "contactId", ref contactId, getState);
            GetOrSet (info, "statusCode", ref statusCode, getState);
            GetOrSet (info, "statusDetails", ref statusDetails, getState);
        }
        #endregion
    }

}
