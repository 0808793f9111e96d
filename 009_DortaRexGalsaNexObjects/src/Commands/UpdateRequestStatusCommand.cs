using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands
{
	[Serializable]
	[OfflineClass(ForceRemoteCall = true)] //the csla object for this command class was based on NonMobileObject ,so added the ForceRemoteCall = true
	public class UpdateRequestStatusCommand : CommandBase
	{
		#region Property

		private Guid _requestGuid;
		private Guid _contactGuid;
		private Guid _treatmentGuid;
		private string _userNotes;
		private RequestStatus _newStatus;
		private DateTime _statusDateTime;
		private bool? _STAT;
		private bool? _allowSubs;
		private bool? _doNotFill;
		private bool _unlinkRequest;
		private bool _flagRejectedOrders;

		#endregion

		#region constructor

		// ReSharper disable UnusedMember.Local
		public UpdateRequestStatusCommand() { /* require use of factory methods */ }
		// ReSharper restore UnusedMember.Local

		#endregion

		#region Methods

		/// <summary>
		/// Created for backwards compatability.  This class was only created/run on the client expecting the logics to run on the server.
		/// </summary>
		/// <returns></returns>
		public UpdateRequestStatusCommand Execute()
		{
			return DataPortal.Execute(this);
		}

		#endregion

		#region Static Methods

		/// <summary>
		/// creates a new order request for a treatment
		/// </summary>
		/// <param name="treatGuid">the unique ID of the treatment</param>
		/// <param name="contactGuid"> the unique ID of the contact creating this</param>
		/// <param name="notes">requestor input notes</param>
		/// <param name="STAT">Indicates whether request should be treated urgent</param>
		/// <param name="allowSubs"></param>
		/// <param name="doNotFill"></param>
		/// <returns></returns>
		/// <remarks>Call from client app</remarks>
		public static Guid CreateRequest(Guid treatGuid, Guid contactGuid, string notes, bool? STAT, bool? allowSubs, bool? doNotFill)
		{
			var cmd = new UpdateRequestStatusCommand
				          {
					          _requestGuid = Database.GenerateCombGUID(),
					          _newStatus = RequestStatus.Requested,
					          _treatmentGuid = treatGuid,
					          _userNotes = notes,
					          _contactGuid = contactGuid,
					          _statusDateTime = DateTime.Now,
					          _STAT = STAT,
					          _allowSubs = allowSubs,
					          _doNotFill = doNotFill
				          };
			cmd.Execute();

			return cmd._requestGuid;
		}

		/// <summary>
		/// updates the status of an order request
		/// </summary>
		/// <param name="requestGuid">the unique ID of the order request</param>
		/// <param name="newStatus">the new status</param>
		/// <param name="contactGuid">the unique ID of the contact updating this</param>
		/// <param name="notes">the contact input notes/comments</param>
        /// <param name="unLinkRequest">true/false: whether the request is to be unlinked from any prescriptions</param>
        /// <param name="flagRejected">true/false: default true.</param>
		/// <remarks>Call from client app</remarks>
		public static void UpdateRequest(Guid requestGuid, RequestStatus newStatus, Guid contactGuid, string notes, bool unLinkRequest = false, bool flagRejected = true)
		{
			var cmd = new UpdateRequestStatusCommand
				          {
					          _requestGuid = requestGuid,
					          _newStatus = newStatus,
					          _userNotes = notes,
					          _contactGuid = contactGuid,
					          _statusDateTime = DateTime.Now,
					          _unlinkRequest = unLinkRequest,
					          _flagRejectedOrders = flagRejected && newStatus == RequestStatus.Rejected
				          };

			cmd.Execute();
		}

		#endregion

		#region Serialization
		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);
			GetOrSet(info, "_requestGuid", ref _requestGuid, getState);
			GetOrSet(info, "_contactGuid", ref _contactGuid, getState);
			GetOrSet(info, "_treatmentGuid", ref _treatmentGuid, getState);
			GetOrSet(info, "_userNotes", ref _userNotes, getState);
			GetOrSet(info, "_newStatus", ref _newStatus, getState);
			GetOrSet(info, "_statusDateTime", ref _statusDateTime, getState);
			GetOrSet(info, "_STAT", ref _STAT, getState);
			GetOrSet(info, "_allowSubs", ref _allowSubs, getState);
			GetOrSet(info, "_doNotFill", ref _doNotFill, getState);
			GetOrSet(info, "_unlinkRequest", ref _unlinkRequest, getState);
			GetOrSet(info, "_flagRejectedOrders", ref _flagRejectedOrders, getState);
			
		}
		#endregion

		#region Command Execution

		/// <summary>
		/// this function is called by the server when the command
		/// has been requested to run on the server.
		/// </summary>
		protected override void DataPortal_Execute()
		{
			using (var conn = DBMgr.GetDBConnection())
			{
				using (var command = conn.CreateCommand())
				{
					command.CommandText = "app_UpdateRequestStatus";
					command.CommandType = CommandType.StoredProcedure;
					Database.BuildCommandParameters(command,
						                                new object[]
						                                {
							                                "@RequestGUID", _requestGuid,
							                                "@StatusDateTime", _statusDateTime,
							                                "@Status", _newStatus.ToString(),
							                                "@Note", _userNotes,
							                                "@ContactGUID", _contactGuid,
							                                "@TreatmentGUID", _treatmentGuid,
							                                "@UnLink", _unlinkRequest,
							                                "@STAT", _STAT,
							                                "@FlagRejection", _flagRejectedOrders,
							                                "@AllowSubstitutions", _allowSubs,
							                                "@DoNotFill", _doNotFill
						                                }, true);

					command.ExecuteNonQuery();
				}


			}
		}

		#endregion

	}
}
