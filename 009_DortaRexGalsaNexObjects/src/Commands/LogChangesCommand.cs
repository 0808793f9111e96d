/*
 * Records one change to an object as a single SQL insert run through the data portal, with up to
 * 26 field-level old/new value pairs. A caller builds the command with the object and change
 * details, adds field triples with AddItem, then calls Log, which passes the command to
 * DataPortal.Execute; InitCommand then fills the statement's parameters from the stored fields.
 * The scalar details and the three value lists are registered with the mobile formatter so the
 * command can move between tiers intact.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Utils;
using NHibernate;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable()]
    public class LogChangesCommand : SessionCommand
    {
        private LogChangesCommand()
        { /* require use of parameterized method */ }

        public LogChangesCommand(Guid objectGUID, int? objectVersion, string objectType, string changeType, Guid? parentGuid, Guid contactGuid, string comment, DateTime? asOfDate = null, Guid? witnessGuid = null, Guid? importLogGuid = null)
        {
            _objectGUID = objectGUID;
            _objectVersion = objectVersion;
            _parentGUID = parentGuid;
            _comment = comment;
            _contactGuid = contactGuid;
            _objectType = objectType;
            // With no as-of date, the change time is the local clock when the command is built,
            // not when Log runs.
            _changeDateTime = asOfDate ?? DateTime.Now;
            this._changeType = changeType;
            _witnessGuid = witnessGuid;
            _importLogGuid = importLogGuid;
        }

        #region Business properties and methods

        private Guid _objectGUID;
        private int? _objectVersion;
        private Guid? _parentGUID;
        private Guid _contactGuid;
        private string _objectType;
        private string _changeType;
        private string _comment;
        private DateTime _changeDateTime;
        private Guid? _witnessGuid;
        private Guid? _importLogGuid;

        /// <summary>
        /// These three lists are parallel, so index j in each belongs to the same field. AddItem is
        /// the only member here that adds to them, and it adds to all three, which keeps their
        /// lengths equal.
        /// </summary>
        private MobileList<string> _changedFields = new MobileList<string>();
        private MobileList<string> _fromValues = new MobileList<string>();
        private MobileList<string> _toValues = new MobileList<string>();

        public void AddItem(string fieldName, string oldValue, string newValue)
        {
            _changedFields.Add(fieldName);
            _fromValues.Add(oldValue);
            _toValues.Add(newValue);
        }

        /// <summary>
        /// Number of triples added so far. This includes any past the 26 that InitCommand sends.
        /// </summary>
        public int Count
        {
            get
            {
                return _changedFields.Count;
            }
        }

        /// <summary>
        /// Stores the session for the base command to use, then executes the command through the
        /// data portal.
        /// </summary>
        public void Log(ISession session)
        {
            this.Session = session;
            DortaRex.GalsaNex.Core.DataPortal.Execute(this);
        }

        public void Log()
        {
            Log(null);
        }

        #endregion
        protected override void InitCommand(IDbCommand command)
        {
            command.CommandText = Resources.SQLInsertChangeDetails;
            // The header parameters come first, and their names must match the placeholders in the
            // SQL resource text.
            Database.BuildCommandParameters(command, new object[]
            {
                "@ContactGUID", _contactGuid,
                "@ObjectGUID", _objectGUID,
                "@ParentObjectGUID", _parentGUID,
                "@ObjectType", _objectType,
                "@ObjectVersion", _objectVersion,
                "@ChangeType", _changeType,
                "@ChangeDateTime", _changeDateTime,
                "@ChangeNote", _comment,
                "@WitnessGUID", _witnessGuid,
                "@ImportLogGuid", _importLogGuid
            }, true);

            // Add field name,from, and to values (for those rows that will go into database:
            var i = 0;
            if (_changedFields != null)
            {
                // Copies triples into slots 0 to 25. After the 26th triple i is 26 and the loop
                // stops, so later triples are not sent. With 3 triples, slots 0 to 2 get values
                // and i ends at 3.
                for (var j = 0; j < _changedFields.Count; j++)
                {
                    Database.BuildCommandParameters(command, new object[]
                    {
                        "@Field" + i, _changedFields[j],
                        "@FromValue" + i, _fromValues[j],
                        "@ToValue" + i, _toValues[j]
                    }, true);

                    i++;
                    if (i > 25)
                    {
                        break; //value gets reset again outside loop to 26 for null applications
                    }
                }
            }

            // Pads the remaining slots with nulls so the statement always receives all 78 Field,
            // FromValue and ToValue parameters. With i = 3 this adds slots 3 to 25; with i = 26 it
            // adds none.
            for (var k = i; k <= 25; k++)
            {
                Database.BuildCommandParameters(command, new object[]
                {
                    "@Field" + k, null,
                    "@FromValue" + k, null,
                    "@ToValue" + k, null
                }, true);
            }
        }

        #region MobileFormatter (state management)

        /// <summary>
        /// Registers the base state first, then each field under a fixed string key. The keys must
        /// stay the same on both sides for a transferred command to be rebuilt.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_objectGUID", ref _objectGUID, getState);
            GetOrSet(info, "_objectVersion", ref _objectVersion, getState);
            GetOrSet(info, "_parentGUID", ref _parentGUID, getState);
            GetOrSet(info, "_contactGuid", ref _contactGuid, getState);
            GetOrSet(info, "_objectType", ref _objectType, getState);
            GetOrSet(info, "_changeType", ref _changeType, getState);
            GetOrSet(info, "_comment", ref _comment, getState);
            GetOrSet(info, "_changedFields", ref _changedFields, getState);
            GetOrSet(info, "_fromValues", ref _fromValues, getState);
            GetOrSet(info, "_toValues", ref _toValues, getState);
            GetOrSet(info, "_changeDateTime", ref _changeDateTime, getState);
            GetOrSet(info, "_witnessGuid", ref _witnessGuid, getState);
            GetOrSet(info, "_importLogGuid", ref _importLogGuid, getState);
        }

        #endregion //MobileFormatter
    }
}
