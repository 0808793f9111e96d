/*
 * Compares row counts and a data revision number for one organization between the client's local
 * data and the server. ValidateOfflineData executes this command once as itself and once as the
 * DataValidationCommand_Remote subclass, which differs only in its OfflineClass settings. Both run
 * the same DataPortal_Execute queries, and their state is passed through RegisterState. Counts may
 * differ by up to the revision gap; any mismatch is joined into one message and logged.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects.Properties;

namespace DortaRex.GalsaNex.Objects.Offline {
	[Serializable()]
    [OfflineClass(PreferFetchLocal = true, PreferSaveLocal = true, CanUpdate = true, IncrementCount = false)]
    public class DataValidationCommand : CommandBase {
		int _organizationId;

		int _treatmentCount = 0;
		int _patientCount = 0;
		int _taskCount = 0;
        int _revisionNo = 0;

        protected DataValidationCommand() {
        }

        public DataValidationCommand(int organizationId) {
            _organizationId = organizationId;
		}

		public int TreatmentCount {
			get { return _treatmentCount; }
		}
		public int PatientCount {
			get { return _patientCount; }
		}
		public int TaskCount {
			get { return _taskCount; }
		}
        public int RevisionNumber {
            get { return _revisionNo; }
        }

		public static DataValidationCommand Send(DataValidationCommand cmd) {
			return DataPortal.Execute<DataValidationCommand>(cmd);
		}

		public static bool ValidateOfflineData(int organizationId, out string errorString) {
			return ValidateOfflineData(organizationId, out errorString, 20000);
		}

		/*
		 * Validate client data against server
		 * */
		public static bool ValidateOfflineData( int organizationId, out string errorString, int timeout ) {
			DataValidationCommand local;
			DataValidationCommand_Remote remote;
			List<string> errors;
            int revNoDiff;
			
			try {
                local = DataValidationCommand.Send(new DataValidationCommand(organizationId));
			}
			catch( Exception ex ) {
				errorString = ex.Message;
				ExceptionLoggingCommand.LogException( ex, System.Threading.Thread.CurrentThread );
				return false;
			}

            // Timeout is set on the server-side command only; the local command above is sent
            // without one.
            remote = DataPortal.Execute<DataValidationCommand_Remote>(new DataValidationCommand_Remote(organizationId) { Timeout = timeout });

			errors = new List<string>();
            // Tolerance for the count checks. A server revision of 0 gives zero tolerance.
            // Otherwise, for example, server 105 and client 100 give 5, so a server count of 50
            // accepts client counts from 45 to 55.
            revNoDiff = remote.RevisionNumber == 0 ? 0 : Math.Abs(remote.RevisionNumber - local.RevisionNumber);
			if( CountOutOfRange( remote.PatientCount, local.PatientCount, revNoDiff ) ) {
				errors.Add( string.Format( "Patient count Mismatch ({0} on Server; {1} on Client)", remote.PatientCount, local.PatientCount ) );
			}
			if( CountOutOfRange( remote.TreatmentCount, local.TreatmentCount, revNoDiff ) ) {
				errors.Add( string.Format( "Order count Mismatch ({0} on Server; {1} on Client)", remote.TreatmentCount, local.TreatmentCount ) );
			}
			if( CountOutOfRange( remote.TaskCount, local.TaskCount, revNoDiff ) ) {
				errors.Add( string.Format( "Task count Mismatch ({0} on Server; {1} on Client)", remote.TaskCount, local.TaskCount ) );
            }

            // This check is independent of the counts: a gap over 20 revisions is an error even
            // when every count matches.
            if (revNoDiff > 20) {
                errors.Add(string.Format("Revision number of client data is {0} revisions out of date.", revNoDiff));
            }

			// All problems go into one errorString separated by CRLF and are logged as a single
			// RowCountMismatchException; on success errorString is null.
			if( errors.Count > 0 ) {
				errorString = string.Join( "\r\n", errors.ToArray() );

				Exception ex = new RowCountMismatchException( errorString );
				ExceptionLoggingCommand.LogException( ex, System.Threading.Thread.CurrentThread );
				return false;
			}
			else {
				errorString = null;
				return true;
			}
		}

		/// <summary>
		/// True when value1 lies outside value2 ± |delta|, with inclusive bounds; for example (44,
		/// 50, 5) is out and (45, 50, 5) is in.
		/// </summary>
		static bool CountOutOfRange( int value1, int value2, int delta ) {
            delta = Math.Abs(delta);
			return ( value1 < ( value2 - delta ) || value1 > ( value2 + delta ) );
		}


		protected override void DataPortal_Execute() {
			IDbConnection cn;

			// All four queries run on one connection, each taking the organization id as
			// @AssistedLivingCenterId.
			using( cn = DBMgr.GetDBConnection(true) ) {
				_treatmentCount = RunCountSQL( cn, Properties.Resources.SQLCountTreatments, _organizationId );
				_patientCount = RunCountSQL( cn, Properties.Resources.SQLCountPatients, _organizationId );
				_taskCount = RunCountSQL( cn, Properties.Resources.SQLCountTasks, _organizationId );
                string sql = "SELECT alc.DataRevision FROM tblAssistedLivingCenter alc  WITH (NOLOCK) INNER JOIN tblOrganization o  WITH (NOLOCK) ON o.GUID = alc.AssistedLivingCenterGUID WHERE o.OrganizationId = @AssistedLivingCenterId";
                // Reuses the count helper, so the revision is the first column of the first row,
                // or 0 when the organization has no matching center.
                _revisionNo = RunCountSQL(cn, sql, _organizationId);

                cn.Close();
			}
		}


		/// <summary>
		/// Returns the int in the first column of the first row, or 0 when the connection is null
		/// or no row comes back; any further rows are ignored.
		/// </summary>
		private int RunCountSQL( IDbConnection conn, string sql, int orgId ) {
			if( conn == null ) {
				return 0;
			}
			else {
				using( IDbCommand cmd = conn.CreateCommand() ) {
					cmd.CommandType = CommandType.Text;
					cmd.CommandText = sql;

					Database.BuildCommandParameters( cmd, "@AssistedLivingCenterId", orgId );

					using( IDataReader dr = cmd.ExecuteReader() ) {
						int i = 0;

						if( dr.Read() ) {
							i = dr.GetInt32( 0 );
						}
						dr.Close();

						return i;
					}
				}
			}
		}

		/// <summary>
		/// Passes all five fields through GetOrSet under their own names after the base state, and
		/// getState is handed on unchanged.
		/// </summary>
		protected override void RegisterState( SerializationInfo info, bool getState = false ) {
			base.RegisterState( info, getState );
			GetOrSet<int>( info, "_organizationId", ref _organizationId, getState );
			GetOrSet<int>( info, "_treatmentCount", ref _treatmentCount, getState );
			GetOrSet<int>( info, "_patientCount", ref _patientCount, getState );
			GetOrSet<int>( info, "_taskCount", ref _taskCount, getState );
            GetOrSet<int>(info, "_revisionNo", ref _revisionNo, getState);
		}
	}

	/// <summary>
	/// Keeps the base constructor argument and all queries; only its OfflineClass attribute
	/// differs.
	/// </summary>
	[Serializable()]
	[OfflineClass( ForceRemoteCall = true )]
	public class DataValidationCommand_Remote : DataValidationCommand {
		private DataValidationCommand_Remote() { }

		public DataValidationCommand_Remote( int organizationId)
			: base( organizationId ) {
		}
	}

	class RowCountMismatchException : Exception {
		internal RowCountMismatchException( string msg ) : base(msg) { }
	}
}
