/*
 * Stores a suspension for a patient, or for one treatment, as an NHibernate-mapped business object
 * with change tracking. Mapped fields are exposed through properties that go through the base get
 * and set helpers. _parentGUID is derived from TreatmentGUID when that is set, otherwise from
 * PatientGUID, and names the parent for change tracking. The Create factories fill the fields, run
 * validation and set the parent. DataPortal_Update guards changes to the start date before the
 * base save, and RegisterState carries every field through serialization.
 */
using System;
using System.Runtime.CompilerServices;
using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Objects.Attributes;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.Business
{
	[Class(Table = "tblTreatmentSuspension", SelectBeforeUpdate = true, Lazy = false)]
	[ChangeTracking(TypeName = "Suspension", Enabled = true, GUIDMember = "_guid", ParentGUIDMember = "_parentGUID", NoteMember = "_reason")]
	[Serializable]
	public class TreatmentSuspension : BusinessBase<TreatmentSuspension>
	{
		#region Members

		/// <summary>
		/// Primary key; NHibernate's guid.comb generator assigns it.
		/// </summary>
		[Id(Name = "_guid", Column = "GUID", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Type = "Guid", Access = "field")]
		[Generator(1, Class = "guid.comb")]
		private Guid _guid;

		[Property(Column = "PatientGUID", Type = "Guid", Access = "field")]
		private Guid _patientGUID;

        [Property(Column = "TreatmentGUID", Type = "Guid", Access = "field")]
        private Guid? _treatmentGUID;

        [Property(Column = "SplitGUID", Type = "Guid", Access = "field")]
        private Guid? _splitGUID;

		[Property(Column = "StartDateTime", Type = "DateTime", Access = "field")]
        private DateTime _startDateTime;

		[Property(Column = "EndDateTime", Type = "DateTime", Access = "field")]
        private DateTime _endDateTime;

		[Property(Column = "Reason", Type = "String", Access = "field")]
		private string _reason;

		[Property(Column = "IsDeleted", Type = "Boolean", Access = "field")]
		private bool _isDeleted;

		[Property(Column = "ContactGUID", Type = "Guid", Access = "field")]
		private Guid? _contactGUID;

		[Property(Column = "SuspensionDateTime", Type = "DateTime", Access = "field")]
		private DateTime? _suspensionDateTime;

		/// <summary>
		/// Stored as text rather than as the enum; the SuspensionType property converts in both
		/// directions through SuspensionTypeEx.
		/// </summary>
		[Property(Column = "SuspensionType", Type = "String", Access = "field")]
		private string _suspensionType;

		/// <summary>
		/// Not mapped to a column. The PatientGUID and TreatmentGUID setters and Create keep it in
		/// step, and change tracking uses it as the parent.
		/// </summary>
		protected Guid _parentGUID;

		#endregion

		#region Propreties

		public Guid Guid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.GetPropertyValue_Fast(_guid); }
		}

		public Guid PatientGUID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.GetPropertyValue_Fast(_patientGUID); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				///base property setter was causing a stack overflow
				this.SetPropertyValue(ref _patientGUID, value, false);
                // The treatment takes precedence over the patient, so setting the patient after a
                // treatment leaves the parent on the treatment.
                _parentGUID = _treatmentGUID.HasValue ? this.TreatmentGUID.Value : _patientGUID;
			}
		}

        public Guid? TreatmentGUID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.GetPropertyValue_Fast(_treatmentGUID); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                ///base property setter was causing a stack overflow
                this.SetPropertyValue(ref _treatmentGUID, value, false);
                _parentGUID = _treatmentGUID.HasValue ? this.TreatmentGUID.Value : _patientGUID;
            }
        }

        public Guid? SplitGUID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.GetPropertyValue(_splitGUID); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                ///base property setter was causing a stack overflow
                this.SetPropertyValue(ref _splitGUID, value, false);
            }
        }

		public DateTime StartDateTime
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.GetPropertyValue_Fast(_startDateTime); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.SetPropertyValue(ref _startDateTime, value); }
		}

		public DateTime EndDateTime
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.GetPropertyValue_Fast(_endDateTime); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.SetPropertyValue(ref _endDateTime, value); }
		}

		public string Reason
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.GetPropertyValue_Fast(_reason); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { SetPropertyValue(ref _reason, value); }
		}

		public bool IsDeleted
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.GetPropertyValue_Fast(_isDeleted); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.SetPropertyValue(ref _isDeleted, value); }
		}

        public Guid? ContactGUID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.GetPropertyValue(_contactGUID); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                ///base property setter was causing a stack overflow
                this.SetPropertyValue(ref _contactGUID, value, false);
            }
        }

		public DateTime? SuspensionDateTime
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.GetPropertyValue(_suspensionDateTime); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				///base property setter was causing a stack overflow
				this.SetPropertyValue(ref _suspensionDateTime, value, false);
			}
		}

		public SuspensionType SuspensionType
		{
			// A null stored type reads as Order, while unknown stored text throws from ToType.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.GetPropertyValue(_suspensionType ?? "Order").ToType(); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				///base property setter was causing a stack overflow
				this.SetPropertyValue(ref _suspensionType, value.ToStringValue(), false);
			}
		}

		/// <summary>
		/// Gets if the suspensions end date is now/passed or IsDeleted is true
		/// </summary>
		public bool IsEnded
		{
			// Ended means deleted or the end time has been reached. A suspension whose end is
			// exactly now counts as both ended and active.
			get
			{
				return this.IsDeleted || this._endDateTime <= DateTime.Now;
			}
		}

		/// <summary>
		/// Gets if the suspension is not deleted, has begun and has not yet ended
		/// </summary>
		public bool IsActive
		{
			get
			{
				return !this.IsDeleted && this._endDateTime >= DateTime.Now && this._startDateTime <= DateTime.Now;
			}
		}

		#endregion

		#region ContextIdentity

		/// <summary>
		/// Gets the id of the suspension
		/// </summary>
		/// <returns>Id of the suspension</returns>
		protected override object GetIdValue()
		{
			return _guid;
		}
		#endregion

		#region Factory Methods

		public override TreatmentSuspension Save()
		{
			// Commits every nested edit level before saving, so Save persists the latest edits.
			while (this.EditLevel > 0)
			{
				this.ApplyEdit();
			}

			return base.Save();
		}

		public static TreatmentSuspension Create(Patient patient, SuspensionType suspensionType)
		{
			if (patient == null)
			{
				throw new ArgumentNullException("patient");
			}

			TreatmentSuspension treatmentsuspension = DataPortal.Create<TreatmentSuspension>();
            // The factory writes fields directly and bypasses the setters, which is why
            // _parentGUID has to be set explicitly further down.
            treatmentsuspension._treatmentGUID = null;
            treatmentsuspension._patientGUID = patient.GUID;
			// The start is rounded down to the current hour (14:37 becomes 14:00), while the end
			// is the exact current time. A new suspension therefore reads IsEnded until
			// EndDateTime is moved later.
			treatmentsuspension._startDateTime = DateTime.Now.Date.AddHours(DateTime.Now.Hour);
			treatmentsuspension._endDateTime = DateTime.Now;
			treatmentsuspension.ContactGUID = UserIdentity.LoggedInUser.ContactGUID;
			treatmentsuspension.SuspensionDateTime = DateTime.Now;
			treatmentsuspension.SuspensionType = suspensionType;

			// Validation runs only after every initial value is in place.
			treatmentsuspension.ValidationRules.CheckRules();
			treatmentsuspension._parentGUID = patient.GUID;
			return treatmentsuspension;
		}

		public static TreatmentSuspension Create(Treatment treatment, SuspensionType suspensionType)
		{
            if (treatment == null)
			{
				throw new ArgumentNullException("treatment");
			}

            TreatmentSuspension treatmentsuspension = DataPortal.Create<TreatmentSuspension>();
            treatmentsuspension._treatmentGUID = treatment.GUID;
            treatmentsuspension._patientGUID = treatment.PatientGuid;
			treatmentsuspension._startDateTime = DateTime.Now.Date.AddHours(DateTime.Now.Hour);
            treatmentsuspension._endDateTime = DateTime.Now;
            treatmentsuspension.ContactGUID = UserIdentity.LoggedInUser.ContactGUID;
            treatmentsuspension.SuspensionDateTime = DateTime.Now;
            treatmentsuspension.SuspensionType = suspensionType;

            treatmentsuspension.ValidationRules.CheckRules();
            // The parent is the treatment, matching the rule the TreatmentGUID setter applies.
            treatmentsuspension._parentGUID = treatment.GUID;
			return treatmentsuspension;
		}

		#endregion

		#region DataPortal

		/// <summary>
		/// Runs locally and does nothing; the Create factories supply all initial values.
		/// </summary>
		[RunLocal]
		protected override void DataPortal_Create()
		{
		}

		protected override void DataPortal_Update()
		{
			var expectedChanged = GetChangedValues();
			// The previous StartDateTime comes from the tracked changes. If it is absent or fails
			// to parse, the new value is saved unchanged.
			if (expectedChanged.ContainsKey(nameof(StartDateTime)) &&
			    DateTime.TryParse(expectedChanged[nameof(StartDateTime)].OldValue,
					out DateTime oldValue))
			{
				// A start already in the past cannot be moved later. For example, an old start
				// three days ago with a new start tomorrow reverts to the old value. An old start
				// of today keeps the new value, and moving the start earlier is always kept.
				if (oldValue.Date < this.StartDateTime.Date && oldValue.Date < DateTime.Today)
				{
					this.StartDateTime = oldValue;
				}
			}

			base.DataPortal_Update();
		}

		#endregion

		#region Serialize

		/// <summary>
		/// Registers each field under its own name, with getState passed to GetOrSet to select the
		/// direction. _parentGUID is included because no column holds it.
		/// </summary>
		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);
			GetOrSet(info, "_guid", ref _guid, getState);
			GetOrSet(info, "_patientGUID", ref _patientGUID, getState);
            GetOrSet(info, "_treatmentGUID", ref _treatmentGUID, getState);
            GetOrSet(info, "_splitGUID", ref _splitGUID, getState);
			GetOrSet(info, "_startDateTime", ref _startDateTime, getState);
			GetOrSet(info, "_endDateTime", ref _endDateTime, getState);
			GetOrSet(info, "_reason", ref _reason, getState);
			GetOrSet(info, "_isDeleted", ref _isDeleted, getState);
			GetOrSet(info, "_contactGUID", ref _contactGUID, getState);
			GetOrSet(info, "_suspensionDateTime", ref _suspensionDateTime, getState);
			GetOrSet(info, "_suspensionType", ref _suspensionType, getState);
			GetOrSet(info, "_parentGUID", ref _parentGUID, getState);
		}
		#endregion
	}
}
