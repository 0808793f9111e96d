/*
 * TreatmentReminder is a read-only view of one scheduled treatment for display. It is filled once
 * from a ScheduledTreatment and that treatment's data-reader columns. Apart from group membership,
 * the public members only read the stored fields. Time turns the schedule into display text. A
 * flags enum records which reminder groups the item belongs to, and IncludeInGroup and IsInGroup
 * combine and test those flags. RegisterState serializes every field, and GetIdValue makes
 * UniqueId the object's identity.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Business
{
    /// <summary>
    /// The only constructors are private and internal, so code outside the assembly cannot build
    /// one.
    /// </summary>
    [Serializable]
    public class TreatmentReminder : BusinessBase<TreatmentReminder>
    {
        #region Constructors

        private TreatmentReminder()
        {
        }

        /// <summary>
        /// Copies the identity and time values from the treatment object and reads the text and
        /// dosage values from its current data-reader row by column name. The reader must therefore
        /// be positioned on the row for this treatment.
        /// </summary>
        internal TreatmentReminder(ScheduledTreatment treat, bool prn, ReminderGroup reminderGroup)
        {
            var dr = treat.DataReader;
            _reminderGroup = reminderGroup;
            _scheduleGUID = treat.ScheduleGUID;
            _description = dr.GetString("Description");
            _barcode = dr.GetString("BarCode");
            _treatmentType = dr.GetString("TreatmentType");
            _scheduledTime = treat.ScheduledTime;
            _scheduledTimeEnd = treat.ScheduledTimeEnd;
            _treatmentGUID = treat.TreatmentGUID;
            _instructions = dr.GetString("Instructions");
            _DrugStrength = dr.GetString("DrugStrength");
            _DrugForm = dr.GetString("DrugForm");
            _dosage = dr.GetDecimal("Dosage");
            _isPRN = prn;
            _reminderTime = treat.ReminderTime;
            _patientFirstName = dr.GetString("FirstName");
            _patientLastName = dr.GetString("LastName");
            _patientNickName = dr.GetString("NickName");
            _patientRoom = dr.GetString("RoomNumber");
            _patientGUID = treat.PatientGUID;
            _alias = dr.GetString("CommonTimeAlias");
            _uniqueId = treat.UniqueId;

            // Runs the validation rules once the fields are filled; AddBusinessRules registers
            // none.
            ValidationRules.CheckRules();
        }

        #endregion

        #region Fields and Enums

        /// <summary>
        /// Each group is a separate bit, so one reminder can belong to several groups; for example,
        /// Meds | ADLs has the value 5.
        /// </summary>
        [Flags]
        public enum ReminderGroup
        {
            None = 0x0,
            Meds = 0x1,
            Treatments = 0x2,
            ADLs = 0x4,
            Behaviors = 0x8
        }

        private Guid _scheduleGUID;

        private Guid _treatmentGUID;

        private string _description = string.Empty;

        private string _barcode = string.Empty;

        private string _treatmentType = string.Empty;

        private DateTime _scheduledTime;

        private DateTime _scheduledTimeEnd;

        private string _instructions = string.Empty;

        private string _DrugStrength = string.Empty;

        private string _DrugForm = string.Empty;

        private decimal _dosage;

        private bool _isPRN;

        private DateTime _reminderTime;

        private DateTime _pendingReminderTime;

        private string _patientFirstName;

        private string _patientLastName;

        private string _patientNickName;

        private string _patientRoom;

        private byte[] _patientImage = new byte[] { };

        private Guid _patientGUID;

        private string _uniqueId;

        private string _alias;

        private ReminderGroup _reminderGroup;

        #endregion

        #region Client Interface

        #region Properties

        public string Description
        {
            get { return _description; }
        }

		/// <summary>
		/// Formats dosage, strength and form; for example, dosage 2, strength "500 mg" and form
		/// "tablet" give "2 dose(s) of 500 mg tablet". A decimal keeps its scale, so 1.50 prints as
		/// "1.50".
		/// </summary>
		public string ExtendedDescription
	    {
		    get { return string.Format("{0} dose(s) of {1} {2}", _dosage, _DrugStrength, _DrugForm); }
	    }

        public decimal Dosage
        {
            get { return _dosage; }
        }

        public string DrugStrength
        {
            get { return _DrugStrength; }
        }

        public string DrugForm
        {
            get { return _DrugForm; }
        }

        public string Instructions
        {
            get { return _instructions; }
        }

        /// <summary>
        /// The cases are checked in order. A non-blank alias wins when the facility enables
        /// patient-centred care. A time range comes next, without any day label even for past days.
        /// Then today or later gives the plain time, and yesterday gives "Yesterday at". Anything
        /// older counts whole days: a treatment scheduled three days before today gives "3 Days ago
        /// at" followed by the time.
        /// </summary>
        public string Time
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(_alias) && EnvironmentInfo.CurrentFacility.EnablePtCenteredCare)
                    return _alias;
                if (_scheduledTimeEnd > _scheduledTime)
                    return TreatmentSchedule.TimeToString(_scheduledTime) + " - " + TreatmentSchedule.TimeToString(_scheduledTimeEnd);
                if (_scheduledTime >= DateTime.Today)
                    return TreatmentSchedule.TimeToString(_scheduledTime);
                if (_scheduledTime.Date == DateTime.Today.AddDays(-1))
                    return "Yesterday at " + TreatmentSchedule.TimeToString(_scheduledTime);
            	var days = DateTime.Today.Subtract(_scheduledTime.Date).Days;
				return string.Format("{0} Days ago at {1}", days, TreatmentSchedule.TimeToString(_scheduledTime));
            }
        }

        public DateTime ScheduledTime
        {
            get { return _scheduledTime; }
        }

        public DateTime ScheduledTimeEnd
        {
            get { return _scheduledTimeEnd; }
        }

        public string Barcode
        {
            get { return _barcode; }
        }

        public string TreatmentType
        {
            get { return _treatmentType; }
        }

        public bool IsPRN
        {
            get { return _isPRN; }
        }

        public DateTime ReminderTime
        {
            get { return _reminderTime; }
        }

        public string PatientFirstName
        {
            get { return _patientFirstName; }
        }

        public string PatientLastName
        {
            get { return _patientLastName; }
        }

        public string PatientNickName
        {
            get { return _patientNickName; }
        }

        public string PatientRoom
        {
            get { return _patientRoom; }
        }

        public Guid PatientGUID
        {
            get { return _patientGUID; }
        }

        public string UniqueId
        {
            get { return _uniqueId; }
        }

        #endregion

        /// <summary>
        /// Identity, and therefore equality in the base class, depends on the UniqueId string, not
        /// on either GUID.
        /// </summary>
        protected override object GetIdValue()
        {
            return _uniqueId;
        }

	    public ReminderGroup Group
	    {
		    get { return _reminderGroup; }
	    }

	    /// <summary>
	    /// ORs the flags in, so membership only grows; nothing here removes a group.
	    /// </summary>
	    public void IncludeInGroup(ReminderGroup reminderGroup)
        {
            _reminderGroup |= reminderGroup;
        }

        /// <summary>
        /// True only when every bit in the argument is set. With a group of Meds | ADLs (5), Meds
        /// gives 1 &amp; 5 = 1, which is true, while Meds | Treatments gives 3 &amp; 5 = 1 ≠ 3,
        /// which is false. Passing None always returns true.
        /// </summary>
        public bool IsInGroup(ReminderGroup reminderGroup)
        {
            return ((reminderGroup & _reminderGroup) == reminderGroup);
        }

        protected override void AddBusinessRules()
        {
        }

        #region Serialization

        /// <summary>
        /// The keys must match between reading and writing; the base state is registered first.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_scheduleGUID", ref _scheduleGUID, getState);
            GetOrSet(info, "_treatmentGUID", ref _treatmentGUID, getState);
            GetOrSet(info, "_description", ref _description, getState);
            GetOrSet(info, "_barcode", ref _barcode, getState);
            GetOrSet(info, "_treatmentType", ref _treatmentType, getState);
            GetOrSet(info, "_scheduledTime", ref _scheduledTime, getState);
            GetOrSet(info, "_scheduledTimeEnd", ref _scheduledTimeEnd, getState);
            GetOrSet(info, "_instructions", ref _instructions, getState);
            GetOrSet(info, "_DrugStrength", ref _DrugStrength, getState);
            GetOrSet(info, "_DrugForm", ref _DrugForm, getState);
            GetOrSet(info, "_dosage", ref _dosage, getState);
            GetOrSet(info, "_isPRN", ref _isPRN, getState);
            GetOrSet(info, "_reminderTime", ref _reminderTime, getState);
            GetOrSet(info, "_pendingReminderTime", ref _pendingReminderTime, getState);
            GetOrSet(info, "_patientFirstName", ref _patientFirstName, getState);
            GetOrSet(info, "_patientLastName", ref _patientLastName, getState);
            GetOrSet(info, "_patientNickName", ref _patientNickName, getState);
            GetOrSet(info, "_patientRoom", ref _patientRoom, getState);
            GetOrSet(info, "_patientImage", ref _patientImage, getState);
            GetOrSet(info, "_patientGUID", ref _patientGUID, getState);
            GetOrSet(info, "_uniqueId", ref _uniqueId, getState);
            GetOrSet(info, "_alias", ref _alias, getState);
            GetOrSet(info, "_reminderGroup", ref _reminderGroup, getState);
        }

        #endregion

        #endregion
    }
}
