/*
 * Records that a user acknowledged a warning of a given type for a patient and treatment, along
 * with the warning detail, a reason and the time. Every field is registered in RegisterState so
 * that the object passes through the mobile serialization base.
 */
using System;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Enums;

namespace DortaRex.GalsaNex.Objects.Business
{
    [Serializable]
    public class UserAcknowledgedWarningInfo : MobileObject
    {
        Guid _userId;
        Guid _patientId;
        Guid _treatmentId;
        Guid? _treatmentResultId;
        UserWarningType _warningType;
        string _warningDetail;
        string _reason;
        DateTime _acknowledgedTime;
        bool _preserve;

        public Guid UserId { get => _userId; set => _userId = value; }
        public Guid PatientId { get => _patientId; set => _patientId = value; }
        public Guid TreatmentId { get => _treatmentId; set => _treatmentId = value; }
        public Guid? TreatmentResultId { get => _treatmentResultId; set => _treatmentResultId = value; }
        public UserWarningType WarningType { get => _warningType; set => _warningType = value; }
        public string WarningDetail { get => _warningDetail; set => _warningDetail = value; }
        public string Reason { get => _reason; set => _reason = value; } //The reason we allow the user to acknowledge inconsistencies
        public DateTime AcknowledgedTime { get => _acknowledgedTime; set => _acknowledgedTime = value; }
        public bool Preserve { get => _preserve; set => _preserve = value; }

        /// <summary>
        /// Leaves every field at its default value, and only code in the same assembly can create
        /// such an empty instance.
        /// </summary>
        internal UserAcknowledgedWarningInfo()
        {

        }

        /// <summary>
        /// Copies another instance. The source AcknowledgedTime is passed on, so the copy keeps the
        /// original time instead of the current one. TreatmentResultId is set afterwards because
        /// the main constructor has no parameter for it.
        /// </summary>
        public UserAcknowledgedWarningInfo(UserAcknowledgedWarningInfo src) :
            this(src.UserId, src.PatientId, src.TreatmentId, src.WarningType, src.Reason, src.WarningDetail, src.AcknowledgedTime)
        {
            TreatmentResultId = src.TreatmentResultId;
        }

        /// <summary>
        /// When ackTime is null the time defaults to the local DateTime.Now. TreatmentResultId
        /// stays null and Preserve stays false.
        /// </summary>
        public UserAcknowledgedWarningInfo(Guid userId, Guid patientId, Guid treatmentId,
            UserWarningType warningType, string reason, string warningDetail, DateTime? ackTime = null)
        {
            UserId = userId;
            PatientId = patientId;
            TreatmentId = treatmentId;
            WarningType = warningType;
            WarningDetail = warningDetail;
            Reason = reason;
            AcknowledgedTime = ackTime ?? DateTime.Now;
        }

        /// <summary>
        /// Uses nameof so that each registered key follows its field name, and reading and writing
        /// go through the same keys.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, nameof(_userId), ref _userId, getState);
            GetOrSet(info, nameof(_patientId), ref _patientId, getState);
            GetOrSet(info, nameof(_treatmentId), ref _treatmentId, getState);
            GetOrSet(info, nameof(_treatmentResultId), ref _treatmentResultId, getState);
            GetOrSet(info, nameof(_warningType), ref _warningType, getState);
            GetOrSet(info, nameof(_warningDetail), ref _warningDetail, getState);
            GetOrSet(info, nameof(_reason), ref _reason, getState);
            GetOrSet(info, nameof(_acknowledgedTime), ref _acknowledgedTime, getState);
            GetOrSet(info, nameof(_preserve), ref _preserve, getState);
        }
    }
}
