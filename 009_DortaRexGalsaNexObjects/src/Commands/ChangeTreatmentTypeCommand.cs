/*
 * Changes a treatment to another treatment type on the server and hands back the treatment
 * reloaded as that type. The public constructor records the new type's name, the logged-in user's
 * contact GUID and the current time on the side that creates the command. ChangeTreatment then
 * sends the command through the data portal, and DataPortal_Execute runs the stored SQL and
 * reloads the treatment. RegisterState lists every field, so inputs, the reloaded treatment and
 * any SQL error message all travel with the command.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    public class ChangeTreatmentTypeCommand : CommandBase
    {
        private Business.Treatment _treat;
        private string _typeName;
        private string _error;
        private bool _forceUpdate;
        private Guid _contactGUID;
        /// <summary>
        /// Nullable because the private constructor leaves it unset; DataPortal_Execute then uses
        /// the time of execution instead.
        /// </summary>
        private DateTime? _changeDateTime;

        /// <summary>
        /// Private CTOR requires use of factory method
        /// </summary>
        private ChangeTreatmentTypeCommand() { }

        public ChangeTreatmentTypeCommand(Treatment treat, Type newType, bool forceUpdate)
        {
            _treat = treat;
            // Only the simple type name is kept, without namespace; the same name is passed to
            // Treatment.GetByType after the SQL runs.
            _typeName = newType.Name;
            _forceUpdate = forceUpdate;
            _contactGUID = UserIdentity.LoggedInUser.ContactGUID;
            _changeDateTime = DateTime.Now;
        }

        public static Treatment ChangeTreatment(Treatment treat, Type newType, bool forceUpdate, ref string error)
        {
            ChangeTreatmentTypeCommand cmd = new ChangeTreatmentTypeCommand(treat, newType, forceUpdate);
            cmd = DataPortal.Execute(cmd);
            // The ref parameter is always overwritten, with null after a successful change. On a
            // SqlException it holds the message, and the treatment returned is the one originally
            // sent.
            error = cmd._error;
            return cmd._treat;
        }

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, nameof(_treat), ref _treat, getState);
            GetOrSet(info, nameof(_typeName), ref _typeName, getState);
            GetOrSet(info, nameof(_error), ref _error, getState);
            GetOrSet(info, nameof(_forceUpdate), ref _forceUpdate, getState);
            GetOrSet(info, nameof(_contactGUID), ref _contactGUID, getState);
            GetOrSet(info, nameof(_changeDateTime), ref _changeDateTime, getState);
        }

        protected override void DataPortal_Execute()
        {
            using (var cn = Core.NHibernate.DBMgr.GetDBConnection(true))
            {
                try
                {
                    using (var cmd = cn.CreateCommand())
                    {
                        cmd.CommandText = Resources.SQLChangeTreatmentType;
                        Database.BuildCommandParameters(cmd,
                                                        new object[] {
                                                        "@TreatmentGUID", _treat.GUID,
                                                        "@ToTreatmentType", _typeName,
                                                        "@OldTreatmentType", _treat.GetType().Name,
                                                        "@ContactGUID", _contactGUID,
                                                        "@ForceConversion", (_forceUpdate ? 1 : 0),
                                                        "@ChangeDateTime", _changeDateTime ?? DateTime.Now },
                                                        true);

                        cmd.ExecuteNonQuery();
                        cmd.Dispose();
                    }

                    // Reached only when ExecuteNonQuery did not throw, so the reload reflects the
                    // converted row.
                    _treat = Treatment.GetByType(_treat.GUID, _typeName);
                }
                catch (System.Data.SqlClient.SqlException s)
                {
                    // Only SqlException is caught here; any other exception reaches the caller of
                    // ChangeTreatment.
                    _error = s.Message;
                }
            }
        }
    }
}
