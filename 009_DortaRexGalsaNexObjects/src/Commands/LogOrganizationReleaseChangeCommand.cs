/*
 * Writes one row to the organization release log, recording which client app release an
 * organization was given, by whom and when, and returns the new row's id. The constructor captures
 * the logged-in user and the current time on the calling side. RegisterState carries these along
 * with the other inputs. DataPortal_Execute generates the id and inserts the row, and Log reads
 * the id back from the command that DataPortal.Execute returns.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    public class LogOrganizationReleaseChangeCommand: CommandBase
    {
        Guid _clientAppReleaseId;
        string _notes;
        Guid _organizationId;
        Guid _releasedByUserId;
        DateTime _releasedDateTime;
        /// <summary>
        /// Empty until DataPortal_Execute runs; it is registered in RegisterState so the generated
        /// id reaches Log.
        /// </summary>
        Guid _logRecordGuid;

        private LogOrganizationReleaseChangeCommand()
        {
        }
        private LogOrganizationReleaseChangeCommand(Guid organizationId, Guid clientAppReleaseId, string notes)
        {
            _organizationId = organizationId;
            _clientAppReleaseId = clientAppReleaseId;
            _notes = notes;
            // The releasing user is taken from the current login here, not passed in by the
            // caller.
            _releasedByUserId = UserIdentity.LoggedInUser.ContactGUID;
            // DateTime.Now is the local time of the machine that builds the command, not of the
            // database server.
            _releasedDateTime = DateTime.Now;
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_clientAppReleaseId", ref _clientAppReleaseId, getState);
            GetOrSet(info, "_notes", ref _notes, getState);
            GetOrSet(info, "_organizationId", ref _organizationId, getState);
            GetOrSet(info, "_releasedByUserId", ref _releasedByUserId, getState);
            GetOrSet(info, "_releasedDateTime", ref _releasedDateTime, getState);
            GetOrSet(info, "_logRecordGuid", ref _logRecordGuid, getState);
        }


        public static Guid Log(Guid organizationId, Guid clientAppReleaseId, string notes)
        {
            var cmd = DataPortal.Execute(new LogOrganizationReleaseChangeCommand(organizationId, clientAppReleaseId, notes));
            return cmd._logRecordGuid;
        }

        protected override void DataPortal_Execute()
        {
            using (var cn = DBMgr.GetDBConnection())
            {
                using (var cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.Text;

                    // The id is generated before the insert so it can be both written to the row
                    // and returned. A new value is made on each execution.
                    _logRecordGuid = Database.GenerateCombGUID();

                    cm.CommandText = @"INSERT INTO dbo.ClientAppOrganizationReleaseLog (
    Id,
    OrganizationId,
    ClientAppReleaseId,
    Notes,
    ReleasedByUserId,
    ReleasedDateTime)
VALUES (
    @id,
    @organizationId,
    @clientAppReleaseId,
    @notes,
    @releasedByUserId,
    @releasedDateTime)";

                    Database.BuildCommandParameters(cm,
                            "@id", _logRecordGuid,
                            "@organizationId", _organizationId,
                            "@clientAppReleaseId", _clientAppReleaseId,
                            "@notes", _notes,
                            "@releasedByUserId", _releasedByUserId,
                            "@releasedDateTime", _releasedDateTime
                        );

                    cm.ExecuteNonQuery();
                }
                cn.Close();
            }
        }
    }
}
