/*
 * Links one or more treatments to a patient wound and records who made the link. Link sends the
 * command through DataPortal.Execute. CreateForUseInSession only builds a one-treatment command
 * and does not run it. In both cases InitCommand prepares the resource SQL from the fields that
 * RegisterState carries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    public class LinkTreatmentToWoundCommand: SessionCommand
    {
        /// <summary>
        /// Held as a MobileList so the GUIDs can be registered for serialization.
        /// </summary>
        private MobileList<Guid> _treatmentGuids;
        private Guid _woundId;
        private Guid _contactGuid;
        
        private LinkTreatmentToWoundCommand()
        {
        }

        private LinkTreatmentToWoundCommand(List<Guid> treatmentGuids, Guid woundId, Guid contactGuid)
        {
            _treatmentGuids = new MobileList<Guid>(treatmentGuids);
            _woundId = woundId;
            _contactGuid = contactGuid;
        }

        public static void Link(List<Guid> treatmentGuids, Guid woundId, Guid contactGuid)
        {
            DataPortal.Execute(new LinkTreatmentToWoundCommand(treatmentGuids, woundId, contactGuid));
        }

        public static LinkTreatmentToWoundCommand CreateForUseInSession(Guid treatmentGuid, Guid woundId, Guid contactGuid)
        {
            return new LinkTreatmentToWoundCommand(new List<Guid> { treatmentGuid }, woundId, contactGuid);
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_treatmentGuids", ref _treatmentGuids, getState);
            GetOrSet(info, "_woundId", ref _woundId, getState);
            GetOrSet(info, "_contactGuid", ref _contactGuid, getState);
        }

        protected override void InitCommand(IDbCommand cm)
        {
            cm.CommandType = CommandType.Text;
            cm.CommandText = Resources.SQLLinkTreatmentToWound;

            // The treatment GUIDs travel as a single comma-separated string: two GUIDs a and b
            // become "a,b". A single GUID, as from CreateForUseInSession, gives just that GUID's
            // text.
            Database.BuildCommandParameters(cm, new object[] {
                    "@TreatmentGuids", string.Join(",", _treatmentGuids),
                    "@PatientWoundId", _woundId,
                    "@CreatedById", _contactGuid
                }, true);

        }
    }
}
