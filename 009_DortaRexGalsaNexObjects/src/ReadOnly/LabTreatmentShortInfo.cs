/*
 * Gives a brief read-only view of a lab treatment: its Guid, description, lab type, specimen type
 * and an end date that an optional override can replace. It is built either from a reader row or,
 * through CreateStubForNew, as a placeholder with an empty Guid and the text "-- New Lab --". All
 * fields are registered for mobile serialization, including the cached parsed specimen type.
 */
using System;
using System.Text;
using DortaRex.GalsaNex.Objects.Properties;
using System.Data.SqlClient;
using System.Data;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable]
    public class LabTreatmentShortInfo : ReadOnlyBase<LabTreatmentShortInfo>
    {
        /// <summary>
        /// Cache of the parsed SpecimenType; it is null until the first read.
        /// </summary>
        private SpecimenTypes? _specType;
        private string _specimenType;
        private Guid _guid;
        private string _description;
        private Guid _labTypeId;
        private DateTime? _endDateOverride;
        private DateTime _endDateTime;

        /// <summary>
        /// Placeholder state: only the Guid and description are set, so the other fields keep their
        /// defaults, the specimen text is null and SpecimenType gives Unknown.
        /// </summary>
        protected LabTreatmentShortInfo()
        {
            _guid = Guid.Empty;
            _description = "-- New Lab --";
        }


        public LabTreatmentShortInfo(SafeDataReader dr)
        {
            _guid = dr.GetGuid("GUID");
            _description = dr.GetString("Description");
            _labTypeId = dr.GetGuid("LabTypeId");
            _specimenType = dr.GetString("SpecimenType");
            // A DBNull EndDateOverride becomes null, which lets EndDateActual fall back to
            // EndDate.
            _endDateOverride = dr.IsDBNull("EndDateOverride") ? (DateTime?)null : dr.GetDateTime("EndDateOverride");
            _endDateTime = dr.GetDateTime("EndDate");
        }

        public static LabTreatmentShortInfo CreateStubForNew()
        {
            return new LabTreatmentShortInfo();
        }

        public Guid Guid
        {
            get { return _guid; }
        }

        public string Description
        {
            get { return _description; }
        }

        public Guid LabTypeId
        {
            get { return _labTypeId; }
        }

        /// <summary>
        /// The specimen type is parsed lazily and case-insensitively from the stored text, then
        /// cached. Unknown or null text gives SpecimenTypes.Unknown. The cached value is serialized
        /// too.
        /// </summary>
        public SpecimenTypes SpecimenType
        {
            get
            {
                if (!_specType.HasValue)
                    _specType = Enum.TryParse(_specimenType, true, out SpecimenTypes st) ? st : SpecimenTypes.Unknown;

                return _specType.Value;
            }
        }

        /// <summary>
        /// Returns the override whenever one was read; otherwise it returns the EndDate column
        /// value.
        /// </summary>
        public DateTime EndDateActual
        {
            get { return _endDateOverride ?? _endDateTime; }
        }

        /// <summary>
        /// The identity is the treatment Guid, which is Guid.Empty for the stub.
        /// </summary>
        protected override object GetIdValue()
        {
            return _guid;
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_specType", ref _specType, getState);
            GetOrSet(info, "_specimenType", ref _specimenType, getState);
            GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_description", ref _description, getState);
            GetOrSet(info, "_labTypeId", ref _labTypeId, getState);
            GetOrSet(info, "_endDateOverride", ref _endDateOverride, getState);
            GetOrSet(info, "_endDateTime", ref _endDateTime, getState);
        }
    }
}
