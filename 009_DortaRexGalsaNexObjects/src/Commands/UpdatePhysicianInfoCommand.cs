/*
 * Creates or updates a physician record through the app_PhysicianInfoUpdate stored procedure.
 * UpdatePhysicianInfo packs the physician data, a reference-update flag and a facility id into the
 * command. DataPortal_Execute binds them as parameters and reads the resulting Id back into _info,
 * and the caller receives that Id from the returned command.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Utils;
using System.Threading;


namespace DortaRex.GalsaNex.Objects.Commands 
{
	[Serializable]
	[OfflineClass(ForceRemoteCall = true)] //the csla object for this command class was based on NonMobileObject ,so added the ForceRemoteCall = true
	public class UpdatePhysicianInfoCommand : CommandBase
    {
		#region Constructor

		// ReSharper disable UnusedMember.Local
		private UpdatePhysicianInfoCommand() { /* require use of factory methods */ }
		// ReSharper restore UnusedMember.Local


		#endregion 

		#region Public static methods
		
		public static Guid UpdatePhysicianInfo(GetPhysicianInfoCommand.PhysicianInfo info, 
		                                       bool needUpdateReferences,
		                                       Guid facilityID)
		{
            // The private constructor is reachable here because the initializer runs inside the
            // class. For a new physician, pass an Id of Guid.Empty. The returned Guid is the Id
            // the procedure reported, or the Id passed in if the procedure returned no rows.
            return DataPortal.Execute(new UpdatePhysicianInfoCommand
            {
                _info = info,
				_needUpdateReferences = needUpdateReferences,
				_facilityID = facilityID
            })._info.Id;
		}


		#endregion


		#region Fields

		// ReSharper disable FieldCanBeMadeReadOnly.Local

		private GetPhysicianInfoCommand.PhysicianInfo _info;
		private bool _needUpdateReferences;
		private Guid _facilityID;


		// ReSharper restore FieldCanBeMadeReadOnly.Local

		#endregion

		#region Serialization
		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);
			GetOrSet(info, "_info", ref _info, getState);
			GetOrSet(info, "_needUpdateReferences", ref _needUpdateReferences, getState);
			GetOrSet(info, "_facilityID", ref _facilityID, getState);
		}
		#endregion

		#region DataPortal

		protected override void DataPortal_Execute()
		{
			using (var conn = DBMgr.GetDBConnection())
			{
				using (var command = conn.CreateCommand())
				{
					command.CommandType = CommandType.StoredProcedure;
					command.CommandText = "app_PhysicianInfoUpdate";
					// @CreateNew is 1 only when the Id is Guid.Empty. For example, a fresh
					// PhysicianInfo with no Id gives 1, and an existing physician's Id gives 0.
					// @PhysicianId is sent either way.
					Database.BuildCommandParameters(command, "@CreateNew", _info.Id == Guid.Empty ? 1 : 0);
					Database.BuildCommandParameters(command, "@NeedUpdateReferences", _needUpdateReferences);
					Database.BuildCommandParameters(command, "@PhysicianId", _info.Id);
					Database.BuildCommandParameters(command, "@FacilityId", _facilityID);
					Database.BuildCommandParameters(command, "@LastName", _info.LastName);
					Database.BuildCommandParameters(command, "@FirstName", _info.FirstName);
					Database.BuildCommandParameters(command, "@NPI", _info.NPI);
					Database.BuildCommandParameters(command, "@PhoneNumber", _info.PhoneNumber);
					Database.BuildCommandParameters(command, "@FaxNumber", _info.FaxNumber);
					Database.BuildCommandParameters(command, "@Email", _info.Email);
					Database.BuildCommandParameters(command, "@DEANumber", _info.DeaNumber);
					Database.BuildCommandParameters(command, "@Address1", _info.Address1);
					Database.BuildCommandParameters(command, "@City", _info.City);
					Database.BuildCommandParameters(command, "@State", _info.State);
					Database.BuildCommandParameters(command, "@ZipCode", _info.ZipCode);
					// The current identity is cast to UserIdentity, so any other identity type
					// throws InvalidCastException here.
					Database.BuildCommandParameters(command, "@UserId", ((UserIdentity)ApplicationContext.User.Identity).ContactGUID);

					using (var dr = new SafeDataReader(command.ExecuteReader()))
					{
						// Each row returned overwrites _info.Id, so the last row's Id wins. The
						// IsClosed check stops the loop if the reader is already closed.
						while (!dr.IsClosed && dr.Read())
						{
							_info.Id = dr.GetGuid("Id");
						}
					}
				}
			}
		}

		#endregion
	}
}
