/*
 * Writes one data review log row. The static Log method fills a command with the given review id,
 * status and notes, plus the local time of the calling machine and the contact id of the logged-in
 * user. It then runs the command through DataPortal.Execute, whose DataPortal_Execute inserts the
 * row on its own connection. RegisterState lists the five fields under fixed keys for
 * serialization. Log returns the review id read back from the command instance that the portal
 * returns.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using System.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Dashboard.Pharmacy
{
    #region DataReviewLogCommand
    
    [Serializable]
    [OfflineClass(CanCreate = true, CanUpdate = true, IncrementCount = false)]
    public class DataReviewLogCommand : CommandBase
    {
        #region Properties

        private Guid _dataReviewGuid;
        /// <summary>
        /// The setter is private, so outside code can set this value only through Log;
        /// RegisterState writes the backing field directly by reference.
        /// </summary>
        public Guid DataReviewGuid
        {
            get { return _dataReviewGuid; }
            private set { _dataReviewGuid = value; }
        }

        private DateTime _reviewDateTime;
        public DateTime ReviewDateTime
        {
            get { return _reviewDateTime; }
            private set { _reviewDateTime = value; }
        }

        private string _reviewStatus;
        public string ReviewStatus
        {
            get { return _reviewStatus; }
            private set { _reviewStatus = value; }
        }

        private string _reviewNotes;
        public string ReviewNotes
        {
            get { return _reviewNotes; }
            private set { _reviewNotes = value; }
        }

        private Guid _contactGuid;
        public Guid ContactGuid
        {
            get { return _contactGuid; }
            private set { _contactGuid = value; }
        }
        #endregion

        #region Factory Methods
        /// <summary>
        /// Writes a data review log entry for the logged-in user
        /// </summary>
        /// <returns></returns>
		public static Guid Log(Guid dataReviewGuid, string reviewStatus, string reviewNotes)
		{
		    // ReviewDateTime comes from DateTime.Now, which is local time and not UTC. ContactGuid
		    // is taken from the logged-in user when Log runs, not when the insert executes.
		    var dataCommand = new DataReviewLogCommand
		    {
		        DataReviewGuid = dataReviewGuid,
                ReviewDateTime = DateTime.Now,
                ReviewStatus = reviewStatus,
                ReviewNotes = reviewNotes,
                ContactGuid = Business.Security.UserIdentity.LoggedInUser.ContactGUID
		    };
            // DataPortal_Execute never changes DataReviewGuid. The value returned is therefore the
            // dataReviewGuid that was passed in, read from the instance the portal hands back.
            dataCommand = DataPortal.Execute<DataReviewLogCommand>(dataCommand);
            return dataCommand.DataReviewGuid;  
		}
        #endregion

        #region Data Access

        /// <summary>
        /// Updates the database through the CSLA.NET DataPortal.
        /// </summary>
        protected override void DataPortal_Execute()
        {
            using (var conn = DBMgr.GetDBConnection())
            {
                using (var cmd = conn.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // The If guard makes a null review id a silent no-op: no row is inserted and
                    // no error is raised.
                    cmd.CommandText = @"
If @DataReviewGuid Is Not Null
    Insert Into tblDataReviewLog (DataReviewGuid, ReviewDateTime, ReviewStatus, ReviewNotes, ContactGuid)
    Values (@DataReviewGuid, @ReviewDateTime, @ReviewStatus, @ReviewNotes, @ContactGuid)";
                    // Guid.Empty is mapped to DBNull here, which trips the If guard in the SQL.
                    // For example, Log(Guid.Empty, "X", null) inserts nothing and still returns
                    // Guid.Empty.
                    Database.BuildCommandParameters(cmd,
                        "@DataReviewGuid", DataReviewGuid == Guid.Empty ? DBNull.Value : (object)DataReviewGuid
                        , "@ReviewDateTime", _reviewDateTime
                        , "@ReviewStatus", _reviewStatus, 50
                        , "@ReviewNotes", _reviewNotes, 2000
                        , "@ContactGuid", _contactGuid);
                    
                    // The affected row count is not checked, so a skipped insert looks the same to
                    // the caller as a successful one.
                    cmd.ExecuteNonQuery();
                }
                conn.Close();
            }
        }
        #endregion

        #region Serialization

        /// <summary>
        /// Override this method to fetch additional fields from SerializationInfo 
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            // The base state is registered first, then each field under its string key. The same
            // key must be used for both getting and setting, so renaming a key string stops
            // earlier serialized state from reading back into that field.
            base.RegisterState(info, getState);
            GetOrSet(info, "_dataReviewGuid", ref _dataReviewGuid, getState);
            GetOrSet(info, "_reviewDateTime", ref _reviewDateTime, getState);
            GetOrSet(info, "_reviewStatus", ref _reviewStatus, getState);
            GetOrSet(info, "_reviewNotes", ref _reviewNotes, getState);
            GetOrSet(info, "_contactGuid", ref _contactGuid, getState);
        }
        #endregion
    }
	#endregion
}
