/*
 * Flags a patient as needing assessment and records that change in the change log, all in one SQL
 * batch run by DataPortal_Execute. MarkForAssessment fills the command's fields on the calling
 * side and hands the command to DataPortal.Execute. RegisterState lists those same fields so they
 * reach the side that runs the batch.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Utils;


namespace DortaRex.GalsaNex.Objects.Commands
{
	[Serializable]
	[OfflineClass(ForceRemoteCall = true)] //the csla object for this command class was based on NonMobileObject ,so added the ForceRemoteCall = true
	public class LogPatientNeedsAssessmentCommand : CommandBase
	{

		#region Fields

		// ReSharper disable FieldCanBeMadeReadOnly.Local
		
		private Guid _patientGuid;
		private Guid _contactGuid;
		private string _assessReason;
		/// <summary>
		/// Set from DateTime.Now in MarkForAssessment, so the logged change time comes from the
		/// caller's clock, not the database server's.
		/// </summary>
		private DateTime _enteredTime;
		
		// ReSharper restore FieldCanBeMadeReadOnly.Local

		#endregion

		#region Constructors

		// ReSharper disable UnusedMember.Local
		public LogPatientNeedsAssessmentCommand() { }
		// ReSharper restore UnusedMember.Local

		#endregion

		#region Public Static Methods

		public static void MarkForAssessment(Guid patientGuid, Guid contactGuid, string assessReason)
		{
			// The object initializer can set private fields because it runs inside the class.
			// Nothing is returned, so the caller gets no result from the executed command.
			DataPortal.Execute(new LogPatientNeedsAssessmentCommand{_patientGuid = patientGuid, _contactGuid = contactGuid, _assessReason = assessReason, _enteredTime = DateTime.Now});
		}

		#endregion

		#region Serialization
		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);
			GetOrSet(info, "_patientGuid", ref _patientGuid, getState);
			GetOrSet(info, "_contactGuid", ref _contactGuid, getState);
			GetOrSet(info, "_assessReason", ref _assessReason, getState);
			GetOrSet(info, "_enteredTime", ref _enteredTime, getState);
		}
		#endregion

		#region DataPortal

		protected override void DataPortal_Execute()
		{
			using (var conn = DBMgr.GetDBConnection())
			{
				using (var sqlCmd = conn.CreateCommand())
				{
					sqlCmd.CommandType = CommandType.Text;
					// The old flag and reason are read into variables before the UPDATE so that
					// app_LogChanges can record before and after values. A null or zero
					// AssessmentFlag is logged as 'False'. If no tblPatient row matches, the
					// variables stay null, the UPDATE changes nothing, and the EXEC still runs.
					sqlCmd.CommandText = @"
DECLARE @OldFlagVal nvarchar(20)
        ,@OldAssessmentReason nvarchar(1000)

SELECT    @OldFlagVal = CASE AssessmentFlag WHEN 1 THEN 'True' ELSE 'False' END
        ,@OldAssessmentReason = AssessmentReason
FROM    tblPatient
WHERE    PatientGUID = @PatientGUID

UPDATE    tblPatient
SET        AssessmentFlag = 1
        ,AssessmentReason = @AssessmentReason
WHERE    PatientGUID = @PatientGUID


EXEC dbo.app_LogChanges @ObjectGUID = @PatientGUID
                        ,@ObjectVersion = 1
                        ,@ObjectType = 'Patient'
                        ,@ChangeType = 'U'
                        ,@ChangeDateTime = @EnteredDateTime
                        ,@ContactGUID = @ContactGUID
                        ,@Field0 = 'AssessmentNeeded'
                        ,@FromValue0 = @OldFlagVal
                        ,@ToValue0 = 'True'
                        ,@Field1 = 'AssessmentReason'
                        ,@FromValue1 = @OldAssessmentReason
                        ,@ToValue1 = @AssessmentReason
";
					// The array alternates parameter names and values. Each name must match a
					// placeholder in the batch above.
					Database.BuildCommandParameters(sqlCmd,
					                                new object[]
					                                {
						                                "@PatientGUID", _patientGuid,
						                                "@ContactGUID", _contactGuid,
						                                "@EnteredDateTime", _enteredTime,
						                                "@AssessmentReason", _assessReason
					                                }, true);
					
					sqlCmd.ExecuteNonQuery();
				}
			}
		}

		#endregion
	}
}
